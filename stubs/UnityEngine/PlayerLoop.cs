// Stand-in of the Unity engine: the player's frame loop (lifecycle calls in Unity's order), Time, scenes, destruction.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static float s_Time;
		internal static float s_DeltaTime;
		internal static float s_UnscaledDeltaTime;
		internal static float s_Realtime;
		internal static float s_LevelLoadTime;
		internal static int s_FrameCount;
		private static float s_TimeScale = 1f;

		public static float time { get { return s_Time; } }
		public static float deltaTime { get { return s_DeltaTime; } }
		public static float unscaledDeltaTime { get { return s_UnscaledDeltaTime; } }
		public static float realtimeSinceStartup { get { return s_Realtime; } }
		public static float timeSinceLevelLoad { get { return s_Time - s_LevelLoadTime; } }
		public static int frameCount { get { return s_FrameCount; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 1f / 3f;

		public static float timeScale
		{
			get { return s_TimeScale; }
			set { s_TimeScale = Math.Max(0f, value); }
		}
	}

	/// <summary>
	/// What the Unity player does around the program's scripts. A host registers the scenes it can build,
	/// loads the first one, then calls RunFrame once per frame until it answers false (Application.Quit was called).
	/// </summary>
	public static class PlayerLoop
	{
		private static readonly LinkedList<GameObject> s_SceneObjects = new LinkedList<GameObject>();
		private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		private static readonly List<MonoBehaviour> s_StartQueue = new List<MonoBehaviour>();
		private static readonly List<KeyValuePair<Object, float>> s_DestroyQueue = new List<KeyValuePair<Object, float>>();
		private static readonly List<string> s_SceneNames = new List<string>();
		private static readonly Dictionary<string, Action> s_SceneBuilders = new Dictionary<string, Action>();
		private static readonly List<AsyncOperation> s_SceneLoads = new List<AsyncOperation>();
		private static readonly List<Action> s_FrameTasks = new List<Action>();
		private static string s_PendingScene;
		private static bool s_InFrame;
		private static bool s_QuitRequested;
		private static bool s_Quitted;
		private static float s_FixedAccumulator;

		// The thread that runs the frames: the player's main thread.
		internal static System.Threading.Thread s_MainThread;

		internal static string s_LoadedLevelName = "";
		internal static int s_LoadedLevel = -1;

		/// <summary>True once Application.Quit has been called; RunFrame then does nothing more.</summary>
		public static bool QuitRequested { get { return s_QuitRequested; } }

		/// <summary>
		/// Makes a scene loadable by name: loading it destroys every object not kept with DontDestroyOnLoad,
		/// then runs build, which makes the scene's objects. Scenes get their build index in the order registered.
		/// </summary>
		public static void RegisterScene(string name, Action build)
		{
			if (!s_SceneNames.Contains(name))
			{
				s_SceneNames.Add(name);
			}
			s_SceneBuilders[name] = build;
		}

		/// <summary>Loads a scene at once, as the player does with the first scene.</summary>
		public static void LoadScene(string name)
		{
			s_MainThread = s_MainThread ?? System.Threading.Thread.CurrentThread;
			DoLoadLevel(name);
		}

		/// <summary>
		/// One frame of the player with the given time step: starts, fixed updates, Update, invokes and coroutines,
		/// LateUpdate, end-of-frame coroutines, then destruction and scene loads. Answers false once the player quits.
		/// </summary>
		public static bool RunFrame(float deltaTime)
		{
			if (s_Quitted)
			{
				return false;
			}
			s_MainThread = s_MainThread ?? System.Threading.Thread.CurrentThread;
			s_InFrame = true;
			try
			{
				float unscaled = Math.Max(0f, deltaTime);
				float scaled = Math.Min(unscaled, Time.maximumDeltaTime) * Time.timeScale;
				Time.s_FrameCount++;
				Time.s_UnscaledDeltaTime = unscaled;
				// Real time here is the sum of the deltas the host passes, not the wall clock that
				// Unity reads.
				Time.s_Realtime += unscaled;
				Time.s_DeltaTime = scaled;
				Time.s_Time += scaled;

				RunPendingStarts();

				s_FixedAccumulator += scaled;
				int steps = 0;
				while (s_FixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f && steps < 10)
				{
					s_FixedAccumulator -= Time.fixedDeltaTime;
					// Only deltaTime switches to the fixed step; Time.time keeps the frame's value
					// during FixedUpdate, where Unity answers with Time.fixedTime.
					Time.s_DeltaTime = Time.fixedDeltaTime;
					CallAll(ScriptMethods.FixedUpdateName);
					Coroutines.Resume(Coroutines.Phase.FixedUpdate);
					Time.s_DeltaTime = scaled;
					steps++;
				}
				if (steps == 10)
				{
					s_FixedAccumulator = 0f;
				}

				RunPendingStarts();
				RunFrameTasks();
				CallAll(ScriptMethods.UpdateName);
				Invokes.Run();
				Coroutines.Resume(Coroutines.Phase.Update);
				RunPendingStarts();
				CallAll(ScriptMethods.LateUpdateName);
				Coroutines.Resume(Coroutines.Phase.EndOfFrame);
				ProcessDestroyQueue();
				ProcessSceneLoads();
				Input.EndFrame();
			}
			finally
			{
				s_InFrame = false;
			}
			if (s_QuitRequested)
			{
				DoQuit();
				return false;
			}
			return true;
		}

		// Engine parts that move on every frame (navigation agents, animator clocks).
		internal static void AddFrameTask(Action task)
		{
			s_FrameTasks.Add(task);
		}

		private static void RunFrameTasks()
		{
			foreach (Action a in s_FrameTasks.ToArray())
			{
				try
				{
					a();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		// ---- scene objects ----

		internal static void AddSceneObject(GameObject go)
		{
			go.m_SceneNode = s_SceneObjects.AddLast(go);
		}

		internal static GameObject[] SceneObjects()
		{
			GameObject[] all = new GameObject[s_SceneObjects.Count];
			s_SceneObjects.CopyTo(all, 0);
			return all;
		}

		// ---- lifecycle ----

		internal static object Call(MonoBehaviour mb, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		private static void CallMessage(MonoBehaviour mb, string name)
		{
			MethodInfo m = ScriptMethods.Get(mb.GetType(), name);
			if (m != null)
			{
				object ret = Call(mb, m, null);
				System.Collections.IEnumerator routine = ret as System.Collections.IEnumerator;
				if (routine != null && mb.CanRunCoroutines())
				{
					mb.StartCoroutine(routine);
				}
			}
		}

		internal static void ComponentAdded(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				Refresh(mb);
			}
		}

		// Brings a behaviour up to date with its object's state: Awake once active, OnEnable/OnDisable as it goes live or not.
		internal static void Refresh(MonoBehaviour mb)
		{
			GameObject go = mb.m_GameObject;
			if (mb.m_Destroyed || go == null || go.m_IsAsset || go.m_Destroyed)
			{
				return;
			}
			bool active = go.activeInHierarchy;
			if (active && !mb.m_Awoken)
			{
				mb.m_Awoken = true;
				if (!mb.m_Registered)
				{
					mb.m_Registered = true;
					s_Behaviours.Add(mb);
				}
				CallMessage(mb, ScriptMethods.AwakeName);
				if (mb.m_Destroyed || go.m_Destroyed)
				{
					return;
				}
				active = go.activeInHierarchy;
			}
			bool live = active && mb.m_Enabled;
			if (live && !mb.m_Live)
			{
				mb.m_Live = true;
				if (!mb.m_Started && !mb.m_StartQueued)
				{
					mb.m_StartQueued = true;
					s_StartQueue.Add(mb);
				}
				CallMessage(mb, ScriptMethods.OnEnableName);
			}
			else if (!live && mb.m_Live)
			{
				mb.m_Live = false;
				CallMessage(mb, ScriptMethods.OnDisableName);
			}
		}

		// Called after a GameObject's activeSelf or parent changed: runs Awake/OnEnable or OnDisable down the tree.
		internal static void HierarchyActivationChanged(GameObject go, bool wasActive)
		{
			if (go.m_IsAsset || go.m_Destroyed)
			{
				return;
			}
			bool now = go.activeInHierarchy;
			if (now == wasActive)
			{
				return;
			}
			List<GameObject> objects = new List<GameObject>();
			CollectActiveSelf(go, objects);
			foreach (GameObject o in objects)
			{
				if (!now)
				{
					foreach (Component c in o.m_Components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null)
						{
							mb.StopAllCoroutines();
						}
					}
				}
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null)
					{
						Refresh(mb);
					}
				}
			}
		}

		// The object and the descendants whose own flags let them follow it.
		private static void CollectActiveSelf(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				if (child.m_GameObject.m_ActiveSelf)
				{
					CollectActiveSelf(child.m_GameObject, into);
				}
			}
		}

		private static void RunPendingStarts()
		{
			while (s_StartQueue.Count > 0)
			{
				MonoBehaviour[] batch = s_StartQueue.ToArray();
				s_StartQueue.Clear();
				foreach (MonoBehaviour mb in batch)
				{
					mb.m_StartQueued = false;
					if (mb.m_Destroyed || mb.m_Started || DestroyDue(mb))
					{
						continue;
					}
					if (!mb.m_Live)
					{
						continue;
					}
					mb.m_Started = true;
					CallMessage(mb, ScriptMethods.StartName);
				}
			}
		}

		// A script whose object is destroyed in the frame it would start in never starts, as in Unity.
		private static bool DestroyDue(MonoBehaviour mb)
		{
			float now = Time.time;
			return s_DestroyQueue.Exists(p => p.Value <= now && (ReferenceEquals(p.Key, mb)
				|| (p.Key is GameObject && mb.transform.IsChildOf(((GameObject)p.Key).transform))));
		}

		private static void CallAll(string name)
		{
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in all)
			{
				if (mb.m_Destroyed || !mb.m_Live || !mb.m_Started)
				{
					continue;
				}
				MethodInfo m = ScriptMethods.Get(mb.GetType(), name);
				if (m != null)
				{
					Call(mb, m, null);
				}
			}
			s_Behaviours.RemoveAll(b => b.m_Destroyed);
		}

		private static void CallAllWith(string name, object arg)
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray())
			{
				if (mb.m_Destroyed || !mb.m_Live)
				{
					continue;
				}
				MethodInfo m = ScriptMethods.Get(mb.GetType(), name);
				if (m != null)
				{
					Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { arg });
				}
			}
		}

		// ---- destruction ----

		internal static void QueueDestroy(Object obj, float delay)
		{
			s_DestroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
		}

		private static void ProcessDestroyQueue()
		{
			float now = Time.time;
			List<KeyValuePair<Object, float>> due = s_DestroyQueue.FindAll(p => p.Value <= now);
			s_DestroyQueue.RemoveAll(p => p.Value <= now);
			foreach (KeyValuePair<Object, float> p in due)
			{
				if (!p.Key.m_Destroyed)
				{
					p.Key.DestroyNow();
				}
			}
		}

		internal static void DestroyGameObject(GameObject go)
		{
			List<GameObject> all = new List<GameObject>();
			CollectAll(go, all);
			foreach (GameObject o in all)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.m_Live && !mb.m_Destroyed)
					{
						mb.m_Live = false;
						CallMessage(mb, ScriptMethods.OnDisableName);
					}
				}
			}
			foreach (GameObject o in all)
			{
				foreach (Component c in o.m_Components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.m_Destroyed)
					{
						mb.StopAllCoroutines();
						mb.CancelInvoke();
						if (mb.m_Awoken)
						{
							CallMessage(mb, ScriptMethods.OnDestroyName);
						}
					}
				}
			}
			if (go.transform.m_Parent != null)
			{
				go.transform.m_Parent.m_Children.Remove(go.transform);
				go.transform.m_Parent = null;
			}
			foreach (GameObject o in all)
			{
				foreach (Component c in o.m_Components)
				{
					c.m_Destroyed = true;
				}
				o.m_Destroyed = true;
				if (o.m_SceneNode != null)
				{
					s_SceneObjects.Remove(o.m_SceneNode);
					o.m_SceneNode = null;
				}
			}
		}

		private static void CollectAll(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (Transform child in go.transform.m_Children.ToArray())
			{
				CollectAll(child.m_GameObject, into);
			}
		}

		internal static void DestroyComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.m_Live)
				{
					mb.m_Live = false;
					CallMessage(mb, ScriptMethods.OnDisableName);
				}
				mb.StopAllCoroutines();
				mb.CancelInvoke();
				if (mb.m_Awoken)
				{
					CallMessage(mb, ScriptMethods.OnDestroyName);
				}
			}
			if (c.m_GameObject != null)
			{
				c.m_GameObject.m_Components.Remove(c);
			}
			c.m_Destroyed = true;
		}

		// ---- scenes ----

		internal static int SceneIndex(string name)
		{
			return s_SceneNames.IndexOf(name);
		}

		internal static string SceneName(int index)
		{
			return index >= 0 && index < s_SceneNames.Count ? s_SceneNames[index] : null;
		}

		// Application.LoadLevel: the switch happens at the end of the current frame, or at once between frames.
		internal static void RequestLoadLevel(string name)
		{
			if (s_InFrame)
			{
				s_PendingScene = name;
			}
			else
			{
				DoLoadLevel(name);
			}
		}

		internal static AsyncOperation RequestLoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			op.m_SceneName = name;
			op.m_StartFrame = Time.frameCount;
			op.m_Progress = 0f;
			s_SceneLoads.Add(op);
			return op;
		}

		private static void ProcessSceneLoads()
		{
			if (s_PendingScene != null)
			{
				string name = s_PendingScene;
				s_PendingScene = null;
				DoLoadLevel(name);
			}
			foreach (AsyncOperation op in s_SceneLoads.ToArray())
			{
				if (op.m_Progress < 0.9f)
				{
					// Unity loads in the background over as many frames as that takes; here
					// progress jumps to 0.9 at the end of a frame, and the scene switches at the
					// end of the first frame after the request's frame once activation is allowed.
					op.m_Progress = 0.9f;
				}
				if (op.allowSceneActivation && Time.frameCount > op.m_StartFrame)
				{
					s_SceneLoads.Remove(op);
					DoLoadLevel(op.m_SceneName);
					op.m_Progress = 1f;
					op.m_IsDone = true;
				}
			}
		}

		private static void DoLoadLevel(string name)
		{
			foreach (GameObject go in SceneObjects())
			{
				if (go.transform.m_Parent == null && !go.m_DontDestroyOnLoad && !go.m_Destroyed)
				{
					go.DestroyNow();
				}
			}
			int index = s_SceneNames.IndexOf(name);
			if (index < 0)
			{
				// Unity refuses a scene that is not in the build settings and logs an error; here
				// an unknown name is given the next index and is loaded, building nothing unless a
				// builder is registered under it.
				s_SceneNames.Add(name);
				index = s_SceneNames.Count - 1;
			}
			s_LoadedLevelName = name;
			s_LoadedLevel = index;
			Time.s_LevelLoadTime = Time.s_Time;
			Action build;
			if (s_SceneBuilders.TryGetValue(name, out build) && build != null)
			{
				try
				{
					build();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
			CallAllWith(ScriptMethods.OnLevelWasLoadedName, index);
		}

		// ---- quitting ----

		internal static void RequestQuit()
		{
			s_QuitRequested = true;
			if (!s_InFrame)
			{
				DoQuit();
			}
		}

		private static void DoQuit()
		{
			if (s_Quitted)
			{
				return;
			}
			s_Quitted = true;
			CallAllWith(ScriptMethods.OnApplicationQuitName, null);
			PlayerPrefs.Save();
		}
	}

	// The lifecycle methods of a script class, found by name as Unity finds them (any visibility, through base classes).
	internal static class ScriptMethods
	{
		public const string AwakeName = "Awake";
		public const string OnEnableName = "OnEnable";
		public const string StartName = "Start";
		public const string UpdateName = "Update";
		public const string LateUpdateName = "LateUpdate";
		public const string FixedUpdateName = "FixedUpdate";
		public const string OnDisableName = "OnDisable";
		public const string OnDestroyName = "OnDestroy";
		public const string OnLevelWasLoadedName = "OnLevelWasLoaded";
		public const string OnApplicationQuitName = "OnApplicationQuit";

		private static readonly Dictionary<(Type, string), MethodInfo> s_Cache = new Dictionary<(Type, string), MethodInfo>();

		public static MethodInfo Get(Type type, string name)
		{
			MethodInfo m;
			if (s_Cache.TryGetValue((type, name), out m))
			{
				return m;
			}
			int argc = name == OnLevelWasLoadedName ? 1 : 0;
			m = MonoBehaviour.FindMethod(type, name, argc);
			if (m == null && argc == 1)
			{
				m = MonoBehaviour.FindMethod(type, name, 0);
			}
			s_Cache[(type, name)] = m;
			return m;
		}
	}
}
