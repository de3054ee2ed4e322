// Stand-in for the Unity player: the host's part that example/ and tests/ drive. It loads scenes,
// runs frames of 0.02 s and sends the lifecycle and contact messages by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		// An invoke or a coroutine waiting to run.
		internal class Later {
			public MonoBehaviour b;
			public string name;
			public double due;
			public IEnumerator e;
			public AsyncOperation op;
			public int frame;
		}

		public static List<GameObject> objects = new List<GameObject> ();
		public static string sceneName;
		public static bool quit;
		internal static double now;
		internal static List<Later> invokes = new List<Later> (), routines = new List<Later> ();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static string next;
		static AsyncOperation pending;
		static int frame;
		static bool building;

		public static void AddScene (string name, Action build) {
			scenes[name] = build;
		}

		// Replaces the scene now: the old scene's objects run OnDestroy, the new one's Awake, then Start.
		public static void LoadScene (string name) {
			foreach (MonoBehaviour b in Scripts ())
				Call (b, "OnDestroy", null);
			invokes.Clear ();
			routines.Clear ();
			objects = new List<GameObject> ();
			sceneName = name;
			next = null;
			building = true;
			scenes[name] ();
			building = false;
			Wake ();
			Begin ();
			if (pending != null)
				pending.isDone = true;
			pending = null;
		}
		internal static AsyncOperation Load (string name) {
			next = name;
			return pending = new AsyncOperation ();
		}

		public static void Run (float seconds) {
			for (int n = (int) Math.Round (seconds / 0.02f); n > 0; n--)
				Frame ();
		}
		static void Frame () {
			frame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			Begin ();
			foreach (MonoBehaviour b in Scripts ())
				if (Live (b))
					Call (b, "Update", null);
			foreach (Later l in invokes.ToArray ())
				if (now >= l.due - 1e-4 && invokes.Remove (l))
					Call (l.b, l.name, null);
			foreach (Later r in routines.ToArray ())
				if (!routines.Contains (r) || !r.b.gameObject.activeInHierarchy)
					routines.Remove (r);
				else if (r.frame < frame && now >= r.due - 1e-4 && (r.op == null || r.op.isDone))
					Step (r);
			foreach (MonoBehaviour b in Scripts ())
				if (Live (b))
					Call (b, "LateUpdate", null);
			if (next != null)
				LoadScene (next);
		}

		// A trigger (OnTriggerEnter, OnTriggerExit) or a collision (OnCollisionEnter) between two
		// active objects with enabled colliders; both sides hear of it, disabled behaviours too.
		public static bool Touch (GameObject a, GameObject b, string message) {
			if (!Touchable (a) || !Touchable (b))
				return false;
			Tell (a, b, message);
			Tell (b, a, message);
			return true;
		}
		static bool Touchable (GameObject g) {
			Collider c = g.GetComponent<Collider> ();
			return g.activeInHierarchy && c != null && c.enabled;
		}
		static void Tell (GameObject g, GameObject other, string message) {
			object arg = message == "OnCollisionEnter" ? new Collision { gameObject = other } : other.GetComponent<Collider> ();
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour> ().ToList ())
				Call (b, message, arg);
		}

		// Awake once for each behaviour whose object is first active.
		internal static void Wake () {
			if (building)
				return;
			foreach (MonoBehaviour b in Scripts ())
				if (!b.awoken && b.gameObject.activeInHierarchy) {
					b.awoken = true;
					Call (b, "Awake", null);
				}
		}
		static void Begin () {
			foreach (MonoBehaviour b in Scripts ())
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start", null);
				}
		}
		static List<MonoBehaviour> Scripts () {
			return objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
		}
		static bool Live (MonoBehaviour b) {
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		// Calls a message by name, private or public, when the behaviour has it.
		internal static object Call (MonoBehaviour b, string name, object arg) {
			MethodInfo m = b.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return null;
			object[] args = m.GetParameters ().Length == 0 ? null : new[] { arg };
			return m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
		// Runs a coroutine to its next yield: null or any value waits a frame, WaitForSeconds scaled
		// seconds, and an AsyncOperation until its load is done.
		internal static void Step (Later r) {
			if (!r.e.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			r.frame = frame;
			r.due = r.e.Current is WaitForSeconds w ? now + w.seconds : 0;
			r.op = r.e.Current as AsyncOperation;
		}
	}
}
