// Stand-in of NGUI: UISlider, a progress bar the player drags: presses and drags on it change its value.
using UnityEngine;

public class UISlider : UIProgressBar
{
	/// <summary>
	/// A drag along the bar moves the value with the pointer.
	/// </summary>

	protected void OnDrag (Vector2 delta)
	{
		if (!enabled) return;
		value = mValue + DragToValue(delta);
	}

	protected void OnPress (bool isPressed)
	{
		if (!enabled) return;
		if (!isPressed && onDragFinished != null)
		{
			UIProgressBar prev = current;
			current = this;
			onDragFinished();
			current = prev;
		}
	}
}
