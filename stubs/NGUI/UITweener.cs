// Stand-in of NGUI: UITweener, the base of the tweens: moves a factor from 0 to 1 (or back) over frames and calls onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// The tween whose onFinished is running.
	/// </summary>

	static public UITweener current;

	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;
	public float delay = 0f;
	public float duration = 1f;
	public int tweenGroup = 0;

	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted = false;
	float mStartTime = 0f;
	float mDuration = 0f;
	float mAmountPerDelta = 1000f;
	float mFactor = 0f;

	/// <summary>
	/// Change of the factor per second: 1 / duration, negative when playing in reverse.
	/// </summary>

	public float amountPerDelta
	{
		get
		{
			if (mDuration != duration)
			{
				mDuration = duration;
				mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f) * Mathf.Sign(mAmountPerDelta);
			}
			return mAmountPerDelta;
		}
	}

	public float tweenFactor
	{
		get
		{
			return mFactor;
		}
		set
		{
			mFactor = Mathf.Clamp01(value);
		}
	}

	public AnimationOrTween.Direction direction
	{
		get
		{
			return (amountPerDelta < 0f) ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward;
		}
	}

	protected virtual void Start () { Update(); }

	/// <summary>
	/// Advances the tween by the frame's time; a Once tween that reaches its end stops and calls onFinished.
	/// </summary>

	protected void Update ()
	{
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? RealTime.time : Time.time;

		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += (duration == 0f) ? 1f : amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;

			if (current == null)
			{
				UITweener before = current;
				current = this;
				// One-shot delegates are dropped; the others are kept for the next play.
				List<EventDelegate> temp = onFinished;
				onFinished = new List<EventDelegate>();
				EventDelegate.Execute(temp);
				for (int i = 0; i < temp.Count; ++i)
				{
					EventDelegate ed = temp[i];
					if (ed != null && !ed.oneShot) EventDelegate.Add(onFinished, ed, ed.oneShot);
				}
				current = before;
			}
		}
		else Sample(mFactor, false);
	}

	public void SetOnFinished (EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }
	public void SetOnFinished (EventDelegate del) { EventDelegate.Set(onFinished, del); }
	public void AddOnFinished (EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
	public void AddOnFinished (EventDelegate del) { EventDelegate.Add(onFinished, del); }
	public void RemoveOnFinished (EventDelegate del) { EventDelegate.Remove(onFinished, del); }

	protected virtual void OnDisable () { mStarted = false; }

	/// <summary>
	/// Shows the tween at the factor, eased by the method.
	/// </summary>

	public void Sample (float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		if (method == Method.EaseIn)
		{
			val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
		}
		else if (method == Method.EaseOut)
		{
			val = Mathf.Sin(0.5f * Mathf.PI * val);
		}
		else if (method == Method.EaseInOut)
		{
			const float pi2 = Mathf.PI * 2f;
			val = val - Mathf.Sin(val * pi2) / pi2;
		}
		else if (method == Method.BounceIn)
		{
			val = BounceLogic(val);
		}
		else if (method == Method.BounceOut)
		{
			val = 1f - BounceLogic(1f - val);
		}
		OnUpdate(val, isFinished);
	}

	static float BounceLogic (float val)
	{
		if (val < 0.363636f) return 7.5625f * val * val;
		if (val < 0.727272f) { val -= 0.545454f; return 7.5625f * val * val + 0.75f; }
		if (val < 0.909090f) { val -= 0.818181f; return 7.5625f * val * val + 0.9375f; }
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	public void Play () { Play(true); }
	public void PlayForward () { Play(true); }
	public void PlayReverse () { Play(false); }

	/// <summary>
	/// Plays from where the tween is, toward to (forward) or from (reverse).
	/// </summary>

	public void Play (bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward) mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
		Update();
	}

	/// <summary>
	/// Back to the start of the direction it plays in.
	/// </summary>

	public void ResetToBeginning ()
	{
		mStarted = false;
		mFactor = (amountPerDelta < 0f) ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>
	/// Plays in the other direction.
	/// </summary>

	public void Toggle ()
	{
		if (mFactor > 0f) mAmountPerDelta = -amountPerDelta;
		else mAmountPerDelta = Mathf.Abs(amountPerDelta);
		enabled = true;
	}

	abstract protected void OnUpdate (float factor, bool isFinished);

	/// <summary>
	/// The tween of that type on the object (added if missing), set to play once from the start.
	/// </summary>

	static public T Begin<T> (GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp != null && comp.tweenGroup != 0)
		{
			comp = null;
			T[] comps = go.GetComponents<T>();
			for (int i = 0; i < comps.Length; ++i)
			{
				if (comps[i] != null && comps[i].tweenGroup == 0)
				{
					comp = comps[i];
					break;
				}
			}
		}
		if (comp == null) comp = go.AddComponent<T>();

		comp.mStarted = false;
		comp.duration = duration;
		comp.mFactor = 0f;
		comp.mAmountPerDelta = Mathf.Abs(comp.amountPerDelta);
		comp.style = Style.Once;
		comp.enabled = true;
		return comp;
	}
}
