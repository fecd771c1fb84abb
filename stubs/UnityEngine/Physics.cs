// Stand-in for the engine's physics: bodies, box colliders and collisions.
namespace UnityEngine
{
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration = 5 }
	public enum ForceMode2D { Force, Impulse }
	public enum RigidbodyConstraints { None, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force) {}
		public void AddForce (float x, float y, float z, ForceMode mode = ForceMode.Force) {}
		public void AddRelativeForce (float x, float y, float z, ForceMode mode = ForceMode.Force) {}
		public void AddTorque (float x, float y, float z, ForceMode mode = ForceMode.Force) {}
		public void AddRelativeTorque (float x, float y, float z, ForceMode mode = ForceMode.Force) {}
		public void AddForceAtPosition (Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force) {}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float rotation;
		public void AddRelativeForce (Vector2 force, ForceMode2D mode = ForceMode2D.Force) {}
		public void AddTorque (float torque, ForceMode2D mode = ForceMode2D.Force) {}
	}

	public class Collider : Component
	{
		public bool isTrigger;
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
	}
}
