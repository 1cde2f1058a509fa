// Stand-in of NGUI: TweenAlpha, tweens the alpha of the widget or panel on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	UIRect mRect;
	bool mCached = false;

	void Cache ()
	{
		mCached = true;
		mRect = GetComponent<UIRect>();
		if (mRect == null) mRect = GetComponentInChildren<UIRect>();
	}

	/// <summary>
	/// The alpha of the tweened widget or panel.
	/// </summary>

	public float value
	{
		get
		{
			if (!mCached) Cache();
			return (mRect != null) ? mRect.alpha : 1f;
		}
		set
		{
			if (!mCached) Cache();
			if (mRect != null) mRect.alpha = value;
		}
	}

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Tweens the object's alpha from where it is to the given alpha.
	/// </summary>

	static public TweenAlpha Begin (GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = UITweener.Begin<TweenAlpha>(go, duration);
		comp.from = comp.value;
		comp.to = alpha;
		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
