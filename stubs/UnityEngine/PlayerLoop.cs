// Stand-in for the Unity engine's player loop: runs the scene's frames and clears the scene.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public static class PlayerLoop {

		internal static bool tapped;

		// one frame: pending Awake, FixedUpdate, one physics step, then Update
		public static void runFrame (bool tap) {
			tapped = tap;
			foreach (var go in GameObject.scene.ToArray ()) {
				go.awake ();
			}
			call ("FixedUpdate");
			physicsStep ();
			call ("Update");
			tapped = false;
		}

		public static void clearScene () {
			foreach (var go in GameObject.scene.ToArray ()) {
				go.leaveScene (true);
			}
		}

		// sends a message to a behaviour by name, private ones included; exceptions are not swallowed
		internal static void send (MonoBehaviour behaviour, string message, params object[] args) {
			var method = behaviour.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (behaviour, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
		}

		static bool running (MonoBehaviour behaviour) {
			return behaviour.enabled && behaviour.gameObject.inScene && behaviour.gameObject.activeInHierarchy;
		}

		// calls the message on every running behaviour in the scene's order, each started first
		static void call (string message) {
			foreach (var behaviour in behaviours (GameObject.scene.ToArray ())) {
				startPending ();
				if (running (behaviour)) {
					send (behaviour, message);
				}
			}
		}

		static void startPending () {
			for (int i = 0; i < GameObject.scene.Count; i++) {
				foreach (var behaviour in behaviours (new[] { GameObject.scene[i] })) {
					if (!behaviour.started && running (behaviour)) {
						behaviour.started = true;
						send (behaviour, "Start");
					}
				}
			}
		}

		static List<MonoBehaviour> behaviours (GameObject[] objects) {
			var found = new List<MonoBehaviour> ();
			foreach (var go in objects) {
				foreach (var component in go.components) {
					if (component is MonoBehaviour behaviour) {
						found.Add (behaviour);
					}
				}
			}
			return found;
		}

		// moves each active body by its velocity, then tells its scripts of each collider that its box begins to overlap
		static void physicsStep () {
			foreach (var go in GameObject.scene.ToArray ()) {
				var body = go.GetComponent<Rigidbody2D> ();
				var box = go.GetComponent<BoxCollider2D> ();
				if (body is null || !go.inScene || !go.activeInHierarchy) {
					continue;
				}
				var v = body.velocity;
				var damping = 1 / (1 + Time.deltaTime * body.drag);
				body.velocity = new Vector2 (v.x * damping, v.y * damping);
				bool holdY = (body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0;
				go.transform.position += new Vector3 (body.velocity.x, holdY ? 0 : body.velocity.y, 0) * Time.deltaTime;
				if (box is null) {
					continue;
				}
				var touching = new List<Collider2D> ();
				foreach (var other in GameObject.scene.ToArray ()) {
					var collider = other.GetComponent<Collider2D> ();
					if (other == go || collider is null || !collider.enabled || !other.activeInHierarchy || !overlap (box.bounds, collider.bounds)) {
						continue;
					}
					touching.Add (collider);
					if (!body.touching.Contains (collider)) {
						foreach (var script in behaviours (new[] { go })) {
							if (collider.isTrigger) {
								send (script, "OnTriggerEnter2D", collider);
							} else {
								send (script, "OnCollisionEnter2D", new Collision2D { gameObject = other });
							}
						}
					}
				}
				body.touching = touching;
			}
		}

		static bool overlap (Bounds a, Bounds b) {
			return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y;
		}
	}
}
