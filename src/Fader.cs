using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

// Screen fade on the overlay Image beside it: FadeIn, Pause and FadeOut queue steps that run one
// after another in Update.
public class Fader : MonoBehaviour {
	public static Fader Instance;
	Color color;
	// Each step: alpha from, alpha to, seconds.
	Queue<float[]> steps = new Queue<float[]> ();
	float end;
	float t;

	void Awake () {
		Instance = this;
	}
	public Fader SetColor (Color c) {
		color = c;
		return this;
	}
	public Fader FadeIn (float seconds) {
		return Step (1, seconds);
	}
	public Fader Pause (float seconds) {
		return Step (end, seconds);
	}
	public Fader FadeOut (float seconds) {
		return Step (0, seconds);
	}
	Fader Step (float to, float seconds) {
		steps.Enqueue (new float[] { end, to, seconds });
		end = to;
		return this;
	}
	void Update () {
		if (steps.Count == 0)
			return;
		float[] s = steps.Peek ();
		t += Time.deltaTime;
		color.a = s[0] + (s[1] - s[0]) * System.Math.Min (t / s[2], 1);
		GetComponent<Image> ().color = color;
		if (t >= s[2]) {
			steps.Dequeue ();
			t = 0;
		}
	}
}
