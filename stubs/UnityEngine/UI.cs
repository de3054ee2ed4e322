// Stand-in for Unity's UI: buttons, texts, sliders and images, with no drawing.
using System;

namespace UnityEngine.UI {
	public class Button : Behaviour {
		public bool interactable = true;
		// What the scene wires the button to.
		public Action onClick;
	}
	public class Text : Behaviour {
		public string text;
	}
	public class Slider : Behaviour {
		public float value;
	}
	public class Image : Behaviour {
		public Color color;
	}
}
