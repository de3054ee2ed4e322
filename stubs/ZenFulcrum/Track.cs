// Stand-in for the ZenFulcrum track asset: a cart knows the track it rides, and a track has brakes.
using UnityEngine;

namespace ZenFulcrum.Track {
	public class TrackCart : MonoBehaviour {
		public Track CurrentTrack;
	}
	public class Track : MonoBehaviour {
		public Brakes brakes = new Brakes ();

		public class Brakes {
			public float maxForce;
		}
	}
}
