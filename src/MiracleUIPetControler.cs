/*
 * Drives the pet screen. It builds one list item per row of the pet table, fills the first slots
 * with the hero's owned pets (sorted by power) and the rest with unowned pets, and keeps the
 * selection in the static curSelectPetIndex. It shows the selected pet's avatar model, name and
 * power, plus one of three right-hand pages. Owned pets occupy petItemList[0..petList.Count-1] in
 * petList order, so one index addresses both lists, and any index at or past petList.Count is an
 * unowned table entry. InitComponent must run first; InitPetList then loads the item prefab,
 * creates items, hooks buttons and calls RefreshPanel, which sorts, fills, picks the selection and
 * redraws both sides.
 */
using Proto;
using UnityEngine; 
using System.Collections.Generic;
using Net;
using System;
using System.Linq;

public class MiracleUIPetControler : MonoBehaviour
{
    /// <summary>
    /// Cast from PetInfo.elementType in ShowPetElement, so the declaration order is the numeric
    /// mapping: None is 0, Ground 1 and so on up to Dark 6. Reordering members changes which sprite
    /// each table value gets.
    /// </summary>
    public enum ElementType
    {
        None,
        Ground,
        Water,
        Fire,
        Wind,
        Ray,
        Dark
    }
    /// <summary>
    /// Cast from PetInfo.potentialType in ShowPetElement, so None is 0, B 1 and so on up to SSS 5.
    /// RefreshPetList sorts unowned pets by this raw value ascending, which puts B before SSS.
    /// </summary>
    public enum PotentialType
    {
        None,
        B,
        A,
        S,
        SS,
        SSS,
    }

    /// <summary>
    /// Values start at 1. The static selectPanelType holds one; the pet, elf and horse switch
    /// handlers set it, and it is reset to Pet when the panel is hidden.
    /// </summary>
    public enum Paneltype
    {
        None = 1,
        Pet = 2,
        Elf = 3,
        Horse = 4,
    }

    //提升按钮相关
    private UISprite refineIcon;
    /// <summary>
    /// refineIcon and stepUpIcon are the sprites on page buttons 1 and 2. OnEnable and OnBack swap
    /// them between normal and gray atlases according to whether the matching feature is unlocked.
    /// </summary>
    private UISprite stepUpIcon;
    public UILabel lab_Refine;

    /// <summary>
    /// Page buttons in fixed order: 0 property, 1 refine (opens the qualification panel), 2
    /// step-up. Every switch on a page index in this class relies on this order.
    /// </summary>
    private List<UIToggle> mBtnPages = new List<UIToggle>();
    public GameObject scrollViewObj;
    public UIScrollBar Scrollbar;
    private GameObject petListItemPrefab;

    /// <summary>
    /// One item per pet table row, created by SubInitPetList; the toggle on item i reports i to
    /// OnToggleChangeCallBack. RefreshPetList rewrites each slot's contents but does not add or
    /// remove slots.
    /// </summary>
    public List<MiracleUIPetItem> petItemList = new List<MiracleUIPetItem>();

    //激活宠物列表数据
    public Dictionary<int, PetInfo> petsInfo = new Dictionary<int, PetInfo>();

    /// <summary>
    /// Pairs a pet table row with whether the backpack currently holds enough activation items.
    /// ActivePetSort rebuilds these, and RefreshPetList sorts unowned pets by canActive first.
    /// </summary>
    public class PetInfoData
    {
        public bool canActive;
        public PetInfo petInfo = new PetInfo();
        public PetInfoData(PetInfo info, bool flag)
        {
            petInfo = info;
            canActive = flag;
        }
    }

    /// <summary>
    /// Keyed like petsInfo. ActivePetSort clears and refills it on each call, so it reflects
    /// backpack counts only as of the last refresh.
    /// </summary>
    public Dictionary<int, PetInfoData> petsInfoData = new Dictionary<int, PetInfoData>();
    List<MiracleUIPetItem> list = new List<MiracleUIPetItem>();
    /// <summary>
    /// Upper bound for the slot count computed at the top of RefreshPetList.
    /// </summary>
    static int maxPetNum = 10;
    /// <summary>
    /// Lets RefreshPanel run its initial-selection rules (first activatable pet, else the fighting
    /// pet) once per instance. After that, refreshes keep the current selection.
    /// </summary>
    bool isFirst = true;
    /// <summary>
    /// -1 means nothing is selected. It indexes petItemList, and petList too while it is below
    /// petList.Count. Being static, it outlives this component; OnDestroy resets it to 0, and most
    /// readers clamp it before use.
    /// </summary>
    public static int curSelectPetIndex = -1;
    public GameObject petListTipsLeftObj;
    public GameObject petListTipsRightObj;
    public GameObject exileBtnObj;
    public GameObject battleBtnObj;
    public GameObject btn_view;
    public GameObject btn_viewTips;
    public GameObject changeNameBtnObj;
    public GameObject InterFace_Left;

    //宠物属性
    public UISprite m_elementType;  //元素类型
    public UISprite m_potentialType;//潜力类型
    public UISprite m_potentialType1;//潜力类型
    public UISprite m_potentialType2;//潜力类型
    public GameObject changeNameObj;

    public GameObject skillInfoObj;

    public UITexture texture;
    public UISprite colorSprite;
    public UILabel petName;
    public UILabel petBattlePower;//宠物战力
    public UILabel battleLabel;//出战按钮文本

    uint lastPetModelID = 999;  //上一个模型ID

    /// <summary>
    /// Info ids of owned pets, rebuilt by ActivePetSort. RefreshPetList skips table rows whose key
    /// is in here, so owned pets are not listed twice.
    /// </summary>
    List<int> activePets = new List<int>();
    public GameObject m_PetCombination;

    public MiracleUIPetPropertyPanel petPropertyPanel;
    public MiracleUIPetQualificationPanel petQualificationPanel;
    public MiracleStepUpPanel petStepUpPanel;
    public MiracleUIPetSkillInfo petSkillInfo;
    public MiracleUIPetCombination petCombination;
    public MIracleUIPetBreakThrough petBreakThrough;
    private UIScrollView scrollview;

    /// <summary>
    /// The right-hand page currently shown. Each Show*Panel method hides this object, then shows
    /// its own page and stores it here, so only one page is visible at a time. Null means no page
    /// has been opened yet, which RefreshRightInfo treats as a reason to open the property page.
    /// </summary>
    private GameObject lastSelectPageObj;

    /// <summary>
    /// Static record of which of the three sibling panels is active.
    /// </summary>
    public static Paneltype selectPanelType = Paneltype.Pet;

    /// <summary>
    /// Page index (0–2) opened last. ShowPetPage and ResetLastState reopen it after a list rebuild,
    /// and it is forced to 0 whenever an unowned pet is shown.
    /// </summary>
    public int lastPanelIndex = 0;

    /// <summary>
    /// Guard so that InitComponent's lookups and hookups run once per instance.
    /// </summary>
    bool isinit = false;

    GameObject PetPanel;

    public GameObject ElfPanel;
    public GameObject HorsePanel;

    public GameObject SpriteTips;

    /// <summary>
    /// True only while the elf panel is showing; OnBtnElfClick sets it and the pet and horse
    /// switches clear it.
    /// </summary>
    public bool ElfPanelIsOpen = false;

    public GameObject UNActivationPropertyBG02;
    public GameObject ActivationPropertyBG02;
    public GameObject activeTips;
    public GameObject stepUpTips;
    public GameObject refineTips;

    /// <summary>
    /// Public and static, so these hooks can be invoked without a reference to this instance. Awake
    /// assigns them to SetBtnPetPrivewStatue and PetViewTips, and OnDestroy sets them to null.
    /// </summary>
    public static Action OnPetTotalScoreNtf;

    public static Action OnPetBreakThroughCallBack;

    /// <summary>
    /// Last page toggle accepted by OnClickPageEvent; when the refine page is refused, this toggle
    /// is switched back on.
    /// </summary>
    private UIToggle lastSelectPage;

    /// <summary>
    /// Target scrollbar value computed in SetSelectTargetPet: the selected slot's position as a
    /// fraction of the list length.
    /// </summary>
    private float scrollBar_y;

    /// <summary>
    /// Caches child objects and components by hierarchy path, builds the page-button list and the
    /// pet table reference, and hooks the scroll arrows. It returns at once after the first call,
    /// so public entry points call it to make sure the fields are populated. A renamed or moved
    /// child makes FindChild return null, and the following .gameObject or GetComponent access
    /// throws; isinit is already true by then, so later calls do not retry.
    /// </summary>
    public void InitComponent()
    {
        if (isinit)
            return;
        isinit = true;
        Transform trans = transform;
        scrollViewObj = trans.FindChild("PetList/Scroll View/Grid").gameObject;
        Scrollbar = trans.FindChild("PetList/Scroll View/Grid").GetComponent<UIScrollBar>();
        // The bar fills top to bottom and is attached as the scroll view's vertical bar, so
        // setting Scrollbar.value (as SetSelectTargetPet does) moves the list.
        Scrollbar.fillDirection = UIProgressBar.FillDirection.TopToBottom;
        scrollview = base.transform.FindChild("PetList/Scroll View").GetComponent<UIScrollView>();
        scrollview.verticalScrollBar = Scrollbar;
        petListTipsLeftObj = trans.FindChild("PetList/UI_TipsArrowUP").gameObject;
        petListTipsRightObj = trans.FindChild("PetList/UI_TipsArrowDown").gameObject;
        exileBtnObj = trans.FindChild("InterFace_Left/UI_ExileBtn").gameObject;
        battleBtnObj = trans.FindChild("InterFace_Left/UI_BattleBtn").gameObject;
        btn_view = trans.FindChild("InterFace_Left/btnview").gameObject;
        btn_viewTips = trans.FindChild("InterFace_Left/btnview/Tips").gameObject;
        InterFace_Left = trans.FindChild("InterFace_Left").gameObject;
        changeNameBtnObj = trans.FindChild("InterFace_Left/Avatar/UI_ChangeNameBtn").gameObject;
        m_elementType = trans.FindChild("InterFace_Left/Avatar/UI_PetNaturalAttr").GetComponent<UISprite>();
        m_potentialType = trans.FindChild("InterFace_Left/Avatar/UI_PetAppraisal").GetComponent<UISprite>();
        m_potentialType1 = trans.FindChild("InterFace_Left/Avatar/UI_PetAppraisal1").GetComponent<UISprite>();
        m_potentialType2 = trans.FindChild("InterFace_Left/Avatar/UI_PetAppraisal2").GetComponent<UISprite>();
        m_potentialType.spriteName = "UI_PetType_B";
        changeNameObj = trans.FindChild("InterFace_Left/ChangeName").gameObject;
        skillInfoObj = trans.FindChild("SkillInfo").gameObject;
        petName = trans.FindChild("InterFace_Left/Avatar/Label_CharactorName").GetComponent<UILabel>();
        petName.color = Color.white;
        petBattlePower = trans.FindChild("InterFace_Left/Avatar/UI_AvatarBG/Value_Score").GetComponent<UILabel>();
        petBattlePower.text = "";
        battleLabel = trans.FindChild("InterFace_Left/UI_BattleBtn/Label").GetComponent<UILabel>();
        texture = trans.FindChild("InterFace_Left/Avatar/AvatarTexture").GetComponent<UITexture>();

        petSkillInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetSkillInfo>(trans.FindChild("SkillInfo").gameObject);

        petPropertyPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetPropertyPanel>(trans.FindChild("InterFace_Right/Panel_Property").gameObject);

        petQualificationPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetQualificationPanel>(trans.FindChild("InterFace_Right/Panel_Qualification").gameObject);

        petStepUpPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleStepUpPanel>(trans.FindChild("InterFace_Right/Panel_StepUp").gameObject);

        petCombination = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetCombination>(trans.FindChild("PetCombination").gameObject);
        petBreakThrough = Singleton<ToolHelper>.Instance.GetComponentNeed<MIracleUIPetBreakThrough>(trans.FindChild("InterFace_Right/Panel_All").gameObject);

        // The order of insertion fixes the page indexes used everywhere else. The second button
        // opens the qualification panel in OnClickPageEvent's switch, even though its path names
        // it Skill and its label is lab_Refine.
        mBtnPages.Clear();
        mBtnPages.Add(trans.FindChild("InterFace_Right/PagingBtn/BtnProperty_Dark").GetComponent<UIToggle>());
        mBtnPages.Add(trans.FindChild("InterFace_Right/PagingBtn/BtnSkill_Dark").GetComponent<UIToggle>());
        mBtnPages.Add(trans.FindChild("InterFace_Right/PagingBtn/BtnQualification_Dark").GetComponent<UIToggle>());
        lab_Refine = trans.FindChild("InterFace_Right/PagingBtn/BtnSkill_Dark/Label").GetComponent<UILabel>();
        activeTips= trans.FindChild("InterFace_Right/PagingBtn/BtnProperty_Dark/Tips").gameObject;
        stepUpTips = trans.FindChild("InterFace_Right/PagingBtn/BtnQualification_Dark/Tips").gameObject;
        refineTips = trans.FindChild("InterFace_Right/PagingBtn/BtnSkill_Dark/Tips").gameObject;

        colorSprite = trans.FindChild("InterFace_Left/Avatar/UI_PetQualifition").GetComponent<UISprite>();
        SpriteTips = trans.parent.Find("BG/PagingBtns/Elf/Tips").gameObject;
        m_PetCombination = trans.FindChild("PetCombination").gameObject;
        UNActivationPropertyBG02 = trans.FindChild("InterFace_Right/Panel_Property/UNActivationPropertyBG02").gameObject;
        ActivationPropertyBG02 = trans.FindChild("InterFace_Right/Panel_Property/ActivationPropertyBG02").gameObject;
        PetPanel = gameObject;
        // The elf and horse panels are found by sibling position 1 and 2 under the same parent, so
        // reordering siblings in the hierarchy swaps which panel each switch shows.
        ElfPanel = trans.parent.GetChild(1).gameObject;
        HorsePanel = trans.parent.GetChild(2).gameObject;
        // Both arrows share ScrollPet, which tells them apart by reference; LateUpdate scrolls
        // while one is held.
        UIEventListener.Get(petListTipsLeftObj).onPress = ScrollPet;
        UIEventListener.Get(petListTipsRightObj).onPress = ScrollPet;
        // The whole pet table. Its count sets how many list items are created, and its keys are
        // compared with the info ids of owned pets.
        petsInfo = InfoMgr<PetInfo>.Instance.InfoDic;

        // Read from the page buttons, so these lines must follow the mBtnPages additions.
        refineIcon = mBtnPages[1].GetComponent<UISprite>();
        stepUpIcon = mBtnPages[2].GetComponent<UISprite>();
        // Runs last because it touches btn_view and petBreakThrough, both assigned above.
        SetBtnPetPrivewStatue();
    }

    /// <summary>
    /// Makes sure references exist, then binds each page button to OnClickPageEvent and the avatar
    /// texture to model dragging and tooltip closing. Because the static callbacks are assigned
    /// here, the most recently awakened instance receives them.
    /// </summary>
    public void Awake()
    {
        InitComponent();
        for (int i = 0; i < mBtnPages.Count; i++)
        {
            UIEventListener.Get(mBtnPages[i].gameObject).onClick = OnClickPageEvent;
        }
        UIEventListener.Get(texture.gameObject).onDrag = DragAvatar;
        UIEventListener.Get(texture.gameObject).onClick = CloseItemInfo;
        // Gives the qualification panel a back-reference to this controller.
        petQualificationPanel.uiPet = this;
        OnPetTotalScoreNtf = SetBtnPetPrivewStatue;
        OnPetBreakThroughCallBack = PetViewTips;
    }

    /// <summary>
    /// Closes the item tooltip if it is open. The argument is ignored, so internal callers pass
    /// null.
    /// </summary>
    public void CloseItemInfo(GameObject go)
    {
      if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
        {
            MiracleUIItemBoxInfo miracleUIItemBoxInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
            miracleUIItemBoxInfo.Close();
        }
    }

    //切换宠物页面
    public void OnBtnPageClick(GameObject go)
    {
        // Shows the pet panel and hides the other two. SubInitPetList only adds items if the grid
        // has fewer children than table rows; ResetLastState then restores the last page and
        // selection.
        selectPanelType = Paneltype.Pet;
        PetPanel.SetActive(true);
        ElfPanel.SetActive(false);
        HorsePanel.SetActive(false);
        SubInitPetList();
        ResetLastState();
        ElfPanelIsOpen = false;
    }

    //切换精灵页
    public void OnBtnElfClick(GameObject go)
    {
        //初始化组件
        InitComponent();
        // Switches to the elf panel, and tells the sprite manager, when present, to reset its
        // state.
        selectPanelType = Paneltype.Elf;
        PetPanel.SetActive(false);
        ElfPanel.SetActive(true);
        HorsePanel.SetActive(false);
        ElfPanelIsOpen = true;
        if (SpiritManager.Instance)
        {
            SpiritManager.Instance.SetDefultState();
        }
    }
    /// <summary>
    /// 切换
    /// </summary>
    /// <param name="go"></param>
    public void OnBtnHorseClick(GameObject go)
    {
        // Shows only the horse panel; unlike the pet switch, it rebuilds nothing.
        selectPanelType = Paneltype.Horse;
        PetPanel.SetActive(false);
        ElfPanel.SetActive(false);
        HorsePanel.SetActive(true);
        ElfPanelIsOpen = false;
    }

    /// <summary>
    /// 镜灵提醒
    /// </summary>
    public void SetElfPane()
    {
        // Defers the elf switch through a coroutine, so this must run on an active object for
        // StartCoroutine to work.
        StartCoroutine(ShowElfpanel());
    }

    /// <summary>
    /// Waits half a second of scaled time, then switches to the elf panel with a null sender.
    /// </summary>
    public System.Collections.IEnumerator ShowElfpanel()
    {
        yield return new WaitForSeconds(0.5f);
        OnBtnElfClick(null);
        yield break;
    }

    /// <summary>
    /// Runs each time the panel is shown. It refreshes the property page visibility, the look of
    /// the refine and step-up buttons by unlock state, and both red-dot tips.
    /// </summary>
    public void OnEnable()
    {
        InitComponent();
        // Both branches show the property panel and the left interface; the empty-list case only
        // adds a log line.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count == 0)
        {
            DebugUtil.Log("宠物不存在");
            petPropertyPanel.gameObject.SetActive(true);
            InterFace_Left.SetActive(true);
        }
        else
        {
            petPropertyPanel.gameObject.SetActive(true);
            InterFace_Left.SetActive(true);
        }

        // Refine button: normal atlas when PetRuneStoneAll is unlocked, gray otherwise.
        // OnClickPageEvent enforces the same unlock when the button is pressed.
        if(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetRuneStoneAll))
        {
            refineIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(refineIcon.atlas);
        }
        else
        {
            refineIcon.atlas= Singleton<ToolHelper>.Instance.ReplaceAtlasGray(refineIcon.atlas);
        }

        // The step-up button follows the PetStepUpAll unlock.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetStepUpAll))
        {
            stepUpIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(refineIcon.atlas);
        }
        else
        {
            stepUpIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(refineIcon.atlas);
        }

        UpdatePropertyTips();    


        UpdataStepUpTips();
        // The label colour mirrors the refine unlock: gray when locked, blue when unlocked.
        // MarkAsChanged makes NGUI rebuild the label with the new colour.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetRuneStoneAll))
        {
            lab_Refine.color = Singleton<ToolHelper>.Instance.GetGrayLabelColor();
            lab_Refine.MarkAsChanged();
        }
        else
        {
            lab_Refine.color = Singleton<ToolHelper>.Instance.GetBlueLabelColor();
            lab_Refine.MarkAsChanged();
        }
    }


    /// <summary>
    /// Same refresh as OnEnable, used when returning to this panel. The refine label colour is set
    /// together with its atlas, and the property tip is not updated.
    /// </summary>
    public void OnBack()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count == 0)
        {
            DebugUtil.Log("宠物不存在");
            petPropertyPanel.gameObject.SetActive(true);
            InterFace_Left.SetActive(true);
        }
        else
        {
            petPropertyPanel.gameObject.SetActive(true);
            InterFace_Left.SetActive(true);
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetRuneStoneAll))
        {
            refineIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(refineIcon.atlas);
            lab_Refine.color = Singleton<ToolHelper>.Instance.GetBlueLabelColor();
        }
        else
        {
            refineIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(refineIcon.atlas);
            lab_Refine.color = Singleton<ToolHelper>.Instance.GetGrayLabelColor();
        }

        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetStepUpAll))
        {
            stepUpIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(refineIcon.atlas);
        }
        else
        {
            stepUpIcon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(refineIcon.atlas);
        }

        UpdataStepUpTips();
    }

    /// <summary>
    /// Shows or hides the elf tab's tip marker, if it was found.
    /// </summary>
    public void ResetSpriteTips(bool flag)
    {
        if (SpriteTips)
        {
            SpriteTips.SetActive(flag);
        }
    }
    /// <summary>
    /// 初始化宠物列表
    /// </summary>
    public void InitPetList(Action action = null)
    {
        // Builds or refreshes the list. It loads the item prefab once, then creates items, hooks
        // the left buttons, fills and selects via RefreshPanel, lays out the grid, and finally
        // runs action, so action sees a filled list.
        DebugUtil.Log("open petui");
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count == 0)
        {
            DebugUtil.Log("激活宠物不存在");
        }
        else
        {
            // An unset index becomes 0 only when the hero owns pets; with none, it stays -1.
            curSelectPetIndex = (curSelectPetIndex == -1 ? 0 : curSelectPetIndex);
        }

        // When a pet is fighting, its position in petList replaces the previous selection.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
        {
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    curSelectPetIndex = i;
                }
            }
        }
        // The prefab is cached after the first load. Until the asynchronous load calls back, no
        // items exist, and the coroutines that wait on petItemList (WaitItemListInit,
        // SetSelectTargetPet) keep waiting.
        if (petListItemPrefab == null)
        {
            // Everything after the load runs inside the callback, so the same steps and the action
            // call appear in both branches.
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_PetItem", MiracleEnumType.TargetType.textureUI, typeof(GameObject), (UnityEngine.Object asset) =>
            {
                petListItemPrefab = (GameObject)asset;
                SubInitPetList();
                InitLeftPanel();
                RefreshPanel();
                scrollViewObj.GetComponent<UIGrid>().Reposition();
                if (action != null)
                {
                    action();
                }
                return;
            });
        }
        else
        {
            SubInitPetList();
            InitLeftPanel();
            RefreshPanel();
            scrollViewObj.GetComponent<UIGrid>().Reposition();
            if (action != null)
            {
                action();
            }
        }
    }

    //初始化宠物列表子项
    public void SubInitPetList()
    {
        // Items are created only while the grid has fewer children than table rows. Starting from
        // an empty grid, the first call leaves petItemList with one slot per table row, and later
        // calls add nothing.
        if (scrollViewObj.transform.childCount < petsInfo.Count)
        {
            for (int i = 0; i < petsInfo.Count; i++)
            {
                // NGUITools.AddChild instantiates the prefab under the grid, so with an empty grid
                // each item's sibling index equals its position in petItemList.
                GameObject item = NGUITools.AddChild(scrollViewObj, petListItemPrefab);
                if (item != null)
                {
                    MiracleUIPetItem petItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPetItem>(item);
                    petItem.InitCompnent();
                    list.Add(petItem);
                    if (petItem != null)
                    {
                        // NGUI binds the callback by method name through reflection, so renaming
                        // OnToggleChangeCallBack breaks this binding without a compile error. The
                        // sibling index is captured now as the single argument, so each toggle
                        // always reports the slot it was created in.
                        EventDelegate eventDelegate = new EventDelegate(this, "OnToggleChangeCallBack");
                        eventDelegate.parameters[0] = new EventDelegate.Parameter(item.transform.GetSiblingIndex());
                        petItem.petItemToggle.onChange.Add(eventDelegate);
                        petItemList.Add(petItem);
                    }
                }
            }
        }
    }

    //获取当前选择的宠物数据
    public Proto.PetData GetCurrentSelectedPetData()
    {
        // Returns the owned pet at the current index. It returns null when nothing is selected or
        // when the index points at an unowned slot (at or past petList.Count).
        if (curSelectPetIndex < 0)
        {
            return null;
        }
        else if (curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
        {
            return null;
        }
        else
        {
            return Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex];
        }
    }

    /// <summary>
    /// 选择宠物回调函数
    /// </summary>
    /// <param name="index"></param>
    public void OnToggleChangeCallBack(int index)
    {
        // Called by every item toggle, for both on and off changes.
        if(Singleton<MiracleHero>.Instance.OnLineHeroRole==null)
        {
            return;
        }

        // Any selection change first closes the item tooltip and the skill popup.
        CloseItemInfo(null);
        if(petSkillInfo != null)
        {
            petSkillInfo.gameObject.SetActive(false);
        }
        // Only the toggle being switched on acts; the off event from the previously selected item
        // falls through to the tip update.
        if(UIToggle.current.value)
        {
            // Unowned slot: show the inactive background, hide the exile and battle buttons, and
            // render the model from the table id kept on the item.
            if(petItemList[index].activeState==MiracleUIPetItem.ActiveState.DisActive|| petItemList[index].activeState==MiracleUIPetItem.ActiveState.CanActive)
            {
                DebugUtil.Log("未激活宠物属性显示");
                //行为表示宠物未激活
                UNActivationPropertyBG02.gameObject.SetActive(true);
                ActivationPropertyBG02.gameObject.SetActive(false);
                curSelectPetIndex = index;
                SetCurrentSelectedPet(null, petItemList[index].petInfoid);
                exileBtnObj.SetActive(false);
                battleBtnObj.SetActive(false);
                // The item's tip marker is lit only when the pet can be activated now.
                petItemList[curSelectPetIndex].Tips.SetActive(petItemList[index].activeState == MiracleUIPetItem.ActiveState.CanActive);
            }
            else
            {
                // Owned pet: exile appears only when PetExileAll is unlocked; battle always
                // appears.
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetExileAll))
                {
                    exileBtnObj.SetActive(false);
                }
                else
                {
                    exileBtnObj.SetActive(true);
                }

                battleBtnObj.SetActive(true);

                UNActivationPropertyBG02.gameObject.SetActive(false);
                ActivationPropertyBG02.gameObject.SetActive(true);
                curSelectPetIndex = index;
                // Guards the petList lookup. An owned-state slot past petList.Count calls
                // SetCurrentSelectedPet(null) with no table id instead.
                if (index < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                {
                    SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[index]);
                }
                else
                {
                    SetCurrentSelectedPet(null);
                }
            }
        }
        // Tips are refreshed for both on and off toggle events.
        UpdataStepUpTips();
    }

    /// <summary>
    /// 初始化左面板
    /// </summary>
    public void InitLeftPanel()
    {
        // The handlers are assigned rather than added, so repeated InitPetList calls do not stack
        // them.
        UIEventListener.Get(exileBtnObj).onClick = OnClickExileBtn;
        UIEventListener.Get(battleBtnObj).onClick = OnClickBattleBtn;
        UIEventListener.Get(changeNameBtnObj).onClick = OnClickChangeNameBtn;
        UIEventListener.Get(btn_view).onClick = OnPreViewClick;
    }

    //默认面板显示状态
    public void SetDefaultState()
    {
        // Resets the page buttons to property only; does nothing while the hero owns no pets.
        if (!CheckHasPet())
        {
            return;
        }
        foreach (var item in mBtnPages)
        {
            item.Set(false);
        }
        mBtnPages[0].Set(true);
    }

    /// <summary>
    /// Restores the last page button, rebuilds the list, then shows the selected owned pet. Does
    /// nothing without owned pets.
    /// </summary>
    public void ResetLastState()
    {
        if (!CheckHasPet())
        {
            return;
        }
        curSelectPetIndex = (curSelectPetIndex == -1 ? 0 : curSelectPetIndex);
        foreach (var item in mBtnPages)
        {
            item.Set(false);
        }
        // lastPanelIndex must be 0–2 to index mBtnPages.
        mBtnPages[lastPanelIndex].Set(true);


        // InitPetList runs RefreshPanel, which can change curSelectPetIndex before the next line
        // reads petList with it.
        InitPetList();
        SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
    }

    //如果选择的索引越界则选择第一个
    public void ChoseLastSelectPet()
    {
        // -1 becomes 0. An index past the owned pets shows that slot's table model; otherwise the
        // owned pet is shown.
        curSelectPetIndex = (curSelectPetIndex == -1 ? 0 : curSelectPetIndex);
        if (curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
        {
            SetCurrentSelectedPet(null, petItemList[curSelectPetIndex].petInfoid);
        }
        else
        {
            SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
        }
    }


    //检查是否有宠物
    public bool CheckHasPet()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count <= 0)
        {
            return false;
        }
        return true;
    }
    public void RefreshPanelWithSetCurrentPetToOnBattleOne()
    {
    }
    //刷新宠物列表提示箭头按钮
    public void RefreshPetListTipBtnObjs()
    {
        // Scroll arrows appear once the hero owns five or more pets; unowned slots are not
        // counted.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count >= 5)
        {
            petListTipsLeftObj.SetActive(true);
            petListTipsRightObj.SetActive(true);
        }
        else
        {
            petListTipsLeftObj.SetActive(false);
            petListTipsRightObj.SetActive(false);
        }
    }

    /// <summary>
    /// Re-marks each owned slot as fighting, assisting or neither from the current fight group.
    /// Example: with group {12, 15} and OnBattlePetId 12, slot id 12 shows the fighting mark, 15
    /// the assist mark, and other owned slots neither.
    /// </summary>
    public void UpdatePetFightState()
    {
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            // With no fight groups at all, the markers keep what they showed before; otherwise
            // currGroup indexes petFightGroup.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Count != 0)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[i].onBattleObj.SetActive(true);
                        petItemList[i].spr_Assist.gameObject.SetActive(false);
                    }
                    else
                    {
                        DebugUtil.Log(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId.ToString() + "是协战宠物");
                        petItemList[i].onBattleObj.SetActive(false);
                        petItemList[i].spr_Assist.gameObject.SetActive(true);
                    }
                }
                else
                {
                    petItemList[i].onBattleObj.SetActive(false);
                    petItemList[i].spr_Assist.gameObject.SetActive(false);
                }
            }
        }
    }
    //刷新宠物列表面板
    public void RefreshPanel(bool needRefresh = true, uint curPetinfo = 0)
    {
        // Skipped entirely while the panel is not active in the hierarchy, so a refresh requested
        // on a hidden panel has no effect until the next call.
        if (!gameObject.activeInHierarchy)
        {
            return;
        }
        // needRefresh sorts owned pets by power before filling. false keeps petList order (used
        // when a pet is added) and also refreshes the red-dot tips.
        if (needRefresh)
        {
            ActivePetSort();
            RefreshPetList();
        }
        else
        {
            DebugUtil.Log("新增,宠物列表不用排序");
            ActivePetSort(false);
            RefreshPetList();
            UpdatePropertyTips();       
            UpdataStepUpTips();
        }

        // No items yet (prefab not loaded) means no selection can be applied.
        if (petItemList.Count == 0)
        {
            return;
        }
        DebugUtil.Log("curSelectPetIndex:" + curSelectPetIndex + "active curPetinfo：" + curPetinfo);

        // From here there are two paths: an existing selection (a later refresh) or -1 (first
        // open).
        if (curSelectPetIndex != -1)
        {
            curSelectPetIndex = (curSelectPetIndex == -1 ? 0 : curSelectPetIndex);
            // An existing selection is clamped to the owned range: with 3 owned pets, an index of
            // 4 becomes 0.
            curSelectPetIndex = (curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count ? 0 : curSelectPetIndex);
            // A newly added pet (curPetinfo not zero) is selected by finding its info id in the
            // freshly filled petList.
            if (curPetinfo != 0)//新增宠物
            {
                for (int k = 0; k < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; k++)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[k].infoId == curPetinfo)
                    {
                        curSelectPetIndex = k;
                        DebugUtil.Log("after add new Pet curSelectPetIndex：" + curSelectPetIndex);
                        break;
                    }
                }
            }
            else if (isFirst)
            {
                // On this instance's first refresh, the first slot whose pet can be activated now
                // is preferred, else the fighting pet. The chosen index can be an unowned slot
                // past petList.Count.
                bool flag = false;
                for (int i = 0; i < petItemList.Count; i++)
                {
                    if (petItemList[i].activeState == MiracleUIPetItem.ActiveState.CanActive)
                    {
                        curSelectPetIndex = i;
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
                    {
                        for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; j++)
                        {
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[j].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                            {
                                curSelectPetIndex = j;
                                break;
                            }
                        }
                    }
                }
                DebugUtil.Log("curSelectPetIndex：" + curSelectPetIndex);
                isFirst = false;
            }
            else
            {
                // Later refreshes only update the red dots and activation checks in the wider pet
                // UI.
                DebugUtil.Log("列表再次刷新");
                MiracleUIPet petUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
                MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
                petUI.CheckPetCanActive();
                UpdatePropertyTips();
            }

            // Setting the toggle on fires its OnToggleChangeCallBack binding when it was off,
            // which updates the buttons and the model for that slot.
            petItemList[curSelectPetIndex].petItemToggle.value = true;

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count == 0)
            {
                SetCurrentSelectedPet(null, petItemList[curSelectPetIndex].petInfoid);
                return;
            }


            // The fighting pet's name is written to the label and to the player's pet HUD here.
            // RefreshLeftInfo at the end rewrites the label for the selected slot.
            Proto.PetData petData = null;
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                {
                    petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
                    break;
                }
            }
            if (petData != null)
            {
                SetCurrentSelectedPet(petData);
                // A custom name wins; an empty one falls back to the table's name text. The colour
                // prefix from GetNetPetBg is closed with NGUI's [-] tag.
                string lv = Singleton<ToolHelper>.Instance.ConvertByteToString(petData.name);
                if (lv == "")
                {
                    lv = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId).nameId);
                }
                petName.text = MiracleUIManager.Instance.GetNetPetBg(petData.currPotential.color.ToString()) + lv + "[-]";
                MiraclePlayerPetController playerPet = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePlayerPetController>(MiracleGameManager.Instance.m_player.gameObject);
                // The HUD text is updated only when a HUD exists for the hero's role id.
                if (Singleton<MiracleData>.Instance.petHud.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    MiracleHudInfo info = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(playerPet.pet.gameObject);
                    if (info != null)
                    {
                        if (petData.infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                        {
                            info.SetHudText(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, new string[] { MiracleUIManager.Instance.GetNetPetBg(petData.currPotential.color.ToString()) + lv + "[-]" }, MiracleEnumType.StableType.NAME, MiracleEnumType.TargetType.Pet);
                            info.SetBaseOffsetY(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, MiracleEnumType.TargetType.Pet);//宠物只有在这里面是玩家宠物具体ID
                        }
                    }
                }

            }
            else
            {
                // No fighting pet: the selected slot is clamped into the owned range, then its
                // table model is shown.
                curSelectPetIndex = (curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count ? 0 : curSelectPetIndex);
                SetCurrentSelectedPet(null, petItemList[curSelectPetIndex].petInfoid);
            }
            // Reopens the last page so the right side matches the new selection.
            ShowPetPage(lastPanelIndex);
        }
        else
        {
            // First-open path (index -1).
            DebugUtil.Log("第一次打开宠物列表");
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
            {
                // With a fighting pet: take the first activatable slot, else the fighting pet's
                // index.
                curSelectPetIndex = -1;
                bool flag = false;

                for (int i = 0; i < petItemList.Count; i++)
                {
                    if (petItemList[i].activeState == MiracleUIPetItem.ActiveState.CanActive)
                    {
                        curSelectPetIndex = i;
                        flag = true;
                        break;
                    }
                }

                if (!flag)
                {
                    for (int j = 0; j < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; j++)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[j].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                        {
                            curSelectPetIndex = j;
                            break;
                        }
                    }
                }

                // An index past the owned pets shows that slot's table model instead of an owned
                // pet.
                if (curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                {
                    Proto.PetData petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex];
                    DebugUtil.Log("<color=red>petIndex:" + curSelectPetIndex + petData.infoId + "</color>");
                    SetCurrentSelectedPet(petData);
                    if (Singleton<MiracleData>.Instance.petHud.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                    {
                        MiracleUINetPetInfo playerPetHUD = Singleton<MiracleData>.Instance.petHud[Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID].GetComponent<MiracleUINetPetInfo>();
                        if (playerPetHUD.enabled)
                        {
                            string lv = Singleton<ToolHelper>.Instance.ConvertByteToString(petData.name);
                            if (string.IsNullOrEmpty(lv))
                            {
                                PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
                                if (info != null)
                                {
                                    lv = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                                }
                            }
                            if (petData.infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                            {
                                playerPetHUD.InitRoleInfo(lv, MiracleUIManager.Instance.GetNetPetBg(petData.currPotential.color.ToString()));
                            }
                        }
                    }
                }
                else
                {
                    SetCurrentSelectedPet(null, petItemList[curSelectPetIndex].petInfoid);
                }
                ShowPetPage(lastPanelIndex);
            }
            else
            {
                // No fighting pet: start at 0, fall back to slot 0 if the index is out of range,
                // or show a table model when nothing is owned.
                curSelectPetIndex = (curSelectPetIndex == -1 ? 0 : curSelectPetIndex);
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count > 0)
                {
                    if (curSelectPetIndex != -1 && curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                    {
                        SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
                    }
                    else
                    {
                        curSelectPetIndex = 0;
                        petItemList[0].petItemToggle.value = true;
                        SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[0]);
                    }
                }
                else
                {
                    SetCurrentSelectedPet(null, petItemList[curSelectPetIndex].petInfoid);
                }
            }
        }

        // Both sides are redrawn once more for whatever selection the branches above settled on.
        RefreshLeftInfo();
        RefreshRightInfo();
    }

    /// <summary>
    /// 刷新当前触发的宠物（ storingRefresh 删除宠物时执行刷新）
    /// </summary>
    public void RefreshCurrentPet(bool deleteRefresh = false)
    {
        // With a selection, its item is toggled again and the pages are reset to property. The -1
        // branches follow RefreshPanel's first-open path, and deleteRefresh forces slot 0 after a
        // pet was removed.
        if (curSelectPetIndex != -1)
        {
            petItemList[curSelectPetIndex].petItemToggle.value = true;
            SetDefaultState();
        }
        else
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
            {
                if (deleteRefresh)
                {
                    curSelectPetIndex = 0;
                }

                if (curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                {
                    Proto.PetData newPetData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex];
                    SetCurrentSelectedPet(newPetData);
                    if (Singleton<MiracleData>.Instance.petHud.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                    {
                        MiracleUINetPetInfo playerPetHUD = Singleton<MiracleData>.Instance.petHud[Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID].GetComponent<MiracleUINetPetInfo>();
                        if (playerPetHUD.enabled)
                        {
                            string lv = Singleton<ToolHelper>.Instance.ConvertByteToString(newPetData.name);
                            if (string.IsNullOrEmpty(lv))
                            {
                                PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)newPetData.infoId);
                                if (info != null)
                                {
                                    lv = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
                                }                               
                            }
                            if (newPetData.infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                            {
                                playerPetHUD.InitRoleInfo(lv, MiracleUIManager.Instance.GetNetPetBg(newPetData.currPotential.color.ToString()));
                            }
                        }
                    }
                }
                else
                {
                    SetCurrentSelectedPet(null);
                    return;
                }

            }
            else
            {

                // No fighting pet: keep a valid owned index, else fall back to slot 0, else clear
                // the selection.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count > 0)
                {
                    if (curSelectPetIndex != -1 && curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                    {
                        SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
                    }
                    else
                    {
                        curSelectPetIndex = 0;
                        petItemList[0].petItemToggle.value = true;
                        SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[0]);
                    }
                }
                else
                {
                    SetCurrentSelectedPet(null);
                }

            }
        }
    }

    /// <summary>
    /// Turns on the first item's toggle, then shows the owned pet at curSelectPetIndex when any
    /// pets exist.
    /// </summary>
    public void SetSelectGuide()
    {
        petItemList[0].petItemToggle.value = true;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count > 0)
        {
            SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
        }
    }

    /// <summary>
    /// Closes the panel. It resets the panel type, destroys the avatar model, hides the UI, clears
    /// item tips and the bottom bar's pet tip data, and closes the qualification panel's save view
    /// if it is open.
    /// </summary>
    public void HideUIPetPanel(GameObject go)
    {
        TheSameCreate = false;
        selectPanelType = Paneltype.Pet;     
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPet);

        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petItemList[i].Tips.activeSelf)
            {
                petItemList[i].Tips.SetActive(false);
            }
        }

        // The bottom bar's pet tip is hidden only when the pet feature is unlocked and the bottom
        // bar exists.
        MiracleGameManager.Instance.GameUI.m_UIFunctionBottom.TipsPetdatas.Clear();
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
        {
            if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_UIFunctionBottom != null)
                MiracleGameManager.Instance.GameUI.m_UIFunctionBottom.ShowTips(false);
        }


        if (petQualificationPanel.SaveView111 != null && petQualificationPanel.SaveView111.activeSelf)
        {
            petQualificationPanel.SaveView111.SetActive(false);
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0)
        {
            uint t = Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId];
            uint now = Singleton<MiracleTime>.Instance.CurServerTime;
        }
    }

    /// <summary>
    /// 设置选择的宠物信息
    /// </summary>
    /// <param name="petData"></param>
    public void SetCurrentSelectedPet(Proto.PetData petData, int infoid = 0)
    {
        // With no owned pet, the model comes from the table row infoid, and an unknown id returns
        // without refreshing either side. The avatar texture is assigned in the callback, once the
        // model manager has produced it.
        if (petData == null)
        {
            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(infoid);
            if (info == null)
            {
                return;
            }

            lastPetModelID = (uint)info.id;
            Miracle3DUIModelManager.Instance.CreatePet3DModel(info.id, () =>
            {
                texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
                texture.gameObject.SetActive(true);
            });

            RefreshLeftInfo();
            RefreshRightInfo();
            return;
        }
        // Owned pets go through CreatePetModel, which also refreshes both sides.
        CreatePetModel(petData);
    }


    /// <summary>
    /// Builds the avatar for an owned pet and redraws both sides.
    /// </summary>
    public void CreatePetModel(Proto.PetData petData)
    {
        if (petData != null)
        {

            // The model is created only when the panel is active and petData is the pet at the
            // current index. Otherwise the texture is left as it was, but both sides are still
            // refreshed.
            if (curSelectPetIndex != -1 && gameObject.activeSelf && curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count&&Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]==petData)
            {
                lastPetModelID = petData.id;
                Miracle3DUIModelManager.Instance.CreatePet3DModel((int)petData.infoId, () =>
                {
                    texture.mainTexture = Miracle3DUIModelManager.Instance.FindTexture();
                    texture.gameObject.SetActive(true);
                });
            }
        }
        else
        {
            // A null pet hides the avatar texture.
            texture.gameObject.SetActive(false);
        }

        RefreshLeftInfo();
        RefreshRightInfo();
    }
    //激活宠物排序
    public void ActivePetSort(bool needSort = true)
    {
        // Rebuilds activePets and petsInfoData from the current hero state. With needSort, the
        // hero's petList itself is reordered, which changes which pet every owned slot index
        // refers to.
        activePets.Clear();
        if (needSort)
        {
            // Descending by power: 300, 500, 100 becomes 500, 300, 100.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Sort(delegate(PetData a, PetData b)
            {
                return b.power.CompareTo(a.power);
            });
        }

        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            activePets.Add((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId);
        }
        petsInfoData.Clear();
        foreach (var item in petsInfo)
        {
            // A row counts as activatable when the backpack holds at least activeItemnNum of
            // activeItemId; needing 30 and holding 30 counts.
            bool canActive = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.Value.activeItemId) >= item.Value.activeItemnNum;
            petsInfoData.Add(item.Key, new PetInfoData(item.Value, canActive));
        }
    }
    //宠物列表刷新整体宠物列表
    public void RefreshPetList()
    {
        // 0–5 owned pets give 5, 6–11 give 10, and anything higher is capped at maxPetNum (10).
        int length = (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count / 6 + 1) * 5;
        length = length > maxPetNum ? maxPetNum : length;
        if (petItemList.Count == 0)
        {
            return;
        }
        // petIndex carries over from the owned loop into the unowned loop, so unowned pets fill
        // the slots right after the owned ones.
        int petIndex = 0;

        //被激活的宠物
        for (petIndex = 0; petIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; petIndex++)
        {
            // Slot objects are named after the info id, for both owned and unowned entries.
            petItemList[petIndex].name = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[petIndex].infoId.ToString();
            petItemList[petIndex].gameObject.SetActive(true);
            petItemList[petIndex].SetPetListItem(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[petIndex]);

            // Same fighting/assist marking as UpdatePetFightState.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup.Count != 0)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup].Contains(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[petIndex].infoId))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[petIndex].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        petItemList[petIndex].onBattleObj.SetActive(true);
                        petItemList[petIndex].spr_Assist.gameObject.SetActive(false);
                    }
                    else
                    {

                        petItemList[petIndex].onBattleObj.SetActive(false);
                        petItemList[petIndex].spr_Assist.gameObject.SetActive(true);

                    }
                }
                else
                {
                    petItemList[petIndex].onBattleObj.SetActive(false);
                    petItemList[petIndex].spr_Assist.gameObject.SetActive(false);
                }
            }
            // Step 0 clears the star sprite and steps 1–5 pick the matching star sprite; any other
            // step leaves the previous one.
            switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[petIndex].step)
            {
                case 0:
                    petItemList[petIndex].SpriteStars.spriteName = "";
                    break;
                case 1:
                    petItemList[petIndex].SpriteStars.spriteName = "Mounts_Star01";
                    break;
                case 2:
                    petItemList[petIndex].SpriteStars.spriteName = "Mounts_Star02";
                    break;
                case 3:
                    petItemList[petIndex].SpriteStars.spriteName = "Mounts_Star03";
                    break;
                case 4:
                    petItemList[petIndex].SpriteStars.spriteName = "Mounts_Star04";
                    break;
                case 5:
                    petItemList[petIndex].SpriteStars.spriteName = "Mounts_Star05";
                    break;
            }
        }

        //未激活的宠物：可激活的优先，再按潜力排序
        List<KeyValuePair<int, PetInfoData>> sortedKeys = new List<KeyValuePair<int, PetInfoData>>(petsInfoData);
        int comNum = 0;
        // Unowned order: activatable rows first, then by potentialType ascending. List.Sort is not
        // stable, so rows equal on both keys may change places between refreshes.
        sortedKeys.Sort(delegate(KeyValuePair<int, PetInfoData> s1, KeyValuePair<int, PetInfoData> s2)
        {
            // The reversed compare puts true first: s1 true and s2 false gives
            // false.CompareTo(true) = -1, so s1 sorts earlier.
            comNum = s2.Value.canActive.CompareTo(s1.Value.canActive);
            if (comNum != 0)
            {
                return comNum;
            }
            comNum = s1.Value.petInfo.potentialType.CompareTo(s2.Value.petInfo.potentialType);
            if (comNum != 0)
            {
                return comNum;
            }
            return comNum;
        });
        // Owned rows are skipped via activePets, and each remaining row takes the next slot. This
        // needs petItemList to hold at least one slot per table row.
        foreach (var item in sortedKeys)
        {
                if (!activePets.Contains(item.Key))
                {
                    petItemList[petIndex].name = item.Key.ToString();
                    petItemList[petIndex].gameObject.SetActive(true);
                    petItemList[petIndex].SetPetInfoItem(item.Value.petInfo);
                    petIndex++;
                }
        }

        // The left buttons appear only when something is owned; exile also needs PetExileAll.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count > 0)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetExileAll))
            {
                exileBtnObj.SetActive(false);
            }
            else
            {
                exileBtnObj.SetActive(true);
            }
            battleBtnObj.SetActive(true);

            changeNameBtnObj.SetActive(true);
        }
        else
        {
            exileBtnObj.SetActive(false);
            battleBtnObj.SetActive(false);
            changeNameBtnObj.SetActive(false);
        }

        // Re-lays out the grid after slots were shown.
        scrollViewObj.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Ascending potential comparer, the same order as the second key of the unowned sort.
    /// </summary>
    public int PotentialComPare(PetInfo a, PetInfo b)
    {
        return a.potentialType.CompareTo(b.potentialType);
    }

    /// <summary>
    /// 刷新左面板根据选择的宠物
    /// </summary>
    public void RefreshLeftInfo()
    {
        //表示激活的宠物点击出现的内容
        if (curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count && curSelectPetIndex >= 0)
        {
            // Owned selection: the name, element, potential, power, battle-button text and quality
            // frame come from petList and the pet table.
            PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].infoId);
            // An empty custom name falls back to the table's name text.
            if (string.IsNullOrEmpty(Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].name)))
            {
                petName.text = Singleton<MiracleLanguageManager>.Instance.GetText(petInfo.nameId);
            }
            else
            {
                petName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].name);
            }
            ShowPetElement(petInfo);
            // The colour prefix depends on the pet's current potential colour and is closed with
            // [-].
            petName.text = MiracleUIManager.Instance.GetNetPetBg(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].currPotential.color.ToString()) + petName.text + "[-]";
            petName.MarkAsChanged();

            Proto.PetData petData = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex];
            petBattlePower.text = petData.power.ToString();
            petBattlePower.MarkAsChanged();

            // The battle button reads text 608 when the selected pet is the fighting one, and 607
            // otherwise, including when no pet is fighting.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId != 0)
            {
                for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].infoId == Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId)
                    {
                        battleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(608);
                    }
                    else
                    {
                        battleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(607);
                    }
                }
            }
            else
            {
                battleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(607);
            }

            battleLabel.MarkAsChanged();
            // Quality frame for colours 1–4; other values keep the previous sprite.
            switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].currPotential.color)
            {
                case 1:
                    colorSprite.spriteName = "PetQualification_Common";
                    break;
                case 2:
                    colorSprite.spriteName = "PetQualification_Excellent";
                    break;
                case 3:
                    colorSprite.spriteName = "PetQualification_Myth";
                    break;
                case 4:
                    colorSprite.spriteName = "PetQualification_Epic";
                    break;
            }
            colorSprite.MarkAsChanged();
        }
        else
        {
            //这个是显示未激活状态下点击
            lastPanelIndex = 0;          
            // Unowned selection: force the property page, because OnClickPageEvent refuses the
            // other pages for unowned pets.
            ShowPetPropertyPanel();
            mBtnPages[0].value = true;
            // The objects the property toggle activates are switched on directly, so the page
            // appears even without a toggle change event.
            List<GameObject> go = mBtnPages[0].gameObject.GetComponent<UIToggledObjects>().activate;
            for (int i = 0; i < go.Count; i++)
            {
                go[i].SetActive(true);
            }

            // The text comes from the table row stored on the item; power is blank and the frame
            // is the common one.
            int id = petItemList[curSelectPetIndex].petInfoid;
            PetInfo petInfo = InfoMgr<PetInfo>.Instance.GetInfo(id);
            ShowPetElement(petInfo);
            petName.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<PetInfo>.Instance.GetInfo(id).nameId);
            petBattlePower.text = "";
            petBattlePower.MarkAsChanged();
            battleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(607);
            battleLabel.MarkAsChanged();
            colorSprite.spriteName = "PetQualification_Common";
            colorSprite.MarkAsChanged();

            //改变右面板宠物状态显示
            for (int i = 0; i < petItemList.Count; i++)
            {
                // All item toggles are cleared, then the current one is set again only if its pet
                // is not owned.
                petItemList[i].petItemToggle.Set(false);
            }
            if (curSelectPetIndex < petItemList.Count && petItemList[curSelectPetIndex].activeState != MiracleUIPetItem.ActiveState.AlreadyActive)

                petItemList[curSelectPetIndex].petItemToggle.Set(true);
        }
    }

    /// <summary>
    /// 设置宠物属性
    /// </summary>
    public void ShowPetElement(PetInfo petInfo)
    {
        // Maps the table's element and potential values to sprites. Ray uses the thunder sprite,
        // and SS and SSS reuse the S sprite while lighting one or two extra sprites. Values
        // outside the enums leave the previous sprite, and the element icon is hidden only for
        // None.
        m_elementType.enabled = true;
        switch ((ElementType)petInfo.elementType)
        {
            case ElementType.None:
                {
                    m_elementType.spriteName = "";
                    m_elementType.enabled = false;
                    break;
                }
            case ElementType.Ground:
                {
                    m_elementType.spriteName = "Element_Land";
                    break;
                }
            case ElementType.Water:
                {
                    m_elementType.spriteName = "Element_Water";
                    break;
                }
            case ElementType.Fire:
                {
                    m_elementType.spriteName = "Element_Fire";
                    break;
                }
            case ElementType.Wind:
                {
                    m_elementType.spriteName = "Element_Wind";
                    break;
                }
            case ElementType.Ray:
                {
                    m_elementType.spriteName = "Element_Thunder";
                    break;
                }
            case ElementType.Dark:
                {
                    m_elementType.spriteName = "Element_Dark";
                    break;
                }
        }
        // The extra potential sprites are hidden first, so a previous SS or SSS pet does not leave
        // them lit.
        m_potentialType1.gameObject.SetActive(false);
        m_potentialType2.gameObject.SetActive(false);
        switch ((PotentialType)petInfo.potentialType)
        {
            case PotentialType.None:
                {
                    m_potentialType.spriteName = "";
                    break;
                }
            case PotentialType.B:
                {
                    m_potentialType.spriteName = "UI_PetType_B";
                    break;
                }
            case PotentialType.A:
                {
                    m_potentialType.spriteName = "UI_PetType_A";
                    break;
                }
            case PotentialType.S:
                {
                    m_potentialType.spriteName = "UI_PetType_S";
                    break;
                }
            case PotentialType.SS:
                {
                    m_potentialType.spriteName = "UI_PetType_S";
                    m_potentialType1.gameObject.SetActive(true);
                    break;
                }
            case PotentialType.SSS:
                {
                    m_potentialType.spriteName = "UI_PetType_S";
                    m_potentialType1.gameObject.SetActive(true);
                    m_potentialType2.gameObject.SetActive(true);
                    break;
                }
        }
    }

    bool TheSameCreate = false;
    /// <summary>
    /// 刷新右面板根据选择的宠物
    /// </summary>
    public void RefreshRightInfo()
    {
        //刷新不活跃预览
        if(petBreakThrough.gameObject.activeInHierarchy)
        {
            // Closes the breakthrough preview so it does not sit over the page being shown.
            petBreakThrough.gameObject.SetActive(false);
        }
        // Owned selection: reopen whichever page button is on.
        if (curSelectPetIndex < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count && curSelectPetIndex >= 0)
        {
            // Nothing opened yet: start on the property page.
            if (lastSelectPageObj == null)
            {
                lastPanelIndex = 0;
                ShowPetPropertyPanel();
                mBtnPages[0].value = true;
                return;
            }
            // Page index to panel: 0 property, 1 qualification, 2 step-up.
            for (int i = 0; i < mBtnPages.Count; i++)
            {
                if (mBtnPages[i].value)
                {
                    switch (i)
                    {
                        case 0:
                            ShowPetPropertyPanel();
                            break;
                        case 1:
                            ShowPetQualificationPanel();
                            break;
                        case 2:
                            ShowStepUpPanel();
                            break;
                    }
                }
            }
        }
        else
        {
            // Unowned selection: hide the page, clear all page toggles, and fall back to the
            // property page.
            DebugUtil.Log("未激活宠物属性，技能，洗练显示");
            //点击的是灰色宠物，显示宠物属性，此时相应的toggle保持是上次的位置
            if (null != lastSelectPageObj)
            {
                NGUITools.SetActive(lastSelectPageObj, false);
            }
            for (int i = 0; i < mBtnPages.Count; i++)
            {
                mBtnPages[i].value = false;
            }
            if (lastSelectPageObj != petPropertyPanel.gameObject || (lastPanelIndex >= 1))
            {
                lastPanelIndex = 0;
                ShowPetPropertyPanel();
                mBtnPages[0].value = true;
            }
            else
            {
                for (int i = 0; i < mBtnPages.Count; i++)
                {
                    if (mBtnPages[i].value)
                    {
                        switch (i)
                        {
                            case 0:
                                ShowPetPropertyPanel();
                                break;
                            case 1:
                                OnClickPageEvent(mBtnPages[0].gameObject);
                                break;
                            case 2:
                                OnClickPageEvent(mBtnPages[0].gameObject);
                                break;
                        }
                    }
                }

            }
        }
    }

    /// <summary>
    /// 单击按钮页面切换事件
    /// </summary>
    /// <param name="go"></param>
    public void OnClickPageEvent(GameObject go)
    {
        // Handles a page-button click. It closes the preview, refuses pages the selection cannot
        // use, keeps the buttons exclusive, and opens the matching page.
        DebugUtil.Log("点击：" + go.name);

        //在宠物预览下点击其他   对宠物预览做出操作
        if (petBreakThrough.gameObject.activeInHierarchy)
        {
            petBreakThrough.gameObject.SetActive(false);
        }
        // Finds the clicked button's index by component, then by object name; an unknown object
        // leaves it at -1.
        UIToggle newBtncomponent = go.GetComponent<UIToggle>();
        int index = -1;
        index = mBtnPages.IndexOf(newBtncomponent);
        if (index < 0)
        {
            foreach (var item in mBtnPages)
            {
                if (item.transform.name == go.name)
                {
                    index = mBtnPages.IndexOf(item);
                }
            }            
        }
        // Unowned pets may only use page 0; any other page shows an error text and returns to
        // property.
        if (petItemList[curSelectPetIndex].activeState != MiracleUIPetItem.ActiveState.AlreadyActive && index > 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001002));
            mBtnPages[0].value = true;
            return;
        }
        else if ((!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetRuneStoneAll)) && index==1)
        {
            // The refine page needs PetRuneStoneAll. On refusal, the previously accepted button is
            // turned back on, or property if there is none.
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.PetRuneStoneAll));
            if (lastSelectPage != null)
            {
                lastSelectPage.value = true;
                return;
            }
            else
            {
                mBtnPages[0].value = true;
                return;
            }
        }
        // Clears all buttons and turns on only the clicked one, so they stay mutually exclusive.
        for (int i = 0; i < mBtnPages.Count; i++)
        {
            mBtnPages[i].value = false;
        }
        newBtncomponent.value = true;
        DebugUtil.Log("lastPanelIndex:" + lastPanelIndex + " " + index);
        // Returns before changing pages when the index is outside the table range.
        if (curSelectPetIndex < 0 || curSelectPetIndex >= petsInfo.Count)
        {
            return;
        }

        if (index >= 0 && index < mBtnPages.Count)
        {
            mBtnPages[index].value = true;
            // Directly activates the objects listed in the chosen button's UIToggledObjects.
            List<GameObject> go1 = mBtnPages[index].gameObject.GetComponent<UIToggledObjects>().activate;
            for (int i = 0; i < go1.Count; i++)
            {
                go1[i].SetActive(true);
            }
        }
     

        // Remembered so that ShowPetPage and ResetLastState can reopen this page.
        lastPanelIndex = index;
        switch (index)
        {
            case 0:
                // Property shows every slot. Refine and step-up hide unowned slots and move the
                // selection to an owned pet via ShowPetActiveOnly.
                ShowPetActiveOnly(false);
                ShowPetPropertyPanel();
                break;
            case 1:
                ShowPetActiveOnly(true);
                ShowPetQualificationPanel();
                break;
            case 2:
                ShowPetActiveOnly(true);
                ShowStepUpPanel();
                break;
        }

        lastSelectPage = newBtncomponent;
    }

    /// <summary>
    /// 打开属性面板
    /// </summary>
    public void ShowPetPropertyPanel()
    {
        // Clamps the index into the item range. It then fills the property page from the owned pet
        // data or, for an unowned slot, from its table row plus the activation material.
        InitComponent();
        if (null != lastSelectPageObj)
        {
            NGUITools.SetActive(lastSelectPageObj, false);
        }
        if (curSelectPetIndex > petItemList.Count - 1 || curSelectPetIndex < 0)
        {
            curSelectPetIndex = 0;
        }
        if (petItemList.Count == 0)
        {
            return;
        }
        // Owned slots use PetData for stats and skills.
        if (petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.AlreadyActive)
        {
            UNActivationPropertyBG02.gameObject.SetActive(false);
            ActivationPropertyBG02.gameObject.SetActive(true);
            petPropertyPanel.SetPetData(GetCurrentSelectedPetData());
            petPropertyPanel.SetPetSkillData(GetCurrentSelectedPetData());
            lastSelectPageObj = petPropertyPanel.gameObject;
            lastSelectPageObj.SetActive(true);
        }
        else
        {
            // Unowned slots show the inactive background and the items needed to activate.
            UNActivationPropertyBG02.gameObject.SetActive(true);
            ActivationPropertyBG02.gameObject.SetActive(false);
            lastSelectPageObj = petPropertyPanel.gameObject;
            lastSelectPageObj.SetActive(true);
            petPropertyPanel.SetPetData(InfoMgr<PetInfo>.Instance.GetInfo(petItemList[curSelectPetIndex].petInfoid));
            petPropertyPanel.SetPetSkillData(InfoMgr<PetInfo>.Instance.GetInfo(petItemList[curSelectPetIndex].petInfoid));
            petPropertyPanel.SetActiveMaterialItem();
        }

    }

    /// <summary>
    /// 打开资质面板
    /// </summary>
    public void ShowPetQualificationPanel()
    {
        // Hides the previous page, then records, shows and refreshes the qualification panel.
        InitComponent();

        if (null != lastSelectPageObj)
        {
            NGUITools.SetActive(lastSelectPageObj, false);
        }
        lastSelectPageObj = petQualificationPanel.gameObject;
        lastSelectPageObj.SetActive(true);
        petQualificationPanel.RefreshPetProperty();

    }

    /// <summary>
    /// 打开进阶面板
    /// </summary>
    public void ShowStepUpPanel()
    {

        // Starts a wait for the item list, hides the previous page, and fills the step-up panel
        // from the selected owned pet, which is null for an unowned slot.
        InitComponent();
        StartCoroutine(WaitItemListInit());
        if (null != lastSelectPageObj)
        {
            NGUITools.SetActive(lastSelectPageObj, false);
        }
        lastSelectPageObj = petStepUpPanel.gameObject;
        lastSelectPageObj.SetActive(true);
        petStepUpPanel.RefreshPetStepUp(GetCurrentSelectedPetData());

    }

    /// <summary>
    /// Yields one frame at a time while the list is empty; yielding a plain value resumes on the
    /// next frame.
    /// </summary>
    public System.Collections.IEnumerator WaitItemListInit()
    {
        while (petItemList.Count == 0)
        {
            yield return petItemList.Count;
        }
    }
    /// <summary>
    /// Opens a page from code. It hides the preview, the previous page and all three panels, clears
    /// the buttons, opens the page at index and turns its button on. index must be 0–2.
    /// </summary>
    public void ShowPetPage(int index)
    {
        InitComponent();
        //在宠物预览下点击其他   对宠物预览做出操作
        if (petBreakThrough.gameObject.activeInHierarchy)
        {
            petBreakThrough.gameObject.SetActive(false);
        }
        if (null != lastSelectPageObj)
        {
            NGUITools.SetActive(lastSelectPageObj, false);
        }
        for (int i = 0; i < mBtnPages.Count; i++)
        {
            mBtnPages[i].value = false;
        }

        petPropertyPanel.gameObject.SetActive(false);
        petStepUpPanel.gameObject.SetActive(false);
        petQualificationPanel.gameObject.SetActive(false);

        lastPanelIndex = index;
        switch (index)
        {
            case 0:
                ShowPetPropertyPanel();
                break;
            case 1:
                ShowPetQualificationPanel();
                break;
            case 2:
                ShowStepUpPanel();
                break;
        }
        mBtnPages[index].value = true;
    }

    /// <summary>
    /// Handle of the running scroll-to-pet coroutine, kept so a new request can stop the old one.
    /// </summary>
    private Coroutine selectTargetPetRoutine;
    /// <summary>
    /// Restarts the scroll-to-pet coroutine so that two requests never run at once.
    /// </summary>
    public void RollToTargetSelect(int petInfoId)
    {
        if (selectTargetPetRoutine != null)
            StopCoroutine(selectTargetPetRoutine);
        selectTargetPetRoutine = StartCoroutine(SetSelectTargetPet(petInfoId));
    }

    /// <summary>
    /// Waits until items exist, then one more frame for layout. It then finds the slot holding
    /// petInfoId, selects it, and scrolls to it.
    /// </summary>
    public System.Collections.IEnumerator SetSelectTargetPet(int petInfoId)
    {
        while (petItemList.Count == 0)
        {
            yield return petItemList.Count;
        }
        // If no slot matches, slot 0 is selected while curSelectPetIndex keeps its previous value.
        int targetIndex = 0;
        yield return new WaitForEndOfFrame();
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petInfoId == petItemList[i].petInfoid)
            {
                targetIndex = i;
                curSelectPetIndex = targetIndex;
                break;
            }
        }
        petItemList[targetIndex].petItemToggle.Set(true);
        petItemList[targetIndex].SetSelectStatue(true);
        // Position as a fraction of the list: slot 7 of 10 gives (7 + 1) / 10 = 0.8.
        scrollBar_y = (targetIndex + 1) * 1f / (petItemList.Count * 1f);
        // When curSelectPetIndex is below 5 the bar jumps to 0; otherwise it tweens from 0 to
        // scrollBar_y over 0.3 seconds.
        if (curSelectPetIndex < 5)
        {
            Scrollbar.value = 0;
        }
        else
        {
            // iTween calls UpdateScrollBarValue by name on this GameObject on each update, so the
            // method name must stay in sync.
            iTween.ValueTo(gameObject, iTween.Hash("from", 0
                    , "to", scrollBar_y
                    , "onupdate", "UpdateScrollBarValue"
                    , "time", 0.3f)
                );
        }
    }

    /// <summary>
    /// Tween callback target; writes each tweened value to the bar.
    /// </summary>
    public void UpdateScrollBarValue(float value)
    {
        Scrollbar.value = value;
    }

    public void OnclickPetAltasBtn(GameObject go)
    {

    }


    /// <summary>
    /// Records the press state and which arrow is held. Releasing clears isPress, which stops
    /// LateUpdate's scrolling.
    /// </summary>
    public void ScrollPet(GameObject go, bool press)
    {
        isPress = press;

        if (isPress)
        {
            if (petListTipsLeftObj == go)
            {
                left = false;
            }
            else if (petListTipsRightObj == go)
            {
                left = true;
            }
        }
    }

    bool isPress = false;

    bool left = false;

    /// <summary>
    /// While an arrow is held, scrolls each frame by deltaTime, with the sign chosen by the arrow,
    /// so the speed does not depend on frame rate.
    /// </summary>
    public void LateUpdate()
    {
        if (isPress)
        {
            if (left)
            {
                scrollview.Scroll(Time.deltaTime);

            }
            else
            {
                scrollview.Scroll(-Time.deltaTime);
            }
        }
    }

    //上次一次点击的时间间隔
    float lastClickTime;
    /// <summary>
    /// Closes the tooltip and opens the pet combination panel.
    /// </summary>
    public void OnClickExileBtn(GameObject go)
    {

        CloseItemInfo(null);
        Proto.PetData data = GetCurrentSelectedPetData();

        m_PetCombination.SetActive(true);
        petCombination.OpenPanel();



    }

    /// <summary>
    /// Ignores clicks less than 0.3 s apart. Real time since startup is used, so time scaling does
    /// not affect this debounce.
    /// </summary>
    public void OnClickBattleBtn(GameObject go)
    {
        if (Time.realtimeSinceStartup - lastClickTime >= 0.3f)
        {
            lastClickTime = Time.realtimeSinceStartup;
            Proto.PetData data = GetCurrentSelectedPetData();
            if (data == null)
            {
                return;
            }

            // The hero's level must reach the table's battleLevel; otherwise an error text
            // formatted with the required level is shown.
            if ((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level < InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].infoId).battleLevel)
            {
                MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5261), InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].infoId).battleLevel));
                return;
            }
            DebugUtil.Log(petItemList[curSelectPetIndex].petInfoid.ToString() + " 出战");
            // Sends the fight request for the selected slot's info id; no local state changes
            // here.
            SetPetFightReq(petItemList[curSelectPetIndex].petInfoid);
        }
    }
    /// <summary>
    /// 宠物预览的点击
    /// </summary>
    /// <param name="go"></param>
    public void OnPreViewClick(GameObject go = null)
    {
        // Toggles between the breakthrough preview and the last page; ShowData refreshes the
        // preview either way.
        InitComponent();
        DebugUtil.Log("宠物预览");
        if (!petBreakThrough.gameObject.activeInHierarchy)
        {
            NGUITools.SetActive(lastSelectPageObj, false);
            petBreakThrough.gameObject.SetActive(true);
            petBreakThrough.ShowData();

        }
        else
        {
            petBreakThrough.gameObject.SetActive(false);
            NGUITools.SetActive(lastSelectPageObj, true);
            petBreakThrough.ShowData();
        }
    }


    /// <summary>
    /// Toggles the rename view. When it opens, it is given the selected owned pet's info id; for
    /// unowned slots its id is left unchanged.
    /// </summary>
    public void OnClickChangeNameBtn(GameObject go)
    {
        changeNameObj.SetActive(!changeNameObj.activeSelf);
        if (changeNameObj.activeSelf)
        {
            MiracleUIPetChangeName changeName = changeNameObj.GetComponent<MiracleUIPetChangeName>();
            if (changeName != null)
            {
                Proto.PetData petData = GetCurrentSelectedPetData();
                if (petData != null)
                {
                    changeName.petId = petData.infoId;
                }

            }
        }

    }

    //宠物属性面板
    public void OnClickCommonSkillBtn(GameObject go)
    {
        // Toggles the skill popup and fills it with the table's main skill for the selected owned
        // pet.
        skillInfoObj.SetActive(!skillInfoObj.activeSelf);
        if (skillInfoObj.activeSelf)
        {
            Proto.PetData petData = GetCurrentSelectedPetData();
            if (petData == null)
            {
                return;
            }
            PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
            if (info != null)
            {
                petSkillInfo.SetPetSkillInfo(info.mainSkill, petData);
            }

        }
    }


    /// <summary>
    /// Forwards drag deltas on the avatar texture to the 3D model manager.
    /// </summary>
    public void DragAvatar(GameObject go, Vector2 v)
    {
        Miracle3DUIModelManager.Instance.OnDrag(v);

    }
    public void OnDisable()
    {
    }

    public void OnMoveOut()
    {

    }

    /// <summary>
    /// Static state survives this object. The index is reset to 0 and the static callbacks are
    /// dropped, so nothing invokes this destroyed instance; the avatar model is destroyed while its
    /// manager still exists.
    /// </summary>
    public void OnDestroy()
    {
        lastSelectPageObj = null;
        curSelectPetIndex = 0;
        if (Miracle3DUIModelManager.Instance)
        {
            Miracle3DUIModelManager.Instance.Destroy3DModel();
        }
        OnPetTotalScoreNtf = null;
        OnPetBreakThroughCallBack = null;
    }


    #region request

    /// <summary>
    /// Requests activation of a table pet; it only sends, and nothing local changes here.
    /// </summary>
    public void ActivePetReq(int petInfoId)
    {
        DebugUtil.Log("宠物激活");
        CmdPetActiveReq req = new CmdPetActiveReq();
        req.petInfoId = (uint)petInfoId;
        // Serialised with the message code passed here, unlike the other requests, which take it
        // from their Message type.
        byte[] send = BaseMessage.Instance.GetData<CmdPetActiveReq>(req, 2235);
        NetClient.Instance.SendData(send);

    }
    /// <summary>
    /// Sends the fight request; infoid defaults to 1 when omitted.
    /// </summary>
    public void SetPetFightReq(int infoid = 1)//设置当前的宠物
    {
        DebugUtil.Log("发送出战请求:" + infoid);
        CmdPetSetCurrentPetReq req = new CmdPetSetCurrentPetReq();
        req.infoId = (uint)infoid;
        byte[] sendMsg = Message<PetSetCurrentPetMessage>.Instance.GetData<CmdPetSetCurrentPetReq>(req);
        NetClient.Instance.SendData(sendMsg);
    }

    /// <summary>
    /// Asks the server to switch the active pet group; currGroup is not changed here.
    /// </summary>
    public void ChangePetGroupReq(uint groupIndex)
    {
        DebugUtil.Log("改变宠物组合请求");
        CmdPetChangeGroupReq req = new CmdPetChangeGroupReq();
        req.groupIndex = groupIndex;
        byte[] sendMsg = Message<PetChangeGroup>.Instance.GetData<CmdPetChangeGroupReq>(req);
        NetClient.Instance.SendData(sendMsg);
    }


    /// <summary>
    /// Sends a step-up request for a pet info id.
    /// </summary>
    public void StepUpPetReq(uint petInfoId)
    {
        DebugUtil.Log("进阶请求");
        CmdPetStepUpReq req = new CmdPetStepUpReq();
        req.petInfoId = petInfoId;
        byte[] sendMsg = Message<PetStepUpReq>.Instance.GetData<CmdPetStepUpReq>(req);
        NetClient.Instance.SendData(sendMsg);
    }

    #endregion


    /// <summary>
    /// 宠物技能中的已激活和未激活的区分
    /// </summary>
    /// <param name="active"></param>
    public void ShowPetActiveOnly(bool active = false)
    {
        // false shows every slot; true hides slots at or past petList.Count, so only owned pets
        // remain.
        for (int i = 0; i < petItemList.Count; i++)
        {

            if (active == false)
            {
                petItemList[i].gameObject.SetActive(true);
            }
            else
            {
                if (i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
                {
                    petItemList[i].gameObject.SetActive(true);
                }
                else
                {
                    petItemList[i].gameObject.SetActive(false);
                }
            }


        }
        // With unowned slots hidden, the selection is moved into the owned range and that pet is
        // shown.
        if (active)
        {
            if (curSelectPetIndex > Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count - 1)
            {
                curSelectPetIndex = 0;
            }
            SetCurrentSelectedPet(Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex]);
        }
        // Lays out the grid again after slots changed visibility.
        scrollViewObj.GetComponent<UIGrid>().Reposition();
    }

    //检测宠物是否可以进阶
    public bool CheckPetCanStepUp()
    {
        //当前拥有的
        int oweCount = 0;
        //当前的由于先前拥有的进阶数已经清空需要计算
        int sumCount = 0;
        // True when the selected owned pet is below its last step and the backpack holds enough of
        // its activation item plus common material for the next step.
        PetInfo info = null;
        Proto.PetData data = null;
        if (petItemList.Count == 0)
        {
            return false;
        }
        if (curSelectPetIndex == -1)
        {
            curSelectPetIndex = 0;
        }
        // Only owned slots can step up; -1 is treated as slot 0.
        if (petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.AlreadyActive)
        {
            info = InfoMgr<PetInfo>.Instance.GetInfo(petItemList[curSelectPetIndex].petInfoid);
            data = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex];
            // Once step reaches StepItemNum.Length there is no further cost entry, so the pet is
            // at its last step.
            if (data.step < info.StepItemNum.Length)
            {
                oweCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.activeItemId);
                sumCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.CommonMaterialItem);
                // Example: at step 2 with StepItemNum[2] = 40, 30 activation items and 12 common
                // materials give 42 ≥ 40, so the result is true.
                if ((oweCount + sumCount) >= info.StepItemNum[data.step])
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// 属性界面气泡更新
    /// </summary>
    public void UpdatePropertyTips()
    {
        // The activation tip follows the helper's level-up check, called with 0.
        bool atFlag = Singleton<ToolHelper>.Instance.CheckPetCanLevelUp(0);
        activeTips.SetActive(atFlag);
    }
    /// <summary>
    /// 进阶洗练界面气泡更新
    /// </summary>
    public void UpdataStepUpTips()
    {
        // Sets the activation and step-up tips for the selected slot according to its state.
        if (petItemList.Count == 0)
        {
            return;
        }
        // -1 is treated as slot 0.
        if (-1 == curSelectPetIndex || curSelectPetIndex > petItemList.Count)
        {
            curSelectPetIndex = 0;
        }
        // Can activate: only the activation tip is shown.
        if (petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.CanActive)
        {
            stepUpTips.SetActive(false);
  
            activeTips.SetActive(true);
        }
        else if (petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.AlreadyActive)
        {
            activeTips.SetActive(Singleton<ToolHelper>.Instance.CheckPetCanLevelUp(0));
            stepUpTips.SetActive(CheckPetCanStepUp());
        }
        // Not activatable: both tips are off.
        if (petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.DisActive)
        {
            activeTips.SetActive(false);
            stepUpTips.SetActive(false);
        }

    }

    /// <summary>
    /// 宠物锤子小红圈
    /// </summary>
    public void UpdataItemGridRedPoint()
    {
        // Clears every item's tip, then lights the selected owned pet's tip if it can activate,
        // level up or step up.
        ResetGridRedPoint();

        bool upFlag = false;

        // The checks stop at the first true: activation, then level-up for this pet's level, then
        // step-up.
        upFlag = petItemList[curSelectPetIndex].activeState == MiracleUIPetItem.ActiveState.CanActive;

        if (!upFlag)
        {
            upFlag = Singleton<ToolHelper>.Instance.CheckPetCanLevelUp(petItemList[curSelectPetIndex].currpetdata.level);
        }
        if (!upFlag)
        {
            upFlag = CheckPetCanStepUp();
        }
        // Unowned slots end here, with their tips cleared.
        if (curSelectPetIndex >= Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count)
        {
            return;
        }

        // Shown only while the pet's level is below the hero's level + 50: with the hero at 40, a
        // pet at 89 lights it but a pet at 90 does not.
        if (upFlag && Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[curSelectPetIndex].level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level + 50)
        {
            petItemList[curSelectPetIndex].Tips.gameObject.SetActive(true);
        }
        else
        {
            petItemList[curSelectPetIndex].Tips.gameObject.SetActive(false);
        }


    }
    /// <summary>
    /// 重置Item的箭头
    /// </summary>
    public void ResetGridRedPoint()
    {
        // Hides every item tip that is visible in the hierarchy.
        for (int i = 0; i < petItemList.Count; i++)
        {
            if (petItemList[i].Tips.activeInHierarchy)
            {
                petItemList[i].Tips.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 设置宠物放逐和预览
    /// </summary>
    public void SetBtnPetPrivewStatue()
    {
        // Target of OnPetTotalScoreNtf. It shows the preview button and refreshes the preview
        // data; when the pet UI is open, it also refreshes its red dots and the preview tip.
        btn_view.SetActive(true);
        if(petBreakThrough!=null)
        {
            DebugUtil.Log("<color=yellow> PetTotalScoreNtf CallBack</color>");
            petBreakThrough.ShowData();
        }
        // The red-dot refresh and preview tip run only while the pet UI is active.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
        {
            MiracleUIPet petUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(MiracleEnumType.UIType.UIPet);
            MiracleGameManager.Instance.GameUI.UpdateParterRedPoint();
            petUI.CheckPetCanActive();
            PetViewTips();
        }

    }

    /// <summary>
    /// Lights the preview button's tip when the helper reports a breakthrough is possible at the
    /// hero's total level. Also the target of OnPetBreakThroughCallBack.
    /// </summary>
    public void PetViewTips()
    {
        bool scoreFlag = Singleton<ToolHelper>.Instance.IsPetCanBreakthrough((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalLevel);
        btn_viewTips.SetActive(scoreFlag);
    }

}
