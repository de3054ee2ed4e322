/*
 * Shows a text object when car1 enters this trigger. After three seconds it disables the TrackCart
 * on both cars if the slider is still below 5.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

public class slowdown : MonoBehaviour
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
            text.SetActive(true);
            StartCoroutine("checkspeed");
        }
    }

    IEnumerator checkspeed()
    {
        // After the wait, a slider value of 4 stops both carts, while 5 or more leaves them
        // running.
        yield return new WaitForSeconds(3);
        if (slider.value < 5)
        {
            car1.GetComponent<TrackCart>().enabled = false;
            car2.GetComponent<TrackCart>().enabled = false;
            StopCoroutine("checkspeed");
        }
    }
    
}
