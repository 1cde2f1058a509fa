using UnityEngine;

/// <summary>
//------------------------------------------
///
/// 子物体反向
///
//------------------------------------------
/// </summary>
public class MiracleReverse : MonoBehaviour {

	Quaternion orignal;

    void OnEnable()
    {
        orignal = transform.parent.rotation; 
    }
	
	// Update is called once per frame
	void Update () {

		// The parent terms cancel, so this holds the world rotation the parent had when this
		// object was enabled.
		transform.rotation = transform.parent.rotation * Quaternion.Inverse(transform.parent.rotation) * orignal;
	 
	}
}
