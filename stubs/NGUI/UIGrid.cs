// Stand-in of NGUI: UIGrid, lays its children out in cells of a fixed size, in rows or columns.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition ();

	public enum Arrangement
	{
		Horizontal,
		Vertical,
		CellSnap,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
		Custom,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;

	/// <summary>
	/// Cells per line; 0 for a single line.
	/// </summary>

	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool animateSmoothly = false;

	/// <summary>
	/// Inactive children take no cell.
	/// </summary>

	public bool hideInactive = false;
	public bool keepWithinPanel = false;

	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	protected bool mReposition = false;
	protected UIPanel mPanel;
	protected bool mInitDone = false;

	/// <summary>
	/// Asks for the children to be laid out again on the next update.
	/// </summary>

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	/// <summary>
	/// The children that take a cell, in the order of the layout.
	/// </summary>

	public List<Transform> GetChildList ()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || (t != null && NGUITools.GetActive(t.gameObject))) list.Add(t);
		}

		if (sorting != Sorting.None && arrangement != Arrangement.CellSnap)
		{
			if (sorting == Sorting.Alphabetic) Sort(list, SortByName);
			else if (sorting == Sorting.Horizontal) Sort(list, SortHorizontal);
			else if (sorting == Sorting.Vertical) Sort(list, SortVertical);
			else if (onCustomSort != null) Sort(list, onCustomSort);
		}
		return list;
	}

	/// <summary>
	/// A stable sort: children that compare equal keep their order.
	/// </summary>

	static internal void Sort (List<Transform> list, Comparison<Transform> comparison)
	{
		List<Transform> sorted = new List<Transform>(list);
		int[] order = new int[sorted.Count];
		for (int i = 0; i < order.Length; ++i) order[i] = i;
		Array.Sort(order, delegate (int a, int b)
		{
			int c = comparison(sorted[a], sorted[b]);
			return (c != 0) ? c : a.CompareTo(b);
		});
		for (int i = 0; i < order.Length; ++i) list[i] = sorted[order[i]];
	}

	public Transform GetChild (int index)
	{
		List<Transform> list = GetChildList();
		return (index < list.Count) ? list[index] : null;
	}

	public int GetIndex (Transform trans) { return GetChildList().IndexOf(trans); }

	/// <summary>
	/// Makes the transform a child of the grid and lays the grid out again.
	/// </summary>

	public void AddChild (Transform trans)
	{
		if (trans == null) return;
		trans.parent = transform;
		ResetPosition(GetChildList());
	}

	protected virtual void Init ()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	/// <summary>
	/// The first layout is immediate; the grid then sleeps until repositionNow wakes it.
	/// </summary>

	protected virtual void Start ()
	{
		if (!mInitDone) Init();
		bool smooth = animateSmoothly;
		animateSmoothly = false;
		Reposition();
		animateSmoothly = smooth;
		enabled = false;
	}

	protected virtual void Update ()
	{
		Reposition();
		enabled = false;
	}

	static public int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }
	static public int SortHorizontal (Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	static public int SortVertical (Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	/// <summary>
	/// Lays the children out now.
	/// </summary>

	public virtual void Reposition ()
	{
		if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject)) Init();
		ResetPosition(GetChildList());
		if (keepWithinPanel) ConstrainWithinPanel();
		if (onReposition != null) onReposition();
	}

	/// <summary>
	/// Cell i of a horizontal grid is at column i % maxPerLine and row i / maxPerLine, going right and down
	/// from the grid's origin; a vertical grid fills columns first. The pivot then shifts the whole block.
	/// </summary>

	protected void ResetPosition (List<Transform> list)
	{
		mReposition = false;
		int x = 0;
		int y = 0;
		int maxX = 0;
		int maxY = 0;

		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			Vector3 pos = t.localPosition;
			float depth = pos.z;

			if (arrangement == Arrangement.CellSnap)
			{
				if (cellWidth > 0) pos.x = Mathf.Round(pos.x / cellWidth) * cellWidth;
				if (cellHeight > 0) pos.y = Mathf.Round(pos.y / cellHeight) * cellHeight;
			}
			else if (arrangement == Arrangement.Horizontal) pos = new Vector3(cellWidth * x, -cellHeight * y, depth);
			else pos = new Vector3(cellWidth * y, -cellHeight * x, depth);

			if (animateSmoothly && Application.isPlaying && (t.localPosition - pos).sqrMagnitude >= 0.0001f)
			{
				SpringPosition sp = SpringPosition.Begin(t.gameObject, pos, 15f);
				sp.updateScrollView = true;
				sp.ignoreTimeScale = true;
			}
			else t.localPosition = pos;

			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}

		if (pivot == UIWidget.Pivot.TopLeft) return;

		Vector2 po = NGUIMath.GetPivotOffset(pivot);
		float fx, fy;
		if (arrangement == Arrangement.Horizontal)
		{
			fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
			fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
		}
		else
		{
			fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
			fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
		}

		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			SpringPosition sp = t.GetComponent<SpringPosition>();
			if (sp != null && sp.enabled)
			{
				sp.target.x -= fx;
				sp.target.y -= fy;
			}
			else
			{
				Vector3 pos = t.localPosition;
				pos.x -= fx;
				pos.y -= fy;
				t.localPosition = pos;
			}
		}
	}

	/// <summary>
	/// Keeps the grid's widgets inside the panel's clipping region.
	/// </summary>

	public void ConstrainWithinPanel ()
	{
		if (mPanel != null) mPanel.ConstrainTargetToBounds(transform, true);
		UIScrollView sv = (mPanel != null) ? mPanel.GetComponent<UIScrollView>() : null;
		if (sv != null) sv.UpdateScrollbars(true);
	}
}
