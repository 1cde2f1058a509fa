// Stand-in of NGUI: UIButton, runs its onClick delegates when the object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIWidgetContainer
{
	/// <summary>
	/// The button whose onClick is running.
	/// </summary>

	static public UIButton current;

	/// <summary>
	/// The object whose sprite shows the button's state; the button's own object when not set.
	/// </summary>

	public GameObject tweenTarget;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[SerializeField] string mNormalSprite;
	UISprite mSprite;
	bool mInitDone = false;

	/// <summary>
	/// A disabled component or collider takes the button out of the clicks.
	/// </summary>

	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
	}

	/// <summary>
	/// The sprite shown in the normal state.
	/// </summary>

	public string normalSprite
	{
		get
		{
			if (!mInitDone) OnInit();
			return mNormalSprite;
		}
		set
		{
			if (!mInitDone) OnInit();
			mNormalSprite = value;
			if (mSprite != null) mSprite.spriteName = value;
		}
	}

	void Awake ()
	{
		if (!mInitDone) OnInit();
	}

	void OnInit ()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mSprite = tweenTarget.GetComponent<UISprite>();
		if (mSprite != null && string.IsNullOrEmpty(mNormalSprite)) mNormalSprite = mSprite.spriteName;
	}

	void OnClick ()
	{
		if (current == null && isEnabled)
		{
			current = this;
			EventDelegate.Execute(onClick);
			current = null;
		}
	}
}
