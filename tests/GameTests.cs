/*
 * xUnit tests of the console host. Each test gets a new Play instance, whose constructor captures
 * console output and calls Program.Start, so every test begins on Splash with no saved values and
 * a time scale of 1. Tests drive the scenes through Program.Do commands, or set saved values and
 * load a scene directly. The host, saved values and console are all static, so parallel test runs
 * are turned off for the assembly. Jobs walks each scene's behaviour end to end, and Rules covers
 * edge cases of the same rules.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts a fresh run and plays it through example/'s scenes and commands.
public abstract class Play {
	/// <summary>
	/// Holds all output of one test; Count searches it.
	/// </summary>
	protected StringWriter output = new StringWriter ();

	protected Play () {
		// Output is redirected before Start, so anything Splash prints is captured too.
		Console.SetOut (output);
		Program.Start ();
	}
	/// <summary>
	/// These calls bypass Main's catch, so an exception from a command fails the test.
	/// </summary>
	protected static void Do (params string[] lines) {
		foreach (string line in lines)
			Program.Do (line);
	}
	protected static GameObject Find (string name) { return Program.Find (name); }
	protected static bool Shown (string name) { return Find (name).activeInHierarchy; }
	protected static bool Pressable (string name) { return Find (name).GetComponent<Button> ().interactable; }
	protected static string Text (string name) { return Find (name).GetComponent<Text> ().text; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }
	/// <summary>
	/// A stopped cart shows as its TrackCart being disabled.
	/// </summary>
	protected static bool Running (string car) { return Find (car).GetComponent<TrackCart> ().enabled; }
	/// <summary>
	/// Counts by splitting on the whole text; two occurrences split the output into three parts and
	/// give 2.
	/// </summary>
	protected int Count (string line) { return output.ToString ().Split (line).Length - 1; }

	/// <summary>
	/// wait 4 passes the 4 s splash; the next 0.1 s lets the queued load happen at the end of its
	/// first frame.
	/// </summary>
	protected static void ToGarage () { Do ("wait 4", "click Play", "wait 0.1"); }
	protected static void ToEpisode () {
		ToGarage ();
		// With the free car selected, Next leads to episode selection, where Episode1 is the only
		// unlocked button.
		Do ("click Next", "wait 0.1", "click Episode1", "wait 0.1");
	}
	protected static void Pickup () {
		ToEpisode ();
		// The pickup fades in for 1.5 s and back out by about 4.5 s in the pickup test, so 4.6 s
		// leaves the brake shown and the carts free.
		Do ("enter Npc PickupZone", "wait 4.6");
	}
	/// <summary>
	/// The gate shows the zone; 3.1 s inside the zone passes the 3 s timer, and the results scene
	/// is loaded within that time.
	/// </summary>
	protected static void Park () { Do ("enter Car1 ParkingGate", "wait 0.1", "enter Car1 ParkingZone", "wait 3.1"); }
}

public class Jobs : Play {
	[Fact]
	public void Splash_keeps_the_screen_awake_and_opens_the_menu_after_4_s () {
		// Zeroed first so the assertion proves Splash set it.
		Screen.sleepTimeout = 0;
		Host.LoadScene ("Splash");
		Assert.Equal (SleepTimeout.NeverSleep, Screen.sleepTimeout);
		// 3.9 s leaves the splash in place; 1.1 s more, 5 s in all, passes the 4 s switch.
		Do ("wait 3.9");
		Assert.Equal ("Splash", Host.sceneName);
		Do ("wait 1.1");
		Assert.Equal ("Menu", Host.sceneName);
	}

	[Fact]
	public void Menu_shows_its_ads_opens_addresses_plays_and_quits () {
		Do ("wait 5", "click MoreGames", "click Privacy", "click Quit");
		Assert.Equal (1, Count ("AdMob: interstitial shown"));
		Assert.Equal (1, Count ("AdMob: banner shown"));
		Assert.Equal (1, Count ("OpenURL https://play.google.com/"));
		Assert.Equal (1, Count ("OpenURL http://privacy.example/"));
		Assert.True (Host.quit);
		// Only Main checks Host.quit, so commands still work here after Quit.
		Do ("click Play");
		// Loading is shown at once, while the scene only changes on the next frame.
		Assert.True (Shown ("Loading"));
		Do ("wait 0.1");
		Assert.Equal ("Garage", Host.sceneName);
	}

	[Fact]
	public void Garage_prices_the_cars_once_and_stops_at_the_ends () {
		ToGarage ();
		Assert.Equal ("", Text ("Price"));
		Assert.False (Shown ("Buy"));
		// Next is pressable for the owned free car and locked for the unowned Bus.
		Assert.True (Pressable ("Next"));
		Do ("click N");
		Assert.True (Shown ("Bus"));
		Assert.Equal ("3000", Text ("Price"));
		Assert.True (Shown ("Buy"));
		Assert.False (Pressable ("Next"));
		// From Bus, two N clicks end on Van; the extra click stays at the end. Three P clicks
		// likewise stop at AutoMobile0.
		Do ("click N", "click N");
		Assert.True (Shown ("Van"));
		Do ("click P", "click P", "click P");
		Assert.True (Shown ("AutoMobile0"));
		Assert.False (Shown ("Bus") || Shown ("Van"));
		// The price is still set after reloading the garage.
		Do ("click Back", "wait 0.1", "click Play", "wait 0.1", "click N");
		Assert.Equal ("3000", Text ("Price"));
	}

	[Fact]
	public void Buying_needs_the_money_takes_the_cost_and_keeps_the_car () {
		ToGarage ();
		Do ("click N", "click Buy");
		Assert.True (Shown ("Buy"));
		// Seven rewards give 3500, so each is worth 500; buying the 3000 Bus then leaves 500.
		for (int n = 0; n < 7; n++)
			Do ("click WatchThis");
		Assert.Equal (3500, Pref ("TotalEarning"));
		Do ("click Buy");
		Assert.Equal ("500", Text ("TotalEarning"));
		Assert.True (Find ("TotalEarning").GetComponent<Animation> ().IsPlaying ("Blinko"));
		Assert.False (Shown ("Buy"));
		Assert.True (Pressable ("Next"));
		Do ("click Back", "wait 0.1", "click Play", "wait 0.1", "click N");
		Assert.False (Shown ("Buy"));
	}

	[Fact]
	public void Garage_next_saves_the_car_and_back_opens_the_menu () {
		ToGarage ();
		// Saving Bus1 marks the Bus as owned, so Next is allowed and Auto is saved as the Bus's
		// index, 1.
		PlayerPrefs.SetInt ("Bus1", 1);
		Do ("click N", "click Next", "wait 0.1");
		Assert.Equal (1, Pref ("Auto"));
		Assert.Equal ("EpisodeSelection", Host.sceneName);
		Do ("click Back", "wait 0.1", "click Back", "wait 0.1");
		Assert.Equal ("Menu", Host.sceneName);
	}

	[Fact]
	public void Episode_selection_unlocks_in_order_and_opens_the_chosen_episode () {
		ToGarage ();
		Do ("click Next", "wait 0.1");
		Assert.True (Pressable ("Episode1"));
		Assert.False (Pressable ("Episode2"));
		Do ("click Back", "wait 0.1");
		Assert.Equal ("Garage", Host.sceneName);
		// Unlocking all twenty directly; Episode12 then saves EP as 11 and CurrentEpisode as 12.
		PlayerPrefs.SetInt ("UnlockedEpisodes", 20);
		Do ("click Next", "wait 0.1", "click Episode12", "wait 0.1");
		Assert.Equal (11, Pref ("EP"));
		Assert.Equal (12, Pref ("CurrentEpisode"));
		Assert.Equal ("Episode1", Host.sceneName);
		// The click alone saves CurrentEpisode; no frame needs to run.
		Host.LoadScene ("EpisodeSelection");
		Do ("click Episode20");
		Assert.Equal (20, Pref ("CurrentEpisode"));
	}

	[Fact]
	public void Pickup_fades_swaps_the_riders_once_and_frees_the_carts () {
		ToGarage ();
		// Van2 marks the Van as owned, so after two N clicks it is the car the episode shows as
		// child 2 of each body.
		PlayerPrefs.SetInt ("Van2", 1);
		Do ("click N", "click N", "click Next", "wait 0.1", "click Episode1", "wait 0.1");
		Assert.True (Shown ("Track1"));
		Assert.True (Find ("Body1").transform.GetChild (2).gameObject.activeSelf);
		Assert.True (Find ("Body2").transform.GetChild (2).gameObject.activeSelf);
		Do ("enter Npc PickupZone", "wait 1.5");
		Assert.Equal (1, Find ("Fader").GetComponent<Image> ().color.a);
		foreach (string shown in new[] { "Rider1", "Rider2", "Rider3", "Rider4", "Seated" })
			Assert.True (Shown (shown));
		// During the fade the brake is hidden and the empty seats and station people are gone.
		Assert.False (Shown ("EmptySeats") || Shown ("StationPeople") || Shown ("Brake"));
		Do ("wait 3");
		Assert.Equal (0, Find ("Fader").GetComponent<Image> ().color.a);
		Assert.True (Shown ("Brake"));
		Assert.False (Find ("Car1").GetComponent<Rigidbody> ().isKinematic || Find ("Car2").GetComponent<Rigidbody> ().isKinematic);
		// The second pickup is refused by Touch, since after the first one Npc or PickupZone no
		// longer has an active, enabled collider.
		Do ("enter Npc PickupZone");
		Assert.Equal (1, Count ("Npc can't reach PickupZone"));
	}

	[Fact]
	public void Brake_slider_sets_the_track_brake_force () {
		Pickup ();
		// One 0.1 s wait is enough for the slider value to reach the track's brakes.
		Do ("slide Brake 7", "wait 0.1");
		Assert.Equal (7, Find ("Coaster").GetComponent<Track> ().brakes.maxForce);
	}

	[Fact]
	public void Speed_zones_show_the_hint_and_stop_a_fast_cart () {
		Pickup ();
		// With a brake of 2, entering the slow zone shows the hint; both carts stop between 2.9
		// and 3.1 s later, and the hint is gone within another second.
		Do ("slide Brake 2", "enter Car1 SlowZone");
		Assert.True (Shown ("Hint"));
		Do ("wait 2.9");
		Assert.True (Running ("Car1"));
		Do ("wait 0.2");
		Assert.False (Running ("Car1") || Running ("Car2"));
		Do ("wait 1");
		Assert.False (Shown ("Hint"));
		Do ("enter Car1 SlowZone", "enter Car1 SpeedCheck");
		Assert.False (Shown ("Hint"));
	}

	[Fact]
	public void Cues_play_camera_clips_and_a_crash_fails_the_episode () {
		ToEpisode ();
		Do ("enter Car1 ParkingGate", "wait 0.1");
		// Pairs of cue object and the camera clip it should play.
		string[] cues = { "LeftCue", "cart_left_view", "RightCue", "cart_right_view", "ZoomCue", "zoomout_cam" };
		for (int n = 0; n < cues.Length; n += 2) {
			Do ("enter Car1 " + cues[n]);
			Assert.True (Find ("MainCamera").GetComponent<Animation> ().IsPlaying (cues[n + 1]));
			Assert.True (Find ("Sound").GetComponent<Animation> ().IsPlaying ("play"));
		}
		// 700 saved beforehand shows that a failed episode earns 0 and leaves the total unchanged.
		PlayerPrefs.SetInt ("TotalEarning", 700);
		// The results load between 0.9 and 1.1 s after the crash.
		Do ("hit Car1 Rock", "wait 0.9");
		Assert.Equal ("Episode1", Host.sceneName);
		Do ("wait 0.2");
		Assert.Equal ("GameOver", Host.sceneName);
		Assert.True (Shown ("EpisodeFailed"));
		Assert.False (Shown ("EpisodeCompleted"));
		Assert.Equal ("0", Text ("Earning"));
		Assert.Equal ("700", Text ("TotalEarning"));
	}

	[Fact]
	public void Parking_three_seconds_completes_the_episode () {
		ToEpisode ();
		PlayerPrefs.SetInt ("TotalEarning", 700);
		Do ("enter Car1 ParkingGate");
		Assert.True (Shown ("ParkingZone"));
		// 2.9 s in the zone is not yet enough; 0.2 s more completes it, and 500 is added to the
		// 700 for 1200.
		Do ("wait 0.1", "enter Car1 ParkingZone", "wait 2.9");
		Assert.Equal ("Episode1", Host.sceneName);
		Do ("wait 0.2");
		Assert.Equal ("GameOver", Host.sceneName);
		Assert.True (Shown ("EpisodeCompleted"));
		Assert.Equal ("500", Text ("Earning"));
		Assert.Equal ("1200", Text ("TotalEarning"));
	}

	[Fact]
	public void Pause_stops_time_until_continue_restart_or_menu () {
		ToEpisode ();
		// Time.timeScale 0 makes every frame's deltaTime 0, so the 5 s wait moves no fade, invoke
		// or coroutine, and the riders stay hidden. After Continue, 1.6 s passes the 1.5 s fade.
		Do ("enter Npc PickupZone", "click Pause");
		Assert.Equal (1, Count ("Chartboost: interstitial shown"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseScreen"));
		Do ("wait 5");
		Assert.False (Shown ("Rider1"));
		Do ("click Continue", "wait 1.6");
		Assert.True (Shown ("Rider1"));
		Assert.False (Shown ("PauseScreen"));
		// The second pause shows a Unity ad instead of the interstitial.
		Do ("click Pause");
		Assert.Equal (1, Count ("Unity Ads: ad shown"));
		// Both Restart and Menu put the time scale back to 1.
		Do ("click Restart", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Episode1", Host.sceneName);
		Assert.False (Shown ("Rider1"));
		Do ("click Pause", "click Menu", "wait 0.1");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Menu", Host.sceneName);
	}

	[Fact]
	public void Finishing_the_newest_episode_unlocks_and_opens_the_next () {
		// Finishing the newest unlocked episode raises UnlockedEpisodes to 2 and makes Next
		// pressable; Next then sets CurrentEpisode 2, EP 1 and shows Track2.
		ToEpisode ();
		Park ();
		Assert.Equal (1, Count ("Chartboost: interstitial shown"));
		Assert.Equal (2, Pref ("UnlockedEpisodes"));
		Assert.True (Pressable ("Next"));
		Do ("click Next", "wait 0.1");
		Assert.Equal (2, Pref ("CurrentEpisode"));
		Assert.Equal (1, Pref ("EP"));
		Assert.True (Shown ("Track2"));
		Park ();
		Do ("click Restart", "wait 0.1");
		Assert.Equal ("Episode1", Host.sceneName);
		Park ();
		Do ("click Menu", "wait 0.1");
		Assert.Equal ("Menu", Host.sceneName);
	}

	[Fact]
	public void Traffic_and_shuttle_drive_their_routes () {
		ToEpisode ();
		Traffic traffic = Find ("TrafficCar").GetComponent<Traffic> ();
		Quaternion wheel = traffic.wheels[0].rotation;
		Do ("wait 1");
		// At speed 5 the car moves about 5 units in one second, heading for Point1 at (0, 0, 20).
		Assert.InRange (traffic.transform.position.z, 4.5f, 5.5f);
		Assert.NotEqual (wheel, traffic.wheels[0].rotation);
		Do ("enter TrafficCar Point1", "wait 0.5");
		// After Point1 the car turns toward Point2 at (20, 0, 20), so it faces mostly along x.
		Assert.True (traffic.transform.forward.x > 0.5f);
		Do ("enter TrafficCar Point2", "enter TrafficCar Point3");
		// After Point3 the waypoint index wraps to 0.
		Assert.Equal (0, traffic.i);
		Find ("Point2").SetActive (false);
		Do ("wait 3.1");
		// A hidden Point2 is shown again after about 3 s.
		Assert.True (Shown ("Point2"));

		car2_move shuttle = Find ("Shuttle").GetComponent<car2_move> ();
		// The second entry into Stop1 does not advance the shuttle, since Stop1's collider is
		// disabled after the first.
		Do ("enter Shuttle Stop1", "enter Shuttle Stop1");
		Assert.Equal (1, shuttle.i);
		Assert.False (Find ("Stop1").GetComponent<BoxCollider> ().enabled);
		// After Stop3 and 3 s, entering Stop1 counts again.
		Do ("enter Shuttle Stop2", "enter Shuttle Stop3", "wait 3.1", "enter Shuttle Stop1");
		Assert.Equal (1, shuttle.i);
	}

	[Fact]
	public void Cameras_circle_the_centre_and_follow_the_cart () {
		// 4 s of splash, then 10 s in the menu.
		Do ("wait 4", "wait 10");
		Vector3 p = Find ("Camera").transform.position;
		// The expected position is the start point (0, 2, -10) turned 40 degrees about the
		// vertical axis through the origin, at the same height.
		Assert.Equal (-10 * Math.Sin (Math.PI * 40 / 180), p.x, 1);
		Assert.Equal (-10 * Math.Cos (Math.PI * 40 / 180), p.z, 1);
		Assert.Equal (2, p.y, 3);
		Do ("click Play", "wait 0.1", "click Next", "wait 0.1", "click Episode1", "wait 0.1", "wait 1");
		Transform cam = Find ("OrbitCamera").transform;
		Vector3 toCar = Find ("Car1").transform.position - cam.position;
		Vector3 f = cam.forward;
		Assert.True (cam.position.x > 0.5f);
		// The cosine between the camera's forward and the direction to Car1 must exceed 0.999, so
		// the camera faces the cart.
		Assert.True ((f.x * toCar.x + f.y * toCar.y + f.z * toCar.z) / toCar.magnitude > 0.999f);
	}
}

public class Rules : Play {
	[Fact]
	public void An_episode_name_without_a_number_keeps_the_current_episode () {
		ToGarage ();
		Do ("click Next", "wait 0.1");
		PlayerPrefs.SetInt ("CurrentEpisode", 7);
		UnityEngine.Object.FindObjectOfType<LevelSelectionManager> ().Load_Episode_Clicked ("Episode");
		Assert.Equal (7, Pref ("CurrentEpisode"));
	}

	[Fact]
	public void A_replayed_episode_unlocks_nothing_and_20_is_the_cap () {
		// Replaying episode 1 with 3 unlocked keeps 3; at 20 the count stays capped and Next is
		// locked.
		Finish (3, 1);
		Assert.Equal (3, Pref ("UnlockedEpisodes"));
		Assert.True (Pressable ("Next"));
		Finish (20, 20);
		Assert.Equal (20, Pref ("UnlockedEpisodes"));
		Assert.False (Pressable ("Next"));
	}
	/// <summary>
	/// Skips the episode: sets the values GameOver reads and loads the results scene directly.
	/// </summary>
	static void Finish (int unlocked, int current) {
		PlayerPrefs.SetInt ("UnlockedEpisodes", unlocked);
		PlayerPrefs.SetInt ("CurrentEpisode", current);
		PlayerPrefs.SetString ("GameOver", "MissionCompleted");
		Host.LoadScene ("GameOver");
	}

	[Fact]
	public void Leaving_the_parking_zone_before_3_s_cancels () {
		ToEpisode ();
		// Leaving after 2 s and waiting 2 more, 4 s past entry, still neither finishes the episode
		// nor pays anything.
		Do ("enter Car1 ParkingGate", "wait 0.1", "enter Car1 ParkingZone", "wait 2", "exit Car1 ParkingZone", "wait 2");
		Assert.Equal ("Episode1", Host.sceneName);
		Assert.Equal (0, Pref ("TotalEarning"));
	}

	[Fact]
	public void A_brake_of_5_passes_the_slow_zone_and_below_1_fails_the_speed_check () {
		Pickup ();
		// A brake of 5 gets through the slow zone, while 0.5 at the speed check stops both carts
		// at once.
		Do ("slide Brake 5", "enter Car1 SlowZone", "wait 3.1");
		Assert.True (Running ("Car1") && Running ("Car2"));
		Do ("slide Brake 0.5", "enter Car1 SpeedCheck");
		Assert.False (Running ("Car1") || Running ("Car2"));
	}
}
