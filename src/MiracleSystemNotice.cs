/*
 * Drives a notice popup that shows text in a scrollable label and runs the caller's action when OK
 * is clicked. Child lookups and click hooks happen once in Init, which NoticeUpdate also calls, so
 * text can be set before Start runs.
 */
using System;
using UnityEngine;

public class MiracleSystemNotice : MonoBehaviour
{
	private void Init()
	{
		if (this.init)
		{
			return;
		}
		this.init = true;
		this.btn_Confirm = this.transform.FindChild("Btn_OK").gameObject;
		this.notice_Label = this.transform.FindChild("Scrollview/Label_Info").GetComponent<UILabel>();
		UIEventListener.Get(this.btn_Confirm).onClick = new UIEventListener.VoidDelegate(this.NoticeConfirm);
		UIEventListener.Get(this.transform.FindChild("BG").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickLabelGameObject);
	}

	private void NoticeConfirm(GameObject go)
	{
		// With no action assigned, clicking OK does nothing.
		if (this.action != null)
		{
			this.Init();
			this.action();
		}
	}

	public void NoticeUpdate(string notice)
	{
		this.Init();
		this.notice_Label.text = notice;
	}

	private void Start()
	{
		this.Init();
	}

	private void OnClickLabelGameObject(GameObject go)
	{
		this.notice_Label.GetUrlAtPosition(UICamera.lastHit.point);
	}

	private GameObject btn_Confirm;

	private UILabel notice_Label;

	public Action action;

	private bool init;
}
