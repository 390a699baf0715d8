// Stand-in for the Unity engine (UnityEngine): plain physics and cameras. Not the engine's physics: colliders
// are boxes around their objects, bodies move by their velocity each frame and report when they start to touch.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		/// <summary>
		/// Axis-aligned and centred on the object's position; neither the object's rotation nor the
		/// collider type changes it, unlike Unity's colliders, which turn with their object and
		/// take their own shape.
		/// </summary>
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Live { get { return !destroyed && gameObject.activeInHierarchy; } }
		internal Vector3 Min { get { return transform.position - size / 2; } }
		internal Vector3 Max { get { return transform.position + size / 2; } }

		internal bool Contains(Vector3 p)
		{
			Vector3 a = Min, b = Max;
			return p.x > a.x && p.x < b.x && p.y > a.y && p.y < b.y && p.z > a.z && p.z < b.z;
		}

		internal bool Overlaps(Collider o)
		{
			Vector3 a = Min, b = Max, c = o.Min, d = o.Max;
			return a.x < d.x && c.x < b.x && a.y < d.y && c.y < b.y && a.z < d.z && c.z < b.z;
		}

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.gameObject.rigidbody)
						return t.gameObject.rigidbody;
				return null;
			}
		}
	}

	public sealed class BoxCollider : Collider { }

	public sealed class CapsuleCollider : Collider { }

	// The player's walker; nothing here moves it.
	public sealed class CharacterController : Component { }

	[Flags]
	public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeAll = 126 }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		/// <summary>
		/// Moves at once, unlike Unity, which carries the body there during the next physics step.
		/// </summary>
		public void MovePosition(Vector3 target) { transform.position = target; }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// Takes effect at once with a mass of one, unlike Unity, which applies a force over the
		/// next physics step and divides by the body's mass.
		/// </summary>
		public void AddForce(Vector3 force) { velocity = Free(velocity + force * Time.deltaTime); }

		public void AddExplosionForce(float force, Vector3 at, float radius, float upwards)
		{
			Vector3 away = position - (at - Vector3.up * upwards);
			float distance = Vector3.Distance(position, at);
			if (distance <= radius)
				AddForce(away.normalized * force * (1 - distance / radius));
		}

		// Frozen axes take no velocity.
		internal Vector3 Free(Vector3 v)
		{
			if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
			if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
			return v;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public sealed class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() { return EngineHost.components.FindAll(c => c is Collider k && k.Live).ConvertAll(c => (Collider)c); }

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Cast(origin, direction, float.PositiveInfinity, out hit); }

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) { return Cast(start, end - start, Vector3.Distance(start, end), out hit); }

		// The nearest collider along the ray; one the ray starts inside is ignored, as in the engine.
		static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if (c.Contains(origin))
					continue;
				Vector3 min = c.Min, max = c.Max, normal = Vector3.zero;
				float near = 0, far = float.PositiveInfinity;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = Get(origin, axis), v = Get(d, axis), lo = Get(min, axis), hi = Get(max, axis);
					if (Math.Abs(v) < 1e-9f)
					{
						miss = o < lo || o > hi;
						continue;
					}
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > near) { near = t1; normal = Vector3.zero; Set(ref normal, axis, v > 0 ? -1 : 1); }
					far = Math.Min(far, t2);
					miss = near > far;
				}
				if (!miss && near <= best)
				{
					best = near;
					found = true;
					hit = new RaycastHit { point = origin + d * near, normal = normal, collider = c };
				}
			}
			return found;
		}

		static float Get(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
		static void Set(ref Vector3 v, int axis, float value) { if (axis == 0) v.x = value; else if (axis == 1) v.y = value; else v.z = value; }

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c =>
			{
				Vector3 a = c.Min, b = c.Max;
				Vector3 p = new Vector3(Math.Clamp(position.x, a.x, b.x), Math.Clamp(position.y, a.y, b.y), Math.Clamp(position.z, a.z, b.z));
				return Vector3.Distance(p, position) <= radius;
			}).ToArray();
		}

		// Moves the bodies by their velocity, then tells both objects of each pair that starts to touch.
		internal static void Step(float dt)
		{
			foreach (Component c in EngineHost.components.ToArray())
				if (c is Rigidbody body && !body.destroyed && body.gameObject.activeInHierarchy)
				{
					Vector3 v = body.velocity;
					if (body.useGravity)
						v.y -= 9.81f * dt;
					v = body.Free(v * Math.Max(0, 1 - body.drag * dt));
					body.velocity = v;
					body.position += v * dt;
				}
			List<Collider> colliders = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> started = new List<(Collider, Collider)>();
			// Overlaps are only reported; nothing pushes the bodies apart or stops them, unlike
			// Unity, which resolves the contact.
			foreach (Collider a in colliders)
				if (a.gameObject.rigidbody)
					foreach (Collider b in colliders)
						if (a.gameObject != b.gameObject && a.Overlaps(b))
						{
							var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
							if (now.Add(pair) && !touching.Contains(pair))
								started.Add(pair);
						}
			touching.Clear();
			touching.UnionWith(now);
			foreach (var (a, b) in started)
			{
				Tell(a.gameObject, b);
				Tell(b.gameObject, a);
			}
		}

		static void Tell(GameObject target, Collider other)
		{
			if (target.destroyed || other.destroyed)
				return;
			foreach (Component c in target.components.ToArray())
				if (c is MonoBehaviour)
					EngineHost.Call(c, "OnCollisionEnter", new Collision { collider = other });
		}
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		// The active, enabled camera tagged MainCamera.
		public static Camera main
		{
			get { return (Camera)EngineHost.components.Find(c => c is Camera k && k.Live && k.tag == "MainCamera"); }
		}

		public static Camera mainCamera { get { return main; } }

		public Ray ViewportPointToRay(Vector3 p)
		{
			float h = (float)Math.Tan(fieldOfView * Math.PI / 360), aspect = (float)Screen.width / Screen.height;
			// The ray starts at the camera's own position, unlike Unity, where it starts on the
			// near clip plane.
			return new Ray(transform.position, transform.rotation * new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, 1));
		}
	}
}
