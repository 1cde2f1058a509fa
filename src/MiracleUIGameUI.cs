/*
 * Runs the main in-game HUD as a Unity component. It finds its child widgets by path, opens
 * feature panels from button clicks, keeps red dots and lobby tip buttons current, and turns hang
 * mode on and off through the main player's hang controller. InitComponet does the one-time
 * binding and is called from Awake, OnEnable and several public methods, so whichever runs first
 * binds the widgets; Start then wires click handlers and reads config constants. Update runs its
 * body at most once per second and uses that cadence as a seconds counter for idle detection,
 * auto-hang, the away tip and the lobby tip refresh. The fold-out function list is driven by
 * SwitchEvent and SwitchEvt, which share isOpen and lastOpen, and UpdateSafeState opens or closes
 * it when the hero's safe state changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MiracleUIGameUI : MonoBehaviour
{
    public static Action<bool> OnLineTimeChange = null;

    /// <summary>
    /// 挂机开关
    /// </summary>
    public GameObject m_hangGo;

    /// <summary>
    /// 技能面板
    /// </summary>
    public MiracleUISkill m_UISkill;
    /// <summary>
    /// 地图面板
    /// </summary>
    public MiracleUIMap m_UIMap;

    /// <summary>
    /// Buff strip under the head panel; InitComponet points it at the main role's ID, so the online
    /// role must exist before binding.
    /// </summary>
    public MiracleUIBuff m_UIBuff;

    /// <summary>
    /// 头像面板
    /// </summary>
    public MiracleUIHead m_UIHead;

    public MiracleUIRoleHead m_UIRoleHead;

    public MiracleJoyArea m_UIJoyArea;

    public MiracleUIGestureSkill m_UIGestureSkill;

    /// <summary>
    /// Countdown effect root, assigned from the UICountDownFx child only when that child exists;
    /// otherwise the serialized value is kept.
    /// </summary>
    public Transform m_UICountDownFx;
    public GameObject m_UICountDownFxChild;

    public MiracleUIFightSelect m_FightSelect;
    /// <summary>
    /// 功能面板
    /// </summary>
    public MiracleUIFunction m_UIFunction;

    public MiracleUIExpDetails m_UIExpDetails;

    /// <summary>
    /// 排行榜面板
    /// </summary>
    public MiracleUIGameUIRanking m_UIRanking;

    public MiracleUIExpDetailKillMonster m_UIExpDetailKillMonster;

    /// <summary>
    /// Clicking it toggles the function panel through ShowFunction, and the show and hide tweens
    /// rotate it to -90 or 90 degrees.
    /// </summary>
    public GameObject m_Freed; //功能按键

    public GameObject btnPractice;

    public MiracleUIFunctionBottom m_UIFunctionBottom;

    public MiracleUIEquipWearTips m_EquipWearTips;

    /// <summary>
    /// Coin prices checked before auto-buying a health or mana pool refill. The 50000 defaults stay
    /// unless Awake finds more than three '#' fields in config entry 351.
    /// </summary>
    int hpMedPrice = 50000;
    int mpMedPrice = 50000;

    string[] m_addHpMpStingStr = new string[] { "Lobby_LifeMedicine", "Lobby_ManaMedicine" };

    /// <summary>
    /// Maps each lobby tip row's ID, as a string, to the object that UpdateHpMPPoolTips shows or
    /// hides. It is filled asynchronously by InitLobbyItems, so for a while after a rebuild it can
    /// hold fewer entries than btnsDataList.
    /// </summary>
    Dictionary<string, GameObject> btnsDic = new Dictionary<string, GameObject>();

    public GameObject m_lobbyTips;

    public MiracleEventStartTips m_EventTips;

    public MiracleUIExpPool m_ExpPool;

    public MiracleAimGuideManager m_AimGuide;

    public Action InstanceHung = null;

    private UILabel time;
    private UISprite cellPower;
    public GameObject label_pandora;

    /// <summary>
    /// True while the function panel is meant to be visible; ShowFunction flips it, and HidePanel
    /// reads it after a delay to decide the panel's final active state.
    /// </summary>
    public bool isShowPanel = true; // 0-f 出现，1-t 隐藏
    /// <summary>
    /// Three signal bars bound in InitComponet from Ping01, Ping02 and Ping03 and lit by
    /// RefrestPingValue.
    /// </summary>
    private UISprite[] pings = new UISprite[3];

    private bool isFirst = true;
    /// <summary>
    /// Holds the isOpen value seen by the last accepted SwitchEvent. It starts true while isOpen
    /// starts false, so the first toggle is accepted.
    /// </summary>
    private bool lastOpen = true;
    /// <summary>
    /// IDs of stayType 2 lobby tips clicked during this component's life; UpdateHpMPPoolTips keeps
    /// them hidden until OnDestroy clears the set.
    /// </summary>
    private HashSet<string> showOnce = new HashSet<string>();
    public bool isshowparticle = true;
    /// <summary>
    /// Allows one BeginSetOut request per away period; Update clears it after sending and EndSetOut
    /// sets it again when the tip is dismissed.
    /// </summary>
    bool isSendTempLeave = true;

    /// <summary>
    /// Line button and its label; a click goes to OnLineChange, and the text is rewritten in Awake
    /// and whenever OnMapLineChaned fires.
    /// </summary>
    public GameObject subline;
    public UILabel m_subline;

    public static Action OnMapLineChaned = null;

    public static Action OnCmdTimeLimitGiftDataNtfCallBack = null;
    public static Action OnTimeLimitGiftUIOpenedCallBack = null;
    #region 自动修炼提示
    /// <summary>
    /// Away tip button with its time and experience labels. It is hidden at init, shown by Update
    /// after 120 counted seconds, and reset by EndSetOut.
    /// </summary>
    GameObject m_AfkTips;
    UILabel m_AfkTimes;
    UILabel m_AfkEXP;

    /// <summary>
    /// Thresholds read from config in Start: levelLimit and timeLimit gate the task arrow hint,
    /// afkLevelLimit gates the away tip, and totletimelimit caps the away time shown.
    /// </summary>
    int levelLimit;
    int afkLevelLimit;
    float timeLimit;
    int totletimelimit;

    /// <summary>
    /// isafkshow lets Update track away time; isshowafktime makes Update do nothing but refresh the
    /// away labels. EndSetOut sets both.
    /// </summary>
    bool isafkshow;
    bool isshowafktime;

    #endregion
  
    /// <summary>
    /// Hang indicator under the bottom window, set active exactly when hang mode is on by
    /// UpdateHungText.
    /// </summary>
    [HideInInspector]
    public GameObject m_hang;
    /// <summary>
    /// Pressed overlay on the hang button, shown while hanging; UpdateHungText logs an error and
    /// stops when it is missing.
    /// </summary>
    GameObject m_pressed;// 挂机状态展示问题
    /// <summary>
    /// Guards InitComponet so the path lookups run once per component even though several entry
    /// points call it.
    /// </summary>
    bool isInit = false;

    public MiracleInstanceTarget m_CopyTarget;

    // game UI 右上角
    System.DateTime now;
    /// <summary>
    /// now is the wall clock captured in Awake and beginTime the matching realtimeSinceStartup;
    /// TimeTick adds the elapsed real time to now instead of reading the clock again.
    /// </summary>
    float beginTime;
    public GameObject m_topRight2TableObj;
    /// <summary>
    /// Next-day reward entry in grid3 and its marker child; the marker is lit when the open time
    /// lies on a different day from the current one.
    /// </summary>
    GameObject m_nextDayReward;
    GameObject m_nextDayRewardStateObj;

    /// <summary>
    /// Time-sales entry in grid3 and its red dot; hidden at init and shown by
    /// ShowTimeLimitBtnState.
    /// </summary>
    GameObject m_TimeScales;
    GameObject m_TimeScalesStateObj;

    /// <summary>
    /// Effect created under the time-sales button; it stays null until the CreateEffectPrb callback
    /// stores it, and ShowTimeLimitBtnState requests it only while it is null.
    /// </summary>
    Transform m_TimeScaleEffect;

    public GameObject m_Stronger;
    public GameObject m_ExpBall;

    //经验球，强化大师
    // 添加按钮
    GameObject m_switchBtn;
    GameObject m_btnState;
    /// <summary>
    /// m_funcBtns is the parent of the twelve fold-out buttons; m_rbottom is the skill area, which
    /// is scaled to zero while the list is expanded.
    /// </summary>
    Transform m_funcBtns;
    Transform m_rbottom;

    // 功能按钮
    GameObject m_btnwing;
    GameObject m_btnpart;
    GameObject m_btncomp;
    GameObject m_btnalli;
    GameObject m_btnsett;
    GameObject m_btnhallow;
    GameObject m_btnatlas;
    GameObject m_btnhero;
    GameObject m_btnmeilanbook;
    GameObject m_godEquip;
    GameObject m_btnTalent;
    GameObject m_transformerRing;
    GameObject m_petpoint;
    GameObject m_heroTips;

    TweenRotation trotation;

    /// <summary>
    /// Tweens for the twelve fold-out buttons, stored in the same order as the slot checks in
    /// BtnFuncShow, which indexes this array by that position.
    /// </summary>
    TweenPosition[] tpostions;

    /// <summary>
    /// Resting y of the function panel, captured at init; the show tween returns the panel to it
    /// and the hide tween moves it 400 units above it.
    /// </summary>
    float m_functionY;

    public Action UpdateParterRedPoint = null;

    //头像信息
    UISprite m_hunstateSpr;         //挂机状态信息
    public MiracleUIPlayerHeadShow m_PlayerHeadShow;
    /// <summary>
    /// Per-slot start positions, end positions and durations, indexed by a button's place among the
    /// currently unlocked buttons rather than by the button itself.
    /// </summary>
    Vector2[] v_from = null;
    Vector2[] v_to = null;
    float[] m_time = null;

    // 复活挂机时间间隔
    int reliveIdleTimeInterval;
    // 打怪挂机时间间隔
    int idleTimeInterval;

    // 怪物图鉴红点状态标识
    GameObject _monsterAltasPoint;
    public MiracleInstanceManager m_InstanceManager;

    //按钮管理
    List<UnityEngine.GameObject> btnsList = new List<UnityEngine.GameObject>();
    /// <summary>
    /// Lobby tip rows from ButtonSortInfo, sorted by SortID in InitComponet; this order decides
    /// which single tip wins in UpdateHpMPPoolTips.
    /// </summary>
    List<ButtonSortInfo> btnsDataList = new List<ButtonSortInfo>();
    public UIGrid m_grid3;
    #region 属性

    /// <summary>
    /// Caches transform on first read; the private setter lets the class replace the cached value.
    /// </summary>
    public Transform MyTran
    {
        get
        {
            if (null == myTran)
            {
                myTran = transform;
            }
            return myTran;
        }
        private set
        {
            myTran = value;
        }
    }
    private Transform myTran;
    #endregion

    GameObject TimeSalestips;
    /// <summary>
    /// Static, so it is shared by every instance; Awake sets it true and UpdateTimeSalesTips clears
    /// it after the first red-dot display.
    /// </summary>
    public static bool isFirstOpen;

    /// <summary>
    /// True while the fold-out list is expanded and the skill area is scaled to zero; within this
    /// class it is flipped only at the end of SwitchEvt.
    /// </summary>
    public bool isOpen;
    int count;
    /// <summary>
    /// Shared debounce time for the health and mana purchase clicks in OnItemClick and
    /// OnClickBuyHpMp.
    /// </summary>
    float lastClickTime;
    /// <summary>
    /// Counts TimeTick calls so that the battery refresh runs on every fifth one.
    /// </summary>
    int cellcount;
    int timecount;
    int timeTaskCount;
    /// <summary>
    /// Seconds of counted activity since the last reset, advanced once per throttled Update and
    /// compared against the idle intervals read in Start.
    /// </summary>
    public int idleTime;
    /// <summary>
    /// Real time at which the current away count began, or 0 when no count is running.
    /// </summary>
    float startTime;
    public bool isChangeSence;
    /// <summary>
    /// Last real time at which Update ran its body; it drives the one-second throttle.
    /// </summary>
    float timeupdate;
    /// <summary>
    /// Flying pet icon created by MoveIconToPetIcon and destroyed by MoveNextRewarIconEnd; no new
    /// icon is made while it exists.
    /// </summary>
    UISprite petFlyIcon;

    /// <summary>
    /// Instance panels currently open, one per mode; each matching Close method destroys the
    /// panel's object and clears the field.
    /// </summary>
    MiracleInstacesCopy m_instanceCopy;
    MiracleUIChaosCastle m_instanceChaoCastle;
    MiracleUIAncientBattlefieldInfo m_battleFiledInfo;
    MiracleUIAnabasis m_anabasis;
    MiracleUIMatchInstance m_matchInstace;
    MiracleUIImprisonedIsland m_imprisonedIsland;
    MiracleUIPhantomTample m_phantomTample;
    MiracleUIArena2V2 m_arena2V2;
    UIAllienceMonsterInva m_monsterInvInstance;
    MiracleUIQustionAnswerControl m_QustionAnswerControl;
    MiracleUIAlliencePartyDrankControl m_DrankControl;
    MiracleUIAllenceFightingReportControl m_AllienceFightingReport;
    MiracleUILolandCity m_UILolandCity;
    MiracleUIEndlessTrial m_UIEndlessTrial;
    MiracleUIDragonHegemony m_UIDragonHegemony;


    /// <summary>
    /// Binds every widget by fixed path under this transform and sets its initial state, once per
    /// component. Each FindChild path must exist, because calling .gameObject or GetComponent on a
    /// missing child throws. The online hero role must already be set, since the buff target and
    /// the next-day check read it.
    /// </summary>
    public void InitComponet()
    {
        if (isInit == false)
        {
            isInit = true;
            Transform tran = transform;
            m_rbottom = tran.FindChild("rbottom/Skill");
            m_hangGo = tran.FindChild("rbottom/Skill/UI_HangUpMark").gameObject;
            m_Freed = tran.FindChild("rtop/UI_LobbyMap/UI_MapBG/GameObject/UI_Freed").gameObject;
            m_topRight2TableObj = tran.FindChild("rtop/UI_LobbyMap/TopRight2Table").gameObject;
            m_AimGuide = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleAimGuideManager>(tran.Find("rbottom/Skill/1900_FunctionUnlockTips").gameObject);
            m_UISkill
                = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISkill>(tran.FindChild("rbottom/Skill/UISkill").gameObject);

            m_UIMap
               = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIMap>(tran.FindChild("rtop/UI_LobbyMap").gameObject);

            m_UIHead
               = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIHead>(tran.FindChild("lefttop/UIHeadShow").gameObject);

            m_UIRoleHead = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIRoleHead>(tran.FindChild("UIRoleShow").gameObject);

            m_UIJoyArea = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleJoyArea>(tran.FindChild("UIJoystick").gameObject);

            m_UIFunction = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFunction>(tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn").gameObject);
            m_UIFunctionBottom = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFunctionBottom>(tran.FindChild("rbottom/UI_BottomWindow").gameObject);
            m_EquipWearTips = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEquipWearTips>(tran.FindChild("UI_UseItemTips").gameObject);
            m_UIExpDetails = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIExpDetails>(tran.Find("lefttop/UIHeadShow/UIExpDetails").gameObject);

            m_UIRanking = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIGameUIRanking>(tran.Find("Ranking").gameObject);

            m_FightSelect = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIFightSelect>(tran.Find("UICongfigureChoice").gameObject);

            // The countdown effect is optional, so a missing child leaves the field as it was
            // instead of throwing.
            if (tran.Find("UICountDownFx") != null)
            {
                m_UICountDownFx = tran.Find("UICountDownFx");
            }
            m_UIExpDetailKillMonster = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIExpDetailKillMonster>(tran.Find("rbottom/UI_BottomWindow/killMonster").gameObject);

            m_UIBuff = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIBuff>(tran.Find("lefttop/UIHeadShow/UI_Buff").gameObject);
            // Targets the buff strip at the main role's ID, so the online hero role must be set
            // before init runs.
            m_UIBuff.SetTarget(MiracleEnumType.ActorEnum.MainRole, Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);

            m_hang = tran.FindChild("rbottom/UI_BottomWindow/hang").gameObject;
            m_lobbyTips = tran.FindChild("LobbyTips").gameObject;

            m_EventTips = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEventStartTips>(tran.FindChild("rbottom/UI_BottomWindow/UI_EventNotice").gameObject);
            m_ExpPool = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIExpPool>(tran.FindChild("rbottom/UI_BottomWindow/UIExpLine/UI_Exp").gameObject);

            m_InstanceManager = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceManager>(tran.FindChild("rtop/UI_LobbyMap/BtnInstance").gameObject);
            m_AfkTips = tran.Find("BtnAfk").gameObject;
            m_AfkTips.SetActive(false);
            m_AfkTimes = m_AfkTips.transform.FindChild("Value_Time").GetComponent<UILabel>();
            m_AfkEXP = m_AfkTips.transform.FindChild("Value_Exp").GetComponent<UILabel>();
            m_pressed = tran.FindChild("rbottom/Skill/UI_HangUpMark/Hung").gameObject;
            m_hunstateSpr = tran.FindChild("rbottom/Skill/UI_HangUpMark/spr_target/text01").GetComponent<UISprite>();
            time = tran.FindChild("lefttop/UIHeadShow/Time").GetComponent<UILabel>();
            // Fills pings[0], pings[1] and pings[2] from the children Ping01, Ping02 and Ping03.
            for (int i = 0; i < 3; i++)
            {
                pings[i] = tran.FindChild("lefttop/UIHeadShow/Ping/Sprite/Ping0" + (i + 1).ToString()).GetComponent<UISprite>();
            }
            cellPower = tran.FindChild("lefttop/UIHeadShow/HeadShowDeco01/CellPower/Power_Line").GetComponent<UISprite>();

            btnPractice = tran.Find("BtnPractice").gameObject;
            btnPractice.SetActive(false);

            label_pandora = tran.Find("Label_Pandora").gameObject;
            label_pandora.SetActive(false);

            m_UIExpDetailKillMonster.gameObject.SetActive(false);

            // 怪物目标点 
            m_CopyTarget = tran.FindChild("InstanceAim").GetComponent<MiracleInstanceTarget>();

            m_grid3 = tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn/grid3").GetComponent<UIGrid>();
            TimeSalestips = m_grid3.transform.FindChild("TimeSales/Sprite").gameObject;
            // With hideInactive set, Reposition lays out only active children, which is why each
            // visibility change on a grid3 button is followed by Reposition.
            m_grid3.hideInactive = true;

            m_nextDayReward = tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn/grid3/NextDayReward").gameObject;
            m_nextDayRewardStateObj = tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn/grid3/NextDayReward/Sprite").gameObject;

            m_TimeScales = tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn/grid3/TimeSales").gameObject;
            m_TimeScalesStateObj = tran.FindChild("rtop/UI_LobbyMap/UIFunctionBtn/grid3/TimeSales/Sprite").gameObject;

            m_TimeScales.SetActive(false);

            m_Stronger = tran.FindChild("lefttop/UIHeadShow/BtnStrong").gameObject;
            // The strengthen button shows only once the ClimbTower feature has been pushed.
            m_Stronger.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ClimbTower));

            m_ExpBall = tran.FindChild("lefttop/UIHeadShow/BtnExp").gameObject;

            subline = tran.FindChild("lefttop/UIHeadShow/Sub_Line").gameObject;
            m_subline = tran.FindChild("lefttop/UIHeadShow/Sub_Line/Label").GetComponent<UILabel>();
            MiracleHeroRole role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
            // The next-day marker is lit when the reward is unclaimed and its open time falls on a
            // different day from now; a missing role, a zero open time or a claimed reward hides
            // it.
            if (null != role && role.NextDayOpenTime > 0 && role.NextDayHasGotReward == false)
            {
                if (!Singleton<MiracleTime>.Instance.IsSameDay(role.NextDayOpenTime))
                {
                    if (m_nextDayRewardStateObj != null && m_nextDayRewardStateObj.activeSelf != true)
                        m_nextDayRewardStateObj.SetActive(true);
                }
                else
                {
                    if (m_nextDayRewardStateObj != null && m_nextDayRewardStateObj.activeSelf)
                        m_nextDayRewardStateObj.SetActive(false);
                }
            }
            else
            {
                m_nextDayRewardStateObj.SetActive(false);
            }

            // The map name update and the atlas preloads are deferred two seconds through Invoke.
            Invoke("DelayInitMapFirst", 2f);

            m_UIRanking.gameObject.SetActive(false);
            m_UIExpDetails.gameObject.SetActive(true);


            m_switchBtn = tran.FindChild("rtop/UI_LobbyMap/TopRight2Table/BtnSwitch").gameObject;
            m_btnState = tran.FindChild("rtop/UI_LobbyMap/TopRight2Table/BG/Sprite").gameObject;
            m_funcBtns = tran.FindChild("rtop/UI_LobbyMap/TopRight2Table/FunctionList");
            m_btnwing = m_funcBtns.FindChild("Btn_1_Wing").gameObject;
            m_btnpart = m_funcBtns.FindChild("Btn_2_Partern").gameObject;
            m_btncomp = m_funcBtns.FindChild("Btn_3_Compound").gameObject;
            m_btnalli = m_funcBtns.FindChild("Btn_4_Alliance").gameObject;
            m_btnsett = m_funcBtns.FindChild("Btn_5_Setting").gameObject;
            m_btnhallow = m_funcBtns.FindChild("Btn_6_Hallow").gameObject;
            m_btnatlas = m_funcBtns.FindChild("Btn_7_Atlas").gameObject;
            m_btnhero = m_funcBtns.FindChild("Btn_8_Hero").gameObject;
            m_btnmeilanbook = m_funcBtns.FindChild("Btn_10_Magic").gameObject;
            m_godEquip = m_funcBtns.FindChild("Btn_9_Collect").gameObject;
            m_btnTalent = m_funcBtns.FindChild("Btn_11_Talent").gameObject;
            m_transformerRing = m_funcBtns.FindChild("Btn_12_Change").gameObject;

            // The switch hint starts hidden; each per-button red dot below is the child named
            // Sprite of its button.
            m_switchTip = tran.FindChild("rtop/UI_LobbyMap/TopRight2Table/Switch_Sprite").gameObject;
            m_switchTip.SetActive(false);

            m_wingTip = m_btnwing.transform.FindChild("Sprite").gameObject;
            m_compTip = m_btncomp.transform.FindChild("Sprite").gameObject;
            m_nalliTip = m_btnalli.transform.FindChild("Sprite").gameObject;
            m_settTip = m_btnsett.transform.FindChild("Sprite").gameObject;
            m_hallowTip = m_btnhallow.transform.FindChild("Sprite").gameObject;
            m_petpoint = m_btnpart.transform.FindChild("Sprite").gameObject;
            m_heroTips = m_btnhero.transform.FindChild("Sprite").gameObject;
            _monsterAltasPoint = m_btnatlas.transform.FindChild("Sprite").gameObject;
            m_transformerTip = m_transformerRing.transform.FindChild("Sprite").gameObject;

            downloadProcessLabel = tran.FindChild("UI_Download/Label_ProgressNum").GetComponent<UILabel>();
            downloadProcessSprite = tran.FindChild("UI_Download/Download").GetComponent<UISprite>();
            downloadBtn = tran.FindChild("UI_Download").gameObject;

            UpdateMonsterAltasPointState();

            #region init button info
            // The order here must match the slot checks in BtnFuncShow, which reach these tweens
            // by index.
            tpostions = new TweenPosition[12];
            tpostions[0] = m_btnhero.GetComponent<TweenPosition>();
            tpostions[1] = m_btnpart.GetComponent<TweenPosition>();
            tpostions[2] = m_btnwing.GetComponent<TweenPosition>();
            tpostions[3] = m_btnatlas.GetComponent<TweenPosition>();
            tpostions[4] = m_btnalli.GetComponent<TweenPosition>();
            tpostions[5] = m_btnhallow.GetComponent<TweenPosition>();
            tpostions[6] = m_godEquip.GetComponent<TweenPosition>();
            tpostions[7] = m_btnmeilanbook.GetComponent<TweenPosition>();
            tpostions[8] = m_btnTalent.GetComponent<TweenPosition>();
            tpostions[9] = m_btncomp.GetComponent<TweenPosition>();
            tpostions[10] = m_transformerRing.GetComponent<TweenPosition>();
            tpostions[11] = m_btnsett.GetComponent<TweenPosition>();


            // Only the start x values include iphonexOffset; the end positions in v_to are fixed.
            int iphonexOffset = MiracleGameManager.Instance.iphonexOffset;

            // Slot table: slots 0-4, 5-9 and 10-11 end in columns at x 0, -88 and -176 in v_to.
            // For example, slot 6 tweens from (150 + offset, -188) to (-88, -188).
            v_from = new Vector2[]{
            new Vector2(219f + iphonexOffset, -96),
            new Vector2(269f + iphonexOffset, -188),
            new Vector2(319f + iphonexOffset, -282),
            new Vector2(369f + iphonexOffset, -376),
            new Vector2(419f + iphonexOffset, -446),

            new Vector2(100f + iphonexOffset, -94),
            new Vector2(150f + iphonexOffset, -188),
            new Vector2(200f + iphonexOffset, -282),
            new Vector2(250f + iphonexOffset, -376),
            new Vector2(300f + iphonexOffset, -470),

            new Vector2(100f + iphonexOffset, -94),
            new Vector2(338f + iphonexOffset, -96)
        };
            v_to = new Vector2[]{
            new Vector2(0f, -96),
            new Vector2(0, -188),
            new Vector2(0, -282),
            new Vector2(0, -366),
            new Vector2(0, -446),

            new Vector2(-88, -94),
            new Vector2(-88, -188),
            new Vector2(-88, -282),
            new Vector2(-88, -366),
            new Vector2(-88, -446),

            new Vector2(-176, -94),
            new Vector2(-176, -188)
        };
            // Duration per slot in seconds, rising from 0.1 for slot 0 to 0.65 for slot 9, so
            // buttons later in the order arrive later.
            m_time = new float[] { 0.1f, 0.15f, 0.2f, 0.25f, 0.3f, 0.35f, 0.4f, 0.45f, 0.5f, 0.65f, 0.35f, 0.4f };
            #endregion


            m_functionY = m_UIFunction.transform.localPosition.y;

            trotation = m_switchBtn.GetComponent<TweenRotation>();


            // 保留头像上的信息显示
            m_PlayerHeadShow = tran.FindChild("PlayerHeadShow").GetComponent<MiracleUIPlayerHeadShow>();
            btnsList = new List<GameObject>();
            btnsDataList = new List<ButtonSortInfo>();
            // Lobby rows come from the ButtonSortInfo config and are sorted by ascending SortID
            // before InitLobbyItems instantiates them in that order.
            btnsDataList.AddRange(InfoMgr<ButtonSortInfo>.Instance.InfoDic.Values);
            btnsDataList.Sort((a, b) => { return a.SortID - b.SortID; });
            InitLobbyItems();
            // Ensures a MiracleCrossServerUIManager component exists on this object; the returned
            // component is not kept.
            Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleCrossServerUIManager>(gameObject);
            UpdataExpBallState();
            ResetExpBallBtn();
        }
    }

    /// <summary>
    /// Rebuilds the lobby tip buttons. Existing children are destroyed and both collections are
    /// cleared before the asset loads, so btnsDic stays smaller than btnsDataList until the load
    /// callback runs, and UpdateHpMPPoolTips skips its refresh in the meantime.
    /// </summary>
    public void InitLobbyItems()
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(m_lobbyTips.transform);

        btnsList.Clear();

        btnsDic.Clear();
        MiracleResourceManager.Instance.LoadUIAssetBundle("LobbyTipsItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            if (asset != null)
            {
                // The load callback can arrive after the tip root has been destroyed; returning
                // here avoids parenting new items to it.
                if (m_lobbyTips == null)
                {
                    return;
                }
                for (int i = 0; i < btnsDataList.Count; i++)
                {
                    GameObject btn = GameObject.Instantiate(asset) as GameObject;
                    MiracleLobbyTipsItem lobbyTipsItemScripts = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLobbyTipsItem>(btn);
                    lobbyTipsItemScripts.SetData(btnsDataList[i]);
                    btn.transform.parent = m_lobbyTips.transform;
                    btn.transform.localScale = Vector3.one;
                    btn.transform.localPosition = Vector3.zero;
                    // The item and its EventReward child both take the row ID as their name, and
                    // OnItemClick parses the clicked child's name back into that ID.
                    btn.name = btnsDataList[i].ID.ToString();
                    GameObject gb_EventClick = btn.transform.FindChild("EventReward").gameObject;
                    gb_EventClick.name = btn.name;
                    // Row 3 keeps its own MiracleEventClick logic and stays active. btnsDic stores
                    // its EventReward child rather than the item root, so tip refreshes toggle
                    // only that child.
                    if (btnsDataList[i].ID == 3)//特殊处理3
                    {
                        MiracleEventClick eventClick = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEventClick>(btn);
                        if (eventClick != null)
                        {
                            eventClick.Init();
                            eventClick.gameObject.SetActive(true);
                            btnsDic.Add(btnsDataList[i].ID.ToString(), gb_EventClick.gameObject);
                        }

                    }
                    else
                    {
                        // Every other row starts hidden until UpdateHpMPPoolTips chooses to show
                        // it, and its clicks go to OnItemClick.
                        btn.SetActive(false);
                        UIEventListener.Get(gb_EventClick).onClick = OnItemClick;
                        btnsDic.Add(btnsDataList[i].ID.ToString(), btn);
                    }

                }
            }
        });
    }

    /// <summary>
    /// Handles clicks on lobby tip buttons. The clicked object's name holds the row ID, so it must
    /// be numeric for int.Parse, and the switch dispatches on that same name.
    /// </summary>
    public void OnItemClick(GameObject go)
    {
        ButtonSortInfo info = InfoMgr<ButtonSortInfo>.Instance.GetInfo(int.Parse(go.transform.name));
        // A stayType 2 row is remembered after its first click, and UpdateHpMPPoolTips then hides
        // it for the rest of this component's life.
        if (info.stayType == 2 && !showOnce.Contains(info.ID.ToString()))
        {
            showOnce.Add(info.ID.ToString());
            DebugUtil.Log($"<color=yellow>ID:{info.ID} 点击一次本次登录不再显示，直到下次登录,{info.icon}</color>");
        }
        switch (go.transform.name)
        {
            case "1":
                MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f),
                (MiracleUIBackPack packBack) =>
                {
                    packBack.EquipDisable(0);
                });
                break;
            case "2":
                // Row 2 hides its own tip item, which is the clicked child's parent and is keyed
                // by the same ID, before opening the point page.
                if (btnsDic.ContainsKey(go.transform.parent.name))
                {
                    btnsDic[go.transform.parent.name].gameObject.SetActive(false);
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160),
                 (MiracleUIPlayerInfo playerInfo) =>
                 {
                     playerInfo.ClickPageEvt(playerInfo.m_BtnPages[0].gameObject);
                     playerInfo.m_RoleData.LinkClickToggleEvt((int)MiracleEnumType.UIPageType.Point);

                 });
                break;
            case "3":
                DebugUtil.Log("补偿之前做的有独立逻辑,无法合并此处");
                break;
            case "4":
                // Clicks within 0.5 s of the last purchase click are ignored; the timestamp is
                // shared with case 10 and OnClickBuyHpMp.
                if (Time.realtimeSinceStartup - lastClickTime < 0.5)
                {
                    return;
                }
                lastClickTime = Time.realtimeSinceStartup;
                // needItemID was set by whichever health or mana check last returned true in
                // UpdateHpMPPoolTips; the tips are rechecked when the purchase box calls back.
                ItemInfo info1 = InfoMgr<ItemInfo>.Instance.GetInfo(needItemID);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info1, MiracleEnumType.UIType.UINone, () => { UpdateHpMPPoolTips(); }, true);
                DebugUtil.Log("生命/蓝耗尽");
                break;
            case "5":
                DebugUtil.Log("托管奖励");
                MiracleUIManager.Instance.ShowPanel<MiracleOfflineRewardPanel>(MiracleEnumType.UIType.UIOfflineReward, Vector3.zero,
                (MiracleOfflineRewardPanel panel) =>
                {
                    panel.ShowOffLineRewardPanel();
                });
                break;
            case "6":
                DebugUtil.Log("精灵过期跳转");
                MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (MiracleUIPet target) => { target.SelectSpriteById(Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId); });
                break;
            case "7":
                DebugUtil.Log("月卡跳转");
                // Both card rows open the preference panel with ShowDefault(4) and differ only in
                // the info ID passed to OpenPreferenceByInfoID.
                MiracleUIManager.Instance.ShowPanel<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference, Vector3.zero, (MiracleUIPreference x) => { x.ShowDefault(4); x.OpenPreferenceByInfoID(7); });

                break;
            case "8":
                DebugUtil.Log("特权卡跳转");
                MiracleUIManager.Instance.ShowPanel<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference, Vector3.zero, (MiracleUIPreference x) => { x.ShowDefault(4); x.OpenPreferenceByInfoID(8); });

                break;
            case "9":
                DebugUtil.Log("坐骑皮肤跳转");
                MiracleUIManager.Instance.ShowPanel<MiracleUIHorseSkin>(MiracleEnumType.UIType.UIHorseSkin, Vector3.zero,
                (MiracleUIHorseSkin data) =>
                {
                    data.SetData(Singleton<MiracleHorseSkinMessage>.Instance.NextOverId);
                    Singleton<MiracleHorseSkinMessage>.Instance.SetNextOverTime();
                });

                break;
            case "10":
                if (Time.realtimeSinceStartup - lastClickTime < 0.5)
                {
                    return;
                }
                lastClickTime = Time.realtimeSinceStartup;
                ItemInfo info2 = InfoMgr<ItemInfo>.Instance.GetInfo(needItemID);
                Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info2, MiracleEnumType.UIType.UINone, () => { UpdateHpMPPoolTips(); }, true);
                DebugUtil.Log("生命/蓝耗尽");
                break;
            case "11":
                DebugUtil.Log("梅兰魔法书");
                MiracleUIManager.Instance.ShowPanel<MiracleUIMeiLanControl>(MiracleEnumType.UIType.UIMagicBook, Vector3.zero,
                      (MiracleUIMeiLanControl meiLanControl) =>
                      {
                          Singleton<MiracleMeiLanData>.Instance.meiLanControl = meiLanControl;
                          meiLanControl.ShowMeiLanBook();
                      });
                break;
            case "12":
                DebugUtil.Log("挂机小助手");
                MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting, Vector3.zero,
                    (MiracleUISetting setting) =>
                    {
                        setting.ShowHungPanelCoroutine((int)MiracleEnumType.TabPage.HangTab);
                    });
                break;
        }
    }
    /// <summary>
    /// Moves each anchored group inward by iphonexOffset. With an offset of 60, lefttop goes from x
    /// -640 to -580 and rbottom from 640 to 580, while UI_BottomWindow inside rbottom is set to
    /// -580, so its combined x stays 0 (580 + -580).
    /// </summary>
    public void FixForIphoneX()
    {
        int iphonexOffset = MiracleGameManager.Instance.iphonexOffset;


        Transform tran = transform;

        Transform lefttop = tran.FindChild("lefttop");
        lefttop.localPosition = new Vector3(-640 + iphonexOffset, 360f, 0f);

        Transform eqtips = tran.FindChild("UI_UseItemTips");
        eqtips.localPosition = new Vector3(114f - iphonexOffset, -69f, 0f);

        Transform autotips = tran.FindChild("BtnAfk");
        autotips.localPosition = new Vector3(120f - iphonexOffset, -60f, 0f);

        Transform aml = tran.FindChild("InstanceAim");
        aml.localPosition = new Vector3(iphonexOffset, 0f, 0f);


        Transform ranking = tran.FindChild("Ranking");
        ranking.localPosition = new Vector3(-iphonexOffset, 0f, 0f);

        Transform task = tran.FindChild("UITaskManager");
        task.localPosition = new Vector3(iphonexOffset, 0f, 0f);

        Transform pshow = tran.FindChild("PlayerHeadShow");
        pshow.localPosition = new Vector3(338 - iphonexOffset, 142f, 0f);

        Transform rbottom = tran.FindChild("rbottom");
        rbottom.localPosition = new Vector3(640 - iphonexOffset, -360f, 0f);

        Transform rbottom2 = tran.FindChild("rbottom/UI_BottomWindow");

        Transform rtop = tran.FindChild("rtop");
        rtop.localPosition = new Vector3(640 - iphonexOffset, 360f, 0f);
        rbottom2.localPosition = new Vector3(-640 + iphonexOffset, 0f, 0f);

        // The map block moves with rtop, so the top camera's render area is recomputed from the
        // map texture's corners, using the title sprite's y for the second corner.
        if (m_UIMap != null && m_UIMap.mapTexure != null)
        {//调整地图块的位置，计算可见区域是否需要重新设置
            Vector3 point1 = new Vector3(m_UIMap.mapTexure.worldCorners[3].x, m_UIMap.m_MapTitleSpr.worldCorners[3].y, 0f);

            MiracleTopCameraFollow.instance.UpdateRenderArea(m_UIMap.mapTexure.worldCorners[0], point1);
        }
    }

    GameObject downloadBtn;
    UILabel downloadProcessLabel;
    UISprite downloadProcessSprite;
    public void ShowDownloadProgress(bool show)
    {
        downloadBtn.SetActive(show);
    }

    /// <summary>
    /// Takes a percentage from 0 to 100. For example, 37.8 shows "37%", because the cast truncates,
    /// and fills 0.378 of the bar.
    /// </summary>
    public void SetDownloadProgress(float process)
    {
        this.downloadProcessLabel.text = ((int)process).ToString() + "%";
        this.downloadProcessSprite.fillAmount = (process / 100);
    }

    /// <summary>
    /// 更新角色相关红点提示
    /// </summary>
    public void UpdataPlayerInfoTipsState()
    {
        // The role button's red dot follows IsCanShowPlayerInfoTip, and SetActive is called only
        // when the state changes.
        bool isShowPlayerInfoTip = IsCanShowPlayerInfoTip();
        if (m_heroTips.activeSelf != isShowPlayerInfoTip)
        {
            m_heroTips.SetActive(isShowPlayerInfoTip);
        }

        Refresh();
    }

    /// <summary>
    /// 根据判断判断角色是否有需要提示的功能可操作
    /// </summary>
    bool IsCanShowPlayerInfoTip()
    {
        // Checks run in order and return at the first true one. The skill, transfer and shield
        // checks run only when their feature has been pushed.
        if (Singleton<ToolHelper>.Instance.IsHeroCanAddPoint())
        {
            return true;
        }
        else if (Singleton<ToolHelper>.Instance.IsHeroCanEatFruit())
        {
            return true;
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CanUpgradeHonor() &&
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Title))
        {
            return true;
        }
        else if (Singleton<ToolHelper>.Instance.IsCanGetAchievement())
        {
            return true;
        }
        else if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Skill))
        {
            if (Singleton<ToolHelper>.Instance.RefreshSkillTipState_skill())
            {
                return true;
            }
            if (Singleton<ToolHelper>.Instance.RefreshSkillTipState_PassiveSkill())
            {
                return true;
            }
        }
        if (Singleton<ToolHelper>.Instance.IsBodyEquipCanStreng())
        {
            return true;
        }
        else if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer))
        {
            if (Singleton<ToolHelper>.Instance.IsCanTransfer())
            {
                return true;
            }
        }
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield))
        {
            if (Singleton<MiracleUIShieldData>.Instance.IsCanUpgrade())
            {
                return true;
            }
        }
        if (Singleton<ToolHelper>.Instance.IsHeroHeadIconCanActive())
        {
            return true;
        }
        else if (Singleton<ToolHelper>.Instance.IsCharmDressCanActive())
        {
            return true;
        }
        else if (Singleton<ToolHelper>.Instance.IsHeroRuneGridCanActive() || Singleton<ToolHelper>.Instance.IsHeroRuneCanEquip() || Singleton<ToolHelper>.Instance.IsHeroRuneGridCanLevelUp())
        {
            return true;
        }
        else if (Singleton<ToolHelper>.Instance.IsHeroSuitCanIdentity())
        {
            return true;
        }


        return false;
    }

    /// <summary>
    /// 更新宠物按钮红点提示
    /// </summary>
    public void UpdateHorsePointState()
    {
        // Any horse that can upgrade lights the dot. Otherwise pet activation, sprite activation,
        // pet level-up, step-up, breakthrough at the hero's total level and horse skin activation
        // are tried in turn until one is true.
        bool res = false;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList.Count; i++)
        {
            MiracleHeroHorse.HeroHorse hh = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.HorseList[i];
            if (hh != null)
            {
                if (Singleton<ToolHelper>.Instance.IsHorseCanUp(hh))
                {
                    res = true;
                    break;
                }
            }
        }
        if (res == false)
        {
            res = Singleton<ToolHelper>.Instance.CheckPetCanActive();
            if (res == false)
            {
                res = Singleton<ToolHelper>.Instance.CheckSpriteCanActive();
            }
            if (res == false)
            {
                res = Singleton<ToolHelper>.Instance.CheckPetCanLevelUp(0);
            }
            if (res == false)
            {
                res = Singleton<ToolHelper>.Instance.CheckPetCanStepUp();
            }
            if (res == false)
            {
                res = Singleton<ToolHelper>.Instance.IsPetCanBreakthrough((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalLevel);
            }
            if (res == false)
            {
                res = Singleton<MiracleHorseSkinMessage>.Instance.IsHaveCanActiveHorseSkin();
            }
        }

        if (m_petpoint.activeSelf != res)
        {
            m_petpoint.SetActive(res);
        }

        Refresh();
    }

    public void UpdateTransformerPointState()
    {
        // Lit when any transformer ring can be upgraded.
        bool isCan = Singleton<MiracleTransformerMessage>.Instance.CanUpAnyRings();
        if (m_transformerTip.activeInHierarchy != isCan)
            m_transformerTip.SetActive(isCan);
    }

    /// <summary>
    /// 打开联盟
    /// </summary>
    /// <param name="go"></param>
    public void OpenAllience(GameObject go)
    {
        // A locked feature shows its unlock condition as an error tip instead of opening; OpenPet
        // and OpenComponce follow the same pattern.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Alliance));
            return;
        }
        Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
    }

    /// <summary>
    /// 打开伙伴
    /// </summary>
    /// <param name="go"></param>
    public void OpenPet(GameObject go)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.PetAll));
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero,
            (MiracleUIPet info) =>
            {
                if (info != null)
                {
                    // A ToggleIndex of -1 opens the horse tab; any other value leaves the panel on
                    // its current tab.
                    if (-1 == MiracleUIPet.ToggleIndex)
                    {
                        info.OnBtnHorseClick(null);
                    }
                    else
                    {
                        DebugUtil.Log("界面被拉回，原状态呈现");
                    }
                }
            });
    }

    /// <summary>
    /// 打开合成
    /// </summary>
    /// <param name="go"></param>
    public void OpenComponce(GameObject go)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CompountAll));
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis,
            Vector3.zero, (MiracleUIEquipItemStrengthManager manager) =>
            {
                // Ensures the synthesis component exists on the manager, then sets CurPage to 1
                // and refreshes with UpdateByPage(0).
                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUISynthesis>(manager.transform.gameObject);
                manager.CurPage = 1;
                manager.UpdateByPage(0);
            });
    }

    public void OpenTimeSales(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITimeLimitGift>(MiracleEnumType.UIType.UITimeLimitGift, Vector3.zero,
        (MiracleUITimeLimitGift manange) =>
        {
            manange.OpenUI();
        });
    }

    public void OpenStronger(GameObject go = null)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIStronger>(MiracleEnumType.UIType.UIStronger, Vector3.zero,
            (MiracleUIStronger strong) =>
            {
                strong.ShowPanle(true);
            });
    }

    public void OpenExpPool(GameObject go = null)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIExpBall>(MiracleEnumType.UIType.UIExpBall, Vector3.zero,
            (MiracleUIExpBall expball) =>
            {
                expball.OpenUI();
            });
    }

    public void OpenDownLoadDetail(GameObject go = null)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero,
            (MiracleConfirmBox box) =>
            {
                // The remaining download length is divided by 1024 twice and shown with an "M"
                // suffix inside the language text.
                string downloadTip = Singleton<MiracleLanguageManager>.Instance.GetText(6423, (MyHttp.Instance.GetRemainLength() / 1024 / 1024) + "M");
                string labelYes = Singleton<MiracleLanguageManager>.Instance.GetText(6771);
                string labelCancel = Singleton<MiracleLanguageManager>.Instance.GetText(6773);
                string labelTitle = Singleton<MiracleLanguageManager>.Instance.GetText(6772);
                // Confirm calls ConfirmDownload, which sets the manager's 4G download flag; cancel
                // calls PauseDownload, which clears it.
                box.ShowBox(downloadTip, ConfirmDownload, PauseDownload, false, null, false, 0f,
                            labelYes, labelCancel, labelTitle, NGUIText.Alignment.Center, true, MiracleGameManager.Instance.progress, true);
            });
    }

    public void OpenGodEquip(GameObject go)
    {
    }

    public void ConfirmDownload()
    {
        MiracleGameManager.Instance.isAllowDownLoadUpdateFileIn4GNetwork = true;
    }

    public void PauseDownload()
    {
        MiracleGameManager.Instance.isAllowDownLoadUpdateFileIn4GNetwork = false;
        // Pausing also resets switchSceneId to -1.
        MiracleGameManager.Instance.switchSceneId = -1;
    }

    public void OnMapLineChanedCallBack()
    {
        // Formats the hero's current line number into the template text of language entry 758.
        m_subline.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(758).cn, Singleton<MiracleHero>.Instance.OnLineHeroRole.line);
    }

    /// <summary>
    /// Lays out the fold-out buttons. Each unlocked feature takes the next free slot, so with only
    /// Role, Wing and Setting unlocked they get slots 0, 1 and 2 and end at (0,-96), (0,-188) and
    /// (0,-282). Locked buttons are hidden, and the tweens are enabled here only while the hero is
    /// in the safe state.
    /// </summary>
    public void BtnFuncShow()
    {
        if (tpostions.Length < 8) return;

        bool isWing = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing);
        bool isPet = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll);
        bool isCompute = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll);
        bool isAlliance = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance);
        bool isSetting = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Setting);
        bool isHallow = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow);
        bool isMoAltas = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MonsterAltas);
        bool isRole = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Role);
        bool isCollectCard = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CollectionCard);
        bool isMeiLanBook = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MeiLanBook);
        bool isGodEquip = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodEquip);
        bool isTalent = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Talent);
        bool isTransformer = MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TransformerRing);
        int index = 0;
        if (isRole)
        {
            SetTweenParam(tpostions[0], index); index++;
        }
        if (isPet)
        {
            SetTweenParam(tpostions[1], index); index++;
        }
        if (isWing)
        {
            SetTweenParam(tpostions[2], index); index++;
        }
        // The atlas button serves both the monster atlas and collection cards, so either unlock
        // gives it a slot.
        if (isMoAltas || isCollectCard)
        {
            SetTweenParam(tpostions[3], index); index++;
        }
        if (isAlliance)
        {
            SetTweenParam(tpostions[4], index); index++;
        }
        if (isHallow)
        {
            SetTweenParam(tpostions[5], index); index++;
        }
        if (isGodEquip)
        {
            SetTweenParam(tpostions[6], index); index++;
        }
        if (isMeiLanBook)
        {
            SetTweenParam(tpostions[7], index); index++;
        }
        if (isTalent)
        {
            SetTweenParam(tpostions[8], index); index++;
        }
        if (isCompute)
        {
            SetTweenParam(tpostions[9], index); index++;
        }
        if (isTransformer)
        {
            SetTweenParam(tpostions[10], index); index++;
        }
        if (isSetting)
        {
            SetTweenParam(tpostions[11], index); index++;
        }

        m_btnwing.SetActive(isWing);
        m_btnpart.SetActive(isPet);
        m_btncomp.SetActive(isCompute);
        m_btnalli.SetActive(isAlliance);
        m_btnsett.SetActive(isSetting);
        m_btnhallow.SetActive(isHallow);
        m_btnatlas.SetActive((isMoAltas || isCollectCard));
        m_btnhero.SetActive(isRole);
        m_godEquip.SetActive(isGodEquip);
        m_btnmeilanbook.SetActive(isMeiLanBook);
        m_transformerRing.SetActive(isTransformer);
        m_btnTalent.SetActive(isTalent);

        // Outside the safe state the tweens are configured but left disabled here; the PlayForward
        // and PlayReverse calls in SwitchEvent start them later.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe)
        {
            if (isRole)
            {
                SetTweenEnable(tpostions[0]);
            }
            if (isPet)
            {
                SetTweenEnable(tpostions[1]);
            }
            if (isWing)
            {
                SetTweenEnable(tpostions[2]);
            }
            if (isMoAltas || isCollectCard)
            {
                SetTweenEnable(tpostions[3]);
            }
            if (isAlliance)
            {
                SetTweenEnable(tpostions[4]);
            }
            if (isHallow)
            {
                SetTweenEnable(tpostions[5]);
            }
            if (isGodEquip)
            {
                SetTweenEnable(tpostions[6]);
            }
            if (isMeiLanBook)
            {
                SetTweenEnable(tpostions[7]);
            }
            if (isTalent)
            {
                SetTweenEnable(tpostions[8]);
            }
            if (isCompute)
            {
                SetTweenEnable(tpostions[9]);
            }
            if (isTransformer)
            {
                SetTweenEnable(tpostions[10]);
            }
            if (isSetting)
            {
                SetTweenEnable(tpostions[11]);
            }
        }
    }


    /// <summary>
    /// Disables the tween before changing from, to and duration, so a running tween does not
    /// advance with half-updated values. idx must be below 12, the size of the slot tables.
    /// </summary>
    public void SetTweenParam(TweenPosition tp, int idx)
    {
        tp.enabled = false;
        tp.from = v_from[idx];
        tp.to = v_to[idx];
        tp.duration = m_time[idx];
    }


    public void SetTweenEnable(TweenPosition tp)
    {
        tp.enabled = true;
    }

    /// <summary>
    /// Binds widgets first, because the lines after it write to m_subline and other bound fields.
    /// </summary>
    public void Awake()
    {
        InitComponet();
        isFirstOpen = true;
        MiracleUIManager.Instance.DeteteLoginUI();
        now = System.DateTime.Now; beginTime = Time.realtimeSinceStartup;
        // The first clock update runs almost at once, then repeats every 60 s; TimeTick also
        // drives the battery refresh.
        InvokeRepeating("TimeTick", 0.01f, 60f);
        // Ping values arrive from the network client through this callback, which OnDestroy
        // removes.
        Net.NetClient.Instance.showPingCallBack += RefrestPingValue;
        m_subline.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(758).cn, Singleton<MiracleHero>.Instance.OnLineHeroRole.line);
        // Static actions outlive this component, so each += made here has a matching -= in
        // OnDestroy.
        OnMapLineChaned += OnMapLineChanedCallBack;

        OnCmdTimeLimitGiftDataNtfCallBack += ShowTimeLimitBtnState;

        OnTimeLimitGiftUIOpenedCallBack += UpdateTimeSalesTips;

        // Config 351 is split on '#'. With more than three fields, field 0 sets the health price
        // and field 2 the mana price, and a field that fails to parse becomes 0 because TryParse
        // writes 0 on failure.
        string[] hpmpConst = InfoMgr<ConstData>.Instance.GetInfo(351).constdata.Split('#');
        if (hpmpConst != null && hpmpConst.Length > 3)
        {
            int.TryParse(hpmpConst[0], out hpMedPrice);
            int.TryParse(hpmpConst[2], out mpMedPrice);
        }
    }

    /// <summary>
    /// Detaches from the static and network callbacks so they do not call into a destroyed
    /// component, and empties the click-once set.
    /// </summary>
    public void OnDestroy()
    {
        Net.NetClient.Instance.showPingCallBack -= RefrestPingValue;
        OnMapLineChaned -= OnMapLineChanedCallBack;
        UpdateParterRedPoint -= UpdateHorsePointState;
        OnCmdTimeLimitGiftDataNtfCallBack -= ShowTimeLimitBtnState;
        OnTimeLimitGiftUIOpenedCallBack -= UpdateTimeSalesTips;
        showOnce.Clear();

        if (MiracleUIAmouncement.Instance != null)
        {
            MiracleUIAmouncement.Instance.ClearData();
        }
    }

    public void Start()
    {
        // Click handlers are wired in Start, after Awake has bound the objects they attach to.
        UIEventListener.Get(m_hangGo).onClick = UpdateHang;
        UIEventListener.Get(m_Freed).onClick = ShowFunction;
        UIEventListener.Get(m_AfkTips).onClick = GetExp;
        UIEventListener.Get(m_switchBtn).onClick = SwitchEvent;
        UIEventListener.Get(m_nextDayReward).onClick = OpenNextDayRewardPanel;
        UIEventListener.Get(subline).onClick = OnLineChange;
        UIEventListener.Get(m_btnpart).onClick = OpenPet;
        UIEventListener.Get(m_btncomp).onClick = OpenComponce;
        UIEventListener.Get(m_btnalli).onClick = OpenAllience;
        UIEventListener.Get(m_TimeScales).onClick = OpenTimeSales;
        UIEventListener.Get(m_Stronger).onClick = OpenStronger;
        UIEventListener.Get(m_ExpBall).onClick = OpenExpPool;
        UIEventListener.Get(m_btnhero).onClick = m_UIHead.ShowHeroDetail;
        UIEventListener.Get(downloadBtn).onClick = OpenDownLoadDetail;

        // int.Parse and float.Parse throw when these config entries are missing or not numeric,
        // which stops the rest of Start.
        levelLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(48).constdata);
        timeLimit = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(47).constdata);
        totletimelimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(42).constdata);
        afkLevelLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(326).constdata);

        //主动预加载UILabMsg
        MiracleResourceManager.Instance.LoadUIAssetBundle("UILabMsg", MiracleEnumType.TargetType.CELL, typeof(GameObject), null);

        RefreshPowerLevel();
        // The partner red-dot refresh is subscribed here rather than in Awake, and OnDestroy
        // removes it.
        UpdateParterRedPoint += UpdateHorsePointState;
        ShowTimeLimitBtnState();
        UpdateTimeSalesTips();
        UpdataPlayerInfoTipsState();

        // Entries 439 and 440 hold milliseconds; dividing by 1000 gives seconds to compare with
        // idleTime, so 30000 becomes 30. A missing entry leaves the interval at 0, and a failed
        // parse also gives 0.
        ConstData info = InfoMgr<ConstData>.Instance.GetInfo(439);
        if (info != null)
        {
            int constData = 0;
            int.TryParse(info.constdata, out constData);
            reliveIdleTimeInterval = constData / 1000;
        }

        info = InfoMgr<ConstData>.Instance.GetInfo(440);
        if (info != null)
        {
            int constData = 0;
            int.TryParse(info.constdata, out constData);
            idleTimeInterval = constData / 1000;
        }

        if (MiracleGameManager.Instance.isIphoneX)
        {
            FixForIphoneX();
        }

        // The player tip state is refreshed again one second after Start.
        StartCoroutine(RefreshRuneTips());
    }

    /// <summary>
    /// Toggles the fold-out list. lastOpen takes the current isOpen here while isOpen flips only
    /// when SwitchEvt ends, so a second call during the animation finds them equal and returns.
    /// From the initial state (isOpen false, lastOpen true), a call plays forward and sets lastOpen
    /// to false; a frame later rbottom scales to zero and isOpen becomes true.
    /// </summary>
    public void SwitchEvent(GameObject go)
    {
        if (lastOpen == isOpen) return;

        // Ensures the widgets are bound, since UpdateSafeState and SetLevelUp can call this.
        InitComponet();

        BtnFuncShow();

        // An expanded list is closed by reversing the rotation and every button tween; a folded
        // list is opened by playing them forward.
        if (isOpen)
        {
            trotation.PlayReverse();
            for (int i = 0; i < tpostions.Length; i++)
            {
                tpostions[i].ResetToBeginning();
                tpostions[i].PlayReverse();
            }
        }
        else
        {
            trotation.PlayForward();
            for (int i = 0; i < tpostions.Length; i++)
            {
                tpostions[i].PlayForward();
            }
        }
        // m_btnState is set to the opposite of the pre-toggle isOpen, which is the state after
        // this toggle, so it ends up active exactly while the list is expanded.
        if (m_btnState.activeSelf == isOpen) m_btnState.SetActive(!isOpen);
        // The coroutine runs on the UI manager, so it keeps running if this object is disabled in
        // the middle of a toggle.
        MiracleUIManager.Instance.StartCoroutine(SwitchEvt(isOpen));
        lastOpen = isOpen;
    }

    /// <summary>
    /// Closing waits 0.35 s and then restores the skill area; opening waits one frame and then
    /// hides it. The map's mount switch follows, and isOpen flips last, which lets SwitchEvent
    /// accept the next toggle.
    /// </summary>
    public IEnumerator SwitchEvt(bool open)
    {
        if (open) yield return new WaitForSeconds(0.35f);
        else
        {
            yield return null;
        }

        if (open)
        {
            m_rbottom.localScale = Vector3.one;
        }
        else
        {
            m_rbottom.localScale = Vector3.zero;
        }
        if (null != m_UIMap)
        {
            m_UIMap.SwitchMount(open);
        }

        isOpen = !isOpen;
    }

    /// <summary>
    /// Called by Invoke two seconds after InitComponet. It refreshes the map name and requests
    /// three atlases with no callback, only so that they get loaded.
    /// </summary>
    public void DelayInitMapFirst()
    {
        if (null != m_UIMap)
        {
            m_UIMap.UpdateMapName();
        }

        // 延迟几秒加载可能会用到图集
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("PetsUIAtlas", null);
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("ICONAtlas", null);
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("EquipICONAtlas", null);
    }
    /// <summary>
    /// Keeps NextDayTimeTricker looping. The coroutine handle is stored and never cleared, so
    /// SetNextDayRewardActive starts the coroutine at most once per component.
    /// </summary>
    public bool bNextDayTimeTrick = false;
    private Coroutine nextDayCorouTine = null;

    /// <summary>
    /// Re-syncs the HUD each time it is enabled: hang text, red dots, the next-day entry (hidden
    /// here) and, for split packages, the download button. The event registrations made here are
    /// paired with unregistrations in OnDisable.
    /// </summary>
    public void OnEnable()
    {
        InitComponet();
        UpdateHungText();
        MiracleEventCenter.Instance.Register<MiracleRolePointInfo>(OnRolePointInfo);
        isafkshow = true;


        // Called directly with nulls so the lobby tips refresh now instead of waiting for the next
        // event.
        OnRolePointInfo(null, null);
        m_UIHead.SetAtkModeBtn();
        SetNextDayRewardActive(false);
        UpdateHorsePointState();
        MiracleEventCenter.Instance.Register<MiracleAimGuideLevelUpEvt>(SetLevelUp);
        Refresh();
        // The download button shows while the split package's progress is not 100 or not every
        // file has been unzipped.
        if (MiracleGameManager.Instance.isSplitPackageEdition)
        {
            if (MiracleGameManager.Instance.progress != 100 || !MyHttp.Instance.HasZippedAllFile())
            {
                ShowDownloadProgress(true);
            }
        }
        UpdateTransformerPointState();
    }


    /// <summary>
    /// 关闭一些ui界面
    /// </summary>
    public void HideTipsInfo()
    {
        if (m_UIHead != null)
        {
            m_UIHead.CloseAtkModeMenu();
        }
        if (m_AimGuide != null)
        {
            m_AimGuide.CloseDesc();
        }
    }

    /// <summary>
    /// Closes the skill mask, re-applies the hero's safe state (false when there is no role), and
    /// unregisters the events added in OnEnable.
    /// </summary>
    public void OnDisable()
    {
        if (null != m_UISkill)
        {
            m_UISkill.CloseMaskDown();
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            UpdateSafeState(Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe);
        else
        {
            UpdateSafeState(false);
        }

        MiracleEventCenter.Instance.Unregister<MiracleRolePointInfo>(OnRolePointInfo);
        if (null != petFlyIcon && petFlyIcon.gameObject.activeSelf)
        {
            MoveNextRewarIconEnd();
        }
        MiracleEventCenter.Instance.Unregister<MiracleAimGuideLevelUpEvt>(SetLevelUp);
    }

    /// <summary>
    /// Folds the expanded list when the current aim guide has autoChange 1 and its level equals the
    /// hero's level; rbottom at scale zero is what marks the list as expanded. An open warehouse
    /// panel is hidden as well.
    /// </summary>
    public void SetLevelUp(object o, MiracleAimGuideLevelUpEvt evt)
    {

        if (m_rbottom.localScale == Vector3.zero)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
            {
                if (m_AimGuide.currentAimGuideInfo != null)
                {
                    if (m_AimGuide.currentAimGuideInfo.autoChange == 1)
                    {
                        if (m_AimGuide.currentAimGuideInfo.level == Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                        {
                            SwitchEvent(null);
                            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
                            {
                                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
                            }
                        }
                    }
                }
            }
        }
    }

    #region 小红点判定部分

    /// <summary>
    /// 是否可显示奖励按钮
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleInstanceReward()
    {
        // Returns false while the event click singleton does not exist.
        if (MiracleEventClick.Instance != null)
        {
            if (MiracleEventClick.Instance.GetReward(Proto.InstanceType.InstanceType_None, 0))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是否剩余属性点
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleAddPoint()
    {
        // The tip shows when add-point is unlocked and more than 30 points are unspent: 31 points
        // show it, 30 do not.
        bool isHave = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddPoint) &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.point > 30)
        {
            isHave = true;
        }
        return isHave;
    }

    /// <summary>
    /// 装备是否可穿
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleEquip()
    {
        // Walks the equipped items for the hero's occupation and returns true at the first one
        // whose strength, agility, intelligence or physique requirement exceeds the hero's stat; a
        // null equipment dictionary gives false.
        int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        uint phys = Singleton<MiracleHero>.Instance.OnLineHeroRole.phys;
        uint inte = Singleton<MiracleHero>.Instance.OnLineHeroRole.inte;
        uint agile = Singleton<MiracleHero>.Instance.OnLineHeroRole.agile;
        uint stre = Singleton<MiracleHero>.Instance.OnLineHeroRole.stre;
        var dicEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occId);
        List<MiracleItemInfo> curList = null;
        if (dicEquip == null)
        {
            return false;
        }

        curList = new List<MiracleItemInfo>(dicEquip.Values);
        bool isCanRemove = false;
        for (int i = 0; i < curList.Count; i++)
        {
            EquipBaseInfo equipbaseinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(curList[i].infoId);
            isCanRemove = equipbaseinfo.powerNed > stre
                || equipbaseinfo.aligNed > agile
                || equipbaseinfo.intelNed > inte
                || equipbaseinfo.physNed > phys;
            if (isCanRemove)
            {
                break;
            }
        }
        return isCanRemove;
    }

    /// <summary>
    /// 生命药水
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleHpPool()
    {
        bool isCanRemove = false;
        // Needs emergency use allowed, a level above 1 and an empty health pool. Storing the item
        // ID is a side effect that later purchase clicks read, so this check has to run before the
        // click.
        if (MiracleGameManager.Instance.canUseEmergency && Singleton<MiracleHero>.Instance.OnLineHeroRole.level > 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool < 1)
        {
            isCanRemove = true;
            needItemID = 1001;
        }
        return isCanRemove;
    }

    /// <summary>
    /// 魔力药水
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleMpPool()
    {
        bool isCanRemove = false;
        // Mana counterpart of the health check; it stores the mana item ID instead.
        if (MiracleGameManager.Instance.canUseEmergency && Singleton<MiracleHero>.Instance.OnLineHeroRole.level > 1 && Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool < 1)
        {
            isCanRemove = true;
            needItemID = 1002;
        }
        return isCanRemove;
    }

    /// <summary>
    /// 是否可领取离线奖励
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleOffLineTime()
    {//离线时间为空、新手剧情未结束且原地图未开启挂机、15级之前也没有离线奖励了
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (int.Parse(InfoMgr<ConstData>.Instance.GetInfo(254).constdata)) &&
            !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && (Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineLeftTime == 0 && isFirst);
    }

    /// <summary>
    /// 是否可领取离线奖励
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_RoleDeposit()
    {//离线时间为空、新手剧情未结束且原地图未开启挂机、15级之前也没有离线奖励了
        // Shows the deposit tip once the hero reaches the level in config 254, is outside the
        // story, and has a nonzero totalGainExp.
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= (int.Parse(InfoMgr<ConstData>.Instance.GetInfo(254).constdata)) &&
            !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory && (0 != Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp);
    }


    /// <summary>
    /// 当前精灵是否过期
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_SpriteOutDate()
    {//当前精灵过期
        // With no equipped sprite, nothing can expire.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId == 0)
        {
            return false;
        }
        bool isCanOutDate = false;
        // The tip shows when the time stored for the last equipped sprite is earlier than the
        // current server time.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList.Count > 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId != 0 &&
            Singleton<MiracleTime>.Instance != null &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEquipSpriteId] < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            isCanOutDate = true;
        }
        return isCanOutDate;
    }

    /// <summary>
    /// 月卡是否过期
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_MonthCardOutDate()
    {
        bool isCanOutDate = false;
        // Needs charge card data with a nonzero month-card time; the tip shows when
        // IsBuyChargeCard returns false for the month card.
        if (Singleton<MiracleShopData>.Instance != null &&
            Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf != null &&
            Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.yuekaTime != 0)//月卡
        {
            isCanOutDate = !Singleton<MiracleShopData>.Instance.IsBuyChargeCard(MiracleShopData.ChargeCardType.MonthCard, true);
        }
        return isCanOutDate;
    }

    /// <summary>
    /// 特权卡是否过期
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_PrivageCardOutDate()
    {//特权卡过期
        // The tip shows when a nonzero privilege card buy time is earlier than the current server
        // time.
        if (Singleton<MiracleShopData>.Instance != null &&
            Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf != null &&
            Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime != 0 &&
            Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 坐骑皮肤是否过期
    /// </summary>
    /// <returns></returns>
    private bool JudgeDisable_HorseSkineOutDate()
    {
        bool res = Singleton<MiracleHorseSkinMessage>.Instance.UseHorseSkinTimeOver();
        return res;
    }

    /// <summary>
    /// 梅兰魔法书是否过期
    /// </summary>
    /// <returns></returns>
    public bool JudgeDisable_MeiLanMagicBookOutDate()
    {
        return Singleton<MiracleMeiLanData>.Instance.IsMeiLanChapterOccError;
    }

    /// <summary>
    /// 小助手按钮显示设置
    /// </summary>
    /// <returns></returns>
    public bool JudgeDisable_Assistant()
    {
        return MiracleHangerControl.Instance.IsHanging;
    }
    #endregion
    /// <summary>
    /// 控制TIP按钮显示部分
    /// </summary>
    private void ControlGameObjShow(GameObject btn, bool isSHow)
    {
        // Calls SetActive only when the button's active-in-hierarchy state differs from the wanted
        // one; a null button is ignored.
        if (btn == null)
        {
            return;
        }

        if (btn.activeInHierarchy != isSHow)
        {
            btn.SetActive(isSHow);
        }
    }

    /// <summary>
    /// Item ID for the purchase box opened by health and mana tip clicks; it stays 0 until a pool
    /// check first succeeds.
    /// </summary>
    private int needItemID = 0;

    /// <summary>
    /// 刷新提示界面部分
    /// </summary>
    private void UpdateHpMPPoolTips()
    {
        // With auto-buy on, an empty health pool is refilled first, and mana only when health is
        // not empty, one request per call. Update calls this every second, so a request goes out
        // each second while the pool stays below 1 and the coin suffices.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.isAutoBuyHpAndMp)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curHpPool < 1)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.EnoughMoney(CurrencyType.CurrencyType_Coin, hpMedPrice))
                {
                    Proto.CmdMedicinePoolBuyReq req = new Proto.CmdMedicinePoolBuyReq();
                    req.hpPoolBuy = true;
                    byte[] dataBuf = Message<MedicineAutoBuyMsg>.Instance.GetData<Proto.CmdMedicinePoolBuyReq>(req);
                    Net.NetClient.Instance.SendData(dataBuf, true);
                }
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.curMpPool < 1)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.EnoughMoney(CurrencyType.CurrencyType_Coin, mpMedPrice))
                {
                    Proto.CmdMedicinePoolBuyReq req = new Proto.CmdMedicinePoolBuyReq();
                    req.hpPoolBuy = false;
                    byte[] dataBuf = Message<MedicineAutoBuyMsg>.Instance.GetData<Proto.CmdMedicinePoolBuyReq>(req);
                    Net.NetClient.Instance.SendData(dataBuf, true);
                }
            }
        }

        // Waits until the asynchronous button build has an entry for every row, because the
        // lookups into btnsDic below depend on it.
        if (btnsDic.Count == btnsDataList.Count)//保证数据填充完毕
        {
            // At most one tip is shown. Rows are walked in SortID order, and once a row's check is
            // true every later row is hidden without being checked; if rows 1 and 2 are false and
            // row 4 is true, row 4 shows and all rows after it are hidden.
            bool recheck = false;
            for (int i = 0; i < btnsDataList.Count; i++)
            {
                if (recheck)
                {
                    ControlGameObjShow(btnsDic[btnsDataList[i].ID.ToString()], false);
                    continue;
                }
                // A clicked stayType 2 row is forced hidden and does not block later rows.
                if (btnsDataList[i].stayType == 2 && showOnce.Contains(btnsDataList[i].ID.ToString()))
                {
                    recheck = false;
                }
                else
                {
                    // An ID with no case, or a row whose check is false, leaves recheck false and
                    // hides that button.
                    switch (btnsDataList[i].ID)
                    {
                        case 1://装备更新
                            recheck = JudgeDisable_RoleEquip();
                            break;
                        case 2:
                            recheck = JudgeDisable_RoleAddPoint();
                            break;
                        case 3:
                            recheck = JudgeDisable_RoleInstanceReward();
                            break;
                        case 4:
                            recheck = JudgeDisable_RoleHpPool();
                            break;
                        case 5:
                            recheck = JudgeDisable_RoleDeposit();
                            break;
                        case 6:
                            recheck = JudgeDisable_SpriteOutDate();
                            break;
                        case 7:
                            recheck = JudgeDisable_MonthCardOutDate();
                            break;
                        case 8:
                            recheck = JudgeDisable_PrivageCardOutDate();
                            break;
                        case 9:
                            recheck = JudgeDisable_HorseSkineOutDate();
                            break;
                        case 10:
                            recheck = JudgeDisable_RoleMpPool();
                            break;
                        case 11:
                            recheck = JudgeDisable_MeiLanMagicBookOutDate();
                            break;
                        case 12:
                            recheck = JudgeDisable_Assistant();
                            break;
                    }
                }
                ControlGameObjShow(btnsDic[btnsDataList[i].ID.ToString()], recheck);
            }
        }
    }

    /// <summary>
    /// Same debounce and purchase flow as the health and mana lobby rows, reading needItemID.
    /// </summary>
    public void OnClickBuyHpMp(GameObject go)
    {
        if (Time.realtimeSinceStartup - lastClickTime < 0.5)
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(needItemID);
        Singleton<MiracleAllShopData>.Instance.OpenItemNeedBox(info, MiracleEnumType.UIType.UINone, () => { UpdateHpMPPoolTips(); }, true);
    }

    /// <summary>
    /// Handler for role point events; it skips the tip refresh until add-point is unlocked.
    /// </summary>
    public void OnRolePointInfo(object sender, MiracleRolePointInfo evt)
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddPoint) == false)
        {
            return;
        }

        UpdateHpMPPoolTips();
    }

    /// <summary>
    /// 打开商城
    /// </summary>
    /// <param name="go"></param>
    public void OpenMarket(GameObject go)
    {
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
    }

    public void OpenBlackMall(GameObject go)
    {
        Singleton<MiracleShopData>.Instance.UIShopType = 4;
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
    }

    public void OpenTrader(GameObject go)
    {
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
    }

    /// <summary>
    /// 打开角色面板 属性 点击
    /// </summary>
    /// <param name="go"></param>
    public void ShowPointPage(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
                new Vector3(0, 0, 160),
             (MiracleUIPlayerInfo playerInfo) =>
             {
                 playerInfo.ClickPageEvt(playerInfo.m_BtnPages[0].gameObject);
                 playerInfo.m_RoleData.LinkClickToggleEvt((int)MiracleEnumType.UIPageType.Point);

             });
    }

    /// <summary>
    /// 自动修炼
    /// </summary>
    /// <param name="go"></param>
    public void ShowOfflinePage(GameObject go)
    {

        MiracleUIManager.Instance.ShowPanel<MiracleUISetting>(MiracleEnumType.UIType.UISetting, Vector3.zero, (MiracleUISetting setting) =>
        {
            setting.ShowHungPanelCoroutine((int)MiracleEnumType.TabPage.AutomaticTab);
        });

        // Marks the offline page as visited, which JudgeDisable_RoleOffLineTime reads.
        isFirst = false;
    }
    /// <summary>
    /// 托管奖励
    /// </summary>
    /// <param name="go"></param>
    public void OffLineReward(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleOfflineRewardPanel>(MiracleEnumType.UIType.UIOfflineReward, Vector3.zero,
                (MiracleOfflineRewardPanel info) =>
                {
                    info.ShowOffLineRewardPanel();
                });
    }

    /// <summary>
    /// 装备过期跳转
    /// </summary>
    /// <param name="go"></param>
    public void EquipDisable(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160f),
            (MiracleUIBackPack packBack) =>
            {
                packBack.EquipDisable(0);
            });
    }

    /// <summary>
    /// 时间刷新
    /// </summary>
    public void TimeTick()
    {
        // Clock = wall time at Awake plus the real seconds since then, formatted as 24-hour HH:mm;
        // for example, Awake at 09:58:30 plus 150 s shows 10:01.
        float currSecond = Time.realtimeSinceStartup - beginTime;
        System.DateTime newTime = now.AddSeconds(currSecond);
        time.text = newTime.ToString("HH:mm");
        // Every fifth tick refreshes the battery, then the counter restarts at 0.
        if (++cellcount == 5)
        {
            cellcount = 0;
            RefreshPowerLevel();
        }
    }

    public void RefreshPowerLevel()
    {
        float cell = GetBatteryLevel();
        if (cell != -1)
        {
            // The cast applies to cell before the integer math: 75 gives 75*24/100 = 18, plus 6 =
            // 24, so the width runs from 6 at 0 percent to 30 at 100 percent.
            cellPower.width = (int)cell * 24 / 100 + 6;
        }
        else
            cellPower.transform.parent.gameObject.SetActive(false);
    }

    public void RefrestPingValue(int pingValue)
    {
        // Maps latency to lit bars: below 250 lights three, below 800 two, below 1500 one,
        // otherwise none. For example, 500 lights pings[0] and pings[1].
        if (pingValue < 250)
        {
            pings[2].enabled = true;
            pings[1].enabled = true;
            pings[0].enabled = true;
        }
        else if (pingValue < 800)
        {
            pings[2].enabled = false;
            pings[1].enabled = true;
            pings[0].enabled = true;
        }
        else if (pingValue < 1500)
        {
            pings[2].enabled = false;
            pings[1].enabled = false;
            pings[0].enabled = true;
        }
        else
        {
            pings[2].enabled = false;
            pings[1].enabled = false;
            pings[0].enabled = false;
        }
    }


    // 获取电池电量
    public float GetBatteryLevel()
    {
        // On Android, reads the battery-changed intent and returns level/scale as a percentage, so
        // level 45 of scale 50 gives 90. Missing extras give 50, and other platforms or any
        // exception give 100.
        if (Application.platform == RuntimePlatform.Android)
        {
            try
            {
                using (AndroidJavaClass actUnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {

                    if (actUnityPlayer != null)
                    {
                        using (AndroidJavaObject jo = actUnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            if (jo != null)

                            {
                                using (AndroidJavaObject batteryIntentFilter = new AndroidJavaObject("android.content.IntentFilter", new object[] { "android.intent.action.BATTERY_CHANGED" }))
                                {

                                    // registerReceiver with a null receiver returns the current
                                    // sticky BATTERY_CHANGED intent without keeping a
                                    // subscription.
                                    using (AndroidJavaObject batteryStatus = jo.Call<AndroidJavaObject>("registerReceiver", new object[] { null, batteryIntentFilter }))
                                    {

                                        int level = batteryStatus.Call<int>("getIntExtra", new object[] { "level", -1 });//获取变化后的电量等级

                                        int scale = batteryStatus.Call<int>("getIntExtra", new object[] { "scale", -1 });//获取总电量

                                        if (level == -1 || scale == -1)
                                        {

                                            return 50.0f;
                                        }

                                        else
                                        {

                                            return ((float)level / (float)scale) * 100.0f;

                                        }
                                    }
                                }
                            }

                        }
                    }

                }

            }

            catch (System.Exception)
            {

            }
        }
        return 100.0f;
    }

    public void PandoraHang(bool isshow)
    {
        label_pandora.SetActive(isshow);
    }

    public bool IsPandoraHang()
    {
        // Reports false when the label was never bound.
        if (label_pandora == null)
            return false;

        return label_pandora.activeSelf;
    }

    public void SetBottomActive(bool bState)
    {
        if (m_UIFunctionBottom.gameObject.activeSelf != bState)
        {
            m_UIFunctionBottom.gameObject.SetActive(bState);
        }
    }

    public void SetTopRight2TableActive(bool bState)
    {
        if (m_topRight2TableObj.activeSelf != bState)
        {
            m_topRight2TableObj.SetActive(bState);
        }
    }

    /// <summary>
    /// Runs only after a fly-boot trip to a monster: hang mode starts one second before the delay
    /// read from config 36 elapses, with that value used as seconds.
    /// </summary>
    public void TransOkTimeToHang()
    {
        if (MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster)
        {
            float delyTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(36).constdata);
            this.Invoke("StartDelyTimeToHang", delyTime - 1f);
        }
    }

    /// <summary>
    /// Clears the fly-boot flag, then turns hang on through UpdateHang if it is off, or re-enters
    /// hang through the settings if it is already on.
    /// </summary>
    public void StartDelyTimeToHang()
    {
        MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = false;
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
        else
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.EnterHang();
        }
    }

    /// <summary>
    /// Cancels a pending delayed hang and turns hang off if it is on.
    /// </summary>
    public void CancleDelyTimeToHang()
    {
        MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = false;
        if (this.IsInvoking("StartDelyTimeToHang"))
        {
            this.CancelInvoke("StartDelyTimeToHang");
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
    }

    /// <summary>
    /// 改变自动挂机开关状态
    /// </summary>
    /// <param name="go"></param>
    public void UpdateHang(GameObject go = null)
    {
        // Flips hang mode, refreshes the button, and starts or stops the main player's hang
        // controller to match.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang;
     
        UpdateHungText();
        MiraclePlayerHangController controller = MiracleGameManager.Instance.MainPlayerHangController;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            controller.StartHang();
        }
        else
        {
            controller.StopHang();
        }
        
        if (MiracleGameManager.Instance.MapInfo != null)
        {
            m_UIExpDetailKillMonster.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && MiracleGameManager.Instance.MapInfo.isRecordHangExp == 1);
        }
        else
        {
            m_UIExpDetailKillMonster.gameObject.SetActive(false);
        }
        // A non-null go means the player clicked the button, which resets the hang type to normal;
        // automatic calls pass null and keep the current type.
        if (null != go)
        {
            MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.normalType;
        }
    }


    /// <summary>
    /// 更新挂机开关显示状态
    /// </summary>
    public void UpdateHungText()
    {
        // Binds the widgets first, because this can run from OnEnable before Start.
        InitComponet();
        if (m_pressed == null)
        {
            DebugUtil.LogError("m_pressed is null");
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            DebugUtil.LogError("OnLineHeroRole is null");
            return;
        }
        if (m_hang == null)
        {
            DebugUtil.LogError("m_hang is null");
            return;
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            m_hunstateSpr.spriteName = "UI_ButtonText_Cancel";
        }
        else
        {
            m_hunstateSpr.spriteName = "UI_ButtonText_Start";
        }
        m_pressed.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang);
        m_hang.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang);
        // The pandora label is touched only while it is visible: starting to hang hides it, and it
        // stays hidden after hanging stops until PandoraHang(true) is called.
        if (label_pandora.activeSelf)
        {
            PandoraHang(!Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang);
        }
        // The kill-monster exp panel shows only while hanging on a map whose isRecordHangExp is 1;
        // without map info it is hidden.
        if (MiracleGameManager.Instance.MapInfo != null)
        {
            m_UIExpDetailKillMonster.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && MiracleGameManager.Instance.MapInfo.isRecordHangExp == 1);
        }
        else
        {
            m_UIExpDetailKillMonster.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 可以隐藏的列表
    /// </summary>
    /// <param name="go"></param>
    /// <param name="isShow"></param>
    public void AddHidenList(GameObject go, bool isShow)
    {
        // Shows or hides a widget through its alpha instead of its active state, adding a UIWidget
        // when none exists; alpha is set to 1 or 0 only when it changes.
        UIWidget widget;
        if (null == go.GetComponent<UIWidget>())
        {
            widget = NGUITools.AddMissingComponent<UIWidget>(go);
        }
        else
        {
            widget = go.GetComponent<UIWidget>();
        }
        if (isShow)
        {
            if (widget.alpha != 1.0f)
            {
                widget.alpha = 1.0f;
            }
        }
        else
        {
            if (widget.alpha != 0.0f)
            {
                widget.alpha = 0.0f;
            }
        }
    }



    // 主控玩家, 安全状态发生变化, 更新一些组件状态
    public void UpdateSafeState(bool safe)
    {
        // Applies the hero's safe state to the HUD. With the joystick on, the skill panel is
        // hidden and made transparent while safe; the hang button is hidden while safe; and the
        // map receives the state and whether emergency healing applies.
        if (null == MiracleGameManager.Instance) return;
        // 是否使用摇杆
        if (MiracleGameManager.Instance.IsUseJoyStick)
        {
            // 情况技能面板
            if (!safe) m_UISkill.ContinueMask();
            //隐藏
            m_UISkill.gameObject.SetActive(!safe);

            AddHidenList(m_UISkill.gameObject, !safe);
        }
        // 是否启用挂机
        m_hangGo.SetActive(!safe);
        m_UIMap.Safe = safe;

        // 判断地图是否允许挂机
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null) { return; }
        int mapId = Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId;
        BigMapInfo mapinfo = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
        // Emergency healing needs a map entry with a nonzero recoverBuff or isUseEmergencyBlood
        // and no guide story running; an unknown map turns it off.
        if (mapinfo == null)
        {
            m_UIMap.CanShowEmergencyAddHp = false;
        }
        else if (MiracleGameManager.Instance != null)
        {
            m_UIMap.CanShowEmergencyAddHp = (Convert.ToBoolean(mapinfo.recoverBuff) || Convert.ToBoolean(mapinfo.isUseEmergencyBlood)) && !MiracleGameManager.Instance.CheckIsGuidStory();
        }
        else
        {
            m_UIMap.CanShowEmergencyAddHp = Convert.ToBoolean(mapinfo.recoverBuff) || Convert.ToBoolean(mapinfo.isUseEmergencyBlood);
        }
        //判断安全状态
        if (safe)
        {
            // Entering the safe state forces hang off and expands the list if it is folded;
            // leaving it folds the list. A call made while a toggle is still running is dropped by
            // the lock in SwitchEvent.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
            if (isOpen == false)
            {
                SwitchEvent(null);
            }
        }
        else
        {
            if (isOpen == true)
            {
                SwitchEvent(null);
            }
        }
        // The map rules run after the safe-state rules, so a no-hang map overrides them, and the
        // text refresh comes last to show the final hang state.
        UpdateMapCanHang();
        UpdateHungText();
    }


    // 更新可挂机状态
    public void UpdateMapCanHang()
    {
        // A map with isHang 0 forces hang off and hides the hang button; an unknown map ID only
        // logs an error.
        if (InfoMgr<BigMapInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId))
        {
            BigMapInfo mapinfo = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
            if (mapinfo.isHang == 0)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang = false;
                this.m_hangGo.SetActive(false);
            }
        }
        else
        {
            DebugUtil.LogError("没有找到地图ID:" + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId);
        }
    }

    /// <summary>
    /// Toggles the function panel with a slide; ignored while the story runs.
    /// </summary>
    public void ShowFunction(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == false)
        {
            if (isShowPanel == false)
            {
                isShowPanel = true;
                ShowFunctionTween();
            }
            else
            {
                isShowPanel = false;
                HideFunctionTween();
            }
        }
    }

    public void OnMoveOut()
    {
        MiracleTopCameraFollow.instance.HideTopCam();
    }

    public void OnBack()
    {
        MiracleTopCameraFollow.instance.ShowTopCam();
        UpdataPlayerInfoTipsState();
        if (MiracleUIFunction.FirstReahargeCallBack != null)
        {
            MiracleUIFunction.FirstReahargeCallBack(true);
        }
        if (MiracleGameManager.Instance.isSplitPackageEdition)
        {
            if (MiracleGameManager.Instance.progress != 100 || !MyHttp.Instance.HasZippedAllFile())
            {
                ShowDownloadProgress(true);
            }
        }
    }

    /// <summary>
    /// Rotates the toggle to -90 degrees and slides the panel back to its resting y over 0.2 s,
    /// only when isShowPanel is true.
    /// </summary>
    public void ShowFunctionTween()
    {
        if (isShowPanel == true)
        {
            float time = 0.2f;

            iTween.RotateTo(m_Freed.gameObject, iTween.Hash("z", -90, "time", time, "EaseType", "linear", "islocal", true));
            iTween.MoveTo(m_UIFunction.gameObject, iTween.Hash("position", new Vector3(-104, m_functionY, 0f), "time", time, "EaseType", "linear", "islocal", true));

        }
    }

    /// <summary>
    /// Rotates the toggle to 90 degrees and slides the panel 400 units above its resting y over 0.2
    /// s.
    /// </summary>
    public void HideFunctionTween()
    {
        float time = 0.2f;
        iTween.RotateTo(m_Freed.gameObject, iTween.Hash("z", 90, "time", time, "EaseType", "linear", "islocal", true));
        iTween.MoveTo(m_UIFunction.gameObject, iTween.Hash("position", new Vector3(-104, m_functionY + 400, 0f), "time", time, "EaseType", "linear", "islocal", true));
    }

    public void isshow()
    {
        isshowparticle = true;
    }

    /// <summary>
    /// Slides the panel to x 730 over 0.4 s; HidePanel runs 0.2 s in and deactivates it, because
    /// isShowPanel is false by then.
    /// </summary>
    public void HideFunction(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == false)
        {
            isshowparticle = false;
            float y = m_UIFunction.transform.localPosition.y;
            iTween.MoveTo(m_UIFunction.gameObject, iTween.Hash("position", new Vector3(730, y, 0), "time", 0.4f, "EaseType", "linear", "islocal", true));
            Invoke("HidePanel", 0.2F);
            isShowPanel = false;
        }
    }

    /// <summary>
    /// Activates the panel and slides it to x 450; the HidePanel call 0.15 s later keeps it active
    /// because isShowPanel is true.
    /// </summary>
    public void ShowUIFunction()
    {
        isShowPanel = true;
        m_UIFunction.gameObject.SetActive(true);
        float y = m_UIFunction.transform.localPosition.y;
        iTween.MoveTo(m_UIFunction.gameObject, iTween.Hash("position", new Vector3(450, y, 0), "time", 0.2F, "EaseType", "linear", "islocal", true));
        Invoke("HidePanel", 0.15F);
        isShowPanel = true;
    }

    public void HidePanel()
    {
        if (isShowPanel == false)
        {
            m_UIFunction.gameObject.SetActive(false);
        }
        else
        {
            m_UIFunction.gameObject.SetActive(true);
        }
    }

    public void MoveObjAnim()
    {
        if (isShowPanel == false)
        {
            ShowFunction(null);
        }
    }

    public void MoveObjCommon()
    {
        float y = m_UIFunction.transform.localPosition.y;
        m_UIFunction.transform.localPosition = new Vector3(390, y, 0);
    }

    private MiraclePlayerAnimatorController control;
    /// <summary>
    /// Fetched lazily from the game manager and cached; Update stops early while it is null.
    /// </summary>
    private MiraclePlayerAnimatorController Control
    {
        get
        {
            if (control == null)
            {
                control = MiracleGameManager.Instance.MainPlayerAnimatorController;
            }
            return control;
        }
    }

    #region 自动修炼提示
    public void GetExp(GameObject go)
    {
        // Requests the away experience only while the label shows something other than "0", the
        // value that EndSetOut(false) writes on reset.
        if (m_AfkEXP.text != "0")
        {
            Proto.CmdExpPoolGetSetOutExpReq req = new Proto.CmdExpPoolGetSetOutExpReq();
            byte[] dataBuf = Message<ExpPoolGetMssage>.Instance.GetData<Proto.CmdExpPoolGetSetOutExpReq>(req);
            Net.NetClient.Instance.SendData(dataBuf, true);
        }
    }
    #endregion

    /// <summary>
    /// The body runs at most once per real second, so each counter incremented below counts
    /// seconds.
    /// </summary>
    public void Update()
    {
        if (Time.realtimeSinceStartup - timeupdate < 1)
        {
            return;
        }
        timeupdate = Time.realtimeSinceStartup;

        // Nothing else runs until both the hero role and the player object exist.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null || MiracleGameManager.Instance.m_player == null)
        {
            return;
        }

        // Lobby tips refresh every second, before the animator check, so they update even when no
        // player animator controller exists.
        UpdateHpMPPoolTips();

        if (Control == null)
        {
            return;
        }

        // While an away result is on display, only its labels are refreshed.
        if (isshowafktime)
        {
            SetAfkData();
            return;
        }

        if (isafkshow == false)
        {
            return;
        }

        bool isAfk = this.Control.ISAfk();

        // idleTime grows while ISAfk is false, no reconnect panel is open and the hero is outside
        // the safe state. After a relive with relive checking on, passing reliveIdleTimeInterval
        // turns hang on; with idle checking on, passing idleTimeInterval turns hang on, sets the
        // normal hang type and hides an open NPC dialogue.
        if (isAfk == false && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIReconnection) == false && Singleton<MiracleHero>.Instance.OnLineHeroRole.isHeroSafe == false)
        {
            idleTime++;
            if (MiracleGameManager.Instance.isNeedCheckReliveIdle && MiracleGameManager.Instance.isNewRelive && idleTime > reliveIdleTimeInterval
                    && !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                UpdateHang(null);
            }

            if (MiracleGameManager.Instance.isNeedCheckIdle && idleTime > idleTimeInterval
                    && !Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
            {
                UpdateHang(null);
                MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.normalType;
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UINPCDialogue))
                {
                    MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
                }
            }
        }
        else
        {
            // Any other state resets the idle count and clears the new-relive flag.
            idleTime = 0;
            MiracleGameManager.Instance.isNewRelive = false;
        }

        // timecount drives the away tip and timeTaskCount the task hint. Both reset when ISAfk is
        // true, the story runs or a reconnect panel is open, and an away tip already on screen is
        // closed with EndSetOut(false) instead.
        if (isAfk == false && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == false && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIReconnection) == false)
        {
            if (startTime == 0f)
            {
                startTime = Time.realtimeSinceStartup;
            }
            timecount++;
            timeTaskCount++;
        }
        else
        {
            if (m_AfkTips.activeSelf)
            {
                EndSetOut(false);
            }
            else
            {
                if (MiracleTaskManager.Instance != null && null != MiracleTaskManager.Instance.windowMenu)
                {
                    MiracleTaskManager.Instance.windowMenu.StopTips();
                }
                startTime = 0f;
                timecount = 0;
                timeTaskCount = 0;
            }
        }
        if (isChangeSence)
        {
            isChangeSence = false;
        }
        // Task arrow hint for heroes at or below levelLimit once timeLimit/1000 counted seconds
        // have passed with task mode on; a timeLimit of 15000 gives 15 s.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= levelLimit && timeTaskCount >= timeLimit / 1000 && MiracleTaskManager.Instance != null && MiracleTaskManager.Instance.isTaskModle)
        {
            MiracleTaskManager.Instance.windowMenu.ArrowTipsSet();
        }
        // At afkLevelLimit and above, a begin request is sent once at 60 counted seconds, and from
        // 120 seconds on the away tip is shown and its labels updated each second. Below that
        // level the away count is held at zero.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= afkLevelLimit)
        {
            if (timecount >= 60 && isSendTempLeave && m_AfkTips.activeSelf == false)
            {
                BeginSetOut();
                isSendTempLeave = false;
            }
            if (timecount >= 120)
            {
                m_AfkTips.SetActive(true);
                SetAfkData();
            }

        }
        else
        {
            startTime = 0f;
            timecount = 0;
        }

        // The hanger control is updated once per throttled tick.
        MiracleHangerControl.Instance.UpdateHang();
    }

    public void Refresh()
    {

    }

    /// <summary>
    /// Away time is the real time since startTime minus 60 s: startTime 100 and now 400 give 240 s,
    /// shown as 4 minutes and tempLeaveExpeffect * 4 experience. Once the minutes exceed
    /// totletimelimit * 60 (120 for a value of 2), the labels stop changing.
    /// </summary>
    public void SetAfkData()
    {
        float curentTime = Time.realtimeSinceStartup;

        TimeSpan ts3 = new TimeSpan(0, 0, 0, (int)(curentTime - startTime - 60f));

        if (ts3.TotalMinutes <= totletimelimit * 60)
        {
            m_AfkTimes.text = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime((uint)ts3.TotalSeconds);
            m_AfkEXP.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.tempLeaveExpeffect * (int)ts3.TotalMinutes);
        }
    }

    /// <summary>
    /// Sends an empty CmdExpPoolBeginSetOutReq through the exp pool message.
    /// </summary>
    public void BeginSetOut()
    {
        Proto.CmdExpPoolBeginSetOutReq req = new Proto.CmdExpPoolBeginSetOutReq();
        byte[] dataBuf = Message<ExpPoolMssage>.Instance.GetData<Proto.CmdExpPoolBeginSetOutReq>(req);
        Net.NetClient.Instance.SendData(dataBuf, true);
    }

    /// <summary>
    /// Ends or freezes the away count. With true, the tip stays, startTime moves back 60 s so
    /// SetAfkData counts from zero, and Update only refreshes labels; with false, the tip is
    /// hidden, the labels reset to empty and "0", and Update resumes counting with BeginSetOut
    /// re-armed.
    /// </summary>
    public void EndSetOut(bool isshow)
    {
        if (MiracleTaskManager.Instance != null)
        {
            MiracleTaskManager.Instance.windowMenu.StopTips();
        }
        timecount = 0;
        timeTaskCount = 0;
        m_AfkTips.SetActive(isshow);
        isSendTempLeave = !isshow;
        isafkshow = false;
        isshowafktime = false;
        if (isshow)
        {
            startTime = Time.realtimeSinceStartup - 60f;
            isshowafktime = true;
        }
        else
        {
            startTime = 0f;
            m_AfkTimes.text = "";
            m_AfkEXP.text = "0";
            isafkshow = true;
        }
    }

    public void OpenNextDayRewardPanel(GameObject go)
    {
        // Ignores clicks while the panel is already open.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINextDayReward))
        {
            return;
        }

        MiracleUIManager.Instance.ShowPanel<MiracleUINextDayReward>(MiracleEnumType.UIType.UINextDayReward, Vector3.zero,
            (MiracleUINextDayReward info) =>
            {
                info.UpdateView();
            });
    }


    /// <summary>
    /// Repositions grid3 after a change, because the grid lays out only active children.
    /// </summary>
    public void SetNextRewardObjActive(bool bActive)
    {
        if (m_nextDayReward.activeSelf != bActive)
        {
            m_nextDayReward.SetActive(bActive);
            m_grid3.Reposition();
        }
    }

    /// <summary>
    /// 控制次日奖励提示显示
    /// </summary>
    public void SetNextDayRewardActive(bool bActive)
    {
        // Shows the next-day entry while the reward exists and is unclaimed, lights its marker
        // once the open time's day has passed, and starts the once-a-minute poll at most once;
        // false or no pending reward hides the entry.
        if (bActive)
        {
            MiracleHeroRole heroInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole;

            if (heroInfo != null && heroInfo.NextDayOpenTime > 0 && heroInfo.NextDayHasGotReward == false)
            {
                if (!bNextDayTimeTrick)
                {
                    bNextDayTimeTrick = true;
                    if (null == nextDayCorouTine)
                        nextDayCorouTine = StartCoroutine(NextDayTimeTricker());
                }

                SetNextRewardObjActive(true);

                if (!Singleton<MiracleTime>.Instance.IsSameDay(heroInfo.NextDayOpenTime))
                {
                    if (m_nextDayRewardStateObj != null && m_nextDayRewardStateObj.activeSelf != true)
                        m_nextDayRewardStateObj.SetActive(true);

                    SetNextDayStateSprite("UI_NextDayReward_text02");
                }
                else
                {
                    if (m_nextDayRewardStateObj != null && m_nextDayRewardStateObj.activeSelf)
                        m_nextDayRewardStateObj.SetActive(false);

                    SetNextDayStateSprite("UI_NextDayReward_text01");
                }
            }
            else
            {
                SetNextRewardObjActive(false);
            }
        }
        else
        {
            SetNextRewardObjActive(false);
        }
    }

    public void SetNextDayStateSprite(string name)
    {

    }

    /// <summary>
    /// Polls once a minute while bNextDayTimeTrick holds and stops after the first poll that finds
    /// a day different from the open time; the role is captured when the coroutine starts.
    /// </summary>
    public IEnumerator NextDayTimeTricker()
    {
        MiracleHeroRole heroInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole;
        while (bNextDayTimeTrick)
        {
            yield return new WaitForSeconds(60.0f);
            if (!Singleton<MiracleTime>.Instance.IsSameDay(heroInfo.NextDayOpenTime))
            {
                SetNextDayStateSprite("UI_NextDayReward_text02");

                break;
            }
            else
            {
                SetNextDayStateSprite("UI_NextDayReward_text01");
            }
        }
    }

    /// <summary>
    /// Flies a pet icon from localPostion to the pet button and shrinks it to 0.2 scale over 2.5 s;
    /// ignored while an earlier icon exists. The atlas arrives asynchronously, and the callback
    /// returns if the holder object has already been destroyed.
    /// </summary>
    public void MoveIconToPetIcon(Vector3 localPostion, PetInfo info)
    {
        if (petFlyIcon == null)
        {
            GameObject go = new GameObject();
            go.transform.parent = transform;
            go.transform.localPosition = localPostion;
            go.transform.localScale = Vector3.one;
            petFlyIcon = Singleton<ToolHelper>.Instance.GetComponentNeed<UISprite>(go);
            petFlyIcon.width = m_UIHead.m_HeadIcon.width;
            petFlyIcon.height = m_UIHead.m_HeadIcon.height;
            Singleton<MiracleAtlas>.Instance.GetUIAtlas("PetsUIAtlas", (UIAtlas atlas) =>
            {
                if (go == null)
                {
                    return;
                }
                petFlyIcon.atlas = atlas;
                petFlyIcon.spriteName = info.icon;
                float moveTime = 2.5f;
                // oncompletetarget points back at this object, so MoveNextRewarIconEnd destroys
                // the icon after 2.5 s. OnDisable destroys it at once.
                iTween.MoveTo(go, iTween.Hash("position", m_btnpart.transform.position, "islocal", false, "time", moveTime, "oncomplete", "MoveNextRewarIconEnd", "oncompletetarget", gameObject));
                iTween.ScaleTo(go, iTween.Hash("scale", new Vector3(0.2f, 0.2f, 0.2f), "islocal", true, "time", moveTime));
            });
        }
    }

    public void MoveNextRewarIconEnd()
    {
        if (petFlyIcon != null)
        {
            Destroy(petFlyIcon.gameObject);
            petFlyIcon = null;
        }
    }

    /// <summary>
    /// Line switching is refused during the story, or when the hero's maxLine is 1 or less, with a
    /// language tip each time.
    /// </summary>
    public void OnLineChange(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            string storyTip = Singleton<MiracleLanguageManager>.Instance.GetText(5203);
            MiracleUIManager.Instance.OpenErrorTips(storyTip);
            return;
        }
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.maxLine <= 1)
        {
            string lineTip = Singleton<MiracleLanguageManager>.Instance.GetText(5202);
            MiracleUIManager.Instance.OpenErrorTips(lineTip);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<UISubLineChange>(MiracleEnumType.UIType.UISubLineChange, Vector3.zero,
            (UISubLineChange lineChange) =>
            {
                lineChange.OnPanelOpen();
            });
    }

    #region 副本界面
    /// <summary>
    /// Accessors for the open instance panels; the matching Close method destroys a panel's object
    /// and nulls its field, so a repeated close does nothing.
    /// </summary>
    public MiracleInstacesCopy InstanceCopy
    {
        get { return m_instanceCopy; }
        set { m_instanceCopy = value; }
    }

    public MiracleUIChaosCastle InstanceChaoCastle
    {
        get { return m_instanceChaoCastle; }
        set { m_instanceChaoCastle = value; }
    }

    public MiracleUIAncientBattlefieldInfo BattleFiledInfo
    {
        get { return m_battleFiledInfo; }
        set { m_battleFiledInfo = value; }
    }

    public MiracleUIAnabasis Anabasis
    {
        get { return m_anabasis; }
        set { m_anabasis = value; }
    }

    public MiracleUIMatchInstance MatchInstace
    {
        get { return m_matchInstace; }
        set { m_matchInstace = value; }
    }

    public MiracleUIImprisonedIsland ImprisonedIsland
    {
        get { return m_imprisonedIsland; }
        set { m_imprisonedIsland = value; }
    }

    public MiracleUIPhantomTample PhantomTample
    {
        get { return m_phantomTample; }
        set { m_phantomTample = value; }
    }

    public MiracleUIArena2V2 Arena2V2
    {
        get { return m_arena2V2; }
        set { m_arena2V2 = value; }
    }

    public UIAllienceMonsterInva MonsterInvInstance
    {
        get { return m_monsterInvInstance; }
        set { m_monsterInvInstance = value; }
    }

    public MiracleUIQustionAnswerControl QustionAnswerControl
    {
        get { return m_QustionAnswerControl; }
        set { m_QustionAnswerControl = value; }
    }

    public MiracleUIAlliencePartyDrankControl DrankControl
    {
        get { return m_DrankControl; }
        set { m_DrankControl = value; }
    }

    public MiracleUIAllenceFightingReportControl AllienceFightingReport
    {
        get { return m_AllienceFightingReport; }
        set { m_AllienceFightingReport = value; }
    }

    public MiracleUILolandCity UILolandCity
    {
        get { return m_UILolandCity; }
        set { m_UILolandCity = value; }
    }

    public MiracleUIEndlessTrial UIEndlessTrial
    {
        get { return m_UIEndlessTrial; }
        set { m_UIEndlessTrial = value; }
    }

    public MiracleUIDragonHegemony UIDragonHegemony
    {
        get { return m_UIDragonHegemony; }
        set { m_UIDragonHegemony = value; }
    }

    public void CloseInstanceCopy()
    {
        if (null != InstanceCopy)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(InstanceCopy.gameObject, false);
            InstanceCopy = null;
        }
    }

    public void CloseInstanceChaoCastle()
    {
        if (null != InstanceChaoCastle)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(InstanceChaoCastle.gameObject, false);
            InstanceChaoCastle = null;
        }
    }

    public void CloseBattleField()
    {
        if (null != BattleFiledInfo)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(BattleFiledInfo.gameObject, false);
            BattleFiledInfo = null;
        }
    }

    public void CloseAnabasis()
    {
        if (null != Anabasis)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(Anabasis.gameObject, false);
            Anabasis = null;
        }
    }

    public void CloseMatchInstace()
    {
        if (null != MatchInstace)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(MatchInstace.gameObject, false);
            MatchInstace = null;
        }
    }

    public void CloseImprisonedIsland()
    {
        if (null != ImprisonedIsland)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(ImprisonedIsland.gameObject, false);
            ImprisonedIsland = null;
        }
    }

    public void ClosePhantomTample()
    {
        if (null != PhantomTample)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(PhantomTample.gameObject, false);
            PhantomTample = null;
        }
    }

    public void CloseArena2V2()
    {
        if (null != Arena2V2)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(Arena2V2.gameObject, false);
            Arena2V2 = null;
        }
    }

    public void CloseUILolandCity()
    {
        if (null != UILolandCity)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(UILolandCity.gameObject, false);
            UILolandCity = null;
        }
    }

    public void CloseMonsterInvInstance()
    {
        if (null != MonsterInvInstance)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(MonsterInvInstance.gameObject, false);
            MonsterInvInstance = null;
        }
    }

    public void CloseQustionAnswerControl()
    {
        if (null != QustionAnswerControl)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(QustionAnswerControl.gameObject, false);
            QustionAnswerControl = null;
        }
    }

    public void CloseDrankControl()
    {
        if (null != DrankControl)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(DrankControl.gameObject, false);
            DrankControl = null;
        }
    }

    public void CloseAllienceFightingReport()
    {
        if (null != AllienceFightingReport)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(AllienceFightingReport.gameObject, false);
            AllienceFightingReport = null;
        }
    }

    public void CloseEndlessTrial()
    {
        if (null != UIEndlessTrial)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(UIEndlessTrial.gameObject, false);
            UIEndlessTrial = null;
        }
    }

    public void CloseDragonHegemony()
    {
        if (null != UIDragonHegemony)
        {
            Singleton<ToolHelper>.Instance.DestroyGameObject(UIDragonHegemony.gameObject, false);
            UIDragonHegemony = null;
        }
    }
    #endregion

    /// <summary>
    /// Red-dot children named Sprite under the switch and the function buttons, bound in
    /// InitComponet.
    /// </summary>
    GameObject m_switchTip;

    GameObject m_wingTip;
    GameObject m_compTip;
    GameObject m_nalliTip;
    GameObject m_settTip;
    GameObject m_hallowTip;
    GameObject m_transformerTip;
    #region 大部分按钮功能提示实现部分
    /// <summary>
    /// updateType 0 to 3 chooses which flags are passed to the three atlas checks, and the point is
    /// lit if any of them is true; any other value leaves the point unchanged.
    /// </summary>
    public void UpdateMonsterAltasPointState(int updateType = 0)
    {
        switch (updateType)
        {
            case 0:
                {
                    _monsterAltasPoint.SetActive(
                       Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, true)
                        || Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(true)
                        || Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(0, true)
                        );
                    break;
                }
            case 1:
                {
                    _monsterAltasPoint.SetActive(
                        Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, true) ||
                        Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(false) ||
                        Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(0, false));
                    break;
                }
            case 2:
                {
                    _monsterAltasPoint.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(true)
                         || Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(0, true) || Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, false));
                    break;
                }
            case 3:
                {
                    _monsterAltasPoint.SetActive(Singleton<MiracleMonsterAltasMessage>.Instance.CanUpColCards(0, true)
                       || Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasHaveSoulItem(false) || Singleton<MiracleMonsterAltasMessage>.Instance.MonsterAltasNeedProcess(0, false));
                    break;
                }
        }
        Refresh();
    }

    public void UpdateWingPointState()
    {
        // Lit when the wing or the god wing can level up.
        m_wingTip.SetActive(Singleton<ToolHelper>.Instance.IsWingCanUPlevel() || Singleton<ToolHelper>.Instance.IsGodOfWingCanUplevelUP());
        Refresh();
    }

    /// <summary>
    /// Decides whether the time-limited gift entry shows. A bought gift closes its panel and hides
    /// the entry. Otherwise the hero's level must fall in a configured bracket and the end time
    /// must be ahead of server time, and an Invoke hides the entry when the time runs out.
    /// </summary>
    public void ShowTimeLimitBtnState()
    {
        InitComponet();

        //效果可能没有加载完成，需要执行等待加载完成
        if (m_TimeScaleEffect == null)
        {
            StartCoroutine(CreateEffectPrb());
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState)
        {
            DebugUtil.Log("限时礼包已购买,关闭限时界面回到主UI");
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITimeLimitGift))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITimeLimitGift);
            }
            m_TimeScales.SetActive(false);

            return;
        }

        //不在配置时间表中的不显示 否则显示
        bool isCanShow = false;
        // The config dictionary is copied to a list in enumeration order, and the first and last
        // entries are read as the lowest and highest trigger levels, so the list must be non-empty
        // and in ascending triggerLevel order.
        Dictionary<int, TimeLimitGiftInfo> infoDic = InfoMgr<TimeLimitGiftInfo>.Instance.InfoDic;
        List<TimeLimitGiftInfo> timeLimitGiftInfoList = new List<TimeLimitGiftInfo>();
        foreach (var item in infoDic)
        {
            timeLimitGiftInfoList.Add(item.Value);
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level > timeLimitGiftInfoList[timeLimitGiftInfoList.Count - 1].triggerLevel
                        || Singleton<MiracleHero>.Instance.OnLineHeroRole.level < timeLimitGiftInfoList[0].triggerLevel)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState)
            {
                DebugUtil.Log("角色当前等级大于限时礼包配置等级上限，或者小于起始等级，不开放入口");
                m_TimeScales.SetActive(false);

                return;
            }
        }
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState)
        {
            // Finds the bracket holding the level: from trigger i up to but not including trigger
            // i+1 for inner entries, or at least the last trigger. With triggers 30, 50 and 70,
            // level 55 falls in the 50 bracket and level 20 in none, which hides the entry.
            for (int i = 0; i < timeLimitGiftInfoList.Count; i++)
            {
                //存在等级区间
                if (i + 1 < timeLimitGiftInfoList.Count)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= timeLimitGiftInfoList[i].triggerLevel
                        && Singleton<MiracleHero>.Instance.OnLineHeroRole.level < timeLimitGiftInfoList[i + 1].triggerLevel)
                    {
                        isCanShow = true;
                        break;
                    }
                }
                //配置中的最后一个有生效时间的 等级大于等于时显示
                else
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= timeLimitGiftInfoList[i].triggerLevel)
                    {
                        isCanShow = true;
                        break;
                    }
                }
            }
        }

        if (isCanShow)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime <= Singleton<MiracleTime>.Instance.CurServerTime)
            {
                m_TimeScales.gameObject.SetActive(false);
            }
            else
            {
                m_TimeScales.SetActive(true);
                TimeSalestips.gameObject.SetActive(isFirstOpen);
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime > Singleton<MiracleTime>.Instance.CurServerTime
                && !Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState)
            {
                // Seconds left until the end time; any earlier expiry Invoke is cancelled before a
                // new one is scheduled, so one is pending at a time.
                int leftDownTime = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime - Singleton<MiracleTime>.Instance.CurServerTime);
                CancelInvoke("OnTimeLimitGiftOutDate");

                if (leftDownTime > 0)
                {
                    Invoke("OnTimeLimitGiftOutDate", leftDownTime);
                }

                DebugUtil.Log("<color=yellow>" + leftDownTime + "s后关闭限时活动入口</color>");
            }
        }
        else
        {
            m_TimeScales.SetActive(false);
        }
        m_grid3.Reposition();
    }

    private void UpdateTimeSalesTips()
    {
        // No red dot below level 50 or after the gift has ended. Otherwise the first call after
        // Awake shows it and clears isFirstOpen, and later calls or a bought gift hide it.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < 50)
        {
            return;
        }

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGiftEndTime < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            return;
        }

        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.TimeLimitGifBuyState && isFirstOpen)
        {
            TimeSalestips.gameObject.SetActive(isFirstOpen);
            isFirstOpen = false;
        }
        else
        {
            TimeSalestips.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 限时礼包过期
    /// </summary>
    private void OnTimeLimitGiftOutDate()
    {
        m_TimeScales.SetActive(false);
    }

    /// <summary>
    /// Waits for the end of the frame before adding the effect under the time-sales button; the
    /// callback stores the created transform.
    /// </summary>
    IEnumerator CreateEffectPrb()
    {
        yield return new WaitForEndOfFrame();
        Singleton<ToolHelper>.Instance.AddUIEffect(64, m_TimeScales.transform, 3200, TimeScaleEffectCreateCallBack);
    }

    void TimeScaleEffectCreateCallBack(Transform effect)
    {
        m_TimeScaleEffect = effect;
    }

    public void UpdateHallowPointState()
    {
        m_hallowTip.SetActive(Singleton<ToolHelper>.Instance.IsHallowCanUPlevel());
    }

    public void UpdataExpBallState()
    {
        InitComponet();
        // Visible while the exp pool is open.
        m_ExpBall.SetActive(Singleton<ToolHelper>.Instance.IsExpPoolOpen());
    }

    public void ResetExpBallBtn()
    {
        // interval is the local time of day at the Unix epoch, which for zones ahead of UTC equals
        // their offset: in UTC+8 the epoch is 08:00 local, giving 28800. It is added to the pool
        // end time before server time is subtracted.
        DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
        long interval = (long)start.TimeOfDay.TotalSeconds;
        int sec = (int)(Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime + interval - Singleton<MiracleTime>.Instance.CurServerTime);
        DebugUtil.Log((sec < 0 ? 0 : sec).ToString() + " s 后关闭！");
        // An end time already passed refreshes the button now; otherwise a refresh is scheduled
        // for the remaining seconds, replacing any earlier one.
        if (sec < 0)
        {
            m_ExpBall.SetActive(Singleton<ToolHelper>.Instance.IsExpPoolOpen());
        }
        else
        {
            CancelInvoke("UpdataExpBallState");
            Invoke("UpdataExpBallState", sec);
        }

        // A begin time in the future schedules another refresh for the moment the pool opens,
        // computed the same way.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            uint sec2 = (uint)(Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime + interval) - Singleton<MiracleTime>.Instance.CurServerTime;
            DebugUtil.Log(string.Format("{0}s 即将开启超级经验球", sec2));
            Invoke("UpdataExpBallState", sec2);
        }
    }

    public IEnumerator RefreshRuneTips()
    {
        yield return new WaitForSeconds(1f);
        UpdataPlayerInfoTipsState();
    }
    #endregion

    /// <summary>
    /// Restarts the pause timer: a pending resume is cancelled and a new one is scheduled after the
    /// hanger's pause wait time.
    /// </summary>
    public void StartPauseHanger()
    {
        if (IsInvoking("ContinueHanger"))
        {
            CancelInvoke("ContinueHanger");
        }
        Invoke("ContinueHanger", MiracleHangerControl.Instance.HangerPauseWaitTime);
    }

    public void ContinueHanger()
    {
        MiracleHangerControl.Instance.ContinueHang();
    }

    /// <summary>
    /// Started by method name, so StopCoroutine("StartConfig") can stop it partway.
    /// </summary>
    public void ChangeFightSelect(Proto.CmdAttrConfigureInfo info)
    {
        StartCoroutine("StartConfig", info);
    }

    /// <summary>
    /// Applies a saved configuration one step every 0.3 s, in the order skill group, horse, pet
    /// group, talent page, ring, fashion, taking 1.8 s in total; stopping it partway leaves the
    /// later steps unapplied.
    /// </summary>
    public IEnumerator StartConfig(Proto.CmdAttrConfigureInfo info)
    {
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Skill((int)info.skillgroup);
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Horse(info.horseid);
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Pet(info.petgroup);
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Talent(info.talentpage);
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Ring(info.ringid);
        yield return new WaitForSeconds(0.3f);
        MiracleFightSettingData.Instance.BattleChange_Fashion(info.fashion);
    }
}
