// Stand-in for the engine's physics: bodies of mass 1, box colliders of the object's scale round
// its position, collisions, and the mouse ray that picks a collider.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Force and Acceleration take effect over the frame, and Impulse and VelocityChange take
	/// effect at once.
	/// </summary>
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration = 5 }
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyConstraints { None, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		// Force and Acceleration act over the frame, Impulse and VelocityChange at once
		static float Scale (ForceMode mode) => mode == ForceMode.Force || mode == ForceMode.Acceleration ? Time.deltaTime : 1;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * Scale (mode);
		public void AddForce (float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce (new Vector3 (x, y, z), mode);
		public void AddRelativeForce (float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce (transform.rotation * new Vector3 (x, y, z), mode);
		void AddTorque (Vector3 torque, ForceMode mode) => angularVelocity += torque * Scale (mode);
		public void AddTorque (float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque (new Vector3 (x, y, z), mode);
		public void AddRelativeTorque (float x, float y, float z, ForceMode mode = ForceMode.Force) => AddTorque (transform.rotation * new Vector3 (x, y, z), mode);

		/// <summary>
		/// In this stub the torque is added straight to the angular velocity. Unity first divides
		/// it by the body's inertia tensor.
		/// </summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce (force, mode);
			AddTorque (Vector3.Cross (position - transform.position, force), mode);
		}

		internal void Step ()
		{
			if (useGravity)
				velocity.y -= 9.81f * Time.deltaTime;
			for (int i = 0; i < 3; i++) {
				if (((int)constraints >> i + 1 & 1) == 1)
					velocity[i] = 0;
				if (((int)constraints >> i + 4 & 1) == 1)
					angularVelocity[i] = 0;
			}
			// the engine's default top spin, 7 radians a second
			if (angularVelocity.magnitude > 7)
				angularVelocity = angularVelocity.normalized * 7;
			transform.position += velocity * Time.deltaTime;
			transform.rotation = Quaternion.AngleAxis (angularVelocity.magnitude * Time.deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}

		internal override string Show () => $"velocity {velocity}";
	}

	// in the x-y plane; rotation in degrees about z
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		float spin;
		public float rotation { get => transform.rotation.eulerAngles.z; set => transform.rotation = Quaternion.Euler (0, 0, value); }
		static float Scale (ForceMode2D mode) => mode == ForceMode2D.Force ? Time.deltaTime : 1;
		public void AddRelativeForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) => velocity += (Vector2)(transform.rotation * force) * Scale (mode);
		public void AddTorque (float torque, ForceMode2D mode = ForceMode2D.Force) => spin += torque * Scale (mode);

		internal void Step ()
		{
			velocity.y -= 9.81f * Time.deltaTime;
			transform.position += (Vector3)velocity * Time.deltaTime;
			rotation += spin * Time.deltaTime;
		}

		internal override string Show () => $"velocity {velocity}";
	}

	public class Collider : Component
	{
		public bool isTrigger;
		internal Vector3 size => transform.localScale;
		internal override string Show () => isTrigger ? "trigger" : null;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Collider collider;
		public Rigidbody rigidbody => collider.rigidbody;
		public ContactPoint[] contacts;

		// the normal points toward the one that receives it
		internal Collision (Collider other, Vector3 normal)
		{
			collider = other;
			gameObject = other.gameObject;
			contacts = new[] { new ContactPoint { normal = normal } };
		}
	}

	static class Physics
	{
		static HashSet<(Collider, Collider)> touching = new ();

		static List<Collider> Colliders () => Player.All ().Select (g => g.GetComponent<Collider> ()).Where (c => c != null && !c.isTrigger).ToList ();

		// moves the bodies, pushes them out of what they run into, and reports new contacts
		internal static void Step ()
		{
			foreach (var g in Player.All ()) {
				g.rigidbody?.Step ();
				g.rigidbody2D?.Step ();
			}
			var cols = Colliders ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++) {
					var (a, b) = cols[i].rigidbody != null ? (cols[i], cols[j]) : (cols[j], cols[i]);
					// Trigger overlaps are skipped here and send no OnTriggerEnter, unlike Unity.
					if (a.rigidbody == null || a.isTrigger || b.isTrigger)
						continue;
					// Each box is axis-aligned and sized by localScale, ignoring rotation. Unity's
					// BoxCollider turns with its object.
					Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f, normal = Vector3.zero;
					int k = 0;
					for (int n = 1; n < 3; n++)
						if (reach[n] - Math.Abs (d[n]) < reach[k] - Math.Abs (d[k]))
							k = n;
					float depth = reach[k] - Math.Abs (d[k]);
					// touching within a thousandth counts, so a body at rest stays in contact
					if (depth < -0.001f)
						continue;
					now.Add ((a, b));
					normal[k] = d[k] < 0 ? -1 : 1;
					if (depth > 0) {
						a.transform.position += normal * depth;
						if (a.rigidbody.velocity[k] * normal[k] < 0)
							a.rigidbody.velocity[k] = 0;
					}
					// This stub only ever sends OnCollisionEnter. Unity also sends OnCollisionStay
					// and OnCollisionExit.
					if (!touching.Contains ((a, b))) {
						a.gameObject.Message ("OnCollisionEnter", new Collision (b, normal));
						b.gameObject.Message ("OnCollisionEnter", new Collision (a, -normal));
					}
				}
			touching = now;
		}

		// the nearest collider on the ray from the main camera through the pointer
		internal static GameObject Pick ()
		{
			var cam = Camera.main;
			if (cam == null)
				return null;
			Vector3 from = cam.transform.position, dir = cam.ScreenToWorldPoint (Input.mousePosition + Vector3.forward) - from;
			GameObject best = null;
			float nearest = float.MaxValue;
			foreach (var c in Colliders ()) {
				float enter = 0, exit = float.MaxValue;
				for (int n = 0; n < 3; n++) {
					float lo = (c.transform.position[n] - c.size[n] / 2 - from[n]) / dir[n], hi = (c.transform.position[n] + c.size[n] / 2 - from[n]) / dir[n];
					enter = Math.Max (enter, Math.Min (lo, hi));
					exit = Math.Min (exit, Math.Max (lo, hi));
				}
				if (enter <= exit && enter < nearest)
					(nearest, best) = (enter, c.gameObject);
			}
			return best;
		}
	}
}
