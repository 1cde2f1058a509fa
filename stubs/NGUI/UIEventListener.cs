// Stand-in of NGUI: UIEventListener, turns the events NGUI sends to an object into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate (GameObject go);
	public delegate void BoolDelegate (GameObject go, bool state);
	public delegate void VectorDelegate (GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VoidDelegate onDragStart;
	public VectorDelegate onDrag;

	/// <summary>
	/// A disabled collider takes the object out of NGUI's events.
	/// </summary>

	bool isColliderEnabled
	{
		get
		{
			Collider c = GetComponent<Collider>();
			return c == null || c.enabled;
		}
	}

	void OnClick () { if (isColliderEnabled && onClick != null) onClick(gameObject); }
	void OnPress (bool isPressed) { if (isColliderEnabled && onPress != null) onPress(gameObject, isPressed); }
	void OnDragStart () { if (onDragStart != null) onDragStart(gameObject); }
	void OnDrag (Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }

	/// <summary>
	/// The listener of the object, added on first use.
	/// </summary>

	static public UIEventListener Get (GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
