// Stand-in of the Unity engine: audio sources, clips and the listener (values kept; there is no sound device).
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
		public float length { get; set; }
	}

	public sealed class AudioSource : Behaviour
	{
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }

		// A one-shot is mixed into the output at once; with no output, nothing is kept.
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
		}
	}

	public sealed class AudioListener : Behaviour
	{
	}
}
