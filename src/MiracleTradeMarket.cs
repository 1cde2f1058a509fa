/*
 * Drives a trade-market panel built on NGUI widgets: a category tree of main and sub buttons, a
 * grid of item-type cells for the chosen category, a paged grid of listings for sale, and a buy
 * panel for one listing. Init finds the child widgets and wires click handlers, then loads the two
 * button prefabs before SubInit builds the tree from MarketClassInfo. SelectTagBtn records the
 * chosen main and sub class in curParentBtnIndex and curSubClass. OnClickOpenItemParBox uses them,
 * plus occupation, level-band and star filters for equipment and rune classes, to fill the type
 * grid. RefreshMenu and SubRefreshMenu render the listing page that MiracleTradeData caches, and
 * the buy flow runs ShowItemDetail, the quantity inputs, UpdateCost and then ClickBuyItem.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MiracleTradeMarket : MonoBehaviour
{
    /// <summary>
    /// The listing the buy panel is working on. ShowItemDetail, the Share button, the quantity
    /// inputs and SendBuyMsg all read this value, so replacing it from outside changes what a later
    /// buy request targets.
    /// </summary>
    public Proto.MarketEntry WantBuyItem
    {
        get
        {
            return wantBuyItem;
        }
        set
        {
            wantBuyItem = value;
        }
    }

    /// <summary>
    /// Two quantity inputs for the buy panel, a press-and-hold stepper found under Quantity and a
    /// number keyboard created on first use. GetBtnPressValue and GetKeyPressValue push each new
    /// count into the other input so both show the same value.
    /// </summary>
    MiraclePressBtnGetValue getBtnValue;
    MiraclePressKeyGetValue getKeyValue;

    /// <summary>
    /// Quantity to buy. ShowItemDetail resets it to 1 and the quantity inputs change it. UpdateCost
    /// and ClickBuyItem multiply it by the unit price.
    /// </summary>
    private int buyCount = 1;

    private GameObject BuyItemObj;
    private UILabel BuyItemUseLvLab;
    private UISprite BuyItemSpr;
    public UISprite RuneLockSpr;
    private UISprite ItemBgSpr;
    private UITexture ItemBgTexture;
    private UILabel BuyItemNameLab;
    private UILabel BuyItemContentLab;
    private UILabel BuyItemCountLab;
    private UILabel BuyItemCostLab;
    private UILabel BuyItemSingPriceLab;
    private UISprite BuyItemBtn;
    private GameObject BuyItemStoreObj;
    private GameObject BuyItemUnStoreObj;
    private UILabel tipsLab;
    private UILabel curPageLab;
    private Transform priceObj;
    /// <summary>
    /// Z rotations for the price-sort arrow. RefreshSortBtnState uses 0 when isHighToLowSort is set
    /// and -180 otherwise.
    /// </summary>
    private Vector3 highPrice = new Vector3(0, 0, 0);
    private Vector3 lowPirce = new Vector3(0, 0, -180);

    private GameObject marketItemObj;
    private UIGrid marketItemParent;
    /// <summary>
    /// Pool of listing cells under ItemList/Grid. SubRefreshMenu reuses them by index, creates more
    /// when a page is longer, and hides the surplus; cells are never destroyed.
    /// </summary>
    private List<MiracleTradeMarketItem> ItemList = new List<MiracleTradeMarketItem>();
    /// <summary>
    /// Pool of item-type cells under ItemParList/Grid, managed the same way by
    /// SubOnClickOpenItemParBox.
    /// </summary>
    private List<MiracleTreadMarketPar> ItemParList = new List<MiracleTreadMarketPar>();
    private Proto.MarketEntry wantBuyItem;

    private UILabel creditLab;

    private GameObject marketItemParParentObj;

    private UIGrid marketItemParParent;

    private GameObject marketItemParPrfab;

    private GameObject marketItemPrfab;
    private GameObject mainBtnPrfab;
    private GameObject subBtnPrfab;
    /// <summary>
    /// 在显示装备时未公示
    /// </summary>
    private GameObject unPublickParObj;
    /// <summary>
    /// 在显示装备时公示
    /// </summary>
    private GameObject publickParObj;

    /// <summary>
    /// Maps each main-class button (the inner "Item" object named "M_&lt;id&gt;") to its sub-class
    /// buttons ("S_&lt;id&gt;") in the normal tree. Sub-button lookup, OpenMarketFirst and the
    /// DelyToSelectItem overloads search only this map.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> list = new Dictionary<GameObject, List<GameObject>>();
    /// <summary>
    /// Same mapping for the public-listing tree. SubInit fills it only when called with true.
    /// </summary>
    private Dictionary<GameObject, List<GameObject>> publickList = new Dictionary<GameObject, List<GameObject>>();
    private UIScrollView scroll;
    /// <summary>
    /// Main class id of the selected button, or -1 before any selection. Class 0 shows the player's
    /// own listings, 2 uses the equipment filters and 6 uses the rune filters; any other id filters
    /// by class alone.
    /// </summary>
    private int curParentBtnIndex = -1;

    [HideInInspector]
    public MiracleTradeUIEquipInfo equipControl;
    /// <summary>
    /// Sub class id of the selected sub button, or 0 when only a main button is selected.
    /// OnClickOpenItemParBox adds the sub-class filter only when this is non-zero.
    /// </summary>
    public int curSubClass;

    #region 装备
    private GameObject equipSelectObj;
    private GameObject equip_OccObj;
    private UILabel equip_CurOccLab;
    /// <summary>
    /// The equip_Cur* fields hold the selected filter values. Each equals the name of the option
    /// child that set it, because the OnClickSelect* handlers parse the clicked child's name and
    /// the open handlers find the child by the stored value's ToString().
    /// </summary>
    private int equip_CurOcc = 0;
    private Transform equipArrowTrans1;

    private GameObject equip_StateObj;
    private UILabel equip_CurStateLab;
    private int equip_CurState = 0;
    private Transform equipArrowTrans2;

    private GameObject equip_SpecialObj;
    private UILabel equip_CurSpecialLab;
    private int equip_CurSpecial = 0;
    private Transform equipArrowTrans3;

    private GameObject runeSelectObj;
    private GameObject rune_OccObj;
    private UILabel rune_CurOccLab;
    private int rune_CurOcc = 0;
    private Transform runeArrowTrans1;

    private GameObject rune_StateObj;
    private UILabel rune_CurStateLab;
    private int rune_CurState = 0;
    private Transform runeArrowTrans2;

    private GameObject rune_SpecialObj;
    private UILabel rune_CurSpecialLab;
    private int rune_CurSpecial = 0;
    private Transform runeArrowTrans3;


    /// <summary>
    /// Arrow rotations for the filter drop-downs: showRotate while an option list is open,
    /// hidenRotate once it is closed or a choice is made.
    /// </summary>
    private Vector3 hidenRotate = new Vector3(0, 0, 180);
    private Vector3 showRotate = Vector3.zero;

    /// <summary>
    /// When true, the next equipment or rune open resets the filters from the hero's occupation and
    /// level. SelectTagBtn and ResetState set it; OnClickOpenItemParBox clears it after applying
    /// the defaults.
    /// </summary>
    private bool isOpenFirst = true;
    #endregion

    private GameObject m_ReturnBtnObj;
    /// <summary>
    /// Main buttons whose sub list is treated as expanded. SelectTagBtn adds or removes a button on
    /// each click, and OpenMarketFirst clears the list.
    /// </summary>
    private List<GameObject> haveClickBtn = new List<GameObject>();
    /// <summary>
    /// One-shot switch read by SelectTagBtn. DelyToSelectItem sets it false so that the next
    /// main-button selection skips opening the type grid, and SelectTagBtn sets it back to true
    /// afterwards.
    /// </summary>
    private bool showItemParBox = true;

    /// <summary>
    /// Must run before any other method here, because every handler depends on the widgets it
    /// finds. The optional callback fires only after both button prefabs are available and SubInit
    /// has built the normal category tree.
    /// </summary>
    public void Init(Action callback = null)
    {
        Transform trans = this.transform;
        marketItemObj = trans.Find("ItemList").gameObject;
        marketItemParent = trans.Find("ItemList/Grid").GetComponent<UIGrid>();
        tipsLab = trans.Find("TipLab").GetComponent<UILabel>();
        ShowTipLab(false);
        curPageLab = trans.Find("UI_ListFrame/Label_Page").GetComponent<UILabel>();
        creditLab = this.transform.transform.Find("CreditLab/Lab").GetComponent<UILabel>();

        scroll = marketItemObj.GetComponent<UIScrollView>();
        // Every finished drag of the listing grid goes to OnDragFinish, which pages forward or
        // back based on how far the list was pulled.
        scroll.onDragFinished = new UIScrollView.OnDragNotification(OnDragFinish);
        priceObj = trans.Find("UI_SortingBtn/UI_Arrow").transform;
        UIEventListener.Get(priceObj.transform.parent.gameObject).onClick = OnClickSortItemByPrice;
        // The price-sort button starts hidden. RefreshSortBtnState shows it only for pageable
        // categories.
        priceObj.parent.gameObject.SetActive(false);
        BuyItemObj = trans.Find("UIMarketItemInfo").gameObject;
        BuyItemBtn = BuyItemObj.transform.Find("UI_UnSaleBtn").GetComponent<UISprite>();
        UIEventListener.Get(BuyItemBtn.gameObject).onClick = ClickBuyItem;
        UIEventListener.Get(BuyItemObj.transform.Find("Bg").gameObject).onClick = CloseBuyItemPetObj;
        // The share button passes the listing currently held in wantBuyItem, together with the
        // button's own local position, to the Share child.
        UIEventListener.Get(BuyItemObj.transform.Find("UI_ShareBtn").gameObject).onClick = (go) => trans.Find("Share").GetComponent<MiracleTradeShare>().OpenShare(wantBuyItem, go.transform.localPosition);
        BuyItemSpr = BuyItemObj.transform.Find("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        RuneLockSpr = BuyItemObj.transform.Find("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();
        ItemBgSpr = BuyItemObj.transform.Find("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        ItemBgTexture = BuyItemObj.transform.Find("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();
        BuyItemNameLab = BuyItemObj.transform.Find("Label_ItemName").GetComponent<UILabel>();
        BuyItemUseLvLab = BuyItemObj.transform.Find("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        BuyItemContentLab = BuyItemObj.transform.Find("Label_ItemInfo").GetComponent<UILabel>();
        BuyItemCountLab = BuyItemObj.transform.Find("Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
        UIEventListener.Get(BuyItemObj.transform.Find("Quantity/UI_QuantityFrame/UI_Max").gameObject).onClick = OnClickSelectMax;
        UIEventListener.Get(BuyItemCountLab.gameObject).onClick = OpenNumberKeyBoard;
        BuyItemCostLab = BuyItemObj.transform.Find("TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
        BuyItemSingPriceLab = BuyItemObj.transform.Find("UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        BuyItemStoreObj = BuyItemObj.transform.Find("UI_StoreBtn").gameObject;
        BuyItemUnStoreObj = BuyItemObj.transform.Find("UI_UnStoreBtn").gameObject;
        BuyItemStoreObj.SetActive(false);
        BuyItemUnStoreObj.SetActive(false);
        // The buy panel and both store buttons start hidden. ShowItemDetail shows the panel for a
        // chosen listing.
        BuyItemObj.SetActive(false);
        marketItemParParentObj = trans.Find("ItemParList").gameObject;
        marketItemParParent = trans.Find("ItemParList/Grid").GetComponent<UIGrid>();

        //装备选项
        equipSelectObj = trans.Find("EquipSelect").gameObject;
        equip_OccObj = equipSelectObj.transform.Find("OccSelect/UI_BG").gameObject;
        // The occupation options are children named "1" through "6". OnClickSelectOcc parses that
        // name into equip_CurOcc, so a renamed child would fail int.Parse.
        for (int i = 1; i < 7; i++)
        {
            UIEventListener.Get(equip_OccObj.transform.Find("" + i).gameObject).onClick = OnClickSelectOcc;
        }
        equip_CurOccLab = equipSelectObj.transform.Find("OccSelect/OCC/Label").gameObject.GetComponent<UILabel>();

        // Clicking the background of an option list closes it. OnClickCloseEquipSelect identifies
        // which list from the parent object's name.
        UIEventListener.Get(equip_OccObj).onClick = OnClickCloseEquipSelect;
        equip_StateObj = equipSelectObj.transform.Find("StateSelect/UI_BG").gameObject;
        for (int i = 3; i < 15; i++)
        {
            UIEventListener.Get(equip_StateObj.transform.Find("" + i).gameObject).onClick = OnClickSelectState;
        }
        equip_CurStateLab = equipSelectObj.transform.Find("StateSelect/State/Label").gameObject.GetComponent<UILabel>();

        UIEventListener.Get(equip_StateObj).onClick = OnClickCloseEquipSelect;
        equip_SpecialObj = equipSelectObj.transform.Find("SpeicalSelect/UI_BG").gameObject;
        for (int i = 0; i < 6; i++)
        {
            UIEventListener.Get(equip_SpecialObj.transform.Find("" + i).gameObject).onClick = OnClickSelectSpecial;
        }

        equipArrowTrans1 = trans.Find("EquipSelect/OccSelect/OCC/UI_Light").gameObject.transform;
        equipArrowTrans2 = trans.Find("EquipSelect/StateSelect/State/UI_Light").gameObject.transform;
        equipArrowTrans3 = trans.Find("EquipSelect/SpeicalSelect/Sepcial/UI_Light").gameObject.transform;
        equip_CurSpecialLab = equipSelectObj.transform.Find("SpeicalSelect/Sepcial/Label").gameObject.GetComponent<UILabel>();

        UIEventListener.Get(equip_SpecialObj).onClick = OnClickCloseEquipSelect;

        // The three header labels' parents are named OCC, State and Sepcial, and
        // OnClickOpenEquipSelect switches on exactly those names, ignoring case.
        UIEventListener.Get(equip_CurOccLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;
        UIEventListener.Get(equip_CurStateLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;
        UIEventListener.Get(equip_CurSpecialLab.transform.parent.gameObject).onClick = OnClickOpenEquipSelect;
        equipSelectObj.SetActive(false);

        //精灵选项
        runeSelectObj = trans.Find("RuneSelect").gameObject;
        rune_OccObj = runeSelectObj.transform.Find("OccSelect/UI_BG").gameObject;
        for (int i = 1; i < 7; i++)
        {
            UIEventListener.Get(rune_OccObj.transform.Find("" + i).gameObject).onClick = OnClickSelectRuneOcc;
        }
        rune_CurOccLab = runeSelectObj.transform.Find("OccSelect/OCC/Label").gameObject.GetComponent<UILabel>();

        UIEventListener.Get(rune_OccObj).onClick = OnClickCloseRuneSelect;
        rune_StateObj = runeSelectObj.transform.Find("StateSelect/UI_BG").gameObject;
        for (int i = 1; i < 6; i++)
        {
            UIEventListener.Get(rune_StateObj.transform.Find("" + i).gameObject).onClick = OnClickSelectRuneState;
        }
        rune_CurStateLab = runeSelectObj.transform.Find("StateSelect/State/Label").gameObject.GetComponent<UILabel>();

        UIEventListener.Get(rune_StateObj).onClick = OnClickCloseRuneSelect;
        rune_SpecialObj = runeSelectObj.transform.Find("SpeicalSelect/UI_BG").gameObject;
        for (int i = 0; i < 3; i++)
        {
            UIEventListener.Get(rune_SpecialObj.transform.Find("" + i).gameObject).onClick = OnClickSelectRuneSpecial;
        }

        runeArrowTrans1 = trans.Find("RuneSelect/OccSelect/OCC/UI_Light").gameObject.transform;
        runeArrowTrans2 = trans.Find("RuneSelect/StateSelect/State/UI_Light").gameObject.transform;
        runeArrowTrans3 = trans.Find("RuneSelect/SpeicalSelect/Sepcial/UI_Light").gameObject.transform;
        rune_CurSpecialLab = runeSelectObj.transform.Find("SpeicalSelect/Sepcial/Label").gameObject.GetComponent<UILabel>();

        UIEventListener.Get(rune_SpecialObj).onClick = OnClickCloseRuneSelect;

        UIEventListener.Get(rune_CurOccLab.transform.parent.gameObject).onClick = OnClickOpenRuneSelect;
        UIEventListener.Get(rune_CurStateLab.transform.parent.gameObject).onClick = OnClickOpenRuneSelect;
        UIEventListener.Get(rune_CurSpecialLab.transform.parent.gameObject).onClick = OnClickOpenRuneSelect;
        runeSelectObj.SetActive(false);

        m_ReturnBtnObj = trans.Find("UI_BtnBack").gameObject;
        UIEventListener.Get(m_ReturnBtnObj).onClick = OnClickReturnBack;

        equipControl = trans.Find("UIMarkeEquipmentInfo").GetComponent<MiracleTradeUIEquipInfo>();
        equipControl.gameObject.SetActive(false);

        // Both prefabs must be loaded before SubInit instantiates buttons. The main-button bundle
        // is loaded first and, inside its callback, the sub-button bundle if it is still missing,
        // so SubInit and the callback run only once both are set.
        if (null == mainBtnPrfab || null == subBtnPrfab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeParBtn", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                mainBtnPrfab = asset as GameObject;

                if (null == subBtnPrfab)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeSubBtn", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset1)
                    {
                        subBtnPrfab = asset1 as GameObject;
                        // SubInit(false) builds only the normal tree. The public tree is built
                        // only if SubInit(true) is called from elsewhere.
                        SubInit(false);
                        if (null != callback)
                        {
                            callback();
                        }
                    });
                }
                else
                {
                    SubInit(false);
                    if (null != callback)
                    {
                        callback();
                    }
                }

            });
        }
        else
        {
            SubInit(false);
            if (null != callback)
            {
                callback();
            }

        }
    }
    /// <summary>
    /// Builds one main button per distinct mainClass and one sub button per class row, with sub
    /// buttons listed in sortID order. With isPublickList true, only rows with inPublickShow == 1
    /// are used and the buttons go under Option/PublicSubPanel; otherwise they go under
    /// Option/SubPanel. The results are recorded in publickList or list.
    /// </summary>
    public void SubInit(bool isPublickList)
    {
        List<int> parentIDList = new List<int>();
        List<string> parentNameList = new List<string>();
        Dictionary<int, List<int>> subClassDic = new Dictionary<int, List<int>>();
        Dictionary<int, List<string>> subClassNameDic = new Dictionary<int, List<string>>();
        List<MarketClassInfo> classinfo = new List<MarketClassInfo>();
        foreach (var info in InfoMgr<MarketClassInfo>.Instance.InfoDic)
        {
            classinfo.Add(info.Value);
        }
        // Sorting by ascending sortID sets both the order of main buttons (first appearance of
        // each mainClass) and the order of sub buttons inside each one.
        classinfo.Sort((MarketClassInfo a, MarketClassInfo b) => { return a.sortID - b.sortID; });
        for (int i = 0; i < classinfo.Count; i++)
        {
            if (isPublickList)
            {

                // The public and normal branches build the same structures. The only difference is
                // that this branch skips rows whose inPublickShow is not 1.
                if (classinfo[i].inPublickShow == 1)
                {
                    if (!parentIDList.Contains(classinfo[i].mainClass))
                    {
                        parentIDList.Add(classinfo[i].mainClass);
                        parentNameList.Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].mainClassNameID));
                    }

                    if (subClassDic.ContainsKey(classinfo[i].mainClass))
                    {
                        subClassDic[classinfo[i].mainClass].Add(classinfo[i].subClass);
                        subClassNameDic[classinfo[i].mainClass].Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].subClassNameID));
                    }
                    else
                    {
                        List<int> temp = new List<int>();
                        List<string> temp1 = new List<string>();
                        // Only the first row of a main class is checked for subClass > 0, so a
                        // main class whose first row has subClass 0 starts with no sub button.
                        // Later rows of that class are appended by the branch above without that
                        // check, even if their subClass is 0.
                        if (classinfo[i].subClass > 0)
                        {
                            temp.Add(classinfo[i].subClass);
                            temp1.Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].subClassNameID));
                        }
                        subClassDic.Add(classinfo[i].mainClass, temp);
                        subClassNameDic.Add(classinfo[i].mainClass, temp1);
                    }
                }
            }
            else
            {
                if (!parentIDList.Contains(classinfo[i].mainClass))
                {
                    parentIDList.Add(classinfo[i].mainClass);
                    parentNameList.Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].mainClassNameID));
                }

                if (subClassDic.ContainsKey(classinfo[i].mainClass))
                {
                    subClassDic[classinfo[i].mainClass].Add(classinfo[i].subClass);
                    subClassNameDic[classinfo[i].mainClass].Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].subClassNameID));
                }
                else
                {
                    List<int> temp = new List<int>();
                    List<string> temp1 = new List<string>();
                    if (classinfo[i].subClass > 0)
                    {
                        temp.Add(classinfo[i].subClass);
                        temp1.Add(Singleton<MiracleLanguageManager>.Instance.GetText(classinfo[i].subClassNameID));
                    }
                    subClassDic.Add(classinfo[i].mainClass, temp);
                    subClassNameDic.Add(classinfo[i].mainClass, temp1);
                }
            }
        }

        // The normal panel is recorded in unPublickParObj on every call. For the public variant,
        // par is then switched to the public table.
        Transform par = transform.Find("Option/SubPanel/Table").transform;

        unPublickParObj = par.transform.parent.gameObject;
        if (isPublickList)
        {
            par = transform.Find("Option/PublicSubPanel/Table").transform;
            publickParObj = par.transform.parent.gameObject;
        }


        // Dragging is disabled while the tree fits inside its scroll view.
        par.transform.parent.GetComponent<UIScrollView>().disableDragIfFits = true;
        for (int i = 0; i < parentIDList.Count; i++)
        {
            // The outer instance is the grouping object; its inner "Item" child is the clickable
            // button and the key stored in list or publickList. Both get the name "M_<id>", which
            // SelectTagBtn splits on '_'.
            GameObject soltBtnGO = Instantiate(mainBtnPrfab) as GameObject;
            soltBtnGO.transform.parent = par.transform;
            soltBtnGO.transform.localScale = Vector3.one;
            soltBtnGO.name = "M_" + parentIDList[i].ToString();
            soltBtnGO.transform.FindChild("Item/UI_Bright").gameObject.SetActive(false);
            GameObject soltBtn = soltBtnGO.transform.Find("Item").gameObject;
            soltBtn.name = "M_" + parentIDList[i].ToString();

            soltBtn.transform.Find("Label").GetComponent<UILabel>().text = parentNameList[i];
            soltBtn.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = parentNameList[i];
            //初始化事件
            UIEventListener.Get(soltBtn).onClick = SelectTagBtn;
            Transform subpar = soltBtnGO.transform.Find("Tween").transform;
            List<GameObject> childList = new List<GameObject>();

            //创建子按钮

            float starLoca = -25;
            // Indexing the dictionaries here is safe because every id in parentIDList also got an
            // entry in subClassDic and subClassNameDic when it was added.
            List<int> subClass = subClassDic[parentIDList[i]];
            List<string> subClassName = subClassNameDic[parentIDList[i]];
            // Main class 6 is hidden when the shop data has ShowRune off. Its buttons are still
            // created and registered in the dictionaries.
            if (!Singleton<MiracleShopData>.Instance.ShowRune && parentIDList[i] == 6)
            {
                soltBtnGO.SetActive(false);
            }
            for (int j = 0; j < subClass.Count; j++)
            {
                GameObject subSoltBtn = Instantiate(subBtnPrfab) as GameObject;
                subSoltBtn.transform.parent = subpar.transform;
                subSoltBtn.transform.localScale = Vector3.one;
                // Sub buttons are stacked 60 units apart, starting at y = -25. For example, j = 0
                // sits at -25 and j = 2 at -145.
                subSoltBtn.transform.localPosition = new Vector3(0, starLoca + j * -60, 0);
                subSoltBtn.name = "S_" + subClass[j].ToString();
                UIEventListener.Get(subSoltBtn).onClick = SelectTagBtn;
                subSoltBtn.transform.Find("Label").GetComponent<UILabel>().text = subClassName[j];
                subSoltBtn.transform.Find("GameObject/Label").GetComponent<UILabel>().text = subClassName[j];
                childList.Add(subSoltBtn);
            }
            // Sub lists start collapsed. The main button's UIPlayTween expands them later.
            subpar.gameObject.SetActive(false);
            if (isPublickList)
            {
                publickList.Add(soltBtn, childList);
            }
            else
            {
                list.Add(soltBtn, childList);
            }
        }

        // repositionNow asks the UITable to re-lay out the new buttons. The normal panel is then
        // forced visible and the public panel hidden, whatever the argument was.
        par.GetComponent<UITable>().repositionNow = true;
        if (null != unPublickParObj && !unPublickParObj.activeInHierarchy)
        {
            unPublickParObj.SetActive(true);
        }

        if (null != publickParObj && publickParObj.activeInHierarchy)
        {
            publickParObj.SetActive(false);
        }
    }
    /// <summary>
    /// Maps equip_CurOcc 1 through 6 to interface text. Any other value returns null, which leaves
    /// the occupation label with null text.
    /// </summary>
    public string Get_OccName()
    {
        switch (equip_CurOcc)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(747);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(748);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(749);
            case 4:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(750);
            case 5:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(751);
            case 6:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(752);
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// Covers the level-band values 3 through 14 that UpdateEquipInfo and the state options can
    /// produce. Any other value returns null.
    /// </summary>
    public string Get_StateName()
    {
        switch (equip_CurState)
        {
            //加入新的等级段显示
            case (13):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6539);
            case (14):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6540);
            case (12):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5762);
            case (11):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5761);
            case (10):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5244);
            case (3):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(740);
            case (4):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(741);
            case (5):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(742);
            case (6):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(743);
            case (7):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(744);
            case (8):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(745);
            case (9):
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(746);
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// Special value 0 is the "no star filter" choice and uses interface text. Values 1 through 5
    /// use general text ids. Any other value returns null.
    /// </summary>
    public string Get_SpecialName()
    {
        switch (equip_CurSpecial)
        {
            case 0:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
            case (1):
                return Singleton<MiracleLanguageManager>.Instance.GetText(1201);
            case (2):
                return Singleton<MiracleLanguageManager>.Instance.GetText(1202);
            case (3):
                return Singleton<MiracleLanguageManager>.Instance.GetText(1203);
            case (4):
                return Singleton<MiracleLanguageManager>.Instance.GetText(6805);
            case (5):
                return Singleton<MiracleLanguageManager>.Instance.GetText(1204);
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// Shows the equipment filter bar and refreshes its three labels from the current equip_Cur*
    /// values. It has no effect on the listing data.
    /// </summary>
    public void ShowEquipSelect()
    {

        equipSelectObj.SetActive(true);

        equip_CurOccLab.text = Get_OccName();
        equip_CurStateLab.text = Get_StateName();
        equip_CurSpecialLab.text = Get_SpecialName();
    }
    /// <summary>
    /// Called once per equipment opening, while isOpenFirst is set. It maps the hero's occupation
    /// to an option value 1 through 6; an occupation not listed leaves equip_CurOcc unchanged.
    /// </summary>
    public void UpdateEquipInfo()
    {
        int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;

        switch (occ)
        {
            case (int)MiracleEnumType.HeroOccupation.Warrior:
            case (int)MiracleEnumType.HeroOccupation.GodSlayer:
                equip_CurOcc = 1;
                break;
            case (int)MiracleEnumType.HeroOccupation.Ranger:
                equip_CurOcc = 2;
                break;
            case (int)MiracleEnumType.HeroOccupation.Myrmidon:
            case (int)MiracleEnumType.HeroOccupation.Swordertator:
                equip_CurOcc = 3;
                break;
            case (int)MiracleEnumType.HeroOccupation.Wizard:
                equip_CurOcc = 4;
                break;
            case (int)MiracleEnumType.HeroOccupation.Melee:
            case (int)MiracleEnumType.HeroOccupation.GladiatorRange:
                equip_CurOcc = 5;
                break;
            case (int)MiracleEnumType.HeroOccupation.BladeDancer:
                equip_CurOcc = 6;
                break;
            default:
                break;
        }

        // The level is split into bands 50 levels wide: 149 and below gives 3, 150 to 199 gives 4,
        // and so on, up to 650 and above giving 14. For example, level 325 falls in 300–349 and
        // gives 7, and level 620 gives 13.
        int currentlv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;

        if (currentlv <= 149)
        {
            equip_CurState = 3;
        }
        else if (currentlv >= 150 && currentlv <= 199)
        {
            equip_CurState = 4;
        }
        else if (currentlv >= 200 && currentlv <= 249)
        {
            equip_CurState = 5;
        }
        else if (currentlv >= 250 && currentlv <= 299)
        {
            equip_CurState = 6;
        }
        else if (currentlv >= 300 && currentlv <= 349)
        {
            equip_CurState = 7;
        }
        else if (currentlv >= 350 && currentlv <= 399)
        {
            equip_CurState = 8;
        }
        else if (currentlv >= 400 && currentlv <= 449)
        {
            equip_CurState = 9;
        }
        else if (currentlv >= 450 && currentlv <= 499)
        {
            equip_CurState = 10;
        }
        else if (currentlv >= 500 && currentlv <= 549)
        {
            equip_CurState = 11;
        }
        else if (currentlv >= 550 && currentlv <= 599)
        {
            equip_CurState = 12;
        }
        else if (currentlv >= 600 && currentlv <= 649)
        {
            equip_CurState = 13;
        }
        else if (currentlv >= 650)
        {
            equip_CurState = 14;
        }

        // Resets the special filter to 0, so that OnClickOpenItemParBox ignores pararm[2] until a
        // star option is picked.
        equip_CurSpecial = 0;
        DebugUtil.Log(equip_CurOcc + " = " + equip_CurState + " = " + equip_CurSpecial);
    }

    private void HidenEquipSelect()
    {
        if (equipSelectObj.activeInHierarchy)
        {
            equipSelectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Opens the option list that matches the clicked header. UIToggle.Set(true, true) pre-checks
    /// the option for the current value, which must exist as a child with that number as its name,
    /// or Find returns null.
    /// </summary>
    public void OnClickOpenEquipSelect(GameObject go)
    {
        if (go.name.Equals("OCC", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_OccObj.SetActive(true);
            equip_OccObj.transform.Find(equip_CurOcc.ToString()).GetComponent<UIToggle>().Set(true, true);
            equipArrowTrans1.localEulerAngles = showRotate;
        }
        else if (go.name.Equals("State", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_StateObj.SetActive(true);
            equip_StateObj.transform.Find(equip_CurState.ToString()).GetComponent<UIToggle>().Set(true, true);
            equipArrowTrans2.localEulerAngles = showRotate;
        }
        else if (go.name.Equals("Sepcial", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_SpecialObj.SetActive(true);
            equip_SpecialObj.transform.Find(equip_CurSpecial.ToString()).GetComponent<UIToggle>().Set(true, true);
            equipArrowTrans3.localEulerAngles = showRotate;
        }
    }

    /// <summary>
    /// Closes the list whose grandparent section name matches, and turns its arrow back to
    /// hidenRotate.
    /// </summary>
    public void OnClickCloseEquipSelect(GameObject go)
    {
        if (go.transform.parent.name.Equals("OccSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_OccObj.SetActive(false);

            equipArrowTrans1.localEulerAngles = hidenRotate;
        }
        else if (go.transform.parent.name.Equals("StateSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_StateObj.SetActive(false);

            equipArrowTrans2.localEulerAngles = hidenRotate;
        }
        else if (go.transform.parent.name.Equals("SpeicalSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            equip_SpecialObj.SetActive(false);
            equipArrowTrans3.localEulerAngles = hidenRotate;
        }
    }

    /// <summary>
    /// Stores the chosen option, updates the label, and then immediately reloads the type grid with
    /// the new filter through OnClickOpenItemParBox.
    /// </summary>
    public void OnClickSelectOcc(GameObject go)
    {
        DebugUtil.Log("OnClickSelectOcc  " + go.name);

        equip_CurOcc = int.Parse(go.name);
        equip_OccObj.SetActive(false);

        equip_CurOccLab.text = Get_OccName();
        OnClickOpenItemParBox();
        equipArrowTrans1.localEulerAngles = hidenRotate;
    }

    public void OnClickSelectState(GameObject go)
    {
        DebugUtil.Log("OnClickSelectState  " + go.name);

        equip_CurState = int.Parse(go.name);
        equip_StateObj.SetActive(false);

        equip_CurStateLab.text = Get_StateName();
        OnClickOpenItemParBox();
        equipArrowTrans2.localEulerAngles = hidenRotate;
    }

    public void OnClickSelectSpecial(GameObject go)
    {
        DebugUtil.Log("OnClickSelectSpecial  " + go.name);

        equip_CurSpecial = int.Parse(go.name);
        equip_SpecialObj.SetActive(false);

        equip_CurSpecialLab.text = Get_SpecialName();

        OnClickOpenItemParBox();
        equipArrowTrans3.localEulerAngles = hidenRotate;
    }

    /// <summary>
    /// The rune selectors reuse the occupation text of the equipment selectors, but keep their own
    /// state in the rune_Cur* fields.
    /// </summary>
    public string Get_RuneOccName()
    {
        switch (rune_CurOcc)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(747);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(748);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(749);
            case 4:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(750);
            case 5:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(751);
            case 6:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(752);
            default:
                break;
        }
        return null;
    }
    /// <summary>
    /// Covers rune level-band values 1 through 10, as produced by UpdateRuneInfo. Any other value
    /// returns null.
    /// </summary>
    public string Get_RuneStateName()
    {
        switch (rune_CurState)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6496);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6497);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(740);
            case 4:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(741);
            case 5:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(742);
            case 6:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(743);
            case 7:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(744);
            case 8:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(745);
            case 9:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(746);
            case 10:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5244);
            default:
                break;
        }
        return null;
    }
    public string Get_RuneSpecialName()
    {
        switch (rune_CurSpecial)
        {
            case 0:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6498);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6499);
            default:
                break;
        }
        return null;
    }
    public void ShowRuneSelect()
    {

        runeSelectObj.SetActive(true);

        rune_CurOccLab.text = Get_RuneOccName();
        rune_CurStateLab.text = Get_RuneStateName();
        rune_CurSpecialLab.text = Get_RuneSpecialName();
    }
    /// <summary>
    /// Works like UpdateEquipInfo, with different level bands: 399 and below gives 1, then 50-level
    /// steps from 400, up to 800 and above giving 10. For example, level 620 gives 6, while the
    /// equipment mapping gives 13.
    /// </summary>
    public void UpdateRuneInfo()
    {
        int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        switch (occ)
        {
            case (int)MiracleEnumType.HeroOccupation.Warrior:
            case (int)MiracleEnumType.HeroOccupation.GodSlayer:
                rune_CurOcc = 1;
                break;
            case (int)MiracleEnumType.HeroOccupation.Ranger:
                rune_CurOcc = 2;
                break;
            case (int)MiracleEnumType.HeroOccupation.Myrmidon:
            case (int)MiracleEnumType.HeroOccupation.Swordertator:
                rune_CurOcc = 3;
                break;
            case (int)MiracleEnumType.HeroOccupation.Wizard:
                rune_CurOcc = 4;
                break;
            case (int)MiracleEnumType.HeroOccupation.Melee:
            case (int)MiracleEnumType.HeroOccupation.GladiatorRange:
                rune_CurOcc = 5;
                break;
            case (int)MiracleEnumType.HeroOccupation.BladeDancer:
                rune_CurOcc = 6;
                break;
            default:
                break;
        }

        int currentlv = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level;

        if (currentlv <= 399)
        {
            rune_CurState = 1;
        }
        else if (currentlv >= 400 && currentlv <= 449)
        {
            rune_CurState = 2;
        }
        else if (currentlv >= 450 && currentlv <= 499)
        {
            rune_CurState = 3;
        }
        else if (currentlv >= 500 && currentlv <= 549)
        {
            rune_CurState = 4;
        }
        else if (currentlv >= 550 && currentlv <= 599)
        {
            rune_CurState = 5;
        }
        else if (currentlv >= 600 && currentlv <= 649)
        {
            rune_CurState = 6;
        }
        else if (currentlv >= 650 && currentlv <= 699)
        {
            rune_CurState = 7;
        }
        else if (currentlv >= 700 && currentlv <= 749)
        {
            rune_CurState = 8;
        }
        else if (currentlv >= 750 && currentlv <= 799)
        {
            rune_CurState = 9;
        }
        else if (currentlv >= 800)
        {
            rune_CurState = 10;
        }

        rune_CurSpecial = 0;
        DebugUtil.Log(rune_CurOcc + " = " + rune_CurState + " = " + rune_CurSpecial);
    }

    private void HidenRuneSelect()
    {
        if (runeSelectObj.activeInHierarchy)
        {
            runeSelectObj.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as OnClickOpenEquipSelect, but for the rune option lists.
    /// </summary>
    public void OnClickOpenRuneSelect(GameObject go)
    {
        if (go.name.Equals("OCC", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_OccObj.SetActive(true);
            rune_OccObj.transform.Find(rune_CurOcc.ToString()).GetComponent<UIToggle>().Set(true, true);
            runeArrowTrans1.localEulerAngles = showRotate;
        }
        else if (go.name.Equals("State", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_StateObj.SetActive(true);
            rune_StateObj.transform.Find(rune_CurState.ToString()).GetComponent<UIToggle>().Set(true, true);
            runeArrowTrans2.localEulerAngles = showRotate;
        }
        else if (go.name.Equals("Sepcial", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_SpecialObj.SetActive(true);
            rune_SpecialObj.transform.Find(rune_CurSpecial.ToString()).GetComponent<UIToggle>().Set(true, true);
            runeArrowTrans3.localEulerAngles = showRotate;
        }
    }

    public void OnClickCloseRuneSelect(GameObject go)
    {
        if (go.transform.parent.name.Equals("OccSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_OccObj.SetActive(false);

            runeArrowTrans1.localEulerAngles = hidenRotate;
        }
        else if (go.transform.parent.name.Equals("StateSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_StateObj.SetActive(false);

            runeArrowTrans2.localEulerAngles = hidenRotate;
        }
        else if (go.transform.parent.name.Equals("SpeicalSelect", System.StringComparison.OrdinalIgnoreCase))
        {
            rune_SpecialObj.SetActive(false);
            runeArrowTrans3.localEulerAngles = hidenRotate;
        }
    }

    /// <summary>
    /// Like the equipment handlers, each rune selection reloads the type grid straight away.
    /// </summary>
    public void OnClickSelectRuneOcc(GameObject go)
    {
        DebugUtil.Log("OnClickSelectRuneOcc  " + go.name);

        rune_CurOcc = int.Parse(go.name);
        rune_OccObj.SetActive(false);

        rune_CurOccLab.text = Get_RuneOccName();
        OnClickOpenItemParBox();
        runeArrowTrans1.localEulerAngles = hidenRotate;
    }

    public void OnClickSelectRuneState(GameObject go)
    {
        DebugUtil.Log("OnClickSelectRuneState  " + go.name);

        rune_CurState = int.Parse(go.name);
        rune_StateObj.SetActive(false);

        rune_CurStateLab.text = Get_RuneStateName();
        OnClickOpenItemParBox();
        runeArrowTrans2.localEulerAngles = hidenRotate;
    }

    public void OnClickSelectRuneSpecial(GameObject go)
    {
        DebugUtil.Log("OnClickSelectRuneSpecial  " + go.name);

        rune_CurSpecial = int.Parse(go.name);
        rune_SpecialObj.SetActive(false);

        rune_CurSpecialLab.text = Get_RuneSpecialName();

        OnClickOpenItemParBox();
        runeArrowTrans3.localEulerAngles = hidenRotate;
    }

    /// <summary>
    /// Keeps the back button visible exactly when the type grid is hidden. It writes only when the
    /// two states match; for example, if both are active, the back button is turned off.
    /// </summary>
    private void UpdateReturnBackShow()
    {
        if (m_ReturnBtnObj.activeSelf == marketItemParParentObj.activeSelf)
        {
            m_ReturnBtnObj.SetActive(!marketItemParParentObj.activeSelf);
        }
    }

    /// <summary>
    /// Going back reopens the type grid for the category that is still selected in
    /// curParentBtnIndex and curSubClass.
    /// </summary>
    private void OnClickReturnBack(GameObject go)
    {
        OnClickOpenItemParBox();
    }

    /// <summary>
    /// Hides the type grid and both filter bars. SubRefreshMenu calls this after drawing a listing
    /// page, so the two views never show together.
    /// </summary>
    public void OnClickCloseItemParBox()
    {
        marketItemParParentObj.SetActive(false);
        HidenEquipSelect();

        UpdateReturnBackShow();
        HidenRuneSelect();
    }
    /// <summary>
    /// Collects MarketInfo rows for the selected category and shows them as type cells. Main class
    /// 2 also filters on the equipment selectors, and main class 6 on the rune selectors. For
    /// equipment, the rows are then ordered by star and id. The cell prefab is loaded on first use,
    /// so the grid may be filled only after the load callback runs.
    /// </summary>
    public void OnClickOpenItemParBox()
    {

        List<MarketInfo> ItemData = new List<MarketInfo>();
        if (curParentBtnIndex == 2)  //装备
        {
            //装备进行数据分类
            if (isOpenFirst)
            {
                // The hero-based defaults are applied only on the first opening after a
                // main-button selection or ResetState. Later openings keep what the player picked.
                isOpenFirst = false;
                UpdateEquipInfo();
            }
            ShowEquipSelect();
            HidenRuneSelect();
            // pararm[0] is compared with the occupation, and a value of 99 passes whatever
            // occupation is selected. pararm[1] must equal the level band. pararm[2] must equal
            // the special value only when that selector is non-zero.
            foreach (KeyValuePair<int, MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (curSubClass == 0)  //没有点开子类
                {
                    if (equip_CurSpecial == 0)
                    {
                        if (kv.Value.mainClass == curParentBtnIndex && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == equip_CurOcc) && kv.Value.pararm[1] == equip_CurState)
                        {
                            ItemData.Add(kv.Value);
                        }
                    }
                    else if (kv.Value.mainClass == curParentBtnIndex && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == equip_CurOcc)
                        && (kv.Value.pararm[1] == equip_CurState && kv.Value.pararm[2] == equip_CurSpecial))
                    {
                        ItemData.Add(kv.Value);
                    }
                }
                else  //已经有点开的子类
                {
                    // Same checks as the branch without a sub class, with the additional
                    // requirement that subClass matches curSubClass.
                    if (equip_CurSpecial == 0)
                    {
                        if (kv.Value.mainClass == curParentBtnIndex && kv.Value.subClass == curSubClass
                            && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == equip_CurOcc) && kv.Value.pararm[1] == equip_CurState)
                        {
                            ItemData.Add(kv.Value);
                        }
                    }
                    else if (kv.Value.mainClass == curParentBtnIndex && kv.Value.subClass == curSubClass)
                    {
                        if ((kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == equip_CurOcc))
                        {
                            if ((kv.Value.pararm[1] == equip_CurState && kv.Value.pararm[2] == equip_CurSpecial))
                            {
                                ItemData.Add(kv.Value);
                            }
                        }
                    }
                }
            }

        }
        else if (curParentBtnIndex == 6) //精灵
        {
            // The rune branch repeats the equipment filter logic using the rune_Cur* selectors,
            // and it hides the equipment bar.
            if (isOpenFirst)
            {
                isOpenFirst = false;
                UpdateRuneInfo();
            }

            ShowRuneSelect();
            HidenEquipSelect();
            foreach (KeyValuePair<int, MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (curSubClass == 0)  //没有点开子类
                {
                    if (rune_CurSpecial == 0)
                    {
                        if (kv.Value.mainClass == curParentBtnIndex && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == rune_CurOcc) && kv.Value.pararm[1] == rune_CurState)
                        {
                            ItemData.Add(kv.Value);
                        }
                    }
                    else if (kv.Value.mainClass == curParentBtnIndex && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == rune_CurOcc)
                        && (kv.Value.pararm[1] == rune_CurState && kv.Value.pararm[2] == rune_CurSpecial))
                    {
                        ItemData.Add(kv.Value);
                    }
                }
                else  //已经有点开的子类
                {
                    if (rune_CurSpecial == 0)
                    {
                        if (kv.Value.mainClass == curParentBtnIndex && kv.Value.subClass == curSubClass
                            && (kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == rune_CurOcc) && kv.Value.pararm[1] == rune_CurState)
                        {
                            ItemData.Add(kv.Value);
                        }
                    }
                    else if (kv.Value.mainClass == curParentBtnIndex && kv.Value.subClass == curSubClass)
                    {
                        if ((kv.Value.pararm[0] == 99 || kv.Value.pararm[0] == rune_CurOcc))
                        {
                            if ((kv.Value.pararm[1] == rune_CurState && kv.Value.pararm[2] == rune_CurSpecial))
                            {
                                ItemData.Add(kv.Value);
                            }
                        }
                    }
                }
            }
        }
        else
        {
            HidenEquipSelect();
            HidenRuneSelect();
            // For main classes other than 2 and 6, only mainClass and, when one is selected,
            // subClass are checked.
            foreach (KeyValuePair<int, MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (curSubClass == 0)
                {
                    if (kv.Value.mainClass == curParentBtnIndex)
                    {

                        ItemData.Add(kv.Value);
                    }
                }
                else
                {

                    if (kv.Value.mainClass == curParentBtnIndex && kv.Value.subClass == curSubClass)
                    {

                        ItemData.Add(kv.Value);
                    }
                }
            }
        }
        // Only equipment results are re-sorted. Other classes keep the iteration order of InfoDic.
        if (curParentBtnIndex == 2)
        {
            //装备排序
            List<int> m_StarList = new List<int>();
            if (ItemData.Count > 0)
            {
                // Collects the distinct pararm[2] (star) values among the results.
                for (int i = 0; i < ItemData.Count;i++ )
                {
                    if (!m_StarList.Contains(ItemData[i].pararm[2]))
                    {
                        m_StarList.Add(ItemData[i].pararm[2]);
                    }
                }

                DebugUtil.Log("totalCount "+m_StarList.Count);
            }

            //有两个星级标识以上时需要进行特殊排序
            if (m_StarList.Count > 1)
            {
                // Groups the rows by ascending star, with ascending id inside each group. For
                // example, rows (star 3, id 10), (star 1, id 7) and (star 3, id 5) come out as ids
                // 7, 5, 10.
                List<MarketInfo> NewItemData = new List<MarketInfo>();
                m_StarList.Sort((int a, int b) => { return a - b; });
                // The predicate is created once, but it reads the loop variable i each time it is
                // called. Since i is shared across the iterations of the for loop, each FindAll
                // filters by the star value of the current iteration.
                Predicate<MarketInfo> itemStar = null;
                for (int i = 0; i < m_StarList.Count; i++)
                {
                    if (itemStar == null)
                    {
                        itemStar = want =>
                        {
                            return want.pararm[2] == m_StarList[i];
                        };
                    }
                    List<MarketInfo> marketinfo = ItemData.FindAll(itemStar);
                    marketinfo.Sort((MarketInfo a, MarketInfo b) => { return a.id - b.id; });
                    NewItemData.AddRange(marketinfo);
                }
                ItemData = NewItemData;
            }
            else
            {
                // With a single star value, or no results at all, the rows are just sorted by id.
                ItemData.Sort((MarketInfo a, MarketInfo b) => { return a.id - b.id; });
            }
        }

        // The grid is shown and the back button updated before the prefab load, so the view
        // switches even while the cells are still pending.
        marketItemParParentObj.SetActive(true);
        UpdateReturnBackShow();
        if (null == marketItemParPrfab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeMarektPar", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                marketItemParPrfab = asset as GameObject;
                // ItemData is a captured local, so the callback passes the filtered and sorted
                // list as it stood at the end of this method.
                SubOnClickOpenItemParBox(ref ItemData);
            });

        }
        else
        {
            SubOnClickOpenItemParBox(ref ItemData);
        }
    }

    /// <summary>
    /// Fills pooled type cells in list order, creates cells for any extra rows, hides the
    /// leftovers, and re-lays out the grid. It then hides the listing view and its page label, tip
    /// and sort button, and asks the server for sale counts of exactly the ids shown, in display
    /// order.
    /// </summary>
    public void SubOnClickOpenItemParBox(ref List<MarketInfo> ItemData)
    {
        //SendMarketSaleCount
        List<int> marketInfoIds = new List<int>();
        for (int i = 0; i < ItemData.Count; i++)
        {
            // Existing cells are reused by index and re-activated if they were hidden by an
            // earlier, shorter result.
            if (i < ItemParList.Count)
            {
                if (!ItemParList[i].gameObject.activeInHierarchy)
                {
                    ItemParList[i].gameObject.SetActive(true);
                }
                ItemParList[i].UpdateInfo(ItemData[i]);
            }
            else
            {
                // The instance is named after ItemData[i].ToString(). If the grid is missing, the
                // instance is destroyed and not pooled, but its id is still added to the request.
                GameObject go = MiracleResourceManager.Instance.Instantiate(marketItemParPrfab, ItemData[i].ToString());
                if (null != marketItemParParent)
                {
                    go.transform.parent = marketItemParParent.transform;
                    go.transform.localScale = Vector3.one;
                    MiracleTreadMarketPar item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTreadMarketPar>(go);
                    item.UpdateInfo(ItemData[i]);
                    ItemParList.Add(item);
                }
                else
                {
                    UnityEngine.GameObject.Destroy(go);
                }
            }
            marketInfoIds.Add(ItemData[i].id);
        }
        // Hides cells beyond the current result count. For example, with 7 pooled cells and 4
        // rows, cells 4 through 6 are deactivated.
        var offset = ItemParList.Count - ItemData.Count;
        if (offset > 0)
        {
            for (int i = ItemData.Count; i < ItemData.Count + offset; i++)
            {
                ItemParList[i].gameObject.SetActive(false);
            }
        }
        marketItemParParent.repositionNow = true;
        marketItemParParent.Reposition();
        marketItemParParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();

        curPageLab.gameObject.SetActive(false);
        ShowTipLab(false);
        ShowPriceObj(false);
        marketItemObj.SetActive(false);

        // The sale-count reply is expected to come back through UpdateItemParInfo, which refreshes
        // the visible cells.
        Singleton<MiracleTradeData>.Instance.SendMarketSaleCount(marketInfoIds);
    }
    /// <summary>
    /// Refreshes sale counts only on the active cells, so hidden pooled cells left over from
    /// earlier results are skipped.
    /// </summary>
    public void UpdateItemParInfo()
    {
        for (int i = 0; i < ItemParList.Count; i++)
        {
            if (ItemParList[i].gameObject.activeInHierarchy)
            {
                ItemParList[i].UpdateSaleCount();
            }
        }
    }
    /// <summary>
    /// Closes the buy panel, the equipment info panel and any open item-info popup. The GameObject
    /// parameter lets it serve directly as the click handler of the buy panel's background.
    /// </summary>
    public void CloseBuyItemPetObj(GameObject go = null)
    {
        if (BuyItemObj.activeInHierarchy)
        {
            BuyItemObj.SetActive(false);
        }

        if (equipControl.gameObject.activeInHierarchy)
        {
            equipControl.gameObject.SetActive(false);
        }

        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            item.Close(null);
        }
    }
    /// <summary>
    /// Besides hiding the buy panel, it plays the last selected main button's tween backwards to
    /// collapse its sub list.
    /// </summary>
    public void CloseBuyPanel()
    {
        if (BuyItemObj.activeInHierarchy)
        {
            BuyItemObj.SetActive(false);
        }
        if (null != lastSelectTagBtn)
        {
            lastSelectTagBtn.GetComponent<UIPlayTween>().Play(false);
        }
    }
    /// <summary>
    /// Does nothing unless pages for the current MainClassID are cached. It drops that cache so
    /// stale pages in the old order are not reused, flips the sort flag, and requests page 0 again.
    /// </summary>
    public void OnClickSortItemByPrice(GameObject go)
    {
        if (!Singleton<MiracleTradeData>.Instance.OthersSalingItem.ContainsKey(Singleton<MiracleTradeData>.Instance.MainClassID))
        {
            DebugUtil.Log("cont contain key " + Singleton<MiracleTradeData>.Instance.MainClassID);
            return;
        }
        Singleton<MiracleTradeData>.Instance.OthersSalingItem.Remove(Singleton<MiracleTradeData>.Instance.MainClassID);
        ShowPriceObj(false);
        Singleton<MiracleTradeData>.Instance.isHighToLowSort = !Singleton<MiracleTradeData>.Instance.isHighToLowSort;
        Singleton<MiracleTradeData>.Instance.CurPage = 0;
        Singleton<MiracleTradeData>.Instance.SendMarketItem(Singleton<MiracleTradeData>.Instance.MainClassID, Singleton<MiracleTradeData>.Instance.CurPage);
    }

    /// <summary>
    /// The price-sort button appears only for a real class (MainClassID non-zero) whose listings
    /// can be paged. The arrow's z rotation follows isHighToLowSort.
    /// </summary>
    public void RefreshSortBtnState()
    {
        if (Singleton<MiracleTradeData>.Instance.MainClassID == 0 || !Singleton<MiracleTradeData>.Instance.CanFlitPage)
        {
            //按价格排序不存在了
            ShowPriceObj(false);
        }
        else
        {
            //按价格排序存在时 判断箭头
            ShowPriceObj(true);
            if (Singleton<MiracleTradeData>.Instance.isHighToLowSort)
            {
                if (priceObj.localEulerAngles != highPrice)
                {
                    priceObj.localEulerAngles = highPrice;
                }
            }
            else
            {
                if (priceObj.localEulerAngles != lowPirce)
                {
                    priceObj.localEulerAngles = lowPirce;
                }

            }
        }
    }
    /// <summary>
    /// Toggles the sort button, which is the arrow's parent, and writes only when the state
    /// actually changes.
    /// </summary>
    public void ShowPriceObj(bool isShow)
    {
        if (isShow)
        {
            if (!priceObj.transform.parent.gameObject.activeInHierarchy)
            {
                priceObj.transform.parent.gameObject.SetActive(true);
            }
        }
        else
        {
            if (priceObj.transform.parent.gameObject.activeInHierarchy)
            {
                priceObj.transform.parent.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Closes the panels before sending the request. The id and quantity come from the current
    /// wantBuyItem and buyCount, with the count cast to uint.
    /// </summary>
    public void SendBuyMsg()
    {
        CloseBuyItemPetObj(null);
        Singleton<MiracleTradeData>.Instance.SendBuyMarketItem(wantBuyItem.id, (uint)buyCount);
    }
    /// <summary>
    /// The checks run in order and the first failure stops the purchase: a free bag slot must
    /// exist; the listing must not belong to the buyer; for classes with a free-set price, price ×
    /// count must not exceed Credit; and the same total must be covered by the hero's tickets. For
    /// example, a price of 50 with a count of 3 needs 150 tickets. If tickets are short, the
    /// exchange box opens instead of sending a request.
    /// </summary>
    public void ClickBuyItem(GameObject go)
    {

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
            return;
        }

        if (wantBuyItem.ownerId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90002623));
            return;
        }
        if (Singleton<MiracleTradeData>.Instance.IsFreeSetPrice(wantBuyItem.marketClass) && wantBuyItem.price * buyCount > Singleton<MiracleTradeData>.Instance.Credit)
        {
            Singleton<MiracleTradeData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90002636));
            return;
        }

        if (wantBuyItem.price * buyCount <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
        {
            SendBuyMsg();
        }
        else
        {
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(1, 3);
        }
    }
    /// <summary>
    /// Page numbers are shown starting from 1. A TotalPage of 0 shows "1/1". If CurPage equals
    /// TotalPage it is pulled back by one; for example, CurPage 3 with TotalPage 3 becomes 2 and
    /// shows "3/3".
    /// </summary>
    public void PageChange()
    {
        DebugUtil.Log(Singleton<MiracleTradeData>.Instance.CurPage + "/" + Singleton<MiracleTradeData>.Instance.TotalPage);
        if (Singleton<MiracleTradeData>.Instance.TotalPage == 0)
        {
            curPageLab.text = "1/1";
        }
        else
        {
            if (Singleton<MiracleTradeData>.Instance.CurPage == Singleton<MiracleTradeData>.Instance.TotalPage)
            {
                Singleton<MiracleTradeData>.Instance.CurPage = Singleton<MiracleTradeData>.Instance.TotalPage - 1;
            }
            curPageLab.text = (Singleton<MiracleTradeData>.Instance.CurPage + 1) + "/" + Singleton<MiracleTradeData>.Instance.TotalPage;
        }
        if (!curPageLab.gameObject.activeInHierarchy)
        {
            curPageLab.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles only the label component, so the tip object itself stays active.
    /// </summary>
    public void ShowTipLab(bool isShow)
    {
        tipsLab.enabled = isShow;
    }

    /// <summary>
    /// The scroll view's local y decides the action: above 50 requests or shows the next page,
    /// below -50 steps back a cached page, and anything in between does nothing.
    /// </summary>
    public void OnDragFinish()
    {
        // For categories that cannot page, no paging happens. If the current cached page holds 8
        // or more listings, a text tip is shown.
        if (!Singleton<MiracleTradeData>.Instance.CanFlitPage)
        {
            if (Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage].Count >= 8)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5327), true, false);
            }
            return;
        }
        if (scroll.transform.localPosition.y > 50)
        {
            DebugUtil.Log("下一页");
            int willNextPage = Singleton<MiracleTradeData>.Instance.CurPage + 1;
            // OthersSalingTotalPage bounds forward paging. For example, with 3 pages, dragging
            // forward from page index 2 only logs that this is the last page.
            if (willNextPage < Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage[Singleton<MiracleTradeData>.Instance.MainClassID])
            {
                // IsNeedSendReq returns true on both of its paths, so every forward page change
                // takes the server request branch, and the reply is expected to trigger the
                // redraw.
                if (IsNeedSendReq(willNextPage))
                {
                    Singleton<MiracleTradeData>.Instance.SendMarketItem(Singleton<MiracleTradeData>.Instance.MainClassID, willNextPage);
                }
                else
                {

                    Singleton<MiracleTradeData>.Instance.CurPage = willNextPage;
                    RefreshMenu(1);
                }
            }
            else
            {
                DebugUtil.Log("is the last page");
                return;
            }
        }
        else if (scroll.transform.localPosition.y < -50)
        {
            DebugUtil.Log("上一页");
            // Backward paging reuses the pages already cached in MiracleTradeData and redraws at
            // once with RefreshMenu(1).
            int willNextPage = Singleton<MiracleTradeData>.Instance.CurPage - 1;
            if (willNextPage >= 0)
            {
                Singleton<MiracleTradeData>.Instance.CurPage = willNextPage;
                RefreshMenu(1);
            }
            else
            {
                DebugUtil.Log("is the First page");
            }
        }
    }

    /// <summary>
    /// Used when a non-zero page comes back empty. It moves back one page, shrinks the total to
    /// match, and redraws. For example, CurPage 2 and TotalPage 3 become 1 and 2.
    /// </summary>
    public void ShowBeforePage()
    {
        Singleton<MiracleTradeData>.Instance.CurPage--;
        Singleton<MiracleTradeData>.Instance.TotalPage--;
        RefreshMenu(1);
    }

    /// <summary>
    /// Clears the expanded-button tracking and all highlights, collapses each main button, and then
    /// selects a main button whose name contains "2" after its first character. For example, "M_2"
    /// matches with IndexOf 2. If several keys match, the last one in iteration order is kept.
    /// </summary>
    public void OpenMarketFirst()
    {
        haveClickBtn.Clear();
        lastSelectTagBtn = null;
        ResetChildBtn(lastSelectChildBtn);
        lastSelectChildBtn = null;
        GameObject firstGO = null;
        foreach (KeyValuePair<GameObject, List<GameObject>> kv in list)
        {
            if (kv.Key.name.IndexOf("2") > 0)
            {
                firstGO = kv.Key;
            }
            ResetTagBtn(kv.Key);
        }
        SelectTagBtn(firstGO);
    }

    /// <summary>
    /// 选择是否是公示装备列表
    /// </summary>
    /// <param name="isShowPublic"></param>
    public void ShowPubUnPubParList(bool isShowPublic)
    {
        // publickParObj stays null unless SubInit(true) has run. In that case only the normal
        // panel is toggled.
        if (null != publickParObj)
        {
            publickParObj.SetActive(isShowPublic);
        }

        if (null != unPublickParObj)
        {
            unPublickParObj.SetActive(!isShowPublic);
        }
        UpdateCreditLab();
    }
    /// <summary>
    /// 刷新目录
    /// </summary>
    /// <param name="parentID"></param>
    public void RefreshMenu(int parentID)
    {
        // The listing-cell prefab is loaded on first use, so the page may be drawn only later,
        // from the load callback.
        if (null == marketItemPrfab)
        {

            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TradeMarektItem", MiracleEnumType.TargetType.UI, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                marketItemPrfab = asset as GameObject;
                SubRefreshMenu(parentID);
            });
        }
        else
        {
            SubRefreshMenu(parentID);
        }
    }

    public void UpdateCreditLab()
    {
        creditLab.text = Singleton<MiracleTradeData>.Instance.Credit.ToString();
    }

    /// <summary>
    /// Draws the current listing page. Main class 0 shows the player's own listings, newest first,
    /// without paging. Any other class shows the cached page for MainClassID after dropping expired
    /// entries and sorting by price. It then updates the pooled cells, the empty-page tip and the
    /// sort button, and finally hides the type grid.
    /// </summary>
    public void SubRefreshMenu(int parentID)
    {
        UpdateCreditLab();
        PageChange();

        // With -1, only the credit and page labels are refreshed.
        if (parentID == -1)
        {
            return;
        }
        if (!marketItemObj.activeInHierarchy)
        {
            marketItemObj.SetActive(true);
        }
        List<Proto.MarketEntry> itemData = new List<Proto.MarketEntry>();
        // itemData refers to the list held by MiracleTradeData, so this sort and the RemoveAll
        // below reorder and trim the cached data itself.
        if (curParentBtnIndex == 0)
        {
            itemData = Singleton<MiracleTradeData>.Instance.StoreSalingItem;
            Singleton<MiracleTradeData>.Instance.CanFlitPage = false;
            // Ordered by descending onSaleTime, so the newest listing comes first.
            itemData.Sort((Proto.MarketEntry a, Proto.MarketEntry b) => { return b.onSaleTime.CompareTo(a.onSaleTime); });

        }
        else
        {
            if (Singleton<MiracleTradeData>.Instance.OthersSalingItem.ContainsKey(Singleton<MiracleTradeData>.Instance.MainClassID))
            {
                itemData = Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID][Singleton<MiracleTradeData>.Instance.CurPage];
            }
            // An empty page past the first triggers ShowBeforePage, which re-enters RefreshMenu
            // one page earlier.
            if (Singleton<MiracleTradeData>.Instance.CurPage != 0 && itemData.Count == 0)
            {
                DebugUtil.Log("ShowBeforePage");
                ShowBeforePage();
                return;
            }

            // An entry is dropped once (server time + 10 − onSaleTime) reaches RefreshTime plus
            // that class's public-display time. For example, server time 1000, onSaleTime 900,
            // RefreshTime 60 and a display time of 30 give 110 ≥ 90, so the entry is removed.
            itemData.RemoveAll(outTime => (Singleton<MiracleTime>.Instance.CurServerTime + 10 - outTime.onSaleTime) >=
                Singleton<MiracleTradeData>.Instance.RefreshTime + Singleton<MiracleTradeData>.Instance.GetToShowPublicTime(outTime.marketClass));

            // Non-pageable categories are sorted by ascending price. For pageable ones, the order
            // is ascending when isHighToLowSort is set and descending otherwise.
            if (!Singleton<MiracleTradeData>.Instance.CanFlitPage)
            {
                itemData.Sort((Proto.MarketEntry a, Proto.MarketEntry b) => { return a.price.CompareTo(b.price); });
            }
            else
            {
                if (Singleton<MiracleTradeData>.Instance.isHighToLowSort)
                {
                    itemData.Sort((Proto.MarketEntry a, Proto.MarketEntry b) => { return a.price.CompareTo(b.price); });
                }
                else
                {
                    itemData.Sort((Proto.MarketEntry a, Proto.MarketEntry b) => { return b.price.CompareTo(a.price); });
                }
            }


            DebugUtil.Log("class id  " + Singleton<MiracleTradeData>.Instance.MainClassID + " CurPage " + Singleton<MiracleTradeData>.Instance.CurPage + " item count " + itemData.Count);
        }
        // The loop runs only up to itemData.Count, so its inner else branch is never reached. The
        // loop after it hides surplus cells.
        for (int i = 0; i < itemData.Count; i++)
        {

            if (i < ItemList.Count)
            {
                if (i < itemData.Count)
                {
                    if (!ItemList[i].gameObject.activeInHierarchy)
                    {
                        ItemList[i].gameObject.SetActive(true);
                    }
                    // The third argument is true when the category can be paged, or when the page
                    // holds at least 8 listings.
                    ItemList[i].RefreshMarketItem(itemData[i], this, Singleton<MiracleTradeData>.Instance.CanFlitPage
                        || (!Singleton<MiracleTradeData>.Instance.CanFlitPage && !(itemData.Count < 8)));
                }
                else
                {
                    if (ItemList[i].gameObject.activeInHierarchy)
                    {
                        ItemList[i].gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // A missing grid parent causes the new cell to be destroyed without being pooled,
                // so ItemList can end up shorter than itemData.
                GameObject go = MiracleResourceManager.Instance.Instantiate(marketItemPrfab, "UI_TradeMarektItem");
                if (null != marketItemParent)
                {
                    go.transform.parent = marketItemParent.transform;
                    go.transform.localScale = Vector3.one;
                    MiracleTradeMarketItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTradeMarketItem>(go);
                    item.RefreshMarketItem(itemData[i], this, Singleton<MiracleTradeData>.Instance.CanFlitPage || (!Singleton<MiracleTradeData>.Instance.CanFlitPage && !(itemData.Count < 8)));
                    ItemList.Add(item);
                }
                else
                {
                    UnityEngine.GameObject.Destroy(go);
                }
            }
        }
        // Hides the pooled cells beyond this page's count, so a shorter page does not leave old
        // listings on screen.
        for (int i = itemData.Count; i < ItemList.Count; i++)
        {
            if (ItemList[i].gameObject.activeInHierarchy)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        marketItemParent.repositionNow = true;
        marketItemParent.Reposition();
        marketItemParent.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        // The tip label appears only for an empty page.
        if (itemData.Count == 0)
        {
            ShowTipLab(true);
        }
        else
        {
            ShowTipLab(false);
        }
        RefreshSortBtnState();
        // Drawing a listing page also closes the type grid and both filter bars, and shows the
        // back button.
        OnClickCloseItemParBox();

    }

    /// <summary>
    /// Fills the buy panel for one listing. wantBuyItem is replaced before the pet check, so for a
    /// pet listing the field still changes even though the method returns without showing the
    /// panel. A listing with no item record only sets wantBuyItem.
    /// </summary>
    public void ShowItemDetail(Proto.MarketEntry shopItem)
    {
        if (shopItem == null)
        {
            return;
        }
        wantBuyItem = shopItem;
        if (wantBuyItem.item != null)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(wantBuyItem.item.infoId);
            if (info.type == (int)MiracleEnumType.ItemType.Pet)
            {
                return;
            }
            BuyItemObj.SetActive(true);
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, BuyItemSpr);
            Singleton<ToolHelper>.Instance.SetRuneStep(info, RuneLockSpr);
            if (BuyItemSpr.transform.FindChild("UI_PetLock") != null)
            {
                BuyItemSpr.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1 ? true : false);
            }

            BuyItemSpr.spriteName = info.icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, ItemBgSpr);
            Singleton<ToolHelper>.Instance.LoadTexture(ItemBgTexture, info.color);
            BuyItemNameLab.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color); ;
            BuyItemNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
            if (info.useLevel > 0)
            {
                Singleton<ToolHelper>.Instance.SetLevWarn(info.useLevel, BuyItemUseLvLab);
                BuyItemUseLvLab.text = "" + info.useLevel;
                BuyItemUseLvLab.transform.parent.parent.gameObject.SetActive(true);
            }
            else
            {
                BuyItemUseLvLab.transform.parent.parent.gameObject.SetActive(false);
            }
            BuyItemContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des);
            // Each opening starts at a count of 1, so both the total and unit price labels show
            // the plain unit price at first.
            buyCount = 1;
            BuyItemCountLab.text = buyCount.ToString();
            BuyItemCostLab.text = wantBuyItem.price.ToString();
            // The cost label turns unEnoughColor when the total exceeds the hero's tickets, and
            // white otherwise.
            int totalCost = (int)wantBuyItem.price * buyCount;
            if (totalCost > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
            {
                if (BuyItemCostLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
                {
                    BuyItemCostLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                if (BuyItemCostLab.color != Color.white)
                {
                    BuyItemCostLab.color = Color.white;
                }
            }
            BuyItemSingPriceLab.text = wantBuyItem.price.ToString();
            getBtnValue = BuyItemObj.transform.Find("Quantity").GetComponent<MiraclePressBtnGetValue>();
            // The stepper is bound to the range 1 through the listing's count and reports changes
            // through GetBtnPressValue.
            getBtnValue.Init(buyCount, (int)wantBuyItem.count, GetBtnPressValue);
            BuyItemStoreObj.SetActive(false);
            BuyItemUnStoreObj.SetActive(false);
            // Re-enables the buy button's collider and restores its normal atlas for this listing.
            BuyItemBtn.collider.enabled = true;
            BuyItemBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BuyItemBtn.atlas);
        }
    }
    /// <summary>
    /// 跳转到相应的物品
    /// </summary>
    /// <param name="id"></param>
    public void ShowMarketItemByGridID(ulong id)
    {
        // Selects the first listing cell whose opareatId equals the id. If none matches, nothing
        // happens.
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].opareatId == id)
            {
                ItemList[i].SelectBtn(id);
                return;
            }
        }
    }

    /// <summary>
    /// The overload without arguments hides the store buttons and lets the visible cell that holds
    /// wantBuyItem update its own store state.
    /// </summary>
    public void ShowItemDetail()
    {
        if (wantBuyItem.item != null)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(wantBuyItem.item.infoId);
            BuyItemStoreObj.SetActive(false);
            BuyItemUnStoreObj.SetActive(false);
            for (int i = 0; i < ItemList.Count; i++)
            {
                if (ItemList[i].gameObject.activeSelf && ItemList[i].opareatId == wantBuyItem.id)
                {
                    ItemList[i].UpdateStoreObj(wantBuyItem.id);
                    return;
                }
            }
        }
    }
    /// <summary>
    /// 更新购买花费
    /// </summary>
    public void UpdateCost()
    {
        // The total is computed as (int)price × buyCount. For example, a price of 120 with a count
        // of 4 gives 480. The label text is written only while it is active, but its colour is
        // updated either way.
        int totalCost = (int)wantBuyItem.price * buyCount;
        if (BuyItemCostLab.gameObject.activeInHierarchy)
        {
            BuyItemCostLab.text = totalCost.ToString();
        }
        if (totalCost > Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
        {
            if (BuyItemCostLab.color != Singleton<ToolHelper>.Instance.unEnoughColor)
            {
                BuyItemCostLab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
        }
        else
        {
            if (BuyItemCostLab.color != Color.white)
            {
                BuyItemCostLab.color = Color.white;
            }
        }
    }
    /// <summary>
    /// Jumps the quantity to the item record's count through the same path as a keyboard entry,
    /// which also syncs the stepper.
    /// </summary>
    public void OnClickSelectMax(GameObject go)
    {
        if (wantBuyItem != null && null != wantBuyItem.item)
        {
            GetKeyPressValue((int)wantBuyItem.item.count);
        }
    }
    /// <summary>
    /// Does nothing when the listing holds only one unit. On the first call, it loads the keyboard
    /// prefab, parents it beside this panel at (300, 60) with panel depth 17, and binds it to the
    /// range 1 through the listing's count.
    /// </summary>
    public void OpenNumberKeyBoard(GameObject go)
    {
        if (wantBuyItem == null || wantBuyItem.count == 1)
        {
            return;
        }
        if (null == getKeyValue) //加载预置体
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.Common, typeof(GameObject), delegate(UnityEngine.Object asset)
            {
                GameObject prefab = asset as GameObject;
                GameObject go0 = GameObject.Instantiate(prefab) as GameObject;
                go0.name = "KeyBoard";
                go0.transform.parent = this.transform.parent.transform;
                go0.transform.localScale = Vector3.one;
                go0.transform.localPosition = new Vector3(300, 60, 0);
                getKeyValue = go0.AddComponent<MiraclePressKeyGetValue>();
                go0.GetComponent<UIPanel>().depth = 17;
                getKeyValue.Init(1, (int)wantBuyItem.count, GetKeyPressValue);
            });

        }
        else
        {
            getKeyValue.Init(1, (int)wantBuyItem.count, GetKeyPressValue);
        }
    }
    /// <summary>
    /// Value reported by the stepper. It updates the count and label, echoes the count to the
    /// keyboard if that exists, and recomputes the cost.
    /// </summary>
    public void GetBtnPressValue(int number)
    {
        if (wantBuyItem == null)
        {
            return;
        }
        buyCount = number;
        BuyItemCountLab.text = buyCount.ToString();
        if (null != getKeyValue)
        {
            getKeyValue.Init(buyCount);
        }
        UpdateCost();
    }
    /// <summary>
    /// Mirror of GetBtnPressValue for values coming from the keyboard: it echoes the count back to
    /// the stepper.
    /// </summary>
    public void GetKeyPressValue(int number)
    {
        if (wantBuyItem == null)
        {
            return;
        }
        buyCount = number;
        BuyItemCountLab.text = buyCount.ToString();
        if (null != getBtnValue)
        {
            getBtnValue.Init(buyCount);
        }
        UpdateCost();
    }

    /// <summary>
    /// Looks up the cached pages of MainClassID, so that class must already have an entry in
    /// OthersSalingItem.
    /// </summary>
    public bool IsNeedSendReq(int wantPage)
    {
        if (!Singleton<MiracleTradeData>.Instance.OthersSalingItem[Singleton<MiracleTradeData>.Instance.MainClassID].ContainsKey(wantPage))
        {
            return true;
        }
        return true;
    }

    /// <summary>
    /// Button names have the form "&lt;M|S&gt;_&lt;id&gt;"; for example, "M_2" splits into "M" and
    /// "2". Any click resets paging to page 0. A main button updates the highlight and tracking
    /// state, then either draws the player's own listings (id 0) or opens the type grid. A sub
    /// button resolves its parent through list and opens the type grid for that sub class.
    /// </summary>
    public void SelectTagBtn(GameObject go)
    {
        string[] name = go.name.Split('_');

        if (Singleton<MiracleTradeData>.Instance.CurPage != 0)
        {
            Singleton<MiracleTradeData>.Instance.CurPage = 0;
        }

        if (name[0].Equals("M", System.StringComparison.OrdinalIgnoreCase))
        {
            // SetlastSelectTagBtn runs first. When the button changes, it removes go from
            // haveClickBtn, so the Contains check below sees it as missing and adds it back.
            SetlastSelectTagBtn(go);

            // Clicking the main button that is already current only drops it from haveClickBtn.
            // The reload below still happens.
            if (curParentBtnIndex == int.Parse(name[1]))
            {
                haveClickBtn.Remove(go);
            }
            else
            {
                if (haveClickBtn.Contains(go))
                {
                    haveClickBtn.Remove(go);
                }
                else
                {
                    haveClickBtn.Add(go);

                    curParentBtnIndex = int.Parse(name[1]);
                    // Switching to a new main class clears the highlight on the previously
                    // selected sub button that MiracleTradeData keeps.
                    if (null != Singleton<MiracleTradeData>.Instance.marketChild)
                    {
                        Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(false);
                        Singleton<MiracleTradeData>.Instance.marketChild = null;
                    }
                }
            }
            // Set again outside the branches, so every main click ends with this class selected,
            // no sub class, and TotalPage set to 0.
            curParentBtnIndex = int.Parse(name[1]);
            curSubClass = 0;
            Singleton<MiracleTradeData>.Instance.TotalPage = 0;
            if (int.Parse(name[1]) == 0)
            {
                RefreshMenu(0);
            }
            else
            {
                
                // When DelyToSelectItem has cleared showItemParBox, this one click skips the grid.
                // The flag is then restored, so later clicks open it as usual.
                if (showItemParBox)
                {
                    isOpenFirst = true;
                    OnClickOpenItemParBox();
                }
                showItemParBox = true;
          
                
            }
        }
        else
        {
            // Highlights the clicked sub button locally and in the shared marketChild, clearing
            // the previous shared highlight first.
            SetSelectChildBtnState(go);
            if (Singleton<MiracleTradeData>.Instance.marketChild == null)
            {
                Singleton<MiracleTradeData>.Instance.marketChild = go;
                Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(true);
            }
            else
            {
                Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(false);
                Singleton<MiracleTradeData>.Instance.marketChild = go;
                Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(true);
            }
            int parentID = -1;
            // Only list is searched. A sub button from the public tree leaves parentID at -1,
            // which then becomes curParentBtnIndex.
            foreach (KeyValuePair<GameObject, List<GameObject>> kv in list)
            {
                List<GameObject> childList = kv.Value;
                for (int i = 0; i < childList.Count; i++)
                {
                    if (Singleton<MiracleTradeData>.Instance.marketChild == childList[i])
                    {
                        parentID = int.Parse(kv.Key.name.Split('_')[1]);
                        break;
                    }
                }
                if (parentID != -1)
                {
                    break;
                }
            }
            curParentBtnIndex = parentID;
            curSubClass = int.Parse(Singleton<MiracleTradeData>.Instance.marketChild.name.Split('_')[1]);
            OnClickOpenItemParBox();
        }
    }
    /// <summary>
    /// Clears everything cached for other players' listings and all highlights, hides the listing
    /// cells, and makes the next equipment or rune opening use the hero-based defaults again.
    /// </summary>
    public void ResetState()
    {
        OnClickCloseItemParBox();
        Singleton<MiracleTradeData>.Instance.OthersSalingItem.Clear();
        Singleton<MiracleTradeData>.Instance.OthersSalingTotalPage.Clear();
        if (null != Singleton<MiracleTradeData>.Instance.marketChild)
        {
            Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(false);
            Singleton<MiracleTradeData>.Instance.marketChild = null;
        }
        for (int i = 0; i < ItemList.Count; i++)
        {
            if (ItemList[i].gameObject.activeInHierarchy)
            {
                ItemList[i].gameObject.SetActive(false);
            }
        }
        isOpenFirst = true;
    }
    /// <summary>
    /// Removes the highlight and, if the sub list is showing, plays the tween in reverse to
    /// collapse it. The direction is then set to Toggle, so the next click toggles it again.
    /// </summary>
    public void ResetTagBtn(GameObject go)
    {
        go.transform.FindChild("UI_Bright").gameObject.SetActive(false);
        UIPlayTween tween = go.GetComponent<UIPlayTween>();
        if (null != tween && tween.tweenTarget.activeInHierarchy)
        {
            DebugUtil.Log(tween.name);
            tween.playDirection = AnimationOrTween.Direction.Reverse;
            tween.Play(true);
        }
        tween.playDirection = AnimationOrTween.Direction.Toggle;

    }
    /// <summary>
    /// A null argument is allowed and does nothing, which lets OpenMarketFirst pass a child button
    /// that was never set.
    /// </summary>
    public void ResetChildBtn(GameObject go)
    {
        if (null != go)
        {
            go.transform.Find("GameObject").gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Main button currently highlighted. SetlastSelectTagBtn maintains it, and CloseBuyPanel and
    /// OpenMarketFirst read or clear it.
    /// </summary>
    public GameObject lastSelectTagBtn;
    /// <summary>
    /// When a different main button is chosen, the old one is dimmed, its sub list collapsed if
    /// open, and its highlighted sub button cleared. The new button is then recorded and lit.
    /// Passing the same button only re-lights it.
    /// </summary>
    public void SetlastSelectTagBtn(GameObject go)
    {
        if (lastSelectTagBtn != null && lastSelectTagBtn != go)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
            UIPlayTween tween = lastSelectTagBtn.gameObject.GetComponent<UIPlayTween>();
            if (tween.tweenTarget.activeInHierarchy)
            {
                tween.Play(false);
            }
            if (haveClickBtn.Contains(go))
            {
                haveClickBtn.Remove(go);
            }
            if (null != lastSelectChildBtn)
            {
                lastSelectChildBtn.transform.Find("GameObject").gameObject.SetActive(false);
            }
        }
        lastSelectTagBtn = go;
        if (null != lastSelectTagBtn)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Sub button currently highlighted locally. It is kept separately from
    /// MiracleTradeData.marketChild, and both are updated when a sub button is clicked.
    /// </summary>
    GameObject lastSelectChildBtn;
    /// <summary>
    /// Re-selecting the same sub button only makes sure its highlight is on.
    /// </summary>
    public void SetSelectChildBtnState(GameObject go)
    {
        if (go == lastSelectChildBtn)
        {
            go.transform.Find("GameObject").gameObject.SetActive(true);
            return;
        }
        if (null != lastSelectChildBtn)
        {
            lastSelectChildBtn.transform.Find("GameObject").gameObject.SetActive(false);
        }
        if (null != go)
        {
            go.transform.Find("GameObject").gameObject.SetActive(true);
        }

        lastSelectChildBtn = go;
    }
    /// <summary>
    /// Expands the main button whose id matches, if its tween target is not active, and highlights
    /// the matching sub button locally and as marketChild. It stops after the first sub-button
    /// match but keeps looping over the main buttons.
    /// </summary>
    public void SetSelectChildBtnByClassID(int mainClass, int subClass)
    {
        foreach (KeyValuePair<GameObject, List<GameObject>> kv in list)
        {
            if (int.Parse(kv.Key.transform.name.Split('_')[1]) == mainClass)
            {
                UIPlayTween tween = kv.Key.gameObject.GetComponent<UIPlayTween>();
                if (!tween.tweenTarget.activeInHierarchy)
                {
                    tween.Play(true);
                }
                for (int i = 0; i < kv.Value.Count; i++)
                {
                    if (int.Parse(kv.Value[i].transform.name.Split('_')[1]) == subClass)
                    {
                        if (null != lastSelectChildBtn)
                        {
                            lastSelectChildBtn.transform.Find("GameObject").gameObject.SetActive(false);
                        }
                        lastSelectChildBtn = kv.Value[i];
                        Singleton<MiracleTradeData>.Instance.marketChild = lastSelectChildBtn;
                        Singleton<MiracleTradeData>.Instance.marketChild.transform.Find("GameObject").gameObject.SetActive(true);
                        break;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Finds the MarketInfo whose marketInfoId matches, expands and selects its main button while
    /// suppressing the type grid, then optionally requests page 0 of listings by that row's id and
    /// highlights its sub button. Ids of 0 or below, or ones with no matching row, do nothing.
    /// </summary>
    public void DelyToSelectItem(int wantItemID, bool isSelectItem = true)
    {
        if (wantItemID > 0)
        {
            MarketInfo marketInfo = null;
            foreach (KeyValuePair<int, MarketInfo> kv in InfoMgr<MarketInfo>.Instance.InfoDic)
            {
                if (kv.Value.marketInfoId == wantItemID)
                {
                    marketInfo = kv.Value;
                    break;
                }
            }
            if (marketInfo != null)
            {
                int mainClass = marketInfo.mainClass;
                int subClass = marketInfo.subClass;
                if (mainClass > 0)
                {
                    GameObject paesntGO = null;
                    GameObject childGO = null;
                    foreach (KeyValuePair<GameObject, List<GameObject>> kv in list)
                    {
                        if (int.Parse(kv.Key.transform.name.Split('_')[1]) == mainClass)
                        {
                            paesntGO = kv.Key;
                            for (int i = 0; i < kv.Value.Count; i++)
                            {
                                if (int.Parse(kv.Value[i].transform.name.Split('_')[1]) == subClass)
                                {
                                    childGO = kv.Value[i];
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    if (null != paesntGO)
                    {
                        DebugUtil.Log(paesntGO.name + " =====");
                        UIPlayTween tween = paesntGO.gameObject.GetComponent<UIPlayTween>();
                        TweenScale scal = tween.tweenTarget.GetComponent<TweenScale>();
                        // The tween is played only when the target is not at full height and is
                        // not tweening, so a list that is already open or opening is not toggled
                        // shut.
                        if (!(tween.tweenTarget.transform.localScale.y == 1 || scal.enabled))
                        {
                            tween.Play(true);
                        }
                        // This must be set before SelectTagBtn, which then skips opening the type
                        // grid for this selection.
                        showItemParBox = false;
                        SelectTagBtn(paesntGO);
                        Singleton<MiracleTradeData>.Instance.CurPage = 0;
                        // The request uses the MarketInfo row's id as the class id. With
                        // isSelectItem false, only the buttons are selected.
                        if (isSelectItem)
                        {
                            Singleton<MiracleTradeData>.Instance.SendMarketItem(marketInfo.id, 0);
                        }
                        SetSelectChildBtnByClassID(marketInfo.mainClass, marketInfo.subClass);
                    }
                }
            }
        }


    }
    /// <summary>
    /// 从商店跳转到市场需要显示子类型
    /// </summary>
    /// <param name="mainClass"></param>
    /// <param name="subClass"></param>
    public void DelyToSelectItem(int mainClass, int subClass)
    {
        // Runs only when MainClassID is set and a MarketInfo with that id exists. It restores the
        // button selection and highlights for the given classes without sending any request or
        // redrawing the grids.
        if (Singleton<MiracleTradeData>.Instance.MainClassID > 0)
        {

            MarketInfo marketInfo = InfoMgr<MarketInfo>.Instance.GetInfo(Singleton<MiracleTradeData>.Instance.MainClassID);
            if (marketInfo != null)
            {
                if (mainClass > 0)
                {
                    // The selection fields are set directly, without going through SelectTagBtn,
                    // so paging and haveClickBtn stay as they were.
                    curParentBtnIndex = mainClass;
                    curSubClass = subClass;
                    GameObject paesntGO = null;
                    GameObject childGO = null;
                    foreach (KeyValuePair<GameObject, List<GameObject>> kv in list)
                    {
                        if (int.Parse(kv.Key.transform.name.Split('_')[1]) == mainClass)
                        {
                            paesntGO = kv.Key;
                            for (int i = 0; i < kv.Value.Count; i++)
                            {
                                if (int.Parse(kv.Value[i].transform.name.Split('_')[1]) == subClass)
                                {
                                    childGO = kv.Value[i];
                                    break;
                                }
                            }
                            break;
                        }
                    }

                    if (null != paesntGO)
                    {
                        UIPlayTween tween = paesntGO.gameObject.GetComponent<UIPlayTween>();
                        TweenScale scal = tween.tweenTarget.GetComponent<TweenScale>();
                        // Plays the tween when the target is not at full height and is not
                        // tweening.
                        if (!(tween.tweenTarget.transform.localScale.y == 1 || scal.enabled))
                        {
                            tween.Play(true);
                        }
                        // Updates the main-button highlight and collapses any other expanded main
                        // button. No reload is triggered.
                        SetlastSelectTagBtn(paesntGO);
                    }
                    if (null != childGO)
                    {
                        SetSelectChildBtnState(childGO);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Read-only access to the selected main class. It is -1 until a main or sub button has been
    /// selected.
    /// </summary>
    public int CurParentBtnIndex
    {
        get { return curParentBtnIndex; }
    }
}
