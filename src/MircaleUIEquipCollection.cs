/*
 * Drives the god-equipment collection window, where entries are picked from a scrolling list and
 * shown as ten body slots, ten set-attribute labels and either an activation panel or a strength
 * panel. InitComponet caches every widget once and must run before the other UI methods; several
 * public entry points call it themselves. Picking a list entry sends a data request. The protobuf
 * callbacks registered in OnEnable overwrite the hero's HeroGodEquipData and then call
 * FreshPanleState. FreshPanleState redraws everything in a fixed order: InitPutAttr sets
 * m_godEquipData, and ShowBodyItemInfo and UpdateActiveAttr then read that value.
 */
using System.Collections.Generic;
using Proto;
using ProtoBuf;
using Net;
using UnityEngine;
using System.IO;
using System.Text;
using System;

/// <summary>
/// Attached to the collection window root. Child paths passed to FindChild must match the prefab
/// hierarchy, or InitComponet throws on the missing node.
/// </summary>
public class MircaleUIEquipCollection : MonoBehaviour
{
    /// <summary>
    /// Sizes the set-attribute label array and every per-slot array. It is also the equipped count
    /// needed to enable activation, and the exclusive upper bound on item color in BodyPosPuts.
    /// </summary>
    private const int CollattrCount = 10;
    /// <summary>
    /// Number of rows in the activation condition list and in the strength attribute list.
    /// </summary>
    private const int activeCount = 5;
    //属性
    private Dictionary<int, int> m_attrPutData = new Dictionary<int, int>(); //属性id-属性值的键值对
    /// <summary>
    /// Index i holds the label for putAttr(i+1) of the selected entry. Filled in InitComponet and
    /// nulled in OnDestroy.
    /// </summary>
    private UILabel[] m_attrLabels = new UILabel[CollattrCount];
    /// <summary>
    /// Grows only. A view at index i always shows m_itemDatas[i], and views are reused when the
    /// list is rebuilt.
    /// </summary>
    private List<MircaleUIOccuItem> m_itemViews = new List<MircaleUIOccuItem>();
    private List<GodEquipInfo> m_itemDatas = new List<GodEquipInfo>();
    /// <summary>
    /// OnBack calls OnItemClick(null) on this object after reselecting the previous entry.
    /// </summary>
    public MiracleUIGodEquipItem godItemBtn = new MiracleUIGodEquipItem();
    /// <summary>
    /// Set by InitComponet and cleared in OnDestroy, so it is null until the window has been
    /// initialised.
    /// </summary>
    public static MircaleUIEquipCollection Instance;

    /// <summary>
    /// Guards InitComponet. OnDestroy resets it.
    /// </summary>
    private bool init = false;

    /// <summary>
    /// 界面上的按钮
    /// </summary>
    private GameObject m_closeBtn = null;
    /// <summary>
    /// SetBtnState toggles the BoxCollider and swaps the atlas between normal and gray on this
    /// button.
    /// </summary>
    private GameObject m_activeBtn = null;

    private GameObject m_allPutBtn = null;

    private GameObject m_strenghBtn = null;

    private UISprite spr = null;

    private BoxCollider box = null;

    private UILabel m_title = null;

    /// <summary>
    /// These per-slot arrays are indexed by body slot 0..9. That is the same index as
    /// GodEquipItem.pos and as the key of the BodyPosPuts dictionary.
    /// </summary>
    private UISprite[] m_SprItemColors = null;
    private GameObject[] m_SprItemIcons = null;
    private UILabel[] m_LabItemValues = null;
    private GameObject[] m_SprItemSelect = null;

    /// <summary>
    /// Three star objects per slot. An entry stays null when the slot icon has no "star" child, and
    /// SetEquipStar skips such slots.
    /// </summary>
    private GameObject[][] m_stars = null;
    /// <summary>
    /// Shown on empty slots and hidden once an item occupies the slot.
    /// </summary>
    private GameObject[] m_Plus = null;
    //升阶提示
    private GameObject[] m_canPromoteTips = null;
    //旋转组件
    private int speed = 0;
    /// <summary>
    /// When true, Update spins selctTemp about the vertical axis.
    /// </summary>
    private bool rotate = false;
    /// <summary>
    /// Model currently spinning; initrotate is restored onto it before another model is selected.
    /// </summary>
    private Transform selctTemp = null;
    private Quaternion initrotate = Quaternion.identity;
    /// <summary>
    /// Slot index of the last clicked body icon, or -1 before any click.
    /// </summary>
    private int pos = -1;
    //Gameobject
    public GameObject Item01 = null;
    private UISprite m_activeStuff = null;
    /// <summary>
    /// Condition text rows in the activation panel, filled by InitPutAttr from consecutive text
    /// ids.
    /// </summary>
    private UILabel[] m_activeConditionDes;

    private GameObject suitAttrObj = null;

    //滚动视图
    public GameObject m_scrollviewObj;
    private UIPanel m_panel;
    public UIScrollView m_scrollView;
    private GameObject m_gridObj;
    private UIGrid m_grid;
    /// <summary>
    /// Template grid child ("Step1"). PrepareGridItem clones it, and its sprite width sets the
    /// scroll step.
    /// </summary>
    private GameObject m_itemObj;
    //是否选中左侧按钮
    private Proto.GodEquipStatus m_curSelectStatus = null;
    //选择装备穿戴状态
    private Proto.GodEquipStatus m_lastSelectStatus = null;

    //激活界面的内容
    private UISlider[] m_activeAttrs = null;
    private UISprite[] m_activeIcons = null;
    private UILabel[] m_activeLabel = null;
    private UILabel[] m_activeNames = null;
    private GameObject[] m_activeBgs = null;
    //两个界面
    private GameObject m_activePanel = null;
    private GameObject m_strenghStatePanel = null;
    //装备界面
    private GameObject m_EquipPanel = null;
    //强化界面
    private MircaleUIStrenghWidget m_strengthPanel = null;
    //穿装备界面
    private MircaleUIPutInWidget m_putInPanel = null;
    //装备检测信息 
    private GodEquipInfo m_godEquipData = null;

    private GameObject bright = null;
    /// <summary>
    /// Activation material, parsed from activeStuff in InitPutAttr. OnActive compares the backpack
    /// count of this item with needCount.
    /// </summary>
    private ItemInfo stuff = null;
    private int needCount = 0;
    private GameObject arrow1 = null;
    private GameObject arrow2 = null;
    /// <summary>
    /// Horizontal step in pixels for MoveSelectPos1/2, equal to the template item sprite width.
    /// </summary>
    private int moveDis = 0;


     
    /// <summary>
    /// Handlers are registered only while the component is enabled, and OnDisable removes them.
    /// Network responses that arrive while the window is hidden therefore never reach this view.
    /// </summary>
    public void OnEnable()
    { 
        RegisterEvt();
    }


    public void Start()
    {
    }

    /// <summary>
    /// Runs every frame. It spins the selected model and re-evaluates the scroll arrows, which only
    /// change while the list is being dragged.
    /// </summary>
    public void Update()
    {
        if (rotate)
        {
            //模型旋转
            selctTemp.Rotate(Vector3.up, Time.deltaTime * speed);
        }

        SetLeftRightBtnState();
    }

    public void OnDisable()
    {
        UnRegisterEvt();
    }

    /// <summary>
    /// Drops the cached widget arrays and resets init, so a new instance would rebuild them through
    /// InitComponet.
    /// </summary>
    public void OnDestroy()
    {
        Instance = null;
        m_activeAttrs = null;
        m_activeIcons = null;
        m_activeLabel = null;
        m_activeNames = null;
        m_activeBgs = null;
        m_attrLabels = null;
        m_activeConditionDes = null;
        m_SprItemColors = null;
        m_SprItemIcons = null;
        m_SprItemSelect = null;
        init = false;
    }

	/// <summary>
	/// Empties both lists. The next InitOccuItems will then treat every grid child from index 0 as
	/// new and attach another MircaleUIOccuItem to it.
	/// </summary>
	public void Clear()
	{
		m_itemViews.Clear();  
		m_itemDatas.Clear();
	}

    #region UI
    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponet()
    {
        // Idempotent: SetBtnState, InitPutAttr and UpdatePutAttrColor call this freely, and only
        // the first call does the lookups.
        if (init)
            return;
        init = true;

        Instance = this;

        Transform root = transform;
        //关闭按钮
        m_title = root.FindChild("left/Label_EquipTitle").GetComponent<UILabel>();
        m_closeBtn = root.FindChild("bg/BtnClose").gameObject;
        m_activeBtn = root.FindChild("Right/CollectProperty01/UI_Btn/UI_Btn01").gameObject;
        m_allPutBtn = root.FindChild("Right/CollectProperty01/UI_Btn/UI_Btn02").gameObject;
        m_strenghBtn = root.FindChild("Right/CollectProperty02/UI_Btn/UI_Btn01").gameObject;
        m_activePanel = root.FindChild("Right/CollectProperty01").gameObject;
        m_strenghStatePanel = root.FindChild("Right/CollectProperty02").gameObject;
        suitAttrObj = root.FindChild("Right/CollectProperty02/Label_Property").gameObject;
        m_EquipPanel = root.FindChild("left/equipment").gameObject;
        // The put-in and strength widgets are added as components at runtime rather than found, so
        // each one exists only after this call.
        m_putInPanel = Singleton<ToolHelper>.Instance.AddComponent<MircaleUIPutInWidget>(root.FindChild("UI_PutIn").gameObject);
        m_strengthPanel = Singleton<ToolHelper>.Instance.AddComponent<MircaleUIStrenghWidget>(root.FindChild("SAVEQualification").gameObject);

        //激活物品
        Item01 = root.FindChild("Right/CollectProperty01/RewardItem/Item01").gameObject;
        UIEventListener.Get(Item01).onClick = OpenItemPanle;
        m_activeStuff = root.FindChild("Right/CollectProperty01/RewardItem/Item01/Icon").GetComponent<UISprite>();

        //滚动视图
        m_scrollviewObj = root.FindChild("left/equipment/SelectCollection/CollectionList").gameObject;
        m_panel = m_scrollviewObj.GetComponent<UIPanel>();
        m_scrollView = m_scrollviewObj.GetComponent<UIScrollView>();
        // Dragging ends by refreshing the arrows. SetLeftRightBtnState itself acts only while
        // isDragging is still true at that moment.
        m_scrollView.onDragFinished = SetLeftRightBtnState;

		m_gridObj = m_scrollviewObj.transform.FindChild("Grid").gameObject;
		m_grid = m_gridObj.GetComponent<UIGrid>();
		m_itemObj = m_gridObj.transform.FindChild("Step1").gameObject;
        moveDis = m_itemObj.GetComponent<UISprite>().width;
        bright = transform.FindChild("pageBtns/btn01/bright").gameObject;
        bright.gameObject.SetActive(true);
        // The first page button's highlight is forced visible and fully opaque when the window is
        // first initialised.
        bright.transform.GetComponent<UISprite>().alpha = 1;
        //初始化属性计算
		string path = null;
		// Binds Property1..Property10 to m_attrLabels[0..9].
		for (int i = 0; i < CollattrCount; i++)
		{
			path = string.Format("Right/CollectProperty/Property/Grid/Property{0}/Label01", i + 1);
            m_attrLabels[i] = root.FindChild(path).GetComponent<UILabel>();
        }
        //初始化身体部位
        m_SprItemIcons = new GameObject[CollattrCount];
        m_LabItemValues = new UILabel[CollattrCount];
        m_SprItemSelect = new GameObject[CollattrCount];
        m_SprItemColors = new UISprite[CollattrCount];

        m_stars = new GameObject[CollattrCount][];
        m_Plus = new GameObject[CollattrCount];
        m_canPromoteTips = new GameObject[CollattrCount];

        arrow1 = root.FindChild("left/equipment/SelectCollection/arrow1").gameObject;
        // The list starts at its left end, so the left arrow begins hidden.
        arrow1.SetActive(false);
        arrow2 = root.FindChild("left/equipment/SelectCollection/arrow2").gameObject;
        for (int i = 1; i <= CollattrCount; i++)
        {
            // Slots 1..9 use zero-padded child names and slot 10 does not. For example, i=3 finds
            // "UI_Icon_03" and "Sprite03", while i=10 finds "UI_Icon_10" and "Sprite10".
            if (i < CollattrCount)
            {
                m_SprItemIcons[i - 1] = root.FindChild("left/equipment/Equip/UI_Icon_0" + i.ToString()).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;
                m_SprItemColors[i - 1] = root.FindChild("left/equipment/Color/Sprite0" + i.ToString()).GetComponent<UISprite>();
                m_Plus[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Plus").gameObject;
                m_canPromoteTips[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Gem").gameObject;
            }
            else
            {
                m_SprItemIcons[i - 1] = root.FindChild("left/equipment/Equip/UI_Icon_" + i.ToString()).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;
                m_SprItemColors[i - 1] = root.FindChild("left/equipment/Color/Sprite" + i.ToString()).GetComponent<UISprite>();
                m_Plus[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Plus").gameObject;
                m_canPromoteTips[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Gem").gameObject;
            }
            //星级
            Transform starTrans = m_SprItemIcons[i - 1].transform.FindChild("star");
            // Slots without a "star" child keep a null entry in m_stars.
            if (null != starTrans)
            {
                m_stars[i - 1] = new GameObject[3];
                for (int j = 0; j < 3; j++)
                {
                    m_stars[i - 1][j] = starTrans.FindChild("star" + (j + 1).ToString()).gameObject;
                }
            }
        }
        //激活界面初始化    
        m_activeConditionDes = new UILabel[activeCount];
        m_activeIcons = new UISprite[activeCount];
        m_activeAttrs = new UISlider[activeCount];
        m_activeLabel = new UILabel[activeCount];
        m_activeNames = new UILabel[activeCount];
        m_activeBgs = new GameObject[activeCount];
        // Row i maps to children named Label0{i+1}, so the five rows use Label01..Label05 under
        // both the activation and strength panels.
        for (int i = 0; i < activeCount; i++)
        {
            path = string.Format("Right/CollectProperty01/AllLabel/Label0{0}", i + 1);
            m_activeConditionDes[i] = root.FindChild(path).GetComponent<UILabel>();
			path = string.Format("Right/CollectProperty02/Property/Label0{0}/Sprite", i + 1);
			m_activeIcons[i] = root.FindChild(path).GetComponent<UISprite>();
			path = string.Format("Right/CollectProperty02/Property/Label0{0}/PropertyExp/ExpLine", i + 1);
			m_activeAttrs[i] = root.FindChild(path).GetComponent<UISlider>();
			path = string.Format("Right/CollectProperty02/Property/Label0{0}/PropertyExp/Exp", i + 1);
            m_activeLabel[i] = root.FindChild(path).GetComponent<UILabel>();
			path = string.Format("Right/CollectProperty02/Property/Label0{0}", i + 1);
            m_activeNames[i] = root.FindChild(path).GetComponent<UILabel>();
			path = string.Format("Right/CollectProperty02/Property/Label0{0}/PropertyExp/Bg", i + 1);
            m_activeBgs[i] = root.FindChild(path).gameObject;
        }


        //获取配置表上的值
        speed = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);
        UIEventListener.Get(m_closeBtn).onClick = OnClose;
        UIEventListener.Get(m_activeBtn).onClick = OnActive;
        UIEventListener.Get(m_allPutBtn).onClick = OnAllPut;
        UIEventListener.Get(m_strenghBtn).onClick = OnStrenghBtn;

        // Every body slot routes its click to OnClickBodyEquip. That method recovers the slot from
        // the clicked object's index in this array.
        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            UIEventListener.Get(m_SprItemIcons[i].gameObject).onClick = OnClickBodyEquip;
        }
    }

    /// <summary>
    /// 滚动视图
    /// </summary>
    /// <param name="go"></param>

    public void MoveSelectPos2(GameObject go)
    {
        // Shifts the list left by one item width and clamps at x = -657. For example, with moveDis
        // 120 and x = -600, the result -720 is replaced by (-657, -249, 0).
        m_scrollviewObj.transform.localPosition -= new Vector3(moveDis, 0, 0);
        if (m_scrollviewObj.transform.localPosition.x < -657)
        {
            m_scrollviewObj.transform.localPosition = new Vector3(-657, -249, 0);
        }
    }
    /// <summary>
    /// Mirror of MoveSelectPos2: shifts right by one item and clamps at x = -231. The clamp also
    /// resets y to -249.
    /// </summary>
    public void MoveSelectPos1(GameObject go)
    {
        m_scrollviewObj.transform.localPosition += new Vector3(moveDis, 0, 0);
        if (m_scrollviewObj.transform.localPosition.x > -231)
        {
            m_scrollviewObj.transform.localPosition = new Vector3(-231, -249, 0);
        }
    }

    /// <summary>
    /// Arrow thresholds sit 10 units inside the clamps used by MoveSelectPos1/2. An arrow hides
    /// once the list is within that margin of its end in that direction.
    /// </summary>
    public void SetLeftRightBtnState()
    {
        if (m_scrollView.isDragging)
        {
            if (m_scrollviewObj.transform.localPosition.x > -241)
            {
                arrow1.SetActive(false);
            }
            else
            {
                arrow1.SetActive(true);
            }

            if (m_scrollviewObj.transform.localPosition.x < -647)
            {
                arrow2.SetActive(false);
            }
            else
            {
                arrow2.SetActive(true);
            }
        }
    }


    /// <summary>
    /// 是否需要关闭界面 进行缓存清理
    /// </summary>
    public void OnMoveOut()
    {
        // Tears down the models, frames and put-in panel but remembers the current entry. OnBack
        // can then reopen it unless IsReOpen is set.
        ClosePutInPanel();
        DestroyBodyModel();
        HideFrameColorAndStar();
        ResetSelectFrame();
        if (m_curSelectStatus != null)
        {
            m_lastSelectStatus = m_curSelectStatus;
        }
        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.IsReOpen = false;
    }
    /// <summary>
    /// 隐藏边框颜色
    /// </summary>
    public void HideFrameColorAndStar()
    {
        // Hides the quality frame, the stars and the upgrade tip on every slot.
        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            m_SprItemColors[i].gameObject.SetActive(false);
            SetEquipStar(i, 0);
            SetEquipCanPutTip(i,false); 
        }
    }

    public void OnBack()
    {
        // While IsReOpen is true the data is being refreshed, so the older selection is not
        // restored.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.IsReOpen)
        {
            //刷新状态时，不用打开上一个状态以前的状态
            return;
        }
        if (m_lastSelectStatus != null)
        {
            // Because m_lastSelectStatus is still non-null, OnClickOccu passes its early-return
            // check even when this is the same entry, and re-sends the data request.
            OnClickOccu(m_lastSelectStatus);
            if (m_strengthPanel.gameObject.activeSelf)
            {
                m_strengthPanel.InitNeedStuff();
            }
            if (null != godItemBtn)
            {
                godItemBtn.OnItemClick(null);
            }
        }
    }

    /// <summary>
    /// Only clears the remembered selection, after which OnBack does nothing.
    /// </summary>
    public void OnDestory()
    {
        m_lastSelectStatus = null;
    }

    //-------------------------------------------------------------------------------界面退出、关闭、刷新
    public void RegisterEvt()
    { 
        // Each AddEventListener here has a matching RemoveEventListener in UnRegisterEvt with the
        // same code and handler. Keep the two lists in step when adding messages.
        EventDispatcher.Instance.AddEventListener((UInt16)OPCode.SCGodEquipDataRes, GodEquipDataCallBack);
        EventDispatcher.Instance.AddEventListener((UInt16)OPCode.GodEquipPutRes, GodEquipPutCallBack);
        EventDispatcher.Instance.AddEventListener((UInt16)CmdGodEquip.CmdGodEquip_OneBottonPutRes, GodEquipAllPutCallBack);
        EventDispatcher.Instance.AddEventListener((UInt16)OPCode.GodEquipActAttrUpdateNtf, GodEquipActiveNtf);
        EventDispatcher.Instance.AddEventListener((UInt16)OPCode.GodEquipRefineRep, GodEquipStrenghCallBack);
        EventDispatcher.Instance.AddEventListener((UInt16)OPCode.CmdGodEquipRefineConfirmRes, GodEquipTranserCallBack);

    }

    public void UnRegisterEvt()
    {
        EventDispatcher.Instance.RemoveEventListener((UInt16)OPCode.SCGodEquipDataRes, GodEquipDataCallBack);
        EventDispatcher.Instance.RemoveEventListener((UInt16)OPCode.GodEquipPutRes, GodEquipPutCallBack);
        EventDispatcher.Instance.RemoveEventListener((UInt16)CmdGodEquip.CmdGodEquip_OneBottonPutRes, GodEquipAllPutCallBack);
        EventDispatcher.Instance.RemoveEventListener((UInt16)OPCode.GodEquipActAttrUpdateNtf, GodEquipActiveNtf);
        EventDispatcher.Instance.RemoveEventListener((UInt16)OPCode.GodEquipRefineRep, GodEquipStrenghCallBack);
        EventDispatcher.Instance.RemoveEventListener((UInt16)OPCode.CmdGodEquipRefineConfirmRes, GodEquipTranserCallBack);
    }

    /// <summary>
    /// Full reset before closing: the scroll position, put-in panel, models, frames and remembered
    /// selection are all cleared, so the next open starts fresh.
    /// </summary>
    public void OnClose(GameObject go)
    {
        ResetOccuView();
        ClosePutInPanel();
        DestroyBodyModel();
        HideFrameColorAndStar();
        ResetSelectFrame();
        m_lastSelectStatus = null;
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIEquipCollection);

    }

    public void OnActive(GameObject go)
    {
        ClosePutInPanel();

        // needCount and stuff come from the selected entry's activeStuff in InitPutAttr. With
        // enough material the activation request is sent; otherwise the item-need box opens
        // instead.
        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(stuff.itemId);
        if (count >= needCount)
        {
            SendActivateAttrReq();
        }
        else
        {
            OpenItemPanle(null);
        }
    }

    public void OnAllPut(GameObject go)
    {
        ClosePutInPanel();
        SendPutAllReq();
    }


    /// <summary>
    /// 设置激活按钮
    /// </summary>
    /// <param name="normal"></param>
    public void SetBtnState(bool normal)
    {
        // Calls InitComponet so the button can be set even before the view has been opened.
        InitComponet();
        BoxCollider btnCollider = m_activeBtn.GetComponent<BoxCollider>();
        UISprite btnSprie = m_activeBtn.GetComponent<UISprite>();
        // Disabling the collider makes the button ignore clicks. The atlas swap only changes its
        // look.
        btnCollider.enabled = normal;
        if (normal)
        {
            m_activeBtn.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btnSprie.atlas);
        }
        else
        {
            m_activeBtn.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btnSprie.atlas);
        }

    }

    /// <summary>
    /// 打开强化界面
    /// </summary>
    /// <param name="go"></param>
    public void OnStrenghBtn(GameObject go)
    {
        if (null != m_strengthPanel)
        {
            m_strengthPanel.OpenPanel(m_godEquipData);
        }
    }
    #endregion

    #region 穿戴相关

    /// <summary>
    /// 打开
    /// </summary>
    /// <param name="go"></param>
    public void OnClickBodyEquip(GameObject go)
    {
        // Array.IndexOf compares references, so a click from any object not in m_SprItemIcons
        // leaves pos at -1 and returns.
        pos = Array.IndexOf(m_SprItemIcons, go);
        if (pos == -1)
        {
            return;
        }
        if (m_curSelectStatus == null)
        {
            return;
        }
        //判断是否是金色装备，如果是则撤下按钮
        bool goldEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.IsGoldEquipByPos(pos);
        if (goldEquip)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6857));
            return;
        }
        // The panel is closed first because OpenPutInPanel only opens it when it is inactive.
        // Without this close the panel would keep showing the previously clicked slot.
        m_putInPanel.ClosePanel();
        OpenPutInPanel(pos);


        //刷新选中框
        FreshSelectFrame(pos);
        RotateModel(true, pos);
    }

    /// <summary>
    /// 刷选中框
    /// </summary>
    /// <param name="pos"></param>
    public void FreshSelectFrame(int pos)
    {
        // Shows exactly one selection mark. A pos outside 0..9 hides all of them.
        for (int i = 0; i < m_SprItemSelect.Length; i++)
        {
            m_SprItemSelect[i].SetActive(i == pos);
        }
    }

    /// <summary>
    /// 重制选中框
    /// </summary>
    public void ResetSelectFrame()
    {
        for (int i = 0; i < m_SprItemSelect.Length; i++)
        {
            m_SprItemSelect[i].SetActive(false);
        }
    }

    /// <summary>
    /// 释放借用的模型
    /// </summary>
    public void DestroyBodyModel()
    {
        // Stops rotation before the pooled models are despawned, so Update never rotates a
        // returned transform.
        rotate = false;
        selctTemp = null;
        MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }

    /// <summary>
    /// 启动关闭旋转
    /// </summary>
    /// <param name="rotate"></param>
    /// <param name="pos"></param>
    public void RotateModel(bool rotate, int pos)
    {
        // Only slots with a spawned model can spin. The previous model's starting rotation is put
        // back first, so at most one model is left turned.
        if (MiracleUISpawnPool.Instance.m_model.ContainsKey(pos))
        {
            if (null != selctTemp)
            {
                selctTemp.localRotation = initrotate;
            }
            selctTemp = MiracleUISpawnPool.Instance.m_model[pos];
            if (null != selctTemp)
            {
                // Records the new model's starting pose so that it can be restored when another
                // slot is picked.
                initrotate = Quaternion.Euler(selctTemp.eulerAngles);
                this.rotate = rotate;
            }
        }
    }

    /// <summary>
    /// 取消装备界面
    /// </summary>
    public void ClosePutInPanel()
    {
        // Close and open each check the hierarchy state, so calling them repeatedly has no further
        // effect.
        if (m_putInPanel.gameObject.activeInHierarchy)
        {
            m_putInPanel.ClosePanel();
        }
    }

    public void OpenPutInPanel(int pos)
    {
        if (!m_putInPanel.gameObject.activeInHierarchy)
        {
            m_putInPanel.OpenPanel(m_curSelectStatus,pos);
        }
    }


    /// <summary>
    /// 关闭强化面板
    /// </summary>
    public void CloseStrengthPanel()
    {
        m_strenghStatePanel.SetActive(false);
    }

    /// <summary>
    /// 打开强化面板
    /// </summary>
    public void OpenStrengthPanel(int maxount)
    {
        // The put-in and activation panels are closed first, so only the strength panel stays
        // visible on the right. maxount 0 lets UpdateActiveAttr derive the row count from stars.
        ClosePutInPanel();
        CloseActivePanel();
        UpdateActiveAttr(maxount);
        if (!m_strenghStatePanel.activeInHierarchy)
        {
            m_strenghStatePanel.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭激活面板
    /// </summary>
    public void CloseActivePanel()
    {
        if (m_activePanel.activeInHierarchy)
        {
            m_activePanel.SetActive(false);
        }
    }

    /// <summary>
    /// 设置激活
    /// </summary>
    public void FreshActiveBtn()
    {
        bool normal = false;
        //装备是否数量满
        normal = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList.Count == CollattrCount;
        SetBtnState(normal);
    }
    #endregion

    #region 神器列表数据初始化
    /// <summary>
    /// 重制左侧视图
    /// </summary>
    public void ResetOccuView()
    {
        if (null != m_scrollView)
        {
            // Returns the list to its start and zeroes both the x position and the clip offset.
            // The final tiny scroll of 0.01 is then applied.
            m_scrollView.ResetPosition();                                                            //放回顶部显示 
			Vector3 toPos = m_scrollviewObj.transform.localPosition;
			m_scrollviewObj.transform.localPosition = new Vector3(0, toPos.y, 0);
            m_panel.clipOffset = new Vector2(0, 0);
			m_scrollView.Scroll(0.01f);
        }
    }

    /// <summary>
    /// 拿到第一个list中的第一个对象 设置选中状态
    /// </summary>
    public void SetFirstOccu()
    {
        // Selects entry 0 through its own view. That view is expected to call back into
        // OnClickOccu through m_onclick.
        InitComponet();
        if (m_itemViews.Count > 0)
        {
            m_itemViews[0].SetFirstItem();
        }
    }

    public void InitOccuItems()
    {
        // Entries come from the hero's occupation. Existing views are reused, and new views are
        // added only for the surplus. For example, with 3 views and 5 entries, grid children 3 and
        // 4 get a new MircaleUIOccuItem wired to OnClickOccu.
        int occu = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        m_itemDatas = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetOccupItemlList(occu);
        int dataCnt = m_itemDatas.Count;
        int occuCnt = m_itemViews.Count;
        if (dataCnt > occuCnt)
        {
            Singleton<ToolHelper>.Instance.PrepareGridItem(dataCnt, m_grid, m_itemObj);
            //新增对象添加脚本 加载数据 OnClickOccu
            for (int i = occuCnt; i < dataCnt; i++)
            {
                GameObject item = m_grid.transform.GetChild(i).gameObject;
                MircaleUIOccuItem ui = item.AddComponent<MircaleUIOccuItem>();
                ui.m_onclick = OnClickOccu;
                m_itemViews.Add(ui);
            }
        }
        // Binds data index i to view index i for every view.
        for (int i = 0; i < m_itemViews.Count; i++)
        {
            m_itemViews[i].InitView(m_itemDatas[i]);
        }
    }

    //---------------------------------------Status------------------//
    public void UpdateOccuStatus()
    {

        // Status groups are flattened into a list. Each view takes the first group containing a
        // status whose id equals its entry id or that id plus 100. For example, entry 205 matches
        // status 205 or 305. The whole group is passed, and a view with no match gets null.
        Dictionary<int, List<GodEquipStatus>> map = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetDownStatus();
        List<List<GodEquipStatus>> status = new List<List<GodEquipStatus>>();
        foreach(KeyValuePair<int,List<GodEquipStatus>> pair in map)
        {
            status.Add(pair.Value);
        }   
        for (int i = 0; i < m_itemViews.Count; i++)
        {
			bool isContain = false;
            for (int j = 0; j < status.Count; j++)
            {
                for (int k = 0; k < status[j].Count; k++)
                {
                    if (m_itemViews[i].m_godEquipData.id == status[j][k].id || m_itemViews[i].m_godEquipData.id + 100 == status[j][k].id)
                    {
                        m_itemViews[i].UpdateStatus(status[j]);
                        isContain = true;
                        break;
                    }
                }
                if(isContain)
                {
                    break;
                }
            }
            if (!isContain)
            {
				m_itemViews[i].UpdateStatus(null);
            }
        }
    }
    //---------------------------------------Status------------------//
    #endregion
   
    #region  激活属性显示
    /// <summary>
    /// 初始化属性上浮
    /// </summary>
    public void InitPutAttr(int id_num,int count)
    {
        // Loads the config row into m_godEquipData. An unknown id returns before any label
        // changes, and the field is then left null.
        InitComponet();
        m_godEquipData = InfoMgr<GodEquipInfo>.Instance.GetInfo(id_num);
        if (m_godEquipData == null)
        { 
            return;
        }
        // The ten putAttr strings map in order to labels 0..9.
        List<string> strs = new List<string>();
        strs.Add(m_godEquipData.putAttr1);
        strs.Add(m_godEquipData.putAttr2);
        strs.Add(m_godEquipData.putAttr3);
        strs.Add(m_godEquipData.putAttr4);
        strs.Add(m_godEquipData.putAttr5);
        strs.Add(m_godEquipData.putAttr6);
        strs.Add(m_godEquipData.putAttr7);
        strs.Add(m_godEquipData.putAttr8);
        strs.Add(m_godEquipData.putAttr9);
        strs.Add(m_godEquipData.putAttr10);

        string[] attrs = new string[2];
        int attrId = 0;
        int attrval = 0;

        //赋值首次各个属性值
        string str = string.Empty;

        for (int i = 0; i < strs.Count; i++)
        {
            // Each string is "attrId#value". For example, "3#150" gives id 3 and value 150.
            // int.Parse throws if the format is broken.
            attrs = strs[i].Split('#');
			attrId = int.Parse(attrs[0]);
			attrval = int.Parse(attrs[1]);
            AttrInfo info = InfoMgr<AttrInfo>.Instance.GetInfo(attrId);
            str = Singleton<MiracleLanguageManager>.Instance.GetText(6826, i + 1, Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.lanId), attrval);
            m_attrLabels[i].text = str;
            // Every label is reset to white here, because UpdatePutAttrColor only ever turns
            // labels green.
            m_attrLabels[i].color = Color.white;
        }

        // Marks the first N labels green, where N is the equipped count. For example, 4 equipped
        // items mark labels 0..3.
        UpdatePutAttrColor();

		// activeStuff has the same "itemId#count" shape. Its count becomes needCount, which
		// OnActive uses.
		attrs = m_godEquipData.activeStuff.Split('#');
		attrId = int.Parse(attrs[0]);
		attrval = int.Parse(attrs[1]);
        needCount = attrval;
        stuff = InfoMgr<ItemInfo>.Instance.GetInfo(attrId);
        if (stuff != null)
        {
            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(stuff, m_activeStuff);
            m_activeStuff.spriteName = stuff.icon;
            m_ItemId = attrId;
            UILabel lab = Item01.transform.FindChild("Label").GetComponent<UILabel>();
            // Shows "have/need" and colors it unEnoughColor when short. For example, 2 owned of 5
            // needed shows "2/5" in that color.
            lab.text = string.Format("{0}/{1}",
                Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(stuff.itemId), attrval);
            if (attrval > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(attrId))
            {
                lab.color = Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            else
            {
                lab.color = Color.white;
            }
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(stuff.color, Item01.transform.Find("Quality").GetComponent<UISprite>());
        }

        int offsetId = 0;
        for (int i = 0; i < activeCount; i++)
        {
            // The five condition rows read consecutive text ids starting at 6429.
            offsetId = i + 6429;
            m_activeConditionDes[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(offsetId);
        }
    }
    /// <summary>
    /// Item id of the activation material, set in InitPutAttr and read by OpenItemPanle.
    /// </summary>
    private int m_ItemId = 0;

    /// <summary>
    /// 打开激活所需道具
    /// </summary>
    /// <param name="go"></param>
    public void OpenItemPanle(GameObject go)
    {
        // An item info window that is already open is closed first, before the need box for the
        // material opens.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo ui = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (ui != null)
            {
                ui.Close(null);
            }
        }
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(m_ItemId);
        if (info != null)
        {
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UIEquipCollection, null, true);
        }
    }

    public void UpdatePutAttrColor(int count = 0)
    {
        InitComponet();

        int havCount = -1;

        // count 0 means "use the hero's current equipped count". Any other value is used as given.
        if (count == 0)
        {
            havCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList.Count;
        }
        else
        {
            havCount = count;
        }

        for (int j = 0; j < havCount; j++)
        {
            m_attrLabels[j].color = Color.green;
        }
    }
    #endregion

    #region 激活状态属性UI Item item相关
    /// <summary>
    /// 强化面板数据显示
    /// </summary>
    /// <param name="maxCount"></param>
    public void UpdateActiveAttr(int maxCount=0)
    {
        // maxCount 0 derives the number of unlocked rows from total stars: 30 gives 5, 20..29
        // gives 4, and anything lower gives 3. For example, 24 stars unlock 4 rows.
        if (maxCount == 0)
        {
            int curStar = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetCurAllStarCount(
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList);
            if (curStar == 30)
            {
                maxCount = 5;
            }
            else if (curStar < 30 && curStar >= 20)
            {
                maxCount = 4;
            }
            else
            {
                maxCount = 3;
            }
        }

        List<GodEquipActivateAttr> attrList = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList;
        int count = attrList.Count;
        int languageOff = 1000;
        for (int i = 0; i < activeCount; i++)
        {
            // Rows backed by an active attribute show the name, the value and a progress bar. Row
            // order follows ActiveAttrList.
            if (i  < count)
            {
                int attrID = attrList[i].attrId;
                int curValue = attrList[i].attrVal;
                int maxValue = 0;
                GodEquipActiveAttrInfo info = InfoMgr<GodEquipActiveAttrInfo>.Instance.GetInfo(attrID);
                if (info != null)
                {
                    maxValue = info.maxAdvancedStrengh;
                    StringBuilder sb = new StringBuilder();
                    AttrInfo attr = InfoMgr<AttrInfo>.Instance.GetInfo(info.attrID);
                    if (attr != null)
                    {
                        // attrType 1 is shown as a flat "+value". attrType 2 is shown as a
                        // percentage using integer division by 100, so 1250 shows "+12%".
                        if (attr.attrType == 1)
                        {
                            // Attribute names use text id attribute id + 1000.
                            sb.Append(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr.atrtId + languageOff));

                            m_activeLabel[i].text = string.Format("+{0}", curValue);
                        }
                        else if (attr.attrType == 2)
                        {
                            sb.Append(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr.atrtId + languageOff));
                            m_activeLabel[i].text = string.Format("+{0}%", curValue/100);
                        }
                    }
                    else
                    {
                        // Ids missing from AttrInfo are looked up as special attributes. Their
                        // name uses the same +1000 offset on the config attribute id.
                        SpecialAttrInfo special = InfoMgr<SpecialAttrInfo>.Instance.GetInfo(info.attrID);
                        if (special != null)
                        {
                            sb.Append(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(info.attrID + languageOff));
                            m_activeLabel[i].text = string.Format("+{0}",curValue);
                        }
                    }
                    m_activeNames[i].text = sb.ToString();

                    m_activeAttrs[i].gameObject.SetActive(true);
                    // Bar fill is curValue over the config maximum. For example, 30 of 120 fills a
                    // quarter.
                    m_activeAttrs[i].value = (float)curValue / maxValue;
                    
                    m_activeLabel[i].gameObject.SetActive(true);
                    m_activeBgs[i].gameObject.SetActive(true);

                    m_activeIcons[i].spriteName = "UI_BG_CollectProperty02";
                }
            }
            else if (i < maxCount)
            {
                StringBuilder sb = new StringBuilder(); 
                sb.Append("[009A5B]");
                sb.Append(Singleton<MiracleLanguageManager>.Instance.GetText(6832));
                sb.Append("[-]");
                m_activeNames[i].text = sb.ToString();
                m_activeAttrs[i].gameObject.SetActive(false);
                m_activeBgs[i].gameObject.SetActive(false);

                m_activeLabel[i].gameObject.SetActive(false);
                m_activeIcons[i].spriteName = "UI_BG_CollectProperty02";
            }
            else
            {
                // Locked rows use the other background. Rows 3 and 4 name their unlock requirement
                // with text 6833 and the values 20 and 30, which are the same star thresholds used
                // for maxCount.
                m_activeLabel[i].gameObject.SetActive(false);
                m_activeBgs[i].gameObject.SetActive(false);
                m_activeIcons[i].spriteName = "UI_BG_CollectProperty01";
                if (i == 3)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[1F6180]");
                    sb.Append(Singleton<MiracleLanguageManager>.Instance.GetText(6833,20));
                    sb.Append("[-]");
                    m_activeNames[i].text = sb.ToString();
                    m_activeAttrs[i].gameObject.SetActive(false);
                    m_activeBgs[i].gameObject.SetActive(false);
                }
                else if (i == 4)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("[1F6180]");
                    sb.Append(Singleton<MiracleLanguageManager>.Instance.GetText(6833,30));
                    sb.Append("[-]");
                    m_activeNames[i].text = sb.ToString();
                    m_activeBgs[i].gameObject.SetActive(false);
                    m_activeAttrs[i].gameObject.SetActive(false);
                }
            }
        }

        /**专属属性***********************************************************/
        GodEquipActivateAttr suitAttr = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr;
        UILabel label = suitAttrObj.GetComponent<UILabel>();

        string attrStr = m_godEquipData.orangeEquipAttr;
        int attrId = 0;
        int attrVal = 0;
        bool fresh = false;
        string attrVal1 = "";
        string attrName = "";
        string[] attrs;
        if (suitAttr == null || suitAttr.attrVal == 0)
        {
            // Hidden while the text is rebuilt. It is shown again at the end only when the label
            // component exists.
            suitAttrObj.SetActive(false);
            attrs = attrStr.Split('#');
            attrId = int.Parse(attrs[0]);
            attrVal = int.Parse(attrs[1]);
            fresh = false;
        }
        else
        {
            attrId = suitAttr.attrId;
            attrVal = suitAttr.attrVal;
            fresh = true;
        }

        // Formatting follows the same type 1 / type 2 / special rules as the rows above.
        AttrInfo attr_1 = InfoMgr<AttrInfo>.Instance.GetInfo(attrId);
        if (attr_1 != null)
        {
            if (attr_1.attrType == 1)
            {
                attrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr_1.atrtId + languageOff);
                attrVal1 = string.Format("+{0}", attrVal);
            }
            else if (attr_1.attrType == 2)
            {
                attrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attr_1.atrtId + languageOff);
                attrVal1 = string.Format("+{0}%", attrVal / 100);
            }
        }
        else
        {
            SpecialAttrInfo attr_2 = InfoMgr<SpecialAttrInfo>.Instance.GetInfo(attrId);
            if (attr_2 != null)
            {
                attrName = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrId + languageOff);
                attrVal1 = string.Format("+{0}",attrVal);
            }
        }
        if (label != null)
        {
			string formatStr = Singleton<MiracleLanguageManager>.Instance.GetText(6834,attrName,attrVal1);
            // An earned suit attribute shows in green. A preview is wrapped in the muted color tag
            // with a white base color.
            if (fresh)
            {
                label.text = formatStr;
                label.color = Color.green;
            }
            else
            {
                label.color = Color.white;
                StringBuilder sb = new StringBuilder();
                sb.Append("[1F6180]");
                sb.Append(formatStr);
                sb.Append("[-]");
				label.text = sb.ToString();
            }

            suitAttrObj.SetActive(true);
        }
    }


    /// <summary>
    /// 显示身体部位
    /// </summary>
    /// <param name="godequip"></param>
    public void ShowBodyItemInfo(GodEquipInfo godequip)
    {
        #region 前置
        // Clears every model and slot decoration first, so slots emptied since the last refresh do
        // not keep stale visuals.
        DestroyBodyModel();
        HideFrameColorAndStar();
        ResetSelectFrame();
        if (!m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(true);
        }

        Dictionary<int, List<MiracleItemInfo>> BodyPutDic = new Dictionary<int, List<MiracleItemInfo>>();
        // Backpack candidates grouped by body slot. They drive the upgrade tip on each slot.
        BodyPutDic = BodyPosPuts(godequip);
        #endregion

        List<GodEquipItem> items = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList;

        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            bool normal = false;
			bool up = false;
            // Finds the equipped item whose pos equals this slot. It spawns its model and shows
            // its stars and quality frame.
            for (int j = 0; j < items.Count; j++)
            {
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(items[j].confId);
                if(info != null && i == items[j].pos)
                {		
						CreateEquipModel(info, null, items[j].pos, m_EquipPanel);
                        SetEquipStar(items[j].pos, info.starNum);
                        Singleton<ToolHelper>.Instance.SetItemStaticQulity(info.color, m_SprItemColors[items[j].pos]);
                        m_Plus[i].SetActive(false);
                        normal = true;
                        //装备格子里面放着的物品有可以替换的装备
                        if (BodyPutDic.ContainsKey(i))
                        {
                            for (int k = 0; k < BodyPutDic[i].Count; k++)
                            {
                                ItemInfo inBackpackInfo = InfoMgr<ItemInfo>.Instance.GetInfo(BodyPutDic[i][k].infoId);
                                // A candidate counts as an upgrade only when its color is higher
                                // than the equipped item's. For example, equipped color 7 with a
                                // color 8 candidate lights the tip.
                                if (inBackpackInfo.color > info.color)
                                {
                                    up = true;
                                    SetEquipCanPutTip(i,true);
                                    break;
                                }
                            }
                            // After the first better candidate the tip stays on. Otherwise it is
                            // switched off.
                            if(up)break;
                            SetEquipCanPutTip(i,false);
                            break;
                        }
                        break;
                }
            }
            if (!normal)
            {
				//装备格子为空，并且此格子背包中有可以替换的装备
				if (BodyPutDic.ContainsKey(i))
				{
					if(BodyPutDic[i].Count > 0)
					{
						SetEquipCanPutTip(i,true);
					}
					else
					{
						SetEquipCanPutTip(i,false);
                    }
                } 
                else
                {
					SetEquipCanPutTip(i,false);
				}

                m_SprItemColors[i].gameObject.SetActive(false);
				SetEquipStar(i, 0);
                m_Plus[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// 筛选可以穿戴的list
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<MiracleItemInfo>> BodyPosPuts(GodEquipInfo godEquip)
    {
        // Keeps backpack equipment whose level equals the entry's classes and whose color is 6..9.
        // Its '#'-separated occupation list must be empty or contain the entry's occupation. An
        // item is added under every body position it maps to, so it can appear in several slots.
        Dictionary<int, List<MiracleItemInfo>> BodyPutDic = new Dictionary<int, List<MiracleItemInfo>>();
        List<MiracleItemInfo> itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Equip);
        for (int i = 0; i < itemInfo.Count; i++)
        {
            EquipBaseInfo eBInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo[i].infoId);
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo[i].infoId);
            if (eBInfo != null && eBInfo.equplev == godEquip.classes)
            {
                if (info != null && info.color > 5 && info.color < CollattrCount)
                {
                    bool normal = false;
                    string occ = eBInfo.occpu;
                    if (string.IsNullOrEmpty(occ))
                    {
                        normal = true;
                    }
                    else
                    {
                        string[] occus = occ.Split('#');
                        for (int j = 0; j < occus.Length; j++)
                        {
                            // int.Parse throws if an occupation token is not numeric.
                            if (godEquip.occucation == int.Parse(occus[j]))
                            {
                                normal = true;
                                break;
                            }
                        }
                    }
                    if (normal)
                    {
                        List<BodyPosition> bodypos = Singleton<ToolHelper>.Instance.CalculateBodyPosition(eBInfo.position);
                        for (int j = 0; j < bodypos.Count; j++)
                        {
                            if (BodyPutDic.ContainsKey((int)bodypos[j]))
                            {
                                BodyPutDic[(int)bodypos[j]].Add(itemInfo[i]);
                            }
                            else
                            {
                                BodyPutDic.Add((int)bodypos[j], new List<MiracleItemInfo> { itemInfo[i] });
                            }
                        }
                    }
                }
            }
        }
        return BodyPutDic;
    }

    /// <summary>
    /// 提升设置
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="up"></param>

    public void SetEquipCanPutTip(int idx, bool up)
    {
        // Out-of-range indexes and slots without a tip object are ignored.
        if (idx < m_canPromoteTips.Length && null != m_canPromoteTips[idx])
        {
            m_canPromoteTips[idx].SetActive(up);
        }
    }


    /// <summary>
    /// 设置星级
    /// </summary>
    /// <param name="idx"></param>
    /// <param name="num"></param>
    public void SetEquipStar(int idx, int num)
    {
        // Turns on the first num stars and hides the rest. For example, num 2 shows star1 and
        // star2, and num 0 hides all three.
        if (idx < m_stars.Length && m_stars[idx] != null)
        {
            for (int i = 0; i < m_stars[idx].Length; i++)
            {
                if (i < num)
                {

                    m_stars[idx][i].SetActive(true);
                }
                else
                {
                    m_stars[idx][i].SetActive(false);
                }
            }
        }
    }

    public void CreateEquipModel(ItemInfo equipInfo, MiracleItemInfo miracleInfo, int pos, GameObject root)
	{
		// The model is placed posy units above the slot icon in the icon's local space, converted
		// to world space. The effect is placed at the icon's centre.
		Vector3 pos1 = m_SprItemIcons [pos].transform.TransformPoint (new Vector3 (0, equipInfo.posy, 0));
		MiracleUISpawnPool.Instance.SpawnerUIEquip(pos1, equipInfo, pos, 0, -1, null, root);
		Vector3 pos2 = m_SprItemIcons[pos].transform.TransformPoint (new Vector3 (0,0, 0));

        MiracleUISpawnPool.Instance.SpawnerUIEquipEffect(pos2, equipInfo, miracleInfo, pos, root);
    }
    #endregion

    #region 数据请求相关
    /// <summary>
    /// CmdGodEquipStatusReq
    /// </summary>
    public void SendEquipStatusReq()
    {
        // Every request is serialized by Message<T>.GetData and sent with NetClient.SendData. The
        // reply arrives through the listeners registered in RegisterEvt.
        CmdGodEquipStatusReq req = new CmdGodEquipStatusReq();
        byte[] data = Message<GodEquipStatueReq>.Instance.GetData<CmdGodEquipStatusReq>(req);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// CmdGodEquipDataReq
    /// </summary>
    public void SendEquipDataReq()
    {
        // With no selected entry nothing is sent. The reply is handled by GodEquipDataCallBack.
        if (m_curSelectStatus == null)
        {
            return;
        }
        CmdGodEquipDataReq req = new CmdGodEquipDataReq();
        req.id = m_curSelectStatus.id;
        byte[] data = Message<GodEquipDataReq>.Instance.GetData<CmdGodEquipDataReq>(req);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 一键穿装备 CmdGodEquipOneBottonPutReq
    /// </summary>
    public void SendPutAllReq()
    {
        CmdGodEquipOneBottonPutReq req = new CmdGodEquipOneBottonPutReq();
        // The put-all, activate and refine requests all use the selected status id, so
        // m_curSelectStatus must be set first.
        req.id = m_curSelectStatus.id;
        byte[] data = Message<GodEquipPutAllReq>.Instance.GetData<CmdGodEquipOneBottonPutReq>(req);
        NetClient.Instance.SendData(data);
    }
    /// <summary>
    /// 激活属性 CmdGodEquipActivateAttrReq
    /// </summary>
    public void SendActivateAttrReq()
    {
        CmdGodEquipActivateAttrReq req = new CmdGodEquipActivateAttrReq();
        req.id = m_curSelectStatus.id;
        byte[] data = Message<GodEquipActivateAttrReq>.Instance.GetData<CmdGodEquipActivateAttrReq>(req);
        NetClient.Instance.SendData(data);
    }
    /// <summary>
    /// 强化CmdGodEquipRefineReq 
    /// </summary>
    public void SendStrenghReq()
    {
        CmdGodEquipRefineReq req = new CmdGodEquipRefineReq();
        req.id = m_curSelectStatus.id;
        byte[] data = Message<GodEquipStrenghReq>.Instance.GetData<CmdGodEquipRefineReq>(req);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// CmdGodEquipRefineConfirmReq
    /// </summary>
    public void SendReplaceReq()
    {
        CmdGodEquipRefineConfirmReq req = new CmdGodEquipRefineConfirmReq();
        // Unlike the other requests, this uses the config row id loaded by InitPutAttr.
        req.id = m_godEquipData.id;
        byte[] data = Message<GodEquipReplaceReq>.Instance.GetData<CmdGodEquipRefineConfirmReq>(req);
        NetClient.Instance.SendData(data);
    }
    #endregion

    #region 界面相关
    /// <summary>
    /// 打开界面
    /// </summary>
    public void InitView()
    {
        // Nothing happens without an online hero. The order matters: components, then list views,
        // then their statuses, then the first selection.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }
        InitComponet();
        InitOccuItems();
        UpdateOccuStatus();
        SetFirstOccu();
		// A strength widget left open from before is closed when the view opens again.
		if (m_strengthPanel.gameObject.activeSelf) 
		{
			m_strengthPanel.OnClose(null);
		}
    }
    /// <summary>
    /// 显示具体部分
    /// </summary>
    public void ShowEquipDetail()
    {
        if (!m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(true);
        }
        // Relies on m_godEquipData having been set by InitPutAttr earlier in the same refresh.
        ShowBodyItemInfo(m_godEquipData);
    }
    #endregion

    #region  协议回调
    /// <summary>
    /// 查看
    /// </summary>
    public void GodEquipDataCallBack(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            
            CmdGodEquipDataRes data = Serializer.Deserialize<CmdGodEquipDataRes>(ms);
            if (data == null)
            {
                return;
            }
            // The hero's lists are cleared before they are replaced. An empty godEquip therefore
            // leaves no equipment, attributes or suit attribute.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = null;
            int count = 0;
            if (data != null && data.godEquip == null)
            {
                FreshPanleState(data.id, count);
            }
            else
            {
                // The hero data now holds the message's own lists, and the refresh uses their
                // count.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList = data.godEquip.equipItems;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList = data.godEquip.actAttrs;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList = data.godEquip.backupAttrs;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = data.godEquip.suitAttr;
                count = (data.godEquip != null && data.godEquip.equipItems != null) ? data.godEquip.equipItems.Count : 0;
                FreshPanleState(data.id, count);
            }
        }
    }

    public void FreshPanleState(int id, int count)
    {
        // InitPutAttr must run first, because ShowEquipDetail and FreshActiveAttrState read the
        // m_godEquipData it sets.
        InitPutAttr(id, count);
        ShowEquipDetail();
        FreshActiveAttrState();
    }

    public void FreshActiveAttrState()
    {
        // With no active attributes the activation panel shows; otherwise the strength panel
        // shows. Exactly one of the two is visible.
        bool normal = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList == null ||
               Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList.Count == 0;
        m_activePanel.SetActive(normal);
        if (m_activePanel.activeSelf)
        {
            FreshActiveBtn();
        }
        m_strenghStatePanel.SetActive(!normal);
        if (m_strenghStatePanel.activeSelf)
        {
            UpdateActiveAttr();
        }
    }
    //点击左侧按钮时
    /// <summary>
    /// 查看
    /// </summary>
    public void OnClickOccu(GodEquipStatus data)
    {
        // A repeated click on the current entry is ignored, unless a remembered selection means
        // the view is being restored.
        if (m_curSelectStatus == data && m_lastSelectStatus == null)
        {
            return;
        }
        if (m_curSelectStatus != data)
        {
            m_curSelectStatus = data;
        }
        m_lastSelectStatus = null;
		// The id packs two values: id % 100 goes into the title and id / 100 is the occupation id.
		// For example, 205 gives 5 and occupation 2.
		m_title.text = Singleton<MiracleLanguageManager>.Instance.GetText(6854,m_curSelectStatus.id % 100,Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo(m_curSelectStatus.id / 100).nameId));
        for (int i = 0; i < m_itemViews.Count; i++)
        {
            m_itemViews[i].SetBrightFalse();
        }
        // The highlight on every list item is cleared before the data request is sent for the new
        // entry.
        SendEquipDataReq();
    }

    /// <summary>
    /// 装备信息
    /// </summary>
    public void GodEquipPutCallBack(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdGodEquipPutRes data = Serializer.Deserialize<CmdGodEquipPutRes>(ms);
            if (data != null)
            {
                // Only the equipment, the suit attribute and the backup attributes are reset here.
                // ActiveAttrList is kept from the previous data.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList.Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = null;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Clear();
                int count = 0;
                if (data != null && (data.equipItem == null || data.equipItem.Count == 0))
                {
                    FreshPanleState(data.id, count);
                }
                else
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList = data.equipItem;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = data.suitAttr;
                    count = data.equipItem != null ? data.equipItem.Count : 0;
                    FreshPanleState(data.id, count);
                }

                // The new star count is written into the shared status object. Any list view
                // holding it in either status slot is then refreshed.
                m_curSelectStatus.starCount = data.starCount;
                for (int i = 0; i < m_itemViews.Count; i++)
                {
                    if (m_itemViews[i].m_godEquipStatus_1 == m_curSelectStatus || m_itemViews[i].m_godEquipStatus_2 == m_curSelectStatus)
                    {
                        m_itemViews[i].UpdateSingleStatus(m_curSelectStatus);
                    }
                }
                m_putInPanel.ClosePanel();
            }
        }
    }

    /// <summary>
    /// 装备信息
    /// </summary>
    public void GodEquipAllPutCallBack(NetMsg msg)
    {
        // Same flow as GodEquipPutCallBack for the one-button put-all reply.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdGodEquipOneBottonPutRes data = Serializer.Deserialize<CmdGodEquipOneBottonPutRes>(ms);
            if (data != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList.Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = null;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Clear();
                int count = 0;
                if (data != null && (data.equipItems == null || data.equipItems.Count == 0))
                {
                    FreshPanleState(data.id, count);
                }
                else
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GodEquipList = data.equipItems;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = data.suitAttr;
                    count = data.equipItems != null ? data.equipItems.Count : 0;
                    FreshPanleState(data.id, count);
                }
                m_curSelectStatus.starCount = data.starCount;
                for (int i = 0; i < m_itemViews.Count; i++)
                {
                    if (m_itemViews[i].m_godEquipStatus_1 == m_curSelectStatus ||
                        m_itemViews[i].m_godEquipStatus_2 == m_curSelectStatus)
                    {
                        m_itemViews[i].UpdateSingleStatus(m_curSelectStatus);
                    }
                }
                m_putInPanel.ClosePanel();
            }
        }
    }

    /// <summary>
    /// 自动刷新属性 
    /// </summary>
    /// <param name="msg"></param>
    public void GodEquipActiveNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Replaces the active and backup attributes and the suit attribute. The strength panel
            // then opens with the server's row limit, and a limit of 0 falls back to the star rule
            // in UpdateActiveAttr.
            CmdGodEquipActAttrUpdateNtf data = Serializer.Deserialize<CmdGodEquipActAttrUpdateNtf>(ms);
            if (data != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList.Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.NewActiveAttrList.Clear();
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.ActiveAttrList = data.actAttrs;

                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = null;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.SuitAttr = data.suitAttr;
                OpenStrengthPanel((int)data.actAttrMaxCount);
            }
        }
    }
    public void GodEquipStrenghCallBack(NetMsg msg)
    {
    }

    public void GodEquipTranserCallBack(NetMsg msg)
    {
    }
    #endregion
}
