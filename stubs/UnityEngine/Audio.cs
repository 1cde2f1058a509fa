// Stand-in of the Unity engine: audio sources, clips and the listener (values kept; no sound device).
using System;

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
		public int samples { get; set; }
		public int channels { get; set; } = 1;
		public int frequency { get; set; } = 44100;
	}

	public enum AudioRolloffMode
	{
		Logarithmic = 0,
		Linear = 1,
		Custom = 2
	}

	/// <summary>Plays nothing, but keeps what it is told: a clip set playing counts as playing for the clip's length.</summary>
	public sealed class AudioSource : Behaviour
	{
		private bool m_Playing;
		private float m_StartedAt;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public int priority { get; set; } = 128;
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public float panStereo { get; set; }
		public float spatialBlend { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public bool ignoreListenerPause { get; set; }
		public bool ignoreListenerVolume { get; set; }
		public bool bypassEffects { get; set; }

		public bool isPlaying
		{
			get
			{
				if (!m_Playing)
				{
					return false;
				}
				if (loop)
				{
					return true;
				}
				return clip != null && (Time.time - m_StartedAt) * Math.Abs(pitch) < clip.length;
			}
		}

		public float time
		{
			get
			{
				if (!m_Playing || clip == null || clip.length <= 0f)
				{
					return 0f;
				}
				float t = (Time.time - m_StartedAt) * Math.Abs(pitch);
				return loop ? t % clip.length : Math.Min(t, clip.length);
			}
			set { m_StartedAt = Time.time - value / Math.Max(1e-6f, Math.Abs(pitch)); }
		}

		public void Play()
		{
			m_Playing = true;
			m_StartedAt = Time.time;
		}

		public void Play(ulong delay)
		{
			Play();
		}

		public void PlayDelayed(float delay)
		{
			m_Playing = true;
			m_StartedAt = Time.time + delay;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void Pause()
		{
			m_Playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
		}
	}

	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
}
