using UnityEngine;

public class ParkingManager : MonoBehaviour {
	private TimeScript TimeIncrement;
	private float t = 50 ;
	void Start () {
		TimeIncrement=FindObjectOfType<TimeScript>();
		// This is the reward for one park, which complete adds to TotalEarning.
		PlayerPrefs.SetInt ("Earning", 500);
	}
	/// <summary>
	/// Completes after car1 stays in the zone for 3 seconds. Car1 leaving the zone cancels the
	/// pending call.
	/// </summary>
	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "car1") {
			Invoke ("complete", 3.0f);
			
		}
	}
	void OnTriggerExit (Collider col) {
		if (col.gameObject.tag == "car1")
			CancelInvoke ();
	}
	void complete () {
		PlayerPrefs.SetString ("GameOver", "MissionCompleted");
		PlayerPrefs.SetInt ("TotalEarning",PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt ("Earning"));
		Application.LoadLevelAsync ("GameOver");
	}
}
