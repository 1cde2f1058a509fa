// Stand-in of the Unity engine: particle systems (settings kept; nothing is emitted).
namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
		public float startLifetime { get; set; } = 5f;
		public bool isPlaying { get; private set; }

		// Plays this system and the ones under it.
		public void Play()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				p.isPlaying = true;
			}
			isPlaying = true;
		}

		public void Stop()
		{
			foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
			{
				p.isPlaying = false;
			}
			isPlaying = false;
		}
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
		public float lengthScale { get; set; } = 2f;
	}
}
