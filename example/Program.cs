/*
 * Runs the game as a text console. Main starts a fresh run and hands each input line to Do. Do
 * splits the line into words and checks the verb and word count; for wait and slide it also checks
 * that the last word is a number. It then acts on objects of the loaded scene, found by exact
 * name. An exception from any command is printed by type and message, and the loop goes on.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using ZenFulcrum.Track;

// The host: loads Splash, then reads the commands of shared/design.md from standard input, one a
// line, until input ends or the game quits.
public static class Program {
	/// <summary>
	/// Printed for any line whose verb or word count fits no branch of Do, an empty line included.
	/// </summary>
	const string Help = "commands: look | click NAME | slide NAME VALUE | enter A B | exit A B | hit A B | wait SECONDS";

	public static void Main () {
		Start ();
		string line;
		// Host.quit is tested before each read, so once a command calls Application.Quit the loop
		// ends without reading further input.
		while (!Host.quit && (line = Console.ReadLine ()) != null) {
			try {
				Do (line);
			} catch (Exception e) {
				Console.WriteLine (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	// A fresh run: no saved values, time running, the first scene.
	public static void Start () {
		// The tests also call Start to reset, so clearing saved values and the time scale here
		// keeps one run's state out of the next.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Host.quit = false;
		// Registration must come first, because LoadScene looks the builder up by name.
		Scenes.Register ();
		Host.LoadScene ("Splash");
	}

	public static GameObject Find (string name) {
		// Gives the first object in scene order with that exact name, active or not, or null when
		// none matches.
		return Host.objects.Find (g => g.name == name);
	}

	public static void Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		float value = 0;
		// The invariant culture makes "0.1" parse in any locale: "wait 0.1" gives value 0.1 and
		// number true, while "click Play" gives number false.
		bool number = w.Length > 1 && float.TryParse (w[w.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		string verb = w.Length == 0 ? "" : w[0];
		if (verb == "look" && w.Length == 1) {
			Console.WriteLine (Host.sceneName);
			foreach (GameObject g in Host.objects)
				if (g.transform.parent == null)
					Show (g, "  ");
		} else if (verb == "wait" && w.Length == 2 && number) {
			// Run rounds to whole 0.02 s frames, so 0.1 s runs 5 frames and 0.005 s runs none.
			Host.Run (value);
		} else if (verb == "click" && w.Length == 2) {
			Button b = Find (w[1])?.GetComponent<Button> ();
			if (b == null)
				Console.WriteLine ("no button " + w[1]);
			else if (!b.gameObject.activeInHierarchy || !b.interactable)
				Console.WriteLine (w[1] + " can't be pressed now");
			else
				b.onClick ();
		} else if (verb == "slide" && w.Length == 3 && number) {
			Slider s = Find (w[1])?.GetComponent<Slider> ();
			// Unlike click, slide only needs the slider shown; interactable is not checked.
			if (s == null || !s.gameObject.activeInHierarchy)
				Console.WriteLine ("no slider " + w[1] + " shown");
			else
				s.value = value;
		} else if ((verb == "enter" || verb == "exit" || verb == "hit") && w.Length == 3) {
			GameObject a = Find (w[1]), b = Find (w[2]);
			string message = verb == "enter" ? "OnTriggerEnter" : verb == "exit" ? "OnTriggerExit" : "OnCollisionEnter";
			// Touch refuses when either object is hidden or lacks an enabled collider, and that
			// gives the same message as an unknown name.
			if (a == null || b == null || !Host.Touch (a, b, message))
				Console.WriteLine (w[1] + " can't reach " + w[2]);
		} else {
			Console.WriteLine (Help);
		}
	}

	// An active object, with what it shows, then its children indented.
	static void Show (GameObject g, string indent) {
		// Leaves out a hidden object's whole subtree, since its children are only reached through
		// this call.
		if (!g.activeSelf)
			return;
		string line = indent + g.name;
		// Arms are tried in order, so the Behaviour arm only reports disabled components of types
		// not matched above; a disabled Button still prints pressable or locked.
		foreach (Component c in g.components)
			line += c switch {
				Text t => " \"" + t.text + "\"",
				Button b => b.interactable ? " [pressable]" : " [locked]",
				Slider s => " slider " + s.value,
				Image i => FormattableString.Invariant ($" alpha {i.color.a:0.##}"),
				Rigidbody r => r.isKinematic ? " kinematic" : " free",
				Animation a when a.playing != null => " playing " + a.playing,
				Track t => " brake force " + t.brakes.maxForce,
				Behaviour b when !b.enabled => " " + b.GetType ().Name + " off",
				_ => ""
			};
		Vector3 p = g.transform.position;
		// Objects at the origin print no position.
		if (p.magnitude > 0)
			line += FormattableString.Invariant ($" at ({p.x:0.##}, {p.y:0.##}, {p.z:0.##})");
		Console.WriteLine (line);
		foreach (Transform child in g.transform)
			Show (child.gameObject, indent + "  ");
	}
}
