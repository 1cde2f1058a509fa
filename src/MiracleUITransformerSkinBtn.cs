/*
 * Shows one skin entry of a ring's skin menu and sends its clicks to the owning ring panel.
 * SetData runs the once-only Init lookup of child widgets, reads the skin info and the saved data
 * of the ring that skin belongs to, and sets the marks from them. A click passes the cached SkinId
 * back.
 */
using UnityEngine;

public class MiracleUITransformerSkinBtn:MonoBehaviour
{
	public GameObject Mask;
	public GameObject Point;
	//来自TransformerInfo
	public UISprite Qulity;
	//当Star大于0时，将StarLab赋给starLv
	public UISprite StarLv;
	//当IntensifyLv大于0时，将IntensifyLab加starLv赋给RingLv，并显示
	public UILabel RingLv;
	public GameObject BattleGo;
	public GameObject SelectGo;
	//来自TransformerInfo，变形齿轮的Icon
	public UISprite Icon;
	public GameObject ActiveGo;
	public int SkinId;
	private bool _init = false;
	private MiracleUITransformerRing _uiTransformerRing;
	public void Init()
	{
		if(_init)
		{
			return;
		}
		_init = true;
		var trans = transform;
		Mask = trans.Find("mask").gameObject;
		Point = trans.Find("point").gameObject;
		Qulity = trans.Find("qulity").GetComponent<UISprite>();
		StarLv = trans.Find("Spr_Stars").GetComponent<UISprite>();
		RingLv = trans.Find("Level_Lvl").GetComponent<UILabel>();
		BattleGo = trans.Find("Sprite").gameObject;
		SelectGo = trans.Find("Select").gameObject;
		Icon = trans.Find("Icon").GetComponent<UISprite>();
		ActiveGo = trans.Find("Level_Activate").gameObject;
		UIEventListener.Get(gameObject).onClick = ClickBtn_Event;
	}

	public void SetData(MiracleUITransformerRing uiTransformerRing,int skinId,int btnType)
	{
		Init();
		

		TransformerRingSkinInfo skinInfo = InfoMgr<TransformerRingSkinInfo>.Instance.GetInfo(skinId);
		TransformerRingData data = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(skinInfo.ringId);
		//变形齿轮的皮肤
		_uiTransformerRing = uiTransformerRing;
		SkinId = skinId;

		// The entry starts masked with all markers hidden, so a reused button keeps nothing from
		// its last skin.
		Mask.SetActive(true);
		
		StarLv.gameObject.SetActive(false);
		RingLv.gameObject.SetActive(false);
		ActiveGo.SetActive(false);
		BattleGo.SetActive(false);
		
		if(skinInfo != null)
		{
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(skinInfo.quality,Qulity,null);
			Icon.spriteName = skinInfo.skinIcon;
		}

		// Type 0 unmasks the entry and marks it in use when the ring's equipped skin is this skin;
		// type 1 keeps the mask and shows the activate marker.
		if(btnType == 0)
		{
			Mask.SetActive(false);
			BattleGo.SetActive(data.EquipSkinId == skinId);
		}
		else if(btnType == 1)
		{
			ActiveGo.SetActive(true);
		}
		
		Point.SetActive(Singleton<MiracleTransformerMessage>.Instance.CanUpSkin(skinInfo,data));
	}

	public void ClickBtn_Event(GameObject go)
	{
		//当是换界面时 就不进行响应弹窗
		if(go != null)
		{
			// Unlike the ring button, a second click on the same skin is still passed on; only the
			// throttle blocks it, and a null go skips even that check.
			if(!_uiTransformerRing.UITransformer.AllowClickBtnInTime())
				return;
		}
		_uiTransformerRing.ClickRingSkinUI(SkinId);
	}
}
