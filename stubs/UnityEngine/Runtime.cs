// Stand-in for the Unity engine's runtime services: time, saved values, scene loading and the device.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	// Kept across scene loads.
	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	// Kept for the run; a missing key reads as 0 or "".
	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key) {
			return values.TryGetValue (key, out object v) && v is int i ? i : 0;
		}
		public static void SetInt (string key, int value) {
			values[key] = value;
		}
		public static string GetString (string key) {
			return values.TryGetValue (key, out object v) && v is string s ? s : "";
		}
		public static void SetString (string key, string value) {
			values[key] = value;
		}
		public static void DeleteAll () {
			values.Clear ();
		}
	}

	public static class Application {
		public static void LoadLevel (string name) {
			Host.Load (name);
		}
		public static AsyncOperation LoadLevelAsync (string name) {
			return Host.Load (name);
		}
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
		public static void Quit () {
			// Only sets the flag the host loop checks; Unity closes the player.
			Host.quit = true;
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}
	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}
	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}
	public class AsyncOperation {
		public bool isDone;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static AsyncOperation LoadSceneAsync (string sceneName) {
			return Host.Load (sceneName);
		}
	}
}
