// Stand-in of NGUI: NGUITools, helpers over the object hierarchy (children, activation, layers, colliders, sound).
using UnityEngine;

static public class NGUITools
{
	static float mGlobalVolume = 1f;
	static bool mLoaded = false;

	/// <summary>
	/// Volume of the sounds played through PlaySound, kept in the player's settings.
	/// </summary>

	static public float soundVolume
	{
		get
		{
			if (!mLoaded)
			{
				mLoaded = true;
				mGlobalVolume = PlayerPrefs.GetFloat("Sound", 1f);
			}
			return mGlobalVolume;
		}
		set
		{
			if (mGlobalVolume != value)
			{
				mLoaded = true;
				mGlobalVolume = value;
				PlayerPrefs.SetFloat("Sound", value);
			}
		}
	}

	/// <summary>
	/// Plays the clip once through an audio source next to the listener.
	/// </summary>

	static public AudioSource PlaySound (AudioClip clip) { return PlaySound(clip, 1f, 1f); }

	static public AudioSource PlaySound (AudioClip clip, float volume, float pitch)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;

		AudioListener listener = Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
		if (listener == null)
		{
			Camera cam = Camera.main;
			if (cam == null) return null;
			listener = cam.gameObject.AddComponent<AudioListener>();
		}
		if (!listener.enabled || !GetActive(listener.gameObject)) return null;

		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null) source = listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}

	/// <summary>
	/// The camera that draws the given layer.
	/// </summary>

	static public Camera FindCameraForLayer (int layer)
	{
		int layerMask = 1 << layer;
		UICamera uicam = UICamera.FindCameraForLayer(layer);
		if (uicam != null) return uicam.cachedCamera;

		Camera cam = Camera.main;
		if (cam != null && (cam.cullingMask & layerMask) != 0) return cam;

		Object[] cameras = Object.FindObjectsOfType(typeof(Camera));
		for (int i = 0; i < cameras.Length; ++i)
		{
			cam = cameras[i] as Camera;
			if (cam != null && cam.enabled && (cam.cullingMask & layerMask) != 0) return cam;
		}
		return null;
	}

	/// <summary>
	/// Adds a trigger box collider that covers the widget (or the widgets under the object).
	/// </summary>

	static public BoxCollider AddWidgetCollider (GameObject go) { return AddWidgetCollider(go, false); }

	static public BoxCollider AddWidgetCollider (GameObject go, bool considerInactive)
	{
		if (go == null) return null;
		Collider col = go.GetComponent<Collider>();
		BoxCollider box = col as BoxCollider;
		if (box == null)
		{
			if (col != null) Object.DestroyImmediate(col);
			box = go.AddComponent<BoxCollider>();
			box.isTrigger = true;
			UIWidget widget = go.GetComponent<UIWidget>();
			if (widget != null) widget.autoResizeBoxCollider = true;
		}
		UpdateWidgetCollider(box, considerInactive);
		return box;
	}

	static public void UpdateWidgetCollider (GameObject go) { UpdateWidgetCollider(go, false); }

	static public void UpdateWidgetCollider (GameObject go, bool considerInactive)
	{
		if (go == null) return;
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null) UpdateWidgetCollider(box, considerInactive);
	}

	static public void UpdateWidgetCollider (BoxCollider box, bool considerInactive)
	{
		if (box == null) return;
		GameObject go = box.gameObject;
		UIWidget w = go.GetComponent<UIWidget>();
		if (w != null)
		{
			Vector3[] corners = w.localCorners;
			box.center = (corners[0] + corners[2]) * 0.5f;
			box.size = new Vector3(corners[2].x - corners[0].x, corners[2].y - corners[0].y, 0f);
		}
		else
		{
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, considerInactive);
			box.center = b.center;
			box.size = new Vector3(b.size.x, b.size.y, 0f);
		}
	}

	/// <summary>
	/// The object's path in the hierarchy.
	/// </summary>

	static public string GetHierarchy (GameObject obj)
	{
		if (obj == null) return "";
		string path = obj.name;
		while (obj.transform.parent != null)
		{
			obj = obj.transform.parent.gameObject;
			path = obj.name + "\\" + path;
		}
		return path;
	}

	/// <summary>
	/// One more than the highest widget depth under the object.
	/// </summary>

	static public int CalculateNextDepth (GameObject go)
	{
		int depth = -1;
		UIWidget[] widgets = go.GetComponentsInChildren<UIWidget>();
		for (int i = 0; i < widgets.Length; ++i)
			depth = Mathf.Max(depth, widgets[i].depth);
		return depth + 1;
	}

	/// <summary>
	/// A new empty child of the parent, on the parent's layer.
	/// </summary>

	static public GameObject AddChild (GameObject parent)
	{
		GameObject go = new GameObject();
		if (parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	/// <summary>
	/// A copy of the prefab, made a child of the parent at its origin and on its layer.
	/// </summary>

	static public GameObject AddChild (GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go != null && parent != null)
		{
			Transform t = go.transform;
			t.parent = parent.transform;
			t.localPosition = Vector3.zero;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}

	static public T AddMissingComponent<T> (this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		if (comp == null) comp = go.AddComponent<T>();
		return comp;
	}

	static public void SetLayer (GameObject go, int layer)
	{
		go.layer = layer;
		Transform t = go.transform;
		for (int i = 0, imax = t.childCount; i < imax; ++i)
			SetLayer(t.GetChild(i).gameObject, layer);
	}

	/// <summary>
	/// Puts every object under t (not t itself) on the layer.
	/// </summary>

	static public void SetChildLayer (Transform t, int layer)
	{
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			SetChildLayer(child, layer);
		}
	}

	static public T FindInParents<T> (GameObject go) where T : Component
	{
		if (go == null) return null;
		return FindInParents<T>(go.transform);
	}

	/// <summary>
	/// The component on the object or its nearest parent that holds one; where none holds one, the object's own as
	/// GetComponent gives it (a placeholder makes one up).
	/// </summary>

	static public T FindInParents<T> (Transform trans) where T : Component
	{
		for (Transform t = trans; t != null; t = t.parent)
		{
			T[] held = t.GetComponents<T>();
			if (held.Length > 0) return held[0];
		}
		while (trans != null)
		{
			T comp = trans.GetComponent<T>();
			if (comp != null) return comp;
			trans = trans.parent;
		}
		return null;
	}

	/// <summary>
	/// Destroys the object; for a game object or a transform, the whole object, taken out of its parent first.
	/// </summary>

	static public void Destroy (Object obj)
	{
		if (obj == null) return;
		GameObject go = null;
		if (obj is Transform) go = (obj as Transform).gameObject;
		else if (obj is GameObject) go = obj as GameObject;

		if (go != null)
		{
			if (Application.isPlaying)
			{
				go.transform.parent = null;
				Object.Destroy(go);
			}
			else Object.DestroyImmediate(go);
		}
		else if (Application.isPlaying) Object.Destroy(obj);
		else Object.DestroyImmediate(obj);
	}

	static public void DestroyImmediate (Object obj)
	{
		if (obj != null) Object.DestroyImmediate(obj);
	}

	/// <summary>
	/// Destroys every child of t.
	/// </summary>

	static public void DestroyChildren (this Transform t)
	{
		bool isPlaying = Application.isPlaying;
		while (t.childCount != 0)
		{
			Transform child = t.GetChild(0);
			if (isPlaying)
			{
				child.parent = null;
				Object.Destroy(child.gameObject);
			}
			else Object.DestroyImmediate(child.gameObject);
		}
	}

	/// <summary>
	/// Activates the object; when none of its children is active, its children are activated too, down the tree.
	/// </summary>

	static void Activate (Transform t, bool compatibilityMode)
	{
		t.gameObject.SetActive(true);
		if (!compatibilityMode) return;

		for (int i = 0, imax = t.childCount; i < imax; ++i)
			if (t.GetChild(i).gameObject.activeSelf) return;

		for (int i = 0, imax = t.childCount; i < imax; ++i)
			Activate(t.GetChild(i), true);
	}

	static public void SetActive (GameObject go, bool state) { SetActive(go, state, true); }

	static public void SetActive (GameObject go, bool state, bool compatibilityMode)
	{
		if (go == null) return;
		if (state) Activate(go.transform, compatibilityMode);
		else go.SetActive(false);
	}

	static public bool GetActive (Behaviour mb)
	{
		return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
	}

	static public bool GetActive (GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}
}
