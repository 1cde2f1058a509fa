/*
 * Holds a pointer transform with its game and UI positions, and shows or hides the pointer's
 * object only when its active state differs.
 */
using UnityEngine;
public class PointsInfo  {
	public Transform PointerTransForm;
	public Vector3 GamePos;
	public Vector3 UIPos;
	public void HidenThis()
	{
		if (null != PointerTransForm
			&& PointerTransForm.gameObject.activeSelf) {
			PointerTransForm.gameObject.SetActive (false);
		}
	}
	public void ShowThis()
	{
		if (null != PointerTransForm
			&& !PointerTransForm.gameObject.activeInHierarchy) {
			PointerTransForm.gameObject.SetActive (true);
		}
	}
}
