using UnityEngine;

// The level's timer object, which GameManager and ParkingManager look up; no member of it is called.
public class TimeScript : MonoBehaviour {
}
