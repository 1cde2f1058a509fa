/*
 * Empty MonoBehaviour: its Start and Update do nothing when it is attached.
 */
using UnityEngine;
using Proto;

public class MiracleteamInstanceManager : UnityEngine.MonoBehaviour
{

	void Start () {
	
	}
	
	void Update () {
	
	}
}
