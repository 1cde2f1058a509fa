// Stand-in of NGUI: UIScrollView, drags the content of a clipped panel: the panel moves one way and its clipping offset the other.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public enum DragEffect
	{
		None,
		Momentum,
		MomentumAndSpring,
	}

	public delegate void OnDragNotification ();

	public Movement movement = Movement.Horizontal;
	public DragEffect dragEffect = DragEffect.MomentumAndSpring;

	/// <summary>
	/// Springs the content back inside the panel when dragged past its edges.
	/// </summary>

	public bool restrictWithinPanel = true;

	/// <summary>
	/// Content that fits in the panel cannot be dragged.
	/// </summary>

	public bool disableDragIfFits = false;
	public float scrollWheelFactor = 0.25f;
	public float momentumAmount = 35f;
	public float dampenStrength = 9f;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;

	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;
	public OnDragNotification onMomentumMove;
	public OnDragNotification onStoppedMoving;

	[System.NonSerialized] public UICenterOnChild centerOnChild = null;

	Transform mTrans;
	UIPanel mPanel;
	bool mPressed = false;
	bool mDragStarted = false;
	Vector3 mMomentum = Vector3.zero;
	float mScroll = 0f;
	Bounds mBounds;
	bool mCalculatedBounds = false;
	bool mShouldMove = false;
	bool mIgnoreCallbacks = false;

	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = GetComponent<UIPanel>();
			return mPanel;
		}
	}

	Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public bool isDragging { get { return mPressed && mDragStarted; } }

	/// <summary>
	/// Bounds of the content's widgets, in the scroll view's space.
	/// </summary>

	public virtual Bounds bounds
	{
		get
		{
			if (!mCalculatedBounds)
			{
				mCalculatedBounds = true;
				mBounds = NGUIMath.CalculateRelativeWidgetBounds(cachedTransform, cachedTransform);
			}
			return mBounds;
		}
	}

	public bool canMoveHorizontally
	{
		get
		{
			return movement == Movement.Horizontal || movement == Movement.Unrestricted ||
				(movement == Movement.Custom && customMovement.x != 0f);
		}
	}

	public bool canMoveVertically
	{
		get
		{
			return movement == Movement.Vertical || movement == Movement.Unrestricted ||
				(movement == Movement.Custom && customMovement.y != 0f);
		}
	}

	/// <summary>
	/// Whether the content is wider (taller) than the panel.
	/// </summary>

	public virtual bool shouldMoveHorizontally
	{
		get
		{
			float size = bounds.size.x;
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) size += panel.clipSoftness.x * 2f;
			return Mathf.RoundToInt(size - panel.width) > 0;
		}
	}

	public virtual bool shouldMoveVertically
	{
		get
		{
			float size = bounds.size.y;
			if (panel.clipping == UIDrawCall.Clipping.SoftClip) size += panel.clipSoftness.y * 2f;
			return Mathf.RoundToInt(size - panel.height) > 0;
		}
	}

	protected virtual bool shouldMove
	{
		get
		{
			if (!disableDragIfFits) return true;
			if (panel == null) return false;
			if (canMoveHorizontally && shouldMoveHorizontally) return true;
			if (canMoveVertically && shouldMoveVertically) return true;
			return false;
		}
	}

	public Vector3 currentMomentum
	{
		get
		{
			return mMomentum;
		}
		set
		{
			mMomentum = value;
			mShouldMove = true;
		}
	}

	void Awake ()
	{
		mTrans = transform;
		mPanel = GetComponent<UIPanel>();
	}

	void Start ()
	{
		if (horizontalScrollBar != null) EventDelegate.Add(horizontalScrollBar.onChange, OnScrollBar);
		if (verticalScrollBar != null) EventDelegate.Add(verticalScrollBar.onChange, OnScrollBar);
		UpdateScrollbars(true);
	}

	/// <summary>
	/// Brings the content back inside the panel, at once or with a spring.
	/// </summary>

	public bool RestrictWithinBounds (bool instant) { return RestrictWithinBounds(instant, true, true); }

	public bool RestrictWithinBounds (bool instant, bool horizontal, bool vertical)
	{
		if (panel == null) return false;
		Bounds b = bounds;
		Vector3 constraint = panel.CalculateConstrainOffset(b.min, b.max);
		if (!horizontal) constraint.x = 0f;
		if (!vertical) constraint.y = 0f;

		if (constraint.sqrMagnitude > 0.1f)
		{
			if (!instant && dragEffect == DragEffect.MomentumAndSpring)
			{
				Vector3 pos = cachedTransform.localPosition + constraint;
				pos.x = Mathf.Round(pos.x);
				pos.y = Mathf.Round(pos.y);
				SpringPanel.Begin(panel.gameObject, pos, 8f);
			}
			else
			{
				MoveRelative(constraint);
				if (Mathf.Abs(constraint.x) > 0.01f) mMomentum.x = 0f;
				if (Mathf.Abs(constraint.y) > 0.01f) mMomentum.y = 0f;
				if (Mathf.Abs(constraint.z) > 0.01f) mMomentum.z = 0f;
				mScroll = 0f;
			}
			return true;
		}
		return false;
	}

	public void DisableSpring ()
	{
		SpringPanel sp = GetComponent<SpringPanel>();
		if (sp != null) sp.enabled = false;
	}

	public void InvalidateBounds () { mCalculatedBounds = false; }

	public void UpdateScrollbars () { UpdateScrollbars(true); }

	/// <summary>
	/// Sets the scroll bars to where the clipping region lies over the content.
	/// </summary>

	public virtual void UpdateScrollbars (bool recalculateBounds)
	{
		if (panel == null) return;
		if (recalculateBounds)
		{
			mCalculatedBounds = false;
			mShouldMove = shouldMove;
		}
		if (horizontalScrollBar == null && verticalScrollBar == null) return;

		Bounds b = bounds;
		Vector4 clip = panel.finalClipRegion;
		mIgnoreCallbacks = true;

		if (horizontalScrollBar != null && b.max.x > b.min.x)
		{
			float viewMin = clip.x - clip.z * 0.5f;
			float range = b.size.x - clip.z;
			horizontalScrollBar.value = (range > 0f) ? (viewMin - b.min.x) / range : 0f;
			UIScrollBar sb = horizontalScrollBar as UIScrollBar;
			if (sb != null) sb.barSize = (b.size.x > 0f) ? Mathf.Clamp01(clip.z / b.size.x) : 1f;
		}

		if (verticalScrollBar != null && b.max.y > b.min.y)
		{
			float viewMax = clip.y + clip.w * 0.5f;
			float range = b.size.y - clip.w;
			verticalScrollBar.value = (range > 0f) ? (b.max.y - viewMax) / range : 0f;
			UIScrollBar sb = verticalScrollBar as UIScrollBar;
			if (sb != null) sb.barSize = (b.size.y > 0f) ? Mathf.Clamp01(clip.w / b.size.y) : 1f;
		}
		mIgnoreCallbacks = false;
	}

	/// <summary>
	/// Shows the part of the content at (x, y): 0 the left (top) end, 1 the right (bottom) end.
	/// </summary>

	public virtual void SetDragAmount (float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		DisableSpring();

		Bounds b = bounds;
		if (b.min.x == b.max.x || b.min.y == b.max.y) return;

		Vector4 clip = panel.finalClipRegion;
		float hx = clip.z * 0.5f;
		float hy = clip.w * 0.5f;
		float left = b.min.x + hx;
		float right = b.max.x - hx;
		float bottom = b.min.y + hy;
		float top = b.max.y - hy;

		if (panel.clipping == UIDrawCall.Clipping.SoftClip)
		{
			left -= panel.clipSoftness.x;
			right += panel.clipSoftness.x;
			bottom -= panel.clipSoftness.y;
			top += panel.clipSoftness.y;
		}

		// The center of the clipping region that shows that part of the content.
		float ox = Mathf.Lerp(left, right, x);
		float oy = Mathf.Lerp(top, bottom, y);

		if (!updateScrollbars)
		{
			Vector3 pos = cachedTransform.localPosition;
			if (canMoveHorizontally) pos.x += clip.x - ox;
			if (canMoveVertically) pos.y += clip.y - oy;
			cachedTransform.localPosition = pos;
		}

		if (canMoveHorizontally) clip.x = ox;
		if (canMoveVertically) clip.y = oy;

		Vector4 cr = panel.baseClipRegion;
		panel.clipOffset = new Vector2(clip.x - cr.x, clip.y - cr.y);

		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>
	/// Shows the content from its start, as set by contentPivot.
	/// </summary>

	public void ResetPosition ()
	{
		if (!NGUITools.GetActive(this)) return;
		mCalculatedBounds = false;
		Vector2 pv = NGUIMath.GetPivotOffset(contentPivot);
		SetDragAmount(pv.x, 1f - pv.y, false);
		SetDragAmount(pv.x, 1f - pv.y, true);
	}

	/// <summary>
	/// A scroll bar moved: the content follows it.
	/// </summary>

	public void OnScrollBar ()
	{
		if (mIgnoreCallbacks) return;
		mIgnoreCallbacks = true;
		float x = (horizontalScrollBar != null) ? horizontalScrollBar.value : 0f;
		float y = (verticalScrollBar != null) ? verticalScrollBar.value : 0f;
		SetDragAmount(x, y, false);
		mIgnoreCallbacks = false;
	}

	/// <summary>
	/// Moves the content by the offset, in the scroll view's space; the clipping region stays where it is.
	/// </summary>

	public virtual void MoveRelative (Vector3 relative)
	{
		cachedTransform.localPosition += relative;
		Vector2 co = panel.clipOffset;
		co.x -= relative.x;
		co.y -= relative.y;
		panel.clipOffset = co;
		UpdateScrollbars(false);
	}

	/// <summary>
	/// Moves the content by an offset in world space.
	/// </summary>

	public void MoveAbsolute (Vector3 absolute)
	{
		Vector3 a = cachedTransform.InverseTransformPoint(absolute);
		Vector3 b = cachedTransform.InverseTransformPoint(Vector3.zero);
		MoveRelative(a - b);
	}

	/// <summary>
	/// A press on the content (from UIDragScrollView) starts or ends a drag.
	/// </summary>

	public void Press (bool pressed)
	{
		if (!enabled || !NGUITools.GetActive(gameObject)) return;

		if (pressed)
		{
			mCalculatedBounds = false;
			mShouldMove = shouldMove;
			if (!mShouldMove) return;
			mPressed = true;
			mDragStarted = false;
			mMomentum = Vector3.zero;
			mScroll = 0f;
			DisableSpring();
		}
		else
		{
			if (!mPressed) return;
			mPressed = false;
			if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None)
				RestrictWithinBounds(dragEffect == DragEffect.None, canMoveHorizontally, canMoveVertically);
			if (mDragStarted && onDragFinished != null) onDragFinished();
			if (!mShouldMove && onStoppedMoving != null) onStoppedMoving();
			mDragStarted = false;
		}
	}

	/// <summary>
	/// The pointer moved by delta (in pixels) while pressed: the content follows along the allowed axes.
	/// </summary>

	public void Drag (Vector2 delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject)) return;
		if (!mPressed) Press(true);
		if (!mPressed || !mShouldMove) return;

		if (!mDragStarted)
		{
			mDragStarted = true;
			if (onDragStarted != null) onDragStarted();
		}

		Vector3 offset = new Vector3(delta.x, delta.y, 0f);
		if (movement == Movement.Horizontal) offset.y = 0f;
		else if (movement == Movement.Vertical) offset.x = 0f;
		else if (movement == Movement.Custom)
		{
			offset.x *= customMovement.x;
			offset.y *= customMovement.y;
		}

		if (dragEffect != DragEffect.None)
			mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), 0.67f);
		MoveRelative(offset);

		if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None && dragEffect != DragEffect.MomentumAndSpring)
			RestrictWithinBounds(true, canMoveHorizontally, canMoveVertically);
	}

	/// <summary>
	/// A turn of the scroll wheel: the content glides by it over the next frames.
	/// </summary>

	public void Scroll (float delta)
	{
		if (!enabled || !NGUITools.GetActive(gameObject) || scrollWheelFactor == 0f) return;
		DisableSpring();
		mShouldMove |= shouldMove;
		if (Mathf.Sign(mScroll) != Mathf.Sign(delta)) mScroll = 0f;
		mScroll += delta * scrollWheelFactor;
	}

	/// <summary>
	/// After a drag the content keeps moving with its momentum, slows down and springs back inside the panel.
	/// </summary>

	void LateUpdate ()
	{
		if (!Application.isPlaying || !mShouldMove || panel == null) return;
		float delta = RealTime.deltaTime;

		if (mPressed)
		{
			mScroll = 0f;
			NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
			return;
		}

		if (mScroll != 0f)
		{
			Vector3 dir = canMoveVertically ? new Vector3(0f, -1f, 0f) : new Vector3(-1f, 0f, 0f);
			mMomentum += dir * (mScroll * 0.05f * momentumAmount);
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);
			if (Mathf.Abs(mScroll) < 0.0001f) mScroll = 0f;
		}

		if (mMomentum.magnitude > 0.0001f)
		{
			Vector3 offset = NGUIMath.SpringDampen(ref mMomentum, dampenStrength, delta);
			MoveRelative(offset);
			if (restrictWithinPanel && panel.clipping != UIDrawCall.Clipping.None)
			{
				if (centerOnChild == null || !NGUITools.GetActive(centerOnChild)) RestrictWithinBounds(false, canMoveHorizontally, canMoveVertically);
			}
			if (onMomentumMove != null) onMomentumMove();
		}
		else
		{
			mScroll = 0f;
			mMomentum = Vector3.zero;
			SpringPanel sp = GetComponent<SpringPanel>();
			if (sp != null && sp.enabled) return;
			mShouldMove = false;
			if (onStoppedMoving != null) onStoppedMoving();
		}
	}
}
