/*
 * Drives a shop panel that lists the stock for the current shop type, shows details for one
 * selected item, lets the player choose a quantity and buy it, and refreshes the stock on demand
 * or on a schedule. ShowMainMail runs Init once to look up child widgets and wire click handlers,
 * then rebuilds the list from the stock cached in MiracleShopData. Selecting a row fills the
 * right-hand detail area, and the quantity widget and the number keyboard both feed the same count
 * fields. Cost, price and balance are read from there. OnEnable, UpdateTime and DayUpdate use
 * timers to request new stock or refresh the VIP refresh tips.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using Proto;


/// <summary>
/// 黑市界面
/// </summary>
public class MiracleBlackShop : MonoBehaviour
{
    //右边
    private UISprite[] moneyIcons = new UISprite[2];
    private UILabel itemNameLab;
    private UILabel itemContentLab;
    private UILabel countLab;
    private UILabel costLab;
    private UILabel moneyLab;
    private UISprite refreshLab;
    //左边的菜单列表
    private UIGrid itemTransParent;
    /// <summary>
    /// Quantity widget under the detail area; its value changes come back through GetBtnPressValue.
    /// </summary>
    private MiraclePressBtnGetValue getBtnValue;
    private GameObject shopPre;
    private UILabel timeLab;
    public UILabel label_VipFreeRefrashTips;
    /// <summary>
    /// Quantity the player has chosen for the selected item, kept within 0..item_Max by the widgets
    /// and by BuySucess.
    /// </summary>
    private int item_Count = 1;
    /// <summary>
    /// Largest quantity that can be bought, taken from the row that was clicked; 0 blocks the
    /// keyboard, the max button and buying.
    /// </summary>
    private int item_Max = 1;
    /// <summary>
    /// Unit price from the server stock entry; item_CostMoney is always recomputed as item_Count *
    /// item_Price.
    /// </summary>
    private int item_Price = 1;
    // 道具列表
    private List<MiracleShopItem> ItemList = new List<MiracleShopItem>();

    /// <summary>
    /// Config entry of the selected row, or null when nothing is selected; most actions return
    /// early on null.
    /// </summary>
    private ShopItenInfo wantBuyItem;
    /// <summary>
    /// 购买花费
    /// </summary>
    private int item_CostMoney;

    /// <summary>
    /// Number keyboard created on first use by OpenNumberKeyBoard and reused afterwards.
    /// </summary>
    private MiraclePressKeyGetValue getKeyValue;
    /// <summary>
    /// Set by Init so that ShowMainMail looks up the child widgets only once.
    /// </summary>
    private bool haveInit = false;
    private UISprite buyBtnSpr;
    /// <summary>
    /// Highlight sprite of the selected row; it is switched off when another row is selected or the
    /// selection is cleared.
    /// </summary>
    private UISprite curSelectBg;
    /// <summary>
    /// Passed to the confirm box together with a key string that is checked against
    /// twiceTipsHashSet before the refresh confirmation is shown.
    /// </summary>
    private bool needShowTips = true;
    private bool vipShowTips = true;

    public ShopItenInfo WantBuyItem
    {
        get { return wantBuyItem; }
    }

    public MiracleBlackShop() { }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Every widget path is relative to this object, so this must run before any method that
        // touches the labels, grid or buttons.
        Transform transformItemOption = this.transform;
        moneyIcons[0] = transformItemOption.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Sprite").GetComponent<UISprite>();
        moneyIcons[1] = transformItemOption.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Sprite").GetComponent<UISprite>();
        itemContentLab = transformItemOption.Find("ItemList/Right/ItemInfoFrame/Label_Info").GetComponent<UILabel>();
        itemNameLab = transformItemOption.Find("ItemList/Right/ItemInfoFrame/Label_Name").GetComponent<UILabel>();
        countLab = transformItemOption.Find("ItemList/Right/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        moneyLab = transformItemOption.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        costLab = transformItemOption.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        timeLab = transformItemOption.Find("Label_RefrashTips").GetComponent<UILabel>();
        label_VipFreeRefrashTips =transformItemOption.Find("Label_VipFreeRefrashTips").GetComponent<UILabel>();
        getBtnValue = transformItemOption.Find("ItemList/Right/Quantity").GetComponent<MiraclePressBtnGetValue>();
        itemTransParent = transformItemOption.Find("ItemList/Left/Gride").gameObject.GetComponent<UIGrid>();
        buyBtnSpr = transformItemOption.Find("ItemList/Right/UI_BuyBtn").GetComponent<UISprite>();
        refreshLab = transformItemOption.Find("RefreshBtn").GetComponent<UISprite>();
        UIEventListener.Get(countLab.gameObject).onClick = OpenNumberKeyBoard;
        UIEventListener.Get(buyBtnSpr.gameObject).onClick = ConfirmBuy;
        UIEventListener.Get(transformItemOption.Find("ItemList/Right/Quantity/UI_Btn_Max").gameObject).onClick = OnClickBuyMax;
        UIEventListener.Get(transformItemOption.Find("RefreshBtn").gameObject).onClick = ClickReFreshEvt;

        haveInit = true;
    }


    /// <summary>
    /// Refresh only applies to the Black shop type. Zero remaining VIP refreshes shows an error
    /// tip. Too few tickets opens the exchange box. Otherwise it asks for confirmation unless the
    /// confirm key is already in twiceTipsHashSet, and then sends the refresh request.
    /// </summary>
    public void ClickReFreshEvt(GameObject go)
    {
        if (Singleton<MiracleShopData>.Instance.UIShopType == (int)Proto.ShopType.Black)
        {
            if (Singleton<MiracleShopData>.Instance.GetVipRefreshCount()== 0)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5883) , true, false);
                return;
            }
            uint refreshcost = Singleton<MiracleShopData>.Instance.GetVipRefreshCost();
            if (refreshcost > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                // The second argument follows the currency, as in ConfirmBuy: 1 with coin, 2 with
                // cyanite, 3 with ticket.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null, null);
                return;
            }

            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleBlackShopNeedShowTips"))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.MiracleConfirmBox, Vector3.zero, (confirm) =>
                {
                    // refreshcost is captured by the lambda, so the confirm text shows the cost
                    // that was checked against the ticket balance above.
                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(682, refreshcost.ToString());
                    confirm.ShowBox(text, ConfirmUseTicket, null, needShowTips, "MiracleBlackShopNeedShowTips");
                });
            }
            else
            {
                ConfirmUseTicket();
            }
        }
    }


    public void ConfirmUseTicket()
    {
        Singleton<MiracleShopData>.Instance.SendBlackRefreshReq(Singleton<MiracleShopData>.Instance.UIShopType);
    }

    /// <summary>
    /// Stores the flag for whichever shop type is current; other shop types leave both flags
    /// unchanged.
    /// </summary>
    public void StateChange(bool state)
    {
        if (Singleton<MiracleShopData>.Instance.UIShopType == (int)Proto.ShopType.Black)
        {
            needShowTips = state;
            DebugUtil.Log("黑市===" + needShowTips);
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == (int)Proto.ShopType.Vip)
        {
            vipShowTips = state;
            DebugUtil.Log("vip黑市===" + vipShowTips);
        }
    }

    //选择物品 用于数字键盘
    public void GetBtnPressValue(int number)
    {
        if (wantBuyItem == null) return;

        item_Count = number;
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();

        if (null != getKeyValue)
        {
            getKeyValue.Init(item_Count);
        }
    }

    //选择物品 用于梯形
    public void GetKeyPressValue(int number)
    {
        if (wantBuyItem == null) return;

        item_Count = number;
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();

        if (null != getBtnValue)
        {
            getBtnValue.Init(item_Count);
        }
    }

    /// <summary>
    /// 刷新花费钱的数据
    /// </summary>
    public void RefreshCostLabState()
    {
        // The total text is updated even with no selection. The colour check runs only when an
        // item is selected.
        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, item_CostMoney);
        if (wantBuyItem == null) return;
        // Colours the total when it exceeds the balance of the item's currency. For example, price
        // 50 with count 3 gives 150, and a coin balance of 100 turns it unEnoughColor. Each colour
        // is assigned only when it differs from the current one.
        if (wantBuyItem.coinType == (int)Proto.GameResType.GameCoin)
        {
            if ((ulong)item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor) costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white) costLab.color = Color.white;
            }
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Cyanite)
        {
            if (item_CostMoney > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor) costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white) costLab.color = Color.white;
            }
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Ticket)
        {
            if (item_CostMoney > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor) costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                if (costLab.color != Color.white) costLab.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 控制购买按钮的状态
    /// </summary>
    /// <param name="state"></param>
    public void ControlBuyBtnState(bool state)
    {
        // Disabling the BoxCollider stops the button receiving clicks; the grey tint only shows
        // that state.
        if (state)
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
    /// 刷新商品列表的数据
    /// </summary>
    public void RefreshMailItem()
    {
        // The row prefab is loaded once and cached in shopPre; later refreshes build the list
        // straight away.
        if (null == shopPre) MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ShopItem", MiracleEnumType.TargetType.UIIcon, typeof(GameObject), (asset) =>
        {
            shopPre = asset as GameObject;
            SubRefreshMailItem();
        });
        else SubRefreshMailItem();

    }

    /// <summary>
    /// Rebuilds the row list for the current shop type. It clears the selection, orders the stock
    /// by config sortID, reuses or creates row objects, hides leftovers and resets the detail
    /// labels and buy button.
    /// </summary>
    public void SubRefreshMailItem()
    {
        //判断数据类型是否一致 如果不一致 就会出错
        CleanItemInfo();

        List<BlackShopItem> sortedItem = new List<BlackShopItem>();//排序后的结果

        List<BlackShopItem> unSortItem = new List<BlackShopItem>();//没有排序的结果

        List<ShopItenInfo> shopItemList = new List<ShopItenInfo>();
        
        

        // Collects the server stock in its received order and, in parallel, the config entry for
        // each id that has one.
        foreach (BlackShopItem item in Singleton<MiracleShopData>.Instance.BlackShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType])
        {
            unSortItem.Add(item);

            ShopItenInfo itemInfo = InfoMgr<ShopItenInfo>.Instance.GetInfo(item.id);
            if (itemInfo != null)
                shopItemList.Add(itemInfo);
        }

        //pro上面的数据
        if (shopItemList.Count == unSortItem.Count)
        {
            //按照sortID排序
            shopItemList.Sort((a, b) => { return a.sortID - b.sortID; });
            // shopItenInfo中的Id需要是从小到大顺序排。
            for (int i = 0; i < shopItemList.Count; i++)
            {
                sortedItem.Add(unSortItem.Find(want => want.id == shopItemList[i].id));
            }
        }
        else // 不一致
        {
            DebugUtil.Log("数据不对 不能排序 ");
            // With any config missing, the list keeps the server order.
            sortedItem = unSortItem;
        }

        //刷新物品栏
        for (int i = 0; i < sortedItem.Count; i++)
        {
            // Rows are pooled by index: existing rows are reactivated and re-initialised, and new
            // ones are only created once the pool runs out.
            if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
            {
                ItemList[i].gameObject.SetActive(true);
            }
            if (i < ItemList.Count)
            {
                ItemList[i].InitItem(sortedItem[i], null, this);
            }
            else
            {
                var item = MiracleResourceManager.Instance.Instantiate(shopPre, "UI_ShopItem");
                // Without a grid to parent to, the new instance is destroyed and not added to
                // ItemList, so the pool stays shorter than the stock list.
                if (null == itemTransParent)  UnityEngine.Object.Destroy(item);
                else
                {
                    item.transform.parent = itemTransParent.transform;

                    item.transform.localScale = Vector3.one;
                    item.name = sortedItem[i].id.ToString();
                    MiracleShopItem show_Item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleShopItem>(item);
                    show_Item.InitItem(sortedItem[i], null, this);
                    ItemList.Add(show_Item);
                }
            }
        }
        //处理多的icon
        int subCount = ItemList.Count - sortedItem.Count;
        // Rows past the stock count are hidden, not destroyed. For example, 5 pooled rows and 3
        // items hide indexes 3 and 4.
        if (subCount > 0)
        {
            for (int i = sortedItem.Count; i < sortedItem.Count + subCount; i++)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }

        // After rows are shown or hidden, the grid is laid out again and the scroll view on the
        // grid's parent is reset to its start. That parent must have a UIScrollView.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        //刷新数据
        RefreshMoneyLabData();
        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, item_CostMoney);
        costLab.color = Color.white;

        //刷新时间的数据
        ControlTimeLabInfo();
        // The selection was cleared at the start, so the buy button stays disabled until a row is
        // picked.
        ControlBuyBtnState(false);
    }


    /// <summary>
    /// 控制时间添加数据
    /// </summary>
    public void ControlTimeLabInfo()
    {
        // dayRefresh takes precedence over weekRefresh. With neither set, the label is cleared.
        // DayUpdate is scheduled afterwards in every case.
        ShopInfo _shopInfo = InfoMgr<ShopInfo>.Instance.GetInfo(Singleton<MiracleShopData>.Instance.UIShopType);

        if (!string.IsNullOrEmpty(_shopInfo.dayRefresh))
        {
            string[] tempArrayString = _shopInfo.dayRefresh.Split('|');
            string showTimeString = string.Empty;
            // Shows the first refresh hour that is later than the current server hour, and wraps
            // to the first entry when none is later. For example, with hours 6, 12 and 21, it
            // shows "21" at 14:00 and "6" at 22:00.
            for (int i = 0; i < tempArrayString.Length; i++)
            {
                int hour = int.Parse(tempArrayString[i].Split('#')[0]);

                if (hour > Singleton<MiracleTime>.Instance.GetServerDateTime().Hour)
                {
                    showTimeString = tempArrayString[i].Split('#')[0];
                    break;
                }
            }

            //如果上面一个都没有获取到 就获取第一个
            if (!string.IsNullOrEmpty(_shopInfo.dayRefresh) && string.IsNullOrEmpty(showTimeString))
            {
                showTimeString = tempArrayString[0].Split('#')[0];
            }
            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(529, showTimeString);
        }
        else if (!string.IsNullOrEmpty(_shopInfo.weekRefresh))
        {
            // weekRefresh holds a day number and a second field, split on '#'. Days 1 to 6 become
            // a number string, 7 uses its own text, and any other value leaves the day text empty.
            string[] arrayTime = _shopInfo.weekRefresh.Split('#');
            string showWeekString = string.Empty;
            int showWeekDay = int.Parse(arrayTime[0]);
            if (showWeekDay <= 6)
            {
                showWeekString = Singleton<ToolHelper>.Instance.GetNumString((int)showWeekDay);
            }
            else if (showWeekDay == 7)
            {
                showWeekString = Singleton<MiracleLanguageManager>.Instance.GetText(5745);
            }



            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(528, showWeekString, arrayTime[1]);
        }
        else
        {
            timeLab.text = string.Empty;
        }

        DayUpdate();
    }

    /// <summary>
    /// 刷新钱数量的数据
    /// </summary>
    public void RefreshMoneyLabData()
    {
        // Despite the label being in the unit price frame, it shows the player's balance in the
        // selected item's currency, and coin when nothing is selected.
        ulong curMoney = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;

        int itemCoinType = (int)Proto.GameResType.GameCoin;
        if (wantBuyItem != null)
        {
            itemCoinType = wantBuyItem.coinType;
            if (wantBuyItem.coinType == (int)Proto.GameResType.Ticket)
            {
                curMoney = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
            }
            else if (wantBuyItem.coinType == (int)Proto.GameResType.Cyanite)
            {
                curMoney = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
            }
        }
        //单价
        moneyLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, curMoney);
        // Both price frames show the same currency icon as the selected item, or the coin icon
        // when no item is selected.
        moneyIcons[0].spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem(itemCoinType);
        moneyIcons[1].spriteName = moneyIcons[0].spriteName;
    }

    /// <summary>
    /// 清除物体数据
    /// </summary>
    public void CleanItemInfo()
    {
        // Resets the selection, count, max, price and cost to zero, restores the default
        // description text and returns the quantity widget to its default.
        wantBuyItem = null;
        item_Count = 0;
        item_CostMoney = 0;

        itemNameLab.text = string.Empty;
        countLab.text = item_Count.ToString();
        itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(527);
        item_Max = 0;
        item_Price = 0;
        costLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, item_CostMoney);

        if (null != curSelectBg)
        {
            curSelectBg.enabled = false;
            curSelectBg = null;
        }


        getBtnValue.SetDefault();
    }

    /// <summary>
    /// 收到点击信息物体获取信息
    /// </summary>
    /// <param name="blackItem"></param>
    /// <param name="canBuyMaxCount"></param>
    /// <param name="curBg"></param>
    /// <param name="shopItem"></param>
    public void ShowItemDetail(BlackShopItem blackItem, int canBuyMaxCount, UISprite curBg, ShopItenInfo shopItem = null)
    {
        // A null stock entry clears the detail area. Otherwise shopItem must be non-null, because
        // its itemID is read.
        if (blackItem == null)
        {
            CleanItemInfo();
        }
        else
        {
            // Clicking the row that is already selected returns at once and keeps the chosen
            // count.
            if(wantBuyItem == shopItem)
            {
                return;
            }
            if (null != curSelectBg)
            {
                curSelectBg.enabled = false;

            }
            curSelectBg = curBg;

            curSelectBg.enabled = true;
   
            wantBuyItem = shopItem;
            //congfig item id
            item_Count = blackItem.count == 0 ? 0 : 1;

            ItemInfo itenInfo = InfoMgr<ItemInfo>.Instance.GetInfo(shopItem.itemID);
            itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itenInfo.nameID);
            itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itenInfo.des);
            item_Max = canBuyMaxCount;
            item_Price = blackItem.price;
        }

        // Both branches then refresh the cost, re-initialise the quantity widget with the new
        // count, max and callback, refresh the balance and enable the buy button.
        UpdateCostInfo();
        getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);

        RefreshMoneyLabData();
        ControlBuyBtnState(true);
    }

    /// <summary>
    /// Cost is derived from the current count and price; for example, 4 × 25 gives 100, and the
    /// colour then follows the player's balance.
    /// </summary>
    public void UpdateCostInfo()
    {
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
    }

    /// <summary>
    /// 点击键盘选择购买物品
    /// </summary>
    public void OpenNumberKeyBoard(GameObject go)
    {
        // No keyboard is opened without a selection or when nothing can be bought.
        if (wantBuyItem == null || item_Max == 0)
        {
            return;
        }

        // The first call loads and builds the keyboard under this panel's parent at a fixed offset
        // with panel depth 19. Later calls only re-initialise it with the current count and max.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UI, typeof(GameObject), (asset) =>
            {
                GameObject prefabObj = asset as GameObject;
                GameObject go2 = (GameObject)UnityEngine.Object.Instantiate(prefabObj);
                go2.name = "KeyBoard";
                go2.transform.parent = transform.parent.transform;
                go2.transform.localScale = UnityEngine.Vector3.one;
                go2.transform.localPosition = new Vector3(300, 60, 0);

                getKeyValue = go2.AddComponent<MiraclePressKeyGetValue>();
                go2.GetComponent<UIPanel>().depth = 19;
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            });
        }
        else
        {
            getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }
    }


    /// <summary>
    /// Sets the count to the most the balance can pay for, capped by item_Max, and raises 0 to 1.
    /// For example, coin 230 at price 50 gives 4, which a max of 3 reduces to 3. Coin 20 gives 0,
    /// which is raised to 1. An unrecognised currency leaves the count at 1.
    /// </summary>
    public void OnClickBuyMax(GameObject go)
    {
        if (wantBuyItem == null || item_Max == 0)
        {
            return;
        }
        ulong maxCount = 0;
        if (wantBuyItem.coinType == (int)Proto.GameResType.GameCoin)
        {
            maxCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin / (ulong)item_Price;
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Cyanite)
        {
            maxCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite / (ulong)item_Price;
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Ticket)
        {
            maxCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket / (ulong)item_Price;
        }
        item_Count = Mathf.Min(item_Max, (int)maxCount);
        item_Count = item_Count == 0 ? 1 : item_Count;
        UpdateCostInfo();
        // Only the quantity widget is updated here; an open keyboard keeps its previous value.
        getBtnValue.Init(item_Count);
    }


    //确认购买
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

        if (wantBuyItem.coinType == (int)Proto.GameResType.GameCoin)
        {
            if ((uint)item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
            {
                DebugUtil.Log("//金币不足");
                // Coin and cyanite shortfalls open the exchange box with the missing amount and
                // SendBuyMsg as the callback. For example, cost 500 with 320 coin passes 180.
                // Ticket shortfalls pass no amount or callback.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(item_CostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin, 1, SendBuyMsg, null);
                return;
            }
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Cyanite)
        {
            if (item_CostMoney > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                DebugUtil.Log("//水晶不足");
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(item_CostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2, SendBuyMsg, null);
                return;
            }
        }
        else if (wantBuyItem.coinType == (int)Proto.GameResType.Ticket)
        {
            if (item_CostMoney > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                DebugUtil.Log("//钻石不足");
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null, null);
                return;
            }
        }

        if (item_Max <= 0)
        {
            DebugUtil.Log("sold out");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
            return;
        }

        SendBuyMsg();
    }

    /// <summary>
    /// Reads wantBuyItem and item_Count when it runs, including when it is called back from the
    /// exchange box, so those fields must still be set.
    /// </summary>
    public void SendBuyMsg()
    {
        Singleton<MiracleShopData>.Instance.SendBuyBlackShopItem(wantBuyItem.id, item_Count);
    }

    /// <summary>
    /// 显示第一个界面物品主界面
    /// </summary>
    public void ShowMainMail()
    {
        if (!haveInit)
        {
            Init();
        }

        RefreshMailItem();
    }

    /// <summary>
    /// 购买成功
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public void BuySucess(int id, int count)
    {
        BlackShopItem item = Singleton<MiracleShopData>.Instance.BlackShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType].Find(p => p.id == id);
        item.count = item.count - count;

        MiracleShopItem showItem = ItemList.Find(p => p.normalShopItem.id == id);
        showItem.InitItem(item, null, this);

        if (wantBuyItem.id == id)
        {
            item_Max = (int)showItem.MaxCount;
            // For example, count 5 with a new max of 3 becomes 3, and the cost is recomputed at 3
            // × price.
            if (item_Count > item_Max)
            {
                item_Count = item_Max;
                countLab.text = item_Count.ToString();
                item_CostMoney = item_Count * item_Price;
            }
            getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
            getBtnValue.Init(item_Count);
            // The keyboard is only re-initialised when it exists and is active.
            if (null != getKeyValue && getKeyValue.gameObject.activeInHierarchy)
            {
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            }
        }
        RefreshCostLabState();
        RefreshMoneyLabData();
    }
    /// <summary>
    /// Looks for the first dayRefresh time, as "hour#minute", that is not yet past today. If one is
    /// found, UpdateTime is polled every second from now. For example, with 6#0 and 12#30 at 12:10,
    /// the target is 12:30.
    /// </summary>
    public void OnEnable()
    {
        ShopInfo _shopInfo = InfoMgr<ShopInfo>.Instance.GetInfo(Singleton<MiracleShopData>.Instance.UIShopType);

        if (!string.IsNullOrEmpty(_shopInfo.dayRefresh))
        {
            int curHour = Singleton<MiracleTime>.Instance.GetServerDateTime().Hour;
            int curMin = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;




            string[] tempArrayString = _shopInfo.dayRefresh.Split('|');
            string showTimeString = string.Empty;
            bool foundFresh = false;
            for (int i = 0; i < tempArrayString.Length; i++)
            {
                int hour = int.Parse(tempArrayString[i].Split('#')[0]);
                int min = int.Parse(tempArrayString[i].Split('#')[1]);

                // dayRefresh entries are "hour#minute" separated by '|'. The first entry not yet
                // passed today sets the target. If none match, no polling is started.
                if (hour > curHour || (hour == curHour && min >= curMin))
                {

                    m_freshHour = hour;

                    m_freshMin = min;

                    foundFresh = true;
                    break;
                }
            }

            DebugUtil.Log(new System.Text.StringBuilder().Append(Singleton<MiracleShopData>.Instance.UIShopType).Append(" fresh time ").Append(m_freshHour).Append(" min ").Append(m_freshMin).ToString());
            startTimeCut = foundFresh;


            if (foundFresh)
                InvokeRepeating("UpdateTime", 0, 1);

        }
        else
        {
            startTimeCut = false;
        }
    }

    /// <summary>
    /// Clearing startTimeCut makes any further UpdateTime call do nothing; the DayUpdate timer is
    /// also cancelled.
    /// </summary>
    public void OnDisable()
    {
        CancelInvoke("DayUpdate");
        startTimeCut = false;
    }
    bool startTimeCut;

    int m_freshHour;
    int m_freshMin;

    /// <summary>
    /// Once the server time reaches the stored target, it clears the flag, requests fresh shop info
    /// for the current shop type and stops the per-second polling.
    /// </summary>
    public void UpdateTime()
    {
        if (startTimeCut)
        {
            int curHour = Singleton<MiracleTime>.Instance.GetServerDateTime().Hour;
            int curMin = Singleton<MiracleTime>.Instance.GetServerDateTime().Minute;

            if (curHour >= m_freshHour && curMin >= m_freshMin)
            {
                DebugUtil.Log(new System.Text.StringBuilder().Append(Singleton<MiracleShopData>.Instance.UIShopType).Append(" fresh time ").Append(curHour).Append(" min ").Append(curMin).Append(" m_freshHour ").Append(m_freshHour).Append(" m_freshMin ").Append(m_freshMin).ToString());
                startTimeCut = false;
                Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(Singleton<MiracleShopData>.Instance.UIShopType);
                CancelInvoke("UpdateTime");
            }
        }
    }

    /// <summary>
    /// Sets the refresh button and the free-refresh tip from VIP data, then reschedules itself. The
    /// pending call is cancelled first, so repeated calls leave one timer.
    /// </summary>
    public void DayUpdate()
    {
        CancelInvoke("DayUpdate");
        // Seconds until the next whole multiple of 86400 in server time. For example, a time of
        // 100000 gives 2 × 86400 − 100000 = 72800.
        uint showTime = (Singleton<MiracleTime>.Instance.CurServerTime / 86400 + 1) * 86400 - Singleton<MiracleTime>.Instance.CurServerTime;
        var vipRefreshCount = Singleton<MiracleShopData>.Instance.GetVipRefreshCount();
        bool showVipRefrash = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.freeRefersh > 0;
        // The refresh button is shown only when VipInfo exists and its freeRefersh is above zero.
        refreshLab.gameObject.SetActive(showVipRefrash);
        if (vipRefreshCount > 0)
        {
            label_VipFreeRefrashTips.text = Singleton<MiracleLanguageManager>.Instance.GetText(1035, vipRefreshCount);
            label_VipFreeRefrashTips.gameObject.SetActive(true);
        }
        else
        {
            label_VipFreeRefrashTips.gameObject.SetActive(false);
        }
        Invoke("DayUpdate", showTime);
    }
}
