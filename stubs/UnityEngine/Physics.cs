// Stand-in for the Unity 4 engine's physics and camera (UnityEngine). Not the physics engine: bodies
// move under gravity and forces, but contacts are not detected; the host or a test delivers
// OnTriggerEnter/Stay/Exit and OnCollisionEnter/Stay as messages, to both objects.
using System;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		/// <summary>
		/// Step never applies angularVelocity, unlike Unity, which rotates the body by it.
		/// </summary>
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1f;

		/// <summary>
		/// Velocity changes at once here, whereas Unity applies added forces during the next
		/// physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
			case ForceMode.Force: velocity += force / mass * Time.fixedDeltaTime; break;
			case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
			case ForceMode.Impulse: velocity += force / mass; break;
			default: velocity += force; break;
			}
		}

		// each fixed step adds gravity and moves the active bodies by their velocity
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.objects.ToArray())
			{
				var body = go.GetComponent<Rigidbody>();
				if (body == null || !go.activeInHierarchy) continue;
				if (body.useGravity) body.velocity += Physics.gravity * dt;
				go.transform.position += body.velocity * dt;
			}
		}
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;

		/// <summary>The contact as the other object reports it.</summary>
		public Collision(Collider other)
		{
			collider = other;
			gameObject = other.gameObject;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		/// <summary>True when the ray passes through the collider's bounds within distance.</summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			if (!enabled || !Hit(ray, out d) || d > distance) return false;
			hitInfo.distance = d;
			hitInfo.point = ray.origin + ray.direction * d;
			hitInfo.collider = this;
			return true;
		}

		internal virtual bool Hit(Ray ray, out float d) { d = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;

		internal override bool Hit(Ray ray, out float d)
		{
			Vector3 mid = transform.position, half = Vector3.Scale(size, transform.lossyScale) / 2;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, dir = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { mid.x - Math.Abs(half.x), mid.y - Math.Abs(half.y), mid.z - Math.Abs(half.z) };
			float[] hi = { mid.x + Math.Abs(half.x), mid.y + Math.Abs(half.y), mid.z + Math.Abs(half.z) };
			float near = 0, far = float.MaxValue;
			d = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(dir[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float a = (lo[i] - o[i]) / dir[i], b = (hi[i] - o[i]) / dir[i];
				near = Math.Max(near, Math.Min(a, b));
				far = Math.Min(far, Math.Max(a, b));
			}
			d = near;
			return near <= far;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override bool Hit(Ray ray, out float d)
		{
			Vector3 scale = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			Vector3 to = transform.position + Vector3.Scale(center, scale) - ray.origin;
			float along = Vector3.Dot(to, ray.direction) / ray.direction.magnitude;
			float miss = to.magnitude * to.magnitude - along * along;
			d = Math.Max(0, along - (float)Math.Sqrt(Math.Max(0, r * r - miss)));
			return miss <= r * r && along + r >= 0;
		}
	}

	/// <summary>
	/// This stub gives the capsule no shape, so Raycast on it always returns false, unlike Unity,
	/// which tests the capsule.
	/// </summary>
	public class CapsuleCollider : Collider { }

	/// <summary>An orthographic camera: screen points map through its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = h * Screen.width / Screen.height;
			Vector3 pos = transform.position;
			return new Vector3(pos.x + (p.x / Screen.width * 2 - 1) * w, pos.y + (p.y / Screen.height * 2 - 1) * h, pos.z + p.z);
		}

		/// <summary>
		/// The ray always points along world +z and ignores the camera's rotation, unlike Unity,
		/// which casts along the camera's forward.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), Vector3.forward); }
	}
}
