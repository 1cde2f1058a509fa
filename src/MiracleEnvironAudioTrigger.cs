using UnityEngine;
using Proto;

/// <summary>
/// 环境区域音乐触发器。。碰撞触发器
/// </summary>
public class MiracleEnvironAudioTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

}
