/*
 * Singleton-style controller for the task sidebar that switches between a task list tab and a team
 * tab, drives the task main menu and window menu, handles team applications and invitations, and
 * routes guild task movement. Awake finds child objects by fixed paths and must run before
 * OnEnable and Start, which subscribe to team message events, start a once-per-second
 * TaskCountDownTime and wire the tab buttons. isTaskModle and idx record which tab is shown, and
 * UpdateBGSprState greys the other tab's button. Team events flow through ReferTips into
 * DisagreeJoinTeam, which declines requests once their cooldown has passed. Submitted tasks are
 * routed by MiracleTaskMoveControl.taskClass either to the window menu or to guild movement, which
 * retries on delays until movement is allowed.
 */
using UnityEngine;
using System.Collections.Generic;

public class MiracleTaskManager : MonoBehaviour
{
    /// <summary>
    /// Set only by the first instance to Awake; OnDestroy of any instance clears it.
    /// </summary>
    public static MiracleTaskManager Instance;

    //分页按钮
    public GameObject btn_TeamPanel;//队伍分页按钮

    //提示
    public GameObject tips;

    //分页面板
    public GameObject spt_TeamPanel;
    /// <summary>
    /// When true, OpenTeamPanel shows the team window in place of the team panel, and ReferTips
    /// hands over to DisagreeJoinTeam; several paths here reset it to false.
    /// </summary>
    [HideInInspector]
    public bool OpenTeam = false;

    /// <summary>
    /// When true, ReferTips keeps the tips marker on, and OpenTeamPanel clears OpenTeam so the
    /// normal team panel opens instead of the team window.
    /// </summary>
    public bool isAskJoinTeam = false;
    public GameObject spt_TaskPanel;

    private UISprite taskBgSpr;
    private UISprite teamBgSpr;

    //任务清单界面
    private MiracleTaskMainMenu mainMenu;
    public MiracleTaskMainMenu MainMenu
    {
        get
        {
            return mainMenu;
        }
        set
        {
            mainMenu = value;
        }
    }

    private MiracleTaskWindowMenu wm;
    /// <summary>
    /// Looked up at UIWidge/UITask on the first get, so callers can use it before anything assigns
    /// it.
    /// </summary>
    public MiracleTaskWindowMenu windowMenu
    {
        get
        {
            if (null == wm)
            {
                wm = transform.Find("UIWidge/UITask").GetComponent<MiracleTaskWindowMenu>();
            }
            return wm;
        }
        set
        {
            wm = value;
        }
    }

    /// <summary>
    /// Kept in step with isTaskModle by OpenTeamPanel and the task tab methods; OpenTeamPanel reads
    /// it to decide whether to open the team UI.
    /// </summary>
    public int idx = 0;//0:任务面板 //1:队伍面板

    public MiracleTaskWindowMenuItem curselsctitem;

    private Transform myTrans;

    void Awake()
    {
        if (null == Instance)
        {
            Instance = this;
        }
        myTrans = transform;
        // Each lookup assumes its path exists under this object.
        btn_TeamPanel = myTrans.FindChild("UIWidge/UITask/TaskBox/UI_TeamBtn").gameObject;
        tips = myTrans.FindChild("UIWidge/UITask/TaskBox/UI_Tips").gameObject;
        spt_TeamPanel = myTrans.FindChild("UIWidge/UITask/UITeanItemGrid").gameObject;
        spt_TaskPanel = myTrans.FindChild("UIWidge/UITask/TaskBox/DragPlanPar").gameObject;

        // Caches both tab highlight sprites and hides each tab's Sprite child; UpdateBGSprState
        // later swaps the atlases of these two sprites.
        this.teamBgSpr = this.btn_TeamPanel.transform.FindChild("spr_target").GetComponent<UISprite>();
        this.btn_TeamPanel.transform.Find("Sprite").gameObject.SetActive(false);
        this.taskBgSpr = this.btn_TeamPanel.transform.parent.Find("UI_TaskBtn/spr_target").gameObject.GetComponent<UISprite>();
        this.taskBgSpr.transform.parent.Find("Sprite").gameObject.SetActive(false);

        spt_TeamPanel.SetActive(false);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTeamBoxInfo>(spt_TeamPanel);

        m_TaskPanel = this.gameObject.GetComponent<UIPanel>();
        ExitBtn = myTrans.FindChild("UIWidge/UITask/ExitBtn").gameObject;
        // Exit button clicks go to ExitBtn_Event; ReferTips shows the button only while the hero
        // is in a team.
        UIEventListener.Get(ExitBtn).onClick = ExitBtn_Event;

    }
    public void UpdateBGSprState()
    {
        // The active tab gets the normal atlas and the other tab gets the grey one, so exactly one
        // tab looks highlighted.
        if (this.isTaskModle)
        {
            this.taskBgSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.taskBgSpr.atlas);


            this.teamBgSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.teamBgSpr.atlas);
        }
        else
        {
            this.teamBgSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.teamBgSpr.atlas);

            this.taskBgSpr.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.taskBgSpr.atlas);
        }
    }

    public UIPanel m_TaskPanel;
    public void SetTaskAlpha(float alpha)
    {
        // Skips the write when no UIPanel was found on this object or when the alpha is unchanged.
        if (null != m_TaskPanel && m_TaskPanel.alpha != alpha)
        {
            m_TaskPanel.alpha = alpha;
        }
    }

    #region 队伍模块
    public int isAutoApply = 1; //队伍系统子功能：自动同意/拒绝组队 客户端作用，非服务器同步  1: 自动批准   0：人工

    public void OnEnable()
    {
        // Registered here and removed in OnDisable, so team events only reach the manager while it
        // is enabled.
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(ReferTips);

        // Runs once at once so the tips marker and the exit button match the current team state.
        ReferTips(null, null);
        //进来时候默认顯示自动推荐 點旁邊紅點幾時顯示
        isAutoApply = 1;
        RefreshTasks(false);

        // The IsInvoking guard keeps re-enabling from stacking a second repeating countdown; the
        // first tick runs at once, then one follows every second.
        if (!IsInvoking("TaskCountDownTime"))
        {
            InvokeRepeating("TaskCountDownTime", 0, 1f);//刷新时间
        }
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(ReferTips);
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Start()
    {
        UIEventListener task = UIEventListener.Get(transform.Find("UIWidge/UITask/TaskBox/UI_TaskBtn").gameObject);
        task.onClick = ShowTaskMainMenu;

        UIEventListener.Get(btn_TeamPanel).onClick = OpenTeamPanel;

        this.UpdateBGSprState();
    }

    public void ReferTips(object o, MiracleTeamMessageEvt evt)
    {
        // A pending join request takes priority; otherwise an OpenTeam flag hides the marker and
        // lets DisagreeJoinTeam handle requests whose cooldown has passed.
        if (isAskJoinTeam)
            tips.SetActive(true);
        else if (OpenTeam)
        {
            tips.SetActive(false);
            DisagreeJoinTeam();
        }
        else
            tips.SetActive(false);
        //队伍管理 发起自动组队   如果自己是队长   那么直接将申请入队的队员加入
        Singleton<MiracleTeamMessage>.Instance.CheckAutoAcceptTeam();
        // When isAutoApply is 0 and the hero is the first LeaderInfo entry, every pending entry is
        // answered with operate 1 and removed. OnEnable resets isAutoApply to 1, so this branch
        // only runs after other code sets it to 0.
        if (isAutoApply == 0 && Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
            {
                for (int k = 0; k < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; k++)
                {
                    Proto.CmdTeamResSomebodyAskJoinTeamReq m = new Proto.CmdTeamResSomebodyAskJoinTeamReq();
                    m.operate = 1;
                    m.asker = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[k].roleId;
                    byte[] bytes = Message<TeamResSomebodyAskJoinTeamMessage>.Instance.GetData(m);
                    Net.NetClient.Instance.SendData(bytes, true);

                    // Removing the entry and stepping k back keeps the index on the next entry, so
                    // the loop drains the whole list.
                    Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[k]);
                    k--;
                }
            }
        }

        ExitBtn.SetActive(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam);
    }
    /// <summary>
    /// Declines entries older than ResetApplyTeamCD seconds of server time, and schedules another
    /// run for each entry that is still waiting.
    /// </summary>
    public void DisagreeJoinTeam()//每秒更新拒绝超时申请
    {
        ulong asker = 0;
        uint teamID = 0;
        uint CD = 0;
        CD = Singleton<MiracleTeamMessage>.Instance.ResetApplyTeamCD;
        // A leader, meaning the first LeaderInfo entry matches this hero, answers applications by
        // asker role id; anyone else answers invitations by team id. Both send operation 0.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {
                    MiracleTeamApplyInfo apply = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                    // Example: with CD 30 and an application made 20 s ago, the entry has not
                    // expired, so a rerun is scheduled in 30 - 20 = 10 s.
                    if (Singleton<MiracleTime>.Instance.CurServerTime - apply.applyTime >= CD)
                    {
                        asker = apply.roleId;
                        Proto.CmdTeamResSomebodyAskJoinTeamReq m = new Proto.CmdTeamResSomebodyAskJoinTeamReq();
                        m.operate = 0;
                        m.asker = asker;
                        byte[] bytes = Message<TeamResSomebodyAskJoinTeamMessage>.Instance.GetData(m);
                        Net.NetClient.Instance.SendData(bytes, true);

                        // RemoveAt followed by i-- keeps the next entry at the same index; an
                        // event is published after each removal so that listeners, ReferTips among
                        // them, refresh.
                        Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.RemoveAt(i);
                        i--;

                        MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, null);
                    }
                    else
                    {
                        float currenttime = CD - (Singleton<MiracleTime>.Instance.CurServerTime - apply.applyTime);
                        // One Invoke is queued for every entry that has not expired, so a list
                        // with several waiting entries schedules several reruns.
                        Invoke("DisagreeJoinTeam", currenttime);
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                MiracleTeamApplyInfo apply = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                if (Singleton<MiracleTime>.Instance.CurServerTime - apply.applyTime >= CD)
                {
                    teamID = apply.teamId;
                    Proto.CmdTeamResponseInviteToTeamReq m = new Proto.CmdTeamResponseInviteToTeamReq();
                    m.operation = 0;
                    m.teamId = teamID;
                    byte[] bytes = Message<TeamResponseMessage>.Instance.GetData(m);
                    Net.NetClient.Instance.SendData(bytes, true);

                    Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.RemoveAt(i);
                    i--;

                    MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, null);
                }
                else
                {
                    float currenttime = CD - (Singleton<MiracleTime>.Instance.CurServerTime - apply.applyTime);
                    Invoke("DisagreeJoinTeam", currenttime);
                }
            }
        }

        // An empty list clears OpenTeam and the marker and closes the team window; otherwise the
        // team panel is opened if the team window is not already shown.
        if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count == 0)
        {
            OpenTeam = false;
            tips.SetActive(false);
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
        }
        else
        {
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITeamWindow))
                OpenTeamPanel(null);
        }
    }//每秒更新拒绝超时申请
    //队伍模块UI控制
    public void OpenTeamPanel(GameObject go)
    {
        // Switches the visible content to the team tab before deciding which team UI to open.
        this.spt_TeamPanel.SetActive(true);
        this.spt_TaskPanel.SetActive(false);
        this.isTaskModle = false;

        // A pending join request clears OpenTeam, so the invitation window below is skipped and
        // the regular team panel opens instead.
        if (true == isAskJoinTeam)
        {
            idx = 1;
            OpenTeam = false;
        }
        if (OpenTeam)
        {
            idx = 1;
            // Once the window exists, the callback sets its title and a fixed position, then
            // clears OpenTeam and the tips marker.
            MiracleUIManager.Instance.ShowPanel<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow, Vector3.zero, delegate(MiracleTeamWindows teamWindow)
            {
                teamWindow.TeamWindowsPanel.alpha = 1;
                teamWindow.SetTitleName(Singleton<MiracleLanguageManager>.Instance.GetText(5545));//被邀請
                teamWindow.SetPosition(new Vector3(-93, 18, 0));
                OpenTeam = false;
                tips.SetActive(false);
            });
        }
        else
        {
            Instance.windowMenu.StopTips(true);
            // Example: coming from the task tab, idx is 0, so the first call only sets idx to 1; a
            // later call opens UITeam02, passing 0 if the hero has a team and 1 if not.
            if (idx > 0)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
                {
                    team.OpenPanel(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam ? 0 : 1);
                });
            }
            else
            {
                idx = 1;
            }
        }
        this.UpdateBGSprState();
    }
    #endregion


    #region 分支剧情更新
    public void CommitBranckTaskRefreshTasks(int nexTaskID)
    {
        // Only acts while the main menu is in the hierarchy: it prefers nexTaskID when that is a
        // current task and otherwise uses the first branch task shown in the window.
        if (mainMenu && mainMenu.gameObject.activeInHierarchy)
        {
            //刷新剧情信息
            int refresh = 0;

            //读取任务界面的剧情
            if (nexTaskID > 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(nexTaskID))
            {
                refresh = nexTaskID;
            }
            else
            {
                // When the branch list is empty, refresh stays 0.
                List<MiracleTaskInfo> branchList =Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetWindowShowBranchTaskList;
                if (branchList.Count > 0)
                {
                    refresh = branchList[0].id;
                }
            }
            mainMenu.curSubBtnIndex = refresh;

                mainMenu.InitBranchItem();

        }
        // Cleared even when the menu is hidden, so the pending branch id is used up either way.
        MiracleTaskMoveControl.Instance.nextBranchTaskID = 0;
    }
    #endregion

    #region 刷新任务数据
    /// <summary>
    /// Only menus whose own GameObject is active are refreshed, and the flag is passed to both of
    /// them.
    /// </summary>
    public void RefreshTasks(bool needInitBranchItem = false)
    {
        if (windowMenu && windowMenu.gameObject.activeSelf)
        {
            windowMenu.ReFreshWindowTasks(needInitBranchItem);
        }

        if (mainMenu && mainMenu.gameObject.activeSelf)
        {
            mainMenu.ReFreshMainMenuTasks(needInitBranchItem);
        }
    }
    public void RefreshTasks_WindowTask()
    {
        // Unlike RefreshTasks, this always passes true and leaves the main menu alone.
        if (windowMenu && windowMenu.gameObject.activeSelf)
        {
            windowMenu.ReFreshWindowTasks(true);
        }
    }
    #endregion

    #region 悬赏任务有记时
    /// <summary>
    /// Called every second by the repeating invoke started in OnEnable; it stops early while there
    /// is no online hero or hero task data.
    /// </summary>
    public void TaskCountDownTime()
    {
        //悬赏任务有记时
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            return;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask == null)
            return;

        // Outside a guide step, when forceRefreshTime falls on a different day, a forced refresh
        // is requested and taskClass is reset to normal. The check runs every second until
        // forceRefreshTime changes.
        if (!MiracleNewGuidelManerger.Instance.IsInStep() && !Singleton<MiracleTime>.Instance.IsSameDay((uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.forceRefreshTime))
        {
            DebugUtil.Log("悬赏任务 not in the same day  force refresh");
            MiracleTaskMoveControl.Instance.SendRefreshRewardTaskMsg(Proto.RefreshRewardTaskType.RefreshRewardTaskType_Force);
            MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.NromalTask;

        }
        // A negative countdown is clamped to 0 and that tick is skipped; otherwise it drops by
        // one. Example: from 1 the ticks give 0, then -1, then a clamp back to 0.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime < 0)
        {
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime = 0;
            return;
        }

        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime--;
        // The main menu redraws its timer only while it is shown.
        if (null != mainMenu && mainMenu.gameObject.activeInHierarchy)
        {
            mainMenu.UpdateTime();
        }

    }
    #endregion

    #region 主任务列表显示
    /// <summary>
    /// True while the task tab is selected; OpenTeamPanel sets it to false, and the task tab
    /// methods set it back to true.
    /// </summary>
    [HideInInspector]
    public bool isTaskModle = true;

    /// <summary>
    /// 一般情况的调用
    /// </summary>
    public void ShowTaskMainMenu(GameObject go)
    {
        // A tab click is ignored while chat is open; a call with a null go skips that check.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat) && go != null)
            return;
        SubShowTaskMainMenu();
    }


    /// <summary>
    /// Always refreshes the window task list; with showTaksMenu false only isTaskModle changes, and
    /// the panels and the tab look stay as they were.
    /// </summary>
    public void ShowTaskMainMenu(bool showTaksMenu)
    {
        this.isTaskModle = true;

        if (showTaksMenu)
        {
            spt_TaskPanel.SetActive(true);
            spt_TeamPanel.SetActive(false);
            this.idx = 0;
            this.UpdateBGSprState();
        }

        windowMenu.ReFreshWindowTasks();
    }

    /// <summary>
    /// 特殊情况使用
    /// </summary>
    /// <param name="showTaskType">1.当前可完成的剧情任务 2.当前的一般任务</param>
    public void ShowTaskMainMenu(int showTaskType)
    {
        // mainMenu is only cached once ShowPanel calls back, so it stays null until a menu panel
        // has been shown.
        MiracleUIManager.Instance.ShowPanel<MiracleTaskMainMenu>(MiracleEnumType.UIType.UITaskMian, Vector3.zero, delegate(MiracleTaskMainMenu main)
        {
            mainMenu = main;
            mainMenu.ShowMenu(showTaskType);
        });
    }

    public void ShowTaskMainMenu(int showTaskType, int taskID)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleTaskMainMenu>(MiracleEnumType.UIType.UITaskMian, Vector3.zero, delegate(MiracleTaskMainMenu main)
        {
            mainMenu = main;
            mainMenu.ShowMenu(showTaskType, taskID);
        });
    }

    public void SubShowTaskMainMenu()
    {
        // The main menu opens only if the task tab was already active, so a click that comes from
        // the team tab just switches tabs back.
        if (isTaskModle)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleTaskMainMenu>(MiracleEnumType.UIType.UITaskMian, Vector3.zero, delegate(MiracleTaskMainMenu main)
            {
                mainMenu = main;
                mainMenu.ShowMenu();
            });
        }
        this.isTaskModle = true;
        this.spt_TaskPanel.SetActive(true);
        windowMenu.ReFreshWindowTasks();
        this.spt_TeamPanel.SetActive(false);
        this.idx = 0;
        this.UpdateBGSprState();
        // Restores the highlight particle of the window item that was selected before.
        if (Instance.curselsctitem != null)
        {
            Instance.windowMenu.SetParticle();
            Instance.curselsctitem.SetParticleActive(true);
        }
    }


    public void HidenTaskMainMenu()
    {
        // Goes through ShowPanel so the callback receives the menu instance, caches it, and then
        // hides it.
        MiracleUIManager.Instance.ShowPanel<MiracleTaskMainMenu>(MiracleEnumType.UIType.UITaskMian, Vector3.zero, delegate(MiracleTaskMainMenu main)
        {
            mainMenu = main;
            main.HidenMenu(null);
        });
    }
    #endregion
    /// <summary>
    /// 协议返回提交任务成功后调剧情用 注:根据任务类型调
    /// </summary>
    /// <param name="taskId"></param>
    public void ContinueNewTask(int taskId)
    {
        // The class that MiracleTaskMoveControl last recorded picks the route, and any other class
        // does nothing.
        if (MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            windowMenu.ContinueNewTask(taskId);
        }
        else if (MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            AllienceTaskMove(taskId);
        }
        else if (MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.AllienceCaravan)
        {
            AllienceCaravnMove(taskId);
        }
    }

    public void ContinueNewTask(MiracleEnumType.TaskClassEnum type = MiracleEnumType.TaskClassEnum.NromalTask)
    {
        if (type == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            // Only the normal class is handled; an id of 0 or less means there is no normal task
            // to continue.
            int id = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.GetTaskIdByClass(TaskClass.Task_Class_Normal);
            if (id > 0)
            {
                DebugUtil.Log("ContinueNewTask " + id);
                windowMenu.ContinueNewTask(id);
            }
        }
    }

    public void UpDataRewardShow()
    {
        if (this.mainMenu != null)
        {
            this.mainMenu.UpDataRewardShow();
        }
        // Reading windowMenu runs its child lookup first when nothing is cached yet.
        if (this.windowMenu != null)
        {
            this.windowMenu.UpDataRewardShow();
        }
    }

    #region 公会任务指路

    public void AllienceCaravnMove(int taskId)
    {
        // Nothing happens during a story sequence or for an unknown task id; otherwise the id is
        // stored for DelayToGoCaravan to read on every retry.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
            return;

        TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
        if (null == task)
            return;
        caravanTaskID = taskId;
        MiracleTaskMoveControl.Instance.PrepareToTransport(task.map);

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }

        DelayToGoCaravan();
    }

    int caravanTaskID;

    /// <summary>
    /// Retries until TaskCanMove allows movement. Three delayed calls are queued from delayTimes,
    /// and the IsInvoking check stops a retry from queuing more while any are still pending. Once
    /// movement is allowed, the retries that remain are cancelled.
    /// </summary>
    public void DelayToGoCaravan()
    {
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            if (IsInvoking("DelayToGoCaravan"))
                return;
            Invoke("DelayToGoCaravan", MiracleTaskMoveControl.Instance.delayTimes[0]);
            Invoke("DelayToGoCaravan", MiracleTaskMoveControl.Instance.delayTimes[1]);
            Invoke("DelayToGoCaravan", MiracleTaskMoveControl.Instance.delayTimes[2]);
        }
        else
        {
            if (IsInvoking("DelayToGoCaravan"))
                CancelInvoke("DelayToGoCaravan");

            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(caravanTaskID);

            if (null == task)
                return;

            // When TaskCanChangeMap says yes, a map change is requested and nothing else happens;
            // otherwise only task type 37 starts a walk.
            if (MiracleTaskMoveControl.Instance.TaskCanChangeMap(task, MiracleEnumType.TaskState.OnGoing))
            {
                DebugUtil.Log("cur map " + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId + " target map " + task.map);
                MiracleTaskMoveControl.Instance.ChangeToTargetMap(task.map, caravanTaskID, MiracleEnumType.TaskClassEnum.AllienceCaravan, default(Vector3));
                return;
            }

            if (task.taskType == 37)
            {
                List<NpcData> npcData = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                // The target is the map NPC whose id equals taskParam[0], and a random spot near
                // its position becomes the destination.
                NpcData npc = npcData.Find(want =>
                    {
                        return want.id == task.taskParam[0];
                    }); ;
                Vector3 targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                DebugUtil.Log(caravanTaskID + "37 采集任务 npc.id  " + npc.id + " targetPos  " + targetPos);
                MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, caravanTaskID, MiracleEnumType.TaskClassEnum.AllienceCaravan);
            }
        }
    }
    //公会任务指路 目前每个任务不超过3个
    public void AllienceTaskMove(int taskId)
    {
        // The task must be among the hero's accepted guild tasks; the id is stored before the
        // story check, so a later DelayToGo still reads it.
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic.ContainsKey(taskId))
        {
            DebugUtil.Log("you have not accept this task");
            return;
        }

        allienceTaskId = taskId;

        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
            return;

        GuildTaskInfo task = InfoMgr<GuildTaskInfo>.Instance.GetInfo(allienceTaskId);
        if (null == task)
            return;
        MiracleTaskMoveControl.Instance.PrepareToTransport(task.map);


        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }

        DelayToGo();
    }

    int allienceTaskId = 0;
    /// <summary>
    /// Uses the same retry scheme as DelayToGoCaravan, then acts on the guild task's state and
    /// target value.
    /// </summary>
    public void DelayToGo()
    {
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            if (IsInvoking("DelayToGo"))
                return;
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
        }
        else
        {
            if (IsInvoking("DelayToGo"))
                CancelInvoke("DelayToGo");

            GuildTaskInfo task = InfoMgr<GuildTaskInfo>.Instance.GetInfo(allienceTaskId);

            if (null == task)
                return;

            Vector3 targetPos = Vector3.zero;

            // A completed task with target 1 walks to endNpc on task.map; other targets do nothing
            // here.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[allienceTaskId].state == MiracleEnumType.TaskState.Completed)
            {
                //结束任务
                if (task.target == 1)
                {
                    List<NpcData> npcData = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                    NpcData npc = npcData.Find(want =>
                    {
                        return want.id == task.endNpc;
                    }); ;

                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox,npc.poy);

                    DebugUtil.Log(allienceTaskId + " npc.id  " + npc.id + " targetPos  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, allienceTaskId, MiracleEnumType.TaskClassEnum.AllienceTask);
                }
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[allienceTaskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                // For an ongoing task, targets 1 and 2 need no movement here, 3 and 5 teleport
                // through the server near a monster, and 4 starts a task move.
                if (task.target == 1)
                {
                    //剧情已完成
                    return;
                }
                else if (task.target == 2)
                {
                    //npc移动 需要劲舞一个协议才能检测完成状态

                    return;
                }
                else if (task.target == 3 || task.target == 5)
                {
                    //找到打怪的场景
                    MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceTask;

                    // Takes the x and z of the nearest monster with id param[0] on task.map and
                    // converts them to server coordinates for the transport request.
                    targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.param[0], true);

                    Vector2 targetPosS = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(targetPos.x, targetPos.z), task.map);

                    //根据场景cfg 转化战斗坐标
                    MiracleUIManager.Instance.OpenFlower();
                    MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                    MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.taskType;
                    MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(targetPosS, (uint)task.map, task.param[0],Proto.RoleTransportType.RoleTransportType_GuildBuildTask);
                    return;
                }
                else if (task.target == 4)
                {
                    DebugUtil.Log(allienceTaskId + "  " + targetPos);
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, allienceTaskId, MiracleEnumType.TaskClassEnum.AllienceTask);
                }
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[allienceTaskId].state == MiracleEnumType.TaskState.lvLimit)
            {
                // A task in the level-limit state shows an error tip instead of moving.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5093), true);
            }
        }
    }

    #endregion
    #region 解散队伍
    public GameObject ExitBtn;
    public void ExitBtn_Event(GameObject go)
    {
        // Without a team the button does nothing; otherwise a confirm box asks first, Agree sends
        // the exit request, and NotAgree closes the box.
        if(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam==false)
        {
            return ;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            box.ShowBox(Singleton<MiracleLanguageManager>.Instance.GetText(5561), Agree, NotAgree, false, null, true, Singleton<MiracleTeamMessage>.Instance.InviteTeamMemberCD);
            box.RegisterMiracleTeamChangeEvt();
        });
    }
    public void Agree()
    { 
        Singleton<MiracleTeamMessage>.Instance.ExitTeamReq(); 
    }
    public void NotAgree() 
    {
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
    }

    #endregion

}
