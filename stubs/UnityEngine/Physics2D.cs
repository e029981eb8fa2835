// Stand-in for the Unity engine: 2D bodies and box colliders; PlayerLoop moves them and sends their messages.
using System.Collections.Generic;

namespace UnityEngine {

	public enum ForceMode2D {
		Impulse
	}

	[System.Flags]
	public enum RigidbodyConstraints2D {
		None = 0,
		FreezePositionY = 2,
		FreezeRotation = 4
	}

	// a body of mass 1 with no gravity
	public class Rigidbody2D : Component {

		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
		public float drag;

		// the colliders that its box overlapped at the last physics step
		internal List<Collider2D> touching = new List<Collider2D> ();

		public void AddForce (Vector2 force, ForceMode2D mode) {
			velocity = new Vector2 (velocity.x + force.x, velocity.y + force.y);
		}
	}

	public abstract class Collider2D : Behaviour {

		public bool isTrigger;

		public abstract Bounds bounds { get; }
	}

	public class BoxCollider2D : Collider2D {

		public Vector2 size;

		public override Bounds bounds {
			get { return new Bounds (transform.position, new Vector3 (size.x, size.y, 0)); }
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}
}
