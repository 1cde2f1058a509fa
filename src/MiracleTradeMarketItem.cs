/*
 * Shows one auction-market entry as a row of icon, name, price, count, stars, favourite mark and a
 * listing countdown, and routes clicks on it to detail views. RefreshMarketItem is the only entry
 * point: the first time it runs, it looks up the child widgets and registers the click handler,
 * then fills the row and stores the entry. Update and SelectBtn read that stored entry, so neither
 * can run before RefreshMarketItem has been called. ShowPublickCdTime decides whether the
 * countdown is live through needShowCdTime. Update then redraws it about once a second until the
 * remaining time reaches zero.
 */
using UnityEngine;
using Proto;

public class MiracleTradeMarketItem : MonoBehaviour
{
	private UISprite itemSpr;	//物品图标
	private UISprite runeLockSpr;
	private GameObject occCantTips;	//职业图标
	private GameObject powerCantTips;

	private GameObject haveStoreObj;	//收藏图标

	private UISprite petSpr;		//宠物图标
	private UILabel itemNameLab;	//物品名称
	private UILabel itemPriceLab;	//物品价格
	private UILabel itemCountLab;	//物品数量
	
	/// <summary>
	/// Guards the one-time widget lookup in RefreshMarketItem, so that pooled rows can be refilled
	/// without searching the hierarchy again.
	/// </summary>
	private bool haveInit = false;

	[HideInInspector]
	public ulong opareatId;					//点击的拍卖对象物品ID
	private MarketEntry opareatItem = null;	//点击的拍卖对象物品信息
	private MiracleTradeMarket m_Maket;
	private UISprite colorSpr;
	private UILabel publicCDLab;
	private GameObject cdTipsObj;
	/// <summary>
	/// Set only by ShowPublickCdTime and cleared by Update once the time runs out; while it is
	/// false, Update does nothing.
	/// </summary>
	private bool needShowCdTime = false;
	private MiracleTradeManager tradeManager;


	private UIDragScrollView scrollView;

	private const int maxStarNum = 3;
	GameObject[] m_starsStr;
	/// <summary>
	/// Realtime timestamp of the last countdown redraw, used by Update to keep redraws at least one
	/// second apart.
	/// </summary>
	private float lastRefreshTime = 0;
	/// <summary>
	/// 刷新拍卖单个物品显示
	/// </summary>
	public void RefreshMarketItem(MarketEntry item, MiracleTradeMarket market, bool canDrag = true )
	{
		// The first call binds every child widget by path and registers SelectBtn(GameObject) as
		// the row's click handler. A prefab missing any of these paths throws here.
		if (haveInit == false)
		{
			Transform trans = transform;
			itemSpr = trans.Find("ICON").GetComponent<UISprite>();
			runeLockSpr = trans.Find("ICON/UI_RuneLock").GetComponent<UISprite>();
			occCantTips = trans.FindChild("ICON/ErrorMark02").gameObject;
			powerCantTips = trans.FindChild("ICON/ErrorMark01").gameObject;
			colorSpr = trans.Find("UI_ItemRank").GetComponent<UISprite>();
			petSpr = trans.Find("Pet").GetComponent<UISprite>();
			itemNameLab = trans.Find("Label_Name").GetComponent<UILabel>();
			itemPriceLab = trans.Find("UI_Priceframe/Label_Price").GetComponent<UILabel>();
			itemCountLab = trans.Find("Label_Count").GetComponent<UILabel>();
			publicCDLab = trans.Find("CD_Time").GetComponent<UILabel>();
			// The countdown label is made active once. After that it is blanked by clearing its
			// text, not by deactivating it.
			if (publicCDLab.gameObject.activeSelf == false)
			{
				publicCDLab.gameObject.SetActive(true);
			}
			cdTipsObj = trans.Find("Lock").gameObject;
			scrollView = gameObject.GetComponent<UIDragScrollView>();
			UIEventListener.Get(gameObject).onClick = SelectBtn;
			m_starsStr = new GameObject[maxStarNum];
			m_starsStr[0] = trans.Find("Star/Star1").gameObject;
			m_starsStr[1] = trans.Find("Star/Star2").gameObject;
			m_starsStr[2] = trans.Find("Star/Star3").gameObject;
			haveStoreObj = trans.FindChild("HeartDark/Bright").gameObject;
			haveInit = true;
		}
		// An entry with no item shows the pet sprite instead of the item icon, clears the name and
		// quality frame, hides both warning marks and shows zero stars.
		if (item.item != null)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.item.infoId);
			if (itemSpr.gameObject.activeInHierarchy == false)
			{
				itemSpr.gameObject.SetActive(true);
			}
			if (petSpr.gameObject.activeInHierarchy == true)
			{
				petSpr.gameObject.SetActive(false);
			}

			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, itemSpr);

			Singleton<ToolHelper>.Instance.SetRuneStep(info, runeLockSpr);

			// The child is looked up first because not every icon has it. It is shown only when
			// the item's atlasType is 1.
			if(itemSpr.transform.FindChild("UI_PetLock") != null)
				itemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1);


			itemSpr.spriteName = info.icon;
			itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);

			Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, colorSpr);
			itemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
		
			UpdateCanEquipTips(info);
            UpdateStarInfo(info.starNum);
		}
		else
		{
			if (itemSpr.gameObject.activeInHierarchy == true)
			{
				itemSpr.gameObject.SetActive(false);
			}
			if (petSpr.gameObject.activeInHierarchy == false)
			{
				petSpr.gameObject.SetActive(true);
			}
			itemNameLab.text = string.Empty;
			colorSpr.spriteName = string.Empty;
			occCantTips.SetActive(false);
			powerCantTips.SetActive(false);
			UpdateStarInfo(0);
		}
		// Turning off UIDragScrollView stops drags on this row from scrolling the parent list.
		scrollView.enabled = canDrag;
		itemPriceLab.text = item.price.ToString();
		// A stack of exactly 1 shows no count. Any other value, including 0, is printed.
		if (item.count == 1)
		{
			itemCountLab.text = string.Empty;
		}
		else
		{
            itemCountLab.text = item.count.ToString();
		}

		// The entry and market must be stored before ShowPublickCdTime runs, because it reads
		// opareatItem.marketClass and onSaleTime.
		opareatItem = item;
		opareatId = opareatItem.id;
		m_Maket = market;

		UpdateStoreObj(item.id);

		ShowPublickCdTime();
	}

	/// <summary>
	/// 更新显示拍卖物品是否是我上架
	/// </summary>
	public void UpdateStoreObj(ulong uid)
	{
		// The mark is shown whenever MiracleTradeData reports this entry id as one of the player's
		// own.
		haveStoreObj.SetActive(Singleton<MiracleTradeData>.Instance.IsMyStoreItem(uid));
	}

    /// <summary>
    /// Shows the first starNum stars and hides the rest. For example, starNum 2 turns Star1 and
    /// Star2 on and Star3 off; 0 or less hides all three, and 3 or more shows all three.
    /// </summary>
    private void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_starsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (m_starsStr[i].activeSelf == false)
                {
                    m_starsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_starsStr[i].activeSelf == true)
                {
                    m_starsStr[i].SetActive(false);
                }
            }
        }
    }
	/// <summary>
	/// 显示比例以及职业检查
	/// </summary>
	/// <param name="info">当前检查的道具</param>
    private void UpdateCanEquipTips(ItemInfo info)
	{
        // For type 1 items, the two marks are judged separately: powerCantTips from the stat and
        // level requirements, occCantTips from occupation.
        if (info.type == 1)
        {
            EquipBaseInfo _info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(info.itemId);
            // The mark shows if any single requirement (level, intelligence, physique, agility or
            // strength) is higher than the online hero's value.
            if (info.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level ||
                _info.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte ||
                _info.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys ||
                _info.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile ||
                _info.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
            {
                powerCantTips.SetActive(true);
            }
            else
            {
                powerCantTips.SetActive(false);
            }
            // The item counts as usable by occupation if the backpack accepts it directly or if
            // one of its listed occupations shares the hero's occupation group.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(info.itemId) || IsMyOccupationGroup(info.itemId))
            {
                occCantTips.SetActive(false);
            }
            else
            {
                occCantTips.SetActive(true);
            }
        }
        else
        {
            // For other item types there is only one test, so both marks are shown or hidden
            // together.
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsOccCanUse(info.occCanUse))
            {
                NGUITools.SetActive(occCantTips, true);
                NGUITools.SetActive(powerCantTips, true);
            }
            else
            {
                NGUITools.SetActive(occCantTips, false);
                NGUITools.SetActive(powerCantTips, false);
            }
        }
	}

    /// <summary>
    /// Reads the equipment's occupation list as '#'-separated ids and returns true if any of them
    /// is in the same group as the hero's occupation. For example, "3#5" checks the groups of
    /// occupations 3 and 5. An empty list means there is no restriction.
    /// </summary>
    private bool IsMyOccupationGroup(int itemInfo)
    {
        EquipBaseInfo _info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo);
        bool result = false;
        if (!string.IsNullOrEmpty(_info.occpu))
        {
            string[] strArr = _info.occpu.Split(new char[] { '#' });

            OccupationInfo myinfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int i = 0; i < strArr.Length; i++)
            {
                // int.Parse throws if an entry is not a plain integer, such as an empty piece left
                // by a trailing '#'.
                int occ = int.Parse(strArr[i]);
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
                if (occInfo.group == myinfo.group)
                {
                    result = true;
                    break;
                }
            }
        }
        else
        {
            result = true;
        }
        
        return result;
    }


	/// <summary>
	/// 显示物品的公示状态
	/// </summary>
	public void ShowPublickCdTime()
	{
		// Decides only whether the countdown should run. When time is left, it sets needShowCdTime
		// and leaves the label and lock to be drawn by the next qualifying Update.
		if (Singleton<MiracleTradeData>.Instance.NeedToShowPublicTime(opareatItem.marketClass))
		{
			uint timeLeft = Singleton<MiracleTradeData>.Instance.GetMarketItemLeftTime(opareatItem.onSaleTime);
			if (timeLeft == 0)
			{		//没有剩余公示时间
				needShowCdTime = false;
				publicCDLab.text = string.Empty;
				ControlCdTipsObj(false);
				return;
			}
			else
			{
				needShowCdTime = true;
			}
		}
		else
		{
			needShowCdTime = false;
			publicCDLab.text = string.Empty;
			ControlCdTipsObj(false);
		}
	}

	/// <summary>
	/// Redraws at most on every fifth frame, and only once at least one real second has passed
	/// since the last redraw, so the remaining time is fetched about once a second rather than
	/// every frame.
	/// </summary>
	public void Update()
	{
		//公示cd时间显示相关
		if (needShowCdTime == true
			&& Time.frameCount %5 == 0
			&& Time.realtimeSinceStartup - lastRefreshTime >= 1f)
		{
			uint timeLeft = Singleton<MiracleTradeData>.Instance.GetMarketItemLeftTime(opareatItem.onSaleTime);
			if (timeLeft > 0)
			{
				// Adding 59 rounds the remaining seconds up to the next whole minute. For example,
				// 3601 becomes 3660 and shows 1 hour 01 minutes rather than 1:00, while an exact
				// 3600 becomes 3659 and still shows 1:00.
				timeLeft = timeLeft + 59;	//准确显示时间，不要使用小时能整除的时候，提前显示时间
				uint timeH = (uint)(timeLeft / 3600);
				uint timeM = (uint)((timeLeft % 3600 ) / 60);
				string mString = timeM.ToString();
				// Minutes are zero-padded to two digits; hours are not padded.
				if (timeM<10)
				{
					mString = "0"+mString;
				}
				publicCDLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(780, timeH.ToString(), mString);
				lastRefreshTime = Time.realtimeSinceStartup;
				ControlCdTipsObj(true);
			}
			else
			{
				needShowCdTime = false;
				publicCDLab.text = string.Empty;
				ControlCdTipsObj(false);
			}
		}
	}

	/// <summary>
	/// Calls SetActive only when the requested state differs from the object's current
	/// active-in-hierarchy state.
	/// </summary>
	private void ControlCdTipsObj(bool isShow)
	{
		if (isShow && cdTipsObj.activeInHierarchy == false
			|| isShow == false && cdTipsObj.activeInHierarchy == true) 
		{
			cdTipsObj.SetActive(isShow);
		}
	}

	/// <summary>
	/// Acts only when the id matches the stored entry. It opens the equipment view for type 1 items
	/// or the generic item tooltip for other items, and then always asks the market to show the
	/// entry's detail.
	/// </summary>
	public void SelectBtn(ulong id)
	{
		if (id == opareatItem.id)
		{
			if (opareatItem.item != null)
			{
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(opareatItem.item.infoId);
                if (info.type == 1)
				{
					MiracleItemInfo equipInfo = new MiracleItemInfo();
					equipInfo.Data2ItemData(opareatItem.item);
					if (null == tradeManager )
					{
						tradeManager = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
					}
					tradeManager.m_Market.equipControl.ShowEquipItem(equipInfo, opareatItem);
				}
				else
				{
					MiracleTaskMoveControl.Instance.ShowItemDetial(opareatItem.item.infoId, new Vector3(-210, -50, 0), false);
				}
			}
			m_Maket.ShowItemDetail(opareatItem);
		}
	}

	/// <summary>
	/// This is the handler registered on click. While the market's parent tab index is 0, it only
	/// sends a validity check for the entry and returns without opening any view.
	/// </summary>
	public void SelectBtn(GameObject go)
	{
		if (null == tradeManager )
		{
			tradeManager = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
		}
		// tradeManager is cached on first use, so later clicks skip the UI lookup.
		if (tradeManager.m_Market.CurParentBtnIndex == 0)
		{
			Singleton<MiracleTradeData>.Instance.SendCheckMarketValidItem(opareatItem.id);
			return;
		}
		if (opareatItem.item != null)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(opareatItem.item.infoId);
            if (info.type == 1)
			{
				MiracleItemInfo equipInfo = new MiracleItemInfo();
				equipInfo.Data2ItemData(opareatItem.item);
				if (null == tradeManager )
				{
					tradeManager = MiracleUIManager.Instance.GetUIRoot<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse);
				}
				tradeManager.m_Market.equipControl.ShowEquipItem(equipInfo, opareatItem);
			}
			else
			{
				MiracleTaskMoveControl.Instance.ShowItemDetial(opareatItem.item.infoId, new Vector3(-210, -50, 0), false);
			}
		}
		else if(opareatItem.pet != null)
		{
			DebugUtil.Log("want see pet " + opareatItem.pet.infoId);
			MiracleUIManager.Instance.ShowPanel<MiracleUIPreview>(MiracleEnumType.UIType.UI_PetDetailInfoNet,  new Vector3(-200, 0, 0),
				delegate(MiracleUIPreview m_PetBoxInfo)
				{
					MiracleUIPreview.Instance.closeAction = delegate()
					{
						m_Maket.CloseBuyItemPetObj();
					};
					MiracleUIPreview.Instance.OpenPet(opareatItem.pet);
				});
		}
		else if(opareatItem.horse != null)
		{
			DebugUtil.Log("want see horse " + opareatItem.horse.infoId);
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIMountDetailInfoNet,  Vector3.zero,
				delegate(MiracleUIItemBoxInfo m_BoxInfo)
				{
					m_BoxInfo.m_mountBox.ShowNetHorseDetail(opareatItem.horse, new Vector3(-200, 0, 0));
					m_BoxInfo.m_mountBox.closeAction= delegate()
					{
						m_Maket.CloseBuyItemPetObj();
					};
				});
		}
		// Reached for item, pet, horse and empty entries alike whenever the tab index is not 0.
		m_Maket.ShowItemDetail(opareatItem);
	}
}
