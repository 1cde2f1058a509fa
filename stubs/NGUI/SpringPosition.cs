// Stand-in of NGUI: SpringPosition, moves an object to a position over frames like a spring.
using UnityEngine;

/// <summary>
/// Each frame moves the object a spring step toward target; within 0.1 units it snaps there,
/// disables itself and calls onFinished, which Begin clears.
/// </summary>
public class SpringPosition : MonoBehaviour
{
	public delegate void OnFinished ();

	static public SpringPosition current;

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool worldSpace = false;
	public bool ignoreTimeScale = false;
	public bool updateScrollView = false;
	public OnFinished onFinished;

	Transform mTrans;
	UIScrollView mSv;

	void Start ()
	{
		mTrans = transform;
		if (updateScrollView) mSv = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void Update ()
	{
		if (mTrans == null) Start();
		float delta = ignoreTimeScale ? RealTime.deltaTime : Time.deltaTime;
		Vector3 from = worldSpace ? mTrans.position : mTrans.localPosition;
		Vector3 to = NGUIMath.SpringLerp(from, target, strength, delta);
		bool done = (to - target).sqrMagnitude < 0.01f;
		if (done) to = target;

		if (worldSpace) mTrans.position = to;
		else mTrans.localPosition = to;

		if (mSv != null) mSv.UpdateScrollbars(true);

		if (done)
		{
			enabled = false;
			if (onFinished != null)
			{
				current = this;
				onFinished();
				current = null;
			}
		}
	}

	/// <summary>
	/// Starts the spring of the object toward the (local) position.
	/// </summary>

	static public SpringPosition Begin (GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null) sp = go.AddComponent<SpringPosition>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		if (!sp.enabled) sp.enabled = true;
		return sp;
	}
}
