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
			s_Names.Add(layerName);
			return s_Names.Count - 1;
		}

		public static string LayerToName(int layer)
		{
			return layer >= 0 && layer < s_Names.Count ? s_Names[layer] : "";
		}

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames)
			{
				int l = NameToLayer(n);
				if (l >= 0)
				{
					mask |= 1 << l;
				}
			}
			return mask;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

		public Bounds bounds
		{
			get
			{
				Vector3 c;
				Vector3 half;
				LocalBox(out c, out half);
				Transform t = transform;
				Bounds b = new Bounds(t.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z);
					b.Encapsulate(t.TransformPoint(c + corner));
				}
				return b;
			}
		}

		// The shape as a box in the collider's own space.
		internal virtual void LocalBox(out Vector3 center, out Vector3 halfSize)
		{
			center = Vector3.zero;
			halfSize = Vector3.one * 0.5f;
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			Bounds b = bounds;
			return Vector3.Max(b.min, Vector3.Min(b.max, position));
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Physics.Intersect(this, ray, maxDistance, out hitInfo);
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

	public sealed class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }

		internal override void LocalBox(out Vector3 c, out Vector3 halfSize)
		{
			if (sharedMesh == null)
			{
				c = Vector3.zero;
				halfSize = Vector3.zero;
				return;
			}
			c = sharedMesh.bounds.center;
			halfSize = sharedMesh.bounds.extents;
		}
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePositionX = 2,
		FreezePositionY = 4,
		FreezePositionZ = 8,
		FreezeRotationX = 16,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezePosition = 14,
		FreezeRotation = 112,
		FreezeAll = 126
	}

	public sealed class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public bool detectCollisions { get; set; } = true;
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public RigidbodyConstraints constraints { get; set; }

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}
	}

	public sealed class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = -1;
		public const int IgnoreRaycastLayer = 1 << 2;

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		public static bool Raycast(Vector3 origin, Vector3 direction)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, DefaultRaycastLayers);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask)
		{
			RaycastHit hit;
			return Raycast(new Ray(origin, direction), out hit, maxDistance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
		}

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

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
		{
			return Cast(ray, maxDistance, layerMask).ToArray();
		}

		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance)
		{
			return RaycastAll(ray, maxDistance, DefaultRaycastLayers);
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers);
		}

		public static bool Linecast(Vector3 start, Vector3 end)
		{
			RaycastHit hit;
			return Linecast(start, end, out hit, DefaultRaycastLayers);
		}

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask)
		{
			RaycastHit hit;
			return Linecast(start, end, out hit, layerMask);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
		{
			return Linecast(start, end, out hitInfo, DefaultRaycastLayers);
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			Vector3 d = end - start;
			return Raycast(new Ray(start, d), out hitInfo, d.magnitude, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return OverlapSphere(position, radius, AllLayers);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in Colliders(layerMask))
			{
				if ((c.ClosestPointOnBounds(position) - position).sqrMagnitude <= radius * radius)
				{
					list.Add(c);
				}
			}
			return list.ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
		}

		private static IEnumerable<Collider> Colliders(int layerMask)
		{
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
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
