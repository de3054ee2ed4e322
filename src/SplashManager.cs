/*
 * Keeps the display from sleeping, then loads the scene named Menu after a four second wait that
 * Start begins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


public class SplashManager : MonoBehaviour {
    // Use this for initialization
    void Start () {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        StartCoroutine("Load_Menu");    
    }
    void Update()
    {


    }
    IEnumerator Load_Menu()
    {

        yield return new WaitForSeconds(4f);

        Application.LoadLevel("Menu");


    }
}
