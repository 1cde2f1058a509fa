// Stand-in of the Unity engine: Animator, clips, controllers and curves (states kept; clocks run with the frames).
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public struct Keyframe
	{
		private float m_Time;
		private float m_Value;
		private float m_InTangent;
		private float m_OutTangent;
		private int m_TangentMode;

		public Keyframe(float time, float value)
		{
			m_Time = time;
			m_Value = value;
			m_InTangent = 0f;
			m_OutTangent = 0f;
			m_TangentMode = 0;
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			m_Time = time;
			m_Value = value;
			m_InTangent = inTangent;
			m_OutTangent = outTangent;
			m_TangentMode = 0;
		}

		public float time { get { return m_Time; } set { m_Time = value; } }
		public float value { get { return m_Value; } set { m_Value = value; } }
		public float inTangent { get { return m_InTangent; } set { m_InTangent = value; } }
		public float outTangent { get { return m_OutTangent; } set { m_OutTangent = value; } }
		public int tangentMode { get { return m_TangentMode; } set { m_TangentMode = value; } }
	}

	[Serializable]
	public sealed class AnimationCurve
	{
		[SerializeField] private Keyframe[] m_Keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public AnimationCurve()
		{
			m_Keys = new Keyframe[0];
		}

		public Keyframe[] keys
		{
			get { return (Keyframe[])m_Keys.Clone(); }
			set
			{
				m_Keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0];
				Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
			}
		}

		// Cubic Hermite between neighbouring keys with the keys' tangents; held at the ends.
		public float Evaluate(float time)
		{
			if (m_Keys.Length == 0)
			{
				return 0f;
			}
			if (time <= m_Keys[0].time)
			{
				return m_Keys[0].value;
			}
			if (time >= m_Keys[m_Keys.Length - 1].time)
			{
				return m_Keys[m_Keys.Length - 1].value;
			}
			for (int i = 0; i < m_Keys.Length - 1; i++)
			{
				Keyframe a = m_Keys[i];
				Keyframe b = m_Keys[i + 1];
				if (time >= a.time && time <= b.time)
				{
					float dt = b.time - a.time;
					if (dt <= 0f)
					{
						return b.value;
					}
					if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent))
					{
						return a.value;
					}
					float t = (time - a.time) / dt;
					float t2 = t * t;
					float t3 = t2 * t;
					float h00 = 2f * t3 - 3f * t2 + 1f;
					float h10 = t3 - 2f * t2 + t;
					float h01 = -2f * t3 + 3f * t2;
					float h11 = t3 - t2;
					return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
				}
			}
			return m_Keys[m_Keys.Length - 1].value;
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
	}

	public class RuntimeAnimatorController : Object
	{
		// No clip data is shipped: a controller lists no clips.
		internal virtual AnimationClip[] Clips { get { return new AnimationClip[0]; } }
	}

	public sealed class AnimationClipPair
	{
		public AnimationClip originalClip;
		public AnimationClip overrideClip;
	}

	public sealed class AnimatorOverrideController : RuntimeAnimatorController
	{
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }

		// The controller's own clips, none overridden.
		public AnimationClipPair[] clips
		{
			get
			{
				List<AnimationClipPair> pairs = new List<AnimationClipPair>();
				foreach (AnimationClip c in Clips)
				{
					AnimationClipPair p = new AnimationClipPair();
					p.originalClip = c;
					pairs.Add(p);
				}
				return pairs.ToArray();
			}
		}

		internal override AnimationClip[] Clips
		{
			get { return runtimeAnimatorController != null ? runtimeAnimatorController.Clips : new AnimationClip[0]; }
		}
	}

	public sealed class Avatar : Object
	{
		public bool isValid { get { return true; } }
	}

	public struct AnimatorStateInfo
	{
		internal int m_NameHash;
		internal float m_NormalizedTime;
		internal float m_Length;

		public int nameHash { get { return m_NameHash; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }
	}

	/// <summary>
	/// Keeps the parameters set on it and the state last played per layer; the state's clock runs with the frames.
	/// Without clip data a state lasts one second. With no controller asset the transitions are those the names the
	/// program hashes give: an int parameter P set to N enters the state P+N (a sub-state machine's first state named),
	/// which runs its clip and goes back to the state it left.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		private sealed class LayerState
		{
			public int NameHash;
			public float Time;
			public float Length = 1f;
			public int? Back;
		}

		private static readonly HashSet<Animator> s_Live = new HashSet<Animator>();
		private static bool s_TaskAdded;
		private static readonly Dictionary<int, string> s_Names = new Dictionary<int, string>();
		private static readonly List<string> s_States = new List<string>();
		private readonly Dictionary<int, object> m_Parameters = new Dictionary<int, object>();
		private readonly Dictionary<int, LayerState> m_Layers = new Dictionary<int, LayerState>();
		private RuntimeAnimatorController m_Controller;

		public Animator()
		{
			if (!s_TaskAdded)
			{
				s_TaskAdded = true;
				PlayerLoop.AddFrameTask(Tick);
			}
		}

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set
			{
				m_Controller = value;
				m_Layers.Clear();
			}
		}

		public Avatar avatar { get; set; }
		public float speed { get; set; } = 1f;
		public bool logWarnings { get; set; } = true;

		public static int StringToHash(string name)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
				}
			}
			if (s_Names.TryAdd((int)~crc, name))
			{
				s_States.Add(name);
			}
			return (int)~crc;
		}

		// ---- parameters ----

		public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Parameters[id] = value; }
		public void SetInteger(int id, int value)
		{
			m_Parameters[id] = value;
			string p, state = null;
			if (value != 0 && s_Names.TryGetValue(id, out p))
			{
				state = s_States.Find(n => n == p + value || n.StartsWith(p + value + ".", StringComparison.Ordinal));
			}
			if (state != null)
			{
				int back = Layer(0).Back ?? Layer(0).NameHash;
				Enter(0, StringToHash(state), float.NegativeInfinity);
				Layer(0).Back = back;
			}
		}

		public int GetInteger(int id)
		{
			object v;
			return m_Parameters.TryGetValue(id, out v) && v is int ? (int)v : 0;
		}

		// ---- states ----

		private LayerState Layer(int layer)
		{
			if (layer < 0)
			{
				layer = 0;
			}
			LayerState s;
			if (!m_Layers.TryGetValue(layer, out s))
			{
				s = new LayerState();
				m_Layers[layer] = s;
			}
			return s;
		}

		// A short state name is taken in the base layer, as Unity resolves it.
		public void Play(string stateName)
		{
			string full = stateName.IndexOf('.') >= 0 ? stateName : "Base Layer." + stateName;
			Enter(-1, StringToHash(full), float.NegativeInfinity);
		}

		public void Play(int stateNameHash)
		{
			Enter(-1, stateNameHash, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer)
		{
			Enter(layer, stateNameHash, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			Enter(layer, stateNameHash, normalizedTime);
		}

		private void Enter(int layer, int nameHash, float normalizedTime)
		{
			LayerState s = Layer(layer);
			bool same = s.NameHash == nameHash;
			s.NameHash = nameHash;
			s.Back = null;
			if (!float.IsNegativeInfinity(normalizedTime))
			{
				s.Time = normalizedTime * s.Length;
			}
			else if (!same)
			{
				s.Time = 0f;
			}
			s_Live.Add(this);
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			LayerState s = Layer(layerIndex);
			AnimatorStateInfo info = new AnimatorStateInfo();
			info.m_NameHash = s.NameHash;
			info.m_Length = s.Length;
			info.m_NormalizedTime = s.Length > 0f ? s.Time / s.Length : 0f;
			return info;
		}

		// Play switches at once: there is never a next state.
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		// Nothing is recorded, so there is no playback to stop.
		public void StopPlayback()
		{
		}

		// Moves the clocks of the states by deltaTime (scaled by speed).
		public void Update(float deltaTime)
		{
			foreach (LayerState s in m_Layers.Values)
			{
				s.Time += deltaTime * speed;
				if (s.Back != null && s.Time >= s.Length)
				{
					s.NameHash = s.Back.Value;
					s.Time = 0f;
					s.Back = null;
				}
			}
		}

		private static void Tick()
		{
			float dt = Time.deltaTime;
			foreach (Animator a in new List<Animator>(s_Live))
			{
				if (a.m_Destroyed)
				{
					s_Live.Remove(a);
					continue;
				}
				if (a.isActiveAndEnabled)
				{
					a.Update(dt);
				}
			}
		}
	}
}
