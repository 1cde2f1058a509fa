// Stand-in of the Unity engine: particle systems (settings kept; playing runs on the frame clock, nothing is emitted).
using System;

namespace UnityEngine
{
	public enum ParticleSystemSimulationSpace
	{
		Local = 0,
		World = 1
	}

	public enum ParticleSystemRenderMode
	{
		Billboard = 0,
		Stretch = 1,
		HorizontalBillboard = 2,
		VerticalBillboard = 3,
		Mesh = 4
	}

	public sealed class ParticleSystem : Component
	{
		private bool m_Playing;
		private bool m_Paused;
		private float m_StartedAt;
		private float m_PausedTime;

		public Color startColor { get; set; } = Color.white;
		public float startSize { get; set; } = 1f;
		public float startSpeed { get; set; } = 5f;
		public float startLifetime { get; set; } = 5f;
		public float startDelay { get; set; }
		public float startRotation { get; set; }
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float playbackSpeed { get; set; } = 1f;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public int maxParticles { get; set; } = 1000;
		public float gravityModifier { get; set; }
		public ParticleSystemSimulationSpace simulationSpace { get; set; }
		public int particleCount { get { return 0; } }

		public float time
		{
			get
			{
				if (m_Paused)
				{
					return m_PausedTime;
				}
				if (!m_Playing)
				{
					return 0f;
				}
				float t = (Time.time - m_StartedAt) * playbackSpeed;
				return loop && duration > 0f ? t % duration : Math.Min(t, duration);
			}
			set { m_StartedAt = Time.time - value / Math.Max(1e-6f, playbackSpeed); }
		}

		// A system plays until its duration and the last particles' lifetime are over (or forever when it loops).
		public bool isPlaying
		{
			get { return m_Playing && !m_Paused && (loop || (Time.time - m_StartedAt) * playbackSpeed < startDelay + duration + startLifetime); }
		}

		public bool isPaused { get { return m_Paused; } }
		public bool isStopped { get { return !isPlaying && !m_Paused; } }

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			if (m_Paused)
			{
				m_Paused = false;
				m_StartedAt = Time.time - m_PausedTime / Math.Max(1e-6f, playbackSpeed);
			}
			else if (!isPlaying)
			{
				m_StartedAt = Time.time;
			}
			m_Playing = true;
			if (withChildren)
			{
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
				{
					if (p != this)
					{
						p.Play(false);
					}
				}
			}
		}

		public void Stop()
		{
			Stop(true);
		}

		public void Stop(bool withChildren)
		{
			m_Playing = false;
			m_Paused = false;
			if (withChildren)
			{
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
				{
					if (p != this)
					{
						p.Stop(false);
					}
				}
			}
		}

		public void Pause()
		{
			Pause(true);
		}

		public void Pause(bool withChildren)
		{
			if (m_Playing && !m_Paused)
			{
				m_PausedTime = time;
				m_Paused = true;
			}
			if (withChildren)
			{
				foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
				{
					if (p != this)
					{
						p.Pause(false);
					}
				}
			}
		}

		public void Clear()
		{
		}

		public void Clear(bool withChildren)
		{
		}

		public void Simulate(float t)
		{
			time = t;
		}

		public void Emit(int count)
		{
		}
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
		public float lengthScale { get; set; } = 2f;
		public float velocityScale { get; set; }
		public float cameraVelocityScale { get; set; }
		public float maxParticleSize { get; set; } = 0.5f;
		public ParticleSystemRenderMode renderMode { get; set; }
		public Mesh mesh { get; set; }
	}
}
