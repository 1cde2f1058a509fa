/*
 * Drives an NGUI skill panel with two pages: an upgrade page, where a skill picked from a
 * left-hand list shows its costs and stat text and can be raised by one level or automatically,
 * and a configuration page, where up to four skills are placed into the slots of one of several
 * numbered loadouts that are sent to the server. InitComponent caches every child widget once,
 * loads the list-item prefab asynchronously and then hands off to Init, which binds click handlers
 * and builds the list items. ShowSkillControl is the external entry point and waits for this
 * chain. Shared state ties the pages together: skillConfigIds holds the loadout being edited,
 * curSkillID and curSkillLevel the skill shown on the upgrade page, skill_darksIndex which tab
 * fills the list, and CanChangeBtn blocks page switches until an asynchronous refresh finishes.
 * Level-up and loadout-save requests are serialized and sent through Net.NetClient, and a role
 * update event re-runs the list refresh while the panel is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System.Linq;
using UnityEngine;

public class MiracleUISkillControl : MonoBehaviour
{
    /// <summary>
    /// These public objects are reassigned from child paths in InitComponent, so any inspector
    /// values are replaced; scrollView is the Table object under which list items are instantiated
    /// and repositioned.
    /// </summary>
    public GameObject scrollView;
    public GameObject configBtnObj1;
    public GameObject configBtnObj2;
    public GameObject configBtnObj1_bright;
    public GameObject configBtnObj2_bright;
    public GameObject skillUpgradeinfo;
    public GameObject skillconfiginfo;
    public GameObject skillConfigBackGroundObj;

    /// <summary>
    /// Shows the level-1 icon of the first active skill by ShowNum; it is set in
    /// RefreshRightSkillConfig.
    /// </summary>
    private UISprite CommonAtkBtnSpr;

    /// <summary>
    /// List scroll view, reset to its top after each page or tab change so the first item is
    /// visible.
    /// </summary>
    private UIScrollView m_ScrollViewSkillList;
    private GameObject restoreObj;
    private GameObject configBtnTransObj;
    private UIScrollView m_skilldescscrollview;
    
    /// <summary>
    /// Text fields of the upgrade detail panel, filled in OnClickSkillListItemSkillInfoCallBack
    /// from the current and next SkillStrongInfo rows.
    /// </summary>
    private UILabel skillmage;
    private UILabel skillcd;
    private UILabel skilldis;
    private UILabel descdetail;
    private UILabel skilldetail;
    private UILabel updatadetail;

    private GameObject upgradebtn;
    /// <summary>
    /// These two reach the same Label_num labels that are also gathered into upgradeitemcount.
    /// </summary>
    private UILabel skillbookcount;
    private UILabel skillbookcount_01;

    private GameObject autoUpgradeBtn;
    private UILabel autoUpgradeLabel;

    private UILabel skillLab;
    private UILabel updateLab;

    /// <summary>
    /// Page tabs for upgrade (index 0) and configuration (index 1); ShowSkillControl sets them from
    /// its isconfig flag.
    /// </summary>
    public UIToggle[] configToggles = new UIToggle[2];
    /// <summary>
    /// Four loadout slots, Skill01 to Skill04 in order; a slot counts as filled when its object is
    /// active, which CanSaveConfig checks.
    /// </summary>
    List<GameObject> skillconfigobjs = new List<GameObject>();
    /// <summary>
    /// This list and skillLockObjs are built from the same Skill0N/Sprite paths, so index i of both
    /// refers to the same object.
    /// </summary>
    List<GameObject> skillconfigSelectobjs = new List<GameObject>();
    /// <summary>
    /// Each slot's sprite; its spriteName also links a slot back to a skill, by comparison against
    /// a SkillStrongInfo skillIcon.
    /// </summary>
    List<UISprite> skillconfigsprites = new List<UISprite>();
    List<GameObject> skillLockObjs = new List<GameObject>();
    /// <summary>
    /// Skill ids of the loadout being edited, SkillConfigType_Max entries long after a reset;
    /// ConstType_0 marks an empty entry. Entries are filled independently of which slot object is
    /// active.
    /// </summary>
    List<int> skillConfigIds = new List<int>();
    /// <summary>
    /// One toggle per loadout page, found under ConfigureBtn by the names 1 to
    /// SkillConfigGroup_MAX; OnClickChangeConfigPage parses these names back into page numbers.
    /// </summary>
    UIToggle[] configBtnToggleStr = new UIToggle[(int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_MAX];
    /// <summary>
    /// Loadout page being edited, counted from 1: it indexes configBtnToggleStr and skillColumnList
    /// as page minus one and is sent as the save request's index.
    /// </summary>
    int configSkillSelectPage = (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_First + 1;
    /// <summary>
    /// Two labels per page: index i*2 is the label on the bright (selected) sprite and i*2+1 the
    /// plain one, so both show the same title.
    /// </summary>
    UILabel[] configSkillTitleStr = new UILabel[(int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_MAX * 2];
    /// <summary>
    /// Two material cost entries, MaterialBG01 and MaterialBG02, indexed through
    /// UISkillUpgradeNeedItemType; clicking the second one opens the item info box.
    /// </summary>
    List<GameObject> upgradeinfo = new List<GameObject>();
    List<UISprite> upgradeicon = new List<UISprite>();
    List<UISprite> upgradequialy = new List<UISprite>();
    List<UILabel> upgradeitemcount = new List<UILabel>();

    /// <summary>
    /// Static, so it keeps the count from the last list build of any instance; SubCreateSkillItem
    /// sets it to the larger of the active and passive list sizes.
    /// </summary>
    public static int maxSkillNum;
    private GameObject skillItemPrefab;

    // 完成初始化
    private bool isinit;
    /// <summary>
    /// Set by Init separately from isinit, so event binding and list-item creation run only once
    /// even when Init is reached again through RefreshLeftSkillItemList.
    /// </summary>
    private bool init;
    // 0，是升级界面，1是技能配置界面
    public int indexbtn = 0;

    /// <summary>
    /// Tab buttons at the UISkillType indices Initiative and Passive; each has a bright child that
    /// marks the selected tab and a Tips child used as a notice marker.
    /// </summary>
    private GameObject[] skill_darks = new GameObject[2];
    private GameObject[] skill_darksBright = new GameObject[2];
    private GameObject[] skill_darksTips = new GameObject[2];

    /// <summary>
    /// Tab that fills the left list, as a UISkillType value; it is -1 until ShowSkillInfoAct or
    /// OnClickConfig2Btn sets it, and while it is -1 RefreshLeftSkillItemList leaves every item
    /// hidden.
    /// </summary>
    int skill_darksIndex = -1;

    /// <summary>
    /// Sized from maxSkillNum at construction, then replaced with a new array in SubCreateSkillItem
    /// once the list items are instantiated.
    /// </summary>
    public MiracleSkillListItem[] skillListItems = new MiracleSkillListItem[maxSkillNum];

    /// <summary>
    /// Guard against overlapping page switches: cleared when a switch starts and set again only in
    /// a completion callback or in the cancel path.
    /// </summary>
    private bool CanChangeBtn = true;

    /// <summary>
    /// Index of the slot whose selection marker is shown; ConstType_Negative1 means none, which
    /// CancelConfigSkills relies on.
    /// </summary>
    public int curSelectSkillIndex = -1;
    /// <summary>
    /// Skill shown on the upgrade page; SubCreateSkillItem resets it to ConstType_0, which
    /// RefreshLeftSkillItemList treats as no selection.
    /// </summary>
    public int curSkillID;
    public int curSkillLevel;

    /// <summary>
    /// Set only by AutoUpgradeClick and consumed by the next level-up request, or cleared on any
    /// path of OnClickSkillUpgradeBtn that sends nothing.
    /// </summary>
    public bool isAutoUpgrade;
    /// <summary>
    /// Time of the last accepted confirm click, in Time.realtimeSinceStartup seconds.
    /// </summary>
    float m_LastClickTime = 0f;
    /// <summary>
    /// Caches child widgets once, then loads the UI_SkillList prefab and runs Init, so on the first
    /// call action runs after Init completes. On later calls action runs at once and the method
    /// returns, whether or not the first call's asset load has finished.
    /// </summary>
    public void InitComponent(Action action = null)
    {
        if (isinit)
        {
            if (action != null)
            {
                action();
            }
            return;
        }

        isinit = true;

        Transform transObj = transform;
        m_ScrollViewSkillList = transObj.FindChild("InterFace_Left/Scroll View").GetComponent<UIScrollView>();

        scrollView = transObj.FindChild("InterFace_Left/Scroll View/Table").gameObject;


        configBtnObj1 = transObj.FindChild("PagingBtn/BtnConfigure01_Dark").gameObject;
        configBtnObj2 = transObj.FindChild("PagingBtn/BtnConfigure02_Dark").gameObject;
        configBtnObj1_bright = transObj.FindChild("PagingBtn/BtnConfigure01_Dark/BtnConfigure01_Bright").gameObject;
        configBtnObj2_bright = transObj.FindChild("PagingBtn/BtnConfigure02_Dark/BtnConfigure02_Bright").gameObject;
        skillUpgradeinfo = transObj.Find("SkillUpdate").gameObject;
        skillconfiginfo = transObj.Find("InterFace_Right/PlayerInfo_Main").gameObject;
        // These toggles sit on the same BtnConfigure0N_Dark objects as configBtnObj1 and
        // configBtnObj2.
        for (int i = 0; i < 2; i++)
        {
            configToggles[i] = transObj.FindChild("PagingBtn/BtnConfigure0" + (i + 1).ToString() + "_Dark").GetComponent<UIToggle>();
        }

        skillConfigBackGroundObj = transObj.FindChild("InterFace_Right/PlayerInfo_Main/Texture").gameObject;
        CommonAtkBtnSpr = transObj.Find("InterFace_Right/PlayerInfo_Main/CommonSkill/commonAtkBtn").GetComponent<UISprite>();
        restoreObj = transform.Find("InterFace_Right/PlayerInfo_Main/LabelBtn_Restore").gameObject;
        for (int i = 1; i <= 4; i++)
        {
            skillconfigobjs.Add(transObj.Find("InterFace_Right/PlayerInfo_Main/Skill0" + i.ToString()).gameObject);
        }

        for (int i = 1; i <= 4; i++)
        {
            skillconfigSelectobjs.Add(transObj.Find("InterFace_Right/PlayerInfo_Main/Skill0" + i.ToString() + "/Sprite").gameObject);
        }

        for (int i = 1; i <= 4; i++)
        {
            skillconfigsprites.Add(transObj.Find("InterFace_Right/PlayerInfo_Main/Skill0" + i.ToString()).GetComponent<UISprite>());
        }

        for (int i = 0; i < 4; i++)
        {
            skillLockObjs.Add(transObj.FindChild("InterFace_Right/PlayerInfo_Main/Skill0" + (i + 1).ToString() + "/Sprite").gameObject);
        }

        configBtnTransObj = transObj.Find("ConfigureBtn").gameObject;

        // Each page toggle routes its click to OnClickChangeConfigPage, which reads the page
        // number from the toggle's name.
        for (int i = 0; i < (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_MAX; i++)
        {
            UIToggle toggle = transObj.FindChild("ConfigureBtn/" + (i + 1).ToString()).GetComponent<UIToggle>();
            configBtnToggleStr[i] = toggle;
            UIEventListener.Get(toggle.gameObject).onClick = OnClickChangeConfigPage;
            configSkillTitleStr[i * 2] = toggle.transform.Find("BtnConfigure0" + (i + 1).ToString() + "_Bright/Label").GetComponent<UILabel>();
            configSkillTitleStr[i * 2 + 1] = toggle.transform.Find("Label").GetComponent<UILabel>();
        }
        // The configure switch button applies the edited loadout through OnClickConfirmUseSkill.
        UIEventListener.Get(transObj.Find("InterFace_Right/PlayerInfo_Main/LabelBtn_ConfigureSwitch").gameObject).onClick = OnClickConfirmUseSkill;

        m_skilldescscrollview = transObj.Find("SkillUpdate/SkillInfoBG/Lab").GetComponent<UIScrollView>();
        // Clicking the description area closes any open item box.
        UIEventListener.Get(m_skilldescscrollview.gameObject).onClick = ClosItemInfo;

        skillmage = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_Depletion").GetComponent<UILabel>();
        skillcd = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_CD").GetComponent<UILabel>();
        skilldis = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_Distance").GetComponent<UILabel>();
        descdetail = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_DescDetail").GetComponent<UILabel>();
        skilldetail = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_SkillDetail").GetComponent<UILabel>();
        updatadetail = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_UpdateDetail").GetComponent<UILabel>();

        for (int i = 1; i <= 2; i++)
        {
            upgradeinfo.Add(transObj.Find("SkillUpdate/MaterialBG0" + i.ToString()).gameObject);
            upgradeicon.Add(transObj.Find("SkillUpdate/MaterialBG0" + i.ToString() + "/MaterialICON").GetComponent<UISprite>());
            upgradequialy.Add(transObj.Find("SkillUpdate/MaterialBG0" + i.ToString() + "/Sprite").GetComponent<UISprite>());
            upgradeitemcount.Add(transObj.Find("SkillUpdate/MaterialBG0" + i.ToString() + "/Label_num").GetComponent<UILabel>());
        }
        upgradebtn = transObj.Find("SkillUpdate/Btn_Update").gameObject;
        skillbookcount = transObj.Find("SkillUpdate/MaterialBG01/Label_num").GetComponent<UILabel>();
        skillbookcount_01 = transObj.Find("SkillUpdate/MaterialBG02/Label_num").GetComponent<UILabel>();

        autoUpgradeBtn = transObj.Find("SkillUpdate/Btn_AutoUpdate").gameObject;
        autoUpgradeLabel = transObj.Find("SkillUpdate/Btn_AutoUpdate/Label").GetComponent<UILabel>();

        skillLab = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_Skill").GetComponent<UILabel>();
        updateLab = transObj.Find("SkillUpdate/SkillInfoBG/Lab/Label_Update").GetComponent<UILabel>();

        skill_darks[0] = transObj.FindChild("SkillUpdate/InitiativeSkill_Dark").gameObject;
        skill_darks[1] = transObj.FindChild("SkillUpdate/PassiveSkill_Dark").gameObject;

        skill_darksBright[0] = transObj.FindChild("SkillUpdate/InitiativeSkill_Dark/InitiativeSkil_Bright").gameObject;
        skill_darksBright[1] = transObj.FindChild("SkillUpdate/PassiveSkill_Dark/PassiveSkill_Bright").gameObject;


        skill_darksTips[0] = transObj.FindChild("SkillUpdate/InitiativeSkill_Dark/Tips").gameObject;
        skill_darksTips[1] = transObj.FindChild("SkillUpdate/PassiveSkill_Dark/Tips").gameObject;
        // Tips start hidden; RefreshLeftSkillItemList sets them from ToolHelper checks once the
        // player info UI exists.
        skill_darksTips[0].SetActive(false);
        skill_darksTips[1].SetActive(false);

        // ShowSkillInfoAct(false) selects the Passive tab index, so skill_darksIndex is set before
        // any list refresh runs.
        ShowSkillInfoAct(false);
        // Init runs only after the prefab arrives, because it builds the list items from
        // skillItemPrefab.
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_SkillList", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
        {
            skillItemPrefab = asset as GameObject;
            Init(() =>
            {
                if (action != null)
                {
                    action();
                }
            });
        });
    }

    public void ClosItemInfo(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// Starts the one-time setup so the prefab load begins as soon as the component wakes.
    /// </summary>
    public void Awake()
    {
        InitComponent();
    }

    public void OnEnable()
    {
        // Every enable starts on the upgrade page; indexbtn and the switch guard are reset first
        // so that OnClickConfig1Btn does not return early on a guard left cleared.
        indexbtn = 0;
        CanChangeBtn = true;
        OnClickConfig1Btn(null);
        m_ScrollViewSkillList.ResetPosition();
        // Unregistering before registering keeps a single Refersh subscription when OnEnable runs
        // again.
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(Refersh);
        MiracleEventCenter.Instance.Register<MiracleRoleTransInfoUpdata>(Refersh);
    }



    public void OnDisable()
    {
        indexbtn = 0;
        // Drops the role-update subscription so the list is not refreshed while the panel is
        // disabled.
        StopCoroutine(Wait());
        MiracleEventCenter.Instance.Unregister<MiracleRoleTransInfoUpdata>(Refersh);
    }

    /// <summary>
    /// Binds click handlers and builds the list items once. On the first call action runs after
    /// CreateSkillItem finishes and the loadout ids are reset; on later calls it runs immediately.
    /// It expects InitComponent to have cached the widgets it binds.
    /// </summary>
    public void Init(Action action = null)
    {
        if (init)
        {
            if (action != null)
            {
                action();
            }
            return;
        }

        init = true;

        UIEventListener.Get(configBtnObj1).onClick = this.OnClickConfig1Btn;
        UIEventListener.Get(configBtnObj2).onClick = this.OnClickConfig2Btn;
        UIEventListener.Get(restoreObj).onClick = this.OnClickRestoreDefaultBtn;
        UIEventListener.Get(skillConfigBackGroundObj).onClick = this.OnClickSkillConfigBackGround;
        UIEventListener.Get(upgradebtn).onClick = this.OnClickSkillUpgradeBtn;
        // Only the second material entry opens the item info box.
        UIEventListener.Get(upgradeinfo[1]).onClick = this.OnClickUpGradeInfoBtn;
        UIEventListener.Get(autoUpgradeBtn).onClick = this.AutoUpgradeClick;
        for (int i = 0; i < skill_darks.Length; i++)
        {
            UIEventListener.Get(skill_darks[i]).onClick = ShowSkillInfo;
        }

        CreateSkillItem(() =>
        {
            ResetSkillConfigInfo();
            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Tab click handler. The Initiative tab is filled from AllPassiveSkillInfoListsDic, so it is
    /// refused with an error tip when the occupation has no entry there or an empty list. Otherwise
    /// it marks the tab, refreshes the list, selects the first item and resets the highlights.
    /// </summary>
    public void ShowSkillInfo(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (go == skill_darks[(int)MiracleEnumType.UISkillType.UISkillType_Initiative])
        {
            if (Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
            {
                List<PassiveSkillInfo> passiveList = Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                if (passiveList.Count <= 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_95), true);
                    return;
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_95), true);
                return;
            }
        }
        ShowSkillInfoAct(go == skill_darks[(int)MiracleEnumType.UISkillType.UISkillType_Initiative]);
        RefreshLeftSkillItemList();
        m_ScrollViewSkillList.ResetPosition();
        // The first item's details are shown as the default selection for the tab.
        skillListItems[0].OnClickSkillInfoBtn(null);
        SetSkillItemInit();
    }

    /// <summary>
    /// Maps true to the Initiative index and false to Passive, stores that in skill_darksIndex, and
    /// lights the bright child of exactly one tab.
    /// </summary>
    public void ShowSkillInfoAct(bool isshow)
    {
        skill_darksIndex = isshow ? (int)MiracleEnumType.UISkillType.UISkillType_Initiative : (int)MiracleEnumType.UISkillType.UISkillType_Passive;

        skill_darksBright[(int)MiracleEnumType.UISkillType.UISkillType_Initiative].SetActive(isshow);
        skill_darksBright[(int)MiracleEnumType.UISkillType.UISkillType_Passive].SetActive(!isshow);
    }

    /// <summary>
    /// Loads the prefab when it is not cached, then builds the items; action runs after the items
    /// exist, which may be on a later frame.
    /// </summary>
    public void CreateSkillItem(Action action = null)
    {
        if (skillItemPrefab == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_SkillList", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
            {
                skillItemPrefab = asset as GameObject;
                SubCreateSkillItem();
                if (action != null)
                {
                    action();
                }
            });
        }
        else
        {
            SubCreateSkillItem();
            if (action != null)
            {
                action();
            }
        }
    }
    /// <summary>
    /// Destroys the existing items and creates one per skill, sized for whichever list is longer.
    /// Example: 7 active and 3 passive entries give 7 items, and the list refresh hides the 4 that
    /// the shorter tab does not need. Items are named by index and wired to the icon, info and
    /// cancel callbacks.
    /// </summary>
    public void SubCreateSkillItem()
    {
        NGUITools.DestroyChildren(scrollView.transform);
        int activeSkillNum = 0;
        int passiveSkillNum = 0;
        if (Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            activeSkillNum = Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].Count;
        }
        if (Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            passiveSkillNum += Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation].Count;
        }
        maxSkillNum = Mathf.Max(activeSkillNum, passiveSkillNum);
        skillListItems = new MiracleSkillListItem[maxSkillNum];
        for (int i = 0; i < maxSkillNum; i++)
        {
            var go = NGUITools.AddChild(scrollView, skillItemPrefab);
            go.name = i.ToString();
            if (go != null)
            {
                MiracleSkillListItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSkillListItem>(go);
                skillListItems[i] = item;

                item.SetSkillListItemCallBack(OnClickSkillListItemIconCallBack, OnClickSkillListItemSkillInfoCallBack, CancelConfigSkills);
            }
        }
        // The grid is laid out once, after all items are added.
        scrollView.GetComponent<UIGrid>().Reposition();
        // The selection is cleared because the items it pointed at were destroyed.
        curSkillID = (int)MiracleEnumType.ConstType.ConstType_0;
    }

    /// <summary>
    /// Asks for confirmation, then resets the loadout to the occupation defaults, saves it, and
    /// redraws with the configuration tab selected.
    /// </summary>
    public void OnClickRestoreDefaultBtn(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirmBox) =>
        {

            string content = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_51);
            confirmBox.ShowBox(content, () =>
            {
                RestoreDefaultConfig();
                ShowSkillControl(false, true);
            });
        });
    }

    /// <summary>
    /// Sends a passive level-up for curSkillID. With auto-upgrade pending, the flag is cleared and
    /// the target comes from GetAutoSkillLevel; otherwise the target is one level up, e.g. level 4
    /// to 5.
    /// </summary>
    public void OnCmdPassiveSkillLevelUpReq(SkillStrongInfo stronginfo, ItemInfo itemInfo)
    {
        CmdPassiveSkillLevelUpReq req = new CmdPassiveSkillLevelUpReq();
        req.passiveSkillId = curSkillID;
        req.level = curSkillLevel;
        if (isAutoUpgrade)
        {
            isAutoUpgrade = false;
            req.targetLevel = GetAutoSkillLevel(stronginfo, itemInfo);
        }
        else
        {
            req.targetLevel = curSkillLevel + 1;
        }
        byte[] data = Message<PassiveSkillLevelUpMesssage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Same flow as the passive request but for an active skill; the parameters shadow the fields
    /// of the same names.
    /// </summary>
    public void OnCmdSkillLevelUpReq(int curSkillID, int curSkillLevel, SkillStrongInfo stronginfo, ItemInfo itemInfo)
    {
        CmdSkillLevelUpReq req = new CmdSkillLevelUpReq();
        req.skillId = curSkillID;
        req.level = curSkillLevel;
        if (isAutoUpgrade)
        {
            isAutoUpgrade = false;
            req.targetLevel = GetAutoSkillLevel(stronginfo, itemInfo);
        }
        else
        {
            req.targetLevel = curSkillLevel + 1;
        }
        byte[] data = Message<SkillLevelUpMesssage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Checks in order: a next-level row must exist (none means max level, and nothing is shown);
    /// its condition must not exceed the hero's level; the current row's condition must not be
    /// ConstType_0. The costs are then differences of the cumulative totals. If both costs are
    /// covered a request is sent; otherwise it opens a buy box for missing books or a gold exchange
    /// for missing gold.
    /// </summary>
    public void OnClickSkillUpgradeBtn(GameObject go)
    {
        // SkillStrongInfo rows are keyed by skillId * 1000 + level; e.g. skill 12 at level 3 gives
        // key 12003 and its next level 12004.
        SkillStrongInfo skillStrengthInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(curSkillID * 1000 + curSkillLevel);
        SkillStrongInfo nextSkillStrengthInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(curSkillID * 1000 + curSkillLevel + 1);
        if (nextSkillStrengthInfo == null)
        {
            isAutoUpgrade = false;
            return;
        }

        if (nextSkillStrengthInfo.condition > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            isAutoUpgrade = false;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.LanguageFormatType.LanguageFormatType_1534), true);
            return;
        }

        if (skillStrengthInfo.condition == (int)MiracleEnumType.ConstType.ConstType_0)
        {
            isAutoUpgrade = false;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText((int)MiracleEnumType.SkillConstType.SkillConstType_75), true);
            return;
        }
        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(skillStrengthInfo.itemid);
        int needItemNum = (int)MiracleEnumType.ConstType.ConstType_0;
        int needGold = (int)MiracleEnumType.ConstType.ConstType_0;
        if (nextSkillStrengthInfo != null)
        {
            // Totals are cumulative, so the step cost is a difference: itemcountall 10 at the
            // current level and 15 at the next gives 5 books.
            needItemNum = nextSkillStrengthInfo.itemcountall - skillStrengthInfo.itemcountall;
            needGold = nextSkillStrengthInfo.goldall - skillStrengthInfo.goldall;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId) >= needItemNum && (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= needGold)
        {
            
            // A skill counts as passive when a PassiveSkillInfo row exists for its id, and that
            // picks the request type.
            PassiveSkillInfo info = InfoMgr<PassiveSkillInfo>.Instance.GetInfo(curSkillID);
            if(info != null)
            {
                OnCmdPassiveSkillLevelUpReq(skillStrengthInfo, itemInfo);
            }
            else
            {
                OnCmdSkillLevelUpReq(curSkillID, curSkillLevel, skillStrengthInfo, itemInfo);
            }
            return;
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId) < needItemNum)
        {
            // 打开购买技能材料的界面
            Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(itemInfo, MiracleEnumType.UIType.UIBazaar, UpdateInfo);
        }
        else if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < needGold)
        {
            // Shortfall to exchange; e.g. a need of 5000 with 3200 coins gives 1800. After the
            // exchange, SkillUpgradeComfire sends a single-level request.
            int exchangeGoldNum = needGold - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
            Singleton<MiracleShopData>.Instance.OpenExChangeBox(exchangeGoldNum, (int)MiracleEnumType.CoinType.CoinType_Gold, SkillUpgradeComfire);
        }
        // Reached only when nothing was sent, so a pending auto-upgrade does not carry over to the
        // next click.
        isAutoUpgrade = false;
    }

    /// <summary>
    /// Single-step overloads used after a gold exchange; they ignore isAutoUpgrade and always
    /// target level + 1.
    /// </summary>
    public void OnCmdPassiveSkillLevelUpReq(int curSkillID, int curSkillLevel)
    {
        CmdPassiveSkillLevelUpReq req = new CmdPassiveSkillLevelUpReq();
        req.passiveSkillId = curSkillID;
        req.level = curSkillLevel;
        req.targetLevel = curSkillLevel + 1;
        byte[] data = Message<PassiveSkillLevelUpMesssage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void OnCmdSkillLevelUpReq(int curSkillID, int curSkillLevel)
    {
        CmdSkillLevelUpReq req = new CmdSkillLevelUpReq();
        req.skillId = curSkillID;
        req.level = curSkillLevel;
        req.targetLevel = curSkillLevel + 1;
        byte[] data = Message<SkillLevelUpMesssage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// Callback of the gold exchange box; it chooses the passive or active request the same way
    /// OnClickSkillUpgradeBtn does.
    /// </summary>
    public void SkillUpgradeComfire()
    {
        PassiveSkillInfo info = InfoMgr<PassiveSkillInfo>.Instance.GetInfo(curSkillID);
        if(info != null)
        {
            OnCmdPassiveSkillLevelUpReq(curSkillID, curSkillLevel);
        }
        else
        {
            OnCmdSkillLevelUpReq(curSkillID, curSkillLevel);
        }
    }

    /// <summary>
    /// Returns the highest level the hero can reach now, scanning every SkillStrongInfo row of
    /// curSkillID from last to first in dictionary order. A row passes when its cumulative gold and
    /// item totals fit within what the hero holds plus the totals already spent at the current
    /// level, its condition is at most the hero's level and its condition is not 0. Returns 0 when
    /// no row passes.
    /// </summary>
    public int GetAutoSkillLevel(SkillStrongInfo stronginfo, ItemInfo itemInfo)
    {
        List<SkillStrongInfo> strongInfoList = new List<SkillStrongInfo>();
        foreach (var info in InfoMgr<SkillStrongInfo>.Instance.InfoDic.Values)
        {
            if(info.skillId == curSkillID)
            {
                strongInfoList.Add(info);
            }
        }

        for (int i = strongInfoList.Count - 1; i >= 0; i--)
        {
            // Example: a current goldall of 300 and 500 coins allow rows up to goldall 800, so a
            // row needing 700 passes and one needing 900 is skipped.
            if (((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin + stronginfo.goldall) >= strongInfoList[i].goldall 
                && (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemInfo.itemId) + stronginfo.itemcountall) >= strongInfoList[i].itemcountall
                &&  strongInfoList[i].condition <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && strongInfoList[i].condition != 0)
            {
                return strongInfoList[i].level;
            }
            else
            {
                continue;
            }
        }
        return 0;
    }

    /// <summary>
    /// Flags the next request as automatic, then runs the normal checks.
    /// </summary>
    public void AutoUpgradeClick(GameObject go)
    {
        isAutoUpgrade = true;
        OnClickSkillUpgradeBtn(null);
    }

    /// <summary>
    /// Passed as the callback of the material buy box in OnClickSkillUpgradeBtn.
    /// </summary>
    public void UpdateInfo()
    {
    }

    /// <summary>
    /// Shows the consumable info box for the material item of the current level's row.
    /// </summary>
    public void OnClickUpGradeInfoBtn(GameObject go)
    {
        SkillStrongInfo skillStrengthInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(curSkillID * 1000 + curSkillLevel);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(skillStrengthInfo.itemid);
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info, Vector3.zero);
        });

    }

    /// <summary>
    /// Switches to the upgrade page. Leaving the configuration page saves the loadout when all four
    /// slots are filled; otherwise a confirm box lets the user leave without saving (ClickBtnAct)
    /// or stay (CancelChangePage). The guard stays cleared until ClickBtnAct's refresh finishes or
    /// the cancel path releases it.
    /// </summary>
    public void OnClickConfig1Btn(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (!CanChangeBtn)
        {
            return;
        }
        CanChangeBtn = false;
        if (indexbtn == (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_Second)
        {
            if (CanSaveConfig())
            {
                SaveConfigToServer();
                ClickBtnAct();
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.MsgBox, Vector3.zero, (confirm) =>
                {
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_49);
                    confirm.ShowBox(content, ClickBtnAct, CancelChangePage);
                });
            }
        }
        else
        {
            ClickBtnAct();
        }
    }

    /// <summary>
    /// Undoes the page-1 highlight, keeps page 2 lit at full alpha, then releases the switch guard
    /// so the tabs respond again.
    /// </summary>
    public void CancelChangePage()
    {
        configBtnObj1_bright.SetActive(false);
        if (configBtnObj2_bright.activeSelf)
        {
            UISprite sprite = configBtnObj2_bright.transform.GetComponent<UISprite>();
            sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f);
        }
        else
        {
            configBtnObj2_bright.SetActive(true);
        }
        CanChangeBtn = true;
    }

    /// <summary>
    /// Selects item 0 and shows its selection highlight, deselects the rest and clears icon
    /// highlights on all items; it assumes at least one item exists.
    /// </summary>
    public void SetSkillItemInit()
    {
        skillListItems[0].toggle.Set(true, true);
        skillListItems[0].skillSelectHightlight.SetActive(true);

        for (int i = 1; i < skillListItems.Length; i++)
        {
            skillListItems[i].toggle.Set(false, true);
        }
        for (int i = 0; i < skillListItems.Length; i++)
        {
            skillListItems[i].SetSkillIconHightLight(false);
        }
    }

    /// <summary>
    /// Shows the upgrade page on the Passive tab index and hides the loadout page buttons. After
    /// the list refresh it selects the first item and loads the first active skill's details,
    /// reading its level from the hero's skills, which must contain that id. It then releases the
    /// guard.
    /// </summary>
    public void ClickBtnAct()
    {
        indexbtn = (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_First;
        configBtnObj1_bright.SetActive(true);
        configBtnObj2_bright.SetActive(false);

        skillconfiginfo.SetActive(false);
        skillUpgradeinfo.SetActive(true);

        ShowSkillInfoAct(false);
        ControlGameShow(false, configBtnTransObj);
        RefreshLeftSkillItemList(false, () =>
        {
            SetSkillItemInit();
            if (Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
            {
                List<SkillInfo> skillInfoList = Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                // The ShowNum sort in RefreshLeftSkillItemList runs before this callback, so index
                // 0 is the skill with the lowest ShowNum.
                OnClickSkillListItemSkillInfoCallBack(skillInfoList[0].skillId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[skillInfoList[0].skillId].lev);
            }
            CanChangeBtn = true;
            m_ScrollViewSkillList.ResetPosition();
        });
    }

    /// <summary>
    /// Switches to the configuration page. The list is forced to the Passive index so it shows
    /// AllSkillInfoListsDic, and the page being edited starts at the hero's skillColumnListIndex.
    /// </summary>
    public void OnClickConfig2Btn(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        if (!CanChangeBtn)
        {
            return;
        }
        CanChangeBtn = false;
        indexbtn = (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_Second;
        skill_darksIndex = (int)MiracleEnumType.UISkillType.UISkillType_Passive;
        skillconfiginfo.SetActive(true);
        skillUpgradeinfo.SetActive(false);

        configBtnObj1_bright.SetActive(false);
        configBtnObj2_bright.SetActive(true);
        UISprite sprite = configBtnObj2_bright.transform.GetComponent<UISprite>();
        sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1f);

        for (int i = 0; i < skillListItems.Length; i++)
        {
            skillListItems[i].skillSelectHightlight.SetActive(false);
        }
        configSkillSelectPage = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex;
        UpdateSkillMenu();
    }

    /// <summary>
    /// Redraws the configuration page for configSkillSelectPage: it selects the page toggle,
    /// updates titles, reloads skillConfigIds for that page, redraws the slots and then the list.
    /// After the list refresh every item except the first gets its icon highlight, and the guard is
    /// released.
    /// </summary>
    public void UpdateSkillMenu()
    {
        ControlGameShow(true, configBtnTransObj);

        configBtnToggleStr[configSkillSelectPage - 1].Set(true, true);
        UpdateConfigSkillTitle();

        ResetSkillConfigInfo();
        RefreshRightSkillConfig();
        RefreshLeftSkillItemList(false, () =>
        {
            // Item 0 is the first skill by ShowNum, the same one RefreshRightSkillConfig uses for
            // the common attack icon.
            skillListItems[0].SetSkillIconHightLight(false);
            for (int i = 1; i < skillListItems.Length; i++)
            {
                skillListItems[i].SetSkillIconHightLight(true);
            }
            CanChangeBtn = true;
            m_ScrollViewSkillList.ResetPosition();
        });
    }

    /// <summary>
    /// Icon click on a list item; it flags the loadout as needing a save. On the upgrade page it
    /// only selects the item. On the configuration page it toggles the skill in the loadout: the
    /// item's check mark tells whether it is placed, slots are matched by icon name, a new skill
    /// goes to the first inactive slot with its id in the first ConstType_0 entry, and a full
    /// loadout gives an error tip.
    /// </summary>
    public void OnClickSkillListItemIconCallBack(int index)
    {
        MiracleFightSettingData.Instance.NeedSaveSkill = true;
        if (skillUpgradeinfo.activeSelf)
        {
            skillListItems[index].OnClickSkillInfoBtn(null);
            for (int i = 0; i < skillListItems.Length; i++)
            {
                skillListItems[i].toggle.Set(false, true);
            }
            skillListItems[index].toggle.Set(true, true);
        }
        else
        {
            // The icon comes from the level-1 row, key skillId * 1000 + 1.
            SkillStrongInfo stronginfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(skillListItems[index].mSkillId * 1000 + 1);
            if (skillConfigIds.Contains(skillListItems[index].mSkillId))
            {
                // Checked: remove it from any slot showing its icon and clear its id entry.
                if (skillListItems[index].skillIconHightLightObj_check.activeSelf)
                {
                    skillListItems[index].SetSkillConfigCheckShow(false);
                    
                    for (int i = 0; i < 4; i++)
                    {
                        if (skillconfigsprites[i].spriteName == stronginfo.skillIcon)
                        {
                            skillconfigobjs[i].SetActive(false);
                        }
                    }

                    int skillIndex = skillConfigIds.IndexOf(skillListItems[index].mSkillId);
                    skillConfigIds[skillIndex] = (int)MiracleEnumType.ConstType.ConstType_0;
                }
                else
                {
                    // 如果此技能已经某个位置，则替换
                    int skillIndex = skillConfigIds.IndexOf(skillListItems[index].mSkillId);
                    skillConfigIds[skillIndex] = (int)MiracleEnumType.ConstType.ConstType_0;

                    for (int i = 0; i < 4; i++)
                    {
                       
                        if (skillconfigsprites[i].spriteName == stronginfo.skillIcon)
                        {
                            skillconfigobjs[i].SetActive(false);
                        }
                        
                    }
                    // Re-place the skill in the first free slot; the method returns as soon as one
                    // is found.
                    for (int i = 0; i < 4; i++)
                    {
                        if (skillconfigobjs[i].activeSelf == false)
                        {
                            skillListItems[index].SetSkillConfigCheckShow(true);
                            skillconfigobjs[i].SetActive(true);
                            skillconfigsprites[i].spriteName = stronginfo.skillIcon;
                            for (int j = 0; j < skillConfigIds.Count; j++)
                            {
                                if (skillConfigIds[j] == (int)MiracleEnumType.ConstType.ConstType_0)
                                {
                                    skillConfigIds[j] = skillListItems[index].mSkillId;
                                    break;
                                }
                            }
                            return;
                        }
                    }
                    // Reached only when all four slot objects are active.
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_55), true);
                }
            }
            else
            {
                // Not in the ids: an unchecked item is added as above, while a checked one only
                // loses its slot, since there is no id entry to clear.
                if (skillListItems[index].skillIconHightLightObj_check.activeSelf == false)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        if (skillconfigobjs[i].activeSelf == false)
                        {
                            skillListItems[index].SetSkillConfigCheckShow(true);
                            skillconfigobjs[i].SetActive(true);
                            skillconfigsprites[i].spriteName = stronginfo.skillIcon;
                            for (int j = 0; j < skillConfigIds.Count; j++)
                            {
                                if (skillConfigIds[j] == (int)MiracleEnumType.ConstType.ConstType_0)
                                {
                                    skillConfigIds[j] = skillListItems[index].mSkillId;
                                    break;
                                }
                            }
                            return;
                        }
                    }
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_55), true);
                }
                else
                {
                    skillListItems[index].SetSkillConfigCheckShow(false);
                    for (int i = 0; i < 4; i++)
                    {
                        if (skillconfigsprites[i].spriteName == stronginfo.skillIcon)
                        {
                            skillconfigobjs[i].SetActive(false);
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Fills the upgrade detail panel for skillId and stores it as curSkillID and curSkillLevel;
    /// does nothing while the upgrade page is hidden. Level ConstType_0 is shown as ConstType_1. It
    /// expects a SkillStrongInfo row for the current level and an ItemInfo for its material.
    /// </summary>
    public void OnClickSkillListItemSkillInfoCallBack(int skillId, int skillLevel)
    {

        if (!skillUpgradeinfo.activeSelf)
        {
            return;
        }
        m_skilldescscrollview.ResetPosition();
        UIScrollView descScrollView = skillmage.transform.parent.GetComponent<UIScrollView>();
        if (descScrollView != null)
        {
            // Keeps the description scrollable even when its text fits.
            descScrollView.disableDragIfFits = false;
        }

        for (int i = 0; i < skillListItems.Length; i++)
        {
            skillListItems[i].skillSelectHightlight.SetActive(false);
            if (skillListItems[i].mSkillId == skillId)
            {
                skillListItems[i].skillSelectHightlight.SetActive(true);
            }
        }
        curSkillID = skillId;
        if (skillLevel == (int)MiracleEnumType.ConstType.ConstType_0)
        {
            skillLevel = (int)MiracleEnumType.ConstType.ConstType_1;
        }
        curSkillLevel = skillLevel;

        int curSkillStrengthInfoKey = skillId * 1000 + skillLevel;
        int nextSkillStrengthInfoKey = skillId * 1000 + skillLevel + 1;
        SkillStrongInfo skillStrengthInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(curSkillStrengthInfoKey);
        SkillStrongInfo nextSkillStrengthInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nextSkillStrengthInfoKey);
        SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);


        PassiveSkillInfo passiveInfo = InfoMgr<PassiveSkillInfo>.Instance.GetInfo(skillId);
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(skillStrengthInfo.itemid);

        skillbookcount.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId).ToString();
        skillmage.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.desc1, skillInfo != null ? skillInfo.costMana : (int)MiracleEnumType.ConstType.ConstType_0);
        // Table times and distances are divided by 1000 for display; e.g. coldtime 8000 shows as
        // 8.
        skillcd.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.desc2, skillInfo != null ? skillInfo.coldtime * 0.001f : 0);
        skilldis.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.desc3, skillInfo != null ? skillInfo.distance * 0.001f : 0);

        descdetail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.Desc);

        // Without useParam the format gets two values, the damage rate divided by 100 and the
        // added value; e.g. an originalDamageRate of 15000 shows as 150.
        if (skillStrengthInfo.useParam == null || skillStrengthInfo.useParam == "")
        {
            object[] skillStrengthInfos = {
            skillStrengthInfo.originalDamageRate / 100.0f,
            skillStrengthInfo.damageAddedValue,
            };
            object[] nextSkllStrengthInfo = {
                nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.originalDamageRate / 100.0f,
                nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.damageAddedValue, 
            };

            skilldetail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.curDesc, skillStrengthInfos);
            if (nextSkillStrengthInfo != null)
            {
                updatadetail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.nextDesc, nextSkllStrengthInfo);
            }
            else
            {
                // No next row means max level, so a fixed text replaces the next-level preview.
                updatadetail.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_18);
            }
        }
        else
        {
            // useParam lists which fields feed the format, separated by ';', so "1;3" gives two
            // arguments in that order. Each code picks one field; param3 to param5 are divided by
            // 10000, so 2500 shows as 0.25. A code outside the cases leaves its argument null, and
            // a non-numeric code makes int.Parse throw.
            string[] useParams;
            if (skillStrengthInfo.useParam.Contains(";"))
            {
                useParams = skillStrengthInfo.useParam.Split(';');
            }
            else
            {
                useParams = new string[1];
                useParams[0] = skillStrengthInfo.useParam;
            }

            object[] skillStrengthInfos = new object[useParams.Length];
            object[] nextSkllStrengthInfo = new object[useParams.Length];

            for (int i = 0; i < useParams.Length; i++)
            {
                int useParam = int.Parse(useParams[i]);
                switch (useParam)
                {
                    case (int)MiracleEnumType.SkillParamType.SkillParamType_OriginalDamageRate:
                        skillStrengthInfos[i] = skillStrengthInfo.originalDamageRate / 100.0f;
                        nextSkllStrengthInfo[i] = nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.originalDamageRate / 100.0f;
                        break;
                    case (int)MiracleEnumType.SkillParamType.SkillParamType_DamageAddedValue:
                        skillStrengthInfos[i] = skillStrengthInfo.damageAddedValue;
                        nextSkllStrengthInfo[i] = nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.damageAddedValue;
                        break;
                    case (int)MiracleEnumType.SkillParamType.SkillParamType_Param3:
                        skillStrengthInfos[i] = skillStrengthInfo.param3 * 1.0f / 10000.0f;
                        nextSkllStrengthInfo[i] = nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.param3 * 1.0f / 10000.0f;
                        break;
                    case (int)MiracleEnumType.SkillParamType.SkillParamType_Param4:
                        skillStrengthInfos[i] = skillStrengthInfo.param4 * 1.0f / 10000.0f;
                        nextSkllStrengthInfo[i] = nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.param4 * 1.0f / 10000.0f;
                        break;
                    case (int)MiracleEnumType.SkillParamType.SkillParamType_Param5:
                        skillStrengthInfos[i] = skillStrengthInfo.param5 * 1.0f / 10000.0f;
                        nextSkllStrengthInfo[i] = nextSkillStrengthInfo == null ? (int)MiracleEnumType.ConstType.ConstType_0 : nextSkillStrengthInfo.param5 * 1.0f / 10000.0f;
                        break;
                }
            }
            skilldetail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.curDesc, skillStrengthInfos);
            if (nextSkillStrengthInfo != null)
            {
                updatadetail.text = Singleton<MiracleLanguageManager>.Instance.GetText(skillStrengthInfo.nextDesc, nextSkllStrengthInfo);
            }
            else
            {
                updatadetail.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_18);
            }
        }
        UISprite bg = upgradebtn.GetComponent<UISprite>();
        BoxCollider bc = upgradebtn.GetComponent<BoxCollider>();
        UISprite auto = autoUpgradeBtn.GetComponent<UISprite>();
        BoxCollider ac = autoUpgradeBtn.GetComponent<BoxCollider>();
        // The upgrade buttons work only for skills the hero has in either the active or the
        // passive dictionary; otherwise they are greyed with colliders off, so clicks do not
        // arrive.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(skillId) || Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(skillId))
        {
            bg.color = Color.white;
            bc.enabled = true;
            auto.color = Color.white;
            ac.enabled = true;
        }
        else
        {
            bg.color = Color.gray;
            bc.enabled = false;
            auto.color = Color.gray;
            ac.enabled = false;
        }
        // The cost widgets update only when a next level exists; at max level they keep their last
        // content.
        if (nextSkillStrengthInfo != null)
        {
            // A cost entry is hidden when its step cost is zero.
            upgradeinfo[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].SetActive(nextSkillStrengthInfo.goldall - skillStrengthInfo.goldall == (int)MiracleEnumType.ConstType.ConstType_0 ? false : true);
            upgradeinfo[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].SetActive(nextSkillStrengthInfo.itemcountall - skillStrengthInfo.itemcountall == (int)MiracleEnumType.ConstType.ConstType_0 ? false : true);
            // Icons switch to a grey atlas when the hero cannot cover that step cost.
            if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin < (nextSkillStrengthInfo.goldall - skillStrengthInfo.goldall))
                upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].atlas);
            else
                upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].atlas);

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId) < (nextSkillStrengthInfo.itemcountall - skillStrengthInfo.itemcountall))
                upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].atlas);
            else
                upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].atlas);

            upgradeicon[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].spriteName = InfoMgr<ItemInfo>.Instance.GetInfo(skillStrengthInfo.itemid).icon;
            Singleton<ToolHelper>.Instance.SetItemStaticQulity(InfoMgr<ItemInfo>.Instance.GetInfo(skillStrengthInfo.itemid).color, upgradequialy[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook]);
            string needCoin = (nextSkillStrengthInfo.goldall - skillStrengthInfo.goldall).ToString();
            if (int.Parse(needCoin) >= (int)MiracleEnumType.BagConstType.BagConstType_100w)
            {
                Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.LanguageFormatType.LanguageFormatType_VIPLoss, int.Parse(needCoin) / 10000);
            }
            upgradeitemcount[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UICoin].text = needCoin;
            string itemcount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.itemId).ToString();
            // The book label shows owned/needed, e.g. 3/5.
            upgradeitemcount[(int)MiracleEnumType.UISkillUpgradeNeedItemType.UISkillBook].text = itemcount + "/" + (nextSkillStrengthInfo.itemcountall - skillStrengthInfo.itemcountall).ToString();

        }
        // Coroutines cannot start on an inactive object, so the start is skipped when this one is
        // inactive.
        StopCoroutine(Wait());
        if (gameObject.activeSelf)
        {
            StartCoroutine(Wait());
        }
    }

    /// <summary>
    /// Waits 0.03 seconds so the labels have their new text and size, then re-anchors the labels
    /// that follow them.
    /// </summary>
    public IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.03f);
        skillLab.ResetAndUpdateAnchors();
        skilldetail.ResetAndUpdateAnchors();
        updateLab.ResetAndUpdateAnchors();
        updatadetail.ResetAndUpdateAnchors();
    }

    /// <summary>
    /// Role-update event handler; it refreshes the list with its current tab and selection.
    /// </summary>
    public void Refersh(object o, MiracleRoleTransInfoUpdata evt)
    {
        RefreshLeftSkillItemList();
    }

    /// <summary>
    /// Refreshes the left list after Init. It hides all items, re-applies the detail panel for
    /// curSkillID if one is set, then shows one item per entry of the current tab: the Passive
    /// index shows AllSkillInfoListsDic sorted by ShowNum, the Initiative index shows
    /// AllPassiveSkillInfoListsDic. Each item's level comes from the hero's skills, else
    /// passiveSkillDict, else ConstType_0. It finally updates the tip markers and runs action.
    /// </summary>
    public void RefreshLeftSkillItemList(bool iscreatenew = false, Action action = null)
    {
        Init(() =>
        {
            if (iscreatenew)
            {
                CreateSkillItem();
            }

            for (int i = 0; i < skillListItems.Length; i++)
            {
                skillListItems[i].gameObject.SetActive(false);
            }

            if (curSkillID != (int)MiracleEnumType.ConstType.ConstType_0)
            {
                OnClickSkillListItemSkillInfoCallBack(curSkillID, curSkillLevel);
            }
            if (skill_darksIndex == (int)MiracleEnumType.UISkillType.UISkillType_Passive)
            {
                List<SkillInfo> skillInfoList = new List<SkillInfo>();
                if (Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
                {
                    skillInfoList = Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                    // Sorting changes the list object held by MiracleSkillLogic, so other readers
                    // of that dictionary see it in ShowNum order.
                    skillInfoList.Sort(new System.Comparison<SkillInfo>((SkillInfo s1, SkillInfo s2) =>
                    {
                        return (int)(s1.ShowNum - s2.ShowNum);
                    }));
                    for (int i = 0; i < skillInfoList.Count; i++)
                    {
                        // Indexes items by list position, relying on SubCreateSkillItem having
                        // created at least this many items.
                        skillListItems[i].gameObject.SetActive(true);
                        int sId = skillInfoList[i].skillId;
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(sId))
                        {
                            int sLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[sId].lev;
                            skillListItems[i].SetSkillInfo(i, sId, sLevel, false, configSkillSelectPage);
                        }
                        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(sId))
                        {
                            int sLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[sId].lev;
                            skillListItems[i].SetSkillInfo(i, sId, sLevel, false, configSkillSelectPage);
                        }
                        else
                        {
                            skillListItems[i].SetSkillInfo(i, sId, (int)MiracleEnumType.ConstType.ConstType_0, false, configSkillSelectPage);
                        }
                    }
                }

            }
            else if (skill_darksIndex == (int)MiracleEnumType.UISkillType.UISkillType_Initiative)
            {
                if (Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
                {
                    List<PassiveSkillInfo> skillInfoList = Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                    for (int i = 0; i < skillInfoList.Count; i++)
                    {
                        skillListItems[i].gameObject.SetActive(true);
                        int sId = skillInfoList[i].id;
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(sId))
                        {
                            int sLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[sId].lev;
                            skillListItems[i].SetSkillInfo(i, sId, sLevel, false, configSkillSelectPage);
                        }
                        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(sId))
                        {
                            int sLevel = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[sId].lev;
                            skillListItems[i].SetSkillInfo(i, sId, sLevel, false, configSkillSelectPage);
                        }
                        else
                        {
                            skillListItems[i].SetSkillInfo(i, sId, (int)MiracleEnumType.ConstType.ConstType_0, false, configSkillSelectPage);
                        }
                    }
                }

            }
            // Tip markers update only when the player info UI exists. The Passive tab marker uses
            // the active-skill check and the Initiative marker the passive check, matching the
            // list each tab shows.
            MiracleUIPlayerInfo uiPlayerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
            if (null != uiPlayerInfo)
            {
                uiPlayerInfo.RefreshSkillTipState();
                MiracleGameManager.Instance.GameUI.UpdataPlayerInfoTipsState();
                skill_darksTips[(int)MiracleEnumType.UISkillType.UISkillType_Passive].SetActive(Singleton<ToolHelper>.Instance.RefreshSkillTipState_skill());
                skill_darksTips[(int)MiracleEnumType.UISkillType.UISkillType_Initiative].SetActive(Singleton<ToolHelper>.Instance.RefreshSkillTipState_PassiveSkill());
            }

            if (action != null)
            {
                action();
            }
        });
    }

    /// <summary>
    /// Redraws the four slots from skillConfigIds. An empty hero skill list first restores and
    /// saves the defaults. The common attack icon is the level-1 icon of the first skill by
    /// ShowNum. A slot holding a known skill is shown; when the hero meets openLev its lock marker
    /// hides and its icon updates, otherwise the lock shows.
    /// </summary>
    public void RefreshRightSkillConfig()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.IsSkillListEmpty)
        {
            RestoreDefaultConfig();
        }

        List<SkillInfo> skillInfoList = Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
        skillInfoList.Sort(new System.Comparison<SkillInfo>((SkillInfo s1, SkillInfo s2) =>
        {
            return s1.ShowNum - s2.ShowNum;
        }));
        SkillStrongInfo os = InfoMgr<SkillStrongInfo>.Instance.GetInfo(skillInfoList[0].skillId * 1000 + 1);
        CommonAtkBtnSpr.spriteName = os.skillIcon;

        for (int i = 0; i < 4; i++)
        {
            if (i < skillConfigIds.Count)
            {
                int skillId = skillConfigIds[i];
                // Empty or unknown ids leave that slot object untouched.
                if (skillId != (int)MiracleEnumType.ConstType.ConstType_0)
                {
                    SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
                    if (skillInfo != null)
                    {
                        skillconfigobjs[i].SetActive(true);

                        if ((int)skillInfo.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            int curSkillInfoKey = skillId * 1000 + 1;
                            SkillStrongInfo skillInfo2 = InfoMgr<SkillStrongInfo>.Instance.GetInfo(curSkillInfoKey);
                            if (skillInfo2 != null)
                            {
                                skillLockObjs[i].SetActive(false);
                                skillconfigsprites[i].spriteName = skillInfo2.skillIcon;
                                skillconfigsprites[i].MarkAsChanged();
                            }
                        }
                        else
                        {
                            skillLockObjs[i].SetActive(true);
                        }
                    }
                }
            }
        }

        for (int i = 0; i < skillconfigSelectobjs.Count; i++)
        {
            skillconfigSelectobjs[i].SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds skillConfigIds for configSkillSelectPage. When the transformation state allows this
    /// UI, it copies that page's saved column and counts the nonzero ids; with fewer than
    /// SkillConfigType_4 set, it overwrites entries from the occupation defaults. Otherwise it
    /// copies the hero's skillList.
    /// </summary>
    public void ResetSkillConfigInfo()
    {
        skillConfigIds.Clear();
        for (int i = 0; i < (int)MiracleEnumType.SkillConfigType.SkillConfigType_Max; i++)
        {
            skillConfigIds.Add((int)MiracleEnumType.ConstType.ConstType_0);
        }

        if (Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(false))
        {
            int num = (int)MiracleEnumType.ConstType.ConstType_0;
            // A page beyond the saved list count leaves all entries empty, which then brings in
            // the defaults.
            if (configSkillSelectPage <= Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList.Count)
            {
                columnInfo skillColumn = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnList[configSkillSelectPage - (int)MiracleEnumType.ConstType.ConstType_1];
                for (int i = 0; i < skillColumn.column.Count; i++)
                {
                    skillConfigIds[i] = skillColumn.column[i];
                    if (skillColumn.column[i] > (int)MiracleEnumType.ConstType.ConstType_0)
                    {
                        // Example: a column of 101, 0, 103, 0 gives num 2.
                        num += (int)MiracleEnumType.ConstType.ConstType_1;
                    }
                }
            }

            if (num < (int)MiracleEnumType.SkillConfigType.SkillConfigType_4)
            {
                //读取默认配置
                List<SkillInfo> defaultSkillInfoList = Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
                // Defaults are copied from index 0, and the method returns after writing index
                // SkillConfigType_4.
                for (int i = 0; i < defaultSkillInfoList.Count; i++)
                {
                    skillConfigIds[i] = defaultSkillInfoList[i].skillId;
                    if (i == (int)MiracleEnumType.SkillConfigType.SkillConfigType_4)
                    {
                        return;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList.Count; i++)
            {
                skillConfigIds[i] = Singleton<MiracleHero>.Instance.OnLineHeroRole.skillList[i];
            }
        }

    }

    /// <summary>
    /// External entry point: it does nothing while the transformation forbids this UI; otherwise it
    /// waits for InitComponent, redraws the slots and the list, and picks the page tab. An isconfig
    /// of false falls back to whether the configuration page was last shown.
    /// </summary>
    public void ShowSkillControl(bool iscreatenew = false, bool isconfig = false)
    {
        if (Singleton<MiracleTransformerMessage>.Instance != null && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(false))
        {
            return;
        }
        InitComponent(() =>
        {
            RefreshRightSkillConfig();
            RefreshLeftSkillItemList(iscreatenew, () =>
            {
                skillListItems[0].SetSkillIconHightLight(false);
                for (int i = 1; i < skillListItems.Length; i++)
                {
                    skillListItems[i].SetSkillIconHightLight(true);
                }
            });

            if (!isconfig)
            {
                isconfig = (indexbtn == (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_Second);
            }
            configToggles[0].Set(!isconfig, true);
            if (!isconfig)
            {
                // On the upgrade page the Passive tab is opened, which refreshes the list and
                // selects the first item.
                ShowSkillInfo(skill_darks[(int)MiracleEnumType.UISkillType.UISkillType_Passive]);
            }

            configToggles[1].Set(isconfig, true);
        });
    }

    public void OnClickSkillConfigBackGround(GameObject go)
    {
        CancelConfigSkills();
    }

    /// <summary>
    /// Hides the selected slot's marker and clears the selection; does nothing when no slot is
    /// selected.
    /// </summary>
    public void CancelConfigSkills()
    {
        if (curSelectSkillIndex != (int)MiracleEnumType.ConstType.ConstType_Negative1)
        {
            skillconfigSelectobjs[curSelectSkillIndex].SetActive(false);
            curSelectSkillIndex = (int)MiracleEnumType.ConstType.ConstType_Negative1;
        }
    }

    /// <summary>
    /// Plays the upgrade effect on each visible item showing skillid.
    /// </summary>
    public void SkillUpgradeParticle(int skillid)
    {
        for (int i = 0; i < skillListItems.Length; i++)
        {
            if (skillListItems[i].gameObject.activeSelf)
            {
                if (skillListItems[i].mSkillId == skillid)
                {
                    skillListItems[i].SkillUpgradeParticle();
                }
            }
        }
    }

    /// <summary>
    /// Fills skillConfigIds with up to SkillConfigType_4 default ids for the occupation, leaving
    /// the other entries ConstType_0, then saves. If the occupation has no defaults, the current
    /// ids are saved unchanged.
    /// </summary>
    public void RestoreDefaultConfig()
    {

        int skillIndex = (int)MiracleEnumType.ConstType.ConstType_0;
        if (Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            skillConfigIds.Clear();
            for (int i = 0; i < (int)MiracleEnumType.SkillConfigType.SkillConfigType_Max; i++)
            {
                skillConfigIds.Add((int)MiracleEnumType.ConstType.ConstType_0);
            }

            List<SkillInfo> defaultSkillInfoList = Singleton<MiracleSkillLogic>.Instance.PrefessiontoSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
            for (int i = 0; i < defaultSkillInfoList.Count; i++)
            {
                int skillid = defaultSkillInfoList[i].skillId;
                skillConfigIds[skillIndex++] = skillid;
                if (skillIndex == (int)MiracleEnumType.SkillConfigType.SkillConfigType_4)
                {
                    break;
                }
            }
        }
        SaveConfigToServer();
    }

    /// <summary>
    /// Sends skillConfigIds as the column for configSkillSelectPage; it is skipped when the
    /// transformation state forbids the UI. Any id the hero lacks in skills, or has at level 0, is
    /// sent as 0; e.g. 101, 205, 0, 310 with 205 unlearned sends 101, 0, 0, 310. The string only
    /// feeds the debug log.
    /// </summary>
    public void SaveConfigToServer()
    {
        if (Singleton<MiracleTransformerMessage>.Instance != null && !Singleton<MiracleTransformerMessage>.Instance.CanUseUIInTransformation(true))
        {
            return;
        }
        CmdSkillSaveColumnReq req = new CmdSkillSaveColumnReq();
        string str = "";

        for (int i = 0; i < skillConfigIds.Count; i++)
        {
            int skillId = skillConfigIds[i];
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(skillId) ||
                Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[skillId].lev == 0)
            {
                skillId = 0;
            }
            req.column.Add(skillId);
            str = str + skillId + " -  ";
        }

        // Group is always 0 here; the page number alone selects which saved column is written.
        req.group = 0;
        req.index = configSkillSelectPage;

        byte[] data = Message<SkillSaveColumnMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
        DebugUtil.Log("SaveConfigToServer index " + req.index + " skill id " + str);
    }

    /// <summary>
    /// True only when all four slot objects are active.
    /// </summary>
    public bool CanSaveConfig()
    {
        for (int i = 0; i < 4; i++)
        {
            if (skillconfigobjs[i].activeSelf == false)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Page toggle click; the target page is the toggle's name parsed as a number. Switching needs
    /// a full loadout, and the old page is saved first only if an edit set NeedSaveSkill. With an
    /// incomplete loadout the old toggle is re-selected and an error tip shown.
    /// </summary>
    public void OnClickChangeConfigPage(GameObject go)
    {
        int newConfigSkillSelectPage = int.Parse(go.name);
        if (configSkillSelectPage != newConfigSkillSelectPage)
        {
            if (CanSaveConfig())
            {
                if (MiracleFightSettingData.Instance.NeedSaveSkill)
                {
                    SaveConfigToServer();
                }
                configSkillSelectPage = newConfigSkillSelectPage;
                DebugUtil.Log("OnClickChangeConfigPage " + configSkillSelectPage);
                // The flag is cleared after the switch, so the new page is saved only after a
                // further edit.
                MiracleFightSettingData.Instance.NeedSaveSkill = false;
                UpdateSkillMenu();
            }
            else
            {
                configBtnToggleStr[configSkillSelectPage - 1].Set(true, true);
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_49), true);
            }
        }
    }

    /// <summary>
    /// The title text id is SkillConstType_1142 offset by the page index, except for the hero's
    /// active page (skillColumnListIndex counts from 1), which uses SkillConstType_1146.
    /// </summary>
    public void UpdateConfigSkillTitle()
    {
        for (int i = 0; i < (int)MiracleEnumType.SkillConfigGroup.SkillConfigGroup_MAX; i++)
        {
            int idx = (int)MiracleEnumType.SkillConstType.SkillConstType_1142 + i;
            if (i == Singleton<MiracleHero>.Instance.OnLineHeroRole.skillColumnListIndex - (int)MiracleEnumType.ConstType.ConstType_1)
            {
                idx = (int)MiracleEnumType.SkillConstType.SkillConstType_1146;
            }
            configSkillTitleStr[i * 2].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(idx);
            configSkillTitleStr[i * 2 + 1].text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(idx);
        }
    }

    /// <summary>
    /// Applies the edited loadout. Clicks within 1.5 seconds of the last accepted one are refused;
    /// e.g. after one accepted at 10.0, a click at 11.2 is refused and one at 11.6 passes, since a
    /// refused click does not move the timestamp. NeedReplaceSkill is set before the save.
    /// </summary>
    public void OnClickConfirmUseSkill(GameObject go)
    {
        if (Time.realtimeSinceStartup - m_LastClickTime < 1.5f)
        {
            //点击过于频繁
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_1139), true);
            return;
        }

        m_LastClickTime = Time.realtimeSinceStartup;


        // Any slot selection marker is cleared before the fill check and the save.
        CancelConfigSkills();
        if (CanSaveConfig())
        {
            DebugUtil.Log("OnClickConfirmUseSkill " + configSkillSelectPage);
            MiracleFightSettingData.Instance.NeedReplaceSkill = true;
            SaveConfigToServer();
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText((int)MiracleEnumType.SkillConstType.SkillConstType_49), true);
        }
    }

    /// <summary>
    /// Calls SetActive only when the state actually changes.
    /// </summary>
    public void ControlGameShow(bool isShow, GameObject go)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }
}
