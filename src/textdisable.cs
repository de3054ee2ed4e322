/*
 * Deactivates its own game object four seconds after it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class textdisable : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("close", 4);
	}

    void close()
    {
        gameObject.SetActive(false);
    }

}
