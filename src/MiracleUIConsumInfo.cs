/*
 * Shows a detail card for a single item inside the item-info box and turns its buttons into
 * actions: sell, return, use, equip or remove a gem, open a shop source, follow a detail link,
 * confirm a chapter suit, or put in a rune. Each Show method runs InitComponent (directly or
 * through ShowBagConsumInfo), fills icon, quality, name, level and description from ItemInfo
 * config, places the card and picks which buttons are visible. The fields it stores (itemInfo,
 * itemDataInfo, detailInfo, chapterInfo, isWear, bodyPos, actionDel) are what the click handlers
 * wired in Start read later. UseEvent checks level, unlocks and item type, then sends a use
 * request through UseItem, opens a batch-use box, or calls ItemLinkEffect, which maps the item's
 * link type to another panel opened with a setup callback. Close hides the card and clears
 * itemInfo and actionDel, so a Show call has to come before any handler that reads them.
 */
using System;
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;

/// <summary>
/// The card has to sit under a parent that carries MiracleUIItemBoxInfo and has a sibling child
/// named ItemShop, because InitComponent resolves both through transform.parent and would throw if
/// either were absent.
/// </summary>
public class MiracleUIConsumInfo : MonoBehaviour
{
	public UISprite m_SprIcon;

	public UILabel m_LabName;

	private UIScrollView m_LabDescribePanel;

	public UILabel m_LabDescribe;

	public UILabel m_LabUseLv;

	public UILabel m_MarketCdLab;

	public UISprite m_RuneLock;

	public UISprite m_SpriteColor;

	private UITexture m_tex;

	private UISprite m_SprFx;

	private UIGrid m_Grid;

	private UILabel m_gemLab;

	private GameObject m_gemBtn;

	private GameObject m_SellBtn;

	private GameObject m_UseBtn;

	private UILabel m_useLabel;

	private GameObject m_RebackBtn;

	private GameObject m_BuyLinkBtn;

	private GameObject m_DetailBtn;

	private GameObject m_ChapterBtn;

	private GameObject m_RuneAdvanceInBtn;

	public MiracleUIShopItemInfo m_ShopItemInfo;

	/// <summary>
	/// Bag instance of the shown item, set by ShowBagConsumInfo(MiracleItemInfo, bool) and
	/// ShowGemConsumInfo and cleared by Close. Sell, return, use and gem-equip handlers read its
	/// pos, itemId, infoId, count and isBind from here.
	/// </summary>
	private MiracleItemInfo itemInfo;

	/// <summary>
	/// True after ShowGemConsumInfo, when the gem is in the bag and the gem button sends an equip
	/// request; false after ShowGemUnEquioInfo, when the button sends an unequip request instead.
	/// GemEvent branches on this flag.
	/// </summary>
	private bool isWear;

	private bool init;

	/// <summary>
	/// Config row of the shown item. SellEvent reads its canSell, BuyLinkEvent passes it to the
	/// source panel, and UnEquipGem uses its itemId as the gem id.
	/// </summary>
	private ItemInfo itemDataInfo;

	/// <summary>
	/// Bag slot saved by the horse-identify path before the loading bar starts. UseItem falls back
	/// to it when itemInfo has been cleared by Close while the bar was running.
	/// </summary>
	private uint pos;

	private MiracleUIItemBoxInfo m_boxInfo;

	/// <summary>
	/// One-shot target for the detail button: ShowDetailEvent links with it and then sets it to
	/// null, so a second click does nothing until a Show method sets it again.
	/// </summary>
	private ItemInfo detailInfo;

	/// <summary>
	/// Set only by ShowBagConsumInfo(ItemInfo, Vector3); ChapterItemSuit reads its itemId, so the
	/// chapter button depends on that overload having run first.
	/// </summary>
	private ItemInfo chapterInfo;

	private float lastClickTime;

	/// <summary>
	/// Callback supplied to ShowRuneConsumInfo. It runs at most once per show: OnClickRuneAdvanceIn
	/// and Close both set it back to null.
	/// </summary>
	private Action actionDel;

	/// <summary>
	/// Local position used by the bag-based Show methods; the ItemInfo overloads take their
	/// position from the caller instead.
	/// </summary>
	private Vector3 bag_Postion = new Vector3(-280f, -80f, 0f);

	/// <summary>
	/// Body slot of the gem being equipped or removed; -1 means no slot is known, and GemEvent then
	/// sends nothing unless the guide step supplies slot 4.
	/// </summary>
	private int bodyPos = -1;

	/// <summary>
	/// Runs InitComponent at wake-up so Start can attach handlers to the buttons found there.
	/// </summary>
	public void Awake()
	{
		this.InitComponent();
	}

	/// <summary>
	/// Looks up every child widget by hierarchy path once; the init flag makes later calls from the
	/// Show methods return at once. Those calls matter when a Show method runs before Unity has
	/// woken the object. Any renamed child path makes FindChild return null and the chained call
	/// throw.
	/// </summary>
	public void InitComponent()
	{
		if (!this.init)
		{
			this.init = true;
			Transform transform = base.transform;
			this.m_gemBtn = transform.FindChild("UI_Btn/05UI_Gem_Btn").gameObject;
			this.m_gemLab = transform.FindChild("UI_Btn/05UI_Gem_Btn/Label").GetComponent<UILabel>();
			this.m_SellBtn = transform.FindChild("UI_Btn/01UI_Sell_Btn").gameObject;
			this.m_UseBtn = transform.FindChild("UI_Btn/04UI_Use_Btn").gameObject;
			this.m_RebackBtn = transform.FindChild("UI_Btn/02UI_Reback_Btn").gameObject;
			this.m_BuyLinkBtn = transform.FindChild("UI_Btn/03UI_Link_Btn").gameObject;
			this.m_DetailBtn = transform.FindChild("UI_Btn/06UI_Detail_Btn").gameObject;
			this.m_ChapterBtn = transform.FindChild("UI_Btn/07UI_Chapter_Btn").gameObject;
			this.m_RuneAdvanceInBtn = transform.FindChild("UI_Btn/08UI_RunPutIn_Btn").gameObject;
			this.m_LabName = transform.FindChild("Label_ItemName").GetComponent<UILabel>();
			this.m_MarketCdLab = transform.FindChild("Lab_CoolTime").GetComponent<UILabel>();
			// The cooldown label is forced active here so that later text assignments are visible
			// even if the prefab ships with it disabled.
			if (!this.m_MarketCdLab.gameObject.activeInHierarchy)
			{
				this.m_MarketCdLab.gameObject.SetActive(true);
			}
			this.m_LabDescribe = transform.FindChild("scroll/Label_ItemInfo").GetComponent<UILabel>();
			this.m_LabDescribePanel = transform.FindChild("scroll").GetComponent<UIScrollView>();
			this.m_SprIcon = transform.FindChild("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
			this.m_SpriteColor = transform.FindChild("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
			// The fx sprite is optional; when the node is absent m_SprFx stays null and is passed
			// as null to SetItemStaticQulity.
			Transform fxNode = transform.FindChild("UI_IconFrame/fx");
			if (null != fxNode)
			{
				this.m_SprFx = fxNode.GetComponent<UISprite>();
			}
			this.m_LabUseLv = transform.FindChild("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
			// Both the shop sub-panel and the box component come from the parent, which ties this
			// card to its place in the item-info hierarchy.
			this.m_ShopItemInfo = transform.parent.FindChild("ItemShop").GetComponent<MiracleUIShopItemInfo>();
			this.m_Grid = transform.FindChild("UI_Btn").GetComponent<UIGrid>();
			this.m_useLabel = this.m_UseBtn.transform.FindChild("Label").GetComponent<UILabel>();
			this.m_boxInfo = transform.parent.GetComponent<MiracleUIItemBoxInfo>();
			this.m_tex = transform.FindChild("UI_ItemInfoBG/TitleBG").GetComponent<UITexture>();
			this.m_RuneLock = transform.FindChild("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();
		}
	}

	/// <summary>
	/// Attaches NGUI click handlers; it relies on InitComponent having filled the button fields
	/// during Awake, otherwise UIEventListener.Get would receive null.
	/// </summary>
	public void Start()
	{
		UIEventListener.Get(this.m_SellBtn).onClick = new UIEventListener.VoidDelegate(this.SellEvent);
		UIEventListener.Get(this.m_UseBtn).onClick = new UIEventListener.VoidDelegate(this.UseEvent);
		UIEventListener.Get(this.m_BuyLinkBtn).onClick = new UIEventListener.VoidDelegate(this.BuyLinkEvent);
		UIEventListener.Get(this.m_RebackBtn).onClick = new UIEventListener.VoidDelegate(this.RebackEvent);
		UIEventListener.Get(this.m_gemBtn).onClick = new UIEventListener.VoidDelegate(this.GemEvent);
		UIEventListener.Get(this.m_DetailBtn).onClick = new UIEventListener.VoidDelegate(this.ShowDetailEvent);
		UIEventListener.Get(this.m_ChapterBtn).onClick = new UIEventListener.VoidDelegate(this.ChapterItemSuit);
		UIEventListener.Get(this.m_RuneAdvanceInBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickRuneAdvanceIn);
	}

	/// <summary>
	/// Equips or removes a gem depending on isWear. Equip sends the bag position and item id of
	/// itemInfo together with bodyPos, but only when equipment occupies that body slot for the
	/// hero's current occupation. Unequip goes through UnEquipGem using itemDataInfo and bodyPos,
	/// and only when bodyPos is not -1.
	/// </summary>
	public void GemEvent(GameObject go)
	{
		if (this.isWear)
		{
			if (this.itemInfo != null)
			{
				// With no body slot known and the new-player guide on its player-info link step,
				// slot 4 is used so the guided equip can go ahead.
				if (this.bodyPos == -1 && MiracleNewGuidelManerger.Instance.IsLinkUIStep(MiracleEnumType.UIType.UIPlayerInfo))
				{
					this.bodyPos = 4;
				}
				if (this.bodyPos != -1)
				{
					// The equip request is sent only when the hero has an item on that body slot
					// for the current occupation; with an empty slot the method returns without
					// sending anything.
					MiracleItemInfo bodyItemByOccAndPosition = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, (uint)this.bodyPos);
					if (bodyItemByOccAndPosition != null)
					{
						InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyItemByOccAndPosition.infoId);
						BodyPositionData bodyPositionData = null;
						if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.ContainsKey((uint)this.bodyPos))
						{
							bodyPositionData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)this.bodyPos];
							int count = bodyPositionData.gemInfoId.Count;
						}
						// The request combines the bag slot and unique id of the gem with the
						// target body slot; the second argument to GetData is the message id for
						// this request type.
						CmdItemGemEquipReq cmdItemGemEquipReq = new CmdItemGemEquipReq();
						cmdItemGemEquipReq.bagPos = this.itemInfo.pos;
						cmdItemGemEquipReq.itemId = this.itemInfo.itemId;
						cmdItemGemEquipReq.bodyPos = (uint)this.bodyPos;
						byte[] data = BaseMessage.Instance.GetData<CmdItemGemEquipReq>(cmdItemGemEquipReq, 362);
						NetClient.Instance.SendData(data, true);
						return;
					}
				}
			}
		}
		else if (this.itemDataInfo != null && this.bodyPos != -1)
		{
			if (Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("GemUnEquip"))
			{
				this.UnEquipGem();
			}
			else
			{
				this.UnEquipGem();
			}
		}
	}

	/// <summary>
	/// Builds the removal request from bodyPos and the config id in itemDataInfo, cast to uint;
	/// both must have been set by ShowGemUnEquioInfo before the click.
	/// </summary>
	public void UnEquipGem()
	{
		CmdItemGemUnEquipReq cmdItemGemUnEquipReq = new CmdItemGemUnEquipReq();
		cmdItemGemUnEquipReq.bodyPos = (uint)this.bodyPos;
		cmdItemGemUnEquipReq.gemInfoId = (uint)this.itemDataInfo.itemId;
		byte[] data = BaseMessage.Instance.GetData<CmdItemGemUnEquipReq>(cmdItemGemUnEquipReq, 366);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Opens the shop sub-panel of the item box in sell mode for the current bag item, marks it as
	/// not a CofC item, then closes this card. If the item box is not open, only the close happens.
	/// </summary>
	public void RebackEvent(GameObject go)
	{
		MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if (null != itemBox)
		{
			itemBox.shopItemBox.OpenItemData(ClickEvtType.EvtType_Sell, this.itemInfo, false, 0u);
			itemBox.shopItemBox.ISCOCItem = false;
		}
		this.Close();
	}

	/// <summary>
	/// Shows the item's source panel from the item box and turns the box's close background on
	/// first. It reads itemDataInfo, which ShowItemLinkInfo sets before making this button visible.
	/// </summary>
	public void BuyLinkEvent(GameObject go)
	{
		MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if (null != itemBox)
		{
			itemBox.SetCloseBGActive(true);
			itemBox.m_source.Show(this.itemDataInfo, MiracleEnumType.UIType.UINone);
		}
	}

	/// <summary>
	/// Follows the stored link once and then forgets it, so repeated clicks on a card shown once do
	/// not open the target again.
	/// </summary>
	public void ShowDetailEvent(GameObject go)
	{
		if (this.detailInfo == null)
		{
			return;
		}
		this.ItemLinkEffect(this.detailInfo);
		this.detailInfo = null;
	}

	/// <summary>
	/// Items with canSell 2 that are not bound go to the auction house, but only once that function
	/// is unlocked; otherwise the unlock condition text is shown. Any other item is looked up in
	/// the CofC table, and only when no row names it does the shop sell box open; a match just logs
	/// its id.
	/// </summary>
	public void SellEvent(GameObject go)
	{
		if (this.itemDataInfo.canSell == 2 && !this.itemInfo.isBind)
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AuctionHouse))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.AuctionHouse), true, false);
				return;
			}
			// The warehouse panel is closed before the shop menu opens.
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			if (null != wareHouse)
			{
				wareHouse.Close(null);
			}
			// This flag is set before OpenAllShopMenu so the auction house can see on opening that
			// it was reached from the bag to sell.
			Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell = true;
			Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
		}
		else
		{
			// Linear scan over every CofC row; the first row whose itemId equals the item's infoId
			// suppresses the sell box. An empty table leaves opensSellBox true.
			bool opensSellBox = true;
			int itemCombinationID = 1;
			foreach (KeyValuePair<int, CofCInfo> current in InfoMgr<CofCInfo>.Instance.InfoDic)
			{
				if (current.Value.itemId == this.itemInfo.infoId)
				{
					opensSellBox = false;
					itemCombinationID = current.Value.id;
					break;
				}
			}
			if (opensSellBox)
			{
				this.m_ShopItemInfo.OpenItemData(ClickEvtType.EvtType_Sell, this.itemInfo, false, 0u);
				this.m_ShopItemInfo.ISCOCItem = false;
				this.Close();
			}
			else
			{
				DebugUtil.Log("sell price by coc " + itemCombinationID.ToString() + "  item id " + this.itemInfo.infoId.ToString());
			}
		}
	}

	/// <summary>
	/// Confirms the chapter suit for chapterInfo.itemId; chapterInfo is filled only by
	/// ShowBagConsumInfo(ItemInfo, Vector3).
	/// </summary>
	public void ChapterItemSuit(GameObject go)
	{
		Singleton<MiracleMeiLanData>.Instance.ConfirmSuit(this.chapterInfo.itemId);
	}

	/// <summary>
	/// Invokes the rune callback and clears it, so a double click runs it once. With no callback,
	/// the click does nothing.
	/// </summary>
	public void OnClickRuneAdvanceIn(GameObject go)
	{
		if (this.actionDel != null)
		{
			this.actionDel();
			this.actionDel = null;
		}
	}

	/// <summary>
	/// Gates use in order: hero level against useLevel, then for any type other than 1 the bag's
	/// usability check, then type 6 items, then canUse 1 (switch on useType, batch box or single
	/// use) and canUse 2 (link only). Each failed gate shows an error tip and returns without
	/// sending anything.
	/// </summary>
	public void UseEvent(GameObject go)
	{
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(this.itemInfo.infoId);
		if (info != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < info.useLevel)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000335, new object[0]), true, false);
			return;
		}
		// For a blocked item, the tip names the locking function when funcLimitId resolves to a
		// FunctionPushInfo, followed by text 992; otherwise text 992 alone is shown.
		if (info.type != 1)
		{
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsItemCanUse(info))
			{
				// int.Parse throws on a funcLimitId that is not an integer, so this config field
				// must hold a number for blocked items.
				FunctionPushInfo funcPush = InfoMgr<FunctionPushInfo>.Instance.GetInfo(int.Parse(info.funcLimitId));
				if (funcPush != null)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(funcPush.funcNameId, new object[0]) + Singleton<MiracleLanguageManager>.Instance.GetText(992, new object[0]), true, false);
					return;
				}
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(992, new object[0]), true, false);
				return;
			}
		}
		// Type 6 items cannot be used during a story; useType 18 sends a normal-use request for
		// the bag slot and useType 19 calls SpecialSuc for it. Other useType values send nothing
		// but still clear tips and close.
		if (info.type == 6)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5100, new object[0]), true, false);
				return;
			}
			if (info.useType == 18)
			{
				CmdPandoraNormalUseReq cmdPandoraNormalUseReq = new CmdPandoraNormalUseReq();
				cmdPandoraNormalUseReq.bagPos = this.itemInfo.pos;
				byte[] data = Message<PandoraMessage>.Instance.GetData<CmdPandoraNormalUseReq>(cmdPandoraNormalUseReq);
				NetClient.Instance.SendData(data, true);
			}
			else if (info.useType == 19)
			{
				MiraclePandoraControlManager.Instance.SpecialSuc(this.itemInfo.pos);
			}
			// Every wear-tip entry for this item id is removed so the reminder does not stay up
			// after use.
			if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EquipWearTips != null)
			{
				MiracleGameManager.Instance.GameUI.m_EquipWearTips.RemoveAllItemsByID(info.itemId);
			}
			if (info.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
			{
				this.Close();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
				MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.GameUI);
			}
		}
		else if (info.canUse == 1)
		{
			// Cases that return handle everything themselves; AddPet and AddOfflineTime only run
			// their checks and then break into the shared path below (batch box or single
			// UseItem). Types without a case go straight to that path.
			switch ((ItemEffectType)info.useType)
			{
			case ItemEffectType.ItemEffectType_FillFirstAid:
				// A dead hero or one already at max HP gets tip 5019 instead of a request; in both
				// cases the card and the item-info panel close.
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroDie || Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp >= Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5019, new object[0]), true, false);
				}
				else
				{
					CmdMedicineFirstAidReq cmdMedicineFirstAidReq = new CmdMedicineFirstAidReq();
					byte[] data = Message<MedicineData>.Instance.GetData<CmdMedicineFirstAidReq>(cmdMedicineFirstAidReq);
					NetClient.Instance.SendData(data, true);
				}
				this.Close();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
				return;
			// Needs the pet feature unlocked and fewer than 10 pets; for example with 10 pets tip
			// 90002203 is shown and nothing is used.
			case ItemEffectType.ItemEffectType_AddPet:
				if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
					return;
				}
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 10)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002203, new object[0]), true, false);
					return;
				}
				break;
			// The bag slot is saved before the loading bar starts, because UseItem runs only when
			// the bar finishes and itemInfo may be null by then.
			case ItemEffectType.ItemEffectType_HorseIdentify:
				this.pos = this.itemInfo.pos;
				this.IdentifyHorse(info);
				return;
			// The hero's level must be at least the integer stored in constant 229; int.Parse
			// throws if that constant is not numeric.
			case ItemEffectType.ItemEffectType_AddOfflineTime:
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(229).constdata))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(992, new object[0]), true, false);
					return;
				}
				break;
			// The first '#' field of useParamStr is a FashionDress id. If the hero already has a
			// fashion item with the matching fashion id and expireTime 0, tip 560000007 is shown;
			// otherwise an activation request for the dress id is sent. Either way the item-info
			// panel hides and the backpack selection resets to -1.
			case ItemEffectType.ItemEffectType_AddCharmDressTime:
			{
				string[] useParams = info.useParamStr.Split(new char[]
				{
					'#'
				});
				int dressId = Convert.ToInt32(useParams[0]);
				int fashionID = InfoMgr<FashionDress>.Instance.GetInfo(dressId).faionDressId;
				FashionItem fashionItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.fashionItems.Find((FashionItem item2) => item2.fashionid == fashionID && item2.expireTime == 0u);
				if (fashionItem != null)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560000007, new object[0]), true, false);
				}
				else
				{
					CmdFashionActiveReq cmdFashionActiveReq = new CmdFashionActiveReq();
					cmdFashionActiveReq.id = (uint)dressId;
					byte[] data = BaseMessage.Instance.GetData<CmdFashionActiveReq>(cmdFashionActiveReq, 9200);
					NetClient.Instance.SendData(data, true);
				}
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
				if (MiracleUIBackPack.Instance != null)
				{
					MiracleUIBackPack.Instance.selectposition = -1;
				}
				return;
			}
			}
			// Stackable items with more than one in the slot open the batch-use box instead of
			// using one, and this card hides itself. The item whose id equals constant 313 gets a
			// computed maximum; others pass 0.
			if (info.canUseMore > 0 && this.itemInfo.count > 1u)
			{
				MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
				if (info.itemId == int.Parse(InfoMgr<ConstData>.Instance.GetInfo(313).constdata))
				{
					// Worked example: offlineLeftTime 27000 gives 27000 / 3600 = 7 by integer
					// division, then (20 - 7) / 5 = 2.6, ceiled to 3. With only 2 in the bag the
					// maximum becomes 2. At exactly 20 hours the ceiling is 0 and tip 5905 is
					// shown.
					int offlineSeconds = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineLeftTime;
					float offlineHours = (float)(offlineSeconds / 3600) * 1f;
					uint maxCount = (uint)Mathf.CeilToInt((20f - offlineHours) / 5f);
					int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId);
					if (itemCountByID < maxCount)
					{
						maxCount = (uint)itemCountByID;
					}
					// A zero maximum means none can be used, so the box is not opened.
					if (maxCount == 0u)
					{
						MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5905, new object[0]), true, false);
						return;
					}
					DebugUtil.Log("<color=red>canUseMaxNum:" + maxCount + "</color>");
					itemBox.useMoreBox.ShowUseMoreBox(this.itemInfo, info, maxCount);
					base.gameObject.SetActive(false);
				}
				else
				{
					itemBox.useMoreBox.ShowUseMoreBox(this.itemInfo, info, 0u);
					base.gameObject.SetActive(false);
				}
				return;
			}
			// For useType 3 the item is used at once unless a matching active buff would pass the
			// time cap in constant 76. The first '#' field is the buff id and the second the added
			// time; int.Parse and uint.Parse throw if they are missing or not numeric.
			if (info.useType == 3)
			{
				bool withinCap = true;
				string[] useParams = info.useParamStr.Split(new char[]
				{
					'#'
				});
				int tempBuffInfoId = int.Parse(useParams[0]);
				// The time cap is checked only when the first '#' field names a known buff that
				// the main role already has. Otherwise withinCap stays true and the item is used at
				// once.
				if (tempBuffInfoId > 0 && InfoMgr<BuffInfo>.Instance.InfoDic.ContainsKey(tempBuffInfoId))
				{
					List<CBuffData> buffs = new List<CBuffData>();
					buffs.AddRange(MiracleGameManager.Instance.GetCBuffDataList(MiracleEnumType.ActorEnum.MainRole, Singleton<MiracleHero>.Instance.onLineRoleID));
					if (buffs.Exists((CBuffData buff) => buff.buffId == tempBuffInfoId))
					{
						CBuffData cBuffData = buffs.Find((CBuffData buff) => buff.buffId == tempBuffInfoId);
						uint cap = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(76).constdata);
						uint addedTime = uint.Parse(useParams[1]);
						// Example: endTime 100 plus addedTime 50 against a cap of 200 gives 150 <
						// 200, so the item is used; with endTime 160 the sum 210 fails and tip
						// 5107 is shown. A sum equal to the cap also fails.
						withinCap = (cBuffData.endTime + addedTime < cap);
					}
				}
				if (withinCap)
				{
					this.UseItem();
				}
				else
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5107, new object[0]), true, false);
				}
			}
			else
			{
				this.UseItem();
			}
			// The card closes when the item cannot stack (maxCount 1) or the slot held a single
			// item. count is read here before any server reply, so it is the count before this
			// use.
			if (info.maxCount == 1 || (info.maxCount != 1 && this.itemInfo.count == 1u))
			{
				this.Close();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
			}
		}
		else if (info.canUse == 2)
		{
			// canUse 2 items are never consumed here; the panels close first and then the link
			// target opens.
			this.Close();
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
			this.ItemLinkEffect(info);
		}
	}

	/// <summary>
	/// The delay comes from constant 185 multiplied by 0.001, so 3000 becomes 3.0, and it is passed
	/// for both duration arguments. UseItem is handed over as the completion callback, which is why
	/// the use request is sent later.
	/// </summary>
	public void IdentifyHorse(ItemInfo item)
	{
		float duration = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(185).constdata) * 0.001f;
		MiracleUIManager.Instance.OpenHorseLoading(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, item.itemId, new Action(this.UseItem), duration, duration, ProgressInteractType.ProgressInteractType_IdentityHorse);
	}

	/// <summary>
	/// Maps linkType to a target panel. Most cases check a function unlock first and show its
	/// condition or a fixed tip when locked. Then they close or hide the warehouse and open the
	/// panel with a callback that selects a page. useParamStr often carries the page, id or type
	/// for the target. Link types with no case do nothing.
	/// </summary>
	public void ItemLinkEffect(ItemInfo item)
	{
		switch ((ItemLinKType)item.linkType)
		{
		case ItemLinKType.Link_Enhance:
			this.OpenEnHancePanel(0);
			break;
		case ItemLinKType.Link_Append:
			this.OpenEnHancePanel(1);
			break;
		case ItemLinKType.Link_ReAttr:
			this.OpenEnHancePanel(3);
			break;
		case ItemLinKType.Link_Refine:
			this.OpenEquipStrePanel(1);
			break;
		case ItemLinKType.Link_ExrRefine:
			this.OpenEquipStrePanel(2);
			break;
		case ItemLinKType.Link_SpecialRefine:
			this.OpenEquipStrePanel(3);
			break;
		// Without a current wing, tip 5084 is shown and nothing opens; otherwise the warehouse
		// closes and the wing panel opens on its wing view, flagged as reached from the bag.
		case ItemLinKType.Link_WingType:
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfo == null)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5084, new object[0]), true, false);
				return;
			}
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			wareHouse.Close(null);
			MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, delegate(MiracleUIWingControl wingControl)
			{
				wingControl.ShowWingControl();
				wingControl.IsBagLinkToWing = true;
			});
			break;
		}
		case ItemLinKType.Link_PetSkill:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.Pet))
			{
				return;
			}
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			wareHouse.Close(null);
			MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate(MiracleUIPet uiPet)
			{
				if (uiPet != null)
				{
					uiPet.OnBtnPetClick(null);
					uiPet.petControler.RefreshPanel(true, 0u);
					uiPet.petControler.ShowPetPage(1);
				}
			});
			break;
		}
		case ItemLinKType.Link_PetPower:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.PetSuccinct))
			{
				return;
			}
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			wareHouse.Close(null);
			MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate(MiracleUIPet uiPet)
			{
				if (uiPet != null)
				{
					uiPet.OnBtnPetClick(null);
					uiPet.petControler.RefreshPanel(true, 0u);
					uiPet.petControler.ShowPetPage(1);
				}
			});
			break;
		}
		// The synthesis panel is set to page 1 and refreshed before Link, which receives
		// useParamStr as an integer; a non-numeric value throws inside the callback.
		case ItemLinKType.Link_Combine:
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CompountAll), true, false);
				return;
			}
			MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>((MiracleEnumType.UIType)79, Vector3.zero, delegate(MiracleUISynthesis compound)
			{
				MiracleUIEquipItemStrengthManager strengthManager = compound.GetComponent<MiracleUIEquipItemStrengthManager>();
				strengthManager.CurPage = 1;
				strengthManager.UpdateByPage(0);
				compound.Link(int.Parse(item.useParamStr));
			});
			break;
		case ItemLinKType.Link_EmoSquare:
			this.OpenEventInsyancePanel(1);
			break;
		case ItemLinKType.Link_BloodSquare:
			this.OpenEventInsyancePanel(2);
			break;
		case ItemLinKType.Link_PlayerSkill:
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
				return;
			}
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			wareHouse.Close(null);
			// With several '#'-separated ids, the first one the hero has learned, active or
			// passive, is opened, so order in useParamStr sets priority. If none is learned, tip
			// 5111 is shown. A single id goes through the same learned check below.
			if (item.useParamStr.Contains("#"))
			{
				string[] skillIds = item.useParamStr.Split(new char[]
				{
					'#'
				});
				for (int i = 0; i < skillIds.Length; i++)
				{
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(int.Parse(skillIds[i])) || Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(int.Parse(skillIds[i])))
					{
						this.OpenSkillInfo(int.Parse(skillIds[i]));
						return;
					}
				}
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5111, new object[0]), true, false);
				return;
			}
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(int.Parse(item.useParamStr)) && !Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(int.Parse(item.useParamStr)))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5111, new object[0]), true, false);
				return;
			}
			this.OpenSkillInfo(int.Parse(item.useParamStr));
			break;
		}
		// useParamStr is a pet info id. The pet panel refreshes around it and opens page 2 when
		// the hero owns a pet with that id, page 0 otherwise, then scrolls to it. The welfare
		// panel is closed first so it does not stay over the pet panel.
		case ItemLinKType.Link_PetAttr:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.Pet))
			{
				return;
			}
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			if (wareHouse != null)
			{
				wareHouse.Close(null);
			}
			if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare))
			{
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare);
			}
			MiracleUIManager.Instance.ShowPanel<MiracleUIPet>((MiracleEnumType.UIType)30, Vector3.zero, delegate(MiracleUIPet uiPet)
			{
				if (uiPet != null)
				{
					uiPet.OnBtnPetClick(null);
					uiPet.petControler.RefreshPanel(true, uint.Parse(item.useParamStr));
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Exists((PetData s) => s.infoId == int.Parse(item.useParamStr)))
					{
						uiPet.petControler.ShowPetPage(2);
					}
					else
					{
						uiPet.petControler.ShowPetPage(0);
					}
					uiPet.petControler.RollToTargetSelect(int.Parse(item.useParamStr));
				}
			});
			break;
		}
		case ItemLinKType.Link_OnlinePractice:
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.OnHook))
			{
				return;
			}
			MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel, Vector3.zero, delegate(UIOnlinePracticePanel practice)
			{
				practice.ShowPanle(true);
			});
			break;
		case ItemLinKType.Link_HorseAttrUI:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.Horse))
			{
				return;
			}
			if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare))
			{
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare);
			}
			// type ends up as the integer in useParamStr, or 0 when it does not parse, because
			// TryParse always writes its out argument. It is passed with page 0 to OpenHorsePanel.
			int type = 1;
			int.TryParse(item.useParamStr, out type);
			this.OpenHorsePanel(0, type);
			break;
		}
		case ItemLinKType.Link_HorseAdvance:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.HorseStar))
			{
				return;
			}
			int type = 1;
			int.TryParse(item.useParamStr, out type);
			this.OpenHorsePanel(1, type);
			break;
		}
		case ItemLinKType.Link_HorseWash:
		{
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.HorseChain))
			{
				return;
			}
			int type = 1;
			int.TryParse(item.useParamStr, out type);
			this.OpenHorsePanel(2, type);
			break;
		}
		// Needs the alliance function unlocked and the hero to be in an alliance (tip 5266
		// otherwise). It then returns to the game UI, opens the donate view and sends the alliance
		// wear request.
		case ItemLinKType.Link_GuildContri:
			if (!this.FuncationIsOpen(MiracleEnumType.FunctionPushType.Alliance))
			{
				return;
			}
			if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266, new object[0]), true, false);
				return;
			}
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.GameUI);
			Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate(null);
			Singleton<MiracleAllienceData>.Instance.SendAllienceWearReq();
			break;
		case ItemLinKType.Link_Honor:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo x)
				{
					x.ClickPageEvt(x.m_BtnPages[0].gameObject);
					MiracleUIRoleDataInfo roleData = x.m_RoleData;
					roleData.ShowTile1View(null);
					if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
					{
						MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
					}
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.SevenAim), true, false);
			}
			break;
		case ItemLinKType.Link_ReName:
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo info)
			{
				info.ClickPageEvt(info.m_BtnPages[0].gameObject);
				MiracleUIRoleDataInfo roleData = info.m_RoleData;
				roleData.ReName(null);
			});
			break;
		case ItemLinKType.Link_ResetPoint:
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo info)
			{
				info.ClickPageEvt(info.m_BtnPages[0].gameObject);
				info.m_RoleData.LinkClickToggleEvt(2);
			});
			break;
		case ItemLinKType.Link_Setting:
			MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting, Vector3.zero, delegate(MiracleUISetting setting)
			{
				setting.ShowHungPanelCoroutine(2);
			});
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			break;
		case ItemLinKType.Link_Lotto:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(100))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleTurntableController>(MiracleEnumType.UIType.UILotto, Vector3.zero, delegate(MiracleTurntableController lotto)
				{
					lotto.OpenPanel();
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(100), true, false);
			}
			break;
		case ItemLinKType.Link_DailyActive:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(380))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, delegate(MiracleDailyRewardManager daily)
				{
					daily.ShowPanle(1, delegate
					{
						daily.LinkFirstSelectItem(27);
					});
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(380), true, false);
			}
			break;
		// The chat type is set from item.useType cast to ChatState. ShowInfo runs only when the
		// chat button's first-open flag is already false, and that flag is then cleared.
		case ItemLinKType.Link_CrossRealm:
			MiracleUIManager.Instance.ShowPanel<MiracleChatPanel>((MiracleEnumType.UIType)13, Vector3.zero, delegate(MiracleChatPanel chat)
			{
				if (!MiracleChatButton.Instance.isfirstopen)
				{
					MiracleChatPanel.Instance.ShowInfo();
				}
				MiracleChatButton.Instance.isfirstopen = false;
				Singleton<MiracleChatManager>.Instance.IsChatOpen = true;
				MiracleChatButton.Instance.gameObject.SetActive(false);
				Singleton<MiracleChatManager>.Instance.m_chatType = (MiracleEnumType.ChatState)item.useType;
				MiracleChatPanel.Instance.RegisterClickEvent();
			});
			break;
		case ItemLinKType.Link_GodOfWing:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodWing))
			{
				MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
				wareHouse.Close(null);
				MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, delegate(MiracleUIWingControl wingControl)
				{
					wingControl.ShowGodOfWing();
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(148), true, false);
			}
			break;
		case ItemLinKType.Link_CollectionCard:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIMonsterAltas>((MiracleEnumType.UIType)126, Vector3.zero, delegate(MiracleUIMonsterAltas setting)
				{
					int type = 0;
					int.TryParse(item.useParamStr, out type);
					setting.SetData(2, type);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CollectionCard), true, false);
			}
			break;
		case ItemLinKType.Link_AllenceChangName:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
			{
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
				{
					Singleton<MiracleAllienceData>.Instance.OpenAllience(delegate
					{
						Singleton<MiracleAllienceData>.Instance.allienceInfo.OnClickAllienceChangeNameMenu(null);
					});
				}
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Alliance), true, false);
			}
			break;
		case ItemLinKType.Link_Hallow:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow))
			{
				MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
				wareHouse.Close(null);
				this.GetHawllowInfo();
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(146), true, false);
			}
			break;
		case ItemLinKType.Link_HeadPortiait:
			MiracleUIManager.Instance.ShowPanel<MiracleUIHeadPortrait>((MiracleEnumType.UIType)131, Vector3.zero, delegate(MiracleUIHeadPortrait target)
			{
				int type = 0;
				int.TryParse(item.useParamStr, out type);
				target.OpenUI(type);
			});
			break;
		case ItemLinKType.Link_MeiLanBook:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MeiLanBook))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIMeiLanControl>(MiracleEnumType.UIType.UIMagicBook, Vector3.zero, delegate(MiracleUIMeiLanControl meiLanControl)
				{
					Singleton<MiracleMeiLanData>.Instance.meiLanControl = meiLanControl;
					meiLanControl.ShowMeiLanBook();
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(101), true, false);
			}
			break;
		// Nothing happens when the equipment collection UI is already active; otherwise the reopen
		// flag is set before the status request, so the reply can see it.
		case ItemLinKType.Link_GodEquip:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodEquip))
			{
				if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIEquipCollection))
				{
					Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.IsReOpen = true;
					this.GetGodEquipStatus();
				}
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(102), true, false);
			}
			break;
		case ItemLinKType.Link_Sheild:
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo info)
				{
					info.ClickPageEvt(info.m_BtnPages[4].gameObject);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.EnergyShield), true, false);
			}
			break;
		case ItemLinKType.Link_Rune:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rune))
			{
				MiracleUIManager.Instance.CloseItemBox();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
				MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo playerInfo)
				{
					playerInfo.LinkedContents(5, 0);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Rune), true, false);
			}
			break;
		case ItemLinKType.Link_Talent:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Talent))
			{
				MiracleUIManager.Instance.CloseItemBox();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
				MiracleUIManager.Instance.ShowPanel<MiracleUITalentTreeControl>(MiracleEnumType.UIType.UITalentTree, Vector3.zero, delegate(MiracleUITalentTreeControl setting)
				{
					Singleton<MiracleTalentData>.Instance.talentTreeControl = setting;
					setting.ShowMenu();
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Talent), true, false);
			}
			break;
		case ItemLinKType.Link_Suit:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Suit))
			{
				MiracleUIManager.Instance.CloseItemBox();
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
				MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo playerInfo)
				{
					playerInfo.LinkedContents(6, 0);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Suit), true, false);
			}
			break;
		case ItemLinKType.Link_Transformer:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUITransformer>((MiracleEnumType.UIType)200, Vector3.zero, delegate(MiracleUITransformer ui)
				{
					int type = 0;
					int.TryParse(item.useParamStr, out type);
					ui.Link(ItemLinKType.Link_Transformer, type);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(104), true, false);
			}
			break;
		case ItemLinKType.Link_TransformerUpStar:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUITransformer>((MiracleEnumType.UIType)200, Vector3.zero, delegate(MiracleUITransformer ui)
				{
					int type = 0;
					int.TryParse(item.useParamStr, out type);
					ui.Link(ItemLinKType.Link_TransformerUpStar, type);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(104), true, false);
			}
			break;
		case ItemLinKType.Link_TransformerSkin:
			if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUITransformer>((MiracleEnumType.UIType)200, Vector3.zero, delegate(MiracleUITransformer ui)
				{
					int type = 0;
					int.TryParse(item.useParamStr, out type);
					ui.Link(ItemLinKType.Link_TransformerSkin, type);
				});
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(104), true, false);
			}
			break;
		}
	}

	/// <summary>
	/// Sends an empty status request; the panel is not opened here, only the request is sent.
	/// </summary>
	public void GetGodEquipStatus()
	{
		CmdGodEquipStatusReq cmdGodEquipStatusReq = new CmdGodEquipStatusReq();
		byte[] data = Message<GodEquipStatueReq>.Instance.GetData<CmdGodEquipStatusReq>(cmdGodEquipStatusReq);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Sends an empty holy vessel data request; as with GetGodEquipStatus, only the request is sent
	/// from here.
	/// </summary>
	public void GetHawllowInfo()
	{
		CmdHolyVesselDataReq cmdHolyVesselDataReq = new CmdHolyVesselDataReq();
		byte[] data = Message<HolyVesselDataReqMessage>.Instance.GetData<CmdHolyVesselDataReq>(cmdHolyVesselDataReq);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Enum overload that casts the function type to its integer id and defers to the int version.
	/// </summary>
	public bool FuncationIsOpen(MiracleEnumType.FunctionPushType type)
	{
		return this.FuncationIsOpen((int)type);
	}

	/// <summary>
	/// Returns whether the function is unlocked and, when it is not, shows LanguageInfo 5091's cn
	/// text as a tip, so callers only need to return on false.
	/// </summary>
	public bool FuncationIsOpen(int id)
	{
		bool isOpen = MiracleFunctionPushManager.Instance.IsFuncPush(id);
		if (!isOpen)
		{
			MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn, true, false);
		}
		return isOpen;
	}

	/// <summary>
	/// The warehouse closes inside the callback, after the pet panel has opened its horse page,
	/// instead of before the panel is shown.
	/// </summary>
	public void OpenHorsePanel(int pageIdx, int type)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, delegate(MiracleUIPet info)
		{
			info.OpenHorsePanel(pageIdx, type);
			MiracleUIBackPack wareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
			if (null != wareHouse)
			{
				wareHouse.Close(null);
			}
		});
	}

	/// <summary>
	/// Opens the player info panel on its skill page with the role data view hidden, clears every
	/// skill toggle, then selects and opens info for each list item whose mSkillId equals skillid.
	/// If no item matches, all toggles stay off.
	/// </summary>
	public void OpenSkillInfo(int skillid)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, Vector3.zero, delegate(MiracleUIPlayerInfo info)
		{
			info.m_RoleData.gameObject.SetActive(false);
			info.ClickPageEvt(info.m_BtnPages[1].gameObject);
			List<int> learnedSkillIds = new List<int>();
			foreach (int item in Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.Keys)
			{
				learnedSkillIds.Add(item);
			}
			foreach (int item in Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.Keys)
			{
				learnedSkillIds.Add(item);
			}
			// Each toggle is set off before the id test, so only entries matching skillid end up
			// selected.
			for (int i = 0; i < info.m_SkillControl.skillListItems.Length; i++)
			{
				info.m_SkillControl.skillListItems[i].toggle.Set(false, true);
				if (info.m_SkillControl.skillListItems[i].mSkillId == skillid)
				{
					info.m_SkillControl.skillListItems[i].toggle.Set(true, true);
					info.m_SkillControl.skillListItems[i].OnClickSkillInfoBtn(null);
				}
			}
		});
	}

	/// <summary>
	/// Blocked during a story (tip 5100). Otherwise it finds the event instance that fits the
	/// hero's level and shows tip 5091 when none fits or its condition is not in the unlocked
	/// instance set. GetInfo is called with -1 when no instance fits, but info is only read after
	/// the -1 check.
	/// </summary>
	public void OpenEventInsyancePanel(int eventid)
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5100, new object[0]), true, false);
		}
		else
		{
			MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.EventInstanceId(eventid));
			if (this.EventInstanceId(eventid) != -1)
			{
				if (!Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Contains(info.condition))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
				}
			}
			else
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
			}
		}
	}

	/// <summary>
	/// Returns the id of the first config row with this eventid whose level range includes the
	/// hero's level, ends inclusive, or -1. Example: level 30 matches a row with lvMin 20 and lvMax
	/// 39. Dictionary order decides between overlapping rows.
	/// </summary>
	public int EventInstanceId(int eventid)
	{
		foreach (MiracleEventInfo current in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values)
		{
			if (current.eventid == eventid && current.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && current.lvMax >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
			{
				return current.id;
			}
		}
		return -1;
	}

	/// <summary>
	/// Needs the strengthening function unlocked. It opens player info and, if the warehouse is up,
	/// closes the item box and hides the warehouse before jumping to content 2 at the given page.
	/// </summary>
	public void OpenEnHancePanel(int page)
	{
		if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
		}
		else
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), delegate(MiracleUIPlayerInfo playerInfo)
			{
				if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
				{
					MiracleUIManager.Instance.CloseItemBox();
					MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
				}
				playerInfo.LinkedContents(2, page);
			});
		}
	}

	/// <summary>
	/// Page 1 is gated by SettingHanger, pages 2 and 3 by Kantelu, and any other page opens with no
	/// gate. The player info panel hides, then the strength manager shows page 2; only page 2 also
	/// opens the culture view.
	/// </summary>
	public void OpenEquipStrePanel(int page)
	{
		if (page == 1)
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SettingHanger))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
				return;
			}
		}
		else if (page == 2)
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kantelu))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
				return;
			}
		}
		else if (page == 3)
		{
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kantelu))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
				return;
			}
		}
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPlayerInfo);
		MiracleUIManager.Instance.ShowPanel<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis, Vector3.zero, delegate(MiracleUIEquipItemStrengthManager enhanceInfo)
		{
			enhanceInfo.CurPage = 2;
			enhanceInfo.UpdateByPage(0);
			if (page == 2)
			{
				enhanceInfo.advanceControl.ShowCulture();
			}
		});
	}

	/// <summary>
	/// Sends one use request with count 1. Slot and ids come from itemInfo when present, else from
	/// the bag entry at the saved pos. When the bag has no entry at pos, itemId and itemInfoId stay
	/// 0 and the plain request below is sent with them.
	/// </summary>
	public void UseItem()
	{
		ulong itemId = 0uL;
		uint itempos = 0u;
		int itemInfoId = 0;
		if (this.itemInfo != null)
		{
			itempos = this.itemInfo.pos;
			itemId = this.itemInfo.itemId;
			itemInfoId = this.itemInfo.infoId;
		}
		else
		{
			itempos = this.pos;
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(this.pos))
			{
				MiracleItemInfo miracleItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[this.pos];
				itemId = miracleItemInfo.itemId;
				itemInfoId = miracleItemInfo.infoId;
			}
		}
		// For infoId 1601 or 1602 the request goes straight out only when the
		// "UIUseLevelBreakThrough" key is in twiceTipsHashSet. Otherwise a confirm box worded with
		// the item name asks first, and that same key is passed to ShowBox.
		if (itemInfoId == 1601 || itemInfoId == 1602)
		{
			if (Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("UIUseLevelBreakThrough"))
			{
				CmdItemUseReq cmdItemUseReq = new CmdItemUseReq();
				cmdItemUseReq.pos = itempos;
				cmdItemUseReq.itemId = itemId;
				cmdItemUseReq.count = 1u;
				byte[] data = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdItemUseReq);
				NetClient.Instance.SendData(data, true);
			}
			else
			{
				// The slot and id are captured in locals, so the confirm button sends the values
				// read when UseItem ran even if the card has since changed or closed.
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>((MiracleEnumType.UIType)10, Vector3.zero, delegate(MiracleConfirmBox box)
				{
					ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfoId);
					if (info != null)
					{
						string showWords = Singleton<MiracleLanguageManager>.Instance.GetText(6782, new object[]
						{
							Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID, new object[0])
						});
						box.ShowBox(showWords, delegate
						{
							CmdItemUseReq cmdItemUseReq2 = new CmdItemUseReq();
							cmdItemUseReq2.pos = itempos;
							cmdItemUseReq2.itemId = itemId;
							cmdItemUseReq2.count = 1u;
							byte[] data2 = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdItemUseReq2);
							NetClient.Instance.SendData(data2, true);
						}, null, true, "UIUseLevelBreakThrough", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
					}
				});
			}
			return;
		}
		CmdItemUseReq cmdItemUseReq3 = new CmdItemUseReq();
		cmdItemUseReq3.pos = itempos;
		cmdItemUseReq3.itemId = itemId;
		cmdItemUseReq3.count = 1u;
		byte[] data3 = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(cmdItemUseReq3);
		NetClient.Instance.SendData(data3, true);
	}

	/// <summary>
	/// The item box panel is reset to a render queue starting at 4000 whenever the UI manager
	/// exists. itemInfo and actionDel are cleared only when this card was active, so closing a
	/// hidden card keeps them.
	/// </summary>
	public void Close()
	{
		if (MiracleUIManager.Instance != null)
		{
			MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			if (itemBox != null)
			{
				itemBox.GetComponent<UIPanel>().renderQueue = UIPanel.RenderQueue.StartAt;
				itemBox.GetComponent<UIPanel>().startingRenderQueue = 4000;
			}
		}
		if (base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(false);
			this.itemInfo = null;
			this.actionDel = null;
		}
	}

	/// <summary>
	/// Shows an equipped gem for removal: describes it with the bonus for body slot bpos, hides
	/// every button except the gem button, and sets isWear false and bodyPos so GemEvent sends an
	/// unequip request. An unknown infoId returns before anything is changed.
	/// </summary>
	public void ShowGemUnEquioInfo(int infoId, int bpos)
	{
		this.InitComponent();
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
		if (info == null)
		{
			return;
		}
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(info, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);
		}
		this.m_SprIcon.spriteName = info.icon;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.m_SpriteColor, this.m_SprFx, 0);
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, info.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID, new object[0]);
		this.m_MarketCdLab.text = string.Empty;
		Singleton<ToolHelper>.Instance.SetLevWarn(info.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(info.useLevel);
		this.SetGemDescribe(info, Singleton<ToolHelper>.Instance.GetGemPlusValue(info, (uint)bpos));
		base.transform.localPosition = this.bag_Postion;
		base.gameObject.SetActive(true);
		this.m_SellBtn.SetActive(false);
		this.m_UseBtn.SetActive(false);
		this.m_RebackBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_gemBtn.SetActive(true);
		this.m_DetailBtn.SetActive(false);
		this.m_ChapterBtn.SetActive(false);
		this.m_RuneAdvanceInBtn.SetActive(false);
		this.m_Grid.Reposition();
		this.m_gemLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(76, new object[0]);
		this.itemDataInfo = info;
		this.isWear = false;
		this.bodyPos = bpos;
	}

	/// <summary>
	/// After the text is set, the scroll view is moved to a fixed spot with a fixed clip offset and
	/// reset, so each newly shown description starts from the same scroll position. val carries gem
	/// bonus values and is null for non-gem items.
	/// </summary>
	public void SetGemDescribe(ItemInfo info, int[] val)
	{
		Singleton<ToolHelper>.Instance.SetGemDescribe(this.m_LabDescribe, info, val, 0);
		this.m_LabDescribePanel.transform.localPosition = new Vector3(0f, 81f, 0f);
		this.m_LabDescribePanel.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -7f);
		this.m_LabDescribePanel.ResetPosition();
	}

	/// <summary>
	/// Shows a bag gem for equipping: it keeps the bag item and its config, shows the market
	/// cooldown, and sets isWear true with bodyPos so GemEvent sends an equip request for that
	/// slot.
	/// </summary>
	public void ShowGemConsumInfo(MiracleItemInfo info, int bpos)
	{
		this.InitComponent();
		ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1);
		}
		this.m_SprIcon.spriteName = itemConfig.icon;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, this.m_SpriteColor, this.m_SprFx, 0);
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, itemConfig.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemConfig.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID, new object[0]);
		this.m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(itemConfig.canSell, info.isBind, info.marketCDEnd, itemConfig.itemId);
		Singleton<ToolHelper>.Instance.SetLevWarn(itemConfig.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(itemConfig.useLevel);
		this.SetGemDescribe(itemConfig, Singleton<ToolHelper>.Instance.GetGemPlusValue(itemConfig, (uint)bpos));
		base.transform.localPosition = this.bag_Postion;
		base.gameObject.SetActive(true);
		this.m_SellBtn.SetActive(false);
		this.m_UseBtn.SetActive(false);
		this.m_RebackBtn.SetActive(false);
		this.m_ChapterBtn.SetActive(false);
		this.m_RuneAdvanceInBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_gemBtn.SetActive(true);
		this.m_DetailBtn.SetActive(false);
		this.m_Grid.Reposition();
		this.m_gemLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5274, new object[0]);
		this.itemInfo = info;
		this.itemDataInfo = itemConfig;
		this.isWear = true;
		this.bodyPos = bpos;
	}

	/// <summary>
	/// Display-only view of a bag item: stores the config for the detail link and hides every
	/// button. Unlike ShowBagConsumInfo it leaves itemInfo unchanged.
	/// </summary>
	public void ShowEmotionBagConsumInfo(MiracleItemInfo info)
	{
		this.InitComponent();
		ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
		this.detailInfo = itemConfig;
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1);
		}
		this.m_SprIcon.spriteName = itemConfig.icon;
		this.itemDataInfo = itemConfig;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, this.m_SpriteColor, this.m_SprFx, 0);
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, itemConfig.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemConfig.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID, new object[0]);
		this.m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(itemConfig.canSell, info.isBind, info.marketCDEnd, itemConfig.itemId);
		Singleton<ToolHelper>.Instance.SetLevWarn(itemConfig.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(itemConfig.useLevel);
		this.SetGemDescribe(itemConfig, null);
		base.transform.localPosition = this.bag_Postion;
		base.gameObject.SetActive(true);
		this.m_SellBtn.SetActive(false);
		this.m_UseBtn.SetActive(false);
		this.m_ChapterBtn.SetActive(false);
		this.m_RuneAdvanceInBtn.SetActive(false);
		this.m_RebackBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_gemBtn.SetActive(false);
		this.m_DetailBtn.SetActive(false);
		this.m_Grid.Reposition();
	}

	/// <summary>
	/// Main bag view. It stores the bag item and its config, shows the market cooldown from bind
	/// state and cooldown end, and picks buttons from config. reback true hides sell, use and
	/// return together. Gem, buy-link and detail buttons are always hidden here.
	/// </summary>
	public void ShowBagConsumInfo(MiracleItemInfo info, bool reback = false)
	{
		this.InitComponent();
		this.itemInfo = info;
		ItemInfo itemConfig = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
		this.detailInfo = itemConfig;
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemConfig, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(itemConfig, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemConfig.atlasType == 1);
		}
		this.m_SprIcon.spriteName = itemConfig.icon;
		this.itemDataInfo = itemConfig;
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemConfig.color, this.m_SpriteColor, this.m_SprFx, 0);
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, itemConfig.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(itemConfig.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemConfig.nameID, new object[0]);
		this.m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(itemConfig.canSell, this.itemInfo.isBind, this.itemInfo.marketCDEnd, itemConfig.itemId);
		Singleton<ToolHelper>.Instance.SetLevWarn(itemConfig.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(itemConfig.useLevel);
		this.SetGemDescribe(itemConfig, null);
		base.transform.localPosition = this.bag_Postion;
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.m_ChapterBtn.SetActive(false);
		this.m_RuneAdvanceInBtn.SetActive(false);
		// Example: canSell 2 and unbound shows sell and return; canSell 1 shows only return; use
		// also needs canUse not 0 and the hero's occupation allowed by occCanUse.
		this.m_SellBtn.SetActive(itemConfig.canSell == 2 && !info.isBind && !reback);
		this.m_UseBtn.SetActive(itemConfig.canUse != 0 && !reback && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsOccCanUse(itemConfig.occCanUse));
		this.m_RebackBtn.SetActive((itemConfig.canSell == 1 || itemConfig.canSell == 2) && !reback);
		this.m_gemBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_DetailBtn.SetActive(false);
		// The use button caption depends on useType: 20 and 53 each have their own text, and every
		// other type shows surface text 70.
		if (itemConfig.useType == 20)
		{
			this.m_useLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(917, new object[0]);
		}
		else if (itemConfig.useType == 53)
		{
			this.m_useLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(916, new object[0]);
		}
		else
		{
			this.m_useLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(70, new object[0]);
		}
		this.m_Grid.Reposition();
	}

	/// <summary>
	/// Shows a config item as a preview and adds the buy-link button only when shopLinkSource is
	/// not empty, storing the item so BuyLinkEvent can pass it on.
	/// </summary>
	public void ShowItemLinkInfo(ItemInfo item, Vector3 pos)
	{
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		this.ShowBagConsumInfo(item, pos);
		if (item.shopLinkSource == string.Empty)
		{
			return;
		}
		this.m_BuyLinkBtn.SetActive(true);
		this.itemDataInfo = item;
		this.m_Grid.Reposition();
	}

	/// <summary>
	/// Preview of a config item with no bag instance, at a caller-given position. All action
	/// buttons are hidden except chapter and detail, and the item becomes both the detail and
	/// chapter target.
	/// </summary>
	public void ShowBagConsumInfo(ItemInfo item, Vector3 pos)
	{
		this.InitComponent();
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(item, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
		}
		this.m_SprIcon.spriteName = item.icon;
		// Quality is taken from a fresh config lookup by itemId rather than from item itself.
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.itemId);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.m_SpriteColor, this.m_SprFx, 0);
		this.m_SprIcon.MakePixelPerfect();
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, item.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID, new object[0]);
		this.m_MarketCdLab.text = string.Empty;
		Singleton<ToolHelper>.Instance.SetLevWarn(item.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(item.useLevel);
		this.SetGemDescribe(item, null);
		base.transform.localPosition = pos;
		base.gameObject.SetActive(true);
		this.m_SellBtn.SetActive(false);
		this.m_UseBtn.SetActive(false);
		this.m_RebackBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_gemBtn.SetActive(false);
		// The chapter button needs the chapter suit mode open and is never shown for itemId 12.
		this.m_ChapterBtn.SetActive(Singleton<MiracleMeiLanData>.Instance.IsOpenChapterItemSuit && info.itemId != 12);
		this.m_RuneAdvanceInBtn.SetActive(false);
		this.detailInfo = item;
		this.chapterInfo = item;
		// While the pet UI is active the detail button stays hidden; otherwise it follows the
		// item's showDetail flag, value 1 meaning shown.
		if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
		{
			this.m_DetailBtn.SetActive(item.showDetail == 1);
		}
		else
		{
			this.m_DetailBtn.gameObject.SetActive(false);
		}
		this.m_Grid.Reposition();
		// m_boxInfo is fetched again from the parent when still null, then the box's close
		// background is switched off.
		if (null == this.m_boxInfo)
		{
			this.m_boxInfo = base.transform.parent.GetComponent<MiracleUIItemBoxInfo>();
		}
		if (null != this.m_boxInfo)
		{
			this.m_boxInfo.SetCloseBGActive(false);
		}
	}

	/// <summary>
	/// Rune preview at a caller-given position whose only action button is the put-in button. It
	/// stores del for OnClickRuneAdvanceIn and sets detailInfo, though the detail button stays
	/// hidden.
	/// </summary>
	public void ShowRuneConsumInfo(ItemInfo item, Vector3 pos, Action del = null)
	{
		this.InitComponent();
		this.actionDel = del;
		Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, this.m_SprIcon, 0);
		Singleton<ToolHelper>.Instance.SetRuneStep(item, this.m_RuneLock);
		if (this.m_SprIcon.transform.FindChild("UI_PetLock") != null)
		{
			this.m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType == 1);
		}
		this.m_SprIcon.spriteName = item.icon;
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.itemId);
		Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.m_SpriteColor, this.m_SprFx, 0);
		this.m_SprIcon.MakePixelPerfect();
		Singleton<ToolHelper>.Instance.LoadTexture(this.m_tex, item.color, 0);
		this.m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color, 0);
		this.m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID, new object[0]);
		this.m_MarketCdLab.text = string.Empty;
		Singleton<ToolHelper>.Instance.SetLevWarn(item.useLevel, this.m_LabUseLv, 0);
		this.m_LabUseLv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(item.useLevel);
		this.SetGemDescribe(item, null);
		base.transform.localPosition = pos;
		base.gameObject.SetActive(true);
		this.m_SellBtn.SetActive(false);
		this.m_UseBtn.SetActive(false);
		this.m_RebackBtn.SetActive(false);
		this.m_BuyLinkBtn.SetActive(false);
		this.m_gemBtn.SetActive(false);
		this.m_ChapterBtn.SetActive(false);
		this.m_RuneAdvanceInBtn.SetActive(true);
		this.detailInfo = item;
		this.m_DetailBtn.gameObject.SetActive(false);
		this.m_Grid.Reposition();
		if (null == this.m_boxInfo)
		{
			this.m_boxInfo = base.transform.parent.GetComponent<MiracleUIItemBoxInfo>();
		}
		if (null != this.m_boxInfo)
		{
			this.m_boxInfo.SetCloseBGActive(false);
		}
	}
}
