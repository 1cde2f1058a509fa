/*
 * Drives the player's task automation as a lazily created singleton: it starts and stops walking
 * toward task targets by switching between the point-click and joystick movement controllers. On
 * arrival, StopTaskMove(true) runs ShowTaskContinue, which uses the task class and state to open
 * an NPC talk, start hanging, begin a collection, or commit the task. The class also builds and
 * sends task network requests through NetClient, formats task labels and progress text, resumes a
 * task after a map change, and routes branch-task clicks to UI panels. Shared fields such as
 * taskID, taskClass, targetPos and isTaskChangMap carry context between calls. ChangeToTargetMap
 * must therefore run before ChangeMapOkTimeToGo for a task to resume after the scene loads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Net;

/// <summary>
/// A plain class with no base type, reached only through the static Instance property because its
/// constructor is private.
/// </summary>
public class MiracleTaskMoveControl
{
    /// <summary>
    /// 0 普通任务挂机 1 非普通挂机
    /// </summary>
    public MiracleEnumType.HangType hangType = MiracleEnumType.HangType.normalType;
    /// <summary>
    /// Chooses the branch ShowTaskContinue and EndNpcChat follow. StartTaskMove and
    /// ChangeToTargetMap write it, and so does reading GetCollectionNpcID, as a side effect.
    /// </summary>
    public  MiracleEnumType.TaskClassEnum taskClass = MiracleEnumType.TaskClassEnum.NromalTask;
    /// <summary>
    /// -1 means no task id. After a map change, ChangeMapOkTimeToGo walks to targetPos for -1 and
    /// calls ContinueNewTask for any value above 0.
    /// </summary>
    public int taskID = -1;
    public float LastClickTime = 0.0f;
    public float[] delayTimes = new float[] { 1f, 1.8f, 3f };//UI关闭,摇杆操作停止刷时间副本延迟时间
    /// <summary>
    /// Filled from MiracleGameManager the first time TaskCanMove needs it, and then reused.
    /// </summary>
    private MiraclePlayerAnimatorController animatorControll;
    /// <summary>
    /// Backing field for PointMove, filled lazily from MiracleGameManager by the property and by
    /// the movement methods.
    /// </summary>
    private MiraclePlayerMoveController pointMove;
    /// <summary>
    /// Backing field for JoyStickMove, filled lazily from MiracleGameManager in the same way as
    /// pointMove.
    /// </summary>
    private MiraclePlayerJoystickController joyStickMove;
    /// <summary>
    /// Stored by the first ShowPanel callback that opens the NPC dialogue. After that, talks call
    /// ShowNpcChat on it directly instead of opening the panel again.
    /// </summary>
    public MiracleNpcDialogueManager npcDialogueManager;
    /// <summary>
    /// When true, StartTaskMove and PrepareToTransport cancel the GameUI's delayed hang before they
    /// do anything else.
    /// </summary>
    public bool IsUseFlyBootToMonster = false;

    private bool taskPathFinding = false;
    /// <summary>
    /// The last destination passed to StartTaskMove, which hands it to pointMove.
    /// </summary>
    private Vector3 targetPosition;
    /// <summary>
    /// Set by ChangeToTargetMap and cleared by ChangeMapOkTimeToGo, so a scene load that no task
    /// started does not resume anything.
    /// </summary>
    private bool isTaskChangMap = false;
    /// <summary>
    /// True when the talk being shown is a completion talk and false for an accept talk. The
    /// ShowPanel callbacks read the field when they run, not when they are created.
    /// </summary>
    private bool isEndNpcChat;
    public int nextBranchTaskID = 0;
    /// <summary>
    /// Set by SendTaskTransReq. ChangeMapOkTimeToGo checks it before anything else, clears it, and
    /// treats the load as arriving at the task.
    /// </summary>
    public bool IsTaskItemTrans = false;
    /// <summary>
    /// The collectible NPC found within 3 units by ShowTaskContinue. GetCollectionNpcID reads it
    /// back, and each new collection search resets it to null.
    /// </summary>
    public MiracleNpc miracleNpc;
    /// <summary>
    /// Filled by GetTaskRewardItemsID with counts at the same indexes as the item ids it returns.
    /// Each call replaces the whole array.
    /// </summary>
    public int[] rewardItemsCount ;
    /// <summary>
    /// Destination saved by ChangeToTargetMap when taskId is -1, and walked to by
    /// ChangeMapOkTimeToGo after the new scene loads.
    /// </summary>
    private Vector3 targetPos;
    /// <summary>
    /// Distance threshold for task teleporting. Zero means it has not been read yet, so
    /// TaskCanFly_ByDistance loads it from ConstData on first use.
    /// </summary>
    private float m_TaskCanFlyDis = 0;
    public bool waitingForNextTask = false;
    public bool needShowCurRewardTask = false;
    public bool IsClickWindowTask = false;
    public bool m_TaskFlyByItemTips = true;
    public bool m_TaskFlyByVipTips = true;
    /// <summary>
    /// Private, so Instance is the only way to obtain an object of this class.
    /// </summary>
    private MiracleTaskMoveControl()
    {
    }
    private static MiracleTaskMoveControl _instance;
    public static MiracleTaskMoveControl Instance
    {
        get
        {
             // The instance is created on the first read of Instance and kept for the rest of the
             // session.
             if (_instance == null)
            {
                _instance = new MiracleTaskMoveControl();
            }
            return _instance;
        }
        private set 
        {
            _instance = value;
        }
    }
    public MiraclePlayerMoveController PointMove
    {
        get
        {
            // Fetched from the game manager only while the cached reference is null. A value
            // assigned through the setter is kept until it is replaced.
            if (null == this.pointMove)
            {
                this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
            }
            return this.pointMove;
        }       
        set
        {
            this.pointMove = value;
        }
    }
    public MiraclePlayerJoystickController JoyStickMove
    {
        get
        {            
            // Same lazy lookup as PointMove, using the game manager's joystick controller.
            if (null == this.joyStickMove)
            {
                this.joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
            }
            return this.joyStickMove;
        }
        set
        {
            this.joyStickMove = value;
        }
    }
    /// <summary>
    /// 玩家是否可以移动
    /// </summary>
    /// <returns></returns>
    public bool TaskCanMove()
    {
        // Without a player object the player cannot move. The animator is looked up only after
        // this check has passed.
        if (MiracleGameManager.Instance.m_player == null)
        {
            return false;
        }
        if (null == this.animatorControll)
        {
            this.animatorControll = MiracleGameManager.Instance.MainPlayerAnimatorController;
        }
        // Movement is allowed only when the animator is not in IsInHardOn and also reports
        // IsCanMove. Any other combination returns false.
        if (!this.animatorControll.IsInHardOn())
        {
            if (this.animatorControll.IsCanMove())
            {
                return true;
            }

        }
        return false;
    }
    /// <summary>
    /// 任务设置寻路中_
    /// </summary>
    public bool TaskPathFinding
    {
        get
        {
            return this.taskPathFinding;
        }
        set
        {
            this.taskPathFinding = value;
        }
    }

    void Start()
    {
        // Performs the same lookup for both cached controllers that the properties and movement
        // methods perform lazily.
        if (null == this.pointMove)
        {
            this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        if (null == this.joyStickMove)
        {
            this.joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
        }
    }

    #region 任务移动、任务挂机

    /// <summary>
    /// 开始任务行走
    /// </summary>
    /// <param name="pos">目标坐标</param>
    /// <param name="taskId">任务ID</param>
    public void StartTaskMove(Vector3 pos, int taskId = -1,MiracleEnumType.TaskClassEnum type = MiracleEnumType.TaskClassEnum.NromalTask)
    {
        if (IsUseFlyBootToMonster)
        {
            // Cancels the GameUI's pending delayed hang before the new walk begins.
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }

        // The destination, task id and class are recorded before moving. StopTaskMove and
        // ShowTaskContinue later rely on this context to know which task the arrival belongs to.
        targetPosition = pos;
        taskID = taskId;
        taskClass = type;
        TaskPathFinding = true;

        if (null == this.pointMove)
        {
            this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        if (null == this.joyStickMove)
        {
            this.joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
        }
        // In joystick mode the joystick controller is switched off and the point controller on,
        // because the walk is driven through pointMove. StopTaskMove and StopTask switch the
        // joystick back.
        if (MiracleGameManager.Instance.IsUseJoyStick)
        {
            this.joyStickMove.enabled = false;
            this.pointMove.enabled = true;            
        }
        // pointMove carries out the walk itself; this class only keeps the context for when it
        // ends.
        this.pointMove.SetTargetPos(targetPosition, false, false);
    }

    /// <summary>
    /// 结束任务行走
    /// </summary>
    public void StopTaskMove(bool isGet)
    {
        // Ends pathfinding and sets the joystick's enabled state to match joystick mode. pointMove
        // is fetched but its enabled state is left unchanged here.
        this.TaskPathFinding = false;
        if (null == this.joyStickMove)
        {
            this.joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
        }
        this.joyStickMove.enabled = MiracleGameManager.Instance.IsUseJoyStick;
        if (null ==this.pointMove)
        {
            this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        DebugUtil.Log("StopTaskMove isGet " + isGet + " Is NewPlayerGrid " + MiracleNewGuidelManerger.Instance.isInNewGuide);
        // ShowTaskContinue runs only for an arrival (isGet true) outside the new-player guide.
        // ChangeToTargetMap passes false, so a map switch never triggers it.
        if (isGet && !MiracleNewGuidelManerger.Instance.isInNewGuide)
        {
            this.ShowTaskContinue();
        }
    }
    //中途切换地图 会断掉 任务移动
    public void StopTask()
    {
        // Unlike StopTaskMove, this halts pointMove and never calls ShowTaskContinue. The flag is
        // cleared even when there is no player.
        this.TaskPathFinding = false;
        if (null == MiracleGameManager.Instance.m_player)
        {
            return;
        }
        if (null == this.joyStickMove)
        {
            this.joyStickMove = MiracleGameManager.Instance.MainPlayerJoystickController;
        }
        // Each controller ends up enabled only for the mode it serves: the joystick when joystick
        // mode is on, and pointMove when it is off.
        this.joyStickMove.enabled = MiracleGameManager.Instance.IsUseJoyStick;
        if (null ==this.pointMove)
        {
            this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
        }
        this.pointMove.Stop();
        this.pointMove.enabled = !MiracleGameManager.Instance.IsUseJoyStick;
     
    }
    #endregion


    #region 采集 任务传送 开始任务与结束任务事件

    //完成采集
    public void FinishCollection(int infoID,uint npcID)
    {
        DebugUtil.Log("FinsihCollection npcID " + npcID + " infoID " + infoID);
        // Reports a finished collection for the given config and runtime NPC ids. No local state
        // changes here.
        Proto.CmdProgressCompleteReq progressReq = new Proto.CmdProgressCompleteReq();
        progressReq.infoId = infoID;
        progressReq.npcId = npcID; 
        // GetData turns the request into the byte payload that NetClient sends, the same pattern
        // every request builder in this class uses.
        byte[] data = ProgressCompleteMessage.Instance.GetData(progressReq);
        NetClient.Instance.SendData(data);
    }
    //发送任务传送请求
    public void SendTaskTransReq(int TaskID)
    {
        // The flag and taskID are set before sending, so the following ChangeMapOkTimeToGo treats
        // the load as a task teleport and runs StopTaskMove(true) for this task.
        this.IsTaskItemTrans = true;
        DebugUtil.Log("SendTaskTransReq taskID" +TaskID);
        this.taskID = TaskID;
        Proto.CmdTaskFlyReq taskFlyReq = new Proto.CmdTaskFlyReq();
        taskFlyReq.taskId = this.taskID;
        byte[] data = TaskFlyReq.Instance.GetData(taskFlyReq);
        NetClient.Instance.SendData(data);
    }
    //发送接受任务请求
    public void AcceptTask(int taskId)
    {
        DebugUtil.Log("SendAcceptTask taskID" + taskId);
        // Sends an accept request for the given task id without touching any local task state.
        Proto.AcceptTaskReq taskReq = new Proto.AcceptTaskReq();
        taskReq.infoId = taskId;
        byte[] data = AcceptTaskMessage.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
    }
    //开始采集
    public void StartCollection(int infoID,uint npcID)
    {
        DebugUtil.Log("StartCollection infoId " + infoID + " npcId " + npcID);
        // Starts a collection progress. ShowTaskContinue calls this once a matching NPC is found
        // within 3 units, and FinishCollection later reports completion.
        Proto.CmdProgressLoadReq taskReq = new Proto.CmdProgressLoadReq();
        taskReq.infoId = infoID;
        taskReq.npcId = npcID; 

        byte[] data = ProgressMessage.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
    }

    //获取采集NPC
    public bool IsCollectionNpc(int npcID)
    {
        // The hero's ongoing collection tasks are searched first. The alliance caravan NPC list is
        // searched only when none matched and the hero is in an alliance. A match needs the
        // current map and taskParam[0] equal to npcID.
        bool haveCollection=false;
        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {
            if (item.Value.taskType == (int)TaskType.Task_Type_Collection && item.Value.state == MiracleEnumType.TaskState.OnGoing)
            {
                TaskInfo curTask = InfoMgr<TaskInfo>.Instance.GetInfo(item.Value.id);

                // The value is overwritten on every matching-type entry, but the loop breaks on
                // the first true, so the result is true only for a real match. Example: npcID 500
                // with a task on the current map whose taskParam[0] is 500 gives true.
                haveCollection = curTask.map == MiracleHero.Instance.OnLineHeroRole.mapId && npcID == curTask.taskParam[0];
                if (haveCollection)
                {
                    break;
                }

            }
        }
        if (!haveCollection&&MiracleHero.Instance.OnLineHeroRole != null && MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsTaskNpcDic)
            {
                if (item.Value.taskType == (int)TaskType.Task_Type_Collection)
                {
                    // Caravan entries carry map and taskParam themselves, so no TaskInfo lookup is
                    // needed for them.
                    haveCollection = item.Value.map == MiracleHero.Instance.OnLineHeroRole.mapId && npcID == item.Value.taskParam[0];
                    if (haveCollection)
                    {
                        break;
                    }
                }
            }
        }
        return haveCollection;
    }

    /// <summary>
    /// Returns {NPC config id, task id} for the collection task that matches miracleNpc on the
    /// current map, or {0, 0} when miracleNpc is null or nothing matches. Reading it also sets
    /// taskClass to NromalTask or AllienceCaravan, depending on which list matched.
    /// </summary>
    public int[] GetCollectionNpcID
    {
        get
        {
            int[] collectionInfo = new int[2];
            // MiracleNpc is a component, so its default is null and this skips the search when no
            // NPC is selected.
            if (default(MiracleNpc) !=Instance.miracleNpc)
            {
                foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
                {
                    if (item.Value.taskType == (int)TaskType.Task_Type_Collection && item.Value.state == MiracleEnumType.TaskState.OnGoing)
                    {
                        TaskInfo curTask = InfoMgr<TaskInfo>.Instance.GetInfo(item.Value.id);
                        if (curTask.map == MiracleHero.Instance.OnLineHeroRole.mapId && Instance.miracleNpc.info.id == curTask.taskParam[0])
                        {
                            collectionInfo[0] = curTask.taskParam[0];
                            collectionInfo[1] = item.Value.id;
                            // Records that the collection belongs to a normal task, so later
                            // continuation goes through the normal branch.
                            this.taskClass = MiracleEnumType.TaskClassEnum.NromalTask;
                            break;                            
                        }
                    }
                }
                // collectionInfo[0] stays 0 only when no hero task matched, and only then is the
                // caravan list searched. Example: no hero match, caravan entry id 77 matching →
                // {npc id, 77}.
                if (collectionInfo[0] == 0 && MiracleHero.Instance.OnLineHeroRole != null && MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsTaskNpcDic)
                    {
                        if (item.Value.taskType == (int)TaskType.Task_Type_Collection && item.Value.map == MiracleHero.Instance.OnLineHeroRole.mapId && Instance.miracleNpc.info.id == item.Value.taskParam[0])
                        {
                            collectionInfo[0] = item.Value.taskParam[0];
                            collectionInfo[1] = item.Value.id;
                            this.taskClass = MiracleEnumType.TaskClassEnum.AllienceCaravan;
                            break;
                         }
                    }
                }
            }
            return collectionInfo;
        }
    }
    //显示任务继续执行
    void ShowTaskContinue()
    {
        // For normal tasks, the config and the hero's live entry must both exist. The flow then
        // splits on auto-hanging. When not hanging, completed tasks open the end NPC talk and
        // ongoing tasks hang, collect or open the start talk. When hanging, completed tasks and
        // ongoing tasks outside the instance, combat and collection types are committed directly.
        if (this.taskClass == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);
            if (task == null)
            {
                Debug.Log("not task move");
                return ;
            }
            // Later lines index CurTaskDic[taskID] directly, which is only valid because this
            // check returns first when the id is missing.
            if (!MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskID))
            {
                return ;
            }
            // MiracleHangerControl.IsHanging selects between the talk-driven flow below and the
            // direct-commit flow in the else branches.
            if (!MiracleHangerControl.Instance.IsHanging)
            {
                //完成了前往交付
                if (this.taskClass == MiracleEnumType.TaskClassEnum.NromalTask
                    && MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.Completed)
                {
                    // Completed while not hanging: shows the end NPC's completion talk. EndNpcChat
                    // later decides between the reward panel and an immediate commit.
                    NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.endNpc);
                    // The name and icon stay empty strings when the end NPC has no config, so the
                    // talk still opens, only without them.
                    string npcName = string.Empty;
                    string npcIcon = string.Empty;
                    if (npc != null)
                    {
                         npcName = MiracleLanguageManager.Instance.GetText(npc.nameLanID);
                         npcIcon = npc.chaticon;
                    }
                    else
                    {
                        DebugUtil.Log("Task " + this.taskID + " have no end npc ");
                    }
                    // The flag is set before InitNpcDialogue and ShowNpcChat so the talk is marked
                    // as a completion talk.
                    this.isEndNpcChat = true;
                    this.InitNpcDialogue();
                    // The first use opens the dialogue panel and fills it in the callback. Later
                    // uses reuse the stored manager immediately.
                    if (null == this.npcDialogueManager)
                    {
                        MiracleUIManager.Instance.ShowPanel< MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue, Vector3.zero, (MiracleNpcDialogueManager temp) =>
                        {
                            this.npcDialogueManager = temp;
                            this.npcDialogueManager.Init();
                            this.npcDialogueManager.ShowNpcChat(task.compelteTalk,npcName,isEndNpcChat,npcIcon);
                        });
                    }
                    else
                    {
                        npcDialogueManager.ShowNpcChat(task.compelteTalk, npcName, isEndNpcChat, npcIcon);
                    }
                    // Voice is played only for positive audio ids; 0 or negative means none.
                    if (task.npcAudioID > 0)
                    {
                        MiracleAudioManager.Instance.PlayNpcAudio(task.npcAudioID);
                    }
                    return;
                }            
                //根据不同类型采取不同任务挂机
                if (this.taskClass == MiracleEnumType.TaskClassEnum.NromalTask
                    && MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.OnGoing)
                {
                                  
                    // Enter-instance tasks take no action on arrival.
                    if (task.taskType == (int)TaskType.Task_Type_Enter_Instance) //赶往副本
                    {
                        return;
                    }
                    // 杀怪/找怪
                    if (task.taskType == (int)TaskType.Task_Type_Kill_Monster || task.taskType == (int)TaskType.Task_Type_Item_Drop)
                    {
                        // Hanging is started through GameUI only if the hero's setting is not
                        // already hanging. hangType becomes taskType in both cases.
                        if (!MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
                        {

                            MiracleGameManager.Instance.GameUI.UpdateHang(null);
                        }
                        Instance.hangType = MiracleEnumType.HangType.taskType;
                        return;
                    }
                    if (task.taskType == (int)TaskType.Task_Type_Collection)
                    {
                        // First search: scans every NPC model for one within 3 units on the X-Z
                        // plane whose config id equals taskParam[0]. Example: player at (10,0,10)
                        // and NPC at (12,5,11) gives sqrt(4+1) ≈ 2.24, which is in range; height
                        // is ignored.
                        DebugUtil.Log("到达采集地址,,开始采集");
                        NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.taskParam[0]);
                        // Cleared so an NPC from an earlier search is not reused when nothing is
                        // in range now.
                        miracleNpc = null;
                        foreach (var item in MiracleData.Instance.npcsModel)
                        {
                            Transform npcTran = item.Value.transform;
                            Transform playerTran = MiracleGameManager.Instance.m_player;
                            float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(playerTran.position.x, playerTran.position.z));
                            if (dis <= 3f)
                            {
                                MiracleNpc aNpc = npcTran.GetComponent<MiracleNpc>();
                                if (null != aNpc && aNpc.info.id == npc.id)
                                {
                                    miracleNpc = aNpc;
                                    break;
                                }
                            }
                        }
                        // On a hit, the player is turned toward the NPC and the collection starts
                        // with the NPC's runtime Id.
                        if (null != miracleNpc)
                        {
                            Instance.hangType = MiracleEnumType.HangType.taskType;
                            MiraclePlayerAutoDothing.Instance.SetPlayerForward(miracleNpc.transform.position);
                            StartCollection(npc.progressId, miracleNpc.Id);
                            return;
                        }
                        else //这个情况出现在位置很相近时，有可能选中最远的导致超过3米。。
                        {
                            // Second search: walks CanCollectNpcId in order and takes the first
                            // model within 3 units. It does not compare config ids, turn the
                            // player, or set hangType.
                            uint foundId = 0;
                            Transform playerTran = MiracleGameManager.Instance.m_player;
                            for (int i = 0; i < MiracleGameManager.Instance.CanCollectNpcId.Count; i++)
                            {
                                if (MiracleData.Instance.npcsModel.ContainsKey(MiracleGameManager.Instance.CanCollectNpcId[i]))
                                {
                                    Transform npcTran = MiracleData.Instance.npcsModel[MiracleGameManager.Instance.CanCollectNpcId[i]] ;
                                    float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(playerTran.position.x, playerTran.position.z));
                                    if (dis <= 3f)
                                    {
                                        foundId = MiracleGameManager.Instance.CanCollectNpcId[i];
                                        break;
                                    }                                
                                }
                               
                            }
                            // A foundId of 0 means nothing was found, and control leaves the
                            // branch without doing anything.
                            if (foundId > 0)
                            {
                                StartCollection(npc.progressId, foundId);
                                return;
                            }
                        }                   
                    }
                    else
                    {
                        // Every other ongoing task type opens the start NPC's accept talk with
                        // isEndNpcChat false.
                        NpcInfo npcTask = InfoMgr<NpcInfo>.Instance.GetInfo(task.startNpc);
                        if (npcTask == null)
                        {
                            // Unlike the completed branch, a missing start NPC stops the flow with
                            // an error log.
                            DebugUtil.LogError(taskID + "cant find task end npc  " + task.startNpc);
                            return;
                        }
                        this.isEndNpcChat = false;
                        this.InitNpcDialogue();
                        if (null == this.npcDialogueManager)
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue, Vector3.zero, (MiracleNpcDialogueManager temp) =>
                             {
                                 this.npcDialogueManager = temp;
                                 this.npcDialogueManager.Init();
                                 this.npcDialogueManager.ShowNpcChat(task.receptTalk, MiracleLanguageManager.Instance.GetText(npcTask.nameLanID), isEndNpcChat, npcTask.chaticon);
                             });
                        }
                        else
                        {
                            npcDialogueManager.ShowNpcChat(task.receptTalk, MiracleLanguageManager.Instance.GetText(npcTask.nameLanID), isEndNpcChat, npcTask.chaticon);
                        }
                        if (task.npcAudioID > 0)
                        {
                            MiracleAudioManager.Instance.PlayNpcAudio(task.npcAudioID);
                        }
                        return;
                    }
                    
                }
                // Tasks held back by level (lvLimit) take no action.
                if (this.taskClass == MiracleEnumType.TaskClassEnum.NromalTask
                  && MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.lvLimit)
                {
                    return;
                }
            }
            //挂机中直接提交
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.Completed)
            {
                this.CommitTaskFinish();
                if (task.npcAudioID > 0)
                {
                    MiracleAudioManager.Instance.PlayNpcAudio(task.npcAudioID);
                }
                return;
            }
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.OnGoing)
            {
                // While hanging, ongoing tasks follow the same enter-instance, combat and
                // collection rules as the non-hanging flow.
                if (task.taskType == (int)TaskType.Task_Type_Enter_Instance)
                {
                    return;
                }
                if (task.taskType == (int)TaskType.Task_Type_Kill_Monster || task.taskType == (int)TaskType.Task_Type_Item_Drop)
                {
                    if (!MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
                    {
                        MiracleGameManager.Instance.GameUI.UpdateHang(null);
                    }
                    Instance.hangType = MiracleEnumType.HangType.taskType;
                    return;
                }
                if (task.taskType == (int)TaskType.Task_Type_Collection)
                {
                    DebugUtil.Log("到达采集地址,,开始采集");
                    NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.taskParam[0]);
                    miracleNpc = null;
                    foreach (var item in MiracleData.Instance.npcsModel)
                    {
                        Transform npcTran = item.Value.transform;
                        Transform playerTran = MiracleGameManager.Instance.m_player;
                        float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(playerTran.position.x, playerTran.position.z));
                        if (dis <= 3f)
                        {
                            MiracleNpc aNpc = npcTran.GetComponent<MiracleNpc>();
                            if (null != aNpc && aNpc.info.id == npc.id)
                            {
                                miracleNpc = aNpc;
                                break;
                            }
                        }
                    }
                    if (null != miracleNpc)
                    {
                        Instance.hangType = MiracleEnumType.HangType.taskType;
                        MiraclePlayerAutoDothing.Instance.SetPlayerForward(miracleNpc.transform.position);
                        StartCollection(npc.progressId, miracleNpc.Id);
                        return;
                    }
                    // The same fallback search over CanCollectNpcId as the non-hanging flow. If
                    // nothing is within 3 units, the method ends with no action.
                    uint foundId = 0;
                    Transform player = MiracleGameManager.Instance.m_player;
                    for (int i = 0; i < MiracleGameManager.Instance.CanCollectNpcId.Count; i++)
                    {
                        if (MiracleData.Instance.npcsModel.ContainsKey(MiracleGameManager.Instance.CanCollectNpcId[i]))
                        {
                            Transform npcTran = MiracleData.Instance.npcsModel[MiracleGameManager.Instance.CanCollectNpcId[i]];
                            float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(player.position.x, player.position.z));
                            if (dis <= 3f)
                            {
                                foundId = MiracleGameManager.Instance.CanCollectNpcId[i];
                                break;
                            }
                        }
                    }
                    if (foundId > 0)
                    {
                        StartCollection(npc.progressId, foundId);
                        return;
                    }
                }
                else
                {
                    // Any other ongoing type is committed directly while hanging, instead of
                    // opening the start NPC talk.
                    this.CommitTaskFinish();
                    if (task.npcAudioID > 0)
                    {
                        MiracleAudioManager.Instance.PlayNpcAudio(task.npcAudioID);
                    }
                    return;
                }
            }
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.lvLimit)
            {
                return;
            }
        }       
        //处理家族任务
        if (this.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            // Alliance tasks use GuildTaskInfo config and the alliance's own task dictionary
            // instead of the hero's task list.
            GuildTaskInfo task = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskID);          
            if (task == null)
            {
                Debug.Log("not task move");
                return;
            }
            if (!MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskID))
            {
                return ;
            }
            // Completed alliance task: shows the completion talk without calling InitNpcDialogue.
            // When the manager already exists, the panel is reopened first if it is not active.
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskID].state == MiracleEnumType.TaskState.Completed)
            {
                NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.endNpc);
                this. isEndNpcChat = true;
                if (null == this.npcDialogueManager)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue, Vector3.zero, (MiracleNpcDialogueManager temp) =>
                    {
                        this.npcDialogueManager = temp;
                        this.npcDialogueManager.Init();
                        this.npcDialogueManager.ShowNpcChat(task.compelteTalk,
                            MiracleLanguageManager.Instance.GetText(npc.nameLanID), isEndNpcChat, npc.chaticon);
                    });
                }
                else
                {
                    if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINPCDialogue))
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue);
                    }
                    this.npcDialogueManager.ShowNpcChat(task.compelteTalk,
                            MiracleLanguageManager.Instance.GetText(npc.nameLanID), isEndNpcChat, npc.chaticon);
                }
                return;
            }

            // Ongoing alliance tasks store their type in task.target. A target of 5 leads to
            // hanging just like kill-monster.
            if (this.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask && MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.OnGoing)
            {
                /// 赶往副本
                if (task.target == (int)TaskType.Task_Type_Enter_Instance) 
                {
                    return;
                }
                /// 杀怪
                if (task.target == (int)TaskType.Task_Type_Kill_Monster || task.target == 5)
                {
                    if (!MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
                    {

                        MiracleGameManager.Instance.GameUI.UpdateHang(null);
                    }
                    Instance.hangType = MiracleEnumType.HangType.taskType;
                    return;
                }
                // Instance-debris targets take no action on arrival.
                if (task.target == (int)TaskType.Task_Type_Enter_Instance_Debris)
                {
                    return;
                }
            }
            else if (this.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask && MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[this.taskID].state == MiracleEnumType.TaskState.lvLimit)
            {
                return;
            }
        }
        ///自动守护家园
        else  if (this.taskClass == MiracleEnumType.TaskClassEnum.AllienceGuradHome)
        {
            // Guarding home needs no config lookup: hanging starts if it is off, and hangType is
            // set.
            if (!MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
            {
                MiracleGameManager.Instance.GameUI.UpdateHang(null);
            }
            Instance.hangType = MiracleEnumType.HangType.taskType;
            return;
        }
        /// 自动护送商队
        else if (this.taskClass == MiracleEnumType.TaskClassEnum.AllienceCaravan)
        {
            // Caravan tasks use TaskInfo config but are not checked against the hero's task list.
            // Only collection tasks act, using the same two-stage 3-unit search as normal tasks.
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);
            if (task == null)
            {
                Debug.Log("not task move");
                return;
            }
            if (task.taskType == (int)TaskType.Task_Type_Collection)
            {
                DebugUtil.Log("到达采集地址,,开始采集");
                NpcInfo npc = InfoMgr<NpcInfo>.Instance.GetInfo(task.taskParam[0]);
                miracleNpc = null;
                foreach (var item in MiracleData.Instance.npcsModel)
                {
                    Transform npcTran = item.Value.transform;
                    Transform playerTran = MiracleGameManager.Instance.m_player;
                    float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(playerTran.position.x, playerTran.position.z));
                    if (dis <= 3f)
                    {
                        MiracleNpc aNpc = npcTran.GetComponent<MiracleNpc>();
                        if (null != aNpc && aNpc.info.id == npc.id)
                        {
                            miracleNpc = aNpc;
                            break;
                        }
                    }
                }
                if (null != miracleNpc)
                {
                    Instance.hangType = MiracleEnumType.HangType.taskType;
                    MiraclePlayerAutoDothing.Instance.SetPlayerForward(miracleNpc.transform.position);
                    StartCollection(npc.progressId, miracleNpc.Id);
                }
                else
                {
                    uint foundId = 0;
                    Transform playerTran = MiracleGameManager.Instance.m_player;
                    for (int i = 0; i < MiracleGameManager.Instance.CanCollectNpcId.Count; i++)
                    {
                        if (MiracleData.Instance.npcsModel.ContainsKey(MiracleGameManager.Instance.CanCollectNpcId[i]))
                        {
                            Transform npcTran = MiracleData.Instance.npcsModel[MiracleGameManager.Instance.CanCollectNpcId[i]];
                            float dis = Vector2.Distance(new Vector2(npcTran.position.x, npcTran.position.z), new Vector2(playerTran.position.x, playerTran.position.z));
                            if (dis <= 3f)
                            {
                                foundId = MiracleGameManager.Instance.CanCollectNpcId[i];
                                break;
                            }
                        }

                    }
                    if (foundId > 0)
                    {
                        StartCollection(npc.progressId, foundId);
                        return;
                    }
                }
            }

        }
    }

    #endregion

    //初始化NPC对话框
    public void InitNpcDialogue()
    {

        // Clears competing UI before an NPC talk: closes the chat if it is enabled, hides the
        // voice-input tips and calls MuteMusic(false), then calls UIShowTargetPanle for the
        // dialogue type.
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UI_Chat))
        {
            MiracleChatPanel.Instance.CloseChat();
        }
        //立马关闭语音输入
        if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIVoiceInputTips))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIVoiceInputTips);
            MiracleAudioManager.Instance.MuteMusic(false);
        }
        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UINPCDialogue);

    }
    /// <summary>
    /// 副本，点击交付任务之后，弹出任务对话框
    /// </summary>
    /// <param name="taskId"></param>
    public void ShowNewTaskInfo(int taskId)
    { 
        // taskId is stored before the panel opens, so taskID already holds it when the callback
        // runs. This path always goes through ShowPanel and replaces npcDialogueManager with the
        // result.
        taskID = taskId;
        MiracleUIManager.Instance.ShowPanel<MiracleNpcDialogueManager>(MiracleEnumType.UIType.UINPCDialogue, Vector3.zero, temp=>{
            npcDialogueManager = temp;
            npcDialogueManager.Init();
            npcDialogueManager.ShowNewTaskInfo();
        });
    }

    //结束NPC对话框事件
    public void EndNpcChat()
    {

        // Runs after an NPC talk ends. A completed normal task shows the reward panel when it
        // grants exp, coins or a first reward item for the hero's occupation group; otherwise it
        // is committed at once. Ongoing and level-limited tasks take no action.
        if (Instance.taskClass == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);

           
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskID].state == MiracleEnumType.TaskState.Completed)
            {
                // Occupations 1–3 use the swordman arrays, 4–6 the archer arrays and 7–9 the
                // wizard arrays. Any other value takes no action. Example: occupation 5 with
                // expAward 0, coinAward 0 and archerAward[0] 0 commits immediately.
                if (MiracleHero.Instance.OnLineHeroRole.occupation == 1
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 2
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 3)
                {
                    // Only element 0 of the item array is checked. A task whose first slot is 0
                    // but a later slot is positive commits directly unless it gives exp or coins.
                    if (task.expAward > 0 || task.coinAward > 0 || task.swordmanAward[0] > 0)
                    {
                        npcDialogueManager.ShowNpcReward(task.swordmanAward, task.swordmanAwardCount);
                    }
                    else
                    {
                        this. CommitTaskFinish();
                    }
                }
                else if (MiracleHero.Instance.OnLineHeroRole.occupation == 4
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 5
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 6)
                {
                    if (task.expAward > 0 || task.coinAward > 0 || task.archerAward[0] > 0)
                    {
                        npcDialogueManager.ShowNpcReward(task.archerAward, task.archerAwardCount);
                    }
                    else
                    {
                        this.  CommitTaskFinish();
                    }
                }
                else if (MiracleHero.Instance.OnLineHeroRole.occupation == 7
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 8
                    || MiracleHero.Instance.OnLineHeroRole.occupation == 9)
                {
                    if (task.expAward > 0 || task.coinAward > 0 || task.wizardAward[0] > 0)
                    {
                        npcDialogueManager.ShowNpcReward(task.wizardAward, task.wizardAwardCount);
                    }
                    else
                    {
                        this.  CommitTaskFinish();
                    }
                }

            }
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskID].state == MiracleEnumType.TaskState.OnGoing)
            {
                return;
            }

            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskID].state == MiracleEnumType.TaskState.lvLimit)
            {
                return;
            }
        }
        else if (Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            // Completed alliance tasks are committed through MiracleAllienceData rather than
            // through CommitTaskFinish in this class.
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskID].state == MiracleEnumType.TaskState.Completed)
            {
                MiracleAllienceData.Instance.CommitTaskFinish();
            }
        }
    }

    /// <summary>
    /// 获取当前任务奖励物品ID并返回
    /// </summary>
    public int[] GetTaskRewardItemsID(int taskid)
    {
        // Both arrays start empty, so an unknown task or an occupation outside 1–9 yields an empty
        // result and an empty rewardItemsCount.
        int[] currentOccRewardItemsID = new int[0];
        int[] currentOccRewardItemsCount = new int[0];
        TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskid);
        if (task !=null)
        {
            switch (MiracleHero.Instance.OnLineHeroRole.occupation)
            {
                case 1:
                case 2:
                case 3:
                    currentOccRewardItemsID = task.swordmanAward;
                    currentOccRewardItemsCount = task.swordmanAwardCount;
                    break;
                case 4:
                case 5:
                case 6:
                    currentOccRewardItemsID = task.archerAward;
                    currentOccRewardItemsCount = task.archerAwardCount;
                    break;
                case 7:
                case 8:
                case 9:
                    currentOccRewardItemsID = task.wizardAward;
                    currentOccRewardItemsCount = task.wizardAwardCount;
                    break;
            }
        }

        //整理，将itemID为0的 过滤掉
        int length = 0;
        for (int i = 0; i < currentOccRewardItemsID.Length; i++)
        {
            if (currentOccRewardItemsID[i] > 0)
            {
                length++;
            }
            
        }
        int[] itemID = new int[length];
        rewardItemsCount = new int[length];
        
        int n = 0;
        for (int i = 0; i < currentOccRewardItemsID.Length; i++)
        {
            if (currentOccRewardItemsID[i] > 0)
            {
                itemID[n] = currentOccRewardItemsID[i];
                rewardItemsCount[n] = currentOccRewardItemsCount[i];
                n++;
            }
        }
        return itemID;
    }
    /// <summary>
    /// 提交任务完成
    /// </summary>
    public void CommitTaskFinish()
    {
        //背包检查
        if (!this.CanCommitTaskIgnoreBagFull()
            && MiracleHero.Instance.OnLineHeroRole.BackPack.GetFreeBagCount < 1)
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(697), true);
            return;
        }
        // Uses the shared taskID, so the id of the task being committed must have been stored
        // before this call.
        TaskInfo curTask = InfoMgr<TaskInfo>.Instance.GetInfo(this.taskID);
        //以防任务等级配置的问题
        if (this.IsTaskLock(curTask.taskUnLockLv))
        {
            DebugUtil.Log("IsTaskLock " + curTask.taskUnLockLv + " cur lv " + MiracleHero.Instance.OnLineHeroRole.level);
            return;
        }       
        // The commit carries only the task id, so the reward outcome comes back from the server
        // rather than from local data.
        Proto.CommitTaskReq taskReq = new Proto.CommitTaskReq();
        taskReq.infoId = this.taskID;
        byte[] data = TaskMessage.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 提交所有任务完成
    /// </summary>
    public void TaskOneKeyFinishRewardReq()
    {
        // Sends an empty one-key request. The request carries no task id, so it does not depend on
        // taskID.
        Proto.CmdTaskOneKeyFinishRewardReq taskReq = new Proto.CmdTaskOneKeyFinishRewardReq();
        byte[] data = OneKeyFinishRewardReq.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
    }

    bool CanCommitTaskIgnoreBagFull()
    {
        // Returns true only when the occupation's reward array holds no positive id, meaning
        // nothing needs a bag slot.
        int[] currentOccRewardItemsID = null;
        TaskInfo curTask = InfoMgr<TaskInfo>.Instance.GetInfo(taskID);
        switch (MiracleHero.Instance.OnLineHeroRole.occupation)
        {
            case 1:
            case 2:
            case 3:
                currentOccRewardItemsID = new int[curTask.swordmanAward.Length];
                currentOccRewardItemsID = curTask.swordmanAward;
                break;
            case 4:
            case 5:
            case 6:
                currentOccRewardItemsID = new int[curTask.archerAward.Length];
                currentOccRewardItemsID = curTask.archerAward;
                break;
            case 7:
            case 8:
            case 9:
                currentOccRewardItemsID = new int[curTask.wizardAward.Length];
                currentOccRewardItemsID = curTask.wizardAward;

                break;

        }
        int length = 0;
        // Example: awards {0,0} count 0, so the method returns true; awards {0,301} count 1, so it
        // returns false and the bag check applies.
        for (int i = 0; i < currentOccRewardItemsID.Length; i++)
        {
            if (currentOccRewardItemsID[i] > 0)
            {
                length++;
            }          
        }
        if (length == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 开放任务请求游戏服务器
    /// </summary>
    public void SendRoleTaskReq()
    {
        // Sends an empty request for the role's task list.
        DebugUtil.Log("SendRoleTaskReq  ");
        Proto.CmdRoleTasksReq taskReq = new Proto.CmdRoleTasksReq();
        byte[] data = TaskRoleTaskInfoReq.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
        
    }

    public void CommitTaskSuc(bool haveNextTask)
    {
        // After a commit succeeds, the reward view is closed through the stored dialogue manager.
        // Nothing happens if no dialogue has ever been opened.
        if (null != npcDialogueManager)
        {
            npcDialogueManager.CloseNpcReward(haveNextTask);
        }
    }

    /// <summary>
    /// 是否要显示NPC的图标，有任务、完成了等
    /// </summary>
    public bool IsShowNPCDialogue(NpcInfo info)
    {
        // Any NPC whose type is not NormalNpc shows. A normal NPC shows only if some completed
        // hero task names it as end NPC on the current map. Example: NPC 7 with a completed task
        // whose endNpc is 7 on the current mapId returns true.
        bool show = false;
        if (info.npcType != MiracleEnumType.NpcType.NormalNpc)
        {
            show = true;
        }
        if (!show)
        {
            foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
            {
                if (item.Value.state == MiracleEnumType.TaskState.Completed)
                {
                    TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(item.Value.id);
                    if (task.endNpc == info.id && task.map == MiracleHero.Instance.OnLineHeroRole.mapId)
                    {
                        show = true;
                        break;
                    }
                }
            }
        }

        return show;
    }
    /// <summary>
    /// 打开任务主菜单
    /// </summary>
    /// <param name="showTaskType"></param>
    public void ShowTaskMianMenu(int showTaskType)
    {
        // Forwards to MiracleTaskManager with no local state change.
        MiracleTaskManager.Instance.ShowTaskMainMenu(showTaskType);
    }
    /// <summary>
    /// 打开任务主菜单
    /// </summary>
    /// <param name="showTaskType"></param>
    public void ShowTaskMianMenu(int showTaskType ,int taskID)
    {
        // This overload also passes the task id through to ShowTaskMainMenu.
        MiracleTaskManager.Instance.ShowTaskMainMenu(showTaskType, taskID);
    }

    #region 任务切换地图
    /// <summary>
    /// 改变地图 传送 目标地图 任务ID -1 采集或者 监视怪物  1以上任务直接接任务
    /// 挂机有可能只传送地图
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="taskId"></param>
    /// <param name="target"></param>
    public void ChangeToTargetMap(int mapId, int taskId, MiracleEnumType.TaskClassEnum type = MiracleEnumType.TaskClassEnum.NromalTask , Vector3 target = default(Vector3) )
    {
        ///还是判断开放等级吧
        BigMapInfo bigmapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(mapId);
        // A map without config logs an error and changes nothing.
        if (null == bigmapInfo)
        {
            DebugUtil.LogError("cant find mapid " + mapId);
            return;
        }
        // Maps above the hero's level show an error tip containing the formatted open level, and
        // no state is stored.
        if (bigmapInfo.openLev > MiracleHero.Instance.OnLineHeroRole.level)
        { 
            //对应任务的等级就设置的有问题了
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(550, new string[] { Singleton<ToolHelper>.Instance.GetCurLvlShowName(bigmapInfo.openLev) }), true);
            return;
        }
        // The task context is stored before the scene switch, because ChangeMapOkTimeToGo reads it
        // after the new map loads.
        this.taskID = taskId;      
        this.taskClass = type;
        // Only taskId -1 records a target position. Positive ids resume through ContinueNewTask
        // instead.
        if (this.taskID == -1)
        {
            this.targetPos = target;
        }
        this.isTaskChangMap = true;
        // Passing false clears pathfinding without starting ShowTaskContinue for the old position.
        this.StopTaskMove(false);
        MiracleGameManager.Instance.SwitchScenes((uint)mapId);
    }
    public void ChangeMapOkTimeToGo()
    {
        // An item teleport takes priority: its flag is cleared and the load counts as arrival at
        // the task, while isTaskChangMap is left untouched.
        if (this.IsTaskItemTrans)
        {
            this.IsTaskItemTrans = false;
            StopTaskMove(true);
            return;
        }
        // Only loads started by ChangeToTargetMap continue past this point, and the flag is
        // cleared so each continues once.
        if (!this.isTaskChangMap)
        {
            return ;
        }
        this.isTaskChangMap = false;
        // taskID above 0 hands over to ContinueNewTask, and -1 walks to the saved targetPos with
        // no task id. Other values only clear the flag.
        if (taskID>0)
        {
            MiracleTaskManager.Instance.ContinueNewTask(taskID);
        }
        else if (taskID == -1)
        {
            this.StartTaskMove(this.targetPos, -1, MiracleEnumType.TaskClassEnum.NromalTask);
        }
    }
    #endregion

    //特殊的副本 提交任务后 不会切换地图
    private HashSet<int> occFinishTask = new HashSet<int>();
    /// <summary>
    /// On the first call, fills the set from ConstData entry 290 as '#'-separated ints, then tests
    /// membership. Example: "3001#3002" yields {3001, 3002}, so IsOccTaskFinish(3002) is true.
    /// </summary>
    public bool IsOccTaskFinish(int newTaskID)
    {
        if (occFinishTask.Count == 0)
        {
            string[] temp = InfoMgr<ConstData>.Instance.GetInfo(290).constdata.Split('#');
            for (int i = 0; i < temp.Length; i++)
            {
                occFinishTask.Add(int.Parse(temp[i]));
            }
        }

        return occFinishTask.Contains(newTaskID);
    }

    /// <summary>
    /// 刷新赏金任务Msg
    /// </summary>
    /// <param name="type">0机会，1重置</param>
    public void SendRefreshRewardTaskMsg(Proto.RefreshRewardTaskType type)
    {
        // The enum is sent as its int value in the refresh request.
        Proto.CmdTaskRefreshRewardTaskReq taskReq = new Proto.CmdTaskRefreshRewardTaskReq();
        taskReq.refreshRewardTaskType = (int)type;
        byte[] data = RefreshRewardTaskReq.Instance.GetData(taskReq);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 任务类型是否有 TaskClass
    /// </summary>
    public bool IsHaveTaskByClass(int taskClass)
    {
        // The scroll-task class depends only on whether the OfferReward function is unlocked.
        if (taskClass == (int)TaskClass.Task_Class_ScrollTasktk)
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward);
        }

        // Class 1 returns true as soon as the hero has any current task. Class 4 returns isShow
        // for the hero's occupation task, or keeps looping while there is none. Other classes
        // return true on the first current task of that class.
        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {
            if (taskClass == 1) //限时活动 不需要监测
            {
                return true;
            }
            else if (taskClass == 4)//职业 转职任务事变
            {
                int id = MiracleHero.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(TaskClass.Task_Class_Occupation);

                if (id <= 0)
                {
                    continue;
                }
                else
                {
                    return isShow(id);
                }
            }
            else if (item.Value.taskClass == taskClass) //除去部分 根据具体任务id决定
            {
                return true;
            }
        }
        // Also checks the full task dictionary, so a class counts even without a current task of
        // it.
        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.AllTaskDic)
        {
            if (  item.Value.taskClass == taskClass)
            {
                return true;
            }
        }
        // The alliance task class is rewritten to 1 before the alliance is asked; other values are
        // passed unchanged.
        if (taskClass == (int)TaskClass.Task_Class_allience_task)
        {
            taskClass = 1;
        }
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.IsHaveGuildTask(taskClass))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 任务是否能接了,以防配置在等级范围外
    /// </summary>
    public bool IsTaskLock(int taskUnLockLv)
    {
        // Locked only when there is an online role and the unlock level is positive and above the
        // hero's level. Example: unlock 30 at level 25 is locked; unlock 0 is never locked.
        if (MiracleHero.Instance.OnLineHeroRole != null)
        {
            if (taskUnLockLv > 0)
            {
                if (taskUnLockLv > MiracleHero.Instance.OnLineHeroRole.level)
                {
                   return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 获得任务类型名称
    /// </summary>
    public string GetTaskClass(TaskInfo task)
    {
        // Maps the task class to a localized label. A null task or an unlisted class gives an
        // empty string.
        string typeName = "";
        if (task == null) return typeName;

        switch (task.taskClass)
        {
            case (int)TaskClass.Task_Class_Main_Story: //主线剧情任务
                typeName = MiracleLanguageManager.Instance.GetSurfaceText(5310);
                break;
            case (int)TaskClass.Task_Class_ScrollTasktk: //限时任务
                typeName = MiracleLanguageManager.Instance.GetSurfaceText(5313);
                break;
            case (int)TaskClass.Task_Class_powerlevling: //引导任务
                typeName = MiracleLanguageManager.Instance.GetSurfaceText(633);
                break;
            case (int)TaskClass.Task_Class_Occupation: //职业任务
                typeName = MiracleLanguageManager.Instance.GetSurfaceText(5312);
                break;
            case (int)TaskClass.Task_Class_NormalTask: //日常任务
                typeName = MiracleLanguageManager.Instance.GetSurfaceText(5311);
                break;
            case (int)TaskClass.Task_Class_AMagicalanimal: //家族任务
                typeName = MiracleLanguageManager.Instance.GetText(1240);
                break;
        }

        return typeName;
    }
    /// <summary>
    /// 获得任务类型内容
    /// </summary>
    public string GetTaskContent(TaskInfo task ,  bool showTask5 = false)
    {
        // Prefixes the localized task name with a class label. Normal tasks get a prefix only when
        // showTask5 is true. Unlisted classes, including Task_Class_AMagicalanimal, give an empty
        // string.
        string content = "";
        if (task == null) return content;

        switch (task.taskClass)
        {
            case (int)TaskClass.Task_Class_Main_Story: //主线任务
                content =  MiracleLanguageManager.Instance.GetText(84) + MiracleLanguageManager.Instance.GetText(task.name);
                break;
            case (int)TaskClass.Task_Class_ScrollTasktk: //限时任务
                content = MiracleLanguageManager.Instance.GetText(85) + MiracleLanguageManager.Instance.GetText(task.name);
                break;
            case (int)TaskClass.Task_Class_powerlevling://引导任务
                content = MiracleLanguageManager.Instance.GetText(633) + MiracleLanguageManager.Instance.GetText(task.name);
                break;
            case (int)TaskClass.Task_Class_Occupation://职业任务
                content = MiracleLanguageManager.Instance.GetText(632) + MiracleLanguageManager.Instance.GetText(task.name);
                break;
            case (int)TaskClass.Task_Class_NormalTask: //日常主线
                if (!showTask5)
                {
                    content = MiracleLanguageManager.Instance.GetText(task.name);
                }
                else
                {
                    content = MiracleLanguageManager.Instance.GetText(909) + MiracleLanguageManager.Instance.GetText(task.name);
                }
               
                break;
          
        }

        return content;
    }
    /// <summary>
    /// 获得任务名称
    /// </summary>
    /// <param name="task"></param>
    /// <returns></returns>
    public string GetTaskName(TaskInfo task)
    {
        // Returns the localized name with no class prefix.
        return MiracleLanguageManager.Instance.GetText(task.name);
    }
    /// <summary>
    /// 获得任务详情
    /// </summary>
    /// <param name="task"></param>
    public string GetTaskDetail(TaskInfo task)
    {
        // Locked tasks show an unlock-level message. Every other class, whether listed or default,
        // shows the localized content text.
        string detail = "";
        if (task == null) return detail;
        if (IsTaskLock(task.taskUnLockLv))
        {
            return MiracleLanguageManager.Instance.GetText(5686, new string[] { task.taskUnLockLv.ToString() });
        }
        switch (task.taskClass)
        {
            case (int)TaskClass.Task_Class_Main_Story:
                detail =  MiracleLanguageManager.Instance.GetText(task.content);
                break;
            case (int)TaskClass.Task_Class_ScrollTasktk:
                detail =  MiracleLanguageManager.Instance.GetText(task.content);
                break;
            case (int)TaskClass.Task_Class_powerlevling:
                detail =  MiracleLanguageManager.Instance.GetText(task.content);
                break;
            default:
                detail = MiracleLanguageManager.Instance.GetText(task.content);
                break;
        }
        return detail;
    }
    /// <summary>
    /// 获得任务当前状态
    /// </summary>
    /// <param name="curTask"></param>
    /// <returns></returns>
    public  string GetTaskCurState(MiracleTaskInfo curTask)
    { 
        // Builds the progress line for a live task. Daily-class tasks show progress until finished
        // and then fixed text. Other classes check the level lock first and then format by type.
        // Most types show target text with progress while unfinished, then text 100000 filled with
        // the map name and end NPC name.
        string state =string.Empty;
        TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(curTask.id);
        NpcInfo npcInfo;
        string name = "";
        if (taskInfo != null)
        {
            if (taskInfo.taskClass == (int)TaskClass.Task_Class_NormalTask) //日常任务
            {
                // Example: curProcess 3 with totalProcess 5 fills the target text with "3" and
                // "5". Once curProcess reaches 5, the fixed text replaces it.
                if (curTask.curProcess < taskInfo.totalProcess)
                {
                    state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                        new string[] { curTask.curProcess.ToString(), taskInfo.totalProcess.ToString() });
                }
                else
                {
                    state = MiracleLanguageManager.Instance.GetText(81);
                }
            }
            else
            {
                if (IsTaskLock(taskInfo.taskUnLockLv))
                {
                    return MiracleLanguageManager.Instance.GetText(5685, new string[] { taskInfo.taskUnLockLv.ToString() });
                }
                switch (taskInfo.taskType)
                {
                    case (int)TaskType.Task_Type_Talk://对话类
                        // Talk tasks use their target text only when its language entry exists
                        // with a non-empty cn value. Otherwise they use the map and NPC text, and
                        // the state stays empty if the map has no config.
                        if (InfoMgr<LanguageInfo>.Instance.InfoDic.ContainsKey(taskInfo.target)
                            && !string.IsNullOrEmpty(InfoMgr<LanguageInfo>.Instance.InfoDic[taskInfo.target].cn))
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target);
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            if (InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map) != null)
                            {
                                state = MiracleLanguageManager.Instance.GetText(100000,
                                    new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                            }
                        }
                        break;                    
                    case (int)TaskType.Task_Type_Accept_Task:
                        // Accept tasks fill the start NPC's name into the target text and show no
                        // progress.
                        npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.startNpc);
                        if (npcInfo != null)
                        {
                            name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                        }
                        state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                            new string[] { 
                                        name});
                        break;                    
                    case (int)TaskType.Task_Type_Find_Npc://杀怪找怪
                        // While unfinished, only the total is passed, as an object argument, so no
                        // current progress appears.
                        if (curTask.curProcess < taskInfo.totalProcess)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new object[] { 
                                        taskInfo.totalProcess});
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000,
                                new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;
                    case (int)TaskType.Task_Type_Kill_Monster:
                        // The monster name comes from taskParam[0] and stays empty when the
                        // monster has no config.
                        MonsterInfo monsInfo = InfoMgr<MonsterInfo>.Instance.GetInfo(taskInfo.taskParam[0]);
                        string monsname = "";
                        if (monsInfo != null)
                        {
                            monsname = MiracleLanguageManager.Instance.GetText(monsInfo.nameLanID);
                        }
                        // Scroll-class tasks keep showing progress even after curProcess reaches
                        // the total, and never switch to the end NPC text.
                        if (curTask.curProcess < taskInfo.totalProcess
                            || taskInfo.taskClass == (int)TaskClass.Task_Class_ScrollTasktk)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new string[] {  
                                        monsname,
                                        curTask.curProcess.ToString(),
                                        taskInfo.totalProcess.ToString()});
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000,
                                new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;
                    case (int)TaskType.Task_Type_Item_Drop:
                        // The item name comes from taskParam[0] and stays empty when the item has
                        // no config.
                        ItemInfo thingsInfo = InfoMgr<ItemInfo>.Instance.GetInfo(taskInfo.taskParam[0]);
                        string thingsname = "";
                        if (thingsInfo != null)
                        {
                            thingsname = MiracleLanguageManager.Instance.GetText(thingsInfo.nameID);
                        }
                        if (curTask.curProcess < taskInfo.totalProcess
                            || taskInfo.taskClass == (int)TaskClass.Task_Class_ScrollTasktk)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new string[] { 
                                        thingsname,
                                        curTask.curProcess.ToString(),
                                        taskInfo.totalProcess.ToString()});
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000,
                                new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;
                    case (int)TaskType.Task_Type_Collection://采集物品
                        if (curTask.curProcess < taskInfo.totalProcess
                            || taskInfo.taskClass == (int)TaskClass.Task_Class_ScrollTasktk)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new string[] { 
                                        curTask.curProcess.ToString(),
                                        taskInfo.totalProcess.ToString()});
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000,
                                new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;
                    case (int)TaskType.Task_Type_Caravan://家族商队进度
                        // For the hero's active caravan task, the total comes from the live entry
                        // rather than config, and there is no finished fallback.
                        if (curTask.id == MiracleHero.Instance.OnLineHeroRole.HeroTask.caravanTaskID)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                               new string[] { 
                                        curTask.curProcess.ToString(),
                                        curTask.totalProcess.ToString()});
                        }
                        else if (curTask.curProcess < taskInfo.totalProcess)
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new string[] { 
                                        curTask.curProcess.ToString(),
                                        taskInfo.totalProcess.ToString()});
                        }
                        else
                        {
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000,
                                new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;

                    default:
                        // Unlisted types use plain current/total progress, then the map and end
                        // NPC text once finished.
                        if (curTask.curProcess < taskInfo.totalProcess)//任务未完成
                        {
                            state = MiracleLanguageManager.Instance.GetText(taskInfo.target,
                                new string[] { 
                                    curTask.curProcess.ToString(),
                                    taskInfo.totalProcess.ToString()});
                        }
                        else
                        {                            
                            npcInfo = InfoMgr<NpcInfo>.Instance.GetInfo(taskInfo.endNpc);
                            if (npcInfo != null)
                            {
                                name = MiracleLanguageManager.Instance.GetText(npcInfo.nameLanID);
                            }
                            state = MiracleLanguageManager.Instance.GetText(100000, 
                            new string[] { 
                                    MiracleLanguageManager.Instance.GetText(InfoMgr<MapInfo>.Instance.GetInfo(taskInfo.map).nameKey),
                                    name});
                        }
                        break;
                }
            }
        }
        return state;
    }

    /// <summary>
    /// 打开对应活动面板
    /// </summary>
    public void EnterInstance(int storyId)
    {

        // Sends storyId as the taskId of an enter-instance request. Nothing opens locally.
        Proto.CmdTaskEnterInstanceReq enterInstanceReq = new Proto.CmdTaskEnterInstanceReq();
        enterInstanceReq.taskId = storyId;
        byte[] data = TaskEnterInstanceReq.Instance.GetData(enterInstanceReq);
        NetClient.Instance.SendData(data);

    }

    //所有职业的任务ID
    private Dictionary<int, HashSet<int>> AllOccTaskDic = new Dictionary<int, HashSet<int>>(); 
    /// <summary>
    /// On the first call, loads ConstData entries 100 to 103 as ';'-separated id lists, keyed by
    /// the same numbers. The first list containing tid decides via the matching Tranfer_01..04
    /// unlock, and ids in no list give false. Example: if entry 101 reads "11;12", isShow(12)
    /// returns the Tranfer_02 unlock.
    /// </summary>
    public bool isShow(int tid)
    {
        if (AllOccTaskDic.Count == 0)
        {
            AllOccTaskDic.Add(100, GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo(100).constdata));
            AllOccTaskDic.Add(101, GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo(101).constdata));
            AllOccTaskDic.Add(102, GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo(102).constdata));
            AllOccTaskDic.Add(103, GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo(103).constdata));
        }
        if (AllOccTaskDic[100].Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_01);
        }
        else if (AllOccTaskDic[101].Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_02);
        }
        else if (AllOccTaskDic[102].Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_03);
        }
        else if (AllOccTaskDic[103].Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer_04);
        }
        return false;
    }

    HashSet<int> GetTaskIDList(string str)
    {
        HashSet<int> taskID = new HashSet<int>();
        // int.Parse throws FormatException on a non-numeric piece, such as an empty one left by a
        // trailing ';'. Duplicate ids collapse in the set.
        string[] temp = str.Split(';');
        for (int i = 0; i < temp.Length; i++)
        {
            taskID.Add(int.Parse(temp[i]));
        }
        return taskID;
    }

    #region 物品详情
    public void ShowItemDetial2(GameObject go)
    {
        // Differs from ShowItemDetial(GameObject) only in the position used for position type 3.
        ShowItemDetialByName(go, new Vector3(0f, 40f, 0f));
    }

    public void ShowItemDetial(GameObject go)
    {
        ShowItemDetialByName(go, new Vector3(110f, 130f, 0f));
    }

    //物体名称格式: 物品ID-位置类型
    private void ShowItemDetialByName(GameObject go, Vector3 thirdPos)
    {
        // Example: a GameObject named "2001-2" shows item 2001 at (-180,-100,0). Type 3 uses the
        // caller's thirdPos, and any other type stays at the origin.
        string[] arr = go.name.Split('-');
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            // The panel is activated if needed before its content is filled, then other item boxes
            // are closed.
            if (!m_BoxInfo.gameObject.activeInHierarchy)
            {
                m_BoxInfo.gameObject.SetActive(true);
            }
            m_BoxInfo.ShowItemCloseOthers();
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(arr[0]));
            Vector3 pos = Vector3.zero;
            switch (int.Parse(arr[1]))
            {
                case 1:
                    pos = new Vector3(0f, 50f, 0f);
                    break;
                case 2:
                    pos = new Vector3(-180f, -100f, 0f);
                    break;
                case 3:
                    pos = thirdPos;
                    break;
            }
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, pos);
        });
    }

    public void ShowItemDetial(int itemID, Vector3 pos, bool needOpenBgColder = true)
    {
        // This overload takes an explicit id and position, and needOpenBgColder sets whether
        // m_Close is active.
        MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, (m_BoxInfo) =>
        {
            if (!m_BoxInfo.gameObject.activeInHierarchy)
            {
                m_BoxInfo.gameObject.SetActive(true);
            }
            m_BoxInfo.ShowItemCloseOthers();
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
            m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, pos);
            m_BoxInfo.m_Close.SetActive(needOpenBgColder);
        });
    }

    public void CloseItemDetial(GameObject go = null)
    {
        CloseItemBox();
    }

    public void CloseItemBox()
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    #endregion

    #region 任务传送
    /// <summary>
    /// 距离是否足够远可以传送
    /// </summary>
    public bool TaskCanFly_ByDistance(Vector3 targetPos)
    {
        // The threshold is read once from ConstData 379 and cached. Because 0 marks it as unread,
        // a configured 0 would be re-read on every call.
        if (m_TaskCanFlyDis == 0)
        {
            m_TaskCanFlyDis = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(379).constdata);
        }
        // Distance is measured in full 3D, height included. Example: threshold 50 and distance 60
        // returns true.
        float dis = Vector3.Distance(targetPos, MiracleGameManager.Instance.m_player.position);
        DebugUtil.Log(dis + " = " + m_TaskCanFlyDis);
        return dis > m_TaskCanFlyDis;
    }

    /// <summary>
    /// 传送前停止挂机、移动与技能
    /// </summary>
    public void PrepareToTransport(int transMapID)
    {
        // Order before a teleport: cancel the delayed hang, leave hanging, stop point movement,
        // stop skill coroutines when changing map, then turn the walk animation off.
        if (Instance.IsUseFlyBootToMonster)
        {
            MiracleGameManager.Instance.GameUI.CancleDelyTimeToHang();
        }
        if (MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleHero.Instance.OnLineHeroRole.Setting.ExitHang();
        }
        if (null != MiracleGameManager.Instance.m_player)
        {
            if (null == this.pointMove)
            {
                this.pointMove = MiracleGameManager.Instance.MainPlayerMoveController;
            }
            if (this.pointMove.enabled)
            {
                this.pointMove.Stop();
            }
            // Skill coroutines are stopped only when changing to a different map, so same-map
            // transports keep them running.
            if (MiracleHero.Instance.OnLineHeroRole.mapId != transMapID)
            {
                MiracleMainCharacterSkillController skillController = MiracleGameManager.Instance.MainCharacterSkillController;
                if (null != skillController)
                {
                    skillController.StopSkillCoroutines();
                }
            }
            MiraclePlayerAnimatorController animator = MiracleGameManager.Instance.MainPlayerAnimatorController;
            if (null != animator)
            {
                animator.Walk = false;
            }
        }
        else
        {
            DebugUtil.LogError("MiracleGameManager.Instance.m_player is null");
        }
    }

    public void TransportPositionMapIDToServer(Vector2 pos, uint mapID, int monsterID, Proto.RoleTransportType type)
    {
        // Forwards the position, map, monster and transport type to the game manager unchanged.
        MiracleGameManager.Instance.TransportPosition(pos, mapID, monsterID, type);
    }

    public void SwitchChangeScene(int mapID)
    {
        // Prepares first so hanging, movement and skills are stopped before SwitchScenes begins.
        PrepareToTransport(mapID);
        MiracleGameManager.Instance.SwitchScenes((uint)mapID);
    }

    /// <summary>
    /// 获得最近(或随机)的怪物刷新点
    /// </summary>
    public Vector3 GetNearstMonsterPos(int mapId, int monsterId, bool needNear = true)
    {
        // Collects every spawn entry of the monster on that map. pox becomes x, poy becomes z, and
        // y is the player's height.
        Vector3 result = Vector3.zero;
        List<MonsData> monsters = InfoMgr<MapInfo>.Instance.GetInfo(mapId).monsDatas.FindAll(want => want.id == monsterId);
        Transform player = MiracleGameManager.Instance.m_player;
        if (needNear)
        {
            // Near mode keeps the closest spawn under 100 units. If none is closer, the result
            // stays Vector3.zero. Example: spawns 10 and 40 units away return the one at 10.
            float minDis = 100f;
            for (int i = 0; i < monsters.Count; i++)
            {
                Vector3 monsPos = new Vector3(monsters[i].pox, player.transform.position.y, monsters[i].poy);
                float dis = Vector3.Distance(player.transform.position, monsPos);
                if (dis < minDis)
                {
                    minDis = dis;
                    result = monsPos;
                }
            }
        }
        else
        {
            // Integer Random.Range excludes its maximum, so the index runs from 0 to Count-1. With
            // no spawns the index is 0 and the list indexer throws.
            int index = UnityEngine.Random.Range(0, monsters.Count);
            result = new Vector3(monsters[index].pox, player.transform.position.y, monsters[index].poy);
        }
        return result;
    }

    public Vector2 GetRandomMonsterServerPos(MapInfo mapInfo, int monsterId)
    {
        // Picks a random spawn, adds up to ±0.2 of jitter on each axis, and converts the result to
        // server coordinates with Client2ServerLocation.
        List<MonsData> monsters = mapInfo.monsDatas.FindAll(want => want.id == monsterId);
        int index = UnityEngine.Random.Range(0, monsters.Count);
        return Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(monsters[index].pox + UnityEngine.Random.Range(-0.2f, 0.2f), monsters[index].poy + UnityEngine.Random.Range(-0.2f, 0.2f)));
    }

    public Vector3 GetRandomNpcGamePos(float posX, float posY)
    {
        // Places a 2D config point in the world, using posY as z and the player's current height
        // as y.
        return new Vector3(posX, MiracleGameManager.Instance.m_player.transform.position.y, posY);
    }

    /// <summary>
    /// 任务是否需要切换地图
    /// </summary>
    public bool TaskCanChangeMap(TaskInfo task, MiracleEnumType.TaskState state)
    {
        // Ongoing cross-map tasks whose taskParam[1] and [2] are both 0 always switch. Otherwise
        // they switch only when the hero is on neither taskParam[0] nor taskParam[2]. Example:
        // params {3,1,8} on map 5 switch, and on map 8 they do not.
        if (task.taskType == (int)TaskType.Task_Type_Cross_Map && state == MiracleEnumType.TaskState.OnGoing)
        {
            if (task.taskParam[1] == 0 && task.taskParam[2] == 0)
            {
                DebugUtil.Log(" 没有配置 直接切换地图 ");
                return true;
            }
            DebugUtil.Log((MiracleHero.Instance.OnLineHeroRole.mapId != task.taskParam[2]) + " == " + (MiracleHero.Instance.OnLineHeroRole.mapId != task.taskParam[0]));
            return MiracleHero.Instance.OnLineHeroRole.mapId != task.taskParam[2] && MiracleHero.Instance.OnLineHeroRole.mapId != task.taskParam[0];
        }
        DebugUtil.Log(MiracleHero.Instance.OnLineHeroRole.mapId + " == " + task.map);
        // Every other task switches whenever the current map differs from task.map.
        return MiracleHero.Instance.OnLineHeroRole.mapId != task.map;
    }
    #endregion

    #region 点击分支任务
    /// <summary>
    /// TaskClassEnum.UnKnownTask 未知任务，使用服务器发送过来的
    /// </summary>
    /// <param name="task"> 分支任务信息</param>
    public void OnClickBranckTask(TaskInfo task)
    {
        // Routes a branch-task click to the panel or request for its type. Many types first check
        // a FunctionPush unlock and show an error tip instead.
        switch ((TaskType)task.taskType)
        {
            //开启竞技场
            case TaskType.Task_Type_Enter_Arena_Instance:
                // Sends one list request for every arena the hero's level reaches and shows an
                // error tip for every arena above it, so one click can produce several of each.
                foreach (var item in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
                {
                    if (item.lvMin <= MiracleHero.Instance.OnLineHeroRole.level)
                    {
                        Proto.CmdArenaInstanceListReq sreq = new Proto.CmdArenaInstanceListReq();
                        sreq.infoId = item.id;
                        byte[] data = ArenaMessage.Instance.GetData<Proto.CmdArenaInstanceListReq>(sreq);
                        NetClient.Instance.SendData(data);
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091), true);
                    }
                }
                
                break;
            //开启每日活动
            case TaskType.Task_Type_Enter_Activity_Instance://"进入活动副本"
            case TaskType.Task_Type_Enter_Team_Instance:    //"进入各种组队副本"
            case TaskType.Task_Type_Enter_PVP_Instance://"参与PVP活动"
            case TaskType.Task_Type_Pass_Activity_Instance: // "通关活动副本";
            case TaskType.Task_Type_Pass_Team_Instance: //"通关组队副本";
            case TaskType.Task_Type_Pass_PVP_Instance://"通关PK活动一次";
            case TaskType.Task_Type_Pass_ClimbTower_Instance://"通关爬塔副本一次";
                // GetActiveID maps the task to a daily activity id. The daily panel opens on page
                // 1 and then selects that item, or 0 when unmapped.
                int keyparam = this.GetActiveID(task);
                DebugUtil.Log(task.id + " taskParam " + task.taskParam[0] + " active id " + keyparam);
                MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, (daily) =>
                {
                    daily.ShowPanle(1, () =>
                    {
                        daily.LinkFirstSelectItem(keyparam);
                    });
                });
                break;
            //开启对应商店
            case TaskType.Task_Type_Shop_Buy://"购买指定物品1次";
                // Defaults to the treasure mall. Params 2, 3, 4, 6 and 18 each need their own
                // unlock and set UIShopType, and only 4 switches to the black mall. Any other
                // param opens the treasure mall with UIShopType unchanged.
                MiracleEnumType.TotalShopType totalType = MiracleEnumType.TotalShopType.UITreasureMall;
                if (task.taskParam[0] == 2) //钻石商店
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DimondMarket))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                        return;
                    }
                    Singleton<MiracleShopData>.Instance.UIShopType = 2;
                }
                else if (task.taskParam[0] == 3) //灵晶商城
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CyaniteMarket))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                        return;
                    }
                    Singleton<MiracleShopData>.Instance.UIShopType = 3;
                }
                else if (task.taskParam[0] == 4) //黑市
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                        return;
                    }
                    Singleton<MiracleShopData>.Instance.UIShopType = 4;

                    totalType = MiracleEnumType.TotalShopType.UIBlackMall;
                }
                else if (task.taskParam[0] == 6) //积分商店
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.IntegralMarket))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                        return;
                    }
                    Singleton<MiracleShopData>.Instance.UIShopType = 6;
                }
                else if (task.taskParam[0] == 18)//坐骑商店
                {
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseMarket))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                        return;
                    }
                    Singleton<MiracleShopData>.Instance.UIShopType = 18;
                }
                DebugUtil.Log(Singleton<MiracleShopData>.Instance.UIShopType + " " + totalType);
                Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(totalType);
                break;
            case TaskType.Task_Type_Market_Buy: //点击 进入 拍卖行
                Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
                break;
            case TaskType.Task_Type_Pet_LevelUp:
                OpenPetUI(0);
                break;
            case TaskType.Task_Type_Pet_Learn_Skill:
                OpenPetUI(1);
                break;
            case TaskType.Task_Type_Pet_Refine:
                OpenPetUI(1);
                break;
            case TaskType.Task_Type_Join_Guild:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                MiracleAllienceData.Instance.OpenAllience();
                break;

            case TaskType.Task_Type_Horse_LevelUp:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
               
                MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet , Vector3.zero,  (info) =>
                {
                    if (default(MiracleUIPet) !=info)
                    {
                        info.OnBtnHorseClick();                       
                    }
                });
                break;                      
            case TaskType.Task_Type_Pass_Story_Instance_2:
                MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, (instance) =>
                {
                    instance.OpenPanel(1);
                });
                break;
            case TaskType.Task_Type_Make_Equip: //打造武器
                // Without an alliance the alliance panel opens instead of the weapon build view.
                if (!MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    MiracleAllienceData.Instance.OpenAllience(); ;
                }
                else
                {
                    MiracleAllienceData.Instance.OpenAllienceWeaponBuild();
                }               
                break;
            case TaskType.Task_Type_Change_Occupation:
            case TaskType.Task_Type_Occupation_Upgrade:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                // Opens player info and clicks page button 3.
                MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo ,  new Vector3(0.0f, 0.0f, 160.0f) ,(playerInfo)=>{
                    playerInfo.ClickPageEvt(playerInfo.m_BtnPages[3].gameObject);
                      });
                break;
            case TaskType.Task_Type_Occupation_Exchange:
                MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0.0f, 0.0f, 160.0f), (info) => {
                    info.ClickPageEvt(info.m_BtnPages[0].gameObject);
                });
                break;
            case TaskType.Task_Type_EquipPos_Enhance:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                ShowEquipEnhance(0, task.taskParam[0]);
                break;
            case TaskType.Task_Type_Equip_Refine:
                MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse, new Vector3(0f, 0f, 160.0f), (packBack) =>
                {
                    packBack.ShowPage(0);
                });
                break;
        
            case TaskType.Task_Type_Worship:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, (leadbroad) =>
                {
                    leadbroad.FromUIType = MiracleEnumType.UIType.GameUI;
                    leadbroad.ClickPageEvt(leadbroad.m_BtnPages[0].gameObject);
                });
                break;
            case TaskType.Task_Type_Wing_Enhance://古炎圣羽强化(task.taskParam[0])
            case TaskType.Task_Type_Wing_Advance://古炎圣羽进阶(task.taskParam[0])
                // Wings need both the unlock and at least one owned wing; otherwise an error tip
                // shows.
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing)
                    || MiracleHero.Instance.OnLineHeroRole.WingInfo.Count <= 0)
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091), true);
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, (wingControl) =>
                {
                    wingControl.ShowWingControl();
                });
                break;
            case TaskType.Task_Type_EquipPos_PowerOn://武器属性 点亮(task.taskParam[0])	  
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                ShowEquipEnhance(1, task.taskParam[0]);
                break;
            case TaskType.Task_Type_Horse_Advance: //"坐骑进阶（task.taskParam[0]）"
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseStar))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (info) =>
                {
                    if (default(MiracleUIPet) != info)
                    {
                        info.OnBtnHorseClick();
                        info.m_horseManager.ChangeAttrPanel(info.m_horseManager.m_advaBtn);
                    }
                });
                break;
            case TaskType.Task_Type_PetStar:
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAdvance))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                OpenPetUI(2);
                break;
            case TaskType.Task_Type_GuildToast: //参与家族盛宴
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceWine))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                OpenAllenceActivity(5);
                break;
            case TaskType.Task_Type_GuildInstance: //家族怪物入侵
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.MonsterInvasion))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                OpenAllenceActivity(4);
                break;
            case TaskType.Task_Type_GuildManor: //家族领地战
                if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceFighting))
                {
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992), true);
                    return;
                }
                OpenAllenceActivity(6);
                break;
            // These types have no click action.
            case TaskType.Task_Type_EquipPos_Enhance_Sum: //武器总强化
            case TaskType.Task_Type_BlackShop_Buy: //在黑市商城买(task.taskParam[0])任意物品(task.taskParam[1])
            case TaskType.Task_Type_Skill_LevelUp://技能升到(task.taskParam[0]) X级
            case TaskType.Task_Type_Story_Ins_Star: //副本(task.taskParam[0])通关(task.taskParam[1])星
            case TaskType.Task_Type_Collection: //采集
            case TaskType.Task_Type_Cross_Map: // 交通传送
            case TaskType.Task_Type_GuildContribut: //增加家族贡献
            case TaskType.Task_Type_GuildCaravanPay: //缴纳家族物资
            case TaskType.Task_Type_GuildTask: //增加家族任务次数
            case TaskType.Task_Type_HonorLevelUp: //增加家族荣誉等级
            case TaskType.Task_Type_PetGroup: //增加战宠编队人数
            case TaskType.Task_Type_GuildScienceLevelUp: //家族科技升级
            case TaskType.Task_Type_GemNum: //镶嵌宝石
            case TaskType.Task_Type_UseFruit: //使用果实
            case TaskType.Task_Type_ReviveGem: //复活
            case TaskType.Task_Type_GodWingLevel:// 炎翅
            case TaskType.Task_Type_ShieldLevel://盾牌
            case TaskType.Task_Type_HoseEquip:// 座驾
            case TaskType.Task_Type_HoseStar:// 坐骑进阶
            case TaskType.Task_Type_FinishInstance:// 完成副本章节
            case TaskType.Task_Type_UseExpBall://经验球
            case TaskType.Task_Type_HolyVessel://圣器
            case TaskType.Task_Type_EquipStep:
                break;



        }
    }
    //打开家族各种活动
    public void OpenAllenceActivity(int activityPage)
    {
        // Requires alliance membership. Opens alliance info, switches it with OpenOtherActive(4)
        // when present, then opens the activity panel and sets the parent button index to
        // activityPage. Callers here pass 4, 5 or 6.
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            MiracleAllienceData.Instance.OpenAllienceInfo(() =>
            {
                if (null != MiracleAllienceData.Instance.allienceInfo)
                {
                    MiracleAllienceData.Instance.allienceInfo.OpenOtherActive(4);
                }
                MiracleAllienceData.Instance.OpenAllienceActivity(() =>
                {
                    MiracleAllienceData.Instance.allienceActivity.CurParentBtnIndex = activityPage;
                    MiracleAllienceData.Instance.allienceActivity.OpenActivyMenu();
                });
            });
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5266), true);
        }
    }
    //打开战宠
    public void OpenPetUI(int pageIndex)
    {
        // Checks the pet unlock, then opens the pet tab and shows the given page. Callers pass 0
        // for level-up, 1 for learn skill and refine, and 2 for pet star.
        if (! MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn, true);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (uiPet) =>
        {
            if (null != uiPet)
            {
                uiPet.OnBtnPetClick();
                uiPet.petControler.RefreshPanel(true);
                uiPet.petControler.ShowPetPage(pageIndex);
            }
        });
    }

    public void ShowEquipEnhance(int type, int pos)
    {
        // Returns quietly when the enhance info is missing. Otherwise it sets showOccupation to
        // the hero's own occupation, selects the body position cast from pos, stores type as
        // LinkPage, and clicks page button 2. Callers pass 0 for enhance and 1 for power-on.
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0.0f, 0.0f, 160.0f), (player) =>
        {
            if (null == player.m_enhanceInfo)
            {
                return;
            }
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            player.SetSelectBodyPos((Proto.BodyPosition)pos);
            player.LinkPage = type;
            player.ClickPageEvt(player.m_BtnPages[2].gameObject);
        });
    }
    public int GetActiveID(TaskInfo type)
    {
        // Translates task type and taskParam[0] into a daily activity id through fixed tables;
        // unlisted params give 0. Example: Pass_Team_Instance with param 2 returns 10, and with
        // param 5 returns 0.
        TaskType tp = (TaskType)type.taskType;
        switch (tp)
        {
            //"进入活动副本"
            case TaskType.Task_Type_Enter_Activity_Instance:
            case TaskType.Task_Type_Pass_Activity_Instance:
                int k = type.taskParam[0];
                switch (k)
                {
                    case 1:
                        return 4;
                    case 2:
                        return 5;
                    case 3:
                        return 6;
                    case 4:
                        return 9;
                    case 5:
                        return 33;
                }
                break;
            //"进入各种组队副本"
            case TaskType.Task_Type_Enter_Team_Instance:
            case TaskType.Task_Type_Pass_Team_Instance:
                switch (type.taskParam[0])
                {
                    case 1:
                        return 2;
                    case 2:
                        return 10;
                    case 3:
                        return 4;
                    case 4:
                        return 5;
                    case 6:
                        return 28;
                }
                break;
            //"参与PVP活动"

            case TaskType.Task_Type_Enter_PVP_Instance:
            //"通关PK活动一次
            case TaskType.Task_Type_Pass_PVP_Instance:
                int k2 = type.taskParam[0];
                if (k2 == 1)
                {
                    return 8;
                }
                break;
            //参与竞技场活动
            case TaskType.Task_Type_Enter_Arena_Instance:
                int k3 = type.taskParam[0];
                if (k3 == 1)
                {
                    return 3;
                }
                break;
            //"通关爬塔副本一次";
            case TaskType.Task_Type_Pass_ClimbTower_Instance:
                return 7;

        }
        return 0;
    }


    #endregion

    #region 任务升级引导

    private MiracleTaskLevelUpGride levelUpGride;
    public MiracleTaskLevelUpGride LevelUpGride
    {
        get
        {
            // Found lazily on the GameUI's "HotKey" child once both the game manager and GameUI
            // exist. Until then it stays null, so callers must check it.
            if (null == levelUpGride
                && null != MiracleGameManager.Instance
                && null != MiracleGameManager.Instance.GameUI)
            {
                levelUpGride = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTaskLevelUpGride>(MiracleGameManager.Instance.GameUI.transform.FindChild("HotKey").gameObject);
            }

            return levelUpGride;
        }
    }
    /// <summary>
    /// 控制升级一键引导界面的显示与隐藏
    /// </summary>
    /// <param name="isShow"></param>
    public void ControlLeveUpShow(bool isShow)
    {
        // Acts only when the requested state differs from the panel's active state, opening with
        // OpenMenu or hiding with OnClickHendMenu(null). Repeating the same value does nothing.
        if (null != this.LevelUpGride && isShow != this.LevelUpGride.gameObject.activeInHierarchy)
        {
            if (isShow)
            {
                this.LevelUpGride. OpenMenu();
            }
            else
            {
                this.LevelUpGride.OnClickHendMenu(null);
            }
        }      
    }
    #endregion
}
