// Stand-in of the Unity engine: Animator, legacy Animation, clips, controllers and curves (states kept; clocks run with the frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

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
			m_Keys = keys != null ? (Keyframe[])keys.Clone() : new Keyframe[0];
			Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
		}

		public AnimationCurve()
		{
			m_Keys = new Keyframe[0];
		}

		public WrapMode preWrapMode { get; set; } = WrapMode.ClampForever;
		public WrapMode postWrapMode { get; set; } = WrapMode.ClampForever;

		public Keyframe[] keys
		{
			get { return (Keyframe[])m_Keys.Clone(); }
			set
			{
				m_Keys = value != null ? (Keyframe[])value.Clone() : new Keyframe[0];
				Array.Sort(m_Keys, (a, b) => a.time.CompareTo(b.time));
			}
		}

		public int length { get { return m_Keys.Length; } }

		public Keyframe this[int index] { get { return m_Keys[index]; } }

		public int AddKey(float time, float value)
		{
			return AddKey(new Keyframe(time, value));
		}

		public int AddKey(Keyframe key)
		{
			List<Keyframe> list = new List<Keyframe>(m_Keys);
			int i = 0;
			while (i < list.Count && list[i].time < key.time)
			{
				i++;
			}
			if (i < list.Count && list[i].time == key.time)
			{
				return -1;
			}
			list.Insert(i, key);
			m_Keys = list.ToArray();
			return i;
		}

		public void MoveKey(int index, Keyframe key)
		{
			List<Keyframe> list = new List<Keyframe>(m_Keys);
			list.RemoveAt(index);
			m_Keys = list.ToArray();
			AddKey(key);
		}

		public void RemoveKey(int index)
		{
			List<Keyframe> list = new List<Keyframe>(m_Keys);
			list.RemoveAt(index);
			m_Keys = list.ToArray();
		}

		// Cubic Hermite between neighbouring keys, with the keys' tangents.
		public float Evaluate(float time)
		{
			if (m_Keys.Length == 0)
			{
				return 0f;
			}
			if (m_Keys.Length == 1)
			{
				return m_Keys[0].value;
			}
			float start = m_Keys[0].time;
			float end = m_Keys[m_Keys.Length - 1].time;
			float span = end - start;
			if (time < start)
			{
				time = Wrap(time, start, span, preWrapMode);
			}
			else if (time > end)
			{
				time = Wrap(time, start, span, postWrapMode);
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
			return time <= start ? m_Keys[0].value : m_Keys[m_Keys.Length - 1].value;
		}

		private static float Wrap(float time, float start, float span, WrapMode mode)
		{
			if (span <= 0f)
			{
				return start;
			}
			switch (mode)
			{
				case WrapMode.Loop:
					return start + Mathf.Repeat(time - start, span);
				case WrapMode.PingPong:
					return start + Mathf.PingPong(time - start, span);
				default:
					return Mathf.Clamp(time, start, start + span);
			}
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = timeEnd != timeStart ? (valueEnd - valueStart) / (timeEnd - timeStart) : 0f;
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}
	}

	public sealed class AnimationClip : Object
	{
		public float length { get; set; } = 1f;
		public float frameRate { get; set; } = 30f;
		public WrapMode wrapMode { get; set; }
		public bool legacy { get; set; }
		public AnimationEvent[] events { get; set; } = new AnimationEvent[0];

		public void AddEvent(AnimationEvent evt)
		{
			List<AnimationEvent> list = new List<AnimationEvent>(events);
			list.Add(evt);
			events = list.ToArray();
		}
	}

	public sealed class AnimationEvent
	{
		public float time { get; set; }
		public string functionName { get; set; }
		public string stringParameter { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public class RuntimeAnimatorController : Object
	{
		public virtual AnimationClip[] animationClips { get { return new AnimationClip[0]; } }
	}

	public sealed class AnimationClipPair
	{
		public AnimationClip originalClip;
		public AnimationClip overrideClip;
	}

	public sealed class AnimatorOverrideController : RuntimeAnimatorController
	{
		private RuntimeAnimatorController m_Controller;
		private readonly Dictionary<string, AnimationClip> m_Overrides = new Dictionary<string, AnimationClip>();

		public RuntimeAnimatorController runtimeAnimatorController
		{
			get { return m_Controller; }
			set { m_Controller = value; }
		}

		public AnimationClip this[string name]
		{
			get
			{
				AnimationClip c;
				return m_Overrides.TryGetValue(name, out c) ? c : null;
			}
			set { m_Overrides[name] = value; }
		}

		public AnimationClip this[AnimationClip clip]
		{
			get { return clip != null ? this[clip.name] : null; }
			set
			{
				if (clip != null)
				{
					this[clip.name] = value;
				}
			}
		}

		// The controller's own clips, each with the clip that overrides it (or none).
		public AnimationClipPair[] clips
		{
			get
			{
				List<AnimationClipPair> pairs = new List<AnimationClipPair>();
				if (m_Controller != null)
				{
					foreach (AnimationClip c in m_Controller.animationClips)
					{
						AnimationClipPair p = new AnimationClipPair();
						p.originalClip = c;
						p.overrideClip = this[c];
						pairs.Add(p);
					}
				}
				return pairs.ToArray();
			}
			set
			{
				if (value == null)
				{
					return;
				}
				foreach (AnimationClipPair p in value)
				{
					this[p.originalClip] = p.overrideClip;
				}
			}
		}

		public override AnimationClip[] animationClips
		{
			get { return m_Controller != null ? m_Controller.animationClips : new AnimationClip[0]; }
		}
	}

	public sealed class Avatar : Object
	{
		public bool isValid { get { return true; } }
		public bool isHuman { get { return false; } }
	}

	public struct AnimatorStateInfo
	{
		internal int m_NameHash;
		internal int m_ShortNameHash;
		internal float m_NormalizedTime;
		internal float m_Length;

		public int nameHash { get { return m_NameHash; } }
		public int shortNameHash { get { return m_ShortNameHash; } }
		public int fullPathHash { get { return m_NameHash; } }
		public float normalizedTime { get { return m_NormalizedTime; } }
		public float length { get { return m_Length; } }

		public bool IsName(string name)
		{
			int h = Animator.StringToHash(name);
			return h == m_NameHash || h == m_ShortNameHash;
		}
	}

	public struct AnimatorClipInfo
	{
		public AnimationClip clip { get; set; }
		public float weight { get; set; }
	}

	public enum AnimatorCullingMode
	{
		AlwaysAnimate = 0,
		BasedOnRenderers = 1,
		CullCompletely = 2
	}

	public enum AnimatorUpdateMode
	{
		Normal = 0,
		AnimatePhysics = 1,
		UnscaledTime = 2
	}

	/// <summary>
	/// Keeps the parameters set on it and the state last played per layer; the state's clock runs with the frames.
	/// Without clip data a state lasts one second.
	/// </summary>
	public sealed class Animator : Behaviour
	{
		private sealed class LayerState
		{
			public int NameHash;
			public int ShortNameHash;
			public float Time;
			public float Length = 1f;
			public float Weight;
		}

		private static readonly HashSet<Animator> s_Live = new HashSet<Animator>();
		private static bool s_TaskAdded;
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
		public bool applyRootMotion { get; set; }
		public bool logWarnings { get; set; } = true;
		public bool fireEvents { get; set; } = true;
		public AnimatorCullingMode cullingMode { get; set; }
		public AnimatorUpdateMode updateMode { get; set; }
		public bool isInitialized { get { return m_Controller != null; } }
		public bool hasRootMotion { get { return false; } }
		public int layerCount { get { return 1; } }

		public static int StringToHash(string name)
		{
			return (int)Crc32(Encoding.UTF8.GetBytes(name ?? ""));
		}

		private static uint Crc32(byte[] data)
		{
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in data)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
				}
			}
			return ~crc;
		}

		// ---- parameters ----

		public void SetBool(string name, bool value) { m_Parameters[StringToHash(name)] = value; }
		public void SetBool(int id, bool value) { m_Parameters[id] = value; }
		public bool GetBool(string name) { return GetBool(StringToHash(name)); }
		public bool GetBool(int id) { object v; return m_Parameters.TryGetValue(id, out v) && v is bool && (bool)v; }
		public void SetInteger(string name, int value) { m_Parameters[StringToHash(name)] = value; }
		public void SetInteger(int id, int value) { m_Parameters[id] = value; }
		public int GetInteger(string name) { return GetInteger(StringToHash(name)); }
		public int GetInteger(int id) { object v; return m_Parameters.TryGetValue(id, out v) && v is int ? (int)v : 0; }
		public void SetFloat(string name, float value) { m_Parameters[StringToHash(name)] = value; }
		public void SetFloat(int id, float value) { m_Parameters[id] = value; }
		public void SetFloat(string name, float value, float dampTime, float deltaTime) { SetFloat(name, value); }
		public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
		public float GetFloat(int id) { object v; return m_Parameters.TryGetValue(id, out v) && v is float ? (float)v : 0f; }
		public void SetTrigger(string name) { m_Parameters[StringToHash(name)] = true; }
		public void SetTrigger(int id) { m_Parameters[id] = true; }
		public void ResetTrigger(string name) { m_Parameters[StringToHash(name)] = false; }
		public void ResetTrigger(int id) { m_Parameters[id] = false; }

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
				s.Weight = layer == 0 ? 1f : 0f;
				m_Layers[layer] = s;
			}
			return s;
		}

		private static string LayerName(int layer)
		{
			return layer <= 0 ? "Base Layer" : "Layer " + layer;
		}

		public void Play(string stateName)
		{
			Play(stateName, -1, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer)
		{
			Play(stateName, layer, float.NegativeInfinity);
		}

		public void Play(string stateName, int layer, float normalizedTime)
		{
			string full = stateName.IndexOf('.') >= 0 ? stateName : LayerName(layer) + "." + stateName;
			string shortName = stateName.Substring(stateName.LastIndexOf('.') + 1);
			Enter(layer, StringToHash(full), StringToHash(shortName), normalizedTime);
		}

		public void Play(int stateNameHash)
		{
			Play(stateNameHash, -1, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer)
		{
			Play(stateNameHash, layer, float.NegativeInfinity);
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			Enter(layer, stateNameHash, stateNameHash, normalizedTime);
		}

		public void CrossFade(string stateName, float transitionDuration)
		{
			Play(stateName, -1, float.NegativeInfinity);
		}

		public void CrossFade(string stateName, float transitionDuration, int layer)
		{
			Play(stateName, layer, float.NegativeInfinity);
		}

		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime)
		{
			Play(stateName, layer, normalizedTime);
		}

		public void CrossFade(int stateNameHash, float transitionDuration)
		{
			Play(stateNameHash, -1, float.NegativeInfinity);
		}

		public void CrossFade(int stateNameHash, float transitionDuration, int layer)
		{
			Play(stateNameHash, layer, float.NegativeInfinity);
		}

		public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime)
		{
			Play(stateNameHash, layer, normalizedTime);
		}

		private void Enter(int layer, int nameHash, int shortHash, float normalizedTime)
		{
			LayerState s = Layer(layer);
			bool same = s.NameHash == nameHash;
			s.NameHash = nameHash;
			s.ShortNameHash = shortHash;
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
			info.m_ShortNameHash = s.ShortNameHash;
			info.m_Length = s.Length;
			info.m_NormalizedTime = s.Length > 0f ? s.Time / s.Length : 0f;
			return info;
		}

		// Play and CrossFade switch at once: there is never a next state.
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo();
		}

		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		public float GetLayerWeight(int layerIndex)
		{
			return Layer(layerIndex).Weight;
		}

		public void SetLayerWeight(int layerIndex, float weight)
		{
			Layer(layerIndex).Weight = weight;
		}

		public void Rebind()
		{
			m_Layers.Clear();
		}

		public void StopPlayback()
		{
		}

		public void StartPlayback()
		{
		}

		// Moves the clocks of the states by deltaTime (scaled by speed).
		public void Update(float deltaTime)
		{
			foreach (LayerState s in m_Layers.Values)
			{
				s.Time += deltaTime * speed;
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

	public sealed class AnimationState
	{
		internal AnimationClip m_Clip;
		internal string m_Name;
		internal float m_PlayedAt;
		internal bool m_Playing;

		public string name { get { return m_Name; } set { m_Name = value; } }
		public AnimationClip clip { get { return m_Clip; } }
		public float speed { get; set; } = 1f;
		public float weight { get; set; } = 1f;
		public bool enabled { get; set; }
		public WrapMode wrapMode { get; set; }
		public int layer { get; set; }
		public float length { get { return m_Clip != null ? m_Clip.length : 0f; } }

		public float time
		{
			get { return m_Playing ? (Time.time - m_PlayedAt) * speed : 0f; }
			set { m_PlayedAt = Time.time - (speed != 0f ? value / speed : 0f); }
		}

		public float normalizedTime
		{
			get { return length > 0f ? time / length : 0f; }
			set { time = value * length; }
		}
	}

	/// <summary>The legacy Animation component: clips by name, the one played last runs for its length.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		private readonly List<AnimationState> m_States = new List<AnimationState>();

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (s.name == name)
					{
						return s;
					}
				}
				return null;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState s in m_States)
				{
					if (StatePlaying(s))
					{
						return true;
					}
				}
				return false;
			}
		}

		private static bool StatePlaying(AnimationState s)
		{
			if (!s.m_Playing)
			{
				return false;
			}
			WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : (s.clip != null ? s.clip.wrapMode : WrapMode.Default);
			return mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever || s.time < s.length;
		}

		public bool IsPlaying(string name)
		{
			AnimationState s = this[name];
			return s != null && StatePlaying(s);
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState s = this[newName];
			if (s == null)
			{
				s = new AnimationState();
				s.name = newName;
				m_States.Add(s);
			}
			s.m_Clip = clip;
		}

		public void RemoveClip(string clipName)
		{
			m_States.RemoveAll(s => s.name == clipName);
		}

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s != null ? s.clip : null;
		}

		public int GetClipCount()
		{
			return m_States.Count;
		}

		public bool Play()
		{
			return clip != null && Play(clip.name);
		}

		public bool Play(string animation)
		{
			AnimationState s = this[animation];
			if (s == null)
			{
				return false;
			}
			foreach (AnimationState o in m_States)
			{
				o.m_Playing = false;
				o.enabled = false;
			}
			s.m_Playing = true;
			s.enabled = true;
			s.m_PlayedAt = Time.time;
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void CrossFade(string animation, float fadeLength)
		{
			Play(animation);
		}

		public void Stop()
		{
			foreach (AnimationState s in m_States)
			{
				s.m_Playing = false;
				s.enabled = false;
			}
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null)
			{
				s.m_Playing = false;
				s.enabled = false;
			}
		}

		public void Sample()
		{
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.GetEnumerator();
		}
	}
}
