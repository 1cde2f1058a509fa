// Stand-in of NGUI: UICenterOnChild, springs its scroll view so that the child closest to the panel's center sits in the center.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Uses the UIScrollView found in a parent and springs its panel so that the active child nearest
/// the panel's center, shifted against the drag's momentum, ends up centered. This happens on
/// start, on enable and after each finished drag. Unlike NGUI's class, this stub has no
/// nextPageThreshold, so a long drag never jumps to the next child.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback (GameObject centeredObject);

	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;
	public OnCenterCallback onCenter;

	UIScrollView mScrollView;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	void Start () { Recenter(); }

	void OnEnable ()
	{
		if (mScrollView != null)
		{
			mScrollView.centerOnChild = this;
			Recenter();
		}
	}

	void OnDisable ()
	{
		if (mScrollView != null && mScrollView.centerOnChild == this) mScrollView.centerOnChild = null;
	}

	void OnDragFinished ()
	{
		if (enabled) Recenter();
	}

	/// <summary>
	/// Centers on the child closest to the panel's center (where the drag's momentum would take it).
	/// </summary>

	public void Recenter ()
	{
		if (mScrollView == null)
		{
			mScrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
			if (mScrollView == null)
			{
				enabled = false;
				return;
			}
			mScrollView.centerOnChild = this;
			mScrollView.onDragFinished += OnDragFinished;
		}
		if (mScrollView.panel == null) return;

		Transform trans = transform;
		if (trans.childCount == 0) return;

		Vector3[] corners = mScrollView.panel.worldCorners;
		Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;

		Vector3 momentum = mScrollView.currentMomentum * mScrollView.momentumAmount;
		Vector3 moveDelta = NGUIMath.SpringDampen(ref momentum, 9f, 2f);
		Vector3 pickingPoint = panelCenter - moveDelta * 0.01f;

		float min = float.MaxValue;
		Transform closest = null;

		UIGrid grid = GetComponent<UIGrid>();
		List<Transform> list = new List<Transform>();
		if (grid != null) list = grid.GetChildList();
		else for (int i = 0; i < trans.childCount; ++i) list.Add(trans.GetChild(i));

		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			if (!t.gameObject.activeInHierarchy) continue;
			float sqrDist = (t.position - pickingPoint).sqrMagnitude;
			if (sqrDist < min)
			{
				min = sqrDist;
				closest = t;
			}
		}
		CenterOn(closest, panelCenter);
	}

	void CenterOn (Transform target, Vector3 panelCenter)
	{
		if (target != null && mScrollView != null && mScrollView.panel != null)
		{
			Transform panelTrans = mScrollView.panel.cachedTransform;
			mCenteredObject = target.gameObject;

			Vector3 cp = panelTrans.InverseTransformPoint(target.position);
			Vector3 cc = panelTrans.InverseTransformPoint(panelCenter);
			Vector3 localOffset = cp - cc;

			if (!mScrollView.canMoveHorizontally) localOffset.x = 0f;
			if (!mScrollView.canMoveVertically) localOffset.y = 0f;
			localOffset.z = 0f;

			SpringPanel.Begin(mScrollView.panel.cachedGameObject, panelTrans.localPosition - localOffset, springStrength).onFinished = onFinished;
		}
		else mCenteredObject = null;

		if (onCenter != null) onCenter(mCenteredObject);
	}

	/// <summary>
	/// Centers on the given child.
	/// </summary>

	public void CenterOn (Transform target)
	{
		if (mScrollView == null) Recenter();
		if (mScrollView != null && mScrollView.panel != null)
		{
			Vector3[] corners = mScrollView.panel.worldCorners;
			Vector3 panelCenter = (corners[2] + corners[0]) * 0.5f;
			CenterOn(target, panelCenter);
		}
	}
}
