// Stand-in of NGUI: UITable, lays its children out in rows and columns sized by the widgets they hold.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UITable : UIWidgetContainer
{
	public delegate void OnReposition ();

	public enum Direction
	{
		Down,
		Up,
	}

	public enum Sorting
	{
		None,
		Alphabetic,
		Horizontal,
		Vertical,
		Custom,
	}

	/// <summary>
	/// Children per row; 0 for a single column.
	/// </summary>

	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;

	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;

	protected UIPanel mPanel;
	protected bool mInitDone = false;
	protected bool mReposition = false;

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

		if (sorting != Sorting.None)
		{
			if (sorting == Sorting.Alphabetic) UIGrid.Sort(list, UIGrid.SortByName);
			else if (sorting == Sorting.Horizontal) UIGrid.Sort(list, UIGrid.SortHorizontal);
			else if (sorting == Sorting.Vertical) UIGrid.Sort(list, UIGrid.SortVertical);
			else if (onCustomSort != null) UIGrid.Sort(list, onCustomSort);
		}
		return list;
	}

	protected virtual void Init ()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	protected virtual void Start ()
	{
		Init();
		Reposition();
		enabled = false;
	}

	protected virtual void LateUpdate ()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>
	/// Lays the children out now.
	/// </summary>

	public virtual void Reposition ()
	{
		if (Application.isPlaying && !mInitDone && NGUITools.GetActive(gameObject)) Init();
		mReposition = false;
		List<Transform> ch = GetChildList();
		if (ch.Count > 0) RepositionVariableSize(ch);

		if (keepWithinPanel && mPanel != null)
		{
			mPanel.ConstrainTargetToBounds(transform, true);
			UIScrollView sv = mPanel.GetComponent<UIScrollView>();
			if (sv != null) sv.UpdateScrollbars(true);
		}
		if (onReposition != null) onReposition();
	}

	/// <summary>
	/// Each column is as wide as its widest child and each row as tall as its tallest; children sit in
	/// their cells by cellAlignment, rows go down (or up) from the table's origin, and the pivot then
	/// shifts the whole block.
	/// </summary>

	protected void RepositionVariableSize (List<Transform> children)
	{
		int count = children.Count;
		int perRow = (columns > 0) ? columns : 1;
		int rowCount = (count + perRow - 1) / perRow;
		float[] colWidth = new float[perRow];
		float[] rowHeight = new float[rowCount];
		Bounds[] bounds = new Bounds[count];

		for (int i = 0; i < count; ++i)
		{
			Transform t = children[i];
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t, t, !hideInactive);
			Vector3 scale = t.localScale;
			b.SetMinMax(Vector3.Scale(b.min, scale), Vector3.Scale(b.max, scale));
			bounds[i] = b;
			colWidth[i % perRow] = Mathf.Max(colWidth[i % perRow], b.size.x);
			rowHeight[i / perRow] = Mathf.Max(rowHeight[i / perRow], b.size.y);
		}

		Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);
		float yOffset = 0f;
		float totalWidth = 0f;

		for (int row = 0; row < rowCount; ++row)
		{
			float xOffset = 0f;
			for (int col = 0; col < perRow; ++col)
			{
				int i = row * perRow + col;
				if (i >= count) break;
				Transform t = children[i];
				Bounds b = bounds[i];
				float cellW = colWidth[col];
				float cellH = rowHeight[row];

				Vector3 pos = t.localPosition;
				// left edge of the child at the left of its cell, shifted by the alignment
				pos.x = xOffset + padding.x - b.min.x + (cellW - b.size.x) * po.x;
				if (direction == Direction.Down)
					pos.y = -(yOffset + padding.y) - b.max.y - (cellH - b.size.y) * (1f - po.y);
				else
					pos.y = yOffset + padding.y - b.min.y + (cellH - b.size.y) * po.y;
				t.localPosition = pos;

				xOffset += cellW + padding.x * 2f;
			}
			totalWidth = Mathf.Max(totalWidth, xOffset);
			yOffset += rowHeight[row] + padding.y * 2f;
		}

		if (pivot == UIWidget.Pivot.TopLeft) return;

		Vector2 pv = NGUIMath.GetPivotOffset(pivot);
		float fx = Mathf.Lerp(0f, totalWidth, pv.x);
		float fy = (direction == Direction.Down) ? Mathf.Lerp(-yOffset, 0f, pv.y) : Mathf.Lerp(0f, yOffset, pv.y);
		for (int i = 0; i < count; ++i)
		{
			Transform t = children[i];
			Vector3 pos = t.localPosition;
			pos.x -= fx;
			pos.y -= fy;
			t.localPosition = pos;
		}
	}
}
