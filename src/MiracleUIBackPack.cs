/*
 * Runs the character's bag window, which has three tabs (equipment, warehouse, potions) over a
 * shared item bag. InitComponet resolves every child widget by hierarchy path once, and
 * RegisterStoreEvt wires the click handlers. OnEnable subscribes to game events and network
 * messages and OnDisable removes them, while the bag-size listener lives from Start to OnDestroy.
 * The bag is six recycled rows of five cells driven by UIWrapContent; a row with realIdx r shows
 * positions r*5 to r*5+4, and showType picks all items, equipment only or other items. Warehouse
 * pages are cached in MiracleWareHouseMessage.WarehouseItem and fetched from the server when
 * missing. Models for worn equipment, pet, horse and wing are spawned beside the slot icons, and
 * the selected one spins in Update.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Proto;
using ProtoBuf;

//这个类
//主要是 装备，背包，仓库，药品的操作
public class MiracleUIBackPack : MonoBehaviour
{
	//属性
	//三种类型的背包管理者
    /// <summary>
    /// 道具背包
    /// </summary>
    public GameObject m_bagparent;
    
	/// <summary>
	/// 滑动面板
	/// </summary>
	public GameObject m_scrollview;
	
    /// <summary>
    /// 背包数据
    /// </summary>
    public GameObject backPack;
	
    /// <summary>
    /// 背包整理
    /// </summary>
    public GameObject tidyPack;
    
	/// <summary>
	/// 属性显示界面
	/// </summary>
	public GameObject AttrButeShowObj;
	
	/// <summary>
	/// 界面未装备背包显示
	/// </summary>
	public MiracleUIRebackBag m_rebackBag;

    /// <summary>
    /// 打开一次商城的回调
    /// </summary>
    public System.Action coinShopOpenOnceCallBack;
    
    /// <summary>
    /// 管理背包背包内容的打开类型
    /// </summary>
    public MiracleEnumType.PackBackType m_packBack;
	
    /// <summary>
    /// 初始化背景UITexture
    /// </summary>
    UITexture m_Texture;
    
    /// <summary>
    /// Assigned in InitComponet rather than Awake and cleared in OnDestroy; DepotItemUpdateNtf
    /// reads currentpage through it.
    /// </summary>
    public static MiracleUIBackPack Instance;
    public MiracleUIItemInfo m_lastSelect;
    /// <summary>
    /// Non-equipment bag items rebuilt by InitialBagData; equips holds the equipment. Filter modes
    /// 2 and 1 index into these lists by cell, so they must be refreshed before a redraw.
    /// </summary>
    List<MiracleItemInfo> items;
    /// <summary>
    /// 装备信息
    /// </summary>
    List<MiracleItemInfo> equips;
    /// <summary>
    /// 道具类的显示按钮
    /// </summary>
    GameObject[] m_btnItem;
    /// <summary>
    /// 道具显示
    /// </summary>
    UIToggle m_allItemToggle;
    /// <summary>
    /// hp 总量
    /// </summary>
    int maxHp;
    /// <summary>
    /// mp 总量
    /// </summary>
    int maxMp;
    /// <summary>
    /// 显示次职业按钮
    /// </summary>
    public GameObject m_BtnOccSpr;
    /// <summary>
    /// 显示当前职业标识
    /// </summary>
    public UILabel m_LabOcc;
    /// <summary>
    /// 具体装备的等级
    /// </summary>
    UILabel[] m_LabItemValues;
    /// <summary>
    /// 装备图片管理者
    /// </summary>
    GameObject[] m_SprItemIcons;
    /// <summary>
    /// 选中标识
    /// </summary>
    GameObject[] m_SprItemSelect;
    /// <summary>
    /// 图片闭包显示
    /// </summary>
    UISprite[] m_SprItemColors;
	
	/// <summary>
	/// 装备星级
	/// </summary>
    GameObject[][] m_stars;
	
	/// <summary>
	/// 仓库管理者类型
	/// </summary>
	GameObject m_storeparent;

    /// <summary>
    /// 仓库整理按钮
    /// </summary>
    GameObject m_tidybtn;

    /// <summary>
    /// 仓库分页按钮
    /// </summary>
    GameObject m_gridbtn;

    /// <summary>
    /// 仓库分页之前按钮
    /// </summary>
    GameObject m_prebtn;

    /// <summary>
    /// 仓库分页向后按钮
    /// </summary>
    GameObject m_nextbtn;

    /// <summary>
    /// 仓库分页显示
    /// </summary>
    GameObject m_gridpage;

    /// <summary>
    /// 仓库显示
    /// </summary>
    UILabel m_storepagelab;

    /// <summary>
    /// 红及按钮
    /// </summary>
    GameObject m_btnRed;
    
    /// <summary>
    /// 蓝及按钮
    /// </summary>
    GameObject m_btnBlue;
    
    /// <summary>
    /// 红及管理者
    /// </summary>
    UISprite m_sprred;
    
    /// <summary>
    /// 蓝及管理者
    /// </summary>
    UISprite m_sprblue;
    
    /// <summary>
    /// 红及数值
    /// </summary>
    UILabel m_labred;
    
    /// <summary>
    /// 蓝及数值
    /// </summary>
    UILabel m_labblue;

    /// <summary>
    /// 红及描述
    /// </summary>
    UILabel m_labreddes;
    
    /// <summary>
    /// 蓝及描述
    /// </summary>
    UILabel m_labbluedes;
	
	/// <summary>
	/// 装备整理界面
	/// </summary>
	public GameObject m_EquipPanel;
	
	/// <summary>
	/// 仓库管理器
	/// </summary>
	public GameObject m_storepanel;
	
	/// <summary>
	/// 药品管理者
	/// </summary>
	GameObject m_drug;
	
	/// <summary>
	/// 页签
	/// </summary>
    public UIToggle[] pages;
    
    /// <summary>
    /// 按钮点击关闭
    /// </summary>
    public GameObject m_Sprite;
    
    /// <summary>
    /// 关闭
    /// </summary>
    GameObject m_close;
    /// <summary>
    /// 背包数量
    /// </summary>
    int ownCount;
    /// <summary>
    /// 背包里的item
    /// </summary>
    GameObject m_packitem;
    /// <summary>
    /// 滚动视图
    /// </summary>
    public UIScrollView scrollView;
    /// <summary>
    /// 职业按钮图片
    /// </summary>
    UISprite m_OccSprite;

    /// <summary>
    /// 用来代替UIGird，主要用来控制item格子的显示和隐藏
    /// </summary>
    UIWrapContent m_wrapcontent;

    /// <summary>
    /// 初始化
    /// </summary>
    bool init = false;

    /// <summary>
    /// Set on the first CreateStoreGrid call, before the prefab may even have loaded; after that
    /// CreateStoreGrid only redraws the current page.
    /// </summary>
    bool isCreateStore = false;
    /// <summary>
    /// 是否旋转
    /// </summary>
    bool rotate = false;
    /// <summary>
    /// 记录旋转的物体
    /// </summary>
    Transform selctTemp = null;
    /// <summary>
    /// 旋转速度
    /// </summary>
    int speed = 0;
    /// <summary>
    /// 面板，主要用于修改photoshop
    /// </summary>
    UIPanel m_panel;
    /// <summary>
    /// 记录装备卖出的界面panel，主要用于修改photoshop
    /// </summary>
    UIPanel m_RePackPanel;
	
	
	/// <summary>
	/// 仓库解锁的提示
	/// </summary>
	GameObject m_storesTips;
	#region 属性
    /// <summary>
    /// 当前选中的类型按钮
    /// </summary>
    public GameObject curSelectTogObj = null;
    /// <summary>
    /// 当前的页签显示
    /// </summary>
    public GameObject curRightpagn = null;
    /// <summary>
    /// 当前仓库页
    /// </summary>
    public int currentpage;
    /// <summary>
    /// 仓库解锁价格
    /// </summary>
    int unlockstoreprice;
    /// <summary>
    /// 属性加成按钮
    /// </summary>
    public List<UISprite> BtnObj = new List<UISprite>();
    /// <summary>
    /// 属性加成描述
    /// </summary>
    public List<UILabel> BtnObjlab = new List<UILabel>();
    /// <summary>
    /// 属性加成高亮描述
    /// </summary>
    public List<UILabel> BtnObjlab_bright = new List<UILabel>();
    /// <summary>
    /// 属性加成高亮
    /// </summary>
    public List<UISprite> LightBtnobj = new List<UISprite>();
    /// <summary>
    /// 界面显示的类型
    /// </summary>
    int showType = -1;
    /// <summary>
    /// 仓库分页按钮
    /// </summary>
    GameObject[] stores = new GameObject[6];
    /// <summary>
    /// 仓库分页名称
    /// </summary>
    UILabel[] labels = new UILabel[6];
    /// <summary>
    /// 仓库分页锁
    /// </summary>
    GameObject[] locks = new GameObject[6];
    /// <summary>
    /// 每行格子数
    /// </summary>
    int rowCount = 5;
    /// <summary>
    /// 背包的行
    /// </summary>
    List<MiracleUIItemPage> m_pages = new List<MiracleUIItemPage>();
    /// <summary>
    /// 仓库的行
    /// </summary>
    List<MiracleUIItemPage> m_stores = new List<MiracleUIItemPage>();
    /// <summary>
    /// 显示的未解锁格子数
    /// </summary>
    uint lockCount = 10;
    /// <summary>
    /// Reset to -1 by ItemInfoClose whenever popups are closed.
    /// </summary>
    [HideInInspector]
    public int selectposition = -1;
    /// <summary>
    /// True until ShowAllItem has built the six bag rows; afterwards ShowAllItem refills the
    /// existing rows in place instead of rebuilding them.
    /// </summary>
    bool isCreateBag = true;
    /// <summary>
    /// 当前选中的装备位置
    /// </summary>
    int temppos = -1;
    /// <summary>
    /// 旋转物体的初始角度
    /// </summary>
    Quaternion initrotate = Quaternion.identity;
	#endregion

    #region 组件
    /// <summary>
    /// Idempotent widget lookup. Start, ShowPage, ShowAllItem and SetWingInfo all call it, so the
    /// fields are ready whichever of them runs first, including when OnEnable fires before Start on
    /// first activation.
    /// </summary>
    public void InitComponet()
    {
        if (init)
        {
            return;
        }
        // The flag is set before any lookup, so a nested call returns at once instead of
        // registering handlers twice.
        init = true;

        Instance = this;
        Transform root = transform;

        // Transform.FindChild returns null for a wrong path, so a renamed node in the prefab makes
        // the following .gameObject or GetComponent access throw here.
        m_Texture = root.FindChild("left/equipment/equipbg").GetComponent<UITexture>();
        m_Sprite = root.FindChild("bg/UIShelter").gameObject;
		m_bagparent = root.FindChild("itembag/parent/ScrollView/uitable").gameObject;
		m_scrollview = root.FindChild("itembag/parent/ScrollView").gameObject;
		m_EquipPanel =root.FindChild("left/equipment").gameObject;
		m_storepanel = root.FindChild("left/store").gameObject;
        m_drug = root.FindChild("left/Drug").gameObject;
		m_storesTips = root.FindChild("itembag/UI_AssetBG/Btn/Lab_StoreTips").gameObject;
		m_close = root.FindChild("bg/BtnClose").gameObject;
        // The wrap content recycles the bag rows; SortPackGridData and UnlockBag set its index
        // range and ResetWrapContent disables it.
        m_wrapcontent = m_bagparent.GetComponent<UIWrapContent>();
        m_panel = m_scrollview.GetComponent<UIPanel>();
        
        backPack = root.FindChild("itembag/UI_AssetBG/Btn/btn_back").gameObject;
        tidyPack = root.FindChild("itembag/UI_AssetBG/Btn/btn_tidy").gameObject;
        m_BtnOccSpr = root.FindChild("left/equipment/ChangeOccEquipBtn").gameObject;
        m_OccSprite = m_BtnOccSpr.GetComponent<UISprite>();

        m_LabOcc = root.FindChild("left/equipment/ChangeOccEquipBtn/Label").GetComponent<UILabel>();
        
        // Its panel is compared with m_panel in EquipBack to keep the sell panel drawing above the
        // bag.
        m_rebackBag = root.FindChild("reback").GetComponent<MiracleUIRebackBag>();
        m_RePackPanel = m_rebackBag.GetComponent<UIPanel>();
        
        //红蓝值管理
        m_btnRed = root.FindChild("left/Drug/HP/BG/PlusBtn").gameObject;
        m_btnBlue = root.FindChild("left/Drug/MP/BG/PlusBtn").gameObject;
        m_sprred = root.FindChild("left/Drug/HP/BG/Line").GetComponent<UISprite>();
        m_sprblue = root.FindChild("left/Drug/MP/BG/Line").GetComponent<UISprite>();
        m_labred = root.FindChild("left/Drug/HP/BG/Line/Label").GetComponent<UILabel>();
        m_labblue = root.FindChild("left/Drug/MP/BG/Line/Label").GetComponent<UILabel>();
        m_labreddes = root.FindChild("left/Drug/HP/Label_tips").GetComponent<UILabel>();
        m_labbluedes = root.FindChild("left/Drug/MP/Label_tips").GetComponent<UILabel>();

        //三个tab按钮的管理
        pages = new UIToggle[3];
        // Toggles btn01 to btn03; the array index is the tab index ShowPage uses (0 equipment, 1
        // warehouse, 2 potions).
        for (int i = 0; i < 3; i++)
        {
            pages[i] = root.FindChild("pageBtns/btn0" + (i + 1).ToString()).GetComponent<UIToggle>();
        }
        //装备管理器初始化
		m_LabItemValues = new UILabel[13]; 
        m_SprItemIcons = new GameObject[13];
        m_SprItemSelect = new GameObject[13];
        m_SprItemColors = new UISprite[13];
        m_stars = new GameObject[13][];
        // Slots are numbered 1 to 13 in the hierarchy with a leading zero below 10, so i = 3 finds
        // "UI_Icon_03" and i = 11 finds "UI_Icon_11"; each is stored at i - 1, giving array
        // indices 0 to 12. Index 10 is handled as the wing slot, 11 as the pet slot and 12 as the
        // horse slot by ClickBodyEquip and ShowBodyItemInfo.
        for (int i = 1; i <= 13; i++)
        {
            if (i < 10)
            {
                m_SprItemIcons[i - 1] = root.FindChild("left/equipment/Equip/UI_Icon_0" + i.ToString()).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;
                m_SprItemColors[i - 1] = root.FindChild("left/equipment/Color/Sprite0" + i.ToString()).GetComponent<UISprite>();
            }
            else
            {
                m_SprItemIcons[i - 1] = root.FindChild("left/equipment/Equip/UI_Icon_" + i.ToString()).gameObject;
                m_LabItemValues[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>();
                m_SprItemSelect[i - 1] = m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark").gameObject;
                m_SprItemColors[i - 1] = root.FindChild("left/equipment/Color/Sprite" + i.ToString()).GetComponent<UISprite>();
            }
			
			// The star node is optional; slots without it keep a null entry in m_stars, which
			// SetEquipStar checks before touching it.
			var star = m_SprItemIcons[i - 1].transform.FindChild("star");
			if (null != star)
			{
				m_stars[i - 1] = new GameObject[3];
				// Each starred slot has exactly three markers, star1 to star3.
				for(int j = 0; j < 3; j++)
				{
					m_stars[i - 1][j] = star.FindChild("star" + (j + 1).ToString()).gameObject;	
				}
			}
        }

		//效果管理器
       for(int i = 1; i <= 4; i++)
		{
			// Four bonus buttons, UI_Addition_01 to 04, stored at indices 0 to 3. ShowAttrBute and
			// ShowParticleForAttrbute address the four lists by these indices, so all four lists
			// must stay in the same order.
			BtnObj.Add(root.FindChild("left/equipment/AdditionEffect/UI_Addition_0"+i).GetComponent<UISprite>());
			BtnObjlab.Add(root.FindChild("left/equipment/AdditionEffect/UI_Addition_0"+i+"/Label").GetComponent<UILabel>());
			LightBtnobj.Add(root.FindChild("left/equipment/AdditionEffect/UI_Addition_0"+i+"/UI_Bright").GetComponent<UISprite>());
			BtnObjlab_bright.Add(root.FindChild("left/equipment/AdditionEffect/UI_Addition_0"+i+"/UI_Bright/Label").GetComponent<UILabel>());
		}
		AttrButeShowObj = root.FindChild("left/equipment/SetAttributes").gameObject;

        // The attribute popup gets panel depth 9 and starting render queue 3500, the same queue
        // CreateParticle gives its effect materials, and it stays hidden until a bonus button is
        // clicked.
        UIPanel tempPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<UIPanel>(AttrButeShowObj);
        tempPanel.depth = 9;
        tempPanel.startingRenderQueue = 3500;
		AttrButeShowObj.SetActive(false);
		
		//仓库管理器
		m_storeparent = root.FindChild("left/store/storegrid/grid").gameObject;
		
        //仓库的管理按钮绑定
        m_tidybtn = root.FindChild("left/store/storegrid/btn/tidybtn").gameObject;
        m_gridbtn = root.FindChild("left/store/storegrid/btn/gridbtn").gameObject;
        m_prebtn = root.FindChild("left/store/storegrid/btn/prebtn").gameObject;
        m_nextbtn = root.FindChild("left/store/storegrid/btn/nextbtn").gameObject;

        //仓库的分页展示
        m_gridpage = root.FindChild("left/store/pagebtn").gameObject;
        // Label on the page-list button; ShowStoreContentByPage copies the chosen page's label
        // text into it.
        m_storepagelab = m_gridbtn.transform.FindChild("Label").GetComponent<UILabel>();
		// Six warehouse page buttons btn01 to btn06, each with a label and a lock marker.
		// OnLocalize is run at once so the label text is already localized when it is copied into
		// m_storepagelab.
		for(int i = 0; i < stores.Length; i++ )
		{
			stores[i] = m_gridpage.transform.FindChild("btn0"+(i+1).ToString()).gameObject;
			labels[i] = stores[i].transform.FindChild("Label").GetComponent<UILabel>();
			locks[i] =  stores[i].transform.FindChild("lock").gameObject;
            MiracleSurfaceLanguage components = labels[i].GetComponent<MiracleSurfaceLanguage>();
            if (components != null)
            {
                components.OnLocalize();
            }
		}

        //物品背包的管理按钮绑定和分页显示的控制
        m_btnItem = new GameObject[3];
        // Three filter buttons whose index is the showType value: 0 shows all items, 1 equipment,
        // 2 other items.
        for (int i = 0; i < m_btnItem.Length; i++)
        {
            m_btnItem[i] = root.FindChild("itembag/PagingBtn/Btn0" + (i + 1).ToString()).gameObject;
        }
        // The first filter toggle, turned on by OpenBagDataByType when the window opens with no
        // filter chosen.
        m_allItemToggle = m_btnItem[0].GetComponent<UIToggle>();
		
		
        //初始化data
        speed = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);
        maxHp = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(3).constdata);
        maxMp = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(4).constdata);
		
		// Handlers are bound only after every field above has been found, since RegisterStoreEvt
		// reads them.
		RegisterStoreEvt();
    }

    /// <summary>
    /// Assigns onClick rather than adding to it, so each widget ends up with exactly one handler
    /// even if this runs again.
    /// </summary>
    public void RegisterStoreEvt()
    {
		for(int i = 0; i < stores.Length; i ++)
		{
			UIEventListener.Get(stores[i]).onClick = GetStoreItemByPage;
		}
        UIEventListener.Get(m_tidybtn).onClick = TidyStore;
        UIEventListener.Get(m_gridbtn).onClick = ShowStorePage;
        UIEventListener.Get(m_prebtn).onClick = ShowStorePrePage;
        UIEventListener.Get(m_nextbtn).onClick = ShowStoreNextPage;
        UIEventListener.Get(m_btnRed).onClick = AddLifeEnergy;
        UIEventListener.Get(m_btnBlue).onClick = AddMagicEnergy;
        // Fetched here instead of in InitComponet; ResetBagView checks it for null before use.
        scrollView = m_scrollview.gameObject.GetComponent<UIScrollView>();
        UIEventListener.Get(m_close).onClick = Close;
        UIEventListener.Get(backPack).onClick = EquipBack;
        UIEventListener.Get(tidyPack).onClick = TidyPack;
        UIEventListener.Get(m_BtnOccSpr).onClick = ShowSecondOccEquip;
        //监听每个装备item的点击事件
        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            // All 13 slot icons share one handler, which finds the slot by its index in
            // m_SprItemIcons.
            UIEventListener.Get(m_SprItemIcons[i].gameObject).onClick = ClickBodyEquip;
        }
        //监听页签的状态改变事件
        for (int i = 0; i < pages.Length; i++)
        {
            UIEventListener.Get(pages[i].gameObject).onClick = ClickPageBtn;
        }
		//监听属性加成
		for(int i = 0; i < 4; i++)
		{
			UIEventListener.Get(BtnObj[i].gameObject).onClick = ShowAttrBute;
		}
        //监听道具显示
        for (int i = 0; i < m_btnItem.Length; i++)
        {
            UIEventListener.Get(m_btnItem[i].gameObject).onClick = ShowItemByType;
        }
        UIEventListener.Get(m_Sprite).onClick = ItemInfoClose;

        // The background texture loads asynchronously. When it arrives, any texture already on the
        // widget is destroyed with DestroyImmediate(…, true), which also allows destroying assets,
        // before the new one is set. A null asset only logs an error and leaves the old texture in
        // place.
        MiracleResourceManager.Instance.LoadAssetBundle("ui_equipmentpanel", MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (asset) =>
        {

            Texture m_texture = asset as Texture;
            if (m_texture != null)
            {
                if (null != m_Texture.mainTexture)
                {
                    DestroyImmediate(m_Texture.mainTexture, true);
                    m_Texture.mainTexture = null;
                }
                m_Texture.mainTexture = m_texture;
                // Clears only the local variable; the widget keeps its reference.
                m_texture = null;
            }
            else
                Debug.LogError("cant find instanceIcon in Resources/Texture  UI_EquipmentPanel");
        });
    }
    #endregion
    #region MonoBehaviour

    /// <summary>
    /// Unlike the listeners in OnEnable, the bag-size listener stays registered while the window is
    /// hidden, so size notifications still reach UnlockBag then.
    /// </summary>
    public void Start()
    {
        InitComponet();
        MiracleEventCenter.Instance.Register<MiracleBagSizeNtf>(UpdateBodyBagSizeEvt);
    }
    public void OnDestroy()
    {
        MiracleEventCenter.Instance.Unregister<MiracleBagSizeNtf>(UpdateBodyBagSizeEvt);
        // Dropping the warehouse cache makes the next window instance request each page from the
        // server again.
        Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem.Clear();
        Instance = null;
    }
    /// <summary>
    /// 监听Evt和消息
    /// </summary>
    public void OnEnable()
    {
        // OnDisable removes these same registrations, so the two lists have to be edited together.
        MiracleEventCenter.Instance.Register<MiracleBagItemEvt>(UpdateBagItemEvt);
        MiracleEventCenter.Instance.Register<MiracleBodyItemEvt>(UpdateBodyItemEvt);
        MiracleEventCenter.Instance.Register<MiracleEquipSellReback>(EquipSellReback);
        MiracleEventCenter.Instance.Register<MiracleWareHouseEvt>(UnLockStore);

        MiracleEventCenter.Instance.Register<MiacleCmdAttrOccupationUpgradeResEvt>(OnCmdAttrOccupationUpgradeResEvt);
        MiracleEventCenter.Instance.Register<MiracleRoleTransInfoUpdata>(UpdateHeroPool);

        //register unknow evts of the net evts come from backpack storage

        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_UPDATE_NTF, DepotItemUpdateNtf);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_OUT_RES, DepotItemOutRes);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_IN_RES, DepotItemInRes);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_SORT_RES, DepotSortRes);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_LIST_RES, DepotItemListRes);
        
        //监听背包的整理返回值
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_ITEMRECOVER_RES, EquipRecoverRes);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_MONSTERRECOVER_RES, EquipRecoverRes);
        Net.EventDispatcher.Instance.AddEventListener((int)EVENT_PROTO_TYPE.EVENT_GEM_BREAK_RES, GemBreakRes);

        // Runs after registration so a bag event that arrives during the refresh is not missed.
        OnBack();
    }
    /// <summary>
    /// 更新背包数据
    /// </summary>
    public void OnBack()
    {
        // Rebuilds the filtered lists first; showType is -1 only after OnMoveOut or Close, so a
        // fresh open lands on the equipment tab and a resumed one keeps the current view.
        InitialBagData();
        if (showType == -1)
        {
            ShowPage(0);
        }
    }

    /// <summary>
    /// 移除Evt和消息
    /// </summary>
    public void OnDisable()
    {
        // Resets toggles, clears the filter and despawns the models before the listeners go away.
        OnMoveOut();

        MiracleEventCenter.Instance.Unregister<MiracleBagItemEvt>(UpdateBagItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleBodyItemEvt>(UpdateBodyItemEvt);
        MiracleEventCenter.Instance.Unregister<MiracleEquipSellReback>(EquipSellReback);
        MiracleEventCenter.Instance.Unregister<MiracleWareHouseEvt>(UnLockStore);
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(UpdateHeroPool);

        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_OUT_RES, DepotItemOutRes);
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_UPDATE_NTF, DepotItemUpdateNtf);        
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_IN_RES, DepotItemInRes);        
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_SORT_RES, DepotSortRes);
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_DEPOT_ITEM_LIST_RES, DepotItemListRes);
        
        //背包整理的
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_ITEMRECOVER_RES, EquipRecoverRes);
        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_MONSTERRECOVER_RES, EquipRecoverRes);

        Net.EventDispatcher.Instance.RemoveEventListener((int)EVENT_PROTO_TYPE.EVENT_GEM_BREAK_RES, GemBreakRes);

        MiracleEventCenter.Instance.Unregister<MiacleCmdAttrOccupationUpgradeResEvt>(OnCmdAttrOccupationUpgradeResEvt);
    }
    /// <summary>
    /// UIMovrOut
    /// </summary>
    public void OnMoveOut()
    {
        // Also sets showType to -1, so the next OnBack reopens tab 0 with the all-items filter.
        ResetToggleState();
        showType = -1;

        DestroyBodyModel();
        //当UI界面moveout，重置reback界面
        if (null != m_rebackBag && m_rebackBag.gameObject.activeSelf)
            m_rebackBag.Close(null);
    }
    /// <summary>
    /// 界面隐藏的时候隐藏选中
    /// </summary>
    public void ResetToggleState()
    {
        //当物品列表界面和背包界面都隐藏的时候，需要整理下界面显示
        if (curSelectTogObj != null)
        {
            // Turns off whichever filter button or tab was clicked last.
            curSelectTogObj.GetComponent<UIToggle>().Set(false,true );
        }
        if (curRightpagn != null )
        {          
            curRightpagn.GetComponent<UIToggle>().Set(false,true);
        }
    }

    /// <summary>
    /// 监听宝石拆解成功的消息
    /// </summary>
    /// <param name="msg"></param>
    public void GemBreakRes(Net.NetMsg msg)
    {
        // Any gem break response shows one fixed tip text; the message payload is not read.
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5464), true);
    }

    /// <summary>
    /// 监听装备职业开启的消息
    /// </summary>
    public void OnCmdAttrOccupationUpgradeResEvt(object sender, MiacleCmdAttrOccupationUpgradeResEvt evt)
    {
        UpdateOccBtn();
    }
    
    #endregion
    #region 背包和背包操作

    /// <summary>
    /// 显示动态的背包道具
    /// </summary>
    public void InitialBagData()
    {
        // Works on a copy of the bag values. ownCount is the number of full unlocked rows; for
        // example a bag size of 40 with five cells per row gives 8. An item whose ItemInfo is
        // missing goes into neither list, so it disappears from both filter views.
        List<MiracleItemInfo> itemlist = new List<MiracleItemInfo>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Values);
        ownCount = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size / rowCount;
        if (items == null)
            items = new List<MiracleItemInfo>();
        if (equips == null)
            equips = new List<MiracleItemInfo>();

        equips.Clear();
        items.Clear();
        for (int i = 0; i < itemlist.Count; i++)
        {
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemlist[i].infoId);
            if (info != null)
            {
                if (info.type == (int)EquipType.Type_Equip)
                {
                    equips.Add(itemlist[i]);
                }
                else
                {
                    items.Add(itemlist[i]);
                }
            }
        }
    }

    /// <summary>
    /// SortPackGridData turns the wrap content back on with the new index range.
    /// </summary>
    public void ResetWrapContent()
    {
        if (null != m_wrapcontent)
        {
            m_wrapcontent.enabled = false;
        }
    }

    /// <summary>
    /// Re-lays out the recycled rows around the current scroll position.
    /// </summary>
    public void OnMove(UIPanel panel)
    {
        if (null != m_wrapcontent)
        {
            m_wrapcontent.WrapContent();
        }
    }


    /// <summary>
    /// 显示页签显示
    /// </summary>
    /// <param name="go"></param>
    public void ClickPageBtn(GameObject go)
    {
        // The clicked toggle is remembered so ResetToggleState can turn it off. If the object is
        // not one of the tabs, IndexOf returns -1 and ShowPage turns every tab off and shows no
        // panel.
        curSelectTogObj = go;
        UIToggle toggle = go.GetComponent<UIToggle>();
        int idx = System.Array.IndexOf(pages, toggle);
        ShowPage(idx);
    }
    
    /// <summary>
    /// Opens tab idx, then looks for the first worn item of the current occupation whose strength,
    /// agility, intelligence or physique requirement exceeds the hero's stat. Only that first item
    /// gets its info box, a spinning model and the selection mark; if none fails, nothing else
    /// happens.
    /// </summary>
    public void EquipDisable(int idx)
    {
        // 装备都不可以穿
        ShowPage(idx);
        int occp = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        uint phy = Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
        uint inl = Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
        uint agl = Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
        uint str = Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
        
        Dictionary<uint, MiracleItemInfo> bodyItems = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        if (bodyItems == null)
            return;
        List<MiracleItemInfo> items = new List<MiracleItemInfo>(bodyItems.Values);

        // The callback is created once through ??. It captures the loop variable i, and because
        // the loop breaks right after, i still holds the matched index when the panel invokes it.
        System.Action<MiracleUIItemBoxInfo> callAction = null;
        for (int i = 0; i < items.Count; i++)
        {
            EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(items[i].infoId);
            if (equipBaseInfo.powerNed > str || equipBaseInfo.aligNed > agl || equipBaseInfo.intelNed > inl || equipBaseInfo.physNed > phy)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero,callAction ?? (callAction = (m_BoxInfo) =>
                {
                    m_BoxInfo.equipItemBox.ShowBodyEquipInfo((BodyPosition)items[i].pos);
                }));
                RotateModel(true, (int)items[i].pos);
                temppos = (int)items[i].pos;
                SetSelectState(temppos, true);
                break;
            }
        }
    }

    /// <summary>
    /// Objects that are not filter buttons are ignored.
    /// </summary>
    public void ShowItemByType(GameObject go)
    {
        int idx = System.Array.IndexOf(m_btnItem, go);
        curSelectTogObj = go;
        if (idx != -1)
        {
            OpenBagDataByType(idx);
        }
    }
    /// <summary>
    /// 通过类型显示指定点击背包装备
    /// </summary>
    /// <param name="type"></param>
    public void OpenBagDataByType(int type)
    {
        // -1 comes from ShowPage on a fresh open; it is turned into the all-items filter and that
        // toggle is switched on. Choosing the filter already shown does nothing, which keeps the
        // scroll position.
        if (type == -1)
        {
            type = 0;
            m_allItemToggle.value = true;
        }
        if (showType != type)
        {
            showType = type;
            //显示item的gridI
            UpdatePackGrid(type);
            //重置滑动区域
            ResetBagView();
        }
    }

    /// <summary>
    /// 显示点击的页面信息
    /// </summary>
    /// <param name="idx"></param>
    public void ShowPage(int idx)
    {
        // Without an online role nothing is drawn.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            return;
		InitComponet();
		
		//更新页签的显示
        for (int i = 0; i < pages.Length; i++)
        {
            pages[i].value = (i == idx);
        }
		//更新背包物品
        ItemInfoClose(null);
        // Reapplies the current filter; on a fresh open showType is -1 and becomes 0.
        OpenBagDataByType(showType);
		//更新显示器的数据
		switch(idx)
		{
		case 0:
            ShowEquipDetail();
			break;
		case 1:
            ShowStoreInfo();
			break;
		case 2:
			ShowDrugInfo();
			break;
		}
    }

    #region 药品
    /// <summary>
    /// 药品管理
    /// </summary>
    public void ShowDrugInfo()
    {
        // Switches the left side to the potion panel: equipment and warehouse panels off, models
        // despawned, pool values drawn.
        m_packBack = MiracleEnumType.PackBackType.Drug;

        if (m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(false);
        }

        if (m_storepanel.activeSelf)
        {
            m_storepanel.SetActive(false);
        }
        if (!m_drug.activeSelf)
        {
            m_drug.SetActive(true);
        }
        
        DestroyBodyModel();
        //药剂的管理
        if (null != m_labred)
        {
            // Shown as current/max, e.g. "450/600".
            m_labred.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool.ToString() + "/" + maxHp.ToString();
        }

        // 1.0f forces float division: 450/600 gives a fill of 0.75, where integer division would
        // give 0.
        if (null != m_sprred)
            m_sprred.fillAmount = 1.0f * Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool / maxHp;

        if (null != m_labblue)
            m_labblue.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool.ToString() + "/" + maxMp.ToString();

        if (null != m_sprblue)
            m_sprblue.fillAmount = 1.0f * Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool / maxMp;

		// The per-level refill caps come from the LevelInfo row for the hero's level; if no row
		// exists the description labels keep their old text.
		LevelInfo lvlInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (lvlInfo != null)
        {
            m_labreddes.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(699, lvlInfo.addlifeupper);
            m_labbluedes.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(700, lvlInfo.addmagicupper);
        }
		
		//隐藏仓库提示
		if(m_storesTips.activeSelf)
		{
			m_storesTips.SetActive(false);
		}
		//隐藏背包整理
        if (backPack.activeSelf)
        {
            backPack.SetActive(false);
        }
    }

    #endregion

    #region 属性加成
    /// <summary>
    /// 显示武器五行属性
    /// </summary>
    public void ShowAttrBute(GameObject go)
	{
		// Hides the popup first, then hides the effect child named "particle" that CreateParticle
		// may have put on the clicked button. The button name selects the text and an index from 1
		// to 4 for the popup, and only that button's bright overlay is lit. A name outside the
		// four cases leaves the popup hidden.
		MiracleAttributeEquipment miracleAttribut = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleAttributeEquipment>(AttrButeShowObj);
		AttrButeShowObj.SetActive(false);
		
		if (go.transform.Find("particle") != null)
		{
			go.transform.Find("particle").gameObject.SetActive(false);
		}
		switch(go.name)
		{
		case "UI_Addition_01":
            AttrButeShowObj.SetActive(true);
			miracleAttribut.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1097), 1,null);
			LightBtnobj[0].gameObject.SetActive(true);
			LightBtnobj[1].gameObject.SetActive(false);
			LightBtnobj[2].gameObject.SetActive(false);
			LightBtnobj[3].gameObject.SetActive(false);
			break;
		case "UI_Addition_02":
            AttrButeShowObj.SetActive(true);
			miracleAttribut.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1101), 2,null);
			LightBtnobj[0].gameObject.SetActive(false);
			LightBtnobj[1].gameObject.SetActive(true);
			LightBtnobj[2].gameObject.SetActive(false);
			LightBtnobj[3].gameObject.SetActive(false);
			break;
		case "UI_Addition_03":
            AttrButeShowObj.SetActive(true);
			miracleAttribut.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1104), 3,null);
			LightBtnobj[0].gameObject.SetActive(false);
			LightBtnobj[1].gameObject.SetActive(false);
			LightBtnobj[2].gameObject.SetActive(true);
			LightBtnobj[3].gameObject.SetActive(false);
			break;
		case "UI_Addition_04":
            AttrButeShowObj.SetActive(true);
			miracleAttribut.SetData(Singleton<MiracleLanguageManager>.Instance.GetText(1107), 4,null);
			LightBtnobj[0].gameObject.SetActive(false);
			LightBtnobj[1].gameObject.SetActive(false);
			LightBtnobj[2].gameObject.SetActive(false);
			LightBtnobj[3].gameObject.SetActive(true);
			break;
		}
	}
	#endregion

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
	public void Close(GameObject go = null)
	{
        // Clears popups, the filter and the models before asking the UI manager to close the
        // UIWareHouse panel.
        ItemInfoClose(null);
        showType = -1;

        DestroyBodyModel();

		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWareHouse);
	}
	
	#region 装备
	/// <summary>
	/// 显示装备详情
	/// </summary>
	public void ShowEquipDetail()
	{
		// m_packBack must be set to Pack before ShowBodyItemInfo runs below, because that method
		// returns early for any other value.
		m_packBack = MiracleEnumType.PackBackType.Pack;
		
		if(!m_EquipPanel.activeSelf)
		{
			m_EquipPanel.SetActive(true);
		}
		if(m_drug.activeSelf)
		{
			m_drug.SetActive(false);
		}
        if (m_storepanel.activeSelf)
        {
            m_storepanel.SetActive(false);
        }
        if (m_storesTips.activeSelf)
        {
            m_storesTips.SetActive(false);
        }
        if (backPack.activeSelf)
        {
            backPack.SetActive(false);
        }
        // The button is refreshed before the body slots are drawn for the hero's own occupation.
        UpdateOccBtn();
        ShowBodyItemInfo (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        ShowParticleForAttrbute ();
	}
    #endregion
	
	#region 仓库
	/// <summary>
	/// 显示仓库
	/// </summary>
	public void ShowStoreInfo()
	{
		// Marks the warehouse mode, despawns the equipment models and builds or refreshes the
		// warehouse grid before swapping the panels.
		m_packBack = MiracleEnumType.PackBackType.Store;

        DestroyBodyModel();
		
        // Builds the five warehouse rows on the first call and afterwards redraws only the current
        // page.
        CreateStoreGrid();

        if (m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(false);
        }
		
        if (m_drug.activeSelf)
        {
            m_drug.SetActive(false);
        }
		
		if(!m_storepanel.activeSelf)
		{
			m_storepanel.SetActive(true);
		}
		if(!m_storesTips.activeSelf)
		{
			m_storesTips.SetActive(true);
		}
        if (backPack.activeSelf)
        {
            backPack.SetActive(false);
        }
	}
	#endregion

    #region 商店，暂时不需要监听操作
    /// <summary>
    /// 显示商店
    /// </summary>
    public void ShowShopInfo()
    {
        // Clears the equipment, warehouse and hint widgets for the shop mode without showing any
        // panel of its own.
        m_packBack = MiracleEnumType.PackBackType.Shop;

        DestroyBodyModel();

        if (m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(false);
        }
        if (m_storepanel.activeSelf)
        {
            m_storepanel.SetActive(false);
        }		
		if(m_storesTips.activeSelf)
		{
			m_storesTips.SetActive(false);
		}       
        if (backPack.activeSelf)
        {
            backPack.SetActive(false);
        }
    }
    #endregion
	
    #region 更新背包或者装备item
    //--职业等级按钮显示控制--
    public void UpdateOccBtn()
    {
        //1重 不用显示
        OccupationInfo occ_info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        
			// The button is visible only when occupationGrade is above 1, i.e. once a second
			// occupation can be shown.
			bool flag = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade > 1;
			m_OccSprite.gameObject.SetActive(flag);
    }

    /// <summary>
    /// 控制提示信息
    /// </summary>
    /// <param name="open"></param>
    public void SetClickClose(bool open)
    {
        // Shows or hides the full-screen shelter whose click runs ItemInfoClose.
        if (null != m_Sprite)
            m_Sprite.SetActive(open);
    }

    /// <summary>
    /// 背包和装备关闭信息
    /// </summary>
    /// <param name="go"></param>
    public void ItemInfoClose(GameObject go = null)
    {
        // Shared reset run at the start of most actions: hides the attribute popup and its
        // highlights, closes the wing and item boxes, restores any spinning model, clears the slot
        // selection and hides the warehouse page list.
        AttrButeShowObj.SetActive(false);
        for (int i = 0; i < 4; i++)
            LightBtnobj[i].gameObject.SetActive(false);

        MiracleUIManager.Instance.CloseWingInfoBox();
        MiracleUIManager.Instance.CloseItemBox();

        //  reback the equip model onbody
        if (null != selctTemp)
        {
            // Puts the spun model back to the rotation saved by RotateModel before it is released.
            selctTemp.localRotation = initrotate;
            rotate = false;
            selctTemp = null;
        }

        //restore selectposition 
        selectposition = -1;
        HideAllSelectState();

        HideStoreGridPage();
    }

    #region 背包操作

	/// <summary>
	/// reback a equip from backpack
	/// </summary>
	public void EquipSellReback(object o, MiracleEquipSellReback evt)
	{
		// A non-null event carries a bag position to act on; a null event opens the sell panel
		// instead.
		if(evt != null)
		{
			RebackItemFromBackPack(evt.pos);
		}
		else
		{
			EquipBack(null);
		}
	}
	
	/// <summary>
	/// 这个方法意思含混不清，暂时只用于更新背包，和显示背包描述。最好分开
	/// </summary>
	/// <param name="pos"></param>
	public void RebackItemFromBackPack(int pos)
    {
        //reset the panel
        ItemInfoClose(null);
		// The dictionary indexer throws KeyNotFoundException if pos is not an occupied bag
		// position.
		MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
    }

    /// <summary>
    /// 监听装备返回的消息
    /// </summary>
    /// <param name="msg"></param>
    public void EquipRecoverRes(Net.NetMsg msg)
    {
        // Both recover responses share this handler: the sell panel tidies its contents and the
        // item box is closed.
        if (null != m_rebackBag)
        {
            m_rebackBag.TidyRecoverBag();
        }
        MiracleUIManager.Instance.CloseItemBox();
    }
    /// <summary>
    /// 更新背包装备的显示标识
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="flag"></param>
    public void UpdateBagUnEquipState(uint pos, bool flag)
    {
        // Position 12 maps to row 2, column 2. The row is looked up among the recycled rows by
        // realIdx; a row not on screen is skipped.
        int atx = (int)pos / rowCount;
        int aty = (int)pos % rowCount;

        MiracleUIItemPage page = FindBagPage(atx);
        if (page != null)
            page.m_Items[aty].UpdateUnEquipFlag(flag);
    }

    /// <summary>
    /// Linear search over the six recycled rows. It returns null when the row is off screen;
    /// callers then skip it, and UpdateItemInfo draws that row fresh when it scrolls into view.
    /// </summary>
    private MiracleUIItemPage FindBagPage(int row)
    {
        for (int i = 0; i < m_pages.Count; i++)
        {
            if (m_pages[i].realIdx == row)
                return m_pages[i];
        }
        return null;
    }


    /// <summary>
    /// 更新背包错误物品
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="inreback"></param>
    public void UpdateBagErrorState(uint pos, bool inreback)
    {
        // Same position-to-row mapping as UpdateBagUnEquipState.
        int atx = (int)pos / rowCount;
        int aty = (int)pos % rowCount;

        MiracleUIItemPage page = FindBagPage(atx);
        if (page != null)
            page.m_Items[aty].UpdateErrorFlag(inreback);
    }

    /// <summary>
    /// 更新装备
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="inreback"></param>
    public void UpdateBagRebackState(uint pos, bool inreback)
    {
        // Same mapping again; the cell's in-sell-panel marker is set instead.
        int atx = (int)pos / rowCount;
        int aty = (int)pos % rowCount;

        MiracleUIItemPage page = FindBagPage(atx);
        if (page != null)
            page.m_Items[aty].UpdateInRebackBagFlag(inreback);
    }

    /// <summary>
    /// 监听关闭
    /// </summary>
    /// <param name="go"></param>
    public void CancelReback(GameObject go)
    {
        // Clears popups and makes sure the equipment panel is showing again.
        ItemInfoClose(null);
        m_EquipPanel.SetActive(true);
    }
    /// <summary>
    /// 显示卖出界面
    /// </summary>
    /// <param name="go"></param>
    public void EquipBack(GameObject go = null)
    {
        // Render order: if the bag panel's starting queue is not below the sell panel's, the bag
        // is moved 50 below it, e.g. 3100 against 3000 becomes 2950, so the sell panel draws after
        // the bag.
        ItemInfoClose(null);

        if (m_panel.startingRenderQueue >= m_RePackPanel.startingRenderQueue)
        {
            m_panel.startingRenderQueue = m_RePackPanel.startingRenderQueue - 50;
        }

        m_rebackBag.OpenReBackPanel();
    }
    /// <summary>
    /// 整理背包界面
    /// </summary>
    /// <param name="go"></param>
    public void TidyPack(GameObject go)
    {
        // Sends an empty sort request; the local grid is not changed here.
        CmdItemSortReq req = new CmdItemSortReq();
        byte[] b = Message<ItemSortMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(b, true);
    }

    /// <summary>
    /// 背包整理
    /// </summary>
    public void SortPackGrid()
    {
        // Order matters: the wrap content is disabled first, then SortPackGridData sets the new
        // range and re-enables it, then the scroll view is reset to the top.
        if (m_gridpage.activeSelf)
        {
            m_gridpage.SetActive(false);
        }
        ItemInfoClose(null);
        ResetWrapContent();
        SortPackGridData();
        ResetBagView();
    }
    #endregion

    /// <summary>
    /// 监听职业改变的事件
    /// </summary>
    /// <param name="occp"></param>
	public void UpdateOccpLogo(int occp)
	{
        // Text 530 when the shown occupation is the hero's own, 531 when the second occupation's
        // equipment is shown.
        if (occp == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
		{
            m_LabOcc.text = Singleton<MiracleLanguageManager>.Instance.GetText(530);
		}
		else 
        {
            m_LabOcc.text = Singleton<MiracleLanguageManager>.Instance.GetText(531);
		}
	}

	/// <summary>
	/// 背包道具更新事件
	/// </summary>
	/// <param name="o"></param>
	/// <param name="evt"></param>
    public void UpdateBagItemEvt(object o, MiracleBagItemEvt evt)
    {
        // The filtered lists are rebuilt first so they match the new bag state.
        InitialBagData();
        if (showType == 0)
        {
            bool flag = false;
            // In the all-items view only the changed positions are redrawn. flag becomes true if
            // any changed item suits the hero's occupation, has score 99999999, is equipment, or
            // has no ItemInfo; in that case UpdateSameEquip recomputes the comparison marks across
            // all visible rows.
            for (int i = 0; i < evt.items.Count; i++)
            {
                UpdateItemGrid(evt.items[i].pos);
                if (!flag)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsMyOccupation(evt.items[i].infoId)
                        || evt.items[i].score == 99999999u)
                        flag = true;
                }
                if (!flag)
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(evt.items[i].infoId);
                    if (info != null)
                    {
                        if (info.type == (int)EquipType.Type_Equip)
                            flag = true;
                    }
                    else
                        flag = true;
                }
            }
            if (flag)
            {
                UpdateSameEquip();
            }
            // Reset to 0 after every all-items update that reaches this point.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID != 0)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.unEquipItemGridID = 0;
            }
        }
        else if (showType == 1 || showType == 2)
        {
            // In a filtered view a single change can shift every later list entry, so the whole
            // visible view is redrawn.
            ShowEquipOrItem(showType);
        }
	}

	/// <summary>
	/// 重置相同装备
	/// </summary>
    public void UpdateSameEquip()
    {
        // Recomputes only the cells of rows now on screen. An item with base attributes is redrawn
        // through SetItemInfo when it suits showOccupation; otherwise its up/down marks are
        // hidden. Empty positions and items without base attributes are left as they are.
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage page = m_pages[i];
            int realIdx = page.realIdx;
            int idx = realIdx * rowCount;
            for (int j = 0; j < 5; j++)
            {
                //w检查装备栏装备是否相同
                uint tempPos = (uint)(idx + j);
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(tempPos))
                {
                    MiracleItemInfo temp = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[tempPos];

                    if (temp.baseAttrs.Count > 0)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsAccordOccupationItem(temp.infoId, Singleton<MiracleHero>.Instance.showOccupation))
                        {
                            page.m_Items[j].SetItemInfo(temp);
                        }
                        else
                        {
                            page.m_Items[j].ControlShowEquipUpDown(false, false);
                        }
                    }

                }
            }
        }
    }

	/// <summary>
	/// 身体装备更新事件
	/// </summary>
	/// <param name="o"></param>
	/// <param name="evt"></param>
    public void UpdateBodyItemEvt(object o, MiracleBodyItemEvt evt)
    {
        // Redraws the body slots for the occupation named in the event, which may differ from the
        // hero's current one.
        ShowBodyItemInfo(evt.occupation);
    }

	/// <summary>
	/// 背包容量更新事件
	/// </summary>
	/// <param name="o"></param>
	/// <param name="evt"></param>
	public void UpdateBodyBagSizeEvt(object o, MiracleBagSizeNtf evt)
	{
		// Forwards the size notification to UnlockBag.
		ItemBagSizeNtf(evt.ntf);
	}
	
	/// <summary>
	/// 显示分类背包
	/// </summary>
	/// <param name="type"></param>
    public void UpdatePackGrid(int type)
    {
        // The row prefab is loaded lazily and shared with the warehouse grid. The requested type
        // is captured in the callback and applied once the asset arrives; until then nothing is
        // drawn.
        if (m_packitem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("packitem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (asset) => {
                m_packitem = asset as GameObject;
                SubUpdatePackGrid(type);
            });
            return;
        }
        SubUpdatePackGrid(type);
    }

    /// <summary>
    /// 显示分类背包
    /// </summary>
    /// <param name="type"></param>
    public void SubUpdatePackGrid(int type)
    {
        switch (type)
        {
            case 0:
                ShowAllItem();
                break;
            case 1:
            case 2:
                ShowEquipOrItem(type);
                break;
        }
    }
    /// <summary>
    /// 显示所有物品包括装备
    /// </summary>
    public void ShowAllItem()
    {
        // First call: removes any old children and builds six rows of the prefab, each rotated 90
        // degrees on z, named "0" to "5" and typed Pack. SortPackGridData then sets the scroll
        // range and fills them through UpdateItemInfo.
        if (isCreateBag)
        {
            InitComponet();
            m_pages.Clear();
            //clear all bagitems
            Singleton<ToolHelper>.Instance.DestroyTransChilds(m_bagparent.transform);
            for (int i = 0; i < 6; i++)
            {
                GameObject go = NGUITools.AddChild(m_bagparent, m_packitem);
                go.name = i.ToString();
                go.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 90));
                MiracleUIItemPage page = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(go);
                page.SetGridType(MiracleEnumType.ItemGridType.Pack);
                m_pages.Add(page);
            }
            SortPackGridData();
            isCreateBag = false;
        }
        else
        {
            //所有未锁技格子都有东西，没有东西的不能出现
            for (int i = 0; i < m_pages.Count; i++)
            {
                MiracleUIItemPage page = m_pages[i];
                int realIdx = page.realIdx;
                int idx = realIdx * rowCount;
                for (int j = 0; j < 5; j++)
                {
                    uint tempPos = (uint)(idx + j);
                    
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(tempPos))
                    {
                        MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[tempPos];
                        page.m_Items[j].SetItemInfo(info);
                    }
                    else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size > tempPos)
                    {
                        page.m_Items[j].SetItemInfo(null);
                    }
                    else
                    {
                        page.m_Items[j].LockItemGrid();
                    }
                }
            }
        }
    }
    /// <summary>
    ///  显示分类器的装备或者道具
    /// </summary>
    /// <param name="type"></param>
    public void ShowEquipOrItem(int type)
    {
        // Cell j of the row with realIdx r shows entry r*5+j of the filtered list. For example
        // with 7 equipment items and a bag size of 30, row 1 shows entries 5 and 6 followed by
        // three empty cells, and rows from 6 on are locked. Any other type value returns without
        // drawing.
        List<MiracleItemInfo> infos = null;

        if (type == 1)
            infos = equips;
        else if (type == 2)
            infos = items;

        if (infos == null)
            return;

        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage page = m_pages[i];

            int realIdx = page.realIdx;
            // A negative realIdx is replaced by its absolute value before computing positions.
            if (realIdx < 0)
				realIdx = Mathf.Abs(realIdx);

            int idx = realIdx * rowCount;

            for (int j = 0; j < 5; j++)
            {
                int tempNum = j;
                int tempPos = idx + tempNum;
                if (tempPos < infos.Count)
                {
                    // A failing cell is logged with its cell index and list position, and the
                    // remaining cells are still drawn.
                    try
                    {
                        page.m_Items[tempNum].SetItemInfo(infos[tempPos]);
                    }
                    catch (System.Exception e)
                    {
                        Debug.LogError("Back pack has exception " + e.ToString() + " i = " + tempNum + " pos = " + tempPos);
                    }
                }
				else if(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size > tempPos)
                {
                    page.m_Items[tempNum].SetItemInfo(null);
                }
                else
                {
                    page.m_Items[tempNum].LockItemGrid();
                }
            }
        }
    }
    /// <summary>
    /// 背包整理
    /// </summary>
    public void SortPackGridData()
    {
        // Shows up to lockCount locked cells after the owned ones, capped by maxSize. For example
        // size 30 with lockCount 10 and maxSize 100 gives 40 cells, so maxIndex is 7 and rows 0 to
        // 7 can scroll into view; size 95 is capped at 100 cells, giving maxIndex 19.
        uint totalsize = (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size + lockCount);
        if (totalsize > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize)
            totalsize = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize;

        int idx = (int)totalsize / rowCount - 1;
        if (null != m_wrapcontent)
        {
            m_wrapcontent.minIndex = 0;
            m_wrapcontent.maxIndex = idx;
            //UpdateItemPage
            m_wrapcontent.onInitializeItem = new UIWrapContent.OnInitializeItem(UpdateItemInfo);
            m_wrapcontent.enabled = true;
            // Enabling, sorting by scroll movement and wrapping makes the rows reposition and
            // refill at once.
            m_wrapcontent.SortBasedOnScrollMovement();
            m_wrapcontent.WrapContent();
        }
    }
    /// <summary>
    /// 重置滑动区域
    /// </summary>
    public void ResetBagView()
    {
        if (null != scrollView)
        {
            // Resets the scroll view, forces x back to 0, clears the clip offset and then applies
            // a 0.01 scroll step, in that order.
            scrollView.ResetPosition();
            Vector3 lpos = m_scrollview.transform.localPosition;
            m_scrollview.transform.localPosition = new Vector3(0, lpos.y, 0);
            m_panel.clipOffset = new Vector2(0f, 0f);
            scrollView.Scroll(0.01f);   
        }
    }
    /// <summary>
    /// 更新单个格子的背包显示
    /// </summary>
    /// <param name="position"></param>
    public void UpdateItemGrid(uint position)
    {
        // Only rows now on screen are checked; an off-screen position is drawn when its row
        // scrolls in. A stack whose count has reached 0 is cleared from the cell and also removed
        // from the shared BagItemsDic. The break leaves only the inner loop.
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage page = m_pages[i];
            int realIdx = page.realIdx;
            int idx = realIdx * rowCount;
            for (int j = 0; j < 5; j++)
            {
                uint tempPos = (uint)(idx + j);
                if (tempPos == position)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(tempPos))
                    {
                        MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[tempPos];
                        if (info.count == 0)
                        {
                            page.m_Items[j].SetItemInfo(null);
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Remove(tempPos);
                        }
                        else
                        {
                            page.m_Items[j].SetItemInfo(info);
                        }
                        break;
                    }
                    else
                    {
                        page.m_Items[j].SetItemInfo(null);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 填充prefab
    /// </summary>
    /// <param name="go"></param>
    /// <param name="wrapIndex"></param>
    /// <param name="realIndex"></param>
    public void UpdateItemInfo(GameObject go, int wrapIndex, int realIndex)
    {
        // Called by the wrap content for each recycled row. A negative realIndex falls back to
        // wrapIndex, and if that is also negative row 0 is used and an error logged.
        MiracleUIItemPage page = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(go);

        int realIdx = 0;
        if (realIndex < 0)
        {
            realIdx = wrapIndex;
        }
        else
            realIdx = realIndex;

        if (realIdx < 0)
        {
            realIdx = 0;
            Debug.LogError(wrapIndex + " " + realIndex);
        }
        if (showType == 0)
        {
            // Rows below ownCount are filled and the rest locked. With a bag size of 40, ownCount
            // is 8, so rows 0 to 7 show positions 0 to 39 and row 8 is drawn locked.
            if (realIdx < ownCount)
            {
                int idx = realIdx * rowCount;

                for (int i = 0; i < 5; i++)
                {
                    uint pos = (uint)(idx + i);
                    MiracleItemInfo info = null;
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey(pos))
                        info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[pos];
                    //设置格子信息
                    page.SetItemInfo(info, realIdx, i);
                }
            }
            else
            {
                //锁定格子
                page.LockPackItem(realIdx);
            }
        }
        else if (showType == 1 || showType == 2)
        {
            List<MiracleItemInfo> list = null;
            // In the filtered views the lists are rebuilt on every row callback so they match the
            // current bag.
            InitialBagData();
            if (showType == 1)
                list = equips;
            else
                list = items;

            if (list == null)
                return;
            if (realIdx < ownCount)
            {
                int idx = realIdx * rowCount;

                for (int i = 0; i < 5; i++)
                {
                    int pos = idx + i;
                    MiracleItemInfo info = null;
                    if (pos < list.Count)
                        info = list[pos];
                    page.SetItemInfo(info, realIdx, i);
                }
            }
            else
            {
                page.LockPackItem(realIdx);
            }
        }
    }
    /// <summary>
    /// 背包容量的监听事件
    /// </summary>
    public void ItemBagSizeNtf(CmdItemAddItemBagSizeNtf ntf)
    {
        // The notified size is passed on, but UnlockBag also reads the current size from the bag
        // itself.
        UnlockBag(ntf.currSize);
    }
    /// <summary>
    /// 批量解锁
    /// </summary>
    /// <param name="totalsize"></param>
    public void UnlockBag(uint totalsize)
    {
        // Recomputes the displayed range from the current bag size and then opens one row, picked
        // by how far the notified size lies below the displayed total. Example: size 40, lockCount
        // 10, maxSize 100 gives 50 cells and idx 9; a notified size of 40 is 10 below, which is
        // more than 5, so row 7 is opened. A difference of 1 to 5 opens idx - 1 and a difference
        // of 0 opens idx.
        uint totalsize2 = (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size + lockCount);

        if (totalsize2 > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize)
            totalsize2 = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.maxSize;

        ownCount = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size / rowCount;

        int idx = (int)totalsize2 / rowCount - 1;
        if (null != m_wrapcontent)
        {
            m_wrapcontent.minIndex = 0;
            m_wrapcontent.maxIndex = idx;
        }

        // The subtraction is unsigned, so a notified size above the displayed total wraps to a
        // large value and takes the first branch.
        if (totalsize2 - totalsize > 5u)
        {
            UnLockItemGrid(idx - 2);
        }
        else if (totalsize2 - totalsize > 0u)
        {
            UnLockItemGrid(idx - 1);
        }
        else
        {
            UnLockItemGrid(idx);
        }
    }

    /// <summary>
    /// Only a row now on screen with that realIdx is opened; rows off screen get their state from
    /// UpdateItemInfo when they scroll in.
    /// </summary>
    public void UnLockItemGrid(int position)
    {
        for (int i = 0; i < m_pages.Count; i++)
        {
            MiracleUIItemPage page = m_pages[i];
            for (int j = 0; j < 5; j++)
            {
                if (page.realIdx == position)
                {
                    page.OpenPackItem();
                    break;
                }
            }
        }
    }
    #endregion
    
    #region 身体装备的操作
    
    //--职业等级按钮显示控制--
    /// <summary>
    /// 显示次职业
    /// </summary>
    /// <param name="go"></param>
    public void ShowSecondOccEquip(GameObject go)
    {
        // Needs occupationGrade of at least 2 and body equipment stored for at least two
        // occupations. It switches showOccupation between the hero's own occupation and the first
        // other key in OccBodyItemDic that is not OCCUPATION_NONE, then redraws the body slots and
        // the bag comparison marks.
        OccupationInfo occ_info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade < 2)
        {
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Count < 2)
        {
            return;
        }
		
		// The keys are taken in the dictionary's enumeration order, which decides which other
		// occupation is picked.
		List<int> occps = new List<int>(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic.Keys);
        if (Singleton<MiracleHero>.Instance.showOccupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
        {
            for (int i = 0; i < occps.Count; i++)
            {
                if (occps[i] != Singleton<MiracleHero>.Instance.showOccupation && occps[i] != (int)OccupationID.OCCUPATION_NONE)
                {
                    Singleton<MiracleHero>.Instance.showOccupation = occps[i];
                    break;
                }
            }
        }
        else
        {
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }
        
        ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation);
        UpdateSameEquip();
    }
    /// <summary>
    /// 增加所有装备的强化等级和计算值
    /// </summary>
    public void SetHeroPowerful()
    {
    }

    /// <summary>
    /// 点击装备item
    /// </summary>
    /// <param name="go"></param>
    public void ClickBodyEquip(GameObject go)
    {
        // Slot 10 opens the wing box for the shown occupation, 11 the preview of the pet on
        // battle, and 12 the current horse; every other slot opens the equipment info for that
        // body position and spins its model.
        ItemInfoClose(null);
        int pos = System.Array.IndexOf(m_SprItemIcons, go);
        if (pos == -1)
            return;
        if (pos == 10)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIWingItemDetail>(MiracleEnumType.UIType.UIWingInfo, Vector3.zero, wing =>
            {
                //根据职业显示身上翅膀信息
                wing.ShowItemBox(Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfoByOccupation(Singleton<MiracleHero>.Instance.showOccupation),
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMiracleWingByOccupation(Singleton<MiracleHero>.Instance.showOccupation));
            });
        }
        else if (pos == 11)
        {
            MiracleUIManager.Instance.CloseWingInfoBox();

            System.Action<MiracleUIItemBoxInfo> callAction = null;
            // Only the pet whose infoId matches OnBattlePetId is shown. The callback captures i,
            // which keeps the matched index because of the break.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, callAction ?? (callAction = (m_BoxInfo) =>
                    {
                        m_BoxInfo.m_petPreview.gameObject.SetActive(true);
                        m_BoxInfo.m_petPreview.ShowPetData((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId,
                            new Vector3(185, 0f, 0f));
                    }));
                    break;
                }
            }
        }
        else if (pos == 12)
        {
            MiracleUIManager.Instance.CloseWingInfoBox();
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.m_mountBox.ShowHorseDetail(Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId, new Vector3(185, 0, 0));
            });
        }
        else
        {
            MiracleUIManager.Instance.CloseWingInfoBox();
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
            {
                m_BoxInfo.equipItemBox.ShowBodyEquipInfo((BodyPosition)pos);
            });
            RotateModel(true, pos);
        }
        // The previous slot's mark is cleared only when a different slot is clicked; temppos then
        // tracks the new one.
        if (temppos != -1 && temppos != pos)
        {
            SetSelectState(temppos, false);
        }
        temppos = pos;
        SetSelectState(pos, true);
    }
    /// <summary>
    /// 控制选中状态
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="state"></param>
    public void SetSelectState(int pos, bool state)
    {
        // Only indices below 13 are touched, and SetActive is called only when the state actually
        // changes.
        if (pos < m_SprItemSelect.Length && m_SprItemSelect[pos].activeSelf != state)
        {
            m_SprItemSelect[pos].SetActive(state);
        }
    }
    /// <summary>
    /// 隐藏选中效果
    /// </summary>
    public void HideAllSelectState()
    {
        // Also resets temppos so the next ClickBodyEquip does not try to clear an old mark.
        temppos = -1;
        for (int i = 0; i < m_SprItemSelect.Length; i++)
        {
            if (m_SprItemSelect[i].activeSelf)
            {
                m_SprItemSelect[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 获得对应的bodyposition
    /// </summary>
    /// <param name="occp"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    public BodyPosition CalculateBodyPosition(int occp, int pos)
    {
        // Converts an equip position to a body slot, defaulting to Armor for any position not
        // listed. A ring goes right if the occupation's body set has no key 7, otherwise left; an
        // any-hand weapon goes right if key 2 is free, otherwise left. Two-handed weapons always
        // map to the right weapon slot.
        BodyPosition bodyPos = BodyPosition.BodyPosition_Armor;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft:
                bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight:
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_HandDouble:
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head:
                bodyPos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor:
                bodyPos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg:
                bodyPos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:
                bodyPos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:
                bodyPos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:
                bodyPos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring:
                if(!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(7u))
                {
                    bodyPos = BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    bodyPos = BodyPosition.BodyPosition_RingLeft;
                }
                break;
            case EquipPos.EquipPos_HandAll:
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey(2u))
                {
                    bodyPos = BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                }
                break;
        }
        return bodyPos;
    }
    /// <summary>
    /// 清楚挂载的model
    /// </summary>
    public void DestroyBodyModel()
    {
        // Stops the spin and despawns every equipment model through the spawn pool; selctTemp is
        // cleared without restoring its rotation because the model is released anyway.
        rotate = false;
        selctTemp = null;
        MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }
    /// <summary>
    /// 旋转装备
    /// </summary>
    /// <param name="rotate"></param>
    /// <param name="pos"></param>
    public void RotateModel(bool rotate, int pos)
    {
        // Acts only when the spawn pool holds a model for pos. The previous model is restored to
        // its saved rotation, then the new model's current rotation is saved so ItemInfoClose can
        // put it back. The parameter shadows the field, hence this.rotate.
        Dictionary<int, Transform> tranmodels = MiracleUISpawnPool.Instance.m_model;
        if (tranmodels.ContainsKey(pos))
        {
            if (null != selctTemp)
            {
                selctTemp.localRotation = initrotate;
            }

            selctTemp = tranmodels[pos];
            if (null != selctTemp)
            {
                initrotate = Quaternion.Euler(selctTemp.eulerAngles);
                this.rotate = rotate;
            }
        }
    }
    /// <summary>
    /// 旋转取景
    /// </summary>
    public void Update()
    {
        // rotate is set only after selctTemp has been checked non-null, and DestroyBodyModel and
        // ItemInfoClose clear both together. The model turns speed degrees per second about its
        // local up axis.
        if (rotate)
        {
            selctTemp.Rotate(Vector3.up, Time.deltaTime * speed);
        }
    }
    /// <summary>
    /// 创建装备
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="miracleInfo"></param>
    public void CreateEquipModel(ItemInfo equipInfo, MiracleItemInfo miracleInfo, int pos, GameObject root)
    {
		// The enhance level is read from bodyData for this slot. The model sits at the icon's
		// local point shifted by the item's posy, converted to world space, and its effect is
		// placed at the icon's origin.
		uint intenhanceLvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)pos].enhancelvl;

		Vector3 vector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, equipInfo.posy, 0));
		
		MiracleUISpawnPool.Instance.SpawnerUIEquip(vector, equipInfo, pos, intenhanceLvl, -1, null, root);

        Vector3 vecs = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, 0, 0));
        MiracleUISpawnPool.Instance.SpawnerUIEquipEffect(vecs, equipInfo, miracleInfo, pos, root);
    }

    public void CreateHorseModel(HorseInfo horse, int pos, GameObject root)
    {
        // Offset by the horse's bagOffsetY; the spawn pool receives m_EquipPanel as the parent.
        Vector3 vector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, horse.bagOffsetY, 0));

        MiracleUISpawnPool.Instance.SpawnerUIHorse(vector, horse, pos, m_EquipPanel);
    }

    public void CreatePetModel(PetInfo pet, int pos, GameObject root)
    {
        // Pets and wings use a fixed offset of -20 below the icon.
        Vector3 vector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, -20, 0));

        MiracleUISpawnPool.Instance.SpawnerUIPet(vector, pet, pos, m_EquipPanel);
    }

    public void CreateWingModel(WingInfo wing, int pos, GameObject root)
    {
        Vector3 vector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, -20, 0));
        MiracleUISpawnPool.Instance.SpawnerUIWing(vector, wing, pos, m_EquipPanel);
    }

	/// <summary>
	/// Lights the first num markers; num 2 shows star1 and star2 and hides star3, and 0 hides all
	/// three. Slots without stars and indices of 13 or more are ignored.
	/// </summary>
	public void SetEquipStar(int idx, int num )
	{
		if(idx < m_stars.Length && m_stars[idx] !=null)
		{
			for(int i = 0; i < m_stars[idx].Length; i++)
			{	
				if(i < num)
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
    /// <summary>
    /// 记载身上装备
    /// </summary>
    /// <param name="occp"></param>
    public void ShowBodyItemInfo(int occp)
    {
        // Draws only while the equipment tab is active and the UIWareHouse panel is open. All
        // models are despawned, then each slot index is looked up as a key in the occupation's
        // body equipment; a found item with ItemInfo gets its "+n" enhance label when n is above
        // 0, its quality color, stars and model, and anything else hides the slot.
        if (m_packBack != MiracleEnumType.PackBackType.Pack)
            return;

        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            return;
        DestroyBodyModel();
        //打开装备界面
        if (!m_EquipPanel.activeSelf)
        {
            m_EquipPanel.SetActive(true);
        }
		
		for (int i = 0; i < m_SprItemIcons.Length; i++)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)i))
			{
				MiracleItemInfo info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)i];
				ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.infoId);
				if (itemInfo != null)
				{
					// bodyData is indexed by slot only, so the enhance level shown is the same
					// whichever occupation is displayed.
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl > 0)
					{
						m_LabItemValues[i].text = "+" + Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl;
						m_LabItemValues[i].gameObject.SetActive(true);
					}
					else
					{
						m_LabItemValues[i].gameObject.SetActive(false);
					}
					
					m_SprItemIcons[i].gameObject.SetActive(true);
					//--设置装备品质--
					Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, m_SprItemColors[i], null);
					
					SetEquipStar(i,itemInfo.starNum);
					
					CreateEquipModel(itemInfo, info, i, m_EquipPanel);
				}
				else
				{
					m_SprItemIcons[i].gameObject.SetActive(false);
					m_SprItemColors[i].gameObject.SetActive(false);
					SetEquipStar(i,0);
				}
			}
			else
			{
				m_SprItemIcons[i].gameObject.SetActive(false);
				m_SprItemColors[i].gameObject.SetActive(false);
				SetEquipStar(i,0);
			}
		}
		
		//增加宠物的模型显示
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
		{
			m_SprItemIcons[11].gameObject.SetActive(true);
			m_LabItemValues[11].gameObject.SetActive(false);
			PetInfo info = null;
			uint petColor = 0;
			foreach(Proto.PetData data in Singleton<MiracleHero>.Instance.OnLineHeroRole.petList)
			{
				if(data.infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
				{
					info = InfoMgr<PetInfo>.Instance.GetInfo((int)data.infoId);
					petColor = data.currPotential.color;
					break;
				}
			}
			if(info == null)
			{
				DebugUtil.Log("petinfo is null");
			}
			else
			{
				Singleton<ToolHelper>.Instance.SetPetQulityColor((int)petColor, m_SprItemColors[11],null);
				CreatePetModel(info,11,m_EquipPanel);
			}
		}
		//马匹
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId != 0)
        {
            var myHorse = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Find(horse => horse.id == Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrHorseId);
            if (myHorse != null)
            {
                var itemIndfo = InfoMgr<HorseInfo>.Instance.GetInfo(myHorse.infoId);
                m_SprItemIcons[12].gameObject.SetActive(true);
                Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemIndfo.color, m_SprItemColors[12]);
                CreateHorseModel(itemIndfo, 12, m_EquipPanel);
            }
        }

		
        // showOccupation is updated here and later read by ClickBodyEquip, UpdateSameEquip and
        // ShowSecondOccEquip.
        Singleton<MiracleHero>.Instance.showOccupation = occp;
        //左侧武器判定
        SetLeftWeaponInfo(occp);

        //翅膀装备
        SetWingInfo(occp);

        //设置职业标志
        UpdateOccpLogo(occp);
		//更新装备道具信息
		ShowParticleForAttrbute();
		//关闭仓库界面
		if(m_storepanel.activeSelf)
		{
			m_storepanel.SetActive(false);
		}
		//关闭药水界面
		if(m_drug.activeSelf)
		{
			m_drug.SetActive(false);
		}
		//关闭仓库提示
		if(m_storesTips.activeSelf)
		{
			m_storesTips.SetActive(false);
		}
		//背包整理
		if(!backPack.activeSelf)
		{
			backPack.SetActive(true);
		}
    }

    /// <summary>
    /// 显示左侧的按钮
    /// </summary>
    /// <param name="occp"></param>
    public void SetLeftWeaponInfo(int occp)
    {
        // If the left weapon slot holds a two-handed item, the label at the two-handed slot index
        // is hidden. A missing EquipBaseInfo is logged and stops the method.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((int)BodyPosition.BodyPosition_WeaponLeft))
        {
            MiracleItemInfo userItemData = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(int)BodyPosition.BodyPosition_WeaponLeft];
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(userItemData.infoId);
            InfoMgr<ItemInfo>.Instance.GetInfo(userItemData.infoId);
            if (equipInfo == null)
            {
                DebugUtil.LogError("equip is not exist, id " + userItemData.infoId);
                return;
            }
            if (equipInfo.position == (int)EquipPos.EquipPos_HandDouble)
            {
                m_LabItemValues[(int)EquipPos.EquipPos_HandDouble].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 获得翅膀
    /// </summary>
    /// <param name="occ"></param>
    public void SetWingInfo(int occ)
    {
        // Wing slot: quality color Orange, or Blue for warrior, hunter and guardian. Level 0 hides
        // the level label; otherwise "+level" is shown, and at level 10 the UI_CanActive marker
        // follows CanActiveWing. With no wing the slot is hidden.
        InitComponet();
        WingInfo wingInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfoByOccupation(occ);
        int pos = (int)EquipPos.EquipPos_Shining;
        if (wingInfo != null)
        {
            int qulity = (int)EquipType.Type_Orange;
            if (occ == (int)OccupationID.OCCUPATION_WARRIOR ||
				occ == (int)OccupationID.OCCUPATION_HUNTER ||
                occ == (int)OccupationID.OCCUPATION_GUARDIAN)
            {
                qulity = (int)EquipType.Type_Blue;
            }
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(qulity, m_SprItemColors[pos]);
            m_SprItemIcons[pos].gameObject.SetActive(true);

            uint wingLevel = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMiracleWingByOccupation(occ).level;
            if (wingLevel == 0)
            {
                if (m_LabItemValues[pos].gameObject.activeInHierarchy)
                {
                    m_LabItemValues[pos].gameObject.SetActive(false);
                }
            }
            else
            {
                if (!m_LabItemValues[pos].gameObject.activeInHierarchy)
                {
                    m_LabItemValues[pos].gameObject.SetActive(true);
                }
                m_LabItemValues[pos].text = "+" + wingLevel;
                // The activate marker is only considered at level 10.
                if (wingLevel == 10)
                {
                    GameObject canActiveWing = m_SprItemIcons[pos].transform.Find("UI_CanActive").gameObject;
                    if (null != canActiveWing)
                    {
                        if (CanActiveWing(occ))
                        {
                            if (!canActiveWing.activeInHierarchy)
                            {
                                canActiveWing.SetActive(true);
                            }
                        }
                        else
                        {
                            if (canActiveWing.activeInHierarchy)
                            {
                                canActiveWing.SetActive(false);
                            }
                        }
                    }
                }
            }
            CreateWingModel(wingInfo, pos, m_EquipPanel);
        }
        else
        {
            m_SprItemIcons[pos].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 获得翅膀目标信息
    /// </summary>
    /// <param name="occ"></param>
    /// <returns></returns>
    public bool CanActiveWing(int occ)
    {
        // Parts are scanned in order; partMaterial[i] has the form "itemId#count". The first part
        // that is not yet in miraWingInfo.part and whose required count is held in the bag returns
        // true; for example a requirement of 3 with 5 held qualifies. An empty entry stops the
        // scan with false, and any level other than 10 returns false.
        MiracleWingInfo miraWingInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMiracleWingByOccupation(occ);
		WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo((int)miraWingInfo.id);
        if (miraWingInfo.level == 10)
        {
            for (int i = 0; i < wingInfo.partMaterial.Length; i++)
            {
				string item = wingInfo.partMaterial[i];
				string attr = wingInfo.partAttr[i]; //"power#100";
                if (item == "")
                {
                    return false;
                }
                int itemId = int.Parse(item.Split('#')[0]);
                int itemCount = int.Parse(item.Split('#')[1]);
                int realItemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);

                bool known = false;
                for (int j = 0; j < miraWingInfo.part.Count; j++)
                {
                    if (miraWingInfo.part[j] == i)
                    {
                        known = true;
                        break;
                    }
                }
                if (!known && itemCount <= realItemCount)
                {
                    return true;
                }
            }
        }
        return false;
    }




    #endregion

    #region 仓库
    /// <summary>
    /// 显示仓库
    /// </summary>
    public void GetStoreItemByPage(GameObject go)
    {
		// Pages below PageNum are shown. Any other button is a locked page: the unlock price is
		// looked up in ItemBagUnlockInfo using PageNum as the key, and a confirm box appears, with
		// text 626 added when the hero's tickets are below the price. Both boxes use Confirm.
		int idx = System.Array.IndexOf(stores,go);
		if(idx < Singleton<MiracleWareHouseMessage>.Instance.PageNum)
		{
	        ShowStoreContentByPage(idx);
		}
		else
		{
            ItemBagUnlockInfo whInfo = InfoMgr<ItemBagUnlockInfo>.Instance.GetInfo((int)Singleton<MiracleWareHouseMessage>.Instance.PageNum);
            // Stored so Confirm can compare it with the tickets when the player answers.
            unlockstoreprice = whInfo.warePrice;

            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, box => {
                string str = Singleton<MiracleLanguageManager>.Instance.GetText(570, whInfo.warePrice.ToString());
                if (unlockstoreprice <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
                {
                    box.ShowBox(str, Confirm, null);
                }
                else
                {
                    string str1 = Singleton<MiracleLanguageManager>.Instance.GetText(626);
                    box.ShowBox(str + "，" + str1, Confirm, null);
                }
            });
        }
        CloseItemBox();
	}
	/// <summary>
	/// 关闭详情界面
	/// </summary>
	public void CloseItemBox()
	{
        // Closes the item detail box only if that UI is open.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo itemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			itemInfo.Close(null);
        }
	}
	
	public void Confirm()
    {
		//判断元宝是否足够没有元宝则让跳转到相应界面
        if (unlockstoreprice <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket)
        {
            OnCmdDepotUnlockReq();
        }
		else
		{
			Singleton<MiracleShopData>.Instance.UIShopType = 1;
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
			Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
		}
    }
	
    //--请求仓库解锁--
    public void OnCmdDepotUnlockReq()
    {
        // The unlock request carries no page; the new page count comes back through the warehouse
        // event handled by UnLockStore.
        CmdDepotUnlockReq req = new CmdDepotUnlockReq();
        byte[] b = Message<WareHouseUnlock>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(b, true);
    }

    /// <summary>
    /// 整理仓库
    /// </summary>
	public void TidyStore(GameObject go)
	{
		// Clears popups before sending the sort request; DepotSortRes applies the result.
		ItemInfoClose(null);
		CmdDepotSortReq req = new CmdDepotSortReq();
        byte[] b = Message<WareHouseSort>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(b, true);
	}
	
    /// <summary>
    /// 显示分页
    /// </summary>
    /// <param name="go"></param>
	public void ShowStorePage(GameObject go)
	{
        // When the list is opening, pages below PageNum show their label and the others their
        // lock. The second check runs after the label has been set, so it always matches and the
        // lock is set to the opposite of active. Each click toggles the list.
        if (!m_gridpage.activeSelf)
		{
			for(int i = 0; i < stores.Length; i ++ )
			{
				bool active = i<Singleton<MiracleWareHouseMessage>.Instance.PageNum;
				//解锁则显示
                if (labels[i].gameObject.activeSelf != active)
				    labels[i].gameObject.SetActive(active);
				
				//未解锁则显示锁
                if (labels[i].gameObject.activeSelf == active)
					locks[i].SetActive(!active);
			}			
		}

        m_gridpage.SetActive(!m_gridpage.activeSelf);
	}
	/// <summary>
	/// 显示之前的page
	/// </summary>
	/// <param name="go"></param>
	public void ShowStorePrePage(GameObject go)
	{
		// Wraps around: with PageNum 3, going back from page 0 opens page 2, and going forward
		// from page 2 opens page 0.
		int idx = currentpage - 1;
		if( idx < 0 )
		{
			idx = (int)Singleton<MiracleWareHouseMessage>.Instance.PageNum -1;
		}
		ShowStoreContentByPage(idx);	
	}
	public void ShowStoreNextPage(GameObject go)
	{	
		int idx = currentpage + 1 ;
		if( idx >= Singleton<MiracleWareHouseMessage>.Instance.PageNum )
		{
			idx = 0;
		}
		ShowStoreContentByPage(idx);
	}
	
    public void UseItem(ulong itemID, uint pos)
    {
        // Always uses one item from the given bag position.
        CmdItemUseReq req = new CmdItemUseReq();
        req.pos = pos;
        req.itemId = itemID;
        req.count = (uint)1;
        byte[] b = Message<ItemUseMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(b, true);
    }

	/// <summary>
	/// 红蓝值管理
	/// </summary>
	/// <param name="type"></param>
	public void UseEnergyItem(int shopid, int type)
	{
		// If the potion item is held, the number usable is the rounded-up count needed to refill
		// the pool, capped by the first stack's count, and a use-many box opens. Example: maxHp
		// 1000, current 350, value 200 per item: need 650, 650/200 = 3 remainder 50, so 4; a stack
		// of 10 gives max 4. With no potion held, a quick-buy box for coin opens. type 1 means HP,
		// anything else MP.
		ShopItenInfo sInfo = InfoMgr<ShopItenInfo>.Instance.GetInfo(shopid);
        if (sInfo == null)
        {
            return ;
        }
		
		int itemId = sInfo.itemID;
        
		List<MiracleItemInfo> info = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(itemId);
		if (info.Count > 0)
		{
			ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
			// The item's useParamStr is parsed as the amount restored per item; a value of 0 would
			// make the divisions below throw.
			int energyValue = int.Parse(itemInfo.useParamStr);
            int max =  (int)info[0].count;
			if(type == 1)
			{
			    int needNum = maxHp - Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool;
			    int nccNum = needNum /energyValue;
			    if(needNum % energyValue >0)
			    {
			        nccNum++;
			    }
			    
			    if(max > nccNum)
			    {
			        max = nccNum;
			    }
			}
			else
			{
			    int needNum = maxMp - Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool;
			    int nccNum = needNum /energyValue;
			    if(needNum % energyValue >0)
			    {
			        nccNum++;
			    }
			    
			    if(max > nccNum)
			    {
			        max = nccNum;
			    }
			}

            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
            { 
                m_BoxInfo.ShowItemCloseOthers();
				m_BoxInfo.useMoreBox.ShowUseMoreBox(info[0], itemInfo, max);
            });
            return;
		}

        //红蓝值不足打开商普通城快捷购买
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        { 
            m_BoxInfo.ShowItemCloseOthers();
			m_BoxInfo.shopItemBox.ShowItemInfo(shopid, Vector3.zero, CurrencyType.CurrencyType_Coin);
        });
	}

    /// <summary>
    /// 监听主角生命改变
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void UpdateHeroPool(object o, MiracleRoleTransInfoUpdata evt)
    {
        // Same drawing as in ShowDrugInfo, run on each role transfer update while the window is
        // enabled.
        if (null != m_labred)
        {
            m_labred.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool.ToString() + "/" + maxHp.ToString();
        }
        if (null != m_sprred)
            m_sprred.fillAmount = 1.0f * Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool / maxHp;

        if (null != m_labblue)
            m_labblue.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool.ToString() + "/" + maxMp.ToString();

        if (null != m_sprblue)
            m_sprblue.fillAmount = 1.0f * Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool / maxMp;
    }
	
    /// <summary>
    /// 增加血量
    /// </summary>
    /// <param name="go"></param>
	public void AddLifeEnergy(GameObject go)
	{
		//人物满血
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool >= maxHp)
		{						
			// A full HP pool only shows a tip; otherwise shop entry 1001 is used for HP.
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002405), true);
		}
		else
		{
			int id = 1001;
			UseEnergyItem(id,1);
		}
	}
	/// <summary>
	/// 增加魔量
	/// </summary>
	/// <param name="go"></param>
	public void AddMagicEnergy(GameObject go)
	{
		// Same flow for MP through shop entry 1002.
		List<MiracleItemInfo> items = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(1002);
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool >= maxMp)
		{						
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002406), true);
		}
		else
		{
			int id = 1002;
			UseEnergyItem(id,2);
		}
	}

    /// <summary>
    /// 打开指定仓库页面
    /// </summary>
    /// <param name="idx"></param>
    public void ShowStoreContentByPage(int idx)
    {
        // A cached page becomes currentpage and is drawn at once; otherwise the page is requested
        // and currentpage changes when DepotItemListRes arrives. The header label and hidden page
        // list update either way.
        if(Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem.ContainsKey((uint)idx))
        {
            currentpage = idx;
            List<MiracleItemInfo> list = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)idx];
            ShowStorePageInfo(list);
        }
        else
        {
            OpenStoreHouse(idx);
        }
        m_storepagelab.text = labels[idx].text;
        HideStoreGridPage();
        CloseItemBox();
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HideStoreGridPage()
    {
        if (m_gridpage.activeSelf)
        {
            m_gridpage.SetActive(false);
        }
    }
	/// <summary>
	/// 记载每一个仓库
	/// </summary>
	/// <param name="list"></param>
	public void ShowStorePageInfo(List<MiracleItemInfo> list)
	{
        // Every row is reset first so cells emptied since the last draw show as open. Each item
        // goes to row pos/5 and cell pos%5, e.g. pos 17 is row 3 cell 2; with five rows, positions
        // 25 and above are skipped.
        for (int i = 0; i < m_stores.Count; i++)
        {
            m_stores[i].OpenPackItem();
        }

		for(int i = 0; i < list.Count; i++)
		{
			int pos = (int)list[i].pos/rowCount;
			int grid = (int)list[i].pos % rowCount;
			if(pos < m_stores.Count)
			{
                MiracleUIItemInfo info = m_stores[pos].m_Items[grid];
                info.SetItemInfo(list[i]);
			}
		}
	}
	/// <summary>
	/// 请求service展示相应仓库
	/// </summary>
	/// <param name="idx"></param>
    public void OpenStoreHouse(int idx)
    {
        // Asks the server for one page; the reply is handled by DepotItemListRes.
        CmdDepotItemListReq cmdreq = new CmdDepotItemListReq();
        cmdreq.page = (uint)idx;
        byte[] b = Message<OpenWareHousePages>.Instance.GetData(cmdreq);
        Net.NetClient.Instance.SendData(b, true);
    }

	/// <summary>
	/// 打开service返回的仓库信息
	/// </summary>
	/// <param name="msg"></param>
    public void DepotItemListRes(Net.NetMsg msg)
    {
        // Deserializes the protobuf reply, converts each entry, replaces the cached list for that
        // page, makes it the current page and draws it.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdDepotItemListRes res = Serializer.Deserialize<CmdDepotItemListRes>(ms);
            List<MiracleItemInfo> pageInfo = new List<MiracleItemInfo>();
            for( int i = 0; i < res.items.Count; i++ )
            {
                MiracleItemInfo info = new MiracleItemInfo();
                info.Data2ItemData(res.items[i]);
                pageInfo.Add(info);
            }
		
            Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[res.page] = pageInfo;
            currentpage = (int)res.page;
            ShowStorePageInfo(pageInfo);
		}
	}
	
    /// <summary>
    /// 创建仓库格子
    /// </summary>
    public void CreateStoreGrid()
    {
        // The flag is set before the prefab load, so a second call during the load only redraws
        // the current page.
        if (isCreateStore)
        {
            ShowStoreContentByPage(currentpage);
            return;
        }
        isCreateStore = true;
        if (m_packitem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("packitem", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), (asset) => {
                m_packitem = asset as GameObject;
                SubCreateStoreGrid();
            });
            return;
        }
        SubCreateStoreGrid();
    }

    public void SubCreateStoreGrid()
    {
        // Old children are destroyed and five rows are placed 90 units apart, at y = 200, 110, 20,
        // -70 and -160.
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_storeparent.transform);
        for (int i = 0; i < 5; i++)
        {
            GameObject go = NGUITools.AddChild(m_storeparent, m_packitem);
            go.transform.localPosition = new Vector3(0, (200 - i * 90), 0);
            MiracleUIItemPage page = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIItemPage>(go);
            page.SetGridType(MiracleEnumType.ItemGridType.Store);
            m_stores.Add(page);
        }
        ShowStoreContentByPage(currentpage);   
    }
	
	/// <summary>
	/// 解锁仓库
	/// </summary>
	/// <param name="o"></param>
	/// <param name="evt"></param>
    public void UnLockStore(object o, MiracleWareHouseEvt evt)
    {
        // Only refreshes the locks while the page list is open; ShowStorePage redraws them each
        // time it opens.
        if (m_gridpage.activeSelf)
        {
            for (int i = 0; i < stores.Length; i++)
            {
                bool active = i < Singleton<MiracleWareHouseMessage>.Instance.PageNum;
                //解锁则显示
                if (labels[i].gameObject.activeSelf != active)
                    labels[i].gameObject.SetActive(active);
                //未解锁则显示锁
                if (labels[i].gameObject.activeSelf == active)
                    locks[i].SetActive(!active);
            }
        }
    }

    /// <summary>
    /// 监听service的整理返回值
    /// </summary>
    /// <param name="msg"></param>
	public void DepotSortRes(Net.NetMsg msg)
	{
        // Every page in the reply replaces its cached list, but only the page now shown is
        // redrawn.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdDepotSortRes res = Serializer.Deserialize<CmdDepotSortRes>(ms);		
            for (int i = 0; i < res.all.Count; i++)
            {
                List<MiracleItemInfo> pageInfo = new List<MiracleItemInfo>();
                for (int j = 0; j < res.all[i].items.Count; j++)
                {
                    MiracleItemInfo info = new MiracleItemInfo();
                    info.Data2ItemData(res.all[i].items[j]);
                    pageInfo.Add(info);
                }
                
                Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[res.all[i].page] = pageInfo;
                if(currentpage == res.all[i].page)
                {
                    ShowStorePageInfo(pageInfo);
                }
            }	
		}
	}
	

    /// <summary>
    /// 监听item入库成功的事件
    /// </summary>
    /// <param name="msg"></param>
	public void DepotItemInRes(Net.NetMsg msg)
	{        
        // Only closes the item box; the warehouse contents change through the update notification.
        MiracleUIManager.Instance.CloseItemBox();
	}
	
    /// <summary>
    /// 监听仓库数据更新
    /// </summary>
    /// <param name="msg"></param>
	public void DepotItemUpdateNtf(Net.NetMsg msg)
	{
        // The update is merged into the current page's cached list by position: a matching entry
        // is refreshed through Data2ItemData and an unknown one is appended. The current page must
        // already be cached, since the dictionary indexer throws otherwise.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdDepotItemUpdateNtf ntf = Serializer.Deserialize<CmdDepotItemUpdateNtf>(ms);
            List<MiracleItemInfo> list = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)Instance.currentpage];
            for (int i = 0; i < ntf.item.Count; i++)
            {
                MiracleItemInfo info = list.Find(m =>
                                           m.pos == ntf.item[i].pos);
                if (info != null)
                {
                    info = info.Data2ItemData(ntf.item[i]);
                }
                else
                {
                    MiracleItemInfo infoData = new MiracleItemInfo();
                    infoData.Data2ItemData(ntf.item[i]);
                    list.Add(infoData);
                }      
            }
            ShowStorePageInfo(list);
		}
	}

    //--仓库物品取出成功返回值
    public void DepotItemOutRes(Net.NetMsg msg)
    {
        // Closes the item box, removes the item at depotPos from the current page's cache and
        // redraws that page.
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            MiracleUIItemBoxInfo info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            info.Close(null);

            CmdDepotItemOutRes res = Serializer.Deserialize<CmdDepotItemOutRes>(ms);
            
            List<MiracleItemInfo> list = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)currentpage];
            list.RemoveAll(item =>
            {
                return item.pos == (uint)res.depotPos;
            });
            ShowStorePageInfo(list);
        }
    }
    
    #endregion
    #region 界面显示
    /// <summary>
    /// 创建装备特效
    /// </summary>
    public void ShowParticleForAttrbute()
    {
        // For each bonus button a value of 0 draws it at half alpha with text 1098; otherwise it
        // gets the normal atlas, full alpha and text formatted from the value. Index 0 uses the
        // strength value, 1 the enhance value, 2 the suit row and 3 the gem row, matching the
        // popup order in ShowAttrBute.
        if (Singleton<ToolHelper>.Instance.GetCurStrength(null) == 0)
        {
            BtnObj[0].color = new Color(1, 1, 1, 0.5f);
			BtnObjlab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
			BtnObjlab_bright[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1098);
        }
        else
        {
			BtnObj[0].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[0].atlas);
            BtnObj[0].color = new Color(1, 1, 1, 1);
            BtnObjlab[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, Singleton<ToolHelper>.Instance.GetCurStrength(null));
            BtnObjlab_bright[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(1100, Singleton<ToolHelper>.Instance.GetCurStrength(null));
			BtnObjlab[0].color = new Color(0.31764707f, 0.972549f, 1, 1);
        }
        
		if (Singleton<ToolHelper>.Instance.GetCurEnhance(null) == 0)
        {
            BtnObj[1].color = new Color(1, 1, 1, 0.5f);
			BtnObjlab[1].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
			BtnObjlab_bright[1].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
        }
        else
        {
			BtnObj[1].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[1].atlas);
            BtnObj[1].color = new Color(1, 1, 1, 1);
            BtnObjlab[1].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1103,Singleton<ToolHelper>.Instance.GetCurEnhance(null));
            BtnObjlab_bright[1].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1103,Singleton<ToolHelper>.Instance.GetCurEnhance(null));
        }
		
		if (Singleton<ToolHelper>.Instance.GetCurGem(null) == 0)
        {
			BtnObj[3].color = new Color(1, 1, 1, 0.5f);
			BtnObjlab[3].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
			BtnObjlab_bright[3].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
        }
        else
        {
			BtnObj[3].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[3].atlas);
            BtnObj[3].color = new Color(1, 1, 1, 1);
			
			EquipGemInfo GemInfo = InfoMgr<EquipGemInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurGem(null));
			BtnObjlab[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1109,GemInfo.GemCount,GemInfo.GemLevel);
			BtnObjlab_bright[3].text = Singleton<MiracleLanguageManager>.Instance.GetText(1109,GemInfo.GemCount,GemInfo.GemLevel);
		}
		
		
		if (Singleton<ToolHelper>.Instance.GetCurEquip(null) == 0)
        {
			BtnObj[2].color = new Color(1, 1, 1, 0.5f);
			BtnObjlab[2].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
			BtnObjlab_bright[2].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1098);
        }
        else
        {
			BtnObj[2].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(BtnObj[2].atlas);
            BtnObj[2].color = new Color(1, 1, 1, 1);
            EquipSuitInfo equipSuitInfo = InfoMgr<EquipSuitInfo>.Instance.GetInfo(Singleton<ToolHelper>.Instance.GetCurEquip(null));
            BtnObjlab[2].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1106,equipSuitInfo.equipLevel, equipSuitInfo.equipStart);
            BtnObjlab_bright[2].text =  Singleton<MiracleLanguageManager>.Instance.GetText(1106,equipSuitInfo.equipLevel, equipSuitInfo.equipStart);
        }
		
		// All bright overlays are hidden again after redrawing.
		for(int i = 0; i < 4;i ++)
		{
		    LightBtnobj[i].gameObject.SetActive(false);
		}
    }
	
	/// <summary>
	/// Reuses an existing "particle" child if present; otherwise loads the effect, instantiates it
	/// under the parent with zeroed local transform and names it "particle" so ShowAttrBute and
	/// later calls find it.
	/// </summary>
	public void CreateParticle(GameObject parent)
    {
        if (parent.transform.Find("particle") != null)
        {
            parent.transform.Find("particle").gameObject.SetActive(true);
        }
        else
        {
			UnityEngine.Object particle = null;
			MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_beibaoqianghua/Fx_bugqianghua_01", MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) => {
				particle = asset;
				GameObject ga = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
				ga.transform.parent = parent.transform;
				ga.name = "particle";
				ga.transform.localScale = Vector3.one;
				ga.transform.localPosition = Vector3.zero;
				ga.transform.localEulerAngles = Vector3.zero;
				// Layer 5 is Unity's built-in UI layer; only direct children are moved to it as
				// well.
				ga.layer = 5;
				
				for(int i = 0; i < ga.transform.childCount; i++)
				{
				    ga.transform.GetChild(i).gameObject.layer = 5;
				    //添加装备的特效材质上升效果
				    MeshRenderer mesh = ga.transform.GetChild(i).GetComponent<MeshRenderer>();
				    if(mesh != null)
				    {
				       // This changes the shared material, so every renderer using that material
				       // gets render queue 3500, the same as the attribute popup panel.
				       mesh.sharedMaterial.renderQueue = 3500;
				    }
				    
				    //遍历粒子系统
                    ParticleSystem emit = ga.transform.GetChild(i).GetComponent<ParticleSystem>();
                    if (emit != null && emit.renderer.sharedMaterial!=null)
                    {
                        emit.renderer.sharedMaterial.renderQueue = 3500;
                    }
				}
				ga.SetActive(true);
			});
            
        }
    }
    #endregion
    #endregion
}
