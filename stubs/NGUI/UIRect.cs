// Stand-in of NGUI: UIRect, the base of widgets and panels: cached transform, alpha and anchors.
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>
	/// One side of the rectangle tied to a target: the point `relative` of the way across the target, plus `absolute` pixels.
	/// </summary>

	[Serializable]
	public class AnchorPoint
	{
		public Transform target;
		public float relative = 0f;
		public int absolute = 0;

		public AnchorPoint () { }
		public AnchorPoint (float relative) { this.relative = relative; }
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	protected GameObject mGo;
	protected Transform mTrans;

	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	/// <summary>
	/// The closest rectangle above this one.
	/// </summary>

	public UIRect parent
	{
		get
		{
			Transform p = cachedTransform.parent;
			return (p != null) ? NGUITools.FindInParents<UIRect>(p) : null;
		}
	}

	public abstract float alpha { get; set; }

	/// <summary>
	/// The alpha with that of the rectangles above it.
	/// </summary>

	public virtual float finalAlpha
	{
		get
		{
			UIRect pt = parent;
			return (pt != null) ? pt.finalAlpha * alpha : alpha;
		}
	}

	/// <summary>
	/// Corners in world space: bottom-left, top-left, top-right, bottom-right.
	/// </summary>

	public abstract Vector3[] worldCorners { get; }

	public bool isAnchored
	{
		get
		{
			return leftAnchor.target != null || rightAnchor.target != null || topAnchor.target != null || bottomAnchor.target != null;
		}
	}

	/// <summary>
	/// Applies the anchors now.
	/// </summary>

	public void ResetAndUpdateAnchors ()
	{
		if (isAnchored) OnAnchor();
	}

	protected virtual void Start ()
	{
		OnStart();
		if (isAnchored) OnAnchor();
	}

	/// <summary>
	/// Anchors follow their targets every frame.
	/// </summary>

	public void Update ()
	{
		if (isAnchored) OnAnchor();
		OnUpdate();
	}

	protected virtual void OnStart () { }
	protected virtual void OnUpdate () { }
	protected abstract void OnAnchor ();

	/// <summary>
	/// The sides of the anchor's target, in the local space of this rectangle's parent: left, top, right, bottom.
	/// </summary>

	protected Vector3[] GetTargetSides (AnchorPoint ac)
	{
		Transform relativeTo = cachedTransform.parent;
		UIRect rect = ac.target.GetComponent<UIRect>();
		Vector3[] corners;
		if (rect != null)
		{
			corners = rect.worldCorners;
		}
		else
		{
			Vector3 p = ac.target.position;
			corners = new Vector3[] { p, p, p, p };
		}
		Vector3[] sides = new Vector3[4];
		for (int i = 0; i < 4; ++i)
			sides[i] = (relativeTo != null) ? relativeTo.InverseTransformPoint(corners[i]) : corners[i];
		// left, top, right, bottom as x or y values of the corners
		return new Vector3[]
		{
			new Vector3(sides[0].x, (sides[0].y + sides[1].y) * 0.5f),
			new Vector3((sides[1].x + sides[2].x) * 0.5f, sides[1].y),
			new Vector3(sides[2].x, (sides[2].y + sides[3].y) * 0.5f),
			new Vector3((sides[0].x + sides[3].x) * 0.5f, sides[0].y),
		};
	}

	/// <summary>
	/// Where the side of the anchor lands, horizontally or vertically.
	/// </summary>

	protected float GetAnchorValue (AnchorPoint ac, bool horizontal)
	{
		Vector3[] sides = GetTargetSides(ac);
		if (horizontal) return Mathf.Lerp(sides[0].x, sides[2].x, ac.relative) + ac.absolute;
		return Mathf.Lerp(sides[3].y, sides[1].y, ac.relative) + ac.absolute;
	}
}
