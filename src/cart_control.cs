/*
 * Drives track braking from a UI slider on every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ZenFulcrum.Track;




public class cart_control : MonoBehaviour {



    public Slider control;
	bool run;
	bool stop =true;
  
    // Use this for initialization
    void Start () {
    }
	
	public void slider()
    {

    }
	
    void LateUpdate ()
    {	
        // Runs after all updates: the first TrackCart found gets its current track's brake
        // maxForce set to the slider value, so 0 sets it to 0.
        FindObjectOfType<TrackCart>().CurrentTrack.brakes.maxForce = control.value;
    }
}
