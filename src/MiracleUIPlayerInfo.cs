/*
 * Runs a character panel with seven tab buttons, where each tab shows one child page: role data,
 * skills, equipment enhancement, transfer, energy shield, runes or suit. Init looks up the child
 * objects once and fills parallel per-tab arrays, and Start then wires the click handlers. A tab
 * click goes from ClickPageEvt (find the tab, check that its feature is unlocked, guard unsaved
 * skill configuration) to ClickPageACt (highlight the tab, dispatch to a Show method). Each Show
 * method hides the page held in temp, sets the header text and records its own page in temp. The
 * Refresh methods toggle tip markers on the tab buttons based on helper queries.
 */
using System;
using System.Text;
using UnityEngine;
using Proto;


public class MiracleUIPlayerInfo : MonoBehaviour
{
    #region
    public MiracleUIRoleDataInfo m_RoleData;
    public MiracleUISkillControl m_SkillControl;
    public MiracleUIEnhanceInfo m_enhanceInfo;
    public MiracleUITransfer m_TransferInfo;
    public MiracleUIEnergyShield m_EnergyShield;
	
	public MiracleUIRuneControler m_RuneControler;

    public MiracleUISuitManager m_suitManager;
    public MircaleUIEnchant m_enchant;

    /// <summary>
    /// Number of tabs and the length of every per-tab array. Tab index i maps to the child
    /// "PagingBtn/BtnNum0{i+1}_Dark", so it only works while the count stays at nine or fewer.
    /// </summary>
    private readonly int m_BtnCount = 7;

    #endregion

    #region

    private GameObject m_Close;

    /// <summary>
    /// Tab button roots, indexed 0 to 6. ClickPageEvt turns a clicked object back into an index by
    /// searching this array.
    /// </summary>
    public GameObject[] m_BtnPages;

    /// <summary>
    /// Highlight object per tab. At most one is active after LightBtn or ClickPageACt runs.
    /// </summary>
    private GameObject[] m_brights;
    /// <summary>
    /// Index of the tab whose page is currently shown, or -1 when none is. ClickPageACt skips its
    /// work when the requested tab equals this value. Resetting it to -1 forces the next click to
    /// rebuild the page.
    /// </summary>
    private int lastIdx = -1;
    /// <summary>
    /// Tab index resolved by the latest ClickPageEvt. It stays set while a confirm box is pending
    /// so that ClickPageACt can finish the switch later.
    /// </summary>
    private int curpage = -1;

    /// <summary>
    /// Mark sprites and labels per tab. UpdateBtnState restyles them to show whether the tab's
    /// feature is unlocked.
    /// </summary>
    private UISprite[] m_btnSprs;
    private UILabel[] m_btnLabs;

    public UILabel m_HeadLabel;

    /// <summary>
    /// Body slot preselected for the next enhancement page. SetSelectBodyPos writes it, and
    /// ShowEnhanceDetail reads it and then resets it to the right weapon.
    /// </summary>
    private Proto.BodyPosition pos = Proto.BodyPosition.BodyPosition_WeaponRight;

    private GameObject m_SkillUpLevelSpr;
    private GameObject m_playerTips;
    #endregion 

    private GameObject m_shelter;

    /// <summary>
    /// Root object of the page currently shown. Every Show method deactivates it before replacing
    /// it, which keeps only one page visible at a time.
    /// </summary>
    private GameObject temp;


    private GameObject AchTips;

	private GameObject m_EnchanceTips;
	private GameObject m_TransferTips;
    private GameObject m_shieldTips;
	public GameObject m_runeTips;
    public GameObject m_suitTips;

    private bool init = false;

    private int m_linkPage;

    private Animator animator;

    /// <summary>
    /// Sub-page used when tab 2 is opened by a click (0 Strength, 1 AddTO, 2 Inlay). Values of 3 or
    /// more collapse to 0, so 2 stays 2 but 5 becomes 0. Negative values pass through unchanged.
    /// </summary>
    public int LinkPage
    {
        get { return m_linkPage; }
        set
        {
            if (value < 3)
                m_linkPage = value;
            else
                m_linkPage = 0;
        }
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Looks up child objects and components once. The init flag makes repeat calls no-ops, so
    /// public entry points such as ClickPageEvt and RefreshPlayerTipState can call Init first
    /// without redoing the lookups.
    /// </summary>
    public void Init()
    {
        if (init) return;

        init = true;

        Transform t = transform; 

        m_Close = t.FindChild("MainBG/BtnClose").gameObject;
        m_shelter = t.FindChild("MainBG/UIShelter").gameObject;
        m_HeadLabel = t.FindChild("MainBG/Label").GetComponent<UILabel>();

        m_RoleData = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRoleDataInfo>(t.FindChild("Charactor").gameObject);
        m_SkillControl = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISkillControl>(t.FindChild("SkillConfigureUI").gameObject);
        m_enhanceInfo = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIEnhanceInfo>(t.FindChild("EquipEnhance").gameObject);

        m_playerTips = t.FindChild("PagingBtn/BtnNum01_Dark/Tips").gameObject;
        m_SkillUpLevelSpr = t.FindChild("PagingBtn/BtnNum02_Dark/Tips").gameObject;
		m_EnchanceTips = t.FindChild("PagingBtn/BtnNum03_Dark/Tips").gameObject;
		m_TransferTips = t.FindChild("PagingBtn/BtnNum04_Dark/Tips").gameObject;
        m_shieldTips = t.FindChild("PagingBtn/BtnNum05_Dark/Tips").gameObject;
		m_runeTips = t.FindChild("PagingBtn/BtnNum06_Dark/Tips").gameObject;
        m_suitTips = t.FindChild("PagingBtn/BtnNum07_Dark/Tips").gameObject;
		
        m_TransferInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITransfer>(t.FindChild("Transfer").gameObject);
        m_EnergyShield = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEnergyShield>(t.FindChild("EnergyShield").gameObject);
		
		m_RuneControler = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRuneControler>(t.FindChild("Rune").gameObject);
        m_suitManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISuitManager>(t.FindChild("Suit").gameObject);
        // The suit manager and the enchant component are read from the same "Suit" child, so both
        // live on one page.
        m_enchant = Singleton<ToolHelper>.Instance.GetComponentNeed<MircaleUIEnchant>(t.FindChild("Suit").gameObject);
        AchTips = t.FindChild("Charactor/Right/PlayerInfo_Main/CharactorInfo_BG/Lab/Lab_AchievementSprite/Tips").gameObject;

        // The role page starts as the current page, matching ResetBagData, which treats role data
        // as the default view.
        temp = m_RoleData.gameObject;

        m_BtnPages = new GameObject[m_BtnCount];
        m_brights = new GameObject[m_BtnCount];

        m_btnSprs = new UISprite[m_BtnCount];
        m_btnLabs = new UILabel[m_BtnCount];

        for (int i = 0; i < m_BtnCount; i++)
        {
            // For example, i = 0 resolves "PagingBtn/BtnNum01_Dark" and i = 6 resolves
            // "PagingBtn/BtnNum07_Dark". These are the same roots that own the Tips children
            // cached above.
            m_BtnPages[i] = t.FindChild("PagingBtn/BtnNum0" + (i + 1).ToString() + "_Dark").gameObject;
            if (null != m_BtnPages[i])
            {
                m_btnSprs[i] = m_BtnPages[i].transform.FindChild("Mark").GetComponent<UISprite>();
                m_brights[i] = m_BtnPages[i].transform.FindChild("Bright").gameObject;
                m_btnLabs[i] = m_BtnPages[i].transform.FindChild("Label").GetComponent<UILabel>();
                // Every highlight starts off, and the tab's look is set from its unlock state
                // right away, before any refresh is called.
                m_brights[i].SetActive(false);

                SetBtnPageActive(i);
            }
        }
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// Called when returning to this panel. It recomputes all tip markers and tab states before
    /// letting the role and suit pages restore themselves.
    /// </summary>
    public void OnBack()
    {
        RefreshState();
        m_RoleData.OnBack();
        m_suitManager.OnBack();
    }

    /// <summary>
    /// Clears the shown-tab record and the enhancement sub-page so the next visit starts fresh. If
    /// the skill page was open, the prompt box receives NotEvent(null). Energy shield auto-upgrade
    /// is also halted.
    /// </summary>
    public void OnMoveOut()
    {
        lastIdx = -1;
        LinkPage = 0;

        if (m_SkillControl.gameObject.activeSelf)
        {
            MiracleConfirmBox cfBox = MiracleUIManager.Instance.GetUIRoot<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox);
            if (cfBox != null)
            {
                cfBox.NotEvent(null);
            }
        }

        if(m_EnergyShield != null)
        {
            m_EnergyShield.StopAutoUpgrade();
        }
    }

    /// <summary>
    /// Recomputes every tab's tip marker and then restyles all tab buttons. The early return only
    /// skips the restyle when the tab array has not been built.
    /// </summary>
    public void RefreshState()
    {
        RefreshSkillTipState();
        RefreshPlayerTipState();
        RefreshEnchanceTipState();
        RefreshTransferTipState();
        RefreshShieldTipState();
        RefreshRuneTipsState();
        RefreshSuitTipsState();

        if (m_BtnPages == null || m_BtnPages.Length <= 0) return;

        for (int i = 0; i < m_BtnPages.Length; i++)
            SetBtnPageActive(i);
    }

    /// <summary>
    /// Maps a tab index to its unlock feature; an index outside 0 to 6 keeps None. Tab 6 counts as
    /// unlocked when either Suit or Enchant is unlocked, matching the gate in ClickPageEvt.
    /// </summary>
    public void SetBtnPageActive(int i)
    {
        MiracleEnumType.FunctionPushType type = MiracleEnumType.FunctionPushType.None;
        switch (i)
        {
            case 0:
                {
                    type = MiracleEnumType.FunctionPushType.Player;
                    break;
                }
            case 1:
                {
                    type = MiracleEnumType.FunctionPushType.Skill;
                    break;
                }
            case 2:
                {
                    type = MiracleEnumType.FunctionPushType.StrengthAll;
                    break;
                }
            case 3:
                {
                    type = MiracleEnumType.FunctionPushType.Tranfer;
                    break;
                }
            case 4:
                {
                    type = MiracleEnumType.FunctionPushType.EnergyShield;
                    break;
                }
            case 5:
                {
                    type = MiracleEnumType.FunctionPushType.Rune;
                    break;
                }
            case 6:
                {
                    type = MiracleEnumType.FunctionPushType.Suit;
                    break;
                }
        }
        bool active = MiracleFunctionPushManager.Instance.IsFuncPush(type);

        if (6 == i)
        {
            active = active || MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant);
        }

        Singleton<ToolHelper>.Instance.UpdateBtnState(active, m_btnSprs[i], m_btnLabs[i]);
    }

    /// <summary>
    /// Calls Init first because it reads m_playerTips and m_RoleData, which only Init assigns.
    /// </summary>
    public void RefreshPlayerTipState()
    {
        Init();

        if (null != m_playerTips)
        {
            // The honor marker shows when an achievement can be claimed, or when honor can be
            // upgraded and the Title feature is unlocked.
            bool isHonorShow = Singleton<ToolHelper>.Instance.IsCanGetAchievement() ||
                (Singleton<MiracleHero>.Instance.OnLineHeroRole.CanUpgradeHonor() && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title));

            if (m_RoleData.m_points != null && null != m_RoleData.m_points[0])
            {
                m_RoleData.m_points[0].SetActive(isHonorShow);
            }
            // The conditional operator binds looser than ||, so this reads as (any of the four
            // checks) ? true : isHonorShow. It equals the four checks OR'd with isHonorShow: all
            // false except honor gives true, and all false gives false.
            bool isPlayerShow = Singleton<ToolHelper>.Instance.IsHeroCanAddPoint() || Singleton<ToolHelper>.Instance.IsHeroCanEatFruit()
                || Singleton<ToolHelper>.Instance.IsHeroHeadIconCanActive() || Singleton<ToolHelper>.Instance.IsCharmDressCanActive() ? true : isHonorShow;
            
            m_playerTips.SetActive(isPlayerShow);
        }
    }

    void OnDestroy()
    {
        temp = null;

        // The rune controller is exposed through a static Instance. It is cleared here so the
        // static does not outlive this panel.
        MiracleUIRuneControler.Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        // Handlers are wired here rather than in Init, so Init must already have filled m_Close,
        // m_shelter and m_BtnPages by the time Start runs. Awake guarantees that.
        UIEventListener.Get(m_Close).onClick = Close;
        UIEventListener.Get(m_shelter).onClick = ClickBg;

        for (int i = 0; i < m_BtnPages.Length; i++)
        {
            UIEventListener.Get(m_BtnPages[i].gameObject).onClick = ClickPageEvt;
        }

        if (m_SkillControl != null)
        {
            m_SkillControl.InitComponent();
        }
    }

    /// <summary>
    /// Clicking the background hides the role attribute popup and any open item box.
    /// </summary>
    public void ClickBg(GameObject go)
    {
        m_RoleData.HideAttr();
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Closing while the skill page is on configuration sub-button 1 first cancels the pending
    /// configuration. It saves directly when CanSaveConfig allows. Otherwise it asks for
    /// confirmation (text 1120) and returns, so the panel only closes through CloseAct when the box
    /// is confirmed. The cancel callback is null, which leaves the panel open.
    /// </summary>
    public void Close(GameObject go = null)
    {
        MiracleUIManager.Instance.CloseItemBox();

        if (m_SkillControl != null && m_SkillControl.gameObject.activeSelf && m_SkillControl.indexbtn == 1)
        {
            m_SkillControl.CancelConfigSkills();
            if (m_SkillControl.CanSaveConfig())
            {
                m_SkillControl.SaveConfigToServer();
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox confirm) {
                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(1120);
                    confirm.ShowBox(text, CloseAct, null);
                });
                return;
            }
        }
        CloseAct();
    }

    /// <summary>
    /// Tears the panel down: removes the 3D preview model, restores showOccupation to the online
    /// role's occupation and returns to the role page through ResetBagData. It then hides the
    /// panel, aborts any rename and clears the shop link type.
    /// </summary>
    public void CloseAct()
    {
        Miracle3DUIModelManager.Instance.Destroy3DModel();
        Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        ResetBagData();
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPlayerInfo);
        m_RoleData.ReNameCancel(null);
        Singleton<MiracleAllShopData>.Instance.SetLinkType(MiracleEnumType.UIType.UINone);
    }

    /// <summary>
    /// Opens a tab programmatically. It does not apply the unlock checks from ClickPageEvt and does
    /// not update curpage or lastIdx. For tab 2, idx picks the enhancement sub-page directly, so
    /// sub-page 3 (ReAttr) is reachable here even though LinkPage cannot hold it.
    /// </summary>
    public void LinkedContents(int page, int idx)
    {
        LightBtn(page);
        switch (page)
        {
            case 0:
                ShowRoleDetail();
                break;
            case 1:
                ShowSkillDetail();
                break;
            case 2:
                ShowEnhanceDetail(idx);
                break;
            case 3:
                ShowTransferDetail();
                break;
            case 4:
                ShowEnergyShield();
                break;
			case 5:
                ShowRune();
                break;
            case 6:
                ShowSuit();
                break;
            default:
                return;
        }
    }

    public void ClickPageEvt(GameObject go)
    {
        Init();

        // A reference match is tried first. If it fails, tabs are matched by object name, and an
        // object that matches neither is ignored.
        curpage = Array.IndexOf(m_BtnPages, go);

        if (curpage == -1)
        {
            for (int i = 0; i < m_BtnPages.Length; i++)
            {
                if (m_BtnPages[i].gameObject.name.Equals(go.name))
                {
                    curpage = i;
                    break;
                }
            }
        }

        if (curpage == -1)
            return;

        // Each tab is blocked until its feature is unlocked. A blocked tab shows the unlock
        // condition and leaves the current page untouched.
        if (curpage == 0)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Player))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Player));
                return;
            }
        }
        else if (curpage == 1)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Skill));
                return;
            }
        }
        else if (curpage == 2)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll));
                return;
            }
        }
        else if (curpage == 3)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Tranfer));
                return;
            }
        }
        else if (curpage == 4)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.EnergyShield));
                return;
            }
        }
        else if (curpage == 5)
        {
            if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rune))
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Rune));
                return;
            }
        }
        else if (curpage == 6)
        {
            // Tab 6 is blocked only when both Enchant and Suit are locked. The message shown is
            // the Suit condition.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant) == false &&
                MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Suit) == false)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Suit));
                return;
            }
        }

        // Leaving the skill page while on configuration sub-button 1 saves the configuration when
        // possible. Otherwise a confirm box (text 1120) decides: confirm continues the switch
        // through ClickPageACt, and cancel calls CancelChangePage. Clicking the skill tab itself
        // skips this check.
        if (m_SkillControl != null && m_SkillControl.gameObject.activeSelf && go.name != m_BtnPages[1].name)
        {
            if (m_SkillControl.indexbtn == 1)
            {
                if (m_SkillControl.CanSaveConfig())
                {
                    m_SkillControl.SaveConfigToServer();
                }
                else
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox confirm)
                    {
                        string text = Singleton<MiracleLanguageManager>.Instance.GetText(1120);
                        confirm.ShowBox(text, ClickPageACt, CancelChangePage);
                    }
                    );
                    return;
                }
            }
        }

        ClickPageACt();
    }

    /// <summary>
    /// Restores the skill tab highlight after a cancelled switch. The loop bound is m_BtnCount - 3,
    /// so only highlights 0 to 3 are updated and tabs 4 to 6 are left as they were. curpage still
    /// holds the abandoned target.
    /// </summary>
    public void CancelChangePage()
    {
        for (int j = 0; j < m_BtnCount - 3; j++)
        {
            GameObject bright = m_brights[j];
            if (j == 1)
                bright.SetActive(true);
            else
                bright.SetActive(false);
        }
    }

    /// <summary>
    /// Also the confirm callback of the skill-save prompt, so it relies on curpage set by
    /// ClickPageEvt. Clicking the tab already shown only closes the item box.
    /// </summary>
    public void ClickPageACt()
    {
        MiracleUIManager.Instance.CloseItemBox();

        if (lastIdx == curpage)
            return;

        for (int j = 0; j < m_brights.Length; j++)
        {
            GameObject bright = m_brights[j];

            if (curpage == j)
                bright.SetActive(true);
            else
                bright.SetActive(false);
        }


        // lastIdx is recorded before dispatch. If a Show method then refuses, such as an
        // enhancement sub-page check, the tab still counts as shown.
        lastIdx = curpage;

        switch (lastIdx)
        {
            case 0:
                //显示角色Btn
                ShowRoleDetail();
                break;
            case 1:
                ShowSkillDetail();
                break;
            case 2:
                // A click reaches enhancement through LinkPage, which is limited to sub-pages 0 to
                // 2.
                ShowEnhanceDetail(LinkPage);
                break;
            case 3:
                ShowTransferDetail();
                break;
            case 4:
                ShowEnergyShield();
                break;
			case 5:
                ShowRune();
                break;
            case 6:
                ShowSuit();
                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Activates only the highlight at idx and only touches objects whose state has to change. Any
    /// idx outside 0 to 6, such as -1, turns every highlight off.
    /// </summary>
    public void LightBtn(int idx)
    {
        for (int i = 0; i < m_brights.Length; i++)
        {
            if (i == idx)
            {
                if (!m_brights[i].activeSelf)
                    m_brights[i].SetActive(true);
            }
            else
            {
                if (m_brights[i].activeSelf)
                    m_brights[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns the panel to the role page without refreshing its data. lastIdx is reset to -1 so
    /// the next tab click rebuilds its page, and tab 0 is highlighted.
    /// </summary>
    public void ResetBagData()
    {
        if (null != temp)
        {
            NGUITools.SetActive(temp, false);
        }

        temp = m_RoleData.gameObject;
        temp.SetActive(true);
        lastIdx = -1;
        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(13);

        LightBtn(0);
    }

    /// <summary>
    /// Swaps in the role page, refreshes its data and then builds the 3D preview. The flag passed
    /// to Create3DModel is true when the occupation's ShowWeaponPos is 0. The model's animator is
    /// only touched inside the completion callback, after the model exists.
    /// </summary>
    public void ShowRoleDetail()
    {
        if (m_RoleData == null)
            return;

        if (null != temp)
        {
            NGUITools.SetActive(temp, false);
        }
        m_HeadLabel.text =  Singleton<MiracleLanguageManager>.Instance.GetText(13);
        temp = m_RoleData.gameObject;
        temp.SetActive(true);
        m_RoleData.UpdateRoleData();
        m_RoleData.SetCareerState(true);

        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        Miracle3DUIModelManager.Instance.Create3DModel(info.ShowWeaponPos == 0, () => {
            MiracleCharacterCustomization mcc = Miracle3DUIModelManager.Instance.m_model.GetComponent<MiracleCharacterCustomization>();
            WaitAnim(mcc.animator);
        });
    }

    /// <summary>
    /// Starts the preview model in the unchosen idle state and sets Choose. HasWing is true exactly
    /// when the online role has at least one wing entry.
    /// </summary>
    public void WaitAnim(Animator animator)
    {
        animator.Play("Base Layer.UnChooseIdel");
        animator.SetBool("Choose", true);
        animator.SetBool("HasWing", Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count > 0);
    }

    /// <summary>
    /// Each requested sub-page needs its own feature on top of StrengthAll: 0 Strength, 1 AddTO, 2
    /// Inlay, 3 ReAttr. Any refusal returns before the current page is hidden, so the previous page
    /// stays visible.
    /// </summary>
    public void ShowEnhanceDetail(int page)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll));
            return;
        }

        if (page == 0 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Strength))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Strength));
            return;
        }

        if (page == 1 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.AddTO));
            return;
        }
        if (page == 2 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Inlay))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Inlay));
            return;
        }
        if (page == 3 && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.ReAttr));
            return;
        }

        
        if (temp != null)
        {
            NGUITools.SetActive(temp, false);
        }

        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(619);
        temp = m_enhanceInfo.gameObject;

        Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        // Checks whether the preselected slot holds equipment. When it does not, the next position
        // from GetNextMinPosition is used instead. For example, an empty right-weapon slot defers
        // to that lookup.
        bool containPos = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.ContainEquipByBodyPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation, (uint)pos);
        if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
            {
                page = 1;
            }
            else if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Inlay))
            {
                page = 2;
            }
        }
        temp.SetActive(true);
        // Sub-page 2 opens the gem view through LinkToGem. Every other sub-page goes through
        // ShowBodyItemInfo with the page number.
        if (page == 2)
            m_enhanceInfo.LinkToGem(containPos ? (int)pos : Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetNextMinPosition(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation));
        else
            m_enhanceInfo.ShowBodyItemInfo(Singleton<MiracleHero>.Instance.showOccupation
                          , containPos ? (int)pos : Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetNextMinPosition(Singleton<MiracleHero>.Instance.showOccupation), page);
    
        // Reverts the preselection so a slot chosen through SetSelectBodyPos only affects the one
        // opening that follows it.
        if (pos != BodyPosition.BodyPosition_WeaponRight)
            pos = BodyPosition.BodyPosition_WeaponRight;
        
    }

    /// <summary>
    /// Sets the slot for the next ShowEnhanceDetail call. It should be called before that method,
    /// because the method resets the slot afterwards.
    /// </summary>
    public void SetSelectBodyPos(Proto.BodyPosition _pos)
    {
        if (pos != _pos)
            pos = _pos;
    }

    public void ShowSkillDetail()
    {
        if (temp != null)
        {
            NGUITools.SetActive(temp, false);
        }

        // The skill component is told to show itself before its object is activated.
        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(17);
        temp = m_SkillControl.gameObject;
        m_SkillControl.ShowSkillControl(true);
        temp.SetActive(true);
    }

    public void ShowEnergyShield()
    {
        if (temp != null)
        {
            NGUITools.SetActive(temp, false);
        }
        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5685);
        temp = m_EnergyShield.gameObject;
        // The shield page is initialized and shown before it is activated. Rune and suit pages are
        // activated first and then opened.
        m_EnergyShield.InitComponent();
        m_EnergyShield.Show();
        temp.SetActive(true);
    }
	
	 public void ShowRune()
    {
        if (temp != null)
        {
            NGUITools.SetActive(temp, false);
        }

        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(16370);
        temp = m_RuneControler.gameObject;
        temp.SetActive(true);
		
		m_RuneControler.OnRuneOpen();
    }

    public void ShowSuit()
    {
        if(temp != null)
        {
            NGUITools.SetActive(temp, false);
        }

        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6582);
        temp = m_suitManager.gameObject;
        temp.SetActive(true);
        m_suitManager.OpenSuitUI();
    }

    /// <summary>
    /// Only writes when the requested state differs from the marker's current state. A true request
    /// still yields an inactive marker while the Skill feature is locked.
    /// </summary>
    public void SetSkillTipState(bool state)
    {
        if (state != m_SkillUpLevelSpr.activeSelf)
        {
            m_SkillUpLevelSpr.SetActive(state && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill));
        }
    }

    public void RefreshSkillTipState()
    {
        // The tip shows when either the active-skill check or the passive-skill check reports
        // true.
        bool state = Singleton<ToolHelper>.Instance.RefreshSkillTipState_skill()
                        || Singleton<ToolHelper>.Instance.RefreshSkillTipState_PassiveSkill();
        SetSkillTipState(state);
    }

    /// <summary>
    /// The enhancement tip follows whether body equipment can be strengthened. This also refreshes
    /// the shield tip, so RefreshState updates that marker twice.
    /// </summary>
    public void RefreshEnchanceTipState()
    {
		m_EnchanceTips.SetActive(Singleton<ToolHelper>.Instance.IsBodyEquipCanStreng());
        RefreshShieldTipState();
    }
    /// <summary>
    /// While Transfer is locked the tip is left in whatever state it had. RefreshShieldTipState
    /// treats the EnergyShield lock the same way.
    /// </summary>
    public void RefreshTransferTipState()
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer))
            m_TransferTips.SetActive(Singleton<ToolHelper>.Instance.IsCanTransfer());
    }

    public void RefreshShieldTipState()
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
            m_shieldTips.SetActive(Singleton<MiracleUIShieldData>.Instance.IsCanUpgrade());
    }

    public void ShowTransferDetail()
    {
        if (temp != null)
        {
            NGUITools.SetActive(temp, false);
        }

        // The pet panel is closed before the transfer page is shown.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet))
        {
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPet);
        }

        m_HeadLabel.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(274);
        temp = m_TransferInfo.gameObject;
        temp.SetActive(true);
    }

	public void RefreshRuneTipsState()
    {
        // The rune tip shows when any of three checks holds: a rune grid can be activated, a rune
        // can be equipped, or a grid can level up.
        bool ret = Singleton<ToolHelper>.Instance.IsHeroRuneGridCanActive() ||
                    Singleton<ToolHelper>.Instance.IsHeroRuneCanEquip() || 
                    Singleton<ToolHelper>.Instance.IsHeroRuneGridCanLevelUp();

        m_runeTips.SetActive(ret);
	}

    public void RefreshSuitTipsState()
    {
        // The suit tip follows only the suit identity check. The Enchant feature, which also
        // unlocks tab 6, does not affect it.
        bool ret = Singleton<ToolHelper>.Instance.IsHeroSuitCanIdentity();
        m_suitTips.SetActive(ret);
    }
}
