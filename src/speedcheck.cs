/*
 * Hides a text object when car1 enters this trigger, and disables the TrackCart on both cars if
 * the slider reads below 1.
 */
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

public class speedcheck : MonoBehaviour
{
    public GameObject text;
    public Slider slider;
    GameObject car1;
    GameObject car2;
    void Start()
    {
        car1 = GameObject.FindGameObjectWithTag("car1");
        car2 = GameObject.FindGameObjectWithTag("car2");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "car1")
        {
            text.SetActive(false);
            // Checked once on entry: 0.5 stops both carts, while 1 does not.
            if (slider.value < 1)
            {
                car1.GetComponent<TrackCart>().enabled = false;
                car2.GetComponent<TrackCart>().enabled = false;
            }
        }

    }
}
