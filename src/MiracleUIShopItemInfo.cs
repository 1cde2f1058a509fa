/*
 * Shows one item's details in a popup, lets the player pick a quantity, and then sends a request
 * for that quantity (shop buy, sell, angel-equipment recover or use) or hands the quantity to a
 * caller's callback. One of three entry points fills the labels, sets panelType, clickType and
 * maxCount, and shows only the matching action button: the two OpenItemData overloads, for held
 * items or caller-handled purchases, and ShowItemInfo, for shop catalogue entries. The quantity is
 * kept as text in builder. The minus, plus, max and keypad handlers edit that text, Num reads and
 * normalizes it, and ShowPrice redraws the quantity, the total and the enabled look of the step
 * buttons after every change. Close clears the per-open state and hides the panel and the keypad.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Text;
public class MiracleUIShopItemInfo : MonoBehaviour
{
    //item info ui
    public UISprite btnSellLess;
    public UISprite btSellnIncrease;
    public GameObject m_UISellBtn;
    public GameObject m_UIBuyBtn;
    public GameObject m_UIUseBtn;
    public GameObject m_UnitPrice;
    public GameObject m_TotalPrice;
    public GameObject m_CantSellObj;
    public GameObject UINumKey;
    public GameObject btnOK;
    public GameObject btnBack;
    public GameObject m_btnMax;
    public GameObject UI_ItemInfoFrame;
    public UISprite m_SprIcon;
    public UISprite m_RuneLock;
    public UISprite m_SprBg;
    UITexture m_tx;
    public UILabel labSellNum;
    public UILabel UIItemName;
    public UILabel UIItemDes;
    public UILabel UIItemPrice;
    public UILabel UIItemAllPrice;
    public UILabel UIItemUseLv;
    public GameObject[] UIBtn;
    /// <summary>
    /// Holds the three star objects star1 to star3; each open call shows the first starNum of them,
    /// except the backpack overload of OpenItemData, which leaves them as they were.
    /// </summary>
    private GameObject[] startArray = new GameObject[3];
    /// <summary>
    /// Null in backpack mode; a catalogue entry in ShowItemInfo; a synthetic entry built by the
    /// callback overload of OpenItemData, so that ShowPrice's buy-mode colouring has a coin type to
    /// read.
    /// </summary>
    private ShopItenInfo shop;
    /// <summary>
    /// The item the panel acts on in Item mode. Sell, use and recover requests read its pos and
    /// itemId, and Close sets it to null.
    /// </summary>
    private MiracleItemInfo miracleItem;
    /// <summary>
    /// Static data for miracleItem; ShowPrice reads its canSell flag in sell mode. ShowItemInfo
    /// does not set it.
    /// </summary>
    private ItemInfo itemDataInfo;
    /// <summary>
    /// When true, SellClick sends no request. It is written only through ISCOCItem; the isCocItem
    /// argument of OpenItemData does not change it.
    /// </summary>
    private bool isCoCItem;
    public bool ISCOCItem
    {
        get
        {
            return isCoCItem;
        }

        set
        {
            isCoCItem = value;
        }
    }
    /// <summary>
    /// Chooses which unit price ShowPrice multiplies and what Close clears.
    /// </summary>
    private OpenPanelType panelType;//打开面板的类型
    /// <summary>
    /// ShowPrice uses this to hide the prices for use, to show the can't-sell marker for sell, and
    /// to colour the total for buy.
    /// </summary>
    private ClickEvtType clickType;
    public List<GameObject> btnNum = new List<GameObject>();//数字按键
    /// <summary>
    /// The quantity as decimal text. Every open sets it back to "1", and the keypad then edits it
    /// digit by digit.
    /// </summary>
    private StringBuilder builder = new StringBuilder();//创建数量

    /// <summary>
    /// Local positions for the keypad in shop mode, for the panel in backpack mode, and for the
    /// keypad in both Item-mode overloads.
    /// </summary>
    private Vector3 shopNumPosition = new Vector3(-410, 184, 0);
    private Vector3 itemPosition = new Vector3(-280, -80, 0);
    private Vector3 itemNumPosition = new Vector3(392, 150, 0);
    /// <summary>
    /// Guards InitComponent so that the child lookup runs only once.
    /// </summary>
    private bool init = false;
    /// <summary>
    /// Upper bound for the quantity: the held count (or the CoC sell count) in backpack mode, the
    /// caller's limit in the callback overload, and the item's configured maxCount in shop mode.
    /// The plus button, the keypad and the max button all clamp to it.
    /// </summary>
    private int maxCount = 1;
    private GameObject Bg;
    /// <summary>
    /// Binds each child widget by its path under this transform, running once because of init.
    /// Awake, the open methods and Close all call it, so the fields are set whichever of these runs
    /// first. A missing path makes FindChild return null, and the GetComponent or gameObject access
    /// after it then throws. Digit buttons are added in order from UI_Btn_Num0 to UI_Btn_Num9, so
    /// each button's index in btnNum equals its digit, which NumInput relies on.
    /// </summary>
    public void InitComponent()
    {
        if (!init)
        {
            init = true;
            Transform trans = transform;
            btnSellLess = trans.FindChild("Quantity/UI_QuantityFrame/UI_Less").GetComponent<UISprite>();
            btSellnIncrease = trans.FindChild("Quantity/UI_QuantityFrame/UI_Increase").GetComponent<UISprite>();
            m_UISellBtn = trans.FindChild("UI_Btn/Btn_Sell").gameObject;
            m_UIBuyBtn = trans.FindChild("UI_Btn/Btn_Buy").gameObject;
            m_UIUseBtn = trans.FindChild("UI_Btn/Btn_Use").gameObject;
            m_CantSellObj = trans.FindChild("Btn_CantSell").gameObject;
            m_UnitPrice = trans.FindChild("UnitPrice").gameObject;
            m_TotalPrice = trans.FindChild("TotalPrice").gameObject;
            UINumKey = trans.FindChild("UINumKeyBoard").gameObject;
            btnOK = trans.FindChild("UINumKeyBoard/UI_Btn_OK").gameObject;
            btnBack = trans.FindChild("UINumKeyBoard/UI_Btn_Back").gameObject;
            labSellNum = trans.FindChild("Quantity/UI_QuantityFrame/Label_QuantityNum").GetComponent<UILabel>();
            UIItemName = trans.FindChild("Label_ItemName").GetComponent<UILabel>();
            UIItemDes = trans.FindChild("scroll/Label_ItemInfo").GetComponent<UILabel>();
            UIItemPrice = trans.FindChild("UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum").GetComponent<UILabel>();
            UIItemAllPrice = trans.FindChild("TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum").GetComponent<UILabel>();
            UIItemUseLv = trans.FindChild("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
            m_SprIcon = trans.FindChild("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
            m_RuneLock = trans.FindChild("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();
            m_SprBg = trans.FindChild("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
            for (int i = 0; i < startArray.Length; i++)
            {
                startArray[i] = transform.FindChild("UI_IconFrame/star" + (i + 1).ToString()).gameObject;
            }
            m_tx = trans.FindChild("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();
            // UIBtn order is Buy, Use, Sell; BtnOpen indexes it by click type minus one.
            UIBtn = new GameObject[3];
            UIBtn[0] = trans.FindChild("UI_Btn/Btn_Buy").gameObject;
            UIBtn[1] = trans.FindChild("UI_Btn/Btn_Use").gameObject;
            UIBtn[2] = trans.FindChild("UI_Btn/Btn_Sell").gameObject;
            moneyIcon = new UISprite[2];
            moneyIcon[0] = trans.FindChild("UnitPrice/UI_UnitPriceFrame/Sprite").GetComponent<UISprite>();
            moneyIcon[1] = trans.FindChild("TotalPrice/UI_TotalPriceFrame/Sprite").GetComponent<UISprite>();

            btnNum.Clear();
            for (int i = 0; i < 10; i++)
            {
                btnNum.Add(trans.FindChild("UINumKeyBoard/UI_Btn_Num" + i.ToString()).gameObject);
            }
            m_btnMax = trans.FindChild("Quantity/UI_QuantityFrame/UI_Max").gameObject;
            UI_ItemInfoFrame = trans.FindChild("UI_ItemInfoFrame").gameObject;
            Bg = trans.FindChild("UINumKeyBoard/Bg").gameObject;
        }
    }
    UISprite[] moneyIcon = new UISprite[2];
    public void Awake()
    {
        InitComponent();
    }
    /// <summary>
    /// Sets the unit-price and total-price currency icons to the same sprite, the coin sprite name
    /// that MiracleShopData gives for priceType.
    /// </summary>
    public void UpdateMoneyIcon(uint priceType)
    {

        moneyIcon[0].spriteName = Singleton<MiracleShopData>.Instance.GetItemCoinNameByItem((int)priceType);
        moneyIcon[1].spriteName = moneyIcon[0].spriteName;
    }
    /// <summary>
    /// Registers the click handlers once. Clicking the quantity label opens the keypad. Clicking
    /// OK, the keypad background or the info frame closes it.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(btnSellLess.gameObject).onClick = LessItemNum;
        UIEventListener.Get(btSellnIncrease.gameObject).onClick = IncreaseItemNum;
        UIEventListener.Get(m_UIBuyBtn).onClick = ButtonClick;
        UIEventListener.Get(m_UISellBtn).onClick = SellClick;
        UIEventListener.Get(m_UIUseBtn).onClick = UseClick;
        UIEventListener.Get(labSellNum.gameObject).onClick = AddKey;
        UIEventListener.Get(btnBack).onClick = Delete;
        UIEventListener.Get(btnOK).onClick = KeyOK;
        UIEventListener.Get(m_btnMax).onClick = GetMaxCount;
        UIEventListener.Get(UI_ItemInfoFrame).onClick = OnClickUI_ItemInfoFrame;//parent
        UIEventListener.Get(Bg).onClick = KeyOK;//parent


        for (int i = 0; i < btnNum.Count; i++)
        {
            UIEventListener.Get(btnNum[i]).onClick = NumInput;
        }
    }
    public void OnClickUI_ItemInfoFrame(GameObject go)
    {
        if (UINumKey != null && UINumKey.gameObject.activeSelf)
        {
            UINumKey.SetActive(false);
        }
    }
    /// <summary>
    /// Sets the quantity straight to the maxCount field and redraws.
    /// </summary>
    public void GetMaxCount(GameObject go)
    {
        // This local shadows the maxCount field. It holds the item's configured maxCount and stays
        // 0 when no item or shop is set. The quantity itself is set to the maxCount field, which
        // is the allowed upper bound for the way the panel was opened.
        int maxCount = 0;
        switch (panelType)
        {
            case OpenPanelType.Item:
                if (miracleItem != null)
                {
                    var itemData = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItem.infoId);
                    maxCount = itemData.maxCount;
                }
                break;
            case OpenPanelType.Shop:
                if (shop != null)
                {
                    var itemData = InfoMgr<ItemInfo>.Instance.GetInfo(shop.itemID);
                    maxCount = itemData.maxCount;
                }
                break;
        }
        // IsFirstBit is cleared so that a digit typed next is appended and then clamped. With
        // maxCount 20, Max gives "20"; typing 5 then gives "205", which ChangeItemNum cuts back to
        // "20".
        builder.Remove(0, builder.Length);
        builder.Append(this.maxCount);
        IsFirstBit = false;
        ShowPrice();
    }
    /// <summary>
    /// Reads the quantity from builder and writes the normalized value back, so every read also
    /// tidies the text. Text that doesn't parse, such as empty text or a number too long for int,
    /// makes TryParse give 0, and 0 is turned into 1. So "" reads as 1 and leaves "1", and "007"
    /// reads as 7 and leaves "7".
    /// </summary>
    int Num
    {
        get
        {
            int num = 1;
            int.TryParse(builder.ToString(), out num);
            num = (num == 0) ? 1 : num;
            builder.Remove(0, builder.Length);
            builder.Append(num);
            return num;
        }
    }
    /// <summary>
    /// When true, the next keypad digit replaces the quantity instead of being appended. It is set
    /// when the keypad opens and when Delete reaches a single digit.
    /// </summary>
    private bool IsFirstBit = false;
    /// <summary>
    /// Opens the panel for an item the player holds, for the action in type. The quantity bound is
    /// cocItemSellCount for CoC items and the held count otherwise. For other items, the unit price
    /// is written into the passed miracleItem: an angel equipment's recoverCount; otherwise
    /// magCyanitePrice if it is above 0; otherwise sellprice. CoC items keep the price they came
    /// with.
    /// </summary>
    public void OpenItemData(ClickEvtType type, MiracleItemInfo itemInfo, bool isCocItem, uint cocItemSellCount = 0)
    {
        InitComponent();
        ClearShopInfo();//清理掉商店信息
        gameObject.SetActive(true);
        ResetNumKey();//返回一个可以输入的状态。
        this.miracleItem = itemInfo;
        itemDataInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        panelType = OpenPanelType.Item;//背包打开 pane 
        clickType = type;
        BtnOpen(type);//关闭不相关的按钮
        maxCount = (int)(isCocItem ? cocItemSellCount : miracleItem.count);
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemDataInfo, m_SprIcon, 0);
        Singleton<ToolHelper>.Instance.SetRuneStep(itemDataInfo, m_RuneLock);
        // UI_PetLock under the icon is optional; when it is present, it is shown only for
        // atlasType 1.
        if (m_SprIcon.transform.FindChild("UI_PetLock") != null) { m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive((itemDataInfo.atlasType == 1) ? true : false); }
        m_SprIcon.spriteName = itemDataInfo.icon;
        Singleton<ToolHelper>.Instance.LoadTexture(m_tx, itemDataInfo.color);
        bool isAngel = false;
        // Type 1 items are looked up as equipment to find out whether they are angel equipment,
        // which changes both the price source and the currency icon.
        if (itemDataInfo.type == 1)
        {
            var itemEquipbase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemDataInfo.itemId);
            if (itemEquipbase.isAngleEquip > 0)
            {
                isAngel = true;
            }
        }
        if (!isCocItem)
        {
            if (isAngel)
            {
                //回收城中物品
                var angelInfo = InfoMgr<AngleEquipInfo>.Instance.GetInfo(itemDataInfo.itemId);
                miracleItem.price = (uint)angelInfo.recoverCount;
            }
            else
            {
                if(itemDataInfo.magCyanitePrice > 0)
                {
                    miracleItem.price = (uint)itemDataInfo.magCyanitePrice;
                }
                else
                {
                    miracleItem.price = (uint)itemDataInfo.sellprice;
                }
             
            }
         
        }

        // Formatted from miracleItem.price after the branch above has set it.
        UIItemPrice.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, miracleItem.price);
        Singleton<ToolHelper>.Instance.SetGemDescribe(UIItemDes, itemDataInfo, null);
        UIItemName.color = (Singleton<ToolHelper>.Instance.GetRGBColor(itemDataInfo.color));
        UIItemName.text = (Singleton<MiracleLanguageManager>.Instance.GetText(itemDataInfo.nameID));
        Singleton<ToolHelper>.Instance.SetLevWarn(itemDataInfo.useLevel, UIItemUseLv);
        UIItemUseLv.text = itemDataInfo.useLevel.ToString();
        ShowPrice();
        transform.localPosition = itemPosition;
        UINumKey.transform.localPosition = itemNumPosition;
        // The currency icon follows the same three-way choice as the price above: angel equipment
        // gives 8, a positive magCyanitePrice gives 5, and anything else gives 3.
        if (isAngel)
        {
            UpdateMoneyIcon(8);
        }
        else if(itemDataInfo.magCyanitePrice > 0)
        {
            UpdateMoneyIcon(5);//钻石回收
        }
        else
        {
            UpdateMoneyIcon(3);
        }
        
    }

    /// <summary>
    /// Opens the panel for a purchase the caller handles. It builds a bare MiracleItemInfo holding
    /// only infoId and price, and a ShopItenInfo holding the price and coin type. On the buy click
    /// the chosen quantity goes to countCall instead of to a shop request, and no money check or
    /// confirm box runs on that path.
    /// </summary>
    public void OpenItemData(ClickEvtType type, int infoId, int maxCount, uint price, uint priceType, System.Action<int> countCall)
    {
        gameObject.SetActive(true);
        InitComponent();

        ClearShopInfo();
        ResetNumKey();//返回一个可以输入的状态
        this.miracleItem = new MiracleItemInfo { infoId = infoId, price = price };
        itemDataInfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        panelType = OpenPanelType.Item;//背包打开 pane 
        this.shop = new ShopItenInfo { priceMin = (int)price, coinType = (int)priceType };//为了统一所有的买的类型
        clickType = type;
        BtnOpen(type);//关闭不相关的按钮
        this.maxCount = maxCount;
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemDataInfo, m_SprIcon, 0);
        Singleton<ToolHelper>.Instance.SetRuneStep(itemDataInfo, m_RuneLock);
        if (m_SprIcon.transform.FindChild("UI_PetLock") != null) { m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive((itemDataInfo.atlasType == 1) ? true : false); }
        m_SprIcon.spriteName = itemDataInfo.icon;
        Singleton<ToolHelper>.Instance.LoadTexture(m_tx, itemDataInfo.color);
        for (int i = 0; i < startArray.Length; i++)
        {
            startArray[i].SetActive(i < itemDataInfo.starNum);
        }

        UIItemPrice.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, miracleItem.price);
        UIItemDes.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemDataInfo.des);
        UIItemName.color = (Singleton<ToolHelper>.Instance.GetRGBColor(itemDataInfo.color));
        UIItemName.text = (Singleton<MiracleLanguageManager>.Instance.GetText(itemDataInfo.nameID));
        Singleton<ToolHelper>.Instance.SetLevWarn(itemDataInfo.useLevel, UIItemUseLv);
        UIItemUseLv.text = itemDataInfo.useLevel.ToString();
        ShowPrice();
        // Unlike the backpack overload, this places the panel at the local origin; the keypad uses
        // the same item position.
        transform.localPosition = Vector3.zero;
        UINumKey.transform.localPosition = itemNumPosition;

       // While OtherBuyCall is set, ButtonClick passes the quantity to it and returns; Close
       // clears it.
       OtherBuyCall =  countCall;//就是买的意思
        UpdateMoneyIcon(priceType);
    }

    /// <summary>
    /// Opens the panel for the shop entry with this id, placed at pos, in buy mode; currencyType is
    /// the currency whose balance ButtonClick checks. If the id is unknown, it logs and returns
    /// with the panel already active and shop null. The entry's own name and description text ids
    /// replace the item's when they are non-zero, and the quantity bound is the item's maxCount.
    /// </summary>
    public void ShowItemInfo(int id, Vector3 pos, CurrencyType currencyType = CurrencyType.CurrencyType_Coin)
    {
        gameObject.SetActive(true);
        InitComponent();
        ClearShopInfo();
        shop = InfoMgr<ShopItenInfo>.Instance.GetInfo(id);
        if (shop == null)
        {
            DebugUtil.LogError("商品信息未找到" + id);
            return;
        }
        // The can't-sell marker can still be showing from an earlier sell-mode open, since
        // ShowItemCanSellObjs(false) turns it on.
        if (m_CantSellObj.activeSelf)
        {
            m_CantSellObj.SetActive(false);
        }
        m_currencyType = currencyType;
        ResetNumKey();
        panelType = OpenPanelType.Shop;
        BtnOpen(ClickEvtType.EvtType_Buy);
        clickType = ClickEvtType.EvtType_Buy;
        transform.localPosition = pos;
        UINumKey.transform.localPosition = shopNumPosition;
        gameObject.SetActive(true);
        var info = InfoMgr<ItemInfo>.Instance.GetInfo(shop.itemID);
        UIItemName.color = (Singleton<ToolHelper>.Instance.GetRGBColor(info.color));
        maxCount = info.maxCount;
        if (shop.itemNameid == 0)
        {
            UIItemName.text = (Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID));
        }
        else
        {
            UIItemName.text = (Singleton<MiracleLanguageManager>.Instance.GetText(shop.itemNameid));
        }
        Singleton<ToolHelper>.Instance.LoadTexture(m_tx, info.color);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_SprBg);
        for (int i = 0; i < startArray.Length; i++)
        {
            startArray[i].SetActive(i < info.starNum);
        }
        Singleton<ToolHelper>.Instance.SetLevWarn(info.useLevel, UIItemUseLv);
        UIItemUseLv.text = info.useLevel.ToString();
        if (shop.itemDes == 0)
        {
            UIItemDes.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.des);
        }
        else
        {
            UIItemDes.text = Singleton<MiracleLanguageManager>.Instance.GetText(shop.itemDes);
        }
        UpdateMoneyIcon((uint)shop.coinType);
        UIItemPrice.text = (Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, shop.priceMin));
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, m_SprIcon, 0);
        Singleton<ToolHelper>.Instance.SetRuneStep(info, m_RuneLock);
        if (m_SprIcon.transform.FindChild("UI_PetLock") != null) { m_SprIcon.transform.FindChild("UI_PetLock").gameObject.SetActive((info.atlasType == 1) ? true : false); }
        m_SprIcon.spriteName = info.icon;
        ShowPrice();
    }
    /// <summary>
    /// Only sets the quantity back to 1; it doesn't touch IsFirstBit or whether the keypad is
    /// shown.
    /// </summary>
    public void ResetNumKey()//返回一个可以输入的状态
    {
        builder.Remove(0, builder.Length);
        builder.Append(1);
    }
    public void ClearShopInfo()
    {
        this.shop = null;
    }
    /// <summary>
    /// Set only by the callback overload of OpenItemData.
    /// </summary>
    System.Action<int> OtherBuyCall;
    /// <summary>
    /// Clears the per-open state and hides the panel, the item-info UI panel and the keypad. In
    /// shop mode it also turns off the highlight on the list entry with this shop id, if one
    /// exists, and hides the currency fill panel.
    /// </summary>
    public void Close()
    {
        InitComponent();
        OtherBuyCall = null;
        switch (panelType)
        {
            case OpenPanelType.Shop:
                if (shop == null) return;

                if (null != MircaleUIShopCreateItem.Instance)
                {
                    if (MircaleUIShopCreateItem.Instance.shopItemDic.ContainsKey(shop.id))
                    {
                        MircaleUIShopCreateItem.Instance.shopItemDic[shop.id].UI_Bright.SetActive(false);
                    }
                }
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICurrencyFill);
                break;
            case OpenPanelType.Item:
                miracleItem = null;
                break;
        }
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
        if (UINumKey.activeInHierarchy)
        {
            UINumKey.SetActive(false);
        }


}
    /// <summary>
    /// Handles Buy. For shop purchases the cost is the quantity times priceMin, so 3 at 50 costs
    /// 150. If the chosen currency can't cover the cost, an exchange box opens for the shortfall
    /// with SendBuyMsg as its continuation: with 120 coin the shortfall is 30, and the buy is sent
    /// from that box.
    /// </summary>
    public void ButtonClick(GameObject go)
    {
        //购买循环道具
        if(OtherBuyCall != null)
        {
            int num = Num;
            OtherBuyCall(num);
            return;
        }
        int costValue = Num * (int)shop.priceMin;

        // Only coin and cyanite are checked here; any other currency goes straight to the confirm
        // step. Only the coin branch closes the item box before opening the exchange box.
        if (m_currencyType == CurrencyType.CurrencyType_Coin)
        {
            if ((ulong)(long)costValue > Singleton<MiracleHero>.Instance.OnLineHeroRole.coin)
            {

                MiracleUIManager.Instance.CloseItemBox();
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(costValue - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin, 1, SendBuyMsg);
                return;
            }
        }
        else if (m_currencyType == CurrencyType.CurrencyType_Cyanite)
        {

            if (costValue > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite)
            {
                Singleton<MiracleShopData>.Instance.OpenExChangeBox(costValue - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite,2, SendBuyMsg);
                
                return;
            }
        }
   

        // The purchase is sent without asking when its key, built from the shop id, is in
        // twiceTipsHashSet. Otherwise a confirm box shows the count, item, cost and currency, and
        // it is given that same key.
        if (Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("UIShopItemInfoConfirmBuy" + shop.id))
        {
            SendBuyMsg();
        }
        else
        {
            var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(shop.itemID);
            string itemName = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID);
            // The currency's display name comes from the item table, using the currency enum value
            // as the item id.
            var coinInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)m_currencyType);
            string coinName = Singleton<MiracleLanguageManager>.Instance.GetText(coinInfo.nameID);
            string msg = Singleton<MiracleLanguageManager>.Instance.GetText(1078, Num, itemName, costValue, coinName);
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                box.ShowBox(msg, SendBuyMsg, null, true, "UIShopItemInfoConfirmBuy" + shop.id);//需要传头，便于统一设置，不弹出提示，当前无刷新操作
            });
        }
    }
    /// <summary>
    /// Sends a normal shop buy for shop.id, so shop must be set. The count is read from the
    /// quantity when this runs, which can be after an exchange box or confirm box has closed.
    /// </summary>
    public void SendBuyMsg()
    {
        Proto.CmdShopBuyNormalItemReq cmdShopBuyNormalItemReq = new Proto.CmdShopBuyNormalItemReq();
        cmdShopBuyNormalItemReq.count = Num;
        cmdShopBuyNormalItemReq.id = shop.id;
        byte[] data = Message<ShopMessage>.Instance.GetData(cmdShopBuyNormalItemReq); ;
        Net.NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// Closes instead of selling when the held count is below 1. Angel equipment is recovered after
    /// a confirm box; other items are sold at the current quantity.
    /// </summary>
    public void SellClick(GameObject go)
    {
        if (miracleItem.count < 1)
        {
            Close();
            return;
        }
        if (!isCoCItem)
        {
            var itemDataInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItem.infoId);
            bool isAngel = false;
            if (itemDataInfo.type == 1)
            {
               var itemEquipbase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemDataInfo.itemId);
                if (itemEquipbase.isAngleEquip > 0)
                {
                    isAngel = true;
                }
            }   
            if(isAngel)
            {
                //回收城中物品
                //回收要弹出提示
                ulong itemId = miracleItem.itemId;
                uint equipPos = miracleItem.pos;
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                {
                    string msg = Singleton<MiracleLanguageManager>.Instance.GetText(6803);
                    box.ShowBox(msg, () =>
                     {
                         OnCmdItemArchangelEquipRecoverReq(itemId, equipPos);
                     }, null);
                });
            }
            else
            {
                OnCmdItemSellReq(miracleItem);
            }
        }
     
       

    }
    /// <summary>
    /// Sends a recover request for a single item: one id and one slot, added at matching positions
    /// in the two lists.
    /// </summary>
    public void OnCmdItemArchangelEquipRecoverReq(ulong itemID, uint pos)
    {
        Proto.CmdItemArchangelEquipRecoverReq cmdItemArchangelEquipRecoverReq = new Proto.CmdItemArchangelEquipRecoverReq();
        cmdItemArchangelEquipRecoverReq.itemIds.Add(itemID);
        cmdItemArchangelEquipRecoverReq.poses.Add(pos);
        byte[] data = Message<ItemArchangelEquipRecoverReqMessage>.Instance.GetData(cmdItemArchangelEquipRecoverReq); ;
        Net.NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// Sells the current quantity of the item in slot pos.
    /// </summary>
    public void OnCmdItemSellReq(MiracleItemInfo miracleItem)
    {
        Proto.CmdItemSellReq cmdItemSellReq = new Proto.CmdItemSellReq();
        cmdItemSellReq.pos = miracleItem.pos;
        cmdItemSellReq.itemId = miracleItem.itemId;
        cmdItemSellReq.count = (uint)Num;
        byte[] data = Message<ItemSellMessage>.Instance.GetData(cmdItemSellReq); ;
        Net.NetClient.Instance.SendData(data, true);
    }
    /// <summary>
    /// When canSell is true, shows the unit and total prices and hides the can't-sell marker; when
    /// it is false, does the reverse. Each SetActive runs only when the object's
    /// active-in-hierarchy state differs from the target.
    /// </summary>
    public void ShowItemCanSellObjs(bool canSell)
    {
        if (canSell)
        {
            if (!m_TotalPrice.activeInHierarchy)
            {
                m_TotalPrice.SetActive(canSell);
            }
            if (!m_UnitPrice.activeInHierarchy)
            {
                m_UnitPrice.SetActive(canSell);
            }
            if (m_CantSellObj.activeInHierarchy)
            {
                m_CantSellObj.SetActive(!canSell);
            }
        }
        else
        {
            if (m_TotalPrice.activeInHierarchy)
            {
                m_TotalPrice.SetActive(canSell);
            }
            if (m_UnitPrice.activeInHierarchy)
            {
                m_UnitPrice.SetActive(canSell);
            }
            if (!m_CantSellObj.activeInHierarchy)
            {
                m_CantSellObj.SetActive(!canSell);
            }
        }
    }
    /// <summary>
    /// Sends a use request for the current quantity of the held item; the only bound is the
    /// quantity clamping done by the other handlers.
    /// </summary>
    public void UseClick(GameObject go)
    {
        Proto.CmdItemUseReq cmd = new Proto.CmdItemUseReq();
        cmd.pos = miracleItem.pos;
        cmd.itemId = miracleItem.itemId;
        cmd.count = (uint)Num;
        byte[] data = Message<ItemUseMessage>.Instance.GetData(cmd); ;
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// A grey minus button counts as disabled, so the click is ignored. Stepping down from 1 would
    /// give 0, so at 1 the click only greys the button; at 5 it writes "4" and redraws. Any step
    /// down turns the plus button white again.
    /// </summary>
    public void LessItemNum(GameObject go)
    {
        if (btnSellLess.color == Color.gray)
        {
            return;
        }
        if (btSellnIncrease.color != Color.white)
        {
            btSellnIncrease.color = Color.white;
        }
        int val = Num - 1;//目前出售数量，变小1
        if (val == 0)
        {
            if (btnSellLess.color != Color.gray)
            {
                btnSellLess.color = Color.gray;
            }
            return;
        }
        builder.Remove(0, builder.Length);//目前出售数量，变小1
        builder.Append(val.ToString());
        ShowPrice();
    }
    /// <summary>
    /// The mirror of LessItemNum against maxCount: with maxCount 10, a 9 becomes 10, and a click at
    /// 10 only greys the plus button.
    /// </summary>
    public void IncreaseItemNum(GameObject go)
    {
        if (btSellnIncrease.color == Color.gray)
        {
            return;
        }
        if (btnSellLess.color != Color.white)
        {
            btnSellLess.color = Color.white;
        }
        int val = Num + 1;//目前出售数量，变大1
        if (val > maxCount)
        {
            if (btSellnIncrease.color != Color.gray)
            {
                btSellnIncrease.color = Color.gray;
            }
            return;
        }
        builder.Remove(0, builder.Length);
        builder.Append(val.ToString());

        ShowPrice();
    }
    /// <summary>
    /// Redraws after a quantity or mode change. The button colours serve as the enabled state that
    /// the step handlers test: minus is grey at 1, and plus is grey at maxCount. The total is the
    /// quantity times the unit price, which is priceMin in shop mode and miracleItem.price in item
    /// mode, so 4 at 25 shows 100.
    /// </summary>
    public void ShowPrice()
    {
        if (Num == 1)
        {
            if (btnSellLess.color != Color.gray)
            {
                btnSellLess.color = Color.gray;
            }
        }
        else
        {
            if (btnSellLess.color != Color.white)
            {
                btnSellLess.color = Color.white;
            }
        }

        // This tests only for equality. A quantity above maxCount leaves the plus button white,
        // but IncreaseItemNum still refuses to go past the bound.
        if (Num == maxCount)
        {
            if (btSellnIncrease.color != Color.gray)
            {
                btSellnIncrease.color = Color.gray;
            }
        }
        else
        {
            if (btSellnIncrease.color != Color.white)
            {
                btSellnIncrease.color = Color.white;
            }
        }
        int priceAll = 0;
        switch (panelType)
        {
            case OpenPanelType.Shop:
                priceAll = Num * shop.priceMin;
                labSellNum.text = Num.ToString();
                UIItemAllPrice.text = (Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, priceAll));

                break;
            case OpenPanelType.Item:
                priceAll = Num * (int)miracleItem.price;
                labSellNum.text = Num.ToString();
                UIItemAllPrice.text = (Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, priceAll));
                break;
        }
        // Use hides both prices. Sell shows them unless the item data says the item can't be sold,
        // in which case the can't-sell marker takes their place.
        if (clickType == ClickEvtType.EvtType_Use)
        {
            m_TotalPrice.SetActive(false);
            m_UnitPrice.SetActive(false);
        }
        else if (clickType == ClickEvtType.EvtType_Sell)
        {
            if (itemDataInfo != null && itemDataInfo.canSell == 0)//不可以出售
            {
                ShowItemCanSellObjs(false);
            }
            else
            {
                ShowItemCanSellObjs(true);
            }
        }
        // In buy mode, the total turns the unenough colour when the hero can't pay it in
        // shop.coinType. This needs shop even in item mode, which the callback overload supplies.
        if (clickType == ClickEvtType.EvtType_Buy)
        {
            bool isEnough = Singleton<MiracleHero>.Instance.OnLineHeroRole.EnoughMoney((CurrencyType)shop.coinType, priceAll);
            UIItemAllPrice.color = (!isEnough) ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
        }
        else if (clickType == ClickEvtType.EvtType_Sell)
        {
            UIItemAllPrice.color = Color.white;//铜钱够不够，没有什么意义
        }
    }
    /// <summary>
    /// Opening the keypad sets IsFirstBit, so the first digit replaces the current quantity: "1"
    /// followed by 7 gives "7", not "17".
    /// </summary>
    public void AddKey(GameObject go)
    {
        UINumKey.gameObject.SetActive(true);
        IsFirstBit = true;
    }
    /// <summary>
    /// Removes the last digit. When only one digit is left, the quantity becomes "1" and IsFirstBit
    /// is set, so the next digit replaces that 1. For example, "25" becomes "2", then "1".
    /// </summary>
    public void Delete(GameObject go)
    {
        if (builder.Length > 1)
        {
            builder.Remove(builder.Length - 1, 1);
        }
        else
        {
            builder.Remove(0, builder.Length);
            builder.Append(1);
            IsFirstBit = true;
        }
        ShowPrice();
    }
    public void KeyOK(GameObject go)
    {
        UINumKey.gameObject.SetActive(false);
    }
    /// <summary>
    /// The pressed button's index in btnNum is its digit, given the order in which InitComponent
    /// adds the buttons.
    /// </summary>
    public void NumInput(GameObject go)
    {
        int index = btnNum.IndexOf(go);

        ChangeItemNum(index);
    }
    /// <summary>
    /// Appends the digit val, then clamps to maxCount. With maxCount 50 and "4", pressing 7 gives
    /// "47". Pressing 3 then gives "473", which becomes "50" with the plus button greyed. A first
    /// digit of 0 leaves "0", which Num reads as 1.
    /// </summary>
    public void ChangeItemNum(int val)
    {
        if (IsFirstBit == true)
        {
            builder.Remove(0, builder.Length);
            IsFirstBit = false;
        }
        builder.Append(val);
        if (Num > maxCount)
        {
            builder.Remove(0, builder.Length);
            builder.Append(maxCount.ToString());
            if (btSellnIncrease.color != Color.gray)
            {
                btSellnIncrease.color = Color.gray;
            }
        }
        ShowPrice();
    }
    /// <summary>
    /// Hides all three action buttons, then shows the one at index type minus one: 1 shows Buy, 2
    /// shows Use and 3 shows Sell. type must be between 1 and 3 to index UIBtn.
    /// </summary>
    public void BtnOpen(ClickEvtType type)
    {
        for (int i = 0; i < UIBtn.Length; i++)
        {
            UIBtn[i].SetActive(false);
        }
        UIBtn[(int)type - 1].SetActive(true);
    }
    /// <summary>
    /// The currency whose balance ButtonClick checks. It is Coin by default and only ShowItemInfo
    /// sets it.
    /// </summary>
    CurrencyType m_currencyType = CurrencyType.CurrencyType_Coin;
}
