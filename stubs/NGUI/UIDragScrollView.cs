// Stand-in of NGUI: UIDragScrollView, passes the presses and drags on an object to its scroll view.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start ()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(transform);
	}

	void OnPress (bool pressed)
	{
		if (scrollView != null && enabled && NGUITools.GetActive(gameObject)) scrollView.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (scrollView != null && NGUITools.GetActive(this)) scrollView.Drag(delta);
	}

	void OnScroll (float delta)
	{
		if (scrollView != null && NGUITools.GetActive(this)) scrollView.Scroll(delta);
	}
}
