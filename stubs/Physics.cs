// Stand-in for Unity's physics and camera: box colliders, rays, triggers, plain rigidbodies and screen rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public float distance;
	}

	public enum ForceMode { Force, Impulse }

	/// <summary>The box at its object's world position, sized by its world scale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		internal Vector3 Min => transform.position - Half;
		internal Vector3 Max => transform.position + Half;
		Vector3 Half { get { var s = transform.lossyScale; return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2; } }

		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			Vector3 min = Min, max = Max;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray that starts inside the box does not hit it.
			if (near > far || near < 0 || near > maxDistance) return false;
			hit = new RaycastHit { point = ray.origin + ray.direction * near, collider = this, distance = near };
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			// No mass is kept, so both modes act as if the mass were 1, and Force scales by
			// Time.deltaTime, where Unity also divides by the mass.
			velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}
	}

	public static class Physics
	{
		internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders() => Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList();

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = default;
			bool any = false;
			foreach (var c in Colliders())
				if (c.Raycast(ray, out var h, Mathf.Infinity) && (!any || h.distance < hit.distance)) { hit = h; any = true; }
			return any;
		}

		internal static void Simulate(float dt)
		{
			foreach (var rb in Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (rb.useGravity) rb.velocity += new Vector3(0, -9.81f, 0) * dt;
				rb.transform.position += rb.velocity * dt;
			}
			var cols = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cols.Count; i++)
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					// Only a trigger is needed for a pair to count, while Unity sends trigger
					// messages only when at least one of the two objects also has a Rigidbody.
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b)) now.Add((a, b));
				}
			foreach (var p in now.Where(p => !touching.Contains(p)).ToList()) Send(p, "OnTriggerEnter");
			foreach (var p in touching.Where(p => !now.Contains(p)).ToList()) Send(p, "OnTriggerExit");
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 amin = a.Min, amax = a.Max, bmin = b.Min, bmax = b.Max;
			return amin.x < bmax.x && bmin.x < amax.x && amin.y < bmax.y && bmin.y < amax.y && amin.z < bmax.z && bmin.z < amax.z;
		}

		static void Send((Collider a, Collider b) p, string message)
		{
			foreach (var (self, other) in new[] { (p.a, p.b), (p.b, p.a) })
				if (!self.destroyed && !other.destroyed)
					foreach (var mb in self.gameObject.components.OfType<MonoBehaviour>().ToList())
						Engine.Message(mb, message, other);
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.scene.Where(g => g.activeInHierarchy && g.tag == "MainCamera").SelectMany(g => g.components.OfType<Camera>()).FirstOrDefault(c => c.enabled);

		/// <summary>A ray through a screen point, with a 60 degree vertical field of view.</summary>
		public Ray ScreenPointToRay(Vector3 pos)
		{
			float tan = (float)Math.Tan(Math.PI / 6), h = Screen.height, w = Screen.width;
			var dir = new Vector3((pos.x / w * 2 - 1) * tan * w / h, (pos.y / h * 2 - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * dir);
		}
	}
}
