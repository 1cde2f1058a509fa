/*
 * Drives an equipment-suit panel with two tabs, suit identification and enchanting, for the online
 * hero's body equipment. InitCompoment runs once from Awake and binds every widget by hierarchy
 * path and every click handler. OpenSuitUI then rebuilds the equipment slots, caches pending
 * identified suits from each item's savesuitid into IdentityPosDic, and auto-selects a default
 * slot. Selecting a slot sets temppos, which publishes a selection event, and redraws the current
 * suit, the pending suit and the required materials. Identify and Replace send network requests,
 * and the static OnIdentitySuitCallback and OnReplaceSuitCallback bring results back to this
 * instance. OnDisable clears the selection, the caches and the spawned models, so the panel must
 * be reopened through OpenSuitUI.
 */
using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;

/// <summary>
/// 装备套装属性修改界面
/// </summary>
public class MiracleUISuitManager : MonoBehaviour
{
    #region 变量
    /// <summary>
    /// Sizes m_labAttr and m_labNewAttr and the two loops that bind them. Child names are built as
    /// "BaseAttr0" plus (i+1), so a value of 2 needs BaseAttr01 and BaseAttr02. The suit text is
    /// always written into element 0 only.
    /// </summary>
    public static int attrLength = 1;

    /// <summary>
    /// A mutable pair of body position and suit id. GetCurSelectPosSuitData uses it to model the
    /// body as it would be with the pending suit at the selected slot. ShowNewSuitPrpperty rewrites
    /// suitId in place.
    /// </summary>
    public class SuitData
    {
        public uint pos;
        public uint suitId;

        public SuitData(uint _pos, uint _suitId)
        {
            pos = _pos;
            suitId = _suitId;
        }
    }

    /// <summary>
    /// 界面属性
    /// </summary>
    public List<UILabel> lab_suitDesc = new List<UILabel>();
    /// <summary>
    /// Both attribute label arrays are allocated here from attrLength and filled in InitCompoment.
    /// </summary>
    public UILabel[] m_labAttr = new UILabel[attrLength];
    public UILabel[] m_labNewAttr = new UILabel[attrLength];
    /// <summary>
    /// This array and the slot arrays after it are reallocated with 10 entries in InitCompoment,
    /// where the index is the body position value.
    /// </summary>
    public UILabel[] m_LabItemValues;               // 徽章属性
    public GameObject[] m_SprItemIcons;  // 身体装备格子
    public GameObject[] m_SprItemGreenArrew;    //装备绿色箭头标识
    public GameObject[] m_SprItemSelect;    // 当前选中的装备
    public UISprite[] m_SprItemColors;      // 身体装备边框颜色
    /// <summary>
    /// Jagged array: the outer array has one entry per slot, and an entry stays null when that slot
    /// icon has no "star" child. SetEquipStar checks for that.
    /// </summary>
    public GameObject[][] m_stars;                             // 装备星级
	public GameObject m_EquipPanel;
    public UIScrollView m_scrollView_PreviewPanel;
    public UIScrollView m_scroView_CanIdentity;
    public UIGrid m_grid;
    public GameObject m_prbDesc;
    /// <summary>
    /// Index 0 is the suit tab and index 1 is the enchant tab. OnChange_Toggle and OpenSuitUI
    /// address them by these indices.
    /// </summary>
    public UIToggle[] m_Paging = new UIToggle[2];
    public GameObject m_preview;
    public GameObject m_PreviewPanel;
    public GameObject m_PreviewClosel;
    public UILabel m_suitInfo;
    public GameObject m_shelter;
    public GameObject m_UI_StartRegeneration;
    public GameObject m_UI_UP;
    public GameObject m_PlaceInfoFrame1;
    public UILabel m_weaponName;
    public GameObject m_SuitRoot;
    public UILabel m_SuitName;
    public UILabel m_suitScore;
    public GameObject m_labelCurTips;
    public GameObject m_NoSuitTipsLabel;
    public GameObject m_NoSelectSuitPosTips;
    public GameObject m_newSuitRoot;
    public UILabel m_newSuitName;
    public UILabel newSuitScore;
    public GameObject m_labelTips;
    public Transform ItemNeed;
    public GameObject item01;
    public UISprite m_icon1;
    public UISprite m_quality1;
    public UILabel m_Count1;
    public GameObject item02;
    public UISprite m_icon2;
    public UISprite m_quality2;
    public UILabel m_Count2;
    public GameObject m_btnHelp;
    public GameObject m_Identity;
    public GameObject m_Replace;
    public GameObject m_Help;
    public GameObject m_closeHelp;
    public GameObject m_shieltBg;
    public Transform m_EffectPos;

    /// <summary>
    /// Groups shown and hidden together by OnChange_Toggle: the right-hand panel, the left preview
    /// block and the tab's highlight sprite. arr_Enchant holds the same three roles for the enchant
    /// tab.
    /// </summary>
    public GameObject[] arr_Suit = new GameObject[3];
    public GameObject[] arr_Enchant = new GameObject[3];
    public GameObject go_RedPoint;/////按钮红点

    /// <summary>
    /// These three belong to the suit tab button. OnEnable passes the label and sprite to
    /// ToolHelper.UpdateBtnState according to whether the suit function is unlocked.
    /// </summary>
    UILabel label_Pagin;
    UISprite sprite_Pagin;
    BoxCollider box_Pagin;


    public Transform myTrans;
    public bool isInit;
    /// <summary>
    /// -1 means no slot is selected. Any other value is a body position that indexes the slot
    /// arrays.
    /// </summary>
    private int _temppos = -1;
    /// <summary>
    /// Every assignment publishes SelectBobyEquipEvt, including an assignment of the same value and
    /// the reset to -1 in OnDisable, so listeners also hear deselection.
    /// </summary>
    public int temppos
    {
        get
        {
            return _temppos;
        }
        set
        {
            _temppos = value;
            MiracleEventCenter.Instance.Publish<SelectBobyEquipEvt>(null, new SelectBobyEquipEvt(_temppos));
        }
    }
    /// <summary>
    /// Refilled by GetCurBodyCuitData and returned by it as this same instance, so a caller that
    /// keeps the reference sees later refills.
    /// </summary>
    public List<MiracleItemInfo> bodyPosItem = new List<MiracleItemInfo>();

    /// <summary>
    /// Multiplied by Time.deltaTime in Update, so a value of 30 turns the selected model 30 degrees
    /// per second. InitCompoment overwrites the default from configuration.
    /// </summary>
    private int speed = 30;
    /// <summary>
    /// selectTemp is the model currently spinning. initrotate is its rotation captured when it was
    /// selected and put back when another slot is chosen or the info box closes.
    /// </summary>
    private Transform selectTemp;
    private bool rotate;
    private Quaternion initrotate = Quaternion.identity;

    private List<MiracleItemInfo> afterIdentitySuitData = new List<MiracleItemInfo>();
    /// <summary>
    /// Rebuilt by GetCachedSuitId from items whose savesuitid is nonzero. An entry means a suit has
    /// been identified for that slot but is not yet applied, and it enables the Replace button.
    /// </summary>
    public Dictionary<uint, uint> IdentityPosDic = new Dictionary<uint, uint>();///key：位置 ；value：套装id
    public List<SuitData> newSuitData = new List<SuitData>();
    /// <summary>
    /// Material string of the selected equipment, in the "id#count" or "id#count|id#count" form
    /// read by ShowIdentifyMaterials. It is an empty string when nothing can be identified. OnBack
    /// and OnIdentityCallBack redraw material counts from it.
    /// </summary>
    private string curMaretial;

    public GameObject m_line;
    public GameObject m_newLine;
    /// <summary>
    /// Suit id on the selected equipment, with 0 meaning none. It is set on selection and after a
    /// successful replace.
    /// </summary>
    public uint curSuitID;
    /// <summary>
    /// Static so that code without a reference to this panel can reach the live instance. Both are
    /// assigned in InitCompoment and nulled in OnDestroy.
    /// </summary>
    public static Action<uint, uint> OnIdentitySuitCallback = null;        // 套装鉴定回调
    public static Action<uint, uint> OnReplaceSuitCallback = null;         // 套装替换回调
    /// <summary>
    /// canIdentity and the two per-slot flags are recomputed from scratch by each
    /// ShowIdentifyMaterials call. OnIdentityClick reads them to decide between sending a request
    /// and pointing at the missing material.
    /// </summary>
    private bool canIdentity = false;
    private bool item1Enough = false;
    private bool item2Enough = false;
    /// <summary>
    /// Set by OpenSuitUI so that the automatic first selection does not raise the "cannot identify"
    /// tip. It is cleared the first time that branch runs.
    /// </summary>
    private bool toggleClick;
	public int itemInfoId;
    /// <summary>
    /// Time.realtimeSinceStartup of the last identify request, used for the click cooldown in
    /// OnIdentityClick.
    /// </summary>
    private float lastClickTime;
    /// <summary>
    /// Type of the item last passed to OnItemClick(ItemInfo), compared on the next call.
    /// </summary>
    private ItemType lastType;
    /// <summary>
    /// Effect prefab cached after the first load in CreatParticle.
    /// </summary>
    private GameObject particle;
    #endregion


    /// <summary>
    /// Current tab. OnCheckStatusChange sets it when a toggle turns on, and OnClickBobyEquip stops
    /// before the suit details unless it is Paging.Suit.
    /// </summary>
    public Paging paging;
    MircaleUIEnchant uiEnchant;
    #region 初始化界面,功能
    /// <summary>
    /// Guarded by isInit, so only the first call from Awake or OpenSuitUI does any work. Every
    /// lookup is a fixed hierarchy path, so renaming or moving a child in the prefab breaks binding
    /// with a null reference here.
    /// </summary>
    public void InitCompoment()
    {
        if (isInit)
            return;
        isInit = true;
        myTrans = this.transform;
        m_LabItemValues = new UILabel[10];
        m_SprItemIcons = new GameObject[10];
        m_SprItemGreenArrew = new GameObject[10];
        m_SprItemSelect = new GameObject[10];
        m_SprItemColors = new UISprite[10];
        // Only the outer array is created here. Each inner three-star array is created below, and
        // only for slots that have a "star" child.
        m_stars = new GameObject[10][];
		m_EquipPanel = myTrans.FindChild("UI_Left").gameObject;

        label_Pagin = transform.FindChild("PagingBtn/BtnNum01_Dark/Label").GetComponent<UILabel>();
        sprite_Pagin = transform.FindChild("PagingBtn/BtnNum01_Dark").GetComponent<UISprite>();
        box_Pagin = transform.FindChild("PagingBtn/BtnNum01_Dark").GetComponent<BoxCollider>();
        uiEnchant = ToolHelper.Instance.GetComponentNeed<MircaleUIEnchant>(gameObject);

        // Runs i from 1 to 10 because child names use two digits: i = 3 builds "UI_Icon_03" and
        // "Sprite03" and stores them at index 2, while i = 10 uses the else branch for
        // "UI_Icon_10" and "Sprite10". Index i-1 therefore equals the body position.
        for (int i = 1; i <= 10; i++)
        {
            if (i < 10)
            {
                m_SprItemIcons[i - 1] =((Transform)myTrans.FindChild("UI_Left/Equip/UI_Icon_0"+i.ToString())).gameObject;
                m_SprItemGreenArrew[i - 1] = ((Transform)myTrans.FindChild("UI_Left/Equip/UI_Icon_0" + i.ToString()+"/UI_Gem")).gameObject;
                m_LabItemValues[i - 1] = ((UILabel)m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>());
                m_SprItemSelect[i - 1] = ((Transform)m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark")).gameObject;
                m_SprItemColors[i - 1] = ((UISprite)myTrans.FindChild("UI_Left/Color/Sprite0" + i.ToString()).GetComponent<UISprite>());
            }
            else
            {
                m_SprItemIcons[i - 1] = ((Transform)myTrans.FindChild("UI_Left/Equip/UI_Icon_" + i.ToString())).gameObject;
                m_SprItemGreenArrew[i - 1] = ((Transform)myTrans.FindChild("UI_Left/Equip/UI_Icon_" + i.ToString()+"/UI_Gem")).gameObject;
                m_LabItemValues[i - 1] = ((UILabel)m_SprItemIcons[i - 1].transform.FindChild("UI_Lab").GetComponent<UILabel>());
                m_SprItemSelect[i - 1] = ((Transform)m_SprItemIcons[i - 1].transform.FindChild("UI_Selected_Mark")).gameObject;
                m_SprItemColors[i - 1] = ((UISprite)myTrans.FindChild("UI_Left/Color/Sprite" + i.ToString()).GetComponent<UISprite>());
            }
            // The star container is optional per slot. When it is present, exactly three children
            // named star1 to star3 are expected.
            Transform starsRoot = m_SprItemIcons[i - 1].transform.FindChild("star");
            if (null != starsRoot) {
                m_stars[i - 1] = new GameObject[3];
                for (int j = 0; j < 3; j++) {
                    m_stars[i - 1][j] = ((Transform)starsRoot.FindChild("star" + (j + 1).ToString())).gameObject;
                }
            }
        }

        // Every slot icon routes clicks to OnClickBobyEquip. += adds to any existing handler
        // rather than replacing it.
        for (int i = 0; i < m_SprItemIcons.Length; i++) {
            UIEventListener.Get(m_SprItemIcons[i].gameObject).onClick += OnClickBobyEquip;
        }

        m_scroView_CanIdentity = ((UIScrollView)myTrans.FindChild("UI_Left/SuitPreview/SuitList").GetComponent<UIScrollView>());
        m_grid = ((UIGrid)myTrans.FindChild("UI_Left/SuitPreview/SuitList/Grid").GetComponent<UIGrid>());
        m_prbDesc = ((Transform)myTrans.FindChild("UI_Left/SuitPreview/SuitList/Grid/Label01")).gameObject;
        // Label01 serves both as the first description label and as the template that
        // ShowCanIdentitySuit clones when a piece has more identifiable suits.
        lab_suitDesc.Add(m_prbDesc.GetComponent<UILabel>());
        m_preview =((Transform)myTrans.FindChild("UI_Left/SuitPreview/PreviewBtn")).gameObject;
        m_PreviewPanel = ((Transform)myTrans.FindChild("UISuit/SuitLook")).gameObject;
        m_scrollView_PreviewPanel = ((UIScrollView)m_PreviewPanel.transform.FindChild("SuitList").GetComponent<UIScrollView>());
        m_PreviewClosel = ((Transform)m_PreviewPanel.transform.FindChild("MainBG/Btn_Closed")).gameObject;
        m_suitInfo = ((UILabel)m_PreviewPanel.transform.FindChild("SuitList/Grid/BaseAttr01").GetComponent<UILabel>());
        m_shelter =((Transform)m_PreviewPanel.transform.FindChild("Shelter")).gameObject;
        m_UI_StartRegeneration = ((Transform)myTrans.FindChild("UISuit/UI_StartRegeneration")).gameObject;
        m_UI_UP = ((Transform)myTrans.FindChild("UISuit/UI_UP")).gameObject;
        m_PlaceInfoFrame1 = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1")).gameObject;
        m_weaponName = ((UILabel)myTrans.FindChild("UISuit/UI_StrenghBG/Label").GetComponent<UILabel>());
        m_SuitRoot = ((Transform)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Suit01")).gameObject;
        m_SuitName = ((UILabel)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Suit01").GetComponent<UILabel>());
        m_NoSuitTipsLabel = ((Transform)myTrans.FindChild("UISuit/EnhanceTipLabel")).gameObject;
        m_NoSelectSuitPosTips = ((Transform)myTrans.FindChild("UISuit/Lab_Selecet")).gameObject;
        m_btnHelp = ((Transform)myTrans.FindChild("UISuit/UI_StrenghBG/Btn_Help")).gameObject;
        m_suitScore = ((UILabel)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Suit01/Label_CombatValue").GetComponent<UILabel>());
        m_labelCurTips = ((Transform)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Label_tips")).gameObject;
        m_Help =((Transform)myTrans.FindChild("UISuit/UI_StrenghBG/RuleCommonBG")).gameObject;
        m_closeHelp =((Transform)myTrans.FindChild("UISuit/UI_StrenghBG/RuleCommonBG/BG01/CloseBtn")).gameObject;
        m_shieltBg =((Transform)myTrans.FindChild("UISuit/UI_StrenghBG/RuleCommonBG/Shelter")).gameObject;
        // Binds the current-suit attribute labels, BaseAttr01 onward, under the UI_UP frame. The
        // loop below binds the same names under PlaceInfoFrame1 for the pending suit.
        for (int i = 0; i < attrLength; i++)
        {
            m_labAttr[i] =((UILabel)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr0"+(i+1)).GetComponent<UILabel>());
        }
        m_labelTips = ((Transform)myTrans.FindChild("UISuit/UI_StartRegeneration/Label_Tips01")).gameObject;

        newSuitScore =((UILabel)myTrans.FindChild("UISuit/PlaceInfoFrame1/BasicProperty_BG/Suit01/Label_CombatValue").GetComponent<UILabel>());
        m_newSuitRoot = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/BasicProperty_BG/Suit01")).gameObject;
        m_newSuitName = ((UILabel)myTrans.FindChild("UISuit/PlaceInfoFrame1/BasicProperty_BG/Suit01").GetComponent<UILabel>());
        for (int i = 0; i < attrLength; i++)
        {
            m_labNewAttr[i] = ((UILabel)myTrans.FindChild("UISuit/PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr0"+(i+1)).GetComponent<UILabel>());
        }
        ItemNeed = myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed");
        item01 = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG01")).gameObject;
        m_icon1 = ((UISprite)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01").GetComponent<UISprite>());
        m_quality1 = ((UISprite)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG01/UI_Quality").GetComponent<UISprite>());
        m_Count1 = ((UILabel)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01/Count").GetComponent<UILabel>());
        item02 = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG02")).gameObject;
        m_icon2 = ((UISprite)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02").GetComponent<UISprite>());
        m_quality2 = ((UISprite)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG02/UI_Quality").GetComponent<UISprite>());
        m_Count2 = ((UILabel)myTrans.FindChild("UISuit/PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02/Count").GetComponent<UILabel>());
        m_Replace = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/UI_Btn01")).gameObject;
        m_Identity = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/UI_Btn02")).gameObject;
        m_EffectPos = myTrans.FindChild("UISuit/PlaceInfoFrame1/ EffectPos");
        m_line =((Transform)myTrans.FindChild("UISuit/UI_UP/PlaceInfoFrame/BasicProperty_BG/Line")).gameObject;
        m_newLine = ((Transform)myTrans.FindChild("UISuit/PlaceInfoFrame1/BasicProperty_BG/Line")).gameObject;

        //默认设为false
        item01.SetActive(false);
        item02.SetActive(false);
        m_Identity.SetActive(false);
        m_Replace.SetActive(false);

        // "D2" formatting gives BtnNum01_Dark and BtnNum02_Dark, the exact names that
        // OnClick_StatusChange and OnCheckStatusChange switch on. onClick is assigned with =,
        // which replaces any earlier click handler, and onChange gets an added delegate.
        for (int i = 0; i < 2; i++)
        {
            m_Paging[i] = ((UIToggle)myTrans.FindChild(string.Format("PagingBtn/BtnNum{0}_Dark", (i + 1).ToString("D2"))).GetComponent<UIToggle>());
            m_Paging[i].startsActive = false;
            UIEventListener.Get(m_Paging[i].gameObject).onClick = OnClick_StatusChange;
            EventDelegate.Add(m_Paging[i].onChange, OnCheckStatusChange);
        }
        // Red point on the suit tab, driven by ToolHelper.IsSuit in ShowBodyEquipSuitTips.
        go_RedPoint= ((Transform)myTrans.FindChild("PagingBtn/BtnNum01_Dark/Tips")).gameObject;

        arr_Suit[0] = ((Transform)myTrans.FindChild("UISuit")).gameObject;
        arr_Suit[1] = ((Transform)myTrans.FindChild("UI_Left/SuitPreview")).gameObject;
        arr_Suit[2] = ((Transform)myTrans.FindChild("PagingBtn/BtnNum01_Dark/Bright")).gameObject;


        arr_Enchant[0] = ((Transform)myTrans.FindChild("EquipEnchant")).gameObject;
        arr_Enchant[1] = ((Transform)myTrans.FindChild("UI_Left/EnchantPreview")).gameObject;
        arr_Enchant[2] = ((Transform)myTrans.FindChild("PagingBtn/BtnNum02_Dark/Bright")).gameObject;

        #region 注册事件
        // Both material icons share OnItemClick, which tells them apart by the item id stored in
        // each icon's name.
        UIEventListener.Get(m_Identity).onClick = OnIdentityClick;
        UIEventListener.Get(m_Replace).onClick = OnReplaceClick;
        UIEventListener.Get(m_btnHelp).onClick = OnHelpClick;
        UIEventListener.Get(m_closeHelp).onClick = OnCloseHelpPanel;
        UIEventListener.Get(m_shieltBg).onClick = OnCloseHelpPanel;
        UIEventListener.Get(m_icon1.gameObject).onClick = OnItemClick;
        UIEventListener.Get(m_icon2.gameObject).onClick = OnItemClick;
        UIEventListener.Get(m_preview).onClick = OnPreViewClick;
        UIEventListener.Get(m_PreviewClosel).onClick = OnPriewCloseClick;
        UIEventListener.Get(m_shelter).onClick = OnPriewCloseClick;

		// Binds the static callbacks to this instance's methods, so the most recently initialised
		// instance receives the results.
		OnIdentitySuitCallback = OnIdentityCallBack;
		OnReplaceSuitCallback = OnReplaceCallBack;

		#endregion

		// int.Parse throws if that configuration entry is not an integer, and the throw would
		// abort the rest of initialisation.
		speed = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(130).constdata);//装备飘渺旋转速度
	}

	/// <summary>
	/// Initialising in Awake ensures the bound widgets exist before OnEnable reads the tab sprite
	/// and label.
	/// </summary>
	public void Awake()
	{
        InitCompoment();
    }
    #endregion

    /// <summary>
    /// Recomputes the material counts and identify flags from the cached material string. It only
    /// does so while the panel is visible in the hierarchy.
    /// </summary>
    public void OnBack()
    {
        if (gameObject.activeInHierarchy)
        {
            ShowIdentifyMaterials(curMaretial);//添加界面缓存
        }
    }

    /// <summary>
    /// 打开界面 显示身体所有装备
    /// </summary>
    public void OpenSuitUI()
    {
        // The order matters. Init must come first; GetCurBodyCuitData must fill bodyPosItem before
        // the default-slot search below; and the tab is chosen last, after a slot is selected.
        DebugUtil.Log("打开套装界面");
        InitCompoment();
        toggleClick = true;
        ShowReplaceBtnStatue(false);
        ShowBodyItemInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
        //缓存当前身上装备的套装属性
        GetCachedSuitId();
        GetCurBodyCuitData();
        ShowDefaultCurSuitProperty();//默认显示属性加成
        #region 默认显示武器
        bool flag = false;
        // Default selection priority is the main weapon, then the left weapon, then the first item
        // in position order with a nonzero infoId. With no weapon and items at positions 2 and 5,
        // position 2 is selected.
        if (bodyPosItem.Exists(s => s.pos == (uint)Proto.BodyPosition.BP_WEAPON))
        {
            flag = true;
            MiracleItemInfo info = bodyPosItem.Find(s => s.pos == (uint)Proto.BodyPosition.BP_WEAPON);
            DebugUtil.Log("select default pos:" + info.pos + " infoid：" + info.infoId);
            // Uses the item's pos directly as the index into the slot icons, so positions must be
            // below the 10 slots bound in InitCompoment.
            OnClickBobyEquip(m_SprItemIcons[info.pos].gameObject);
        }
        if (!flag)
        {
            if (bodyPosItem.Exists(s => s.pos == (uint)Proto.BodyPosition.BP_WEAPONLEFT))
            {
                flag = true;
                MiracleItemInfo info = bodyPosItem.Find(s => s.pos == (uint)Proto.BodyPosition.BP_WEAPONLEFT);
                DebugUtil.Log("select default pos:" + info.pos + " infoid：" + info.infoId);
                OnClickBobyEquip(m_SprItemIcons[info.pos].gameObject);
            }
        }
        if (!flag)
        {
            if (bodyPosItem.Exists(s => s.infoId != 0))
            {
                MiracleItemInfo info = bodyPosItem.Find(s => s.infoId != 0);
                DebugUtil.Log("select default pos:" + info.pos + " infoid：" + info.infoId);
                OnClickBobyEquip(m_SprItemIcons[info.pos].gameObject);
            }
            else
            {
                // With null, IndexOf returns -1, and OnClickBobyEquip takes its empty branch,
                // which clears the suit text and the materials.
                OnClickBobyEquip(null);
            }
        }
        #endregion

        // An enchant push opens the enchant tab by simulating its click. Otherwise the suit tab is
        // requested, and OnChange_Toggle may still redirect to enchant when the suit function is
        // locked.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant))
        {
            OnClick_StatusChange(m_Paging[1].gameObject);
        }
        else
        {
            OnChange_Toggle(Paging.Suit);
        }
       
    }

    /// <summary>
    /// 显示该玩家当前职业的身体所有装备信息
    /// </summary>
    /// <param name="occp"></param>
    public void ShowBodyItemInfo(int occp)
    {
        // Despawns every previously spawned model first, so each call rebuilds the slots from
        // scratch for the given occupation.
        DestroyBodyModel();
        // With no body equipment at all, the right-hand suit frames are hidden and the "select a
        // slot" tip is shown in their place.
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).Count == 0)
        {
            m_UI_StartRegeneration.SetActive(false);
            m_UI_UP.SetActive(false);
            m_PlaceInfoFrame1.SetActive(false);
            m_NoSelectSuitPosTips.SetActive(true);
        }
        else
        {
            m_UI_StartRegeneration.SetActive(true);
            m_UI_UP.SetActive(true);
            m_PlaceInfoFrame1.SetActive(true);
            m_NoSelectSuitPosTips.SetActive(false);
        }
        // A slot is shown only when the backpack has equipment at that position and its ItemInfo
        // exists. Otherwise its icon and color frame are hidden and its stars cleared.
        for (int i = 0; i < m_SprItemIcons.Length; i++)
        {
            if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)i))
            {
                MiracleItemInfo miracleItem = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)i];
                ItemInfo equipItem = InfoMgr<ItemInfo>.Instance.GetInfo(miracleItem.infoId);
                if (equipItem != null)
                {
                    // bodyData is indexed by position. The enhancement label shows "+5" for level
                    // 5 and is hidden for level 0.
                    if (MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl > 0)
                    {
                        m_LabItemValues[i].text = "+" + MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)i].enhancelvl.ToString();
                        m_LabItemValues[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_LabItemValues[i].gameObject.SetActive(false);
                    }
                    m_SprItemIcons[i].gameObject.SetActive(true);
                    ToolHelper.Instance.SetItemStaticQulity(equipItem.color, m_SprItemColors[i]);
                    SetEquipStar(i, equipItem.starNum);
                    CreateEquipModel(equipItem, miracleItem, i, m_EquipPanel);//Icon更换为立体模型
                }
                else
                {
                    m_SprItemIcons[i].gameObject.SetActive(false);
                    m_SprItemColors[i].gameObject.SetActive(false);
                    SetEquipStar(i, 0);
                }
            }
            else
            {
                m_SprItemIcons[i].gameObject.SetActive(false);
                m_SprItemColors[i].gameObject.SetActive(false);
                SetEquipStar(i, 0);
            }
        }

        uint petId= MiracleHero.Instance.OnLineHeroRole.OnBattlePetId;
        uint horseId = MiracleHero.Instance.OnLineHeroRole.CurrHorseId;

        // After the slots, the identify arrows and red point are refreshed. showOccupation is
        // stored because slot clicks read the equipment for that occupation.
        ShowBodyEquipSuitTips();
        MiracleHero.Instance.showOccupation = occp;
        SetLeftWeaponInfo(occp);
    }

    /// <summary>
    /// 创建身体装备的立体模型
    /// </summary>
    /// <param name="equipInfo">装备info</param>
    /// <param name="pos">装备所在部位</param>
    /// <param name="root">父级</param>
    public void CreateEquipModel(ItemInfo equipInfo, MiracleItemInfo miracleInfo, int pos, GameObject root)
    {
        // The model is placed at the slot icon's centre raised by the item's posy, in the icon's
        // local space and converted to world space. The equipment effect sits at the icon centre
        // itself.
        uint enhanceLv = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)pos].enhancelvl;
        Vector3 worldVector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, equipInfo.posy, 0));
        MiracleUISpawnPool.Instance.SpawnerUIEquip(worldVector, equipInfo, pos, enhanceLv, -1, null, root);


        Vector3 effectPos = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, 0, 0));
        MiracleUISpawnPool.Instance.SpawnerUIEquipEffect(effectPos, equipInfo, miracleInfo, pos, root);
    }

    /// <summary>
    /// 创建坐骑/宠物模型
    /// <param name="horse">坐骑/宠物Info</param>
    /// <param name="pos">坐骐/宠物所在部位</param>
    /// <param name="root">父级</param>
    /// </summary>
    public void CreatePetModel(PetInfo pet, int pos, GameObject root)
    {
        // Places the pet model 20 units below the slot icon centre, in the icon's local space, and
        // parents it under m_EquipPanel.
        Vector3 worldVector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, -20f, 0f));
        MiracleUISpawnPool.Instance.SpawnerUIPet(worldVector, pet, pos, m_EquipPanel);
    }

    public void CreateHorseModel(HorseInfo horse, int pos, GameObject root)
    {
        // Same as the pet, but the vertical offset comes from the horse table's bagOffsetY.
        Vector3 worldVector = m_SprItemIcons[pos].transform.TransformPoint(new Vector3(0, horse.bagOffsetY, 0));
        MiracleUISpawnPool.Instance.SpawnerUIHorse(worldVector, horse, pos, m_EquipPanel);
    }

    public void DestroyBodyModel()
    {
        MiracleUISpawnPool.Instance.DespawnerEquipAll();
    }

    /// <summary>
    /// Shows the first num stars of a slot and hides the rest. For a three-star slot, num = 2
    /// lights star1 and star2, num = 0 hides all three, and any num of 3 or more lights all. Slots
    /// without stars and out-of-range indices are skipped.
    /// </summary>
    public void SetEquipStar(int idx, int num)/// 设置星级
    {
        if (idx < m_stars.Length)
        {
            if (m_stars[idx] != null)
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
    }

    /// <summary>
    /// 当前职业左手武器为主手可见，右手武器为副手，副手没有该装备可以显示主手
    /// </summary>
    /// <param name="occp"></param>
    public void SetLeftWeaponInfo(int occp)
    {
        // When the item in the main weapon slot has a base position of BP_WEAPONLEFT, the
        // left-weapon slot's enhancement label is hidden. A missing base entry logs an error and
        // leaves the labels as they are.
        if (MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)Proto.BodyPosition.BP_WEAPON))
        {
            MiracleItemInfo miracleInfo = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)Proto.BodyPosition.BP_WEAPON];
            EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(miracleInfo.infoId);
            ItemInfo equipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleInfo.infoId);
            if (equipBase == null)
            {
                DebugUtil.LogError("equip is not exist, id " + miracleInfo.infoId);
                return;
            }
            if (equipBase.position == (int)Proto.BodyPosition.BP_WEAPONLEFT)
            {
                m_LabItemValues[(uint)Proto.BodyPosition.BP_WEAPONLEFT].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 点击武器旋转
    /// </summary>
    /// <param name="rotate">旋转</param>
    /// <param name="pos">选择武器模型</param>
    public void RotateModel(bool rotate, int pos)
    {
        // Nothing changes unless a spawned model exists at pos. Otherwise the previous model's
        // saved rotation is restored before the new model's rotation is captured, so only one
        // model is ever turned away from its rest pose.
        if (MiracleUISpawnPool.Instance.m_model.ContainsKey(pos))
        {
            if (null != selectTemp)
            {
                selectTemp.localRotation = initrotate;
            }
            selectTemp = MiracleUISpawnPool.Instance.m_model[pos];
            if (null != selectTemp)
            {
                initrotate = Quaternion.Euler(selectTemp.eulerAngles);
                this.rotate = rotate;
            }
        }
    }

    /// <summary>
    /// 旋转装备
    /// </summary>
    public void Update()
    {
        // Transform.Rotate with an axis and an angle turns in the model's own space by default, so
        // the model spins about its local up axis at speed degrees per second regardless of frame
        // rate.
        if (rotate && selectTemp != null)
        {
            selectTemp.Rotate(Vector3.up, Time.deltaTime * speed);
        }
    }


    #region 点击事件
    /// <summary>
    /// 点击装备格子是 飘渺
    /// </summary>
    public void ClickBodyEquip(GameObject go)
    {
        // Closes any open wing or item box and stops the spinning model, then opens a detail panel
        // that depends on the slot: wing, battle pet, nothing for the horse, or the equipment box
        // with the model spinning.
        ItemInfoClose(null);
        int pos = System.Array.IndexOf(m_SprItemIcons, go);
        if (pos == -1)
            return;
        if (pos == (int)Proto.BodyPosition.BP_WING)/// 翅膀数据
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIWingItemDetail>(MiracleEnumType.UIType.UIWingInfo, Vector3.zero, wing =>
            {
                wing.ShowItemBox(MiracleHero.Instance.OnLineHeroRole.CurrentWingInfoByOccupation(MiracleHero.Instance.showOccupation), MiracleHero.Instance.OnLineHeroRole.GetMiracleWingByOccupation(MiracleHero.Instance.showOccupation));
            });
        }
        else if (pos == (int)Proto.BodyPosition.BP_PET)// 宠物数据
        {
            MiracleUIManager.Instance.CloseWingInfoBox();
            // Searches petList for the pet whose infoId equals OnBattlePetId. The break keeps i at
            // the matching index, which the panel callback reads when it runs.
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (MiracleHero.Instance.OnLineHeroRole.petList[i].infoId == MiracleHero.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
                        {
                            m_BoxInfo.m_petPreview.gameObject.SetActive(true);
                            m_BoxInfo.m_petPreview.ShowPetData((int)MiracleHero.Instance.OnLineHeroRole.petList[i].infoId, new Vector3(185, 0f, 0f));
                        });
                    break;
                }
            }

        }
        else if (pos == (int)Proto.BodyPosition.BP_HORSE)// 当前坐骑数据
        {
        }
        else// 装备数据
        {
            MiracleUIManager.Instance.CloseWingInfoBox();
            MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
                {
                    m_BoxInfo.equipItemBox.ShowBodyEquipInfo((Proto.BodyPosition)pos);
                });
            RotateModel(true, pos);
        }

        // Positions above BP_WING can open their panel but never become the selected slot or get a
        // selection mark.
        if (pos > (int)Proto.BodyPosition.BP_WING)
        {
            return;
        }
        if (temppos != -1)
        {
            if (temppos != pos)
            {
                SetSelectState(temppos, false);
            }
        }
        temppos = pos;
        SetSelectState(pos, true);
    }


    /// <summary>
    /// 点击装备格子
    /// </summary>
    public void OnClickBobyEquip(GameObject go)
    {
        // The main selection handler. Only visible icons, meaning equipped slots, lead to a
        // nonnegative pos, and the dictionary lookups below rely on an item existing at that
        // position for showOccupation.
        if (m_PreviewPanel.activeInHierarchy)
        {
            OnPriewCloseClick(go);
        }
        int pos = System.Array.IndexOf(m_SprItemIcons, go);
        if (pos >= 0)
        {
            Proto.BodyPositionData bodyItem = MiracleHero.Instance.OnLineHeroRole.bodyData[(uint)pos];
            LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.level);

            MiracleItemInfo miracleInfo = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(MiracleHero.Instance.showOccupation)[(uint)pos];
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(miracleInfo.infoId);
			itemInfoId = miracleInfo.infoId;
            curSuitID = miracleInfo.suitId;
			// Refreshes the pending-suit cache before checking it, so the Replace button reflects
			// the item's current savesuitid.
			GetCachedSuitId();
			//显示替换被动
			if (IdentityPosDic.ContainsKey(miracleInfo.pos))
            {
                ShowReplaceBtnStatue(true);
            }
            else
            {
                ShowReplaceBtnStatue(false);
            }


            DebugUtil.Log(curSuitID == 0 ? "尚未拥有套装属性" : "已拥有套装属性");
            m_weaponName.color = ToolHelper.Instance.GetRGBColor(itemInfo.color);
            // The name is colored by quality and followed by "+N" for enhancement level N greater
            // than 0, then by formatted text for powerOnlvl when that is greater than 0.
            m_weaponName.text = Singleton<MiracleLanguageManager>.Instance.GetText(itemInfo.nameID) + ((bodyItem.enhancelvl > 0) ? "+" + bodyItem.enhancelvl.ToString() : "") + ((bodyItem.powerOnlvl > 0) ? Singleton<MiracleLanguageManager>.Instance.GetText(920, bodyItem.powerOnlvl) : "");
            if (pos > (int)Proto.BodyPosition.BP_WING)
            {
                return;
            }

            // Clears the old slot's mark before marking the new one. Assigning temppos in between
            // publishes the selection event.
            if (temppos != -1 && temppos != pos)
            {
                SetSelectState(temppos, false);
            }

            RotateModel(true, pos);
            temppos = pos;
            SetSelectState(pos, true);
            // On the enchant tab, selection stops here and leaves the suit widgets as they were.
            if (paging!=Paging.Suit)
            {
                return;
            }
            EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.itemId);
            // Equipment without a canGetSuitAttr entry cannot be identified. The error tip is
            // skipped once, for the automatic selection made by OpenSuitUI, and the suit and
            // material widgets are then cleared.
            if (equipBaseInfo == null || string.IsNullOrEmpty(equipBaseInfo.canGetSuitAttr))
            {
                if (toggleClick)
                {
                    DebugUtil.Log("页签点击进入");
                    toggleClick = false;
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1322), true);
                }
                ShowCurSelectPosScoreAndSuitProperty();
                ShowCanIdentitySuit("");
                ShowIdentifyMaterials("");
                curMaretial = "";
            }
            else
            {
                DebugUtil.Log("可鉴定套装及属性:" + equipBaseInfo.canGetSuitAttr);
                ShowCurSelectPosScoreAndSuitProperty();
                ShowCanIdentitySuit(equipBaseInfo.canGetSuitAttr);
                ShowIdentifyMaterials(equipBaseInfo.identityMaterial);
                curMaretial = equipBaseInfo.identityMaterial;
            }
        }
        else//未装备处理
        {
            // Reached for null or any object that is not a slot icon. Empty strings hide the
            // identifiable list and the materials.
            ShowCurSelectPosScoreAndSuitProperty();
            ShowCanIdentitySuit("");
            ShowIdentifyMaterials("");
            curMaretial = "";
            return;
        }

    }
    #endregion

    #region 接口封装
    /// <summary>
    /// 显示当前部位的装备套装属性及新鉴定属性
    /// </summary>
    public void ShowCurSelectPosScoreAndSuitProperty()
    {
        // When no SuitInfo exists for curSuitID, including id 0, both columns are cleared and the
        // "no suit" tip is shown. Otherwise the current suit is counted against the whole body.
        Debug.Log("<color=yellow>显示当前点击的部位套装属性及新鉴定属性</color>");
        SuitInfo currentSuit = InfoMgr<SuitInfo>.Instance.GetInfo((int)curSuitID);
		if (currentSuit == null)
		{
			DebugUtil.Log("套装不存在，套装id:"+curSuitID);
			m_suitScore.text = "";
			m_labelCurTips.SetActive(true);
			m_line.SetActive(false);
			ShowSuitPrpperty(null, (int)curSuitID, m_labAttr);
            ShowNewSuitPrpperty(null, (int)curSuitID, m_labNewAttr);
		}
		else
		{
            ShowSuitPrpperty(GetCurBodyCuitData(), (int)curSuitID, m_labAttr);
            // The pending column is filled only when the selected slot has a cached identified
            // suit. For example, with suit 5 on positions 0 and 2 and a pending suit 5 on selected
            // position 1, that column counts three pieces.
            if (!IdentityPosDic.ContainsKey((uint)temppos))
            {
                DebugUtil.Log("无缓存鉴定属性,清空缓存属性");
                ShowNewSuitPrpperty(null, (int)curSuitID, m_labNewAttr);
            }
            else
            {
                DebugUtil.Log("当前位置有缓存套装鉴定属性，显示缓存套装属性");
                ShowNewSuitPrpperty(GetCurSelectPosSuitData(), (int)IdentityPosDic[(uint)temppos], m_labNewAttr);
            }

			m_labelCurTips.SetActive(false);
			m_line.SetActive(true);
			m_suitScore.text = currentSuit.suitScore.ToString() + "";

		}
	}

    /// <summary>
    /// 处理pos中所能鉴定的套装及效果
    /// </summary>
    public void ShowCanIdentitySuit(string suitAttr)
    {
        // Resets every description label first, so entries from the previous selection never
        // linger.
        for (int i = 0; i < lab_suitDesc.Count; i++)
        {
            lab_suitDesc[i].text = "";
            lab_suitDesc[i].gameObject.SetActive(false);
        }
        if (!string.IsNullOrEmpty(suitAttr))
        {
            if (suitAttr.IndexOf('|') != -1)
            {

                // One label per "|" entry. The list grows by cloning the template when needed and
                // never shrinks, so surplus labels simply stay hidden.
                string[] arr = suitAttr.Split('|');
                if (arr.Length > lab_suitDesc.Count)
                {
                    for (int i = lab_suitDesc.Count; i < arr.Length; i++)
                    {
                        GameObject go = (GameObject)Instantiate(m_prbDesc) as GameObject;
                        go.transform.parent = m_grid.transform;
                        go.transform.localScale = Vector3.one;
                        go.transform.localPosition = Vector3.zero;
                        lab_suitDesc.Add(go.GetComponent<UILabel>());
                    }
                }
                for (int i = 0; i < arr.Length; i++)
                {
                    // Only the part before the first "#" of each entry is read, as the suit id.
                    // int.Parse throws on non-numeric text.
                    string[] temp = arr[i].Split('#');
                    SuitInfo suit = InfoMgr<SuitInfo>.Instance.GetInfo(int.Parse(temp[0]));
                    lab_suitDesc[i].gameObject.SetActive(true);
                    lab_suitDesc[i].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6276), Singleton<MiracleLanguageManager>.Instance.GetText(suit.nameLanID), suit.suitTotalNum);
                }
            }
            else
            {
                string[] temp = suitAttr.Split('#');
                SuitInfo suit = InfoMgr<SuitInfo>.Instance.GetInfo(int.Parse(temp[0]));
                lab_suitDesc[0].gameObject.SetActive(true);
                lab_suitDesc[0].text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6276), Singleton<MiracleLanguageManager>.Instance.GetText(suit.nameLanID), suit.suitTotalNum);
            }
            // The scroll view is reset to the top before the grid repositions the newly shown
            // labels.
            m_scroView_CanIdentity.ResetPosition();
            m_grid.Reposition();
        }
        else
        {
            // With no identifiable suits, the material slots are hidden too.
            item01.SetActive(false);
            item02.SetActive(false);
        }
    }

    /// <summary>
    /// 显示鉴定材料
    /// </summary>
    /// <param name="materials"></param>
    public void ShowIdentifyMaterials(string materials)
    {
        //材料显示
        canIdentity = false;
        item1Enough = false;
        item2Enough = false;

        // Expects a non-null string, and callers pass "" for none. With "|" present, entry 0 fills
        // the first material slot and entry 1 the second, and further entries are parsed but never
        // displayed. For example, "1001#3|1002#1" with 5 and 0 in the bag shows "5/3" in white and
        // "0/1" in the shortage color, and canIdentity ends false.
        if (materials.IndexOf('|') != -1)
        {
            item01.SetActive(true);
            item02.SetActive(true);
            m_Identity.SetActive(true);
            m_Replace.SetActive(true);
            string[] arr = materials.Split('|');
            for (int i = 0; i < arr.Length; i++)
            {
                string[] temp = arr[i].Split('#');
                int id = int.Parse(temp[0]);
                int count = int.Parse(temp[1]);
                int num = 0;
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                // An unknown material id sets both icon names to "0" and returns at once, which
                // leaves canIdentity false and skips the grid reposition.
                if (itemInfo == null)
                {
                    m_icon1.name = "0";
                    m_icon2.name = "0";
                    return;
                }
                num = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                if (i == 0)
                {
                    m_icon1.spriteName = itemInfo.icon;
                    m_icon1.name = itemInfo.itemId+"";
                    ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, m_quality1);
                    m_Count1.text = string.Format("{0}/{1}", num, count);
                    m_Count1.color = (num >= count) ? Color.white : ToolHelper.Instance.unEnoughColor;
                    item1Enough = (num >= count);
                }
                else
                if (i == 1)
                {
                    m_icon2.spriteName = itemInfo.icon;
                    m_icon2.name = itemInfo.itemId+"";
                    ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, m_quality2);
                    m_Count2.text = string.Format("{0}/{1}", num, count);
                    m_Count2.color = (num >= count) ? Color.white : ToolHelper.Instance.unEnoughColor;
                    item2Enough = (num >= count);
                }
            }
            canIdentity = (item1Enough && item2Enough);
        }
        else
        if (!string.IsNullOrEmpty(materials))
        {
            item01.SetActive(true);
            m_Identity.SetActive(true);
            m_Replace.SetActive(true);
            item02.SetActive(false);
            string[] itemInfo = materials.Split('#');
            int infoId = int.Parse(itemInfo[0]);
            int count = int.Parse(itemInfo[1]);
            int num = 0;
            // A single-material cost may be coin currency, which is counted from the hero's coin
            // total instead of the backpack.
            if (infoId == (int)CurrencyType.Coin)
            {
                num = (int)MiracleHero
                         .Instance.OnLineHeroRole.coin;
            }
            else
            {
                num = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(infoId);
            }
            item1Enough = (num >= count);
            ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
            // When the material has no ItemInfo, the slot keeps its previous icon and text, but
            // item1Enough and canIdentity are still computed from the count.
            if (item != null)
            {
                m_icon1.spriteName = item.icon;
                m_icon1.name = item.itemId+"";
                ToolHelper.Instance.SetItemStaticQulity(item.color, m_quality1);
                m_Count1.text = string.Format("{0}/{1}", num, count);
                m_Count1.color = (num >= count) ? Color.white : ToolHelper.Instance.unEnoughColor;
            }
            canIdentity = item1Enough;
        }
        else
        {
            item01.SetActive(false);
            item02.SetActive(false);
            m_Identity.SetActive(false);
            m_Replace.SetActive(false);
        }
        // Repositioning collapses the grid when the second slot is hidden, so the first slot does
        // not keep a gap beside it.
        ItemNeed.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 获取缓存的套装属性id
    /// </summary>
    public void GetCachedSuitId()
    {
        // Rebuilt from scratch each call from the backpack of the hero's current occupation. Only
        // nonzero savesuitid values are kept, and a repeated pos keeps the value seen last.
        IdentityPosDic.Clear();
        int occp = MiracleHero.Instance.OnLineHeroRole.occupation;
        Dictionary<uint, MiracleItemInfo> index = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        foreach (var item in index)
        {
            if (item.Value.savesuitid != 0)
            {
                if (!IdentityPosDic.ContainsKey(item.Value.pos))
                {
                    IdentityPosDic.Add(item.Value.pos, item.Value.savesuitid);
                }
                else
                {
                    IdentityPosDic[item.Value.pos] = item.Value.savesuitid;
                }
            }
        }
    }

    /// <summary>
    /// 清除点击取消的套装属性
    /// </summary>
    public void ClearCachedSuitId(uint pos)
    {
        // Zeroes savesuitid on the first backpack item at pos. IdentityPosDic itself is left alone
        // until the next GetCachedSuitId call drops the entry.
        int occp = MiracleHero.Instance.OnLineHeroRole.occupation;
        Dictionary<uint, MiracleItemInfo> index = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        foreach (var item in index)
        {
            if (item.Value.pos == pos)
            {
                item.Value.savesuitid = 0;
                Debug.Log("取消替换，清除该部位缓存套装id");
                break;
            }
        }
    }

    /// <summary>
    /// 获取当前身上部位的套装信息
    /// </summary>
    public List<MiracleItemInfo> GetCurBodyCuitData()
    {
        // Refills the shared bodyPosItem list with the non-null body items, sorted by ascending
        // position.
        DebugUtil.Log("<color=yellow>Get Current Body Suit Data ！</color>");
        bodyPosItem.Clear();
        int occp = MiracleHero.Instance.OnLineHeroRole.occupation;
        Dictionary<uint, MiracleItemInfo> index = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        foreach (var item in index)
        {
            if (item.Value != null)
            {
                bodyPosItem.Add(item.Value);
            }
        }
        bodyPosItem.Sort((info1, info2) =>
        {
            return info1.pos.CompareTo(info2.pos);
        });
        return bodyPosItem;
    }

    /// <summary>
    /// 获取当前操作部位的套装数据
    /// </summary>
    /// <returns></returns>
    public List<SuitData> GetCurSelectPosSuitData()
    {
        // Builds one SuitData per body item holding its real suit id, then substitutes the cached
        // pending suit at the selected position. The result is sorted by position and stored in
        // the shared newSuitData list.
        DebugUtil.Log("<color=green>Get Current Body And New Suit Data ！！！！！！！！！</color>");
        newSuitData.Clear();
        int occp = MiracleHero.Instance.OnLineHeroRole.occupation;
        Dictionary<uint, MiracleItemInfo> index = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);
        foreach (var item in index)
        {
            if (item.Value != null)
            {
                newSuitData.Add(new SuitData(item.Value.pos, item.Value.suitId)); ;
            }
        }
        for (int i = 0; i < newSuitData.Count; i++)
        {
            if (IdentityPosDic.ContainsKey((uint)temppos))
            {
                if (newSuitData[i].pos == temppos)
                {
                    newSuitData[i].suitId = IdentityPosDic[(uint)temppos];
                }
            }
        }
        newSuitData.Sort((info1, info2) =>
        {
            return info1.pos.CompareTo(info2.pos);
        });

        return newSuitData;
    }

    /// <summary>
    ///初始化Label
    /// </summary>
    public void ShowDefaultCurSuitProperty()
    {
        // Resets the weapon name and both score labels before a slot is selected.
        m_weaponName.text = "";
        m_suitScore.text = "0";
        newSuitScore.text = "0";
    }

    /// <summary>
    /// 替换按钮状态
    /// </summary>
    /// <param name="show"></param>
    public void ShowReplaceBtnStatue(bool show = false)
    {
        // Swaps the atlas between normal and grey and enables or disables the collider to match,
        // so a greyed Replace button cannot be clicked.
        var sprite = m_Replace.GetComponent<UISprite>();
        if (show)
        {
            sprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(sprite.atlas);
        }
        else
        {
            sprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(sprite.atlas);
        }
        m_Replace.GetComponent<BoxCollider>().enabled = show;
    }

    /// <summary>
    /// 关闭信息界面
    /// </summary>
    public void ItemInfoClose(GameObject go)
    {
        // Closes both info boxes and puts the spinning model back at its captured rotation,
        // leaving no model selected.
        MiracleUIManager.Instance.CloseWingInfoBox();
        MiracleUIManager.Instance.CloseItemBox();
        if (null != selectTemp)
        {
            selectTemp.localRotation = initrotate;
            rotate = false;
            selectTemp = null;
        }
    }

    /// <summary>
    /// 设置选中状态
    /// </summary>
    /// <param name="pos">位置</param>
    /// <param name="state">状态</param>
    public void SetSelectState(int pos, bool state)
    {
        // Negative and out-of-range positions are ignored, and SetActive runs only when the state
        // actually changes.
        if (pos < 0)
        {
            return;
        }
        if (pos < m_SprItemSelect.Length)
        {
            if (m_SprItemSelect[pos].activeSelf != state)
            {
                m_SprItemSelect[pos].SetActive(state);
            }
        }
    }

    /// <summary>
    /// 鉴定
    /// </summary>
    /// <param name="go"></param>
    public void OnIdentityClick(GameObject go)
    {
        // Flow: a slot must be selected; the pending cache is refreshed; a pending suit scoring
        // higher than the current suit triggers a confirm box instead of a new identification;
        // otherwise enough materials plus an elapsed cooldown send the request.
        if (-1 == temppos)
        {
            DebugUtil.Log("请先选中一个部位");
            return;
        }
        GetCachedSuitId();
        if (IdentityPosDic.ContainsKey((uint)temppos))
        {
            uint suitId = IdentityPosDic[(uint)temppos];
            SuitInfo curId = InfoMgr<SuitInfo>.Instance.GetInfo((int)curSuitID);
            SuitInfo cached = InfoMgr<SuitInfo>.Instance.GetInfo((int)suitId);
            // When either SuitInfo is missing, for example when curSuitID is 0, the score
            // comparison is skipped and the method falls through to identification.
            if (curId != null && cached != null)//本身是有套装的
            {
                DebugUtil.Log(cached.suitScore + " " + curId.suitScore);
                if (cached.suitScore > curId.suitScore)//缓存分数大于当前身上分数
                {
                    PropConfirmBox();
                    return;
                }
            }
            else
            {DebugUtil.Log("表格信息为空");}
        }
        if (canIdentity)
        {
            // The configured cooldown is in milliseconds and is scaled by 0.001 to seconds. A
            // value of "500" ignores any click within 0.5 s of the last request.
            if (Mathf.Abs(lastClickTime - Time.realtimeSinceStartup) <= float.Parse(InfoMgr<ConstData>.Instance.GetInfo(116).constdata) * 0.001f)
            {
                DebugUtil.Log("鉴定按钮冷却中...");
                return;
            }
            OnIdentityReqCmd(temppos);
            lastClickTime = Time.realtimeSinceStartup;
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1321), true);
            // The first missing material's details are opened. The second material is opened only
            // for two-material costs where the first is sufficient.
            if (!item1Enough)
            {
                OnItemClick(m_icon1.gameObject);
            }
            if (!string.IsNullOrEmpty(curMaretial) && -1 != curMaretial.IndexOf('|') && item1Enough && !item2Enough)
            {
                OnItemClick(m_icon2.gameObject);
            }
        }
    }

    /// <summary>
    /// Confirm sends a replace request for the selected slot. Cancel clears that slot's savesuitid,
    /// so the next identify click no longer stops at this box.
    /// </summary>
    public void PropConfirmBox()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, box =>
        {
            string txt = Singleton<MiracleLanguageManager>.Instance.GetText(1320);
            box.ShowBox(txt, () =>
            {
                OnReplaceClick(m_Replace);
            }, () =>
            {
                if (IdentityPosDic.ContainsKey((uint)temppos))
                {
                    ClearCachedSuitId((uint)temppos);
                }
            });
        });
    }

    /// <summary>
    /// 替换
    /// </summary>
    /// <param name="go"></param>
    public void OnReplaceClick(GameObject go)
    {
        // Only sends the request. The display changes in OnReplaceCallBack when it is invoked
        // through OnReplaceSuitCallback.
        DebugUtil.Log("<color=yellow>替换消息</color>");
        if (-1 == temppos)
        {
            DebugUtil.Log("请先选中一个部位");
            return;
        }
        OnReplaceReqCmd(temppos);//调用替换
    }

    /// <summary>
    /// 点击帮助
    /// </summary>
    /// <param name="go"></param>
    public void OnHelpClick(GameObject go)
    {
        m_Help.SetActive(true);
    }

    /// <summary>
    /// 关闭帮助界面
    /// </summary>
    public void OnCloseHelpPanel(GameObject go)
    {
        if (m_Help.activeInHierarchy)
        {
            m_Help.SetActive(false);
        }
    }

    /// <summary>
    /// 点击部位装备中的道具
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        // The item id comes from the icon's GameObject name, which ShowIdentifyMaterials sets. A
        // name of "0" finds no ItemInfo, so the method logs and returns.
        int itemId = int.Parse(go.name);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (info == null)
        {
            DebugUtil.Log("iteminfo is null,itemid:" + itemId);
            return;
        }
        OnItemClick(info);
    }

    /// <summary>
    /// 打开预览界面
    /// </summary>
    public void OnPreViewClick(GameObject go)
    {
        // Resets z to 0 before showing so the panel lies in the UI plane.
        m_PreviewPanel.transform.localPosition = new Vector3(m_PreviewPanel.transform.localPosition.x, m_PreviewPanel.transform.localPosition.y, 0);
        m_PreviewPanel.SetActive(true);
        EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfoId);
        if (equipBaseInfo != null && !string.IsNullOrEmpty(equipBaseInfo.canGetSuitAttr))
        {
            // Lists every identifiable suit: a name line, then one line per nonzero attribute. An
            // attribute with attrType 2 is a percentage scaled by 0.01, so 250 reads "2.5%".
            // Attribute names use surface text id 1000 + attrId, so attrId 7 uses 1007.
            string[] arr = equipBaseInfo.canGetSuitAttr.Split('|');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < arr.Length; i++)
            {
                if (!string.IsNullOrEmpty(arr[i]))
                {
                    string[] temp = arr[i].Split('#');
                    if (temp.Length > 0)
                    {
                        SuitInfo suitInfo = InfoMgr<SuitInfo>.Instance.GetInfo(int.Parse(temp[0]));
                        if (suitInfo != null)
                        {
                            sb.Append("            " + Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID));
                            sb.Append("\n");
                            for (int j = 0; j < suitInfo.attrId.Length; j++)
                            {
                                if (suitInfo.attrId[j] != 0)
                                {
                                    if (suitInfo.attrId[j] != (int)AttributeEnglishType.SkillAttr)
                                    {
                                        AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[j]);
                                        if (attrInfo != null)
                                        {
                                            sb.Append("[B6CACE]");
                                            if (attrInfo.attrType == 2)
                                            {
                                                sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[j], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[j]), (suitInfo.attrValue[j] * 0.01) + "%"));
                                            }
                                            else
                                            {
                                                sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[j], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[j]), suitInfo.attrValue[j]));
                                            }
                                            sb.Append("\n");
                                        }
                                    }
                                    else
                                    {
                                        sb.Append("[B6CACE]");
                                        // Skill attributes store a skill key in attrValue, and the
                                        // description row is attrValue * 1000 + 1, so a value of
                                        // 12 reads SkillStrongInfo 12001.
                                        SkillStrongInfo skillDescInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[j] * 1000 + 1);
                                        if (skillDescInfo != null)
                                        {
                                            string skillDesc = Singleton<MiracleLanguageManager>.Instance.GetText(skillDescInfo.Desc);
                                            sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283), suitInfo.suitNum[j], skillDesc));
                                        }
                                        else
                                        {
                                            Debug.Log("Skill Desc is null");
                                        }
                                        sb.Append("\n");
                                    }
                                }
                            }
                        }
                    }
                }
            }
            m_suitInfo.text = sb.ToString();
            sb = null;
            m_scrollView_PreviewPanel.ResetPosition();
            m_grid.Reposition();
        }
        else
        {
            m_suitInfo.text = "";
            m_scrollView_PreviewPanel.ResetPosition();
        }
    }

    /// <summary>
    /// 关闭预览界面
    /// </summary>
    public void OnPriewCloseClick(GameObject go)
    {
        if (m_PreviewPanel.activeInHierarchy)
        {
            m_PreviewPanel.SetActive(false);
        }
    }

    /// <summary>
    /// 点击部位装备中的道具
    /// </summary>
    public void OnItemClick(ItemInfo info)
    {
        // Closes any open item box, then routes equipment to the equipment preview and
        // material-like types to the purchase box. Other types only close the box. lastType is
        // recorded either way.
        if (info == null)
        {
            return;
        }
        Close();
        switch ((ItemType)info.type)
        {
            case ItemType.ItemType_Equip:
                if (lastType != ItemType.ItemType_Equip)
                {
                    Close();
                }
                ShowSpecialItem(info);
                break;
            case ItemType.ItemType_Material:
            case ItemType.ItemType_Consume:
            case ItemType.ItemType_Currency:
            case ItemType.ItemType_PetSkillBook:
            case ItemType.ItemType_Pandora:
                if (lastType == ItemType.ItemType_Equip)
                {
                    Close();
                }
                ShowItemDetails(info);
                break;
        }
        lastType = (ItemType)info.type;
    }

    /// <summary>
    /// 显示掉落装备、翅膀、坐骑、宠物的详细信息
    /// 鉴定套装的时候可以预览其他套装属性
    /// </summary>
    public void ShowSpecialItem(ItemInfo info)
    {
        // Builds a throwaway MiracleItemInfo from the tables to preview the equipment, offset 400
        // units left. The EquipAttrInfo key is position * 100 + color, so position 3 with color 4
        // reads row 304, and extended attributes use the hero's level.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-400, 0, 0), m_BoxInfo =>
        {
            MiracleItemInfo itemInfo = new MiracleItemInfo();
            itemInfo.infoId = info.itemId;
            EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);
            if (equipBase != null)
            {
                EquipAttrInfo equipAttr = InfoMgr<EquipAttrInfo>.Instance.GetInfo(equipBase.position * 100 + info.color);
                itemInfo.baseAttrs = ToolHelper.Instance.GetEquipBaseAttr(equipBase);

                if (null != equipAttr)
                {
                    itemInfo.extAttrs = ToolHelper.Instance.GetEquipExtAttr(equipAttr, MiracleHero.Instance.OnLineHeroRole.level);
                    itemInfo.luckAttrs = ToolHelper.Instance.GetEquipLucklyAttr(equipAttr);
                }
            }
            itemInfo.score = (uint)equipBase.score;
            m_BoxInfo.equipItemBox.ShowStoreEquipInfo(MiracleHero.Instance.showOccupation, itemInfo, MiracleEnumType.WareHouseType.None);
        });
    }

    /// <summary>
    /// 显示非装备类详细信息
    /// </summary>
    public void ShowItemDetails(ItemInfo itemInfo)
    {
        // Opens the shop's item-need box for the material and gives it a callback that redraws the
        // body slots for the current occupation.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(0, 0, 0), m_BoxInfo =>
        {
            DebugUtil.Log("材料不足，前往购买");
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIPlayerInfo, () =>
            {
                ShowBodyItemInfo(MiracleHero.Instance.OnLineHeroRole.occupation);
            });
        });
    }

    /// <summary>
    /// 关闭道具详细信息
    /// </summary>
    public void CloseItemDetial(GameObject go = null)
    {
        // Closes the item box only when that UI is active and its root component is found.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo m_ItemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            if (null != m_ItemBoxInfo)
            {
                m_ItemBoxInfo.Close(null);
            }
        }
    }

    public void Close()
    {
        CloseItemDetial();
    }

    /// <summary>
    /// 回收界面详细装备信息
    /// </summary>
    public void ShowRecoverEquipDetails(MiracleItemInfo itemInfo)
    {
        // Shows a bag equipment item in the item box for the displayed occupation, passing true
        // and false to ShowBagEquipInfo.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            m_BoxInfo.equipItemBox.ShowBagEquipInfo(MiracleHero.Instance.showOccupation, itemInfo, true, false);
        });
    }

    /// <summary>
    /// 回收界面详细消耗品道具信息
    /// </summary>
    public void OpenRecoverConsumeBox(MiracleItemInfo itemInfo)
    {
        // Looks up the item's table entry and shows it in the consumable box at the origin.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
        {
            ItemInfo equIfno = InfoMgr<ItemInfo>.Instance.GetInfo(itemInfo.infoId);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(equIfno, Vector3.zero);
        });
    }
    #endregion

    #region 系统
    /// <summary>
    /// Refreshes the suit tab's look from the suit function's unlock state each time the panel is
    /// shown.
    /// </summary>
    public void OnEnable()
    {
        bool spriteShow = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Suit);
        ToolHelper.Instance.UpdateBtnState(spriteShow, sprite_Pagin, label_Pagin);
    }

    /// <summary>
    /// Resets the selection, which publishes a -1 selection event, clears both caches and despawns
    /// the models. OpenSuitUI must run again before the panel is usable.
    /// </summary>
    public void OnDisable()
    {
        rotate = false;
        selectTemp = null;
        if (-1 != temppos)
        {
            SetSelectState(temppos, false);
        }
        temppos = -1;
        IdentityPosDic.Clear();
        bodyPosItem.Clear();
        DestroyBodyModel();
    }

    /// <summary>
    /// 发送鉴定请求
    /// </summary>
    public void OnIdentityReqCmd(int pos)
    {
        // Sends the hero's occupation and the slot position. The display changes in
        // OnIdentityCallBack when it is invoked through OnIdentitySuitCallback.
        Proto.CmdItemIdentifySuitItemReq message = new Proto.CmdItemIdentifySuitItemReq();
        message.occ = (uint)MiracleHero.Instance.OnLineHeroRole.occupation;
        message.pos = (uint)pos;
        byte[] context = BaseMessage.Instance.GetData<Proto.CmdItemIdentifySuitItemReq>(message, (int)Net.ENetCmd.CMD_ITEM_IDENTIFY_SUIT_ITEM_REQ);
        Net.NetClient.Instance.SendData(context, true);
    }

    /// <summary>
    /// 发送替换请求
    /// </summary>
    public void OnReplaceReqCmd(int pos)
    {
        Proto.CmdItemReplaceSuitItemReq message = new Proto.CmdItemReplaceSuitItemReq();
        message.occ = (uint)MiracleHero.Instance.OnLineHeroRole.occupation;
        message.pos = (uint)pos;
        byte[] context = BaseMessage.Instance.GetData<Proto.CmdItemReplaceSuitItemReq>(message, (int)Net.ENetCmd.CMD_ITEM_REPLACE_SUIT_ITEM_REQ);
        Net.NetClient.Instance.SendData(context, true);
    }

    /// <summary>
    /// 鉴定成功，更新显示数据
    /// </summary>
    /// <param name="suitId">套装id</param>
    public void OnIdentityCallBack(uint pos, uint suitId)
    {
        // Enables Replace and shows the result. With no suit on the item yet, the new suit goes
        // into the current column; otherwise it goes into the pending column, counted against the
        // hypothetical body. Materials are then recounted after the spend, the arrows refreshed
        // and an effect played.
        DebugUtil.Log(string.Format("<color=yellow>鉴定后更新套装数据 {0} suitId:{1}</color>", pos, suitId));
        m_labelCurTips.SetActive(false);
        m_line.SetActive(true);
        ShowReplaceBtnStatue(true);

        if (curSuitID == 0)
        {
            DebugUtil.Log(string.Format("pos:{0} new suitId:{1}", pos, suitId));
            ShowSuitPrpperty(GetCurBodyCuitData(), (int)suitId, m_labAttr);
        }
        else
        {
            ShowNewSuitPrpperty(GetCurSelectPosSuitData(), (int)suitId, m_labNewAttr);
            m_labelTips.SetActive(false);
            m_newLine.SetActive(true);
        }

        ShowIdentifyMaterials(curMaretial);
        ShowBodyEquipSuitTips();
        CreateItemParticle(m_EffectPos);
    }

    /// <summary>
    /// 通过序列化机制 深度拷贝
    /// </summary>
    public static T Clone<T>(T realObj)
    {
        // Round-trips the object through BinaryFormatter in memory, so T and every type reachable
        // from it must be marked [Serializable], or Serialize throws.
        DebugUtil.Log("深度拷贝:" + realObj);
        using (Stream objectStream = new MemoryStream())
        {
#pragma warning disable SYSLIB0011 // BinaryFormatter is obsolete on .NET; Clone is not called.
            IFormatter formatter = new BinaryFormatter();
#pragma warning restore SYSLIB0011
            formatter.Serialize(objectStream, realObj);
            objectStream.Seek(0, SeekOrigin.Begin);
            return (T)formatter.Deserialize(objectStream);
        }
    }

    /// <summary>
    /// 替换成功，更新数据
    /// </summary>
    /// <param name="suitId">套装id</param>
    public void OnReplaceCallBack(uint pos, uint suitId)
    {
        // Greys Replace, redraws the current column with the new suit, clears the pending column
        // and adopts the new suit id. StopAllCoroutines cancels an earlier pending refresh, so
        // rapid replaces lead to a single refresh 0.5 s after the last one.
        ShowReplaceBtnStatue(false);
        GetCurBodyCuitData();
        ShowSuitPrpperty(GetCurBodyCuitData(), (int)suitId, m_labAttr);
        ShowNewSuitPrpperty(null, (int)suitId, m_labNewAttr);
        m_labelTips.SetActive(true);
        m_newLine.SetActive(false);
        curSuitID = suitId;
        StopAllCoroutines();
        StartCoroutine(UpdateSuitRedTips());//替换套装动作后延迟0.5s更新套装红点
    }

    /// <summary>
    /// 替换套装动作后延迟0.5s更新套装红点
    /// </summary>
    /// <returns></returns>
    public IEnumerator UpdateSuitRedTips()
    {
        // Waits 0.5 s of scaled time, then refreshes this panel's tips, the main UI's player tips
        // and the player info panel when it is open.
        yield return new WaitForSeconds(0.5f);
        ShowBodyEquipSuitTips();
		MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
		MiracleUIPlayerInfo playerInfoScript = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
        if (playerInfoScript != null)
        {
            playerInfoScript.RefreshState();
        }
    }

    /// <summary>
    /// 显示当前界面中的装备所属套装
    /// </summary>
    /// <param name="suitId"></param>
    public void ShowSuitPrpperty(List<MiracleItemInfo> suitItemInfo, int suitId, UILabel[] labProperty)
    {
        // A null list clears the current column and also resets the pending tip and line.
        // Otherwise the pieces wearing suitId are counted, and each nonzero attribute tier is
        // written in one color tag when met and another when unmet, each closed with NGUI's "[-]".
        labProperty[0].color = Color.white;
        if (suitItemInfo == null)
        {
            labProperty[0].text = "";
            labProperty[0].color = Color.white;
            m_suitScore.text = "";
            m_labelTips.SetActive(true);
            m_newLine.SetActive(false);
            m_SuitName.text = "";
            m_SuitRoot.SetActive(false);
            return;
        }
        // For example, with suitNum {2, 4} and three body items wearing suitId, activeSuitNum is
        // 3, so the 2-piece tier is active and the 4-piece tier is inactive.
        int activeSuitNum = suitItemInfo.Where(s => s.suitId == suitId).Count();
        DebugUtil.Log("suitId:" + suitId + " activeSuitNum:" + activeSuitNum);
        for (int i = 0; i < labProperty.Length; i++)
        {
            labProperty[i].text = "";
        }
        SuitInfo suitInfo = InfoMgr<SuitInfo>.Instance.GetInfo(suitId);

        if (suitInfo != null)
        {
            m_SuitRoot.SetActive(true);
            m_SuitName.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6277), Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID), activeSuitNum, suitInfo.suitTotalNum);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < suitInfo.attrId.Length; i++)
            {
                if (suitInfo.attrId[i] != 0)
                {
                    if (activeSuitNum >= suitInfo.suitNum[i])
                    {
                        if (suitInfo.attrId[i] != (int)AttributeEnglishType.SkillAttr)
                        {
                            AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
                            if (attrInfo != null)
                            {
                                sb.Append("[11BA74]");
                                if (attrInfo.attrType == 2)
                                {
                                    sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), (suitInfo.attrValue[i] * 0.01) + "%"));
                                }
                                else
                                {
                                    sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), suitInfo.attrValue[i]));
                                }
                                sb.Append("[-]\n");
                            }
                        }
                        else
                        {
                            sb.Append("[11BA74]");
                            SkillStrongInfo skillDescInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
                            if (skillDescInfo != null)
                            {
                                string skillDesc = Singleton<MiracleLanguageManager>.Instance.GetText(skillDescInfo.Desc);
                                sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283), suitInfo.suitNum[i], skillDesc));
                            }
                            else
                            {
                                Debug.Log("Skill Desc is null");
                            }
                            sb.Append("[-]\n");
                        }
                    }
                    else
                    {
                        if (suitInfo.attrId[i] != (int)AttributeEnglishType.SkillAttr)
                        {
                            AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
                            if (attrInfo != null)
                            {
                                sb.Append("[817979]");
                                if (attrInfo.attrType == 2)
                                {
                                    sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), (suitInfo.attrValue[i] * 0.01) + "%"));
                                }
                                else
                                {
                                    sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), suitInfo.attrValue[i] + ""));
                                }
                                sb.Append("[-]\n");
                            }
                        }
                        else
                        {
                            SkillStrongInfo skillDescInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
                            if (skillDescInfo != null)
                            {
                                sb.Append("[817979]");
                                string skillDesc = Singleton<MiracleLanguageManager>.Instance.GetText(skillDescInfo.Desc);
                                sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283), suitInfo.suitNum[i], skillDesc));
                                sb.Append("[-]\n");
                            }
                            else
                            {
                                Debug.Log("skillDesc is null");
                            }
                        }
                    }
                }
            }
            // All tiers go into label 0 as one multi-line text with 8 units of extra line spacing.
            labProperty[0].useFloatSpacing = true;
            labProperty[0].floatSpacingX = 0;
            labProperty[0].floatSpacingY = 8;
            labProperty[0].text = sb.ToString();
            m_labelTips.SetActive(false);
            m_newLine.SetActive(true);
            m_suitScore.text = suitInfo.suitScore.ToString();
        }
    }

    /// <summary>
    /// 显示替换套装属性
    /// </summary>
    /// <param name="suitId"></param>
    public void ShowNewSuitPrpperty(List<SuitData> suitData, int suitId, UILabel[] labProperty)
    {
        // Same layout as ShowSuitPrpperty, but for the pending column. A null list clears that
        // column.
        labProperty[0].color = Color.white;
        if (suitData == null)
        {
            labProperty[0].text = "";
            labProperty[0].color = Color.white;
            newSuitScore.text = "";
            m_labelTips.SetActive(true);
            m_newLine.SetActive(false);
            m_newSuitName.text = "";
            m_newSuitRoot.SetActive(false);
            return;
        }
        // Writes suitId into the entry at the selected position before counting. This changes the
        // caller's list objects, which for GetCurSelectPosSuitData is the shared newSuitData.
        for (int i = 0; i < suitData.Count; i++)
        {
            if (suitData[i].pos == temppos)
            {
                suitData[i].suitId = (uint)suitId;
            }
        }
        int activeSuitNum = suitData.Where(s => s.suitId == suitId).Count();
        DebugUtil.Log("suitId:" + suitId + " activeSuitNum:" + activeSuitNum);
		for (int i = 0; i < labProperty.Length; i++)
		{
			labProperty[i].text = "";
		}
		SuitInfo suitInfo = InfoMgr<SuitInfo>.Instance.GetInfo(suitId);
		if (suitInfo != null)
		{
			m_newSuitRoot.SetActive(true);
			m_newSuitName.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6277), Singleton<MiracleLanguageManager>.Instance.GetText(suitInfo.nameLanID), activeSuitNum, suitInfo.suitTotalNum);
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < suitInfo.attrId.Length; i++)
			{
				if (suitInfo.attrId[i] != 0)
				{
					if(activeSuitNum >= suitInfo.suitNum[i])
					{
						if (suitInfo.attrId[i] != (int)AttributeEnglishType.SkillAttr)
						{
							AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
							if (attrInfo != null)
							{
								sb.Append("[11BA74]");
								if (attrInfo.attrType == 2)
								{
									sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), (suitInfo.attrValue[i] * 0.01) + "%"));
								}
								else
								{
									sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), suitInfo.attrValue[i]));
								}
								sb.Append("[-]\n");
							}
						}
						else
						{
							sb.Append("[11BA74]");
							SkillStrongInfo skillDescInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
							string skillDesc = Singleton<MiracleLanguageManager>.Instance.GetText(skillDescInfo.Desc);
							sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283), suitInfo.suitNum[i], skillDesc));
							sb.Append("[-]\n");
						}
					}
					else
					{
						if (suitInfo.attrId[i] != (int)AttributeEnglishType.SkillAttr)
						{
							AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(suitInfo.attrId[i]);
							if (attrInfo != null)
							{
								sb.Append("[817979]");
								if (attrInfo.attrType == 2)
								{
									sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), (suitInfo.attrValue[i] * 0.01) + "%"));
								}
								else
								{
									sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6278), suitInfo.suitNum[i], Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(1000 + suitInfo.attrId[i]), suitInfo.attrValue[i]));
								}
								sb.Append("[-]\n");
							}
						}
						else
						{
							SkillStrongInfo skillDescInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(suitInfo.attrValue[i] * 1000 + 1);
							if (skillDescInfo != null)
							{
								string skillDesc = Singleton<MiracleLanguageManager>.Instance.GetText(skillDescInfo.Desc);
								sb.Append("[817979]");
								sb.Append(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6283), suitInfo.suitNum[i], skillDesc));
								sb.Append("[-]\n");
							}
						}
					}
				}
			}
			labProperty[0].useFloatSpacing = true;
			labProperty[0].floatSpacingX = 0;
			labProperty[0].floatSpacingY = 8;
			labProperty[0].text = sb.ToString();
			m_labelTips.SetActive(false);
			m_newLine.SetActive(true);
			newSuitScore.text = suitInfo.suitScore.ToString();
		}
	}

    /// <summary>
    /// 判断身上所有身体装备是否需要显示套装鉴定绿色箭头
    /// 更新套装阶位显示
    /// </summary>
    public void ShowBodyEquipSuitTips()
    {
        // The red point follows ToolHelper.IsSuit. Each item's arrow is hidden once the item has a
        // suit; otherwise it shows when the bag holds at least the count in identityMaterial's
        // "id#count". TryParse leaves 0 on text it cannot read.
        go_RedPoint.SetActive( ToolHelper.Instance.IsSuit());
        int occp = MiracleHero.Instance.OnLineHeroRole.occupation;
        Dictionary<uint, MiracleItemInfo> index = MiracleHero.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp);

        foreach (var item in index)
        {
            if (item.Value != null)
            {
                int suitId = (int)item.Value.suitId;
                if (suitId != 0)
                {
                    // Arrows are indexed by the item's own pos. Slots with no dictionary entry
                    // keep their previous arrow state.
                    m_SprItemGreenArrew[item.Value.pos].SetActive(false);
                }
                else
                {
                    EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.Value.infoId);
                    if (equipBaseInfo != null && !string.IsNullOrEmpty(equipBaseInfo.identityMaterial))
                    {
                        string[] temp = equipBaseInfo.identityMaterial.Split('#');
                        int it = 0;
                        int num = 0;
                        if (temp.Length > 1)
                        {
                            int.TryParse(temp[0], out it);
                            int.TryParse(temp[1], out num);
                        }
                        int tempNum = MiracleHero.Instance.OnLineHeroRole.BackPack.GetItemCountByID(it);
                        m_SprItemGreenArrew[item.Value.pos].SetActive(tempNum >= num);
                    }
                    else
                    {
                        m_SprItemGreenArrew[item.Value.pos].SetActive(false);
                    }
                }
            }
        }

    }

    /// <summary>
    /// 创建粒子特效
    /// </summary>
    /// <param name="parent">父级</param>
    public void CreateItemParticle(Transform parent)
    {
        // Plays the identify effect at the given parent, to be removed after 1 second.
        CreatParticle("UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian", parent, Vector3.zero, 1.0f, true);
    }
    /// <summary>
    /// 创建普通粒子特效
    /// </summary>
    public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
    {
        // Loads the prefab on the first call and caches it in particle. The cache is not keyed by
        // path, so later calls reuse whatever prefab was loaded first. When loading, instantiation
        // waits for the load callback.
        if (particle == null)
        {
            MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.EFFECT, typeof(GameObject), asset =>
            {
                particle = (GameObject)asset;
                if (particle != null)
                {
                    CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
                }
            });
        }
        else
        {
            CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
        }
    }

    public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime)
    {
        // The instance is parented and then given unit scale and the requested local position, so
        // it follows the parent.
        GameObject go = (GameObject)Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
        go.transform.parent = parent;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = pos;
        go.name = "Particle";
        // Layer 5 is Unity's built-in UI layer. It is set on the root and its direct children
        // only, so deeper descendants keep their own layer.
        go.layer = 5;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).gameObject.layer = 5;
        }
        Renderer[] renderer = go.transform.GetComponentsInChildren<Renderer>();
        if (renderer != null && renderer.Length > 0)
        {
            for (int i = 0; i < renderer.Length; i++)
            {
                if (renderer[i].sharedMaterial != null)
                {
                    // A render queue of 3700 is above the default transparent queue of 3000, so
                    // the effect draws over normal transparent geometry. Because sharedMaterial is
                    // changed, every object using that material asset is affected.
                    renderer[i].sharedMaterial.renderQueue = 3700;
                }
            }
        }
        if (needDestroy)
        {
            // The added MiracleEffectDestroyTime component receives the delay, in seconds, before
            // the effect is removed.
            MiracleEffectDestroyTime tempDestroy = go.AddComponent<MiracleEffectDestroyTime>();
            if (tempDestroy != null)
            {
                tempDestroy.destroyTime = delyDestoryTime;
            }
        }
    }

    /// <summary>
    /// Clears the static callbacks so no result is routed to a destroyed instance.
    /// </summary>
    public void OnDestroy()
    {
        OnIdentitySuitCallback = null;
        OnReplaceSuitCallback = null;
    }
    #endregion

    #region Toggle逻辑
    /// <summary>
    /// Maps a tab click to OnChange_Toggle by the button's name. Other names are ignored.
    /// </summary>
    public void OnClick_StatusChange(GameObject go)
    {
        switch (go.name)
        {
            case "BtnNum01_Dark":
                OnChange_Toggle(Paging.Suit);
                break;
            case "BtnNum02_Dark":
                OnChange_Toggle(Paging.Enchant);
                break;
        }
    }
    /// <summary>
    /// Acts only when a toggle turns on. The suit tab also refreshes arrows and the red point, and
    /// the enchant tab only records the page.
    /// </summary>
    public void OnCheckStatusChange()
    {
        if (null == UIToggle.current || !UIToggle.current.value)
        {
            return;
        }
        switch (UIToggle.current.name)
        {
            case "BtnNum01_Dark":
                paging = Paging.Suit;
                ShowBodyEquipSuitTips();
                break;
            case "BtnNum02_Dark":
                paging = Paging.Enchant;
                break;
        }
    }
    /// <summary>
    /// The parameter shadows the paging field. The field itself is updated through
    /// OnCheckStatusChange when Set notifies the toggle's onChange.
    /// </summary>
    public void OnChange_Toggle(Paging paging)
    {
        switch (paging)
        {
            case Paging.Suit:
                bool suitShow = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Suit);
                // A locked suit function shows its unlock condition, switches to the enchant
                // toggle, hides the suit groups and tells the enchant component that its page is
                // active.
                if (!suitShow)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Suit), true);
                    m_Paging[1].Set(true,true);
                    for (int i = 0; i < arr_Suit.Length; i++)
                    {
                        arr_Suit[i].SetActive(false);
                    }
                    uiEnchant.paging = Paging.Enchant;
                }
                else
                {
                    m_Paging[0].Set(true,true);

                    for (int i = 0; i < arr_Suit.Length; i++)
                    {
                        arr_Suit[i].SetActive(true);
                    }
                    for (int i = 0; i < arr_Enchant.Length; i++)
                    {
                        arr_Enchant[i].SetActive(false);
                    }
                }
                break;
            case Paging.Enchant:
                // Activating the enchant toggle hides all three suit groups and shows the three
                // enchant groups, then informs the enchant component.
                m_Paging[1].Set(true,true);
     
                for (int i = 0; i < arr_Suit.Length; i++)
                {
                    arr_Suit[i].SetActive(false);
                }
                for (int i = 0; i < arr_Enchant.Length; i++)
                {
                    arr_Enchant[i].SetActive(true);
                }

                uiEnchant.paging = Paging.Enchant;
                break;

            default:
                break;
        }
    }
    #endregion
}
