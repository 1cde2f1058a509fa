/*
 * Handles incoming network messages for buffs, team buffs, rewards and story or instance dungeons
 * on the shared MiracleGlobal behaviour. Most handlers wrap msg.data in a MemoryStream, read a
 * protobuf-net message from it, then update singleton state, adjust UI and publish an event
 * through MiracleEventCenter so other systems react. Buff handlers route a notice by whether its
 * id is the online hero, another known role or a known monster. Story data lives in the
 * MiracleInstanceMessage lists InstanceStartInfo and InstanceDifficultyUn: StoryDataNtf rebuilds
 * them from a full snapshot and sorts them, and StoryDataUpdateNtf replaces a single entry. Enter,
 * quit and end handlers set and clear the hero's isInStory and storyInfoId, which
 * OnCmdInstance_DirectlyEndNtf later compares against.
 */
using System.IO;
using Newtonsoft.Json;
using ProtoBuf;
using Proto;
using Net;
using System.Collections.Generic;
using UnityEngine;

    public partial class MiracleGlobal : MonoBehaviour
    {
        /// <summary>
        /// Removes buff instances by instance id from one role and/or one monster. The role branch
        /// and the monster branch are independent, so a notice carrying both a nonzero roleId and a
        /// nonzero monsterId updates both targets.
        /// </summary>
        void BuffRemoveMsg(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdBuffRemoveNtf ntf = Serializer.Deserialize<CmdBuffRemoveNtf>(tm);
               
                // The same insId list is passed to the game manager, the buff controller and the
                // published event, so all of them see one collection.
                List <ulong> insId = ntf.insId;
                // A roleId of 0 means the notice has no role target and only the monster branch
                // below can act.
                if (ntf.roleId != 0) //主体Id 
                {
                    // The online hero is matched before the MiracleData lookup, so the hero is
                    // handled even if it is absent from the roles dictionary.
                    if (ntf.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)  ///主角
                    {
                        if (MiracleGameManager.Instance != null)
                        {
                            MiracleGameManager.Instance.RemoveBuff(MiracleEnumType.ActorEnum.MainRole, ntf.roleId, insId);
                        }

                        //如果Player不为空，移除buff图标特效
                        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.m_player != null)
                        {
                            MiracleBuffController m_mainBuffController = MiracleGameManager.Instance.MainPlayerBuffController;
                            // The controller is skipped for an empty list, while the game manager
                            // call above and the event below still receive it.
                            if (m_mainBuffController != null && insId.Count > 0)
                            {
                                m_mainBuffController.RemoveBuff(insId);
                            }
                        }
                       
                        // For the hero the event is published whether or not a player object or
                        // controller exists; the other-role and monster branches publish only when
                        // a model transform is found.
                        MiracleEventCenter.Instance.Publish<MiracleCmdBuffRemoveNtfEvt>(null, new MiracleCmdBuffRemoveNtfEvt(insId, ntf.roleId, MiracleEnumType.ActorEnum.MainRole));
                    }
                    else
                    {
                      
                        //不是主角，需要去 buff管理器里面寻找
                        if (Singleton<MiracleData>.Instance.roles.ContainsKey(ntf.roleId))
                        {
                            if (MiracleGameManager.Instance != null)
                            {
                                MiracleGameManager.Instance.RemoveBuff(MiracleEnumType.ActorEnum.OtherRole, ntf.roleId, insId);
                            }

                            // 取得这个角色
                            Transform m_Role;
                            // TryGetValue leaves m_Role null when the role has data but no spawned
                            // model, which skips the visual update and the event.
                            Singleton<MiracleData>.Instance.rolesModel.TryGetValue(ntf.roleId, out m_Role);
                            if (m_Role != null)
                            {
                                MiracleBuffController m_BuffController = m_Role.GetComponent<MiracleBuffController>();
                                if (m_BuffController != null && insId.Count > 0)
                                {
                                    m_BuffController.RemoveBuff(insId);
                                }
                                // Unlike the hero branch, this publish passes a fourth argument of
                                // true.
                                MiracleEventCenter.Instance.Publish<MiracleCmdBuffRemoveNtfEvt>(null, new MiracleCmdBuffRemoveNtfEvt(insId, ntf.roleId, MiracleEnumType.ActorEnum.OtherRole,true));
                            }
                        }
                        else
                        {
                            DebugUtil.LogError("Can't find Role Id = " + ntf.roleId + " in MiracleData");
                        }
                    }
                }

                //怪物Id
                if (ntf.monsterId != 0)
                {
                    // Monsters unknown to MiracleData are only logged; neither the game manager
                    // nor any controller is called.
                    if (Singleton<MiracleData>.Instance.monsters.ContainsKey(ntf.monsterId))
                    {
                        if (MiracleGameManager.Instance != null)
                        {
                            MiracleGameManager.Instance.RemoveBuff(MiracleEnumType.ActorEnum.Monster, ntf.monsterId, insId);
                        }
                        Transform m_Monster;
                        Singleton<MiracleData>.Instance.monstersModel.TryGetValue(ntf.monsterId, out m_Monster);
                        if (m_Monster != null)
                        {
                            MiracleBuffController m_BuffController = m_Monster.GetComponent<MiracleBuffController>();
                            if (m_BuffController != null && insId.Count > 0)
                            {
                                m_BuffController.RemoveBuff(insId);
                            }
                            MiracleEventCenter.Instance.Publish<MiracleCmdBuffRemoveNtfEvt>(null, new MiracleCmdBuffRemoveNtfEvt(insId, ntf.monsterId, MiracleEnumType.ActorEnum.Monster,true));
                        }
                    }
                    else
                    {
                        DebugUtil.LogError("Can't find Monster Id = " + ntf.monsterId + " in MiracleData");
                    }
                }
            }
        }

        /// <summary>
        /// Applies a single updated buff to the online hero or another known role. Unlike
        /// BuffRemoveMsg, roleId is not checked for 0 and there is no monster branch.
        /// </summary>
        void BuffUpdateMsg(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdBuffUpdateNtf ntf = Serializer.Deserialize<CmdBuffUpdateNtf>(tm);
                // The hero test comes first, so the hero's own updates never need an entry in the
                // roles dictionary.
                if (ntf.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    // One CBuffData built from ntf.buff is shared by the game manager, the hero's
                    // buff controller and the published event.
                    var buffData = new CBuffData (ntf.buff);
                    if (MiracleGameManager.Instance != null)
                    {
                        MiracleGameManager.Instance.UpdateBuff(MiracleEnumType.ActorEnum.MainRole, ntf.roleId, buffData);
                    }
                    // 如果Player不为空，更新buff图标特效
                    if (MiracleGameManager.Instance.m_player != null)
                    {
                        MiracleBuffController m_mainBuffController = MiracleGameManager.Instance.MainPlayerBuffController;
                        if (m_mainBuffController != null)
                        {
                            m_mainBuffController.UpdateBuff(buffData);
                        }
                    }
                  
                    // Published after the manager and controller updates, so listeners can read
                    // the already updated state.
                    MiracleEventCenter.Instance.Publish<MiracleCmdBuffUpdateNtfEvt>(null, new MiracleCmdBuffUpdateNtfEvt(buffData, ntf.roleId, MiracleEnumType.ActorEnum.MainRole));
                   
                }
                else
                {
                    // Roles not in MiracleData are only logged; no CBuffData is created and no
                    // event is sent.
                    if (Singleton<MiracleData>.Instance.roles.ContainsKey(ntf.roleId))
                    {
                        var buffData = new CBuffData(ntf.buff);
                        if (MiracleGameManager.Instance != null)
                        {
                            MiracleGameManager.Instance.UpdateBuff(MiracleEnumType.ActorEnum.OtherRole, ntf.roleId, buffData);
                        }
                        Transform m_Role;
                        Singleton<MiracleData>.Instance.rolesModel.TryGetValue(ntf.roleId, out m_Role);
                        // A role with data but no spawned model yields a null controller, which
                        // skips only the visual update below.
                        MiracleBuffController m_BuffController = m_Role != null ? m_Role.GetComponent<MiracleBuffController>() : null;

                       
                        if (m_BuffController != null)
                        {
                            // The controller receives a second CBuffData built from the same
                            // ntf.buff, a separate object from buffData given to the manager and
                            // the event.
                            m_BuffController.UpdateBuff(new CBuffData(ntf.buff));
                        }

                        // In this branch the event is sent even when the role has no model, unlike
                        // the remove path, which publishes only when a model transform is found.
                        MiracleEventCenter.Instance.Publish<MiracleCmdBuffUpdateNtfEvt>(null, new MiracleCmdBuffUpdateNtfEvt(buffData, ntf.roleId, MiracleEnumType.ActorEnum.OtherRole));

                    }
                    else
                    {
                        DebugUtil.LogError("Can't find Role Id = " + ntf.roleId + " in MiracleData");
                    }
                }
            }
        }

        /// <summary>
        /// Receives the result of a battle reward request and hands it to the instance copy logic.
        /// </summary>
        void EncourageMsg(NetMsg msg)//战斗奖励
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdBuffEncourgeRes ntf = Serializer.Deserialize<CmdBuffEncourgeRes>(tm);
                // The color tag is rich text that Unity's console renders, so this line shows in
                // red in the log.
                DebugUtil.Log(string.Format("<color=red>encourgeId:{0}  result:{1}  buffId:{2}  buffNum:{3}</color>", ntf.encourgeId, ntf.result,ntf.buffId,ntf.buffNum));
				// The static encourageId is stored before the callback so that OnEncourageCallback
				// and anything it triggers can already read the new id.
				MiracleInstacesCopy.encourageId = ntf.encourgeId;
                MiracleInstacesCopy.Instance.OnEncourageCallback(ntf);
            }
        }

        /// <summary>
        /// Rebuilds the cached team buff set from a full response rather than merging it.
        /// </summary>
        private void OnCmdBuff_TeamRes(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdBuffTeamRes ntf = Serializer.Deserialize<CmdBuffTeamRes>(tm);

                // 清空队伍buff
                Singleton<MiracleBuffMessage>.Instance.ClearTeamBuff();

                // Each member is stored under its roleId; members missing from this response stay
                // removed because of the clear above.
                for (var i = 0; i < ntf.member.Count; i++)
                {   
                    Singleton<MiracleBuffMessage>.Instance.SetTeamBuff(ntf.member[i].roleId, ntf.member[i]);                   
                }

                // The event carries no data; listeners are expected to read the team buffs back
                // from MiracleBuffMessage once every member has been set.
                MiracleEventCenter.Instance.Publish<MiracleCmdBuffTeamResEvt>(null, new MiracleCmdBuffTeamResEvt());
                
            }

        }

        /// <summary>
        /// Switches the client into a story instance: clears leftover guides, match and target UI,
        /// records the story as current, then publishes MiracleRoleEnterInstance with the remaining
        /// ready time.
        /// </summary>
        void EnterStoryMsg(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                // The UI cleanup and OnEnterInstance run before the message is deserialized, so
                // they happen regardless of the message content.
                MiracleUIManager.Instance.ClearStoryGuide();

                MiracleGameManager.Instance.OnEnterInstance();
                Singleton<MiracleMatchMessage>.Instance.MatchConfirmExit(false);
                MiracleInstanceTarget InstanceTarget = null;
                if (MiracleGameManager.Instance.GameUI != null)
                {
                    InstanceTarget = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                    if (InstanceTarget != null)
                    {
                        InstanceTarget.Clear();
                    }
                }

                // insInfoId keys the StoryInstanceInfo row that supplies the pandoraType,
                // readyTime, lastTime and id used below.
                CmdInstanceEnterStoryRes ntf = Serializer.Deserialize<CmdInstanceEnterStoryRes>(tm);

                var storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(ntf.insInfoId);
                // These singleton flags mark the current instance as a story; QuitStoryMsg resets
                // isInStory and storyInfoId, and OnCmdInstance_DirectlyEndNtf compares against
                // storyInfoId.
                Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.StortInstance;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = ntf.insInfoId;
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
                Singleton<MiracleInstanceMessage>.Instance.CardID = ntf.insInfoId;
                Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.StoryInstance;
               
                if (null != InstanceTarget)
                {
                    // A pandoraType of 0 shows the instance target panel for this story; any other
                    // value hides it.
                    if (storyInfo.pandoraType == 0)
                    {
                        if (!InstanceTarget.gameObject.activeSelf)
                        {
                            InstanceTarget.gameObject.SetActive(true);
                        }

                        InstanceTarget.ShowInstanceInfo(ntf.insInfoId);
                    }
                    else
                    {
                        if (InstanceTarget.gameObject.activeSelf)
                        {
                            InstanceTarget.gameObject.SetActive(false);
                        }
                    }
                }

                // 打开按钮
                MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
                if (gameUI != null)
                {
                    if (!gameUI.isShowPanel)
                    {
                        gameUI.ShowUIFunction();
                    }
                    // The function panel is shown first if hidden, and then its instance info part
                    // is hidden.
                    gameUI.m_UIFunction.HideInstanceInfo();
                }


                // Ready time is reduced by the seconds elapsed since the server created the
                // instance; for example a readyTime of 10 with CurServerTime 1000 and
                // insCreateTime 996 leaves 10 - (1000 - 996) = 6.
                int n_ReadyTime = storyInfo.readyTime;
                // Without a specified, nonzero creation time the full configured readyTime is
                // used.
                if (ntf.insCreateTimeSpecified && ntf.insCreateTime != 0)
                {
                    n_ReadyTime -= (int)Singleton<MiracleTime>.Instance.CurServerTime - ntf.insCreateTime;
                }
                var enterInstance = new MiracleRoleEnterInstance(storyInfo.id, true, n_ReadyTime, storyInfo.lastTime);
                // isResetIndex is set before publishing so listeners see it on the event they
                // receive.
                enterInstance.isResetIndex = true;
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, enterInstance);
                
				SDKController.Instance.Unity2Java_SDKBreakPoint(17);

            }
        }

        /// <summary>
        /// Leaves a story: clears the hero's story state, raises reward events where pending, and
        /// closes the activity panels of GameUI. The message body is never deserialized.
        /// </summary>
        void QuitStoryMsg(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                // These two fields are the ones EnterStoryMsg set, and
                // OnCmdInstance_DirectlyEndNtf matches against storyInfoId.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = false;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = 0;
				if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null)
                {
                    MiracleGameManager.Instance.GameUI.m_EventTips.NewSplitTime();
                }
                MiracleInstanceTarget InstanceTarget = MiracleGameManager.Instance.GameUI != null ? MiracleGameManager.Instance.GameUI.m_CopyTarget : null;
                if (InstanceTarget != null)
                {
                    InstanceTarget.Clear();
                }
                // One reward event is published for each event instance entry flagged with reward,
                // so several flagged entries give several events.
                for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count; i++)
                {
                    if (Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
                    }
                }
                // Team instances are handled differently: the loop only records whether any entry
                // has a reward, and at most one event is published for all of them.
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
                {
                    var isHaveEvent = false;
                    for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count; i++)
                    {
                        if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward)
                            isHaveEvent = true;
                    }
                    if (isHaveEvent)
                    {
                        MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
                    }
                }

                // Each close call has its own GameUI null check; the calls run in sequence and the
                // order of closing follows the order written here.
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseMonsterInvInstance();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseBattleField();
                }

                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseAllienceFightingReport();
                }

                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseAnabasis();
                }
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAncientBattlefieldInfo))
                {
                    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAncientBattlefieldInfo);
                }
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIAllianceReception))
                {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceReception);
                }

                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseQustionAnswerControl();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseInstanceCopy();
                }

                // The prompt box is hidden only when KalimaTempleData has its no-times tip flagged
                // and the prompt box is enabled.
                if (Singleton<KalimaTempleData>.Instance.IsShowNoTimesTips && MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIPromptBox))
                {
                    MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.ClosePhantomTample();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseArena2V2();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseUILolandCity();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseDragonHegemony();
                }
                if (null != MiracleGameManager.Instance.GameUI)
                {
                    MiracleGameManager.Instance.GameUI.CloseEndlessTrial();
                }
               

            }
        }

        /// <summary>
        /// Shows the single instance result panel at the end of a story and records the final stars
        /// and pass result.
        /// </summary>
        void StoryEndNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceEndStoryNtf ntf = Serializer.Deserialize<CmdInstanceEndStoryNtf>(tm);

                // m_QuitTime is an absolute server time: leftTime 30 at CurServerTime 1000 gives
                // 1030, which the result panel receives.
                var m_QuitTime = ntf.leftTime + Singleton<MiracleTime>.Instance.CurServerTime;
                // The lambda runs once the panel is ready and captures ntf and m_QuitTime, so it
                // still sees these values even though this method has already returned.
                MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstanceAccount>(
                    MiracleEnumType.UIType.UISingleInstanceAccount,
                    Vector3.zero,
                    (instance) =>
                    {
                        MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                        if (null != gameUI)
                        {
                            gameUI.m_UIFunction.m_exitInstance.QuitInstanceTips();
                        }

                        MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UISingleInstanceAccount);
                        instance.SetSingleMapResult(ntf, m_QuitTime);
                        
                    });
                MiracleUIManager.Instance.ClearStoryGuide();

                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
                // Re-publishes MiracleRoleEnterInstance with a ready time of 0 and leftTime as the
                // remaining time.
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(ntf.insInfoId, true, 0, (int) ntf.leftTime));

                MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.InstansEnd,ntf.insInfoId));
                // StoryAllStar is overwritten with the server's total stars after each completed
                // story.
                if (Singleton<MiracleHero>.Instance != null)
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryAllStar = ntf.totalstar;

                MiracleInstanceTarget copyTarget = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                if (copyTarget != null)
                {
                    copyTarget.passResult = (int)ntf.passResult;
                }
                // instanceType was set to StoryInstance by EnterStoryMsg or StoryTargetFinishNtf,
                // so the SDK call here is made only for story instances.
                if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.StoryInstance)
                {
                    SDKController.Instance.Unity2Java_SDKBreakPoint(18);
                }
            }
        }

        /// <summary>
        /// Replaces the cached story progress with the server's full list, then sorts it by id and
        /// updates the hero's star totals.
        /// </summary>
        void StoryDataNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                // Both lists are cleared before reading, so entries missing from this snapshot do
                // not survive.
                Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Clear();
                Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Clear();
                CmdInstanceStoryDataNtf ntf = Serializer.Deserialize<CmdInstanceStoryDataNtf>(tm);
                for (int i = 0; i < ntf.story.Count; i++)
                {
                    var story = ntf.story[i];
                    var storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(story.insInfoId);
                    if (storyInfo != null)
                    {
                        //剧情副本
                        if (storyInfo.mode != 0)
                        {
                            MiracleInstance instance = new MiracleInstance();
                            instance.Data2MiracleMessage(story.insInfoId, story.lastPassTime, story.passTimes, story.bestResult);
                            Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Add(instance);
                            // InstanceDifficultyUn collects the ids of recorded stories that have
                            // a nonzero bestResult.
                            if (ntf.story[i].bestResult != 0)
                            {
                                Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Add(story.insInfoId);
                            }
                        }
                    }
                    else
                    {
                        DebugUtil.LogError("Can't find story Id = " + story.insInfoId);
                    }
                }
                MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                if (gameUI != null)
                {
                    // The tips event is published only when the game UI root exists.
                    MiracleEventCenter.Instance.Publish<MiracleInstanceTipsEvt>(null, null);
                }

                // Sorting runs after all entries are added, so InstanceStartInfo leaves this
                // method in ascending id order.
                SrotInstanceInfo();
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryAllStar = ntf.totalstar;
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.StoryTargetStar = ntf.targetstarid;
                   
                }
            }
        }

        /// <summary>
        /// Bubble sorts InstanceStartInfo in place by ascending id. For ids [5, 3, 4], pass 0 swaps
        /// to [3, 5, 4] then [3, 4, 5]; pass 1 compares 3 and 4 and leaves them.
        /// </summary>
        private void SrotInstanceInfo()
        {
            // This new instance is only a holder for the swap and is overwritten before use.
            MiracleInstance miracleIstance = new MiracleInstance();
            for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; i++)
            {
                if (i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count - 1)
                {
                    for (int j = 0; j < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count - i - 1; j++)
                    {
                        // The strict greater-than leaves entries with equal ids in their original
                        // relative order.
                        if (Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j].id > Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j + 1].id)
                        {
                            miracleIstance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j];
                            Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j] = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j + 1];
                            Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[j + 1] = miracleIstance;
                        }
                    }
                }
                
            }
        }

        /// <summary>
        /// Applies one story's new progress by removing its old entries from both lists and adding
        /// fresh ones built from the update.
        /// </summary>
        void StoryDataUpdateNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceStoryDataUpdateNtf ntf = Serializer.Deserialize<CmdInstanceStoryDataUpdateNtf>(tm);
                // The loop below removes the InstanceStartInfo entry whose id equals the updated
                // story id.
                if (Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count > 0)
                {
                    for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Count; i++)
                    {
                        var instance = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo[i];
                        if (ntf.story.insInfoId == instance.id)
                        {
                            Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.RemoveAt(i);
                        }
                    }
                }
                // The id is removed from InstanceDifficultyUn here and re-added below only for a
                // nonzero bestResult.
                if (Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Count > 0)
                {
                    for (int i = 0; i < Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Count; i++)
                    {
                        if (ntf.story.insInfoId == Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn[i])
                        {
                            Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.RemoveAt(i);
                        }
                    }
                }
                // Here the id goes into InstanceDifficultyUn only when bestResult is not 0. The new
                // MiracleInstance is appended at the end, and no re-sort follows.
                if (ntf.story.bestResult != 0)
                {
                    Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.Add(ntf.story.insInfoId);
                }
                MiracleInstance instances = new MiracleInstance();
                instances.Data2MiracleMessage(ntf.story.insInfoId, ntf.story.lastPassTime, ntf.story.passTimes, ntf.story.bestResult);
                Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Add(instances);
				// MiracleInstanceInfoEvt carries no data; listeners read the updated lists from
				// MiracleInstanceMessage.
				MiracleEventCenter.Instance.Publish<MiracleInstanceInfoEvt>(null, null);

            }
      
        }

        /// <summary>
        /// Marks the current story target as finished: sets the instance type to story, forces the
        /// target display to complete, and flags the instance as passed.
        /// </summary>
        void StoryTargetFinishNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceStoryTargetFinishNtf ntf = Serializer.Deserialize<CmdInstanceStoryTargetFinishNtf>(tm);
                Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.StoryInstance;
                if (null != MiracleGameManager.Instance.GameUI.m_CopyTarget)
                {
                    // Entry 3 of the target panel's dictionary is set to the text "1/1" before
                    // ShowInstanceInfo redraws the panel from it.
                    MiracleGameManager.Instance.GameUI.m_CopyTarget.dic[3] = "1/1";
                    MiracleGameManager.Instance.GameUI.m_CopyTarget.ShowInstanceInfo(ntf.insInfoId);
                }
               
                // IsPassInstance is reset to false by EnterStoryMsg and set to true here and in
                // StoryEndNtf.
                Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
                MiracleEventCenter.Instance.Publish<MiracleInstanceInfoEvt>(null, null);

            }
        }

        /// <summary>
        /// Forwards a server instance event id to the game manager, if one exists.
        /// </summary>
        void EventNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceEventNtf ntf = Serializer.Deserialize<CmdInstanceEventNtf>(tm);

				if (MiracleGameManager.Instance != null)
                    MiracleGameManager.Instance.DoInstanceEvent(ntf.eventId);
            }
        }

		/// <summary>
		/// Stores the latest target progress, then sends it either to the Anabasis UI or to event
		/// listeners.
		/// </summary>
		void TargetNtf(NetMsg msg)
		{
			using (MemoryStream tm = new MemoryStream(msg.data))
			{
                CmdInstanceTargetNtf ntf = Serializer.Deserialize<CmdInstanceTargetNtf>(tm);

                // The notice is stored before any branching, so even the early return below leaves
                // instanceTarget current.
                Singleton<MiracleInstanceMessage>.Instance.instanceTarget = ntf;
                if (Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.TeamInstance)
                {
                    if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(ntf.insInfoId))
                    {
                        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.InfoDic[ntf.insInfoId];
                        // Team instances whose targetType is 1 update the Anabasis panel directly
                        // and return, so no CmdInstanceTargetNtf event is published for them.
                        if (info.targetType == 1)
                        {
                            MiracleUIAnabasis uiContainer = MiracleGameManager.Instance.GameUI.Anabasis;
                            if (uiContainer != null)
                            {
                                uiContainer.UpdateTarget(ntf.insInfoId, ntf.target, ntf.process);
                            }
                            return;
                        }
                    }
                }
                // All other cases, including team instances with an unknown insInfoId, fall
                // through to this publish.
                MiracleEventCenter.Instance.Publish<CmdInstanceTargetNtf>(null, ntf);
			}
		}

		/// <summary>
		/// Plays the drink sound and starts the cooldown on the emergency heal button after the
		/// server answers the heal request.
		/// </summary>
		void ResumeHpRes(NetMsg msg )
		{
			using (MemoryStream tm = new MemoryStream(msg.data))
			{
                CmdInstanceResumeHpRes ntf = Serializer.Deserialize<CmdInstanceResumeHpRes>(tm);
				// The config text is parsed as an integer and scaled by 0.001, so a value of
				// "5000" gives 5.0; a value that is not an integer makes int.Parse throw.
				float coldTime = int.Parse (InfoMgr<ConstData>.Instance.GetInfo (161).constdata) * 0.001f;

				MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);


				MiracleAudioManager.Instance.PlayAudio (MiracleEnumType.AudioEvent.Audio_DrinkBloodMagic);
				if (null != gameUI)
					gameUI.m_UIMap.emergencyAddHp.CountDownTime (coldTime, -1);
			}
		}

        /// <summary>
        /// Resets the instance timer when the server starts an instance and hides the Pandora place
        /// panel if it is active.
        /// </summary>
        void InstanceStartNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceStartNtf ntf = Serializer.Deserialize<CmdInstanceStartNtf>(tm);
                MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                MiracleInstanceManager manager = gameUI != null ? gameUI.m_UIFunction.m_exitInstance : null;
                if (manager != null)
                {
                    // The timer is reset only when the manager's idx is 0; for other values time
                    // and startTime are left unchanged.
                    if (manager.idx == 0)
                    {
                        manager.time = 0;
                        // Time.realtimeSinceStartup is not affected by Time.timeScale, so this
                        // start time keeps counting real time.
                        manager.startTime = Time.realtimeSinceStartup;
                    }
                }

                MiraclePandoraSecretArea area = MiracleUIManager.Instance.GetUIRoot<MiraclePandoraSecretArea>(MiracleEnumType.UIType.UIPandoraPlace);
                if (area != null)
                {
                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPandoraPlace)) MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPandoraPlace);
                }
            }
        }


        /// <summary>
        /// Copies the server's death count for the current story into the target panel.
        /// </summary>
        void StroyInstanceDeadNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                var ntf = Serializer.Deserialize<CmdInstanceStroyInstanceDeadNtf>(tm);
                MiracleInstanceTarget copyTarget = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                if (copyTarget != null)
                {

                    copyTarget.deadTimes = (int)ntf.deadtimes;
                }

            }   
        }

        /// <summary>
        /// Restarts the instance manager's timer when the server ends an instance directly, but
        /// only for the instance the hero is in.
        /// </summary>
        void OnCmdInstance_DirectlyEndNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceDirectlyEndNtf ntf = Serializer.Deserialize<CmdInstanceDirectlyEndNtf>(tm);
                // Both the instance type, compared as its integer value, and the story id set by
                // EnterStoryMsg must match; otherwise the notice is ignored.
                if (ntf.insType == (int)Singleton<MiracleEventMessage>.Instance.instanceType
                    && Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId == ntf.infoId)
                {
                    MiracleInstanceManager manager = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI).m_InstanceManager;
                    if (manager != null)
                    {
                        manager.startTime = Time.realtimeSinceStartup;
                    }
                }
            }
        }

        /// <summary>
        /// Republishes the property notice unchanged so that subscribers of CmdInstancePropertyNtf
        /// can handle it.
        /// </summary>
        void OnCmdInstance_PropertyNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {

                CmdInstancePropertyNtf ntf = Serializer.Deserialize<CmdInstancePropertyNtf>(tm);

                MiracleEventCenter.Instance.Publish<CmdInstancePropertyNtf>(null, ntf);

            }
        }
        
        /// <summary>
        /// Starts a cutscene from the server: clears a held joystick press, sets IsCutSence, and
        /// opens the cutscene panel.
        /// </summary>
        void PlayCutSence(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceCutSceneNtf ntf = Serializer.Deserialize<CmdInstanceCutSceneNtf>(tm);

                MiracleUIGameUI gameUI = MiracleGameManager.Instance.GameUI;
                if (null != gameUI && null != gameUI.m_UIJoyArea && null != gameUI.m_UIJoyArea.joystick)
                {
                    gameUI.m_UIJoyArea.joystick.OnPress(false);
                }
                // IsCutSence is set before the panel opens, because the panel callback runs only
                // later.
                IsCutSence = true;
                MiracleUIManager.Instance.ShowPanel<MiracleUICutsence>(MiracleEnumType.UIType.UICutsence, Vector3.zero, (cutsence) =>
                {
                    // bQuitInstance is passed through to the cutscene together with its id.
                    cutsence.CreateCutsence(ntf.cutSceneId, ntf.bQuitInstance);
                });
            }
        }

        /// <summary>
        /// Passes the server's damage ranking display type to the exit instance manager when the
        /// game UI exists.
        /// </summary>
        void OnCmdInstanceDamageShowTypeNtf(NetMsg msg)
        {
            using (MemoryStream tm = new MemoryStream(msg.data))
            {
                CmdInstanceDamageShowTypeNtf ntf = Serializer.Deserialize<CmdInstanceDamageShowTypeNtf>(tm);
                if (null != MiracleGameManager.Instance.GameUI)
                    MiracleGameManager.Instance.GameUI.m_UIFunction.m_exitInstance.SetRankShowType(ntf.showType);
            }
        }
		//新手引导
        void OnCmdInstance_UIGuideStateNtf(NetMsg msg)
        {
			// If the game UI or the player is not yet available, the message goes to a coroutine;
			// otherwise EnterInstance runs first and the guide starts at once with the same
			// message.
			if (MiracleGameManager.Instance.GameUI == null || MiracleGameManager.Instance.m_player == null)
        		StartCoroutine(StartSoryGuideIEnumerator(msg));
			else 
			{
				EnterInstance ();
				StartSoryGuide (msg);
			}
        }		
	}
