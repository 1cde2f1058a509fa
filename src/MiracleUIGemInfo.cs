/*
 * Drives the gem detail popup. InitData takes a bag item, looks up its static ItemInfo, fills in
 * the icon, quality frame, title background, name, level and description, then moves the panel to
 * a fixed spot and shows it. The buttons hand off to other panels: UseGem opens player info,
 * CompGem opens the compound panel, BackGem opens a sell box for the same item, and BreakGem leads
 * to a break request sent to the server. m_itemInfo and m_info are set by InitData and read by
 * BackGem, BreakGem and ConfrimBreak, so InitData must run before those buttons act on a gem.
 */
using System;
using Proto;
using UnityEngine;

public class MiracleUIGemInfo : MonoBehaviour
{
	//Component
	private UISprite m_SprIcon;
	private UISprite m_SprQulity;
	private UILabel m_LabName;
	private UILabel m_LabLev;
	private UILabel m_LabDesc;
	private UITexture m_titleBg;

	private GameObject m_useBtn;
	private GameObject m_moreBtn;
	private GameObject m_backBtn;
	private GameObject m_compBtn;
	private GameObject m_breakBtn;

	private UIGrid m_grid;

	/// <summary>
	/// Guards Init so the child lookups and click bindings happen only once, whichever of Awake or
	/// InitData calls it first.
	/// </summary>
	private bool init = false;

	private ItemInfo m_info;
	private MiracleItemInfo m_itemInfo;

	private Transform m_arror;

	public void Awake()
	{
		Init ();
	}

	/// <summary>
	/// Finds child widgets by fixed paths under this transform. If a path is missing, FindChild
	/// returns null and the GetComponent or gameObject read on that result throws.
	/// </summary>
	public void Init()
	{
		if (init)
			return;
		init = true;

		//Right
		Transform trans = transform;
		m_SprIcon = trans.FindChild ("UI_Frame/UI_Icon").GetComponent<UISprite>();
		m_SprQulity = trans.FindChild ("UI_Frame/UI_Quality").GetComponent<UISprite>();
		m_LabName = trans.FindChild ("Lab_Name").GetComponent<UILabel>();
		m_LabLev = trans.FindChild("Lab_Lev/Label").GetComponent<UILabel>();
		m_LabDesc = trans.FindChild ("scroll/Lab_Info").GetComponent<UILabel>();
		m_titleBg = trans.FindChild ("UI_BG/TitleBG").GetComponent<UITexture>();

		m_useBtn = trans.FindChild ("UseBtn").gameObject;
		m_moreBtn = trans.FindChild ("MoreBtn").gameObject;
		m_backBtn = trans.FindChild ("BtnGrid/01BackBtn").gameObject;
		m_compBtn = trans.FindChild ("BtnGrid/02ComBtn").gameObject;
		m_breakBtn = trans.FindChild ("BtnGrid/03BreakBtn").gameObject;

		m_grid = trans.FindChild ("BtnGrid").GetComponent<UIGrid> ();

		m_arror = trans.FindChild ("Arror");

		//Callback
		UIEventListener.Get (m_useBtn).onClick = UseGem;
		UIEventListener.Get (m_moreBtn).onClick = MoreGem;
		UIEventListener.Get (m_backBtn).onClick = BackGem;
		UIEventListener.Get (m_compBtn).onClick = CompGem;
		UIEventListener.Get (m_breakBtn).onClick = BreakGem;
	}

	//Use Gem
	public void UseGem(GameObject go)
	{
		//is function activity
		if (MiracleFunctionPushManager.Instance.IsFuncPush (MiracleEnumType.FunctionPushType.Inlay)) {
			//close other ui
			MiracleUIManager.Instance.CloseItemBox ();
			MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UIWareHouse);
			//open gem equip ui
			MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo> (MiracleEnumType.UIType.UIPlayerInfo, new Vector3 (0f, 0f, 160f), delegate(MiracleUIPlayerInfo playerInfo) {
				// Points the player info view at the online hero's own occupation before
				// LinkedContents(2, 2) picks the content to show.
				Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
				playerInfo.LinkedContents (2, 2);
			});
		} else {
			//not open
			MiracleUIManager.Instance.OpenErrorTips (MiracleFunctionPushManager.Instance.GetCondition (MiracleEnumType.FunctionPushType.Inlay), true);
		}
	}

	/// <summary>
	/// True when the hero's equipment for the given occupation has an entry for that body slot,
	/// keyed by the slot enum cast to uint.
	/// </summary>
	public bool HasEquipOnBodyPosition(int occp,BodyPosition pos)
	{
		return Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc (occp).ContainsKey (((uint)pos));
	}

	/// <summary>
	/// Checks the slots in a fixed order: head, neck, armor, hand, left and right weapon, left and
	/// right ring, leg, then boot. It returns the first slot whose flag in posInfo equals 1 and
	/// that holds equipment for the hero's occupation, or -1 if none does. Example: a gem with the
	/// neck and leg flags set, on a hero wearing only leg gear, skips neck and returns
	/// GemEquipPos.Leg.
	/// </summary>
	public int GetGemEquipPos(GemEquipPosInfo posInfo)
	{
		if (posInfo.head == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Head)) {
			return (int)GemEquipPos.Head;
		} else if (posInfo.neck == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Neck)) {
			return (int)GemEquipPos.Neck;
		} else if (posInfo.armor == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Armor)) {
			return (int)GemEquipPos.Armor;
		} else if (posInfo.hand == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Hand)) {
			return (int)GemEquipPos.Hand;
		} else if (posInfo.leftHand == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_WeaponLeft)) {
			return (int)GemEquipPos.LeftHand;
		} else if (posInfo.rightHand == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_WeaponRight)) {
			return (int)GemEquipPos.RightHand;
		} else if (posInfo.leftRing == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_RingLeft)) {
			return (int)GemEquipPos.LeftRing;
		} else if (posInfo.rightRing == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_RingRight)) {
			return (int)GemEquipPos.RightRing;
		} else if (posInfo.leg == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Leg)) {
			return (int)GemEquipPos.Leg;
		} else if (posInfo.shoot == 1 && HasEquipOnBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,BodyPosition.BodyPosition_Boot)) {
			return (int)GemEquipPos.Shoot;
		} else {
			return -1;
		}
	}

	//More Function
	public void MoreGem(GameObject go)
	{
		// Toggles the extra button grid using its state before the toggle. The arrow is flipped
		// vertically (y scale -1) when the grid opens and restored when it closes.
		if (null != m_grid) {
			bool isShow = m_grid.gameObject.activeSelf;
			if (isShow) {
				m_arror.localScale = new Vector3 (1f, 1f, 1f);
			} else {
				m_arror.localScale = new Vector3 (1f, -1f, 1f);
			}
			m_grid.gameObject.SetActive (!isShow);
		}
	}

	public void BackGem(GameObject go)
	{
		// Reopens the stored bag item in the shop item box in sell mode. Does nothing until
		// InitData has stored an item.
		if (m_itemInfo != null) {
			MiracleUIManager.Instance.CloseItemBox ();
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIShopItemBox,Vector3.zero,delegate(MiracleUIItemBoxInfo box) {
				box.shopItemBox.OpenItemData (ClickEvtType.EvtType_Sell, m_itemInfo, false);
				box.shopItemBox.ISCOCItem = false;
			});
		}
	}

	public void CompGem(GameObject go)
	{
		// Closes this box and the warehouse panel first, then lets the compound panel load its own
		// data through InitData.
		MiracleUIManager.Instance.CloseItemBox ();
		//close other ui
		MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UIWareHouse);
		//open gem merge ui
		MiracleUIManager.Instance.ShowPanel<MiracleUIGemCompound> (MiracleEnumType.UIType.UIGemCompound, Vector3.zero, delegate(MiracleUIGemCompound m_gemBox) {
			m_gemBox.InitData();
		});
	}

	public void BreakGem(GameObject go)
	{
		// The gem level is the last two digits of itemId, the same way MiracleUIGemItem shows it.
		// A level 1 gem (for example itemId 30201) cannot be broken and only raises an error tip.
		if (m_info != null) {
			if (m_info.itemId % 100 == 1) {
				//level is inferior
				MiracleUIManager.Instance.OpenErrorTips (Singleton<MiracleLanguageManager>.Instance.GetText(90000342),true);
			}else{
				// If the "BreakGemInfo" key is already in twiceTipsHashSet, the break is sent
				// right away. Otherwise a confirm box opens, and the same key is passed to it.
				MiracleUIManager.Instance.CloseItemBox ();
				//if confirm break
				if (Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains ("BreakGemInfo"))
					ConfrimBreak ();
				else
					MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox> (MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, delegate(MiracleConfirmBox box) {
						ItemInfo curinfo = InfoMgr<ItemInfo>.Instance.GetInfo (m_info.itemId);
						// The id one lower is the gem one level down. For itemId 30205, the
						// message is filled with the names of items 30205 and 30204.
						ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo (m_info.itemId - 1);
						string des = Singleton<MiracleLanguageManager>.Instance.GetText (5451, 
						                                                                 Singleton<MiracleLanguageManager>.Instance.GetText (curinfo.nameID),
						                                                                 Singleton<MiracleLanguageManager>.Instance.GetText (info.nameID));
						box.ShowBox (des, ConfrimBreak, null, true, "BreakGemInfo",false,0,"","","",NGUIText.Alignment.Center,true);
					});
			}
		}
	}

	/// <summary>
	/// Sends a break request with the stored bag item's id and bag position, serialized under
	/// CmdItemGemBreakReqID. No local state changes here.
	/// </summary>
	public void ConfrimBreak()
	{
		CmdItemGemBreakReq breakReq = new CmdItemGemBreakReq ();
		breakReq.itemId = m_itemInfo.itemId;
		breakReq.bagPos = m_itemInfo.pos;
		byte[] pkgSend = BaseMessage.Instance.GetData (breakReq, (int)Proto.MID.CmdItemGemBreakReqID);
		Net.NetClient.Instance.SendData (pkgSend);
	}

	public void SetGemDescribe(ItemInfo info)
	{
		Singleton<ToolHelper>.Instance.SetGemDescribe (m_LabDesc, info);
	}

	/// <summary>
	/// A null item does nothing, leaving the previous gem and visibility as they were.
	/// </summary>
	public void InitData(MiracleItemInfo iteminfo)
	{
		Init ();
		if (iteminfo != null) {
			m_itemInfo = iteminfo;
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo (iteminfo.infoId);
			m_info = info;
			// The atlas is chosen from the item's icon type first, and the sprite name is then
			// looked up in that atlas.
			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info,m_SprIcon,0);
			m_SprIcon.spriteName = info.icon;
			Singleton<ToolHelper>.Instance.SetItemStaticQulity (info.color, m_SprQulity, null);
			Singleton<ToolHelper>.Instance.LoadTexture (m_titleBg, info.color);
			m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor (info.color);
			m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText (info.nameID);
			Singleton<ToolHelper>.Instance.SetLevWarn (info.useLevel, m_LabLev);
			m_LabLev.text = info.useLevel.ToString ();
			SetGemDescribe (info);
			// The popup is placed at the same fixed local position every time it is filled.
			transform.localPosition = new Vector3 (-280f, -80f, 0f);
			if (!gameObject.activeSelf) 
				gameObject.SetActive (true);
		}
	}

	public void Close()
	{
		if (gameObject.activeSelf)
			gameObject.SetActive (false);
	}

	/// <summary>
	/// Collapses the button grid and resets the arrow when the popup is disabled, so it reopens
	/// collapsed.
	/// </summary>
	void OnDisable()
	{
		if (null != m_grid)
			if (m_grid.gameObject.activeSelf) {
				m_grid.gameObject.SetActive (false);
				m_arror.localScale = new Vector3 (1f, 1f, 1f);
			}
	}
}
