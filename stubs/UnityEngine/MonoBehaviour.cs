// Stand-in of the Unity engine: Behaviour, MonoBehaviour, coroutines and yield instructions, Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs coroutines and timed calls by name for behaviours, all kept in shared static lists that
	/// the frame loop drives. Starting a coroutine steps it at once to its first yield. Each
	/// routine sits on a stack, so a yielded enumerator runs nested before its parent continues.
	/// The value a coroutine waits on decides whether Resume for Update, FixedUpdate or EndOfFrame
	/// moves it on. A coroutine ends when its stack empties, when it throws, when it is stopped, or
	/// when Resume finds its owner destroyed, inactive or an asset. Invoke entries carry a due time
	/// taken from Time.time and are fired by Run through the same name lookup, which searches the
	/// class chain below MonoBehaviour.
	/// </summary>
	public class Behaviour : Component
	{
		internal bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
				{
					return;
				}
				m_Enabled = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null)
				{
					PlayerLoop.Refresh(mb);
				}
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_Enabled && m_GameObject != null && m_GameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken;
		[NonSerialized] internal bool m_Live;
		[NonSerialized] internal bool m_Started;
		[NonSerialized] internal bool m_StartQueued;
		[NonSerialized] internal bool m_Registered;

		// ---- coroutines ----

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: the routine is null");
				return null;
			}
			return Coroutines.Start(this, routine, null);
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = FindMethod(GetType(), methodName, value != null ? 1 : -1);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!CanRunCoroutines())
			{
				return Coroutines.Start(this, null, methodName);
			}
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = PlayerLoop.Call(this, m, args) as IEnumerator;
			if (routine == null)
			{
				return null;
			}
			return Coroutines.Start(this, routine, methodName);
		}

		internal bool CanRunCoroutines()
		{
			return !m_Destroyed && m_GameObject != null && !m_GameObject.m_IsAsset && m_GameObject.activeInHierarchy;
		}

		public void StopCoroutine(string methodName)
		{
			Coroutines.Stop(this, c => c.m_MethodName == methodName);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Coroutines.Stop(this, c => ReferenceEquals(c.m_Routine, routine));
		}

		public void StopCoroutine(Coroutine routine)
		{
			Coroutines.Stop(this, c => ReferenceEquals(c, routine));
		}

		public void StopAllCoroutines()
		{
			Coroutines.Stop(this, c => true);
		}

		// ---- Invoke ----

		public void Invoke(string methodName, float time)
		{
			Invokes.Add(this, methodName, time, -1f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Invokes.Add(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Invokes.Cancel(this, null);
		}

		public void CancelInvoke(string methodName)
		{
			Invokes.Cancel(this, methodName);
		}

		public bool IsInvoking(string methodName)
		{
			return Invokes.IsInvoking(this, methodName);
		}

		// A method of this name through the class chain, any visibility; argc -1 means any count up to one.
		internal static MethodInfo FindMethod(Type type, string name, int argc)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition)
					{
						continue;
					}
					int n = m.GetParameters().Length;
					if (argc < 0 ? n <= 1 : n == argc)
					{
						return m;
					}
				}
			}
			return null;
		}
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;

		public WaitForSeconds(float seconds)
		{
			m_Seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal float m_WaitUntil;
		internal int m_ResumeFrame;
		internal bool m_Done;

		internal Coroutine()
		{
		}
	}

	// The coroutines of all behaviours, resumed by the frame loop at the points Unity resumes them.
	internal static class Coroutines
	{
		internal enum Phase
		{
			Update,
			FixedUpdate,
			EndOfFrame
		}

		private static readonly List<Coroutine> s_All = new List<Coroutine>();

		public static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.CanRunCoroutines())
			{
				string what = owner.m_GameObject != null ? owner.m_GameObject.name : owner.GetType().Name;
				Debug.LogError("Coroutine couldn't be started because the the game object '" + what + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine();
			co.m_Owner = owner;
			co.m_Routine = routine;
			co.m_MethodName = methodName;
			co.m_Stack.Push(routine);
			s_All.Add(co);
			Step(co);
			return co;
		}

		public static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (ReferenceEquals(co.m_Owner, owner) && !co.m_Done && which(co))
				{
					Finish(co);
				}
			}
		}

		private static void Finish(Coroutine co)
		{
			co.m_Done = true;
			co.m_Stack.Clear();
			co.m_Wait = null;
			s_All.Remove(co);
		}

		// Runs the routine to its next yield.
		private static void Step(Coroutine co)
		{
			while (!co.m_Done)
			{
				if (co.m_Stack.Count == 0)
				{
					Finish(co);
					return;
				}
				IEnumerator top = co.m_Stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Finish(co);
					return;
				}
				if (co.m_Done)
				{
					return;
				}
				if (!moved)
				{
					co.m_Stack.Pop();
					continue;
				}
				object current = top.Current;
				IEnumerator nested = current as IEnumerator;
				if (nested != null)
				{
					co.m_Stack.Push(nested);
					continue;
				}
				Coroutine other = current as Coroutine;
				if (other != null && other.m_Done)
				{
					continue;
				}
				co.m_Wait = current;
				co.m_ResumeFrame = Time.frameCount + 1;
				WaitForSeconds w = current as WaitForSeconds;
				if (w != null)
				{
					co.m_WaitUntil = Time.time + w.m_Seconds;
				}
				return;
			}
		}

		private static Phase PhaseOf(object wait)
		{
			if (wait is WaitForEndOfFrame)
			{
				return Phase.EndOfFrame;
			}
			if (wait is WaitForFixedUpdate)
			{
				return Phase.FixedUpdate;
			}
			return Phase.Update;
		}

		private static bool Ready(Coroutine co, Phase phase)
		{
			object wait = co.m_Wait;
			if (PhaseOf(wait) != phase)
			{
				return false;
			}
			if (phase == Phase.EndOfFrame || phase == Phase.FixedUpdate)
			{
				return true;
			}
			if (Time.frameCount < co.m_ResumeFrame)
			{
				return false;
			}
			if (wait == null)
			{
				return true;
			}
			if (wait is WaitForSeconds)
			{
				return Time.time >= co.m_WaitUntil;
			}
			Coroutine other = wait as Coroutine;
			if (other != null)
			{
				return other.m_Done;
			}
			AsyncOperation op = wait as AsyncOperation;
			if (op != null)
			{
				return op.isDone;
			}
			WWW www = wait as WWW;
			if (www != null)
			{
				return www.isDone;
			}
			return true;
		}

		// Resumes every coroutine whose wait is over at this point of the frame.
		public static void Resume(Phase phase)
		{
			foreach (Coroutine co in s_All.ToArray())
			{
				if (co.m_Done)
				{
					continue;
				}
				if (!co.m_Owner.CanRunCoroutines())
				{
					Finish(co);
					continue;
				}
				if (Ready(co, phase))
				{
					co.m_Wait = null;
					Step(co);
				}
			}
		}
	}

	// Invoke and InvokeRepeating: method calls by name after a time, fired by the frame loop.
	internal static class Invokes
	{
		private sealed class Entry
		{
			public MonoBehaviour Owner;
			public string Method;
			public float Time;
			public float Repeat;
			public bool Cancelled;
		}

		private static readonly List<Entry> s_All = new List<Entry>();

		public static void Add(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			if (owner.m_Destroyed)
			{
				return;
			}
			Entry e = new Entry();
			e.Owner = owner;
			e.Method = methodName;
			e.Time = UnityEngine.Time.time + Math.Max(0f, time);
			e.Repeat = repeatRate;
			s_All.Add(e);
		}

		public static void Cancel(MonoBehaviour owner, string methodName)
		{
			foreach (Entry e in s_All)
			{
				if (ReferenceEquals(e.Owner, owner) && (methodName == null || e.Method == methodName))
				{
					e.Cancelled = true;
				}
			}
			s_All.RemoveAll(e => e.Cancelled);
		}

		public static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			foreach (Entry e in s_All)
			{
				if (ReferenceEquals(e.Owner, owner) && !e.Cancelled && (methodName == null || e.Method == methodName))
				{
					return true;
				}
			}
			return false;
		}

		public static void Run()
		{
			float now = UnityEngine.Time.time;
			foreach (Entry e in s_All.ToArray())
			{
				if (e.Cancelled || e.Time > now)
				{
					continue;
				}
				if (e.Owner.m_Destroyed)
				{
					e.Cancelled = true;
					continue;
				}
				if (e.Repeat > 0f)
				{
					e.Time += e.Repeat;
					if (e.Time <= now)
					{
						e.Time = now + e.Repeat;
					}
				}
				else
				{
					e.Cancelled = true;
				}
				MethodInfo m = MonoBehaviour.FindMethod(e.Owner.GetType(), e.Method, 0);
				if (m == null)
				{
					Debug.LogError("Trying to Invoke method: " + e.Owner.GetType().Name + "." + e.Method + " couldn't be called.");
					continue;
				}
				PlayerLoop.Call(e.Owner, m, null);
			}
			s_All.RemoveAll(e => e.Cancelled);
		}
	}
}
