/*
 * Runs the player's market selling screen. It has a left list of the player's current listings, a
 * right grid of sellable bag items filtered by three tabs, and two detail popups, one for
 * equipment and one for other items, where a price and quantity are chosen before listing,
 * relisting or delisting. Init must run first: it caches widgets by child path and wires the click
 * handlers. Opening a popup copies the chosen bag item or listing into OpearteItem or
 * OpearteMarketItem and derives item_Price, item_Count and item_Max. The +/- buttons, the numeric
 * keypad and the quantity buttons then edit those shared fields, and each change ends in
 * UpdateCost. Sale and relist check those fields before the buttons pass requests to the
 * MiracleTradeData singleton, which also supplies the reference price, price bounds, listing limit
 * and other players' offers.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleTradeSale : MonoBehaviour
{
    /// <summary>
    /// Title label over the listings list; SubUpdateSaleItems writes the used and allowed listing
    /// counts into it.
    /// </summary>
    private UILabel curSaleInfoLab;
    /// <summary>
    /// Root of the equipment detail popup. OpenSaleEquipMenu shows it and hides ItemDetialObj;
    /// HidenSaleItemMenu hides both.
    /// </summary>
    private GameObject EquipDetialObj;
    private UISprite EquipIconSpr;
    private UISprite EquipBgSpr;
    private UITexture EquipBgTexture;
    private UILabel EquipNameLab;
    private UILabel EquipContentLab;
    private UILabel EquipUseLvLab;
    private UILabel EquipPriceLab;
    /// <summary>
    /// Price on the free-price row (Price), which opens the price keypad when clicked;
    /// EquipPriceLab is the one on the stepped UnitPrice row.
    /// </summary>
    private UILabel EquipPriceLab1;
    private UILabel EquipTotalPriceLab;
    private UILabel EquipCostLab;
    /// <summary>
    /// Sell, delist and relist buttons. OpenSaleEquipMenu shows either the sell button alone or the
    /// other two, depending on isSale.
    /// </summary>
    private GameObject EquipSaleObj;
    private GameObject EquipReSaleObj;
    private GameObject EquipUnSaleObj;
    /// <summary>
    /// Stepped-price row with the +/- buttons; EquipSetPriceFreeObj is the free-price row, and
    /// after OpenSaleEquipMenu exactly one of the two is active.
    /// </summary>
    private GameObject EquipSetPriceObj;
    /// <summary>
    /// Shows the signed percent step next to the stepped price, empty at step 0.
    /// </summary>
    private UILabel EquipAddPriceLab;
    private GameObject EquipSetPriceFreeObj;

    private BoxCollider EquipAddPriceCol;
    private BoxCollider EquipReducePriceCol;

    /// <summary>
    /// Three star objects on the equipment icon, switched by UpdateStarInfo(int).
    /// </summary>
    private GameObject[] m_EquipStarsStr;

    /// <summary>
    /// Four slots showing other players' offers in the equipment popup, filled from
    /// MiracleTradeData.OtherPlayerSalingItemList; OthersSallingEquipStarList holds each slot's
    /// three stars at the same index.
    /// </summary>
    private List<GameObject> OthersSallingEquipList = new List<GameObject>();
    private readonly List<GameObject[]> OthersSallingEquipStarList = new List<GameObject[]>();
    /// <summary>
    /// The same four offer slots for the item popup; these have a rune lock icon instead of stars.
    /// </summary>
    private List<GameObject> OthersSallingItemList = new List<GameObject>();

    private GameObject EquipOtherSaingObj;
    private GameObject EquipOthersItemObj;
    private GameObject EquipUnOthersItemObj;

    private GameObject ItemDetialObj;
    private UISprite ItemIconSpr;

    /// <summary>
    /// Rune lock overlay on the item popup icon, set through ToolHelper.SetRuneStep.
    /// </summary>
    private UISprite m_RuneLock;

    private UISprite ItemBgSpr;
    private UITexture ItemBgTexture;
    private UILabel ItemNameLab;
    private UILabel ItemContentLab;
    private UILabel ItemUseLvLab;
    private UILabel ItemPriceLab;
    private UILabel ItemPrice1Lab;
    private UILabel ItemAddPriceLab;
    private UILabel ItemTotalPriceLab;
    private UILabel ItemCountLab;
    private UILabel ItemCostLab;
    private GameObject ItemSaleObj;
    private GameObject ItemReSaleObj;
    private GameObject ItemUnSaleObj;

    private GameObject ItemOtherSaingObj;
    private GameObject ItemOthersItemObj;
    private GameObject ItemUnOthersItemObj;

    private BoxCollider ItemAddPriceCol;
    private BoxCollider ItemReducePriceCol;

    private GameObject ItemSetPriceObj;
    /// <summary>
    /// Total-price row of the item popup; shown together with ItemSetPriceObj only when the price
    /// is not free.
    /// </summary>
    private GameObject ItemSetPriceObj1;
    private GameObject ItemSetPriceFreeObj;

    /// <summary>
    /// Quantity and keypad widgets. getBtnValue is looked up again from the item popup's Quantity
    /// child on each OpenSaleItemMenu; getKeyValue is the keypad created on first use and reused by
    /// both the quantity and the price keypad.
    /// </summary>
    private MiraclePressBtnGetValue getBtnValue;
    private MiraclePressKeyGetValue getKeyValue;

    /// <summary>
    /// Tab toggles found as children named 1, 2 and 3; ClickBtnEvt relies on those names.
    /// </summary>
    private UIToggle[] btnList = new UIToggle[3];

    /// <summary>
    /// Quantity being sold and its upper bound (stack size of the bag item, or count of the
    /// listing). Both popups share them, and a bag sale starts at one piece.
    /// </summary>
    private int item_Count = 1;
    private int item_Max = 1;

    /// <summary>
    /// Unit price asked and the listing fee last computed by UpdateCost; SaleThisItem compares that
    /// stored fee against the player's coins, so UpdateCost must follow every price or count
    /// change.
    /// </summary>
    private int item_Price;
    private int item_SaleCost = 2000;

    /// <summary>
    /// Upper value passed to the price keypad; replaced in Init by a number parsed from ConstData.
    /// </summary>
    private int sell_Max = 99999999;

    private GameObject equipPanle;

    private UILabel equipCountLab;

    private UIGrid equipItemsGrid;
    private GameObject equipItemPrefab;

    private UIGrid salingItemsGrid;
    public GameObject salingItemPrefab;

    /// <summary>
    /// Bag item being put on sale. Many methods treat null here as the popup having been opened for
    /// an existing listing, held in OpearteMarketItem.
    /// </summary>
    private MiracleItemInfo OpearteItem;
    private MarketEntry OpearteMarketItem;

    /// <summary>
    /// Pooled row components: ItemList for the bag grid, SalingItemList for the listings grid. Rows
    /// are reused or hidden, never destroyed here.
    /// </summary>
    private readonly List<MiracleTradeSaleItem> ItemList = new List<MiracleTradeSaleItem>();
    private readonly List<MiracleTradeSalingItem> SalingItemList = new List<MiracleTradeSalingItem>();

    /// <summary>
    /// Number of 10% steps the +/- buttons have applied to the reference price, kept within -5..5;
    /// reset to 0 whenever a popup opens.
    /// </summary>
    public int changePriceTimes = 0;
    private UIScrollBar m_ScrollBar;

    private GameObject m_HaveNoItemTipsObj;

    /// <summary>
    /// Absolute minimum unit price from ConstData; each price path clamps to it or rejects below
    /// it, and a free-priced equipment sale starts at it.
    /// </summary>
    private int item_MinPrice;

    /// <summary>
    /// Caches widgets by path under this transform and wires the handlers; it must run before the
    /// other methods, which use these fields. A missing child path makes Transform.Find return null
    /// and the chained call throw.
    /// </summary>
    public void Init()
    {
        Transform InterfaceComm = transform;
        curSaleInfoLab = InterfaceComm.Find("Interface_Left/Label_title").GetComponent<UILabel>();
        // Tab toggle i is the child named i and is stored at btnList[i - 1].
        for (int i = 1; i <= 3; i++)
        {
            btnList[i - 1] = InterfaceComm.Find(i.ToString()).GetComponent<UIToggle>();
            UIEventListener.Get(btnList[i - 1].gameObject).onClick = ClickBtnEvt;
        }

        equipPanle = InterfaceComm.Find("Interface_Right/Interface_Equipment").gameObject;
        m_HaveNoItemTipsObj = InterfaceComm.Find("Interface_Left/Label_Tips").gameObject;
        equipCountLab = InterfaceComm.Find("Interface_Right/Label_Page").GetComponent<UILabel>();
        equipCountLab.text = string.Empty;

        equipItemsGrid = InterfaceComm.Find("Interface_Right/Interface_Equipment/Grid").GetComponent<UIGrid>();
        salingItemsGrid = InterfaceComm.Find("Interface_Left/ItemList/Grid").GetComponent<UIGrid>();
        m_ScrollBar = InterfaceComm.Find("Interface_Left/ScrollBarT").GetComponent<UIScrollBar>();
        // The scroll view on the listings grid's parent calls OnDragFinish when a drag ends.
        salingItemsGrid.transform.parent.GetComponent<UIScrollView>().onDragFinished = OnDragFinish;
        ItemDetialObj = InterfaceComm.Find("UIMarketItemInfo").gameObject;
        ItemIconSpr = ItemDetialObj.transform.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();

        m_RuneLock = ItemDetialObj.transform.Find("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();

        ItemBgSpr = ItemDetialObj.transform.Find("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        ItemBgTexture = ItemDetialObj.transform.Find("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();
        ItemContentLab = ItemDetialObj.transform.Find("Label_ItemInfo").GetComponent<UILabel>();
        ItemUseLvLab = ItemDetialObj.transform.Find("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        ItemPriceLab = ItemDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/Label_QuantityNum").GetComponent<UILabel>();
        ItemPrice1Lab = ItemDetialObj.transform.Find("Price/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        // Clicking the price number opens the keypad for a typed price, used on the free-price
        // row.
        UIEventListener.Get(ItemPrice1Lab.gameObject).onClick = OpenNumberKeyBoardPrice;
        ItemAddPriceLab = ItemDetialObj.transform.Find("TotalPrice/UI_TotalPriceFrame/Label").GetComponent<UILabel>();
        ItemTotalPriceLab = ItemDetialObj.transform.Find("TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        ItemCountLab = ItemDetialObj.transform.Find("Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        UIEventListener.Get(ItemDetialObj.transform.Find("Quantity/UI_QuantityFrame/UI_Max").gameObject).onClick = OnClickSelectMax;
        ItemNameLab = ItemDetialObj.transform.Find("Label_ItemName").GetComponent<UILabel>();
        ItemSaleObj = ItemDetialObj.transform.Find("UI_SaleBtn").gameObject;
        // Button captions come from language text ids; the equipment popup reuses the same ids for
        // its buttons.
        ItemSaleObj.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(580);
        UIEventListener.Get(ItemSaleObj).onClick = SaleThisItem;
        // MiracleBtnCooling is added only when absent, so running Init again does not stack
        // duplicate components.
        if (ItemSaleObj.GetComponent<MiracleBtnCooling>() == null)
        {
            ItemSaleObj.AddComponent<MiracleBtnCooling>();
        }

        ItemReSaleObj = ItemDetialObj.transform.Find("UI_ReSaleBtn").gameObject;
        if (ItemReSaleObj.GetComponent<MiracleBtnCooling>() == null)
        {
            ItemReSaleObj.AddComponent<MiracleBtnCooling>();
        }

        ItemCostLab = ItemDetialObj.transform.Find("Commission/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        ItemUnSaleObj = ItemDetialObj.transform.Find("UI_UnSaleBtn").gameObject;
        ItemUnSaleObj.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(581);
        UIEventListener.Get(ItemReSaleObj).onClick = OnClickReSale;
        UIEventListener.Get(ItemUnSaleObj).onClick = UnSaleThisItem;
        UIEventListener.Get(ItemCountLab.gameObject).onClick = OpenNumberKeyBoard;
        UIEventListener.Get(ItemDetialObj.transform.Find("Bg").gameObject).onClick = HidenSaleItemMenu;
        // + and - share OnClickChangeItemPrice, which tells them apart by the object name
        // UI_Increase.
        UIEventListener.Get(ItemDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Increase").gameObject).onClick = OnClickChangeItemPrice;
        UIEventListener.Get(ItemDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Less").gameObject).onClick = OnClickChangeItemPrice;

        ItemAddPriceCol = ItemDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Increase").GetComponent<BoxCollider>();
        ItemReducePriceCol = ItemDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Less").GetComponent<BoxCollider>();

        ItemOtherSaingObj = ItemDetialObj.transform.Find("OtherSaling").gameObject;
        OthersSallingItemList = new List<GameObject>();
        // Four offer slots named 0 to 3 under OtherSaling/ItemObj.
        for (int i = 0; i < 4; i++)
        {
            OthersSallingItemList.Add(ItemOtherSaingObj.transform.Find("ItemObj/" + i).gameObject);
        }

        ItemOthersItemObj = ItemDetialObj.transform.Find("OtherSaling/ItemObj").gameObject;
        ItemUnOthersItemObj = ItemDetialObj.transform.Find("OtherSaling/UnItemObj").gameObject;

        ItemSetPriceObj = ItemDetialObj.transform.Find("UnitPrice").gameObject;
        ItemSetPriceObj1 = ItemDetialObj.transform.Find("TotalPrice").gameObject;
        ItemSetPriceFreeObj = ItemDetialObj.transform.Find("Price").gameObject;

        // The item popup starts hidden until OpenSaleItemMenu shows it.
        ItemDetialObj.SetActive(false);

        EquipDetialObj = InterfaceComm.Find("UIMarketEquipInfo").gameObject;
        EquipIconSpr = EquipDetialObj.transform.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        // Clicking the equipment icon toggles the full item info panel.
        UIEventListener.Get(EquipIconSpr.gameObject).onClick = OnClickOpenItem;
        EquipBgSpr = EquipDetialObj.transform.Find("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        EquipBgTexture = EquipDetialObj.transform.Find("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();
        EquipUseLvLab = EquipDetialObj.transform.Find("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        EquipContentLab = EquipDetialObj.transform.Find("Label_ItemInfo").GetComponent<UILabel>();
        EquipPriceLab = EquipDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/Label_QuantityNum").GetComponent<UILabel>();
        EquipTotalPriceLab = EquipDetialObj.transform.Find("TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        EquipNameLab = EquipDetialObj.transform.Find("Label_ItemName").GetComponent<UILabel>();
        EquipSaleObj = EquipDetialObj.transform.Find("UI_Btn").gameObject;
        if (EquipSaleObj.GetComponent<MiracleBtnCooling>() == null)
        {
            EquipSaleObj.AddComponent<MiracleBtnCooling>();
        }

        EquipSaleObj.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(580);

        EquipReSaleObj = EquipDetialObj.transform.Find("UI_ReSaleBtn").gameObject;
        if (EquipReSaleObj.GetComponent<MiracleBtnCooling>() == null)
        {
            EquipReSaleObj.AddComponent<MiracleBtnCooling>();
        }

        UIEventListener.Get(EquipReSaleObj).onClick = OnClickReSale;
        UIEventListener.Get(EquipSaleObj).onClick = SaleThisItem;
        EquipCostLab = EquipDetialObj.transform.Find("Commission/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        EquipPriceLab1 = EquipDetialObj.transform.Find("Price/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        UIEventListener.Get(EquipPriceLab1.gameObject).onClick = OpenNumberKeyBoardPrice;
        EquipUnSaleObj = EquipDetialObj.transform.Find("UI_UnSaleBtn").gameObject;
        EquipUnSaleObj.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(581);
        UIEventListener.Get(EquipUnSaleObj).onClick = UnSaleThisItem;
        UIEventListener.Get(EquipDetialObj.transform.Find("Bg").gameObject).onClick = HidenSaleItemMenu;
        EquipSetPriceObj = EquipDetialObj.transform.Find("UnitPrice").gameObject;
        EquipAddPriceLab = EquipSetPriceObj.transform.Find("PriceChange").GetComponent<UILabel>();
        EquipSetPriceFreeObj = EquipDetialObj.transform.Find("Price").gameObject;

        EquipAddPriceCol = EquipDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Increase").GetComponent<BoxCollider>();
        EquipReducePriceCol = EquipDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Less").GetComponent<BoxCollider>();


        UIEventListener.Get(EquipDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Increase").gameObject).onClick = OnClickChangeItemPrice;
        UIEventListener.Get(EquipDetialObj.transform.Find("UnitPrice/UI_UnitPriceFrame/UI_Less").gameObject).onClick = OnClickChangeItemPrice;

        EquipOtherSaingObj = EquipDetialObj.transform.Find("OtherSaling").gameObject;
        OthersSallingEquipList = new List<GameObject>();
        for (int i = 0; i < 4; i++)
        {
            var sall = EquipOtherSaingObj.transform.Find("ItemObj/" + i).gameObject;
            OthersSallingEquipList.Add(sall);

            // Each offer slot has three star objects, kept in OthersSallingEquipStarList at the
            // slot's index.
            var stars = new GameObject[3];
            stars[0] = sall.transform.Find("UI_Icon/Star/Star1").gameObject;
            stars[1] = sall.transform.Find("UI_Icon/Star/Star2").gameObject;
            stars[2] = sall.transform.Find("UI_Icon/Star/Star3").gameObject;
            OthersSallingEquipStarList.Add(stars);
        }

        EquipOthersItemObj = EquipDetialObj.transform.Find("OtherSaling/ItemObj").gameObject;
        EquipUnOthersItemObj = EquipDetialObj.transform.Find("OtherSaling/UnItemObj").gameObject;

        m_EquipStarsStr = new GameObject[3];
        m_EquipStarsStr[0] = EquipDetialObj.transform.Find("UI_IconFrame/Star/Star1").gameObject;
        m_EquipStarsStr[1] = EquipDetialObj.transform.Find("UI_IconFrame/Star/Star2").gameObject;
        m_EquipStarsStr[2] = EquipDetialObj.transform.Find("UI_IconFrame/Star/Star3").gameObject;

        EquipDetialObj.SetActive(false);

        // Both limits are parsed with int.Parse, which throws if the const text is not an integer;
        // until this runs, item_MinPrice is 0.
        sell_Max = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(72).constdata);
        item_MinPrice = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(488).constdata);
    }

    /// <summary>
    /// When a drag of the listings list ends with the scrollbar anywhere other than 0, tweens it
    /// back to 0 over 0.2 s. iTween calls UpdateScrollBarValue by name on each update, so that
    /// method's name must stay as written.
    /// </summary>
    public void OnDragFinish()
    {
        if (m_ScrollBar.value == 0)
        {
            return;
        }

        iTween.ValueTo(gameObject, iTween.Hash("from", m_ScrollBar.value, "to", 0, "onupdate", "UpdateScrollBarValue", "time", 0.2f));
    }

    /// <summary>
    /// Per-update callback for the tween started in OnDragFinish; writes the tweened value back to
    /// the scrollbar.
    /// </summary>
    public void UpdateScrollBarValue(float barValue)
    {
        m_ScrollBar.value = barValue;
    }

    /// <summary>
    /// Tab handler. It parses the clicked object's name as the tab number, so a non-numeric name
    /// throws. It checks the toggle, stores the number in MiracleAllShopData.IsShowMarketType and
    /// rebuilds the bag grid, where 1 shows everything, 2 only equipment and 3 everything else.
    /// </summary>
    public void ClickBtnEvt(GameObject go)
    {
        int tempIndex = int.Parse(go.name);
        btnList[tempIndex - 1].Set(true);
        Singleton<MiracleAllShopData>.Instance.IsShowMarketType = tempIndex;
        UpdateEquipItems();
    }

    #region 装备出售面板
    /// <summary>
    /// Max button: sets the quantity to the bag item's full stack. It is ignored for an existing
    /// listing, where OpearteItem is null.
    /// </summary>
    public void OnClickSelectMax(GameObject go)
    {
        if (OpearteItem != null)
        {
            GetBtnPressValue((int)OpearteItem.count);
        }
    }

    /// <summary>
    /// Steps the price in 10% increments of MiracleTradeData.opearteItemPrice, up to five steps
    /// either way, bounded by opearteItemMaxPrice and opearteItemMinPrice. Example: with reference
    /// 1000 and max 1250, clicks give 1100, then 1200; then ceil(1300) exceeds 1250, so the price
    /// snaps to 1250 with changePriceTimes 3. The next click finds the price already at 1250 and
    /// only shows a tip. The result is floored at item_MinPrice and written to both popups' labels.
    /// </summary>
    public void OnClickChangeItemPrice(GameObject go)
    {
        // Starts from the current price so that a blocked step leaves it unchanged.
        int tempValue = item_Price;
        bool limit = false;
        // zhang selects rounding: true rounds up when raising, false rounds down when lowering.
        bool zhang = true;
        if (go.name.Equals("UI_Increase", StringComparison.Ordinal))
        {//点击加号。
            if (changePriceTimes < 5)
            {
                // Looks one step ahead: if the next step's price would pass the max, the price
                // snaps to the max instead of stepping.
                if (Mathf.CeilToInt(Singleton<MiracleTradeData>.Instance.opearteItemPrice * (1 + (changePriceTimes + 1) * 0.1f)) > Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice)
                {
                    limit = true;
                    // Already at the max: a tip is shown, and the labels below are rewritten with
                    // the unchanged price.
                    if (tempValue == (int)Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006307));
                    }
                    else
                    {
                        tempValue = (int)Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice;
                        changePriceTimes++;
                    }
                }
                else
                {
                    changePriceTimes++;
                }
            }
            else
            {
                // Five steps up already taken: tip and return without touching the labels.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006307));
                return;
            }
        }
        else
        {//点击减号。
            if (changePriceTimes > -5)
            {
                // Mirror of the raise check: the next lower step, rounded down, is compared
                // against the per-item min price.
                if (Mathf.FloorToInt(Singleton<MiracleTradeData>.Instance.opearteItemPrice * (1 + (changePriceTimes - 1) * 0.1f)) < Singleton<MiracleTradeData>.Instance.opearteItemMinPrice)
                {
                    limit = true;
                    zhang = false;
                    if (tempValue == (int)Singleton<MiracleTradeData>.Instance.opearteItemMinPrice)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006308));
                    }
                    else
                    {
                        tempValue = (int)Singleton<MiracleTradeData>.Instance.opearteItemMinPrice;
                        changePriceTimes--;
                    }
                }
                else
                {
                    changePriceTimes--;
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006308));
                return;
            }
        }
        // Unbounded case: the price is recomputed from the step count rather than from the
        // previous price, so rounding never accumulates. Example: reference 1000 at step -2 gives
        // floor(800) = 800.
        if (!limit)
        {
            if (zhang)
            {
                tempValue = Mathf.CeilToInt(Singleton<MiracleTradeData>.Instance.opearteItemPrice * (1 + changePriceTimes * 0.1f));
            }
            else
            {
                tempValue = Mathf.FloorToInt(Singleton<MiracleTradeData>.Instance.opearteItemPrice * (1 + changePriceTimes * 0.1f));
            }
        }

        // The global ConstData floor applies after the per-item bounds; the higher of the two
        // wins.
        if (tempValue < item_MinPrice)
        {
            tempValue = item_MinPrice;
        }

        item_Price = tempValue;
        ItemPriceLab.text = item_Price.ToString();
        ItemPrice1Lab.text = item_Price.ToString();
        // Text id 823 is formatted with a sign and the percentage, e.g. step -2 passes - and 20;
        // step 0 clears the label.
        EquipAddPriceLab.text = changePriceTimes == 0 ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(823, changePriceTimes > 0 ? "+" : "-", Mathf.Abs(changePriceTimes * 10));
        ItemAddPriceLab.text = changePriceTimes == 0 ? string.Empty : Singleton<MiracleLanguageManager>.Instance.GetText(823, changePriceTimes > 0 ? "+" : "-", Mathf.Abs(changePriceTimes * 10));
        // The item popup's total is unit price times quantity; the equipment popup shows the unit
        // price as its total.
        ItemTotalPriceLab.text = (item_Price * item_Count).ToString();
        EquipTotalPriceLab.text = item_Price.ToString();
        EquipPriceLab.text = item_Price.ToString();
        UpdateCost();
    }

    /// <summary>
    /// Opens the keypad to type a quantity. It does nothing for an existing listing, or when the
    /// stack holds 0 or 1 pieces and there is nothing to choose.
    /// </summary>
    public void OpenNumberKeyBoard(GameObject go)
    {
        if (OpearteItem == null)
        {
            return;
        }

        if (item_Max == 0 || item_Max == 1)
            return;

        // The keypad prefab is loaded asynchronously on first use and kept in getKeyValue, which
        // OpenNumberKeyBoardPrice shares. Position and depth are set only by whichever of the two
        // creates it; later opens just call Init with the current count, item_Max and
        // GetKeyPressValue.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UIDynamicItem, typeof(GameObject),
            asset =>
            {
                GameObject tempPrefab = (GameObject)asset;
                GameObject tempGo = (GameObject)Instantiate(tempPrefab);
                tempGo.name = "KeyBoard";
                // Parented to this panel's parent rather than to this panel.
                tempGo.transform.parent = transform.parent.transform;
                tempGo.transform.localScale = Vector3.one;
                tempGo.transform.localPosition = new Vector3(-60, 60, 0);
                getKeyValue = tempGo.AddComponent<MiraclePressKeyGetValue>();
                tempGo.GetComponent<UIPanel>().depth = 17;
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            });
        }
        else
        {
            getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }
    }


    /// <summary>
    /// Opens the keypad for typing a unit price, reporting through GetKeyPriceValue with sell_Max
    /// passed to Init. Allowed for a bag item, or for a listing while its relist button is visible.
    /// For a listing it also needs MiracleTradeData.IsHaveTimeOut to be true for the entry's sale
    /// time and market class.
    /// </summary>
    public void OpenNumberKeyBoardPrice(GameObject go)
    {
        if (OpearteItem == null && !EquipReSaleObj.gameObject.activeInHierarchy &&
        !ItemReSaleObj.gameObject.activeInHierarchy)
        {
            return;
        }

        if (item_Max == 0)
        {
            return;
        }

        if (OpearteMarketItem != null && !Singleton<MiracleTradeData>.Instance.IsHaveTimeOut(OpearteMarketItem.onSaleTime, OpearteMarketItem.marketClass))
        {
            return;
        }

        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.UIDynamicItem, typeof(GameObject),
            asset =>
            {
                GameObject tempPrefab = (GameObject)asset;
                GameObject tempGo = (GameObject)Instantiate(tempPrefab);
                tempGo.name = "KeyBoard";
                tempGo.transform.parent = transform.parent.transform;
                tempGo.transform.localScale = Vector3.one;
                tempGo.transform.localPosition = new Vector3(300, 120, 0);
                getKeyValue = tempGo.AddComponent<MiraclePressKeyGetValue>();
                tempGo.GetComponent<UIPanel>().depth = 15;
                getKeyValue.Init(0, sell_Max, GetKeyPriceValue);
            });
        }
        else
        {
            getKeyValue.Init(0, sell_Max, GetKeyPriceValue);
        }
    }


    /// <summary>
    /// Quantity callback from the quantity buttons and the Max button. It stores the count,
    /// refreshes the count and total labels, pushes the value into both input widgets so they
    /// agree, and recomputes the fee. Ignored when no bag item is selected.
    /// </summary>
    public void GetBtnPressValue(int number)
    {
        if (OpearteItem == null)
        {
            return;
        }
        item_Count = number;
        ItemCountLab.text = item_Count.ToString();
        ItemTotalPriceLab.text = (item_Price * item_Count).ToString();

        if (null != getKeyValue)
        {
            getKeyValue.Init(item_Count);
        }

        if (null != getBtnValue)
        {
            getBtnValue.Init(item_Count);
        }

        UpdateCost();
    }

    /// <summary>
    /// Keypad quantity callback; works like GetBtnPressValue except that it does not re-Init the
    /// keypad that produced the value.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        if (OpearteItem == null)
        {
            return;
        }
        item_Count = number;
        ItemCountLab.text = item_Count.ToString();
        ItemTotalPriceLab.text = (item_Price * item_Count).ToString();

        if (null != getBtnValue)
        {
            getBtnValue.Init(item_Count);
        }

        UpdateCost();
    }

    /// <summary>
    /// Keypad price callback. It takes the typed price as is, with no step or bound clamping; the
    /// minimum is enforced only when SaleThisItem or OnClickReSale runs. It writes both popups'
    /// price labels, so it serves whichever popup is open.
    /// </summary>
    public void GetKeyPriceValue(int number)
    {
        item_Price = number;
        ItemPriceLab.text = item_Price.ToString();
        ItemPrice1Lab.text = item_Price.ToString();
        ItemTotalPriceLab.text = (item_Price * item_Count).ToString();
        EquipTotalPriceLab.text = item_Price.ToString();
        EquipPriceLab.text = item_Price.ToString();
        EquipPriceLab1.text = item_Price.ToString();
        UpdateCost();
    }


    /// <summary>
    /// Shows the first starNum of the equipment stars and hides the rest, toggling only objects
    /// whose state differs. Example: starNum 2 turns stars 1 and 2 on and star 3 off; 0 or less
    /// hides all, 3 or more shows all.
    /// </summary>
    public void UpdateStarInfo(int starNum)
    {
        for (int i = 0; i < m_EquipStarsStr.Length; i++)
        {
            if (i < starNum)
            {
                if (!m_EquipStarsStr[i].activeSelf)
                {
                    m_EquipStarsStr[i].SetActive(true);
                }
            }
            else
            {
                if (m_EquipStarsStr[i].activeSelf)
                {
                    m_EquipStarsStr[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Fills and shows the equipment popup. isSale true means selling the bag item itemInfo; false
    /// means managing the listing item, which must then be non-null. It reads
    /// MiracleTradeData.opearteItemPrice as the reference for bounds and default price, so that
    /// must be set for this item first. If no static data is found, nothing is shown but the fee is
    /// still recomputed.
    /// </summary>
    public void OpenSaleEquipMenu(bool isSale, MarketEntry item, MiracleItemInfo itemInfo)
    {
        OpearteItem = itemInfo;
        OpearteMarketItem = item;

        ItemInfo tempInfo = null;
        // A listing takes precedence over a bag item when both are given.
        if (item != null)
        {
            tempInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.item.infoId);
        }
        else
        {
            tempInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        }

        if (tempInfo != null)
        {
            ItemDetialObj.SetActive(false);
            EquipDetialObj.SetActive(true);

            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempInfo, EquipIconSpr);

            // The pet lock overlay, when the icon has one, is shown only for atlasType 1.
            if (EquipIconSpr.transform.FindChild("UI_PetLock") != null)
                EquipIconSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(tempInfo.atlasType == 1);


            EquipIconSpr.spriteName = tempInfo.icon;
            // A useLevel of 0 hides the whole level row, two parents up from the label.
            if (tempInfo.useLevel == 0)
            {
                EquipUseLvLab.transform.parent.parent.gameObject.SetActive(false);
            }
            else
            {
                EquipUseLvLab.transform.parent.parent.gameObject.SetActive(true);
                EquipUseLvLab.text = tempInfo.useLevel.ToString();
            }

            UpdateStarInfo(tempInfo.starNum);

            EquipNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(tempInfo.color);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempInfo.color, EquipBgSpr);
            Singleton<ToolHelper>.Instance.LoadTexture(EquipBgTexture, tempInfo.color);
            EquipNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.nameID);
            EquipContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.des);

            // Selling shows only the sell button; a listing shows delist and relist.
            EquipSaleObj.SetActive(isSale);
            EquipUnSaleObj.SetActive(!isSale);
            EquipReSaleObj.SetActive(!isSale);

            if (!isSale)
            {
                // Relist is offered only after the listing has been up longer than its market
                // class's public time plus RefreshTime, with 10 added to the server time. Example:
                // public time 300, RefreshTime 60, listed at T: at T+351 the left side is 361 >
                // 360, so both buttons show side by side; earlier, relist is hidden and delist is
                // centred.
                if ((Singleton<MiracleTime>.Instance.CurServerTime + 10 -
                item.onSaleTime) >
                 (Singleton<MiracleTradeData>.Instance.GetToShowPublicTime(OpearteMarketItem.marketClass) +
                    Singleton<MiracleTradeData>.Instance.RefreshTime))
                {
                    EquipReSaleObj.transform.localPosition = new Vector3(-100, -232, 0);
                    EquipUnSaleObj.transform.localPosition = new Vector3(110, -232, 0);
                }
                else
                {
                    EquipReSaleObj.SetActive(false);
                    EquipUnSaleObj.transform.localPosition = new Vector3(0, -232, 0);
                }
            }

            // A new popup always starts from the unstepped reference price.
            changePriceTimes = 0;



            // Equipment counts as free-priced unless a matching MarketInfo row says otherwise.
            bool free = true;
            // Takes the first MarketInfo row met whose marketInfoId equals this item id. From it,
            // min = max(floor(0.5 × reference), row minPrice) and max = min(ceil(1.5 × reference),
            // row maxPrice). Example: reference 1000, row min 600, row max 1400 gives 600 and
            // 1400. Without a match, the bounds keep their earlier values.
            foreach (KeyValuePair<int, MarketInfo> items in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (items.Value.marketInfoId == tempInfo.itemId)
                {
                    free = items.Value.freePrice == 1;
                    Singleton<MiracleTradeData>.Instance.opearteItemMinPrice = (uint)Mathf.FloorToInt(
                        0.5f * Singleton<MiracleTradeData>.Instance.opearteItemPrice);
                    if (Singleton<MiracleTradeData>.Instance.opearteItemMinPrice < items.Value.minPrice)
                    {
                        Singleton<MiracleTradeData>.Instance.opearteItemMinPrice = (uint)items.Value.minPrice;
                    }
                    Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice = (uint)Mathf.CeilToInt(
                        1.5f * Singleton<MiracleTradeData>.Instance.opearteItemPrice);
                    if (Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice > items.Value.maxPrice)
                    {
                        Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice = (uint)items.Value.maxPrice;
                    }

                    break;
                }
            }

            EquipSetPriceObj.SetActive(!free);
            EquipSetPriceFreeObj.SetActive(free);
            // Bag sale: one piece, priced at item_MinPrice if free, otherwise at the reference
            // price.
            if (OpearteItem != null)
            {
                if (free)
                {
                    item_Price = item_MinPrice;
                }
                else
                {
                    item_Price = (int)(Singleton<MiracleTradeData>.Instance.opearteItemPrice);

                }

                item_Count = 1;
                item_Max = (int)itemInfo.count;
            }
            else
            {

                // Listing: the whole listed count. A free price keeps the listed price; a stepped
                // price resets to the reference only when IsHaveTimeOut is true for the listing,
                // and otherwise keeps the listed price.
                item_Max = (int)item.count;
                item_Count = item_Max;
                if (free)
                {
                    item_Price = (int)item.price;
                }
                else
                {
                    if (Singleton<MiracleTradeData>.Instance.IsHaveTimeOut(item.onSaleTime, item.marketClass))
                    {
                        item_Price = (int)(Singleton<MiracleTradeData>.Instance.opearteItemPrice);
                    }
                    else
                    {
                        item_Price = (int)item.price;
                    }
                }
            }

            EquipPriceLab1.text = item_Price.ToString();
            EquipPriceLab.text = item_Price.ToString();
            EquipTotalPriceLab.text = item_Price.ToString();
            EquipAddPriceLab.text = string.Empty;

            // Other players' offers: the placeholder shows when the list is empty. Otherwise up to
            // four slots show, each with this item's name, icon and stars and that offer's price;
            // unused slots are hidden.
            bool tempBool = Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList.Count == 0;
            EquipUnOthersItemObj.SetActive(tempBool);
            EquipOthersItemObj.SetActive(!tempBool);
            if (!tempBool)
            {
                for (int i = 0; i < OthersSallingEquipList.Count; i++)
                {
                    if (i < Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList.Count)
                    {
                        OthersSallingEquipList[i].gameObject.SetActive(true);
                        UILabel tempName = OthersSallingEquipList[i].transform.Find("UI_Name").GetComponent<UILabel>();
                        tempName.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.nameID);
                        tempName.color = Singleton<ToolHelper>.Instance.GetRGBColor(tempInfo.color);
                        UISprite tempBg = OthersSallingEquipList[i].transform.Find("UI_Bg").GetComponent<UISprite>();
                        UISprite tempIcon = OthersSallingEquipList[i].transform.Find("UI_Icon").GetComponent<UISprite>();

                        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempInfo, tempIcon);

                        if (tempIcon.transform.FindChild("UI_PetLock") != null)
                            tempIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(tempInfo.atlasType == 1);


                        tempIcon.spriteName = tempInfo.icon;

                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempInfo.color, tempBg);
                        UILabel tempPrice = OthersSallingEquipList[i].transform.Find("UI_Price").GetComponent<UILabel>();
                        tempPrice.text = Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList[i].price.ToString();
                        UpdateStarInfo(tempInfo.starNum, OthersSallingEquipStarList[i]);
                    }
                    else
                    {
                        OthersSallingEquipList[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        // Runs even when the item lookup failed, so the fee labels match the current price and
        // count.
        UpdateCost();
    }


    /// <summary>
    /// Same star toggling as UpdateStarInfo(int), for a caller-supplied array such as an offer
    /// slot's stars.
    /// </summary>
    public void UpdateStarInfo(int starNum, GameObject[] stars)
    {
        for (int i = 0; i < stars.Length; i++)
        {
            if (i < starNum)
            {
                if (!stars[i].activeSelf)
                {
                    stars[i].SetActive(true);
                }
            }
            else
            {
                if (stars[i].activeSelf)
                {
                    stars[i].SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Toggles the item info panel, so a second click closes it. It shows the bag item or, for a
    /// listing, a MiracleItemInfo built from the entry's item data, placed at x -165.
    /// </summary>
    public void OnClickOpenItem(GameObject go)
    {
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIManager.Instance.CloseItemBox();
            return;
        }

        if (OpearteItem != null)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,
                Vector3.zero, m_BoxInfo =>
                {
                    m_BoxInfo.equipItemBox.ShowEquipItem(OpearteItem, new Vector3(-165, 0, 0));
                });
        }
        else if (OpearteMarketItem != null)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,
                m_BoxInfo =>
                {
                    MiracleItemInfo tempOpearteMarketInfo = new MiracleItemInfo();
                    tempOpearteMarketInfo.Data2ItemData(OpearteMarketItem.item);
                    m_BoxInfo.equipItemBox.ShowEquipItem(tempOpearteMarketInfo, new Vector3(-165, 0, 0));
                });
        }
    }

    /// <summary>
    /// Relists the current listing at item_Price after rejecting 0 and anything below
    /// item_MinPrice. Unlike SaleThisItem, it checks neither the fee against coins nor the listing
    /// limit.
    /// </summary>
    public void OnClickReSale(GameObject go)
    {
        DebugUtil.Log("重新上架 last price = " + OpearteMarketItem.price + " cur price =" + item_Price);

        if (item_Price == 0)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5389));
            return;
        }

        if (item_Price < item_MinPrice)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90009208, item_MinPrice.ToString()));
            return;
        }

        Singleton<MiracleTradeData>.Instance.SendMarketReSale(OpearteMarketItem.id, (uint)item_Price);
    }

    #endregion

    #region 道具出售面板
    /// <summary>
    /// Fills and shows the non-equipment popup; inputs are the same as OpenSaleEquipMenu's, and
    /// isSale false needs a non-null item. isPriceFree is only a default, which a matching
    /// MarketInfo row overrides with its freePrice flag.
    /// </summary>
    public void OpenSaleItemMenu(bool isSale, MarketEntry item, MiracleItemInfo itemInfo, bool isPriceFree = false)
    {
        OpearteItem = itemInfo;
        OpearteMarketItem = item;

        ItemInfo tempInfo = null;
        if (item != null)
        {
            tempInfo = InfoMgr<ItemInfo>.Instance.GetInfo(item.item.infoId);
        }
        else
        {
            tempInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        }

        if (tempInfo != null)
        {
            ItemDetialObj.SetActive(true);

            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempInfo, ItemIconSpr);

            // Rune lock overlay set from the item's static data.
            Singleton<ToolHelper>.Instance.SetRuneStep(InfoMgr<ItemInfo>.Instance.GetInfo(tempInfo.itemId), m_RuneLock);


            if (ItemIconSpr.transform.FindChild("UI_PetLock") != null)
                ItemIconSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(tempInfo.atlasType == 1);

            ItemIconSpr.spriteName = tempInfo.icon;
            ItemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(tempInfo.color);
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempInfo.color, ItemBgSpr);

            Singleton<ToolHelper>.Instance.LoadTexture(ItemBgTexture, tempInfo.color);

            ItemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.nameID);

            // The description is built by ToolHelper.SetGemDescribe, not taken from the des text
            // id as in the equipment popup.
            Singleton<ToolHelper>.Instance.SetGemDescribe(ItemContentLab, tempInfo);

            if (tempInfo.useLevel == 0)
            {
                ItemUseLvLab.transform.parent.parent.gameObject.SetActive(false);
            }
            else
            {
                ItemUseLvLab.transform.parent.parent.gameObject.SetActive(true);
                ItemUseLvLab.text = tempInfo.useLevel.ToString();
            }

            ItemSaleObj.SetActive(isSale);
            ItemUnSaleObj.SetActive(!isSale);
            ItemReSaleObj.SetActive(!isSale);
            if (!isSale)
            {
                if ((Singleton<MiracleTime>.Instance.CurServerTime + 10 -
                item.onSaleTime) >
                 (Singleton<MiracleTradeData>.Instance.GetToShowPublicTime(OpearteMarketItem.marketClass) +
                    Singleton<MiracleTradeData>.Instance.RefreshTime))
                {
                    ItemReSaleObj.transform.localPosition = new Vector3(-100, -232, 0);
                    ItemUnSaleObj.transform.localPosition = new Vector3(110, -232, 0);
                }
                else
                {
                    ItemReSaleObj.SetActive(false);
                    ItemUnSaleObj.transform.localPosition = new Vector3(0, -232, 0);
                }

            }

            // Same min and max derivation as OpenSaleEquipMenu; here the matching row also decides
            // isPriceFree.
            foreach (KeyValuePair<int, MarketInfo> items in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (items.Value.marketInfoId == tempInfo.itemId)
                {
                    Singleton<MiracleTradeData>.Instance.opearteItemMinPrice = (uint)Mathf.FloorToInt(
                        0.5f * Singleton<MiracleTradeData>.Instance.opearteItemPrice);

                    if (Singleton<MiracleTradeData>.Instance.opearteItemMinPrice < items.Value.minPrice)
                    {
                        Singleton<MiracleTradeData>.Instance.opearteItemMinPrice = (uint)items.Value.minPrice;
                    }
                    Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice = (uint)Mathf.CeilToInt(
                        1.5f * Singleton<MiracleTradeData>.Instance.opearteItemPrice);
                    if (Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice > items.Value.maxPrice)
                    {
                        Singleton<MiracleTradeData>.Instance.opearteItemMaxPrice = (uint)items.Value.maxPrice;
                    }
                    isPriceFree = items.Value.freePrice == 1;
                    break;
                }
            }

            // Bag sale: one piece at the reference price, free-priced or not, with the stack size
            // as the maximum.
            if (OpearteItem != null)
            {
                item_Count = 1;
                item_Price = (int)Singleton<MiracleTradeData>.Instance.opearteItemPrice;
                item_Max = (int)itemInfo.count;
            }
            else
            {
                // Listing: the same count and price rules as the equipment popup.
                item_Max = (int)item.count;
                item_Count = item_Max;
                if (isPriceFree)
                {
                    item_Price = (int)item.price;
                }
                else
                {
                    if (Singleton<MiracleTradeData>.Instance.IsHaveTimeOut(item.onSaleTime, item.marketClass))
                    {
                        item_Price = (int)(Singleton<MiracleTradeData>.Instance.opearteItemPrice);
                    }
                    else
                    {
                        item_Price = (int)item.price;
                    }
                }
            }


            ItemPriceLab.text = item_Price.ToString();
            ItemPrice1Lab.text = item_Price.ToString();
            // Step count and its label reset for the new item.
            changePriceTimes = 0;
            ItemAddPriceLab.text = string.Empty;
            ItemTotalPriceLab.text = (item_Price * item_Count).ToString();
            ItemCountLab.text = item_Count.ToString();

            // The quantity buttons are fetched again each time and initialised only when active in
            // the hierarchy, with GetBtnPressValue as the callback.
            getBtnValue = ItemDetialObj.transform.Find("Quantity").GetComponent<MiraclePressBtnGetValue>();
            if (null != getBtnValue && getBtnValue.gameObject.activeInHierarchy)
            {
                getBtnValue.Init(item_Count, item_Max, GetBtnPressValue);
            }

            // A free price shows the typed-price row; otherwise the stepped unit-price and total
            // rows show.
            ItemSetPriceFreeObj.SetActive(isPriceFree);
            ItemSetPriceObj.SetActive(!isPriceFree);
            ItemSetPriceObj1.SetActive(!isPriceFree);
            ItemOtherSaingObj.SetActive(true);

            // Offer slots are filled as in the equipment popup, with a rune lock per slot instead
            // of stars.
            bool tempBool = Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList.Count == 0;
            ItemUnOthersItemObj.SetActive(tempBool);
            ItemOthersItemObj.SetActive(!tempBool);
            if (!tempBool)
            {
                for (int i = 0; i < OthersSallingItemList.Count; i++)
                {
                    if (i < Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList.Count)
                    {

                        OthersSallingItemList[i].gameObject.SetActive(true);
                        UILabel tempName = OthersSallingItemList[i].transform.Find("UI_Name").GetComponent<UILabel>();
                        tempName.text = Singleton<MiracleLanguageManager>.Instance.GetText(tempInfo.nameID);

                        tempName.color = Singleton<ToolHelper>.Instance.GetRGBColor(tempInfo.color);

                        UISprite tempBg = OthersSallingItemList[i].transform.Find("UI_Bg").GetComponent<UISprite>();
                        UISprite tempIcon = OthersSallingItemList[i].transform.Find("UI_Icon").GetComponent<UISprite>();

                        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(tempInfo, tempIcon);

                        if (tempIcon.transform.FindChild("UI_PetLock") != null)
                            tempIcon.transform.FindChild("UI_PetLock").gameObject.SetActive(tempInfo.atlasType == 1);

                        tempIcon.spriteName = tempInfo.icon;
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempInfo.color, tempBg);
                        UILabel tempPrice = OthersSallingItemList[i].transform.Find("UI_Price").GetComponent<UILabel>();
                        tempPrice.text = Singleton<MiracleTradeData>.Instance.OtherPlayerSalingItemList[i].price.ToString();


                        UISprite Lock = OthersSallingItemList[i].transform.Find("UI_Icon/UI_RuneLock").GetComponent<UISprite>();
                        Singleton<ToolHelper>.Instance.SetRuneStep(InfoMgr<ItemInfo>.Instance.GetInfo(tempInfo.itemId), Lock);
                    }
                    else
                    {
                        OthersSallingItemList[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        UpdateCost();
    }


    /// <summary>
    /// The listing fee is 20 × unit price × quantity, clamped to 2000..100000 and stored in
    /// item_SaleCost. Examples: price 50, count 1 gives 1000, raised to 2000; price 300, count 10
    /// gives 60000; price 1000, count 10 gives 200000, capped at 100000. Both fee labels turn
    /// unEnoughColor when the fee exceeds the hero's coins, and white otherwise.
    /// </summary>
    public void UpdateCost()
    {
        uint tempCost = (uint)(item_Price * item_Count * 20);
        tempCost = tempCost < 2000 ? 2000 : tempCost;
        tempCost = (uint)(tempCost < 100000 ? tempCost : 100000);
        item_SaleCost = (int)tempCost;
        ItemCostLab.text = item_SaleCost.ToString();
        EquipCostLab.text = item_SaleCost.ToString();
        // Colors are written only when they differ from the wanted one.
        if (item_SaleCost > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
        {
            if (ItemCostLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                ItemCostLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            if (EquipCostLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                EquipCostLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
        }
        else
        {
            if (ItemCostLab.color != Color.white)
                ItemCostLab.color = Color.white;
            if (EquipCostLab.color != Color.white)
                EquipCostLab.color = Color.white;
        }
    }

    /// <summary>
    /// Closes both popups and what was opened from them: the keypad, the item info panel and the
    /// preview panel. The default null lets code call it without a click sender.
    /// </summary>
    public void HidenSaleItemMenu(GameObject go = null)
    {
        ItemDetialObj.SetActive(false);
        EquipDetialObj.SetActive(false);
        if (getKeyValue != null)
            getKeyValue.HidenBox();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo itembox =
                MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            itembox.Close();
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview))
        {
            MiracleUIPreview itembox = MiracleUIManager.Instance.GetUIRoot<MiracleUIPreview>(MiracleEnumType.UIType.UIPreview);
            MiracleUIPreview.Instance.CloseClick();
        }

    }


    /// <summary>
    /// Lists the selected bag item after these checks, in order: price not 0, price at least
    /// item_MinPrice, fee not above the hero's coins, and fewer current listings than
    /// GetTradeCount. Each failure shows a message and sends nothing.
    /// </summary>
    public void SaleThisItem(GameObject go)
    {
        if (item_Price == 0)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5389));
            return;
        }

        if (item_Price < item_MinPrice)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90009208, item_MinPrice.ToString()));
            return;
        }

        // Uses item_SaleCost from the last UpdateCost rather than recomputing it.
        if (item_SaleCost > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5040));
            return;
        }


        if (Singleton<MiracleTradeData>.Instance.SalingItems.Count < Singleton<MiracleTradeData>.Instance.GetTradeCount())
        {
            uint tempPetId = 0;
            uint tempMountId = 0;
            // A pet or mount on the market entry cannot be sold while it is the one in battle or
            // being ridden; otherwise its id is passed on, and 0 when there is none.
            if (OpearteMarketItem != null && OpearteMarketItem.pet != null)
            {
                tempPetId = OpearteMarketItem.pet.id;
                if (tempPetId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5069));
                    return;
                }
            }
            else if (OpearteMarketItem != null && OpearteMarketItem.horse != null)
            {
                tempMountId = OpearteMarketItem.horse.id;
                if (tempMountId == Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId)
                {
                    Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5271));
                    return;
                }
            }
            // Sends bag position, item id, pet and mount ids, quantity and price; it reads
            // OpearteItem, so this path needs a bag item.
            Singleton<MiracleTradeData>.Instance.OnSaleItem(OpearteItem.pos, OpearteItem.itemId, tempPetId, tempMountId, item_Count, (uint)item_Price);
        }
        else
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5029));
        }
    }

    /// <summary>
    /// Delists the current listing by its id, with no checks here.
    /// </summary>
    private void UnSaleThisItem(GameObject go)
    {
        Singleton<MiracleTradeData>.Instance.OnSaleItemOff(OpearteMarketItem.id);
    }

    #endregion

    /// <summary>
    /// Re-applies the stored tab (1 to 3) by replaying its click, which rebuilds the bag grid, then
    /// rebuilds the listings list. Any other stored value skips the bag rebuild.
    /// </summary>
    public void RefreshMenu()
    {
        switch (Singleton<MiracleAllShopData>.Instance.IsShowMarketType)
        {
            case 1:
                ClickBtnEvt(btnList[0].gameObject);
                break;
            case 2:
                ClickBtnEvt(btnList[1].gameObject);
                break;
            case 3:
                ClickBtnEvt(btnList[2].gameObject);
                break;
            default:
                break;
        }
        UpdateSaleItems();
    }

    /// <summary>
    /// Loads the listing row prefab once, asynchronously, before building the list; later calls
    /// build at once.
    /// </summary>
    public void UpdateSaleItems()
    {
        if (null == salingItemPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeSalingItem", MiracleEnumType.TargetType.UIGrid, typeof(GameObject),
            asset =>
            {
                salingItemPrefab = (GameObject)asset;
                SubUpdateSaleItems();
            });
        }
        else
        {
            SubUpdateSaleItems();
        }
    }

    /// <summary>
    /// Syncs the pooled rows with MiracleTradeData.SalingItems. Row i shows listing i, new rows are
    /// instantiated under the grid when the pool is short, and rows past the listing count are
    /// hidden. Example: 5 pooled rows and 3 listings leave rows 3 and 4 hidden.
    /// </summary>
    public void SubUpdateSaleItems()
    {
        for (int i = 0; i < Singleton<MiracleTradeData>.Instance.SalingItems.Count; i++)
        {
            if (i < SalingItemList.Count)
            {
                if (i < Singleton<MiracleTradeData>.Instance.SalingItems.Count)
                {
                    if (!SalingItemList[i].gameObject.activeInHierarchy)
                    {
                        SalingItemList[i].gameObject.SetActive(true);
                    }

                    SalingItemList[i].RefreshSaleItem(Singleton<MiracleTradeData>.Instance.SalingItems[i], this);
                }
                else
                {
                    if (SalingItemList[i].gameObject.activeInHierarchy)
                    {
                        SalingItemList[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                GameObject tempGo = MiracleResourceManager.Instance.Instantiate(salingItemPrefab, "UI_TradeSalingItem");
                tempGo.transform.parent = salingItemsGrid.transform;
                tempGo.transform.localScale = Vector3.one;
                MiracleTradeSalingItem tempBag = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTradeSalingItem>(tempGo);
                tempBag.RefreshSaleItem(Singleton<MiracleTradeData>.Instance.SalingItems[i], this);
                SalingItemList.Add(tempBag);
            }
        }

        for (int i = Singleton<MiracleTradeData>.Instance.SalingItems.Count; i < SalingItemList.Count; i++)
        {
            SalingItemList[i].gameObject.SetActive(false);
        }

        // Repositions the grid at once and resets the scroll view so the list starts at its top.
        salingItemsGrid.repositionNow = true;
        salingItemsGrid.Reposition();
        salingItemsGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        // Text id 565 is formatted with the current listing count and the limit from
        // GetTradeCount.
        curSaleInfoLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(565, Singleton<MiracleTradeData>.Instance.SalingItems.Count.ToString(), Singleton<MiracleTradeData>.Instance.GetTradeCount().ToString());

        // The empty-list tip shows only when there are no listings.
        m_HaveNoItemTipsObj.SetActive(Singleton<MiracleTradeData>.Instance.SalingItems.Count == 0);
    }

    /// <summary>
    /// Same lazy prefab load as UpdateSaleItems, for the bag rows.
    /// </summary>
    public void UpdateEquipItems()
    {
        if (null == equipItemPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeSaleBagItem", MiracleEnumType.TargetType.UIGrid, typeof(GameObject),
            asset =>
            {
                equipItemPrefab = (GameObject)asset;
                SubUpdateEquipItems();
            });
        }
        else
        {
            SubUpdateEquipItems();
        }
    }

    /// <summary>
    /// Rebuilds the bag grid from the hero's backpack. It keeps items that have static data, have
    /// canSell equal to MarketSale and are not bound, then applies the tab filter (1 all, 2
    /// equipment only, 3 non-equipment). Rows follow the dictionary's enumeration order and reuse
    /// the pool the same way SubUpdateSaleItems does.
    /// </summary>
    public void SubUpdateEquipItems()
    {
        // Two index-aligned lists, the bag item and its static ItemInfo at the same index, passed
        // together to each row.
        List<MiracleItemInfo> MiracleItemInfolist = new List<MiracleItemInfo>();
        List<ItemInfo> ItemInfofilterList = new List<ItemInfo>();
        foreach (var item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic)
        {
            ItemInfo newItem = InfoMgr<ItemInfo>.Instance.GetInfo(item.Value.infoId);
            if (newItem != null)
            {
                if (newItem.canSell == (int)MiracleEnumType.CanSaleType.MarketSale && !item.Value.isBind)
                {
                    if ((Singleton<MiracleAllShopData>.Instance.IsShowMarketType == 2 &&
                    newItem.type == ItemTypeBigType.Equip) ||
                    (Singleton<MiracleAllShopData>.Instance.IsShowMarketType == 3 &&
                    newItem.type != ItemTypeBigType.Equip) ||
                    Singleton<MiracleAllShopData>.Instance.IsShowMarketType == 1)
                    {
                        MiracleItemInfolist.Add(item.Value);
                        ItemInfofilterList.Add(newItem);
                    }
                }
            }
        }

        DebugUtil.Log("1全部 2装备 3道具 = " + Singleton<MiracleAllShopData>.Instance.IsShowMarketType + " items count " + ItemInfofilterList.Count);
        for (int i = 0; i < MiracleItemInfolist.Count; i++)
        {
            // Reactivates a pooled row hidden by an earlier, shorter rebuild.
            if (ItemList.Count > i)
            {
                if (!ItemList[i].gameObject.activeInHierarchy)
                {
                    ItemList[i].gameObject.SetActive(true);
                }
            }
            if (i < ItemList.Count)
            {
                ItemList[i].RefreshSaleItem(MiracleItemInfolist[i], ItemInfofilterList[i], this);
            }
            else
            {
                GameObject tempGo = MiracleResourceManager.Instance.Instantiate(equipItemPrefab, "UI_TradeSaleBagItem");
                tempGo.transform.parent = equipItemsGrid.transform;
                tempGo.transform.localScale = Vector3.one;
                // New rows are named by item id; reused rows keep the name they got when created.
                tempGo.name = MiracleItemInfolist[i].itemId.ToString();
                MiracleTradeSaleItem tempBag = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTradeSaleItem>(tempGo);
                tempBag.RefreshSaleItem(MiracleItemInfolist[i], ItemInfofilterList[i], this);
                ItemList.Add(tempBag);
            }
        }

        // j counts surplus pooled rows; e.g. 8 rows and 5 matching items hide rows 5 to 7.
        int j = ItemList.Count - MiracleItemInfolist.Count;


        if (j > 0)
        {
            for (int i = MiracleItemInfolist.Count; i < MiracleItemInfolist.Count + j; i++)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        equipItemsGrid.repositionNow = true;
        equipItemsGrid.Reposition();
        equipItemsGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
    }
}
