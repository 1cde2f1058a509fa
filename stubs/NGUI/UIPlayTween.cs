// Stand-in of NGUI: UIPlayTween, plays the tweens of a target object when its own object is clicked (or when told to).
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UIPlayTween : MonoBehaviour
{
	static public UIPlayTween current;

	/// <summary>
	/// The object whose tweens play; this object when not set.
	/// </summary>

	public GameObject tweenTarget;
	public int tweenGroup = 0;
	public Direction playDirection = Direction.Forward;
	public bool resetOnPlay = false;
	public bool includeChildren = false;
	public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
	public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	UITweener[] mTweens;
	int mActive = 0;

	void Awake ()
	{
		if (tweenTarget == null) tweenTarget = gameObject;
	}

	void OnClick ()
	{
		if (enabled) Play(true);
	}

	/// <summary>
	/// Plays the target's tweens of the group: forward or back as asked (the other way for a Reverse
	/// direction), or each the other way from where it is for Toggle.
	/// </summary>

	public void Play (bool forward)
	{
		mActive = 0;
		GameObject go = (tweenTarget == null) ? gameObject : tweenTarget;

		if (!NGUITools.GetActive(go))
		{
			if (ifDisabledOnPlay != EnableCondition.EnableThenPlay) return;
			NGUITools.SetActive(go, true);
		}

		mTweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();

		if (mTweens.Length == 0)
		{
			if (disableWhenFinished != DisableCondition.DoNotDisable) NGUITools.SetActive(tweenTarget, false);
			return;
		}

		if (playDirection == Direction.Reverse) forward = !forward;

		for (int i = 0; i < mTweens.Length; ++i)
		{
			UITweener tw = mTweens[i];
			if (tw.tweenGroup != tweenGroup) continue;
			++mActive;

			if (playDirection == Direction.Toggle)
			{
				EventDelegate.Add(tw.onFinished, OnFinished, true);
				tw.Toggle();
			}
			else
			{
				if (resetOnPlay)
				{
					tw.Play(forward);
					tw.ResetToBeginning();
				}
				EventDelegate.Add(tw.onFinished, OnFinished, true);
				tw.Play(forward);
			}
		}
	}

	/// <summary>
	/// When the last of the tweens has finished: onFinished runs, and the target is hidden if so set.
	/// </summary>

	void OnFinished ()
	{
		if (--mActive != 0 || current != null) return;
		current = this;
		EventDelegate.Execute(onFinished);

		if (disableWhenFinished != DisableCondition.DoNotDisable && UITweener.current != null &&
			(int)UITweener.current.direction == (int)disableWhenFinished)
		{
			NGUITools.SetActive(tweenTarget, false);
		}
		current = null;
	}
}
