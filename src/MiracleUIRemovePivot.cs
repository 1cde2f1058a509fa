/*
 * Twenty seconds after Start, destroys the anchored UIWidget components on this object's direct
 * children.
 */
using UnityEngine;

public class MiracleUIRemovePivot : MonoBehaviour {

	private bool init;

	private void Init()
	{
		if (this.init)
		{
			return;
		}
		this.init = true;
		///判断UIWidget是否Anchor
		for (int i = 0, imax = this.transform.childCount; i < imax; ++i)
		{
			Transform t = this.transform.GetChild(i);
			UIWidget w = t.GetComponent<UIWidget>();
			if (null != w)
			{
				if (w.isAnchored)
				{
					Object.Destroy(w);
				}
			}
		}
	}

	// Use this for initialization
	void Start () {
		// Invoke finds Init by its name, so renaming Init breaks this call.
		this.Invoke("Init", 20.0f);
	}
}
