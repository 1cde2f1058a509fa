// Stand-in of NGUI: UIWrapContent, recycles a few children as an endless list: a child scrolled out at one end comes back at the other with its next index.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	/// <summary>
	/// Fills a child for its place: wrapIndex is its slot among the children, realIndex its index in the list
	/// (position / itemSize: counting up to the right, and down from 0 to negative values going down).
	/// </summary>

	public delegate void OnInitializeItem (GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public bool cullContent = true;

	/// <summary>
	/// The range of real indexes; equal values for no limit.
	/// </summary>

	public int minIndex = 0;
	public int maxIndex = 0;
	public bool hideInactive = false;

	public OnInitializeItem onInitializeItem;

	protected Transform mTrans;
	protected UIPanel mPanel;
	protected UIScrollView mScroll;
	protected bool mHorizontal = false;
	protected bool mFirstTime = true;
	protected List<Transform> mChildren = new List<Transform>();

	protected virtual void Start ()
	{
		SortBasedOnScrollMovement();
		WrapContent();
		if (mScroll != null) mScroll.GetComponent<UIPanel>().onClipMove = OnMove;
		mFirstTime = false;
	}

	protected virtual void OnMove (UIPanel panel) { WrapContent(); }

	/// <summary>
	/// Orders the children along the scroll direction and lines them up one itemSize apart.
	/// </summary>

	public void SortBasedOnScrollMovement ()
	{
		if (!CacheScrollView()) return;

		mChildren.Clear();
		for (int i = 0; i < mTrans.childCount; ++i)
		{
			Transform t = mTrans.GetChild(i);
			if (hideInactive && !t.gameObject.activeInHierarchy) continue;
			mChildren.Add(t);
		}

		if (mHorizontal) UIGrid.Sort(mChildren, UIGrid.SortHorizontal);
		else UIGrid.Sort(mChildren, UIGrid.SortVertical);
		ResetChildPositions();
	}

	protected virtual void ResetChildPositions ()
	{
		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			UpdateItem(t, i);
		}
	}

	protected bool CacheScrollView ()
	{
		mTrans = transform;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		mScroll = (mPanel != null) ? mPanel.GetComponent<UIScrollView>() : null;
		if (mScroll == null) return false;
		if (mScroll.movement == UIScrollView.Movement.Horizontal) mHorizontal = true;
		else if (mScroll.movement == UIScrollView.Movement.Vertical) mHorizontal = false;
		else return false;
		return true;
	}

	/// <summary>
	/// Moves the children that scrolled more than half the list away from the panel's center to the other
	/// end, as long as their new index stays within minIndex..maxIndex, and fills them for it.
	/// </summary>

	public virtual void WrapContent ()
	{
		if (mTrans == null || mPanel == null || mScroll == null)
		{
			if (!CacheScrollView()) return;
		}

		float extents = itemSize * mChildren.Count * 0.5f;
		Vector3[] corners = mPanel.worldCorners;
		for (int i = 0; i < 4; ++i) corners[i] = mTrans.InverseTransformPoint(corners[i]);
		Vector3 center = Vector3.Lerp(corners[0], corners[2], 0.5f);
		bool allWithinRange = true;
		float ext2 = extents * 2f;

		for (int i = 0; i < mChildren.Count; ++i)
		{
			Transform t = mChildren[i];
			float distance = mHorizontal ? t.localPosition.x - center.x : t.localPosition.y - center.y;

			if (distance < -extents || distance > extents)
			{
				Vector3 pos = t.localPosition;
				float shift = (distance < -extents) ? ext2 : -ext2;
				if (mHorizontal) pos.x += shift;
				else pos.y += shift;
				int realIndex = Mathf.RoundToInt((mHorizontal ? pos.x : pos.y) / itemSize);

				if (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex))
				{
					t.localPosition = pos;
					UpdateItem(t, i);
				}
				else allWithinRange = false;
			}
			else if (mFirstTime) UpdateItem(t, i);

			if (cullContent)
			{
				float min = (mHorizontal ? corners[0].x : corners[0].y) - itemSize;
				float max = (mHorizontal ? corners[2].x : corners[2].y) + itemSize;
				float p = mHorizontal ? t.localPosition.x : t.localPosition.y;
				NGUITools.SetActive(t.gameObject, p > min && p < max, false);
			}
		}
		mScroll.restrictWithinPanel = !allWithinRange;
		mScroll.InvalidateBounds();
	}

	protected virtual void UpdateItem (Transform item, int index)
	{
		if (onInitializeItem == null) return;
		int realIndex = (mScroll.movement == UIScrollView.Movement.Vertical) ?
			Mathf.RoundToInt(item.localPosition.y / itemSize) :
			Mathf.RoundToInt(item.localPosition.x / itemSize);
		onInitializeItem(item.gameObject, index, realIndex);
	}
}
