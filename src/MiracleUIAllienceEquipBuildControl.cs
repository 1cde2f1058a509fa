/*
 * Drives the guild equipment-making panel on NGUI widgets. The player filters recipe rows by
 * occupation and stage, picks a row, sees its costs, output success rates and bless progress, and
 * sends a make request. ShowMenu runs Init once, sets default filters in ShowEquipSelect, then
 * calls RefreshItems, which may wait for the row prefab to load. RefreshItems auto-selects the
 * first buildable row and calls UpdateMenuInfo. OnClickBuild sets canOperate to false and plays
 * the NPC animation, which leads to ConfirmBuld. The lock is released only when a bag-add event
 * delivers one of the selected recipe's outputs. selectID, with -1 meaning no selection, and
 * canOperate are the state most handlers check first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIAllienceEquipBuildControl : MonoBehaviour {
	/// <summary>
	/// Pool of recipe rows. Rows are reused across refreshes, and rows beyond the current recipe
	/// count are deactivated rather than destroyed.
	/// </summary>
	private List<MiracleUIAllienceEquipBuildItem> ItemList = new List<MiracleUIAllienceEquipBuildItem>();

	/// <summary>
	/// Grid that parents the rows. RefreshItems repositions it and expects its parent to carry a
	/// UIScrollView.
	/// </summary>
	private UIGrid itemTransParent;

	/// <summary>
	/// Row prefab, loaded asynchronously on the first ShowMenu and null until that load completes.
	/// </summary>
	private GameObject equipItemPre;

	/// <summary>
	/// The four per-slot lists below are filled in Init in slot order 0..3. ShowDetailInfo uses
	/// IndexOf on this list to turn a clicked icon into a slot index.
	/// </summary>
	private List<UISprite> itemIconStr;

	private List<UISprite> itemIconBgStr;

	private List<UILabel> itemBgIconStr;

	private List<UILabel> sucessStr;

	/// <summary>
	/// Icon names shown in the four output slots when no recipe is selected.
	/// </summary>
	private string[] m_defaultIcons;

	private ItemInfo[] items;

	/// <summary>
	/// Id of the selected GuildEquipMakingInfo, or -1 for none. It is cleared by filter changes and
	/// by closing the panel.
	/// </summary>
	private int selectID = -1;

	private UILabel costMoneyLab;

	private UILabel costContributionLab;

	private UILabel costMagCrystalLab;

	/// <summary>
	/// Set by UpdateMenuInfo only while a recipe is selected: true when contribution, coin or
	/// crystal is below the recipe's cost. OnClickBuild refuses to build while it is true.
	/// </summary>
	private bool moneyNotEngough;

	private bool canBuild;

	/// <summary>
	/// Interaction lock. It is false from a build click until CanContinueStartBuild, and while
	/// false it blocks selection, detail popups, filter popups and the add-currency buttons.
	/// </summary>
	private bool canOperate = true;

	/// <summary>
	/// Highlight sprite of the selected row, returned by the row's OnClickSelect. It is disabled
	/// before another row takes over.
	/// </summary>
	private UISprite selectBgSpr;

	private GameObject equip_OccObj;

	private UILabel equip_CurOccLab;

	/// <summary>
	/// Current occupation filter. Its value equals the name of a child button in the occupation
	/// popup.
	/// </summary>
	private int equip_CurOcc;

	private GameObject equip_StateObj;

	private UILabel equip_CurStateLab;

	/// <summary>
	/// Current stage filter, matching the child button names 3..12 in the stage popup.
	/// </summary>
	private int equip_CurState;

	private UISprite buildSprBtn;

	private GameObject newItemObj;

	private UISprite newItemIconSpr;

	private GameObject[] m_NewEquipStarsStr;

	private UISprite newItemColorSpr;

	/// <summary>
	/// Bag grid id of the last made item, recorded by UpdateNewItemGet and read back when the
	/// result icon is shown or clicked.
	/// </summary>
	private ulong newItemGridID;

	private bool haveInit;

	/// <summary>
	/// NPC animation controller, delivered through GetMiracleUINpcAnimControl. It is null before
	/// creation and after CreateNpcModle(false), in which case StartBuld calls its callback
	/// directly.
	/// </summary>
	private MiracleUINpcAnimControl buildAnimObj;

	private UITexture npcTextrue;

	private UIProgressBar m_BlessBar;

	private UILabel m_BlessValueLab;

	public void Init()
	{
		this.haveInit = true;
		Transform transform = base.transform;
		this.costMoneyLab = transform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum1").GetComponent<UILabel>();
		this.costContributionLab = transform.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2").GetComponent<UILabel>();
		this.costMagCrystalLab = transform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2").GetComponent<UILabel>();
		this.itemTransParent = transform.Find("WeaponsList/Gride").GetComponent<UIGrid>();
		this.equip_OccObj = transform.Find("WeaponsContent/OccSelect/OCC/UI_BG").gameObject;
		// Wires buttons named 2, 3, 5, 6, 8 and 9. Those are the skipped-4-and-7 values in 2..9,
		// and the same values ShowEquipSelect can assign.
		for (int i = 2; i < 10; i++)
		{
			if (i != 4)
			{
				if (i != 7)
				{
					UIEventListener.Get(this.equip_OccObj.transform.Find(i.ToString()).gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelectOcc);
				}
			}
		}
		this.equip_CurOccLab = transform.Find("WeaponsContent/OccSelect/OCC/Label").gameObject.GetComponent<UILabel>();
		// A click on the popup background itself closes it.
		UIEventListener.Get(this.equip_OccObj).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseEquipSelect);
		this.equip_StateObj = transform.Find("WeaponsContent/StateSelect/State/UI_BG").gameObject;
		// Wires the ten stage buttons, named 3 through 12.
		for (int j = 3; j < 13; j++)
		{
			UIEventListener.Get(this.equip_StateObj.transform.Find(j.ToString()).gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelectState);
		}
		this.equip_CurStateLab = transform.Find("WeaponsContent/StateSelect/State/Label").gameObject.GetComponent<UILabel>();
		UIEventListener.Get(this.equip_StateObj).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseEquipSelect);
		// The label's parent object is the opener. OnClickOpenEquipSelect tells the two popups
		// apart by that parent's name, "OCC" or "State".
		UIEventListener.Get(this.equip_CurOccLab.parent.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenEquipSelect);
		UIEventListener.Get(this.equip_CurStateLab.parent.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenEquipSelect);
		this.m_defaultIcons = new string[4];
		this.itemIconStr = new List<UISprite>();
		this.itemIconBgStr = new List<UISprite>();
		this.itemBgIconStr = new List<UILabel>();
		this.sucessStr = new List<UILabel>();
		this.items = new ItemInfo[4];
		// Traced: slot 0 and slot 1 both read 55030, because the id changes only after slot 1's
		// lookup; slots 2 and 3 read 55031. A null lookup would throw at info.icon.
		int iconItemId = 55030;
		for (int k = 0; k < 4; k++)
		{
			GameObject slotObject = transform.Find("WeaponsContent/" + (k + 1).ToString()).gameObject;
			this.itemIconStr.Add(slotObject.transform.Find("Sprite_GoodsIcon").GetComponent<UISprite>());
			this.itemIconBgStr.Add(slotObject.transform.Find("UI_ItemRank").GetComponent<UISprite>());
			this.itemBgIconStr.Add(slotObject.transform.Find("Label_Quality").GetComponent<UILabel>());
			this.sucessStr.Add(slotObject.transform.Find("Label_ForgingNum").GetComponent<UILabel>());
			UIEventListener.Get(this.itemIconStr[k].gameObject).onClick = new UIEventListener.VoidDelegate(this.ShowDetailInfo);
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(iconItemId);
			this.m_defaultIcons[k] = info.icon;
			this.items[k] = info;
			if (k > 0)
			{
				iconItemId = 55031;
			}
		}
		UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickHiden);
		UIEventListener.Get(transform.Find("Backgroud/Sprite").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickCloseItemBox);
		this.buildSprBtn = transform.Find("WeaponsContent/UI_Btn_Make").GetComponent<UISprite>();
		UIEventListener.Get(this.buildSprBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBuild);
		this.newItemObj = transform.Find("NewItemGet").gameObject;
		this.newItemIconSpr = transform.Find("NewItemGet/Icon").GetComponent<UISprite>();
		this.newItemColorSpr = transform.Find("NewItemGet/Color").GetComponent<UISprite>();
		UIEventListener.Get(this.newItemIconSpr.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickShowNewItem);
		// Three star objects, switched by UpdateStarInfo to show the new item's star count.
		this.m_NewEquipStarsStr = new GameObject[3];
		this.m_NewEquipStarsStr[0] = transform.transform.Find("NewItemGet/Star01").gameObject;
		this.m_NewEquipStarsStr[1] = transform.transform.Find("NewItemGet/Star02").gameObject;
		this.m_NewEquipStarsStr[2] = transform.transform.Find("NewItemGet/Star03").gameObject;
		this.npcTextrue = transform.Find("BuildTexture/Texture").GetComponent<UITexture>();
		this.npcTextrue.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
		this.m_BlessBar = transform.Find("WeaponsContent/Line").GetComponent<UIProgressBar>();
		this.m_BlessValueLab = transform.Find("WeaponsContent/Line/Label_LineNum").GetComponent<UILabel>();
		// Two add buttons share one handler, which branches on the name "BtnAdd3".
		UIEventListener.Get(transform.Find("WeaponsContent/ConsumeNode1/Label_ConsumeNum2/BtnAdd2").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAddCurrency);
		UIEventListener.Get(transform.Find("WeaponsContent/ConsumeNode2/Label_ConsumeNum2/BtnAdd3").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAddCurrency);
	}

	public void ShowDetailInfo(GameObject go)
	{
		// Nothing is shown without a selected recipe or while a build is in progress.
		if (this.selectID == -1 || !this.canOperate)
		{
			return;
		}
		UISprite item = go.GetComponent<UISprite>();
		// Maps the clicked icon to its slot. Only the four slot icons have this handler, so -1 is
		// not expected from those clicks.
		int slotIndex = this.itemIconStr.IndexOf(item);
		if (slotIndex != -1)
		{
			GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(this.selectID);
			if (info == null)
			{
				return;
			}
			int itemId = info.itemid[slotIndex];
			EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemId);
			if (equipInfo == null)
			{
				return;
			}
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				MiracleItemInfo miracleItemInfo = new MiracleItemInfo();
				miracleItemInfo.Data2ItemData(equipInfo);
				// The lambda runs when the panel is ready and reads the captured recipe and slot.
				// A cansell value of exactly 1 marks the preview as bound.
				miracleItemInfo.isBind = (info.cansell[slotIndex] == 1);
				m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo(miracleItemInfo, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
			});
		}
	}

	public void OnClickOpenEquipSelect(GameObject go)
	{
		if (this.canOperate)
		{
			if (go.name.Equals("OCC"))
			{
				this.equip_OccObj.SetActive(true);
				// Turns on the toggle whose child name equals the current filter, so the popup
				// opens showing the active choice.
				this.equip_OccObj.transform.Find(this.equip_CurOcc.ToString()).GetComponent<UIToggle>().Set(true, true);
			}
			else if (go.name.Equals("State"))
			{
				this.equip_StateObj.SetActive(true);
				this.equip_StateObj.transform.Find(this.equip_CurState.ToString()).GetComponent<UIToggle>().Set(true, true);
			}
			// Opening a popup also closes any item detail box and hides the last made item.
			this.CloseItemBox();
			this.ControlShowNewItem(false, 1);
		}
	}

	public void ShowMenu()
	{
		if (!this.haveInit)
		{
			this.Init();
		}
		// Clears any lock left from an earlier session before the button colour is set.
		this.canOperate = true;
		this.UpdateBtnColor();
		this.ShowEquipSelect();
		// The first open loads the prefab and refreshes in the callback, so the refresh may run
		// after the rest of this method. Later opens refresh at once.
		if (null == this.equipItemPre)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceWeaponItem", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				this.equipItemPre = (GameObject)asset;
				this.RefreshItems();
			});
		}
		else
		{
			this.RefreshItems();
		}
		this.canOperate = true;
		this.ControlShowNewItem(false, 1);
		this.CreateNpcModle(true);
		this.ShowNpcBuildTextrue(true);
		this.canBuild = true;
	}

	public void ShowEquipSelect()
	{
		// Maps occupation pairs to one filter value: 1 and 2 give 2, 4 and 5 give 5, 7 and 8 give
		// 8, while 3, 6 and 9 map to themselves. Any other value leaves the previous filter in
		// place.
		switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
		{
		case 1:
		case 2:
			this.equip_CurOcc = 2;
			break;
		case 3:
			this.equip_CurOcc = 3;
			break;
		case 4:
		case 5:
			this.equip_CurOcc = 5;
			break;
		case 6:
			this.equip_CurOcc = 6;
			break;
		case 7:
		case 8:
			this.equip_CurOcc = 8;
			break;
		case 9:
			this.equip_CurOcc = 9;
			break;
		}
		// Stages come in 50-level bands from level 150 onward. For example, level 260 falls in
		// 250–299 and gives stage 6, any level up to 149 gives 3, and 550 and above give 12.
		int lv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
		if (lv <= 149)
		{
			this.equip_CurState = 3;
		}
		else if (lv >= 150 && lv <= 199)
		{
			this.equip_CurState = 4;
		}
		else if (lv >= 200 && lv <= 249)
		{
			this.equip_CurState = 5;
		}
		else if (lv >= 250 && lv <= 299)
		{
			this.equip_CurState = 6;
		}
		else if (lv >= 300 && lv <= 349)
		{
			this.equip_CurState = 7;
		}
		else if (lv >= 350 && lv <= 399)
		{
			this.equip_CurState = 8;
		}
		else if (lv >= 400 && lv <= 449)
		{
			this.equip_CurState = 9;
		}
		else if (lv >= 450 && lv <= 499)
		{
			this.equip_CurState = 10;
		}
		else if (lv >= 500 && lv <= 549)
		{
			this.equip_CurState = 11;
		}
		else if (lv >= 550)
		{
			this.equip_CurState = 12;
		}
		// Lowers the stage until the building level is at least stage minus 2. Example: stage 6
		// with building level 2 steps 6 to 5 to 4 and stops, because 2 >= 4 - 2.
		int buildingData = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_ArmorMakingShop);
		bool keepLowering = true;
		while (keepLowering)
		{
			if (buildingData >= this.equip_CurState - 2)
			{
				keepLowering = false;
			}
			else
			{
				this.equip_CurState--;
			}
		}
		this.equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(this.equip_CurOcc);
		this.equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(this.equip_CurState);
	}

	public void OnClickSelectOcc(GameObject go)
	{
		DebugUtil.Log("OnClickSelectOcc  " + go.name);
		// The button's name is its occupation value and must parse as an int.
		this.equip_CurOcc = int.Parse(go.name);
		this.equip_OccObj.SetActive(false);
		this.equip_CurOccLab.text = Singleton<MiracleAllienceData>.Instance.Get_OccName(this.equip_CurOcc);
		// Clearing the selection lets RefreshItems auto-select the first buildable row of the new
		// list.
		this.selectID = -1;
		this.RefreshItems();
	}

	public void OnClickSelectState(GameObject go)
	{
		DebugUtil.Log("OnClickSelectState  " + go.name);
		this.equip_CurState = int.Parse(go.name);
		this.equip_StateObj.SetActive(false);
		this.equip_CurStateLab.text = Singleton<MiracleAllienceData>.Instance.Get_StateName(this.equip_CurState);
		this.selectID = -1;
		this.RefreshItems();
	}

	public void OnClickCloseEquipSelect(GameObject go)
	{
		// go is the popup background (UI_BG). Its grandparent, OccSelect or StateSelect, tells
		// which popup to hide.
		if (go.transform.parent.parent.name.Equals("OccSelect"))
		{
			this.equip_OccObj.SetActive(false);
		}
		else if (go.transform.parent.parent.name.Equals("StateSelect"))
		{
			this.equip_StateObj.SetActive(false);
		}
	}

	public void RefreshItems()
	{
		List<GuildEquipMakingInfo> recipes = new List<GuildEquipMakingInfo>();
		// Only recipes whose buildingId is 5 and whose occ and stage match both filters are
		// listed, in the dictionary's enumeration order.
		int key = 5;
		int buildingData = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_ArmorMakingShop);
		foreach (KeyValuePair<int, GuildEquipMakingInfo> recipeEntry in InfoMgr<GuildEquipMakingInfo>.Instance.InfoDic)
		{
			if (recipeEntry.Value.buildingId == key && recipeEntry.Value.occ == this.equip_CurOcc && recipeEntry.Value.stage == this.equip_CurState)
			{
				recipes.Add(recipeEntry.Value);
			}
		}
		// Filter caption built from text 6397 with the occupation and stage names, passed to every
		// row.
		string occAndState = Singleton<MiracleLanguageManager>.Instance.GetText(6397, new object[]
		{
			Singleton<MiracleAllienceData>.Instance.Get_OccName(this.equip_CurOcc),
			Singleton<MiracleAllienceData>.Instance.Get_StateName(this.equip_CurState)
		});
		int i;
		for (i = 0; i < recipes.Count; i++)
		{
			// Rows the list already owns are reactivated and re-initialised. Instantiation happens
			// only when there are more recipes than pooled rows, so equipItemPre must already be
			// loaded.
			if (this.ItemList.Count > i && !this.ItemList[i].gameObject.activeInHierarchy)
			{
				this.ItemList[i].gameObject.SetActive(true);
			}
			if (i < this.ItemList.Count)
			{
				// The row name carries the recipe id, which OnClickSelect parses back with
				// int.Parse.
				this.ItemList[i].gameObject.name = recipes[i].id.ToString();
				this.ItemList[i].InitInfo(recipes[i], buildingData, recipes[i].openBuildingLevel, occAndState);
			}
			else
			{
				GameObject itemObject = MiracleResourceManager.Instance.Instantiate(this.equipItemPre, "UI_AllianceWeaponItem");
				itemObject.transform.parent = this.itemTransParent.transform;
				itemObject.transform.localScale = Vector3.one;
				itemObject.name = recipes[i].id.ToString();
				MiracleUIAllienceEquipBuildItem buildItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceEquipBuildItem>(itemObject);
				buildItem.InitInfo(recipes[i], buildingData, recipes[i].openBuildingLevel, occAndState);
				UIEventListener.Get(itemObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelect);
				this.ItemList.Add(buildItem);
			}
		}
		// Hides leftover rows. Example: 5 pooled rows and 3 recipes give a surplus of 2, so rows 3
		// and 4 are deactivated.
		int surplus = this.ItemList.Count - recipes.Count;
		if (surplus > 0)
		{
			for (i = recipes.Count; i < recipes.Count + surplus; i++)
			{
				this.ItemList[i].gameObject.SetActive(false);
			}
		}
		this.itemTransParent.repositionNow = true;
		this.itemTransParent.Reposition();
		this.itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		// Auto-selects only when nothing is selected and the first row can be built. Otherwise the
		// panel stays in its no-selection state. OnClickSelect itself returns while canOperate is
		// false.
		if (this.selectID == -1 && recipes.Count > 0 && this.ItemList[0].canBuild)
		{
			this.OnClickSelect(this.ItemList[0].gameObject);
		}
		this.UpdateMenuInfo();
	}

	public void UpdateMenuInfo()
	{
		float barValue = 0f;
		// No selection: the coin and crystal labels are hidden, the slots show placeholders with
		// quality 2 in slot 0 and 4 in the others, the highlight is cleared, and the bar stays at
		// 0.
		if (this.selectID == -1)
		{
			this.costMoneyLab.gameObject.SetActive(false);
			this.costMagCrystalLab.gameObject.SetActive(false);
			this.costContributionLab.text = string.Empty;
			for (int i = 0; i < this.itemIconStr.Count; i++)
			{
				Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(this.items[i], this.itemIconStr[i], 0);
				this.itemIconStr[i].spriteName = this.m_defaultIcons[i];
				this.sucessStr[i].text = string.Empty;
				int sqSpriteName = 2;
				if (i > 0)
				{
					sqSpriteName = 4;
				}
				Singleton<ToolHelper>.Instance.SetItemStaticQulity(sqSpriteName, this.itemIconBgStr[i], null);
			}
			if (null != this.selectBgSpr)
			{
				this.selectBgSpr.enabled = false;
				this.selectBgSpr = null;
			}
		}
		else
		{
			// Assumes the selected id resolves to a recipe. Each label reads "held/needed" and
			// turns unEnoughColor when the held amount is short.
			GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(this.selectID);
			this.costContributionLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute) + "/" + info.consumContri;
			this.costContributionLab.color = (((long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute) >= info.consumContri) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
			int costCount = 0;
			this.costMoneyLab.gameObject.SetActive(info.consumMoney > 0);
			this.costMoneyLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.coin) + "/" + info.consumMoney;
			this.costMoneyLab.color = ((Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)info.consumMoney) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
			if (info.consumMoney > 0)
			{
				costCount++;
			}
			this.costMagCrystalLab.gameObject.SetActive(info.consumMagCyanite > 0);
			this.costMagCrystalLab.text = Singleton<MiracleAllienceData>.Instance.CoinCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal) + "/" + info.consumMagCyanite;
			this.costMagCrystalLab.color = ((Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal >= (uint)info.consumMagCyanite) ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
			if (info.consumMagCyanite > 0)
			{
				costCount++;
			}
			// With both coin and crystal costs the labels sit side by side at x 380 and 160.
			// Otherwise both sit at x 270, which overlaps them only when both are hidden.
			if (costCount == 2)
			{
				this.costMoneyLab.transform.localPosition = new Vector3(380f, -218f, 0f);
				this.costMagCrystalLab.transform.localPosition = new Vector3(160f, -218f, 0f);
			}
			else
			{
				this.costMoneyLab.transform.localPosition = new Vector3(270f, -218f, 0f);
				this.costMagCrystalLab.transform.localPosition = new Vector3(270f, -218f, 0f);
			}
			if ((long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute) < info.consumContri || (uint)info.consumMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin || (uint)info.consumMagCyanite > Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal)
			{
				this.moneyNotEngough = true;
			}
			else
			{
				this.moneyNotEngough = false;
			}
			// Bless progress as a fraction. Example: a make value of 30 with maxbless 120 gives
			// 0.25, shown as 25%.
			barValue = Singleton<MiracleAllienceData>.Instance.GetAllienceEquipMakeValue(this.selectID) / (float)info.maxbless;
			VipPrivilegeInfo vipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
			bool hasVipBonus = vipInfo != null && vipInfo.bandofwarriorsMakeEquipAppearprobability != 0;
			for (int j = 0; j < this.itemIconStr.Count; j++)
			{
				// The recipe's itemid, sucess and cansell arrays are indexed by slot 0..3, so each
				// needs at least four entries.
				ItemInfo outputInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.itemid[j]);
				if (outputInfo != null)
				{
					Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(outputInfo, this.itemIconStr[j], 0);
					this.itemIconStr[j].spriteName = outputInfo.icon;
					this.itemBgIconStr[j].color = Singleton<ToolHelper>.Instance.GetRGBColor(outputInfo.color);
					Singleton<ToolHelper>.Instance.SetItemStaticQulity(outputInfo.color, this.itemIconBgStr[j], null);
					// sucess is divided by 10000 and shown with a percent sign, so 25000 shows as
					// 2.5%. Results below 1, meaning raw values under 10000, show text 5888
					// instead of a number.
					float successPercent = (float)info.sucess[j] / 10000f;
					if (successPercent < 1f)
					{
						this.sucessStr[j].text = Singleton<MiracleLanguageManager>.Instance.GetText(5888, new object[0]);
					}
					else
					{
						this.sucessStr[j].text = Singleton<ToolHelper>.Instance.Format(successPercent) + "%";
					}
					// The VIP bonus is appended only to slots 0 and 1. The raw value / 10000 * 100
					// turns 500 into 5.
					if (hasVipBonus)
					{
						if (j == 0)
						{
							this.sucessStr[j].text = Singleton<MiracleLanguageManager>.Instance.GetText(5341, new object[]
							{
								this.sucessStr[j].text,
								(float)vipInfo.bandofwarriorsMakeEquipAppearprobability / 10000f * 100f
							});
						}
						else if (j == 1)
						{
							this.sucessStr[j].text = Singleton<MiracleLanguageManager>.Instance.GetText(5342, new object[]
							{
								this.sucessStr[j].text,
								(float)vipInfo.bandofwarriorsMakeEquipAppearprobability / 10000f * 100f
							});
						}
					}
				}
				else
				{
					DebugUtil.Log("error data " + info.id.ToString());
				}
			}
		}
		this.UpdateBlessBar(barValue);
	}

	public void UpdateBlessBar(float barValue)
	{
		this.m_BlessBar.value = barValue;
		// The format "{0:0}" rounds to a whole number, so 0.256 shows as 26%.
		this.m_BlessValueLab.text = string.Format("{0:0}", barValue * 100f) + "%";
	}

	public void OnClickBuild(GameObject go)
	{
		// Checks run in order: selection, row buildable, at least one free bag slot, hero level
		// against canbuildLv, costs, and the lock. Each failure shows its own tip and returns
		// before the item box is closed.
		if (this.selectID == -1)
		{
			return;
		}
		if (this.canBuild)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1u)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5897, new object[0]), true, false);
				return;
			}
			GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(this.selectID);
			if (info != null && info.canbuildLv > (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5317, new object[]
				{
					Singleton<ToolHelper>.Instance.GetCurLvlShowName(info.canbuildLv)
				}), true, false);
				return;
			}
			if (this.moneyNotEngough)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5230, new object[0]), true, false);
				return;
			}
			if (this.canOperate)
			{
				DebugUtil.Log("OnClickBuild " + this.selectID.ToString());
				// Locks the panel and greys the button. The lock is released only by
				// CanContinueStartBuild.
				this.canOperate = false;
				this.UpdateBtnColor();
				this.StartBuld(new Action(this.ConfirmBuld));
			}
		}
		else
		{
			DebugUtil.Log("can not build");
		}
		this.CloseItemBox();
		this.ControlShowNewItem(false, 1);
	}

	public void CloseItemBox()
	{
		MiracleTaskMoveControl.Instance.CloseItemBox();
	}

	public void OnClickCloseItemBox(GameObject go)
	{
		if (this.canBuild)
		{
			this.CloseItemBox();
		}
	}

	public void UpdateBtnColor()
	{
		if (this.canOperate)
		{
			// Swaps the button between the normal and gray variants of its atlas, assigning only
			// when the atlas actually changes.
			UIAtlas uIAtlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.buildSprBtn.atlas);
			if (this.buildSprBtn.atlas != uIAtlas)
			{
				this.buildSprBtn.atlas = uIAtlas;
			}
		}
		else
		{
			UIAtlas uIAtlas2 = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.buildSprBtn.atlas);
			if (this.buildSprBtn.atlas != uIAtlas2)
			{
				this.buildSprBtn.atlas = uIAtlas2;
			}
		}
	}

	public void ConfirmBuld()
	{
		Proto.CmdGuildBuildingEquipMakeReq cmdGuildBuildingEquipMakeReq = new Proto.CmdGuildBuildingEquipMakeReq();
		// selectID is read when the request is sent, which can be after the NPC animation rather
		// than at the click.
		cmdGuildBuildingEquipMakeReq.id = this.selectID;
		byte[] data = Message<AllienceEquipMakeReq>.Instance.GetData<Proto.CmdGuildBuildingEquipMakeReq>(cmdGuildBuildingEquipMakeReq);
		Net.NetClient.Instance.SendData(data, true);
	}

	public void OnClickSelect(GameObject go)
	{
		if (!this.canOperate)
		{
			return;
		}
		MiracleUIAllienceEquipBuildItem buildItem = go.GetComponent<MiracleUIAllienceEquipBuildItem>();
		// The row name was set to the recipe id in RefreshItems.
		int recipeId = int.Parse(go.name);
		if (!buildItem.canBuild)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004909, new object[0]), true, false);
			return;
		}
		// Clicking the already selected row changes nothing except closing the boxes below.
		if (buildItem.canBuild && this.selectID != recipeId)
		{
			this.selectID = recipeId;
			DebugUtil.Log("OnClickSelect " + this.selectID.ToString());
			if (null != this.selectBgSpr)
			{
				this.selectBgSpr.enabled = false;
			}
			this.canBuild = buildItem.canBuild;
			// The new row's highlight replaces the old one, then costs and slots are redrawn for
			// the new id.
			this.selectBgSpr = buildItem.OnClickSelect();
			this.selectBgSpr.enabled = true;
			this.UpdateMenuInfo();
		}
		this.CloseItemBox();
		this.ControlShowNewItem(false, 1);
	}

	public void OnClickHiden(GameObject go)
	{
		// go is not read, which lets OnClickAddCurrency pass null. Besides clearing the selection,
		// this closes the panel, destroys the NPC model and reopens tab 3 of the alliance info if
		// it is active.
		this.selectID = -1;
		MiracleUIManager.Instance.StopTreasureLoading();
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_ArmorStore);
		this.CreateNpcModle(false);
		this.CloseItemBox();
		if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo && Singleton<MiracleAllienceData>.Instance.allienceInfo.gameObject.activeSelf)
		{
			Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(3);
		}
	}

	public void OnClickShowNewItem(GameObject go)
	{
		MiracleItemInfo newItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(this.newItemGridID);
		if (newItem != null)
		{
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemBoxInfo, Vector3.zero, delegate(MiracleUIItemBoxInfo m_BoxInfo)
			{
				m_BoxInfo.equipItemBox.ShowEquipItem(newItem, new Vector3(350f, 0f, 0f), MiracleEnumType.PackBackType.None, MiracleEnumType.WareHouseType.None, null);
			});
		}
	}

	/// <summary>
	/// itemColor picks the burst effect: 2 and 3 each have their own, 4, 6, 7 and 8 share one, and
	/// any other value, including the default 1, shows none.
	/// </summary>
	public void ControlShowNewItem(bool isSHow, int itemColor = 1)
	{
		if (isSHow != this.newItemObj.activeInHierarchy)
		{
			this.newItemObj.SetActive(isSHow);
		}
		if (isSHow)
		{
			// Effects created by CreatParticle are named "Particle", so the previous one is found
			// and destroyed before a new one is loaded. The effect here is not timed, so it stays
			// until the next show.
			Transform oldParticle = this.newItemObj.transform.Find("Particle");
			if (null != oldParticle)
			{
				NGUITools.Destroy(oldParticle.gameObject);
				oldParticle = null;
			}
			MiracleItemInfo itemByGridID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(this.newItemGridID);
			if (itemByGridID != null)
			{
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemByGridID.infoId);
				Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, this.newItemIconSpr, 0);
				this.newItemIconSpr.spriteName = info.icon;
				Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, this.newItemColorSpr, null);
				this.UpdateStarInfo(info.starNum);
			}
			switch (itemColor)
			{
			case 2:
				this.CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lv", this.newItemObj.transform, Vector3.zero, 2.5f, false);
				break;
			case 3:
				this.CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_lan", this.newItemObj.transform, Vector3.zero, 2.5f, false);
				break;
			case 4:
			case 6:
			case 7:
			case 8:
				this.CreatParticle("UI_effect/Fx_UI_dazao/Fx_UI_dazao_zi", this.newItemObj.transform, Vector3.zero, 2.5f, false);
				break;
			}
		}
	}

	private void UpdateStarInfo(int starNum)
	{
		// Shows the first starNum of the three stars. For example, 2 lights stars 0 and 1, and any
		// value above 3 lights all three.
		for (int i = 0; i < this.m_NewEquipStarsStr.Length; i++)
		{
			if (i < starNum)
			{
				if (!this.m_NewEquipStarsStr[i].activeSelf)
				{
					this.m_NewEquipStarsStr[i].SetActive(true);
				}
			}
			else if (this.m_NewEquipStarsStr[i].activeSelf)
			{
				this.m_NewEquipStarsStr[i].SetActive(false);
			}
		}
	}

	public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
	{
		// Loading is asynchronous, so the effect appears later and is dropped if the asset is
		// null.
		MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			GameObject prefab = (GameObject)asset;
			if (prefab != null)
			{
				GameObject effect = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
				effect.transform.parent = parent;
				effect.transform.localScale = Vector3.one;
				effect.transform.localPosition = localPos;
				effect.name = "Particle";
				// Layer 5 is Unity's built-in UI layer. It is set on the root and its direct
				// children only; deeper descendants keep their layer.
				effect.layer = 5;
				for (int i = 0; i < effect.transform.childCount; i++)
				{
					effect.transform.GetChild(i).gameObject.layer = 5;
				}
				Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
				if (renderers != null && renderers.Length > 0)
				{
					for (int i = 0; i < renderers.Length; i++)
					{
						if (renderers[i].sharedMaterial != null)
						{
							// Changes sharedMaterial, so every renderer using that material gets
							// render queue 3500.
							renderers[i].sharedMaterial.renderQueue = 3500;
						}
					}
				}
				if (needDelayDestory)
				{
					// Only timed effects get the destroy component, set to delyDestoryTime
					// seconds.
					MiracleEffectDestroyTime destroyTimer = effect.AddComponent<MiracleEffectDestroyTime>();
					if (destroyTimer != null)
					{
						destroyTimer.destroyTime = delyDestoryTime;
					}
				}
			}
		});
	}

	/// <summary>
	/// Runs for every item added to the bag. Only an item whose info id is one of the selected
	/// recipe's outputs counts as a build result; any other item leaves the lock in place.
	/// </summary>
	public void UpdateNewItemGet(object o, MiracleBagAddNewItemEvt evt)
	{
		DebugUtil.Log("build suc get new item grid id" + evt.itemGridID);
		MiracleItemInfo itemByGridID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByGridID(evt.itemGridID);
		if (itemByGridID != null)
		{
			GuildEquipMakingInfo info = InfoMgr<GuildEquipMakingInfo>.Instance.GetInfo(this.selectID);
			ItemInfo newItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemByGridID.infoId);
			if (info != null && itemByGridID != null)
			{
				for (int i = 0; i < info.itemid.Length; i++)
				{
					if (info.itemid[i] == itemByGridID.infoId)
					{
						this.newItemGridID = evt.itemGridID;
						this.CreatParticle("UI_effect/Fx_UI_dazao/Fx_dazao_success", base.transform, new Vector3(80f, -22f, 0f), 2.5f, true);
						this.ControlShowNewItem(true, newItemInfo.color);
						// The lock is released 0.5 seconds later through Unity's Invoke by method
						// name, so CanContinueStartBuild must keep that name.
						base.Invoke("CanContinueStartBuild", 0.5f);
						return;
					}
				}
			}
		}
	}

	public void CanContinueStartBuild()
	{
		this.canOperate = true;
		this.UpdateBtnColor();
	}

	public void OnEnable()
	{
		// OnDisable removes a new delegate for the same method and target; .NET delegates with the
		// same method and target compare equal, so it matches this registration.
		MiracleEventCenter.Instance.Register<MiracleBagAddNewItemEvt>(new MiracleEventCenter.EventHandler<MiracleBagAddNewItemEvt>(this.UpdateNewItemGet));
	}

	public void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleBagAddNewItemEvt>(new MiracleEventCenter.EventHandler<MiracleBagAddNewItemEvt>(this.UpdateNewItemGet));
	}

	public void ShowNpcBuildTextrue(bool isShow)
	{
		if (isShow != this.npcTextrue.transform.gameObject.activeInHierarchy)
		{
			this.npcTextrue.transform.gameObject.SetActive(isShow);
		}
	}

	public void GetMiracleUINpcAnimControl(MiracleUINpcAnimControl newModle)
	{
		this.buildAnimObj = newModle;
	}

	/// <summary>
	/// Creates the NPC model only when none is held. The controller arrives later through the
	/// callback, and false destroys the model and clears the reference.
	/// </summary>
	public void CreateNpcModle(bool isCreate)
	{
		if (isCreate)
		{
			if (null == this.buildAnimObj)
			{
				Miracle3DUIModelManager.Instance.CreateUIAllienceNpcBuild(1071, Vector3.one, new Action<MiracleUINpcAnimControl>(this.GetMiracleUINpcAnimControl));
			}
		}
		else
		{
			Miracle3DUIModelManager.Instance.Destroy3DModel();
			this.buildAnimObj = null;
		}
	}

	public void StartBuld(Action del)
	{
		// With an animator, the request is sent through the animation's callback; without one it
		// is sent immediately. The loading display opens in both cases.
		if (null != this.buildAnimObj)
		{
			this.buildAnimObj.StartBuild(del);
		}
		else if (del != null)
		{
			del();
		}
		MiracleUIManager.Instance.OpenAllienceBuildLoading(Singleton<MiracleAllienceData>.Instance.AllienceBuildTime);
	}

	public void OnClickAddCurrency(GameObject go)
	{
		if (this.canOperate)
		{
			// Closes this panel first. BtnAdd3 then opens building menu 2, and the other add
			// button opens warehouse page 0.
			this.OnClickHiden(null);
			if (go.name.Equals("BtnAdd3"))
			{
				Singleton<MiracleAllienceData>.Instance.allienceBuildingManager.ShowMenu(2);
			}
			else
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f), delegate(MiracleUIBackPack packBack)
				{
					MiracleUISpawnPool.Instance.UpdateTransPos(new Vector3(0f, 0f, 0f));
					packBack.ShowPage(0);
					packBack.EquipBack(null);
				});
			}
		}
	}
}
