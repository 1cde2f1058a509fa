// Stand-in of NGUI: UIBasicSprite, the common part of sprites and textures: how they fill their rectangle.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum FillDirection
	{
		Horizontal,
		Vertical,
		Radial90,
		Radial180,
		Radial360,
	}

	protected Type mType = Type.Simple;
	protected FillDirection mFillDirection = FillDirection.Radial360;
	protected float mFillAmount = 1f;
	protected bool mInvert = false;

	public virtual Type type
	{
		get
		{
			return mType;
		}
		set
		{
			if (mType != value)
			{
				mType = value;
				MarkAsChanged();
			}
		}
	}

	public FillDirection fillDirection
	{
		get
		{
			return mFillDirection;
		}
		set
		{
			if (mFillDirection != value)
			{
				mFillDirection = value;
				MarkAsChanged();
			}
		}
	}

	/// <summary>
	/// How much of a Filled sprite shows, 0..1.
	/// </summary>

	public float fillAmount
	{
		get
		{
			return mFillAmount;
		}
		set
		{
			float val = Mathf.Clamp01(value);
			if (mFillAmount != val)
			{
				mFillAmount = val;
				MarkAsChanged();
			}
		}
	}

	public bool invert
	{
		get
		{
			return mInvert;
		}
		set
		{
			if (mInvert != value)
			{
				mInvert = value;
				MarkAsChanged();
			}
		}
	}
}
