/*
 * Activates its parent's first child when the car1-tagged object enters this trigger.
 */
using UnityEngine;

public class parking_active : MonoBehaviour
{

    void Start()
    {

    }

    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "car1")
        {
            transform.parent.GetChild(0).gameObject.SetActive(true);
        }

    }

}
