// Stand-in of the Unity engine: UnityEngine.Object (names, ids, Unity's null for destroyed objects, Destroy, Instantiate, Find).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum HideFlags
	{
		None = 0,
		HideInHierarchy = 1,
		HideInInspector = 2,
		DontSaveInEditor = 4,
		NotEditable = 8,
		DontSaveInBuild = 16,
		DontUnloadUnusedAsset = 32,
		DontSave = 52,
		HideAndDontSave = 61
	}

	public class Object
	{
		private static int s_NextInstanceId;

		private int m_InstanceId;
		private string m_Name = "";
		internal bool m_Destroyed;

		public Object()
		{
			m_InstanceId = ++s_NextInstanceId;
		}

		public virtual string name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public HideFlags hideFlags { get; set; }

		public int GetInstanceID()
		{
			return m_InstanceId;
		}

		public override int GetHashCode()
		{
			return m_InstanceId;
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (o == null && other != null && !(other is Object))
			{
				return false;
			}
			return CompareBaseObjects(this, o);
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		// An object that was destroyed compares equal to null, as in Unity.
		private static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.m_Destroyed;
		}

		private static bool CompareBaseObjects(Object lhs, Object rhs)
		{
			bool lhsNull = IsNull(lhs);
			bool rhsNull = IsNull(rhs);
			if (lhsNull && rhsNull)
			{
				return true;
			}
			if (lhsNull || rhsNull)
			{
				return false;
			}
			return ReferenceEquals(lhs, rhs);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public static bool operator ==(Object x, Object y)
		{
			return CompareBaseObjects(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !CompareBaseObjects(x, y);
		}

		// ---- destruction ----

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
			{
				return;
			}
			PlayerLoop.QueueDestroy(obj, t);
		}

		public static void DestroyObject(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void DestroyObject(Object obj, float t)
		{
			Destroy(obj, t);
		}

		public static void DestroyImmediate(Object obj)
		{
			DestroyImmediate(obj, false);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (IsNull(obj))
			{
				return;
			}
			// allowDestroyingAssets is ignored here, so an asset is destroyed like any other
			// object, whereas Unity refuses to destroy an asset unless that flag is true.
			obj.DestroyNow();
		}

		// Runs the object's own end: GameObjects and components override it.
		internal virtual void DestroyNow()
		{
			m_Destroyed = true;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go != null)
			{
				go.transform.root.gameObject.m_DontDestroyOnLoad = true;
			}
		}

		// ---- copies ----

		public static Object Instantiate(Object original)
		{
			return Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Cloner.Clone(original, null, true, position, rotation);
		}

		public static Object Instantiate(Object original, Transform parent)
		{
			return Cloner.Clone(original, parent, false, Vector3.zero, Quaternion.identity);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			return (T)Cloner.Clone(original, null, false, Vector3.zero, Quaternion.identity);
		}

		// The copy of an asset that is not a GameObject or component: its fields, as a new object. Materials and meshes override.
		internal virtual Object CloneObject()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_InstanceId = ++s_NextInstanceId;
			return copy;
		}

		// ---- searches over the live scene ----

		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in EnumerateLive(type))
			{
				return o;
			}
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return new List<Object>(EnumerateLive(type)).ToArray();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in EnumerateLive(typeof(T)))
			{
				list.Add((T)o);
			}
			return list.ToArray();
		}

		private static IEnumerable<Object> EnumerateLive(Type type)
		{
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsAssignableFrom(typeof(GameObject)))
				{
					yield return go;
				}
				foreach (Component c in go.m_Components.ToArray())
				{
					if (type.IsInstanceOfType(c) && !c.m_Destroyed)
					{
						yield return c;
					}
				}
			}
		}
	}
}
