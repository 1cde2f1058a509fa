/*
 * Runs a backpack panel with three data sources. The first is a recycled grid of bag rows filled
 * from the online hero's BagItemsDic. The second is a temporary-bag grid filled from
 * MiracleUILotto.TempItemBag. The third is a paged warehouse cache kept in
 * MiracleWareHouseMessage. InitComponet binds child objects and static callbacks once, and
 * ShowPage, ShowAllItem and SetWingInfo call it as well. OnEnable rebuilds the equip/item split,
 * fills the store grid and selects the first tab, and OnDisable undoes its event registration. Bag
 * slots are addressed as pos = row * rowCount + column, and showType picks which list
 * UpdateItemInfo reads when the wrap content binds a row. Buttons send protobuf requests through
 * NetClient, and server replies and static callbacks rewrite the shared lists before redrawing the
 * visible rows.
 */
using System;
using System.Collections.Generic;
using MiracleEnumType;
using Proto;
using ProtoBuf;
using Net;
using UnityEngine;

/// <summary>
/// Instance is assigned in InitComponet and set back to null in OnDestroy, so it stays null until
/// the first InitComponet call and again after the component is destroyed.
/// </summary>
public class MiracleUITurntableBackPack : MonoBehaviour {

    public static MiracleUITurntableBackPack Instance = null;
    /// <summary>
    /// This is the number of store slots created when the store parent has no children.
    /// CreateStoreItem and AppendTempBagItem can grow the grid past it.
    /// </summary>
    private const int PageSize = 30;

    public GameObject m_bagparent;
    public GameObject m_storeparent;
    public GameObject m_scrollview;
    public UIScrollView m_StoreScrollview;
    public GameObject tidyPack;

    /// <summary>
    /// ShowAttrBute indexes entries 0 to 3, so this list needs at least four sprites.
    /// </summary>
    public List<UISprite> LightBtnobj = new List<UISprite>();

    public GameObject AttrButeShowObj;

    public System.Action coinShopOpenOnceCallBack;

    private List<UIToggle> btnItemtogls = new List<UIToggle>();

    /// <summary>
    /// A value of -1 means no tab is drawn yet. OpenBagDataByType maps -1 to the All tab and only
    /// rebuilds when the value changes, so OnDisable and Close reset it to force a redraw on the
    /// next open.
    /// </summary>
    private int showType = -1;

    public MiracleEnumType.PackBackType m_packBack = MiracleEnumType.PackBackType.Pack;

    /// <summary>
    /// This is the number of columns per bag row and is used in every pos-to-row conversion. For
    /// example, a bag size of 40 gives 8 rows, and pos 23 lies in row 4, column 3.
    /// </summary>
    private int rowCount = 5;

    /// <summary>
    /// Holds the six row objects built once in ShowAllItem. Each page's realIdx is the bag row it
    /// currently shows, so a lookup by pos scans all six pages and matches on realIdx.
    /// </summary>
    private List<MiracleUIItemPage> m_pages = new List<MiracleUIItemPage>();
    private List<MiracleUITurntableItemPage> m_stores = new List<MiracleUITurntableItemPage>();

    /// <summary>
    /// This many slots beyond the bag size are shown as locked rows, capped at maxSize. For
    /// example, size 40 gives 50 shown slots, which is rows 0 to 9.
    /// </summary>
    private uint lockCount = 10;
    [HideInInspector]
    public int selectposition = -1;
    public MiracleTurntableUIItemInfo m_lastSelect = null;

    /// <summary>
    /// Stays true until ShowAllItem has created the six recycled pages. After that, ShowAllItem
    /// only refreshes those pages in place.
    /// </summary>
    private bool isCreateBag = true;

    /// <summary>
    /// Holds the bag entries whose ItemInfo type is not equipment, in the order of the dictionary's
    /// Values. Filtered tabs index this list by position, not by bag pos.
    /// </summary>
    private List<MiracleItemInfo> items;

    /// <summary>
    /// Holds the bag entries whose ItemInfo type is UIEquip. InitialBagData rebuilds it together
    /// with items on every call.
    /// </summary>
    private List<MiracleItemInfo> equips;
    private GameObject[] m_btnItem;
    private UIToggle m_allItemToggle;
    private int maxHp;
    private int maxMp;

    /// <summary>
    /// Index of the last clicked tab button, which OnPackBagTidyCallback redraws after a server
    /// sort.
    /// </summary>
    private int toggleIndex;

    public GameObject m_storepanel;

    #region 回收

    /// <summary>
    /// Body position chosen by EquipDisable. HideAllSelectState resets it to -1.
    /// </summary>
    private int temppos = -1;
    #endregion

    #region 仓库
    private List<MiracleStoreItem> storeItems = new List<MiracleStoreItem>();
    /// <summary>
    /// Number of fully unlocked rows, equal to size / rowCount by integer division. UpdateItemInfo
    /// draws any row at or past this index as locked.
    /// </summary>
    private int ownCount;
    /// <summary>
    /// The prefabs here are loaded lazily from asset bundles and stay null until the load callback
    /// runs. Until then, grid building is deferred into that callback.
    /// </summary>
    GameObject m_packitem = null;
    GameObject m_storeitem = null;
    public UIScrollView scrollView;
    private UIWrapContent m_wrapcontent;
    public GameObject btn_FetchAll;
    public GameObject btn_TidyTempBag;

    /// <summary>
    /// Guards InitComponet so that child lookups and the static callback subscriptions happen only
    /// once per component.
    /// </summary>
    bool init = false;
    /// <summary>
    /// Becomes true on the first CreateStoreGrid. Later calls skip the prefab load and show
    /// currentpage directly.
    /// </summary>
    private bool isCreateStore = false;
    #endregion

    private bool rotate = false;
    /// <summary>
    /// Rotation restored to the selected model when the selection changes or the info box closes.
    /// </summary>
    private Quaternion initrotate = Quaternion.identity;
    private Transform selctTemp;
    /// <summary>
    /// Read from ConstData in InitComponet. The value shown here is replaced there.
    /// </summary>
    private int speed = 120;
    private UIPanel m_panel;
    private GameObject m_storesTips;

    /// <summary>
    /// 物品变更回调
    /// </summary>
    public static Action<List<Proto.TempItemBag>> OnItemTempBagNtfCallBack;
    /// <summary>
    /// 整理临时背包回调
    /// </summary>
    public static Action OnTidyTempBagCallback;

    /// <summary>
    /// 整理背包回调
    /// </summary>
    public static Action OnPackBagTidy;
 
    /// <summary>
    /// 初始化绑定组件
    /// </summary>
    public void InitComponet()
    {
        // Every call after the first returns here. This keeps the += subscriptions below single
        // for each component, and OnDestroy removes them.
        if (init)
            return;
        init = true;
        Instance = this;
        Transform tran = this.transform;
        // These paths must exist in the panel's hierarchy. If FindChild returns null, the
        // .gameObject access throws.
        m_bagparent = tran.FindChild("itembag/parent/ScrollView/uitable").gameObject;
        m_storeparent = tran.FindChild("store/parent/ScrollView/uitable").gameObject;
        m_StoreScrollview = tran.FindChild("store/parent/ScrollView").GetComponent<UIScrollView>();
        m_scrollview = tran.FindChild("itembag/parent/ScrollView").gameObject;
        m_storepanel = tran.FindChild("store").gameObject;
        m_storesTips = tran.FindChild("itembag/UI_AssetBG/Btn/Lab_StoreTips").gameObject;
        // The wrap content sits on the bag's uitable and the clipping panel sits on its
        // ScrollView. ResetWrapContent, SortPackGridData and ResetBagView rely on both.
        m_wrapcontent = m_bagparent.GetComponent<UIWrapContent>();
        m_panel = m_scrollview.GetComponent<UIPanel>();

        btn_FetchAll = tran.FindChild("store/storegrid/btn/extractbtn").gameObject;
        btn_TidyTempBag = tran.FindChild("store/storegrid/btn/tidybtn").gameObject;
        tidyPack = tran.FindChild("itembag/UI_AssetBG/Btn/btn_tidy").gameObject;
        // Creates three tab buttons whose array index doubles as the PackType value passed to
        // OpenBagDataByType.
        m_btnItem = new GameObject[3];
        for (int i = 0; i < m_btnItem.Length; i++)
        {
            // For i = 0 the path ends in "Btn01", and for i = 2 it ends in "Btn03".
            m_btnItem[i] = tran.FindChild("itembag/PagingBtn/Btn0" + (i + 1).ToString()).gameObject;
            btnItemtogls.Add(m_btnItem[i].GetComponent<UIToggle>());
        }
        m_allItemToggle = m_btnItem[0].GetComponent<UIToggle>();
        // int.Parse throws FormatException if a ConstData entry is not an integer. maxHp and maxMp
        // set the full-pool limits checked by AddLifeEnergy and AddMagicEnergy.
        speed = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);
        maxHp = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(3).constdata);
        maxMp = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(4).constdata);
        // Must follow the m_btnItem and tidyPack lookups above, because RegisterStoreEvt attaches
        // click handlers to them.
        RegisterStoreEvt();
        UIEventListener.Get(btn_FetchAll).onClick = OnFetchAllTempBag;
        UIEventListener.Get(btn_TidyTempBag).onClick = OnTidyTempbag;
        // These static events are shared by all instances. OnDestroy removes exactly these three
        // handlers.
        OnItemTempBagNtfCallBack += OnTempBagItemChange;
        OnTidyTempBagCallback += OnTidyBagCallback;
        OnPackBagTidy += OnPackBagTidyCallback;
    }
    /// <summary>
    /// 整理临时背包
    /// </summary>
    /// <param name="go"></param>
    public void OnTidyTempbag(GameObject go)
    {
        // Sends an empty sort request. The store slots are redrawn only when OnTidyTempBagCallback
        // is invoked, not here.
        CmdItemTempBagSortItemReq req = new CmdItemTempBagSortItemReq();
        byte[] senddata = Message<TurntableItemTempBagSortItemReq>.Instance.GetData<CmdItemTempBagSortItemReq>(req);
        NetClient.Instance.SendData(senddata, true);
    }
    public void OnTidyBagCallback()
    {
        // Every slot is cleared first so that positions no longer in TempItemBag end up empty.
        for (int i = 0; i < storeItems.Count; i++)
        {
            storeItems[i].SetData(null);
        }
        for (int i = 0; i < MiracleUILotto.TempItemBag.Count; i++)
        {
            // This path does not add slots, so every pos in TempItemBag must be below
            // storeItems.Count or the indexer throws ArgumentOutOfRangeException.
            storeItems[(int)MiracleUILotto.TempItemBag[i].pos].SetData(MiracleUILotto.TempItemBag[i]);

        }
        // Scrolls the store view back to its start after the contents have been rewritten.
        m_StoreScrollview.ResetPosition();
    }
    /// <summary>
    /// 一键提取
    /// </summary>
    public void OnFetchAllTempBag(GameObject go)
    {
        // When the temp bag is empty, a language-table tip is shown and no request is sent.
        if(MiracleUILotto.TempItemBag.Count == 0){
			MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo((int)LANGUAGE.tempbag_empty).cn, 
			                                           true, false);
			return;
		}
        OnFetchAllBag();
    }
    public void OnFetchAllBag()
    {
        // Sends the batch-fetch request without the empty check done by OnFetchAllTempBag.
        CmdItemTempBagBatchItemReq req = new CmdItemTempBagBatchItemReq();
        byte[] senddata = Message<TurntableItemTempBagBatchItemReq>.Instance.GetData<CmdItemTempBagBatchItemReq>(req);
        NetClient.Instance.SendData(senddata, true);
    }

    public void TempBagBatchItemRes(NetMsg msg)
    {
        // Handles CmdItem_TempBagBatchItemRes while the panel is enabled. The local TempItemBag
        // list is emptied, but the store slot widgets are not redrawn by this method.
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.data))
        {
            CmdItemTempBagBatchItemRes res = Serializer.Deserialize<CmdItemTempBagBatchItemRes>(ms);
            //客户端数据
            MiracleUILotto.TempItemBag.Clear();
        }
    }

    public void RegisterStoreEvt()
    {
        // ResetBagView does nothing while this field is null, so bag scrolling cannot reset before
        // this runs.
        scrollView = m_scrollview.GetComponent<UIScrollView>();
        UIEventListener.Get(tidyPack).onClick = TidyPack;
        //点击分页按钮显示对应分类的物品
        for (int i = 0; i < m_btnItem.Length; i++)
        {
            // All three tab buttons share one handler, which tells them apart by their index in
            // m_btnItem.
            UIEventListener.Get(m_btnItem[i].gameObject).onClick = ShowItemByType;
        }
    }

    public void Start()
    {
        InitComponet();
    }

    public void OnDestroy()
    {
        // Removes the handlers added in InitComponet so that the static events do not keep calling
        // a destroyed component.
        OnItemTempBagNtfCallBack -= OnTempBagItemChange;
        OnTidyTempBagCallback -= OnTidyBagCallback;
        OnPackBagTidy -= OnPackBagTidyCallback;
        // Empties the shared warehouse page cache, so ShowStoreContentByPage requests pages from
        // the server again later.
        Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem.Clear();
        Instance = null;
    }

    public void OnEnable()
    {
        // Registered here and removed in OnDisable, so bag changes and batch-fetch replies reach
        // the panel only while it is enabled.
        MiracleEventCenter.Instance.Register<MiracleBagItemEvt>(UpdateBagItemEvt);
        EventDispatcher.Instance.AddEventListener((int)CmdItem.CmdItem_TempBagBatchItemRes, TempBagBatchItemRes);
        
        // On first activation, Unity calls OnEnable before Start. InitialBagData ends in ShowPage,
        // which runs InitComponet before m_allItemToggle and the store parent are used below.
        InitialBagData();
        ShowStoreItem();
        // All toggles are cleared before the first one is set, so the highlight matches
        // toggleIndex 0.
        for (int i = 0; i < btnItemtogls.Count; i++)
        {
            btnItemtogls[i].Set(false, true);
        }
        m_allItemToggle.value = true;
        toggleIndex = 0;

    }
    public void OnDisable()
    {
        // Resetting showType to -1 makes the next OpenBagDataByType see a change and rebuild the
        // grid.
        showType = -1;
        MiracleEventCenter.Instance.Unregister<MiracleBagItemEvt>(UpdateBagItemEvt);
        EventDispatcher.Instance.RemoveEventListener((int)CmdItem.CmdItem_TempBagBatchItemRes, TempBagBatchItemRes);
    }

    public void GemBreakRes(NetMsg msg)
    {
        // Only shows the success text. No bag data is touched here.
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE.BACKPACK_DIS_SUC), true, false);
    }

    //初始化整个背包数据
    public void InitialBagData()
    {
        // Copies the dictionary values so that the split below works on a snapshot.
        List<MiracleItemInfo> allbags = new List<MiracleItemInfo>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values);

        // Uses integer division, so partial rows do not count. For example, size 43 gives ownCount
        // 8, and row 8 (pos 40 to 44) is drawn locked by UpdateItemInfo.
        ownCount = (int) (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size / rowCount);
        if (items == null) items = new List<MiracleItemInfo>();
        if (equips == null) equips = new List<MiracleItemInfo>();
        // Both lists are cleared before refilling, so repeated calls never duplicate entries.
        equips.Clear();
        items.Clear();

        for (int i = 0; i < allbags.Count; i++)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(allbags[i].infoId);
            // Entries without an ItemInfo row go into neither list and are not shown on the
            // filtered tabs.
            if (info != null)
            {
                if (info.type == (int)UITargetType.UIEquip)
                {
                    equips.Add(allbags[i]);
                }
                else {
                    items.Add(allbags[i]);
                }
            }
        }
        
        // Index 0 is PackBackType.Pack, so this also redraws the equipment side after the lists
        // are rebuilt.
        ShowPage(0);
    }

    //点击分页按钮
    public void ShowPage(int idx)
    {
        // Returns before InitComponet when no hero role is online.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) return;
        InitComponet();
        // Passes the current showType, so a reset value of -1 opens the All tab. An unchanged type
        // skips the grid rebuild.
        OpenBagDataByType(showType);
        
        // Pack shows the body equipment and Store shows the warehouse. Any other value only
        // refreshes the bag tab above.
        switch ((PackBackType)idx)
        {
            case PackBackType.Pack:
                ShowEquipDetail();
                break;
            case PackBackType.Store:
                ShowStoreInfo();
                break;
        }
    }

    /// <summary>
    /// 打开背包对应分页里的物品信息
    /// </summary>
    /// <param name="type"></param>
    public void OpenBagDataByType(int type )
    {
        // Type 0 all  1 equip 2 material
        if (type == -1)
        {
            // Maps -1 to the All tab and checks its toggle so that the highlight matches.
            type = 0;
            m_allItemToggle.value = true;
        }
        // Clicking the tab that is already shown does nothing. Callers that need a redraw either
        // reset showType or call UpdatePackGrid directly.
        if (showType != type)
        {
            showType = type;
            // UpdatePackGrid may finish later in a load callback, while ResetBagView runs at once
            // on the current rows.
            UpdatePackGrid(type);
            ResetBagView();
        }
    }

    public void ResetWrapContent()
    {
        if (null != m_wrapcontent)
        {
            // Disabling the wrap content stops it from rebinding rows while SortPackGrid rewrites
            // data. SortPackGridData re-enables it.
            m_wrapcontent.enabled = false;
        }
    }

    public void OnMove(UIPanel panel)
    {
        // Rebinds the recycled rows to the current scroll position. The panel argument is not
        // read.
        if (null != m_wrapcontent)
            m_wrapcontent.WrapContent();
    }

    public void ClickPageBtn(GameObject go)
    {
        UIToggle item = go.GetComponent<UIToggle>();
    }

    #region body equip

    public void EquipDisable(int idx)
    {
        // The four hero stats are compared with each equipped item's requirements below.
        int occp = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        
        var phyc = Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
        var inte = Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
        var alig = Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
        var powe = Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
        var bodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        // Returns when there is no body-equipment dictionary for this occupation.
        if (bodyEquip == null) return;
        var itemList = new List<MiracleItemInfo>(bodyEquip.Values);
        for (int i = 0; i < itemList.Count; i++)
        {
            // The result is used without a null check, so every equipped infoId needs an
            // EquipBaseInfo row.
            var infoEquipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemList[i].infoId);
            //需求是检测到第一个不符条件的弹窗，然后返回不继续检测
            long needPowe = infoEquipBaseInfo.powerNed;
            long needAlig = infoEquipBaseInfo.aligNed;
            long needInte = infoEquipBaseInfo.intelNed;
            long needPhys = infoEquipBaseInfo.physNed;
            // Any single requirement above the hero's stat triggers the popup. For example,
            // powerNed 120 against stre 100 stops at this item.
            if ((needPowe > powe)
               || (needAlig > alig)
               || (needInte > inte)
               || (needPhys > phyc))
            {
                // The lambda captures the loop variable i. Because the method returns right after
                // this call, i still indexes the same item whenever the callback runs.
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
                {
                    m_BoxInfo.equipItemBox.ShowBodyEquipInfo((Proto.BodyPosition)itemList[i].pos);
                });
                // Selects the model at this body position and saves its rotation so that
                // ItemInfoClose can restore it.
                RotateModel(true, (int)itemList[i].pos);
                temppos = (int)itemList[i].pos;
                SetSelectState(temppos, true);
                return;
            }
        }
    }

    #endregion

    #region 身上现有装备/背包物品/背包材料
    public void ShowItemByType(UnityEngine.GameObject go)
    {
        // IndexOf returns -1 for an object that is not one of the tab buttons. toggleIndex stores
        // that value, but no tab is opened.
        int index = System.Array.IndexOf(m_btnItem, go);
        toggleIndex = index;
        if(index != -1)
            OpenBagDataByType(index);
    }
    /// <summary>
    /// 属性item
    /// </summary>
    /// <param name="go"></param>
    public void ShowAttrBute(GameObject go)
    {
        // Fetched before the switch, because each matching case passes the quality text and a
        // level from 1 to 4 to SetData.
        MiracleAttributeEquipment bb = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleAttributeEquipment>(AttrButeShowObj);

        // The panel is hidden first, so a name that matches no case leaves it hidden and the light
        // sprites unchanged.
        AttrButeShowObj.SetActive(false);
        // A "particle" child created by CreateParticle is turned off when its button is clicked.
        if (go.transform.Find("particle") != null)
            go.transform.Find("particle").gameObject.SetActive(false);
        switch (go.name)
        {
            //白色普通
            case "UI_Addition_01":
                // Exactly one of the four light sprites is shown per case, and its index is the
                // level minus one.
                AttrButeShowObj.SetActive(true);
                bb.SetData(Singleton<MiracleLanguageManager>.Instance.GetText((int)ITEMCOLOR.WHITE), 1, null);
                LightBtnobj[0].gameObject.SetActive(true);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            //绿色优秀
            case "UI_Addition_02":
                AttrButeShowObj.SetActive(true);
                bb.SetData(Singleton<MiracleLanguageManager>.Instance.GetText((int)ITEMCOLOR.GREEN), 2, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(true);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            //蓝色稀有
            case "UI_Addition_03":
                AttrButeShowObj.SetActive(true);
                bb.SetData(Singleton<MiracleLanguageManager>.Instance.GetText((int)ITEMCOLOR.BLUE), 3, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(true);
                LightBtnobj[3].gameObject.SetActive(false);
                break;
            //紫色史诗
            case "UI_Addition_04":
                AttrButeShowObj.SetActive(true);
                bb.SetData(Singleton<MiracleLanguageManager>.Instance.GetText((int)ITEMCOLOR.PURPLE), 4, null);
                LightBtnobj[0].gameObject.SetActive(false);
                LightBtnobj[1].gameObject.SetActive(false);
                LightBtnobj[2].gameObject.SetActive(false);
                LightBtnobj[3].gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// 关闭背包界面
    /// </summary>
    public void Close(GameObject go)
    {
        // Clears the info box and selection before hiding the panel. Resetting showType forces a
        // rebuild when the panel is next opened.
        ItemInfoClose(null);
        showType = -1;
        MiracleUIManager.Instance.HidePanel(UIType.UIWareHouse);
        Singleton<MiracleAllShopData>.Instance.HidenAllShopMenu();
        MiracleUIManager.Instance.UIShowTargetPanle(UIType.UINone);
    }

    #endregion

    /// <summary>
    /// 展示装备详情
    /// </summary>
    public void ShowEquipDetail()
    {
        // The mode must be set before ShowBodyItemInfo, which returns unless the mode is Pack.
        m_packBack = PackBackType.Pack;
        ShowBodyItemInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        ShowParticleForAttrbute();
    }

    /// <summary>
    /// 展示仓库信息
    /// </summary>
    public void ShowStoreInfo()
    {
        m_packBack = PackBackType.Store;
        // Leaving the Pack mode despawns the body models and stops any rotation.
        DestroyBodyModel();
        CreateStoreGrid();
        // The store panel and its tip are shown only in Store mode, and ShowShopInfo hides them
        // again.
        if (!m_storepanel.activeSelf)
            m_storepanel.SetActive(true);
        if (!m_storesTips.activeSelf)
            m_storesTips.SetActive(true);
    }

    /// <summary>
    /// 展示商店信息
    /// </summary>
    public void ShowShopInfo()
    {
        // Shop mode hides the store panel and its tip. ShowPage never selects this mode itself.
        m_packBack = PackBackType.Shop;
        DestroyBodyModel();
        if (m_storepanel.activeSelf)    
            m_storepanel.SetActive(false);
        if (m_storesTips.activeSelf)
            m_storesTips.SetActive(false);
    }

    /// <summary>
    /// 货币快捷兑换
    /// </summary>
    /// <param name="go"></param>
    public void CurrencyQuickExchange(GameObject go)
    {
        // Acts as a toggle: when the item info box is already open, this click only closes it.
        if (MiracleUIManager.Instance.UIIsActive(UIType.UIItemInfo))
        {
            MiracleUIManager.Instance.HidePanel(UIType.UIItemInfo);
            return;
        }
        // The menu type defaults to 2 and becomes 3 when the clicked button sits under
        // UI_CoinFrame, compared without regard to case.
        int type = 2;
        if (go.transform.parent.name.Equals("UI_CoinFrame", System.StringComparison.OrdinalIgnoreCase))
        {
            type = 3;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIBagCurrencyExchange>(UIType.UICurrencyExchange, Vector3.zero, (MiracleUIBagCurrencyExchange target) =>
        {
            target.ShowMenu(type);
        });
    }


    /// <summary>
    /// 关闭信息面板
    /// </summary>
    public void ItemInfoClose(GameObject go)
    {
        // Closes the shared item box, then undoes any model rotation and selection made by
        // EquipDisable or RotateModel.
        MiracleUIManager.Instance.CloseItemBox();

        if (selctTemp != null)
        {
            // Puts the selected model back to the rotation saved when it was selected.
            selctTemp.localRotation = initrotate;
            rotate = false;
            selctTemp = null;
        }
        selectposition = -1;
        HideAllSelectState();
    }

    #region right click
    //右键回收使用的
    public void RebackItemFromBackPack(int pos)
    {
        // Closes any open info box before the bag entry is read.
        ItemInfoClose(null);

        // The indexer throws KeyNotFoundException when no item is at pos.
        MiracleItemInfo backItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
    }
    //更改未能装备状态值
    public void UpdateBagUnEquipState(uint pos, bool flag)
    {
        // Position to row and column in rows of five; for example, pos 17 is row 3, column 2.
        // m_pages holds only the six recycled pages, so only the page currently bound to that
        // row is updated.
        int row = (int)pos / rowCount;
        int col = (int)pos % rowCount;
        for (int i = 0; i < m_pages.Count; i++)
        {
            if (m_pages[i].realIdx == row)
                m_pages[i].m_Items[col].UpdateUnEquipFlag(flag);
        }
    }
    public void UpdateBagErrorState(uint pos, bool inreback)
    {
        // Uses the same pos-to-row mapping as UpdateBagUnEquipState. When no page is bound to that
        // row, nothing is updated.
        int row = (int)pos / rowCount;
        int col = (int)pos % rowCount;
        for (int i = 0; i < m_pages.Count; i++)
        {
            if (m_pages[i].realIdx == row)
                m_pages[i].m_Items[col].UpdateErrorFlag(inreback);
        }
    }
    public void UpdateBagRebackState(uint pos, bool inreback)
    {
        // The reback flag is set only on the slot of the page that currently shows that row.
        int row = (int)pos / rowCount;
        int col = (int)pos % rowCount;
        for (int i = 0; i < m_pages.Count; i++)
        {
            if (m_pages[i].realIdx == row)
                m_pages[i].m_Items[col].UpdateInRebackBagFlag(inreback);
        }
    }
    /// <summary>
    /// 取消回收
    /// </summary>
    /// <param name="go"></param>
    public void CancelReback(GameObject go)
    {
        // Cancelling only closes the info box and clears the selection.
        ItemInfoClose(null);
    }
    /// <summary>
    /// 装备回退
    /// </summary>
    /// <param name="go"></param>
    public void EquipBack(GameObject go)
    {
        ItemInfoClose(null);
    }
    #endregion
    public void TidyPack(GameObject go)
    {
        // Sends a sort request for the bag. The redraw happens in OnPackBagTidyCallback when
        // OnPackBagTidy is invoked.
        CmdItemSortReq req = new CmdItemSortReq ();
        byte[] senddata = Message<ItemSortMessage>.Instance.GetData<CmdItemSortReq> (req);
        NetClient.Instance.SendData (senddata, true);
    }

    /// <summary>
    /// 整理rots
    /// </summary>
    public void SortPackGrid()
    {
        // The order matters here. The info box closes, the wrap content is disabled, then
        // re-enabled with new bounds, and finally the scroll resets.
        ItemInfoClose(null);
        ResetWrapContent();
        SortPackGridData();
        ResetBagView();
    }

    /// <summary>
    /// 更新某个物品的格子信息
    /// </summary>
    public void UpdateBagItemEvt(object o, MiracleBagItemEvt evt)
    {
        // Rebuilds equips and items first so that the filtered tab below reads the new split.
        InitialBagData();

		// On the All tab, only the changed positions are redrawn. Filtered tabs redraw every
		// visible row, because list indexes shift when items change.
		if (showType == 0) {
			bool needUpateSameEquip = false;
			for (int i = 0; i < evt.items.Count; i++) {
				UpdateItemGrid (evt.items[i].pos);
				if (!needUpateSameEquip) {
					// The flag is set when an item belongs to the hero's occupation or carries the
					// score value checked here. Once set, later items skip both checks.
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation (evt.items [i].infoId) ||
						evt.items [i].score == 99999999) {
						needUpateSameEquip = true;
					}
				}
				// Equipment, and items without an ItemInfo row, also set the flag so that all
				// visible equipment is redrawn.
				if (!needUpateSameEquip) {
					ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo (evt.items[i].infoId);
					if (info != null) {
						if(info.type == (int)UITargetType.UIEquip){
							needUpateSameEquip = true;
						}
					} else {
						needUpateSameEquip = true;
					}
				}
			}
			if (needUpateSameEquip) {
				UpdateSameEquip ();
			}
			// The stored grid id is cleared after the redraw.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID != 0) {
				Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID = 0;
			}
            
		} else if (showType == (int)MiracleEnumType.PackType.Equip || showType == (int)MiracleEnumType.PackType.Item)
		{
			ShowEquipOrItem (showType);
		}
        // Any open info box is closed after every bag change, on all tabs.
        ItemInfoClose(null);
    }
    /// <summary>
    /// 刷新职业相同的装备信息
    /// </summary>
    public void UpdateSameEquip()
    {
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage itemPage = m_pages[i];
            int idx = itemPage.realIdx;
            // Gives the first bag pos of the page's row. For example, realIdx 4 covers pos 20 to
            // 24.
            int i2 = idx * rowCount;
            for (int j = 0; j < rowCount; j++)
            {
                uint realid = (uint)(i2 + j);
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(realid))
                {
                    MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[realid];
                    // Only entries with base attributes are redrawn. Other slots keep what they
                    // show.
                    if (info.baseAttrs.Count > 0)
                    {
                       
                        // Compared against showOccupation, which ShowSecondOccEquip can switch. A
                        // match sets full item info, and otherwise ControlShowEquipUpDown(false,
                        // false) is applied.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsAccordOccupationItem(info.infoId, Singleton<MiracleHero>.Instance.showOccupation))
                        {
                            itemPage.m_Items[j].SetItemInfo(info);
                        }
                        else {
                            itemPage.m_Items[j].ControlShowEquipUpDown(false, false);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新背包格子
    /// </summary>
    /// <param name="type"></param>
    public void UpdatePackGrid(int type)
    {
        if (m_packitem == null)
        {
            // While the prefab loads, drawing waits in this callback. Once m_packitem is set,
            // later calls draw at once.
            MiracleResourceManager.Instance.LoadUIAssetBundle("packitem", MiracleEnumType.TargetType.UITexture, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                m_packitem = (GameObject)asset;
                SubUpdatePackGrid(type);
            });
        }
        else {
            SubUpdatePackGrid(type);
        }
    }

    public void SubUpdatePackGrid(int type)
    {
        // Types other than All, Equip and Item draw nothing.
        switch ((MiracleEnumType.PackType)type)
        {
            case MiracleEnumType.PackType.All:
                ShowAllItem();
                break;
            case MiracleEnumType.PackType.Equip:
            case MiracleEnumType.PackType.Item:
                ShowEquipOrItem(type);
                break;
        }
    }

    /// <summary>
    /// 展现所有物品列表
    /// </summary>
    public void ShowAllItem()
    {
        if (null != m_bagparent.transform)
        {
            // The first call builds six row objects. After that, the same six are refreshed, and
            // the wrap content moves them as the view scrolls.
            if (isCreateBag)
            {
                InitComponet();
                m_pages.Clear();
                Singleton<ToolHelper>.Instance.DestroyTransChilds(m_bagparent.transform);
                for (int i = 0; i < 6; i++)
                {
                    GameObject obj = NGUITools.AddChild(m_bagparent, m_packitem);
                    obj.name = i.ToString();
                    // Each row object is turned 90 degrees about Z when it is added.
                    obj.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
                    MiracleUIItemPage page = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(obj);
                    page.SetGridType(ItemGridType.TurntablePack);
                    m_pages.Add(page);
                }
                // Sets the wrap bounds and binds rows through UpdateItemInfo, so the new pages are
                // filled here instead of in the loop below.
                SortPackGridData();
                isCreateBag = false;
            }
            else {
                   
                // Refreshes each existing page from the dictionary at the row it currently shows.
                for (int i = 0; i < m_pages.Count; i++)
                {
                    MiracleUIItemPage itemPage = m_pages[i];
                    int idx = itemPage.realIdx;
                    int i2 = idx * rowCount;
                    for (int j = 0; j < rowCount; j++)
                    {
                        uint realid = (uint)(i2 + j);
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(realid))
                        {
                            MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[realid];
                            itemPage.m_Items[j].SetItemInfo(info);
                        }
                        else {
                            //小于总容量
                            
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size > realid)
                            {
                                itemPage.m_Items[j].SetItemInfo(null);
                            }
                            else {
                                itemPage.m_Items[j].LockItemGrid();
                            }
                        }
                    }
                }
            }
            // Runs after both paths so that the view starts at the top.
            ResetBagView();
        }
    }
    /// <summary>
    /// 临时物品
    /// </summary>
    public void ShowStoreItem()
    {
        // Loads the store slot prefab on first use. Later calls reuse it.
        if (m_storeitem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_StoreItem", MiracleEnumType.TargetType.UITexture, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                m_storeitem = (GameObject)asset;
                CreateStoreItem(m_storeitem);
            });
        }
        else
        {
            CreateStoreItem(m_storeitem);
        }
    }
     public void CreateStoreItem(GameObject prb_store)
     {
         if (m_storeparent)
         {
             // Slots are created only when the parent has no children, so later calls reuse the
             // existing slots.
             if (m_storeparent.transform.childCount == 0)
             {
                 storeItems.Clear();
                    for (int i = 0; i < PageSize; i++)
                    {
                        GameObject obj = NGUITools.AddChild(m_storeparent, prb_store);
                        MiracleStoreItem storedata = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleStoreItem>(obj);
                        storedata.SetData(null);
                        storeItems.Add(storedata);
                    }
             }
                    // Finds the largest pos in TempItemBag, starting from 0, so an empty list
                    // keeps 0.
                    int maxPos = 0;
                    MiracleUILotto.TempItemBag.ForEach(bag =>
                    {
                        if (maxPos < bag.pos) maxPos = (int)bag.pos;
                    });
                    // When every pos fits inside the current children, items are placed directly
                    // by pos.
                    if (maxPos < m_storeparent.transform.childCount)
                    {
                        for (int i = 0; i < MiracleUILotto.TempItemBag.Count; i++)
                        {
                            storeItems[(int)MiracleUILotto.TempItemBag[i].pos].SetData(MiracleUILotto.TempItemBag[i]);
                        }
                    }
                    else
                    {
                        // Adds whole rows of 5 until maxPos fits. With 30 children, maxPos 32 adds
                        // 5 (35 slots), and maxPos 37 adds 10 (40 slots).
                        int addNum = (Mathf.FloorToInt((maxPos - m_storeparent.transform.childCount) / 5f) + 1) * 5;
                        DebugUtil.Log("Not enough ,maxPos:" + maxPos + " addNum：" + addNum);
                        // All slots are cleared before refilling, so stale items do not remain
                        // after the grid grows.
                        for (int i = 0; i < storeItems.Count; i++)
                        {
                            storeItems[i].SetData(null);
                        }

                        for (int i = 0; i < addNum; i++)
                        {
                            // Nothing is added while the prefab is null.
                            if (prb_store != null)
                            {

                                GameObject obj = NGUITools.AddChild(m_storeparent, prb_store);
                                MiracleStoreItem storedata = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleStoreItem>(obj);
                                storedata.SetData(null);

                                storeItems.Add(storedata);
                            }
                        }

                        for (int i = 0; i < MiracleUILotto.TempItemBag.Count; i++)
                        {
                            storeItems[(int)MiracleUILotto.TempItemBag[i].pos].SetData(MiracleUILotto.TempItemBag[i]);
                        }

                    }
                    // Lays out the grid again after slots are added or changed.
                    m_storeparent.GetComponent<UIGrid>().Reposition();
         }
     }
     public void ClearTempbag()
     {
         // Clears the data of every store slot without removing any slot objects.
         for (int i = 0; i < storeItems.Count; i++)
         {
             storeItems[i].SetData(null);
         }
     }

    public void OnTempBagItemChange(List<Proto.TempItemBag> tempItembag)
    {
        // Changes are ignored while the panel is inactive. The next OnEnable refills the store
        // from the TempItemBag in place then.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        InitialBagData();
        // This static action is invoked only when something is attached to it.
        if (null != MiracleTurntableController.UpdateTempBagTips)
        {
           
            MiracleTurntableController.UpdateTempBagTips();
        }
       
        // Only the count of the argument is checked. Slot contents always come from
        // MiracleUILotto.TempItemBag.
        if (tempItembag.Count == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE.BACKPACK_EQUIP_NOTEMPTY), true, false);
            ClearTempbag();
            // Setting showType to 0 and calling UpdatePackGrid directly redraws the All tab
            // without the change check in OpenBagDataByType.
            showType = 0;
            UpdatePackGrid(0);
                btnItemtogls[0].Set(true, true);
                toggleIndex = 0;
            return;
        }
        else
        {
            // Shows the same tip as the empty case, then rebuilds the store slots from the current
            // list.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE.BACKPACK_EQUIP_NOTEMPTY), true, false);
            RefreshTempBagData();
            showType = 0;

                UpdatePackGrid(0);

                // The first tab toggle is set and toggleIndex follows it, so a later tidy callback
                // redraws the All tab.
                btnItemtogls[0].Set(true, true);
                toggleIndex = 0;
        }
    }
    /// <summary>
    /// 刷新临时物品
    /// </summary>
    public void RefreshTempBagData()
    {
        
        // Clears every slot's data before the grid check and placement.
        for (int i = 0; i < storeItems.Count; i++)
        {
            storeItems[i].SetData(null);
        }

        // Clear every slot before placing items by pos, so slots emptied since the last update do
        // not keep old items. The grid is grown first when a held pos is beyond its slots.
        CreateStoreItem(m_storeitem);
        for (int i = 0; i < MiracleUILotto.TempItemBag.Count; i++)
        {
            storeItems[(int)MiracleUILotto.TempItemBag[i].pos].SetData(MiracleUILotto.TempItemBag[i]);
        }
    }
    /// <summary>
    /// 追加临时物品
    /// </summary>
    /// <param name="OneOrTenItems"></param>
    public void AppendTempBagItem(List<TempItemBag> OneOrTenItems)
    {
        // Adds one new slot for each item at the end of the grid rather than filling cleared
        // slots. Each new slot is named after its infoId.
        for (int i = 0; i < OneOrTenItems.Count; i++)
        {
            GameObject go = NGUITools.AddChild(m_storeparent, m_storeitem);
            go.name = OneOrTenItems[i].infoId.ToString();
            // The prefab must carry MiracleStoreItem, because GetComponent returns null otherwise.
            MiracleStoreItem item = go.GetComponent<MiracleStoreItem>();
            item.SetData(OneOrTenItems[i]);
            storeItems.Add(item);
        }
        // Lays out the grid again so that the appended slots take their places.
        m_storeparent.GetComponent<UIGrid>().Reposition();
    }

    public void OnPackBagTidyCallback()
    {
        // Goes straight to UpdatePackGrid with the last tab index, bypassing the showType change
        // check, so the sorted data is drawn even on the same tab.
        UpdatePackGrid(toggleIndex);
    }
    /// <summary>
    /// 展示装备或者道具
    /// </summary>
    /// <param name="type"></param>
    public void ShowEquipOrItem(int type)
    {
        List<MiracleItemInfo> allbags = null;

		// Any other type leaves allbags null and returns without drawing.
		if (type == (int)MiracleEnumType.PackType.Equip) {
            allbags = equips;
		} else if (type == (int)MiracleEnumType.PackType.Item) {
            allbags = items;
        }

        if (allbags == null) return;
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage itemPage = m_pages[i];
            int idx = itemPage.realIdx;
            int i2 = idx * rowCount;

            for (int j = 0; j < rowCount; j++)
            {
                // Here realid is an index into the filtered list, not a bag pos. For example, page
                // realIdx 2, column 3 reads list entry 13.
                int realid = i2 + j;
                //小于当前背包大小显示背包物品
                if (realid < allbags.Count)
                {
                    itemPage.m_Items[j].SetItemInfo(allbags[realid]);
                }
                else
                {
                    //小于总容量
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size > realid)
                    {
                        itemPage.m_Items[j].SetItemInfo(null);
                    }
                    else
                    {
                        itemPage.m_Items[j].LockItemGrid();
                    }
                }

            }
        }
    }

    /// <summary>
    /// 根据一键整理后的数据刷新背包
    /// </summary>
    public void SortPackGridData()
    {
        // This count includes the locked rows shown beyond the bag size, capped at maxSize.
        uint existsize = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size + lockCount;
        if (existsize > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize)
        {
            existsize = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize;
        }
        // Gives the index of the last row. For example, size 40 and maxSize 100 give 50 slots and
        // romcount 9, while size 95 caps at 100 and gives 19.
        int romcount = (int)existsize / rowCount - 1;

        if (null != m_wrapcontent)
        {
            m_wrapcontent.minIndex = 0;
            m_wrapcontent.maxIndex = romcount;
            // Wires UpdateItemInfo as the row binder before the wrap content is enabled, so the
            // rows drawn next use it.
            m_wrapcontent.onInitializeItem = UpdateItemInfo;
            m_wrapcontent.enabled = true;
            // Orders the children by scroll position and then binds each one to its row.
            m_wrapcontent.SortBasedOnScrollMovement();
            m_wrapcontent.WrapContent();
        }
    }

    #region 与服务器交互

    public void ResetBagView()
    {
        if (null != scrollView)
        {
            // Resets the scroll, zeroes the x offset and the clip offset, then moves the view by
            // 0.01 through Scroll.
            scrollView.ResetPosition();
            Vector3 temp = m_scrollview.transform.localPosition;
            m_scrollview.transform.localPosition = new Vector3(0, temp.y, 0);
            m_panel.clipOffset = new Vector2(0, 0);
            scrollView.Scroll(0.01f);
        }
    }
    /// <summary>
    /// 更新某个格子信息
    /// </summary>
    /// <param name="position"></param>
    public void UpdateItemGrid(uint position)
    {
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage itemPage = m_pages[i];
            int idx = itemPage.realIdx;
            int i2 = idx * rowCount;
            for (int j = 0; j < rowCount; j++)
            {
                uint realid = (uint)(i2 + j);
				// Only the page holding this pos is changed, and the inner loop stops once the pos
				// is found.
				if(realid == position){
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(realid))
					{
						MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[realid];
						//count== 0 的时候删除item
						if(info.count == 0)
						{
							itemPage.m_Items[j].SetItemInfo(null);
							Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Remove(realid);
							break;
						}
						itemPage.m_Items[j].SetItemInfo(info);
					}
					else {
						// A pos missing from the dictionary is drawn empty.
						itemPage.m_Items[j].SetItemInfo(null);
					}
					break;
				}
            }
        }
    }
    /// <summary>
    /// 通用更新背包box
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    public void UpdateItemInfo(GameObject go, int wrapIndex, int realIndex)
    {
        MiracleUIItemPage page = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(go);
        int idx = 0;
        // A negative realIndex falls back to wrapIndex as the row number.
        if (realIndex < 0)
        {
            idx = wrapIndex;
        }
        else
        {
            idx = realIndex;
        }
		// On the All tab, cells read the dictionary by bag pos idx * rowCount + j. Rows at or past
		// ownCount are locked.
		if (showType == (int)MiracleEnumType.PackType.All) {
			//所有物品展示
			if (idx < ownCount) {
				int i2 = idx * rowCount;
				for (int j = 0; j < rowCount; j++) {
					uint realid = (uint)(i2 + j);
					MiracleItemInfo info = null;
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey (realid)) {
						info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic [realid];
					}
					page.SetItemInfo (info, idx, j);
				}
			} else {
				//没有物品需要锁住
				page.LockPackItem (idx);
			}
		} else if (showType == (int)MiracleEnumType.PackType.Equip || showType == (int)MiracleEnumType.PackType.Item) {
			List<MiracleItemInfo> all = null;
			//装备
			if (showType == (int)MiracleEnumType.PackType.Equip) {
				all = equips;
			} else {
				//道具材料
				all = items;
			} 

			if (all == null)
				return;
			// Filtered tabs index the list by row and column. Rows at or past ownCount are locked
			// even when the list is shorter.
			if (idx < ownCount) {
				int i2 = idx * rowCount;
				for (int j = 0; j < rowCount; j++) {
					int realid = i2 + j;
					MiracleItemInfo info = null;
					if (realid < all.Count) {
						info = all [realid];
					}
					page.SetItemInfo (info, idx, j);
				}
			} else {
				//没有物品需要锁住
				page.LockPackItem (idx);
			}
		}
    }

    public void ItemBagSizeNtf(CmdItemAddItemBagSizeNtf ntf)
    {
        // Passes the new size from the notification to UnlockBag.
        UnlockBag(ntf.currSize);
    }

    public void UnlockBag(uint totalsize)
    {
        //解锁当前格子
        uint existsize = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size + lockCount;
        if (existsize > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize)
        {
            existsize = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize;
        }
        // Recomputed from BackPack.size, so that value must already hold the new size for the
        // right rows to unlock.
        ownCount = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size / rowCount);
        int romcount = (int)existsize / rowCount - 1;
        if (null != m_wrapcontent)
        {
            m_wrapcontent.minIndex = 0;
            m_wrapcontent.maxIndex = romcount;
        }
        // With existsize 50 (romcount 9), a gap of 10 opens row 7, a gap of 3 opens row 8 and a
        // gap of 0 opens row 9. The subtraction is unsigned, so a totalsize above existsize wraps
        // to a large value and takes this branch.
        if (existsize - totalsize > rowCount)
        {
            UnLockItemGrid(romcount - 2);
        }
        else if (existsize - totalsize > 0)
        {
            UnLockItemGrid(romcount - 1);

        }
        else
        {
            UnLockItemGrid(romcount);
        }
    }

    public void UnLockItemGrid(int position)
    {
        // Only a page currently bound to that row is opened. A row that is scrolled out of view
        // changes no page.
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage itemPage = m_pages[i];
            for (int j = 0; j < rowCount; j++)
            {
                if (itemPage.realIdx == position)
                {
                    itemPage.OpenPackItem();
                    break;
                }
            }
        }
    }

    #endregion


    public void ShowSecondOccEquip(GameObject go)
    {
        var occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        // Switching needs occupation grade 2 or higher and at least two entries in OccBodyItemDic.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade < 2)
            return;

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Count < 2)
            return;

        List<int> bodyEquipOccList = new List<int>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Keys);

        // Toggles between the hero's own occupation and the first other nonzero key in dictionary
        // order.
        if (Singleton<MiracleHero>.Instance.showOccupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
        {
            for (int i = 0; i < bodyEquipOccList.Count; i++)
            {
                if (bodyEquipOccList[i] != Singleton<MiracleHero>.Instance.showOccupation && bodyEquipOccList[i] != 0)
                {
                    Singleton<MiracleHero>.Instance.showOccupation = bodyEquipOccList[i];
                    break;
                }
            }
        }
        else
        {
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }
        // Redraws the body and the bag so that equipment matching the shown occupation is marked
        // again.
        ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation);
        UpdateSameEquip();
    }

    /// <summary>
    /// 点击身体装备
    /// </summary>
    /// <param name="go"></param>
    public void ClickBodyEquip(GameObject go)
    {
        ItemInfoClose(null);
    }

    public void SetSelectState(int pos, bool state)
    {
    }

    public void HideAllSelectState()
    {
        temppos = -1;
    }

    public Proto.BodyPosition CalculateBodyPosition(int occp, int pos)
    {
        // Armor is the result for any pos that matches no case.
        Proto.BodyPosition bodyPos = Proto.BodyPosition.BodyPosition_Armor;
        switch (pos)
        {
            case (int)EquipPos.EquipPos_HandLeft:
                bodyPos = Proto.BodyPosition.BodyPosition_WeaponLeft;
                break;
            case (int)EquipPos.EquipPos_HandRight:
                bodyPos = Proto.BodyPosition.BodyPosition_WeaponRight;
                break;
            case (int)EquipPos.EquipPos_HandDouble:
                bodyPos = Proto.BodyPosition.BodyPosition_WeaponRight;
                break;
            case (int)EquipPos.EquipPos_Head:
                bodyPos = Proto.BodyPosition.BodyPosition_Head;
                break;
            case (int)EquipPos.EquipPos_Armor:
                bodyPos = Proto.BodyPosition.BodyPosition_Armor;
                break;
            case (int)EquipPos.EquipPos_Leg:
                bodyPos = Proto.BodyPosition.BodyPosition_Leg;
                break;
            case (int)EquipPos.EquipPos_Gauntlets:
                bodyPos = Proto.BodyPosition.BodyPosition_Hand;
                break;
            case (int)EquipPos.EquipPos_Shoot:
                bodyPos = Proto.BodyPosition.BodyPosition_Boot;
                break;
            case (int)EquipPos.EquipPos_Neck:
                bodyPos = Proto.BodyPosition.BodyPosition_Neck;
                break;
            case (int)EquipPos.EquipPos_Ring:
                // A ring goes to the right slot when the occupation's body equipment has no entry
                // under key 7, and to the left slot otherwise.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(7))
                {
                    bodyPos = Proto.BodyPosition.BodyPosition_RingRight;
                }
                else {
                    bodyPos = Proto.BodyPosition.BodyPosition_RingLeft;
                }
                break;
            case (int)EquipPos.EquipPos_HandAll:
                // This weapon type goes right when key 2 is empty in the occupation's body
                // equipment, and left otherwise.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(2))
                {
                    bodyPos = Proto.BodyPosition.BodyPosition_WeaponRight;
                }
                else {
                    bodyPos = Proto.BodyPosition.BodyPosition_WeaponLeft;
                }
                break;
        }
        return bodyPos;
    }

    public void DestroyBodyModel()
    {
        // Stops rotation, drops the selected model and returns all equipment models to the spawn
        // pool.
        rotate = false;
        selctTemp = null;
        MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }

    public void RotateModel(bool rotate, int pos)
    {
        // Only positions that have a spawned model are selected. The previous model is restored
        // before the selection switches.
        if (MiracleUISpawnPool.Instance.m_model.ContainsKey(pos))
        {
            if (selctTemp != null)
            {
                selctTemp.localRotation = initrotate;
            }
            selctTemp = MiracleUISpawnPool.Instance.m_model[pos];
            if (selctTemp != null)
            {
                // Saves the model's current angles as the rotation to restore later.
                initrotate = Quaternion.Euler(selctTemp.eulerAngles);
                this.rotate = rotate;
            }
        }
    }

    /// <summary>
    /// 显示身体所有装备信息
    /// </summary>
    /// <param name="occp">展示职业</param>
    public void ShowBodyItemInfo(int occp)
    {
        // Does nothing unless the panel is in Pack mode. Otherwise the spawned body models are
        // cleared.
        if (m_packBack != PackBackType.Pack) { return; }
        DestroyBodyModel();
    }

    public void SetWingInfo(int occ)
    {
        InitComponet();
    }

    public bool CanActiveWing(int occ)
    {
        var minfo=Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMiracleWingByOccupation(occ);
        var wingInfo=InfoMgr<WingInfo>.Instance.GetInfo(minfo.id);
        // Only a wing at level 10 can return true. At any other level the result is false.
        if (minfo.level==10) {
            for (int i = 0; i < wingInfo.partMaterial.Length; i++) {
                string material=wingInfo.partMaterial[i];
                string attr=wingInfo.partAttr[i];
                // An empty material entry ends the check with false, even if later parts could be
                // activated.
                if (material=="") {
                    return false;
                }
                // The material string has the form "id#count". For example, "5001#3" needs three
                // of item 5001 in the pack.
                int infoid=int.Parse(material.Split('#')[0]);
                int num=int.Parse(material.Split('#')[1]);
                int packnum=Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(infoid);
                bool hasActive=false;
                // A part counts as already active when its index i appears in minfo.part.
                for (int j = 0; j < minfo.part.Count; j++) {
                    if (minfo.part[j]==i) {
                        hasActive=true;
                        break;
                    }
                }
                // Returns true for the first part that is not yet active and whose required count
                // the pack holds.
                if (hasActive==false&&num<=packnum) {
                    return true;
                }
            }
        }
        return false;
    }

    #region 仓库
    public void GetStoreItemByPage(GameObject go)
    {
        // Closes the item box only. No page is loaded here.
        CloseItemBox();
    }

    public void CloseItemBox()
    {
        if (MiracleUIManager.Instance.UIIsActive(UIType.UIItemInfo))
        {
            // Closing goes through the item box's own Close, and only while that UI is active.
            MiracleUIItemBoxInfo com = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(UIType.UIItemInfo);
            com.Close(null);
        }
    }

    int unlockstoreprice=0;
    public void Confirm(){

        // When the ticket balance covers unlockstoreprice, the unlock request is sent. Otherwise
        // the prompt closes and the treasure mall opens with shop type 1.
        if (unlockstoreprice <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
        {
            OnCmdDepotUnlockReq();
        }
        else
        {
            Singleton<MiracleShopData>.Instance.UIShopType = 1;
            MiracleUIManager.Instance.HidePanel(UIType.UIPromptBox);
            Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(TotalShopType.UITreasureMall);
        }

    }
    public void OnCmdDepotUnlockReq()
    {
        CmdDepotUnlockReq req = new CmdDepotUnlockReq();
        byte[] senddata = Message<WareHouseUnlock>.Instance.GetData<CmdDepotUnlockReq>(req);
        NetClient.Instance.SendData(senddata, true);
    }
    public void TidyStore(GameObject go)
    {
        // The info box is closed before the sort request is sent. DepotSortRes handles the reply.
        ItemInfoClose(null);
        CmdDepotSortReq req = new CmdDepotSortReq();
        byte[] senddata = Message<WareHouseSort>.Instance.GetData<CmdDepotSortReq>(req);
        NetClient.Instance.SendData(senddata, true);
	}
    public int currentpage;
    public void ShowStorePrePage(GameObject go)
    {
        // Paging wraps around: from page 0, the previous page is the last page, PageNum - 1.
        int idx = currentpage - 1;
        if (idx < 0)
        {
			idx = (int)Singleton<MiracleWareHouseMessage>.Instance.PageNum - 1;
        }
        ShowStoreContentByPage(idx);
    }
    public void ShowStoreNextPage(GameObject go)
    {
        // Paging past the last page wraps to page 0.
        int idx = currentpage + 1;
        if (idx >= (int)Singleton<MiracleWareHouseMessage>.Instance.PageNum)
        {
            idx = 0;
        }
        ShowStoreContentByPage(idx);
    }
    //使用某个物品
    public void UseItem(ulong itemID, uint pos)
    {
        // Uses exactly one of the item at this bag pos.
        CmdItemUseReq req = new CmdItemUseReq();
        req.pos = pos;
        req.itemId = itemID;
        req.count = 1;
        byte[] senddata = Message<ItemUseMessage>.Instance.GetData<CmdItemUseReq>(req);
        NetClient.Instance.SendData(senddata, true);
    }
    /// <summary>
    /// 使用气血、法力包
    /// </summary>
    /// <param name="shopid"></param>
    public void UseEnergyItem(int shopid, int type)
    {
        ShopItenInfo itemInfo = InfoMgr<ShopItenInfo>.Instance.GetInfo(shopid);
        // An unknown shop id does nothing.
        if (itemInfo == null) return;

        int itemid = itemInfo.itemID;
        // When the bag holds the item, the use-more box opens with the first stack's count as the
        // maximum. Otherwise the shop box for this id opens.
        List<MiracleItemInfo> energyItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(itemid);
        ///背包有这个物品,直接打开使用多个道具界面///
        if (energyItem.Count > 0)
        {
            // useParamStr must be an integer string, or the int.Parse below throws.
            var infoItem = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
            //发送给服务器的是一次使用加固定多少
            long onceCount = int.Parse(infoItem.useParamStr);
            //背包有的最多数量
            int maxCount = (int)energyItem[0].count;

            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
            {

                m_BoxInfo.useMoreBox.ShowUseMoreBox(energyItem[0], infoItem, maxCount);


            });
        }
        else
        {
            //没有就直接弹窗提示商店购买
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(UIType.UIItemInfo, Vector3.zero, (MiracleUIItemBoxInfo m_BoxInfo) =>
            {

                m_BoxInfo.shopItemBox.ShowItemInfo(shopid, Vector3.zero, CurrencyType.CurrencyType_Coin);


            });
        }


    }
    public void AddLifeEnergy(GameObject go)
    {
        // 气血满的
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool >= maxHp)
        {
            // A pool at or above maxHp from ConstData stops here without opening any box.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE.backpack_failed_hp_max), true, false);
            return;
        }

        int shopid = 1001;
        UseEnergyItem(shopid, (int)ENERGYTYPE.LIFE);
    }

    public void AddMagicEnergy(GameObject go)
    {
        List<MiracleItemInfo> items = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(1002);
		//法力满的
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool >= maxMp)
		{
            // A full mana pool shows the language-table tip and no box opens.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)LANGUAGE.backpack_failed_mp_max), true, false);
			return;
		}

        int shopid = 1002;
        UseEnergyItem(shopid, (int)ENERGYTYPE.MAGIC);
    }

    public void ShowStoreContentByPage(int idx)
    {
        // A cached page is shown at once and becomes currentpage. An uncached page is requested,
        // and currentpage changes when DepotItemListRes handles the reply.
        if (Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem.ContainsKey((uint)idx))
        {
            currentpage = idx;
			List<MiracleItemInfo> items_info = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)idx];
            ShowStorePageInfo(items_info);
        }
        else {
            OpenStoreHouse(idx);
        }
        CloseItemBox();
    }

    /// <summary>
    /// 填充仓库格子
    /// </summary>
    /// <param name="list"></param>
    public void ShowStorePageInfo(List<MiracleItemInfo> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
			int row = ((int)list[i].pos)/5;
			int col = ((int)list[i].pos)%5;
        }
    }
    /// <summary>
    /// 打开某个仓库
    /// </summary>
    /// <param name="idx"></param>
    public void OpenStoreHouse(int idx)
    {
        // Asks the server for one warehouse page.
        CmdDepotItemListReq req = new CmdDepotItemListReq();
        req.page = (uint)idx;
        byte[] senddata = Message<OpenWareHousePages>.Instance.GetData<CmdDepotItemListReq>(req);
        NetClient.Instance.SendData(senddata, true);
    }

    public void DepotItemListRes(NetMsg msg)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.data))
        {
            // Each protocol item is converted into a new MiracleItemInfo.
            CmdDepotItemListRes res = Serializer.Deserialize<CmdDepotItemListRes>(ms);
            //客户端数据
            List<MiracleItemInfo> itemList = new List<MiracleItemInfo>();
            for (int i = 0; i < res.items.Count; i++)
            {
                MiracleItemInfo itemInfo = new MiracleItemInfo();
                itemInfo.Data2ItemData(res.items[i]);
                itemList.Add(itemInfo);
            }
            // Replaces the cached list for that page and makes it the current page.
            Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[res.page] = itemList;
            currentpage = (int)res.page;
            ShowStorePageInfo(itemList);
        }
    }

    /// <summary>
    /// 展示仓库格子
    /// </summary>
    public void CreateStoreGrid()
    {
        // The first call may wait for the prefab load. Later calls show currentpage directly.
        if (isCreateStore)
        {
            ShowStoreContentByPage(currentpage);
        }
        else
        {
            isCreateStore = true;
            if (m_packitem == null)
            {
                MiracleResourceManager.Instance.LoadUIAssetBundle("packitem", MiracleEnumType.TargetType.UITexture, typeof(GameObject), (UnityEngine.Object asset) =>
                {
                    m_packitem = (GameObject)asset;
                    SubCreateStoreGrid();
                });
            }
            else
            {
                SubCreateStoreGrid();
            }
        }
    }
    public void SubCreateStoreGrid()
    {
        // Shows whichever page is current, loading it from the server if it is not cached.
        ShowStoreContentByPage(currentpage);
    }

    public void DepotSortRes(NetMsg msg)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.data))
        {
            CmdDepotSortRes res = Serializer.Deserialize<CmdDepotSortRes>(ms);
            // Rebuilds the cache of every page in the reply, but redraws only the current page.
            for (int j = 0; j < res.all.Count; j++)
            {
                List<MiracleItemInfo> itemList = new List<MiracleItemInfo>();
                for (int i = 0; i < res.all[j].items.Count; i++)
                {
                    MiracleItemInfo itemInfo = new MiracleItemInfo();
                    itemInfo.Data2ItemData(res.all[j].items[i]);
                    itemList.Add(itemInfo);
                }
                Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[res.all[j].page] = itemList;
                if (currentpage == res.all[j].page)
                {
                    ShowStorePageInfo(itemList);
                }
            }
        }
    }
    /// <summary>
    /// 装备放入仓库
    /// </summary>
    /// <param name="msg"></param>
    public void DepotItemInRes(NetMsg msg)
    {
        // Only closes the item box.
        MiracleUIManager.Instance.CloseItemBox();
    }

    public void DepotItemUpdateNtf(NetMsg msg)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.data))
        {
            CmdDepotItemUpdateNtf ntf = Serializer.Deserialize<CmdDepotItemUpdateNtf>(ms);

            //客户端数据
            List<MiracleItemInfo> itemList = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)currentpage];

            for (int i = 0; i < ntf.item.Count; i++)
            {
                // Entries are matched by pos. A match is updated in place, and an unmatched pos is
                // appended as a new entry.
                MiracleItemInfo itemInfo = itemList.Find(info => info.pos == ntf.item[i].pos);
                if (itemInfo != null)
                {
                    itemInfo = itemInfo.Data2ItemData(ntf.item[i]);
                }
                else
                {
                    MiracleItemInfo info = new MiracleItemInfo();
                    info.Data2ItemData(ntf.item[i]);
                    itemList.Add(info);
                }
            }
            ShowStorePageInfo(itemList);

        }
    }
    /// <summary>
    /// 装备放到背包
    /// </summary>
    /// <param name="msg"></param>
    public void DepotItemOutRes(NetMsg msg)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream(msg.data))
        {
            // The info box is closed before the reply is parsed. GetUIRoot's result is used
            // directly.
            MiracleUIItemBoxInfo com = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(UIType.UIItemInfo);
            com.Close(null);
            CmdDepotItemOutRes res = Serializer.Deserialize<CmdDepotItemOutRes>(ms);

            //客户端数据
            List<MiracleItemInfo> itemList = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)currentpage];
            // Removes every cached entry at the withdrawn depot pos from the current page.
            itemList.RemoveAll(info => info.pos == res.depotPos);

            ShowStorePageInfo(itemList);

        }
    }
    #endregion

    #region 粒子特效
    public void ShowParticleForAttrbute()
    {
    }

    public void CreateParticle(GameObject parent)
    {
        // A child named "particle" is reused by turning it on. Otherwise the effect is loaded
        // asynchronously.
        if (parent.transform.Find("particle") != null)
        {
            parent.transform.Find("particle").gameObject.SetActive(true);
        }
        else
        {

            UnityEngine.Object particle = null;

            MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_beibaoqianghua/Fx_bugqianghua_01", MiracleEnumType.TargetType.FX, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                particle = asset as UnityEngine.Object;
                GameObject ga = (GameObject)Instantiate(particle, Vector3.zero, Quaternion.identity);
                ga.transform.parent = parent.transform;
                // Naming it "particle" lets the next CreateParticle call and ShowAttrBute find it.
                ga.name = "particle";
                ga.transform.localScale = Vector3.one;
                ga.transform.localPosition = Vector3.zero;
                ga.transform.localEulerAngles = Vector3.zero;
                // Layer 5 is Unity's built-in UI layer. Only the root and its direct children are
                // set here.
                ga.layer = 5;
                for (int i = 0; i < ga.transform.childCount; i++)
                {
                    ga.transform.GetChild(i).gameObject.layer = 5;
                    MeshRenderer mesh = ga.transform.GetChild(i).GetComponent<MeshRenderer>();
                    if (mesh != null)
                    {
                        // Writing to sharedMaterial changes the material asset itself, so every
                        // renderer sharing it gets render queue 3500.
                        mesh.sharedMaterial.renderQueue = 3500;
                    }
                    ParticleSystem sys = ga.transform.GetChild(i).GetComponent<ParticleSystem>();
                    if (sys != null && sys.renderer.sharedMaterial != null)
                    {
                        sys.renderer.sharedMaterial.renderQueue = 3500;
                    }
                }
                ga.SetActive(true);
            });
        }
    }
    #endregion
}
