// Stand-in for the Unity engine's objects: game objects, their components and behaviours.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		// Finds the first component of type T on an active object of the scene.
		public static T FindObjectOfType<T> () {
			foreach (GameObject g in Host.objects) {
				T c = g.GetComponent<T> ();
				if (c != null && g.activeInHierarchy)
					return c;
			}
			return default (T);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) {
			active = value;
			Host.Wake ();
		}
		/// <summary>
		/// Unity calls Awake on a new behaviour at once when the object is active; this stub leaves
		/// Awake to the host's next wake pass.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}
		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default (T);
		}
		/// <summary>
		/// Unity throws for a tag that is not defined; this stub has no such check and gives null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Host.objects.Find (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
		// Itself first, then the children in order.
		public T GetComponentInChildren<T> () {
			// By default Unity skips inactive children here; this stub searches inactive ones too.
			T c = GetComponent<T> ();
			foreach (Transform child in transform)
				if (c == null)
					c = child.GetComponentInChildren<T> ();
			return c;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Host.invokes.Add (new Host.Later { b = this, name = methodName, due = Host.now + time });
		}
		public void CancelInvoke () {
			Host.invokes.RemoveAll (l => l.b == this);
		}
		public void StartCoroutine (string methodName) {
			Host.Later r = new Host.Later { b = this, name = methodName, e = (IEnumerator) Host.Call (this, methodName, null) };
			Host.routines.Add (r);
			Host.Step (r);
		}
		public void StopCoroutine (string methodName) {
			Host.routines.RemoveAll (l => l.b == this && l.name == methodName);
		}
	}

	// Positions are world positions; children need not follow their parents.
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			// Setting null throws here, while Unity unparents; the old parent also keeps this
			// child in its list, unlike Unity.
			set { parentTransform = value; value.children.Add (this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) {
			return children[index];
		}
		public IEnumerator GetEnumerator () {
			return children.GetEnumerator ();
		}
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public void Translate (Vector3 translation) {
			position = position + rotation * translation;
		}
		public void Rotate (float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation (target.position - position);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
	}
	public class BoxCollider : Collider {
	}
	public class Collision {
		public GameObject gameObject;
	}
	public class Rigidbody : Component {
		public bool isKinematic;
	}
	public class Material {
	}

	// CrossFade makes the clip the playing one.
	public class Animation : Behaviour {
		internal string playing;

		public void CrossFade (string animation) {
			playing = animation;
		}
		public bool IsPlaying (string name) {
			return playing == name;
		}
	}
}
