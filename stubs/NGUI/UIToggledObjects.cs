// Stand-in of NGUI: UIToggledObjects, shows some objects and hides others as the toggle on the same object is checked.
using System.Collections.Generic;
using UnityEngine;

public class UIToggledObjects : MonoBehaviour
{
	public List<GameObject> activate = new List<GameObject>();
	public List<GameObject> deactivate = new List<GameObject>();

	void Awake ()
	{
		UIToggle toggle = GetComponent<UIToggle>();
		if (toggle != null) EventDelegate.Add(toggle.onChange, Toggle);
	}

	public void Toggle ()
	{
		if (UIToggle.current == null || !enabled) return;
		bool val = UIToggle.current.value;
		if (activate != null)
			for (int i = 0; i < activate.Count; ++i) Set(activate[i], val);
		if (deactivate != null)
			for (int i = 0; i < deactivate.Count; ++i) Set(deactivate[i], !val);
	}

	void Set (GameObject go, bool state)
	{
		if (go != null) NGUITools.SetActive(go, state);
	}
}
