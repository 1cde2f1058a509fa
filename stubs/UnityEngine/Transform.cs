// Stand-in of the Unity engine: Transform (hierarchy, paths, siblings, local and world position, rotation and scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();
		private Vector3 m_LocalPosition = Vector3.zero;
		private Quaternion m_LocalRotation = Quaternion.identity;
		private Vector3 m_LocalScale = Vector3.one;
		// The angles last set, returned as they were while the rotation has not changed since.
		private Vector3 m_EulerHint;
		private Quaternion m_EulerHintRotation = new Quaternion(0f, 0f, 0f, 0f);

		internal Transform()
		{
		}

		// ---- local values ----

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 localEulerAngles
		{
			get
			{
				if (m_EulerHintRotation.x == m_LocalRotation.x && m_EulerHintRotation.y == m_LocalRotation.y && m_EulerHintRotation.z == m_LocalRotation.z && m_EulerHintRotation.w == m_LocalRotation.w)
				{
					return m_EulerHint;
				}
				return m_LocalRotation.eulerAngles;
			}
			set
			{
				localRotation = Quaternion.Euler(value);
				m_EulerHint = value;
				m_EulerHintRotation = m_LocalRotation;
			}
		}

		// ---- world values ----

		public Vector3 position
		{
			get { return m_Parent != null ? m_Parent.TransformPoint(m_LocalPosition) : m_LocalPosition; }
			set { localPosition = m_Parent != null ? m_Parent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation; }
			set { localRotation = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			// The scale is the per-axis product of local scales up the chain, with parent
			// rotations ignored. Unity's lossyScale comes from the world matrix, so under a
			// rotated parent with non-uniform scale the two can differ.
			get { return m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_LocalScale) : m_LocalScale; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		// ---- conversions ----

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 v = m_LocalRotation * Vector3.Scale(m_LocalScale, position) + m_LocalPosition;
			return m_Parent != null ? m_Parent.TransformPoint(v) : v;
		}

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return TransformPoint(new Vector3(x, y, z));
		}

		public Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = m_Parent != null ? m_Parent.InverseTransformPoint(position) : position;
			Vector3 v = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
			return DivideByScale(v, m_LocalScale);
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		public Vector3 InverseTransformDirection(Vector3 direction)
		{
			return Quaternion.Inverse(rotation) * direction;
		}

		private static Vector3 DivideByScale(Vector3 v, Vector3 s)
		{
			return new Vector3(s.x != 0f ? v.x / s.x : 0f, s.y != 0f ? v.y / s.y : 0f, s.z != 0f ? v.z / s.z : 0f);
		}

		// ---- moves ----

		public void Translate(Vector3 translation)
		{
			Translate(translation, Space.Self);
		}

		public void Translate(Vector3 translation, Space relativeTo)
		{
			if (relativeTo == Space.World)
			{
				position += translation;
			}
			else
			{
				position += TransformDirection(translation);
			}
		}

		public void Rotate(Vector3 axis, float angle)
		{
			Rotate(axis, angle, Space.Self);
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = m_LocalRotation * Quaternion.AngleAxis(angle, axis);
			}
			else
			{
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
			}
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt(Transform target)
		{
			if (target != null)
			{
				LookAt(target.position, Vector3.up);
			}
		}

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 1e-12f)
			{
				rotation = Quaternion.LookRotation(dir, worldUp);
			}
		}

		// ---- hierarchy ----

		public Transform parent
		{
			get { return m_Parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform parent)
		{
			SetParent(parent, true);
		}

		public void SetParent(Transform parent, bool worldPositionStays)
		{
			if (parent == m_Parent || m_GameObject == null)
			{
				return;
			}
			if (parent != null && (parent == this || parent.IsChildOf(this)))
			{
				Debug.LogError("Cannot make a Transform a child of itself or of its own children: " + name);
				return;
			}
			if (m_GameObject.m_IsAsset != (parent != null && parent.m_GameObject.m_IsAsset) && (m_GameObject.m_IsAsset || parent != null))
			{
				Debug.LogError("Setting the parent of a transform which resides in a prefab is disabled: " + name);
				return;
			}
			Vector3 worldPos = position;
			Quaternion worldRot = rotation;
			Vector3 worldScale = lossyScale;
			bool wasActive = m_GameObject.activeInHierarchy;
			if (m_Parent != null)
			{
				m_Parent.m_Children.Remove(this);
			}
			m_Parent = parent;
			if (parent != null)
			{
				parent.m_Children.Add(this);
			}
			if (worldPositionStays)
			{
				position = worldPos;
				rotation = worldRot;
				Vector3 ps = parent != null ? parent.lossyScale : Vector3.one;
				localScale = DivideByScale(worldScale, ps);
			}
			PlayerLoop.HierarchyActivationChanged(m_GameObject, wasActive);
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_Parent != null)
				{
					t = t.m_Parent;
				}
				return t;
			}
		}

		public int childCount { get { return m_Children.Count; } }

		public Transform GetChild(int index)
		{
			if (index < 0 || index >= m_Children.Count)
			{
				throw new UnityException("Transform child out of bounds");
			}
			return m_Children[index];
		}

		public int GetSiblingIndex()
		{
			// A root transform always gives 0 in this stub, unlike Unity, where a root's index is
			// its place among the scene's root objects.
			return m_Parent != null ? m_Parent.m_Children.IndexOf(this) : 0;
		}

		public void SetSiblingIndex(int index)
		{
			// Moving a root transform does nothing here, unlike Unity, which reorders the scene's
			// root objects.
			if (m_Parent == null)
			{
				return;
			}
			List<Transform> list = m_Parent.m_Children;
			list.Remove(this);
			index = Mathf.Clamp(index, 0, list.Count);
			list.Insert(index, this);
		}

		public bool IsChildOf(Transform parent)
		{
			Transform t = this;
			while (t != null)
			{
				if (t == parent)
				{
					return true;
				}
				t = t.m_Parent;
			}
			return false;
		}

		// A path of child names separated by '/'. Inside a placeholder a missing child is made on the way.
		public Transform Find(string name)
		{
			// A null name gives null in this stub, unlike Unity, which throws
			// ArgumentNullException. Unity's Find also never creates objects; it gives null for
			// any missing child.
			if (name == null)
			{
				return null;
			}
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				if (part.Length == 0)
				{
					continue;
				}
				Transform next = null;
				foreach (Transform child in t.m_Children)
				{
					if (child.name == part && !child.m_GameObject.m_Destroyed)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					if (!t.m_GameObject.m_Placeholder || t.m_GameObject.m_Destroyed)
					{
						return null;
					}
					GameObject made = GameObject.CreatePlaceholder(part, t.m_GameObject.m_IsAsset);
					made.layer = t.m_GameObject.layer;
					made.transform.SetParent(t, false);
					next = made.transform;
				}
				t = next;
			}
			return t;
		}

		// The same walk without making anything, to an active object: for GameObject.Find.
		internal Transform FindExisting(string name)
		{
			return FindExisting(name.Split('/'), 0);
		}

		// Each child of the part's name is tried in turn, so that a path through the second of two same-named
		// children (clones of one prefab) is found too; the end of the path must be active.
		private Transform FindExisting(string[] parts, int from)
		{
			while (from < parts.Length && parts[from].Length == 0)
			{
				from++;
			}
			if (from == parts.Length)
			{
				return m_GameObject.activeInHierarchy ? this : null;
			}
			foreach (Transform child in m_Children)
			{
				Transform found = child.name == parts[from] && !child.m_GameObject.m_Destroyed ? child.FindExisting(parts, from + 1) : null;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < m_Children.Count; i++)
			{
				yield return m_Children[i];
			}
		}

		internal void CopyLocalFrom(Transform other)
		{
			m_LocalPosition = other.m_LocalPosition;
			m_LocalRotation = other.m_LocalRotation;
			m_LocalScale = other.m_LocalScale;
			m_EulerHint = other.m_EulerHint;
			m_EulerHintRotation = other.m_EulerHintRotation;
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}
}
