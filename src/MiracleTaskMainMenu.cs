/*
 * Runs the task window: a left column of category buttons, one per TaskShowInfo row, with child
 * buttons for each branch task, and one of three right-hand panels picked by taskClass: story or
 * branch detail, the bounty list with star boxes and refresh controls, or the guild building task.
 * The fields taskClass, taskId, curSubBtnIndex and marketChild are shared state. Tag clicks in
 * SelectTagBtn set them, ReFreshMainMenuTasks reads taskClass to fill a panel, and TaskMove with
 * DelayToGo act on taskId. InitInfo caches every label and button and must run before any panel
 * update, so each public refresh entry calls it first. The button prefabs load asynchronously, so
 * work that needs them is passed as a callback into InitBranchItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Proto;
using Net;
using UnityEngine;

public class MiracleTaskMainMenu : MonoBehaviour
{
    /// <summary>
    /// Only HaveCompleteRewardTask reads this, comparing it against refreshLab's colour. The
    /// components are Unity's 0..1 RGB floats.
    /// </summary>
    Color normalColor = new Color(0.7254902f, 0.56078434f, 0.4117647f);
    Color grayColor = new Color(0.2784314f, 0.26666668f, 0.2627451f);
    /// <summary>
    /// Maps a branch task id to its child button under the branch parent's Tween node. SubInit
    /// destroys and rebuilds it on every call, and CheckBranchTaskNeedFresh compares its keys with
    /// HeroTask.CurTaskDic.
    /// </summary>
    Dictionary<int, GameObject> BranchTaskItemList = new Dictionary<int, GameObject>();
    /// <summary>
    /// Maps a TaskShowInfo id to its parent button. SubInit fills it only while it is empty, so the
    /// parent buttons are built once per component. Indexing it with TaskShowID.BranchTask needs
    /// that row to exist in TaskShowInfo.
    /// </summary>
    Dictionary<int, GameObject> AllTaskItemList = new Dictionary<int, GameObject>();

    /// <summary>
    /// The task category whose panel is shown. It is compared with TaskClassEnum values, and
    /// HidenMenu and the UpdateJuQing fallback set it back to 1.
    /// </summary>
    int taskClass = 1;
    /// <summary>
    /// The task that the Go, commit and bounty buttons act on. It starts at -1, panel updates
    /// overwrite it, and UpdateBuildingTask sets it to 0 when there is no building task.
    /// </summary>
    int taskId = -1;
    /// <summary>
    /// Keeps its value between calls. The CollectObjectNum branch of DelayToGo passes whatever
    /// value it already holds to StartTaskMove.
    /// </summary>
    Vector3 targetPos = Vector3.zero;
    /// <summary>
    /// When false, ReFreshRewardTask sends a paid refresh at once without the confirm or exchange
    /// box. StateChange is the only setter.
    /// </summary>
    bool needShowTips = true;
    GameObject buildingObj;
    UILabel buildingTitleLab;
    UILabel buildingTargetLab;
    UILabel buildingContentLab;
    UILabel buildingMoneyLab;
    UILabel buildingExpLab;
    UILabel buildingContirLab;
    UILabel buildingAllenceMoneyLab;
    /// <summary>
    /// Four header objects of the building panel, shown or hidden together by IsBuildingTaskFinish.
    /// </summary>
    GameObject[] buildingTipsObj;
    List<GameObject> building_RewardList;
    GameObject buildingGoBtn;
    UILabel buildingRingLab;

    GameObject dramaObj;
    UILabel targetLab;
    UILabel contentLab;
    UILabel moneyLab;
    UISprite expIconSpr;
    UILabel expLab;
    UISprite taskStates;
    /// <summary>
    /// Holds a branch task id, not a position: GetSubIndexByBranckTaskID and SelectTagBtn store
    /// task ids here and use it as a BranchTaskItemList key. 0 means no branch task is picked.
    /// </summary>
    [HideInInspector]
    public int curSubBtnIndex = 0;
    /// <summary>
    /// Holds the TaskShowInfo id of the selected parent button, parsed from its "M_" name.
    /// </summary>
    [HideInInspector]
    public int curParBtnIndex = 0;
    List<GameObject> drama_RewardList;
    GameObject dramaGoBtn;
    GameObject dramaCommitBtn;

    GameObject rewardObj;
    UILabel rExpLab;
    UILabel rTargetLab;
    UILabel rProgressLab;
    UILabel rStarLab;
    Transform rewardStartParent;
    GameObject rRefreshObj;
    GameObject rfinishObj;
    UILabel rTimeCutDownLab;
    UILabel rRefreshCostLab;
    /// <summary>
    /// The five bounty slots Task_Bright_01..05. UpdateXuanShang keeps a task in the same slot
    /// across refreshes.
    /// </summary>
    List<MiracleTaskMainMenuItem> bountyList;
    GameObject receiveBtn;
    GameObject abandonBtn;
    GameObject commitBtn;
    GameObject goBtn;
    GameObject refreshBtn;
    GameObject completeBtn;
    UILabel refreshLab;
    /// <summary>
    /// The highlighted branch child button. Its child named "GameObject" is the highlight that gets
    /// toggled, and null means no child is highlighted.
    /// </summary>
    GameObject marketChild;
    /// <summary>
    /// reward_RewardList, reward_AnimList, reward_ItemIDList and reward_NeedList run in parallel:
    /// index i is star box i, created in RewardSubInit from the i-th const entry.
    /// </summary>
    List<UISprite> reward_RewardList;
    List<Animator> reward_AnimList;
    List<int> reward_ItemIDList;
    List<int> reward_NeedList;
    UISlider rStarProcessSpr;
    /// <summary>
    /// Set in SubInit. Until then ResetParBtnPos does nothing.
    /// </summary>
    UITable parItemParentTrans;
    //小分支Item
    GameObject parTaskItem = null;
    /// <summary>
    /// parTaskItem, subBranchTaskItem and taskRewardTask are prefabs loaded from UI asset bundles.
    /// A null value means not loaded yet, and InitBranchItem and InitRewardBranchItem test exactly
    /// that before loading.
    /// </summary>
    GameObject subBranchTaskItem = null;
    GameObject taskRewardTask = null;
    /// <summary>
    /// Set at the end of InitInfo so that later InitInfo calls return at once.
    /// </summary>
    bool haveInit;
    /// <summary>
    /// refreshFree is display text for a free refresh. refreshCost and refreshMoneyType come from
    /// the constId33 entry, parsed in InitInfo.
    /// </summary>
    string refreshFree;
    int refreshCost;
    int refreshMoneyType;
    /// <summary>
    /// Realtime timestamp of the last accepted bounty button press, used by TaskOperation to drop
    /// presses less than 0.3 s apart.
    /// </summary>
    float lastClickTime = 0f;


    /// <summary>
    /// Stored by DelayToGo so that ConfirmExit, which runs later from a confirm box callback, knows
    /// which instance to enter.
    /// </summary>
    int instanceId;

    Transform myTrans;
    /// <summary>
    /// The star value of the last constId184 entry. It divides the star count in UpdateStarInfo and
    /// caps the box checks in OnClickGetStars.
    /// </summary>
    int rewardMaxStar;
    public void TaskMove()
    {
        // Handler of the Go buttons. Each branch checks that the task is accepted and has a table
        // row, then starts PrepareToTransport for its map. The caravan class instead closes the
        // window and opens the caravan UI. Every other path then parks the window far off-screen
        // and calls DelayToGo, which does the real move once moving is allowed.
        if (MiracleHero.Instance.OnLineHeroRole.isInStory)
        {
            return;
        }
        // Alliance tasks are checked against HeroAllence.CurTaskDic and GuildTaskInfo. Every other
        // class is checked against HeroTask.CurTaskDic and TaskInfo.
        if (taskClass == (int)MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            if (!MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskId))
            {
                DebugUtil.Log("HeroAllence you have not accept this task " + " taskClass " + taskClass + " taskId " + taskId);
                return;
            }

            GuildTaskInfo infoAllience = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

            if (infoAllience == null)
            {
                return;
            }
            MiracleTaskMoveControl.Instance.PrepareToTransport(infoAllience.map);
        }
        else if (taskClass == (int)MiracleEnumType.TaskClassEnum.TractTask)
        {          
            // Caravan tasks end here: DelayToGo is not called and the position is not changed.
            HidenMenu();            
            MiracleAllienceData.Instance.OpenAllienceCaravan();
            return;
        }
        else
        {
            // DelayToGo indexes CurTaskDic[taskId] without a check, so this membership test must
            // come before it.
            if (!MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(taskId))
            {
                DebugUtil.Log("HeroTask you have not accept this task " + taskClass + " taskId " + taskId);
                return;
            }

            TaskInfo info = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);

            if (info == null)
            {
                return;
            }
            // A level-limited or locked task opened from the task window shows the level-up hint
            // and error text 5093, then closes. From anywhere else it carries on to transport and
            // DelayToGo, where the same state shows the error again.
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit ||
                 MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
            {
                DebugUtil.Log("state " + MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state + " IsTaskLock " + MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock());
                if (MiracleTaskMoveControl.Instance.IsClickWindowTask)
                {
                    MiracleTaskMoveControl.Instance.ControlLeveUpShow(true);
                    MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5093));
                    HidenMenu();
                    return;
                }
            }
            MiracleTaskMoveControl.Instance.PrepareToTransport(info.map);
        }

        if (MiracleHero.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
        // OpenFlower here is paired with CoroutineCloseFlower in DelayToGo, which runs once moving
        // is allowed.
        MiracleUIManager.Instance.OpenFlower();
        // x = 5000 moves the window out of view while DelayToGo may still be retrying. HidenMenu
        // and ShowMenu() put it back at zero.
        transform.localPosition = new Vector3(5000f, 0, 0);
        DelayToGo();
    }

    public void DelayToGo()
    {
        // Sends the player toward the task's goal once TaskCanMove allows it. Non-alliance tasks
        // open a feature panel for several OnGoing task types, or change map, or walk to an NPC or
        // monster on the current map. Alliance tasks fly or walk to a monster or hand off to
        // AllienceTaskMove. Most branches return early, so HidenMenu at the end runs only for the
        // paths that fall through.
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            // Three retries are queued when moving is not yet allowed and none are pending. The
            // first retry that succeeds cancels the rest below. delayTimes needs at least three
            // entries.
            if (IsInvoking("DelayToGo"))
                return;
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }
        if (IsInvoking("DelayToGo"))
        {
            CancelInvoke("DelayToGo");
        }
        // Runs only after moving is allowed, closing what TaskMove opened with OpenFlower.
        MiracleUIManager.Instance.CoroutineCloseFlower();

        if (taskClass != (int)MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            #region 除去战盟任务其他类型的任务

            // Every CurTaskDic[taskId] lookup below depends on TaskMove's membership check.
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);

            if (task == null)
            {
                return;
            }

            // For an OnGoing task, these types open the UI where the task is done instead of
            // moving, and each returns before HidenMenu. Only the taskClass 5 branch closes the
            // window itself.
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                // taskClass 5 tasks of any type except 37 close the window, then either publish a
                // ClickTask guide event when taskisguide is 1 or go to OnClickBranckTask.
                if (task.taskClass == 5 && task.taskType != 37)
                {
                    HidenMenu();
                    if (task.taskisguide == 1)
                    {
                        MiracleEventCenter.Instance.Publish(null, new MiracleNewGuideEvt(NewGuideConditionType.ClickTask,
                            task.id));
                        return;
                    }
                    MiracleTaskMoveControl.Instance.OnClickBranckTask(task);
                    return;
                }
                if (task.taskType == (int)MiracleEnumType.TaskType.UpgradeWing || task.taskType == (int)MiracleEnumType.TaskType.StrengthenWing)
                {
                    // Wing tasks need an equipped wing: with CurrentWingInfo null, error text 5084
                    // is shown and no panel opens.
                    if (MiracleHero.Instance.OnLineHeroRole.CurrentWingInfo == null)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5084));
                        DebugUtil.Log("you have no wing");
                        return;
                    }
                    MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, (wingControl) =>
                    {
                        wingControl.ShowWingControl();
                    });
                    return;
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.UpgradeEquipment || task.taskType == 11)
                {
                    // Opens the player info panel and clicks its second page button (index 1) from
                    // the panel's ready callback, so the click happens only after the panel
                    // exists.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), (info) =>
                    {
                        info.ClickPageEvt(info.m_BtnPages[1].gameObject);
                    });
                    return;
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.UpgradeFashionExp || task.taskType == 14)
                {
                    // These tasks need the Tranfer function pushed. Otherwise error 5091 is shown
                    // and nothing opens. The panel then opens on page index 3.
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Tranfer))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5091));
                        return;                        
                    }
                    MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), (playerInfo) =>
                    {
                        playerInfo.ClickPageEvt(playerInfo.m_BtnPages[3].gameObject);                        
                    });
                    return;
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.ActiveRankGet || task.taskType == (int)MiracleEnumType.TaskType.CompeteGet)
                {
                    // activeID is worked out before ShowPanel, so both nested callbacks capture a
                    // fixed value. LinkFirstSelectItem runs only after ShowPanle(1) reports it is
                    // done.
                    int activeID = MiracleTaskMoveControl.Instance.GetActiveID(task);
                    MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero, (daily) =>
                    {
                        daily.ShowPanle(1, () =>
                        {
                            daily.LinkFirstSelectItem(activeID);
                        });
                    });

                    return;
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.DailyCopyTask)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, (instance) =>
                    {
                       
                        instance.OpenPanel(1);
                    });
                    return;
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.PetStar)
                {
                    // Pet star tasks need the HorseStar function pushed, or error 992 is shown.
                    // Once the panel is up, its horse tab and the advanced attribute page are
                    // opened.
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.HorseStar))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(992));
                        return;                       
                    }

                    MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (info) =>
                    {
                        if (info != null)
                        {
                            info.OnBtnHorseClick(null);
                            info.m_horseManager.ChangeAttrPanel(info.m_horseManager.m_advaBtn);
                        }
                    });
                    return;
                }
            }
            // Map changes take priority over the same-map handling below, except for an OnGoing
            // task of taskType 5, which falls through to it.
            if (MiracleTaskMoveControl.Instance.TaskCanChangeMap(task, MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state))
            {
                if (task.taskType != 5 || MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state != MiracleEnumType.TaskState.OnGoing)
                {
                    // Even when the map can change, a level-limited or locked task stops here with
                    // error 5093.
                    if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit ||
                MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5093));

                        return;
                    }
                    if (task.taskClass == (int)MiracleEnumType.TaskClassEnum.Bounty && MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
                    {
                        #region 打怪的悬赏任务
                        // An OnGoing bounty flies to the nearest monster of id taskParam[0]: the
                        // client x/z position is turned into server map coordinates and sent as a
                        // Monster transport with the fly-boot flag set.
                        Vector3 monsterPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.taskParam[0], false);
                        Vector2 serverPos = ToolHelper.Instance.Client2ServerLocation(new Vector2(monsterPos.x, monsterPos.z), task.map);
                        MiracleUIManager.Instance.OpenFlower();
                        MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                        MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(serverPos, (uint)task.map, task.taskParam[0], RoleTransportType.RoleTransportType_Monster);

                        return;
                        #endregion
                    }

                    DebugUtil.Log("cur map " + MiracleHero.Instance.OnLineHeroRole.mapId + " target map " + task.map);
                    // Any other task that can change map travels to task.map and closes the
                    // window.
                    MiracleTaskMoveControl.Instance.ChangeToTargetMap(task.map, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                    HidenMenu();
                    return;
                }

            }

            // The same-map handling: a level-limited or locked task shows 5093, a Completed task
            // goes to its hand-in, and an OnGoing task moves according to taskType. Each branch
            // ends at HidenMenu.
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit ||
                MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5093));
            }
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.Completed)
            {


                #region 完成任务

                // Completed bounties do nothing here.
                if (task.taskClass != (int)MiracleEnumType.TaskClassEnum.Bounty)
                {
                    // A nonzero commitDirShowChat stops movement with true instead of walking.
                    // Otherwise the player walks to a random position near the task's end NPC on
                    // task.map.
                    if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].commitDirShowChat != 0)
                    {
                        MiracleTaskMoveControl.Instance.taskID = taskId;
                        MiracleTaskMoveControl.Instance.StopTaskMove(true);
                    }
                    else
                    {
                        NpcData npc = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas.Find(want => want.id == task.endNpc);

                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId + "  " + targetPos);
                        MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                    }
                }

                #endregion

            }
            else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                #region 点击前往
                // The NPC choice depends on the type: Talking uses endNpc on task.map,
                // GetMissionFrstNode uses startNpc on task.map, and TransMap reads the map id from
                // taskParam[2] and the NPC id from taskParam[1].
                if (task.taskType == (int)MiracleEnumType.TaskType.Talking)
                {
                    NpcData npc = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas.Find(want => want.id == task.endNpc);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId + "  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.GetMissionFrstNode)
                {

                    NpcData npc = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas.Find(want => want.id == task.startNpc);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId + "  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.TransMap)
                {
                    NpcData npc = InfoMgr<MapInfo>.Instance.GetInfo(task.taskParam[2]).npcDatas.Find(want => want.id == task.taskParam[1]);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId + " npc.id  " + npc.id + " targetPos  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.KillMonsterNum ||
                    task.taskType == (int)MiracleEnumType.TaskType.CopyKillMonstr)
                {
                    DebugUtil.Log("打怪数量不够,继续 finghting");
                    // Kill tasks walk to the nearest monster of id taskParam[0] on task.map. Here
                    // the third argument is true, while the bounty fly path passes false.
                    targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.taskParam[0], true);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.CollectObjectNum)
                {
                    DebugUtil.Log("收集物品数量不够,继续 finghting");
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.CopyInstanceTask &&
                    MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].taskClass != 5)
                {
                    // A player in a team who is not marked as temporarily away first gets a
                    // confirm box. Confirming runs ConfirmExit, which leaves the team for a while
                    // and then enters the instance.
                    if (MiracleTeamMessage.Instance.IsHaveTeam && !MiracleTeamMessage.Instance.IsTeamMemberTempLeave(MiracleHero.Instance.OnLineHeroRole.roleID))
                    {
                        // Stored because ConfirmExit runs later from the box callback and enters
                        // the instance by this id.
                        instanceId = task.id;

                        if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(task.taskParam[0]))
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
                            {
                                // The prompt text embeds the name of the instance's map, looked up
                                // from the StoryInstanceInfo entry's mapId in BigMapInfo.
                                BigMapInfo bmInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<StoryInstanceInfo>.Instance.InfoDic[task.taskParam[0]].mapId);
                                string showStr = MiracleLanguageManager.Instance.GetText(excelId.langId777, MiracleLanguageManager.Instance.GetText(bmInfo.nameLanID));
                                box.ShowBox(showStr, ConfirmExit);
                            });
                        }
                        else
                        {
                            // With no StoryInstanceInfo row for taskParam[0], no box is shown and
                            // ConfirmExit runs at once.
                            Debug.LogError("story err   " + task.taskParam[0]);
                            ConfirmExit();
                        }

                    }
                    else
                    {
                        // Outside a team, or while temporarily away, the instance is entered
                        // directly, but only when its StoryInstanceInfo row exists.
                        StoryInstanceInfo storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(task.taskParam[0]);

                        if (storyInfo == null)
                        {
                            Debug.LogError("story err   " + task.taskParam[0]);
                            return;
                        }

                        MiracleTaskMoveControl.Instance.EnterInstance(task.id);
                    }
                }
                else if (task.taskType == (int)MiracleEnumType.TaskType.Escort)
                {
                    // Escort tasks walk to the NPC whose id is taskParam[0] on task.map.
                    NpcData npc = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas.Find(want => want.id == task.taskParam[0]);

                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);

                    DebugUtil.Log(taskId + "37 采集任务 npc.id  " + npc.id + " targetPos  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.NromalTask);
                }
                #endregion

            }
            #endregion
        }
        else
        {
            GuildTaskInfo info = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

            if (info == null)
            {
                return;
            }


            // Alliance tasks: a task that is not Completed moves only when it is OnGoing with
            // target 3 or 5. Any other state or target just closes the window at the end.
            if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state != MiracleEnumType.TaskState.Completed)
            {
                if (MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
                {
                    if (info.target == 3 || info.target == 5)
                    {
                        #region 打怪的战盟任务
                        MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceTask;
                        targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(info.map, info.param[0], true);
                        // A monster within 5 units on the current map is walked to, for example at
                        // a distance of 3.2. A farther one, or one on another map, is reached with
                        // a fly-boot transport in server coordinates using the GuildBuildTask
                        // transport type.
                        if (info.map == MiracleHero.Instance.OnLineHeroRole.mapId && Vector3.Distance(targetPos, MiracleGameManager.Instance.m_player.transform.localPosition) <= 5)
                        {
                            MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId, MiracleEnumType.TaskClassEnum.AllienceTask);
                        }
                        else
                        {
                            Vector2 serverPos = ToolHelper.Instance.Client2ServerLocation(new Vector2(targetPos.x, targetPos.z), info.map);
                            MiracleUIManager.Instance.OpenFlower();
                            MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                            MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.taskType;
                            MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(serverPos, (uint)info.map, info.param[0], RoleTransportType.RoleTransportType_GuildBuildTask);
                        }

                        #endregion
                    }
                }
            }
            else
            {
                // A completed task (a talk task always is) walks to its end NPC, who takes it in.
                MiracleTaskManager.Instance.AllienceTaskMove(taskId);
            }
        }

        // Reached by the alliance paths and by the non-alliance paths that did not return early
        // above.
        HidenMenu();
    }

    public void ConfirmExit()
    {
        // The temporary-leave request is sent before EnterInstance, so the server sees the player
        // marked as away when the instance entry follows.
        CmdTeamTmpLeaveReq request = new CmdTeamTmpLeaveReq();
        byte[] Data = Message<TeamTmpLeaveReqMessage>.Instance.GetData<CmdTeamTmpLeaveReq>(request);
        NetClient.Instance.SendData(Data, true);
        MiracleTaskMoveControl.Instance.EnterInstance(instanceId);
    }

    public int GetTaskShowID()
    {
        // Maps the current taskClass to the TaskShowID that keys AllTaskItemList. An unlisted
        // class falls back to MainTask.
        switch (taskClass)
        {
            case (int)MiracleEnumType.TaskClassEnum.NromalTask: return (int)MiracleEnumType.TaskShowID.MainTask;
            case (int)MiracleEnumType.TaskClassEnum.Bounty: return (int)MiracleEnumType.TaskShowID.RewardTask; ;
            case (int)MiracleEnumType.TaskClassEnum.Guide: return (int)MiracleEnumType.TaskShowID.GuideTask; ;
            case (int)MiracleEnumType.TaskClassEnum.AllienceTask: return (int)MiracleEnumType.TaskShowID.AllienceTask;
            case (int)MiracleEnumType.TaskClassEnum.BranchTask: return (int)MiracleEnumType.TaskShowID.BranchTask;
            case (int)MiracleEnumType.TaskClassEnum.TractTask: return (int)MiracleEnumType.TaskShowID.TractTask;
        }
        return (int)MiracleEnumType.TaskShowID.MainTask;
    }

    public void ShowSelectTaskPar()
    {
        // Highlights the parent button of the current class. SubInit names both the button root
        // and its inner Item child "M_<id>", so Find(root.name) returns the clickable child that
        // SetlastSelectTagBtn works on.
        int showID = GetTaskShowID();
        if (AllTaskItemList.ContainsKey(showID))
        {

            SetlastSelectTagBtn(AllTaskItemList[showID].transform.Find(AllTaskItemList[showID].name).gameObject);
           
        }

        // When a class other than branch is selected, the branch subtree is collapsed by setting
        // its Tween node's y scale to 0 and deactivating it.
        if (showID != (int)MiracleEnumType.TaskShowID.BranchTask)
        {
            GameObject tweenGo = AllTaskItemList[(int)MiracleEnumType.TaskShowID.BranchTask].transform.Find("Tween").gameObject;
            if (tweenGo.gameObject.activeInHierarchy)
            {
                tweenGo.transform.localScale = new Vector3(1f, 0f, 1f);
                tweenGo.SetActive(false);
            }
        }
    }

    public void ShowMenu(int showTaskType)
    {
        // Opens the window on one category and rebuilds the branch list before filling the panel.
        taskClass = showTaskType;
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UITaskMian);
        NGUITools.SetActive(this.gameObject, true);
        ReFreshMainMenuTasks(true);      
    }

    public void ShowMenu(int showTaskType,int taskID)
    {
        // Opens the window on a branch task: once the branch buttons are rebuilt, the callback
        // reselects the parent and then the child for taskID. GetSubIndexByBranckTaskID runs
        // SelectTagBtn, which refreshes the panel.
        taskClass = showTaskType;
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UITaskMian);
        NGUITools.SetActive(this.gameObject, true);
        InitBranchItem(() => 
        {

            ShowSelectTaskPar();
            GetSubIndexByBranckTaskID(taskID);

            // If the selected child is still hidden, its Tween parent is activated. When that
            // parent has been scaled to y 0, the sibling button named M_6 plays its UIPlayTween
            // forward.
            if (taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask && marketChild != null && !marketChild.gameObject.activeInHierarchy)
            {
                marketChild.transform.parent.gameObject.SetActive(true);
                if (marketChild.transform.parent.localScale.y == 0)
                {
                    UIPlayTween uiPtween = marketChild.transform.parent.parent.Find("M_6").GetComponent<UIPlayTween>();
                    if (null != uiPtween)
                    {
                        uiPtween.Play(true);
                    }
                }
            }

        
        });

    }

    public void ShowMenu()
    {
        // During task pathfinding, the window opens on the class of the task being followed, if
        // that task is still in CurTaskDic.
        if (MiracleTaskMoveControl.Instance.TaskPathFinding)
        {
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleTaskMoveControl.Instance.taskID))
            {
                taskClass = MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleTaskMoveControl.Instance.taskID].taskClass;
            }
        }
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UITaskMian);
        NGUITools.SetActive(this.gameObject, true);
        // TaskMove parks the window at x = 5000, so a window reopened without HidenMenu in between
        // is moved back to zero here.
        if (transform.localPosition != Vector3.zero)
        {
            UnityEngine.Debug.LogError("Set Task Main Menu Pos Vect3 Zero");
            transform.localPosition = Vector3.zero;
        }
        // Rebuilds the lists and panel, then sets which parent buttons are visible.
        ReFreshMainMenuTasks(true);
        UpDataRewardShow();
    }

    public void InitInfo()
    {
        // Looks up and caches every label, button and slot of the three panels, binds their click
        // handlers, reads the refresh cost and starts loading the button and star-box prefabs.
        // haveInit is set before those loads finish, so the list building can complete after
        // InitInfo returns.
        if (haveInit)
        {
            return;
        }

        myTrans = transform;

        #region 剧情 

        dramaObj = myTrans.Find("DramaTask").gameObject;

        targetLab = dramaObj.transform.Find("UI_TaskAimsBG/Label").GetComponent<UILabel>();
        contentLab = dramaObj.transform.Find("Label_Drama").GetComponent<UILabel>();

        moneyLab = dramaObj.transform.Find("ItemReward/UI_TaskCoinBG/Label").GetComponent<UILabel>();
        expLab = dramaObj.transform.Find("ItemReward/UI_TaskEXPBG/Label").GetComponent<UILabel>();
        expIconSpr = dramaObj.transform.Find("ItemReward/UI_TaskEXPBG/Sprite").GetComponent<UISprite>();
        taskStates = dramaObj.transform.Find("UI_TaskAimsBG/Sprite").GetComponent<UISprite>();

        drama_RewardList = new List<GameObject>();
        // Reward slots are the children named "1" to "5" under ItemReward. Only these five can be
        // shown, so ShowJuQingRewardItems shows at most five items.
        for (int i = 1; i < 6; ++i)
        {
            drama_RewardList.Add(dramaObj.transform.Find("ItemReward/" + i).gameObject);
        }

        dramaObj.SetActive(false);
        dramaObj.transform.localPosition = Vector3.zero;
        #endregion



        #region 建设任务
        buildingObj = myTrans.Find("BuildingTask").gameObject;
        buildingTitleLab = buildingObj.transform.Find("TaskDataData/Label_TaskName").GetComponent<UILabel>();
        buildingTargetLab = buildingObj.transform.Find("UI_TaskAimsBG/Label").GetComponent<UILabel>();
        buildingContentLab = buildingObj.transform.Find("Label_Drama").GetComponent<UILabel>();

        buildingMoneyLab = buildingObj.transform.Find("TaskDataData/Rewards/UI_TaskCoinBG/Label").GetComponent<UILabel>();
        buildingExpLab = buildingObj.transform.Find("TaskDataData/Rewards/UI_TaskEXPBG/Label").GetComponent<UILabel>();
        buildingContirLab = buildingObj.transform.Find("TaskDataData/Rewards/UI_TaskContriBG/Label").GetComponent<UILabel>();
        buildingAllenceMoneyLab = buildingObj.transform.Find("TaskDataData/Rewards/UI_TaskMoneyBG/Label").GetComponent<UILabel>();
        buildingRingLab = buildingObj.transform.Find("TaskDataData/Label_Process/Label_Process").GetComponent<UILabel>();

        buildingGoBtn = transform.Find("BuildingTask/TaskDataData/BtnGoTo").gameObject;
        UIButton buildingBtn = buildingGoBtn.GetComponent<UIButton>();
        // The building panel's Go button shares TaskMove with the story panel's Go button.
        // TaskMove branches on taskClass.
        EventDelegate.Add(buildingBtn.onClick, new EventDelegate.Callback(TaskMove));

        building_RewardList = new List<GameObject>();
        for (int i = 1; i < 6; ++i)
        {
            building_RewardList.Add(buildingObj.transform.Find("TaskDataData/Rewards/" + i).gameObject);
        }

        // These four headers are shown or hidden together by IsBuildingTaskFinish.
        buildingTipsObj = new GameObject[4];
        buildingTipsObj[0] = buildingObj.transform.Find("Label_TaskReward").gameObject;
        buildingTipsObj[1] = buildingObj.transform.Find("UI_TaskRewardBG").gameObject;
        buildingTipsObj[2] = buildingObj.transform.Find("Label_DramaTitle").gameObject;
        buildingTipsObj[3] = buildingObj.transform.Find("UI_DramaTitleBG").gameObject;

        buildingObj.SetActive(false);
        buildingObj.transform.localPosition = Vector3.zero;
        #endregion
        #region 悬赏任务


        rewardObj = myTrans.Find("BountyTask").gameObject;

        rExpLab = rewardObj.transform.Find("Task_Right/UI_TaskEXPBG/Label").GetComponent<UILabel>();
        rTargetLab = rewardObj.transform.Find("Task_Right/UI_TaskAimsBG/Label").GetComponent<UILabel>();
        rProgressLab = rewardObj.transform.Find("Task_Right/Label_Progress/Label_ProgressNum").GetComponent<UILabel>();
        rStarLab = rewardObj.transform.Find("Task_Right/UI_TaskRewardBG/Sprite02/Label").GetComponent<UILabel>();
        rewardStartParent = rewardObj.transform.Find("Task_Right/UI_TaskRewardBG").transform;

        rTimeCutDownLab = rewardObj.transform.Find("Task_Left/Refresh/UI_TimeBG/Num_Countdown").GetComponent<UILabel>();
        rRefreshCostLab = rewardObj.transform.Find("Task_Left/Refresh/UI_SpendingBG/Label").GetComponent<UILabel>();
        rRefreshObj = rewardObj.transform.Find("Task_Left/Refresh").gameObject;
        rfinishObj = rewardObj.transform.Find("Task_Left/Finish_Label").gameObject;

        // A click on the background shelter closes any open item detail popup.
        UIEventListener.Get(myTrans.Find("Task_MainBG/UIShelter").gameObject).onClick = MiracleTaskMoveControl.Instance.CloseItemDetial;




        bountyList = new List<MiracleTaskMainMenuItem>();
        // The slots are found by the names Task_Bright_01 to Task_Bright_05. Each item's InitInfo
        // runs once here.
        for (int i = 1; i < 6; ++i)
        {
            GameObject obj = rewardObj.transform.Find("Task_Left/Task/Task_Bright_0" + i).gameObject;
            MiracleTaskMainMenuItem mainMenuItem = ToolHelper.Instance.GetComponentNeed<MiracleTaskMainMenuItem>(obj);
            mainMenuItem.InitInfo();
            bountyList.Add(mainMenuItem);
        }

        rStarProcessSpr = rewardObj.transform.Find("Task_Right/UI_TaskRewardBG/Line").GetComponent<UISlider>();

        receiveBtn = rewardObj.transform.Find("Task_Right/ReceiveBtn").gameObject;
        abandonBtn = rewardObj.transform.Find("Task_Right/AbondonBtn").gameObject;
        commitBtn = rewardObj.transform.Find("Task_Right/CommitBtn").gameObject;
        goBtn = rewardObj.transform.Find("Task_Right/GoBtn").gameObject;
        // The four bounty buttons share TaskOperation, which picks the action by comparing the
        // GameObject's name, so these object names must stay as they are.
        UIEventListener listener = UIEventListener.Get(receiveBtn);
        listener.onClick = TaskOperation;
        listener = UIEventListener.Get(abandonBtn);
        listener.onClick = TaskOperation;
        listener = UIEventListener.Get(commitBtn);
        listener.onClick = TaskOperation;
        listener = UIEventListener.Get(goBtn);
        listener.onClick = TaskOperation;

        refreshBtn = rewardObj.transform.Find("Task_Left/Refresh/UI_Refresh_Btn").gameObject;
        refreshLab = refreshBtn.transform.Find("Label").GetComponent<UILabel>();
        listener = UIEventListener.Get(refreshBtn);
        listener.onClick = ReFreshRewardTask;

        completeBtn = rewardObj.transform.Find("Task_Left/Refresh/UI_Completed_Btn").gameObject;
        // Binds the one-key finish button, whose cost is worked out in OnClickUseDimondComplete.
        UIEventListener.Get(completeBtn).onClick = OnClickUseDimondComplete;

        UIEventListener.Get(myTrans.Find("Task_MainBG/BtnClose").gameObject).onClick = HidenMenu;

        dramaGoBtn = myTrans.Find("DramaTask/UI_Btn").gameObject;
        UIButton button = dramaGoBtn.GetComponent<UIButton>();
        EventDelegate.Add(button.onClick, new EventDelegate.Callback(TaskMove));
        dramaCommitBtn = myTrans.Find("DramaTask/UI_BtnComplete").gameObject;

        UIButton commitButton = dramaCommitBtn.GetComponent<UIButton>();
        // The story panel's commit button hands in a finished branch task. UpdateJuQing decides
        // whether it or the Go button is visible.
        EventDelegate.Add(commitButton.onClick, new EventDelegate.Callback(OnClickCommitBranckTask));

        rewardObj.SetActive(false);

        rewardObj.transform.localPosition = Vector3.zero;
        #endregion

        refreshFree = MiracleLanguageManager.Instance.GetText(610);

        // The constId33 entry is "moneyType|cost". For example "2|50" gives refreshMoneyType 2 and
        // refreshCost 50. Both parts must parse as ints.
        string[] costs = InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId33).constdata.Split('|');

        refreshMoneyType = int.Parse(costs[0]);

        refreshCost = int.Parse(costs[1]);
        // The currency icon beside the cost label follows refreshMoneyType.
        rRefreshCostLab.transform.parent.transform.Find("Sprite").GetComponent<UISprite>().spriteName = MiracleShopData.Instance.GetItemCoinNameByItem(refreshMoneyType);


        // Both calls may finish later, after their prefab loads complete.
        InitBranchItem();
        InitRewardBranchItem();



        haveInit = true;

    }


    public void UpDataRewardShow()
    {
        // Shows the alliance, bounty, caravan and guide parent buttons only when the hero has that
        // kind of task or the matching function is pushed. The table is then re-laid out because
        // the visible rows changed.
        InitInfo();
        if (null != GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.AllienceTask))
        {
            GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.AllienceTask).gameObject.SetActive(MiracleHero.Instance.OnLineHeroRole.HeroAllence.IsHaveGuildTask(1));
        }
        if (null != GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.RewardTask))
        {
            GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.RewardTask).gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.OfferReward));
        }
        if (null != GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.TractTask))
        {
            GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.TractTask).gameObject.SetActive(MiracleHero.Instance.OnLineHeroRole.HeroTask.IsHaveAllenceCaravan);
        }

        // Each Guide task in CurTaskDic sets the guide button again, so the last Guide entry
        // visited decides whether it shows.
        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {
            if (item.Value.taskClass == (int)MiracleEnumType.TaskClassEnum.Guide)
            {
                if (null != GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.GuideTask))
                {
                    GetTaskBtnByShowTassID((int)MiracleEnumType.TaskShowID.GuideTask).gameObject.SetActive(isShow(item.Key));
                }
            }
        }
        ResetParBtnPos();
    }
    public void ReFreshMainMenuTasks(bool  needInitBranchItem = false)
    {
        // Fills the panel for the current taskClass, optionally after rebuilding the branch
        // buttons. haveInit is always true after InitInfo, so only needInitBranchItem controls the
        // rebuild.
        InitInfo();
        if (haveInit)
        {
            if (needInitBranchItem)
            {
                InitBranchItem( () => {
                    ShowSelectTaskPar();
                });
            }
        }

        switch (taskClass)
        {
            case (int)MiracleEnumType.TaskClassEnum.Bounty:
                {

                    // When function 391 is not pushed, its condition text is shown and the method
                    // returns without drawing the bounty panel or running
                    // CheckBranchTaskNeedFresh.
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(391))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(391));
                        return;
                    }

                    UpdateXuanShang();
                    // Outside a guide step, a forceRefreshTime from an earlier day makes the
                    // client ask for a forced bounty refresh each time the bounty panel opens.
                    if (!MiracleNewGuidelManerger.Instance.IsInStep() &&
                        !MiracleTime.Instance.IsSameDay((uint)MiracleHero.Instance.OnLineHeroRole.HeroTask.forceRefreshTime))
                    {

                        DebugUtil.Log("悬赏任务 not in the same day  force refresh");
                        MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(RefreshRewardTaskType.RefreshRewardTaskType_Force);
                    }

                    break;
                }
            // Normal, guide and branch tasks all use the story panel, as does any class not
            // listed.
            case (int)MiracleEnumType.TaskClassEnum.NromalTask:
            case (int)MiracleEnumType.TaskClassEnum.Guide:
            case (int)MiracleEnumType.TaskClassEnum.BranchTask:
                {
                    dramaObj.SetActive(true);
                    rewardObj.SetActive(false);
                    buildingObj.SetActive(false);
                    UpdateJuQing();
                    break;
                }
            case (int)MiracleEnumType.TaskClassEnum.AllienceTask:
                {
                    dramaObj.SetActive(false);
                    rewardObj.SetActive(false);
                    buildingObj.SetActive(true);
                    UpdateBuildingTask();
                    break;
                }
            default:
                {
                    dramaObj.SetActive(true);
                    rewardObj.SetActive(false);
                    buildingObj.SetActive(false);
                    UpdateJuQing();
                    break;
                }
        }
        CheckBranchTaskNeedFresh();
    }


    //  当前显示的分支任务列表 和 痛真实任务数据不符合 就要全部刷新一波了
    public void CheckBranchTaskNeedFresh()
    {
        // Rebuilds the branch buttons when any shown button's task id has left CurTaskDic. It
        // checks only removals: a new branch task that has no button yet does not trigger a
        // rebuild here.
        bool needFresh = false;
        foreach (var item in BranchTaskItemList)
        {
            if (!MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(item.Key))
            {
                DebugUtil.Log("Cur Branch Task Dont Have Task ID " + item.Key);
                needFresh = true;
                break;
            }
        }

        if (needFresh)
        {
            InitBranchItem(() => {
                ShowSelectTaskPar();
            });
        }

    }

    public void UpdateJuQing()
    {
        // Picks the task for the story panel. For the branch class that is the task whose id is
        // curSubBtnIndex, else the first task of the window's branch list, else the first task of
        // class 1. For other classes it is the first CurTaskDic entry of that class, in dictionary
        // order. It then fills labels, rewards, state mark and buttons.
        MiracleTaskInfo info = null;
        if (taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask)
        {
            foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
            {
                if (item.Value.taskClass == taskClass && item.Key == curSubBtnIndex)
                {
                    info = item.Value;

                   
                    curSubBtnIndex = item.Key;

                    // Highlights the button of the chosen branch task. If it has none, the branch
                    // buttons are rebuilt and the parent reselected.
                    if (null != GetSubIndexByBranckTaskID())
                    {
                        SetSelectChildBtnState(GetSubIndexByBranckTaskID());
                    }else
                    {
                        InitBranchItem(() => {
                            ShowSelectTaskPar();
                        })  ;                   
                    }

                   

                    break;
                }
            }
            if (info == null)
            {
                // When the stored id no longer matches, the first entry of
                // GetWindowShowBranchTaskList becomes the selection and its id goes into
                // curSubBtnIndex.
                List<MiracleTaskInfo> taskInfoList = MiracleHero.Instance.OnLineHeroRole.HeroTask.GetWindowShowBranchTaskList;
                if (taskInfoList.Count > 0)
                {
                    info = taskInfoList[0];
                    curSubBtnIndex = taskInfoList[0].id;

             
                    if (null != GetSubIndexByBranckTaskID())
                    {
                        SetSelectChildBtnState(GetSubIndexByBranckTaskID());
                    }
                    else
                    {
                        InitBranchItem(() => {
                            ShowSelectTaskPar();
                        });
                    }
                }

            }
            if (info == null)
            {
                // With no branch task at all, the panel falls back to class 1 and its parent
                // button is highlighted.
                taskClass = 1;
                foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
                {
                    if (item.Value.taskClass == taskClass)
                    {
                        info = item.Value;
                        break;
                    }
                }

                ShowSelectTaskPar();
            }
        }
        else
        {
            foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
            {
                if (item.Value.taskClass == taskClass)
                {
                    info = item.Value;
                    break;
                }
            }
        }

        // With no task found and a branch id still stored, the story panel is hidden. With
        // curSubBtnIndex 0, nothing is changed.
        if (info == null)
        {
            if (curSubBtnIndex != 0)
            {
                DebugUtil.Log("任务 cant find");
                if (dramaObj.activeInHierarchy)
                {
                    dramaObj.SetActive(false);
                }
                return;
            }
        }
        else
        {
            if (!dramaObj.activeInHierarchy)
            {
                dramaObj.SetActive(true);
            }

            taskId = info.id;
            // The move control's taskID is left alone while TaskPathFinding is set.
            if (!MiracleTaskMoveControl.Instance.TaskPathFinding)
            {
                MiracleTaskMoveControl.Instance.taskID = taskId;
            }

            TaskInfo tempInfo = InfoMgr<TaskInfo>.Instance.GetInfo(info.id);

            // The caravan task shows the contribution it can earn with the contribution icon,
            // while other tasks show exp. The sprite is reassigned only when it differs.
            if (tempInfo.id == MiracleHero.Instance.OnLineHeroRole.HeroTask.caravanTaskID)
            {
                if (!expIconSpr.spriteName.Equals("UI_ContributionIcon"))
                {
                    expIconSpr.spriteName = "UI_ContributionIcon";
                }
                expLab.text = MiracleHero.Instance.OnLineHeroRole.HeroAllence.CaravanCanGetContribution.ToString();
            }
            else
            {
                if (!expIconSpr.spriteName.Equals("UI_ExpIcon"))
                {
                    expIconSpr.spriteName = "UI_ExpIcon";
                }
                expLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.expItemId, tempInfo.expAward);
            }


            // The coin slot is hidden when coinAward is 0. ShowJuQingRewardItems reads that active
            // state, so this line must run before it.
            moneyLab.transform.parent.gameObject.SetActive(tempInfo.coinAward > 0);
            moneyLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, tempInfo.coinAward);

            targetLab.text = MiracleTaskMoveControl.Instance.GetTaskCurState(info);
            contentLab.text = MiracleTaskMoveControl.Instance.GetTaskDetail(tempInfo);

            ShowJuQingRewardItems(taskId);
            ShowCurStates(info.state);

            // Non-branch tasks and Talking tasks always show Go. Other branch tasks swap Go for
            // the commit button once they are Completed.
            if (info.taskClass != (int)MiracleEnumType.TaskClassEnum.BranchTask || info.taskType == (int)MiracleEnumType.TaskType.Talking)
            {
                dramaGoBtn.SetActive(true);
                dramaCommitBtn.SetActive(false);
            }
            else
            {
                dramaGoBtn.SetActive(info.state != MiracleEnumType.TaskState.Completed);
                dramaCommitBtn.SetActive(info.state == MiracleEnumType.TaskState.Completed);
            }

        }
    }


    public void ShowJuQingRewardItems(int taskID)
    {
       
        // Lays out the exp slot, the coin slot if active, and up to five item slots in one row.
        // itemsCount comes from rewardItemsCount and is indexed in step with itemsID.
        int[] itemsID = MiracleTaskMoveControl.Instance.GetTaskRewardItemsID(taskID);
        int[] itemsCount = MiracleTaskMoveControl.Instance.rewardItemsCount;

        int itemNum = 0;
        if (itemsID != null)
        {
            itemNum = itemsID.Length;
        }

        int startNum = 1; //exp玩家永远有
        if (moneyLab.transform.parent.gameObject.activeSelf)//  coin jinbi 可能没有
        {
            startNum++;
        }

        float pos = 0f;
        float offset = 120f;

        // Picks the row start and spacing from the number of visible slots. Totals outside 2 to 7
        // keep pos 0 and offset 120. Example: exp, coin and two items make 4, so pos is -180, coin
        // sits at -60, and the items at 60 and 180.
        switch (itemNum + startNum)
        {
            case 2:
                pos = -60;
                break;
            case 3:
                pos = -100;
                offset = 100;
                break;
            case 4: pos = -180; break;
            case 5: pos = -180; break;
            case 6: pos = -260; break;
            case 7: pos = -220; offset = 120; break;
        }

        // The coin slot is always placed one step after exp, even while hidden. Items start after
        // it only when it is active (startNum 2), otherwise at the coin slot's position.
        expLab.transform.parent.localPosition = new Vector3(pos, 0, 0);
        moneyLab.transform.parent.localPosition = new Vector3(pos + offset, 0, 0);

        // Slots beyond itemNum are hidden. Shown slots are refilled and repositioned on every
        // call.
        for (int i = 0; i < 5; ++i)
        {
            if (i < itemNum)
            {
                if (!drama_RewardList[i].activeInHierarchy)
                {
                    drama_RewardList[i].SetActive(true);
                }
                UpdateRewardItemInfo(drama_RewardList[i], itemsID[i], itemsCount[i], 1);
                drama_RewardList[i].transform.localPosition = new Vector3(pos + offset * (i + startNum), 0f, 0f);
            }
            else
            {
                drama_RewardList[i].SetActive(false);
            }
        }
    }

    public void UpdateRewardItemInfo(GameObject go, int itemId, int count, int rewardType)
    {

        // The object name encodes the item id and reward type, for example "1001-1". It is set
        // before the ItemInfo check, so an unknown item still renames the slot but keeps its old
        // icon.
        go.name = itemId.ToString() + "-" + ((int)rewardType).ToString();

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (itemInfo == null)
        {
            return;
        }
        UISprite icon = go.transform.Find("UI_Icon").GetComponent<UISprite>();

       

        ToolHelper.Instance.SetAtlasAndIconByIconType(itemInfo, icon);
        var go1 = icon.transform.FindChild("UI_PetLock");
        if (go1 != null)
        {
            // The UI_PetLock child, if the icon has one, shows only for items whose atlasType is
            // 1.
            go1.gameObject.SetActive((itemInfo.atlasType == 1 ? true : false));
        }

        icon.spriteName = itemInfo.icon;

        UILabel countlab = go.transform.Find("Label").GetComponent<UILabel>();
        // A count of 1 shows no number.
        countlab.text = count == 1 ? string.Empty : count.ToString();

        // The quality frame is UI_Icon/Sprite when that exists, otherwise the slot's own Sprite
        // child.
        UISprite quality = go.transform.Find("UI_Icon/Sprite") == null ? go.transform.Find("Sprite").GetComponent<UISprite>() : go.transform.Find("UI_Icon/Sprite").GetComponent<UISprite>();
        ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, quality);

        UIEventListener.Get(go).onClick = MiracleTaskMoveControl.Instance.ShowItemDetial2;
    }

    public void ShowCurStates(MiracleEnumType.TaskState state)
    {
        // Completed shows mark 03. OnGoing and lvLimit both show mark 02. Any other state disables
        // the sprite, and the next call enables it again first.
        if (!taskStates.enabled)
        {
            taskStates.enabled = true;
        }

        if (state == MiracleEnumType.TaskState.Completed)
        {
            taskStates.spriteName = "UI_TaskMark_03";
        }
        else if (state == MiracleEnumType.TaskState.OnGoing)
        {
            taskStates.spriteName = "UI_TaskMark_02";
        }
        else if (state == MiracleEnumType.TaskState.lvLimit)
        {
            taskStates.spriteName = "UI_TaskMark_02";
        }
        else
        {
            if (taskStates.enabled)
            {
                taskStates.enabled = false;
            }
        }
    }

    public GameObject GetTaskBtnByShowTassID(int showTaskID)
    {

        // Returns null before SubInit has built the parent buttons, so callers check for null.
        if (AllTaskItemList.ContainsKey(showTaskID))
        {
            return AllTaskItemList[showTaskID];
        }
        return null;
    }

    public void InitBranchItem(Action finishDel = null)
    {
        // Makes sure both button prefabs are loaded, then runs SubInit with finishDel. If either
        // is missing, the parent prefab is loaded again. When the child prefab is already present
        // SubInit runs in that callback, otherwise the child prefab is loaded next and SubInit
        // runs in its callback, so finishDel runs once per call.
        if (null == parTaskItem || null == subBranchTaskItem )
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TaskParBtn", MiracleEnumType.TargetType.UI, typeof(GameObject), asset =>
            {


                parTaskItem = asset as GameObject;

                if (null != subBranchTaskItem)
                {
                    SubInit(finishDel);
                }

                if (null == subBranchTaskItem)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TaskSubBtn", MiracleEnumType.TargetType.UI, typeof(GameObject), asset1 =>
                    {
                        subBranchTaskItem = asset1 as GameObject;

                        SubInit(finishDel);
                    });
                }                

            });

            
        }else
        {
            SubInit(finishDel);
        }

    }

    public  void SubInit(Action del)
    {
        // Parent buttons are built only once, while AllTaskItemList is empty. Branch child buttons
        // are destroyed and rebuilt on every call from GetWindowShowBranchTaskList.
        if (AllTaskItemList.Count == 0)
        {
            List<int> idList = new List<int>();
            List<string> name = new List<string>();

            parItemParentTrans = transform.Find("SubPanel/Table").GetComponent<UITable>();

            List<TaskShowInfo> allTaskShowInfo = InfoMgr<TaskShowInfo>.Instance.InfoDic.Values.ToList();

            // Ascending by sortID: a row with sortID 3 comes before one with 7. The subtraction
            // would overflow only for sortIDs far apart near int limits.
            allTaskShowInfo.Sort((TaskShowInfo a, TaskShowInfo b) =>
            {
                return a.sortID - b.sortID;
            });

            for (int i = 0; i < allTaskShowInfo.Count; i++)
            {
                idList.Add(allTaskShowInfo[i].id);
                name.Add(MiracleLanguageManager.Instance.GetText(allTaskShowInfo[i].name));
            }

            for (int i = 0; i < idList.Count; i++)
            {
                GameObject item = UnityEngine.Object.Instantiate(parTaskItem) as GameObject;
                item.transform.parent = parItemParentTrans.transform;
                item.transform.localScale = Vector3.one;

                // The root and its Item child are both named "M_<id>": SelectTagBtn parses the id
                // after the underscore, and ShowSelectTaskPar finds the child by the root's name.
                item.name = "M_" + idList[i];
                // Every parent starts without the bright highlight. SetlastSelectTagBtn turns it
                // on for the selected one.
                item.transform.FindChild("Item/UI_Bright").gameObject.SetActive(false);

                GameObject goo = item.transform.Find("Item").gameObject;
                goo.name = "M_" + idList[i];
                goo.transform.Find("Label").GetComponent<UILabel>().text = name[i];

                goo.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = name[i];
                UIEventListener listener = UIEventListener.Get(goo);
                listener.onClick = SelectTagBtn;

                AllTaskItemList.Add(idList[i], item);
            }
        }

        List<int> allianidList = new List<int>();
        List<string> allianname = new List<string>();

        List<MiracleTaskInfo> taskInfoList = MiracleHero.Instance.OnLineHeroRole.HeroTask.GetWindowShowBranchTaskList;

        for (int i = 0; i < taskInfoList.Count; i++)
        {
            allianidList.Add(taskInfoList[i].id);
            // Each child button's label is the task's content text, made from its TaskInfo row.
            allianname.Add(MiracleTaskMoveControl.Instance.GetTaskContent(InfoMgr<TaskInfo>.Instance.GetInfo(taskInfoList[i].id), false));

        }



        // Child buttons go under the branch parent's Tween node, so collapsing that node hides
        // them all.
        Transform tweenTrans = AllTaskItemList[(int)MiracleEnumType.TaskShowID.BranchTask].transform.Find("Tween").transform;

        foreach (var item in BranchTaskItemList)
        {
            NGUITools.Destroy(item.Value);
        }

        BranchTaskItemList.Clear();

        for (int i = 0; i < allianidList.Count; i++)
        {
            GameObject item = UnityEngine.Object.Instantiate(subBranchTaskItem) as GameObject;
            item.transform.parent = tweenTrans.transform;
            item.transform.localScale = Vector3.one;
            // Children are stacked 60 units apart: the third one (i = 2) sits at y = -120.
            item.transform.localPosition = new Vector3(0f, -60 * i, 0);

            // The "S_" prefix sends SelectTagBtn to its child-button path, and the id after it
            // becomes curSubBtnIndex.
            item.name = "S_" + allianidList[i];

            UIEventListener listener = UIEventListener.Get(item);
            listener.onClick = SelectTagBtn;

            item.transform.Find("Label").GetComponent<UILabel>().text = allianname[i];
            item.transform.Find("GameObject/Label").GetComponent<UILabel>().text = allianname[i];
            BranchTaskItemList.Add(allianidList[i], item);
        }

        foreach (var item in AllTaskItemList)
        {
            // Each parent button is visible only while the hero has a task of that row's
            // taskClass, per IsHaveTaskByClass.
            item.Value.SetActive(MiracleTaskMoveControl.Instance.IsHaveTaskByClass(InfoMgr<TaskShowInfo>.Instance.GetInfo(item.Key).taskClass));
        }

        ResetParBtnPos();

        if (null != del)
        {
            del.Invoke();
        }
    }


    public void InitRewardBranchItem()
    {
        // Loads the star box prefab once and then builds the boxes. InitInfo's guard means
        // RewardSubInit runs once per component.
        if (null == taskRewardTask)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_TaskRewardTask", MiracleEnumType.TargetType.UI, typeof(GameObject), asset1 =>
            {
                taskRewardTask = asset1 as GameObject;
                RewardSubInit();
            });
        }
        else
        {
            RewardSubInit();
        }

    }

    public void RewardSubInit()
    {
        // constId184 is a '|' list of "star#itemId#count" entries in rising star order, and the
        // last entry's star becomes rewardMaxStar. reward_NeedList has six slots, so at most six
        // entries fit.
        string[] starBoxState = InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId184).constdata.Split('|');
        rewardMaxStar = int.Parse(starBoxState[starBoxState.Length - 1].Split('#')[0]);

        // 272 / rewardMaxStar is float division. With a max of 100 the unit is 2.72, so the box at
        // 50 stars sits at -45 + 136 = 91. A max star of 0 gives an infinite unit.
        float unit = (272f / rewardMaxStar);


        reward_ItemIDList = new List<int>();
        reward_RewardList = new List<UISprite>();
        reward_AnimList = new List<Animator>();
        reward_NeedList = new List<int>() { 0, 0, 0, 0, 0, 0 };

        for (int i = 0; i < starBoxState.Length; i++)
        {
            GameObject item = UnityEngine.Object.Instantiate(taskRewardTask) as GameObject;
            item.transform.parent = rewardStartParent.transform;
            item.transform.localScale = Vector3.one;

            string[] num = starBoxState[i].Split('#');
            int star = int.Parse(num[0]);
            // Each box is placed along the progress line by its star value, so its spot matches
            // where the slider fill reaches that star count.
            reward_NeedList[i] = star;
            item.transform.localPosition = new Vector3(-45f + unit * star, 26f, 0f);

            UILabel numLab = item.transform.Find("Label_Num01").GetComponent<UILabel>();
            numLab.text = num[0];

            UILabel lab = item.transform.Find("Icon/Label_count").GetComponent<UILabel>();
            lab.text = "X" + num[2];

            UISprite icon = item.transform.Find("Icon").GetComponent<UISprite>();
            icon.spriteName = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(num[1])).icon;
            // The item and its icon are named by index ("0", "1", ...). OnClickGetStars parses the
            // clicked icon's name back into that index.
            item.name = i.ToString();
            icon.gameObject.name = item.name;

            UIEventListener listener = UIEventListener.Get(icon.gameObject);
            listener.onClick = OnClickGetStars;
            reward_RewardList.Add(icon);
            reward_AnimList.Add(icon.GetComponent<Animator>());
            reward_ItemIDList.Add(int.Parse(num[1]));
        }
        UpdateStarInfo();
    }

    public void ResetParBtnPos()
    {
        // Forces the UITable to lay out its visible rows at once and resets the scroll view, so
        // hidden rows leave no gaps. It does nothing before SubInit has set the table.
        if (null != parItemParentTrans)
        {
            parItemParentTrans.repositionNow = true;
            parItemParentTrans.Reposition();
            parItemParentTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }

    }

    GameObject lastSelectTagBtn;

    public void SetlastSelectTagBtn(GameObject go)
    {
        // Deselects the previous parent button, playing its UIPlayTween if the tween target is
        // active and turning off its bright and deco animation, then highlights the new one.
        // Passing the current button again keeps it selected without replaying anything.
        if (lastSelectTagBtn != null && lastSelectTagBtn != go)
        {
            UIPlayTween ui = lastSelectTagBtn.gameObject.GetComponent<UIPlayTween>();
            if (ui.tweenTarget.activeInHierarchy)
            {
                ui.Play(true);
            }
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(false);
            ToolHelper.Instance.UIBtnTweenAnim(lastSelectTagBtn.transform.FindChild("Deco01").gameObject, lastSelectTagBtn.transform.FindChild("Deco02").gameObject, false);
        }
        lastSelectTagBtn = go;
        if (lastSelectTagBtn != null)
        {
            lastSelectTagBtn.transform.FindChild("UI_Bright").gameObject.SetActive(true);
            ToolHelper.Instance.UIBtnTweenAnim(lastSelectTagBtn.transform.FindChild("Deco01").gameObject, lastSelectTagBtn.transform.FindChild("Deco02").gameObject, true);
        }
    }

    /// <summary>
    /// The bounty slot that is selected at present. ShowXuanShangDetail and UpdateXuanShang swap
    /// it, calling OnNormal on the old slot and OnSelcet on the new one.
    /// </summary>
    [HideInInspector]
    public MiracleTaskMainMenuItem  curItem;
    public void SetSelectChildBtnState(GameObject go)
    {
        // Moves the child highlight from marketChild to go. A null go only clears the old
        // highlight.
        if (null != marketChild)
        {
            marketChild.transform.Find("GameObject").gameObject.SetActive(false);
        }
        marketChild = go;
     
        if (null != marketChild)
        {
            marketChild.transform.Find("GameObject").gameObject.SetActive(true);
        }


    }

    public void GetSubIndexByBranckTaskID(int taskID)
    {
        // Selects the child button of a branch task through SelectTagBtn, which also refreshes the
        // panel. Ids without a button are ignored.
        if (BranchTaskItemList.ContainsKey(taskID))
        {
            curSubBtnIndex = taskID;
            SelectTagBtn(BranchTaskItemList[taskID]);
        }
    }


    public GameObject GetSubIndexByBranckTaskID()
    {
        // Returns the button of the stored branch task id, or null when it has none.
        if (BranchTaskItemList.ContainsKey(curSubBtnIndex))
        {
            return BranchTaskItemList[curSubBtnIndex];
        }
        return null;
    }
    //click the right btn change danMianTu and pos
    public void SelectTagBtn(GameObject go)
    {
        // Splits the button name at '_'. "M" (any case) means a parent button and any other prefix
        // means a branch child button. The part after it must parse as an int.
        string[] idArry = go.name.Split('_');

        if (idArry[0].Equals("M", StringComparison.OrdinalIgnoreCase))
        {
            SetlastSelectTagBtn(go);
            curParBtnIndex = int.Parse(idArry[1]);
            if(marketChild != null)
            {
                marketChild.transform.Find("GameObject").gameObject.SetActive(false);
                marketChild = null;
                
            }            
            // Selecting a parent sets taskClass from that TaskShowInfo row. Returning to the
            // branch parent restores the highlight of the branch task still held in
            // curSubBtnIndex.
            taskClass = InfoMgr<TaskShowInfo>.Instance.GetInfo(curParBtnIndex).taskClass;
            if (taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask && curSubBtnIndex > 0)
            {
                SetSelectChildBtnState(GetSubIndexByBranckTaskID());
            }

        }
        else
        {

            SetSelectChildBtnState(go);    
                    
                    
      
            if (marketChild == null)
            {
                marketChild = go;
                marketChild.transform.Find("GameObject").gameObject.SetActive(true);
            }
            else
            {
                marketChild.transform.Find("GameObject").gameObject.SetActive(false);
                marketChild = go;
                marketChild.transform.Find("GameObject").gameObject.SetActive(true);
            }

            // Selecting a child always switches to the branch category and stores the child's task
            // id, then highlights the branch parent.
            curParBtnIndex = (int)MiracleEnumType.TaskShowID.BranchTask;
            taskClass = InfoMgr<TaskShowInfo>.Instance.GetInfo(curParBtnIndex).taskClass;
            curSubBtnIndex = int.Parse(idArry[1]);
            ShowSelectTaskPar();
        }

        DebugUtil.Log("1剧情人物2悬赏任务3引导4转职 5支线 6战盟任务 7商队 taskClass " + taskClass + " curSubBtnIndex " + curSubBtnIndex);
        // Both kinds of click end by redrawing the panel for the new selection and closing any
        // item detail.
        ReFreshMainMenuTasks();
        MiracleTaskMoveControl.Instance.CloseItemDetial(null);
    }

    public void OnClickCommitBranckTask()
    {
        // Same order as the bounty commit button: the move control gets taskId first, movement
        // stops, and then the task is committed.
        MiracleTaskMoveControl.Instance.taskID = taskId;
        MiracleTaskMoveControl.Instance.StopTaskMove(false);
        MiracleTaskMoveControl.Instance.CommitTaskFinish();
    }

    /// <summary>
    /// 悬赏任务的接口.
    /// </summary>
    
    public void UpdateXuanShang()
    {
        // Gathers the accepted bounty (its CurTaskDic entry must be class 2) and every Bounty
        // entry in AllTaskDic, then shows them in the five slots. Tasks already in a slot stay
        // there, and the rest fill the free slots in ascending slot order. Example: if slot 2
        // still holds a listed task, the others go to slots 0, 1, 3 and 4.
        Dictionary<int, MiracleTaskInfo> rewardTaskList = new Dictionary<int, MiracleTaskInfo>();

        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID) &&
            MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID].taskClass == 2)
        {
            rewardTaskList.Add(MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID, MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID]);
        }

        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroTask.AllTaskDic)
        {
            if (item.Value.taskClass == (int)MiracleEnumType.TaskClassEnum.Bounty) //悬赏
            {
                rewardTaskList.Add(item.Key, item.Value);
            }
        }


        dramaObj.SetActive(false);
        rewardObj.SetActive(true);
        buildingObj.SetActive(false);

        // The slot indexes not yet taken. Each slot that keeps its task is removed, and the
        // leftover tasks are written to the remaining indexes in order.
        List<int> unReceiveList = new List<int>() { 0, 1, 2, 3, 4 };

        for (int i = 0; i < bountyList.Count; i++)
        {                 
            if (rewardTaskList.ContainsKey(bountyList[i].TaskID))
            {

                bountyList[i].UpdateInfo(rewardTaskList[bountyList[i].TaskID], this);
                rewardTaskList.Remove(bountyList[i].TaskID);
                unReceiveList.Remove(i);
            }
        }        

        int m = 0;

        foreach (var item in rewardTaskList)
        {
            bountyList[unReceiveList[m]].UpdateInfo(item.Value, this);
            m++;
        }

        // A one-shot request to select the accepted bounty's slot. It is cleared before use, so it
        // applies to a single redraw.
        if (MiracleTaskMoveControl.Instance.needShowCurRewardTask)
        {
            MiracleTaskMoveControl.Instance.needShowCurRewardTask = false;

            MiracleTaskMainMenuItem item = null;

            for (int i = 0; i < bountyList.Count; i++)
            {
                if (bountyList[i].TaskID == MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID)
                {
                    item = bountyList[i];
                    break;
                }
            }

            if (null != item)
            {
                if (null != curItem)
                {
                    curItem.OnNormal();
                }             
                curItem = item;
                curItem.OnSelcet();
            }

        }

        // Keeps the current selection's buttons in sync. With nothing selected, the first slot
        // selects itself.
        if (null != curItem)
        {
            taskId = curItem.TaskID;
            UpdateRewardBtnsState(taskId, curItem.curProcess);
        }else
        {
            bountyList[0].SelectThisItem();
        }

        // With no bounties finished yet, any slot at curProcess 2 makes the client ask the server
        // for the task list again.
        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks == 0)
        {
            bool needFreshTask = false;
            for (int i = 0; i < bountyList.Count; i++)
            {
                if (bountyList[i].curProcess == 2)
                {
                    needFreshTask = true;
                    break;
                }
            }

            if (needFreshTask)
            {
                MiracleTaskMoveControl.Instance.SendRoleTaskReq();
            }
        }
    }

    public void ShowXuanShangDetail(int id, MiracleTaskMainMenuItem item)
    {

        // Moves the selection to item, makes its task the target of the bounty buttons, and
        // updates the exp label and buttons.
        if (null != curItem && curItem != item)
        {
            curItem.OnNormal();
        }

        curItem = item;
        curItem.OnSelcet();

        taskId = id;
        TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(id);
        if (taskInfo != null)
        {
            rExpLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.expItemId, taskInfo.expAward);
        }        
        UpdateRewardBtnsState(id, item.curProcess);
    }

    public void UpdateRewardBtnsState(int id, int curProcess)
    {
        // Shows "finished/total", for example "3/10". From 10 finished bounties on, the refresh
        // area gives way to the finish label and every action button hides.
        UpdateStarInfo();

        rProgressLab.text = MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks  + "/" +
            MiracleHero.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks.ToString();

        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks >= 10)
        {
            ShowRefreshObj(false);
        }
        else
        {
            ShowRefreshObj(true);
        }

        // Button rules: at least 10 finished or curProcess 2 shows none; curProcess 3 shows
        // commit; the accepted bounty shows abandon and go; any other slot shows receive only
        // while no bounty is accepted (curRewardTaskID is 0 or less).
        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks >= 10 || curProcess == 2)
        {
            NGUITools.SetActive(abandonBtn, false);
            NGUITools.SetActive(receiveBtn, false);
            NGUITools.SetActive(commitBtn, false);
            NGUITools.SetActive(goBtn, false);
        }
        else if (curProcess == 3)
        {
            NGUITools.SetActive(abandonBtn, false);
            NGUITools.SetActive(receiveBtn, false);
            NGUITools.SetActive(commitBtn, true);
            NGUITools.SetActive(goBtn, false);
        }
        else if (id == MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID)
        {
            NGUITools.SetActive(abandonBtn, true);
            NGUITools.SetActive(receiveBtn, false);
            NGUITools.SetActive(commitBtn, false);
            NGUITools.SetActive(goBtn, true);
        }
        else
        {
            NGUITools.SetActive(abandonBtn, false);
            NGUITools.SetActive(commitBtn, false);
            NGUITools.SetActive(goBtn, false);

            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID > 0)
            {
                NGUITools.SetActive(receiveBtn, false);
            }
            else
            {
                NGUITools.SetActive(receiveBtn, true);
            }
        }


        MiracleTaskInfo tinfo = null;

        // The goal text comes from the CurTaskDic entry when there is one, else from AllTaskDic. A
        // finished bounty, or one whose progress has reached its total, shows the done text
        // instead.
        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(id))
        {
            tinfo = MiracleHero.Instance.OnLineHeroRole.HeroTask.CurTaskDic[id];
        }
        else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.AllTaskDic.ContainsKey(id))
        {
            tinfo = MiracleHero.Instance.OnLineHeroRole.HeroTask.AllTaskDic[id];
        }

        if (tinfo != null)
        {
            rTargetLab.text = MiracleTaskMoveControl.Instance.GetTaskCurState(tinfo);
            TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(tinfo.id);
            if (taskInfo != null)
            {
                rExpLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.expItemId, taskInfo.expAward);
            }

            if ((tinfo as MiracleTaskInfo).taskClass == (int)MiracleEnumType.TaskClassEnum.Bounty)
            {
                if (tinfo.isFinish)
                {
                    rTargetLab.text = MiracleLanguageManager.Instance.GetText(LangTypeId.DoneXuanshang);
                }
                else if (tinfo.curProcess >= tinfo.totalProcess)
                {
                    rTargetLab.text = MiracleLanguageManager.Instance.GetText(LangTypeId.DoneXuanshang);
                }
            }
        }



    }



    public void ShowRefreshObj(bool isSHow)
    {
        // The refresh area and the finish label are never shown together. SetActive is called only
        // when the state changes.
        if (isSHow)
        {
            if (!rRefreshObj.activeInHierarchy)
            {
                rRefreshObj.SetActive(true);
            }

            if (rfinishObj.activeInHierarchy)
            {
                rfinishObj.SetActive(false);
            }
        }
        else
        {
            if (rRefreshObj.activeInHierarchy)
            {
                rRefreshObj.SetActive(false);
            }

            if (!rfinishObj.activeInHierarchy)
            {
                rfinishObj.SetActive(true);
            }
        }
    }



    public void UpdateTime()
    {
        // Only draws on the bounty panel. It shows the refresh countdown and, when refreshTime is
        // negative, the free text, otherwise the cost. Label text and colour are reassigned only
        // when they differ.
        if (taskClass == (int)MiracleEnumType.TaskClassEnum.Bounty)
        {
            rTimeCutDownLab.text = ToolHelper.Instance.ConvertToTimeHour(MiracleHero.Instance.OnLineHeroRole.HeroTask.refreshTime);


            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.refreshTime < 0)
            {

                if (!rRefreshCostLab.text.Equals(refreshFree,StringComparison.OrdinalIgnoreCase))
                {
                    int tryGetFree = 0;
                    // refreshFree is shown as a formatted amount when it parses as an int and as
                    // plain text otherwise.
                    if(int.TryParse(refreshFree,out tryGetFree))
                    {
                        rRefreshCostLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, tryGetFree);
                    }else
                    {
                        rRefreshCostLab.text = refreshFree;
                    }
                   
                }
                if (rRefreshCostLab.color != Color.white)
                {
                    rRefreshCostLab.color = Color.white;
                }
            }
            else
            {
                if (!rRefreshCostLab.text.Equals(refreshCost.ToString(),StringComparison.OrdinalIgnoreCase))
                {
                    rRefreshCostLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, refreshCost);
                }

                // The cost is checked against coin for bangold and against cyanite for any other
                // money type. The label turns unEnoughColor when the cost is higher, for example
                // cost 50 against 30 coin.
                ulong money = refreshMoneyType == (int)MiracleEnumType.costMoneyType.bangold ?
                    MiracleHero.Instance.OnLineHeroRole.coin : MiracleHero.Instance.OnLineHeroRole.cyanite;

                if (refreshCost > (long)money)
                {
                    if (rRefreshCostLab.color != ToolHelper.Instance.unEnoughColor)
                    {
                        rRefreshCostLab.color = ToolHelper.Instance.unEnoughColor;
                    }
                }
                else
                {
                    if (rRefreshCostLab.color != Color.white)
                    {
                        rRefreshCostLab.color = Color.white;
                    }
                }
            }
        }

    }


    public void TaskOperation(GameObject go)
    {


        // Presses less than 0.3 s after the last accepted one are dropped. For example, presses at
        // 10.0 s and 10.2 s send only the first action.
        if (Time.realtimeSinceStartup - lastClickTime < 0.3f)
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        if (go.name.Equals("ReceiveBtn", StringComparison.OrdinalIgnoreCase))
        {
            // Accepting is blocked while another bounty is accepted, matching the hidden receive
            // button in UpdateRewardBtnsState.
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.curRewardTaskID > 0)
            {
                return;
            }
            AcceptTaskReq request = new AcceptTaskReq();
            request.infoId = taskId;
            byte[] data = Message<AcceptTaskMessage>.Instance.GetData<AcceptTaskReq>(request);
            NetClient.Instance.SendData(data, true);
        }
        else if (go.name.Equals("AbondonBtn", StringComparison.OrdinalIgnoreCase))
        {
            AbandonTaskReq request = new AbandonTaskReq();
            request.infoId = taskId;
            byte[] data = Message<AbandonTaskMessage>.Instance.GetData<AbandonTaskReq>(request);
            NetClient.Instance.SendData(data, true);
        }
        else if (go.name.Equals("CommitBtn", StringComparison.OrdinalIgnoreCase))
        {
            // Committing is done on the client side through the move control, in the same order as
            // OnClickCommitBranckTask.
            MiracleTaskMoveControl.Instance.taskID = taskId;
            MiracleTaskMoveControl.Instance.StopTaskMove(false);
            MiracleTaskMoveControl.Instance.CommitTaskFinish();
        }
        else if (go.name.Equals("GoBtn", StringComparison.OrdinalIgnoreCase))
        {
            // Go treats the bounty as a normal task for movement, closes the window and continues
            // that task.
            MiracleTaskMoveControl.Instance.taskID = taskId;
            MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.NromalTask;
            MiracleTaskManager.Instance.MainMenu.HidenMenu(null);
            MiracleTaskManager.Instance.ContinueNewTask(taskId);
        }
    }

    public bool HaveCompleteRewardTask()
    {
        // Returns true only when refreshDayTime is today and finishRewardTasks has reached
        // TotalRewardTasks. Every other path returns false.
        if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.HeroTask.refreshDayTime))
        {
            if (MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks >= MiracleHero.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks)
            {
                return true;
            }
            if (refreshLab.color !=  normalColor)
            {                
                return false;
            }
            return false;
        }

        if (refreshLab.color != normalColor)
        {            
            return false;
        }
        return false;
    }

    int costDimond;
    int costTicket = 0;

    public void OnClickUseDimondComplete(GameObject go)
    {
        // The one-key finish cost is remaining bounties × tickets per bounty. With 10 total, 4
        // finished and 20 per bounty, it is 6 × 20 = 120.
        int lastTaskCount = (MiracleHero.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks - MiracleHero.Instance.OnLineHeroRole.HeroTask.finishRewardTasks);

        // 0 means not read yet. The second '#' field of constId406 is parsed once and then kept.
        if (costTicket == 0)
        {
            costTicket = int.Parse(InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId406).constdata.Split('#')[1]);
        }
        costDimond = lastTaskCount * costTicket;



        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
        {
            string showStr = MiracleLanguageManager.Instance.GetText(LangTypeId.LangRewardFinishConfirm, lastTaskCount.ToString(), costDimond.ToString());
            // costDimond stays in a field because Confirm, run later by the box, checks the ticket
            // balance against it.
            box.ShowBox(showStr, Confirm);

        });





    }

    public void Confirm()
    {
        // With enough tickets, the one-key finish request is sent. Otherwise the recharge prompt
        // opens after 0.5 s through Invoke, which calls DelyaOpenConfirmBox by its name string, so
        // that name must not change.
        if ((long)MiracleHero.Instance.OnLineHeroRole.ticket >= costDimond)
        {
            MiracleTaskMoveControl.Instance.TaskOneKeyFinishRewardReq();
        }
        else
        {

            Invoke("DelyaOpenConfirmBox", 0.5f);
        }
    }

    void DelyaOpenConfirmBox()
    {
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
        {
            string showStr = MiracleLanguageManager.Instance.GetText(LangTypeId.GetTicket);
            box.ShowBox(showStr, YCharge);

        });        
    }

    public void YCharge()
    {
        // Sets shop type 1 and closes the prompt before opening the treasure mall.
        MiracleShopData.Instance.UIShopType = 1;
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
        MiracleAllShopData.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);

    }

    public void ReFreshRewardTask(GameObject go)
    {
        //如果悬赏任务全部完成，点击刷新时给与提示
        if (HaveCompleteRewardTask())
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(LangTypeId.LangAllCompleteRefresh));
            return;
        }
        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.refreshTime <= 0)
        {
            MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(RefreshRewardTaskType.RefreshRewardTaskType_Free);
        }
        else
        {

            if (needShowTips)
            {
                string moneyName = MiracleLanguageManager.Instance.GetText(LangTypeId.gold);
                ulong money = MiracleHero.Instance.OnLineHeroRole.coin;
                // For xinshoufuli the cost is checked against cyanite and named with the
                // bound-coin text. Any other type uses coin and the gold text.
                if (refreshMoneyType == (int)MiracleEnumType.costMoneyType.xinshoufuli)
                {
                    moneyName = MiracleLanguageManager.Instance.GetText(LangTypeId.bangdingCoin);
                    money = MiracleHero.Instance.OnLineHeroRole.cyanite;
                }

                if (money >= (ulong)refreshCost)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (confirm) =>
                    {
                        string showStr = MiracleLanguageManager.Instance.GetText(LangTypeId.LangRefreshConfirm, ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, refreshCost), moneyName);
                        confirm.ShowBox(showStr, ConfirmUseTicket);
                     

                    });
                }
                else
                {
                    
                    // When the balance is short, the exchange box opens with type 1 for bangold
                    // and 2 otherwise, and ConfirmUseTicket is its completion callback.
                    MiracleShopData.Instance.OpenExChangeBox(refreshCost, refreshMoneyType == (int)MiracleEnumType.costMoneyType.bangold ?
                        1 : 2, ConfirmUseTicket);
                  
                }


            }
            else
            {
                ConfirmUseTicket();
            }
        }
    }

    public void ConfirmUseTicket()
    {
        //使用剩余钻石或者绑钻刷新
        MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(RefreshRewardTaskType.RefreshRewardTaskType_UseMoney);
    }

    public void StateChange(bool state)
    {
        // Set to false, the paid-refresh prompt is skipped from then on.
        needShowTips = state;
        DebugUtil.Log("确认框提示===" + needShowTips);
    }


    #region star

    public void UpdateStarInfo()
    {
        // Fills the star slider and sets the look of each box. The ratio is clamped to 0..1: 45 of
        // 100 stars gives 0.45, and 130 gives 1. The thumb hides at 0.
        rStarLab.text = MiracleHero.Instance.OnLineHeroRole.HeroTask.rewardStar.ToString();

        float rateStar = MiracleHero.Instance.OnLineHeroRole.HeroTask.rewardStar / (rewardMaxStar * 1f);

        rateStar = Mathf.Min(rateStar, 1f);
        rateStar = Mathf.Max(0.0f, rateStar);
        rStarProcessSpr.value = rateStar;

        rStarProcessSpr.thumb.gameObject.SetActive(rateStar > 0f);

        // The null and empty check lets this run before RewardSubInit has built the boxes.
        if (reward_RewardList != null && reward_RewardList.Count > 0)
        {
            for (int i = 0; i < reward_RewardList.Count; i++)
            {
                int needStar = reward_NeedList[i];

                // A box is gray once every box is claimed or its star is at or below
                // lastRewardStarExchange. With boxes at 20 and 40 and 30 stars claimed, 20 is gray
                // and 40 is normal.
                if (MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange >= rewardMaxStar || needStar < MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange + 1)
                {
                    reward_RewardList[i].atlas = ToolHelper.Instance.ReplaceAtlasGray(reward_RewardList[i].atlas);
                }
                else
                {
                    reward_RewardList[i].atlas = ToolHelper.Instance.ReplaceAtlasNormal(reward_RewardList[i].atlas);
                }

                // Any icon whose y has moved off 0 is put back at (-85, 0).
                if (reward_RewardList[i].transform.localPosition.y != 0)
                {
                    reward_RewardList[i].transform.localPosition = new Vector3(-85, 0f, 0f);
                }

                // The animator plays only for a box that is reachable and not yet claimed, where
                // rewardStar ≥ needStar > lastRewardStarExchange.
                if (MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange >= rewardMaxStar)
                {
                    reward_AnimList[i].enabled = false;

                }
                else if (MiracleHero.Instance.OnLineHeroRole.HeroTask.rewardStar >= needStar &&
                    MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange < needStar)
                {
                    reward_AnimList[i].enabled = true;
                }
                else
                {
                    reward_AnimList[i].enabled = false;
                }
            }
        }
    }

    public void OnClickGetStars(GameObject go)
    {
        // Boxes are claimed in order: a box can be claimed only when lastRewardStarExchange equals
        // the previous box's star, or 0 for the first box, and enough stars are owned. Any other
        // click shows the box's item detail. With boxes 20/40/60, 20 claimed and 45 stars, box 1
        // sends the request and box 2 shows detail.
        int index = int.Parse(go.name);
        int  lastCanNotShowItem = 0;
        if (index > 0)
        {
            lastCanNotShowItem = reward_NeedList[index - 1];
        }

        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange >= rewardMaxStar)
        {
            return;
        }

        if (MiracleHero.Instance.OnLineHeroRole.HeroTask.rewardStar >= reward_NeedList[index] &&
            lastCanNotShowItem == MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange)
        {
            DebugUtil.Log("need star " + reward_NeedList[index] + " cur star " + MiracleHero.Instance.OnLineHeroRole.HeroTask.rewardStar + " last star " + MiracleHero.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange);
            // The request carries no box index. The client-side checks above decide when it is
            // sent.
            CmdTaskExchangeStarReq request = new CmdTaskExchangeStarReq();
            byte[] data = Message<TaskExchangeStarReq>.Instance.GetData<CmdTaskExchangeStarReq>(request);
            NetClient.Instance.SendData(data, true);
        }
        else
        {
            MiracleTaskMoveControl.Instance.ShowItemDetial(reward_ItemIDList[index], Vector3.zero, true);
        }
    }

    #endregion

    #region building

    public void UpdateBuildingTask()
    {


        // Shows the first BuildTask in HeroAllence.CurTaskDic. No such task, or one on the last
        // ring and Completed, shows the finished state with no rewards or Go button. Otherwise the
        // title, goal, rewards and Go button come from GuildTaskInfo and the current ring's
        // GuildBuildTaskInfo. An open prompt box is closed first in both cases.
        MiracleAllienceTaskInfo taskInfo = null;
        foreach (var item in MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurTaskDic)
        {
            if (item.Value.taskClass == (int)MiracleEnumType.AllienceTaskClass.BuildTask)
            {
                taskInfo = item.Value;
                break;
            }
        }



        if (taskInfo == null)
        {
            if (!buildingObj.activeInHierarchy)
            {
                buildingObj.SetActive(true);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
            }
            taskId = 0;
            buildingTargetLab.text = string.Empty;
            buildingContentLab.text = string.Empty;

            buildingTitleLab.text = MiracleLanguageManager.Instance.GetText(excelId.langId986);


            ShowBuildingRewardItems(false);
            ShowBuildingCommitBtn(false);


            // With no building task the ring label reads max/max, for example "10/10".
            buildingRingLab.text = MiracleAllienceData.Instance.BuildingTaskMaxCount + "/" + MiracleAllienceData.Instance.BuildingTaskMaxCount;
            IsBuildingTaskFinish(true);
        }
        else
        {

            if (!buildingObj.activeInHierarchy)
            {
                buildingObj.SetActive(true);
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
            }

            taskId = taskInfo.id;

            // On the last ring, a completed task shows the same finished view, and the ring label
            // below still shows curRing/max.
            if (taskInfo.curRing == MiracleAllienceData.Instance.BuildingTaskMaxCount && taskInfo.state == MiracleEnumType.TaskState.Completed)
            {
                buildingTargetLab.text = string.Empty;
                buildingContentLab.text = string.Empty;
                buildingAllenceMoneyLab.transform.parent.gameObject.SetActive(false);
                buildingContirLab.transform.parent.gameObject.SetActive(false);
                buildingTitleLab.text = MiracleLanguageManager.Instance.GetText(excelId.langId986);
                ShowBuildingRewardItems(false);
                ShowBuildingCommitBtn(false);
                IsBuildingTaskFinish(true);
            }
            else
            {
                GuildTaskInfo guildTask = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskInfo.id);
                GuildBuildTaskInfo buildTask = InfoMgr<GuildBuildTaskInfo>.Instance.GetInfo(taskInfo.curRing);



                // Each currency slot shows only when its award is above 0. ShowBuildingRewardItems
                // lays them out from the same GuildTaskInfo fields.
                buildingMoneyLab.transform.parent.gameObject.SetActive(guildTask.coin > 0);
                buildingMoneyLab.text = guildTask.coin.ToString();

                buildingAllenceMoneyLab.transform.parent.gameObject.SetActive(guildTask.money > 0);
                buildingAllenceMoneyLab.text = guildTask.money.ToString();

                buildingContirLab.transform.parent.gameObject.SetActive(guildTask.contribution > 0);
                buildingContirLab.text = guildTask.contribution.ToString();


                buildingTargetLab.text = MiracleAllienceData.Instance.GetTaskCurState(taskInfo);
                buildingContentLab.text = MiracleAllienceData.Instance.GetTaskDetail(guildTask);

                buildingTitleLab.text = MiracleLanguageManager.Instance.GetText(guildTask.name, "");

                ShowBuildingRewardItems(true);

                if (guildTask.exp > 0)
                {
                    // Exp = level expStandard × exp/10000 × (1 + expParam/10000), floored. For
                    // example 200000 × 0.05 × 1.2 = 12000. Negative parts are logged as errors but
                    // still used.
                    long m1 = InfoMgr<LevelInfo>.Instance.GetInfo((int)MiracleHero.Instance.OnLineHeroRole.level).expStandard;
                    float m2 = guildTask.exp / 10000f;
                    float m3 = 1f + buildTask.expParam / 10000f;

                    if (m1 < 0 || m2 < 0 || m3 < 0)
                    {
                        DebugUtil.LogError(m1 + " exp2 " + m2 + " exp3 " + m3);
                    }

                    buildingExpLab.transform.parent.gameObject.SetActive(true);
                    buildingExpLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.expItemId,
                    Mathf.FloorToInt(m1 * m2 * m3));
                }
                else
                {
                    buildingExpLab.transform.parent.gameObject.SetActive(false);
                }

                IsBuildingTaskFinish(false);
                ShowBuildingCommitBtn(true); 
            }
            // Shows the ring as curRing/max, for example "3/10".
            buildingRingLab.text = taskInfo.curRing + "/" + MiracleAllienceData.Instance.BuildingTaskMaxCount;
        }
    }


    public void IsBuildingTaskFinish(bool isFinish)
    {
        // A finished building task hides all four header objects, and an active one shows them.
        for (int i = 0; i < buildingTipsObj.Length; ++i)
        {
            buildingTipsObj[i].SetActive(!isFinish);
        }
    }

    public void ShowBuildingCommitBtn(bool isShow)
    {
        // SetActive runs only when the visible state changes.
        if (isShow != buildingGoBtn.activeInHierarchy)
        {
            buildingGoBtn.SetActive(isShow);
        }
    }
    public void ShowBuildingRewardItems(bool isShow = true)
    {
        // Places the visible currency slots in the fixed order exp, coin, contribution, guild
        // money, using the same spacing as the story panel for 2 to 4 slots. Three slots give
        // -100, 0 and 100, and a single slot sits at 0. Item slots 0 to 3 are then hidden.
        if (isShow)
        {

            // Reads GuildTaskInfo for taskId, so callers set taskId to the building task before
            // calling with true.
            GuildTaskInfo guildTask = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

            List<Transform> trans = new List<Transform>();

            if (guildTask.exp > 0)
            {
                trans.Add(buildingExpLab.transform.parent.transform);
            }
            if (guildTask.coin > 0)
            {
                trans.Add(buildingMoneyLab.transform.parent.transform);
            }
            if (guildTask.contribution > 0)
            {
                trans.Add(buildingContirLab.transform.parent.transform);
            }
            if (guildTask.money > 0)
            {
                trans.Add(buildingAllenceMoneyLab.transform.parent.transform);
            }

            float startPos = 0;
            float offset = 120f;

            switch (trans.Count)
            {
                case 2:
                    startPos = -60;
                    break;
                case 3:
                    startPos = -100;
                    offset = 100;
                    break;
                case 4:
                    startPos = -180;

                    break;
            }

            if (!building_RewardList[0].transform.parent.gameObject.activeInHierarchy)
            {
                building_RewardList[0].transform.parent.gameObject.SetActive(true);
            }
            for (int i = 0; i < trans.Count; ++i)
            {
                trans[i].localPosition = new Vector3(startPos + offset * i, 0, 0);
            }

            for (int i = 0; i < 4; ++i)
            {
                building_RewardList[i].SetActive(false);
            }
        }
        else
        {
            // isShow false hides the whole reward row by deactivating its parent.
            if (building_RewardList[0].transform.parent.gameObject.activeInHierarchy)
            {
                building_RewardList[0].transform.parent.gameObject.SetActive(false);
            }
        }
    }


    public void UpdateBuildingRewardItemInfo(GameObject go, int itemId, int count, int rewardType)
    {

        // Same naming as UpdateRewardItemInfo, but for the building slot layout
        // (Sprite_GoodsIconBg, Label_Num, Sprite_Quality), with ShowItemDetial as the click
        // handler.
        go.name = itemId.ToString() + "-" + ((int)rewardType).ToString();

        ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
        if (itemInfo == null)
        {
            return;
        }
        UISprite icon = go.transform.Find("Sprite_GoodsIconBg").GetComponent<UISprite>();
        icon.spriteName = itemInfo.icon;
        UILabel countlab = go.transform.Find("Label_Num").GetComponent<UILabel>();
        countlab.text = count == 1 ? string.Empty : count.ToString();

        UISprite quality = go.transform.Find("Sprite_Quality").GetComponent<UISprite>();
        ToolHelper.Instance.SetItemStaticQulity(itemInfo.color, quality);

        UIEventListener.Get(go).onClick = MiracleTaskMoveControl.Instance.ShowItemDetial;
    }
    #endregion

    public void HidenMenu(GameObject go = null)
    {
        // Resets the category to 1, brings the window back from TaskMove's off-screen spot,
        // restores the particle of the selected window item, then closes the detail popup and the
        // panel. The GameObject parameter lets it be bound as the close button's onClick.
        taskClass = 1;

        transform.localPosition = Vector3.zero;

        if (null != MiracleTaskManager.Instance.curselsctitem)
        {
            MiracleTaskManager.Instance.windowMenu.SetParticle();
            MiracleTaskManager.Instance.curselsctitem.SetParticleActive(true);
        }

        MiracleTaskMoveControl.Instance.CloseItemDetial(null);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITaskMian);
    }

    public bool isShow(int tid)
    {
        // Decides whether a guide task's button shows. Each of the four const lists is tied to one
        // transfer function push, and the first list that contains tid decides. A tid found in
        // none returns false. The lists are parsed again on every call.
        if (GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId100).constdata).Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Tranfer_01);
        }
        if (GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId101).constdata).Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Tranfer_02);
        }
        if (GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId102).constdata).Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Tranfer_03);
        }
        if (GetTaskIDList(InfoMgr<ConstData>.Instance.GetInfo((int)excelId.constId103).constdata).Contains(tid))
        {
            return MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Tranfer_04);
        }
        return false;

    }

    private List<int> GetTaskIDList(string str)
    {
        // Parses a ';'-separated list of ints: "101;102" gives [101, 102]. Each entry must parse,
        // since int.Parse throws FormatException on an empty entry such as one left by a trailing
        // ';'.
        List<int> list = new List<int>();
        string[] strinfo = str.Split(';');
        for (int i = 0; i < strinfo.Length; i++)
        {
            list.Add(int.Parse(strinfo[i]));
        }
        return list;
    }
}
