/*
 * Holds this object's world rotation at its parent's rotation captured on enable, and on disable
 * sets the parent to the inverse of its own rotation.
 */
using UnityEngine;

/// <summary>
//------------------------------------------
///
/// 翻转角度
///
//------------------------------------------
/// </summary>
public class MiracleReverseRotate : MonoBehaviour {

	Quaternion orignal;

    void OnEnable()
    {
        orignal = transform.parent.rotation; 
    }

    void OnDisable()
    {
        transform.parent.rotation = Quaternion.Inverse(transform.rotation);
        transform.localEulerAngles = Vector3.zero;
    }
	
	// Update is called once per frame
	void Update () {

		// The parent terms cancel, leaving the captured rotation.
		transform.rotation = transform.parent.rotation * Quaternion.Inverse(transform.parent.rotation) * orignal;
	 
	}
}
