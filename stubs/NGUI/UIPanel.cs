// Stand-in of NGUI: UIPanel, draws the widgets under it, in depth order, clipped to its region.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public delegate void OnClippingMoved (UIPanel panel);

	/// <summary>
	/// The enabled panels, by depth.
	/// </summary>

	static public List<UIPanel> list = new List<UIPanel>();

	public OnClippingMoved onClipMove;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public bool cullWhileDragging = true;

	[SerializeField] float mAlpha = 1f;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] int mDepth = 0;

	Vector2 mClipOffset = Vector2.zero;
	List<UIDrawCall> mDrawCalls = new List<UIDrawCall>();

	protected virtual void OnEnable ()
	{
		if (!list.Contains(this))
		{
			list.Add(this);
			SortPanels();
		}
	}

	protected virtual void OnDisable ()
	{
		list.Remove(this);
	}

	static void SortPanels ()
	{
		list.Sort(delegate (UIPanel a, UIPanel b) { return a.mDepth.CompareTo(b.mDepth); });
	}

	public override float alpha
	{
		get
		{
			return mAlpha;
		}
		set
		{
			mAlpha = Mathf.Clamp01(value);
		}
	}

	public int depth
	{
		get
		{
			return mDepth;
		}
		set
		{
			if (mDepth != value)
			{
				mDepth = value;
				SortPanels();
			}
		}
	}

	public UIDrawCall.Clipping clipping
	{
		get
		{
			return mClipping;
		}
		set
		{
			mClipping = value;
		}
	}

	public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }

	/// <summary>
	/// Offset of the clipping region; moving a scroll view moves the panel one way and this offset the other.
	/// </summary>

	public Vector2 clipOffset
	{
		get
		{
			return mClipOffset;
		}
		set
		{
			if (Mathf.Abs(mClipOffset.x - value.x) > 0.001f || Mathf.Abs(mClipOffset.y - value.y) > 0.001f)
			{
				mClipOffset = value;
				if (onClipMove != null) onClipMove(this);
			}
		}
	}

	/// <summary>
	/// Clipping region as set: center x, center y, width, height, in the panel's space.
	/// </summary>

	public Vector4 baseClipRegion
	{
		get
		{
			return mClipRange;
		}
		set
		{
			if (mClipRange != value)
			{
				mClipRange = value;
				if (onClipMove != null) onClipMove(this);
			}
		}
	}

	public Vector2 clipSoftness
	{
		get
		{
			return mClipSoftness;
		}
		set
		{
			mClipSoftness = value;
		}
	}

	/// <summary>
	/// The region the panel shows, offset included; without clipping, the screen.
	/// </summary>

	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping != UIDrawCall.Clipping.None)
				return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
			return new Vector4(mClipOffset.x, mClipOffset.y, Screen.width, Screen.height);
		}
	}

	public float width { get { return finalClipRegion.z; } }
	public float height { get { return finalClipRegion.w; } }

	public override Vector3[] worldCorners
	{
		get
		{
			Vector4 cr = finalClipRegion;
			float x0 = cr.x - 0.5f * cr.z;
			float y0 = cr.y - 0.5f * cr.w;
			float x1 = x0 + cr.z;
			float y1 = y0 + cr.w;
			Transform t = cachedTransform;
			return new Vector3[]
			{
				t.TransformPoint(x0, y0, 0f),
				t.TransformPoint(x0, y1, 0f),
				t.TransformPoint(x1, y1, 0f),
				t.TransformPoint(x1, y0, 0f),
			};
		}
	}

	bool Clips { get { return mClipping != UIDrawCall.Clipping.None && mClipping != UIDrawCall.Clipping.ConstrainButDontClip; } }

	/// <summary>
	/// Whether the point lies inside the clipping region.
	/// </summary>

	public bool IsVisible (Vector3 worldPos)
	{
		if (mAlpha < 0.001f) return false;
		if (!Clips) return true;
		Vector3 p = cachedTransform.InverseTransformPoint(worldPos);
		Vector4 cr = finalClipRegion;
		return p.x >= cr.x - cr.z * 0.5f && p.x <= cr.x + cr.z * 0.5f && p.y >= cr.y - cr.w * 0.5f && p.y <= cr.y + cr.w * 0.5f;
	}

	/// <summary>
	/// Whether any part of the widget lies inside the clipping region.
	/// </summary>

	public bool IsVisible (UIWidget w)
	{
		if (mAlpha < 0.001f) return false;
		if (!Clips) return true;
		Vector3[] corners = w.worldCorners;
		Transform t = cachedTransform;
		Vector3 min = t.InverseTransformPoint(corners[0]);
		Vector3 max = min;
		for (int i = 1; i < 4; ++i)
		{
			Vector3 v = t.InverseTransformPoint(corners[i]);
			min = Vector3.Min(min, v);
			max = Vector3.Max(max, v);
		}
		Vector4 cr = finalClipRegion;
		return max.x >= cr.x - cr.z * 0.5f && min.x <= cr.x + cr.z * 0.5f && max.y >= cr.y - cr.w * 0.5f && min.y <= cr.y + cr.w * 0.5f;
	}

	/// <summary>
	/// The offset that brings the rectangle (in the panel's space) inside the clipping region.
	/// </summary>

	public virtual Vector3 CalculateConstrainOffset (Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float offsetX = cr.z * 0.5f;
		float offsetY = cr.w * 0.5f;
		Vector2 minArea = new Vector2(cr.x - offsetX, cr.y - offsetY);
		Vector2 maxArea = new Vector2(cr.x + offsetX, cr.y + offsetY);
		if (mClipping == UIDrawCall.Clipping.SoftClip)
		{
			minArea.x += mClipSoftness.x;
			minArea.y += mClipSoftness.y;
			maxArea.x -= mClipSoftness.x;
			maxArea.y -= mClipSoftness.y;
		}
		return NGUIMath.ConstrainRect(min, max, minArea, maxArea);
	}

	/// <summary>
	/// Moves the target so that its widgets lie inside the clipping region, at once or with a spring.
	/// </summary>

	public bool ConstrainTargetToBounds (Transform target, bool immediate)
	{
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, target);
		Vector3 offset = CalculateConstrainOffset(bounds.min, bounds.max);
		if (offset.sqrMagnitude > 0f)
		{
			if (immediate)
			{
				target.localPosition += offset;
				SpringPosition sp = target.GetComponent<SpringPosition>();
				if (sp != null) sp.enabled = false;
			}
			else
			{
				SpringPosition sp = SpringPosition.Begin(target.gameObject, target.localPosition + offset, 13f);
				sp.ignoreTimeScale = true;
				sp.worldSpace = false;
			}
			return true;
		}
		return false;
	}

	/// <summary>
	/// Sets the clipping region: its center and size (rounded to even pixels).
	/// </summary>

	public void SetRect (float x, float y, float width, float height)
	{
		int finalWidth = Mathf.FloorToInt(width + 0.5f);
		int finalHeight = Mathf.FloorToInt(height + 0.5f);
		finalWidth = ((finalWidth >> 1) << 1);
		finalHeight = ((finalHeight >> 1) << 1);
		if (finalWidth < 2) finalWidth = 2;
		if (finalHeight < 2) finalHeight = 2;
		baseClipRegion = new Vector4(Mathf.Floor(x + 0.5f), Mathf.Floor(y + 0.5f), finalWidth, finalHeight);
	}

	/// <summary>
	/// Builds the draw calls again.
	/// </summary>

	public void Refresh ()
	{
		UpdateAllDrawCalls();
	}

	/// <summary>
	/// The batches of this panel: its enabled widgets in depth order, one batch per run of one material.
	/// </summary>

	public List<UIDrawCall> drawCalls
	{
		get
		{
			UpdateAllDrawCalls();
			return mDrawCalls;
		}
	}

	void FillDrawCalls ()
	{
		mDrawCalls.Clear();
		List<UIWidget> widgets = new List<UIWidget>();
		UIWidget[] all = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < all.Length; ++i)
		{
			UIWidget w = all[i];
			if (w.enabled && w.material != null && w.panel == this) widgets.Add(w);
		}
		widgets.Sort(delegate (UIWidget a, UIWidget b) { return a.depth.CompareTo(b.depth); });

		UIDrawCall dc = null;
		for (int i = 0; i < widgets.Count; ++i)
		{
			UIWidget w = widgets[i];
			if (dc == null || dc.baseMaterial != w.material)
			{
				dc = new UIDrawCall();
				dc.panel = this;
				dc.baseMaterial = w.material;
				mDrawCalls.Add(dc);
			}
			dc.widgets.Add(w);
			dc.depthStart = Mathf.Min(dc.depthStart, w.depth);
			dc.depthEnd = Mathf.Max(dc.depthEnd, w.depth);
		}
	}

	/// <summary>
	/// Render queues over all panels by depth: automatic panels continue from the panel before them,
	/// StartAt panels count up from their starting queue, Explicit panels use it for every batch.
	/// </summary>

	static void UpdateAllDrawCalls ()
	{
		List<UIPanel> panels = new List<UIPanel>(list);
		panels.Sort(delegate (UIPanel a, UIPanel b) { return a.mDepth.CompareTo(b.mDepth); });
		int rq = 3000;
		for (int i = 0; i < panels.Count; ++i)
		{
			UIPanel p = panels[i];
			p.FillDrawCalls();
			if (p.renderQueue == RenderQueue.Automatic)
			{
				for (int j = 0; j < p.mDrawCalls.Count; ++j) p.mDrawCalls[j].renderQueue = rq++;
			}
			else if (p.renderQueue == RenderQueue.StartAt)
			{
				rq = p.startingRenderQueue;
				for (int j = 0; j < p.mDrawCalls.Count; ++j) p.mDrawCalls[j].renderQueue = rq++;
			}
			else
			{
				for (int j = 0; j < p.mDrawCalls.Count; ++j) p.mDrawCalls[j].renderQueue = p.startingRenderQueue;
				rq = p.startingRenderQueue + 1;
			}
		}
	}

	/// <summary>
	/// Anchors of a clipped panel set its clipping region.
	/// </summary>

	protected override void OnAnchor ()
	{
		if (mClipping == UIDrawCall.Clipping.None) return;
		Vector3 pos = cachedTransform.localPosition;
		Vector4 cr = finalClipRegion;
		float lt = pos.x + cr.x - cr.z * 0.5f;
		float rt = lt + cr.z;
		float bt = pos.y + cr.y - cr.w * 0.5f;
		float tt = bt + cr.w;

		if (leftAnchor.target != null) lt = GetAnchorValue(leftAnchor, true);
		if (rightAnchor.target != null) rt = GetAnchorValue(rightAnchor, true);
		if (bottomAnchor.target != null) bt = GetAnchorValue(bottomAnchor, false);
		if (topAnchor.target != null) tt = GetAnchorValue(topAnchor, false);

		Vector4 region = new Vector4((lt + rt) * 0.5f - pos.x - mClipOffset.x, (bt + tt) * 0.5f - pos.y - mClipOffset.y, rt - lt, tt - bt);
		if (region != mClipRange) baseClipRegion = region;
	}
}
