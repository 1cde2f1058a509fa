/*
 * Shows a scrollable detail popup for one equipment item and routes its action buttons to network
 * requests or other panels. The buttons cover sell, wear, take off, recover, deposit or withdraw,
 * strengthen and forge. InitComponent finds every child widget by hierarchy path once. Each Show*
 * entry point then places the popup, chooses which buttons are visible, records the item's slot in
 * pos, and calls the shared Set* fillers for each section: requirements, base, refine, excellent,
 * luck, gem, enchant, stars and suit. Button handlers run later and read pos, and Deposit also
 * reads currHouseType, packBackType and streDel, so a Show* call must come before any click.
 * OnEnable and OnDisable add and remove the scroll drag handler and reset the gem, star and suit
 * sections and the header layout, so the next show starts from defaults.
 */
using ProtoBuf;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Proto;

/// <summary>
/// One reusable popup component. InitComponent reassigns most of the public widget fields from the
/// child hierarchy, so anything set on them in the inspector is replaced once the component
/// initialises. Every entry point toggles sections and buttons on the same instance, so a section
/// that one Show* method does not touch keeps whatever state the previous show left it in.
/// </summary>
public class MiracleUIEquipInfo : MonoBehaviour
{
    /// <summary>
    /// Resolved lazily in Start from the nearest parent that carries the item box component, and
    /// only when no value has been set yet.
    /// </summary>
    private MiracleUIItemBoxInfo m_ItemBoxInfo;

    /// <summary>
    /// Scroll content table; DelayReset repositions it after each show so rows that were just
    /// activated or hidden are laid out again.
    /// </summary>
    public UITable grid;

    /// <summary>
    /// Holds the secondary buttons (strengthen, sell, forge, recover). More toggles its visibility,
    /// and OnDisable collapses it again.
    /// </summary>
    public UIGrid btnGrid;

    public UISprite m_SprIcon;

    public GameObject arrowObj;

    public UISprite m_qulity;

    public UILabel m_LabName;

    public UILabel m_suitName;

    public UILabel m_MarketCdLab;

    public UILabel m_LabPower;

    public UILabel m_LabLevel;

    public UILabel m_LabOccup;

    public UILabel m_LabProcess;

    public GameObject m_SellBtn;

    public GameObject m_WearBtn;

    public GameObject m_StrenBtn;

    public GameObject m_TakeoffBtn;

    public GameObject m_RecoverBtn;

    public GameObject m_MoreBtn;

    /// <summary>
    /// Indicator on the More button; it is rotated 180 degrees while btnGrid is open and back to
    /// identity when it closes.
    /// </summary>
    private Transform m_moreFlag;

    public GameObject m_ForginBtn;

    public GameObject m_DepositBtn;

    public UIScrollView m_ScrollView;

    public UIScrollBar m_ScrollBar;

    /// <summary>
    /// Sprite of the wear button; ShowBagEquipInfo swaps its atlas between the grey and normal
    /// variants depending on whether the hero meets every requirement.
    /// </summary>
    private UISprite m_wearSpr;

    /// <summary>
    /// Progress bar for the append level. The SetPlusValue overloads set its width in proportion to
    /// powerOnlvl over the level's maximum.
    /// </summary>
    public UISprite m_SprAmount;

    //refine Attr
    private UITable m_reAttrTable;
    private GameObject m_reAttrTitle;
    private GameObject m_reAttrRootObj;
    /// <summary>
    /// Number of refine attribute rows under 07Property. Both SetReAttrs overloads show at most
    /// this many entries, whatever the length of their input.
    /// </summary>
    private readonly uint m_reAttrCount = 3;
    private MiracleUIEquipBaseAttr[] m_reAttrs;

    public GameObject m_PlusTitle;

    public MiracleUIEquipBaseAttr m_BaseAttr;

    /// <summary>
    /// Three base attribute rows, 0Property to 2Property. The SetBaseAttrs overloads write row i
    /// from the i-th key of the attribute dictionary.
    /// </summary>
    public MiracleUIEquipBaseAttr[] m_BaseAttrs;

    /// <summary>
    /// Four requirement rows. Rows 0 and 1 live under 01Condition and rows 2 and 3 under
    /// 02Condition, so SetBaseInfo shows the second container only when more than two rows are
    /// filled.
    /// </summary>
    public MiracleUIRefineBaseAttr[] m_NeedAttrs;

    private GameObject m_ExeTrans;

    private GameObject m_ExeParent;

    private UILabel m_GemNum;

    /// <summary>
    /// Number of gem slots, Gem01 to Gem05, and the length of the four gem widget arrays.
    /// </summary>
    private readonly uint getCount = 5;

    public UILabel[] m_excellAttrs;
    public UILabel[] m_excellValue;

    private Transform m_luckParent;

    public UILabel m_luckAttrLab;
    public UILabel m_luckValLab;

    public GameObject m_suitTitle;
    public Transform m_suit;
    public UILabel[] m_suitAttr;
    public UILabel[] m_suitValue;

    /// <summary>
    /// Popup placement when the item is shown on its own or on the deposit side of the warehouse;
    /// rightpos is used next to a comparison or for worn items.
    /// </summary>
    Vector3 leftpos = new Vector3(-285f, 0f, 0f);

    Vector3 rightpos = new Vector3(185f, 0f, 0f);

    /// <summary>
    /// Placement used by ShowNetRoleEuqip once a matching slot of another role is found.
    /// </summary>
    Vector3 netpos = new Vector3(250, 30, 0);

    private UILabel lab_BtnType;

    private UIDragScrollView m_drag;

    /// <summary>
    /// Warehouse direction saved by ShowStoreEquipInfo and ShowEquipItem. Deposit switches on it to
    /// pick between deposit and withdraw.
    /// </summary>
    MiracleEnumType.WareHouseType currHouseType;
    /// <summary>
    /// Set by ShowEquipItem. While it is EquipStre, Deposit runs streDel instead of sending a
    /// warehouse request. Deposit and Close put it back to None.
    /// </summary>
    MiracleEnumType.PackBackType packBackType;

    /// <summary>
    /// One-shot callback for the EquipStre mode. StreItemIn and StreItemInOut call it and then
    /// clear it, and Close also clears it.
    /// </summary>
    System.Action streDel;

    /// <summary>
    /// Per base row up/down arrow objects and their sprites; only ShowBagEquipInfo in compare mode
    /// turns them on, every other show path hides them.
    /// </summary>
    GameObject[] m_compareObj;
    UISprite[] m_sprFlag;
    private string upperspr = "UI_EquipUpArrow";
    private string downerspr = "UI_EquipDownArrow";

    GameObject m_gemTitle;
    UIGrid m_gemGrid;
    UISprite[] m_gemIcon;
    UILabel[] m_gemName;
    UILabel[] m_gemInfo;
    UISprite[] m_gemQulity;

    /// <summary>
    /// Guard that makes InitComponent run its path lookups only once, even though Awake and every
    /// Show* method call it.
    /// </summary>
    bool init = false;

    /// <summary>
    /// Enhancement stars under 00Star/grid. The array length comes from the grid's child count, so
    /// adding star children to the prefab enlarges it, as long as they are named star1, star2 and
    /// so on.
    /// </summary>
    GameObject[] stars;
    Transform m_star;
    UIGrid m_starGrid;
    int m_starLastRow;
    /// <summary>
    /// Three quality stars on the icon frame, turned on according to ItemInfo.starNum by the
    /// SetBaseInfo overloads.
    /// </summary>
    GameObject[] colorstars;
    UITexture m_tex;
    GameObject m_lock;
    /// <summary>
    /// Copied from EquipBaseInfo.isAngleEquip in ShowBagEquipInfo and passed to the strengthen
    /// manager's UpdateByPage when the forge button is clicked.
    /// </summary>
    int Forginindex;

    /// <summary>
    /// Enchant section title, the row container, and its three name/value rows (children 1 to 3 of
    /// 21ExcProp).
    /// </summary>
    GameObject go_EnchantTitle;
    GameObject go_EnchantValue;
    GameObject[] arr_EnchantValue;

    /// <summary>
    /// Slot of the shown item, where -1 means none. Its meaning depends on the show path:
    /// ShowBodyEquipInfo and ShowNetRoleEuqip store a body position, the bag, store and loot paths
    /// store itemInfo.pos, and ShowChatEuqipInfo resets it to -1. Wear, Sell and Recover treat it
    /// as a bag key, TakeOffEquip as a body position, and OutItem as a warehouse slot on the
    /// current page.
    /// </summary>
    int pos = -1;

    /// <summary>
    /// Resolves every widget by its child path below this transform. Show* methods call it first so
    /// they work even when they run before Awake. A renamed or moved child in the prefab makes
    /// FindChild return null and the following GetComponent call throw.
    /// </summary>
    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform tf = transform;
        // Scroll hint arrow; OnEnable hides it and ShowArrowFlag later decides from the scroll
        // state.
        arrowObj = tf.FindChild("Sprite").gameObject;
        //icon
        m_SprIcon = tf.FindChild("UI_EquipBG/UI_IconFrame/UI_Icon").GetComponent<UISprite>();
        m_qulity = tf.FindChild("UI_EquipBG/UI_IconFrame/UI_Quality").GetComponent<UISprite>();
        m_tex = tf.FindChild("UI_EquipBG/TitleBG").GetComponent<UITexture>();
        m_LabName = tf.FindChild("Lab/Lab_Name").GetComponent<UILabel>();
        // The four header positions are captured here before ShowSuitProperty moves them. They are
        // restored from these values when no suit is shown and in OnDisable.
        labNamePos = m_LabName.transform.localPosition;
        m_suitName = tf.FindChild("Lab/Lab_Suit").GetComponent<UILabel>();
        m_MarketCdLab = tf.FindChild("Lab/Lab_CoolTime").GetComponent<UILabel>();
        labCdPos = m_MarketCdLab.transform.localPosition;
        m_LabPower = tf.FindChild("Lab/Lab_Combat/Num_Combat").GetComponent<UILabel>();
        labPowerPos = m_LabPower.transform.parent.localPosition;
        m_lock = tf.FindChild("Lab/UI_LockMark").gameObject;
        m_LabLevel = tf.FindChild("Lab/level/Label").GetComponent<UILabel>();
        m_LabOccup = tf.FindChild("Lab/occp/Label").GetComponent<UILabel>();
        labOccPos = m_LabOccup.transform.parent.localPosition;
        m_ScrollView = tf.FindChild("ScrollView").GetComponent<UIScrollView>();
        // Adds a new UIScrollBar to the scroll view's first child and links it as the vertical
        // bar. The init guard keeps this to a single added component. With a top-to-bottom fill,
        // DelayReset's value 0 is the start of the list.
        m_ScrollBar = m_ScrollView.transform.GetChild(0).gameObject.AddComponent<UIScrollBar>();
        m_ScrollBar.fillDirection = UIScrollBar.FillDirection.TopToBottom;
        m_ScrollView.verticalScrollBar = m_ScrollBar;
        grid = tf.FindChild("ScrollView/Grid").GetComponent<UITable>();
        btnGrid = tf.FindChild("Grid").GetComponent<UIGrid>();
        //乘数进度条
        m_SprAmount = tf.FindChild("ScrollView/Grid/09PlusProperty/UI_PlusProgressBar").GetComponent<UISprite>();

        m_ExeParent = tf.FindChild("ScrollView/Grid/12ExcProp").gameObject;
        m_ExeTrans = tf.FindChild("ScrollView/Grid/11Sprite").gameObject;
        m_GemNum = tf.FindChild("ScrollView/Grid/17Sprite/17/17ExcProp/Value").GetComponent<UILabel>();
        // Five excellent attribute rows, children 1 to 5 of 12ExcProp; each row's Lab holds the
        // name and its Value child holds the number.
        m_excellAttrs = new UILabel[5];
        m_excellValue = new UILabel[5];

        for (int i = 0; i < 5; i++)
        {
            m_excellAttrs[i] = tf.FindChild("ScrollView/Grid/12ExcProp/" + (i + 1) + "/Lab").GetComponent<UILabel>();
            m_excellValue[i] = m_excellAttrs[i].transform.FindChild("Value").GetComponent<UILabel>();
        }

        m_drag = tf.FindChild("OnDrag").GetComponent<UIDragScrollView>();
        // Links the drag area to the scroll view only when the prefab left it unset, so a prefab
        // assignment is kept.
        if(m_drag != null && m_drag.scrollView == null)
        {
            m_drag.scrollView = m_ScrollView;
        }
        //属性
        m_BaseAttrs = new MiracleUIEquipBaseAttr[3];
        m_compareObj = new GameObject[3];
        m_sprFlag = new UISprite[3];
        for (int i = 0; i < 3; i++)
        {
            Transform temp = tf.FindChild("ScrollView/Grid/05Property/" + i.ToString() + "Property");
            m_BaseAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(temp.gameObject);
            m_compareObj[i] = temp.FindChild("val1/Arrow").gameObject;
            m_sprFlag[i] = m_compareObj[i].transform.FindChild("Sprite").GetComponent<UISprite>();
        }
        m_NeedAttrs = new MiracleUIRefineBaseAttr[4];
        // Rows 0 and 1 come from 01Condition and rows 2 and 3 from 02Condition. The child names
        // keep the row index, so the second container holds 2Condition and 3Condition.
        for (int i = 0; i < m_NeedAttrs.Length; i++)
        {
            if (i < 2)
            {
            Transform temp = tf.FindChild("ScrollView/Grid/01Condition/" + i.ToString() + "Condition");
                m_NeedAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRefineBaseAttr>(temp.gameObject);
            }
            else
            {
                Transform temp = tf.FindChild("ScrollView/Grid/02Condition/" + i.ToString() + "Condition");
                m_NeedAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRefineBaseAttr>(temp.gameObject);
            }
        }
        m_LabProcess = tf.FindChild("ScrollView/Grid/09PlusProperty/LabelValue").GetComponent<UILabel>();

        m_PlusTitle = tf.FindChild("ScrollView/Grid/08Sprite").gameObject;

        Transform tm = tf.FindChild("ScrollView/Grid/10BaseProp/Prop");
        m_BaseAttr = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(tm.gameObject);

        // Refine section: the 06Sprite title, the 07Property table and its rows 0Property to
        // 2Property. SetReAttrs toggles the title and the table together.
        m_reAttrRootObj = tf.FindChild("ScrollView/Grid/07Property").gameObject;
        m_reAttrTitle = tf.FindChild("ScrollView/Grid/06Sprite").gameObject;
        m_reAttrTable = m_reAttrRootObj.GetComponent<UITable>();
        m_reAttrs = new MiracleUIEquipBaseAttr[m_reAttrCount];

        for (int i = 0; i < m_reAttrCount; i++)
        {
            Transform tempi = tf.FindChild("ScrollView/Grid/07Property/" + i.ToString() + "Property");
            m_reAttrs[i] = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipBaseAttr>(tempi.gameObject);
        }

        m_WearBtn = tf.FindChild("Btn/UI_Wear_Btn").gameObject;
        m_wearSpr = m_WearBtn.GetComponent<UISprite>();
        m_TakeoffBtn = tf.FindChild("Btn/UI_TakeOff_Btn").gameObject;

        m_MoreBtn = tf.FindChild("Btn/UI_More_Btn").gameObject;
        m_moreFlag = tf.FindChild("Btn/UI_More_Btn/Sprite");
        m_DepositBtn = tf.FindChild("Btn/UI_Depsit_Btn").gameObject;

        // These four buttons sit in btnGrid rather than under Btn, so they are only reachable
        // after More opens the grid.
        m_StrenBtn = tf.FindChild("Grid/UI_Streng_Btn").gameObject;
        m_SellBtn = tf.FindChild("Grid/UI_Sell_Btn").gameObject;
        m_ForginBtn = tf.FindChild("Grid/UI_Forging_Btn").gameObject;
        m_RecoverBtn = tf.FindChild("Grid/UI_Recover_Btn").gameObject;
        // Label of the deposit button; the store and loot paths set it to text 568 for a deposit
        // and text 569 otherwise.
        lab_BtnType = m_DepositBtn.transform.FindChild("Label").GetComponent<UILabel>();

        //幸运属性
        m_luckParent = tf.FindChild("ScrollView/Grid/13Sprite");
        m_luckAttrLab = tf.FindChild("ScrollView/Grid/13Sprite/LuckyProp/Lab").GetComponent<UILabel>();
        m_luckValLab = m_luckAttrLab.transform.FindChild("Value").GetComponent<UILabel>();

        //套装属性
        m_suitTitle = tf.FindChild("ScrollView/Grid/18Sprite").gameObject;
        m_suit = tf.FindChild("ScrollView/Grid/19Suit");
        m_suitAttr = new UILabel[6];
        m_suitValue = new UILabel[6];
        // Six suit rows named 1 to 6. ShowSuitProperty uses row 0 as the suit header line and the
        // later rows for bonus entries.
        for (int i = 0; i < 6; i++)
        {
            m_suitAttr[i] = m_suit.FindChild((i + 1) + "/Lab").GetComponent<UILabel>();
            m_suitValue[i] = m_suit.FindChild((i + 1) + "/Lab/Value").GetComponent<UILabel>();
        }

        m_gemGrid = tf.FindChild("ScrollView/Grid/16Gem").GetComponent<UIGrid>();
        m_gemTitle = tf.FindChild("ScrollView/Grid/15Sprite").gameObject;
        m_gemIcon = new UISprite[getCount];
        m_gemName = new UILabel[getCount];
        m_gemInfo = new UILabel[getCount];
        m_gemQulity = new UISprite[getCount];
        // The loop counts from 1 because the slot children are named Gem01 to Gem05. The quality
        // sprites start hidden, and SetGemAttr only ever hides them.
        for (int i = 1; i <= getCount; i++)
        {
            m_gemIcon[i - 1] = m_gemGrid.transform.FindChild("Gem0" + i + "/icon").GetComponent<UISprite>();
            m_gemName[i - 1] = m_gemGrid.transform.FindChild("Gem0" + i + "/name").GetComponent<UILabel>();
            m_gemInfo[i - 1] = m_gemGrid.transform.FindChild("Gem0" + i + "/info").GetComponent<UILabel>();
            m_gemQulity[i - 1] = m_gemGrid.transform.FindChild("Gem0" + i + "/qulity").GetComponent<UISprite>();
            m_gemQulity[i - 1].gameObject.SetActive(false);
        }

        m_star = tf.FindChild("ScrollView/Grid/00Star");
        m_starGrid = tf.FindChild("ScrollView/Grid/00Star/grid").GetComponent<UIGrid>();
        // Assumes the star children are named star1 to starN in order, with N equal to the grid's
        // child count.
        stars = new GameObject[m_starGrid.transform.childCount];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = m_star.FindChild("grid/star" + (i + 1)).gameObject;
        }
        colorstars = new GameObject[3];
        for (int i = 0; i < colorstars.Length; i++)
        {
            colorstars[i] = tf.FindChild("UI_EquipBG/UI_IconFrame/star0"+(i+1)).gameObject;
        }

		//附魔属性
		go_EnchantTitle = tf.FindChild("ScrollView/Grid/20Sprite").gameObject;
		go_EnchantValue = tf.FindChild("ScrollView/Grid/21ExcProp").gameObject;
		arr_EnchantValue = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// The enchant rows are the children 1, 2 and 3 of 21ExcProp; their Lab and Lab/Value
			// labels are looked up again each time the enchant setters run.
			arr_EnchantValue[i] = tf.FindChild(string.Format("ScrollView/Grid/21ExcProp/{0}",i+1)).gameObject;
		}
		//附魔属性结束
    }

    /// <summary>
    /// Runs the one-time lookup so that OnEnable and Start can use the widgets.
    /// </summary>
    public void Awake()
    {
        InitComponent();
    }

	/// <summary>
	/// Adds OnDragFinished on every enable, and OnDisable removes it, so each enable cycle holds
	/// exactly one subscription. The arrow starts hidden until the delayed reset after a show
	/// decides.
	/// </summary>
	public void OnEnable()
	{
        m_ScrollView.OnScrollBar();
        m_ScrollView.onDragFinished += OnDragFinished;
        arrowObj.SetActive(false);
	}

    /// <summary>
    /// Connects each button's click to its handler through UIEventListener. The assignment replaces
    /// any earlier handler on the same listener rather than adding a second one.
    /// </summary>
    public void Start()
    {
        UIEventListener.Get(m_SellBtn).onClick = Sell;

        UIEventListener.Get(m_StrenBtn).onClick = Advance;

        UIEventListener.Get(m_WearBtn).onClick = Wear;

        UIEventListener.Get(m_TakeoffBtn).onClick = TakeOff;

        UIEventListener.Get(m_RecoverBtn).onClick = Recover;

        UIEventListener.Get(m_MoreBtn).onClick = More;

        UIEventListener.Get(m_DepositBtn).onClick = Deposit;

        UIEventListener.Get(m_ForginBtn).onClick = OnClickOpenEquipStre;

        if(m_ItemBoxInfo == null)
        {
            m_ItemBoxInfo = gameObject.GetComponentInParent<MiracleUIItemBoxInfo>();
        }
    }

    /// <summary>
    /// Turns on the first enLev stars and hides the rest. For example, enLev 3 with ten star
    /// children leaves star1 to star3 visible. enLev 0 hides the whole 00Star container. SetActive
    /// is called only when the state differs.
    /// </summary>
    public void SetEnhanceLevStar(uint enLev, bool isWriteRow = true)
    {
        for(int i=0;i<stars.Length;i++)
        {
            if(i < enLev)
            {
                if (!stars[i].activeSelf)
                    stars[i].SetActive(true);
            }
            else if (stars[i].activeSelf)
                stars[i].SetActive(false);
        }
        bool shouldShow = enLev != 0;
        if (m_star.gameObject.activeSelf != shouldShow)
            m_star.gameObject.SetActive(shouldShow);
        //reposition
        if (m_star.gameObject.activeSelf)
        {
            // Repositions only while the container is visible, so the grid packs the remaining
            // active stars.
            m_starGrid.Reposition();
        }
    }

    /// <summary>
    /// Hides the popup and leaves the loot-deposit mode, so a later Deposit click on a different
    /// show goes down the warehouse path instead of calling a stale streDel.
    /// </summary>
    public void Close()
    {
        if (gameObject != null && gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        if (packBackType != MiracleEnumType.PackBackType.None)
        {
            packBackType = MiracleEnumType.PackBackType.None;
            streDel = null;
        }
    }

    /// <summary>
    /// Reads the bag entry at pos with the dictionary indexer, so pos must be a key of BagItemsDic
    /// when sell is clicked. Only items whose canSell equals 2 and that are not bound continue. The
    /// warehouse view is closed first if open, then the shop menu opens on the auction house tab
    /// with the link-to-sell flag set.
    /// </summary>
    public void Sell(GameObject go)
    {
        MiracleItemInfo equipItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
        EquipBaseInfo baseItemInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipItem.infoId);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(equipItem.infoId);
        if (null != itemInfo && itemInfo.canSell == 2 && !equipItem.isBind)
        {
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
            {
                MiracleUIBackPack equipBackView = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                equipBackView.ItemInfoClose(null);
                equipBackView.Close(null);
            }
            Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell = true;
            Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
        }
    }

    /// <summary>
    /// Refuses with error text 5091 until the Strength function is unlocked, then opens the enhance
    /// page for the slot stored in pos.
    /// </summary>
    public void Advance(GameObject go)
    {
        if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Strength))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091));
            return;
        }
        ShowEquipEnhance(pos);
    }

    /// <summary>
    /// Opens the player info panel at z 160 and, once it is ready, switches to the page behind
    /// m_BtnPages[2] and shows the enhance view for this slot and the displayed occupation. The
    /// parameter hides the pos field inside this method.
    /// </summary>
    public void ShowEquipEnhance(int pos)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), delegate(MiracleUIPlayerInfo player) {
            if (null == player.m_enhanceInfo)
            {
                return;
            }
            player.ClickPageEvt(player.m_BtnPages[2].gameObject);
            player.m_enhanceInfo.ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation, pos, true);
        }
        );        
    }

    /// <summary>
    /// Wear checks run in this order. If pos is not a bag key, nothing happens. If IsCanWear fails,
    /// it has already shown the error. A bound item, or a player who has the "UIConfirmWearEquip"
    /// key in twiceTipsHashSet, goes straight to ConfirmWear. Otherwise an item with canSell 2
    /// first opens confirm box 5868, registered under that same key, and any other item goes
    /// straight to ConfirmWear.
    /// </summary>
    public void Wear(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            if (!IsCanWear((uint)pos))
            {
                return;
            }
            MiracleItemInfo equipItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            if (equipItem.isBind)
            {
                ConfirmWear();
                return;
            }
            if(Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("UIConfirmWearEquip"))
            {
                ConfirmWear();
                return;
            }
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(equipItem.infoId);
            if (itemInfo.canSell == 2)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero,
                    (box) =>
                    {
                        string tip = Singleton<MiracleLanguageManager>.Instance.GetText(5868);
                        box.ShowBox(tip, ConfirmWear, null, true, "UIConfirmWearEquip", false, 0, "", "", "", NGUIText.Alignment.Center, true);
                        box.gameObject.GetComponent<UIPanel>().startingRenderQueue = 4700;
                    }
                );
            }
            else
            {
                ConfirmWear();
            }
        }
    }

    /// <summary>
    /// Decides whether the wear request should also send back the piece currently worn at the same
    /// position. hasOne is true only when such a piece exists, its colour is at most WHITE and its
    /// equplev is at most 4. For example, a white level 3 piece makes hasOne true, and a white
    /// level 5 piece makes it false. When hasOne is false the new item is worn without asking.
    /// </summary>
    public void ConfirmWear()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            bool hasOne = false;
            MiracleItemInfo curItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            MiracleItemInfo bodyItem = null;
            Singleton<ToolHelper>.Instance.HasEquipOnSamePosion(curItem, out bodyItem);
            if (bodyItem != null)
            {
                ItemInfo wearItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyItem.infoId);
                EquipBaseInfo wearEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyItem.infoId);
                hasOne = wearItemInfo.color <= (int)MiracleEnumType.ItemQuality.WHITE && wearEquipInfo.equplev <= 4;

            }

            // With "UIEquipConfirmWearEquip" in twiceTipsHashSet the choice box is skipped: the
            // hasOne case goes straight to ReabackWearEquip and every other case to WearNew.
            if (Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("UIEquipConfirmWearEquip"))
            {
                if (hasOne)
                    ReabackWearEquip();
                else
                    WearNew();
                return;
            }

            if (hasOne)
            {

                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero,
                    (box) =>
                    {
                        string tip = Singleton<MiracleLanguageManager>.Instance.GetText(1077);
                        // ReabackWearEquip and WearNew are passed as the box's two callbacks, and
                        // the box is registered under the "UIEquipConfirmWearEquip" key tested
                        // above.
                        box.ShowBox(tip, ReabackWearEquip, WearNew, true, "UIEquipConfirmWearEquip", false, 0,"", "", "", NGUIText.Alignment.Center,true);
                        box.gameObject.GetComponent<UIPanel>().startingRenderQueue = 4700;
                    }
                );
            }
            else
            {
                WearNew();
            }
        }
    }

    public void ReabackWearEquip()
    {
        WearEquip(true);
    }

    public void WearNew()
    {
        WearEquip(false);
    }

    /// <summary>
    /// Builds and sends CmdItemEquip for the bag item at pos. Before sending it checks the hero's
    /// current strength, agility, intelligence and physique against the item's needs, and the
    /// occupation list against showOccupation. When all pass and the transformation gate allows the
    /// UI, it sends the bag position, the chosen body position and the reback flag. The level check
    /// feeds only the choice of error text below.
    /// </summary>
    public void WearEquip(bool reback)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo equipItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipItem.infoId);
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(equipItem.infoId);
            bool status = true;
            bool strenough = equipInfo.powerNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
            bool agileenough = equipInfo.aligNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
            bool inte = equipInfo.intelNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
            bool phys = equipInfo.physNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
            bool level = itemInfo.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
            // occpu is a '#'-separated list of occupation ids, and an empty list allows every
            // occupation. For example, "1#3" with showOccupation 3 gives status true, and with 2
            // gives false.
            if (!string.IsNullOrEmpty(equipInfo.occpu))
            {
                string[] strs = equipInfo.occpu.Split(new char[] { '#' });
                status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.showOccupation.ToString());
            }
            if (status
                && strenough
                && agileenough
                && inte
                && phys)
            {
                if (!Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
                    return;
                CmdItemEquip equip = new CmdItemEquip();
                equip.occ = (uint)Singleton<MiracleHero>.Instance.showOccupation;
                equip.bagPos = (uint)pos;
                // The target body slot comes from CalculateEquipPos, so rings and any-hand weapons
                // are placed according to what is already worn.
                equip.bodyPos = (uint)CalculateEquipPos(Singleton<MiracleHero>.Instance.showOccupation, equipInfo.position);
                equip.autoRecover = reback;
                byte[] byteArray = Message<ItemEquipMessage>.Instance.GetData(equip);
                Net.NetClient.Instance.SendData(byteArray);
            }
            else
            {
                // Error text precedence: a wrong occupation wins, then level, then any of the four
                // stats. EquipPosError remains only if none of these applies.
                int strId = (int)MiracleEnumType.FormatStringType.EquipPosError;
                if(!status)
                {
                    strId = (int)MiracleEnumType.FormatStringType.EquipOccupationNotWear;
                }else if(!level)
                {
                    strId = (int)MiracleEnumType.FormatStringType.EquipLevelNotWear;
                }else if(!strenough || !agileenough || !inte || !phys)
                {
                    strId = (int)MiracleEnumType.FormatStringType.EquipPropertyNotWear;
                }
                string tip = Singleton<MiracleLanguageManager>.Instance.GetText(strId);
                MiracleUIManager.Instance.OpenErrorTips(tip);
            }
        }
    }

    /// <summary>
    /// Runs the same occupation and stat checks as WearEquip on the bag item at bagPos and shows
    /// the matching error text when they fail. Wear uses the return value to stop before any
    /// confirmation dialog. bagPos must be a key of BagItemsDic.
    /// </summary>
    public bool IsCanWear(uint bagPos)
    {
        MiracleItemInfo equipItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[bagPos];
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipItem.infoId);
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(equipItem.infoId);
        bool status = true;
        bool strenough = equipInfo.powerNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
        bool agileenough = equipInfo.aligNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
        bool inte = equipInfo.intelNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
        bool phys = equipInfo.physNed <= Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
        bool level = itemInfo.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level;
        if (!string.IsNullOrEmpty(equipInfo.occpu))
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.showOccupation.ToString());
        }
        bool canWear = (status
            && strenough
            && agileenough
            && inte
            && phys);
        if(!canWear)
        {
            int strId = (int)MiracleEnumType.FormatStringType.EquipPosError;
            if (!status)
            {
                strId = (int)MiracleEnumType.FormatStringType.EquipOccupationNotWear;
            }
            else if (!level)
            {
                strId = (int)MiracleEnumType.FormatStringType.EquipLevelNotWear;
            }
            else if (!strenough || !agileenough || !inte || !phys)
            {
                strId = (int)MiracleEnumType.FormatStringType.EquipPropertyNotWear;
            }
            string tip = Singleton<MiracleLanguageManager>.Instance.GetText(strId);
            MiracleUIManager.Instance.OpenErrorTips(tip);
        }
        return canWear;
    }

    /// <summary>
    /// Toggles the secondary button grid. Opening it repositions the grid so only the active
    /// buttons are packed, and it rotates the More indicator by 180 degrees; closing it resets the
    /// rotation.
    /// </summary>
    public void More(GameObject go)
    {
        if (btnGrid.gameObject.activeSelf)
        {
            btnGrid.gameObject.SetActive(false);
            m_moreFlag.localRotation = Quaternion.identity;
        }
        else
        {
            btnGrid.gameObject.SetActive(true);
            btnGrid.Reposition();
            m_moreFlag.localRotation = Quaternion.Euler(new Vector3(0, 0, 180));
        }
    }

    /// <summary>
    /// While a loot-deposit mode is active, the click goes to the stored callback instead of the
    /// network, and the mode is then cleared whatever the house type. Otherwise a deposit sends the
    /// bag item to the warehouse and a withdrawal takes the warehouse item out. Any other house
    /// type does nothing.
    /// </summary>
    public void Deposit(GameObject go)
    {
        if (packBackType == MiracleEnumType.PackBackType.EquipStre)
        {
            switch (currHouseType)
            {
                case MiracleEnumType.WareHouseType.WareHouseDeposit:
                    StreItemIn();
                    break;
                case MiracleEnumType.WareHouseType.WareHouseOut:
                    StreItemInOut();
                    break;
            }
            packBackType = MiracleEnumType.PackBackType.None;
            return;
        }
        switch (currHouseType)
        {
            case MiracleEnumType.WareHouseType.WareHouseDeposit:
                WareHouseIn();
                break;
            case MiracleEnumType.WareHouseType.WareHouseOut:
                OutItem();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sends a request to put the whole stack of the bag item at pos into the warehouse page
    /// currently selected in the backpack view. Nothing is sent while pos is -1 or not a bag key.
    /// </summary>
    public void WareHouseIn()
    {
        if(pos != -1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];
            Proto.CmdDepotItemInReq info = new Proto.CmdDepotItemInReq();
            info.bagPos = (uint)pos;
            info.itemNum = item.count;
            info.itemId = item.itemId;
            info.page = (uint)MiracleUIBackPack.Instance.currentpage;
            byte[] byteArray = Message<WareHouseDeposit>.Instance.GetData(info);
            Net.NetClient.Instance.SendData(byteArray);
        }
    }

    /// <summary>
    /// Looks up the entry with this pos in the current warehouse page's item list and asks to move
    /// its whole stack out. pos must be a warehouse slot on that page; List.Find returns null when
    /// no entry has it.
    /// </summary>
    public void OutItem()
    {
        if (pos != -1)
        {
            List<MiracleItemInfo> list = Singleton<MiracleWareHouseMessage>.Instance.WarehouseItem[(uint)MiracleUIBackPack.Instance.currentpage];
            MiracleItemInfo info = list.Find(delegate(MiracleItemInfo tmp) {
                return tmp.pos == pos;
            });

            CmdDepotItemOutReq item = new CmdDepotItemOutReq();
            item.depotPos = info.pos;
            item.itemId = info.itemId;
            item.itemNum = info.count;
            item.page = (uint)MiracleUIBackPack.Instance.currentpage;
            byte[] byteArray = Message<WareHouseOut>.Instance.GetData(item);
            Net.NetClient.Instance.SendData(byteArray);
        }
    }

    /// <summary>
    /// Returns early when the transformation state does not allow UI use, which shows its own
    /// message because true is passed; otherwise it sends the unequip request.
    /// </summary>
    public void TakeOff(GameObject go)
    {
        if(!Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
            return;
        TakeOffEquip();
    }

    /// <summary>
    /// Here pos is read as a body position, which ShowBodyEquipInfo stored. The occupation sent is
    /// showOccupation, so the request targets the set being viewed, which may not be the hero's
    /// active one.
    /// </summary>
    public void TakeOffEquip()
    {
        CmdItemUnEquip equip = new CmdItemUnEquip();
        equip.pos = (uint)pos;

        equip.occ = (uint)Singleton<MiracleHero>.Instance.showOccupation;

        byte[] byteArray = Message<ItemUnEquipMessage>.Instance.GetData(equip);
        Net.NetClient.Instance.SendData(byteArray);
    }

    /// <summary>
    /// Switches the shared item box to its shop sub-box in sell mode for the bag item at pos and
    /// closes the equip and compare sub-boxes, which hides this popup.
    /// </summary>
    public void Recover(GameObject go)
    {
        if (pos != -1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.ContainsKey((uint)pos))
        {
            MiracleItemInfo item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic[(uint)pos];

            MiracleUIItemBoxInfo itemInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            itemInfo.shopItemBox.OpenItemData(ClickEvtType.EvtType_Sell, item, false, 0);
            itemInfo.shopItemBox.ISCOCItem = false;
            itemInfo.equipItemBox.Close();
            itemInfo.equipCompareBox.Close();
        }
    }

    /// <summary>
    /// Maps an equip-position template value to the body slot the equip request targets; any value
    /// without a case falls back to the armour slot. For rings, the right slot is used if it is
    /// empty, then the left slot if it is empty. When both are filled, the lower-scored ring is
    /// replaced: right 500 against left 300 picks left, and a tie picks right. EquipPos_HandAll
    /// follows the same rule for the two weapon slots. The pos parameter hides the field.
    /// </summary>
    public BodyPosition CalculateEquipPos(int occp, int pos)
    {
        BodyPosition bodyPosition = BodyPosition.BodyPosition_Armor;
        switch ((EquipPos)pos)
        {
            //单手武器left
            case EquipPos.EquipPos_HandLeft:
                bodyPosition = BodyPosition.BodyPosition_WeaponLeft;
                break;
            //单手武器right
            case EquipPos.EquipPos_HandRight:
                bodyPosition = BodyPosition.BodyPosition_WeaponRight;
                break;
            //双手武器
            case EquipPos.EquipPos_HandDouble:
                bodyPosition = BodyPosition.BodyPosition_WeaponRight;
                break;
            //头盔
            case EquipPos.EquipPos_Head:
                bodyPosition = BodyPosition.BodyPosition_Head;
                break;
            //衣服
            case EquipPos.EquipPos_Armor:
                bodyPosition = BodyPosition.BodyPosition_Armor;
                break;
            //腿部
            case EquipPos.EquipPos_Leg:
                bodyPosition = BodyPosition.BodyPosition_Leg;
                break;
            //手套
            case EquipPos.EquipPos_Gauntlets:
                bodyPosition = BodyPosition.BodyPosition_Hand;
                break;
            //鞋子
            case EquipPos.EquipPos_Shoot:
                bodyPosition = BodyPosition.BodyPosition_Boot;
                break;
            //项链
            case EquipPos.EquipPos_Neck:
                bodyPosition = BodyPosition.BodyPosition_Neck;
                break;
            //戒指
            case EquipPos.EquipPos_Ring:
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                {
                    bodyPosition = BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingLeft))
                    {
                        bodyPosition = BodyPosition.BodyPosition_RingLeft;
                    }
                    else
                    {
                        MiracleItemInfo itemR = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingRight];
                        MiracleItemInfo itemL = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingLeft];
                        if (itemR.score > itemL.score)
                        {
                            bodyPosition = BodyPosition.BodyPosition_RingLeft;
                        }
                        else
                        {
                            bodyPosition = BodyPosition.BodyPosition_RingRight;
                        }
                    }
                }
                break;

            case EquipPos.EquipPos_HandAll:
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    bodyPosition = BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                    {
                        bodyPosition = BodyPosition.BodyPosition_WeaponLeft;
                    }
                    else
                    {
                        MiracleItemInfo itemR = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                        MiracleItemInfo itemL = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponLeft];

                        if (itemR.score > itemL.score)
                        {
                            bodyPosition = BodyPosition.BodyPosition_WeaponLeft;
                        }
                        else
                        {
                            bodyPosition = BodyPosition.BodyPosition_WeaponRight;
                        }
                    }
                }
                break;
            case EquipPos.EquipPos_HandLeftToRight:
                bodyPosition = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRightToLeft:
                bodyPosition = BodyPosition.BodyPosition_WeaponRight;
                break;
        }
        return bodyPosition;
    }

    /// <summary>
    /// Shows the piece the displayed occupation wears at position, on the right side with take-off
    /// and More available. Strengthen is shown only when the displayed occupation is the hero's
    /// own. It is the only bag or body path that fills gems, enhancement stars and enchant data
    /// from the slot's body data. An empty slot logs an error, and any slot but the wing also
    /// closes the item box.
    /// </summary>
    public void ShowBodyEquipInfo(BodyPosition position)
    {
        InitComponent();
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)Singleton<MiracleHero>.Instance.showOccupation)
            .ContainsKey((uint)position))
        {

            // pos becomes the body position, which TakeOffEquip sends and Advance passes to the
            // enhance page.
            pos = (int)position;

            // Enhancement, append and gem data are read from bodyData by slot alone, while the
            // item itself comes from the occupation-specific equipment dictionary.
            BodyPositionData bodyData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)position];
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc((int)Singleton<MiracleHero>.Instance.showOccupation)[(uint)position];
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);

            StringJoinner strjoi = new StringJoinner();
            bool status = true;
            // Builds the occupation line. An empty list shows text 609. Otherwise the names are
            // joined with "/", so "1#3" gives name(1)/name(3). status, true when the displayed
            // occupation is in the list, turns the label to unEnoughColor when false.
            if (string.IsNullOrEmpty(equipInfo.occpu))
            {
                strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
            }
            else
            {
                string[] strs = equipInfo.occpu.Split(new char[] { '#' });
                status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.showOccupation.ToString());
                for (int i = 0; i < strs.Length; i++)
                {
                    OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                    strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                    if (i != strs.Length - 1)
                    {
                        strjoi += "/";
                    }
                }
            }

            // Hides the compare arrows only for indices below the item's base attribute count;
            // rows past that keep whatever state an earlier show left.
            for (int i = 0; i < m_compareObj.Length; i++)
            {
                if (i < itemInfo.baseAttrs.Count && m_compareObj[i].activeSelf)
                {
                    m_compareObj[i].SetActive(false);
                }
            }


            m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
            m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            m_LabOccup.text = strjoi;
            transform.localPosition = rightpos;
            //装备不存在评分
            UpdateEquipScore(itemInfo.score);

            gameObject.SetActive(true);

            m_SellBtn.SetActive(false);
            m_WearBtn.SetActive(false);
            m_StrenBtn.SetActive(Singleton<MiracleHero>.Instance.showOccupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            m_ForginBtn.SetActive(false);
            m_TakeoffBtn.SetActive(true);
            m_RecoverBtn.SetActive(false);
            m_DepositBtn.SetActive(false);
            m_MoreBtn.SetActive(true);

            // The section setters run before the arrow helpers so that DelayReset, scheduled by
            // ResetArrowObject, repositions the table with every section already toggled.
            SetPlusValue(bodyData, equipInfo);

            SetBaseAttrs(itemInfo.baseAttrs, bodyData);
            SetExtAttrs(itemInfo.extAttrs);
            SetLuckAttr(itemInfo.luckAttrs);
            //set reAttr
            SetReAttrs(itemInfo.reAttr);
            SetGemAttr(bodyData.gemInfoId, equipInfo.gemNum);
            ShowItemGemNumber(equipInfo);
            SetEnhanceLevStar(bodyData.enhancelvl);
            SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
			SetEnchantValue(itemInfo,bodyData);
            ShowArrowSprite();
            ResetArrowObject();
            // A non-zero suitId shows the suit title and rows; otherwise both are hidden and
            // ShowSuitProperty(0) restores the header positions.
            if (itemInfo.suitId != 0)
            {
                DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
                m_suitTitle.SetActive(true);
                m_suit.gameObject.SetActive(true);
                ShowSuitProperty((int)itemInfo.suitId);
            }
            else
            {
                m_suitTitle.SetActive(false);
                m_suit.gameObject.SetActive(false);
                ShowSuitProperty(0);
            }
        }
        else
        {
            if (position == BodyPosition.BodyPosition_Wing)
            {
                DebugUtil.LogError("翅膀");
            }
            else
            {
                DebugUtil.LogError("双手武器");
                MiracleUIManager.Instance.CloseItemBox();
            }
        }
    }

    /// <summary>
    /// A score of 0 hides the score label, so templates without a score show no number at all.
    /// </summary>
    public void UpdateEquipScore(uint score)
    {
        if (score == 0)
        {
            m_LabPower.gameObject.SetActive(false);
            return;
        }
        m_LabPower.gameObject.SetActive(true);
        m_LabPower.text = score.ToString();
    }

    /// <summary>
    /// Shows the hint arrow exactly when the content is taller than the scroll view, checked
    /// immediately after a show before the delayed reset runs.
    /// </summary>
    public void ShowArrowSprite()
    {
        arrowObj.SetActive(m_ScrollView.shouldMoveVertically);
    }

    public void OnDragFinished()
    {
        ShowArrowFlag();
    }

    /// <summary>
    /// Hides the arrow when the content fits, or when the scroll bar value is 1, which is the end
    /// of the scroll range; otherwise it shows the arrow to signal more content below.
    /// </summary>
    public void ShowArrowFlag()
    {
        if(m_ScrollView.shouldMoveVertically)
        {
            if (m_ScrollBar.value == 1)
            {
                arrowObj.SetActive(false);
            }
            else
            {
                arrowObj.SetActive(true);
            }
        }
        else
        {
            arrowObj.SetActive(false);
        }
    }

    /// <summary>
    /// Schedules DelayReset 0.1 s later on this component. Invoke finds the method by its name
    /// string, so renaming DelayReset would silently stop the reset.
    /// </summary>
    public void ResetArrowObject()
    {
        Invoke("DelayReset", 0.1f);
    }

    /// <summary>
    /// Repositions the table after the show's section toggles, scrolls back to value 0 (the top
    /// with the fill direction set in InitComponent), refreshes the bars and recomputes the hint
    /// arrow from the new position.
    /// </summary>
    public void DelayReset()
    {
        grid.Reposition();
        m_ScrollBar.value = 0f;
        m_ScrollView.UpdateScrollbars();
        ShowArrowFlag();
    }

    /// <summary>
    /// Shows a worn item from a chat link using the viewer's own equipment. It first takes whatever
    /// the active occupation wears at item.pos, without comparing item ids. If that finds nothing,
    /// it searches the occupation's transfer occupations for a piece at the same position with the
    /// same itemId. When neither search finds one, nothing is shown. pos is not updated and every
    /// button is hidden.
    /// </summary>
    public void ShowChatBodyEquipInfo(MiracleItemInfo item)
    {
        InitComponent();

        MiracleItemInfo itemInfo = null;
        int ocp = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(ocp)
                .ContainsKey(item.pos))
        {
            itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(ocp)[item.pos];
        }

        if (itemInfo == null)
        {
            OccupationInfo baseOccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(ocp);
            if (baseOccInfo != null)
            {
                // itemInfo is reset to null after each non-matching transfer occupation, so a null
                // after the loop means no match was found.
                for (int i = 0; i < baseOccInfo.transfer.Length; i++)
                {
                    itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(baseOccInfo.transfer[i], item.pos);
                    if (itemInfo != null && itemInfo.itemId == item.itemId)
                        break;
                    itemInfo = null;
                }
            }
        }

        if (itemInfo != null)
        {
            BodyPositionData bodyData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[item.pos];
            EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);

            StringJoinner strjoi = new StringJoinner();
            bool status = true;
            if (string.IsNullOrEmpty(equipInfo.occpu))
            {
                strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
            }
            else
            {
                string[] strs = equipInfo.occpu.Split(new char[] { '#' });
                status = -1 != System.Array.IndexOf(strs, ocp.ToString());
                for (int i = 0; i < strs.Length; i++)
                {
                    OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                    strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                    if (i != strs.Length - 1)
                    {
                        strjoi += "/";
                    }
                }
            }

            for (int i = 0; i < m_compareObj.Length; i++)
            {
                if (i < itemInfo.baseAttrs.Count && m_compareObj[i].activeSelf)
                {
                    m_compareObj[i].SetActive(false);
                }
            }

            m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
            m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            m_LabOccup.text = strjoi;
            transform.localPosition = rightpos;
            UpdateEquipScore(itemInfo.score);
            gameObject.SetActive(true);

            m_SellBtn.SetActive(false);
            m_WearBtn.SetActive(false);
            m_StrenBtn.SetActive(false);
            m_ForginBtn.SetActive(false);
            m_TakeoffBtn.SetActive(false);
            m_RecoverBtn.SetActive(false);
            m_DepositBtn.SetActive(false);
            m_MoreBtn.SetActive(false);
            SetGemState(false);
            // The refine rows come from the linked item passed in, while every other section comes
            // from the viewer's own matching piece found above.
            SetReAttrs(item.reAttr);
            SetPlusValue(bodyData, equipInfo);
            SetBaseAttrs(itemInfo.baseAttrs, bodyData);
            SetExtAttrs(itemInfo.extAttrs);
            SetLuckAttr(itemInfo.luckAttrs);
            SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
            ShowItemGemNumber(equipInfo);
            SetEnchantValue(null, null);
            ShowArrowSprite();
            ResetArrowObject();
            if (itemInfo.suitId != 0)
            {
                DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
                m_suitTitle.SetActive(true);
                m_suit.gameObject.SetActive(true);
                ShowSuitProperty((int)itemInfo.suitId);
            }
            else
            {
                m_suitTitle.SetActive(false);
                m_suit.gameObject.SetActive(false);
                ShowSuitProperty(0);
            }
        }
    }


    /// <summary>
    /// Shows an item from its template id only, for a chat link without instance data. Base stats
    /// come from the template; luck and excellent stats are generated from the EquipAttrInfo row
    /// whose id is position * 100 + colour, so position 3 and colour 4 read row 304. The datas keys
    /// are: 0 holds flattened refine triples, 1 holds a bind flag then a value, and 2 holds a suit
    /// id then an equipped count. datas must contain all three keys.
    /// </summary>
    public void ShowChatEuqipInfo(int infoId, Vector3 v, Dictionary<int, List<int>> datas = null)
    {
        InitComponent();
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(infoId);
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
        pos = -1;
        bool status = true;
        StringJoinner strjoi = new StringJoinner();
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            // Compares against the hero's active occupation. When no hero is online, "-1" is
            // searched, which matches only if the list itself holds -1.
            status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.OnLineHeroRole != null ?
                Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString() : "-1");
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        UpdateEquipScore((uint)equipInfo.score);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;
        transform.localPosition = v;

        for (int i = 0; i < m_compareObj.Length; i++)
        {
            m_compareObj[i].SetActive(false);
        }

        gameObject.SetActive(true);

        m_SellBtn.SetActive(false);
        m_WearBtn.SetActive(false);
        m_StrenBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        m_RecoverBtn.SetActive(false);
        m_DepositBtn.SetActive(false);
        m_MoreBtn.SetActive(false);

        Dictionary<uint, uint> baseAttrs = Singleton<ToolHelper>.Instance.GetEquipBaseAttr(equipInfo);
        EquipAttrInfo attrInfo = InfoMgr<EquipAttrInfo>.Instance.GetInfo((equipInfo.position) * 100 + iteminfo.color);
        Dictionary<uint, uint> luckAttrs = new Dictionary<uint, uint>();
        Dictionary<uint, uint> extAttrs = new Dictionary<uint, uint>();
        if (attrInfo != null)
        {
            luckAttrs = Singleton<ToolHelper>.Instance.GetEquipLucklyAttr(attrInfo);
            // Excellent values are generated for the hero's level, or for level 1 when no hero is
            // online.
            extAttrs = Singleton<ToolHelper>.Instance.GetEquipExtAttr(attrInfo,Singleton<MiracleHero>.Instance.OnLineHeroRole != null ? Singleton<MiracleHero>.Instance.OnLineHeroRole.level : 1);
        }
        int[] refineAttrs = null;
        if (datas[0] != null)
        {
            refineAttrs = datas[0].ToArray();
        }
        SetReAttrs(refineAttrs);
        SetPlusValue(null, equipInfo);
        SetBaseAttrs(baseAttrs);
        SetExtAttrs(extAttrs);
        SetLuckAttr(luckAttrs);

        SetEnhanceLevStar(0);
        //装备不存在
        SetGemState(false);
        int enchlv = 0;
        bool isbind = false;
        if(datas[1] != null)
        {
            // The bind flag is 1 for bound. The second entry is passed to SetBaseInfo as its
            // market cooldown argument.
            isbind = datas[1][0] == 1;
            enchlv = datas[1][1];
        }
        SetBaseInfo(iteminfo, equipInfo, (uint)enchlv, isbind);
        SetEnchantValue(null, null);
        ShowItemGemNumber(equipInfo);
        ResetArrowObject();
        if (datas[2] != null)
        {
            int suitId = datas[2][0];
            DebugUtil.Log("show chat suit property:" + suitId + " totalNum:" + datas[2][1]);
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            // Passing the linked count means the suit rows reflect the sender's equipped count
            // rather than the viewer's own equipment.
            ShowSuitProperty(suitId, datas[2][1]);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }
    }

    /// <summary>
    /// Shows a bag item from a chat link. The occupation line is checked against the occp argument
    /// instead of any hero state, and the popup sits on the right. All buttons, gems and stars are
    /// hidden, and pos takes the item's bag slot.
    /// </summary>
    public void ShowChatBagEuqipInfo(MiracleItemInfo itemInfo, int occp)
    {
        InitComponent();
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        pos = (int)itemInfo.pos;
        bool status = true;
        StringJoinner strjoi = new StringJoinner();
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, occp.ToString());
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        UpdateEquipScore(itemInfo.score);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;
        transform.localPosition = rightpos;

        for (int i = 0; i < m_compareObj.Length; i++)
        {
            m_compareObj[i].SetActive(false);
        }

        gameObject.SetActive(true);
        m_SellBtn.SetActive(false);
        m_WearBtn.SetActive(false);
        m_StrenBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        m_RecoverBtn.SetActive(false);
        m_DepositBtn.SetActive(false);
        m_MoreBtn.SetActive(false);

        SetPlusValue(null, equipInfo);
        SetBaseAttrs(itemInfo.baseAttrs);
        SetReAttrs(itemInfo.reAttr);
        SetExtAttrs(itemInfo.extAttrs);
        SetLuckAttr(itemInfo.luckAttrs);

        SetEnhanceLevStar(0);
        SetGemState(false);
        SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
        SetEnchantValue(null, null);
        ShowItemGemNumber(equipInfo);
        ResetArrowObject();
        if (itemInfo.suitId != 0)
        {
            DebugUtil.Log("show chat suit property:" + itemInfo.suitId.ToString());
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            ShowSuitProperty((int)itemInfo.suitId);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }
    }

    /// <summary>
    /// Main bag path. It also writes occp into the shared showOccupation, which later Wear, TakeOff
    /// and strengthen calls read. The popup goes to the right only when comparing and something is
    /// worn at the item's equip position; otherwise it goes left. isReback hides sell, wear and
    /// More; btnMore controls More and the forge button.
    /// </summary>
    public void ShowBagEquipInfo(int occp, MiracleItemInfo itemInfo, bool isReback=false, bool isCompare = false , bool btnMore = true,MiracleItemInfo bodyMiracleItem = null)
    {
        InitComponent();
        Singleton<MiracleHero>.Instance.showOccupation = occp;
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        pos = (int)itemInfo.pos;
        bool status = true;
        StringJoinner strjoi = new StringJoinner();
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, occp.ToString());
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        UpdateEquipScore(itemInfo.score);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;

        bool hasEquip = Singleton<ToolHelper>.Instance.HasEquipOnPos(occp, equipInfo.position);

        if (hasEquip && isCompare)
        {
            transform.localPosition = rightpos;
        }
        else
        {
            transform.localPosition = leftpos;
        }
        if (isCompare)
        {
            // Compare mode needs bodyMiracleItem. For each of the new item's first three base
            // keys, the arrow points up when the new value is higher, down when lower, and is
            // hidden when equal. It points up when the worn piece lacks the key. For example, 120
            // against a worn 100 gives up, and 80 gives down.
            List<uint> keys = new List<uint>(itemInfo.baseAttrs.Keys);
            for (int i = 0; i < m_BaseAttrs.Length; i++)
            {
                if (i < itemInfo.baseAttrs.Count)
                {
                    m_compareObj[i].SetActive(true);
                    if (bodyMiracleItem.baseAttrs.ContainsKey(keys[i]))
                    {
                        uint baseV = bodyMiracleItem.baseAttrs[keys[i]];
                        uint newData = itemInfo.baseAttrs[keys[i]];
                        if (newData > baseV)
                        {
                            m_sprFlag[i].spriteName = upperspr;
                        }
                        else if (newData < baseV)
                        {
                            m_sprFlag[i].spriteName = downerspr;
                        }
                        else
                        {
                            m_compareObj[i].SetActive(false);
                        }
                    }
                    else
                    {
                        m_sprFlag[i].spriteName = upperspr;
                    }
                }
                else
                {
                    m_compareObj[i].SetActive(false);
                }
            }
        }
        else
        {
            for (int i = 0; i < m_compareObj.Length; i++)
            {
                m_compareObj[i].SetActive(false);
            }
        }

        gameObject.SetActive(true);
        // Sell needs a collectible item that is unbound, not in reback mode, and has the Sell
        // function unlocked. Recover accepts both Collectible_Yes and Collectible_Number.
        m_SellBtn.SetActive(iteminfo.canSell == (int)MiracleEnumType.ItemCollected.Collectible_Yes && !itemInfo.isBind && !isReback && MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Sell));
        m_WearBtn.SetActive(!isReback);
        m_StrenBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        m_RecoverBtn.SetActive(iteminfo.canSell == (int)MiracleEnumType.ItemCollected.Collectible_Yes || iteminfo.canSell == (int)MiracleEnumType.ItemCollected.Collectible_Number);
        m_DepositBtn.SetActive(false);
        m_MoreBtn.SetActive(btnMore && !isReback);
        // The forge button is changed only when btnMore is true. With btnMore false it keeps the
        // state the previous show left, and Forginindex also keeps its old value.
        if (btnMore)
        {
            m_ForginBtn.SetActive(equipInfo.stepUpId>0);
            Forginindex = equipInfo.isAngleEquip;
        }
        SetPlusValue(null, equipInfo);
        SetBaseAttrs(itemInfo.baseAttrs);
        SetReAttrs(itemInfo.reAttr);
        SetExtAttrs(itemInfo.extAttrs);
        SetLuckAttr(itemInfo.luckAttrs);
        SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
        // The wear button is greyed when the occupation is not allowed or when the hero is short
        // on level, intelligence, physique, agility or strength. The greyed button still receives
        // clicks and leaves the checks to Wear.
        if (m_WearBtn.activeSelf)
        {
            if (!status || iteminfo.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level
                        || equipInfo.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte
                        || equipInfo.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys
                        || equipInfo.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile
                        || equipInfo.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
            {
                m_wearSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(m_wearSpr.atlas);
            }
            else
            {
                m_wearSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(m_wearSpr.atlas);
            }

        }
        if (itemInfo.suitId != 0)
        {
            DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            ShowSuitProperty((int)itemInfo.suitId);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }

        SetEnhanceLevStar(0);
        SetGemState(false);
        ShowItemGemNumber(equipInfo);
        SetEnchantValue(null, null);
        ResetArrowObject();
    }

    //show suitprotpery;
    public void ShowSuitProperty(int suitId,int curSuitNum=0)
    {
        for (int i = 0; i < m_suitAttr.Length; i++)
        {
            m_suitAttr[i].text = "";
            m_suitValue[i].text = "";
        }
        SuitInfo suitInfo = InfoMgr<SuitInfo>.Instance.GetInfo(suitId);
        if (suitInfo != null)
        {
            // While a suit is shown, the name, cooldown, occupation and score headers move to
            // fixed coordinates; the saved defaults are restored at the end of this method when no
            // suit applies.
            m_LabName.transform.localPosition = new Vector3(-88, 235, 0);
            m_MarketCdLab.transform.localPosition = new Vector3(178, 185, 0);
            m_LabOccup.transform.parent.localPosition = new Vector3(-88, 160, 0);
            m_LabPower.transform.parent.localPosition = new Vector3(-88, 185, 0);

            m_suitName.gameObject.SetActive(true);
            m_suitName.text = Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID);
            int index = 1;
            int num = 0;
            if (curSuitNum != 0)
            {
                num = curSuitNum;
            }
            else
            {
                int myocc = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
                Dictionary<uint, MiracleItemInfo> equippedList = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(myocc);
                foreach (KeyValuePair<uint, MiracleItemInfo> kvp in equippedList)
                {
                    if (kvp.Value.suitId == (uint)suitId)
                    {
                        num++;
                    }
                }
            }

            m_suitAttr[0].color = Color.white;
            m_suitAttr[0].transform.parent.gameObject.SetActive(true);
            m_suitAttr[0].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6277), Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID), num, suitInfo.suitTotalNum);

            index = 1;

            // Entries with attrId 0 are skipped without using a row, so index counts only the
            // filled rows after the header.
            for (int i = 0; i < suitInfo.attrId.Length; i++)
            {
                if (suitInfo.attrId[i] != 0)
                {
                    if (suitInfo.attrId[i] != (int)MiracleEnumType.AttrTypeSuitId.SuitSkillId)
                    {

                        m_suitAttr[index].transform.parent.gameObject.SetActive(true);
                        AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
                        if (attrInfo != null)
                        {
                            if (attrInfo.attrType == (int)MiracleEnumType.AttrType.Percent)
                            {
                                m_suitAttr[index].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278),
                                    suitInfo.suitNum[i],
                                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)MiracleEnumType.SurfaceStringType.EquipPropertyPre + suitInfo.attrId[i]),
                                    suitInfo.attrValue[i] * 0.01 + "%");
                            }
                            else
                            {
                                m_suitAttr[index].text =
                                    string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278),
                                    suitInfo.suitNum[i],
                                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)MiracleEnumType.SurfaceStringType.EquipPropertyPre + suitInfo.attrId[i]),
                                    suitInfo.attrValue[i]);
                            }
                        }
                        if (num >= suitInfo.suitNum[i])
                        {
                            m_suitAttr[index].color = Color.green;
                        }
                        else
                        {
                            m_suitAttr[index].color = Color.grey;
                        }
                    }
                    //技能
                    else
                    {
                        // A skill entry looks up SkillStrongInfo with id attrValue * 1000 + 1, so
                        // a value of 25 reads 25001. A missing row is only logged, yet index still
                        // advances and that row keeps the empty text set at the start.
                        SkillStrongInfo skillDesc = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
                        if (skillDesc != null)
                        {
                            string desStr = Singleton<MiracleLanguageManager>.Instance.GetText(skillDesc.Desc);
                            m_suitAttr[index].transform.parent.gameObject.SetActive(true);
                            m_suitAttr[index].text =
                                  string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283),
                                  suitInfo.suitNum[i],
                                  desStr);
                            if (num >= suitInfo.suitNum[i])
                            {
                                m_suitAttr[index].color = Color.green;
                            }
                            else
                            {
                                m_suitAttr[index].color = Color.grey;
                            }
                        }
                        else
                        {
                            Debug.Log("skillDesc is null");
                        }
                    }
                    index++;
                }
            }
            // index and i advance together, so each row after the last filled one is hidden,
            // cleared and reset to white.
            for (int i = index; i < m_suitAttr.Length; i++)
            {
                m_suitAttr[index].transform.parent.gameObject.SetActive(false);
                m_suitAttr[index].text = "";
                m_suitAttr[index].color = Color.white;
                index++;
            }
            //重新定位
            UIGrid suitGrid = m_suit.GetComponent<UIGrid>();
            // With hideInactive set, the grid packs only the visible rows when it repositions.
            suitGrid.hideInactive = true;
            suitGrid.Reposition();
            return;
        }
        m_suitName.text = "";
        m_suitName.gameObject.SetActive(false);

        m_LabName.transform.localPosition = labNamePos;
        m_MarketCdLab.transform.localPosition = labCdPos;
        m_LabOccup.transform.parent.localPosition = labOccPos;
        m_LabPower.transform.parent.localPosition = labPowerPos;
    }

    //show net role suitprotpery;
    public void ShowNetRoleSuitProperty(int suitId, MiracleNetRoleInfo netRole = null)
    {
        for (int i = 0; i < m_suitAttr.Length; i++)
        {
            m_suitAttr[i].text = "";
            m_suitValue[i].text = "";
        }
        SuitInfo suitInfo = InfoMgr<SuitInfo>.Instance.GetInfo(suitId);
        if (suitInfo != null)
        {
            m_LabName.transform.localPosition = new Vector3(-88, 235, 0);
            m_MarketCdLab.transform.localPosition = new Vector3(178, 185, 0);
            m_LabOccup.transform.parent.localPosition = new Vector3(-88, 160, 0);
            m_LabPower.transform.parent.localPosition = new Vector3(-88, 185, 0);

            m_suitName.gameObject.SetActive(true);
            m_suitName.text = Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID);
            int index = 1;
            int num = 0;

            for (int j = 0; j < netRole.bodyinfo.Count; j++)
            {
                if (suitId == netRole.bodyinfo[j].suitid)
                {
                    num++;
                }
            }

            m_suitAttr[0].color = Color.white;
            m_suitAttr[0].transform.parent.gameObject.SetActive(true);
            m_suitAttr[0].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6277), Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID), num, suitInfo.suitTotalNum);

            index = 1;

            for (int i = 0; i < suitInfo.attrId.Length; i++)
            {
                if (suitInfo.attrId[i] != 0)
                {
                    if (suitInfo.attrId[i] != (int)MiracleEnumType.AttrTypeSuitId.SuitSkillId)
                    {

                        m_suitAttr[index].transform.parent.gameObject.SetActive(true);
                        AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
                        if (attrInfo != null)
                        {
                            if (attrInfo.attrType == (int)MiracleEnumType.AttrType.Percent)
                            {
                                m_suitAttr[index].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278),
                                    suitInfo.suitNum[i],
                                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)MiracleEnumType.SurfaceStringType.EquipPropertyPre + suitInfo.attrId[i]),
                                    suitInfo.attrValue[i] * 0.01 + "%");
                            }
                            else
                            {
                                m_suitAttr[index].text =
                                    string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278),
                                    suitInfo.suitNum[i],
                                    Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)MiracleEnumType.SurfaceStringType.EquipPropertyPre + suitInfo.attrId[i]),
                                    suitInfo.attrValue[i]);
                            }
                        }
                        if (num >= suitInfo.suitNum[i])
                        {
                            m_suitAttr[index].color = Color.green;
                        }
                        else
                        {
                            m_suitAttr[index].color = Color.grey;
                        }
                    }
                    else
                    {
                        SkillStrongInfo skillDesc = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
                        if (skillDesc != null)
                        {
                            string desStr = Singleton<MiracleLanguageManager>.Instance.GetText(skillDesc.Desc);
                            m_suitAttr[index].transform.parent.gameObject.SetActive(true);
                            m_suitAttr[index].text =
                                  string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283),
                                  suitInfo.suitNum[i],
                                  desStr);
                            if (num >= suitInfo.suitNum[i])
                            {
                                m_suitAttr[index].color = Color.green;
                            }
                            else
                            {
                                m_suitAttr[index].color = Color.grey;
                            }
                        }
                        else
                        {
                            Debug.Log("skillDesc is null");
                        }
                    }
                    index++;
                }
            }
            for (int i = index; i < m_suitAttr.Length; i++)
            {
                m_suitAttr[index].transform.parent.gameObject.SetActive(false);
                m_suitAttr[index].text = "";
                m_suitAttr[index].color = Color.white;
                index++;
            }
            //重新定位
            UIGrid suitGrid = m_suit.GetComponent<UIGrid>();
            suitGrid.hideInactive = true;
            suitGrid.Reposition();
            return;
        }
        m_suitName.text = "";
        m_suitName.gameObject.SetActive(false);

        m_LabName.transform.localPosition = labNamePos;
        m_MarketCdLab.transform.localPosition = labCdPos;
        m_LabOccup.transform.parent.localPosition = labOccPos;
        m_LabPower.transform.parent.localPosition = labPowerPos;
    }

    //是否可以升级
    public bool IsEquipCanRefine(MiracleItemInfo bodyItem,MiracleItemInfo bagItem)
    {
        EquipBaseInfo bagEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bagItem.infoId);
        EquipBaseInfo bodyEquipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyItem.infoId);
        if (bagEquipInfo.canRefine == 0 || bodyEquipInfo.canRefine == 0)
            return false;
        bool result = false;
        if (bodyEquipInfo.equplev >= bagEquipInfo.equplev)
        {
            List<uint> ext1 = new List<uint>(bodyItem.extAttrs.Keys);
            List<uint> ext2 = new List<uint>(bagItem.extAttrs.Keys);
            for (int i = 0; i < ext1.Count; i++)
            {
                if (bagItem.extAttrs.ContainsKey(ext1[i]))
                {
                    if (bagItem.extAttrs[ext1[i]] > bodyItem.extAttrs[ext1[i]])
                    {
                        result = true;
                    }
                }
            }

            if (!result)
            {
                for (int i = 0; i < ext2.Count; i++)
                {
                    if (!bodyItem.extAttrs.ContainsKey(ext2[i]))
                    {
                        result = true;
                    }
                }
            }
        }
        return result;
    }

    public void Refine(GameObject go)
    {

    }

    /// <summary>
    /// Warehouse path. horseType decides the layout: a deposit goes left with button text 568, any
    /// other value goes right with text 569. None hides the deposit button entirely. The type is
    /// kept in currHouseType for Deposit, and pos takes the item's slot, used as a bag key for
    /// deposits and as a warehouse slot for withdrawals.
    /// </summary>
    public void ShowStoreEquipInfo(int occp, MiracleItemInfo itemInfo, MiracleEnumType.WareHouseType horseType = MiracleEnumType.WareHouseType.None)
    {
        InitComponent();
        Singleton<MiracleHero>.Instance.showOccupation = occp;
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);

        bool status = true;
        StringJoinner strjoi = new StringJoinner();
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, occp.ToString());
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        UpdateEquipScore(itemInfo.score);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;

        currHouseType = horseType;
        bool isDep = currHouseType == MiracleEnumType.WareHouseType.WareHouseDeposit;

        if (isDep)
        {
            transform.localPosition = leftpos;
            lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(568);
        }
        else
        {
            transform.localPosition = rightpos;
            lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(569);
        }

        for (int i = 0; i < m_compareObj.Length; i++)
        {
            m_compareObj[i].SetActive(false);
        }

        gameObject.SetActive(true);

        m_SellBtn.SetActive(false);
        m_WearBtn.SetActive(false);
        m_StrenBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        m_RecoverBtn.SetActive(false);
        m_MoreBtn.SetActive(false);
        if (horseType == MiracleEnumType.WareHouseType.None)
        {
            m_DepositBtn.SetActive(false);
        }
        else
        {
            m_DepositBtn.SetActive(true);
        }
        pos = (int)itemInfo.pos;

        SetEnhanceLevStar(0);
        SetGemState(false);
        ShowItemGemNumber(equipInfo);
        SetPlusValue(null, equipInfo);
        SetBaseAttrs(itemInfo.baseAttrs);
        SetReAttrs(itemInfo.reAttr);
        SetExtAttrs(itemInfo.extAttrs);
        SetLuckAttr(itemInfo.luckAttrs);
        SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
        SetEnchantValue(null, null);
        ResetArrowObject();
        if (itemInfo.suitId != 0)
        {
            DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            ShowSuitProperty((int)itemInfo.suitId);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }
    }

    /// <summary>
    /// Detail view used with external body data. It places the popup left, hides only sell, wear,
    /// strengthen and take-off, and leaves the other buttons, the gems, stars and suit rows and the
    /// score as the previous show set them.
    /// </summary>
    public void ShowEquipDetail(MiracleItemInfo itemInfo, BodyPositionData bodyPosData)
    {
        InitComponent();
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);

        StringJoinner strjoi = new StringJoinner();
        bool status = true;
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.showOccupation.ToString());
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;
        transform.localPosition = leftpos;
        gameObject.SetActive(true);

        m_SellBtn.SetActive(false);
        m_WearBtn.SetActive(false);
        m_StrenBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        pos = (int)itemInfo.pos;

        SetPlusValue(bodyPosData, equipInfo);
        SetBaseAttrs(itemInfo.baseAttrs);
        SetReAttrs(itemInfo.reAttr);
        SetExtAttrs(itemInfo.extAttrs);
        SetLuckAttr(itemInfo.luckAttrs);
        SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
        ShowItemGemNumber(equipInfo);
        SetEnchantValue(null, null);
        ResetArrowObject();
    }

    /// <summary>
    /// Sets the icon, the background texture and quality frame for the colour, the quality stars,
    /// the coloured name, the bind lock and the market cooldown text. It then fills the requirement
    /// rows in the order level, intelligence, physique, strength and agility, each
    /// "current/required" and coloured unEnoughColor when the hero falls short. For example,
    /// useLevel 40, physNed 20 and powerNed 30 fill rows 0 to 2 and show the second container.
    /// </summary>
    public void SetBaseInfo(ItemInfo item, EquipBaseInfo equip, uint marketCdTime = 0, bool isBind = false)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, m_SprIcon);
        m_SprIcon.spriteName = item.icon;
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, item.color);
        if (m_qulity != null)
        {
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, m_qulity);
            m_qulity.gameObject.SetActive(true);
        }

        for (int i = 0; i < colorstars.Length; i++)
        {
            if (i < item.starNum)
            {
                if (!colorstars[i].activeSelf)
                    colorstars[i].SetActive(true);
            }
            else if (colorstars[i].activeSelf)
                colorstars[i].SetActive(false);
        }

        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color);
        m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
        m_lock.SetActive(isBind);
        m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(item.canSell,isBind,marketCdTime,item.itemId);
        int count = 0;
        string attr;
        int attrNameId = 0;
        Color tipColor;
        // The level row shows only the required level, with no current value; the stat rows show
        // current/required.
        if (item.useLevel != 0)
        {
            attrNameId = (int)MiracleEnumType.FormatStringType.RefineLab;
            attr = item.useLevel.ToString();
            tipColor = item.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetText(attrNameId), attr, tipColor);
            m_NeedAttrs[count].gameObject.SetActive(true);
            count++;
        }
        if (equip.intelNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyInte;
            attr = equip.intelNed.ToString();
            tipColor = equip.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.inte.ToString() + "/" + attr, tipColor);
            m_NeedAttrs[count].gameObject.SetActive(true);
            count++;
        }
        // The first container is turned on once any row exists, but it is not turned off here when
        // count stays 0.
        if (count > 0)
        {
            m_NeedAttrs[0].transform.parent.gameObject.SetActive(true);
        }

        // tipColor is reset before each optional stat so a row only receives a colour computed for
        // its own stat.
        tipColor = Color.white;
        if (equip.physNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyPhy;
            attr = equip.physNed.ToString();
            tipColor = equip.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.phys.ToString() + "/" + attr, tipColor);
            m_NeedAttrs[count].gameObject.SetActive(true);
            count++;
        }
        tipColor = Color.white;
        if (equip.powerNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyStr;
            attr = equip.powerNed.ToString();
            tipColor = equip.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.stre.ToString() + "/" + attr, tipColor);
            m_NeedAttrs[count].gameObject.SetActive(true);
            count++;
        }
        tipColor = Color.white;
        // Only agility checks count against the four rows, so it is skipped if four rows are
        // already filled.
        if (equip.aligNed != 0 && count < m_NeedAttrs.Length)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyAgt;
            attr = equip.aligNed.ToString();
            tipColor = equip.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.agile.ToString() + "/" + attr, tipColor);
            m_NeedAttrs[count].gameObject.SetActive(true);
            count++;
        }
        // The second container holds rows 2 and 3, so it is shown only when at least three
        // requirement rows were filled.
        if (count > 2)
        {
            m_NeedAttrs[2].transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_NeedAttrs[2].transform.parent.gameObject.SetActive(false);
        }
        for (int i = count; i < m_NeedAttrs.Length; i++)
        {
            m_NeedAttrs[i].gameObject.SetActive(false);
        }
        ShowItemGemNumber(equip);
    }

    /// <summary>
    /// Returns the flat enhancement bonus that the EnhanceInfo row gives for one of seven base
    /// attribute types, for use in the bonus formula of SetBaseAttrs; any other key gives 0.
    /// </summary>
    public int GetBaseValue(uint  key,EnhanceInfo curr)
    {
        switch (key)
        {
            //生命值
            case (uint)AttrType.LifeMax:
                return curr.lifeup;
            //物理攻击
            case (uint)AttrType.PhyAtkMax:
                return curr.maxattk;
            case (uint)AttrType.PhyAtkMin:
                return curr.minattk;
            //物理防御
            case (uint)AttrType.PhyDef:
                return curr.phydef;
            //魔法防御
            case (uint)AttrType.MagDef:
                return curr.magdef;
            //命中
            case (uint)AttrType.HitRate:
                return curr.hitrate;
            //闪避
            case (uint)AttrType.DodgeRate:
                return curr.dodgerate;
        }
        return 0;
    }

    /// <summary>
    /// Fills the base rows for a worn piece and adds the enhancement bonus in brackets. The
    /// EnhanceInfo id is enhancelvl * 10 + enhanceStep, so level 5 step 3 reads 53. The bonus is
    /// ceil(0.0001 * base * addRate + 0.0001 * flat); with base 1000, addRate 500 and flat 2000
    /// this is ceil(50.2), shown as "(+51)". The label id is key + 1000.
    /// </summary>
    public void SetBaseAttrs(Dictionary<uint, uint> baseAttrs, BodyPositionData bodyPosData)
    {
        string str = "";
        string temp = "";
        int nameID = 0;
        int attrConstId = 1000;
        int count = 0;
        EnhanceInfo enhanceInfo =
            InfoMgr<EnhanceInfo>.Instance.GetInfo((int)bodyPosData.enhancelvl * 10 + (int)bodyPosData.enhanceStep);
        List<uint> keys = new List<uint>(baseAttrs.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            nameID = (int)keys[i] + attrConstId;
            str = baseAttrs[keys[i]].ToString();
            if (enhanceInfo != null)
            {
                temp = "(+" + (Mathf.CeilToInt(0.0001f * baseAttrs[keys[i]] * enhanceInfo.addRate
                    + GetBaseValue(keys[i], enhanceInfo) * 0.0001f)).ToString() + ")";
            }
            else
            {
                temp = "";
            }
            m_BaseAttrs[i].SetValue(nameID, str, temp);
            m_BaseAttrs[i].gameObject.SetActive(true);
            // Only the seven listed types are counted, and rows from count upward are hidden
            // afterwards, so the visible rows depend on how many listed keys the item has.
            if (keys[i] == (uint)AttrType.LifeMax 
                || keys[i] == (uint)AttrType.PhyAtkMax
                || keys[i] == (uint)AttrType.PhyAtkMin
                || keys[i] == (uint)AttrType.PhyDef
                || keys[i] == (uint)AttrType.MagDef
                || keys[i] == (uint)AttrType.HitRate
                || keys[i] == (uint)AttrType.DodgeRate)
            {
                count++;
            }
        }
        for (int i = count; i < m_BaseAttrs.Length; i++)
        {
            m_BaseAttrs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Fills base rows without any enhancement bonus, since temp stays empty. Row i is tied to the
    /// i-th dictionary key, and only the seven listed attribute types write and count a row. A key
    /// of another type leaves its row as it was.
    /// </summary>
    public void SetBaseAttrs(Dictionary<uint, uint> baseAttrs)
    {
        string str = "";
        string temp = "";
        int nameID = 0;
        int attrConstId = 1000;
        int count = 0;
        List<uint> keys = new List<uint>(baseAttrs.Keys);

        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i] == (uint)AttrType.LifeMax)
            {
                var value = baseAttrs[(uint)AttrType.LifeMax];
                str = value.ToString();
                nameID = (int)AttrType.LifeMax + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.PhyAtkMax)
            {
                var value = baseAttrs[(uint)AttrType.PhyAtkMax];
                str = value.ToString();
                nameID = (int)AttrType.PhyAtkMax + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.PhyAtkMin)
            {
                var value = baseAttrs[(uint)AttrType.PhyAtkMin];
                str = value.ToString();
                nameID = (int)AttrType.PhyAtkMin + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.PhyDef)
            {
                var value = baseAttrs[(uint)AttrType.PhyDef];
                str = value.ToString();
                nameID = (int)AttrType.PhyDef + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.MagDef)
            {
                var value = baseAttrs[(uint)AttrType.MagDef];
                str = value.ToString();
                nameID = (int)AttrType.MagDef + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.HitRate)
            {
                var value = baseAttrs[(uint)AttrType.HitRate];
                str = value.ToString();
                nameID = (int)AttrType.HitRate + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
            else if (keys[i] == (uint)AttrType.DodgeRate)
            {
                str = baseAttrs[(uint)AttrType.DodgeRate].ToString();
                nameID = (int)AttrType.DodgeRate + attrConstId;
                m_BaseAttrs[i].SetValue(nameID, str, temp);
                m_BaseAttrs[i].gameObject.SetActive(true);
                count++;
            }
        }
        for (int i = count; i < m_BaseAttrs.Length; i++)
        {
            m_BaseAttrs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// A null template clears the gem count label, as OnDisable does; otherwise the label shows the
    /// template's gem slot count.
    /// </summary>
    public void ShowItemGemNumber(EquipBaseInfo equip)
    {
        if (equip == null)
        {
            m_GemNum.text = "";
            return;
        }
        if (m_GemNum != null)
        {
            m_GemNum.text = equip.gemNum.ToString();
        }
    }

    /// <summary>
    /// Shows the excellent section when there is at least one attribute, with one row per key up to
    /// five rows. A null or empty dictionary hides the title and the rows together. Names use
    /// surface text 1000 + key, and values are formatted by attribute type through
    /// GetAttrTypeValue.
    /// </summary>
    public void SetExtAttrs(Dictionary<uint, uint> extAttrs)
    {
        if (extAttrs != null)
        {
            if (extAttrs.Count > 0)
            {
                m_ExeTrans.SetActive(true);
                m_ExeParent.SetActive(true);
                List<uint> keys = new List<uint>(extAttrs.Keys);
                for (int i = 0; i < m_excellAttrs.Length; i++)
                {
                    m_excellAttrs[i].transform.parent.gameObject.SetActive(i < extAttrs.Count);
                    if (i < extAttrs.Count)
                    {
                        AttrType type = (AttrType)keys[i];
                        m_excellAttrs[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + (int)keys[i]);

                        string attr = Singleton<ToolHelper>.Instance.GetAttrTypeValue(type, (int)extAttrs[keys[i]]);
                        m_excellValue[i].text = attr;
                    }
                }
            }
            else
            {
                Debug.Log("Excelent no attrs");
                m_ExeTrans.SetActive(false);
                m_ExeParent.SetActive(false);
            }
        }
        else
        {
            Debug.Log("ExcelentAttrs is null");
            m_ExeTrans.SetActive(false);
            m_ExeParent.SetActive(false);
        }
    }

    /// <summary>
    /// Shows only the first key of the luck dictionary, so any further luck attributes are not
    /// displayed; a null or empty dictionary hides the section.
    /// </summary>
    public void SetLuckAttr(Dictionary<uint, uint> luckAttr)
    {
        if (luckAttr != null)
        {
            if (luckAttr.Count > 0)
            {
                List<uint> keys = new List<uint>(luckAttr.Keys);
                AttrType type = (AttrType)(int)keys[0];
                m_luckAttrLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + (int)keys[0]);
                string attr = Singleton<ToolHelper>.Instance.GetAttrTypeValue(type, (int)luckAttr[keys[0]]);
                m_luckValLab.text = attr;
                m_luckParent.gameObject.SetActive(true);

            }
            else
            {
                m_luckParent.gameObject.SetActive(false);
            }
        }
        else
        {
            m_luckParent.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Shows gemNum of the five slots and hides the rest. Slot i holds gemId[i] when there is one:
    /// icon, a name and info in the gem's colour, and its bonus. Extra slots show text 5467 with a
    /// shifted name. The bonus row is GemEquipPosInfo id itemId / 100, so item 123456 reads 1234.
    /// Permillage bonuses show attrval * 0.01 as a percent: 250 gives 2.5%.
    /// </summary>
    public void SetGemAttr(List<uint> gemId, int gemNum)
    {
        if (gemNum > 0)
        {
            for (int i = 0; i < m_gemIcon.Length; i++)
            {
                GameObject go = m_gemIcon[i].transform.parent.gameObject;
                if (i < gemNum)
                {
                    if (i < gemId.Count)
                    {
                        ItemInfo equipOrGemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)gemId[i]);
                        // A gem id with no ItemInfo leaves its slot exactly as the previous show
                        // left it.
                        if (equipOrGemInfo != null)//根据icontype加载atlas 改变宝石大小
                        {
                            Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(equipOrGemInfo, m_gemIcon[i], 0);

                            m_gemIcon[i].spriteName = equipOrGemInfo.icon;                       
                            Color co = Singleton<ToolHelper>.Instance.GetRGBColor(equipOrGemInfo.color);
                            m_gemName[i].color = co;
                            m_gemInfo[i].color = co;
                            GemEquipPosInfo temp = InfoMgr<GemEquipPosInfo>.Instance.GetInfo(
                                equipOrGemInfo.itemId/ 100);
                            //宝石有加成时
                            if (temp != null)
                            {

                                if (temp.attrType == (int)MiracleEnumType.GemAttrType.Permillage)
                                {
                                    m_gemInfo[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equipOrGemInfo.attrId + (int)MiracleEnumType.SurfaceStringType.EquipPropertyPre) + "+" + Singleton<ToolHelper>.Instance.Format(equipOrGemInfo.attrval * 0.01f) + "%";
                                }
                                else
                                {
                                    m_gemInfo[i].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equipOrGemInfo.attrId + (int)MiracleEnumType.SurfaceStringType.EquipPropertyPre) + "+" + equipOrGemInfo.attrval.ToString();
                                }
                            }
                            m_gemName[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(equipOrGemInfo.nameID);
                            m_gemName[i].transform.localPosition = new Vector3(55, 0, 0);
                            if (!m_gemIcon[i].gameObject.activeSelf)
                            {
                                m_gemIcon[i].gameObject.SetActive(true);
                            }
                            if (!go.activeSelf)
                            {
                                go.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        if (m_gemIcon[i].gameObject.activeSelf)
                        {
                            m_gemIcon[i].gameObject.SetActive(false);
                        }
                        if (m_gemQulity[i].gameObject.activeSelf)
                        {
                            m_gemQulity[i].gameObject.SetActive(false);
                        }
                        if (i >= gemId.Count)
                        {
                            m_gemName[i].color = Color.white;
                            m_gemName[i].text = Singleton<MiracleLanguageManager>.Instance.GetText(5467);
                            m_gemName[i].transform.localPosition = new Vector3(20, 0, 0);
                        }
                        m_gemInfo[i].text = "";
                        if (!go.activeSelf)
                        {
                            go.SetActive(true);
                        }
                    }
                }
                else
                {
                    if (go.activeSelf)
                    {
                        go.SetActive(false);
                    }
                }
            }
            SetGemState(true);
            // The grid repositions on its next update rather than immediately.
            m_gemGrid.repositionNow = true;
        }
        else
        {
            SetGemState(false);
        }
    }

    /// <summary>
    /// Turns the gem title and gem grid on or off together, calling SetActive only when the state
    /// differs.
    /// </summary>
    public void SetGemState(bool state)
    {
        if (m_gemTitle.activeSelf != state)
            m_gemTitle.SetActive(state);
        if (m_gemGrid.gameObject.activeSelf != state)
            m_gemGrid.gameObject.SetActive(state);

    }

    /// <summary>
    /// Fills up to three refine rows from the item's refine list. An entry is shown when its attrId
    /// is positive and a description row exists for that id and level. The name and detail are
    /// wrapped in the description's colour prefix and closed with "[-]", NGUI's colour-end tag. The
    /// title and table appear only if at least one row was shown.
    /// </summary>
    public void SetReAttrs(List<ItemAttr> reAttrs)
    {
        if (reAttrs != null && reAttrs.Count > 0)
        {
            bool show = false;
            for (int i = 0, max = m_reAttrs.Length; i < max; i++)
            {
                if (i < reAttrs.Count)
                {
                    ItemAttr tempEx = reAttrs[i];
                    if (tempEx != null && tempEx.attrId > 0)
                    {
                        ReAttrDesExInfo lvInfo = Singleton<ToolHelper>.Instance.GetReAttrDesExInfo((int)tempEx.attrId, (int)tempEx.attrLevle);

                        if (lvInfo != null)
                        {
                            m_reAttrs[i].gameObject.SetActive(true);

                            string attrValueString = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)tempEx.attrId, (int)tempEx.attrValue);
                            string attrNameLab = lvInfo.attrNameColorStr + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lvInfo.attrNameLanID) + "[-]";

                            string attrDetailLab = lvInfo.attrNameColorStr +
                                Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lvInfo.attrDesLanID, attrValueString) + "[-]";

                            m_reAttrs[i].SetValue(attrNameLab, attrDetailLab);
                            show = true;
                        }
                        else
                        {
                            m_reAttrs[i].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        m_reAttrs[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_reAttrs[i].gameObject.SetActive(false);
                }
            }

            m_reAttrRootObj.SetActive(show);
            m_reAttrTitle.SetActive(show);
            m_reAttrTable.repositionNow = true;
        }
        else
        {
            m_reAttrRootObj.SetActive(false);
            m_reAttrTitle.SetActive(false);
        }
    }
    
    /// <summary>
    /// Same as the list overload but reads flattened triples of id, value and level. For example,
    /// {12, 300, 2} fills row 0 from id 12 with value 300 at level 2. A triple whose id is 0 or
    /// less hides its row. A null or empty array hides the section.
    /// </summary>
    public void SetReAttrs(int[] datas = null)
    {
        if (datas != null && datas.Length > 0)
        {
            bool show = false;
            for (int i = 0, max = m_reAttrs.Length; i < max; i++)
            {
                if (i * 3 < datas.Length)
                {
                    if (datas[i * 3] > 0)
                    {
                        // The description lookup takes the id and the level, the first and third
                        // ints of the triple; the value, the second int, is only used for the
                        // displayed number.
                        ReAttrDesExInfo lvInfo = Singleton<ToolHelper>.Instance.GetReAttrDesExInfo(datas[i * 3], datas[i * 3 + 2]);
                        if (lvInfo != null)
                        {
                            m_reAttrs[i].gameObject.SetActive(true);

                            string attrValueString = Singleton<ToolHelper>.Instance.GetAttrTypeValue((AttrType)datas[i * 3], datas[i * 3 + 1]);
                            string attrNameLab = lvInfo.attrNameColorStr + Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lvInfo.attrNameLanID) + "[-]";
                            string attrDetailLab = lvInfo.attrNameColorStr +
                                Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(lvInfo.attrDesLanID, attrValueString) + "[-]";

                            m_reAttrs[i].SetValue(attrNameLab, attrDetailLab);
                            show = true;
                        }
                        else
                        {
                            m_reAttrs[i].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        m_reAttrs[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    m_reAttrs[i].gameObject.SetActive(false);
                }
            }
            m_reAttrRootObj.SetActive(show);
            m_reAttrTitle.SetActive(show);
            m_reAttrTable.repositionNow = true;
        }
        else
        {
            m_reAttrRootObj.SetActive(false);
            m_reAttrTitle.SetActive(false);
        }
    }

    /// <summary>
    /// Fills the append section for a worn slot. A missing LevelInfo for the hero's level returns
    /// at once and leaves the section as it was, and null body data hides it. The bar width is
    /// powerOnlvl * 338 / MaxAppendLev in integer maths: 45 of 90 gives 169. A maximum of 0 gives
    /// width 0, which hides the bar. The label shows "45/90", and the value comes from
    /// GetEquipAppendValue.
    /// </summary>
    public void SetPlusValue(BodyPositionData bodyData, EquipBaseInfo equip)
    {
        LevelInfo lvInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (lvInfo == null)
            return;
        if (bodyData == null)
        {
            m_PlusTitle.gameObject.SetActive(false);
            m_BaseAttr.transform.parent.gameObject.SetActive(false);
            m_SprAmount.transform.parent.gameObject.SetActive(false);
            return;
        }
        m_PlusTitle.gameObject.SetActive(true);
        m_BaseAttr.transform.parent.gameObject.SetActive(true);
        m_SprAmount.transform.parent.gameObject.SetActive(true);

        string attrNameLab = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equip.appedAttr + (int)MiracleEnumType.SurfaceStringType.EquipPropertyPre);

        int width = lvInfo.MaxAppendLev == 0 ? 0 : (int)(bodyData.powerOnlvl * 338 / lvInfo.MaxAppendLev);
        if (width == 0)
        {
            m_SprAmount.gameObject.SetActive(false);
        }
        else
        {
            m_SprAmount.gameObject.SetActive(true);
        }
        m_SprAmount.width = width;

        m_LabProcess.text = bodyData.powerOnlvl.ToString() + "/" + lvInfo.MaxAppendLev.ToString();

        m_BaseAttr.SetValue(attrNameLab, Singleton<ToolHelper>.Instance.GetEquipAppendValue(equip.appedAttr, (int)bodyData.powerOnlvl));
    }

	/// <summary>
	/// Shows the enchant rows only for a piece the hero currently wears, with attrlvl above 0 and
	/// an end time after the current server time. It takes the first EnchantInfo for the hero's
	/// active occupation and this body position. Entry attrlvl - 1 is used, so level 2 reads
	/// attribute[1]. That entry is parsed into at most three name/value rows.
	/// </summary>
	public void SetEnchantValue(MiracleItemInfo itemInfo,BodyPositionData bodyData)
	{
		if(itemInfo == null || bodyData == null)
		{
			go_EnchantTitle.gameObject.SetActive(false);
			go_EnchantValue.gameObject.SetActive(false);
			return;
		}

		if(!(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.IsCurEquip(itemInfo))
		   || bodyData.attrlvl <= 0 || bodyData.endtime <= Singleton<MiracleTime>.Instance.CurServerTime)
		{
			go_EnchantTitle.gameObject.SetActive(false);
			go_EnchantValue.gameObject.SetActive(false);
			return;
		}
		
		int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
		var first = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList().Find(x=>x.occId == occId && x.equipPos == (int)(bodyData.bodyPos));
		int index = (int)bodyData.attrlvl - 1;

		// Hides the section when no EnchantInfo matches or when the level points past the table's
		// attribute entries.
		if(first == null ||  index >= first.attribute.Length)
		{
			go_EnchantTitle.gameObject.SetActive(false);
			go_EnchantValue.gameObject.SetActive(false);
			return;
		}

		go_EnchantTitle.gameObject.SetActive(true);
		go_EnchantValue.gameObject.SetActive(true);

		var properties = MircaleUIEnchant.AnalysisProperty(first.attribute[index]);

		for (int i = 0; i < arr_EnchantValue.Length; i++)
		{
			if(i < properties.Length)
			{
				arr_EnchantValue[i].gameObject.SetActive(true);
				arr_EnchantValue[i].transform.FindChild("Lab").GetComponent<UILabel>().text = properties[i].Name;
				arr_EnchantValue[i].transform.FindChild("Lab/Value").GetComponent<UILabel>().text = properties[i].Value;
			}
			else
			{
				arr_EnchantValue[i].gameObject.SetActive(false);
			}
		}

	}
    #region other com
    /// <summary>
    /// Collapses the More grid and resets the gem, stars, gem count and suit sections and the four
    /// header positions, so the next show starts from defaults. It also removes the drag handler
    /// added in OnEnable.
    /// </summary>
    public void OnDisable()
    {
        if (btnGrid.gameObject.activeSelf)
        {
            btnGrid.gameObject.SetActive(false);
            m_moreFlag.localRotation = Quaternion.identity;
        }
        SetGemState(false);
        SetEnhanceLevStar(0, false);
        ShowItemGemNumber(null);
        ShowSuitProperty(0);
        m_LabName.transform.localPosition = labNamePos;
        m_MarketCdLab.transform.localPosition = labCdPos;
        m_LabOccup.transform.parent.localPosition = labOccPos;
        m_LabPower.transform.parent.localPosition = labPowerPos;
        m_ScrollView.onDragFinished -= OnDragFinished;
    }

    /// <summary>
    /// Shows the piece another role wears at position, taken from netRole's body list; that role's
    /// per-slot base, excellent and luck dictionaries are keyed by bodyPos. The lock mark is always
    /// on, and the cooldown text is built as bound with time 0. The name gets a "+level" suffix.
    /// Without a match only the popup position changes. The score label text is set directly, so
    /// its active state stays as the last show left it.
    /// </summary>
    public void ShowNetRoleEuqip(BodyPosition position, MiracleNetRoleInfo netRole)
    {
        InitComponent();
        transform.localPosition = new Vector3(250, 0, 0);
        if (netRole != null)
        {
            for (int i = 0; i < netRole.bodyinfo.Count; i++)
            {
                if ((uint)position == netRole.bodyinfo[i].bodyPos)
                {

                    pos = (int)position;

                    OtherRoleBody bodyData = netRole.bodyinfo[i];
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo((int)bodyData.equip.infoId);
                    ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)bodyData.equip.infoId);

                    string strjoi = "";
                    if (string.IsNullOrEmpty(equipInfo.occpu))
                    {
                        strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
                    }
                    else
                    {
                        OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(netRole.attr.occupation);
                        strjoi+= Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                    }

                    m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
                    m_LabOccup.text = strjoi;
                    transform.localPosition = netpos;
                    m_LabPower.text = equipInfo.score.ToString();

                    for (int j = 0; j < m_compareObj.Length; j++)
                    {
                        m_compareObj[j].SetActive(false);
                    }

                    gameObject.SetActive(true);

                    m_SellBtn.SetActive(false);
                    m_WearBtn.SetActive(false);
                    m_StrenBtn.SetActive(false);
                    m_TakeoffBtn.SetActive(false);
                    m_MoreBtn.SetActive(false);
                    m_RecoverBtn.SetActive(false);
                    m_DepositBtn.SetActive(false);
                    btnGrid.Reposition();

                    m_lock.SetActive(true);
                    m_MarketCdLab.text = Singleton<MiracleTime>.Instance.ConverMarketCdTime(iteminfo.canSell,true,0,iteminfo.itemId);
                    SetPlusValue(bodyData, equipInfo, netRole);
                    SetBaseAttrs(netRole.baseAttrs[bodyData.bodyPos], bodyData);

                    List<OtherRoleItemAttr> reAttrs = bodyData.equip.reAttr;
                    if (reAttrs != null && reAttrs.Count > 0)
                    {
                        // Refine entries are flattened into the id, value, level triples that the
                        // int array overload of SetReAttrs reads, for example two entries become
                        // six ints.
                        int[] attr = new int[reAttrs.Count * 3];
                        for (int j = 0, max = reAttrs.Count; j < max; j++)
                        {
                            var tempEx = reAttrs[j];
                            attr[j * 3] = (int)tempEx.attrId;
                            attr[j * 3 + 1] = (int)tempEx.attrValue;
                            attr[j * 3 + 2] = (int)tempEx.attrLevle;
                        }
                        SetReAttrs(attr);
                    }
                    else
                    {
                        SetReAttrs();
                    }

                    SetExtAttrs(netRole.extAttrs[bodyData.bodyPos]);
                    SetLuckAttr(netRole.luckAttrs[bodyData.bodyPos]);

                    SetEnhanceLevStar((uint)bodyData.enhancelvl);
                    SetBaseInfo(iteminfo, equipInfo, netRole, (uint)bodyData.enhancelvl);
                    ShowItemGemNumber(equipInfo);
                    SetGemAttr(bodyData.gemInfoId, equipInfo.gemNum);
                    SetNetRoleEnchantValue(netRole,bodyData);
                    ShowArrowSprite();
                    ResetArrowObject();
                    if (bodyData.suitid != 0)
                    {
                        DebugUtil.Log("show netrole suit property:" + bodyData.suitid.ToString());
                        m_suitTitle.SetActive(true);
                        m_suit.gameObject.SetActive(true);
                        ShowNetRoleSuitProperty((int)bodyData.suitid, netRole);
                    }
                    else
                    {
                        m_suitTitle.SetActive(false);
                        m_suit.gameObject.SetActive(false);
                        ShowNetRoleSuitProperty(0);
                    }
                    return;
                }
            }
        }
    }


    /// <summary>
    /// Fills the append section for another role's slot, using LevelInfo for that role's level. It
    /// sets fillAmount as a fraction and also the proportional width; 45 of 90 gives 0.5 and 169.
    /// Null body data shows "0/max" with an empty value. This overload never turns the section
    /// itself on or off.
    /// </summary>
    public void SetPlusValue(OtherRoleBody bodyData, EquipBaseInfo equip,MiracleNetRoleInfo role)
    {
        LevelInfo lvInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)role.attr.level);
        if (lvInfo == null)
            return;

        string attrNameLab = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(equip.appedAttr + (int)MiracleEnumType.SurfaceStringType.EquipPropertyPre);
        if (bodyData == null)
        {
            m_SprAmount.fillAmount = 0;
            m_LabProcess.text = "0/" + lvInfo.MaxAppendLev.ToString();
            m_BaseAttr.SetValue(attrNameLab, "");
            return;
        }

        m_SprAmount.fillAmount = lvInfo.MaxAppendLev == 0 ? 0 : (float)(bodyData.powerOnlvl) / (float)(lvInfo.MaxAppendLev);

        m_LabProcess.text = bodyData.powerOnlvl.ToString() + "/" + lvInfo.MaxAppendLev.ToString();

        int width = lvInfo.MaxAppendLev == 0 ? 0 : (int)(bodyData.powerOnlvl * 338 / lvInfo.MaxAppendLev);
        if (width == 0)
        {
            m_SprAmount.gameObject.SetActive(false);
        }
        else
        {
            m_SprAmount.gameObject.SetActive(true);
        }
        m_SprAmount.width = width;
        m_BaseAttr.SetValue(attrNameLab, Singleton<ToolHelper>.Instance.GetEquipAppendValue(equip.appedAttr, (int)bodyData.powerOnlvl));
    }

    /// <summary>
    /// Same enhancement bonus formula as the BodyPositionData overload, with the EnhanceInfo row
    /// chosen from the other role's enhancelvl and enhanceStep.
    /// </summary>
    private void SetBaseAttrs(Dictionary<uint, uint> baseAttrs, OtherRoleBody bodyPosData)
    {
        string str = "";
        string temp = "";
        int nameID = 0;
        int attrConstId = 1000;
        int count = 0;
        EnhanceInfo enhanceInfo =
            InfoMgr<EnhanceInfo>.Instance.GetInfo((int)bodyPosData.enhancelvl * 10 + (int)bodyPosData.enhanceStep);
        List<uint> keys = new List<uint>(baseAttrs.Keys);
        for (int i = 0; i < keys.Count; i++)
        {
            nameID = (int)keys[i] + attrConstId;
            str = baseAttrs[keys[i]].ToString();
            if (enhanceInfo != null)
            {
                temp = "(+" + (Mathf.CeilToInt(0.0001f * baseAttrs[keys[i]] * enhanceInfo.addRate
                    + GetBaseValue(keys[i], enhanceInfo) * 0.0001f)).ToString() + ")";
            }
            else
            {
                temp = "";
            }
            m_BaseAttrs[i].SetValue(nameID, str, temp);
            m_BaseAttrs[i].gameObject.SetActive(true);
            if (keys[i] == (uint)AttrType.LifeMax
                || keys[i] == (uint)AttrType.PhyAtkMax
                || keys[i] == (uint)AttrType.PhyAtkMin
                || keys[i] == (uint)AttrType.PhyDef
                || keys[i] == (uint)AttrType.MagDef
                || keys[i] == (uint)AttrType.HitRate
                || keys[i] == (uint)AttrType.DodgeRate)
            {
                count++;
            }
        }
        for (int i = count; i < m_BaseAttrs.Length; i++)
        {
            m_BaseAttrs[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Variant for another role's item: the name gets a "+lv" suffix when lv is non-zero, for
    /// example "+5". The requirement rows are still coloured against the local hero's level and
    /// stats, not the role's. Every row is guarded by count &lt; 4. Lock, cooldown and gem count
    /// are left to the caller.
    /// </summary>
    public void SetBaseInfo(ItemInfo item, EquipBaseInfo equip, MiracleNetRoleInfo role, uint lv = 0)
    {
        Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item, m_SprIcon);
        m_SprIcon.spriteName = item.icon;
        Singleton<ToolHelper>.Instance.LoadTexture(m_tex, item.color);
        if (m_qulity != null)
        {
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, m_qulity);
        }

        for (int i = 0; i < colorstars.Length; i++)
        {
            if (i < item.starNum)
            {
                if (!colorstars[i].activeSelf)
                    colorstars[i].SetActive(true);
            }
            else if (colorstars[i].activeSelf)
                colorstars[i].SetActive(false);
        }

        m_LabName.color = Singleton<ToolHelper>.Instance.GetRGBColor(item.color);
        if (lv != 0)
        {
            m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID) + "+" + lv;
        }
        else
        {
            m_LabName.text = Singleton<MiracleLanguageManager>.Instance.GetText(item.nameID);
        }        
        int count = 0;
        string attr;
        int attrNameId = 0;
        Color tipColor;
        if (item.useLevel != 0)
        {
            attrNameId = (int)MiracleEnumType.FormatStringType.RefineLab;
            attr = item.useLevel.ToString();
            tipColor = item.useLevel > Singleton<MiracleHero>.Instance.OnLineHeroRole.level ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            if (count < m_NeedAttrs.Length)
            {
                m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetText(attrNameId), attr, tipColor);
                m_NeedAttrs[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (equip.intelNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyInte;
            attr = equip.intelNed.ToString();
            tipColor = equip.intelNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.inte ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            if (count < m_NeedAttrs.Length)
            {
                m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.inte.ToString() + "/" + attr, tipColor);
                m_NeedAttrs[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (count > 0)
        {
            m_NeedAttrs[0].transform.parent.gameObject.SetActive(true);
        }

        tipColor = Color.white;
        if (equip.physNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyPhy;
            attr = equip.physNed.ToString();
            tipColor = equip.physNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.phys ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            if (count < m_NeedAttrs.Length)
            {
                m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.phys.ToString() + "/" + attr, tipColor);
                m_NeedAttrs[count].gameObject.SetActive(true);
                count++;
            }
        }
        tipColor = Color.white;
        if (equip.powerNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyStr;
            attr = equip.powerNed.ToString();
            tipColor = equip.powerNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.stre ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            if (count < m_NeedAttrs.Length)
            {
                m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.stre.ToString() + "/" + attr, tipColor);
                m_NeedAttrs[count].gameObject.SetActive(true);
                count++;
            }
        }
        tipColor = Color.white;
        if (equip.aligNed != 0)
        {
            attrNameId = (int)MiracleEnumType.SurfaceStringType.EquipPropertyAgt;
            attr = equip.aligNed.ToString();
            tipColor = equip.aligNed > Singleton<MiracleHero>.Instance.OnLineHeroRole.agile ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            if (count < m_NeedAttrs.Length)
            {
                m_NeedAttrs[count].SetValue(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(attrNameId), Singleton<MiracleHero>.Instance.OnLineHeroRole.agile.ToString() + "/" + attr, tipColor);
                m_NeedAttrs[count].gameObject.SetActive(true);
                count++;
            }
        }
        if (count > 2)
        {
            m_NeedAttrs[2].transform.parent.gameObject.SetActive(true);
        }
        else
        {
            m_NeedAttrs[2].transform.parent.gameObject.SetActive(false);
        }
        for (int i = count; i < m_NeedAttrs.Length; i++)
        {
            m_NeedAttrs[i].gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// Enchant rows for another role. The occupation comes from role.data.occ, and there is no
	/// equipped or expiry check. An attrlvl of 0 gives index -1 and hides the section through the
	/// range check.
	/// </summary>
	public void SetNetRoleEnchantValue(MiracleNetRoleInfo role,OtherRoleBody bodyData)
	{
		if(bodyData == null )
		{
			go_EnchantTitle.gameObject.SetActive(false);
			go_EnchantValue.gameObject.SetActive(false);
			return;
		}
		int occId = (int)role.data.occ;
		var first = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList().Find(x=>x.occId == occId && x.equipPos == (int)(bodyData.bodyPos));
		int index = (int)bodyData.attrlvl - 1;

		if(first == null || index < 0 || index >= first.attribute.Length)
		{
			go_EnchantTitle.gameObject.SetActive(false);
			go_EnchantValue.gameObject.SetActive(false);
			return;
		}

		go_EnchantTitle.gameObject.SetActive(true);
		go_EnchantValue.gameObject.SetActive(true);

		var properties = MircaleUIEnchant.AnalysisProperty(first.attribute[index]);

		for (int i = 0; i < arr_EnchantValue.Length; i++)
		{
			if(i < properties.Length)
			{
				arr_EnchantValue[i].gameObject.SetActive(true);
				arr_EnchantValue[i].transform.FindChild("Lab").GetComponent<UILabel>().text = properties[i].Name;
				arr_EnchantValue[i].transform.FindChild("Lab/Value").GetComponent<UILabel>().text = properties[i].Value;
			}
			else
			{
				arr_EnchantValue[i].gameObject.SetActive(false);
			}
		}

	}
    #endregion

    #region 战利品
    /// <summary>
    /// Shows a loot or drop item at showPos. Only wear, take off and More are hidden; sell,
    /// strengthen, recover and forge keep their previous state. A non-None packBack turns on the
    /// callback mode used by Deposit, and del replaces the stored callback only when it is not
    /// null. A non-None streType shows the deposit button with text 568 or 569, otherwise the
    /// button is hidden.
    /// </summary>
    public void ShowEquipItem(MiracleItemInfo itemInfo,Vector3 showPos,MiracleEnumType.PackBackType packBack = MiracleEnumType.PackBackType.None,MiracleEnumType.WareHouseType streType = MiracleEnumType.WareHouseType.None,System.Action del=null)
    {
        InitComponent();
        EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);

        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
        bool status = true;
        StringJoinner strjoi = new StringJoinner();
        if (string.IsNullOrEmpty(equipInfo.occpu))
        {
            strjoi = Singleton<MiracleLanguageManager>.Instance.GetText(609);
        }
        else
        {
            string[] strs = equipInfo.occpu.Split(new char[] { '#' });
            status = -1 != System.Array.IndexOf(strs, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString());
            for (int i = 0; i < strs.Length; i++)
            {
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(int.Parse(strs[i]));
                strjoi += Singleton<MiracleLanguageManager>.Instance.GetText(occInfo.nameId);
                if (i != strs.Length - 1)
                {
                    strjoi += "/";
                }
            }
        }
        UpdateEquipScore(itemInfo.score);
        m_LabLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.FormatStringType.EquipItemLevel, equipInfo.equplev);
        m_LabOccup.color = status ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
        m_LabOccup.text = strjoi;

        transform.localPosition = showPos;

        for (int i = 0; i < m_compareObj.Length; i++)
        {
            m_compareObj[i].SetActive(false);
        }

        gameObject.SetActive(true);
        m_WearBtn.SetActive(false);
        m_TakeoffBtn.SetActive(false);
        m_MoreBtn.SetActive(false);
        pos = (int)itemInfo.pos;
        //无装备升级
        SetGemState(false);
        SetPlusValue(null, equipInfo);
        SetBaseAttrs(itemInfo.baseAttrs);
        SetReAttrs(itemInfo.reAttr);
        SetExtAttrs(itemInfo.extAttrs);
        SetLuckAttr(itemInfo.luckAttrs);
        SetBaseInfo(iteminfo, equipInfo, itemInfo.marketCDEnd,itemInfo.isBind);
        ShowArrowSprite();
        ResetArrowObject();
        SetEnhanceLevStar(0);
        if (itemInfo.suitId != 0)
        {
            DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            ShowSuitProperty((int)itemInfo.suitId);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }
        // Repeats the suit block above with the same inputs, so the visible result is the same as
        // after the first pass.
        if (itemInfo.suitId != 0)
        {
            DebugUtil.Log("show suit property:" + itemInfo.suitId.ToString());
            m_suitTitle.SetActive(true);
            m_suit.gameObject.SetActive(true);
            ShowSuitProperty((int)itemInfo.suitId);
        }
        else
        {
            m_suitTitle.SetActive(false);
            m_suit.gameObject.SetActive(false);
            ShowSuitProperty(0);
        }

        //pack retro state  resive the itemdrop;
        if (packBack != MiracleEnumType.PackBackType.None)
        {
            packBackType = packBack;
            if (del != null)
                streDel = del;
        }

        if (streType != MiracleEnumType.WareHouseType.None)
        {
            currHouseType = streType;
            bool isDep = currHouseType == MiracleEnumType.WareHouseType.WareHouseDeposit;
            m_DepositBtn.SetActive(true);
            if (isDep)
            {
                lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(568);
            }
            else
            {
                lab_BtnType.text = Singleton<MiracleLanguageManager>.Instance.GetText(569);
            }
        }
        else
        {
            m_DepositBtn.SetActive(false);
        }

    }

    /// <summary>
    /// Runs the stored callback at most once, then clears it so a second click does nothing.
    /// </summary>
    public void StreItemIn()
    {
        if (streDel != null)
        {
            streDel();
            streDel = null;
        }
    }

    public void StreItemInOut()
    {
        if (streDel != null)
        {
            streDel();
            streDel = null;
        }
    }

    #endregion

    /// <summary>
    /// Refuses with error text 5091 until the Advance function is unlocked. Otherwise it closes the
    /// warehouse backpack view and opens the synthesis panel on its advance page, passing
    /// Forginindex from the last bag show. Last, it closes the item box that holds this popup.
    /// </summary>
    public void OnClickOpenEquipStre(GameObject go)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091));
            return;
        }
        MiracleUIBackPack equipBackView = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
        equipBackView.Close(null);
        MiracleUIManager.Instance.ShowPanel<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis,Vector3.zero,delegate(MiracleUIEquipItemStrengthManager manager) {
            MiracleUISynthesis synthe = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISynthesis>(manager.transform.gameObject);
            MiracleUIEquipStreAdvance streAdvance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipStreAdvance>(manager.transform.FindChild("JinJie").gameObject);
            manager.CurPage = MiracleEnumType.EquipStrenEvtType.EquipAdvance;
            manager.UpdateByPage((int)Forginindex);
        }
        );
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Default header positions, captured in InitComponent; they are restored when no suit is shown
    /// and in OnDisable.
    /// </summary>
    Vector3 labNamePos;
    Vector3 labOccPos;
    Vector3 labCdPos;
    Vector3 labPowerPos;
}
