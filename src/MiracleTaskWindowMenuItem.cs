/*
 * Drives one row of the task list window. It fills the row's labels for a normal task, an alliance
 * task or the reward-task entry, shows or hides the fly-boot button and the selection frame, and
 * turns a click into hero movement, a transport request or an opened panel. Awake caches the child
 * widgets and wires the fly button, and Start wires click and press on the row itself.
 * UpdateWindowTask or UpdateAllienceWindowTask must run before any click, because they set taskId
 * and curTaskEnum, which SelectThisTask, DelayToGo and OnClickUseFly all read. Clicks go through
 * SelectThisTask and then DelayToGo, which retries until MiracleTaskMoveControl allows movement.
 * The fly button goes through OnClickUseFly, DelayTaskFly and then a transport request or a shop
 * link.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using Proto;
//任务界面菜单项:组件挂载在item,item分别为主线和支线item
public class MiracleTaskWindowMenuItem : MonoBehaviour
{
    //一些基本的信息变量显示控件
    UILabel taskClassLab;
    /// <summary>
    /// Overwritten in Awake from the child "Label_MainTask", so any value assigned in the inspector
    /// is replaced at startup.
    /// </summary>
    public UILabel taskNameLab;
    public UILabel taskContentLab;
    /// <summary>
    /// Set for the reward-task entry and for a class-2 task whose state is Completed.
    /// SelectThisTask reads it to open the reward menu instead of moving, then clears it.
    /// </summary>
    bool isRewardTask = false;
    [HideInInspector]
    public MiracleEnumType.TaskClassEnum curTaskEnum = MiracleEnumType.TaskClassEnum.NromalTask;

    //根据state设置对应的精灵
    UISprite bg;

    /// <summary>
    /// -1 marks the reward-task summary entry, which has no config row behind it.
    /// </summary>
    public int taskId = 1;

    /// <summary>
    /// Stored in DelayToGo before the team confirm box opens, so that ConfirmExit, which runs later
    /// from the box, knows which task's instance to enter.
    /// </summary>
    int instanceId;
    /// <summary>
    /// Per-row timestamp for the fly-button cooldown. It is separate from the LastClickTime shared
    /// on MiracleTaskMoveControl, which throttles row clicks for all rows.
    /// </summary>
    float lastClickTime;

    /// <summary>
    /// OnPressSelectThisTask swaps bg to selectBg, and ResetBgSpr swaps it back to normalBg.
    /// </summary>
    string normalBg = "UI_BG_TeamWindow";
    string selectBg = "UI_BG_TeamWindow_Press";

    /// <summary>
    /// Each child path searched here must exist under the row. If FindChild returns null, the
    /// chained GetComponent or gameObject access throws before the row is usable.
    /// </summary>
    public void Awake()
    {
        Transform trans = transform;
        this.taskNameLab = trans.FindChild("Label_MainTask").GetComponent<UILabel>();
        this.taskClassLab = trans.FindChild("Label_TaskType").GetComponent<UILabel>();
        this.taskContentLab = trans.FindChild("Label_MainTask/Label_MainTask1").GetComponent<UILabel>();
        this.bg = trans.FindChild("UI_TaskBG").GetComponent<UISprite>();
        selectBgObj = trans.FindChild("UI_TaskSelectBG").gameObject;
        // Hidden at startup, so no row looks selected until SetParticleActive(true) runs.
        selectBgObj.SetActive(false);
        //粒子
        onGoingObj = trans.FindChild("UI_ParticleTrans").gameObject;
        m_FlyBootObj = trans.FindChild("UI_FlyBoot").gameObject;

        // The fly button is wired here rather than in Start, so it is ready as soon as the object
        // wakes.
        UIEventListener.Get(m_FlyBootObj).onClick = OnClickUseFly;
    }
    /// <summary>
    /// Selection frame of the row. SetParticleActive toggles this object, not onGoingObj.
    /// </summary>
    GameObject selectBgObj;
    /// <summary>
    /// Parent that InstantiateOngoingTipsParticle puts the loaded effect under. Its active state is
    /// the effect's visibility.
    /// </summary>
    GameObject onGoingObj;


    public void Start()
    {
        // The row passes itself as the GameObject argument. A non-null go is how SelectThisTask
        // tells a user click from a call made by code.
        UIEventListener.Get(this.gameObject).onClick = SelectThisTask;
        UIEventListener.Get(this.gameObject).onPress = OnPressSelectThisTask;
    }

    /// <summary>
    /// Calls SetActive only when activeSelf differs from the wanted state, so repeated refreshes
    /// with the same value do nothing.
    /// </summary>
    public void ControlGameObjShow(GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    public void UpdateAllienceWindowTask(MiracleAllienceTaskInfo info, MiracleEnumType.TaskClassEnum type = MiracleEnumType.TaskClassEnum.AllienceTask)
    {
        // Alliance rows are labelled with the alliance helper texts, start unselected and never
        // show the fly boot, whatever the task config says.
        curTaskEnum = type;
        this.name = info.taskClass.ToString();
        this.taskId = info.id;
        InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);

        this.taskClassLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5314);
        this.taskNameLab.text = Singleton<MiracleAllienceData>.Instance.GetTaskContent(info);
        this.taskContentLab.text = Singleton<MiracleAllienceData>.Instance.GetTaskCurState(info);

        SetParticleActive(false);
        ControlGameObjShow(this.m_FlyBootObj, false);
    }

    //设置按钮状态
    public void UpdateWindowTask(MiracleTaskInfo info, MiracleEnumType.TaskClassEnum type = MiracleEnumType.TaskClassEnum.NromalTask)
    {
        // A null info builds the reward-task summary row. Otherwise the row shows the given normal
        // task, and the fly-boot visibility is recomputed from config and hero state.
        curTaskEnum = type;

        if (null == info)
        {
            // taskId -1 and isRewardTask together send a later click on this row to the reward
            // menu in SelectThisTask.
            taskId = -1;
            isRewardTask = true;
            this.taskClassLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5313);
            this.taskContentLab.text = string.Empty;
            // The name label shows the hero's finished reward-task count and total reward-task
            // count as the two arguments of text 80.
            this.taskNameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(80, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks.ToString()
                ,
                 Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.TotalRewardTasks.ToString());

            // SelectThisTask also treats a clicked object named "20" as the reward entry, so this
            // name keeps the routing working even after isRewardTask has been cleared.
            this.name = "20";
            // The reward row exists only once the OfferReward function has been pushed. Before
            // that it stays inactive.
            gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OfferReward));
            ControlGameObjShow(this.m_FlyBootObj, false);
        }
        else
        {
            // The row is renamed to its task class, and the taskId set next is what every click
            // handler reads.
            this.name = info.taskClass.ToString();
            this.taskId = info.id;
            TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);

            this.taskClassLab.text = MiracleTaskMoveControl.Instance.GetTaskClass(taskInfo);
            this.taskNameLab.text = MiracleTaskMoveControl.Instance.GetTaskName(taskInfo);

            // A completed class-2 task shows text 81 instead of its progress and is flagged as a
            // reward task, so clicking it opens the reward menu rather than moving.
            if (taskInfo.taskClass == 2 && info.state == MiracleEnumType.TaskState.Completed)
            {
                this.taskContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(81);
                isRewardTask = true;
            }
            else
            {
                this.taskContentLab.text = MiracleTaskMoveControl.Instance.GetTaskCurState(info).ToString();
            }

			// Class-4 rows are shown or hidden as MiracleTaskMoveControl.isShow decides for this
			// id. Other classes keep their current active state.
			if (info.taskClass == 4)
			{
                gameObject.SetActive(MiracleTaskMoveControl.Instance.isShow(taskId));
			}

            // isFly starts true only when the task config allows flying and the TaskFly function
            // is pushed. Each check below can then clear it. For example, with canFly 1, the
            // function pushed, a target map openLev of 40 and a hero level of 35, the first check
            // sets it false and the button is hidden.
            bool isFly = taskInfo.canFly > 0 && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TaskFly);

            // A null mapDB skips the level check instead of blocking the fly.
            BigMapInfo mapDB = InfoMgr<BigMapInfo>.Instance.GetInfo(taskInfo.map);
            if (isFly)
            {
                //根据配置判断是否需要传送
                if (mapDB != null && mapDB.openLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    DebugUtil.Log("target map open lv" + mapDB.openLev);
                    isFly = false;
                }

                if (isFly)
                {
                    if (info.IsTaskLock())
                    {
                        DebugUtil.Log("IsTaskLock " + info.taskUnLockLv);
                        isFly = false;
                    }
                }

                if (isFly)
                {
                    // An ongoing QinShan task enters an instance through DelayToGo instead of
                    // walking, so the fly button is hidden for it.
                    if (info.taskType == (int)MiracleEnumType.TaskType.QinShanTask && info.state == MiracleEnumType.TaskState.OnGoing)
                    {
                        DebugUtil.Log("taskType == 5  " + info.state);
                        isFly = false;
                    }
                }
                if (isFly)
                {
                    if (info.taskClass == 2 && info.state == MiracleEnumType.TaskState.Completed)
                    {
                        DebugUtil.Log("taskClass == 2  " + info.state);
                        isFly = false;
                    }
                }
            }

            ControlGameObjShow(this.m_FlyBootObj, isFly);
        }

        // The first class-1 row refreshed while nothing is selected becomes the selected row. It
        // clears the other frames through SetParticle and registers itself as curselsctitem, so
        // later class-1 rows see a non-null item and keep their selection off.
        if (info != null && info.taskClass == 1 && MiracleTaskManager.Instance.curselsctitem == null)
        {
            MiracleTaskManager.Instance.windowMenu.SetParticle();
            SetParticleActive(true);
            MiracleTaskManager.Instance.curselsctitem = this.GetComponent<MiracleTaskWindowMenuItem>();
        }
    }
    /// <summary>
    /// Guards the effect load so the asset bundle is requested at most once per row, even if the
    /// callback has not fired yet.
    /// </summary>
    bool iscreate = false;
    //粒子
    public void InstantiateOngoingTipsParticle(bool isShow)
    {
        // The load is asynchronous. Visibility below is applied at once on every call, so a row
        // can be shown before its effect has arrived, and the effect appears under the already
        // active parent later.
        if (!iscreate)
        {
            iscreate = true;
            UnityEngine.Object particle = null;
            MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_shanguang/Fx_UI_shanguang",
                MiracleEnumType.TargetType.FX, typeof(GameObject), (asset) =>
                {
                    particle = asset;
                    if (particle != null)
                    {
                        // The instance is parented under onGoingObj with a reset local scale and
                        // position, so it sits at the row's particle anchor.
                        GameObject move = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
                        move.transform.parent = onGoingObj.transform;
                        move.transform.localScale = Vector3.one;
                        move.transform.localPosition = Vector3.zero;
                        for (int i = 0; i < move.transform.childCount; i++)
                        {
                            // Only the direct children are moved to the UI layer here. The root is
                            // set after the renderer pass.
                            move.transform.GetChild(i).gameObject.layer = (int)Layer.UI;
                        }
                        Renderer[] particleRenders = move.transform.GetComponentsInChildren<Renderer>();
                        if (particleRenders != null && particleRenders.Length > 0)
                        {
                            for (int i = 0; i < particleRenders.Length; i++)
                            {
                                if (particleRenders[i].sharedMaterial != null)
                                {
                                    // Queue 3500 is set on sharedMaterial, so every renderer that
                                    // uses the same material gets this queue, not only this row's
                                    // effect.
                                    particleRenders[i].sharedMaterial.renderQueue = 3500;
                                }
                            }
                        }
                        move.layer = (int)Layer.UI;
                    }
                });

        }
        if (onGoingObj.activeInHierarchy != isShow)
        {
            onGoingObj.SetActive(isShow);
        }
    }

    public void SetParticleActive(bool isshow)
    {
        // Compares against activeInHierarchy, so when a parent is inactive, SetActive is still
        // called even though the object already has the wanted activeSelf.
        if (selectBgObj.activeInHierarchy != isshow)
        {
            selectBgObj.SetActive(isshow);
        }
    }

    /// <summary>
    /// While MiracleTaskMoveControl refuses movement, three retries are scheduled at delayTimes[0],
    /// [1] and [2] seconds. A failing retry returns early because the later ones are still pending.
    /// Once movement is allowed, the remaining retries are cancelled and routing runs once. For
    /// example, with delays 0.5, 1 and 2, if the 0.5 s retry succeeds, the 1 s and 2 s ones are
    /// dropped.
    /// </summary>
    public void DelayToGo()
    {
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            if (this.IsInvoking("DelayToGo"))
                return;
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[0]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[1]);
            this.Invoke("DelayToGo", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }

        if (this.IsInvoking("DelayToGo"))
        {
            this.CancelInvoke("DelayToGo");
        }

        // Routing order for normal tasks: feature panels for ongoing tasks, then a map change,
        // then locks, then completed tasks, then in-map movement by task type. Each branch
        // returns, so the first match wins.
        if (curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
            if (task == null)
                return;

            // The level-up prompt is hidden before routing. Only the lock branches show it again.
            MiracleTaskMoveControl.Instance.ControlLeveUpShow(false);

            // Ongoing tasks whose goal is done in a UI panel open that panel instead of moving the
            // hero.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                if (task.taskType == (int)MiracleEnumType.TaskType.WingCallTask || task.taskType == (int)MiracleEnumType.TaskType.WingRankTask)
                {
                    // Wing tasks need an equipped wing. Without one, only tip 5084 is shown.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.CurrentWingInfo == null)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5084), true);
                        DebugUtil.Log("you have no wing");
                        return;
                    }
                    else
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>(MiracleEnumType.UIType.UINeuWing, Vector3.zero, (wingControl) =>
                        {
                            wingControl.ShowWingControl();
                        });
                        return;
                    }
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.DevelopEquCountTask || task.taskType == (int)MiracleEnumType.TaskType.DevelopEquStageTask)
                {
                    // Opens the player info panel and then switches it to page button index 1 once
                    // the panel is ready.
                    MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), (info) =>
                    {
                        info.ClickPageEvt(info.m_BtnPages[1].gameObject);
                    });
                    return;
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.GemLvTask || task.taskType == (int)MiracleEnumType.TaskType.GemCountTask)
                {
                    // Gem tasks require the Tranfer function to be pushed. Otherwise tip 5091 is
                    // shown and nothing opens.
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Tranfer))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true);
                        return;
                    }
                    MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0f, 0f, 160f), (playerInfo) =>
                    {
                        playerInfo.ClickPageEvt(playerInfo.m_BtnPages[3].gameObject);
                    });
                    return;
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.DailyStageActTask || task.taskType == (int)MiracleEnumType.TaskType.DailyGroupActTask)
                {
                    // The active id is computed before the panel opens, so the nested callbacks
                    // capture a fixed value for LinkFirstSelectItem.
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


                if (task.taskType == (int)MiracleEnumType.TaskType.SingleInstanceTask)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>(MiracleEnumType.UIType.UISingleInstance, Vector3.zero, (instance) =>
                    {
                        instance.OpenPanel(1);
                    });
                    return;
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.senktroStarTask)
                {
                    // Without the HorseStar function pushed, tip 992 is shown instead of the pet
                    // panel.
                    if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseStar))
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(992), true);
                        return;
                    }

                    MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet, Vector3.zero, (info)=>
                    {
                        if(info != null)
                        {
                            // Inside the pet panel, the horse page is opened first and then the
                            // advance attribute panel is opened through its button.
                            info.OnBtnHorseClick(null);
                            info.m_horseManager.ChangeAttrPanel(info.m_horseManager.m_advaBtn);
                        }
                    });
                    return;
                }




            }

            // Handles targets that need a map change. An ongoing QinShan task is excluded by the
            // inner condition and falls through to the instance-entry branch further down.
            if (MiracleTaskMoveControl.Instance.TaskCanChangeMap(task, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state))
            {

                if(task.taskType != (int)MiracleEnumType.TaskType.QinShanTask || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state != MiracleEnumType.TaskState.OnGoing)
                { 


                    // Locked tasks stop here. The prompt and tip 5093 appear only when the route
                    // started from a window click, so routing started by code returns silently.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
                    {
                        if (MiracleTaskMoveControl.Instance.IsClickWindowTask)
                        {
                            MiracleTaskMoveControl.Instance.ControlLeveUpShow(true);
                            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5093), true);
                        }
                        return;
                    }


                    // An ongoing class-2 task goes straight to the nearest matching monster. Its
                    // client position is converted to server coordinates and sent as a monster
                    // transport request, and IsUseFlyBootToMonster is set before the request.
                    if (task.taskClass == 2 && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
                    {
                        Vector3 musterPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.taskParam[0], false);
                        Vector2 trans = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(musterPos.x, musterPos.z), task.map);

                        MiracleUIManager.Instance.OpenFlower();
                        MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                        MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(trans, (uint)task.map, task.taskParam[0], RoleTransportType.RoleTransportType_Monster);
                        return;
                    }

                    DebugUtil.Log("cur map " + Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId.ToString() + " target map " + task.map.ToString());

                    // Any other task on this path asks MiracleTaskMoveControl to change to the
                    // task's map, passing this task id.
                    MiracleTaskMoveControl.Instance.ChangeToTargetMap(task.map, this.taskId);
                    return;
                }
            }

            // The same lock check for targets that need no map change. This branch also closes an
            // open VIP panel before the tips.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
            {
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_VIP))
                {
                    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UI_VIP);
                }

                if (MiracleTaskMoveControl.Instance.IsClickWindowTask)
                {
                    MiracleTaskMoveControl.Instance.ControlLeveUpShow(true);
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5093), true);
                }
                return;
            }

            // Completed tasks end here in every case. Class 2 does nothing, because its reward is
            // opened from SelectThisTask. The others either walk to the end NPC or stop movement
            // through the move control.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.Completed)
            {
                if (task.taskClass != 2)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].commitDirShowChat == 0)
                    {
                        // The end NPC is looked up among the task map's NPCs. If it is absent, the
                        // task is committed directly with taskID set first, because
                        // CommitTaskFinish works on that shared id.
                        List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                        NpcData npc = npcs.Find(want => want.id == task.endNpc);

                        if (null == npc)
                        {
                            MiracleTaskMoveControl.Instance.taskID = taskId;
                            MiracleTaskMoveControl.Instance.CommitTaskFinish();
                            return;
                        }

                        // targetPos is a field, so the MountTask branch below reuses whatever
                        // position the last routed move left in it.
                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                        MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    }
                    else
                    {
                        // A nonzero commitDirShowChat skips walking. The move control gets the id
                        // and StopTaskMove(true) instead.
                        MiracleTaskMoveControl.Instance.taskID = taskId;
                        MiracleTaskMoveControl.Instance.StopTaskMove(true);
                    }
                }
                return;
            }

            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                // Dialog tasks walk to a random spot near the end NPC, found on the task's map.
                if (task.taskType == (int)MiracleEnumType.TaskType.DialogTask)
                {
                    List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                    NpcData npc = npcs.Find(want => want.id == task.endNpc);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }


                // Pickup tasks walk to a random spot near the start NPC rather than the end NPC.
                if (task.taskType == (int)MiracleEnumType.TaskType.GetTask)
                {
                    List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                    NpcData npc = npcs.Find(want => want.id == task.startNpc);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }



                if (task.taskType == (int)MiracleEnumType.TaskType.AchievementTask)
                {
                    // Achievement tasks take the map id from taskParam[2] and the NPC id from
                    // taskParam[1], not from task.map.
                    List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.taskParam[2]).npcDatas;
                    NpcData npc = npcs.Find(want => want.id == task.taskParam[1]);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }

                // A role-level task has nothing to walk to, so a click does nothing for it here.
                if (task.taskType == (int)MiracleEnumType.TaskType.RoleLevTask)
                {
                    return;
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.KillMonsterTask || task.taskType == (int)MiracleEnumType.TaskType.UseImproveItemTask)
                {
                    // Kill and use-item tasks walk to the nearest monster whose id is in
                    // taskParam[0] on the task map.
                    targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.taskParam[0], true);
                    DebugUtil.Log(taskId.ToString() + " mons.id  " + task.taskParam[0].ToString() + " targetPos  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }

                if (task.taskType == (int)MiracleEnumType.TaskType.MountTask)
                {
                    DebugUtil.Log(taskId.ToString() + "  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }

                // Story-instance tasks, except those in hero class 5, enter the instance from
                // taskParam[0]. A player in a team who has not temporarily left must confirm
                // leaving first.
                if (task.taskType == (int)MiracleEnumType.TaskType.QinShanTask && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].taskClass != 5)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                    {
                        instanceId = task.id;
                        // When the story row is missing, the error is logged and ConfirmExit runs
                        // at once, so the team leave is sent without asking.
                        if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(task.taskParam[0]))
                        {
                            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UI_ConfirmBox, Vector3.zero, (box) =>
                            {
                                // The confirm text inserts the localized name of the instance's
                                // big map into text 777. Confirming calls ConfirmExit, which uses
                                // instanceId stored above.
                                BigMapInfo bigmap = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<StoryInstanceInfo>.Instance.InfoDic[task.taskParam[0]].mapId);
                                string content = Singleton<MiracleLanguageManager>.Instance.GetText(777, Singleton<MiracleLanguageManager>.Instance.GetText(bigmap.nameLanID));
                                box.ShowBox(content, ConfirmExit, null, false);
                            });
                        }
                        else
                        {
                            Debug.LogError("story err   " + task.taskParam[0].ToString());
                            ConfirmExit();
                        }

                        return;
                    }



                    StoryInstanceInfo storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(task.taskParam[0]);

                    // The instance info UI is hidden even when the story row is missing and the
                    // method returns right after.
                    MiracleUIGameUI uiRoot = MiracleGameManager.Instance.GameUI;
                    if (uiRoot != null)
                        uiRoot.m_UIFunction.HideInstanceInfo();
                    if (storyInfo == null)
                    {
                        Debug.LogError("story err   " + task.taskParam[0].ToString());
                        return;
                    }
                    // Entering is requested by task id. The story id is then stored as CardID on
                    // the instance message singleton.
                    MiracleTaskMoveControl.Instance.EnterInstance(task.id);
                    Singleton<MiracleInstanceMessage>.Instance.CardID = storyInfo.id;
                    return;
                }
                if (task.taskType == (int)MiracleEnumType.TaskType.CollectTask)
                {
                    List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                    // Collect tasks walk to the gather object whose NPC id is taskParam[0] on the
                    // task map.
                    NpcData npc = npcs.Find(want => want.id == task.taskParam[0]);
                    targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                    DebugUtil.Log(taskId.ToString() + "37 采集任务 npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    MiracleTaskMoveControl.Instance.StartTaskMove(targetPos, taskId);
                    return;
                }
            }
        }
        else
        if (curTaskEnum == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            // Alliance tasks: a completed one is handed to AllienceTaskMove. An ongoing one with
            // target KillMonsterTask or 5 transports to the nearest monster of param[0]. Any other
            // target does nothing.
            GuildTaskInfo taskinfo = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);
            if (taskinfo == null) return;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state == MiracleEnumType.TaskState.Completed)
            {
                // A completed task (a talk task always is) walks to its end NPC, who takes it in.
                MiracleTaskManager.Instance.AllienceTaskMove(taskId);
                return;
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
            {
                if (taskinfo.target == (int)MiracleEnumType.TaskType.KillMonsterTask || taskinfo.target == 5)
                {
                    // taskClass and hangType are set on the move control before the transport
                    // request so that it knows the move belongs to an alliance task.
                    MiracleTaskMoveControl.Instance.taskClass = MiracleEnumType.TaskClassEnum.AllienceTask;
                    targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(taskinfo.map, taskinfo.param[0], true);
                    Vector2 trans = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(targetPos.x, targetPos.z), taskinfo.map);

                    MiracleUIManager.Instance.OpenFlower();
                    MiracleTaskMoveControl.Instance.IsUseFlyBootToMonster = true;
                    MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.taskType;
                    MiracleTaskMoveControl.Instance.TransportPositionMapIDToServer(trans, (uint)taskinfo.map, taskinfo.param[0], RoleTransportType.RoleTransportType_GuildBuildTask);
                }
            }
        }
    }

    public void ConfirmExit()
    {
        // Sends the team temporary-leave request and then enters the instance at once, without
        // waiting for a reply.
        Proto.CmdTeamTmpLeaveReq req = new CmdTeamTmpLeaveReq();
        byte[] data = Message<TeamTmpLeaveReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
        MiracleTaskMoveControl.Instance.EnterInstance(instanceId);
    }
    /// <summary>
    /// Restores the normal background 0.15 seconds after a press event, unless it is already
    /// normal.
    /// </summary>
    System.Collections.IEnumerator ResetBgSpr()
    {
        yield return new WaitForSeconds(0.15f);
        if (!bg.spriteName.Equals(this.normalBg))
        {
            bg.spriteName = normalBg;
        }
    }

    public void OnPressSelectThisTask(GameObject go, bool isPress)
    {
        if (isPress)
        {
            // Every press and release starts its own reset coroutine, so the highlight lasts about
            // 0.15 s after the press even if the finger is still down.
            bg.spriteName = selectBg;
        }
        StartCoroutine(this.ResetBgSpr());
    }

    public void SelectThisTask(GameObject go = null)
    {
        // A non-null go means a real click. It pauses hanging and marks IsClickWindowTask, which
        // the lock branches use to decide whether to show tips.
        if (null != go)
        {
            MiracleHangerControl.Instance.PauseHang();
        }
        MiracleTaskMoveControl.Instance.IsClickWindowTask = (null != go);

        // The 1.5 s throttle is shared by all rows through MiracleTaskMoveControl. For example, a
        // click at 10.0 passes, a click at 11.2 is rejected (1.2 < 1.5) and shows tip 5510 only if
        // it targets a different task, and a click at 11.6 passes.
        if (Time.realtimeSinceStartup - MiracleTaskMoveControl.Instance.LastClickTime < 1.5f)
        {
            if (MiracleTaskMoveControl.Instance.taskID != this.taskId)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true);
            }
            return;
        }
        // The timestamp is updated only after the check passes, so rejected clicks do not extend
        // the window.
        MiracleTaskMoveControl.Instance.LastClickTime = Time.realtimeSinceStartup;

        // Drops retries still pending from an earlier click, so an old route cannot fire after
        // this new selection.
        if (this.IsInvoking("DelayToGo"))
        {
            this.CancelInvoke("DelayToGo");
        }

        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_Chat) && null != go)//聊天所在界面显示时,被触发点击意外不做任务移动处理
        {
            return;
        }

        // Selection moves to this row: all frames are cleared, this row is registered and its
        // frame is shown, before any routing decides what to do.
        MiracleTaskManager.Instance.windowMenu.SetParticle();
        MiracleTaskManager.Instance.curselsctitem = this.GetComponent<MiracleTaskWindowMenuItem>();

        SetParticleActive(true);


        MiracleTeamWindows requestPanel = MiracleUIManager.Instance.GetUIRoot<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow);
        if (null != requestPanel)
        {
            // An open team window is closed so it does not stay over the task movement.
            requestPanel.ClosePanel();
        }

        if (curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            // The reward entry opens task main menu page 2 with the current reward task shown,
            // then clears isRewardTask. An active masked guide step is forwarded first.
            if (isRewardTask || taskId == -1 || (null != go && go.name == "20"))
            {
                MiracleTaskMoveControl.Instance.needShowCurRewardTask = true;
                MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);

                isRewardTask = false;
                if (MiracleNewGuidelManerger.Instance.IsInStep() && MiracleNewGuidelManerger.Instance.IsInMaskStep())
                {
                    MiracleNewGuidelManerger.Instance.CopyObjClick(null);
                }
                return;
            }

            // The caravan task opens the alliance caravan only for members. Everyone else gets tip
            // 5952, and no movement follows.
            if (taskId == Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.caravanTaskID)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
                {
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan();
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5952), true);
                }
                return;
            }
            if (MiracleNewGuidelManerger.Instance.IsInStep() && MiracleNewGuidelManerger.Instance.IsInMaskStep())
            {
                MiracleNewGuidelManerger.Instance.CopyObjClick(null);
            }

            TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
            if (taskInfo != null)
            {
                // A class-2 task whose progress has reached its total opens the reward menu. For
                // example, curProcess 10 with totalProcess 10 takes this branch even if the state
                // is not yet Completed.
                if (taskInfo.taskClass == 2 && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].curProcess >= Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].totalProcess)
                {
                    MiracleTaskMoveControl.Instance.needShowCurRewardTask = true;
                    MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
                    return;
                }
                // Class-5 tasks other than dialog and collect open menu 5 when completed. When
                // ongoing, they publish a guide click event if taskisguide is 1, or call
                // OnClickBranckTask. Any other state falls through to normal movement.
                if (taskInfo.taskClass == 5 && (taskInfo.taskType != (int)MiracleEnumType.TaskType.DialogTask && taskInfo.taskType != (int)MiracleEnumType.TaskType.CollectTask))
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.Completed)
                    {
                        MiracleTaskMoveControl.Instance.ShowTaskMianMenu(5, taskId);
                        return;
                    }
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
                    {
                        if (taskInfo.taskisguide == 1)
                        {
                            MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.ClickTask, taskInfo.id));
                        }
                        else
                        {
                            MiracleTaskMoveControl.Instance.OnClickBranckTask(taskInfo);
                        }
                        return;
                    }
                }
            }
            else
            {
                // An id missing from the config refreshes the whole task list instead of moving.
                DebugUtil.LogError("normal task cant find task id " + taskId);
                MiracleTaskManager.Instance.RefreshTasks();
                return;
            }
        }

        // No movement is started while the hero is in a story.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            return;
        }

        if (curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
        {
            TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
            if (task == null)
                return;

            // Locked tasks stop here only for a real click. A call from code carries on to
            // PrepareToTransport and DelayToGo, where the lock is checked again.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
            {
                DebugUtil.Log("state " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state + " IsTaskLock " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock());

                if (MiracleTaskMoveControl.Instance.IsClickWindowTask)
                {
                    MiracleTaskMoveControl.Instance.ControlLeveUpShow(true);
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5093), true);
                    return;
                }
            }

            // Transport is prepared for the target map before hanging is stopped and routing
            // starts.
            MiracleTaskMoveControl.Instance.PrepareToTransport(task.map);
        }
        else
        if (curTaskEnum == MiracleEnumType.TaskClassEnum.AllienceTask)
        {
            GuildTaskInfo taskinfo = InfoMgr<GuildTaskInfo>.Instance.GetInfo(taskId);
            if (taskinfo == null)
                return;

            MiracleTaskMoveControl.Instance.PrepareToTransport(taskinfo.map);
        }

        // Hanging, Pandora and treasure loading are stopped before DelayToGo so that they do not
        // compete with the task move.
        TaskMoveStopState();
        DelayToGo();
    }

    public void TaskMoveStopState()
    {
        // Hanging is toggled off through UpdateHang only when the hero setting says it is on.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
        {
            MiracleGameManager.Instance.GameUI.UpdateHang(null);
        }
        // Pandora hanging is turned off in the game UI first, and then the Pandora manager itself
        // is stopped.
        if (MiracleGameManager.Instance.GameUI.IsPandoraHang())
        {
            MiracleGameManager.Instance.GameUI.PandoraHang(false);
            MiraclePandoraControlManager.Instance.StopPandora();
        }
        MiracleUIManager.Instance.StopTreasureLoading();
    }

    /// <summary>
    /// Makes the next SelectThisTask on this row take the reward-menu branch, the same state a null
    /// info gives in UpdateWindowTask.
    /// </summary>
    public void SetGuide_RewardTask()
    {
        this.isRewardTask = true;
        this.taskId = -1;
    }
    #region //Fly
    /// <summary>
    /// Last target computed by DelayToGo's routing. OnClickUseFly uses its own local of the same
    /// name instead.
    /// </summary>
    private Vector3 targetPos = Vector3.zero;

    private GameObject m_FlyBootObj = null;
    /// <summary>
    /// Zero means not yet computed. It is filled with the id of the first VipPrivilegeInfo entry
    /// found with takTrans above zero, and is only used as text in the fly tips.
    /// </summary>
    private int m_TaskFlyMinVipLv = 0;
    /// <summary>
    /// Fly cooldown in seconds, parsed once from ConstData 393. Zero means not loaded yet.
    /// </summary>
    private float m_TaskFlyClickTime = 0;

    /// <summary>
    /// 任务飞行
    /// </summary>
    /// <param name="go"></param>
    public void OnClickUseFly(GameObject go)
    {
        // Unlike DelayToGo, this only computes a target position and never walks. The position
        // decides whether a fly is worth it, and the fly itself is requested by task id.
        TaskInfo task = InfoMgr<TaskInfo>.Instance.GetInfo(taskId);
        if (task == null)
            return;

        if (m_TaskFlyMinVipLv == 0)
        {
            foreach (KeyValuePair<int, VipPrivilegeInfo> item in InfoMgr<VipPrivilegeInfo>.Instance.InfoDic)
            {
                if (item.Value.takTrans > 0)
                {
                    m_TaskFlyMinVipLv = item.Value.id;
                    break;
                }
            }
        }

        if (task.canFly > 0 && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.TaskFly))
        {
            // This local shadows the targetPos field and starts at zero. It stays zero for the
            // lock, RoleLevTask and MountTask cases, and for a completed class-2 task.
            Vector3 targetPos = Vector3.zero;
            // Set to true here, so the lock branch below always shows the prompt and tip 5093.
            // Execution still continues to the distance check after those tips.
            MiracleTaskMoveControl.Instance.IsClickWindowTask = true;
            if (curTaskEnum == MiracleEnumType.TaskClassEnum.NromalTask)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.lvLimit || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].IsTaskLock())
                {
                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UI_VIP))
                    {
                        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UI_VIP);
                    }

                    if (MiracleTaskMoveControl.Instance.IsClickWindowTask)
                    {
                        MiracleTaskMoveControl.Instance.ControlLeveUpShow(true);
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5093), true);
                    }
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.Completed)
                {
                    if (task.taskClass != 2)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].commitDirShowChat == 0)
                        {
                            List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                            NpcData npc = npcs.Find(want => want.id == task.endNpc);
                            // As in DelayToGo, a completed task whose end NPC is not on the map is
                            // committed directly, and no fly happens.
                            if (null == npc)
                            {
                                MiracleTaskMoveControl.Instance.taskID = taskId;
                                MiracleTaskMoveControl.Instance.CommitTaskFinish();
                                return;
                            }
                            targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                            DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                        }
                        else
                        {
                            MiracleTaskMoveControl.Instance.taskID = taskId;
                            MiracleTaskMoveControl.Instance.StopTaskMove(true);
                        }
                    }

                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskId].state == MiracleEnumType.TaskState.OnGoing)
                {
                    if (task.taskType == (int)MiracleEnumType.TaskType.DialogTask)
                    {
                        List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                        NpcData npc = npcs.Find(want => want.id == task.endNpc);
                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.GetTask)
                    {
                        List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                        NpcData npc = npcs.Find(want => want.id == task.startNpc);
                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.AchievementTask)
                    {
                        List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.taskParam[2]).npcDatas;
                        NpcData npc = npcs.Find(want => want.id == task.taskParam[1]);
                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId.ToString() + " npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.RoleLevTask)
                    {
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.KillMonsterTask || task.taskType == (int)MiracleEnumType.TaskType.UseImproveItemTask)
                    {
                        targetPos = MiracleTaskMoveControl.Instance.GetNearstMonsterPos(task.map, task.taskParam[0], true);
                        DebugUtil.Log(taskId.ToString() + " mons.id  " + task.taskParam[0].ToString() + " targetPos  " + targetPos.ToString());
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.MountTask)
                    {
                        DebugUtil.Log(taskId.ToString() + "  " + targetPos.ToString());
                    }
                    else if (task.taskType == (int)MiracleEnumType.TaskType.CollectTask)
                    {
                        List<NpcData> npcs = InfoMgr<MapInfo>.Instance.GetInfo(task.map).npcDatas;
                        NpcData npc = npcs.Find(want => want.id == task.taskParam[0]);
                        targetPos = MiracleTaskMoveControl.Instance.GetRandomNpcGamePos(npc.pox, npc.poy);
                        DebugUtil.Log(taskId.ToString() + "37 采集任务 npc.id  " + npc.id.ToString() + " targetPos  " + targetPos.ToString());
                    }

                }
            }

            // A fly goes ahead when TaskCanFly_ByDistance accepts the target or the task map
            // differs from the current map. Otherwise tip 5972 is shown.
            if (MiracleTaskMoveControl.Instance.TaskCanFly_ByDistance(targetPos) || task.map != MiracleGameManager.Instance.MapInfo.ID)
            {
                if (m_TaskFlyClickTime == 0)
                {
                    m_TaskFlyClickTime = System.Single.Parse(InfoMgr<ConstData>.Instance.GetInfo(393).constdata);
                }
                // Per-row cooldown. For example, with a cooldown of 3, a last fly at 100.0 and a
                // click at 101.5, tip 6350 is shown and lastClickTime is not updated.
                if (Time.realtimeSinceStartup - lastClickTime < m_TaskFlyClickTime)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(LanguageIndex.LANGUAGE_ID_6350), true);
                }
                else
                {
                    lastClickTime = Time.realtimeSinceStartup;
                    TaskMoveStopState();
                    DelayTaskFly();
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5972), true);
            }
        }
    }

    /// <summary>
    /// Uses the same three-retry schedule as DelayToGo. Once movement is allowed, it picks how the
    /// fly is paid for: a VIP takTrans privilege sends the request at once, owning item 2044 asks
    /// for confirmation, and otherwise a box offers the shop.
    /// </summary>
    public void DelayTaskFly()
    {
        if (!MiracleTaskMoveControl.Instance.TaskCanMove())
        {
            if (this.IsInvoking("DelayTaskFly"))
                return;
            this.Invoke("DelayTaskFly", MiracleTaskMoveControl.Instance.delayTimes[0]);
            this.Invoke("DelayTaskFly", MiracleTaskMoveControl.Instance.delayTimes[1]);
            this.Invoke("DelayTaskFly", MiracleTaskMoveControl.Instance.delayTimes[2]);
            return;
        }

        if (this.IsInvoking("DelayTaskFly"))
        {
            this.CancelInvoke("DelayTaskFly");
        }

        //prepare to check take item or goldcost
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo.takTrans > 0)
        {
            ConfirmTaskFlyBuyItem();
        }
        else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(2044) > 0)
        {
            // The string key lets the confirm box remember a "don't ask again" choice. Once the
            // key is in twiceTipsHashSet, the box is skipped and the request is sent straight
            // away.
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTaskWindowMenuItem1"))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UI_ConfirmBox, Vector3.zero, (box) =>
                {
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(LanguageIndex.LANGUAGE_ID_5973);
                    box.ShowBox(content, ConfirmTaskFlyBuyItem, null, true, "MiracleTaskWindowMenuItem1");
                });
            }
            else
            {
                ConfirmTaskFlyBuyItem();
            }
        }
        else
        {
            // With neither the VIP privilege nor the item, the box offers the shop link, and text
            // 5975 includes m_TaskFlyMinVipLv.
            if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTaskWindowMenuItem2"))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UI_ConfirmBox, Vector3.zero, (box) =>
                {
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(LanguageIndex.LANGUAGE_ID_5975, m_TaskFlyMinVipLv.ToString());
                    box.ShowBox(content, ConfirmBuyFlyItem, null, true, "MiracleTaskWindowMenuItem2");
                });
            }
            else
            {
                // After the player opts out of the box, only tip 5974 is shown, with no shop link
                // and no fly.
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(LanguageIndex.LANGUAGE_ID_5974, m_TaskFlyMinVipLv.ToString()), true);
            }
        }
    }

    /// <summary>
    /// Sends the task transport request for this row's current taskId.
    /// </summary>
    public void ConfirmTaskFlyBuyItem()
    {
        DebugUtil.Log("start task trans ");
        MiracleTaskMoveControl.Instance.SendTaskTransReq(taskId);
    }

    /// <summary>
    /// Opens the shop linked to item 2044 in the UITreasureMall shop, with 3 passed as the last
    /// argument.
    /// </summary>
    public void ConfirmBuyFlyItem()
    {
        Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(2044, MiracleEnumType.TotalShopType.UITreasureMall, 3);
    }
    #endregion 
}
