/*
 * Implements the exchange page: it lists shop 100 goods that fit the hero's level and occupation
 * group, lets the player pick one and a quantity, shows the total against the hero's score, and
 * sends a buy request. Init runs from Awake, finds the widgets, wires the buy and quantity clicks,
 * subscribes to OnScoreChanged and loads the row prefab before building the list. ItemData and
 * ItemList are index-aligned, so grid row i shows ItemData[i], and OnItemClick uses a row's
 * sibling index to find both. The selection state (item_Id, item_Count, item_Price,
 * item_CostMoney, item_Max) is set by OnItemClick and the quantity callbacks and is wiped by
 * CleanItemInfo when the page is disabled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Proto;
using Net;

public class MiracleTurntableExchange : MonoBehaviour
{

    /// <summary>
    /// Spawned row components, kept in the same order as ItemData.
    /// </summary>
    List<MiracleShopItem> ItemList = new List<MiracleShopItem>();
    /// <summary>
    /// Shop configs left after filtering and sorting; an index here matches the row at that index
    /// in ItemList.
    /// </summary>
    List<ShopItenInfo> ItemData = new List<ShopItenInfo>();


    int item_Count = 1;
    int item_Max = 99;
    int item_Price = 1;

    public Transform Grid;
    private GameObject shopPre;
    private Transform myTrans;
    private bool isInit = false;
    public UIScrollView uiScrollview;
    public UILabel labNamel;
    public UILabel labTips;
    public UILabel costLab;
    public UILabel moneyLab;
    public GameObject btnBuy;
    public GameObject keyBoard;

    public UILabel countLab;
    private MiraclePressBtnGetValue getBtnValue;
    private MiraclePressKeyGetValue getKeyValue;

    /// <summary>
    /// Kept so its selection mark can be cleared when another row is picked or the page is
    /// disabled.
    /// </summary>
    private MiracleShopItem lastShopItenItem;//记录最后一个被点击的ITEM

    /// <summary>
    /// Zero means nothing is chosen, and OnBtnBuyClick refuses to buy in that case.
    /// </summary>
    private int item_Id;
    private int item_CostMoney ;
    //兑换积分刷新接口
    public static Action OnScoreChanged;
    public static Action OnItemBuySuccess;

    public void Awake()
    {
        this.Init();
        // Assigned with = rather than +=, so it replaces any earlier subscriber.
        OnItemBuySuccess = RefreshLeftCanBuy;

    }

    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        myTrans = transform;
        Grid = myTrans.FindChild("ItemList/Left/Gride");
        uiScrollview = myTrans.FindChild("ItemList/Left").GetComponent<UIScrollView>();

        labNamel = myTrans.FindChild("ItemList/Right/ItemInfoFrame/Label_Name").GetComponent<UILabel>();
        labTips = myTrans.FindChild("ItemList/Right/ItemInfoFrame/Label_Info").GetComponent<UILabel>();
        btnBuy = myTrans.FindChild("ItemList/Right/UI_BuyBtn").gameObject;

        costLab = myTrans.FindChild("ItemList/Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
        moneyLab = myTrans.FindChild("ItemList/Right/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();

        getBtnValue = myTrans.Find("ItemList/Right/Quantity").GetComponent<MiraclePressBtnGetValue>();
        // keyBoard and countLab are the same quantity label object, so clicking the shown count
        // opens the number keyboard.
        keyBoard = myTrans.FindChild("ItemList/Right/Quantity/UI_QuantityFrame/Label_QuantityNum").gameObject;
        countLab = myTrans.FindChild("ItemList/Right/Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();

        UIEventListener.Get(btnBuy).onClick = OnBtnBuyClick;
        UIEventListener.Get(keyBoard).onClick = OpenNumberKeyBoard;

        OnScoreChanged += OnScoreChangedCallBack;
        RefreshMailItem();
    }

    public void OnEnable()
    {
        OnScoreChangedCallBack();
        if (uiScrollview != null)
        {
            uiScrollview.ResetPosition();
        }
    }

    public void Start()
    {
        SetTipsInfo(null);
    }

    public void RefreshMailItem()
    {
        // The row prefab is loaded once through the asset bundle callback, and the list is built
        // inside that callback. Later calls reuse the cached prefab directly.
        if (null == shopPre)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_ShopItem", MiracleEnumType.TargetType.shop, typeof(GameObject), (UnityEngine.Object asset) =>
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

    public void SubRefreshMailItem()
    {
        // Keeps a config only when the hero's level lies within levelMin..levelMax inclusive, its
        // occupationGroup is 0 (meaning any group) or matches the hero's, and its shopID is 100.
        ItemData.Clear();
        foreach (var v in InfoMgr<ShopItenInfo>.Instance.InfoDic.Values)
        {
            if (MiracleHero.Instance.OnLineHeroRole.level >= v.levelMin && MiracleHero.Instance.OnLineHeroRole.level <= v.levelMax)
            {
                if (v.occupationGroup == 0 || MiracleShopData.Instance.isSameOccupationGroup(v.occupationGroup))
                {
                    if (v.shopID == 100)
                    {
                        ItemData.Add(v);
                    }
                }
            }
        }

        ItemData.Sort((ShopItenInfo a, ShopItenInfo b) =>
        {
            // Sorts by ascending sortID. For example, sortIDs 3 and 7 give -4, so 3 comes first.
            return a.sortID - b.sortID;

        });

        GameObject itemObj;

        // Each call creates a new row for every entry in ItemData and appends it to ItemList. Rows
        // already at those indices are only reactivated.
        for (int i = 0; i < ItemData.Count; i++)
        {

            if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                ItemList[i].gameObject.SetActive(true);

            itemObj = MiracleResourceManager.Instance.Instantiate(shopPre, "UI_ShopItem");
            itemObj.transform.parent = Grid.transform;
            itemObj.transform.localScale = Vector3.one;
            // The row is named with its shop config id, which OnItemClick and OnIconClick parse
            // back with int.Parse.
            itemObj.name = ItemData[i].id.ToString();
            MiracleShopItem item = ToolHelper.Instance.GetComponentNeed<MiracleShopItem>(itemObj);
            item.InitItem(ItemData[i]);
            ItemList.Add(item);

            UIEventListener.Get(itemObj).onClick = OnItemClick;

            // A click on the icon opens the item detail popup instead of selecting the row.
            UIEventListener.Get(itemObj.transform.FindChild("IconBG/UI_ItemICON").gameObject).onClick = OnIconClick;

            Grid.GetComponent<UIGrid>().Reposition();
        }
    }

    ItemInfo itemInfo;

    public void OnItemClick(GameObject go = null)
    {
        CloseItemDetail();
        CleanItemInfo();
        if (lastShopItenItem != null)
        {
            lastShopItenItem.transform.FindChild("UI_SelectMark").GetComponent<UISprite>().enabled = false;
        }
        // Relies on the grid's children being exactly the rows, in the order they were created, so
        // the sibling index lines up with ItemData and ItemList.
        int Indexs = go.transform.GetSiblingIndex();
        itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(ItemData[Indexs].itemID);
        ItemList[Indexs].transform.FindChild("UI_SelectMark").GetComponent<UISprite>().enabled = true;
        ShopItenInfo shopitem = InfoMgr<ShopItenInfo>.Instance.GetInfo(int.Parse(go.name));
        item_Id = shopitem.id;

        // A numlim of 0 gives a quantity cap of 999; any other value gives 0.
        item_Max = (shopitem.numlim == 0 ? 999 : 0);

        // When priceMin equals priceMax that price is used; otherwise priceMax is used.
        if (shopitem.priceMin == shopitem.priceMax)
        {
            item_Price = shopitem.priceMin;
        }
        else
        {
            item_Price = shopitem.priceMax;                     //如果需要修改，最值之间不相等时，也不应该是通过并列选择的
        }

        // Selection restarts at quantity 1, so at a price of 20 the total shown is 20.
        item_Count = 1;
        countLab.text = item_Count.ToString();

        item_CostMoney = item_Count * item_Price;

        SetTipsInfo(itemInfo);

        // The press-button quantity widget gets the count, the cap and the same change callback
        // that the keyboard uses.
        getBtnValue.Init(item_Count, item_Max, GetKeyPressValue);

        lastShopItenItem = ItemList[Indexs];
    }

    public void OnIconClick(GameObject go = null)
    {
        // The icon sits at IconBG/UI_ItemICON, so its grandparent is the row, whose name is the
        // shop config id.
        string id = go.transform.parent.parent.name;

        ShopItenInfo shopitem = InfoMgr<ShopItenInfo>.Instance.GetInfo(int.Parse(id));
        if (shopitem != null)
        {
            ShowItemDetail(shopitem.itemID);
        }
    }


    public void ShowItemDetail(int infoid)
    {
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoid);

        // Items flagged with showDetail 0 get no popup. A null itemInfo does not return here and
        // is passed on to the popup.
        if (itemInfo != null && itemInfo.showDetail == 0)
        {
            return;
        }
        
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo,
            Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, new Vector3(290, 0, 0));
            });
    }
    /// <summary>
    /// 关闭物品详情界面
    /// </summary>
    /// <param name="go">Go.</param>
    public void CloseItemDetail(GameObject go = null)
    {
        // Closes the popup only when it exists and is currently active.
        MiracleUIItemBoxInfo boxInfo1 = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != boxInfo1)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
                boxInfo1.Close();
        }
        
    }

    public void SetTipsInfo(ItemInfo info)
    {
        // With no item the labels reset, and the cost label shows whatever item_CostMoney
        // currently holds.
        if (info == null)
        {
            labNamel.text = string.Empty;
            countLab.text = "0";
            costLab.text = item_CostMoney.ToString();
            labTips.text = MiracleLanguageManager.Instance.GetText(527);
            costLab.color = Color.white;
            costLab.MarkAsChanged();
            return;
        }
        labNamel.text = MiracleLanguageManager.Instance.GetText(info.nameID);
        ToolHelper.Instance.SetGemDescribe(labTips,info);

        // The total is tinted with unEnoughColor when it exceeds the hero's score. MarkAsChanged
        // makes NGUI redraw the label with the new color.
        if (item_CostMoney > MiracleHero.Instance.OnLineHeroRole.score)
        {
            costLab.color = ToolHelper.Instance.unEnoughColor;
            costLab.MarkAsChanged();
        }
        else
        {
            costLab.color = Color.white;
            costLab.MarkAsChanged();
        }

        costLab.text = item_CostMoney.ToString();
    }

    public void OnScoreChangedCallBack()
    {
        // Runs on OnScoreChanged and each time the page is enabled, so the score display and cost
        // tint follow the current score.
        moneyLab.text = MiracleHero.Instance.OnLineHeroRole.score.ToString();
        if (item_CostMoney > MiracleHero.Instance.OnLineHeroRole.score)
        {
            costLab.color = ToolHelper.Instance.unEnoughColor;
            costLab.MarkAsChanged();
        }
        else
        {
            costLab.color = Color.white;
            costLab.MarkAsChanged();
        }
        if (MiracleShopData.Instance != null)
        {
            MiracleShopData.Instance.SendShopsInfoMsg(100);
        }
    }

    //打开数字选择
    public void OpenNumberKeyBoard(GameObject go)
    {
        // The keyboard is loaded and instantiated once, under this page's parent at (300, 60) with
        // panel depth 19. Later opens reuse it with the current count and cap.
        if (null == getKeyValue)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.miracle, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                GameObject keyObject = (GameObject)asset;
                GameObject keyBoard = (GameObject)GameObject.Instantiate(keyObject);
                keyBoard.name = "KeyBoard";
                keyBoard.transform.parent = transform.parent.transform;
                keyBoard.transform.localScale = Vector3.one;
                keyBoard.transform.localPosition = new Vector3(300, 60, 0);
                getKeyValue = keyBoard.AddComponent<MiraclePressKeyGetValue>();
                keyBoard.GetComponent<UIPanel>().depth = 19;
                getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
            });
        }
        else
        {

            getKeyValue.Init(item_Count, item_Max, GetKeyPressValue);
        }

    }

    //按键盘获取数值变化回调
    public void GetKeyPressValue(int number)
    {
        // Shared callback for the keyboard and the press buttons. For example, 5 at price 20 gives
        // a total of 100, which is then compared with the score for the tint.
        item_Count = number;

        countLab.text = item_Count.ToString();

        item_CostMoney = item_Count * item_Price;
        costLab.text = item_CostMoney.ToString();

        if (item_CostMoney > MiracleHero.Instance.OnLineHeroRole.score)
        {
            costLab.color = ToolHelper.Instance.unEnoughColor;
            costLab.MarkAsChanged();
        }
        else
        {
            costLab.color = Color.white;
            costLab.MarkAsChanged();
        }
        if ((null != getBtnValue))
        {
            // Pushes the new count back into the press-button widget so both inputs stay in sync.
            getBtnValue.Init(item_Count);
        }
    }

    /// <summary>
    /// 清除商品详情
    /// </summary>
    public void CleanItemInfo()
    {
        // Zeroes the count, total, cap and price but keeps item_Id and itemInfo. A count of 0
        // makes OnBtnBuyClick return until a row is picked again.
        item_Count = 0;
        item_CostMoney = 0;
        if (labNamel != null)
        {
            labNamel.text = string.Empty;
        }
        if (countLab != null)
            countLab.text = item_Count.ToString();

        if (labTips != null)
        {
            labTips.text = MiracleLanguageManager.Instance.GetText(527);
        }
        if (costLab != null)
            costLab.text = item_CostMoney.ToString();
        if (moneyLab != null)
            moneyLab.text =  MiracleHero.Instance.OnLineHeroRole.score.ToString();
        item_Max = 0;
        item_Price = 0;

        getBtnValue.SetDefault();
    }

    /// <summary>
    /// 购买道具
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnBtnBuyClick(GameObject go)
    {

        if (itemInfo == null || item_Count == 0 || item_Id == 0)
        {
            return;
        }

        // The check uses the total as shown in costLab, parsed back to an int. If the score is
        // short, it shows error text 90001502 instead of sending.
        if (int.Parse(costLab.text) > MiracleHero.Instance.OnLineHeroRole.score)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(90001502), true);
            return;
        }

        SendBuyItemReq();
    }

    // 发送道具购买请求
    public void SendBuyItemReq()
    {
        DebugUtil.Log("<color=red>send buy itemid:" + item_Id + " count:" + item_Count + "</color>");
        // Sends the chosen shop config id and quantity, and passes 1503 together with the request
        // to GetData.
        CmdShopBuyNormalItemReq req = new CmdShopBuyNormalItemReq();
        req.id = item_Id;
        req.count = item_Count;
        byte[] sendData = BaseMessage.Instance.GetData<CmdShopBuyNormalItemReq>(req, 1503);
        NetClient.Instance.SendData(sendData, true);
    }


    public void OnDisable()
    {
        if (lastShopItenItem != null)
        {
            // Clears the selection mark so that no row appears selected when the page is shown
            // again.
            lastShopItenItem.transform.FindChild("UI_SelectMark").GetComponent<UISprite>().enabled = false;
        }
        CleanItemInfo();
    }

    public void OnDestroy()
    {
        OnScoreChanged -= OnScoreChangedCallBack;
        OnItemBuySuccess = null;
        MiracleShopData.Instance.UIShopType = 2;
    }
    /// <summary>
    /// 购买成功后处理
    /// </summary>

    public void RefreshLeftCanBuy()
    {
        // After a purchase, the existing rows are re-initialised from ItemData and their clicks
        // rebound; no new rows are created. If ItemList is empty, only the grid reposition runs.
        for (int i = 0; i < ItemData.Count; i++)
        {

            if (ItemList.Count > 0)
            {
                if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
                    ItemList[i].gameObject.SetActive(true);
                ItemList[i].InitItem(ItemData[i]);

                UIEventListener.Get(ItemList[i].gameObject).onClick = OnItemClick;

                UIEventListener.Get(ItemList[i].gameObject.transform.FindChild("IconBG/UI_ItemICON").gameObject).onClick = OnIconClick;
            }

            Grid.GetComponent<UIGrid>().Reposition();

        }
        MiracleShopData.Instance.UIShopType = 2;
    }
}
