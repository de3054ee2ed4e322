using UnityEngine;

public class cam_rotate : MonoBehaviour
{
    public GameObject centerpoint;

    // Use this for initialization
    void Start ()
    {	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Orbits the centerpoint at four degrees per second.
        transform.RotateAround(centerpoint.transform.position, Vector3.up,4*Time.deltaTime);

    }
}
