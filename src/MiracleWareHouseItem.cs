/*
 * Shows a detail popup for one item and sends warehouse deposit or withdraw requests. Awake runs
 * Init, which looks up the child widgets once, and Start wires the button to Deposit. Each Show
 * method places the popup, copies the item's position, id and count into fields, and fills the
 * name, color, description, use level, icon and quality frame from the item table. Only the
 * three-argument ShowWareHouseInfo shows the button, sets its text and records the warehouse type;
 * on click, that type picks WareHouseIn or OutItem. The other two Show methods hide the button.
 */
using Proto;
using UnityEngine;

public class MiracleWareHouseItem : MonoBehaviour
{
    /// <summary>
    /// Quantity sent in requests; each Show method overwrites it with the item's full count, so the
    /// whole stack moves.
    /// </summary>
    uint num = 1;

    public UISprite spt_Icon;
    public UISprite spr_RuneLock;
    public UISprite m_Color;
    UITexture m_tex;
    public UILabel lab_ItemName;
    public UILabel lab_ItemUseLev;
    public UILabel lab_ItemDic;
    public UILabel lab_BtnType;

    public GameObject btn_WareHouse;

    /// <summary>
    /// The item's slot, sent as bagPos on deposit and as depotPos on withdraw.
    /// </summary>
    uint pos = 0;
    ulong itemid = 0;
    /// <summary>
    /// Set only by the three-argument ShowWareHouseInfo; Deposit does nothing for any value other
    /// than the two handled cases.
    /// </summary>
    MiracleEnumType.WareHouseType houseType;

    bool init;
    public void Init()
    {
        if (init)
            return;
        init=true;
        Transform trans=transform;

        btn_WareHouse = trans.FindChild("01UI_Sell_Btn").gameObject;
        lab_ItemName = trans.FindChild("Label_ItemName").GetComponent<UILabel>();
        lab_ItemUseLev = trans.FindChild("Label_UseLevel/Sprite/Label").GetComponent<UILabel>();
        lab_ItemDic = trans.FindChild("scroll/Label_ItemInfo").GetComponent<UILabel>();
        lab_BtnType = trans.FindChild("01UI_Sell_Btn/Label").GetComponent<UILabel>();
        
        spt_Icon = trans.FindChild("UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        spr_RuneLock = trans.FindChild("UI_IconFrame/UI_Icon/UI_RuneLock").GetComponent<UISprite>();
        m_Color = trans.FindChild("UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        m_tex = trans.FindChild("UI_ItemInfoFrame/TitleBG").GetComponent<UITexture>();

    }

    public void Awake()
    {
        Init();
    }
    public void Close()
    {
        if (gameObject.activeSelf)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs after Awake, so Init has already found btn_WareHouse.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(btn_WareHouse).onClick = Deposit;
    }

    /// <summary>
    /// Despite its name, this handles the button click for both directions.
    /// </summary>
    public void Deposit(GameObject go)
    {
        switch (houseType)
        {
            case MiracleEnumType.WareHouseType.WareHouseDeposit:
                WareHouseIn();
            break;
            case MiracleEnumType.WareHouseType.WareHouseOut:
                OutItem();
            break;
        }
    }

    public void WareHouseIn()
    {
        Init();
        // A full scan of the online hero's bag: the deposit request goes out only if an item with
        // the stored id is still there.
        foreach(MiracleItemInfo item in Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values)
        {
            if (itemid == item.itemId)
                SendDepotItem(itemid);
        }
    }

    public void SendDepotItem(ulong itemid)
    {
        Proto.CmdDepotItemInReq req = new CmdDepotItemInReq();
        req.bagPos = pos;

        req.itemNum = num;
        req.itemId = itemid;
        // The page comes from the backpack panel's current page.
        req.page = (uint)MiracleUIBackPack.Instance.currentpage;
        byte[] bytes = Message<WareHouseDeposit>.Instance.GetData<Proto.CmdDepotItemInReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 出库
    /// </summary>
    public void OutItem()
    {
        Init();
        Proto.CmdDepotItemOutReq req = new CmdDepotItemOutReq();
        // Unlike deposit, the withdraw request is sent without checking the bag.
        req.depotPos = pos;
        req.itemId = itemid;
        req.itemNum = num;
        req.page = (uint)MiracleUIBackPack.Instance.currentpage;
        byte[] bytes = Message<WareHouseOut>.Instance.GetData<CmdDepotItemOutReq>(req);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    #region 处理显示数据
    /// <summary>
    /// 回收
    /// </summary>
    public void ShowRecoverInfo(Vector3 position, MiracleItemInfo iteminfo)
    {
        Init();
        gameObject.transform.localPosition = position;
        pos = iteminfo.pos;
        itemid = iteminfo.itemId;
        num = iteminfo.count;
        // The item table entry is looked up by infoId, while itemid is the instance id used in
        // requests.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(iteminfo.infoId);
        lab_ItemName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
        lab_ItemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);

        Singleton<ToolHelper>.Instance.SetGemDescribe(lab_ItemDic, info);
        SetLevWarn(info);
        lab_ItemUseLev.text = info.useLevel.ToString();
        Singleton<ToolHelper>.Instance.SetRuneStep(info, spr_RuneLock);
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, spt_Icon);
        
        if (spt_Icon.transform.FindChild("UI_PetLock") != null)
        {
            // The pet lock overlay, if that child exists, shows only when the item's atlasType is
            // 1.
            spt_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1 ? true : false);
        }
        spt_Icon.spriteName = info.icon;
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_Color);
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, info.color);
        // The recycle view has no action button.
        if (btn_WareHouse.activeSelf)
            btn_WareHouse.SetActive(false);
    }


    public void ShowWareHouseInfo(Vector3 position, MiracleItemInfo iteminfo, MiracleEnumType.WareHouseType _houseType)
    {
        Init();
        gameObject.transform.localPosition = position;
        pos = iteminfo.pos;
        itemid = iteminfo.itemId;
        num = iteminfo.count;
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(iteminfo.infoId);
        // The same atlas and lock setup that ShowRecoverInfo does inline.
        ReplaceAtlas(spt_Icon, info);
        lab_ItemName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
        lab_ItemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);

        Singleton<ToolHelper>.Instance.SetGemDescribe(lab_ItemDic, info);
        SetLevWarn(info);
        lab_ItemUseLev.text = info.useLevel.ToString();
        spt_Icon.spriteName = info.icon;
        Singleton<ToolHelper>.Instance.SetRuneStep(info, spr_RuneLock);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_Color);
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, info.color);
        if (!btn_WareHouse.activeSelf)
            btn_WareHouse.SetActive(true);
        // Stored for Deposit; text ids 568 and 569 label the button for each direction.
        houseType = _houseType;
        switch (_houseType)
        {
            case MiracleEnumType.WareHouseType.WareHouseDeposit:
                lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(568);
            break;
            case MiracleEnumType.WareHouseType.WareHouseOut:
                lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(569);
            break;
        }
    }
    public void ReplaceAtlas(UISprite spt_Icon, ItemInfo info)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(info, spt_Icon);
        if (spt_Icon.transform.FindChild("UI_PetLock") != null)
        {
            spt_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(info.atlasType == 1 ? true : false);
        }
    }


    /// <summary>
    /// The same display as the three-argument version, but it hides the button and leaves houseType
    /// unchanged.
    /// </summary>
    public void ShowWareHouseInfo(Vector3 position, MiracleItemInfo iteminfo)
    {
        Init();
        gameObject.transform.localPosition = position;
        pos = iteminfo.pos;
        itemid = iteminfo.itemId;
        num = iteminfo.count;
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(iteminfo.infoId);
        ReplaceAtlas(spt_Icon, info);
        lab_ItemName.color = Singleton<ToolHelper>.Instance.GetRGBColor(info.color);
        lab_ItemName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);

        Singleton<ToolHelper>.Instance.SetGemDescribe(lab_ItemDic, info);
        SetLevWarn(info);
        lab_ItemUseLev.text = info.useLevel.ToString();
        spt_Icon.spriteName = info.icon;
        Singleton<ToolHelper>.Instance.SetRuneStep(info, spr_RuneLock);
        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_Color);
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, info.color);
        if (btn_WareHouse.activeSelf)
            btn_WareHouse.SetActive(false);
    }
    #endregion

    void SetLevWarn(ItemInfo info)
    {
        // The use-level warning is left to the helper, which gets the level label.
        Singleton<ToolHelper>.Instance.SetLevWarn(info.useLevel, lab_ItemUseLev);
    }

}
