/*
 * Plays the sound whose id is stored in AudioId through the shared audio manager whenever OnClick
 * runs.
 */
using UnityEngine;

public class MiracleUIOnClick : MonoBehaviour {

	#region Member
	private int audioId;
	public int AudioId
	{
		get
		{
			return this.audioId;
		}
		set
		{
			if (this.audioId != value)
			{
				this.audioId = value;
			}
		}
	}
	#endregion

	//OnClick事件增加处理
	private void OnClick()
	{
		//播放自身点击声音
		MiracleAudioManager.Instance.PlayAudio(this.audioId);
	}
}
