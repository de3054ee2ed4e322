/*
 * Builds every scene in code. Each builder creates the GameObjects with the small helpers below,
 * adds the game's behaviours and fills their public fields with the objects just made, so scripts
 * hold their references without any scene file. Host.LoadScene runs a builder with its building
 * flag set, so the SetActive calls in Obj wake nothing. Awake and Start run only after the whole
 * scene exists. The names chosen here are what Program's commands and the tests find objects by.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

// Builds each scene's objects in code, as shared/scenes.md lists them, and registers it by the name
// that the scripts load.
public static class Scenes {
	/// <summary>
	/// Only one episode scene is registered, under Episode1; the tests load it for episode 12 as
	/// well, so this builder serves every episode number.
	/// </summary>
	public static void Register () {
		Host.AddScene ("Splash", () => Obj ("SplashManager").AddComponent<SplashManager> ());
		Host.AddScene ("Menu", Menu);
		Host.AddScene ("Garage", Garage);
		Host.AddScene ("EpisodeSelection", EpisodeSelection);
		Host.AddScene ("Episode1", Episode);
		Host.AddScene ("GameOver", Results);
	}

	/// <summary>
	/// Sets the tag and parent before SetActive, and returns the object so callers can chain
	/// AddComponent or At.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject g = new GameObject (name);
		g.tag = tag;
		if (parent != null)
			g.transform.parent = parent.transform;
		g.SetActive (active);
		return g;
	}
	/// <summary>
	/// Sets a world position and returns the same object for chaining.
	/// </summary>
	static GameObject At (GameObject g, float x, float y, float z) {
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}
	/// <summary>
	/// The BoxCollider is what lets Host.Touch accept the object for enter, exit and hit commands.
	/// </summary>
	static GameObject Box (string name, GameObject parent = null, bool active = true, string tag = "Untagged") {
		GameObject g = Obj (name, parent, active, tag);
		g.AddComponent<BoxCollider> ();
		return g;
	}
	/// <summary>
	/// Labels are always top-level objects; they can be hidden but not parented.
	/// </summary>
	static Text Label (string name, string text, bool active = true) {
		Text t = Obj (name, null, active).AddComponent<Text> ();
		t.text = text;
		return t;
	}
	/// <summary>
	/// onClick is the action Program's click command invokes; a button made with interactable false
	/// refuses the click until a script changes it.
	/// </summary>
	static Button Btn (string name, Action onClick, GameObject parent = null, bool interactable = true) {
		Button b = Obj (name, parent).AddComponent<Button> ();
		b.onClick = onClick;
		b.interactable = interactable;
		return b;
	}
	/// <summary>
	/// Each scene gets its own hidden Loading label for its manager to show before a load.
	/// </summary>
	static GameObject Loading () {
		return Label ("Loading", "Loading...", false).gameObject;
	}

	static void Menu () {
		MenuManager m = Obj ("MenuManager").AddComponent<MenuManager> ();
		m._Loading = Loading ();
		// The menu camera starts at (0, 2, -10) with a CenterPoint at the origin; the tests check
		// its position after ten seconds in the menu.
		At (Obj ("Camera"), 0, 2, -10).AddComponent<cam_rotate> ().centerpoint = Obj ("CenterPoint");
		Btn ("Play", m.Play_Button);
		Btn ("MoreGames", m.More_Games_Button);
		Btn ("Privacy", m.Privacy);
		Btn ("Quit", m.Game_Quit);
	}

	/// <summary>
	/// Only AutoMobile0 starts shown under Container, so the child order AutoMobile0, Bus, Van is
	/// the order N and P step through in the tests.
	/// </summary>
	static void Garage () {
		Garage_Manager g = Obj ("GarageManager").AddComponent<Garage_Manager> ();
		g.cameraclose = Obj ("CameraClose");
		g._Specs = Obj ("Specs");
		g._Loading = Loading ();
		g._TotalEarning = Label ("TotalEarning", "");
		g._TotalEarning.gameObject.AddComponent<Animation> ();
		g._Curent_Auto_Price = Label ("Price", "");
		g._Container = Obj ("Container");
		Obj ("AutoMobile0", g._Container);
		Obj ("Bus", g._Container, false);
		Obj ("Van", g._Container, false);
		// Material has no members in this build, so these only give the fields non-null values.
		g._BusBodyMat = new Material ();
		g._Mat1 = new Material ();
		g._Mat2 = new Material ();
		g._Mat3 = new Material ();
		Btn ("N", g.N);
		Btn ("P", g.P);
		Btn ("Back", g.Back);
		Btn ("WatchThis", g.WatchThis);
		g._Buy = Btn ("Buy", g._Buy_Auto).gameObject;
		g._Next = Btn ("Next", g.Next).gameObject;
	}

	static void EpisodeSelection () {
		LevelSelectionManager l = Obj ("LevelSelectionManager").AddComponent<LevelSelectionManager> ();
		l._Loading = Loading ();
		l._Episode_Container = Obj ("Episodes");
		// The loop makes twenty buttons, all locked; the tests find Episode1 pressable once the
		// scene starts, so unlocking is left to the manager.
		for (int n = 1; n <= 20; n++) {
			string name = "Episode" + n;
			// GetMethod with only a name finds public methods only; when EPn is absent ep is null
			// and the ?.Invoke skips it, leaving just Load_Episode_Clicked.
			MethodInfo ep = typeof (LevelSelectionManager).GetMethod ("EP" + n);
			// name and ep are declared inside the loop, so each lambda captures its own pair;
			// capturing n would leave every button holding 21.
			Btn (name, () => {
				ep?.Invoke (l, null);
				l.Load_Episode_Clicked (name);
			}, l._Episode_Container, false);
		}
		Btn ("Back", l.Back);
	}

	static void Episode () {
		GameManager gm = Obj ("GameManager").AddComponent<GameManager> ();
		gm.tracks = Obj ("Tracks");
		// Twenty hidden tracks, Track1 to Track20, for the manager to show the current episode's
		// one.
		for (int n = 1; n <= 20; n++)
			Obj ("Track" + n, gm.tracks, false);
		Btn ("Pause", gm._Pause);
		// The pause buttons are children of the hidden PauseScreen, so click refuses them until
		// the screen is shown.
		gm._Pause_Screen = Label ("PauseScreen", "Paused", false).gameObject;
		Btn ("Continue", gm._Continue, gm._Pause_Screen);
		Btn ("Restart", gm._Restart, gm._Pause_Screen);
		Btn ("Menu", gm._Menu, gm._Pause_Screen);
		gm.Loading = Loading ();
		// The brake slider starts hidden and is shared by cart_control and both speed zones below.
		gm.control = Obj ("Brake", null, false);
		Slider brake = gm.control.AddComponent<Slider> ();
		gm.control.AddComponent<cart_control> ().control = brake;
		Obj ("Timer").AddComponent<TimeScript> ();
		// Fader.Update fetches the Image from its own object each frame, so the Image must sit on
		// the same object.
		GameObject fader = Obj ("Fader");
		fader.AddComponent<Fader> ();
		fader.AddComponent<Image> ();

		GameObject cam = Obj ("MainCamera"), sound = Obj ("Sound");
		cam.AddComponent<Animation> ();
		sound.AddComponent<Animation> ();
		// The track is tagged track; StationPeople hangs under it, and both carts get it as their
		// CurrentTrack.
		Track track = Obj ("Coaster", null, true, "track").AddComponent<Track> ();
		Obj ("StationPeople", track.gameObject);
		GameObject car1 = Cart ("Car1", "car1", track);
		collision c = car1.AddComponent<collision> ();
		c.main_cam = cam;
		c.psound = sound;
		// Riders start hidden; the pickup test expects all four shown after the fade.
		Obj ("Seat1", car1);
		Obj ("Seat2", car1);
		Obj ("Rider1", car1, false);
		Obj ("Rider2", car1, false);
		GameObject car2 = Cart ("Car2", "car2", track);
		Obj ("Seated", car2, false);
		Obj ("EmptySeats", car2);
		Obj ("Rider3", car2, false);
		Obj ("Rider4", car2, false);
		// Body1 and Body2 are tagged body1 and body2 by ToLower, and their children follow the
		// Garage order, so child index 2 is Van, as the pickup test checks.
		foreach (string name in new[] { "Body1", "Body2" }) {
			GameObject body = Obj (name, null, true, name.ToLower ());
			Obj ("AutoMobile0", body, false);
			Obj ("Bus", body, false);
			Obj ("Van", body, false);
		}

		Box ("Npc", null, true, "npc");
		Box ("PickupZone").AddComponent<npc_trigger> ();
		// One hidden hint label is shared by the slow zone and the speed check, and both read the
		// same brake slider.
		GameObject hint = Label ("Hint", "Slow down!", false).gameObject;
		hint.AddComponent<textdisable> ();
		slowdown slow = Box ("SlowZone").AddComponent<slowdown> ();
		slow.text = hint;
		slow.slider = brake;
		speedcheck check = Box ("SpeedCheck").AddComponent<speedcheck> ();
		check.text = hint;
		check.slider = brake;
		At (Obj ("OrbitCamera"), 0, 5, -10).AddComponent<CamRotate> ();
		Box ("LeftCue", null, true, "left");
		Box ("RightCue", null, true, "right");
		Box ("ZoomCue", null, true, "zoomout");
		Box ("Rock", null, true, "danger");
		// ParkingZone starts hidden under Parking; in the tests, entering ParkingGate shows it.
		GameObject parking = Obj ("Parking");
		Box ("ParkingZone", parking, false).AddComponent<ParkingManager> ();
		Box ("ParkingGate", parking).AddComponent<parking_active> ();

		// The traffic route lies on the positive side with points tagged R_T; the shuttle route
		// mirrors it on the negative side with tag P.
		GameObject traffic = Box ("TrafficCar", null, true, "CAR2");
		Traffic t = traffic.AddComponent<Traffic> ();
		t.speed = 5;
		t.wheel_rotation_speed = 100;
		t.wheels = Wheels (traffic);
		t.waypoints = Route ("TrafficRoute", "R_T", "Point", 1);
		GameObject shuttle = Box ("Shuttle");
		car2_move s = shuttle.AddComponent<car2_move> ();
		s.speed = 5;
		s.wheel_rotation_speed = 100;
		s.wheels = Wheels (shuttle);
		s.waypoints = Route ("ShuttleRoute", "P", "Stop", -1);
	}
	/// <summary>
	/// Carts start kinematic and riding the coaster; the tests expect the pickup to make both
	/// non-kinematic.
	/// </summary>
	static GameObject Cart (string name, string tag, Track track) {
		GameObject car = Box (name, null, true, tag);
		car.AddComponent<Rigidbody> ().isKinematic = true;
		car.AddComponent<TrackCart> ().CurrentTrack = track;
		return car;
	}
	/// <summary>
	/// Four children named Wheel1 to Wheel4, in that order.
	/// </summary>
	static Transform[] Wheels (GameObject car) {
		Transform[] wheels = new Transform[4];
		for (int n = 0; n < 4; n++)
			wheels[n] = Obj ("Wheel" + (n + 1), car).transform;
		return wheels;
	}
	// Three points, 20 apart, on the side that sign gives: (0, 0, 20 sign), (20 sign, 0, 20 sign), (20 sign, 0, 0).
	static Transform Route (string name, string tag, string point, int sign) {
		GameObject route = Obj (name);
		At (Box (point + 1, route, true, tag), 0, 0, 20 * sign);
		At (Box (point + 2, route, true, tag), 20 * sign, 0, 20 * sign);
		At (Box (point + 3, route, true, tag), 20 * sign, 0, 0);
		return route.transform;
	}

	/// <summary>
	/// Both result labels start hidden and Next starts locked; GameOver decides which to show and
	/// whether Next can be pressed.
	/// </summary>
	static void Results () {
		GameOver g = Obj ("GameOver").AddComponent<GameOver> ();
		g.Loading = Loading ();
		g._Episode_Completed = Label ("EpisodeCompleted", "Episode Completed", false).gameObject;
		g._Episode_Failed = Label ("EpisodeFailed", "Episode Failed", false).gameObject;
		g._Total_Earning = Label ("TotalEarning", "");
		g.Earning = Label ("Earning", "");
		Btn ("Menu", g.Menu);
		Btn ("Restart", g.Restart);
		g.Next = Btn ("Next", g._Next_Episode, null, false);
	}
}
