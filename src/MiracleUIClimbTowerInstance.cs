/*
 * Drives the climb-tower dungeon screen. It shows a five-stage window of the current or previous
 * chapter, the reward lists and power needed for the current stage, personal and server-wide
 * records, and the daily-prize and sweep timers. Init caches child widgets once, from Awake. Start
 * wires the click handlers. OnEnable redraws through RefresgPanel and subscribes to server
 * notifications, and OnDisable undoes both and cancels pending timed calls. Progress, chapter
 * state and the current stage are read from and written to the shared MiracleInstanceMessage
 * singleton, so every redraw reflects whatever the network layer last stored there. Button clicks
 * send protobuf requests through NetClient.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.IO;
using ProtoBuf;
using Proto;
using Math = System.Math;
using Net;

/*
 *   MiracleUIClimbTowerInstance
 *   描述 : 爬塔副本 界面
*/

public class MiracleUIClimbTowerInstance : MonoBehaviour
{
    /// <summary>
    /// Set by Init on its first run so later calls return at once; it guards against caching child
    /// widgets twice.
    /// </summary>
    public bool            isInit               = false;
    /// <summary>
    /// Only read here: while true, the trophy button will not open the prize panel.
    /// </summary>
    public bool            isSweeping           = false;  // 扫荡中

    /// <summary>
    /// Background blocker; clicking it closes any open item tooltip.
    /// </summary>
    public GameObject             UIShelter; // 

    public UILabel                Label_MyLevel;    // 当前最高地图
    public UILabel                Label_Combat;     // 需要战力
    public GameObject             go_Combate;       // 战力
    public UILabel                Label_MyRecord;    // 我的纪录
    public UILabel                Label_SeverRecord; // 全服纪录
    public UILabel                Label_Panel_RewardBox_Tips; // 提示信息
    public GameObject             Panel_LevelInfo;      // 关卡信息面板
    public GameObject             UI_RaidingBG;    //创建模型节点
    public GameObject             Panel_RewardBox;      // 领奖面板
    public GameObject             Panel_RewardBox_Close;   // 关闭按钮
    public GameObject             Panel_RewardBox_Get;     // 领奖按钮
    public MiracleInstanceTrialRewardDetail Panel_RewardBox_RewardDetail; // 关卡信息奖励详细信息
    public GameObject             BtnClosed;             //关闭
    public GameObject             UI_Btn_Challenge;      // 开始挑战按钮
    public UISprite               UI_BtnUI_RewardBox;    // 领奖奖杯按钮
    public GameObject             UI_RewardBox_UI_Tips;  // 领奖提示
    public GameObject             go_LastTips;           // 最后一关没有挑战提示

    // 章节，关卡关系
    public int                   maxchapter ; 
    /// <summary>
    /// Filled by UpdateCurClimbTowerInstanceInfoList from the full stage table: maxchapter is the
    /// highest chapter number and maxLevel the highest stage level found within it; a curMode above
    /// maxchapter means the player has gone past the last chapter.
    /// </summary>
    public int                   maxLevel ;
    public ClimbTowerInstanceInfo maxClimbTowerInstanceInfo;
    /// <summary>
    /// One child per chapter under InterFace_Left/UI_LevelProcess, in child order; RefreshPrecess
    /// keeps exactly one of them active.
    /// </summary>
    public List<GameObject>      UI_LevelProcessList = new List<GameObject>();             // 关卡进度条 
    /// <summary>
    /// Exactly five slots, UI_BG_CheckPoint_01 to _05, filled in Init; both checkpoint refresh
    /// methods write into them by index.
    /// </summary>
    public List<MiracleInstanceTrialCheckPointItem> CheckPointList = new List<MiracleInstanceTrialCheckPointItem>();        // 关卡列表

    public List<MiracleInstanceTrialRaidsRewardItem> Panel_RaidsRewardItemList = new List<MiracleInstanceTrialRaidsRewardItem>(); // 扫荡制作奖励物品列表
    public List<MiracleItemInfoComponent>            Panel_LevelInfoFirstBloodRewardItemList = new List<MiracleItemInfoComponent>(); // 首杀奖励列表
    public List<MiracleItemInfoComponent>            Panel_LevelInfoRaidsRewardRewardItemList = new List<MiracleItemInfoComponent>(); // 扫荡列表

    public UIGrid Panel_Raiding_Grid; // 扫荡Grid
    /// <summary>
    /// Base local Y of the sweep grid; Update adds a row offset to it to get the scroll target.
    /// </summary>
    public float Panel_Raiding_GridY = 126f; // 扫荡Y坐标位置
    public float CreateItemSpeed = 1.5f; // 创建条目速度
    public float ItenmMoveSpeed = 10f;   // 条目刷新移动速度
    public float ItemHeightOffset = 50f; // 条目高度偏移量
    /// <summary>
    /// Used by Update as the row count for the scroll target; RefresgPanel declares its own local
    /// of the same name, which hides this field there.
    /// </summary>
    public int index = 0; // 可扫荡条目数量
    public int ItemCount = 0; // 总扫荡条目
    public bool isCreateItem = false; // 是否创建条目了
    public bool isUdpatePanel_Raiding_GridY = false; // 是否更新扫荡条目坐标

    /// <summary>
    /// 当前爬塔副本信息
    /// </summary>
    public ClimbTowerInstanceInfo curClimbTowerInstanceInfo
    {
        // Backed by the MiracleInstanceMessage singleton, so reading or assigning it shares the
        // value with every other user of that singleton.
        get { return Singleton<MiracleInstanceMessage>.Instance.curClimbTowerInstanceInfo; }
        set { Singleton<MiracleInstanceMessage>.Instance.curClimbTowerInstanceInfo = value; }
    }

    /// <summary>
    /// 爬塔副本数据模型
    /// </summary>
    public ClimbTowerModeData climbTowerModeData
    {
        get { return Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancemodeData; }
    }

    /// <summary>
    /// 爬塔副本扫荡数据
    /// </summary>
    public ClimbTowerSweepData climbTowerSweepData
    {
        // May be null; RefresgPanel checks it before using the sweep timer.
        get { return Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancesweepData; }
    }
    
    /// <summary>
    /// 爬塔副本关卡信息列表
    /// </summary>
    public List<ClimbTowerInstanceInfo> climbTowerInstanceInfoList = new List<ClimbTowerInstanceInfo>();


    public void Awake()
    {
        // Runs before OnEnable, so the widgets are cached before the first RefresgPanel.
        Init();
    }

    public void Start()
    {
        // Handlers are assigned with '=', which replaces any earlier delegate on the listener
        // instead of adding to it.
        UIEventListener.Get(BtnClosed).onClick              = onClickBtnClosed;
        UIEventListener.Get(UI_Btn_Challenge).onClick       = OnClickUI_Btn_Challenge;
        UIEventListener.Get(UI_BtnUI_RewardBox.gameObject).onClick = OnClick_UI_BtnUI_RewardBox;
        UIEventListener.Get(UIShelter.gameObject).onClick          = OnClick_UIShelter;
        UIEventListener.Get(Panel_RewardBox_Close).onClick  = CloseRewardBox;
        UIEventListener.Get(Panel_RewardBox_Get).onClick    = OnClickUI_Btn_Get;

        // NGUITools.AddWidgetCollider gives these four widgets a collider sized to the widget so
        // NGUI click raycasts can hit them.
        NGUITools.AddWidgetCollider(BtnClosed);
        NGUITools.AddWidgetCollider(UI_Btn_Challenge);
        NGUITools.AddWidgetCollider(UI_BtnUI_RewardBox.gameObject);
        NGUITools.AddWidgetCollider(Panel_RewardBox_Get);
            
    }

    public void OnEnable()
    {
        // Redraws before subscribing, so the first frame shows current data even if no
        // notification arrives.
        RefresgPanel();

        EventDispatcher.Instance.AddEventListener((ushort)ServerMsg.ERROR_MSG, ProcessErrorMsg);
        MiracleEventCenter.Instance.Register<MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt);
        MiracleEventCenter.Instance.Register<MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt>(OnMiacleCmdClimbTowerInstanceGetDailyPrizeResEvt);
        MiracleEventCenter.Instance.Register<MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceRecordUpdateNtfEvt);
    }

    public void OnDisable()
    {
        // The timed redraws scheduled by RefresgPanel are cancelled by name so they cannot fire
        // while the panel is hidden; OnEnable schedules them again if they are still needed.
        if (IsInvoking("UpdateRewardBox"))
        {
            CancelInvoke("UpdateRewardBox");
        }

        if (IsInvoking("UpdateSweepTips"))
        {
            CancelInvoke("UpdateSweepTips");
        }

        // Each registration made in OnEnable is removed here, so repeated show/hide cycles do not
        // stack handlers.
        EventDispatcher.Instance.RemoveEventListener((ushort)ServerMsg.ERROR_MSG, ProcessErrorMsg);
        MiracleEventCenter.Instance.Unregister<MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt>(OnMiacleCmdClimbTowerInstanceGetDailyPrizeResEvt);
        MiracleEventCenter.Instance.Unregister<MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt>(OnMiacleCmdClimbTowerInstanceRecordUpdateNtfEvt);
    }

    public void Update()
    {
        // Only this flag starts the scroll; nothing here sets it back to false.
        if (isUdpatePanel_Raiding_GridY)
        {
            // Eases the grid Y toward GridY plus cellHeight times (index minus 3) plus
            // ItemHeightOffset; with the defaults, a cellHeight of 40 and index 5 the target is
            // 126 + 80 + 50 = 256, and each frame covers deltaTime × 10 of the remaining gap
            // (about 16% at 60 fps).
            float x = Mathf.Lerp(Panel_Raiding_Grid.transform.localPosition.y, Panel_Raiding_GridY + Panel_Raiding_Grid.cellHeight * (index - 3) + ItemHeightOffset, Time.deltaTime * ItenmMoveSpeed);
            Panel_Raiding_Grid.transform.localPosition = new Vector3(Panel_Raiding_Grid.transform.localPosition.x, x, Panel_Raiding_Grid.transform.localPosition.z);
        }
    }

    #region  初始化数据

    /// <summary>
    /// 加载组件
    /// </summary>
    public void Init()
    {
        // Awake is the only caller shown; the guard keeps the list fields from receiving duplicate
        // entries if Init runs again.
        if (isInit) return;
        isInit = true;

        // All lookups below use fixed child paths under this object; if a path is missing,
        // FindChild returns null and the chained .gameObject or GetComponent call throws.
        Transform trans = transform;
        //左边
        UIShelter    = trans.FindChild("MainBG/UIShelter").gameObject;
        //右边
        Label_MyLevel   = trans.FindChild("InterFace_Right/UI_Title/Label_MyLevel/Label").GetComponent<UILabel>();
        Label_Combat      = trans.FindChild("InterFace_Right/UI_Title/Label_Combat/Label").GetComponent<UILabel>();     // 需要战力
        go_Combate        = trans.FindChild("InterFace_Right/UI_Title/Label_Combat").gameObject;     // 需要战力

        Label_MyRecord    = trans.FindChild("InterFace_Left/Lab/Label_MyRecord/Label").GetComponent<UILabel>();   // 我记录
        Label_SeverRecord = trans.FindChild("InterFace_Left/Lab/Label_SeverRecord/Label").GetComponent<UILabel>();  // 全服记录

        Label_Panel_RewardBox_Tips =
                        trans.FindChild("InterFace_Right/UI_OptionBG/Label_Tips").GetComponent<UILabel>(); // 词条信息
        BtnClosed = trans.FindChild("MainBG/BtnClosed").gameObject;
        UI_Btn_Challenge = trans.FindChild("InterFace_Right/UI_OptionBG/UI_Btn_Challenge").gameObject;

        UI_BtnUI_RewardBox   = trans.FindChild("InterFace_Left/UI_RewardBox").GetComponent<UISprite>();            // 领奖杯按钮
        UI_RewardBox_UI_Tips = trans.FindChild("InterFace_Left/UI_RewardBox/UI_Tips").gameObject;          // 领奖提示

        Panel_RewardBox_RewardDetail = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceTrialRewardDetail>(
                                                                        transform.FindChild("InterFace_Left/UI_RewardBox/RewardDetail").gameObject);     // 领奖面板 奖励内容
         
        // The detail component is initialised here because it is reused for the prize panel, which
        // is the same RewardDetail object that Panel_RewardBox points at below.
        Panel_RewardBox_RewardDetail.Init();

        Panel_LevelInfo       = trans.FindChild("InterFace_Right/UI_InfoBG/Panel_LevelInfo").gameObject;  // 关卡信息面板
        Panel_RewardBox       = trans.FindChild("InterFace_Left/UI_RewardBox/RewardDetail").gameObject;   // 未达成面板
        Panel_RewardBox_Close = trans.FindChild("InterFace_Left/UI_RewardBox/RewardDetail/Sprite").gameObject;    // 关闭

        Panel_RewardBox_Get   = trans.FindChild("InterFace_Left/UI_RewardBox/RewardDetail/BlackMask/UI_Btn").gameObject; // 领奖面板 领取按钮
       
        go_LastTips           = trans.FindChild("InterFace_Right/Last_Tips").gameObject; // 最后一层提示
        // 关卡
        Transform UI_Keypoint = trans.FindChild("InterFace_Left/CheckPoint");
        // i runs from 1 to 5, giving names UI_BG_CheckPoint_01 to _05, the five slots the refresh
        // methods assume.
        for (int i = 1; i < 6; i++)
        {
            MiracleInstanceTrialCheckPointItem checkPointItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceTrialCheckPointItem>(
                                                                     UI_Keypoint.FindChild("UI_BG_CheckPoint_0" + i).gameObject); // 关卡
            checkPointItem.Init();
            CheckPointList.Add(checkPointItem);
        }
          
        // 关卡进度条
        Transform UI_LevelProcess = trans.FindChild("InterFace_Left/UI_LevelProcess");
        // Iterating a Transform visits its direct children in hierarchy order, which sets the
        // chapter index RefreshPrecess uses.
        foreach (Transform child in UI_LevelProcess)
        {
            UI_LevelProcessList.Add(child.gameObject);
        }

        // 关卡信息 首杀
        Transform UI_Panel_LevelInfoFirstBloodReward = trans.FindChild("InterFace_Right/UI_InfoBG/Panel_LevelInfo/FirstBloodReward");
        // Six first-kill slots, Item01 to Item06, each with its mask flagged closed;
        // RefreshRightBox fills them in order and hides the rest.
        for (int i = 1; i < 7; i++)
        {
            MiracleItemInfoComponent infocompent = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(UI_Panel_LevelInfoFirstBloodReward.FindChild("Item0" + i).gameObject);
            infocompent.Init();
            infocompent.isCloseMask = true;
            Panel_LevelInfoFirstBloodRewardItemList.Add(infocompent);
        }
    }
   
    #endregion

    #region  窗口处理函数
    /// <summary>
    /// 关闭奖励面板
    /// </summary>
    public void CloseRewardBox(GameObject go)
    {
        // The activeSelf check makes repeated calls harmless; both the claim button and the
        // server's prize reply call this.
        if (Panel_RewardBox.activeSelf)
        {
            Panel_RewardBox.SetActive(false);
        }
    }


    /// <summary>
    /// 关闭Tip
    /// </summary>
    public void OnClick_UIShelter(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void OnClick_UI_BtnUI_RewardBox(GameObject go)
    {
        // 关闭Tip
        MiracleUIManager.Instance.CloseItemBox();
        // The prize panel opens only when RefresgPanel has shown the ready marker (prize time
        // reached) and no sweep is running.
        if (isSweeping || !UI_RewardBox_UI_Tips.activeSelf)
        {
            return;
        }

        OpenPanel(Panel_RewardBox);
    }

    /// <summary>
    /// 挑战
    /// </summary>
    public void OnClickUI_Btn_Challenge(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // The current stage comes from the shared singleton and may not be set yet.
        if (curClimbTowerInstanceInfo == null)
        {
            DebugUtil.LogError("爬塔副本是空");
            return;
        }
        // A player in a team who has not temporarily left it must confirm first; confirming runs
        // LeaveTeam, which sends the temporary-leave request and then the enter request.
        if(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))  // 在队伍中不在临时离队队伍中
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ConfirmBox, Vector3.zero, delegate(MiracleConfirmBox box)
            {
                // Text 777 is built with the localised name of the stage's map, looked up through
                // its mapId.
                BigMapInfo bigmapdata  = InfoMgr<BigMapInfo>.Instance.GetInfo(curClimbTowerInstanceInfo.mapId);
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(bigmapdata.nameLanID));
                box.ShowBox(content, LeaveTeam, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);

            });
        }
        else
        {
            // A player outside a team, or already temporarily away, enters without confirmation.
            Enter();
        }
      
    }

    /// <summary>
    /// 领取领取奖励
    /// </summary>
    public void OnClickUI_Btn_Get(GameObject go)
    {
        // The panel closes at once without waiting for the reply; the reply handler closes it
        // again, which does nothing if it is already closed.
        MiracleUIManager.Instance.CloseItemBox();
        SendCmdClimbTowerInstanceGetDailyPrizeReq();
        CloseRewardBox(null);
    }
    /// <summary>
    /// 每日奖励
    /// </summary>
    public void SendCmdClimbTowerInstanceGetDailyPrizeReq()
    {
        CmdClimbTowerInstanceGetDailyPrizeReq data = new CmdClimbTowerInstanceGetDailyPrizeReq();
        // Request objects carry no fields here; the Message wrapper serialises them into the byte
        // payload NetClient sends.
        byte[] datas = Message<ClimbTowerInstanceGetDailyPrizeReqMessage>.Instance.GetData<CmdClimbTowerInstanceGetDailyPrizeReq>(data);
        NetClient.Instance.SendData(datas, true);
    }

    /// <summary>
    /// 关闭UI界面
    /// </summary>
    public void onClickBtnClosed(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
        // Closing goes through the UI manager, which leads to OnDisable and the cleanup there.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIClimbTowerInstance);
    }


    #endregion

    #region  Send Msg 

    /// <summary>
    /// 离开队伍
    /// </summary>
    public void LeaveTeam()
    {
        // The two requests go out back to back; the enter request does not wait for a reply to the
        // leave request.
        SendCmdTeamTmpLeaveReq();   // 临时队伍离开
        Enter();
    }

    public void Enter()
    {
        SendCmdClimbTowerInstanceEnterReq();  // 进入副本 
    }
    /// <summary>
    /// 临时离队消息
    /// </summary>
    public void SendCmdTeamTmpLeaveReq()
    {
        CmdTeamTmpLeaveReq data = new CmdTeamTmpLeaveReq();
        byte[] datas = Message<TeamTmpLeaveReqMessage>.Instance.GetData<CmdTeamTmpLeaveReq>(data);
        NetClient.Instance.SendData(datas, true);
    }

    /// <summary>
    /// 进入副本请求消息
    /// </summary>
    public void SendCmdClimbTowerInstanceEnterReq()
    {
        CmdClimbTowerInstanceEnterReq data = new CmdClimbTowerInstanceEnterReq();
        byte[] datas = Message<ClimbTowerInstanceEnterReqMessage>.Instance.GetData<CmdClimbTowerInstanceEnterReq>(data);
        NetClient.Instance.SendData(datas, true);
    }

    #endregion

    #region   刷新数据

    /// <summary>
    /// 刷新界面
    /// </summary>
    public void RefresgPanel()
    {

        //内容面板
        OpenPanel(Panel_LevelInfo);

        // 创建关卡
        UpdateCurClimbTowerInstanceInfoList();

        // Values printed here come from the UpdateCurClimbTowerInstanceInfoList call just above.
        Debug.Log("<color=yellow> maxLevel=" + maxLevel + "  maxchapter="+ maxchapter + "</color>");

        // 领奖按钮
        UI_BtnUI_RewardBox.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(UI_BtnUI_RewardBox.atlas);
        // The trophy starts grey with its marker hidden; the branches below restore the normal
        // look only when the prize time has passed.
        UI_RewardBox_UI_Tips.gameObject.SetActive(false);

        // Text 724 takes a chapter and a stage number; here it is given the server-wide record
        // pair.
        Label_SeverRecord.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, Singleton<MiracleInstanceMessage>.Instance.modeRecord, Singleton<MiracleInstanceMessage>.Instance.tollGateRecord);


        // A curMode above the highest chapter in the table means every chapter is cleared: the
        // last chapter's final five stages are shown, and the challenge button, level panel and
        // power needed are hidden.
        if (climbTowerModeData.curMode > maxchapter)  // 玩家在最后一个章节
        {
            Label_MyRecord.text = GetServerRecord(climbTowerModeData.curMode, climbTowerModeData.curTollGate);
            go_Combate.SetActive(false);
            RefreshlLastCheckPoint();
           
            // Server time minus the next prize time, truncated to int; positive means claimable.
            // For example, now 1000 and next 1060 gives -60, so UpdateRewardBox is scheduled for
            // 60 seconds later, the gap being passed straight to Invoke as seconds.
            float tiime = (int)(Singleton<MiracleTime>.Instance.CurServerTime - (long)climbTowerModeData.nextDailyPrizeTime);
            if (tiime > 0)
            {
                UI_BtnUI_RewardBox.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(UI_BtnUI_RewardBox.atlas);
                UI_RewardBox_UI_Tips.SetActive(true);

            }
            else
            {
                CancelInvoke("UpdateRewardBox");
                // The earlier Invoke is cancelled first so that repeated redraws leave only one
                // pending call.
                Invoke("UpdateRewardBox", Mathf.Abs(tiime));
            }

            // The last chapter's progress child is lit.
            RefreshPrecess(maxchapter);

            UI_Btn_Challenge.gameObject.SetActive(false); 
            Panel_LevelInfo.SetActive(false);
           
            go_LastTips.SetActive(true);
            Label_Panel_RewardBox_Tips.text = string.Empty;

        }
        else
        {
           
            // The daily prize check is skipped while the player is still in chapter 1.
            if (climbTowerModeData.curMode > 1)
            {
                float time = (int)(Singleton<MiracleTime>.Instance.CurServerTime - (long)climbTowerModeData.nextDailyPrizeTime);
                if (time > 0)
                {
                    UI_BtnUI_RewardBox.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(UI_BtnUI_RewardBox.atlas);
                    UI_RewardBox_UI_Tips.SetActive(true);

                }
                else
                {
                    CancelInvoke("UpdateRewardBox");
                    Invoke("UpdateRewardBox", Mathf.Abs(time));
                }
            }

            // When the next sweep time has passed, the local sweep count is reset to 0; otherwise
            // UpdateSweepTips is scheduled for when it passes.
            if (climbTowerSweepData != null && climbTowerModeData.curTollGate > 1)
            {
                float time = (int)(Singleton<MiracleTime>.Instance.CurServerTime - (long)climbTowerSweepData.nextSweepTime);
                if (time > 0)
                {
                    climbTowerSweepData.curSweepCount = 0;
                }
                else
                {
                    CancelInvoke("UpdateSweepTips");
                    Invoke("UpdateSweepTips", Mathf.Abs(time));
                }
            }

            // This local hides the index field used by Update; it is the chapter whose progress
            // child gets lit.
            int index = (int)climbTowerModeData.curMode;
            // && binds tighter than ||, so a null current stage always leads to the
            // previous-chapter view, while a too-low hero level does so only above chapter 1.
            // Example: curMode 3, hero level 40, needLevel 50 gives index 2 and chapter 2's last
            // five stages.
            if (curClimbTowerInstanceInfo == null || (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < curClimbTowerInstanceInfo.needLevel) && climbTowerModeData.curMode > 1)
            {
                index = (int)climbTowerModeData.curMode - 1;
                RefreshlLastCheckPoint();
                Label_MyRecord.text = GetServerRecord(climbTowerModeData.curMode, climbTowerModeData.curTollGate);
            }
            else
            {
                index = (int)climbTowerModeData.curMode;
                RefreshCheckPoint();
                Label_MyRecord.text = GetServerRecord(climbTowerModeData.curMode, climbTowerModeData.curTollGate);
            }
                  
            // RefreshRightBox dereferences the current stage, hence the check.
            if (curClimbTowerInstanceInfo != null)
            {
                RefreshRightBox();
            }
            // The current position is shown as the raw curMode and curTollGate, whereas
            // Label_MyRecord goes through GetServerRecord, which steps back one stage.
            Label_MyLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, climbTowerModeData.curMode, climbTowerModeData.curTollGate);
            if (curClimbTowerInstanceInfo != null)
            {
                // The power figure turns the shortage colour when the stage needs more power than
                // the hero's battlepoint.
                Label_Combat.text = curClimbTowerInstanceInfo.needpower.ToString();
                Label_Combat.color = curClimbTowerInstanceInfo.needpower > Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint
                                     ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
            }

            // The chapter number is turned into a 0-based child index by RefreshPrecess.
            RefreshPrecess(index);
            go_LastTips.SetActive(false);
        }
          

    }

    /// <summary>
    /// 刷新章节进度
    /// </summary>
    public void RefreshPrecess(int index)
    {
        // Chapter numbers are 1-based; 3 becomes child 2. Values of 0 or below light child 0, and
        // a value past the list end lights none.
        index--;
        index = index < 0 ? 0 : index;
        for (int i = 0; i < UI_LevelProcessList.Count; i++)
        {
            if (i == index)
            {
               UI_LevelProcessList[i].SetActive(true);
            }
            else
            {
                UI_LevelProcessList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新面板提示
    /// </summary>
    public void RefreshRightBox()
    {
        
        // Text 727 takes the needed level and the chapter; it is shown only while the hero's level
        // is below needLevel.
        Label_Panel_RewardBox_Tips.text = Singleton<MiracleLanguageManager>.Instance.GetText(727, curClimbTowerInstanceInfo.needLevel, curClimbTowerInstanceInfo.chapter);
        Label_Panel_RewardBox_Tips.gameObject.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.level < curClimbTowerInstanceInfo.needLevel);
            
        // Slots are packed left to right: coin, then exp, then table items; each kind takes a slot
        // only if present. Example: coin 500, exp 0 and two items fill slots 0–2, and slots 3–5
        // are hidden.
        int itemcount = 0;
       // 首杀奖励
        Panel_LevelInfoFirstBloodRewardItemList[0].SetDataCoin(curClimbTowerInstanceInfo.firstCoin);
        if (curClimbTowerInstanceInfo.firstCoin > 0)
        {
            Panel_LevelInfoFirstBloodRewardItemList[itemcount].SetDataCoin(curClimbTowerInstanceInfo.firstCoin);
            itemcount++;
        }
        if (curClimbTowerInstanceInfo.firstExp > 0)
        {
            Panel_LevelInfoFirstBloodRewardItemList[itemcount].SetDataExp(curClimbTowerInstanceInfo.firstExp);
            itemcount++;
        }
        // 首杀奖励列表
        Dictionary<int, int> dictonary = Singleton<ToolHelper>.Instance.AnalyzeItem(curClimbTowerInstanceInfo.firstRewardList);
        // AnalyzeItem turns the reward field into item id and count pairs; items beyond the six
        // slots are dropped.
        if (dictonary != null)
        {
            foreach (var item in dictonary)
            {
                if (itemcount < Panel_LevelInfoFirstBloodRewardItemList.Count)
                {
                    Panel_LevelInfoFirstBloodRewardItemList[itemcount].SetDataItem(item.Key, item.Value, true); // 
                    itemcount++;
                }
            }
        }
        // Unused slots are hidden so that values from an earlier stage do not stay on screen.
        for (int i = itemcount; i < Panel_LevelInfoFirstBloodRewardItemList.Count; i++)
        {
            Panel_LevelInfoFirstBloodRewardItemList[i].Hide(); // 关掉
        }

        // 扫荡奖励
        itemcount = 0;
        // The sweep rewards use the same packing as the first-kill rewards, in a separate slot
        // list.
        if (curClimbTowerInstanceInfo.sweepCoin > 0)
        {
            Panel_LevelInfoRaidsRewardRewardItemList[itemcount].SetDataCoin(curClimbTowerInstanceInfo.sweepCoin);
            itemcount++;
        }

        if (curClimbTowerInstanceInfo.sweepExp > 0)
        {
            Panel_LevelInfoRaidsRewardRewardItemList[itemcount].SetDataExp(curClimbTowerInstanceInfo.sweepExp);
            itemcount++;
        }

        // Same parsing as above, applied to the sweep reward field.
        dictonary = Singleton<ToolHelper>.Instance.AnalyzeItem(curClimbTowerInstanceInfo.sweepRewardList);
        if (dictonary != null)
        {
            foreach (var item in dictonary)
            {
                if (itemcount < Panel_LevelInfoRaidsRewardRewardItemList.Count)
                {
                    Panel_LevelInfoRaidsRewardRewardItemList[itemcount].SetDataItem(item.Key, item.Value, true); // 
                    itemcount++;
                }
            }
        }
        // Hides any sweep slots left over from a stage that had more rewards.
        for (int i = itemcount; i < Panel_LevelInfoRaidsRewardRewardItemList.Count; i++)
        {
           
            Panel_LevelInfoRaidsRewardRewardItemList[i].Hide(); // 关掉
        }

        OpenPanel(Panel_LevelInfo);
       
        // The challenge button needs both the stage's level requirement met and a chapter that
        // exists in the table.
        UI_Btn_Challenge.gameObject.SetActive(
            Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= curClimbTowerInstanceInfo.needLevel
            && climbTowerModeData.curMode <= maxchapter);

        int maxCurSweepCount = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(92).constdata);
    }

    /// <summary>
    /// 刷新关卡状态
    /// </summary>
    public void RefreshCheckPoint()
    {
        uint firstLevel = 0;
        uint lastLevel = 0; 
        //初始化数据
        if (climbTowerModeData.curTollGate < 6)
        {
            // curTollGate is the stage being reached, and the window is five stages, first to last
            // exclusive. Gates 1–5 give stages 1–5.
            firstLevel = 1;
        }
        else if (climbTowerModeData.curTollGate % 5 == 0)//如果是自己刚打完五关
        {
            // A multiple of five ends a window: gate 10 gives stages 6–10.
            firstLevel = climbTowerModeData.curTollGate -4; 
        }
        else
        {
            // Otherwise the window starts after the previous multiple of five: gate 7 gives 7 − 2
            // + 1 = 6, so stages 6–10.
            firstLevel = climbTowerModeData.curTollGate - (climbTowerModeData.curTollGate % 5) + 1;
        }

        // Exclusive bound, so at most five stages fall inside.
        lastLevel = (uint)(firstLevel + 5);

        // 还原关卡状态数据
        for (int i = 0; i < CheckPointList.Count; i++)
        {
            // All five slots are cleared first, so slots left unmatched in a short window stay
            // blank.
            CheckPointList[i].ResetData();
        }

        // 只显示这 5 个关卡
        int checkIndex = 0;
        // The list is sorted by ascending level, so matches fill the slots left to right.
        for (int i = 0; i < climbTowerInstanceInfoList.Count; i++)
        {
            ClimbTowerInstanceInfo climbTowerInstanceInfo = climbTowerInstanceInfoList[i];
            // The checkIndex bound stops at the fifth slot even if the table holds duplicate
            // levels.
            if (climbTowerInstanceInfo.level >= firstLevel 
                && climbTowerInstanceInfo.level < lastLevel
                && checkIndex < CheckPointList.Count)
            {
                // The stage equal to curTollGate is marked current, lower stages are shown as
                // cleared, and higher ones as not yet challenged.
                if (climbTowerInstanceInfo.level == climbTowerModeData.curTollGate) // 到您的关卡了
                {
                    CheckPointList[checkIndex].SetData(climbTowerInstanceInfo, true);
                }
                else if (climbTowerInstanceInfo.level < climbTowerModeData.curTollGate) // 已经通过了关卡
                {
                    CheckPointList[checkIndex].SetData(climbTowerInstanceInfo);
                }
                else // 未挑战
                {
                    CheckPointList[checkIndex].SetData(climbTowerInstanceInfo,false,true);
                }

                checkIndex++;
            }
        }
    }

    /// <summary>
    /// 当前章节满足不了等级,显示上一章节的章节
    /// </summary>
    /// <returns></returns>
    public int RefreshlLastCheckPoint()
    {
        // Shows the chapter before curMode; with curMode 1 that is chapter 0, which normally has
        // no stages and leads to the error branch.
        int curMode = (int)climbTowerModeData.curMode - 1;

        Dictionary<int, ClimbTowerInstanceInfo> InfoDictionary = InfoMgr< ClimbTowerInstanceInfo>.Instance.InfoDic;
        // This local hides the field of the same name, so the current-chapter list used by
        // RefreshCheckPoint is left untouched.
        List<ClimbTowerInstanceInfo> climbTowerInstanceInfoList = new List<ClimbTowerInstanceInfo>();
        // Fixed value, used only in the log line and as the return value.
        int maxTmpLevel = 25;
        foreach(var item in InfoDictionary)
        {
            if(item.Value.chapter == curMode)
            {
                climbTowerInstanceInfoList.Add(item.Value);
            }
        }

        // In the error branch the slots are not reset, so the earlier contents stay on screen.
        if (climbTowerInstanceInfoList.Count > 0) // 满足关卡
        {
            // Ascending sort by level, so the loop below can take the highest stages from the end.
            climbTowerInstanceInfoList.Sort((ClimbTowerInstanceInfo p1, ClimbTowerInstanceInfo p2) =>
            {
                if (p1.level > p2.level)
                {
                    return 1;
                }
                else if (p1.level < p2.level)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });

            //反排序
           List<ClimbTowerInstanceInfo> reclimbTowerInstanceInfo = new List<ClimbTowerInstanceInfo>();
            // Walking back from the end gathers at most five of the highest-level stages, in
            // descending order; a chapter of 25 stages gives stages 25 down to 21.
            for (int i = climbTowerInstanceInfoList.Count - 1; i >= 0; i--)
            {
                if(reclimbTowerInstanceInfo.Count == 5)
                {
                    break;
                }
                reclimbTowerInstanceInfo.Add(climbTowerInstanceInfoList[i]);
                
            }

            // Sorted back to ascending so the lowest of the five lands in the first slot.
            reclimbTowerInstanceInfo.Sort((ClimbTowerInstanceInfo p1, ClimbTowerInstanceInfo p2) =>
            {
                if (p1.level > p2.level)
                {
                    return 1;
                }
                else if (p1.level < p2.level)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            });

            // 还原关卡状态数据
            for (int i = 0; i < CheckPointList.Count; i++)
            {
                // Every slot is cleared so that a chapter with fewer than five stages leaves the
                // rest blank.
                CheckPointList[i].ResetData();
            }

            ClimbTowerInstanceInfo climbTowerInstanceInfo = null;
            for (int i = 0; i < reclimbTowerInstanceInfo.Count; i++)
            {
                climbTowerInstanceInfo = reclimbTowerInstanceInfo[i];
                // At most five entries, so i stays within the five slots; every stage is shown as
                // cleared, none as current.
                CheckPointList[i].SetData(climbTowerInstanceInfo, false);
            }
        }
        else
        {
            //没有找到数据
            DebugUtil.LogError("没有找到章节数据,章节编号：" + curMode);
        }

        Debug.Log("<color=yellow> 不满足下一阶，显示上一阶最后五关 curMode=" + curMode + "  maxLevel=" + maxTmpLevel);

        // The callers shown here ignore this value.
        return maxTmpLevel;
    }

    /// <summary>
    /// 打开window
    /// </summary>
    public void OpenPanel(GameObject panel)
    {
        // panel is already a GameObject; .gameObject returns the same object.
        panel.gameObject.SetActive(true);

        // The reward detail is refreshed only when the prize panel itself is opened; passing null
        // leaves it to the detail component to decide what to show.
        if (panel == Panel_RewardBox) // 奖励详细面板
        {
            Panel_RewardBox_RewardDetail.SetData(null);
        }
    }

    #endregion

    #region   处理服务器下发响应数据

    /// <summary>
    /// 章节数据更新
    /// </summary>
    public void OnMiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt(object sender, MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt evt)
     {
        DebugUtil.LogError("章节数据更新通知");
        // Any chapter or stage change redraws the whole panel, which rebuilds the stage list and
        // restarts the timers.
        RefresgPanel();
     }

    /// <summary>
    /// 领取奖励
    /// </summary>
    public void OnMiacleCmdClimbTowerInstanceGetDailyPrizeResEvt(object sender, MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt evt)
    {
        // Only closes the panel; the trophy stays as it is until the next full redraw.
        CloseRewardBox(null);
    }

    /// <summary>
    /// 记录
    /// </summary>
    public void OnMiacleCmdClimbTowerInstanceRecordUpdateNtfEvt(object sender, MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt evt)
    {
        // Only the server-wide record label changes; the rest of the panel keeps its state.
        Label_SeverRecord.text = Singleton<MiracleLanguageManager>.Instance.GetText(724, Singleton<MiracleInstanceMessage>.Instance.modeRecord, Singleton<MiracleInstanceMessage>.Instance.tollGateRecord);
    }
    /// <summary>
    /// 错误提示
    /// </summary>
    public void ProcessErrorMsg(NetMsg msg)
    {
        // Every ERROR_MSG reaches this handler while the panel is enabled; the payload is the
        // protobuf ErrorMsg.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            ErrorMsg error = Serializer.Deserialize<ErrorMsg>(stream);
            int errCode = error.err;
            // Only code 4210 is handled here and shown as text 90001311 through the shop message
            // popup; all other codes are left to other listeners.
            switch (errCode)
            {
                case 4210:
                    Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90001311));
                    break;
            }
        }
    }

   #endregion

    #region   数据

    /// <summary>
    /// 更新当前爬塔副本信息
    /// </summary>
    public void UpdateCurClimbTowerInstanceInfoList()
    {
       // One pass over the whole stage table both finds the highest chapter and collects the
       // stages of the player's chapter.
       Dictionary<int, ClimbTowerInstanceInfo>  climbTowerInstanceInfoDictionary = InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic;

        climbTowerInstanceInfoList.Clear();
        // Reset before the scan, so an empty table leaves both at 0 and the list empty.
        maxchapter = 0;
        maxLevel = 0;
        foreach (var item in climbTowerInstanceInfoDictionary)
        {
            if (item.Value.chapter > maxchapter)
            {
                maxchapter = item.Value.chapter;
            }

            // maxLevel rises only when an entry in the highest chapter seen so far has a level
            // above the running maximum; maxClimbTowerInstanceInfo is updated with it.
            if (item.Value.chapter == maxchapter&& item.Value.level> maxLevel)
            {
                maxClimbTowerInstanceInfo = item.Value;
                maxLevel = item.Value.level;
            }

            // Only stages of the player's current chapter are kept for the checkpoint window.
            if (item.Value.chapter == climbTowerModeData.curMode)
            {
                climbTowerInstanceInfoList.Add(item.Value);
            }
        }

        // Ascending by level; RefreshCheckPoint relies on this order to fill the slots left to
        // right.
        climbTowerInstanceInfoList.Sort((ClimbTowerInstanceInfo p1, ClimbTowerInstanceInfo p2) =>
        {
            if (p1.level > p2.level)
            {
                return 1;
            }
            else if (p1.level < p2.level)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        });
    }


    /// <summary>
    /// 获取服务器记录信息
    /// </summary>
   public string GetServerRecord(uint mode,uint gate)
    {
        // Turns a position (chapter, next stage) into the last stage cleared, crossing back into
        // the previous chapter when needed.
        uint tempMode = mode;
        uint tempGate = gate;

        // 0,0 means no record and is shown as is.
        if (mode == 0 && gate == 0) // 无记录
        {
            return Singleton<MiracleLanguageManager>.Instance.GetText(724, tempMode, tempGate);
        }
        else
        {
            tempMode = mode;
            // The record is one stage behind the position: chapter 2 stage 6 becomes 2-5.
            tempGate = gate - 1;
            // Stage 1 of a later chapter rolls back to the previous chapter's last stage, counted
            // from the table: chapter 3 stage 1 becomes 2-N, where N is the number of chapter 2
            // entries. Chapter 1 stage 1 stays 1-0.
            if (tempGate == 0 && tempMode > 1)
            {
                tempGate = 0;
                tempMode--;

                Dictionary<int, ClimbTowerInstanceInfo> climbTowerInstanceInfoDictionary = InfoMgr<ClimbTowerInstanceInfo>.Instance.InfoDic;
                // 统计上一章节的关卡数
                foreach (var item in climbTowerInstanceInfoDictionary)
                {
                    if (tempMode == item.Value.chapter)
                    {
                        tempGate++;
                    }
                }
            }
            // Same text 724 format as the level and server-record labels.
            return Singleton<MiracleLanguageManager>.Instance.GetText(724, tempMode, tempGate);
        }    
    }

   #endregion
}
