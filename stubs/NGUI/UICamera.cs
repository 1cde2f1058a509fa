// Stand-in of NGUI: UICamera, the camera that delivers input events to the objects under the pointer.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Events reach the objects the NGUI way: Notify sends the named message ("OnClick", "OnPress",
/// "OnDrag", "OnSelect", "OnInput", ...) to the object, and its scripts react. While an event is
/// being delivered, current, currentTouch and lastHit describe it.
/// </summary>

public class UICamera : MonoBehaviour
{
	/// <summary>
	/// The pointer that caused the event.
	/// </summary>

	public class MouseOrTouch
	{
		public Vector2 pos;
		public Vector2 delta;
		public Vector2 totalDelta;
		public GameObject current;
		public GameObject pressed;
		public GameObject dragged;
		public Camera pressedCam;
	}

	static public List<UICamera> list = new List<UICamera>();

	static public UICamera current = null;
	static public Camera currentCamera = null;
	static public MouseOrTouch currentTouch = null;
	static public int currentTouchID = -100;
	static public RaycastHit lastHit;
	static public Vector3 lastWorldPosition = Vector3.zero;

	/// <summary>
	/// Layers whose colliders take events.
	/// </summary>

	public int eventReceiverMask = -1;

	static int mNotifying = 0;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	/// <summary>
	/// The first enabled UICamera: the one that handles the mouse.
	/// </summary>

	static public UICamera eventHandler
	{
		get
		{
			for (int i = 0; i < list.Count; ++i)
			{
				UICamera cam = list[i];
				if (cam != null && cam.enabled && NGUITools.GetActive(cam.gameObject)) return cam;
			}
			return null;
		}
	}

	static public Camera mainCamera
	{
		get
		{
			UICamera mouse = eventHandler;
			return (mouse != null) ? mouse.cachedCamera : null;
		}
	}

	/// <summary>
	/// Whether the pointer is over an NGUI object: the one of the event being delivered, else a collider under the mouse.
	/// </summary>

	static public bool isOverUI
	{
		get
		{
			if (currentTouch != null) return currentTouch.current != null;
			return Raycast(Input.mousePosition);
		}
	}

	protected virtual void Awake ()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	protected virtual void OnDestroy ()
	{
		list.Remove(this);
	}

	/// <summary>
	/// Casts a ray from each UI camera through the screen point; lastHit holds what it hit.
	/// </summary>

	static public bool Raycast (Vector3 inPos)
	{
		for (int i = 0; i < list.Count; ++i)
		{
			UICamera cam = list[i];
			if (cam == null || !cam.enabled || !NGUITools.GetActive(cam.gameObject)) continue;
			Camera c = cam.cachedCamera;
			if (c == null || !c.enabled) continue;

			Ray ray = c.ScreenPointToRay(inPos);
			int mask = c.cullingMask & cam.eventReceiverMask;
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity, mask))
			{
				lastHit = hit;
				lastWorldPosition = hit.point;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The UI camera that draws the given layer.
	/// </summary>

	static public UICamera FindCameraForLayer (int layer)
	{
		int layerMask = 1 << layer;
		for (int i = 0; i < list.Count; ++i)
		{
			UICamera cam = list[i];
			if (cam == null) continue;
			Camera c = cam.cachedCamera;
			if (c != null && (c.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	/// <summary>
	/// Sends the event to the object. An event from outside (the host) opens a touch on the object:
	/// current, currentTouch and lastHit hold it until the message has been handled.
	/// </summary>

	static public void Notify (GameObject go, string funcName, object obj)
	{
		if (mNotifying > 10 || go == null || !NGUITools.GetActive(go)) return;
		++mNotifying;

		bool outer = (currentTouch == null);
		if (outer)
		{
			current = eventHandler;
			currentCamera = (current != null) ? current.cachedCamera : null;
			currentTouchID = -1;
			currentTouch = new MouseOrTouch();
			currentTouch.current = go;
			currentTouch.pressed = go;
			currentTouch.pressedCam = currentCamera;
			if (currentCamera != null) currentTouch.pos = currentCamera.WorldToScreenPoint(go.transform.position);
			lastHit = new RaycastHit();
			lastHit.point = go.transform.position;
			lastHit.collider = go.GetComponent<Collider>();
			lastWorldPosition = go.transform.position;
		}
		if (obj is Vector2)
		{
			currentTouch.delta = (Vector2)obj;
			currentTouch.totalDelta += currentTouch.delta;
			currentTouch.dragged = go;
		}

		try
		{
			go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		}
		finally
		{
			if (outer)
			{
				currentTouch = null;
				currentTouchID = -100;
				current = null;
				currentCamera = null;
			}
			--mNotifying;
		}
	}
}
