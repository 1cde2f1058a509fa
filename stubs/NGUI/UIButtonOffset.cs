// Stand-in of NGUI: UIButtonOffset, shifts the button while it is pressed.
using UnityEngine;

/// <summary>
/// Offsets the target by pressed while it is pressed and restores it on release or disable; it
/// jumps at once, where NGUI's tweens.
/// </summary>
public class UIButtonOffset : MonoBehaviour
{
	public Transform tweenTarget;
	public Vector3 pressed = new Vector3(2f, -2f);

	Vector3 mPos;
	bool mStarted = false;
	bool mPressed = false;

	void Start ()
	{
		if (mStarted) return;
		mStarted = true;
		if (tweenTarget == null) tweenTarget = transform;
		mPos = tweenTarget.localPosition;
	}

	void OnDisable ()
	{
		if (mStarted && tweenTarget != null && mPressed)
		{
			mPressed = false;
			tweenTarget.localPosition = mPos;
		}
	}

	void OnPress (bool isPressed)
	{
		if (!enabled) return;
		if (!mStarted) Start();
		mPressed = isPressed;
		tweenTarget.localPosition = isPressed ? mPos + pressed : mPos;
	}
}
