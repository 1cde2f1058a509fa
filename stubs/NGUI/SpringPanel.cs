// Stand-in of NGUI: SpringPanel, moves a panel to a position over frames like a spring, its clipping offset following.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished ();

	static public SpringPanel current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	UIPanel mPanel;
	Transform mTrans;
	UIScrollView mDrag;
	// Set by Begin: a spring that a placeholder made up for a GetComponent (NGUI's would find none) stays still.
	bool mBegun;

	void Start ()
	{
		mPanel = GetComponent<UIPanel>();
		mDrag = GetComponent<UIScrollView>();
		mTrans = transform;
	}

	void Update ()
	{
		if (!mBegun)
		{
			enabled = false;
			return;
		}
		AdvanceTowardsPosition();
	}

	protected virtual void AdvanceTowardsPosition ()
	{
		if (mTrans == null) Start();
		float delta = RealTime.deltaTime;
		bool trigger = false;
		Vector3 before = mTrans.localPosition;
		Vector3 after = NGUIMath.SpringLerp(before, target, strength, delta);

		if ((after - target).sqrMagnitude < 0.01f)
		{
			after = target;
			enabled = false;
			trigger = true;
		}
		mTrans.localPosition = after;

		Vector3 offset = after - before;
		if (mPanel != null)
		{
			Vector2 cr = mPanel.clipOffset;
			cr.x -= offset.x;
			cr.y -= offset.y;
			mPanel.clipOffset = cr;
		}
		if (mDrag != null) mDrag.UpdateScrollbars(false);

		if (trigger && onFinished != null)
		{
			current = this;
			onFinished();
			current = null;
		}
	}

	/// <summary>
	/// Starts the spring of the object toward the position.
	/// </summary>

	static public SpringPanel Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		sp.mBegun = true;
		return sp;
	}
}
