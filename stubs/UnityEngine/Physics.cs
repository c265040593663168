// Stand-in for the Unity engine (not Unity's code): colliders and raycasts by world bounds. There
// is no physics simulation: triggers and collisions reach scripts through SendMessage.
using System;

namespace UnityEngine
{
	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
		}

		// The nearest collider of an active object along the ray; a ray that starts inside a
		// collider does not hit it.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = maxDistance };
			foreach (var g in Host.objects)
				if (g.activeInHierarchy)
					foreach (var c in g.GetComponents<Collider>())
					{
						float d = c.Hit(ray);
						if (d >= 0 && d <= hitInfo.distance)
							hitInfo = new RaycastHit { collider = c, distance = d, point = ray.origin + ray.direction * d };
					}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		internal virtual float Hit(Ray ray) { return -1; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public Vector3 center;

		internal override float Hit(Ray ray)
		{
			Vector3 scale = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(center, scale);
			Vector3 half = Vector3.Scale(size, scale) / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i] - c[i], d = ray.direction[i], e = Math.Abs(half[i]);
				if (Math.Abs(d) < 1e-7f)
				{
					if (Math.Abs(o) > e)
						return -1;
					continue;
				}
				float t1 = (-e - o) / d, t2 = (e - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near >= 0 && near <= far ? near : -1;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override float Hit(Ray ray)
		{
			Vector3 scale = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(scale.x), Math.Max(Math.Abs(scale.y), Math.Abs(scale.z)));
			Vector3 o = ray.origin - (transform.position + Vector3.Scale(center, scale));
			float b = Vector3.Dot(o, ray.direction), disc = b * b - Vector3.Dot(o, o) + r * r;
			float t = disc < 0 ? -1 : -b - (float)Math.Sqrt(disc);
			return t >= 0 ? t : -1;
		}
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		// One fixed step (0.02 s) of the force on a body of mass 1; a kinematic body ignores it.
		public void AddForce(Vector3 force)
		{
			if (!isKinematic)
				velocity += force * 0.02f;
		}
	}

	public class Collision
	{
		public ContactPoint[] contacts = new ContactPoint[0];
	}

	public struct ContactPoint { }
}
