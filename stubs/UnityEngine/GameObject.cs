// Stand-in of the Unity engine: GameObject and Component (components, activation, tags, layers, messages, placeholders).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver = 0,
		DontRequireReceiver = 1
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true;
		internal bool m_DontDestroyOnLoad;
		// An asset (a loaded prefab) is not part of the scene: its scripts do not run until it is instantiated.
		internal bool m_IsAsset;
		// A placeholder stands for an asset that is not shipped: missing children and engine components appear on demand.
		internal bool m_Placeholder;
		internal LinkedListNode<GameObject> m_SceneNode;
		private string m_Tag = "Untagged";
		private int m_Layer;
		private Transform m_Transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, false)
		{
		}

		internal GameObject(string name, bool asset)
		{
			base.name = name;
			m_IsAsset = asset;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (!asset)
			{
				PlayerLoop.AddSceneObject(this);
			}
		}

		// A blank stand-in for an asset that is not shipped, named after it.
		internal static GameObject CreatePlaceholder(string name, bool asset)
		{
			GameObject go = new GameObject(name, asset);
			go.m_Placeholder = true;
			return go;
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }

		public int layer
		{
			get { return m_Layer; }
			// This stub stores any number as the layer. Unity only takes layers 0 to 31 and logs
			// an error for any other value.
			set { m_Layer = value; }
		}

		public string tag
		{
			get { return m_Tag; }
			// This stub keeps any string as the tag, and null gives "Untagged". Unity throws for a
			// tag that is not defined in the project's tag list.
			set { m_Tag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag)
		{
			// This stub only compares strings. Unity's CompareTag also logs an error when the tag
			// is not defined.
			return m_Tag == tag;
		}

		// ---- activation ----

		public bool activeSelf { get { return m_ActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				if (m_Destroyed)
				{
					return false;
				}
				Transform t = m_Transform;
				while (t != null)
				{
					if (!t.m_GameObject.m_ActiveSelf)
					{
						return false;
					}
					t = t.m_Parent;
				}
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value || m_Destroyed)
			{
				return;
			}
			bool before = activeInHierarchy;
			m_ActiveSelf = value;
			PlayerLoop.HierarchyActivationChanged(this, before);
		}

		// ---- components ----

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			if (m_Destroyed || componentType == null)
			{
				return null;
			}
			if (componentType == typeof(Transform))
			{
				return m_Transform;
			}
			if (componentType.IsAbstract || !typeof(Component).IsAssignableFrom(componentType))
			{
				Debug.LogError("AddComponent: '" + componentType.Name + "' is not a component type that can be added");
				return null;
			}
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			PlayerLoop.ComponentAdded(c);
			return c;
		}

		// Unity 4 form: by class name.
		public Component AddComponent(string className)
		{
			Type t = ComponentTypes.Find(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: no component class named '" + className + "'");
				return null;
			}
			return AddComponent(t);
		}

		public T GetComponent<T>()
		{
			Component c = GetComponent(typeof(T));
			if (c is T)
			{
				return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					return c;
				}
			}
			// On a placeholder, this stub adds and returns a missing component whenever
			// ComponentTypes.MayInvent allows its type. Unity's GetComponent only looks, and gives
			// null when nothing matches.
			if (m_Placeholder && !m_Destroyed && ComponentTypes.MayInvent(type))
			{
				return AddComponent(type);
			}
			return null;
		}

		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
			{
				if (!c.m_Destroyed && (c.GetType().Name == type || c.GetType().FullName == type))
				{
					return c;
				}
			}
			// Like the Type overload, this stub invents a missing component on a placeholder. It
			// resolves the name first through ComponentTypes.Find. Unity only looks.
			if (m_Placeholder && !m_Destroyed)
			{
				Type t = ComponentTypes.Find(type);
				if (t != null && ComponentTypes.MayInvent(t))
				{
					return AddComponent(t);
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in m_Components)
			{
				if (c is T && !c.m_Destroyed)
				{
					list.Add((T)(object)c);
				}
			}
			return list.ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			Component c = GetComponentInChildren(typeof(T));
			if (c is T)
			{
				return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponentInChildren(Type type)
		{
			Component found = FindInChildren(type);
			// This stub adds a missing component to the placeholder itself only when the search
			// found nothing and the placeholder is active. Unity never adds a component here.
			if (found == null && m_Placeholder && activeInHierarchy && ComponentTypes.MayInvent(type))
			{
				return AddComponent(type);
			}
			return found;
		}

		private Component FindInChildren(Type type)
		{
			if (!activeInHierarchy)
			{
				return null;
			}
			foreach (Component c in m_Components)
			{
				if (type.IsInstanceOfType(c) && !c.m_Destroyed)
				{
					return c;
				}
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				Component found = child.m_GameObject.FindInChildren(type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			CollectInChildren(includeInactive, list);
			return list.ToArray();
		}

		private void CollectInChildren<T>(bool includeInactive, List<T> results)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_Components)
			{
				if (c is T && !c.m_Destroyed)
				{
					results.Add((T)(object)c);
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.CollectInChildren(includeInactive, results);
			}
		}

		public T GetComponentInParent<T>()
		{
			Component c = GetComponentInParent(typeof(T));
			if (c is T)
			{
				return (T)(object)c;
			}
			return default(T);
		}

		public Component GetComponentInParent(Type type)
		{
			Transform t = m_Transform;
			while (t != null)
			{
				if (t.m_GameObject.activeInHierarchy)
				{
					foreach (Component c in t.m_GameObject.m_Components)
					{
						if (type.IsInstanceOfType(c) && !c.m_Destroyed)
						{
							return c;
						}
					}
				}
				t = t.m_Parent;
			}
			return null;
		}

		// Unity 4 component shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// ---- messages ----

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Messages.Send(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void SendMessageUpwards(string methodName, object value)
		{
			SendMessageUpwards(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			Transform t = m_Transform;
			while (t != null)
			{
				received |= Messages.Send(t.m_GameObject, methodName, value);
				t = t.m_Parent;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		public void BroadcastMessage(string methodName, object parameter)
		{
			BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
		{
			bool received = Broadcast(methodName, parameter);
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
			}
		}

		private bool Broadcast(string methodName, object parameter)
		{
			bool received = Messages.Send(this, methodName, parameter);
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				received |= child.m_GameObject.Broadcast(methodName, parameter);
			}
			return received;
		}

		// ---- searches ----

		public static GameObject Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			bool rooted = name.StartsWith("/");
			string path = rooted ? name.Substring(1) : name;
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (go.name != first || !go.activeInHierarchy)
				{
					continue;
				}
				if (rooted && go.transform.m_Parent != null)
				{
					continue;
				}
				if (slash < 0)
				{
					return go;
				}
				Transform t = FindActive(go.transform, path.Substring(slash + 1).Split('/'), 0);
				if (t != null)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		// The active object at the path below t (of several children of one name, the active one, as Unity finds only active
		// objects).
		private static Transform FindActive(Transform t, string[] parts, int i)
		{
			if (i == parts.Length)
			{
				return t;
			}
			if (parts[i].Length == 0)
			{
				return FindActive(t, parts, i + 1);
			}
			foreach (Transform child in t.m_Children)
			{
				if (child.name == parts[i] && !child.m_GameObject.m_Destroyed && child.m_GameObject.activeSelf)
				{
					Transform found = FindActive(child, parts, i + 1);
					if (found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// This stub gives null for an undefined tag, and FindGameObjectsWithTag below gives an
			// empty array. Unity throws for a tag that is not defined.
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in PlayerLoop.SceneObjects())
			{
				if (go.m_Tag == tag && go.activeInHierarchy)
				{
					list.Add(go);
				}
			}
			return list.ToArray();
		}

		// ---- end ----

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			PlayerLoop.DestroyGameObject(this);
		}
	}

	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject != null ? m_GameObject.transform : null; } }

		public override string name
		{
			get { return m_GameObject != null ? m_GameObject.name : base.name; }
			set
			{
				if (m_GameObject != null)
				{
					m_GameObject.name = value;
				}
				else
				{
					base.name = value;
				}
			}
		}

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_GameObject.CompareTag(tag);
		}

		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
		public T[] GetComponents<T>() { return m_GameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return m_GameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return m_GameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return m_GameObject.GetComponentInParent<T>(); }
		public void SendMessageUpwards(string methodName, object value) { m_GameObject.SendMessageUpwards(methodName, value); }

		// Unity 4 component shortcuts.
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		internal override void DestroyNow()
		{
			if (m_Destroyed)
			{
				return;
			}
			if (this is Transform)
			{
				Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject instead");
				return;
			}
			PlayerLoop.DestroyComponent(this);
		}
	}

	// Type lookups for components by name, and the placeholder rule of which types may be made up.
	internal static class ComponentTypes
	{
		private static readonly Dictionary<string, Type> s_ByName = new Dictionary<string, Type>();

		public static Type Find(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			Type found;
			if (s_ByName.TryGetValue(name, out found))
			{
				return found;
			}
			foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try
				{
					types = asm.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					types = e.Types;
				}
				foreach (Type t in types)
				{
					if (t != null && typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name))
					{
						if (found == null || t.Assembly.GetName().Name == "Program")
						{
							found = t;
						}
					}
				}
			}
			if (found != null)
			{
				s_ByName[name] = found;
			}
			return found;
		}

		// Components of the program's own assembly are never invented; engine and plug-in components are.
		public static bool MayInvent(Type type)
		{
			return type != null
				&& typeof(Component).IsAssignableFrom(type)
				&& !type.IsAbstract
				&& type != typeof(Component)
				&& type != typeof(Behaviour)
				&& type != typeof(MonoBehaviour)
				&& type.Assembly.GetName().Name != "Program";
		}
	}

	// SendMessage and friends: every MonoBehaviour of an active GameObject with a method of that name.
	internal static class Messages
	{
		private static readonly Dictionary<(Type, string), MethodInfo[]> s_Cache = new Dictionary<(Type, string), MethodInfo[]>();

		public static bool Send(GameObject go, string methodName, object value)
		{
			if (go == null || go.m_Destroyed || !go.activeInHierarchy)
			{
				return false;
			}
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_Destroyed)
				{
					continue;
				}
				MethodInfo m = Pick(mb.GetType(), methodName, value);
				if (m == null)
				{
					continue;
				}
				received = true;
				object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
				object ret = PlayerLoop.Call(mb, m, args);
				System.Collections.IEnumerator routine = ret as System.Collections.IEnumerator;
				if (routine != null)
				{
					mb.StartCoroutine(routine);
				}
			}
			return received;
		}

		private static MethodInfo Pick(Type type, string methodName, object value)
		{
			MethodInfo[] candidates;
			if (!s_Cache.TryGetValue((type, methodName), out candidates))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name == methodName && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						{
							list.Add(m);
						}
					}
				}
				candidates = list.ToArray();
				s_Cache[(type, methodName)] = candidates;
			}
			MethodInfo noArgs = null;
			foreach (MethodInfo m in candidates)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1)
				{
					Type pt = ps[0].ParameterType;
					if (value == null ? !pt.IsValueType || Nullable.GetUnderlyingType(pt) != null : pt.IsInstanceOfType(value))
					{
						return m;
					}
				}
				else if (noArgs == null)
				{
					noArgs = m;
				}
			}
			return noArgs;
		}
	}
}
