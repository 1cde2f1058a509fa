// Stand-in of NGUI: UIToggle, a check box or, with a group, one of a set of exclusive options.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	/// <summary>
	/// The enabled toggles.
	/// </summary>

	static public List<UIToggle> list = new List<UIToggle>();

	/// <summary>
	/// The toggle whose onChange is running.
	/// </summary>

	static public UIToggle current;

	/// <summary>
	/// Toggles of the same non-zero group are exclusive: checking one unchecks the others.
	/// </summary>

	public int group = 0;

	/// <summary>
	/// The widget shown when checked (its alpha follows the state).
	/// </summary>

	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public bool instantTween = false;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	bool mIsActive = true;
	bool mStarted = false;

	public bool value
	{
		get
		{
			return mStarted ? mIsActive : startsActive;
		}
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone || !mStarted) Set(value);
		}
	}

	bool isColliderEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
	}

	/// <summary>
	/// The checked toggle of the group, or null.
	/// </summary>

	static public UIToggle GetActiveToggle (int group)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			UIToggle toggle = list[i];
			if (toggle != null && toggle.group == group && toggle.mIsActive) return toggle;
		}
		return null;
	}

	void OnEnable () { if (!list.Contains(this)) list.Add(this); }
	void OnDisable () { list.Remove(this); }

	/// <summary>
	/// The toggle takes its starting state, which notifies onChange as a change.
	/// </summary>

	public void Start ()
	{
		if (mStarted) return;
		mIsActive = !startsActive;
		mStarted = true;
		bool instant = instantTween;
		instantTween = true;
		Set(startsActive);
		instantTween = instant;
	}

	void OnClick ()
	{
		if (enabled && isColliderEnabled && UICamera.currentTouchID != -2) value = !value;
	}

	/// <summary>
	/// Sets the state; a change unchecks the rest of the group and runs onChange (current is this toggle).
	/// </summary>

	public void Set (bool state) { Set(state, true); }

	public void Set (bool state, bool notify)
	{
		if (!mStarted)
		{
			mIsActive = state;
			startsActive = state;
			if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
			return;
		}
		if (mIsActive == state) return;

		if (group != 0 && state)
		{
			for (int i = 0, imax = list.Count; i < imax; )
			{
				UIToggle cb = list[i];
				if (cb != this && cb.group == group) cb.Set(false);

				if (list.Count != imax)
				{
					imax = list.Count;
					i = 0;
				}
				else ++i;
			}
		}

		mIsActive = state;

		if (activeSprite != null)
		{
			if (instantTween || !NGUITools.GetActive(this)) activeSprite.alpha = mIsActive ? 1f : 0f;
			else TweenAlpha.Begin(activeSprite.gameObject, 0.15f, mIsActive ? 1f : 0f);
		}

		if (notify && current == null)
		{
			UIToggle tog = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = tog;
		}
	}
}
