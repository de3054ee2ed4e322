/*
 * Runs a scene change when an npc-tagged object enters this trigger: it fades the screen, swaps
 * child objects on both cars and the track, calls G_Start, and three seconds later lets both cars
 * move under physics. Cars and track are found by tag in Start.
 */
using UnityEngine;
using ZenFulcrum.Track;

public class npc_trigger : MonoBehaviour
{

    GameObject car1;
    GameObject car2;
GameObject trk;
    void Start()
    {

car1 = GameObject.FindGameObjectWithTag("car1");
        car2 = GameObject.FindGameObjectWithTag("car2");
        trk = GameObject.FindGameObjectWithTag("track");
    }

    void OnTriggerEnter(Collider col)

    {

        if (col.gameObject.tag == "npc")
        {

            // Disabling the collider keeps the sequence from starting again.
            GetComponent<BoxCollider>().enabled = false;
            Fader.Instance.SetColor(Color.black).FadeIn(1).Pause(1).FadeOut(1);
            // At 1.5 s the one-second fade-in is done and the one-second pause is running.
            Invoke("people_fade", 1.5f);
        }

    }

    void people_fade()

    {
        car2.transform.GetChild(1).gameObject.SetActive(false);
        car2.transform.GetChild(0).gameObject.SetActive(true);

        trk.transform.GetChild(0).gameObject.SetActive(false);
         
        car1.transform.GetChild(2).gameObject.SetActive(true);
        car1.transform.GetChild(3).gameObject.SetActive(true);

        car2.transform.GetChild(2).gameObject.SetActive(true);
        car2.transform.GetChild(3).gameObject.SetActive(true);
        

        FindObjectOfType<GameManager>().G_Start();


        Invoke("carmov", 3);
    }

    void carmov()
    {
        car1.GetComponent<Rigidbody>().isKinematic = false;
        car2.GetComponent<Rigidbody>().isKinematic = false;
    }

}
