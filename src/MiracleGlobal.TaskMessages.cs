/*
 * Applies the server's task messages to the online hero's task state and then drives the task UI
 * and follow-up actions. Each handler deserializes a protobuf payload from NetMsg.data, patches
 * HeroTask (CurTaskDic for the player's current tasks, AllTaskDic for tasks moved out of it, and
 * the daily reward counters), then calls MiracleTaskManager.RefreshTasks. RoleTaskInfo rebuilds
 * everything from a full snapshot, while the other notifications change it step by step.
 * CommitTaskSucRes can set waitingForNextTask and schedule DelayShowOtherUI for 3.5 seconds later;
 * AcceptNewTasksNtf cancels that timer if the next task arrives first. Team invitations are also
 * stored here in MiracleTeamMessage.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using Proto;
using System.IO;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Removes every task whose taskClass equals taskType from both AllTaskDic and CurTaskDic. The
    /// keys are collected first and removed in a second pass, because removing from a Dictionary
    /// while enumerating it throws InvalidOperationException.
    /// </summary>
    private void RemoveTaskByClass(int taskType)
    {
        List<int> rmTaskList = new List<int>();
        foreach (var iter in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic)
        {
            if (iter.Value.taskClass == taskType)
            {
                rmTaskList.Add(iter.Key);
            }
        }
        // A key present in both dictionaries is listed twice, once from each scan.
        foreach (var iter in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic)
        {
            if (iter.Value.taskClass == taskType)
            {
                rmTaskList.Add(iter.Key);
            }
        }
        // On the first occurrence of a key the AllTaskDic entry is removed. On the second, that
        // check fails and the else-if removes the CurTaskDic entry, so a key held in both
        // dictionaries leaves both.
        for (int i = 0; i < rmTaskList.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.ContainsKey(rmTaskList[i]))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Remove(rmTaskList[i]);
            }
            else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(rmTaskList[i]))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(rmTaskList[i]);
            }
        }
    }

    /// <summary>
    /// Handles the full task snapshot. HeroTask's reward counters, timers and both task
    /// dictionaries are replaced, InstanceUnlocked is rebuilt, and the task UI is refreshed.
    /// </summary>
    private void RoleTaskInfo(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.RoleTasks rsp = ProtoBuf.Serializer.Deserialize<Proto.RoleTasks>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshDayTime = rsp.rewardDayTime;
            // Daily counters are kept only if their timestamp is on the current day. For example,
            // if rewardDayTime is from yesterday, finishRewardTasks becomes 0 whatever
            // rewardDayTimes says. The star and star-exchange values below follow the same rule.
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshDayTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks = (int)rsp.rewardDayTimes;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks = 0;
            }

            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarTime = rsp.lastRewardStarTime;
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.rewardStar = rsp.rewardStar;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.rewardStar = 0;
            }

            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime = rsp.lastRewardStarExchangeTime;
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange = rsp.lastRewardStarExchange;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange = 0;
            }

            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID = rsp.activeRewardTaskId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime = rsp.refresh_reward_tasks_time_left;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.forceRefreshTime = rsp.last_force_refresh_time;
            // All three collections are cleared before the snapshot is replayed, so tasks missing
            // from the message do not survive.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.completeParticleTasks.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Clear();

            // Normal tasks are always passed with isFinish false. Reward tasks below carry the
            // server's is_finished flag.
            for (int i = 0; i < rsp.normalTasks.Count; i++)
            {
                int taskid = rsp.normalTasks[i].infoId;
                int process = rsp.normalTasks[i].process;
                int total_process = rsp.normalTasks[i].total_process;
                bool isFinish = false;
                InitRoleMiracleTask(taskid, process, total_process, isFinish);
            }

            for (int i = 0; i < rsp.rewardTasks.Count; i++)
            {
                int taskid = rsp.rewardTasks[i].infoId;
                int process = rsp.rewardTasks[i].process;
                int total_process = rsp.rewardTasks[i].total_process;
                bool isFinish = rsp.rewardTasks[i].is_finished;
                InitRoleMiracleTask(taskid, process, total_process, isFinish);
            }

            // InstanceUnlocked is rebuilt from the finished tasks. Each finished kTakeOutTask
            // unlocks the instance id in its first taskParam. An id with no TaskInfo is skipped.
            Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Clear();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AddCompleteTaskList(rsp.finishTask);
            for (int i = 0; i < rsp.finishTask.Count; i++)
            {
                TaskInfo finishTaskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(rsp.finishTask[i]);
                if (finishTaskInfo != null && finishTaskInfo.taskType == (int)MiracleEnumType.TaskType.kTakeOutTask)
                {
                    Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Add(finishTaskInfo.taskParam[0]);
                }
            }

            // After a full reload, task hanging goes back to the normal hang type.
            MiracleTaskMoveControl.Instance.hangType = MiracleEnumType.HangType.normalType;

            // The manager may not exist yet when the snapshot arrives, so the refresh is skipped
            // in that case.
            if (null != MiracleTaskManager.Instance)
            {
                MiracleTaskManager.Instance.RefreshTasks(true);
            }
        }
    }

    /// <summary>
    /// Handles progress updates for tasks. Each entry is applied through InitRoleMiracleTask.
    /// Reaching total_process can play a completion particle on the matching task window item. The
    /// first unlocked task that is now Completed may then trigger an automatic next step.
    /// </summary>
    private void StatusChangeNtf(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.TaskStatusChangeNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.TaskStatusChangeNtf>(stream);
            int autoNewTask = -1;
            bool needTaskFinding = false;
            bool needAddEnergy = false;
            for (int i = 0; i < rsp.all_status_ntf.Count; i++)
            {
                int taskid = rsp.all_status_ntf[i].infoId;
                int process = rsp.all_status_ntf[i].process;
                int total_process = rsp.all_status_ntf[i].total_process;
                bool isFinish = rsp.all_status_ntf[i].is_finished;
                InitRoleMiracleTask(taskid, process, total_process, isFinish);
                // Covers exactly reaching the goal and overshooting it. For example, process 5
                // with total_process 5 qualifies.
                if (process >= total_process)
                {
                    // The particle is played only on a task window item showing this task, and
                    // only when HeroTask.CanShowComplete allows it. AddCompleteParticle records
                    // the task so the effect can be tracked. Playing it sets needAddEnergy, which
                    // gates the automatic step further down.
                    MiracleTaskWindowMenu win = MiracleTaskManager.Instance.windowMenu;
                    if (win != null)
                    {
                        foreach (var tempItem in win.curTasksItemList.Values)
                        {
                            if (tempItem.taskId == taskid
                                && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CanShowComplete(taskid))
                            {
                                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AddCompleteParticle(taskid);
                                MiracleGameManager.Instance.MainPlayerParticleController.InstantiateUpgradeParticle((int)MiracleEnumType.PlayrtUpdateParticle.TaskSuccess, tempItem.transform, false);
                                needAddEnergy = true;
                            }
                        }
                    }
                }
                DebugUtil.Log("taskId " + taskid + "  " + process + " " + total_process + "   " + isFinish);

                // These lookups use the CurTaskDic indexer, so they rely on InitRoleMiracleTask
                // having placed taskid in CurTaskDic.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskid].IsTaskLock())
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskid].state == MiracleEnumType.TaskState.Completed)
                    {
                        // Only the first completed, unlocked task in the message is kept for the
                        // automatic step, because autoNewTask starts at -1.
                        if (autoNewTask < 0)
                        {
                            autoNewTask = taskid;
                        }
                        // needTaskFinding becomes true if any completed, unlocked task in the
                        // message is a branch task. It is then passed to RefreshTasks.
                        if (needTaskFinding == false && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[taskid].taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask)
                        {
                            needTaskFinding = true;
                        }
                    }
                }
            }
            MiracleTaskManager.Instance.RefreshTasks(needTaskFinding);
            // The automatic step runs only if this message played at least one completion particle
            // and found a completed task. Because of the > 0 test, a task id of 0 never qualifies.
            if (needAddEnergy)
            {
                if (autoNewTask > 0)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].state == MiracleEnumType.TaskState.Completed)
                    {
                        DebugUtil.Log("needTaskFinding " + needAddEnergy + " NromalTask  finishID " + autoNewTask + "   taskClass " + MiracleTaskMoveControl.Instance.taskClass + " autoSearch " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].autoSearch + " hangType " +  MiracleTaskMoveControl.Instance.hangType + " commitDir " + Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].commitDir);
                        // Automatic handling needs three things: the task's autoSearch is 1, the
                        // move control is hanging on tasks, and it is running a normal-class task.
                        // If the hero's hang setting is on, UpdateHang(null) is called before
                        // acting.
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].autoSearch == 1
                            && MiracleTaskMoveControl.Instance.hangType == MiracleEnumType.HangType.taskType
                             && MiracleTaskMoveControl.Instance.taskClass == MiracleEnumType.TaskClassEnum.NromalTask)
                        {
                            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang)
                            {
                                MiracleGameManager.Instance.GameUI.UpdateHang(null);
                            }
                            // commitDir 0 continues straight to the next task. Otherwise,
                            // commitDirShowChat 1 stores the task id and stops movement with
                            // StopTaskMove(true). Any other value commits the finish directly.
                            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].commitDir == 0)
                            {
                                MiracleTaskManager.Instance.ContinueNewTask(autoNewTask);// 自动执行下一个任务
                            }
                            else if(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[autoNewTask].commitDirShowChat == 1)
                            {
                                MiracleTaskMoveControl.Instance.taskID = autoNewTask;
                                MiracleTaskMoveControl.Instance.StopTaskMove(true);
                            }
                            else
                            {
                                MiracleTaskMoveControl.Instance.CommitTaskFinish();
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles one or more newly accepted tasks in a single message. A pending post-commit delay is
    /// cancelled first, then each task is applied. The last task in the list decides the guide
    /// event, the class-change panel, and whether a new-task prompt or a cutscene is shown.
    /// </summary>
    private void AcceptNewTasksNtf(NetMsg msg)
    {
        //  一次发多个任务。    主线任务，支线任务。
        using (var stream = new MemoryStream(msg.data))
        {
            // A new task arrived while CommitTaskSucRes was waiting for one, so the 3.5 second
            // DelayShowOtherUI fallback is cancelled.
            if (MiracleTaskMoveControl.Instance.waitingForNextTask)
            {
                MiracleTaskMoveControl.Instance.waitingForNextTask = false;
                DebugUtil.Log("Stop WairingForNextTaskTime " + MiracleTaskMoveControl.Instance.waitingForNextTask);
                if (IsInvoking("DelayShowOtherUI"))
                {
                    CancelInvoke("DelayShowOtherUI");
                }
            }

            if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
            {
                MiracleTaskMoveControl.Instance.npcDialogueManager.StopDelayShowOtherUI();
            }
            Proto.NewTaskAcceptNtf natf = ProtoBuf.Serializer.Deserialize<Proto.NewTaskAcceptNtf>(stream);
            // newTaskid and newTaskInfo are overwritten on each pass. After the loop they describe
            // the last entry of all_tasks, and every step after the loop uses that last task.
            int newTaskid = -1;
            TaskInfo newTaskInfo = null;
            bool needUpdateBranchTask = false;
            bool needBranchReflash = false;

            for (int i = 0; i < natf.all_tasks.Count; i++)
            {
                newTaskid = natf.all_tasks[i].infoId;
                int newTaskProcess = natf.all_tasks[i].process;
                int newTaskTotalProcess = natf.all_tasks[i].total_process;
                bool isFinish = natf.all_tasks[i].is_finished;
                newTaskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(newTaskid);

                // Accepting a reward-class task makes it the current reward task.
                if (newTaskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.RewardTask)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID = newTaskid;
                }
                InitRoleMiracleTask(newTaskid, newTaskProcess, newTaskTotalProcess, isFinish);
                DebugUtil.Log("Task " + newTaskid + "  " + newTaskProcess + " " + newTaskTotalProcess + "   " + isFinish);
                if (newTaskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask)
                {
                    needUpdateBranchTask = true;
                    // nextBranchTaskID is stored by CommitTaskSucRes when a committed branch task
                    // has a follow-up. If that follow-up arrives here, a branch refresh for it is
                    // requested.
                    if (!needBranchReflash && newTaskInfo.id == MiracleTaskMoveControl.Instance.nextBranchTaskID)
                    {
                        needBranchReflash = true;
                    }
                }
            }
            if (null != MiracleTaskManager.Instance)
            {
                if (needBranchReflash)
                {
                    // The branch-specific refresh runs before the general RefreshTasks.
                    MiracleTaskManager.Instance.CommitBranckTaskRefreshTasks(MiracleTaskMoveControl.Instance.nextBranchTaskID);
                }
                MiracleTaskManager.Instance.RefreshTasks(needUpdateBranchTask);
            }

            // The new-guide system is told about the acceptance of the last task in the message.
            MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.Accept, newTaskid, null));

            // When the guide has StopTask set, or the last task is not mainline, the reward
            // dialogue is closed and no new-task prompt is shown.
            if (MiracleNewGuidelManerger.Instance.StopTask || newTaskInfo.taskClass != (int)MiracleEnumType.TaskClassEnum.MainlineTask)
            {
                if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
                {
                    MiracleTaskMoveControl.Instance.npcDialogueManager.CloseReward(null);
                }
                // 完成转职的任务后，自动执行一次进入转职界面 ，1转、2转、3转、4转 都有这样的一个任务
                if (newTaskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.ClassChange && MiracleTaskMoveControl.Instance.IsOccTaskFinish(newTaskInfo.id))
                {
                    DebugUtil.Log("完成转职的任务在接受任务的时候，自动执行一次进入转职界面 ，1转、2转、3转、4转 都有这样的一个任务");
                    MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo, new Vector3(0, 0, 160), delegate (MiracleUIPlayerInfo playerInfo)
                    {
                        playerInfo.ClickPageEvt(playerInfo.m_BtnPages[3].gameObject); //转职界面是第四个
                    });
                }
            }
            else if (newTaskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.MainlineTask)
            {
                // A mainline task with acceptTaskShowColorScene 0 shows the new-task prompt,
                // unless the hanger control is hanging. Any other value is treated as a cutscene
                // id.
                if (newTaskInfo.acceptTaskShowColorScene == 0)
                {
                    if (!MiracleHangerControl.Instance.IsHanging)
                    {
                        MiracleTaskMoveControl.Instance.ShowNewTaskInfo(newTaskid);
                    }
                }
                else
                {
                    DebugUtil.Log("show color scene id " + newTaskInfo.acceptTaskShowColorScene);
                    MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;
                    if (ui != null)
                    {
                        if (ui.m_UIJoyArea != null)
                        {
                            if (ui.m_UIJoyArea.joystick != null)
                            {
                                // The joystick gets a release (OnPress(false)) before the cutscene
                                // panel opens.
                                ui.m_UIJoyArea.joystick.OnPress(false);
                            }
                        }
                    }
                    MiracleUIManager.Instance.ShowPanel<MiracleUICutsence>(MiracleEnumType.UIType.UICutsence, Vector3.zero, delegate (MiracleUICutsence cutsence)
                    {
                        // The cutscene id is read from newTaskInfo inside the callback, so it uses
                        // the TaskInfo captured from the last accepted task.
                        cutsence.CreateCutsence(newTaskInfo.acceptTaskShowColorScene, false);
                    });
                }
            }
        }
    }

    // 放弃任务的回调
    private void AbandonTaskSucRes(NetMsg msg)
    {
        // Each abandoned task still in CurTaskDic is moved into AllTaskDic. Ids the player does
        // not hold are only logged.
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.TaskRemovedNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.TaskRemovedNtf>(stream);           
            bool needUpdateBranchTask = false;
            for (int i = 0; i < rsp.infoIds.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(rsp.infoIds[i]))
                {
                    // Abandoning the current reward task clears curRewardTaskID to 0.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID == rsp.infoIds[i])
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID = 0;
                    }
                    MiracleTaskInfo taskInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[rsp.infoIds[i]];
                    // Progress is reset to 0 for every task type except kActivity, which keeps its
                    // progress.
                    if (taskInfo.taskType != (int)MiracleEnumType.TaskType.kActivity)
                    {
                        taskInfo.curProcess = 0;
                    }
                    if (taskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask)
                    {
                        needUpdateBranchTask = true;
                    }
                    // Dictionary.Add requires that the id is not already in AllTaskDic, otherwise
                    // it throws ArgumentException. The entry is added there before it is removed
                    // from CurTaskDic.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Add(rsp.infoIds[i], taskInfo);
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(rsp.infoIds[i]);
                }
                else
                {
                    DebugUtil.Log("player cant have this task, dont delete  " + rsp.infoIds[i]);
                }
            }
            MiracleTaskManager.Instance.RefreshTasks(needUpdateBranchTask);
        }
    }

    private void CommitTaskSucRes(NetMsg msg)
    {
        // Handles committed tasks. Reward tasks are marked finished and moved into AllTaskDic.
        // Other tasks go to the completed list and leave CurTaskDic. The last committed task then
        // decides the follow-up.
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.TaskRemovedNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.TaskRemovedNtf>(stream);
            // gotoTaskID ends as the last id in infoIds that was found in CurTaskDic. It stays 0
            // if none matched.
            int gotoTaskID = 0;
            for (int i = 0; i < rsp.infoIds.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(rsp.infoIds[i]))
                {
                    gotoTaskID = rsp.infoIds[i];
                    // Committed reward tasks stay visible in AllTaskDic with isFinish set, instead
                    // of entering the completed list.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[gotoTaskID].taskClass == (int)MiracleEnumType.TaskClassEnum.RewardTask)
                    {
                        MiracleTaskInfo taskInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic[gotoTaskID];
                        taskInfo.isFinish = true;
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(gotoTaskID);
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AllTaskDic.Add(gotoTaskID, taskInfo);
                    }
                    else
                    {
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.AddCompleteTaskList(gotoTaskID);
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(gotoTaskID);
                    }
                    DebugUtil.Log("Commit Task Suc = " + gotoTaskID);
                }
                else
                {
                    DebugUtil.Log("player cant have this task, dont delete  " + rsp.infoIds[i]);
                }
            }
            if (gotoTaskID > 0)
            {
                MiracleTaskMoveControl.Instance.taskID = gotoTaskID;
                DebugUtil.Log("提交成功 " + MiracleTaskMoveControl.Instance.taskID);

                // If the committed task was the current reward task, the reward task slot and the
                // move control's taskID are both cleared.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID == gotoTaskID)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID = 0;
                    MiracleTaskMoveControl.Instance.taskID = 0;
                }
                else
                {
                    TaskInfo taskInfo = InfoMgr<TaskInfo>.Instance.GetInfo(gotoTaskID);
                    MiracleTaskMoveControl.Instance.taskID = 0;
                    // The client waits for a follow-up task only when the static TaskInfo names a
                    // nextTask greater than 0. CommitTaskSuc is told whether that wait applies.
                    MiracleTaskMoveControl.Instance.waitingForNextTask = taskInfo.nextTask > 0;
                    MiracleTaskMoveControl.Instance.CommitTaskSuc(MiracleTaskMoveControl.Instance.waitingForNextTask);
                    if (taskInfo.taskClass == (int)MiracleEnumType.TaskClassEnum.BranchTask)
                    {
                        // A branch task with no follow-up refreshes the branch tasks at once with
                        // id 0. A branch task with a follow-up stores that id so AcceptNewTasksNtf
                        // can recognise it when it arrives.
                        if (taskInfo.nextTask == 0)
                        {
                            MiracleTaskManager.Instance.CommitBranckTaskRefreshTasks(0);
                        }
                        else
                        {
                            MiracleTaskMoveControl.Instance.nextBranchTaskID = taskInfo.nextTask;
                        }
                    }
                }
                // 提交任务后 更新任务
                MiracleTaskManager.Instance.RefreshTasks(true);
            }

            // This pass covers every id in the message, including ids that were not in CurTaskDic.
            // Each kTakeOutTask unlocks the instance named by its first taskParam.
            for (int i = 0; i < rsp.infoIds.Count; i++)
            {
                TaskInfo tempInfo = InfoMgr<TaskInfo>.Instance.GetInfo(rsp.infoIds[i]);
                if (tempInfo.taskType == (int)MiracleEnumType.TaskType.kTakeOutTask)
                {
                    Singleton<MiracleInstanceMessage>.Instance.InstanceUnlocked.Add(tempInfo.taskParam[0]);
                    StoryInstanceInfo instanceinfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(tempInfo.taskParam[0]);
                    // A Game-type instance publishes a time event with the instance id. Otherwise,
                    // an instance whose target type is Tips publishes a tips event.
                    if (instanceinfo.typeId == (int)MiracleEnumType.instanceType.Game)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleEventTimeEvt>(null, new MiracleEventTimeEvt(tempInfo.taskParam[0]));
                    }
                    else if (instanceinfo.targetId == (int)MiracleEnumType.InstanceTargetType.InstanceTargetType_Tips)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleInstanceTipsEvt>(null, null);
                    }
                }
            }
            MiracleTaskManager.Instance.UpDataRewardShow();
            // If a follow-up task is expected, DelayShowOtherUI runs 3.5 seconds later as a
            // fallback. AcceptNewTasksNtf cancels it if the new task arrives first.
            if (MiracleTaskMoveControl.Instance.waitingForNextTask)
            {
                DebugUtil.Log("StartWairingForNextTaskTime " + MiracleTaskMoveControl.Instance.waitingForNextTask);
                Invoke("DelayShowOtherUI", 3.5f);
            }
            if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
            {
                MiracleTaskMoveControl.Instance.npcDialogueManager.StopDelayShowOtherUI();
            }

            // The guide's Perform condition receives the last committed task id, or 0 if no id
            // matched.
            MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null,new MiracleNewGuideEvt(NewGuideConditionType.Perform, gotoTaskID));
        }
    }

    /// <summary>
    /// Fallback run by Invoke when no follow-up task arrived in time. It clears the waiting flag,
    /// closes the reward dialogue and shows the main game UI. The cancel at the start also drops
    /// any pending invoke if this is called directly.
    /// </summary>
    private void DelayShowOtherUI()
    {
        if (IsInvoking("DelayShowOtherUI"))
        {
            CancelInvoke("DelayShowOtherUI");
        }
        MiracleTaskMoveControl.Instance.waitingForNextTask = false;
        if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
        {
            MiracleTaskMoveControl.Instance.npcDialogueManager.CloseReward(null);
        }
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.GameUI);
    }

    /// <summary>
    /// The payload is not deserialized; this response only refreshes the main menu task list with
    /// false.
    /// </summary>
    private void OneKeyFinishRewardRes(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            MiracleTaskManager.Instance.MainMenu.ReFreshMainMenuTasks(false);
        }
    }

    /// <summary>
    /// The response payload is ignored; nothing is updated.
    /// </summary>
    private void TaskFlyRes(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
        }
    }

    /// <summary>
    /// Replaces the reward task set. All reward-class tasks are dropped from both dictionaries, the
    /// previous current reward task is also dropped from CurTaskDic, and then the accepted id,
    /// refresh timers and the server's reward tasks are applied.
    /// </summary>
    private void RefreshRewardTasksNtf(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.CmdTaskRefreshRewardTasksNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.CmdTaskRefreshRewardTasksNtf>(stream);
            RemoveTaskByClass((int)MiracleEnumType.TaskClassEnum.RewardTask);
            // This removes the old current reward task even if its taskClass did not match in
            // RemoveTaskByClass. It runs before curRewardTaskID is overwritten.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Remove(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID);
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.curRewardTaskID = rsp.accepted_reward_task_id;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshTime = rsp.last_refresh_time;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.forceRefreshTime = rsp.last_force_refresh_time;
            DebugUtil.Log(rsp.accepted_reward_task_id + " " + rsp.last_refresh_time);

            for (int i = 0; i < rsp.rewardTasks.Count; i++)
            {
                int taskid = rsp.rewardTasks[i].infoId;
                int process = rsp.rewardTasks[i].process;
                int total_process = rsp.rewardTasks[i].total_process;
                bool isFinish = rsp.rewardTasks[i].is_finished;
                InitRoleMiracleTask(taskid, process, total_process, isFinish);
                DebugUtil.Log("RewardTask " + taskid + "  " + process + " " + total_process + "   " + isFinish);
            }

            MiracleTaskManager.Instance.RefreshTasks(false);
        }
    }

    /// <summary>
    /// Updates the daily reward counters. Stale day values are reset to 0, the same way
    /// RoleTaskInfo does.
    /// </summary>
    private void UpdateRewardDayTimesNtf(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.CmdTaskUpdateRewardDayTimesNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.CmdTaskUpdateRewardDayTimesNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshDayTime = rsp.rewardDayTime;
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.refreshDayTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks = (int)rsp.rewardDayTimes;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.finishRewardTasks = 0;
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarTime = rsp.lastRewardStarTime;

            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.rewardStar = rsp.rewardStar;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.rewardStar = 0;
            }

            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime = rsp.lastRewardStarExchangeTime;
            // This message never sets the star-exchange count. A stale exchange day resets it to
            // 0; otherwise the local value is kept.
            if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange = 0;
            }
            if (null != MiracleTaskManager.Instance)
            {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
        }
    }

    /// <summary>
    /// Stores the star-exchange result. The count is kept only if its time is on the current day,
    /// otherwise it becomes 0.
    /// </summary>
    private void TaskExchangeStarRes(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.CmdTaskExchangeStarRes rsp = ProtoBuf.Serializer.Deserialize<Proto.CmdTaskExchangeStarRes>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime = rsp.lastRewardStarExchangeTime;
            if (Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchangeTime))
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange = rsp.lastRewardStarExchange;
            }
            else
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.lastRewardStarExchange = 0;
            }

            // Star info is redrawn only while the task main menu exists and is active in the
            // hierarchy.
            if (null != MiracleTaskManager.Instance && null != MiracleTaskManager.Instance.MainMenu && MiracleTaskManager.Instance.MainMenu.gameObject.activeInHierarchy)
            {
                MiracleTaskManager.Instance.MainMenu.UpdateStarInfo();
            }
        }
    }

    private void TaskEnterInstanceRes(NetMsg msg)
    {

    }

    /// <summary>
    /// Records a team invitation from another role and notifies listeners. The invitation is
    /// stamped with the current server time and holds the inviter's profile plus the team data from
    /// the message.
    /// </summary>
    private void InviteToTeamNtf(NetMsg msg)
    {
        using (var stream = new MemoryStream(msg.data))
        {
            Proto.CmdTeamInviteMeToTeamNtf rsp = ProtoBuf.Serializer.Deserialize<Proto.CmdTeamInviteMeToTeamNtf>(stream);
            MiracleTeamApplyInfo teamApply = new MiracleTeamApplyInfo();
            teamApply.Data2MiracleMessage(rsp.srcRole.roleid, Singleton<ToolHelper>.Instance.ConvertByteToString(rsp.srcRole.name), rsp.srcRole.level, rsp.srcRole.occupation, rsp.teamId, Singleton<MiracleTime>.Instance.CurServerTime, rsp.srcRole.pkPoint, rsp.teamTarget, rsp.srcRole.times, rsp.srcRole.headIcon, rsp.srcRole.viplevel,rsp.srcRole.killcount);
            teamApply.SetTeamData(rsp);
            bool isExist = false;
            // The list keeps one entry per inviter role id. A repeat invitation replaces the older
            // entry in place, and a new inviter is appended.
            if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i].roleId == rsp.srcRole.roleid)
                    {
                        isExist = true;
                        Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i] = teamApply;
                        break;
                    }
                }
                if (!isExist)
                {
                    Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Add(teamApply);
                }
            }
            else
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Add(teamApply);
            }
            // In manual team mode, MiracleTaskManager.OpenTeam is set to true. The team event is
            // published in every mode.
            if(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode == TeamModeType.TeamMode_Manual)
            {
                MiracleTaskManager.Instance.OpenTeam = true;
            }

            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
        }
    }

}
