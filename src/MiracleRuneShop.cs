/*
 * Drives the rune shop panel. It lists the current shop type's stock as pooled tiles ordered by
 * sortID, shows the chosen item's details, and keeps the quantity, unit price and total cost in
 * step with the player's balance for that item's currency. It sends buy and paid-refresh requests
 * through MiracleShopData. The selection state (wantBuyItem, item_Count, item_Max, item_Price,
 * item_CostMoney) is shared by the detail, keypad, buy-max and buy paths, and two quantity inputs
 * are kept in sync through callbacks. ShowMainMail must run first so Init has bound the UI, and
 * timers re-request shop data at the next scheduled refresh and update VIP hints at each day
 * boundary.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
public class MiracleRuneShop : MonoBehaviour
{
    UILabel itemNameLab;
    UILabel itemContentLab;
    UILabel countLab;
    UILabel costLab;
    UILabel moneyLab;
    UISprite refreshLab;
    UIGrid itemTransParent;
    /// <summary>
    /// Quantity stepper under the Quantity node; it reports changes through GetBtnPressValue and is
    /// re-initialised whenever the count changes from elsewhere.
    /// </summary>
    MiraclePressBtnGetValue getBtnValue;
    GameObject shopPre;
    UILabel timeLab;
    public UILabel label_VipFreeRefrashTips;
    /// <summary>
    /// Index 0 is the unit-price icon and index 1 the total-price icon; RefreshMoneyLabData always
    /// gives both the same sprite.
    /// </summary>
    UISprite[] moneyIcons = new UISprite[2];

    //记录要买的信息
    ShopItenInfo wantBuyItem;

    /// <summary>
    /// Current purchase quantity, stock cap, unit price and total (count × price); CleanItemInfo
    /// resets all four to 0 when nothing is selected.
    /// </summary>
    int item_Count = 1;
    int item_Max = 1;
    int item_Price = 1;
    int item_CostMoney = 0;
    /// <summary>
    /// Null whenever no item is selected, for example right after CleanItemInfo or a list refresh.
    /// </summary>
    public ShopItenInfo WantBuyItem
    {
        get
        {
            return wantBuyItem;
        }
    }

    /// <summary>
    /// Pool of tile components reused across refreshes; surplus entries are hidden rather than
    /// destroyed.
    /// </summary>
    List<MiracleShopItem> ItemList = new List<MiracleShopItem>();

    /// <summary>
    /// Numeric keypad, created on first use by OpenNumberKeyBoard and null until then.
    /// </summary>
    MiraclePressKeyGetValue getKeyValue;

    /// <summary>
    /// Lets ShowMainMail run Init only once, since Init also attaches click handlers.
    /// </summary>
    bool haveInit = false;

    UISprite buyBtnSpr;
    /// <summary>
    /// Background sprite of the currently highlighted tile; it is switched off when another tile is
    /// chosen or the selection is cleared.
    /// </summary>
    UISprite curSelectBg;

    /// <summary>
    /// Resolves every label, sprite and input by fixed child paths under this transform, so a
    /// renamed node makes the matching GetComponent call fail. It also binds the count label, buy,
    /// max and refresh clicks.
    /// </summary>
    public void Init()
    {
        Transform CacheTransform = this.transform;
        itemContentLab = CacheTransform.Find("ItemList/Right/ItemInfoFrame/Label_Info").GetComponent<UILabel>();
        itemNameLab = CacheTransform.Find("ItemList/Right/ItemInfoFrame/Label_Name").GetComponent<UILabel>();

        countLab = CacheTransform.Find("ItemList/Right/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        moneyLab = CacheTransform.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        costLab = CacheTransform.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        timeLab = CacheTransform.Find("Label_RefrashTips").GetComponent<UILabel>();
        label_VipFreeRefrashTips = CacheTransform.Find("Label_VipFreeRefrashTips").GetComponent<UILabel>();
        getBtnValue = CacheTransform.Find("ItemList/Right/Quantity").GetComponent<MiraclePressBtnGetValue>();

        moneyIcons[0] = CacheTransform.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Sprite").GetComponent<UISprite>();
        moneyIcons[1] = CacheTransform.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Sprite").GetComponent<UISprite>();

        itemTransParent = CacheTransform.Find("ItemList/Left/Gride").gameObject.GetComponent<UIGrid>();
        buyBtnSpr = CacheTransform.Find("ItemList/Right/UI_BuyBtn").GetComponent<UISprite>();
        refreshLab = CacheTransform.Find("RefreshBtn").GetComponent<UISprite>();
        // Tapping the count label opens the numeric keypad instead of the stepper.
        UIEventListener.Get(countLab.gameObject).onClick = OpenNumberKeyBoard;
        UIEventListener.Get(buyBtnSpr.gameObject).onClick = ConfirmBuy;
        UIEventListener.Get(CacheTransform.Find("ItemList/Right/Quantity/UI_Btn_Max").gameObject).onClick = OnClickBuyMax;

        UIEventListener.Get(CacheTransform.Find("RefreshBtn").gameObject).onClick = ClickReFreshEvt;

        haveInit = true;

    }

    /// <summary>
    /// Paid refresh of the shop list, handled only for shop type 19; other types ignore the click.
    /// When no refreshes are left it shows an error tip. When tickets do not cover the cost it
    /// opens the exchange box. Otherwise it confirms or sends the request directly.
    /// </summary>
    public void ClickReFreshEvt(GameObject go)
    {
        if (Singleton<MiracleShopData>.Instance.UIShopType == 19)
        {
            if (Singleton<MiracleShopData>.Instance.GetVipRuneRefreshCount() == 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5883), true);
            }
            else
            {
                uint refreshcost = Singleton<MiracleShopData>.Instance.GetVipRuneRefreshCost();
                // The cost is compared against the ticket balance, so this refresh is always paid
                // in tickets.
                if (refreshcost > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
                {
                    Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3);
                }
                else
                {
                    // The confirm box is skipped once the player's choice has been recorded under
                    // this key in twiceTipsHashSet; after that, ConfirmUseTicket runs at once.
                    if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleRuneShopNeedShowTips"))
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, (confirm) =>
                        {
                            string text = Singleton<MiracleLanguageManager>.Instance.GetText(6230, refreshcost.ToString());
                            confirm.ShowBox(text, ConfirmUseTicket, null, needShowTips, "MiracleRuneShopNeedShowTips", false, 0f, "", "", "", NGUIText.Alignment.Center);
                        });
                    }
                    else
                    ConfirmUseTicket();
                }
            }
        }
    }

    /// <summary>
    /// Only sends the request; the list is redrawn when shop data comes back through other code.
    /// </summary>
    public void ConfirmUseTicket()
    {
        Singleton<MiracleShopData>.Instance.SendBlackRefreshReq(Singleton<MiracleShopData>.Instance.UIShopType);
    }

    /// <summary>
    /// Callback from the quantity stepper. It recomputes the total and pushes the new count into
    /// the keypad so both inputs show the same value; it is ignored while nothing is selected.
    /// </summary>
    public void GetBtnPressValue(int number)
    {
        if (wantBuyItem == null)
            return;
        item_Count = number;
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
        // The keypad exists only after its first opening, hence the null check.
        if (null != getKeyValue)
            getKeyValue.Init(item_Count);
    }

    /// <summary>
    /// Mirror of GetBtnPressValue for the keypad: it updates the total and then syncs the stepper.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        if (wantBuyItem == null)
            return;
        item_Count = number;
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
        if (null != getBtnValue)
            getBtnValue.Init(item_Count);
    }

    /// <summary>
    /// Writes the total cost and colours it with unEnoughColor when it exceeds the balance of the
    /// selected item's currency, otherwise white. It dereferences wantBuyItem, so callers must have
    /// a selection.
    /// </summary>
    public void RefreshCostLabState()
    {
        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, (uint)item_CostMoney);
        // For currencies other than coin, cyanite and ticket, the colour is left as it was.
        if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.COIN)
        {
            if ((ulong)item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white)
                    costLab.color = Color.white;
            }
        }
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.CYANITE)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white)
                    costLab.color = Color.white;
            }
        }
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.TICKET)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white)
                    costLab.color = Color.white;
            }
        }
    }


    /// <summary>
    /// Disabling the BoxCollider stops NGUI clicks; the gray tint only shows the state.
    /// </summary>
    public void ControlBuyBtnState(bool state)
    {
        if (state == true)
        {
            buyBtnSpr.GetComponent<BoxCollider>().enabled = true;
            buyBtnSpr.color = Color.white;
        }
        else
        {
            buyBtnSpr.GetComponent<BoxCollider>().enabled = false;
            buyBtnSpr.color = Color.gray;
        }
    }

    /// <summary>
    /// Loads the tile prefab once and caches it in shopPre; later refreshes reuse it and go
    /// straight to SubRefreshMailItem.
    /// </summary>
    public void RefreshMailItem()
    {
        if (null == shopPre)
        {
            // The list is built inside the load callback, so nothing is drawn until the asset
            // arrives.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ShopItem", MiracleEnumType.TargetType.UI_SHOP,
                typeof(GameObject), asset =>
                {
                    shopPre = asset as GameObject;
                    SubRefreshMailItem();
                });
        }
        else
        {
            SubRefreshMailItem();
        }
    }

    /// <summary>
    /// Clears the selection, then rebuilds the tile list for the current shop type in sortID order.
    /// Tiles are reused where possible, new ones are created as needed and extras are hidden. The
    /// grid and scroll view are then reset, and the money, cost, timer and buy-button state are
    /// refreshed.
    /// </summary>
    public void SubRefreshMailItem()
    {
        CleanItemInfo();

        //商店需要排序 ...
        List<BlackShopItem> shopItemList_new = new List<BlackShopItem>();

        //按照排序号排序
        List<BlackShopItem> shopItemList = new List<BlackShopItem>();
        List<ShopItenInfo> shopInfoList = new List<ShopItenInfo>();
        // Each stock entry is matched to its static ShopItenInfo by id; entries with no info are
        // still kept in shopItemList.
        foreach (BlackShopItem lockItems in Singleton<MiracleShopData>.Instance.BlackShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType])
        {
            shopItemList.Add(lockItems);
            ShopItenInfo info = InfoMgr<ShopItenInfo>.Instance.GetInfo(lockItems.id);
            if (info != null)
            {
                shopInfoList.Add(info);
            }
        }
        // Sorting is done only when every entry has info; otherwise the counts differ and the
        // server order is kept.
        if (shopInfoList.Count == shopItemList.Count)
        {
            //按照排序号排序
            shopInfoList.Sort((a, b) =>
            {
                // Ascending sortID; for example, sortIDs 3, 1, 2 give the order 1, 2, 3.
                return a.sortID - b.sortID;
            });

            // Rebuilds the stock list in the sorted info order by looking each id up in the
            // unsorted stock list.
            for (int index = 0; index < shopInfoList.Count; index++)
            {
                shopItemList_new.Add(shopItemList.Find((want) =>
                {
                    return want.id == shopInfoList[index].id;
                }));
            }

        }
        else
        {
            DebugUtil.Log("数据不对 不能排序 ");
            shopItemList_new = shopItemList;
        }

        // For each index, an existing pooled tile is reactivated and refilled; beyond the pool
        // size a new tile is instantiated and added to the pool.
        for (int i = 0; i < shopItemList_new.Count; i++)
        {
            if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                ItemList[i].gameObject.SetActive(true);
            if (i < ItemList.Count)
            {
                ItemList[i].InitItem(shopItemList_new[i], null, this);
            }
            else
            {
                GameObject obj = MiracleResourceManager.Instance.Instantiate(shopPre, "UI_ShopItem");
                // Without a grid parent the new tile is destroyed and not pooled, so the pool can
                // end up shorter than the list.
                if (null == itemTransParent)
                {
                    Destroy(obj);
                }
                else
                {
                    obj.transform.parent = itemTransParent.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.name = shopItemList_new[i].id.ToString();
                    MiracleShopItem shopItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleShopItem>(obj);
                    shopItem.InitItem(shopItemList_new[i], null, this);
                    ItemList.Add(shopItem);
                }
            }
        }

        // With 8 pooled tiles and 5 items, itemDifferent is 3, and indices 5 to 7 are hidden.
        int itemDifferent = ItemList.Count - shopItemList_new.Count;
        if (itemDifferent > 0)
        {
            for (int index = shopItemList_new.Count; index < shopItemList_new.Count + itemDifferent; index++)
            {
                ItemList[index].gameObject.SetActive(false);
            }
        }

        // Repositions the grid now so the new tile order takes effect in this frame; the scroll
        // view is expected on the grid's parent.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        RefreshMoneyLabData();

        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, (uint)item_CostMoney);
        costLab.color = Color.white;
        ControlTimeLabInfo();
        // The buy button stays disabled until ShowItemDetail enables it for a selection.
        ControlBuyBtnState(false);
    }

    /// <summary>
    /// Builds the next-refresh text. dayRefresh holds entries of the form hour#minute separated by
    /// '|', and the first entry whose hour is later than the server hour is used. For example,
    /// "0#0|12#0|21#0" shows 21 at 14:00 and wraps to 0 at 22:00. Only the hour reaches text 529.
    /// Otherwise weekRefresh gives a day and a second field for text 528.
    /// </summary>
    public void ControlTimeLabInfo()
    {
        ShopInfo shopInfo = InfoMgr<ShopInfo>.Instance.GetInfo(Singleton<MiracleShopData>.Instance.UIShopType);

        if (!string.IsNullOrEmpty(shopInfo.dayRefresh))
        {
            string[] dayString = shopInfo.dayRefresh.Split('|');
            string nextFreshTime = string.Empty;
            // Only hours are compared here, so an entry in the current hour counts as already
            // passed.
            for (int i = 0; i < dayString.Length; i++)
            {
                int hour = int.Parse(dayString[i].Split('#')[0]);
                if (hour > Singleton<MiracleTime>.Instance.GetServerDateTime().Hour)
                {
                    nextFreshTime = dayString[i].Split('#')[0];
                    break;
                }
            }

            // When no entry is later today, the first entry is used as the next-day refresh.
            if (!string.IsNullOrEmpty(shopInfo.dayRefresh) && string.IsNullOrEmpty(nextFreshTime))
                nextFreshTime = dayString[0].Split('#')[0];

            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(529, nextFreshTime);
        }
        else if (!string.IsNullOrEmpty(shopInfo.weekRefresh))
        {
            string[] weekString = shopInfo.weekRefresh.Split('#');
            string dayStr = string.Empty;
            int day = int.Parse(weekString[0]);
            // Days up to 6 go through GetNumString and day 7 uses text 5745; any other value
            // leaves the day text empty.
            if (day <= 6)
            {
                dayStr = Singleton<ToolHelper>.Instance.GetNumString(day);
            }
            else if (day == 7)
            {
                dayStr = Singleton<MiracleLanguageManager>.Instance.GetText(5745);
            }
            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(528, dayStr, weekString[1]);
        }
        else
        {
            timeLab.text = string.Empty;
        }

        // Also refreshes the VIP refresh button and tips, and re-arms the daily timer.
        DayUpdate();
    }

    /// <summary>
    /// Shows the balance of the selected item's currency, or the coin balance when nothing is
    /// selected, and sets both price icons to that currency.
    /// </summary>
    public void RefreshMoneyLabData()
    {
        ulong money = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
        int coinType = (int)MiracleEnumType.AssetType.COIN;
        if (wantBuyItem != null)
        {
            coinType = wantBuyItem.coinType;
            if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.TICKET)
                money = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
            else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.CYANITE)
                money = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
        }
        moneyLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, money);

        moneyIcons[0].spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem(coinType);
        moneyIcons[1].spriteName = moneyIcons[0].spriteName;
    }

    /// <summary>
    /// Drops the selection and shows text 527 in the description; count, price, max and total all
    /// become 0, and the stepper goes back to its default.
    /// </summary>
    public void CleanItemInfo()
    {
        wantBuyItem = null;
        item_Count = 0;
        item_CostMoney = 0;
        itemNameLab.text = string.Empty;
        countLab.text = item_Count.ToString();
        itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(527);
        item_Max = 0;
        item_Price = 0;
       
        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, (uint)item_CostMoney);

        if (null != curSelectBg)
        {
            curSelectBg.enabled = false;
            curSelectBg = null;
        }
        getBtnValue.SetDefault();
    }

    /// <summary>
    /// Selects a tile's item. A null blackItem clears the selection instead. Re-selecting the
    /// current item returns before anything changes. Both branches then refresh the cost, stepper,
    /// money label and enable the buy button; with no selection, ConfirmBuy then rejects the
    /// purchase with text 5012.
    /// </summary>
    public void ShowItemDetail(BlackShopItem blackItem, int canBuyMaxCount, UISprite curBg, ShopItenInfo shopItem = null)
    {
        if (blackItem == null)
        {
            CleanItemInfo();
        }
        else
        {
            // Compares by reference with the ShopItenInfo passed in, so repeated clicks on the
            // same tile do not reset its count.
            if (wantBuyItem == shopItem)
                return;
            if (null != curSelectBg)
            {
                curSelectBg.enabled = false;
            }
            curSelectBg = curBg;
            curSelectBg.enabled = true;
            wantBuyItem = shopItem;
            // The count starts at 1, or at 0 when the stock entry's count is 0.
            item_Count = blackItem.count == 0 ? 0 : 1;
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(shopItem.itemID);
            itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
            //游戏符文详情逻辑
            Singleton<ToolHelper>.Instance.SetRuneDescribe(itemInfo, itemContentLab);
            item_Max = canBuyMaxCount;
            item_Price = blackItem.price;
        }

        // Computes the total from the new count and price, for example 1 × 250 = 250.
        UpdateCostInfo();

        getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);

        // Updates the money label so the balance shown matches the newly selected item's currency.
        RefreshMoneyLabData();

        //首先展示购买信息
        ControlBuyBtnState(true);
    }

    /// <summary>
    /// Shows item_Count and recomputes the total as count × price, for example 3 × 50 = 150, before
    /// recolouring it against the balance.
    /// </summary>
    public void UpdateCostInfo()
    {
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
    }

    /// <summary>
    /// Opens the numeric keypad for the selected item; it does nothing when nothing is selected or
    /// when item_Max is 0.
    /// </summary>
    public void OpenNumberKeyBoard(GameObject go)
    {
        if (wantBuyItem == null || item_Max == 0)
            return;

        // On first use the keypad prefab is loaded, instantiated under this panel's parent, and
        // given a MiraclePressKeyGetValue component; later opens only re-initialise it with the
        // current count and cap.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UI_NUM_KEYBOARD,
                typeof(GameObject), asset =>
                {
                    GameObject pre = asset as GameObject;

                    GameObject obj = GameObject.Instantiate(pre) as GameObject;
                    obj.name = "KeyBoard";
                    // Placed beside this panel under the same parent at a fixed offset, with panel
                    // depth 19 so it draws above the shop.
                    obj.transform.parent = this.transform.parent.transform;
                    obj.transform.localScale = Vector3.one;
                    obj.transform.localPosition = new Vector3(300f, 60f, 0);
                    getKeyValue = obj.AddComponent<MiraclePressKeyGetValue>();
                    obj.GetComponent<UIPanel>().depth = 19;
                    getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);

                });

        }
        else
        {
            getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }
    }

    /// <summary>
    /// Sets the count to the largest amount both affordable and in stock.
    /// </summary>
    public void OnClickBuyMax(GameObject go)
    {
        if (wantBuyItem == null || item_Max == 0)
            return;
        // Integer division of the balance by the unit price; for example, 1000 coin at a price of
        // 300 gives 3. Currencies other than these three leave it at 0.
        ulong buyMax = 0;
        if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.COIN)
            buyMax = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin / (ulong)item_Price;
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.CYANITE)
            buyMax = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite / (ulong)item_Price;
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.TICKET)
            buyMax = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket / (ulong)item_Price;
        // Capped by the stock limit, so with item_Max 2 and 3 affordable the count becomes 2.
        item_Count = Mathf.Min(item_Max, (int)buyMax);
        // When nothing is affordable the count falls back to 1, so the total shows in the shortage
        // colour.
        item_Count = item_Count == 0 ? 1 : item_Count;
        UpdateCostInfo();
        getBtnValue.Init(item_Count);
    }

    /// <summary>
    /// Checks, in order: free bag slots, a selection, enough balance for the currency, then stock;
    /// the request is sent only after all of them pass.
    /// </summary>
    public void ConfirmBuy(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0)
        {
            DebugUtil.Log("//背包格子不够");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
            return;
        }

        if (wantBuyItem == null)
        {
            DebugUtil.Log("////购买为空");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
            return;
        }
        if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.COIN)
        {
            if ((uint)item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
            {
                DebugUtil.Log("//金币不足");

                // The shortfall is passed with SendBuyMsg as the continuation. For example, a cost
                // of 500 with 320 coin asks for 180.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(item_CostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin, 1, SendBuyMsg);

                return;
            }
        }
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.CYANITE)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                DebugUtil.Log("//水晶不足");
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(item_CostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, (int)MiracleEnumType.AssetType.CYANITE, SendBuyMsg);

                return;
            }
        }
        else if (wantBuyItem.coinType == (int)MiracleEnumType.AssetType.TICKET)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                DebugUtil.Log("//钻石不足");
                // For tickets, the exchange box opens with fixed arguments and no continuation, so
                // the purchase is not resumed from here.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3);
                return;
            }
        }

        // Stock is checked after the currency checks, so a player short of funds sees the exchange
        // box before the sold-out message.
        if (item_Max <= 0)
        {
            DebugUtil.Log("sold out");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
            return;
        }
        SendBuyMsg();
    }

    /// <summary>
    /// Requests item_Count of the selected item by its ShopItenInfo id; wantBuyItem must be set.
    /// </summary>
    public void SendBuyMsg()
    {
        Singleton<MiracleShopData>.Instance.SendBuyBlackShopItem(wantBuyItem.id, item_Count);
    }

    /// <summary>
    /// Entry point for showing the panel: it binds the UI once and then builds the list.
    /// </summary>
    public void ShowMainMail()
    {
        if (!haveInit)
            Init();
        RefreshMailItem();
    }

    /// <summary>
    /// Applies a confirmed purchase by lowering the stock entry's count and refreshing its tile. If
    /// it is the selected item, the count is clamped to the tile's new cap and both inputs are
    /// re-initialised. Costs and balances are redrawn at the end.
    /// </summary>
    public void BuySucess(int id, int count)
    {
        BlackShopItem blackItem = Singleton<MiracleShopData>.Instance.BlackShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType].Find((item) =>
        {
            return item.id == id;
        });
        // Only the local stock entry in BlackShopItemsDic is reduced here; the tile reads it back
        // through InitItem.
        blackItem.count -= count;
        MiracleShopItem shopItemData = ItemList.Find((item) =>
        {
            return item.normalShopItem.id == id;
        });
        shopItemData.InitItem(blackItem, null, this);
        if (wantBuyItem.id == id)
        {
            item_Max = shopItemData.MaxCount;
            // With a count of 5 and a new cap of 2, the count becomes 2 and the total becomes 2 ×
            // price.
            if (item_Count > item_Max)
            {
                item_Count = item_Max;
                countLab.text = item_Count.ToString();
                item_CostMoney = item_Count * item_Price;
            }
            getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
            getBtnValue.Init(item_Count);
            // The keypad is updated only while it is showing.
            if (null != getKeyValue && getKeyValue.gameObject.activeInHierarchy)
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }
        RefreshCostLabState();
        RefreshMoneyLabData();             
    }

    /// <summary>
    /// Starts polling for the next day refresh of the current shop type. Its reached state triggers
    /// a fresh shop info request from UpdateTime.
    /// </summary>
    public void OnEnable()
    {
        ShopInfo shopInfo = InfoMgr<ShopInfo>.Instance.GetInfo(Singleton<MiracleShopData>.Instance.UIShopType);

        if (!string.IsNullOrEmpty(shopInfo.dayRefresh))
        {
            int nowHour = Singleton<MiracleTime>.Instance.GetServerDateTime().Hour;
            int nowMin = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;
            string[] dayString = shopInfo.dayRefresh.Split('|');
            string nextFreshTime = string.Empty;
            bool foundFresh = false;
            for (int i = 0; i < dayString.Length; i++)
            {
                int hour = int.Parse(dayString[i].Split('#')[0]);
                int min = int.Parse(dayString[i].Split('#')[1]);
                // Unlike the label text, this takes an entry in the current hour too, if its
                // minute has not passed. If no entry qualifies, no polling is started.
                if (hour > nowHour || (hour == nowHour && min >= nowMin))
                {
                    m_freshHour = hour;
                    m_freshMin = min;
                    foundFresh = true;
                    break;
                }
            }
            DebugUtil.Log(Singleton<MiracleShopData>.Instance.UIShopType.ToString() + " fresh time " + m_freshHour +" min " + m_freshMin);

            startTimeCut = foundFresh;
            // Polls every second, starting at once; polling runs only while dayRefresh has an
            // entry still due today.
            if (foundFresh)
                InvokeRepeating("UpdateTime", 0, 1);
        }
        else
        {
            startTimeCut = false;
        }
    }

    /// <summary>
    /// Cancels the daily timer and clears startTimeCut, so any UpdateTime call that still arrives
    /// does nothing.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke("DayUpdate");
        startTimeCut = false;
    }

    /// <summary>
    /// True while UpdateTime should watch for m_freshHour:m_freshMin; OnEnable sets it and
    /// UpdateTime clears it once the time is reached.
    /// </summary>
    bool startTimeCut = false;
    int m_freshHour;
    int m_freshMin;
    /// <summary>
    /// Runs once per second from OnEnable. When the server time reaches the stored refresh time, it
    /// requests the shop info again and stops its own repeat.
    /// </summary>
    public void UpdateTime()
    {
        if (startTimeCut)
        {
            int hour = Singleton<MiracleTime>.Instance.GetServerDateTime().Hour;
            int min = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;
            // Hour and minute are each compared separately; with a target of 12:30, the request
            // fires at 12:45.
            if (hour >= m_freshHour && min >= m_freshMin)
            {
                DebugUtil.Log(Singleton<MiracleShopData>.Instance.UIShopType + " fresh time " + hour + " min " + min + " m_freshHour " + m_freshHour + " m_freshMin " + m_freshMin);
                startTimeCut = false;
                Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(Singleton<MiracleShopData>.Instance.UIShopType);
                CancelInvoke("UpdateTime");
            }
        }
    }

    /// <summary>
    /// needShowTips is passed to the confirm box in ClickReFreshEvt along with its tips key.
    /// </summary>
    private bool needShowTips = true;
    bool vipShowTips = true;
    /// <summary>
    /// Shows the refresh button only when VipInfo.freeRuneRefersh is above 0, and shows the VIP tip
    /// when the VIP refresh count is above 0. It then schedules itself again for the next day
    /// boundary. Cancelling first keeps only one pending call.
    /// </summary>
    public void DayUpdate()
    {
        CancelInvoke("DayUpdate");

        // Next multiple of 86400 seconds of server time. For example, 90000 gives (1 + 1) × 86400
        // = 172800, which is a delay of 82800 seconds.
        uint nextday = (Singleton<MiracleTime>.Instance.CurServerTime / (24 * 3600) + 1) * (24 * 3600);


       uint m_VipFreeTime = Singleton<MiracleShopData>.Instance.GetVipRuneRefreshCount();

        bool isFree = false;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.freeRuneRefersh > 0)
        {
            isFree = true;
        }
        refreshLab.gameObject.SetActive(isFree);

        if (m_VipFreeTime > 0)
        {
            label_VipFreeRefrashTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1035, m_VipFreeTime);
            label_VipFreeRefrashTips.gameObject.SetActive(true);
        }
        else
        {
            label_VipFreeRefrashTips.gameObject.SetActive(false);
        }

        // The delay is the gap to that boundary in seconds, so the hints update when the day rolls
        // over.
        Invoke("DayUpdate", (float)(nextday - Singleton<MiracleTime>.Instance.CurServerTime));
    }
}
