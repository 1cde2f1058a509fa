/*
 * Drives the hang-settings panel: it switches automated activities on or off, sets each one's
 * parameter, and starts or stops hanging. All settings live in MiracleHangerControl.Instance. This
 * component only reads them to draw toggles and labels, and writes them back when the player
 * clicks. Init runs once: it finds every widget under fixed child paths and attaches the click
 * handlers. OnEnable then redraws everything from the controller and subscribes to network message
 * 324. Dropdowns are filled lazily by cloning a hidden template row, and a clicked row's
 * GameObject name becomes the stored data string for that activity. Almost every editing handler
 * first calls IsHanging, which blocks changes while hanging is active.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MiracleUIHangerSetting : MonoBehaviour
{
    /// <summary>
    /// Set by the first component whose Init runs; later instances leave it pointing at the first
    /// one, and nothing in this class clears it.
    /// </summary>
    public static MiracleUIHangerSetting Instance;

    /// <summary>
    /// 消息文本
    /// </summary>
    public GameObject m_MsgPrefabObj;

    /// <summary>
    /// 消息格子
    /// </summary>
    public UIGrid m_Grid;

    //是否有修改
    [HideInInspector]
    public bool IsHaveChange = false;

    //状态按钮
    private UILabel m_StateLab;

    //懸賞任務
    private GameObject rewardTips;
    /// <summary>
    /// Slide indicator under the bounty Switch_Condition node; it mirrors the controller's sub flag
    /// (GetHangerTaskIsAcceptSub) for the reward task, not the main accept flag.
    /// </summary>
    private GameObject rewardRefreshCostTips;
    /// <summary>
    /// Shows the chosen star level as surface text 6724 plus the stored star value, or the activity
    /// name while the function is locked.
    /// </summary>
    private UILabel rewardStarLab;
    /// <summary>
    /// Dropdown panel for the star level; its four fixed rows are named "2" to "5", and those names
    /// are stored as the setting.
    /// </summary>
    private GameObject rewardSelectObj;
    //商队任务
    private GameObject caravanTips;
    //日常任务
    private GameObject huntingTips;
    //材料副本
    private GameObject devilTips;
    /// <summary>
    /// Slide indicator that mirrors the devil-instance sub flag; it is toggled only while the main
    /// devil flag is on.
    /// </summary>
    private GameObject devilRefreshCostTips;
    /// <summary>
    /// Shows the stored devil run count through language text 1157, or the activity name while the
    /// function is locked.
    /// </summary>
    private UILabel devilTimesLab;
    /// <summary>
    /// Dropdown panel listing the run counts 1..N, where N comes from the hero's VIP info.
    /// </summary>
    private GameObject devilSelectObj;
    /// <summary>
    /// Hidden template row. Clones are activated and parented next to it, so the template itself
    /// never shows in the list.
    /// </summary>
    private GameObject devilItemPrefab;
    /// <summary>
    /// Pool of cloned devil rows, reused by index each time the dropdown opens. It only grows; rows
    /// are added when the count exceeds the pool size.
    /// </summary>
    private List<GameObject> devilItemList = new List<GameObject> ();
    //嗜血副本
    private GameObject bloodTips;
    /// <summary>
    /// Slide indicator that mirrors the blood-instance sub flag; it is toggled only while the main
    /// blood flag is on.
    /// </summary>
    private GameObject bloodRefreshCostTips;
    /// <summary>
    /// Shows the stored blood run count through language text 1157, or the activity name while the
    /// function is locked.
    /// </summary>
    private UILabel bloodTimesLab;
    /// <summary>
    /// Dropdown panel listing blood run counts 1..N, where N is the hero's VIP blood castle extra
    /// times.
    /// </summary>
    private GameObject bloodSelectObj;
    /// <summary>
    /// Hidden template row; clones are parented beside it and activated explicitly.
    /// </summary>
    private GameObject bloodItemPrefab;
    /// <summary>
    /// Reusable pool of blood rows, indexed the same way as the devil pool; it only grows.
    /// </summary>
    private List<GameObject> bloodItemList = new List<GameObject> ();
    //寶藏海灣
    private GameObject treasureTips;
    //遠古戰場
    private GameObject battleAncientTips;
    /// <summary>
    /// Shows the chosen monster's name and level through language text 998. The monster id is the
    /// second part of the "mapID#monsterID" data string.
    /// </summary>
    private UILabel battleAncientLvLab;
    /// <summary>
    /// Dropdown panel listing every monster entry on the current ancient-battle map, sorted by
    /// SortMonsterInfo.
    /// </summary>
    private GameObject battleAncientSelectObj;
    /// <summary>
    /// Hidden template row for the ancient-battle monster list; clones are parented beside it.
    /// </summary>
    private GameObject battleAncientItemPrefab;
    /// <summary>
    /// Pool of ancient-battle rows. Each row is renamed to its monster id whenever the list is
    /// rebuilt.
    /// </summary>
    private List<GameObject> battleAncientItemList = new List<GameObject> ();
    //通天宝塔
    private GameObject pagodaTips;
    //主线任务
    private GameObject taskTips;
    //单人副本
    private GameObject singleInstanceTips;
    //卡利玛神庙
    private GameObject kalimaTips;
    /// <summary>
    /// Shows the kalima monster's name with a level taken from GetWlEffectMonsterInfoLV, not from
    /// the monster's own config level.
    /// </summary>
    private UILabel kalimaLvLab;
    /// <summary>
    /// Dropdown panel listing the MiniMapInfo entries whose main map id is 341.
    /// </summary>
    private GameObject kalimaSelectObj;
    /// <summary>
    /// Hidden template row for kalima monsters; clones are parented beside it.
    /// </summary>
    private GameObject kalimaItemPrefab;
    /// <summary>
    /// Pool of kalima rows, each named with the NPC id it represents.
    /// </summary>
    private List<GameObject> kalimaItemList = new List<GameObject> ();
    //竞技场
    private GameObject jjcTips;
    //膜拜
    private GameObject worShipTips;
    //野外挂机
    private GameObject hangTips;
    /// <summary>
    /// Shows the localized name of the big map stored as the first part of the field-hang data
    /// string.
    /// </summary>
    private UILabel hangMapNameLab;
    /// <summary>
    /// Dropdown panel listing every big map flagged IsHangerMap == 1, whatever the hero's level.
    /// </summary>
    private GameObject hangMapSelectObj;
    /// <summary>
    /// Hidden template row for the map list.
    /// </summary>
    private GameObject hangMapPrefab;
    /// <summary>
    /// Pool of map rows, each named with a BigMapInfo ID.
    /// </summary>
    private List<GameObject> hangMapItemList = new List<GameObject> ();
    /// <summary>
    /// Shows monster name, level and coordinates through text 1329, or 1330 when the spot counts as
    /// gold.
    /// </summary>
    private UILabel hangMonterNameLab;
    /// <summary>
    /// Dropdown panel listing every monster spawn slot on the stored map; it is opened and closed
    /// opposite the map dropdown.
    /// </summary>
    private GameObject hangMonsterSelectObj;
    /// <summary>
    /// Hidden template row for spawn-slot entries.
    /// </summary>
    private GameObject hangMonsterPrefab;
    /// <summary>
    /// Pool of spawn-slot rows, named "miniMapKey#slot". Unlike the other pools, rows beyond the
    /// current count are hidden.
    /// </summary>
    private List<GameObject> hangMonsterItemList = new List<GameObject> ();
    //启动挂机按钮
    private GameObject m_ClickBtn;
    /// <summary>
    /// Button caption, switched between surface texts 6792 and 6793 together with the handler.
    /// </summary>
    private UILabel m_ClickLab;
    //挂机任务记录
    private GameObject recordMsgPrefab;
    /// <summary>
    /// Pool of cloned record labels, kept index-aligned with the controller's MsgList by
    /// UpdateRecordList.
    /// </summary>
    private List<UILabel> recordMsgList = new List<UILabel> ();

    /// <summary>
    /// Makes Init idempotent, so wiring and lookups happen only once even if Init is called both
    /// externally and from Awake.
    /// </summary>
    private bool haveInit = false;

    /// <summary>
    /// Unity calls Awake before the first OnEnable on an active object, so every reference the
    /// refresh methods use is ready before OnEnable touches it.
    /// </summary>
    void Awake ()
    {
        Init ();
    }

    /// <summary>
    /// Public so other code can initialise the panel before it is first activated. The second and
    /// any later calls return at once.
    /// </summary>
    public void Init ()
    {
        if (haveInit) {
            return;
        }
        haveInit = true;

        // First-wins assignment: a later instance does not replace an existing one.
        if (Instance == null) {
            Instance = this;
        }

        IsHaveChange = false;

        // Local copy of this component's Transform. The later base.transform lookups reach the
        // same object, so all paths are relative to this panel's root.
        var transform = this.transform;
        // These lookups overwrite whatever was assigned to m_Grid and m_MsgPrefabObj in the
        // inspector, so the hierarchy path is what counts.
        m_Grid = transform.Find ("JoystickSetting/InformationNode/Gride").GetComponent<UIGrid> ();
        m_MsgPrefabObj = transform.Find ("JoystickSetting/InformationNode/Gride/Label_Title1").gameObject;
        m_StateLab = transform.Find ("Btn_ImmediatelyGo/Label").GetComponent<UILabel> ();
        //懸賞
        rewardTips = transform.Find ("TrusteeshipSetting/BountyNode/Switch_Bounty/UI_Slide").gameObject;
        rewardRefreshCostTips = transform.Find ("TrusteeshipSetting/BountyNode/Switch_Condition/UI_Slide").gameObject;
        rewardStarLab = transform.Find ("TrusteeshipSetting/BountyNode/Switch_ConditionSet/ConditionSetNode/Label_SetTxt").GetComponent<UILabel> ();

        // Clicking the switch root toggles the activity, and the child UI_Slide found above is
        // only the on/off indicator.
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/BountyNode/Switch_Bounty").gameObject).onClick = OnClickOperateRewardTask;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/BountyNode/Switch_Condition").gameObject).onClick = OnClickOperateRefreshRewardTask;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/BountyNode/Switch_ConditionSet/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectRewardTaskLv;

        rewardSelectObj = transform.Find ("TrusteeshipSetting/BountyNode/Switch_ConditionSet/ConditionSet").gameObject;
        // Rows are named "2" to "5"; the loop end is exclusive, so it covers four rows.
        // OnClickSelectRewardTaskLv stores the clicked row's name directly as the star value.
        for (int i = 2; i < 6; i++) {
            UIEventListener.Get (transform.Find ("TrusteeshipSetting/BountyNode/Switch_ConditionSet/ConditionSet/SetList/" + i).gameObject).onClick = OnClickSelectRewardTaskLv;
        }

        //商队
        caravanTips = transform.Find ("TrusteeshipSetting/TradeCaravanNode/Switch_TradeCaravan/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/TradeCaravanNode/Switch_TradeCaravan").gameObject).onClick = OnClickOperageCanaravnTask;

        //日常
        huntingTips = transform.Find ("TrusteeshipSetting/HuntingNode/Switch_Hunting/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/HuntingNode/Switch_Hunting").gameObject).onClick = OnClickOperageHuntingTask;

        //恶魔
        devilTips = transform.Find ("TrusteeshipSetting/DemonNode/Switch_Demon/UI_Slide").gameObject;
        devilRefreshCostTips = transform.Find ("TrusteeshipSetting/DemonNode/Switch_Condition/UI_Slide").gameObject;
        devilTimesLab = transform.Find ("TrusteeshipSetting/DemonNode/Switch_ConditionSet/ConditionSetNode/Label_SetTxt")
            .GetComponent<UILabel> ();

        UIEventListener.Get (transform.Find ("TrusteeshipSetting/DemonNode/Switch_Demon").gameObject).onClick = OnClickOperateDevilInstance;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/DemonNode/Switch_Condition").gameObject).onClick = OnClickOperateRefreshDevilInstance;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/DemonNode/Switch_ConditionSet/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectDevilInstanceTimes;

        devilSelectObj = transform.Find ("TrusteeshipSetting/DemonNode/Switch_ConditionSet/ConditionSet").gameObject;

        // Deactivating the template keeps it out of the visible list; every clone is switched on
        // explicitly after Instantiate.
        devilItemPrefab = base.transform.Find ("TrusteeshipSetting/DemonNode/Switch_ConditionSet/ConditionSet/SetList/Grid/BgLine").gameObject;
        devilItemPrefab.SetActive (false);

        //嗜血
        bloodTips = transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_Sanguinity/UI_Slide").gameObject;
        bloodRefreshCostTips = transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_Condition/UI_Slide").gameObject;
        bloodTimesLab = transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_ConditionSet/ConditionSetNode/Label_SetTxt")
            .GetComponent<UILabel> ();
        
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_Sanguinity").gameObject).onClick = OnClickOperateBloodInstance;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_Condition").gameObject).onClick = OnClickOperateRefreshBloodInstance;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_ConditionSet/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectBloodInstanceTimes;
        
        bloodSelectObj = transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_ConditionSet/ConditionSet").gameObject;
        
        // Same pattern as the devil template: hidden, and cloned on demand when the count dropdown
        // opens.
        bloodItemPrefab = base.transform.Find ("TrusteeshipSetting/SanguinityNode/Switch_ConditionSet/ConditionSet/SetList/Grid/BgLine").gameObject;
        bloodItemPrefab.SetActive (false);

        //寶藏海灣
        treasureTips = transform.Find ("TrusteeshipSetting/BootyBayNode/Switch_BootyBay/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/BootyBayNode/Switch_BootyBay").gameObject).onClick = OnClickOperageTreasureInstance;

        //遠古戦場
        battleAncientTips = transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_AncientBattlefield/UI_Slide").gameObject;
        battleAncientLvLab = transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_ConditionSet/ConditionSetNode/Label_SetTxt")
            .GetComponent<UILabel> ();
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_AncientBattlefield").gameObject).onClick = OnClickOperateBattleAncient;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_ConditionSet/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectBattleAncientLv;

        battleAncientSelectObj = transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_ConditionSet/ConditionSet").gameObject;
        // Template for the ancient-battle monster rows, hidden for the same reason.
        battleAncientItemPrefab = base.transform.Find ("TrusteeshipSetting/AncientBattlefieldNode/Switch_ConditionSet/ConditionSet/SetList/Grid/BgLine").gameObject;
        battleAncientItemPrefab.SetActive (false);

        //通天宝塔
        pagodaTips = transform.Find ("TrusteeshipSetting/BabelNode/Switch_Babel/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/BabelNode/Switch_Babel").gameObject).onClick = OnClickOperagePagodaInstance;

        //主线任务
        taskTips = transform.Find ("TrusteeshipSetting/MainTaskNode/Switch_MainTask/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/MainTaskNode/Switch_MainTask").gameObject).onClick = OnClickOperageTask;

        //单人副本
        singleInstanceTips = transform.Find ("TrusteeshipSetting/SingleungeonNode/Switch_Singleungeon/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/SingleungeonNode/Switch_Singleungeon").gameObject).onClick = OnClickOperageSingleInstance;

        //卡利玛神庙
        kalimaTips = transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_KaliMa/UI_Slide").gameObject;
        kalimaLvLab = transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_ConditionSet/ConditionSetNode/Label_SetTxt")
            .GetComponent<UILabel> ();
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_KaliMa").gameObject).onClick = OnClickOperateKaLiMaInstance;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_ConditionSet/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectKaLiMaInstanceLv;

        kalimaSelectObj = transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_ConditionSet/ConditionSet").gameObject;
        // Template for kalima monster rows; its clones are wired to OnClickSelectKaLiMaInstanceLv.
        kalimaItemPrefab = base.transform.Find ("TrusteeshipSetting/KaliMaNode/Switch_ConditionSet/ConditionSet/SetList/Grid/BgLine").gameObject;
        kalimaItemPrefab.SetActive (false);

        //竞技场
        jjcTips = transform.Find ("TrusteeshipSetting/ArenaNode/Switch_Arena/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/ArenaNode/Switch_Arena").gameObject).onClick = OnClickOperageJJC;

        //膜拜
        worShipTips = transform.Find ("TrusteeshipSetting/WorshipNode/Switch_Worship/UI_Slide").gameObject;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/WorshipNode/Switch_Worship").gameObject).onClick = OnClickOperageWorShip;

        //野外挂机
        hangTips = transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_FieldHang/UI_Slide").gameObject;
        // The field hang node has two parameter labels: ConditionSet1 holds the map choice and
        // ConditionSet2 the monster and position choice.
        hangMapNameLab = transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet1/ConditionSetNode/Label_SetTxt").GetComponent<UILabel> ();
        hangMonterNameLab = transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet2/ConditionSetNode/Label_SetTxt").GetComponent<UILabel> ();
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_FieldHang").gameObject).onClick = OnClickOperateHang;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet1/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectHangMap;
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet2/ConditionSetNode/Frame/Sprite").gameObject).onClick = OnClickOpenSelectHangLv;
        hangMapSelectObj = transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet1/ConditionSet").gameObject;
        hangMonsterSelectObj = transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet2/ConditionSet").gameObject;

        // Both field-hang templates are hidden here; map rows and monster rows come from separate
        // pools.
        hangMapPrefab = base.transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet1/ConditionSet/SetList/Grid/BgLine").gameObject;
        hangMapPrefab.SetActive (false);
        hangMonsterPrefab = base.transform.Find ("TrusteeshipSetting/FieldHangNode/Switch_ConditionSet2/ConditionSet/SetList/Grid/BgLine").gameObject;
        hangMonsterPrefab.SetActive (false);

        //关闭
        UIEventListener.Get (transform.Find ("TrusteeshipSetting/Drag").gameObject).onClick = OnClickCloseSelect;

        m_ClickBtn = transform.Find ("Btn_ImmediatelyGo").gameObject;
        m_ClickLab = transform.Find ("Btn_ImmediatelyGo/Label").GetComponent<UILabel> ();

        // Hiding the first record label turns it into a template; UpdateRecordList clones it for
        // each message.
        recordMsgPrefab = base.transform.Find ("JoystickSetting/InformationNode/Gride/Label_Title1").gameObject;
        recordMsgPrefab.SetActive (false);
    }

    /// <summary>
    /// The refresh order matters only in that all three read the controller, which must already
    /// exist. The network listener is added on every enable and removed on every disable, so only
    /// one subscription is active while the panel is shown.
    /// </summary>
    public void OnEnable ()
    {
        UpdateBtnState ();
        UpdateHangerSeetingTips ();
        UpdateRecordList ();
        Net.EventDispatcher.Instance.AddEventListener (
                324,
                EquipRecoverRes);
    }

    public void OnDisable ()
    {
        // Removes the exact handler added in OnEnable; the event id and delegate must match for
        // removal to take effect.
        Net.EventDispatcher.Instance.RemoveEventListener (
                324,
                EquipRecoverRes);
    }

    /// <summary>
    /// Ignores the message contents and asks the hang controller to run its pending work, skipping
    /// the call when no controller instance exists.
    /// </summary>
    public void EquipRecoverRes (Net.NetMsg msg)
    {
        if (MiracleHangerControl.Instance != null) {
            MiracleHangerControl.Instance.DoExcuteDel ();
        }
    }

    /// <summary>
    /// Needs MiracleHangerControl.Instance to exist, since it is dereferenced without a check.
    /// Besides setting indicators, each Update_*Lab call can write a default data value into the
    /// controller when none is stored, so opening the panel can change saved settings.
    /// </summary>
    public void UpdateHangerSeetingTips ()
    {
        // 打开UI的时候更新各个挂机项目的显示状态
        // 悬赏
        bool showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK);
        ControlGameShow (rewardTips, showTip);
        // The sub flag is read even when the main flag is off, so the refresh indicator can show
        // independently of the main toggle.
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub ((int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK);
        ControlGameShow (rewardRefreshCostTips, showTip);
        Update_TaskLab ();

        //商队
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TRADE_CARAVAN);
        ControlGameShow (caravanTips, showTip);
        
        //日常任务
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.HUNTING);
        ControlGameShow (huntingTips, showTip);

        //恶魔广场
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE;
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        ControlGameShow (devilTips, showTip);
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub (type);
        ControlGameShow (devilRefreshCostTips, showTip);
        Update_DevilLab ();

        //嗜血城堡
        type = (int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE;
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        ControlGameShow (bloodTips, showTip);
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub (type);
        ControlGameShow (bloodRefreshCostTips, showTip);
        Update_BloodLab ();

        //寶藏海灣
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.TREASURE_INSTANCE);
        ControlGameShow (treasureTips, showTip);

        //遠古戰場
        type = (int)MiracleHangerControl.HANGER_TYPE_ID.BATTLE_ANCIENT;
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        ControlGameShow (battleAncientTips, showTip);
        Update_BattleAncientLab ();

        //通天宝塔
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.PAGODA_INSTANCE);
        ControlGameShow (pagodaTips, showTip);

        //主线任务
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.MAIN_TASK);
        ControlGameShow (taskTips, showTip);

        //单人副本
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.SINGLE_INSTANCE);
        ControlGameShow (singleInstanceTips, showTip);

        //卡利玛神庙
        type = (int)MiracleHangerControl.HANGER_TYPE_ID.WL_MONSTER;
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        ControlGameShow (kalimaTips, showTip);
        Update_KaLiMaLab ();

        //竞技场
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.JJC);
        ControlGameShow (jjcTips, showTip);

        //野外战斗-守护神官
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept ((int)MiracleHangerControl.HANGER_TYPE_ID.WOR_SHIP);
        ControlGameShow (worShipTips, showTip);

        //野外挂机
        type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        showTip = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        ControlGameShow (hangTips, showTip);
        Update_HangLab ();
    }

    /// <summary>
    /// Calls SetActive only when the state actually differs, which avoids redundant activation
    /// changes. A null go throws when activeSelf is read.
    /// </summary>
    public void ControlGameShow (GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow) {
            go.SetActive (isShow);
        }
    }

    /// <summary>
    /// Sets the flag that Init resets to false; this class itself never reads it.
    /// </summary>
    public void SetIsChangeStateTrue ()
    {
        IsHaveChange = true;
    }

    /// <summary>
    /// 关闭选择界面
    /// </summary>
    public void OnClickCloseSelect (UnityEngine.GameObject go)
    {
        ControlGameShow (rewardSelectObj, false);
        ControlGameShow (devilSelectObj, false);
        ControlGameShow (bloodSelectObj, false);
        ControlGameShow (battleAncientSelectObj, false);
        ControlGameShow (kalimaSelectObj, false);
        ControlGameShow (hangMapSelectObj, false);
        ControlGameShow (hangMonsterSelectObj, false);
    }

    //更新按钮状态
    public void UpdateBtnState ()
    {
        // The button keeps one listener at a time: assigning onClick replaces the previous handler
        // instead of adding another one.
        if (MiracleHangerControl.Instance.IsHanging) {
            UIEventListener.Get (m_ClickBtn).onClick = OnClickEndHanger;
            m_ClickLab.text = MiracleLanguageManager.Instance.GetSurfaceText (6792);
        } else {
            UIEventListener.Get (m_ClickBtn).onClick = OnClickStartHanger;
            m_ClickLab.text = MiracleLanguageManager.Instance.GetSurfaceText (6793);
        }
    }

    //懸賞任務
    public void OnClickOperateRewardTask (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperateRewardTask " + isAccept);
            ControlGameShow (rewardTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //更新文本显示
    private void Update_TaskLab ()
    {
        //设置懸赏任务等级，表示为任务的星级(1-5)
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            // Parsed before the empty check, so the HangerHelpInfo row for this type must exist
            // and hold an integer even when a stored value makes it unneeded.
            int defaultTaskStar = int.Parse (InfoMgr<HangerHelpInfo>.Instance.GetInfo (type).datavals);
            if (string.IsNullOrEmpty (taskID)) {
                MiracleHangerControl.Instance.SetHangerTaskDataValue (type, defaultTaskStar.ToString ());
            } else {
                defaultTaskStar = int.Parse (taskID);
            }
            //显示字符串
            rewardStarLab.text = MiracleLanguageManager.Instance.GetSurfaceText (6724 + defaultTaskStar);
        } else {
            rewardStarLab.text = HangerTaskName (type);
        }
    }

    /// <summary>
    /// Returns the localized name from the HangerHelpInfo config, or an empty string when no row
    /// exists for the given id.
    /// </summary>
    private string HangerTaskName (int hangerID)
    {
        var data = InfoMgr<HangerHelpInfo>.Instance.GetInfo (hangerID);
        if (data != null) {
            return MiracleLanguageManager.Instance.GetSurfaceText (data.nameid);
        }
        return string.Empty;
    }

    //刷新懸賞任務
    public void OnClickOperateRefreshRewardTask (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub (type);
            isAccept = !isAccept;

            MiracleHangerControl.Instance.SetHangerTaskIsAcceptSub (type, isAccept);

            DebugUtil.Log ("OnClickOperateRefreshRewardTask " + isAccept);
            ControlGameShow (rewardRefreshCostTips, isAccept);
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    //点击选择懸賞任務的界面
    public void OnClickOpenSelectRewardTaskLv (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK;
        DebugUtil.Log ("OnClickOpenSelectRewardTaskLv ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        //懸賞没有开启的话不能进行等级选择
        if (isAccept) {
            OnClickCloseSelect (null);
            ControlGameShow (rewardSelectObj, true);
            return;
        }
        MiracleHangerControl.Instance.OpenErrorOperateTips (type);
    }

    //选择懸賞任務星级
    public void OnClickSelectRewardTaskLv (GameObject go)
    {
        if (IsHanging ())
            return;
        DebugUtil.Log ("OnClickSelectRewardTaskLv " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue ((int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TASK, go.name);
        Update_TaskLab ();
        ControlGameShow (rewardSelectObj, false);
    }

    //商队
    public void OnClickOperageCanaravnTask (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.REWARD_TRADE_CARAVAN;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageCanaravnTask " + isAccept);
            ControlGameShow (caravanTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            //判断有没有联盟
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
                MiracleHangerControl.Instance.ShowFuncionPusTips (type);
            } else {
                MiracleUIManager.Instance.OpenErrorTips (
                    MiracleLanguageManager.Instance.GetText (5266));
            }
        }
    }

    //日常任务
    public void OnClickOperageHuntingTask (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.HUNTING;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageHuntingTask " + isAccept);
            ControlGameShow (huntingTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            //判断有没有联盟
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
                MiracleHangerControl.Instance.ShowFuncionPusTips (type);
            } else {
                MiracleUIManager.Instance.OpenErrorTips (
                    MiracleLanguageManager.Instance.GetText (5266));
            }
        }
    }

    //打开关闭恶魔广场
    public void OnClickOperateDevilInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperateDevilInstance " + isAccept);
            ControlGameShow (devilTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //恶魔广场刷新
    public void OnClickOperateRefreshDevilInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub (type);
            isAccept = !isAccept;

            MiracleHangerControl.Instance.SetHangerTaskIsAcceptSub (type, isAccept);

            DebugUtil.Log ("OnClickOperateRefreshRewardTask " + isAccept);
            ControlGameShow (devilRefreshCostTips, isAccept);
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    /// <summary>
    /// Stored value is a run count. If it is empty, the count defaults to the VIP
    /// everydayDevilAdditionalTimes, or 0 when VipInfo is null, and is stored. With a VIP value of
    /// 2 and nothing stored, "2" is saved and text 1157 is formatted with "2".
    /// </summary>
    private void Update_DevilLab ()
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            int defaultTimes = 0;
            if (string.IsNullOrEmpty (taskID)) {
                if (MiracleHero.Instance.OnLineHeroRole.VipInfo != null) {
                    defaultTimes = MiracleHero.Instance.OnLineHeroRole.VipInfo.everydayDevilAdditionalTimes;
                }
                MiracleHangerControl.Instance.SetHangerTaskDataValue (type, defaultTimes.ToString ());
            } else {
                defaultTimes = int.Parse (taskID);
            }
            //显示字符串
            devilTimesLab.text = MiracleLanguageManager.Instance.GetText (1157, defaultTimes.ToString ());
        } else {
            //显示字符串
            devilTimesLab.text = HangerTaskName (type);
        }
    }

    //恶魔广场次数选择
    public void OnClickOpenSelectDevilInstanceTimes (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE;
        DebugUtil.Log ("OnClickOpenSelectDevilInstanceTimes ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            int count = 0;
            if (MiracleHero.Instance.OnLineHeroRole.VipInfo != null) {
                count = MiracleHero.Instance.OnLineHeroRole.VipInfo.everydayDevilAdditionalTimes;
            }
            if (count == 0) {
                MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetText (1328
                    , MiracleLanguageManager.Instance.GetSurfaceText (
                        InfoMgr<HangerHelpInfo>.Instance.GetInfo (type).nameid)));
                return;
            }
            OnClickCloseSelect (null);
            ControlGameShow (devilSelectObj, true);
            // Row names are the 1-based counts, and OnClickSelectDevilInstanceTimes stores the
            // clicked name as the count.
            for (int i = 0; i < count; i++) {
                int showNum = i + 1;
                if (i < devilItemList.Count) {
                    devilItemList [i].name = showNum.ToString ();
                    devilItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (1157, showNum.ToString ());
                } else {
                    var instance = GameObject.Instantiate (devilItemPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = showNum.ToString ();
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (1157, showNum.ToString ());
                    UIEventListener.Get (instance).onClick = OnClickSelectDevilInstanceTimes;
                    // Parenting under the template's parent puts clones in the same UIGrid. The
                    // scale is reset because reparenting can keep a different world scale.
                    instance.transform.parent = devilItemPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    devilItemList.Add (instance);
                }
            }
            // The count check above guarantees at least one pooled row, so index 0 exists.
            // repositionNow asks the grid to lay out the new or renamed rows.
            devilItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    //恶魔广场选择刷新
    public void OnClickSelectDevilInstanceTimes (GameObject go)
    {
        DebugUtil.Log ("OnClickSelectDevilInstanceTimes " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue ((int)MiracleHangerControl.HANGER_TYPE_ID.DEVIL_INSTANCE, go.name);
        Update_DevilLab ();
        ControlGameShow (devilSelectObj, false);
    }

    //打开关闭嗜血城堡
    public void OnClickOperateBloodInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperateBloodInstance " + isAccept);
            ControlGameShow (bloodTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //嗜血城堡刷新
    public void OnClickOperateRefreshBloodInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAcceptSub (type);
            isAccept = !isAccept;

            MiracleHangerControl.Instance.SetHangerTaskIsAcceptSub (type, isAccept);

            DebugUtil.Log ("OnClickOperateRefreshBloodInstance " + isAccept);
            ControlGameShow (bloodRefreshCostTips, isAccept);
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    /// <summary>
    /// Same as Update_DevilLab, but the default count comes from VIP
    /// everydayBloodCastleAdditionalTimes and the result goes to the blood label.
    /// </summary>
    private void Update_BloodLab ()
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            int defaultTimes = 0;
            if (string.IsNullOrEmpty (taskID)) {
                if (MiracleHero.Instance.OnLineHeroRole.VipInfo != null) {
                    defaultTimes = MiracleHero.Instance.OnLineHeroRole.VipInfo.everydayBloodCastleAdditionalTimes;
                }
                MiracleHangerControl.Instance.SetHangerTaskDataValue (type, defaultTimes.ToString ());
            } else {
                defaultTimes = int.Parse (taskID);
            }
            //显示字符串
            bloodTimesLab.text = MiracleLanguageManager.Instance.GetText (1157, defaultTimes.ToString ());
        } else {
            //显示字符串
            bloodTimesLab.text = HangerTaskName (type);
        }
    }

    //嗜血城堡次数选择
    public void OnClickOpenSelectBloodInstanceTimes (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE;
        DebugUtil.Log ("OnClickOpenSelectBloodInstanceTimes ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            int count = 0;
            if (MiracleHero.Instance.OnLineHeroRole.VipInfo != null) {
                count = MiracleHero.Instance.OnLineHeroRole.VipInfo.everydayBloodCastleAdditionalTimes;
            }
            if (count == 0) {
                MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetText (1328
                    , MiracleLanguageManager.Instance.GetSurfaceText (
                        InfoMgr<HangerHelpInfo>.Instance.GetInfo (type).nameid)));
                return;
            }
            OnClickCloseSelect (null);
            ControlGameShow (bloodSelectObj, true);
            for (int i = 0; i < count; i++) {
                int showNum = i + 1;
                if (i < bloodItemList.Count) {
                    bloodItemList [i].name = showNum.ToString ();
                    bloodItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (1157, showNum.ToString ());
                } else {
                    var instance = GameObject.Instantiate (bloodItemPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = showNum.ToString ();
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (1157, showNum.ToString ());
                    UIEventListener.Get (instance).onClick = OnClickSelectBloodInstanceTimes;
                    instance.transform.parent = bloodItemPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    bloodItemList.Add (instance);
                }
            }
            // At least one row exists here because the zero-count case returned earlier.
            bloodItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    //嗜血城堡次数选择
    public void OnClickSelectBloodInstanceTimes (GameObject go)
    {
        DebugUtil.Log ("OnClickSelectBloodInstanceTimes " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue ((int)MiracleHangerControl.HANGER_TYPE_ID.BLOOD_INSTANCE, go.name);
        Update_BloodLab ();
        ControlGameShow (bloodSelectObj, false);
    }

    //寶藏海灣
    public void OnClickOperageTreasureInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.TREASURE_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageTreasureInstance " + isAccept);
            ControlGameShow (treasureTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //开关遠古戦場
    public void OnClickOperateBattleAncient (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BATTLE_ANCIENT;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperateBattleAncient " + isAccept);
            ControlGameShow (battleAncientTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    /// <summary>
    /// The data format is "mapID#monsterID". A default is rebuilt when nothing is stored or the
    /// stored map differs from GetBattleAncientMapId. So with a current map of 12 and a stored
    /// "11#500", the value becomes "12#" plus a newly chosen monster. If the monster lookup fails,
    /// only a log is written and the label keeps its old text.
    /// </summary>
    private void Update_BattleAncientLab ()
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BATTLE_ANCIENT;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            int defaultMonsterID = 0;
            int mapID = MiracleHangerControl.Instance.GetBattleAncientMapId ();
            bool setDefault = false;
            if (!string.IsNullOrEmpty (taskID)) {
                string[] taskIDs = taskID.Split ('#');
                // Only the map part is compared, so a stored monster survives as long as the
                // current ancient-battle map stays the same.
                if (mapID != int.Parse (taskIDs [0])) {
                    setDefault = true;
                }
            } else if (string.IsNullOrEmpty (taskID)) {
                setDefault = true;
            }
            if (setDefault) {
                //获取当前遠古戰場最低的怪物ID
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == mapID
                        && item.Value.NPCType == (int)NpcType.MONSTER) {
                        var tmp = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                        if (tmp.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
                            defaultMonsterID = item.Value.NPCID;
                            break;
                        }
                    }
                }
                DebugUtil.Log ("SetHangerTaskDataValue " + mapID + " monster id " + defaultMonsterID);
                MiracleHangerControl.Instance.SetHangerTaskDataValue (type, mapID.ToString () + "#" + defaultMonsterID.ToString ());
            } else {
                // Reached only when the stored map matches, so the string already has a second '#'
                // part to parse.
                defaultMonsterID = int.Parse (taskID.Split ('#') [1]);
            }
            var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (defaultMonsterID);
            if (monsterInfo != null) {
                battleAncientLvLab.text = MiracleLanguageManager.Instance.GetText (998
                    , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                    , monsterInfo.level.ToString ());
            } else {
                DebugUtil.Log ("cant find monster id " + defaultMonsterID);
            }
        } else {
            battleAncientLvLab.text = HangerTaskName (type);
        }
    }

    /// <summary>
    /// Sorts by type in descending order, then by level in ascending order within a type. For
    /// example, type 2 entries come before type 1, and among equal types a level 10 entry comes
    /// before a level 30 entry.
    /// </summary>
    private int SortMonsterInfo (MonsterInfo a, MonsterInfo b)
    {
        if (a.type == b.type) {
            return a.level.CompareTo (b.level);
        } else {
            return b.type.CompareTo (a.type);
        }
    }

    //遠古戰場等級选择界面
    public void OnClickOpenSelectBattleAncientLv (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.BATTLE_ANCIENT;
        DebugUtil.Log ("OnClickOpenSelectBattleAncientLv ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            OnClickCloseSelect (null);
            ControlGameShow (battleAncientSelectObj, true);
            int mapID = MiracleHangerControl.Instance.GetBattleAncientMapId ();
            List<MonsterInfo> monsterlist = new List<MonsterInfo> ();
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Value.MainMapID == mapID
                    && item.Value.NPCType == (int)NpcType.MONSTER) {
                    var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                    monsterlist.Add (monsterInfo);
                }
            }
            monsterlist.Sort (SortMonsterInfo);
            for (int i = 0; i < monsterlist.Count; i++) {
                var monsterInfo = monsterlist [i];
                if (i < battleAncientItemList.Count) {
                    battleAncientItemList [i].name = monsterlist [i].monsterId.ToString ();
                    battleAncientItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (998
                        , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                        , monsterInfo.level.ToString ());
                } else {
                    var instance = GameObject.Instantiate (battleAncientItemPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = monsterlist [i].monsterId.ToString ();
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (998
                        , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                        , monsterInfo.level.ToString ());
                    UIEventListener.Get (instance).onClick = OnClickSelectBattleAncientLv;
                    instance.transform.parent = battleAncientItemPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    battleAncientItemList.Add (instance);
                }
            }
            battleAncientItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    //遠古戰場等級选择
    public void OnClickSelectBattleAncientLv (GameObject go)
    {
        DebugUtil.Log ("OnClickSelectBattleAncientLv " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue ((int)MiracleHangerControl.HANGER_TYPE_ID.BATTLE_ANCIENT
            , MiracleHangerControl.Instance.GetBattleAncientMapId ().ToString () + "#" + go.name);
        Update_BattleAncientLab ();
        ControlGameShow (battleAncientSelectObj, false);
    }

    //打开关闭通天宝塔
    public void OnClickOperagePagodaInstance (GameObject go)
    {
        if (IsHanging ())
            return;
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.PAGODA_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperagePagodaInstance " + isAccept);
            ControlGameShow (pagodaTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //打开关闭主线任务
    public void OnClickOperageTask (GameObject go)
    {
        if (IsHanging ())
            return;
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.MAIN_TASK;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        isAccept = !isAccept;
        DebugUtil.Log ("OnClickOperageTask " + isAccept);
        ControlGameShow (taskTips, isAccept);
        MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
    }

    //打开关闭单人试炼
    public void OnClickOperageSingleInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.SINGLE_INSTANCE;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageSingleInstance " + isAccept);
            ControlGameShow (singleInstanceTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //开关卡利玛神庙
    public void OnClickOperateKaLiMaInstance (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.WL_MONSTER;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperateKaLiMaInstance " + isAccept);
            ControlGameShow (kalimaTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    /// <summary>
    /// The data value is a single NPC id. When empty, one is picked at random from every
    /// MiniMapInfo entry on main map 341; no NPC type filter is applied. Random.Range with int
    /// arguments excludes the maximum, so the index runs from 0 to Count - 1. The displayed level
    /// comes from GetWlEffectMonsterInfoLV.
    /// </summary>
    private void Update_KaLiMaLab ()
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.WL_MONSTER;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            int defaultMonsterID = 0;
            if (string.IsNullOrEmpty (taskID)) {
                List<int> monsterIdList = new List<int> ();
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == 341) {
                        monsterIdList.Add (item.Value.NPCID);
                    }
                }
                defaultMonsterID = monsterIdList[UnityEngine.Random.Range(0, monsterIdList.Count)];

                DebugUtil.Log ("Set kalima HangerTaskDataValue " + defaultMonsterID);
                MiracleHangerControl.Instance.SetHangerTaskDataValue (type, defaultMonsterID.ToString ());
            } else {
                defaultMonsterID = int.Parse (taskID);
            }
            // The result is used without a null check, so the stored id must have a MonsterInfo
            // row.
            var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (defaultMonsterID);
            kalimaLvLab.text = MiracleLanguageManager.Instance.GetText (998
                , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                , GetWlEffectMonsterInfoLV (defaultMonsterID).ToString ());
        } else {
            kalimaLvLab.text = HangerTaskName (type);
        }
    }

    /// <summary>
    /// Returns the level of the first WlEffectMonsterInfo row whose monsterId matches and whose
    /// [minSlevel, maxSlevel] range includes the hero's server level, with both bounds inclusive. A
    /// server level of 5 matches a row with min 1 and max 5. It returns 0 when no row matches.
    /// </summary>
    public int GetWlEffectMonsterInfoLV(int monsterID) {
        int lv = 0;
        foreach (var item in InfoMgr<WlEffectMonsterInfo>.Instance.InfoDic) {
            if (item.Value.monsterId == monsterID 
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= item.Value.minSlevel 
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= item.Value.maxSlevel) {
                lv = item.Value.level;
                break;
            }
        }
        return lv;
    }

    //卡塔玛神庙等级选择界面
    public void OnClickOpenSelectKaLiMaInstanceLv (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.WL_MONSTER;
        DebugUtil.Log ("OnClickOpenSelectKaLiMaInstanceLv ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            OnClickCloseSelect (null);
            ControlGameShow (kalimaSelectObj, true);
            List<int> monsterIdList = new List<int> ();
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Value.MainMapID == 341) {
                    monsterIdList.Add (item.Value.NPCID);
                }
            }
            for (int i = 0; i < monsterIdList.Count; i++) {
                var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (monsterIdList [i]);
                if (i < kalimaItemList.Count) {
                    kalimaItemList [i].name = monsterIdList [i].ToString ();
                    kalimaItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (998
                        , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                        , GetWlEffectMonsterInfoLV (monsterIdList [i]).ToString ());
                } else {
                    var instance = GameObject.Instantiate (kalimaItemPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = monsterIdList [i].ToString ();
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (998
                        , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                        , GetWlEffectMonsterInfoLV (monsterIdList [i]).ToString ());
                    UIEventListener.Get (instance).onClick = OnClickSelectKaLiMaInstanceLv;
                    instance.transform.parent = kalimaItemPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    kalimaItemList.Add (instance);
                }
            }
            kalimaItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    //卡塔玛神庙等级选择
    public void OnClickSelectKaLiMaInstanceLv (GameObject go)
    {
        DebugUtil.Log ("OnClickSelectKaLiMaInstanceLv " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue ((int)MiracleHangerControl.HANGER_TYPE_ID.WL_MONSTER, go.name);
        Update_KaLiMaLab ();
        ControlGameShow (kalimaSelectObj, false);
    }

    //竞技场任务
    public void OnClickOperageJJC (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.JJC;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageJJC " + isAccept);
            ControlGameShow (jjcTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    /// <summary>
    /// Unlock-gated toggle for the worship activity; its indicator is worShipTips.
    /// </summary>
    public void OnClickOperageWorShip (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.WOR_SHIP;
        if (MiracleHangerControl.Instance.IsFunctionPush (type)) {
            bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
            isAccept = !isAccept;
            DebugUtil.Log ("OnClickOperageWorShip " + isAccept);
            ControlGameShow (worShipTips, isAccept);
            MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
        } else {
            MiracleHangerControl.Instance.ShowFuncionPusTips (type);
        }
    }

    //打开关闭野外挂机
    public void OnClickOperateHang (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        isAccept = !isAccept;
        DebugUtil.Log ("OnClickOperateHang " + isAccept);
        ControlGameShow (hangTips, isAccept);
        MiracleHangerControl.Instance.SetHangerTaskSetting (type, isAccept);
    }

    //野外挂机
    private void Update_HangLab ()
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
        int mapID = 0;
        int miniMapID = 0;
        int monsterID = 0;
        int posX = 0;
        int posY = 0;
        int defaultLv = 0;
        int posIndex = 0;
        bool isGoldPosition = false;

        if (string.IsNullOrEmpty (taskID)) {
            //查找角色当前等级能挂机的大地图
            foreach (var item in InfoMgr<BigMapInfo>.Instance.InfoDic) {
                // Keeps the hanging map with the highest openLev that the hero has reached. When
                // two maps share an openLev, the first one met stays chosen because the comparison
                // is strict.
                if (item.Value.IsHangerMap == 1
                    && item.Value.openLev > defaultLv
                    && item.Value.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
                    defaultLv = item.Value.openLev;
                    mapID = item.Value.ID;
                }
            }

            //查到大地图后，根据地图上的小地图从最高的怪物开始挂机，直到小于自己等级
            defaultLv = 0;
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Value.MainMapID == mapID
                    && item.Value.NPCType == (int)NpcType.MONSTER) {
                    var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                    // Picks the highest-level monster strictly below the hero's level. If the hero
                    // is level 50 and the monsters are 30, 45 and 60, the level 45 entry wins.
                    if (monsterInfo.level > defaultLv
                        && monsterInfo.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
                        miniMapID = item.Key;
                        defaultLv = monsterInfo.level;
                        monsterID = item.Value.NPCID;
                        // posIndex is still 0 on this path, so the gold check depends only on
                        // showfly reaching SILVER.
                        isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                        posX = Mathf.FloorToInt (item.Value.PosXStr [posIndex] / 1000f);
                        posY = Mathf.FloorToInt (item.Value.PosYStr [posIndex] / 1000f);
                    }
                }
            }
            // No monster was below the hero's level, so the first monster entry met on the map is
            // used whatever its level.
            if (monsterID == 0) {
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == mapID
                        && item.Value.NPCType == (int)NpcType.MONSTER) {
                        miniMapID = item.Key;
                        var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                        defaultLv = monsterInfo.level;
                        monsterID = item.Value.NPCID;
                        isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                        posX = Mathf.FloorToInt (item.Value.PosXStr [posIndex] / 1000f);
                        posY = Mathf.FloorToInt (item.Value.PosYStr [posIndex] / 1000f);
                        break;
                    }
                }
                DebugUtil.Log ("monsterId == 0 Find new monster " + monsterID);
            }
            // Saves the chosen defaults in three-part form so that later refreshes take the stored
            // branch.
            MiracleHangerControl.Instance.SetHangerTaskDataValue (type, mapID.ToString () + "#" + miniMapID.ToString () + "#" + posIndex.ToString ());
        } else {
            string[] taskIDs = taskID.Split ('#');
            mapID = int.Parse (taskIDs [0]);
            miniMapID = int.Parse (taskIDs [1]);
            // A two-part value predates the position index, so it is read as slot 0.
            if (taskIDs.Length == 2) {
                posIndex = 0;
            } else {
                posIndex = int.Parse (taskIDs [2]);
            }
            bool haveMapInfo = false;
            // Looks the stored mini map id up by key with a linear scan of the dictionary.
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Key == miniMapID) {
                    monsterID = item.Value.NPCID;
                    isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                    posX = Mathf.FloorToInt (item.Value.PosXStr [posIndex] / 1000f);
                    posY = Mathf.FloorToInt (item.Value.PosYStr [posIndex] / 1000f);
                    haveMapInfo = true;
                    break;
                }
            }
            // The stored mini map no longer exists, so a replacement is chosen from the stored map
            // with the same highest-below-hero-level rule. The stored string itself is not
            // rewritten here.
            if (!haveMapInfo) {
                DebugUtil.Log (mapID + " map dont exit monster " + monsterID);
                //查到大地图后，根据地图上的小地图从最高的怪物开始挂机，直到小于自己等级
                defaultLv = 0;
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == mapID
                        && item.Value.NPCType == (int)NpcType.MONSTER) {
                        var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                        if (monsterInfo.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level &&
                            monsterInfo.level > defaultLv) {
                            miniMapID = item.Key;
                            defaultLv = monsterInfo.level;
                            monsterID = item.Value.NPCID;
                            isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                            posX = Mathf.FloorToInt (item.Value.PosXStr [posIndex] / 1000f);
                            posY = Mathf.FloorToInt (item.Value.PosYStr [posIndex] / 1000f);
                        }
                    }
                }
            }
            // Also catches a found entry whose NPCID is 0, not only a missing one.
            if (monsterID == 0) {
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == mapID
                        && item.Value.NPCType == (int)NpcType.MONSTER) {
                        var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                        miniMapID = item.Key;
                        defaultLv = monsterInfo.level;
                        monsterID = item.Value.NPCID;
                        isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                        posX = Mathf.FloorToInt (item.Value.PosXStr [posIndex] / 1000f);
                        posY = Mathf.FloorToInt (item.Value.PosYStr [posIndex] / 1000f);
                        break;
                    }
                }
                DebugUtil.Log ("monsterId == 0 Find new monster " + monsterID);
            }
        }

        DebugUtil.Log ("mapid " + mapID + " monsterId " + monsterID + " isGoldPosition " + isGoldPosition + " posIndex " + posIndex);
        // The chosen monster and the big map must both exist in config, because their name ids are
        // read without null checks.
        var configMonsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (monsterID);
        hangMapNameLab.text = MiracleLanguageManager.Instance.GetText (
            InfoMgr<BigMapInfo>.Instance.GetInfo (mapID).nameLanID);
        string posStr = string.Format ("{0} : {1}", posX.ToString (), posY.ToString ());
        // Text 1330 is used for the gold spot and 1329 for the others; both take the name, the
        // level and the "x : y" string.
        int str = isGoldPosition ? 1330 : 1329;
        hangMonterNameLab.text = MiracleLanguageManager.Instance.GetText (str
            , MiracleLanguageManager.Instance.GetText (configMonsterInfo.nameLanID)
            , configMonsterInfo.level.ToString ()
            , posStr);
    }

    //选择地图
    public void OnClickOpenSelectHangMap (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        DebugUtil.Log ("OnClickOpenSelectHangMap ");
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            OnClickCloseSelect (null);
            ControlGameShow (hangMapSelectObj, true);
            ControlGameShow (hangMonsterSelectObj, false);
            List<BigMapInfo> bigMapList = new List<BigMapInfo> ();
            foreach (var item in InfoMgr<BigMapInfo>.Instance.InfoDic) {
                if (item.Value.IsHangerMap == 1) {
                    bigMapList.Add (item.Value);
                }
            }
            for (int i = 0; i < bigMapList.Count; i++) {
                if (i < hangMapItemList.Count) {
                    hangMapItemList [i].name = bigMapList [i].ID.ToString ();
                    hangMapItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (bigMapList [i].nameLanID);
                } else {
                    var instance = GameObject.Instantiate (hangMapPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = bigMapList [i].ID.ToString ();
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = MiracleLanguageManager.Instance.GetText (bigMapList [i].nameLanID);
                    UIEventListener.Get (instance).onClick = OnClickSelectHangMap;
                    instance.transform.parent = hangMapPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    hangMapItemList.Add (instance);
                }
            }
            hangMapItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    /// <summary>
    /// Applies a clicked map only if the hero has reached its openLev. It then picks the
    /// highest-level monster below the hero's level, or else the first monster entry, and stores
    /// "mapID#miniMapID#0". Both labels are written directly rather than through Update_HangLab. A
    /// map that is still locked shows text 550 with the required level name, and nothing is stored.
    /// </summary>
    public void OnClickSelectHangMap (GameObject go)
    {
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        ControlGameShow (hangMapSelectObj, false);
        int mapID = int.Parse (go.name);
        int defaultLv = 0;
        int monsterID = 0;
        int miniMapID = 0;
        int posX = 0;
        int posY = 0;
        int posIndex = 0;
        bool isGoldPosition = false;
        DebugUtil.Log ("OnClickSelectHangMap " + mapID);
        BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo (mapID);
        MonsterInfo monsterInfo = null;

        // Comparison is inclusive: a hero exactly at openLev may choose the map.
        if (mapInfo.openLev <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
            //查到大地图后，根据地图上的小地图从最高的怪物开始挂机，直到小于自己等级
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Value.MainMapID == mapID
                    && item.Value.NPCType == (int)NpcType.MONSTER) {
                    monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                    if (monsterInfo.level > defaultLv
                        && monsterInfo.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level) {
                        miniMapID = item.Key;
                        defaultLv = monsterInfo.level;
                        monsterID = item.Value.NPCID;
                        isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                        posX = Mathf.FloorToInt (item.Value.PosXStr[posIndex] / 1000f);
                        posY = Mathf.FloorToInt (item.Value.PosYStr[posIndex] / 1000f);
                    }
                }
            }
            if (monsterID == 0) {
                foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                    if (item.Value.MainMapID == mapID
                        && item.Value.NPCType == (int)NpcType.MONSTER) {
                        monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                        miniMapID = item.Key;
                        defaultLv = monsterInfo.level;
                        monsterID = item.Value.NPCID;
                        isGoldPosition = item.Value.showfly >= (int)RVBorderType.SILVER && posIndex == 0;
                        posX = Mathf.FloorToInt (item.Value.PosXStr[posIndex] / 1000f);
                        posY = Mathf.FloorToInt (item.Value.PosYStr[posIndex] / 1000f);
                        break;
                    }
                }
                DebugUtil.Log ("monsterId == 0 Find new monster " + monsterID);
            } else {
                // Reloads the chosen monster because the loop variable holds the last entry
                // examined, not the best one.
                monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (monsterID);
            }

            MiracleHangerControl.Instance.SetHangerTaskDataValue (type, mapID.ToString () + "#" + miniMapID.ToString () + "#" + posIndex.ToString ());
            hangMapNameLab.text = MiracleLanguageManager.Instance.GetText (InfoMgr<BigMapInfo>.Instance.GetInfo (mapID).nameLanID);
            string posStr = string.Format ("{0} : {1}", posX.ToString (), posY.ToString ());
            int str = isGoldPosition ? 1330 : 1329;
            hangMonterNameLab.text = MiracleLanguageManager.Instance.GetText (str
                , MiracleLanguageManager.Instance.GetText (monsterInfo.nameLanID)
                , monsterInfo.level.ToString ()
                , posStr);
        } else {
            MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetText (550
                , Singleton<ToolHelper>.Instance.GetCurLvlShowName (mapInfo.openLev)));
        }
    }

    /// <summary>
    /// Needs a stored field-hang value for its map id; Update_HangLab in OnEnable ensures one
    /// exists. Each monster entry on that map gives one row per position slot whose X is above 0.
    /// Five parallel lists stay aligned by index. An entry with key 7001 and slots 0 and 2 set
    /// gives rows "7001#0" and "7001#2", and only slot 0 can be gold.
    /// </summary>
    public void OnClickOpenSelectHangLv (GameObject go)
    {
        if (IsHanging ())
            return;

        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        bool isAccept = MiracleHangerControl.Instance.GetHangerTaskIsAccept (type);
        if (isAccept) {
            OnClickCloseSelect (null);
            ControlGameShow (hangMapSelectObj, false);
            ControlGameShow (hangMonsterSelectObj, true);
            string taskData = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
            int mapID = int.Parse (taskData.Split ('#') [0]);
            DebugUtil.Log ("OnClickOpenSelectHangLv " + mapID);
            List<MonsterInfo> monsterList = new List<MonsterInfo> ();
            List<int> monsterIdList = new List<int> ();
            List<bool> monsterPosIndexList = new List<bool> ();
            List<string> posList = new List<string> ();
            List<int> posIndexList = new List<int> ();
            foreach (var item in InfoMgr<MiniMapInfo>.Instance.InfoDic) {
                if (item.Value.MainMapID == mapID
                    && item.Value.NPCType == (int)NpcType.MONSTER) {
                    var monsterInfo = InfoMgr<MonsterInfo>.Instance.GetInfo (item.Value.NPCID);
                    // Reads slots 0 to 3 unconditionally, so each PosXStr and PosYStr array must
                    // hold at least four values.
                    for (int i = 0; i < 4; i++) {
                        if (item.Value.PosXStr[i] > 0) {
                            monsterPosIndexList.Add (item.Value.showfly >= (int)RVBorderType.SILVER && i == 0);
                            monsterList.Add (monsterInfo);
                            monsterIdList.Add (item.Key);
                            posList.Add (string.Format ("{0} : {1}"
                                                            , Mathf.FloorToInt (item.Value.PosXStr [i] / 1000f).ToString ()
                                                            , Mathf.FloorToInt (item.Value.PosYStr [i] / 1000f).ToString ()));
                            posIndexList.Add (i);
                        }
                    }
                }
            }
            for (int i = 0; i < monsterList.Count; i++) {
                int str = monsterPosIndexList[i] ? 1330 : 1329;
                string s = MiracleLanguageManager.Instance.GetText (str
                    , MiracleLanguageManager.Instance.GetText (monsterList [i].nameLanID)
                    , monsterList [i].level.ToString ()
                    , posList[i]);

                if (i < hangMonsterItemList.Count) {
                    ControlGameShow (hangMonsterItemList [i].gameObject, true);
                    hangMonsterItemList [i].name = monsterIdList [i].ToString () + "#" + posIndexList[i];
                    hangMonsterItemList [i].transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = s;
                } else {
                    var instance = GameObject.Instantiate (hangMonsterPrefab) as GameObject;
                    ControlGameShow (instance, true);
                    instance.name = monsterIdList [i].ToString () + "#" + posIndexList[i];
                    instance.transform.Find ("Label_SetTxt").GetComponent<UILabel> ().text = s;
                    UIEventListener.Get (instance).onClick = OnClickSelectHangMonster;
                    instance.transform.parent = hangMonsterPrefab.transform.parent;
                    instance.transform.localScale = Vector3.one;
                    hangMonsterItemList.Add (instance);
                }
            }
            // Hides pooled rows left over from a map with more spawn slots, so the list shows only
            // the current map's slots.
            for (int i = monsterList.Count; i < hangMonsterItemList.Count; i++) {
                ControlGameShow (hangMonsterItemList[i], false);
            }
            hangMonsterItemList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        } else {
            MiracleHangerControl.Instance.OpenErrorOperateTips (type);
        }
    }

    /// <summary>
    /// Keeps the stored map id and appends the row name, so "3#…" with row "7001#2" becomes
    /// "3#7001#2". Update_HangLab then resolves the monster and position from that value.
    /// </summary>
    public void OnClickSelectHangMonster (GameObject go)
    {
        ControlGameShow (hangMonsterSelectObj, false);
        int type = (int)MiracleHangerControl.HANGER_TYPE_ID.FiELD_HANG;
        string taskID = MiracleHangerControl.Instance.GetHangerTaskDataValue (type);
        DebugUtil.Log ("OnClickSelectHangMonster id " + go.name);
        MiracleHangerControl.Instance.SetHangerTaskDataValue (type
            , taskID.Split ('#') [0] + "#" + go.name);
        Update_HangLab ();
    }

    /// <summary>
    /// 更新挂机记录
    /// </summary>
    public void UpdateRecordList ()
    {
        for (int i = 0; i < MiracleHangerControl.Instance.MsgList.Count; i++) {
            if (i < recordMsgList.Count) {
                ControlGameShow (recordMsgList [i].gameObject, true);
                recordMsgList [i].text = MiracleHangerControl.Instance.MsgList [i];
            } else {
                var instance = GameObject.Instantiate (recordMsgPrefab) as GameObject;
                ControlGameShow (instance, true);
                instance.transform.parent = recordMsgPrefab.transform.parent;
                instance.transform.localScale = Vector3.one;
                UILabel lab = instance.GetComponent<UILabel> ();
                lab.text = MiracleHangerControl.Instance.MsgList [i];
                recordMsgList.Add (lab);
            }
        }
        int offset = MiracleHangerControl.Instance.MsgList.Count;
        for (int i = offset; i < recordMsgList.Count; i++) {
            ControlGameShow (recordMsgList [i].gameObject, false);
        }
        if (recordMsgList.Count > 0) {
            recordMsgList [0].transform.parent.GetComponent<UIGrid> ().repositionNow = true;
        }
    }

    /// <summary>
    /// 启动挂机
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickStartHanger (GameObject go)
    {
        if (!MiracleHero.Instance.OnLineHeroRole.isInStory) {
            if (MiracleHangerControl.Instance.IsHaveAccpetHangTask ()) {
                if (!MiracleHangerControl.Instance.IsHanging) {
                    MiracleHangerControl.Instance.StartHang ();
                    // Must come after StartHang so the button reads the new IsHanging state and
                    // switches to the end handler.
                    UpdateBtnState ();
                    MiracleUISetting.Instance.Close (null);
                } else {
                    MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetSurfaceText (6791));
                }
            } else {
                MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetSurfaceText (6790));
            }
        } else {
            MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetSurfaceText (6789));
        }
    }

    /// <summary>
    /// 结束挂机
    /// </summary>
    /// <param name="go">Go.</param>
    public void OnClickEndHanger (GameObject go)
    {
        MiracleHangerControl.Instance.EndHang (false);
        UpdateBtnState ();
    }

    /// <summary>
    /// Has side effects: while hanging, it closes every dropdown and shows text 1345. Callers
    /// therefore only need to return when it reports true.
    /// </summary>
    public bool IsHanging ()
    {
        bool isAccept = MiracleHangerControl.Instance.IsHanging;
        if (isAccept) {
            OnClickCloseSelect (null);
            MiracleUIManager.Instance.OpenErrorTips (MiracleLanguageManager.Instance.GetText (1345));
        }
        return isAccept;
    }
}
