// Stand-in of NGUI: UIScrollBar, a slider whose thumb is as large as the visible part of a scroll view.
using UnityEngine;

public class UIScrollBar : UISlider
{
	[SerializeField] protected float mSize = 1f;

	/// <summary>
	/// Size of the visible part, 0..1.
	/// </summary>

	public float barSize
	{
		get
		{
			return mSize;
		}
		set
		{
			float val = Mathf.Clamp01(value);
			if (mSize != val)
			{
				mSize = val;
				ForceUpdate();
			}
		}
	}
}
