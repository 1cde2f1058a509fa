// Stand-in of the Unity engine: Instantiate's copy of objects and hierarchies (serialized fields, references remapped).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		private const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		private static readonly Assembly s_Engine = typeof(Object).Assembly;
		private static readonly Dictionary<Type, FieldInfo[]> s_FieldCache = new Dictionary<Type, FieldInfo[]>();

		public static Object Clone(Object original, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			if (ReferenceEquals(original, null) || original.m_Destroyed)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp == null)
			{
				Object copy = original.CloneObject();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject source = go ?? comp.m_GameObject;
			GameObject clone = CloneHierarchy(source, parent, placed, position, rotation);
			if (go != null)
			{
				return clone;
			}
			return Counterpart(source, clone, comp);
		}

		public static GameObject CloneHierarchy(GameObject source, Transform parent)
		{
			return CloneHierarchy(source, parent, false, Vector3.zero, Quaternion.identity);
		}

		private static GameObject CloneHierarchy(GameObject source, Transform parent, bool placed, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = Build(source, map, pairs);
			root.name = source.name + "(Clone)";
			bool rootActive = source.m_ActiveSelf;
			// Built inactive so that no script wakes before every field is in place.
			root.m_ActiveSelf = false;
			foreach (KeyValuePair<Component, Component> p in pairs)
			{
				CopyFields(p.Key, p.Value, map);
			}
			if (parent != null)
			{
				root.transform.SetParent(parent, false);
			}
			if (placed)
			{
				root.transform.position = position;
				root.transform.rotation = rotation;
			}
			bool wasActive = root.activeInHierarchy;
			root.m_ActiveSelf = rootActive;
			PlayerLoop.HierarchyActivationChanged(root, wasActive);
			return root;
		}

		private static GameObject Build(GameObject source, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject copy = new GameObject(source.name, false);
			copy.m_ActiveSelf = source.m_ActiveSelf;
			copy.m_Placeholder = source.m_Placeholder;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.hideFlags = source.hideFlags;
			copy.transform.CopyLocalFrom(source.transform);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.m_Components)
			{
				if (c is Transform || c.m_Destroyed)
				{
					continue;
				}
				Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
				nc.m_GameObject = copy;
				copy.m_Components.Add(nc);
				map[c] = nc;
				pairs.Add(new KeyValuePair<Component, Component>(c, nc));
			}
			foreach (Transform child in source.transform.m_Children)
			{
				if (child.m_GameObject.m_Destroyed)
				{
					continue;
				}
				GameObject cc = Build(child.m_GameObject, map, pairs);
				cc.transform.m_Parent = copy.transform;
				copy.transform.m_Children.Add(cc.transform);
			}
			return copy;
		}

		public static Component Counterpart(GameObject source, GameObject clone, Component comp)
		{
			List<Transform> a = new List<Transform>(source.GetComponentsInChildren<Transform>(true));
			List<Transform> b = new List<Transform>(clone.GetComponentsInChildren<Transform>(true));
			int i = a.IndexOf(comp.transform);
			if (i < 0 || i >= b.Count)
			{
				return null;
			}
			int k = comp.m_GameObject.m_Components.IndexOf(comp);
			List<Component> cs = b[i].m_GameObject.m_Components;
			return k >= 0 && k < cs.Count ? cs[k] : null;
		}

		private static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				bool engine = t.Assembly == s_Engine;
				foreach (FieldInfo f in GetFields(t))
				{
					if (!engine && !IsSerialized(f))
					{
						continue;
					}
					object value = f.GetValue(from);
					object copied;
					if (TryCopy(value, f.FieldType, map, engine, 0, out copied))
					{
						f.SetValue(to, copied);
					}
				}
			}
		}

		private static FieldInfo[] GetFields(Type t)
		{
			FieldInfo[] fields;
			if (!s_FieldCache.TryGetValue(t, out fields))
			{
				List<FieldInfo> list = new List<FieldInfo>();
				foreach (FieldInfo f in t.GetFields(Fields))
				{
					if (f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
					{
						continue;
					}
					list.Add(f);
				}
				fields = list.ToArray();
				s_FieldCache[t] = fields;
			}
			return fields;
		}

		// Unity's rule for the program's scripts: public or [SerializeField] fields.
		private static bool IsSerialized(FieldInfo f)
		{
			return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
		}

		// Copies a field value as Unity's serializer does; answers false for values it would not serialize.
		private static bool TryCopy(object value, Type type, Dictionary<Object, Object> map, bool engine, int depth, out object copied)
		{
			copied = value;
			if (value == null)
			{
				// In this stub a null field stays null in the copy for any type. Unity's
				// serializer instead fills a null field whose type is a [Serializable] class with
				// a new instance.
				return engine || IsSerializableType(type);
			}
			Object o = value as Object;
			if (o != null || typeof(Object).IsAssignableFrom(type))
			{
				Object mapped;
				if (!ReferenceEquals(o, null) && map.TryGetValue(o, out mapped))
				{
					copied = mapped;
				}
				return true;
			}
			Type vt = value.GetType();
			if (vt.IsPrimitive || vt.IsEnum || value is string || vt.IsValueType)
			{
				return engine || IsSerializableType(type);
			}
			if (depth > 7)
			{
				return false;
			}
			Array array = value as Array;
			if (array != null)
			{
				Type et = vt.GetElementType();
				if (array.Rank != 1 || (!engine && !IsSerializableType(et)))
				{
					return engine;
				}
				Array na = Array.CreateInstance(et, array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					object e;
					if (TryCopy(array.GetValue(i), et, map, engine, depth + 1, out e))
					{
						na.SetValue(e, i);
					}
				}
				copied = na;
				return true;
			}
			if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
			{
				Type et = vt.GetGenericArguments()[0];
				if (!engine && !IsSerializableType(et))
				{
					return false;
				}
				IList nl = (IList)Activator.CreateInstance(vt);
				foreach (object item in (IList)value)
				{
					object e;
					TryCopy(item, et, map, engine, depth + 1, out e);
					nl.Add(e);
				}
				copied = nl;
				return true;
			}
			// This stub copies the value as its own runtime type, so a derived instance stays
			// derived. Unity's serializer, without SerializeReference, stores such a field as its
			// declared type.
			if (vt.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(vt))
			{
				object nobj = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
					? Activator.CreateInstance(vt, true)
					: RuntimeHelpers.GetUninitializedObject(vt);
				for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in GetFields(t))
					{
						if (!IsSerialized(f))
						{
							continue;
						}
						object e;
						if (TryCopy(f.GetValue(value), f.FieldType, map, false, depth + 1, out e))
						{
							f.SetValue(nobj, e);
						}
					}
				}
				copied = nobj;
				return true;
			}
			// Engine parts share what they hold; anything else in a script is not serialized by Unity.
			return engine;
		}

		private static bool IsSerializableType(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			if (t.IsValueType)
			{
				return t.Assembly == s_Engine || t.IsDefined(typeof(SerializableAttribute), false);
			}
			// This stub counts an array or List of arrays or Lists as serializable, through the
			// recursion below. Unity does not serialize such nested collections.
			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				return IsSerializableType(t.GetGenericArguments()[0]);
			}
			if (t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t))
			{
				return false;
			}
			return t.IsDefined(typeof(SerializableAttribute), false) || (t.Assembly == s_Engine && t.IsClass);
		}
	}
}
