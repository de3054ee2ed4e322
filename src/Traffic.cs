/*
 * Drives an object forward each frame, steers it toward the current child of a waypoint parent and
 * spins four wheel transforms. Entering a trigger tagged R_T moves it on to the next waypoint.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {
	float rotation_speed = 1500f;

	public float speed;
	public Transform waypoints;
	static int count = 0;
	public int i;
	public float wheel_rotation_speed;
	public Transform[] wheels;

	bool flag;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		transform.Translate(Vector3.forward * Time.deltaTime* speed);

		float step = 2f *  Time.deltaTime;
		Vector3 targetDir = waypoints.GetChild(i).position - transform.position;
		// Turns the facing by at most step radians, so the heading swings toward the waypoint at
		// no more than 2 radians per second.
		Vector3 newDir = Vector3.RotateTowards(transform.forward, targetDir, step, 10);
		transform.rotation = Quaternion.LookRotation(newDir);

		// Each of the first four wheels spins about its local x axis at speed times
		// wheel_rotation_speed degrees per second, so the array needs at least four entries.
		wheels[0].Rotate(speed*wheel_rotation_speed * Time.deltaTime,0,0);
		wheels[1].Rotate(speed*wheel_rotation_speed * Time.deltaTime,0,0);
		wheels[2].Rotate(speed*wheel_rotation_speed * Time.deltaTime,0,0);
		wheels[3].Rotate(speed*wheel_rotation_speed * Time.deltaTime,0,0);
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.tag == "R_T")
		{
			i = i + 1;

			//---- change the target --------
			if(waypoints.childCount == i)
			{
				// With 3 waypoint children, i goes 1, 2, then 3, which equals childCount, so it
				// wraps to 0 and GetChild(i) stays in range.
				i = 0;
				waypoints.GetChild(0).gameObject.SetActive(true);

				Invoke("active", 3f);
			}

		}
	}

	void active()
	{
		// GetComponentInChildren checks the waypoints object itself first, so the loop walks that
		// Transform's direct children and reactivates each.
		foreach (Transform childObject in waypoints.GetComponentInChildren<Transform>())
		{
			childObject.gameObject.SetActive(true);
		}
	}
}
