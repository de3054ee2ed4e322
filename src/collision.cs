/*
 * Reacts to the object's contacts. Hitting anything tagged danger or CAR2 ends the run. Triggers
 * tagged left, right or zoomout crossfade the main camera to a matching animation and play the
 * sound object's play animation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class collision : MonoBehaviour
{
    public GameObject main_cam;
    public GameObject psound;
    // Use this for initialization
    void Start ()
    {
        
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "danger" ||  col.gameObject.tag == "CAR2")
        {
            // The scene changes one second after the hit, because GameOverScene waits before
            // loading.
            StartCoroutine("GameOverScene");

        }
    }

    void OnTriggerEnter (Collider col)
    {
        if(col.gameObject.tag == "left")
        {
            main_cam.GetComponent<Animation>().CrossFade("cart_left_view");
            psound.GetComponent<Animation>().CrossFade("play");
        }
        else if (col.gameObject.tag == "right")
        {
            main_cam.GetComponent<Animation>().CrossFade("cart_right_view");
            psound.GetComponent<Animation>().CrossFade("play");
        }
        else if (col.gameObject.tag == "zoomout")
        {
            main_cam.GetComponent<Animation>().CrossFade("zoomout_cam");
            psound.GetComponent<Animation>().CrossFade("play");
        }

    }

    IEnumerator GameOverScene()
    {
        yield return new WaitForSeconds(1f);

        // Stores the crash result and zero earnings in PlayerPrefs so they persist across the
        // scene load under these keys.
        PlayerPrefs.SetString("GameOver", "Crashed");
        PlayerPrefs.SetInt("Earning", 0);

        // Yielding the async load keeps the coroutine running until the scene has finished
        // loading.
        yield return SceneManager.LoadSceneAsync("GameOver");
    }
}
