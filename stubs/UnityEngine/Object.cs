// Stand-in for the Unity engine: the scene's objects, their components and transforms.
using System.Collections.Generic;

namespace UnityEngine {

#pragma warning disable 660, 661
	/// <summary>
	/// Keeps every live object in one scene list that Find and the player loop walk. Unlike Unity,
	/// Instantiate and Destroy cast their argument to GameObject, so a component passed to either
	/// throws. Destroy also takes the object out of the scene at once, where Unity waits until the
	/// frame ends.
	/// </summary>
	public class Object {

		public string name;

		// a destroyed object, or a component of one, counts as null, as in Unity
		internal virtual bool alive { get { return true; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = a is null || !a.alive;
			bool bNull = b is null || !b.alive;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static T Instantiate<T> (T original) where T : Object {
			var copy = ((GameObject)(Object)original).copy (null);
			copy.awake ();
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj) {
			((GameObject)obj).leaveScene (true);
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object {

		// the scene: every object in it, children included, in the order in which they were made
		internal static List<GameObject> scene = new List<GameObject> ();

		public string tag = "Untagged";
		public Transform transform { get; }
		internal List<Component> components = new List<Component> ();
		internal bool inScene = true;
		bool activeSelf = true;
		bool destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			scene.Add (this);
		}

		internal override bool alive { get { return !destroyed; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) {
			activeSelf = value;
			awake ();
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component {
			foreach (var component in components) {
				if (component is T found) {
					return found;
				}
			}
			return null;
		}

		public static GameObject Find (string name) {
			foreach (var go in scene) {
				if (go.name == name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll (go => go.tag == tag && go.activeInHierarchy).ToArray ();
		}

		// runs the pending Awake of this object and its children, when they are active in the scene
		internal void awake () {
			if (!inScene || !activeInHierarchy) {
				return;
			}
			foreach (var component in components.ToArray ()) {
				if (component is MonoBehaviour behaviour && !behaviour.awoken) {
					behaviour.awoken = true;
					PlayerLoop.send (behaviour, "Awake");
				}
			}
			foreach (var child in transform.children.ToArray ()) {
				child.gameObject.awake ();
			}
		}

		internal GameObject copy (Transform parent) {
			// The copy keeps the original's name, where Unity adds "(Clone)", so Find by the
			// prefab's name matches copies here.
			var copy = new GameObject (name);
			copy.tag = tag;
			copy.activeSelf = activeSelf;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (var component in components) {
				var clone = component.clone ();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour) {
					behaviour.awoken = behaviour.started = false;
				}
				copy.components.Add (clone);
			}
			foreach (var child in transform.children) {
				child.gameObject.copy (copy.transform);
			}
			return copy;
		}

		internal void leaveScene (bool destroy) {
			inScene = false;
			destroyed |= destroy;
			scene.Remove (this);
			foreach (var child in transform.children) {
				child.gameObject.leaveScene (destroy);
			}
		}
	}

	public class Component : Object {

		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		internal override bool alive { get { return gameObject.alive; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		internal Component clone () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
	}

	// positions are the parent's position plus the local one: no rotation or scale is applied
	public class Transform : Component {

		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		// setting the parent keeps the local position
		public Transform parent {
			get { return parentTransform; }
			// Unity keeps the world position instead.
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform Find (string name) {
			return children.Find (child => child.gameObject.name == name);
		}

		public Transform FindChild (string name) {
			return Find (name);
		}
	}
}
