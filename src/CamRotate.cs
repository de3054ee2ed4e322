using UnityEngine;

public class CamRotate : MonoBehaviour {


    Transform Target;
    GameObject car;

	// Use this for initialization
	void Start () {

        car = GameObject.FindGameObjectWithTag("car1");
        Target = car.transform;
    }
	
	// Update is called once per frame
	void Update ()
    {

        // Sideways move after LookAt makes the camera circle the car1-tagged car.
        transform.LookAt(Target);
        transform.Translate(Vector3.right * Time.deltaTime);

    }

}
