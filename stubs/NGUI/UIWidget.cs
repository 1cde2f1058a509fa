// Stand-in of NGUI: UIWidget, a rectangle drawn by a panel: size, pivot, colour, alpha, depth.
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	protected Color mColor = Color.white;
	// Serialized as NGUI's are: a copy (Instantiate) keeps its pivot and size.
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	protected int mDepth = 0;
	protected bool mChanged = true;

	/// <summary>
	/// Keeps the box collider the size of the widget.
	/// </summary>

	public bool autoResizeBoxCollider = false;

	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;

	/// <summary>
	/// The part of the rectangle that is drawn (x0, y0, x1, y1 as 0..1).
	/// </summary>

	public Vector4 drawRegion = new Vector4(0f, 0f, 1f, 1f);

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	public int width
	{
		get
		{
			return mWidth;
		}
		set
		{
			int val = Mathf.Max(value, minWidth);
			if (mWidth == val) return;
			mWidth = val;
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = Mathf.Max(Mathf.RoundToInt(mWidth / aspectRatio), minHeight);
			else if (keepAspectRatio == AspectRatioSource.Free) aspectRatio = mWidth / (float)mHeight;
			OnSizeChanged();
		}
	}

	public int height
	{
		get
		{
			return mHeight;
		}
		set
		{
			int val = Mathf.Max(value, minHeight);
			if (mHeight == val) return;
			mHeight = val;
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.Max(Mathf.RoundToInt(mHeight * aspectRatio), minWidth);
			else if (keepAspectRatio == AspectRatioSource.Free) aspectRatio = mWidth / (float)mHeight;
			OnSizeChanged();
		}
	}

	public Color color
	{
		get
		{
			return mColor;
		}
		set
		{
			if (mColor != value)
			{
				mColor = value;
				mChanged = true;
			}
		}
	}

	public override float alpha
	{
		get
		{
			return mColor.a;
		}
		set
		{
			if (mColor.a != value)
			{
				mColor.a = value;
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// Drawing order within the panel: higher depths are drawn on top.
	/// </summary>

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
				mChanged = true;
			}
		}
	}

	/// <summary>
	/// The point of the rectangle that sits at the transform's position. Changing it keeps the rectangle where it is.
	/// </summary>

	public Pivot pivot
	{
		get
		{
			return mPivot;
		}
		set
		{
			if (mPivot == value) return;
			Vector3 before = worldCorners[0];
			mPivot = value;
			mChanged = true;
			Vector3 after = worldCorners[0];

			Transform t = cachedTransform;
			float z = t.localPosition.z;
			Vector3 pos = t.position;
			pos.x += before.x - after.x;
			pos.y += before.y - after.y;
			t.position = pos;

			pos = t.localPosition;
			pos.x = Mathf.Round(pos.x);
			pos.y = Mathf.Round(pos.y);
			pos.z = z;
			t.localPosition = pos;
		}
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	/// <summary>
	/// The panel that draws the widget: the closest one above it.
	/// </summary>

	public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(cachedGameObject); } }

	/// <summary>
	/// Corners in the widget's own space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>

	public virtual Vector3[] localCorners
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth;
			float y0 = -offset.y * mHeight;
			float x1 = x0 + mWidth;
			float y1 = y0 + mHeight;
			return new Vector3[]
			{
				new Vector3(x0, y0),
				new Vector3(x0, y1),
				new Vector3(x1, y1),
				new Vector3(x1, y0),
			};
		}
	}

	public virtual Vector2 localSize
	{
		get
		{
			Vector3[] cr = localCorners;
			return cr[2] - cr[0];
		}
	}

	public override Vector3[] worldCorners
	{
		get
		{
			Vector3[] corners = localCorners;
			Transform t = cachedTransform;
			for (int i = 0; i < 4; ++i) corners[i] = t.TransformPoint(corners[i]);
			return corners;
		}
	}

	/// <summary>
	/// Whether the widget shows: enabled, active, not transparent, and inside its panel's clipping.
	/// </summary>

	public bool isVisible
	{
		get
		{
			if (!enabled || !NGUITools.GetActive(cachedGameObject)) return false;
			if (finalAlpha <= 0.001f) return false;
			UIPanel p = panel;
			return p == null || p.IsVisible(this);
		}
	}

	public virtual Material material { get { return null; } set { } }
	public virtual Texture mainTexture { get { Material mat = material; return (mat != null) ? mat.mainTexture : null; } set { } }
	public virtual Shader shader { get { Material mat = material; return (mat != null) ? mat.shader : null; } set { } }

	public bool hasChanged { get { return mChanged; } }

	public virtual void MarkAsChanged ()
	{
		mChanged = true;
	}

	/// <summary>
	/// Marks the widget (and the widgets under it) to be drawn again.
	/// </summary>

	public void Invalidate (bool includeChildren)
	{
		mChanged = true;
		if (!includeChildren) return;
		UIWidget[] widgets = GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i) widgets[i].mChanged = true;
	}

	/// <summary>
	/// Puts the widget on whole pixels with unit scale.
	/// </summary>

	public virtual void MakePixelPerfect ()
	{
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		t.localPosition = pos;

		Vector3 ls = t.localScale;
		t.localScale = new Vector3(Mathf.Sign(ls.x), Mathf.Sign(ls.y), 1f);
	}

	protected virtual void OnSizeChanged ()
	{
		mChanged = true;
		if (autoResizeBoxCollider) NGUITools.UpdateWidgetCollider(cachedGameObject);
	}

	/// <summary>
	/// Sets the edges from the anchors; an edge without a target keeps the size.
	/// </summary>

	protected override void OnAnchor ()
	{
		Transform t = cachedTransform;
		Vector3 pos = t.localPosition;
		Vector2 pvt = pivotOffset;

		float lt = pos.x - pvt.x * mWidth;
		float rt = lt + mWidth;
		float bt = pos.y - pvt.y * mHeight;
		float tt = bt + mHeight;

		if (leftAnchor.target != null && rightAnchor.target != null)
		{
			lt = GetAnchorValue(leftAnchor, true);
			rt = GetAnchorValue(rightAnchor, true);
		}
		else if (leftAnchor.target != null)
		{
			lt = GetAnchorValue(leftAnchor, true);
			rt = lt + mWidth;
		}
		else if (rightAnchor.target != null)
		{
			rt = GetAnchorValue(rightAnchor, true);
			lt = rt - mWidth;
		}

		if (bottomAnchor.target != null && topAnchor.target != null)
		{
			bt = GetAnchorValue(bottomAnchor, false);
			tt = GetAnchorValue(topAnchor, false);
		}
		else if (bottomAnchor.target != null)
		{
			bt = GetAnchorValue(bottomAnchor, false);
			tt = bt + mHeight;
		}
		else if (topAnchor.target != null)
		{
			tt = GetAnchorValue(topAnchor, false);
			bt = tt - mHeight;
		}

		int w = Mathf.Max(Mathf.RoundToInt(rt - lt), minWidth);
		int h = Mathf.Max(Mathf.RoundToInt(tt - bt), minHeight);
		pos.x = Mathf.Lerp(lt, rt, pvt.x);
		pos.y = Mathf.Lerp(bt, tt, pvt.y);
		if (t.localPosition != pos) t.localPosition = pos;
		if (w != mWidth || h != mHeight)
		{
			mWidth = w;
			mHeight = h;
			OnSizeChanged();
		}
	}
}
