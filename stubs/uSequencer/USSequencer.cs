// Stand-in of WellFired uSequencer (cutscene timeline plug-in): a sequence of a given duration that plays over frames and completes.
using UnityEngine;

namespace WellFired
{
	public class USSequencer : MonoBehaviour
	{
		/// <summary>
		/// Length of the sequence in seconds.
		/// </summary>
		public float Duration = 10f;

		public float PlaybackRate = 1f;

		public float RunningTime { get; private set; }

		public bool IsPlaying { get; private set; }

		public bool IsComplete
		{
			get { return !IsPlaying && RunningTime >= Duration; }
		}

		public void Play()
		{
			IsPlaying = true;
		}

		public void Pause()
		{
			IsPlaying = false;
		}

		/// <summary>
		/// Stops the sequence and rewinds it to its start.
		/// </summary>
		public void Start_Reset()
		{
			IsPlaying = false;
			RunningTime = 0f;
		}

		private void Update()
		{
			if (!IsPlaying)
			{
				return;
			}
			RunningTime += Time.deltaTime * PlaybackRate;
			if (RunningTime >= Duration)
			{
				RunningTime = Duration;
				IsPlaying = false;
			}
		}
	}
}
