using UnityEngine;

/// <summary>
/// 压紧渐变
/// Raise or lower a specified box collider when the object gets pressed.
/// </summary>

public class MiracleUIColliderScale : MonoBehaviour
{
	public Transform tweenTarget;	// Target whose size will change
	float scale = 1.25f;
    Vector3 size = Vector3.zero;
	BoxCollider box;
    bool mStarted = false;

	public void Start ()
	{
        // mStarted keeps the rest size from being captured twice; a second capture during a press
        // would store the enlarged size.
        if (!mStarted) { mStarted = true;
        if (tweenTarget == null) tweenTarget = transform;
        box = tweenTarget.GetComponent<BoxCollider>();
        if (null != box) size = box.size;
        }
	}

	/// <summary>
	/// Additional cleanup.
	/// </summary>
	public void OnDisable () { if (mStarted && box != null) box.size = size; }

	/// <summary>
	/// Change the collider size on press.
	/// </summary>
	public void OnPress (bool isPressed)
	{
        if (enabled)
        {
            if (!mStarted) Start();

            if (null != box)
            {
                // With scale 1.25, a rest size of (100, 40, 0) becomes (125, 50, 0) while pressed.
                if (isPressed) box.size = size * scale;
                else box.size = size;
            }
        }
	}
}
