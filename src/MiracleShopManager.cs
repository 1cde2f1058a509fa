/*
 * Runs a shop window with four numbered tabs: a normal shop, a black shop, a recharge page and a
 * rune shop. Init, called from Awake, finds the child panels and tab buttons and wires their
 * clicks, so every other method depends on it having run first. OnClickSelect turns a tab click
 * into either a shop-data request or a direct ShowMainMail call. ShowMainMail shows the matching
 * panel and hides the other three, then refreshes the tab tip markers. CurSelect, the 1-based tab
 * number, is shared by these methods and used as the toggle index minus one.
 */
using UnityEngine;

public class MiracleShopManager : MonoBehaviour
{
	[HideInInspector]
	public MiracleNormalShop m_Shop;

	private GameObject m_ShopTips;

	[HideInInspector]
	public MiracleBlackShop m_BlackShop;

	private GameObject m_BlackShopTips;

	[HideInInspector]
	public MiracleRuneShop m_RuneShop;

	private GameObject m_RuneShopTips;

	[HideInInspector]
	public MiracleRecharge m_recharge;

	private UIToggle[] btnsList;

	/// <summary>
	/// Holds a 1-based tab number matching the button names "1" to "4", so the matching toggle is
	/// always btnsList[CurSelect - 1].
	/// </summary>
	private int CurSelect;

	private Color normalCol;

	private GameObject go_VipTips;

	private UILabel m_TitleLab;

	/// <summary>
	/// Holds the realtime of the last accepted tab click; OnClickSelect rejects clicks that come
	/// sooner than 0.5 seconds after it.
	/// </summary>
	public float m_LastClickTime;

	private void Awake()
	{
		Init();
	}

	public void OnEnable()
	{
		// Runs the handler once with null arguments so the VIP marker matches current data before
		// any event arrives; the handler reads neither argument.
		OnCmdVipTipsNtfEvt(null, null);
		MiracleEventCenter.Instance.Register<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
	}

	public void OnDisable()
	{
		// Pairs with the registration in OnEnable so a disabled window receives no VIP tip events.
		MiracleEventCenter.Instance.Unregister<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
	}

	public void Init()
	{
		Transform transform = base.transform;
		// Buttons are found by child names 1 to 4, and OnClickSelect parses those names as tab
		// numbers, so they must stay plain integers.
		btnsList = new UIToggle[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject gameObject = transform.Find("PagingBtnRight/" + (i + 1)).gameObject;
			btnsList[i] = gameObject.GetComponent<UIToggle>();
			UIEventListener.Get(gameObject).onClick = OnClickSelect;
		}
		// With runes hidden, the third button takes the fourth button's position and the fourth
		// button is hidden, leaving no gap in the column.
		if (!Singleton<MiracleShopData>.Instance.ShowRune)
		{
			btnsList[2].transform.localPosition = btnsList[3].transform.localPosition;
			btnsList[3].gameObject.SetActive(false);
		}
		m_TitleLab = transform.Find("Mall_MainBG/Label").GetComponent<UILabel>();
		m_ShopTips = transform.Find("PagingBtnRight/1/Sprite").gameObject;
		m_BlackShopTips = transform.Find("PagingBtnRight/2/Sprite").gameObject;
		m_RuneShopTips = transform.Find("PagingBtnRight/4/Sprite").gameObject;
		// Needs btnsList filled by the loop above, since it indexes buttons 1 to 3.
		UpdateBtnState();
		m_Shop = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleNormalShop>(base.transform.Find("TreasureMall").gameObject);
		m_Shop.Init();
		m_BlackShop = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleBlackShop>(base.transform.Find("BlackMall").gameObject);
		m_BlackShop.Init();
		m_RuneShop = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRuneShop>(base.transform.Find("RuneMall").gameObject);
		m_RuneShop.Init();
		m_recharge = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRecharge>(base.transform.Find("Recharge").gameObject);
		m_recharge.Init();
		go_VipTips = transform.FindChild("PagingBtnRight/3/Sprite").gameObject;
		// Only the black shop panel is hidden here; the other panels keep their scene state until
		// ShowMainMail picks one.
		ControlGameObjShow(m_BlackShop.gameObject, false);
		UIEventListener.Get(transform.Find("Mall_MainBG/BtnClose").gameObject).onClick = HidenMainMail;
		UIEventListener.Get(transform.Find("Mall_MainBG/BG1").gameObject).onClick = CloseItemDetial;
	}

	public void UpdateBtnState()
	{
		UISprite uISprite = btnsList[1].transform.Find("Mark").GetComponent<UISprite>();
		UILabel uILabel = btnsList[1].transform.Find("Label").GetComponent<UILabel>();
		// The first tab's label colour is the "unlocked" colour for the other tabs; the first tab
		// itself is never greyed here.
		normalCol = base.transform.Find("PagingBtnRight/1/Label").GetComponent<UILabel>().color;
		if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
		{
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(uISprite.atlas);
			uILabel.color = normalCol;
		}
		else
		{
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(uISprite.atlas);
			uILabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
		}
		uISprite = btnsList[2].transform.Find("Mark").GetComponent<UISprite>();
		uILabel = btnsList[2].transform.Find("Label").GetComponent<UILabel>();
		// Only this tab also has its collider switched, so a locked third tab takes no clicks,
		// while locked tabs 2 and 4 stay clickable and show their unlock condition instead.
		if (MiracleFunctionPushManager.Instance.IsFuncPush(220))
		{
			btnsList[2].collider.enabled = true;
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(uISprite.atlas);
			uILabel.color = normalCol;
		}
		else
		{
			btnsList[2].collider.enabled = false;
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(uISprite.atlas);
			uILabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
		}
		uISprite = btnsList[3].transform.Find("Mark").GetComponent<UISprite>();
		uILabel = btnsList[3].transform.Find("Label").GetComponent<UILabel>();
		if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RuneMarket))
		{
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(uISprite.atlas);
			uILabel.color = normalCol;
		}
		else
		{
			uISprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(uISprite.atlas);
			uILabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
		}
	}

	public void OnBack()
	{
		UpdateBtnState();
		m_Shop.UpdateBtnState();
		// The recharge list is refreshed only while the recharge tab is the current one.
		if (3 == CurSelect)
		{
			m_recharge.RefreshRechargeItem();
		}
	}

	public void ShowMainMail(int showType = 1)
	{
		CurSelect = showType;
		// showType must be 1 to 4; the toggle is set before the lock checks, and a locked tab
		// returns early, skipping both the panel switch and UpdateTipsInfo.
		btnsList[CurSelect - 1].Set(true, true);
		switch (CurSelect)
		{
		case 1:
			ControlGameObjShow(m_BlackShop.gameObject, false);
			ControlGameObjShow(m_Shop.gameObject, true);
			ControlGameObjShow(m_recharge.gameObject, false);
			ControlGameObjShow(m_RuneShop.gameObject, false);
			m_TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(261);
			m_Shop.RefreshMailItem();
			break;
		case 2:
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.BalckMarket), true, false);
				return;
			}
			ControlGameObjShow(m_Shop.gameObject, false);
			ControlGameObjShow(m_BlackShop.gameObject, true);
			ControlGameObjShow(m_recharge.gameObject, false);
			ControlGameObjShow(m_RuneShop.gameObject, false);
			m_TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(314);
			m_BlackShop.ShowMainMail();
			break;
		case 3:
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(220))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(220), true, false);
				return;
			}
			ControlGameObjShow(m_Shop.gameObject, false);
			ControlGameObjShow(m_BlackShop.gameObject, false);
			ControlGameObjShow(m_recharge.gameObject, true);
			ControlGameObjShow(m_RuneShop.gameObject, false);
			m_TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(887);
			m_recharge.RefreshRechargeItem();
			DebugUtil.Log("显示充值界面");
			break;
		case 4:
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RuneMarket))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.RuneMarket), true, false);
				return;
			}
			ControlGameObjShow(m_Shop.gameObject, false);
			ControlGameObjShow(m_BlackShop.gameObject, false);
			ControlGameObjShow(m_recharge.gameObject, false);
			ControlGameObjShow(m_RuneShop.gameObject, true);
			m_TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6491);
			m_RuneShop.ShowMainMail();
			break;
		}
		UpdateTipsInfo();
	}

	public void UpdateTipsInfo()
	{
		// The first tab's marker shows if either the honer or the horse shop has tips.
		ControlGameObjShow(m_ShopTips, Singleton<MiracleShopData>.Instance.Have_HonerShopTips() || Singleton<MiracleShopData>.Instance.Have_HorseShopTips());
		ControlGameObjShow(m_BlackShopTips, Singleton<MiracleShopData>.Instance.Have_BlackShopTips() || Singleton<MiracleShopData>.Instance.IsNeedShowBalckShopRefreshLastTime());
		ControlGameObjShow(m_RuneShopTips, Singleton<MiracleShopData>.Instance.Have_RuneShopTips());
	}

	public void ControlGameObjShow(GameObject go, bool state)
	{
		// Calls SetActive only when the state actually changes.
		if (go.activeSelf != state)
		{
			go.SetActive(state);
		}
	}

	public void HidenMainMail(GameObject go)
	{
		// Closing clears both cached item dictionaries, then refreshes whichever pet, online
		// practice or player info windows are open.
		Singleton<MiracleAllShopData>.Instance.HidenAllShopMenu();
		Singleton<MiracleShopData>.Instance.ShopItemsDic.Clear();
		Singleton<MiracleShopData>.Instance.BlackShopItemsDic.Clear();
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
		{
			MiracleUIPet uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
			// A ToggleIndex of -1 skips the pet refresh; index 1 also reselects the last chosen
			// pet before the toggle callback fires.
			if (null != uIRoot && -1 != MiracleUIPet.ToggleIndex)
			{
				if (1 == MiracleUIPet.ToggleIndex)
				{
					uIRoot.petControler.ChoseLastSelectPet();
				}
				if (MiracleUIPet.OnToggleStateChanged != null)
				{
					MiracleUIPet.OnToggleStateChanged(MiracleUIPet.ToggleIndex);
				}
			}
		}
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIOnlinePracticePanel))
		{
			UIOnlinePracticePanel uIRoot2 = MiracleUIManager.Instance.GetUIRoot<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel);
			if (null != uIRoot2)
			{
				uIRoot2.RefreshUIData();
			}
		}
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
		{
			MiracleUIPlayerInfo uIRoot3 = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
			if (null != uIRoot3)
			{
				MiracleUIRoleDataInfo m_RoleData = uIRoot3.m_RoleData;
				if (null != m_RoleData && m_RoleData.gameObject.activeSelf)
				{
					m_RoleData.UpdateTitle1Data();
				}
			}
		}
	}

	public void OnClickSelect(GameObject go)
	{
		// Example: the last accepted click was at 10.2 s and a new one comes at 10.5 s; 0.3 is
		// under 0.5, so the toggle is forced back to the current tab and m_LastClickTime stays
		// 10.2.
		if (Time.realtimeSinceStartup - m_LastClickTime < 0.5f)
		{
			btnsList[CurSelect - 1].Set(true, true);
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true, false);
			return;
		}
		m_LastClickTime = Time.realtimeSinceStartup;
		// The button's name is its tab number, which is why Init looks the buttons up by those
		// names.
		int num = int.Parse(go.name);
		// Only tabs 2 and 4 are checked here; tab 3 is gated by its collider and again in
		// ShowMainMail.
		if (num == 2 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
		{
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.BalckMarket), true, false);
			btnsList[CurSelect - 1].Set(true, true);
		}
		else if (num == 4 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RuneMarket))
		{
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.RuneMarket), true, false);
			btnsList[CurSelect - 1].Set(true, true);
		}
		else
		{
			// CurSelect is updated before any request is made. Tabs 1, 2 and 4 only set UIShopType
			// to 2, 4 or 19 and hand off to the shop data; only tab 3 calls ShowMainMail directly.
			CurSelect = num;
			if (CurSelect == 1)
			{
				Singleton<MiracleShopData>.Instance.ShopType = ShopType.ShopType_Normal;
				Singleton<MiracleShopData>.Instance.ShopItemsDic.Clear();
				Singleton<MiracleShopData>.Instance.UIShopType = 2;
				Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(Singleton<MiracleShopData>.Instance.UIShopType);
			}
			else if (CurSelect == 2)
			{
				Singleton<MiracleShopData>.Instance.UIShopType = 4;
				Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
				// This step runs only while the tab's tip marker is visible: the tag is marked as
				// clicked, the markers are recomputed, and a MiracleShopEvt is published for
				// listeners.
				if (m_BlackShopTips.activeSelf)
				{
					Singleton<MiracleShopData>.Instance.IsNeedShowBalckShopRefreshLastTime();
					Singleton<MiracleShopData>.Instance.OnClickBalckTag();
					UpdateTipsInfo();
					MiracleEventCenter.Instance.Publish<MiracleShopEvt>(null, new MiracleShopEvt());
				}
			}
			else if (CurSelect == 3)
			{
				ShowMainMail(CurSelect);
			}
			else if (CurSelect == 4)
			{
				Singleton<MiracleShopData>.Instance.UIShopType = 19;
				Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIRuneMall);
				if (m_RuneShopTips.activeSelf)
				{
					Singleton<MiracleShopData>.Instance.OnClickRuneTag();
					UpdateTipsInfo();
					MiracleEventCenter.Instance.Publish<MiracleShopEvt>(null, new MiracleShopEvt());
				}
			}
		}
	}

	public void BuySucess(int id, int count)
	{
		// Purchases reach the normal shop only for UIShopType 2, 3, 6, 7 or 18; any other type is
		// ignored here.
		switch (Singleton<MiracleShopData>.Instance.UIShopType)
		{
		case 2:
		case 3:
		case 6:
		case 7:
		case 18:
			m_Shop.BuySucess(id, count);
			break;
		}
	}

	public void OnCmdVipTipsNtfEvt(object sender, MiracleCmdVipTipsNtfEvt evt)
	{
		// TrueForAll is true for an empty list, so the marker is hidden when there are no entries
		// and shown when any entry is true.
		bool flag = Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList.TrueForAll((bool x) => !x);
		go_VipTips.SetActive(!flag);
	}

	public void CloseItemDetial(GameObject go = null)
	{
		MiracleUIItemBoxInfo uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		// Closes the item info window only if its root exists and that UI is active; the clicked
		// object is not used.
		if (null != uIRoot && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			uIRoot.Close(null);
		}
	}
}
