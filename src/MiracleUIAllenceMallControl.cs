/*
 * Runs the alliance shop panel, where items are bought with alliance contribution. ShowMailItem
 * picks the ShopItenInfo rows whose shopID matches a value derived from the shop building, loads
 * the cell prefab asynchronously, then reuses or creates one MiracleUIAllenceMallItem per row and
 * clears the selection. Clicking a cell calls back into GetItemData, which fills wantBuyItem,
 * item_Max and item_Price. Quantity changes arrive from the press-button widget or the number
 * keyboard; each handler recomputes the cost and syncs the other widget. ConfirmBuy checks the
 * bag, the selection, the contribution and the limit before sending a request, and BuySucess
 * records the purchase and refreshes the cell and the limits.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///帮派商店管理
/// </summary>
public class MiracleUIAllenceMallControl : MonoBehaviour
{
    private UILabel itemNameLab;
    private UILabel itemContentLab;
    private UILabel countLab;
    private UILabel costLab;
    private UILabel moneyLab;
    private UILabel timeLab;
    /// <summary>
    /// Quantity currently chosen; GetItemData resets it to 1 and CleanItemInfo to 0.
    /// </summary>
    private int item_Count = 1;
    /// <summary>
    /// Remaining purchasable count for the selected item, computed as numlim minus the amount
    /// already bought.
    /// </summary>
    private int item_Max = 1;
    private int item_Price = 1;
    /// <summary>
    /// Always item_Count * item_Price once an item is selected; compared against the hero's
    /// alliance contribution.
    /// </summary>
    private int item_CostMoney = 0;
    private UIGrid itemTransParent = null;
    private MiraclePressBtnGetValue getBtnValue = null;
    /// <summary>
    /// Lets ShowMailItem call Init lazily, so the label lookups and click bindings run only once.
    /// </summary>
    private bool haveInit = false;
    /// <summary>
    /// Null means nothing is selected; the quantity handlers and the keyboard ignore input while it
    /// is null.
    /// </summary>
    private ShopItenInfo wantBuyItem = null;
    /// <summary>
    /// Number keyboard, created on the first OpenNumberKeyBoard call and reused afterwards.
    /// </summary>
    private MiraclePressKeyGetValue getKeyValue = null;
    private GameObject shopPre = null;
    private UISprite buyBtnSpr = null;
    /// <summary>
    /// Highlight sprite of the selected cell, kept so it can be switched off when another cell is
    /// chosen or the selection is cleared.
    /// </summary>
    private UISprite curSelectBg = null;
    /// <summary>
    /// Pooled cells in display order; index i shows the i-th filtered shop row, and surplus cells
    /// are hidden rather than destroyed.
    /// </summary>
    private List<MiracleUIAllenceMallItem> ItemList = new List<MiracleUIAllenceMallItem>();

    public void Init()
    {
        this.haveInit = true;
        Transform transform = this.transform;
        this.itemNameLab = transform.Find("Right/ItemInfoBG/Label_Name").GetComponent<UILabel>();
        this.itemContentLab = transform.Find("Right/ItemInfoBG/Label_Info").GetComponent<UILabel>();
        this.timeLab = transform.Find("Right/Label_RefrashTips").GetComponent<UILabel>();
        this.countLab = transform.Find("Right/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        this.costLab = transform.Find("Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        this.moneyLab = transform.Find("Right/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        this.buyBtnSpr = transform.Find("Right/UI_BuyBtn").GetComponent<UISprite>();
        this.itemTransParent = transform.Find("CommodityList/Gride").gameObject.GetComponent<UIGrid>();
        this.getBtnValue = transform.Find("Right/Quantity").GetComponent<MiraclePressBtnGetValue>();
        // Tapping the quantity label opens the number keyboard for typed input.
        UIEventListener.Get(this.countLab.gameObject).onClick = new UIEventListener.VoidDelegate(this.OpenNumberKeyBoard);
        UIEventListener.Get(this.buyBtnSpr.gameObject).onClick = new UIEventListener.VoidDelegate(this.ConfirmBuy);
        UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickHiden);
    }

    /// <summary>
    /// 关闭当前面板回到人物信息面板
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickHiden(GameObject go)
    {
        // The player info panel is moved back to the origin only when it is open, before this
        // panel is closed.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo))
        {
            MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (null != playerInfo)
                playerInfo.transform.localPosition = Vector3.zero;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Mall);
    }

    /// <summary>
    /// 显示当前加载出的购买物品
    /// </summary>
    public void ShowMailItem()
    {
        // Init must run before any label is touched, since every field below is filled there.
        if (!this.haveInit)
        {
            this.Init();
        }
        //根据商店显示物品
        List<ShopItenInfo> ItemData = new List<ShopItenInfo>();
        // The shop id is the shop building value plus 8, capped at 17; for example a value of 3
        // gives 11, and any value of 9 or more gives 17.
        int shopId = Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_Shop) + 8;
        shopId = shopId > 17 ? 17 : shopId;
        //根据多少项显示
        foreach (KeyValuePair<int, ShopItenInfo> keyValue in InfoMgr<ShopItenInfo>.Instance.InfoDic)
        {
            if (keyValue.Value.shopID == shopId)
            {
                ItemData.Add(keyValue.Value);
            }
        }
        DebugUtil.Log(shopId + " = " + ItemData.Count);
        // All UI work happens in this callback once the cell prefab has loaded, so ItemData is
        // captured and used later.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceMallItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            this.shopPre = asset as GameObject;
            for (int i = 0; i < ItemData.Count; i++)
            {
                // A pooled cell hidden by an earlier, longer list is shown again before it is
                // refilled.
                if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                {
                    ItemList[i].gameObject.SetActive(true);
                }
                if (i < ItemList.Count)
                {
                    ItemList[i].InitItem(ItemData[i], GetItemData);
                }
                else
                {
                    // When the pool is too short, a new cell is created under the grid, with unit
                    // scale and named after the shop row id.
                    GameObject go = MiracleResourceManager.Instance.Instantiate(this.shopPre, "UI_AllianceMallItem");
                    go.transform.parent = this.itemTransParent.transform;
                    go.transform.localScale = Vector3.one;
                    go.name = ItemData[i].id.ToString();
                    MiracleUIAllenceMallItem shopItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceMallItem>(go);
                    shopItem.InitItem(ItemData[i], GetItemData);
                    ItemList.Add(shopItem);
                }
            }
            //多余的隐藏
            int hideCell = ItemList.Count - ItemData.Count;
            if (hideCell > 0)
            {
                for (int i = ItemData.Count; i < ItemData.Count + hideCell; i++)
                {
                    ItemList[i].gameObject.SetActive(false);
                }
            }
            // The grid is laid out again after cells change, and the scroll view is reset to its
            // start.
            this.itemTransParent.repositionNow = true;
            this.itemTransParent.Reposition();
            this.itemTransParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            //根据选择每次改变的状态
            this.costLab.text = item_CostMoney.ToString();
            this.costLab.color = Color.white;
            //清空当前选择物品的情况,使其为为选择状态
            ControlTimeLabInfo();
            CleanItemInfo();
            ControlBuyBtnState(false);
            RefreshCostLabState();
        });
    }
    /// <summary>
    /// 控制购买按钮的状态
    /// </summary>
    /// <param name="state"></param>
    private void ControlBuyBtnState(bool state)
    {
        if (state)
        {
            // Disabling the collider stops clicks from reaching ConfirmBuy, and the grey tint
            // shows that state.
            this.buyBtnSpr.GetComponent<BoxCollider>().enabled = true;
            this.buyBtnSpr.color = Color.white;
        }
        else
        {
            this.buyBtnSpr.GetComponent<BoxCollider>().enabled = false;
            this.buyBtnSpr.color = Color.gray;
        }
    }
    /// <summary>
    /// 清空物品的选择数据
    /// </summary>
    public void CleanItemInfo()
    {
        this.wantBuyItem = null;
        // Count, limit and price all drop to 0, so OpenNumberKeyBoard and ConfirmBuy refuse to act
        // until a new item is picked.
        this.item_Count = 0;
        this.item_CostMoney = 0;
        this.itemNameLab.text = string.Empty;
        this.countLab.text = item_Count.ToString();
        this.itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_Alliance_Des_2086);
        item_Max = 0;
        this.item_Price = 0;
        this.costLab.text = item_CostMoney.ToString();
        // Only the highlight is hidden; the reference stays so GetItemData can switch it off again
        // safely.
        if (null != curSelectBg)
        {
            curSelectBg.enabled = false;
        }
    }
    /// <summary>
    /// 刷新时间显示
    /// </summary>
    public void ControlTimeLabInfo()
    {
        // Shows the next daily refresh hour, or the weekly refresh day and time, or nothing when
        // neither field is set.
        ShopInfo info = InfoMgr<ShopInfo>.Instance.GetInfo(9);
        if (!string.IsNullOrEmpty(info.dayRefresh))
        {
            string time = Singleton<ToolHelper>.Instance.ConverToLocalHourTime(Singleton<MiracleTime>.Instance.CurServerTime);

            // Takes the hour before the first ':' of the local server time as an integer.
            int currentHour = int.Parse(time.Split(':')[0]);
            string nextFreshTime = string.Empty;
            string[] hourRefresh = info.dayRefresh.Split('|');
            // Each '|' entry's part before '#' is an hour; the first hour later than now is used.
            // With "10#a|20#b" at hour 15 the result is "20".
            for (int i = 0; i < hourRefresh.Length; i++)
            {
                if (int.Parse(hourRefresh[i].Split('#')[0]) > currentHour)
                {
                    nextFreshTime = hourRefresh[i].Split('#')[0];
                    break;
                }
            }
            // If no hour lies later today, it wraps to the first entry; at hour 22 the example
            // above gives "10".
            if (!string.IsNullOrEmpty(info.dayRefresh) && string.IsNullOrEmpty(nextFreshTime))
            {
                nextFreshTime = hourRefresh[0].Split('#')[0];
            }
            this.timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_Alliance_Text_2077, nextFreshTime);
        }
        else if (!string.IsNullOrEmpty(info.weekRefresh))
        {
            // Fields before and after the first '#' are a weekday number and a time; days 1 to 6
            // use numeral text and 7 uses its own text, while any other value leaves the day
            // empty.
            string[] time = info.weekRefresh.Split('#');
            string freshTime = string.Empty;
            int week = int.Parse(time[0]);
            if (week <= 6)
            {
                freshTime = Singleton<ToolHelper>.Instance.GetNumString(week);
            }
            else if (week == 7)
            {
                freshTime = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_Common_Week_7);
            }
            this.timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_Alliance_Text_2076,freshTime,time[1]);
        }
        else
        {
            this.timeLab.text = string.Empty;
        }
    }
    /// <summary>
    /// Called by the press-button widget; the new quantity is stored, the cost recomputed (3 at
    /// price 50 gives 150) and mirrored to the keyboard if it exists.
    /// </summary>
    public void GetBtnPressValue(int number)
    {
        if (null == wantBuyItem)
        {
            return;
        }
        this.item_Count = number;
        this.countLab.text = item_Count.ToString();
        this.item_CostMoney = this.item_Count * this.item_Price;
        //数据刷新
        RefreshCostLabState();
        if (null != getKeyValue)
        {
            getKeyValue.Init(item_Count);
        }
    }
    /// <summary>
    /// Keyboard counterpart of GetBtnPressValue; it mirrors the quantity into the button widget
    /// instead.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        if (null == wantBuyItem)
        {
            return;
        }
        this.item_Count = number;
        this.countLab.text = item_Count.ToString();
        this.item_CostMoney = this.item_Count * this.item_Price;
        //数据刷新
        RefreshCostLabState();
        if (null != getBtnValue)
        {
            getBtnValue.Init(item_Count);
        }
    }
    /// <summary>
    /// 购买物品
    /// </summary>
    /// <param name="go"></param>
    public void ConfirmBuy(GameObject go)
    {
        // The checks run in this order, and only the first one that fails shows a message: free
        // bag slots, a selection, enough contribution, then remaining limit.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0)
        {
            DebugUtil.Log("//背包格子不够");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_GameMessageBox_Alert_5011));
            return;
        }
        else if (null == wantBuyItem)
        {
            DebugUtil.Log("////购买为空");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_GameMessageBox_Alert_5012));
            return;
        }
        else if (this.item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute)
        {
            DebugUtil.Log("//金币不足");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_GameMessageBox_Alert_5115));
            return;
        }
        else if (this.item_Max <= 0)
        {
            DebugUtil.Log("sold out");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(MiracleLanguageType.Type_GameMessageBox_Alert_5012));
            return;
        }
        else
        {
            // Only the item id and count are sent; local purchase records change in BuySucess, not
            // here.
            CmdShopGuildBuyReq buyReq = new CmdShopGuildBuyReq();
            buyReq.count = item_Count;
            buyReq.itemId = wantBuyItem.id;
            byte[] SendData = Message<GuildBuyReq>.Instance.GetData<CmdShopGuildBuyReq>(buyReq);
            Net.NetClient.Instance.SendData(SendData, true);
        }
    }

    public void OpenNumberKeyBoard(GameObject go)
    {
        // Nothing happens without a selection or when the item is sold out.
        if (null == wantBuyItem || item_Max == 0)
        {
            return;
        }
        if (null == this.getKeyValue)
        {
            // On first use the keyboard prefab is loaded asynchronously, placed under this panel's
            // parent at (300, 60) with panel depth 15, and given the value component.
            MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UINumKeyBoard.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                GameObject right = asset as GameObject;
                GameObject keyboard = (GameObject)UnityEngine.Object.Instantiate(right);
                keyboard.name = "KeyBoard";
                keyboard.transform.parent = this.transform.parent.transform;
                keyboard.transform.localScale = Vector3.one;
                keyboard.transform.localPosition = new Vector3(300, 60, 0);
                this.getKeyValue = keyboard.AddComponent<MiraclePressKeyGetValue>();
                keyboard.GetComponent<UIPanel>().depth = 15;
                this.getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            });
        }
        else
            this.getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
    }

    public void RefreshCostLabState()
    {
        // The colour is assigned only when it differs, so repeated refreshes leave an unchanged
        // label alone.
        this.costLab.text = item_CostMoney.ToString();
        this.moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute.ToString();
        // The cost turns to the shortage colour when it exceeds the contribution, and white
        // otherwise.
        if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute)
        {
            if (this.costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
            {
                this.costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
        }
        else
        {
            if (this.costLab.color != Color.white)
            {
                this.costLab.color = Color.white;
            }
        }
    }

    /// <summary>
    /// 选择id的物品
    /// </summary>
    /// <param name="shopItem"></param>
    /// <param name="curBg"></param>
    public void GetItemData(ShopItenInfo shopItem, UISprite curBg)
    {
        // Clicking the already selected cell changes nothing, so a chosen quantity is kept.
        if (wantBuyItem == shopItem)
        {
            return;
        }
        // The old cell's highlight is hidden before the new one is shown, so at most one cell is
        // highlighted.
        if (null != curSelectBg)
        {
            curSelectBg.enabled = false;
        }
        curSelectBg = curBg;
        curSelectBg.enabled = true;
        wantBuyItem = shopItem;
        item_Count = 1;
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(wantBuyItem.itemID);
        this.itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
        this.itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.des);
        // For example, numlim 5 with 2 already bought gives item_Max 3.
        this.item_Max = wantBuyItem.numlim - Singleton<MiracleAllienceData>.Instance.GetAllenceShopBuyCount(wantBuyItem.id);
        this.item_Price = shopItem.priceMin;
        this.countLab.text = item_Count.ToString();
        this.item_CostMoney = item_Count * item_Price;
        //数据刷新
        RefreshCostLabState();
        // The button widget gets the starting quantity, the upper bound and the callback for later
        // presses.
        this.getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
        ControlBuyBtnState(true);
    }
    /// <summary>
    /// 购买成功
    /// </summary>
    public void BuySucess(int id, int count)
    {
        DebugUtil.Log("BuySucess " + id + " = " + count);
        // The bought count is added to the existing record for this id, or a new record is
        // created.
        GuildShopItem guildItem = Singleton<MiracleAllienceData>.Instance.AllienceShopItemData.Find(item => item.id == id);
        if (null != guildItem)
        {
            guildItem.count += count;
        }
        else
        {
            guildItem = new GuildShopItem();
            guildItem.id = id;
            guildItem.count = count;
            Singleton<MiracleAllienceData>.Instance.AllienceShopItemData.Add(guildItem);
        }
        // The cell's remaining count and sold-out state are recalculated from the updated records.
        MiracleUIAllenceMallItem buyItem = this.ItemList.Find(item => item.ShopItem.id == id);
        buyItem.UpdateItemCount();
        ShopItenInfo info = InfoMgr<ShopItenInfo>.Instance.GetInfo(id);
        // Limits are refreshed only when the bought item is still the selected one.
        if (null != info && null != wantBuyItem && wantBuyItem.id == info.id)
        {
            item_Max = info.numlim - Singleton<MiracleAllienceData>.Instance.GetAllenceShopBuyCount(info.id);
            // The quantity is clamped to the new limit; with numlim 5 and 3 just bought, item_Max
            // is 2, so a count of 3 becomes 2.
            if (this.item_Count > item_Max)
            {
                this.item_Count = item_Max;
                this.countLab.text = item_Count.ToString();
                this.item_CostMoney = item_Count * item_Price;
            }
            this.getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
            this.getBtnValue.Init(item_Count);
            if (null != getKeyValue)
            {
                // An open keyboard gets the new bounds, while a hidden one is left until
                // OpenNumberKeyBoard calls Init again.
                if (getKeyValue.gameObject.activeInHierarchy)
                {
                    this.getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
                }
            }
        }
        // The cost label and contribution text refresh in every case, selected or not.
        RefreshCostLabState();
    }
}
