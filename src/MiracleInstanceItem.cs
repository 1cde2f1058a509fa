/*
 * Caches one entry's icon texture, title label, message label and an optional tips sprite from
 * fixed child paths when the object wakes.
 */
using UnityEngine;

public class MiracleInstanceItem : MonoBehaviour
{
	public MiracleInstanceItem()
	{
	}

	public void Awake()
	{
		Transform transform = base.transform;
		this.spt_UIIcon = transform.FindChild("UI_CoverFrame/Sprite").gameObject.GetComponent<UITexture>();
		this.lab_title = transform.FindChild("UI_CoverTitle/Label").gameObject.GetComponent<UILabel>();
		this.lab_message = transform.FindChild("UI_CoverFrame/UI_TipsBG/Label").gameObject.GetComponent<UILabel>();
		// The tips child may be missing, so it is looked up first and sprite_Tips stays null when
		// absent; the other three paths must exist or Awake throws a NullReferenceException.
		if (transform.FindChild("UI_CoverTitle/Sprite_OpenTips"))
		{
			this.sprite_Tips = transform.FindChild("UI_CoverTitle/Sprite_OpenTips").gameObject.GetComponent<UISprite>();
		}
	}

	public void OnEnable()
	{
	}

	public void GetInfo()
	{
	}

	public void OnClick()
	{
	}

	public UITexture spt_UIIcon;

	public UILabel lab_title;

	public UILabel lab_message;

	public UISprite sprite_Tips;

	public int id;

	private bool isUnlocked;
}
