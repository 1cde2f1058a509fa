// Stand-in of the Unity engine: colliders, rigidbodies, layers and ray casts against the colliders' shapes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		private static readonly List<string> s_Names = new List<string>
		{
			"Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", ""
		};

		private int m_Mask;

		public int value
		{
			get { return m_Mask; }
			set { m_Mask = value; }
		}

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask m = new LayerMask();
			m.m_Mask = intVal;
			return m;
		}

		// Layers past Unity's own are the project's; they are numbered from 8 in the order first named.
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName))
			{
				return -1;
			}
			int i = s_Names.IndexOf(layerName);
			if (i >= 0)
			{
				return i;
			}
			if (s_Names.Count >= 32)
			{
				return -1;
			}
			// Unity answers -1 for a name that isn't a defined layer; here any new name takes the
			// next free layer, and -1 comes only for a null or empty name or once 32 are listed.
			s_Names.Add(layerName);
			return s_Names.Count - 1;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// The shape as a box in the collider's own space.
		internal virtual void LocalBox(out Vector3 center, out Vector3 halfSize)
		{
			center = Vector3.zero;
			halfSize = Vector3.one * 0.5f;
		}
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;

		internal override void LocalBox(out Vector3 c, out Vector3 halfSize)
		{
			c = center;
			halfSize = size * 0.5f;
		}
	}

	public sealed class SphereCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;

		internal override void LocalBox(out Vector3 c, out Vector3 halfSize)
		{
			c = center;
			// A sphere is tested as its bounding cube, so rays passing near the cube's corners
			// hit, where Unity tests the true sphere; capsules are likewise tested as boxes.
			halfSize = Vector3.one * radius;
		}
	}

	public sealed class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		public int direction { get; set; } = 1;

		internal override void LocalBox(out Vector3 c, out Vector3 halfSize)
		{
			c = center;
			float h = Math.Max(height, radius * 2f) * 0.5f;
			halfSize = new Vector3(direction == 0 ? h : radius, direction == 1 ? h : radius, direction == 2 ? h : radius);
		}
	}

	public sealed class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
	}

	public sealed class Physics
	{

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (RaycastHit h in Cast(ray, maxDistance, layerMask))
			{
				if (!found || h.distance < hitInfo.distance)
				{
					hitInfo = h;
					found = true;
				}
			}
			return found;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			Vector3 d = end - start;
			return Raycast(new Ray(start, d), out hitInfo, d.magnitude, layerMask);
		}

		private static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				// Triggers are always skipped here, while Unity's ray casts hit triggers by
				// default.
				if (c.enabled && !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0)
				{
					yield return c;
				}
			}
		}

		private static List<RaycastHit> Cast(Ray ray, float maxDistance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask))
			{
				RaycastHit h;
				if (Intersect(c, ray, maxDistance, out h))
				{
					hits.Add(h);
				}
			}
			return hits;
		}

		// The ray against the collider's box in the collider's own space (slab test).
		internal static bool Intersect(Collider c, Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Vector3 center;
			Vector3 half;
			c.LocalBox(out center, out half);
			Transform t = c.transform;
			Vector3 o = t.InverseTransformPoint(ray.origin);
			Vector3 d = t.InverseTransformDirection(ray.direction);
			Vector3 s = t.lossyScale;
			d = new Vector3(s.x != 0f ? d.x / s.x : 0f, s.y != 0f ? d.y / s.y : 0f, s.z != 0f ? d.z / s.z : 0f);
			// Starting at 0 means a ray whose origin is inside a box hits it at distance 0,
			// whereas Unity does not report colliders that contain the ray's origin.
			float tmin = 0f;
			float tmax = float.PositiveInfinity;
			int axis = -1;
			float sign = 1f;
			for (int i = 0; i < 3; i++)
			{
				float lo = center[i] - half[i];
				float hi = center[i] + half[i];
				if (Math.Abs(d[i]) < 1e-12f)
				{
					if (o[i] < lo || o[i] > hi)
					{
						return false;
					}
					continue;
				}
				float t1 = (lo - o[i]) / d[i];
				float t2 = (hi - o[i]) / d[i];
				float near = Math.Min(t1, t2);
				float far = Math.Max(t1, t2);
				if (near > tmin)
				{
					tmin = near;
					axis = i;
					sign = t1 < t2 ? -1f : 1f;
				}
				tmax = Math.Min(tmax, far);
				if (tmin > tmax)
				{
					return false;
				}
			}
			// d keeps the world length of the ray's unit direction, so tmin is a world distance.
			if (tmin > maxDistance)
			{
				return false;
			}
			Vector3 n = Vector3.zero;
			if (axis >= 0)
			{
				n[axis] = sign;
			}
			hit.point = ray.GetPoint(tmin);
			hit.normal = t.TransformDirection(n).normalized;
			hit.distance = tmin;
			hit.collider = c;
			return true;
		}
	}
}
