/*
 * Shows one entry of the ring menu and passes its clicks to the owning ring panel. SetData first
 * runs Init, which finds the child widgets by name and hooks up the click handler. It then fills
 * the entry from the saved ring data and the static ring info, and caches the ring and skin ids
 * that a click sends back.
 */
using UnityEngine;

public class MiracleUITransformerRingBtn:MonoBehaviour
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

	public int RingId;//变形齿轮Id
	public int EquipSkinId;//激活的皮肤Id
	//齿轮菜单上按钮的类型：1==可激活的变形齿轮;2==可激活的变形齿轮皮肤;0==已激活的变形齿轮
	public int BtnType;

	public bool CanUpIntensifyFlag;
	public bool CanUpStarFlag;
	public bool CanUpSkinFlag;

	/// <summary>
	/// Makes Init's child lookups and click hookup run only once, even though every SetData call
	/// runs Init.
	/// </summary>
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

	public void SetData(MiracleUITransformerRing uiTransformerRing,int id,int btnType)
	{
		Init();
		TransformerRingData data = Singleton<MiracleTransformerMessage>.Instance.GetTransformerRingData(id);

		TransformerInfo info = InfoMgr<TransformerInfo>.Instance.GetInfo(id);

		_uiTransformerRing = uiTransformerRing;

		RingId = id;

		// Saved data wins over the info's default skin; if both are missing, EquipSkinId keeps the
		// value from the previous SetData.
		if(data!= null)
		{
			EquipSkinId = data.EquipSkinId;
		}
		else if(info != null)
		{
			EquipSkinId = info.defaultSkinId;
		}

		BtnType = btnType;
		// Each optional marker is reset first, so a reused button keeps nothing from its last
		// ring.
		Mask.SetActive(true);
		StarLv.gameObject.SetActive(false);
		RingLv.gameObject.SetActive(false);
		ActiveGo.SetActive(false);
		BattleGo.SetActive(false);
		
		if(info != null)
		{
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.quality,Qulity,null);
			Icon.spriteName = info.icon;
		}

		// Type 0 is unmasked and shows stars, level and the in-use mark; type 1 stays masked and
		// shows the activate marker; any other type stays masked with no marker.
		if(btnType == 0)
		{
			Mask.SetActive(false);
			
			if(data != null)
			{
				if (data.StarLv > 0)//星级大于0时，将StarLab赋给starLv
				{
					StarLv.gameObject.SetActive(true);
					// Star levels below 10 get a leading zero, so 3 gives Mounts_Star03 and 12
					// gives Mounts_Star12.
					StarLv.spriteName = data.StarLv < 10 ?"Mounts_Star0" + data.StarLv.ToString() :
						"Mounts_Star" + data.StarLv.ToString();
				}

				if (data.IntensifyLv > 0)//当IntensifyLv大于0时，将IntensifyLab加starLv赋给RingLv，并显示
				{
					RingLv.gameObject.SetActive(true);
					RingLv.text = "+" + data.IntensifyLv.ToString();
				}

				if (Singleton<MiracleTransformerMessage>.Instance.UseRingId == RingId)
					BattleGo.SetActive(true);//正在使用的变形齿轮
			}
		}
	    else if(btnType == 1)
	    {
			ActiveGo.SetActive(true);
	    }

		CanUpIntensifyFlag = Singleton<MiracleTransformerMessage>.Instance.CanActiveOrUpIntensify(RingId);
		CanUpStarFlag = Singleton<MiracleTransformerMessage>.Instance.CanUpRingStar(RingId);
		CanUpSkinFlag = Singleton<MiracleTransformerMessage>.Instance.CanUpAnySkins(RingId);

		bool upFlag = (CanUpIntensifyFlag || CanUpStarFlag || CanUpSkinFlag);
		Point.SetActive(upFlag);
	}

	public void ClickBtn_Event(GameObject go)
	{
		//当是换界面时 就不进行响应弹窗
		if(go != null)
		{
			if(_uiTransformerRing.SelectRingId == RingId||!_uiTransformerRing.UITransformer.AllowClickBtnInTime())
			{
				return;
			}
		}
		_uiTransformerRing.ClickRingMenuBtn(this,RingId,EquipSkinId);
	}
}
