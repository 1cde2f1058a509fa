// Stand-in of NGUI: UIProgressBar, a value 0..1 shown by its foreground widget; its changes call onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection
	{
		LeftToRight,
		RightToLeft,
		BottomToTop,
		TopToBottom,
	}

	public delegate void OnDragFinished ();

	/// <summary>
	/// The bar whose onChange is running.
	/// </summary>

	static public UIProgressBar current;

	public OnDragFinished onDragFinished;
	public Transform thumb;

	[SerializeField] protected UIWidget mBG;
	[SerializeField] protected UIWidget mFG;
	[SerializeField] protected float mValue = 1f;
	[SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

	protected bool mStarted = false;

	/// <summary>
	/// Number of steps the value snaps to; 0 or 1 for none.
	/// </summary>

	public int numberOfSteps = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public UIWidget foregroundWidget
	{
		get
		{
			return mFG;
		}
		set
		{
			if (mFG != value)
			{
				mFG = value;
				ForceUpdate();
			}
		}
	}

	public UIWidget backgroundWidget
	{
		get
		{
			return mBG;
		}
		set
		{
			if (mBG != value)
			{
				mBG = value;
				ForceUpdate();
			}
		}
	}

	public FillDirection fillDirection
	{
		get
		{
			return mFill;
		}
		set
		{
			if (mFill != value)
			{
				mFill = value;
				ForceUpdate();
			}
		}
	}

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			Set(value, true);
		}
	}

	protected bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
	protected bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

	/// <summary>
	/// Sets the value; once started, a change calls onChange (with current set to this bar).
	/// </summary>

	protected void Set (float val, bool notify)
	{
		val = Mathf.Clamp01(val);
		if (mValue == val) return;

		float before = value;
		mValue = val;

		if (mStarted && before != value)
		{
			if (notify && NGUITools.GetActive(this) && EventDelegate.IsValid(onChange))
			{
				UIProgressBar prev = current;
				current = this;
				EventDelegate.Execute(onChange);
				current = prev;
			}
		}
		ForceUpdate();
	}

	protected virtual void Start ()
	{
		mStarted = true;
		if (mBG != null) mBG.autoResizeBoxCollider = true;
		OnStart();
		if (current == null && onChange != null)
		{
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
		ForceUpdate();
	}

	protected virtual void OnStart () { }

	/// <summary>
	/// Shows the value: a filled foreground sprite fills that far, another foreground draws that part of itself;
	/// the thumb sits at the value along the bar.
	/// </summary>

	public virtual void ForceUpdate ()
	{
		float v = value;
		if (mFG != null)
		{
			UIBasicSprite sprite = mFG as UIBasicSprite;
			if (sprite != null && sprite.type == UIBasicSprite.Type.Filled)
			{
				if (sprite.fillDirection == UIBasicSprite.FillDirection.Horizontal || sprite.fillDirection == UIBasicSprite.FillDirection.Vertical)
				{
					sprite.fillDirection = isHorizontal ? UIBasicSprite.FillDirection.Horizontal : UIBasicSprite.FillDirection.Vertical;
					sprite.invert = isInverted;
				}
				sprite.fillAmount = v;
			}
			else if (isHorizontal)
			{
				mFG.drawRegion = isInverted ? new Vector4(1f - v, 0f, 1f, 1f) : new Vector4(0f, 0f, v, 1f);
			}
			else
			{
				mFG.drawRegion = isInverted ? new Vector4(0f, 1f - v, 1f, 1f) : new Vector4(0f, 0f, 1f, v);
			}
		}

		if (thumb != null && (mFG != null || mBG != null))
		{
			Vector3[] corners = (mBG != null) ? mBG.worldCorners : mFG.worldCorners;
			float t = isInverted ? 1f - v : v;
			if (isHorizontal)
			{
				Vector3 from = Vector3.Lerp(corners[0], corners[1], 0.5f);
				Vector3 to = Vector3.Lerp(corners[2], corners[3], 0.5f);
				SetThumbPosition(Vector3.Lerp(from, to, t));
			}
			else
			{
				Vector3 from = Vector3.Lerp(corners[0], corners[3], 0.5f);
				Vector3 to = Vector3.Lerp(corners[1], corners[2], 0.5f);
				SetThumbPosition(Vector3.Lerp(from, to, t));
			}
		}
	}

	protected void SetThumbPosition (Vector3 worldPos)
	{
		Transform t = thumb.parent;
		if (t != null)
		{
			Vector3 local = t.InverseTransformPoint(worldPos);
			local.z = thumb.localPosition.z;
			thumb.localPosition = local;
		}
		else thumb.position = worldPos;
	}

	/// <summary>
	/// The value a drag of delta pixels along the bar adds.
	/// </summary>

	protected float DragToValue (Vector2 delta)
	{
		UIWidget w = (mBG != null) ? mBG : mFG;
		float size = (w != null) ? (isHorizontal ? w.width : w.height) : 0f;
		if (size <= 0f) return 0f;
		float d = (isHorizontal ? delta.x : delta.y) / size;
		return isInverted ? -d : d;
	}
}
