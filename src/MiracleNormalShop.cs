/*
 * Runs a tabbed shop panel. A tab click in ClickPageEvt stores the chosen shop type in
 * MiracleShopData.UIShopType, then either rebuilds the list from cached ShopItemsDic data or asks
 * the server for that shop. SubRefreshMailItem filters ShopItenInfo rows by shop type, hero level
 * and occupation group, sorts them and fills a reused pool of MiracleShopItem rows. ShowItemDetail
 * selects an item and sets the shared fields (item_Id, item_Count, item_Max, item_Price,
 * item_CostMoney), which the two quantity widgets, the cost labels, ConfirmBuy and BuySucess all
 * read and write. Each shop type is tied to one hero currency (cyanite, ticket, stars or
 * horseCoin), which is shown and checked against the cost. Init must run first, because every
 * other method uses the children it caches.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleNormalShop : MonoBehaviour
{
    /// <summary>
    /// Index 0 is the unit-price frame icon and index 1 is the total-price frame icon.
    /// SubRefreshMailItem gives both the same sprite name.
    /// </summary>
    UISprite[] moneyIcons = new UISprite[2];
    UILabel itemNameLab;
    UILabel itemContentLab;
    UILabel countLab;
    UILabel costLab;
    UILabel moneyLab;
    UILabel timeLab;
    UIGrid itemTransParent;
    /// <summary>
    /// Quantity widget on the panel. It mirrors getKeyValue, and each widget's callback pushes the
    /// new count into the other.
    /// </summary>
    MiraclePressBtnGetValue getBtnValue;
    /// <summary>
    /// Row prefab, loaded once by RefreshMailItem and then reused for every new list row.
    /// </summary>
    GameObject shopPre;


    /// <summary>
    /// -1 means no item is selected. GetBtnPressValue, GetKeyPressValue, OpenNumberKeyBoard and
    /// ConfirmBuy all stop on it.
    /// </summary>
    int item_Id = -1;
    int item_Count = 1;
    int item_Max = 1;
    int item_Price = 1;//price of item
    /// <summary>
    /// Always recomputed as item_Count * item_Price. For example, 4 items at 30 gives 120.
    /// </summary>
    int item_CostMoney = 0;
    /// <summary>
    /// Number keyboard, created lazily by OpenNumberKeyBoard, so it stays null until the first time
    /// it opens.
    /// </summary>
    MiraclePressKeyGetValue getKeyValue;
    UISprite buyBtnSpr;
    /// <summary>
    /// Highlight sprite of the selected row. Only one is enabled at a time, and CleanItemInfo turns
    /// it off and forgets it.
    /// </summary>
    UISprite curSelectBg;
    GameObject buyLabObj;
    GameObject reChargeLabObj;
    UIScrollView dragScrollView;
    /// <summary>
    /// Captured from the PagingBtn/2 label in UpdateBtnState and used to restore unlocked tab
    /// labels after a gray state.
    /// </summary>
    Color normalCol;

    GameObject  m_HonorTips;
    GameObject m_HorseTips;

    public int Item_Id
    {
        get
        {
            return item_Id;
        }
    }
    /// <summary>
    /// Pool of row components, indexed like the filtered list. Rows past the current list length
    /// are deactivated, not destroyed.
    /// </summary>
    List<MiracleShopItem> ItemList = new List<MiracleShopItem>();
    public void Init()
    {
        // Every child lookup below uses a fixed path, so renaming or moving a child in the prefab
        // makes Find return null and the GetComponent call throw.
        Transform trans = transform;
        itemContentLab = trans.Find("ItemList/Right/ItemInfoFrame/Label_Info").GetComponent<UILabel>();
        itemNameLab = trans.Find("ItemList/Right/ItemInfoFrame/Label_Name").GetComponent<UILabel>();
        countLab = trans.Find("ItemList/Right/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        moneyLab = trans.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        costLab = trans.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        timeLab = trans.Find("Label_RefrashTips").GetComponent<UILabel>();
        itemContentLab.text = "";
        getBtnValue = trans.Find("ItemList/Right/Quantity").GetComponent<MiraclePressBtnGetValue>();
        moneyIcons[0] = trans.Find("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Sprite").GetComponent<UISprite>();
        moneyIcons[1] = trans.Find("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Sprite").GetComponent<UISprite>();
        itemTransParent = trans.Find("ItemList/Left/Gride").gameObject.GetComponent<UIGrid>();

        buyBtnSpr = trans.Find("ItemList/Right/UI_BuyBtn").GetComponent<UISprite>();
        buyLabObj = buyBtnSpr.transform.Find("GouMai").gameObject;
        reChargeLabObj = buyBtnSpr.transform.Find("DuiHuan").gameObject;
        // Clicking the quantity label opens the number keyboard, and the buy button routes to
        // ConfirmBuy.
        UIEventListener.Get(countLab.gameObject).onClick = OpenNumberKeyBoard;
        UIEventListener.Get(buyBtnSpr.gameObject).onClick = ConfirmBuy;
        UIToggle merchant = trans.Find("PagingBtn/6").GetComponent<UIToggle>();
        UIToggle achaemenes = trans.Find("PagingBtn/3").GetComponent<UIToggle>();
        // Each tab's GameObject name is the numeric shop type, because ClickPageEvt parses go.name
        // with int.Parse.
        UIEventListener.Get(trans.Find("PagingBtn/2").gameObject).onClick = ClickPageEvt;
        UIEventListener.Get(merchant.gameObject).onClick = ClickPageEvt;
        UIEventListener.Get(achaemenes.gameObject).onClick = ClickPageEvt;
        UIEventListener.Get(trans.Find("PagingBtn/18").GetComponent<UIToggle>().gameObject).onClick = ClickPageEvt;

        // Marker sprites under tabs 6 and 18, shown or hidden by UpdateTipsInfo.
        m_HonorTips = trans.Find("PagingBtn/6/Sprite").gameObject;
        m_HorseTips = trans.Find("PagingBtn/18/Sprite").gameObject;
        UpdateBtnState();
    }
    public void UpdateBtnState()
    {
        // Only tab 3 has its collider disabled when locked. Tabs 6 and 18 stay clickable and are
        // only grayed, so a click reaches ClickPageEvt, which shows the unlock condition and
        // re-selects the previous tab.
        UIToggle merchant = transform.Find("PagingBtn/6").GetComponent<UIToggle>();
        UIToggle achaemenes = transform.Find("PagingBtn/3").GetComponent<UIToggle>();
        UIToggle horse = transform.Find("PagingBtn/18").GetComponent<UIToggle>();
        
        UISprite temp = merchant.transform.GetComponent<UISprite>();
        UILabel templabel = merchant.transform.Find("Label").GetComponent<UILabel>();
        normalCol = transform.Find("PagingBtn/2/Label").GetComponent<UILabel>().color;
        // Each tab's state comes from a function-push check on a numeric id or enum value.
        // Unlocked tabs get the normal atlas and normalCol, locked tabs get the gray atlas and the
        // gray label color.
        if (MiracleFunctionPushManager.Instance.IsFuncPush( 242 ))
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(temp.atlas);
            templabel.color = normalCol;
        }
        else
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(temp.atlas);
            templabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
        }
        temp = achaemenes.transform.GetComponent<UISprite>();
        templabel = achaemenes.transform.Find("Label").GetComponent<UILabel>();
        if (MiracleFunctionPushManager.Instance.IsFuncPush(241))
        {
            achaemenes.collider.enabled = true;
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(temp.atlas);
            templabel.color = normalCol;
        }
        else
        {
            achaemenes.collider.enabled = false;
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(temp.atlas);
            templabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
        }
        temp = horse.transform.GetComponent<UISprite>();
        templabel = horse.transform.Find("Label").GetComponent<UILabel>();
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseMarket))
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(temp.atlas);
            templabel.color = normalCol;
        }
        else
        {
            temp.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(temp.atlas);
            templabel.color = Singleton<ToolHelper>.Instance.label_GrayColor;
        }
    }
    public void ClickPageEvt(GameObject go)
    {
        // Throws if a tab's name is not an integer.
        int type = int.Parse(go.name);
        // Clicking the tab already shown does nothing, so no reload or request happens.
        if (Singleton<MiracleShopData>.Instance.UIShopType == type)
        {
            return;
        }
        if (type == 2)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush( 240 ))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition( 240 ), true, false);
                return;
            }
        }
        else if (type == 3)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush( 241 ))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition( 241 ), true, false);
                return;
            }
        }
        else if (type == 6)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush( 242 ))
            {
                //临时防止请求发送导致关闭
                if (Singleton<MiracleShopData>.Instance.UIShopType != 4 && Singleton<MiracleShopData>.Instance.UIShopType != 5)
                {
                    UIToggle tempToggle = transform.Find("PagingBtn/" + Singleton<MiracleShopData>.Instance.UIShopType.ToString()).gameObject.GetComponent<UIToggle>();
                    tempToggle.Set( true, true );
                }
                MiracleUIManager.Instance.OpenErrorTips( MiracleFunctionPushManager.Instance.GetCondition( 242 ), true, false );
                return;
            }
            // When the marker is shown, the hero's current level is stored under the role id plus
            // "H". Both this panel's and ShopManager's markers are then refreshed and a
            // MiracleShopEvt is published.
            if (m_HonorTips.activeSelf)
            {
                Singleton<MiracleShopData>.Instance.Set_PlayerPrefsInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "H", (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                UpdateTipsInfo();
                Singleton<MiracleShopData>.Instance.ShopManager.UpdateTipsInfo();
                MiracleEventCenter.Instance.Publish<MiracleShopEvt>(null, new MiracleShopEvt());
            }
        }
        else if (type == 18)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush( 243 ))
            {
                //临时防止请求发送导致关闭
                if (Singleton<MiracleShopData>.Instance.UIShopType != 4 && Singleton<MiracleShopData>.Instance.UIShopType != 5)
                {
                    UIToggle tempToggle = transform.Find("PagingBtn/" + Singleton<MiracleShopData>.Instance.UIShopType.ToString()).gameObject.GetComponent<UIToggle>();
                    tempToggle.Set(true, true);
                }
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.HorseMarket), true, false);
                return;
            }
            if (m_HorseTips.activeSelf)
            {
                // Same handling as tab 6, but the key suffix is "HO".
                Singleton<MiracleShopData>.Instance.Set_PlayerPrefsInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID + "HO", (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                UpdateTipsInfo();
                Singleton<MiracleShopData>.Instance.ShopManager.UpdateTipsInfo();
                MiracleEventCenter.Instance.Publish<MiracleShopEvt>(null, new MiracleShopEvt());
            }
        }
        Singleton<MiracleShopData>.Instance.ShopType = ShopType.ShopType_Normal;
        Singleton<MiracleShopData>.Instance.UIShopType = type;
        // Cached data for this type is shown at once. Otherwise a shop-info request is sent and
        // the list is not rebuilt here.
        if (Singleton<MiracleShopData>.Instance.ShopItemsDic.ContainsKey(type))
        {
            Singleton<MiracleShopData>.Instance.UIShopType = type;
            RefreshMailItem();
        }
        else
        {
            Singleton<MiracleShopData>.Instance.SendShopsInfoMsg(type);
        }
    }

    public void ControlTimeLabInfo()
    {
        // Shop type 3 shows no refresh text.
        if (Singleton<MiracleShopData>.Instance.UIShopType == 3)
        {
            timeLab.text = string.Empty;
            return;
        }
        ShopInfo info = InfoMgr<ShopInfo>.Instance.GetInfo(Singleton<MiracleShopData>.Instance.UIShopType);
        // dayRefresh is a '|' separated list whose entries start with an hour before '#'. The loop
        // takes the first hour later than the current hour, but stops with "0" at any entry whose
        // hour is 0. For example, "9#0|12#0|21#0" at 13 o'clock gives "21". If no entry qualifies,
        // refreshTime stays empty.
        if (!string.IsNullOrEmpty(info.dayRefresh))
        {
            int now = System.DateTime.Now.Hour;
            string[] times = info.dayRefresh.Split('|');
            string refreshTime = string.Empty;
            for (int i = 0; i < times.Length; i++)
            {
                if (int.Parse(times[i].Split('#')[0]) == 0)
                {
                    refreshTime = "0";
                    break;
                }
                if (int.Parse(times[i].Split('#')[0]) > now)
                {
                    refreshTime = times[i].Split('#')[0];
                    break;
                }
            }
            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText( 529, refreshTime );
        }
        else if (!string.IsNullOrEmpty(info.weekRefresh))
        {
            // weekRefresh is read as "day#value". Day 1 to 6 is formatted through GetNumString, 7
            // uses text 5745, and any other number leaves the day empty. times[1] is passed as the
            // second argument, so the string must contain a '#'.
            string[] times = info.weekRefresh.Split('#');
            string refreshTime = string.Empty;
            int temp = int.Parse(times[0]);
            if (temp <= 6)
            {
                refreshTime = Singleton<ToolHelper>.Instance.GetNumString(temp);
            }
            else if (temp == 7)
            {
                refreshTime = Singleton<MiracleLanguageManager>.Instance.GetText( 5745 );
            }
            timeLab.text = Singleton<MiracleLanguageManager>.Instance.GetText( 528, refreshTime, times[1]);

        }
        else
        {
            timeLab.text = string.Empty;
        }
    }
    /// <summary>
    /// Callback from the quantity widget. It updates count, label and cost, then syncs the keyboard
    /// to the same count so both inputs agree.
    /// </summary>
    public void GetBtnPressValue(int number)
    {
        if (item_Id < 0)
        {
            return;
        }
        item_Count = number;
        countLab.text = item_Count.ToString();
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
        if (null != getKeyValue)
        {
            getKeyValue.Init(item_Count);
        }
    }
    /// <summary>
    /// Callback from the number keyboard, mirroring GetBtnPressValue: it updates the state and then
    /// syncs the quantity widget.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        if (item_Id < 0)
        {
            return;
        }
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
    /// Compares the total with the hero's balance of the current shop's currency (3 cyanite, 2
    /// ticket, 6 stars, 18 horseCoin) and uses unEnoughColor when it is short. For other types the
    /// text updates but the color is left as is. The color is only written when it differs.
    /// </summary>
    public void RefreshCostLabState()
    {
        costLab.text = item_CostMoney.ToString();
        if (Singleton<MiracleShopData>.Instance.UIShopType == 3)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                {
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                if (costLab.color != Color.white)
                {
                    costLab.color = Color.white;
                }
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 2)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                {
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                if (costLab.color != Color.white)
                {
                    costLab.color = Color.white;
                }
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 6)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.stars)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                {
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                if (costLab.color != Color.white)
                {
                    costLab.color = Color.white;
                }
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 18)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin)
            {
                if (costLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                {
                    costLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                if (costLab.color != Color.white)
                {
                    costLab.color = Color.white;
                }
            }
        }
    }

    /// <summary>
    /// Fills the label under the UnitPrice frame with the hero's balance of the shop's currency.
    /// For types other than 2, 3, 6 and 18 the previous text stays.
    /// </summary>
    public void RefreshMoneyLabData()
    {
        if (Singleton<MiracleShopData>.Instance.UIShopType == 3)
        {
            moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite.ToString();
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 2)
        {
            moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket.ToString();
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 6)
        {
            moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.stars.ToString();
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 18)
        {
            moneyLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin.ToString();
        }
    }

    public void RefreshMailItem()
    {
        // The prefab loads asynchronously the first time, so SubRefreshMailItem then runs inside
        // the callback. The toggle update below can run before the list is built.
        if (null == shopPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ShopItem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (UnityEngine.Object asset) =>
                {
                    shopPre = asset as GameObject;
                    SubRefreshMailItem();
                });
        }
        else
        {
            SubRefreshMailItem();
        }
        // Selects the tab for the current type, for example after a server response or a linked
        // open. Types 4 and 5 are skipped.
        if (Singleton<MiracleShopData>.Instance.UIShopType != 4 && Singleton<MiracleShopData>.Instance.UIShopType != 5)
        {
            UIToggle tempToggle = transform.Find("PagingBtn/" + Singleton<MiracleShopData>.Instance.UIShopType.ToString()).gameObject.GetComponent<UIToggle>();
            tempToggle.Set(true, true);
        }

    }
    public void SubRefreshMailItem()
    {
        List<ShopItenInfo> showItemsInfo = new List<ShopItenInfo>();
        // Takes every ShopItenInfo row whose shopID matches the current shop type, then filters by
        // level and occupation group. Group 0 matches any hero.
        foreach (ShopItenInfo tempItemInfo in InfoMgr<ShopItenInfo>.Instance.InfoDic.Values)
        {
            if (tempItemInfo.shopID == Singleton<MiracleShopData>.Instance.UIShopType)
            {
                // For types 6 and 18 a row is kept when the hero is within [levelMin, levelMax] or
                // below levelMin. For example, with range 40–60 a level-30 hero still sees the row
                // and ConfirmBuy later refuses it, while a level-65 hero does not see it.
                if (Singleton<MiracleShopData>.Instance.UIShopType == 6 || Singleton<MiracleShopData>.Instance.UIShopType == 18)
                {
    
                    if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= tempItemInfo.levelMin && Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= tempItemInfo.levelMax) || Singleton<MiracleHero>.Instance.OnLineHeroRole.level < tempItemInfo.levelMin)
                    {
                        if (tempItemInfo.occupationGroup == 0 || Singleton<MiracleShopData>.Instance.isSameOccupationGroup(tempItemInfo.occupationGroup))
                        {
                            showItemsInfo.Add(tempItemInfo);
                        }  
                        
                    }
                }
                else
                {
                    // Other shop types keep any row whose levelMax is not below the hero's level.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= tempItemInfo.levelMax)
                    {
                        if (tempItemInfo.occupationGroup == 0 || Singleton<MiracleShopData>.Instance.isSameOccupationGroup(tempItemInfo.occupationGroup))
                        {
                            showItemsInfo.Add(tempItemInfo);
                        }  
                    }
                }
            }
        }
        // Ascending sortID, which decides row order and so the index each row takes in ItemList.
        showItemsInfo.Sort((a, b) => a.sortID - b.sortID);

        for (int index = 0; index < showItemsInfo.Count; index++)
        {
            // Pooled rows hidden by an earlier, longer list are re-activated before reuse.
            if (ItemList.Count > index)
            {
                if (!ItemList[index].gameObject.activeInHierarchy)
                {
                    ItemList[index].gameObject.SetActive(true);
                }
            }
            if (index < ItemList.Count)
            {
                ItemList[index].InitItem(showItemsInfo[index], this, null);
            }
            else
            {
                // A new row is only kept when the grid exists. Otherwise the instance is destroyed
                // and the pool does not grow, so later indexes still match.
                GameObject tempGo = MiracleResourceManager.Instance.Instantiate( shopPre, "UI_ShopItem" );
                if (null != itemTransParent)
                {
                    tempGo.transform.parent = itemTransParent.transform;
                    tempGo.transform.localScale = Vector3.one;
                    tempGo.name = showItemsInfo[index].id.ToString();
                    MiracleShopItem tempItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleShopItem>(tempGo);
                    tempItem.InitItem(showItemsInfo[index], this, null);
                    ItemList.Add(tempItem);
                }
                else
                {
                    Destroy(tempGo);
                }
            }
        }
        // Hides pool entries beyond the new list. For example, a pool of 12 showing 8 rows
        // deactivates indexes 8 to 11.
        int otherCount = ItemList.Count - showItemsInfo.Count;
        if (otherCount > 0)
        {
            for (int index = showItemsInfo.Count; index < showItemsInfo.Count + otherCount; index++)
            {//还有剩余多少就关闭多少。
                ItemList[index].gameObject.SetActive(false);
            }
        }
        RefreshMoneyLabData();
        // The total-price icon copies the unit-price icon, so both show the shop's coin sprite.
        moneyIcons[0].spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByShop(Singleton<MiracleShopData>.Instance.UIShopType);
        moneyIcons[1].spriteName = moneyIcons[0].spriteName;
        costLab.text = item_CostMoney.ToString();
        costLab.color = Color.white;
        // After a rebuild no item is selected and the buy button is disabled until ShowItemDetail
        // enables it.
        CleanItemInfo();
        ControlTimeLabInfo();
        ControlBuyBtnState(false);
        ShowLabType();
        // When opened through a link, link ids 2030, 2031 and 2032 are redirected to 1034. The row
        // whose normalShopItem.itemID matches is then selected. IsLinkToShop stays set until
        // DelyToShowSelectFirst clears it.
        if (Singleton<MiracleAllShopData>.Instance.IsLinkToShop)
        {
            DebugUtil.Log("shop link " + Singleton<MiracleAllShopData>.Instance.LinkItemId.ToString());
            if (Singleton<MiracleAllShopData>.Instance.LinkItemId == 2030 || Singleton<MiracleAllShopData>.Instance.LinkItemId == 2031 || Singleton<MiracleAllShopData>.Instance.LinkItemId == 2032)
            {
                Singleton<MiracleAllShopData>.Instance.LinkItemId = 1034;
            }
            MiracleShopItem tempItem = ItemList.Find(item => item.normalShopItem.itemID == Singleton<MiracleAllShopData>.Instance.LinkItemId);
            if (null != tempItem)
            {
                tempItem.SelectThis(null);
            }
        }
        // Forces the grid layout now and returns the scroll view to its start before any linked
        // scrolling.
        itemTransParent.repositionNow = true;
        itemTransParent.Reposition();
        dragScrollView = itemTransParent.transform.parent.GetComponent<UIScrollView>();
        dragScrollView.ResetPosition();

        UpdateTipsInfo();
        // Invoke finds the method by name, so renaming DelyToShowSelectFirst stops the delayed
        // scroll and leaves IsLinkToShop set.
        Invoke("DelyToShowSelectFirst", 0.8f);
    }
    /// <summary>
    /// Orders by levelMin, then by sortID. When both are equal it returns 1.
    /// </summary>
    public int SortId(ShopItenInfo a, ShopItenInfo b)
    {
        if (a.levelMin.CompareTo(b.levelMin) != 0)
        {
            return a.levelMin.CompareTo(b.levelMin);
        }
        else if (a.sortID.CompareTo(b.sortID) != 0)
        {
            return a.sortID.CompareTo(b.sortID);
        }
        return 1;
    }
    /// <summary>
    /// Shows or hides the markers on tabs 6 and 18 from MiracleShopData's tip checks, writing
    /// SetActive only when the state changes.
    /// </summary>
    public void UpdateTipsInfo()
    {
        bool state = Singleton<MiracleShopData>.Instance.Have_HonerShopTips();
        if (m_HonorTips.activeSelf != state)
        {
            m_HonorTips.SetActive(state);
        }

        state = Singleton<MiracleShopData>.Instance.Have_HorseShopTips();
        if (m_HorseTips.activeSelf != state)
        {
            m_HorseTips.SetActive(state);
        }


    }

    /// <summary>
    /// Runs 0.8 s after a rebuild. It finds the linked row's index, using the same id redirect as
    /// SubRefreshMailItem, and clears IsLinkToShop.
    /// </summary>
    public void  DelyToShowSelectFirst()
    {
        int tempIndex = -1;
        if (Singleton<MiracleAllShopData>.Instance.IsLinkToShop)
        {
            DebugUtil.Log("shop link " + Singleton<MiracleAllShopData>.Instance.LinkItemId.ToString());
            if (Singleton<MiracleAllShopData>.Instance.LinkItemId == 2030 || Singleton<MiracleAllShopData>.Instance.LinkItemId == 2031 || Singleton<MiracleAllShopData>.Instance.LinkItemId == 2032)
            {
                Singleton<MiracleAllShopData>.Instance.LinkItemId = 1034;
            }
            MiracleShopItem tempItem = ItemList.Find(item => item.normalShopItem.itemID == Singleton<MiracleAllShopData>.Instance.LinkItemId);
            if (null != tempItem)
            {
                tempIndex = ItemList.IndexOf(tempItem);
            }
            Singleton<MiracleAllShopData>.Instance.IsLinkToShop = false;
        }
        DebugUtil.Log("DelyToShowSelectFirst " + tempIndex);
        // Only rows past index 8 cause a scroll. The target is (index / 2 + 3) / (Count - 10) with
        // integer division on index / 2. For example, Count 30 and index 14 gives 10 * 0.05 = 0.5.
        // Results of 0.8 or more, or any row within the last 10, snap to 1.
        if (tempIndex > 8)
        {
            float barValue = 1f / (ItemList.Count - 10);
            barValue = (tempIndex / 2+3) * barValue;
            if (barValue >= 0.8f)
            {
                barValue = 1f;
            }
            // Because index is at least 9, any Count of 19 or less ends here with 1. This includes
            // Count 10, where the division above is by zero.
            if (ItemList.Count - tempIndex<= 10)
            {
                barValue = 1f;
            }
            // iTween calls "UpdateScrollBarValue" by name on this GameObject for each step of the
            // 0.3 s tween, so that method's name must stay the same.
            iTween.ValueTo(gameObject, iTween.Hash("from", dragScrollView.verticalScrollBar.value, "to", barValue, "onupdate", "UpdateScrollBarValue", "time", 0.3f));
        }
    }

    public void UpdateScrollBarValue(float barValue)
    {
        dragScrollView.verticalScrollBar.value = barValue;
    }
    /// <summary>
    /// Types 2 and 3 show the GouMai label on the buy button, and types 6, 7 and 18 show DuiHuan.
    /// Any other type keeps whatever was shown last.
    /// </summary>
    public void ShowLabType()
    {
        switch (Singleton<MiracleShopData>.Instance.UIShopType)
        {
            case 2:
            case 3:
                if (!buyLabObj.activeInHierarchy)
                {
                    buyLabObj.SetActive(true);
                }
                if (reChargeLabObj.activeInHierarchy)
                {
                    reChargeLabObj.SetActive(false);
                }
                break;
            case 6:
            case 7:
            case 18:
                if (buyLabObj.activeInHierarchy)
                {
                    buyLabObj.SetActive(false);
                }
                if (!reChargeLabObj.activeInHierarchy)
                {
                    reChargeLabObj.SetActive(true);
                }
                break;
        }
    }
    /// <summary>
    /// Resets the selection to the no-item state: id -1, count, max, price and cost 0, and
    /// placeholder text 527 in the description. It also drops the highlight and resets the quantity
    /// widget.
    /// </summary>
    public void CleanItemInfo()
    {
        item_Id = -1;
        item_Count = 0;
        item_CostMoney = 0;
        itemNameLab.text = string.Empty;
        countLab.text = item_Count.ToString();
        itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText( 527 );
        item_Max = 0;
        item_Price = 0;
        costLab.text = item_CostMoney.ToString();
        if (null != curSelectBg)
        {
            curSelectBg.enabled = false;
            curSelectBg = null;
        }
        getBtnValue.SetDefault();
    }
    /// <summary>
    /// A null shop clears the selection but still runs the tail, so the count is 0 and the buy
    /// button is enabled. ConfirmBuy then stops on item_Id -1.
    /// </summary>
    public void ShowItemDetail(ShopItenInfo shop, int canBuyMaxCount, UISprite curBg)
    {
        if (shop == null)
        {
            CleanItemInfo();
        }
        else
        {
            // Selecting the row that is already selected returns early, so the chosen quantity is
            // kept.
            if (item_Id == shop.id)
            {
                return;
            }
            if (null != curSelectBg)
            {
                curSelectBg.enabled = false;
            }
            curSelectBg = curBg;
            curSelectBg.enabled = true;
            item_Id = shop.id;
            ItemInfo tempItem = InfoMgr<ItemInfo>.Instance.GetInfo(shop.itemID);
            itemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempItem.nameID);
            // Items of type 8 get their description from SetGemDescribe instead of a plain text
            // id.
            if (tempItem.type != 8)
            {
                itemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempItem.des);
            }
            else
            {
                Singleton<ToolHelper>.Instance.SetGemDescribe(itemContentLab, tempItem);
            }
            item_Max = canBuyMaxCount;


            // The unit price is priceMax unless both bounds are equal, in which case it is the
            // shared value.
            if (shop.priceMin == shop.priceMax)
            {
                item_Price = shop.priceMin;
            }
            else
            {
                item_Price = shop.priceMax;
            }
        }
        // The count starts at 1 when something can be bought and at 0 when canBuyMaxCount is 0.
        // For example, a price of 25 gives a starting total of 25.
        if (item_Max == 0)
        {
            item_Count = 0;
        }
        else
        {
            item_Count = 1;
        }
        countLab.text = item_Count.ToString();
        DebugUtil.Log(item_Id + " " + item_Max.ToString());
        item_CostMoney = item_Count * item_Price;
        RefreshCostLabState();
        // Hands count, limit and the GetBtnPressValue callback to the quantity widget so its
        // changes come back here.
        getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
        ControlBuyBtnState(true);
    }
    public void OpenNumberKeyBoard(GameObject go)
    {
        // Nothing opens without a selection or when the limit is 0.
        if (item_Id < 0 || item_Max == 0)
        {
            return;
        }
        if (null == getKeyValue)
        {
            // The keyboard is built once, asynchronously, as a sibling of this panel at a fixed
            // local position with panel depth 19. Later opens just re-initialise it with the
            // current count and limit.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (UnityEngine.Object asset) =>
                {
                    GameObject tempPrefab = asset as GameObject;
                    GameObject tempGo = (GameObject)GameObject.Instantiate(tempPrefab);
                    tempGo.name = "KeyBoard";
                    tempGo.transform.parent = this.transform.parent.transform;
                    tempGo.transform.localScale = Vector3.one;
                    tempGo.transform.localPosition = new Vector3(300f, 60f, 0f);
                    getKeyValue = tempGo.AddComponent<MiraclePressKeyGetValue>();
                    tempGo.GetComponent<UIPanel>().depth = 19;
                    getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
                }
                );
        }
        else
        {
            getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }
    }
    /// <summary>
    /// The buy button is made clickable through its BoxCollider and tinted white, or made inert and
    /// tinted gray.
    /// </summary>
    public void ControlBuyBtnState(bool state)
    {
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
    /// Checks run in order: selection, level, free bag slot, currency, then stock. Only when all
    /// pass is the buy message sent.
    /// </summary>
    public void ConfirmBuy(GameObject go)
    {
        if (item_Id < 0)
        {
            DebugUtil.Log("////购买为空");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
            return;
        }
        ShopItenInfo item = InfoMgr<ShopItenInfo>.Instance.GetInfo(item_Id);
        // Rows below the hero's level can appear in the list, as SubRefreshMailItem shows, so the
        // level is checked here.
        if (item.levelMin > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText( 5849 ),true,false);
            return;
        }
         if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount<= 0)
        {
            DebugUtil.Log("//背包格子不够");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
            return;
        }
        // The currency check depends on the shop type, and types other than 2, 3, 6 and 18 skip
        // it. For type 3, a shortfall opens an exchange box with the deficit and SendBuyMsg as the
        // continuation. For example, a cost of 500 with 320 cyanite passes 180.
        if (Singleton<MiracleShopData>.Instance.UIShopType == 3)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                DebugUtil.Log("//水晶不足");
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(item_CostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite, 2, SendBuyMsg);
                return;
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 2)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                DebugUtil.Log("//钻石不足");
                // For type 2 the exchange box gets fixed arguments and no continuation, so the
                // purchase is not retried afterwards.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3, null);
                return;
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 6)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.stars)
            {
                DebugUtil.Log("//积分不足");
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5066));
                return;
            }
        }
        else if (Singleton<MiracleShopData>.Instance.UIShopType == 18)
        {
            if (item_CostMoney > Singleton<MiracleHero>.Instance.OnLineHeroRole.horseCoin)
            {
                DebugUtil.Log("//马牌币不足");
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5370));
                return;
            }
        }
       
        // The stock check comes after the currency checks, so a sold-out item with too little
        // currency shows the currency message first.
        if (item_Max <= 0)
        {
            DebugUtil.Log("sold out");
            Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
            return;
        }
        SendBuyMsg();
        return;
    }
    /// <summary>
    /// Reads item_Id and item_Count when it runs, so when called from the exchange box it sends
    /// whatever is selected at that moment.
    /// </summary>
    public void SendBuyMsg()
    {
        Singleton<MiracleShopData>.Instance.SendBuyNormalShopItem(item_Id, item_Count);
    }
    /// <summary>
    /// Only items with a purchase limit (numlim not 0) update local state. Their bought count is
    /// added to the cached entry of the current shop type, and a new entry is created if none
    /// exists.
    /// </summary>
    public void BuySucess(int id, int count)
    {
        ShopItenInfo item = InfoMgr<ShopItenInfo>.Instance.GetInfo(id);
        if (item.numlim != 0)
        {
            Proto.NormalShopItem temp = Singleton<MiracleShopData>.Instance.ShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType].Find(item1 => item1.id == id);
            if (null != temp)
            {
                temp.count += count;
            }
            else
            {
                temp = new Proto.NormalShopItem();
                temp.id = id;
                temp.count = count;
                Singleton<MiracleShopData>.Instance.ShopItemsDic[Singleton<MiracleShopData>.Instance.UIShopType].Add(temp);
            }
            // Re-initialising the row recomputes its MaxCount from the updated cache. The count is
            // then clamped. For example, with a new limit of 2 and a chosen count of 3, the count
            // becomes 2 and the cost 2 * price.
            MiracleShopItem tmepItem = ItemList.Find(item1 => item1.normalShopItem.id == id);
            tmepItem.InitItem(item, this, null);
            item_Max = tmepItem.MaxCount;
            if (item_Count > item_Max)
            {
                item_Count = item_Max;
                countLab.text = item_Count.ToString();
                item_CostMoney = item_Count * item_Price;
            }
            // Both widgets get the new limit. The keyboard is only refreshed while it is active in
            // the hierarchy.
            getBtnValue.Init(item_Count,item_Max,GetBtnPressValue);
            getBtnValue.Init(item_Count);
            if (null != getKeyValue && getKeyValue.gameObject.activeInHierarchy)
            {
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            }
        }
        // Runs for every purchase so the cost color and the shown balance reflect the spent
        // currency.
        RefreshCostLabState();
        RefreshMoneyLabData();
    }

}
