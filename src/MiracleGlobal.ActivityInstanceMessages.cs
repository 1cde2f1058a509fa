/*
 * Handles server replies and notifications for pet fight groups, pet step-ups and activity
 * instances, turning each protobuf payload into updates of shared singleton state and UI. Every
 * handler takes a NetMsg, deserializes msg.data with protobuf-net, and writes the result into
 * singletons such as MiracleHero, MiracleEventMessage and MiracleInstanceMessage. Then it
 * refreshes open panels, invokes static callbacks or publishes events on MiracleEventCenter. The
 * activity-instance handlers share two cached lists, EventInstanceInfo keyed by instance id and
 * EventTimes keyed by event id. ActivityInstanceDataNtf rebuilds both lists, and the enter, end,
 * score, reward and evaluation handlers update entries in place. ActivityInstanceEnterRes resets
 * the per-run score and role data that the later score and role-info notifications rely on.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;
using Proto;
using System.IO;
using Net;
using EnumType = MiracleEnumType;



public partial class MiracleGlobal : MonoBehaviour
{
    #region 宠物相关
    /// <summary>
    /// 切换宠物动作
    /// </summary>
    /// <param name="msg"></param>
    void ChangePetGroupRes(NetMsg msg)
    {
        // The stream wraps the raw payload; the using block disposes it once the handler finishes,
        // including the UI refresh below.
        using (var me = new MemoryStream(msg.data))
        {
            // The reply carries the group index the server switched to; it is trusted as a valid
            // index into petFightGroup below.
            var res = Serializer.Deserialize<CmdPetChangeGroupRes>(me);
            //出战宠物切换
            Singleton<MiracleHero>.Instance.OnLineHeroRole.currGroup = res.groupIndex;
            // The first pet id in the selected group becomes the battle pet; an empty group leaves
            // no battle pet.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[res.groupIndex].Count > 0)
            {
                // Example: if group 2 holds pet ids [31, 8], OnBattlePetId becomes 31.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId = Singleton<MiracleHero>.Instance.OnLineHeroRole.petFightGroup[res.groupIndex][0];

            }
            else
            {
                // Zero marks that no pet is fighting, because the chosen group has no members.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.OnBattlePetId = 0;
            }
            // GetUIRoot returns null when the pet UI is not open, so the refresh below is skipped
            // in that case.
            MiracleUIPet uiPet = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(EnumType.UIType.UIPet);
            //切换组时刷新出战宠物
            if (uiPet != null) uiPet.petControler.RefreshPanel(true);

            // The static callback is only set while the pet combination view has subscribed; a
            // null check avoids invoking an empty delegate.
            if (MiracleUIPetCombination.OnUpdateChangeGroupCallback != null) MiracleUIPetCombination.OnUpdateChangeGroupCallback();
        }
    }

    /// <summary>
    /// 宠物进阶
    /// </summary>
    /// <param name="msg"></param>
    void OnPetStepUpRes(NetMsg msg)
    {
        // Deserializes the step-up reply, whose pet field holds the full updated pet record from
        // the server.
        using (var me = new MemoryStream(msg.data))
        {
            var res = Serializer.Deserialize<CmdPetStepUpRes>(me);
            // Scans the whole list rather than stopping at the first hit, so every entry with the
            // same infoId is replaced.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)//遍历自己拥有的宠物列表
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId == res.pet.infoId)//查找对应的宠物
                {
                    // Replaces the local pet object with the server's copy, so every field the
                    // server sent, not only step, takes effect.
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i] = res.pet;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].step = res.pet.step;
                }
            }
            // Refreshes the pet panel without the group-switch flag that ChangePetGroupRes passes
            // as true.
            MiracleUIPet uiPet = MiracleUIManager.Instance.GetUIRoot<MiracleUIPet>(EnumType.UIType.UIPet);
            if (uiPet != null)
            {
                uiPet.petControler.RefreshPanel(false);
            }
            // Three independent static callbacks notify the step-up, qualification and combination
            // views; each is skipped when no view has registered one.
            if (MiracleStepUpPanel.OnStepUpCallback != null) MiracleStepUpPanel.OnStepUpCallback();
            // The qualification and combination callbacks receive the pet's infoId so they can
            // tell which pet changed.
            if (MiracleUIPetQualificationPanel.OnStepUpCallback != null) MiracleUIPetQualificationPanel.OnStepUpCallback(res.pet.infoId);
            if (MiracleUIPetCombination.OnStepUpCallBack != null) MiracleUIPetCombination.OnStepUpCallBack(res.pet.infoId);
        }
    }
    #endregion

    #region 活动副本

    /// <summary>
    /// 活动副本(进出副本需要发送)
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceDataNtf(NetMsg msg)
    {
        // This notification carries the full list of activity instance records and replaces the
        // cached copies entirely.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceDataNtf record = Serializer.Deserialize<CmdActivityInstanceDataNtf>(me);
            // Both cached lists are cleared first, so any instance missing from this message
            // disappears from the client cache.
            Singleton<MiracleEventMessage>.Instance.EventTimes.Clear();
            Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Clear();
            // Stores the server-wide layer value as sent.
            Singleton<MiracleEventMessage>.Instance.serverlayer = record.serverlayer;
            // mylayer is taken from the record whose insInfoId is 50; if no such record exists it
            // is 0.
            var info = record.activity.Find(x => x.insInfoId == 50);
            Singleton<MiracleEventMessage>.Instance.mylayer = info == null ? 0 : info.maxlayer;
            // Each record produces one MiracleEventInstance and one MiracleEventTimes, so both
            // lists end up with the same count as record.activity.
            for (int i = 0; i < record.activity.Count; i++)
            {
                // The static config for the instance supplies the event id used to key the times
                // entry.
                MiracleEventInfo eventinfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(record.activity[i].insInfoId);
                MiracleEventInstance instance = new MiracleEventInstance();
                // Copies the per-instance fields (last pass time, pass count, reward flag, last
                // score, VIP double, evaluation and reward items) into a client-side instance
                // object.
                instance.Data2MiracleMessage(record.activity[i].insInfoId
                    , record.activity[i].lastPassTime
                    , record.activity[i].passTimes
                    , record.activity[i].reward
                    , record.activity[i].lastScore
                    , record.activity[i].vipDouble
                    , record.activity[i].evaluation
                    ,record.activity[i].rewarditem);
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Add(instance);

                // The times entry pairs the config event id with the pass count and also keeps the
                // whole record through SetData.
                MiracleEventTimes times = new MiracleEventTimes();
                times.Data2Message(eventinfo.eventid, record.activity[i].passTimes);
                times.SetData(record.activity[i]);
                Singleton<MiracleEventMessage>.Instance.EventTimes.Add(times);

                // For every record with its reward flag set, the damage result is stored and a
                // reward event is published; if several records have the flag, the last one in
                // list order stays in EventResult.
                if (record.activity[i].reward)
                {
                    MiracleEventBossInfo eventBoss = new MiracleEventBossInfo();
                    eventBoss.Data2Message(record.activity[i].dmg
                        , record.activity[i].dmgRank);
                    Singleton<MiracleEventMessage>.Instance.EventResult = eventBoss;
                    // Switching rewardMode before publishing lets reward listeners tell that this
                    // reward comes from an event instance.
                    Singleton<MiracleTeamInstanceMessage>.Instance.rewardMode = MiracleEnumType.RewardMode.EventInstance;
                    MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
                }
                //记录勇士归来次数
                if (record.activity[i].insInfoId >= 100 && record.activity[i].insInfoId <= 106)
                {
                    // RefreshData gets the entire record, not just this entry, and runs once per
                    // matching entry; the Unity bool check skips it when no instance view exists.
                    if (MiracleInstacesCopy.Instance)
                        MiracleInstacesCopy.Instance.RefreshData(record);
                    Singleton<MiracleDailyActiveData>.Instance.warrorBackTimes = record.activity[i].passTimes;
                    Singleton<MiracleDailyActiveData>.Instance.warrorBackUpdateTime = record.activity[i].lastPassTime;
                }
            }
        }
    }

    /// <summary>
    /// 进入副本请求应答
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceEnterRes(NetMsg msg)
    {
        // The reply to an enter request; the state resets below run before the payload is read.
        using (MemoryStream me = new MemoryStream(msg.data))

        {
            // Clearing the score notification makes score displays start fresh for this run.
            Singleton<MiracleInstanceMessage>.Instance.activityInstanceScoreNtf = null;//进入副本，重置得分
            // Setting the role info to null makes the next role-info notification take its
            // first-arrival path and store a new sorted list instead of merging into the previous
            // run.
            Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf = null;//重置玩家伤害

            // Lets the game manager switch into instance mode before the instance UI is prepared.
            MiracleGameManager.Instance.OnEnterInstance();

            // Clears any target display left over from a previous instance.
            MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (target != null)
            {
                target.Clear();
            }
            //退出组队相关窗口
            Singleton<MiracleMatchMessage>.Instance.MatchConfirmExit(false);

            // The payload is read only after the resets above, which don't depend on its content.
            CmdActivityInstanceEnterRes record = Serializer.Deserialize<CmdActivityInstanceEnterRes>(me);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = record.activity.insInfoId;
            // Marks the hero as inside an instance and records its id; IsPassInstance stays false
            // until an end result is shown.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;//副本 
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.EventInstance;//副本类型
            // The task manager object is disabled for the duration of the instance.
            MiracleTaskManager.Instance.gameObject.SetActive(false);

            // Closes all open panels so only the instance UI is visible on entry.
            MiracleUIManager.Instance.CloseAllPanel();
            //刷新副本信息
            MiracleEventInstance instance = new MiracleEventInstance();
            instance.Data2MiracleMessage(record.activity.insInfoId
                , record.activity.lastPassTime
                , record.activity.passTimes
                , record.activity.reward
                , record.activity.lastScore
                , record.activity.vipDouble
                , record.activity.evaluation
                , record.activity.rewarditem);
            // Update-or-insert by instance id: a new instance is appended, and an existing one is
            // replaced by the fresh record.
            int index = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.FindIndex(x => x.id == record.activity.insInfoId);
            if (index < 0)
            {
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Add(instance);
            }
            else
            {
                // Replacing the whole object drops any score, winflag or wave set earlier on that
                // entry by the end and score handlers.
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index] = instance;
            }

            //刷新进入剩余次数
            MiracleEventInfo eventinfo = InfoMgr<MiracleEventInfo>.Instance.GetInfo(record.activity.insInfoId);
            // The times entry is keyed by event id, not instance id, so instances that share an
            // event id share one entry.
            MiracleEventTimes times = new MiracleEventTimes();
            times.Data2Message(eventinfo.eventid, record.activity.passTimes);
            times.SetData(record.activity);
            // Reuses index for the second lookup; its earlier value is no longer needed.
            index = Singleton<MiracleEventMessage>.Instance.EventTimes.FindIndex(x => x.eventid == eventinfo.eventid);
            if (index < 0)
            {
                Singleton<MiracleEventMessage>.Instance.EventTimes.Add(times);
            }
            else
            {
                Singleton<MiracleEventMessage>.Instance.EventTimes[index] = times;
            }
            //清理buff列表
            if (MiracleInstacesCopy.Instance)
                MiracleInstacesCopy.Instance.BuffList.Clear();

            // With no game UI, the handler returns here, so the enter-instance event below is not
            // published either.
            MiracleUIGameUI uigame = MiracleGameManager.Instance.GameUI;
            if (null == uigame)
            {
                return;
            }

            if (null != uigame.m_CopyTarget)
            {
                // Event ids 3, 4 and 5 hide the generic target panel because each gets its own
                // view further down; other ids show it with this instance's info.
                switch (eventinfo.eventid)
                {
                    case 3:
                    case 4:
                    case 5:
                        uigame.m_CopyTarget.gameObject.SetActive(false);
                        break;
                    default:
                        uigame.m_CopyTarget.gameObject.SetActive(true);
                        uigame.m_CopyTarget.ShowInstanceInfo(record.activity.insInfoId);
                        break;
                }
            }

            // Shows the function bar only when the game UI flag says panels are visible.
            if (uigame.isShowPanel)
            {
                uigame.ShowUIFunction();
            }

            // Hides the instance info part of the function bar after entry.
            uigame.m_UIFunction.HideInstanceInfo();

            // Remaining ready time is the configured readyTime minus the seconds since the server
            // created the instance; for example, readyTime 10 with a server time 3 above
            // createTime gives 7, and a delay above readyTime gives a negative value.
            int readytime = (eventinfo.readyTime - (int)(Singleton<MiracleTime>.Instance.CurServerTime - record.createTime));
            // Publishes the entry with isResetIndex set and the configured stay time, which
            // subscribers use to run the ready countdown.
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(record.activity.insInfoId, true, readytime, eventinfo.stayTime) { isResetIndex = true });
            switch (eventinfo.eventid)
            {
                // The chaos castle view is loaded at most once; when it already exists nothing is
                // loaded.
                case 3:
                    if (null == MiracleGameManager.Instance.GameUI.InstanceChaoCastle)
                    {
                        MiracleResourceManager.Instance.LoadUIAssetBundle(EnumType.UIType.UIChaosCastle.ToString(),
                            EnumType.TargetType.UI,
                            typeof(GameObject),
                            (asset) =>
                            {
                                // The load completes asynchronously, so the field is checked again
                                // in case it was set between the request and the callback.
                                if (null == MiracleGameManager.Instance.GameUI.InstanceChaoCastle)
                                {
                                    GameObject prefab = (GameObject)asset;
                                    GameObject go = (GameObject)Instantiate(prefab);
                                    Transform trans = go.transform;
                                    // The new object is parented under the game UI root and reset
                                    // to zero position and unit scale so it aligns with that root.
                                    go.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    go.transform.localPosition = Vector3.zero;
                                    go.transform.localScale = Vector3.one;
                                    MiracleGameManager.Instance.GameUI.InstanceChaoCastle = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIChaosCastle>(go);
                                }
                            });
                    }
                    break;
                case 4:

                    // Event id 4 records the pass count and uses the current server time as the
                    // update time, not the record's lastPassTime as the data notification does.
                    Singleton<MiracleDailyActiveData>.Instance.warrorBackTimes = record.activity.passTimes;
                    Singleton<MiracleDailyActiveData>.Instance.warrorBackUpdateTime = Singleton<MiracleTime>.Instance.CurServerTime;

                    //创建副本的UI目标
                    if (null != MiracleGameManager.Instance.GameUI.InstanceCopy)//副本信息显示
                    {

                        // An existing view is reused: its current copy id is set, child 0 is shown
                        // and child 1 hidden, the reverse of the end handler.
                        MiracleGameManager.Instance.GameUI.InstanceCopy.CurrentCopyId = record.activity.insInfoId;
                        Transform copyTransform = MiracleGameManager.Instance.GameUI.InstanceCopy.transform;
                        copyTransform.GetChild(0).gameObject.SetActive(true);
                        copyTransform.GetChild(1).gameObject.SetActive(false);
                    }
                    else
                    {
                        // When no view exists yet, it is loaded asynchronously and the same child
                        // state is applied in the callback.
                        MiracleResourceManager.Instance.LoadUIAssetBundle(EnumType.UIType.UICheckpointStatistics.ToString(),
                            EnumType.TargetType.UI,
                            typeof(GameObject),
                            (asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.InstanceCopy)
                                {
                                    GameObject prefab = (GameObject)asset;
                                    GameObject go = (GameObject)Instantiate(prefab);
                                    Transform trans = go.transform;
                                    go.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    go.transform.localPosition = Vector3.zero;
                                    go.transform.localScale = Vector3.one;
                                    // GetComponentNeed supplies the MiracleInstacesCopy component
                                    // on the new object, which is stored so later handlers can
                                    // reuse it.
                                    MiracleGameManager.Instance.GameUI.InstanceCopy = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstacesCopy>(go);
                                    MiracleGameManager.Instance.GameUI.InstanceCopy.CurrentCopyId = record.activity.insInfoId;
                                    //副本UI状态
                                    trans.GetChild(0).gameObject.SetActive(true);
                                    trans.GetChild(1).gameObject.SetActive(false);
                                }
                            });
                    }
                    break;
                case 5:
                    // Event id 5 loads the endless trial view once, with the same double null
                    // check as the other loads.
                    if (null == MiracleGameManager.Instance.GameUI.UIEndlessTrial)
                    {
                        MiracleResourceManager.Instance.LoadUIAssetBundle(EnumType.UIType.UIEndlessTrialInstance.ToString(),
                            EnumType.TargetType.UI,
                            typeof(GameObject),
                            (asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.UIEndlessTrial)
                                {
                                    GameObject prefab = (GameObject)asset;
                                    GameObject go = (GameObject)Instantiate(prefab);
                                    Transform trans = go.transform;
                                    go.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    go.transform.localPosition = Vector3.zero;
                                    go.transform.localScale = Vector3.one;
                                    MiracleGameManager.Instance.GameUI.UIEndlessTrial = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEndlessTrial>(go);
                                }
                            });
                    }
                    break;
                default:
                    // Other event ids need no special view.
                    break;
            }

            //账号信息条有副本信息
            if (record.activity.insInfoId == 40)
                MiracleResourceManager.Instance.LoadUIAssetBundle(EnumType.UIType.EventAccount.ToString(),
                            EnumType.TargetType.UI,
                            typeof(GameObject),
                            null);

        }

    }

    /// <summary>
    /// 副本结束通知
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceEndNtf(NetMsg msg)
    {
        // End-of-instance notification; it updates the cached entry, shows the result and
        // publishes the exit timing.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceEndNtf ntf = Serializer.Deserialize<CmdActivityInstanceEndNtf>(me);
            // The config lookup supplies eventid and quitTime; the code below uses the result
            // without checking for null.
            MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(ntf.infoId);
            int index = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.FindIndex(x => x.id == ntf.infoId);
            // Only an instance already in the cache gets its final score, win flag and wave; an
            // unknown id leaves the cache unchanged.
            if (index >= 0)
            {
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].score = ntf.score;
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].winflag = ntf.winflag;
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].wave = ntf.wave;
            }

            // Without a game UI the handler stops before showing results, so EventResult and the
            // exit event are not updated in that case.
            if (null == MiracleGameManager.Instance.GameUI)
            {
                return;
            }

            switch (info.eventid)
            {
                // Event id 4 switches the copy view to its result state, child 0 hidden and child
                // 1 shown, and passes the whole notification to ShowCopyResult.
                case 4:
                    if (null != MiracleGameManager.Instance.GameUI.InstanceCopy)
                    {
                        Transform copyTransform = MiracleGameManager.Instance.GameUI.InstanceCopy.transform;
                        copyTransform.GetChild(0).gameObject.SetActive(false);
                        copyTransform.GetChild(1).gameObject.SetActive(true);
                        MiracleGameManager.Instance.GameUI.InstanceCopy.ShowCopyResult(ntf);
                    }
                    else
                    {
                        // When no copy view exists, it is loaded, stored and switched to the
                        // result state inside the load callback.
                        MiracleResourceManager.Instance.LoadUIAssetBundle(EnumType.UIType.UICheckpointStatistics.ToString(),
                            EnumType.TargetType.UI,
                            typeof(GameObject),
                            (asset) =>
                            {
                                if (null == MiracleGameManager.Instance.GameUI.InstanceCopy)
                                {
                                    GameObject prefab = (GameObject)asset;
                                    GameObject go = (GameObject)Instantiate(prefab);
                                    Transform trans = go.transform;
                                    go.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                    go.transform.localPosition = Vector3.zero;
                                    go.transform.localScale = Vector3.one;
                                    MiracleGameManager.Instance.GameUI.InstanceCopy = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstacesCopy>(go);
                                    trans.GetChild(0).gameObject.SetActive(false);
                                    trans.GetChild(1).gameObject.SetActive(true);
                                    MiracleGameManager.Instance.GameUI.InstanceCopy.ShowCopyResult(ntf);
                                }
                            });
                    }
                    break;
                case 5:
                    // Event id 5 passes the raw notification to subscribers instead of opening a
                    // result panel here.
                    MiracleEventCenter.Instance.Publish<CmdActivityInstanceEndNtf>(null, ntf);
                    break;
                default:
                    // Other event ids open the generic result panel; everything in the callback
                    // runs only once the panel is ready.
                    MiracleUIManager.Instance.ShowPanel<MiracleEventResult>(EnumType.UIType.EventResult, Vector3.zero, (obj) =>
                    {
                        obj.ShowCopyResult(ntf);
                        // IsPassInstance is set only after the result panel has been filled.
                        Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
                        MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(EnumType.UIType.GameUI);
                        if (gameUI != null)
                            gameUI.m_UIFunction.m_exitInstance.QuitInstanceTips();
                        MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                        if (target != null)
                        {
                            target.Clear();
                        }
                    });
                    break;
            }

            // The damage result is stored for all event ids, after the result handling above.
            MiracleEventBossInfo eventBoss = new MiracleEventBossInfo();
            eventBoss.Data2Message(ntf.dmg
                , ntf.dmgRank);
            Singleton<MiracleEventMessage>.Instance.EventResult = eventBoss;
            // Publishes the exit with ready time 0 and the configured quitTime, which subscribers
            // use as the stay time before leaving.
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(ntf.infoId, true, 0, info.quitTime));
        }
    }
    /// <summary>
    /// 副本得分进行更新
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceScoreNtf(NetMsg msg)
    {
        // Score update during an instance; it also stores the latest notification for later use.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceScoreNtf ntf = Serializer.Deserialize<CmdActivityInstanceScoreNtf>(me);
            // The instance type and the latest score notification are stored before the event-id
            // check, so event id 4 updates them too.
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.EventInstance;//副本类型
            Singleton<MiracleInstanceMessage>.Instance.activityInstanceScoreNtf = ntf;
            MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(ntf.infoId);
            // Event id 4 only logs the score and returns, so its cached entry, displays and the
            // publish below are all skipped.
            if (4 == info.eventid)
            {
                DebugUtil.Log(string.Format("<color=red>id:{0}  Score:{1}</color>", ntf.infoId, ntf.score));
                return;
            }
            // Every cached entry with a matching id receives the new score.
            for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
            {
                if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id == ntf.infoId)
                {
                    Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].score = ntf.score;
                }
            }
            // Event ids other than 3 update the target panel, but only while that panel is active.
            if (info.eventid != 3)
            {
                MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                if (target != null && target.gameObject.activeSelf)
                {
                    target.UpdateScore(info, ntf.score);
                }
            }
            else
            {
                // Event id 3 shows a floating number for the score gained since the lastScore
                // field was last updated. For example, lastScore 120 and a new score of 150 float
                // 30 and store 150; a new score of 100 floats nothing and keeps 120.
                if (lastScore != ntf.score)
                {
                    int count = ntf.score - lastScore;
                    if (count > 0)
                    {
                        ExpFlowManager.Instance.FlowNumMsg(ExpFlowManager.MsgType.Score, (uint)count,1);
                        lastScore = ntf.score;
                    }

                }
            }
            // Subscribers always receive the raw notification, except for event id 4, which
            // returned earlier.
            MiracleEventCenter.Instance.Publish<CmdActivityInstanceScoreNtf>(null, ntf);
        }
    }

    /// <summary>
    /// 领取副本奖励
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceRewardRes(NetMsg msg)
    {
        // Reply to claiming an instance reward.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceRewardRes res = Serializer.Deserialize<CmdActivityInstanceRewardRes>(me);
            // The cached entry takes the new reward flag and has its reward item list replaced by
            // the server's list; an unknown id leaves the cache unchanged.
            int index = Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.FindIndex(x => x.id == res.infoId);
            if (index >= 0)
            {
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].reward = res.reward;
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].rewarditem.Clear();
                Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[index].rewarditem.AddRange(res.rewarditem);
            }
            // The global reward flag is cleared no matter which instance was claimed.
            Singleton<MiracleEventMessage>.Instance.reward = false;
            // The reward event carries no payload; listeners read the updated cache themselves.
            MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
            //刷新活动小助手红点信息,刷修行点
            MiracleEventCenter.Instance.Publish<MiracleRolePointInfo>(null, new MiracleRolePointInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.point));
        }
    }

    /// <summary>
    /// 进入洞内通知
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceSceneCaveInNtf(NetMsg msg)
    {
        // Notification that the player has entered a cave circle.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceSceneCaveInNtf ntf = Serializer.Deserialize<CmdActivityInstanceSceneCaveInNtf>(me);
            // Circle 1 or 2 schedules four checks of the same method at 0.01, 1, 2 and 3 seconds;
            // Unity Invoke finds the method on this MonoBehaviour by its string name, so renaming
            // it breaks the call. Other values schedule nothing.
            switch (ntf.caveCircle)
            {
                case 1:
                    Invoke("CheckPlayerIsInCircle1", 0.01f);
                    Invoke("CheckPlayerIsInCircle1", 1);
                    Invoke("CheckPlayerIsInCircle1", 2);
                    Invoke("CheckPlayerIsInCircle1", 3);
                    break;
                case 2:
                    Invoke("CheckPlayerIsInCircle2", 0.01f);
                    Invoke("CheckPlayerIsInCircle2", 1);
                    Invoke("CheckPlayerIsInCircle2", 2);
                    Invoke("CheckPlayerIsInCircle2", 3);
                    break;
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// 副本通知总经验的同步
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceTotalExpNtf(NetMsg msg)
    {
        // Total reward sync for the instance; the instance view is refreshed with totalCoin only
        // when it exists.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceTotalExpNtf ntf = Serializer.Deserialize<CmdActivityInstanceTotalExpNtf>(me);
            if (MiracleInstacesCopy.Instance)
                MiracleInstacesCopy.Instance.RefreshExp(ntf.totalCoin);
        }
    }

    /// <summary>
    /// 活动副本评价发生变化
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceEvaluationNtf(NetMsg msg)
    {
        // The evaluation changed; every cached entry with the matching id is updated.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceEvaluationNtf ntf = Serializer.Deserialize<CmdActivityInstanceEvaluationNtf>(me);
            for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
            {
                if (ntf.infoId == Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id)
                {
                    Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].evaluation = ntf.evaluation;
                }
            }
            // The instance view also gets the progress value, which the cache does not store.
            if (MiracleInstacesCopy.Instance)
                MiracleInstacesCopy.Instance.RefreshEvaluate(ntf.evaluation, ntf.processPer);
        }
    }

    /// <summary>
    /// 副本通知波次发生变化
    /// </summary>
    /// <param name="msg"></param>
    void ActivityInstanceWaveNtf(NetMsg msg)
    {
        // Wave change, sent straight to the instance view when it exists; nothing is cached.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceWaveNtf ntf = Serializer.Deserialize<CmdActivityInstanceWaveNtf>(me);
            if (MiracleInstacesCopy.Instance)
                MiracleInstacesCopy.Instance.RefrehWave(ntf.wave);
        }
    }


    /// <summary>
    /// 购买进入次数应答
    /// </summary>
    /// <param name="msg"></param>
    void OnCmdActivityInstance_BuyTimesRes(NetMsg msg)
    {
        // Reply to buying extra entries for an event.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceBuyTimesRes res = Serializer.Deserialize<CmdActivityInstanceBuyTimesRes>(me);
            //记录剩余次数
            if (Singleton<MiracleEventMessage>.Instance.EventTimes.Count > 0)
            {
                // Only the first times entry whose event id matches gets the new buy count and
                // time, because the loop breaks after it.
                for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventTimes.Count; i++)
                {
                    if (res.activityId == Singleton<MiracleEventMessage>.Instance.EventTimes[i].eventid)
                    {
                        // The buy fields are written into the record kept by SetData, so they
                        // change the same object that the times entry holds.
                        Singleton<MiracleEventMessage>.Instance.EventTimes[i].activityInstance.buyTimes = res.buyTimes;
                        Singleton<MiracleEventMessage>.Instance.EventTimes[i].activityInstance.lastBuyTime = res.lastBuyTime;
                        switch (res.activityId)
                        {
                            // For activity id 4 a localized tip with text id 5403 is shown; other
                            // ids show nothing.
                            case 4:
                                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5403),true);
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 副本剩余复活次数变化ntf
    /// </summary>
    /// <param name="msg"></param>
    void OnCmdActivityInstance_CanReliveTimesNtf(NetMsg msg)
    {
        // Stores the remaining revive count as sent, without validation.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            CmdActivityInstanceCanReliveTimesNtf res = Serializer.Deserialize<CmdActivityInstanceCanReliveTimesNtf>(me);
            Singleton<MiracleInstanceMessage>.Instance.instancecanReliveTimes = res.canReliveTimes;
        }
    }

    /// <summary>
    /// 活动副本玩家相关信息ntf
    /// </summary>
    /// <param name="msg"></param>
    void OnCmdActivityInstance_RoleInfoNtf(NetMsg msg)
    {
        // Role info for all players in the instance; the first notification after entering is
        // stored, later ones merge only scores.
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            //从服务器返回的结果集
            Proto.CmdActivityInstanceRoleInfoNtf resFlash = Serializer.Deserialize<CmdActivityInstanceRoleInfoNtf>(me);
            // Null means no role info has been stored since ActivityInstanceEnterRes reset it, so
            // the whole message is stored after sorting.
            if (Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf == null)
            {
                // Sorts by damage, highest first: damages 5, 20 and 12 become 20, 12, 5.
                resFlash.info.Sort((x, y) => { return y.damage.CompareTo(x.damage); });
                Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf = resFlash;
            }
            else//当前的结果集
            {
                //用新返回的积分更新当前结果集
                Dictionary<ulong, Proto.ActivityRoleInfo> dicRes = resFlash.info.ToDictionary(item => item.roleId);
                // Later messages update only score and scoreTime for roles already in the stored
                // list; new roles are not added and stored damage values are kept.
                Proto.CmdActivityInstanceRoleInfoNtf res = Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf;
                ulong roleid = 0;
                for (int i = 0; i < res.info.Count; i++)
                {
                    roleid = res.info[i].roleId;
                    if (dicRes.ContainsKey(roleid))
                    {
                        res.info[i].score = dicRes[roleid].score;
                        res.info[i].scoreTime = dicRes[roleid].scoreTime;
                    }

                }
                // The merged list is re-sorted by damage, highest first, though only scores
                // changed in the merge.
                res.info.Sort((x, y) => { return y.damage.CompareTo(x.damage); });
                //刷新玩家伤害及时间
                Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf = res;
            }
            // Subscribers receive the newly received message, not the merged list stored above.
            MiracleEventCenter.Instance.Publish<CmdActivityInstanceRoleInfoNtf>(null, resFlash);
        }
    }

    /// <summary>
    /// Stores the latest max-score notification as sent, replacing any earlier one; no event is
    /// published.
    /// </summary>
    void OnCmdActivityInstanceMaxScoreNtf(NetMsg msg)
    {
        using (MemoryStream me = new MemoryStream(msg.data))
        {
            Proto.CmdActivityInstanceMaxScoreNtf res = Serializer.Deserialize<CmdActivityInstanceMaxScoreNtf>(me);
            Singleton<MiracleInstanceMessage>.Instance.activityInstanceMaxScoreNtf = res;
        }
    }
    #endregion

}
