/*
 * Each handler decodes one server message's protobuf payload from msg.data into its command type.
 * It copies the fields into shared singleton state: the KD controller's current info and
 * self-channel slots, the online hero role, and the instance message singletons. It then refreshes
 * or opens UI panels, or publishes events, so views pick up the change. The handlers never call
 * one another, so the order comes from the server: the KD attack response closes the KD panel and
 * enters the boss instance, and the attack-end notice reopens that panel with the result. The
 * settings handlers fill the hero's skill, activity and push settings from one full data notice
 * and then overwrite parts of them on each save response. The next-day reward handler shares
 * m_isFirstNextRewardShow with ResetNextDayState, which decides whether its panel may pop up by
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Net;
using Proto;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Handles a notice that the local hero was attacked. The hero's own name is written as the
    /// defender and the message's attacker name as the attacker, while score and both ranks are
    /// overwritten with the server's values.
    /// </summary>
    private void KDBossSelfAttackInfoNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossSelfAttackInfoNtf info = Serializer.Deserialize<CmdKDBossSelfAttackInfoNtf>(ms);

            // The old score is read before it is overwritten, because the entry below needs the
            // gain or loss. Without this copy the difference would always be zero.
            uint temscore = MiracleKDContool.Instance.CurKDInfo.myScore;
            MiracleKDContool.Instance.CurKDInfo.myScore = info.score;
            MiracleKDContool.Instance.CurKDInfo.myRank = info.rank;
            MiracleKDContool.Instance.CurKDInfo.myGuideScore = info.guildScore;
            MiracleKDContool.Instance.CurKDInfo.myGuideRank = info.guildRank;
            AttackInfo _info = new AttackInfo();
            _info.attackerName = info.attackerName;
            _info.defenderName = ToolHelper.Instance.ConvertStringToByte(MiracleHero.Instance.OnLineHeroRole.name);
            // The scores are uint, so subtracting the larger from the smaller would wrap to a huge
            // number; this branch always takes the absolute difference instead. For example, old
            // 500 and new 420 give 80, and old 420 and new 500 also give 80, so the sign is lost
            // here.
            if (info.score > temscore)
            {
                _info.score = info.score - temscore;
            }
            else
            {
                _info.score = temscore - info.score;
            }
            // Slot 2 holds only the latest record in which the hero is the defender. Each notice
            // replaces the previous record rather than appending to it.
            MiracleKDContool.Instance.SelfChannelLists[2] = _info;

            // The panel is redrawn only when it exists and is active. Otherwise only the stored KD
            // state changes.
            MiracleKDPanel uiKDPanel = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
            if (uiKDPanel != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
            {
                uiKDPanel.ShowTimeInfo();
                uiKDPanel.ShowWorldChanel();
                uiKDPanel.ShowSelfChanel();
            }
        }
    }

    /// <summary>
    /// Replaces the list of roles that can be targeted with the server's list. RobReqSuc runs only
    /// when the KD panel is open and active.
    /// </summary>
    private void KDBossGetRoleListRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossGetRoleListRes info = Serializer.Deserialize<CmdKDBossGetRoleListRes>(ms);

            MiracleKDContool.Instance.RobRoleLists = info.roles;
            MiracleKDPanel uiKDPanel = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
            if (uiKDPanel != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
            {
                uiKDPanel.RobReqSuc();
            }
        }
    }

    private void KDBossAttackRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossAttackRes info = Serializer.Deserialize<CmdKDBossAttackRes>(ms);

            // A type of 1 sets the boss-attack cooldown end, and every other type value sets the
            // role-attack cooldown end. The same type value is used below as the key for the
            // instance config.
            if (info.type == 1)
            {
                MiracleKDContool.Instance.CurKDInfo.attackBossCdEnd = info.attackCdEnd;
            }
            else
            {
                MiracleKDContool.Instance.CurKDInfo.attackRoleCdEnd = info.attackCdEnd;

            }
            MiracleKDPanel uiKDPanel = MiracleUIManager.Instance.GetUIRoot<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum);
            if (uiKDPanel != null && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKunDum))
            {
                uiKDPanel.Show(false);

                // The rob sub-panel is hidden explicitly as well as the main panel, and only when
                // it is currently active.
                if (uiKDPanel.RobPanel != null && uiKDPanel.RobPanel.gameObject.activeSelf)
                {
                    uiKDPanel.RobPanel.gameObject.SetActive(false);
                }
            }

            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKunDum);

            // The instance type is set before the enter event is published, so subscribers that
            // read it see the KD boss mode.
            MiracleEventMessage.Instance.instanceType = MiracleEnumType.InstanceType.KDBossInstance;
            // The KD boss instance config is looked up by the attack type. Its id, readyTime and
            // lastTime feed the enter event.
            KDBossInstanceInfo ins = InfoMgr<KDBossInstanceInfo>.Instance.GetInfo((int)info.type);
            MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;
            if (ui != null)
            {
                // The function UI is shown first if it is hidden, so that its instance-info part
                // exists to be hidden on the next step.
                if (ui.isShowPanel == false)
                {
                    ui.ShowUIFunction();
                }

                ui.m_UIFunction.HideInstanceInfo();
            }
            // The ready countdown is shortened by the time that has passed since the server
            // created the instance. This happens only when createTime was sent and is positive;
            // otherwise the full config value is used. With readyTime 30, createTime 990 and
            // server time 1000, the elapsed time is 10 and 20 is passed on. If more than readyTime
            // has passed, the result is negative.
            int readyTime = ins.readyTime;
            if (info.createTimeSpecified && info.createTime > 0)
            {
                readyTime -= (int)(MiracleTime.Instance.CurServerTime - info.createTime);
            }
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(ins.id, true, readyTime, ins.lastTime));
        }
    }

    private void KDBossAttackEndNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            // Handles the end of the hero's own attack. The KD state and a self-channel entry
            // change only on success, but the KD panel is reopened with the outcome in every case.
            CmdKDBossAttackEndNtf info = Serializer.Deserialize<CmdKDBossAttackEndNtf>(ms);
            // The previous score is kept for both the channel entry and the signed delta passed to
            // ShowEnd later, which also reads it when ret is not 1.
            uint temscore = MiracleKDContool.Instance.CurKDInfo.myScore;
            // Only ret 1 updates the score, ranks and channel entry. For any other value the
            // stored state stays as it was.
            if (info.ret == 1)
            {
                MiracleKDContool.Instance.CurKDInfo.myScore = info.score;
                MiracleKDContool.Instance.CurKDInfo.myRank = info.rank;
                MiracleKDContool.Instance.CurKDInfo.myGuideScore = info.guildScore;
                MiracleKDContool.Instance.CurKDInfo.myGuideRank = info.guildRank;
                AttackInfo _info = new AttackInfo();
                // The roles are reversed compared with the attacked notice: the hero is the
                // attacker, and the message's attackerName field is stored as the defender.
                _info.attackerName = ToolHelper.Instance.ConvertStringToByte(MiracleHero.Instance.OnLineHeroRole.name);
                _info.defenderName = info.attackerName;
                _info.score = info.score > temscore ? info.score - temscore : temscore - info.score;
                // A null attackerName puts the record in slot 0, and any other value puts it in
                // slot 1. The same null test is passed to ShowEnd as a flag.
                if (info.attackerName == null)
                {
                    MiracleKDContool.Instance.SelfChannelLists[0] = _info;
                }
                else
                {
                    MiracleKDContool.Instance.SelfChannelLists[1] = _info;
                }
            }
            // The callback runs with the shown panel and captures info and temscore. It therefore
            // sees the values decoded in this call even if it runs later.
            MiracleUIManager.Instance.ShowPanel<MiracleKDPanel>(MiracleEnumType.UIType.UIKunDum, Vector3.zero, delegate(MiracleKDPanel kdpanel)
            {
                kdpanel.ShowTimeInfo();
                kdpanel.ShowWorldChanel();
                kdpanel.ShowSelfChanel();

                kdpanel.EndReqSuc(delegate()
                {
                    // The delta is subtracted in uint and then cast to int, so in the default
                    // unchecked context a drop turns back into a negative number. For example, 420
                    // - 500 wraps to 4294967216, which casts to -80. EndReqSuc receives this as a
                    // callback, so ShowEnd runs when the panel calls it.
                    kdpanel.RobPanel.ShowEnd((int)(info.score - temscore), info.leftTime, (info.attackerName == null), (info.ret == 1));
                });

                // If the warehouse panel is active while the KD panel opens, it is closed.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
                {
                    MiracleUIBackPack WareHouse = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                    WareHouse.Close(null);
                }
            });
        }
    }

    /// <summary>
    /// Opens the settlement panel with the final ranks, scores, full role and guild lists, awards
    /// and guild contribution from the end notice.
    /// </summary>
    private void KDRossEnd(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossEndNtf info = Serializer.Deserialize<CmdKDBossEndNtf>(ms);
            MiracleUIManager.Instance.ShowPanel<MiracleKDSettlement>(MiracleEnumType.UIType.UIKunDumSettlement, Vector3.zero, delegate(MiracleKDSettlement kdendpanel)
            {
                kdendpanel.SetData(info.rank, info.score, info.guildRank, info.guildScore, info.roles, info.guilds, info.myAward, info.guildAward, info.guildContribution);
            });
        }
    }

    /// <summary>
    /// Uses the same settlement panel as KDRossEnd but passes null for the role and guild lists, so
    /// only the hero's own figures and awards are supplied.
    /// </summary>
    private void KDRossLastTimeReward(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossLastTimeRewardNtf info = Serializer.Deserialize<CmdKDBossLastTimeRewardNtf>(ms);
            MiracleUIManager.Instance.ShowPanel<MiracleKDSettlement>(MiracleEnumType.UIType.UIKunDumSettlement, Vector3.zero, delegate(MiracleKDSettlement kdendpanel)
            {
                kdendpanel.SetData(info.rank, info.score, info.guildRank, info.guildScore, null, null, info.myAward, info.guildAward, info.guildCountribution);
            });
        }
    }

    /// <summary>
    /// Stores the last set day and the attend count in the daily activity data. No UI is refreshed
    /// here.
    /// </summary>
    private void KDAttendTimes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdKDBossAttendTimesNtf info = Serializer.Deserialize<CmdKDBossAttendTimesNtf>(ms);

            MiracleDailyActiveData.Instance.KDLastTime = info.lastsetDay;
            MiracleDailyActiveData.Instance.KDAttendtimes = info.attendTimes;
        }
    }

    #region setting
    /// <summary>
    /// Loads all settings from a full data notice. Skill entries are merged only for the hero's
    /// current occupation, and entries for other occupations are ignored.
    /// </summary>
    private void SettingDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdSettingDataNtf>(ms);
            int occupation = MiracleHero.Instance.OnLineHeroRole.occupation;
            // This merges rather than replaces: skills already in the set stay. A new set is
            // created the first time the occupation appears.
            for (int i = 0; i < info.skill.Count; ++i)
            {
                if (occupation == info.skill[i].occupation)
                {
                    if (MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills.ContainsKey(occupation))
                    {
                        if (!MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills[occupation].Contains(info.skill[i].skill))
                        {
                            MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills[occupation].Add(info.skill[i].skill);
                        }
                    }
                    else
                    {
                        MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills.Add(occupation, new HashSet<int>());
                        MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills[occupation].Add(info.skill[i].skill);
                    }
                }
            }
            // Hang skills are rebuilt after the auto-cast sets change, even if no entry matched
            // the occupation.
            MiracleHero.Instance.OnLineHeroRole.Setting.RefreshHangSkills();

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                // Activity ids are appended without clearing SettingActivityList first, unlike the
                // push list below, which is cleared and rebuilt.
                for (int i = 0; i < info.activity.Count; i++)
                {
                    var actInfo = info.activity[i];
                    MiracleHero.Instance.OnLineHeroRole.SettingActivityList.Add(actInfo.id);
                }
            }

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                // The push list is rebuilt from the notice, with each id narrowed to int.
                MiracleHero.Instance.OnLineHeroRole.SettingMsgList.Clear();
                foreach (var id in info.msgPush)
                {
                    MiracleHero.Instance.OnLineHeroRole.SettingMsgList.Add((int)id.id);
                }
            }

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                // offExp is optional in this notice. When it is absent, both flags keep their
                // previous values.
                if (info.offExp != null)
                {
                    MiracleHero.Instance.OnLineHeroRole.IsRecvMsg = info.offExp.recvMsgFlag;
                    MiracleHero.Instance.OnLineHeroRole.IsNoDisTurbe = info.offExp.noDisturbFlag;
                }
            }

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                ToolHelper.Instance.LoadJpushTimeSender();
            }
        }
    }
    /// <summary>
    /// Handles the skill save response. The current occupation's set is replaced with the server's
    /// list, but only if a set already exists for it; otherwise nothing is stored, though hang
    /// skills are still refreshed.
    /// </summary>
    private void SettingSkillSaveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdSettingSkillSaveRes>(ms);
            int occupation = MiracleHero.Instance.OnLineHeroRole.occupation;

            if (MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills.ContainsKey(occupation))
            {
                MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills[occupation].Clear();
                for (int i = 0; i < info.skill.Count; ++i)
                {
                    MiracleHero.Instance.OnLineHeroRole.Setting.AutoCastSkills[occupation].Add(info.skill[i].skill);
                }
            }
            MiracleHero.Instance.OnLineHeroRole.Setting.RefreshHangSkills();
        }
    }
    /// <summary>
    /// Appends the saved activity ids to SettingActivityList. MiracleFunctionStartEvt is published
    /// only while the daily activity reward UI is enabled.
    /// </summary>
    private void SettingActivitySaveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdSettingActivitySaveRes>(ms);

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                foreach (var actInfo in info.activity)
                {
                    MiracleHero.Instance.OnLineHeroRole.SettingActivityList.Add(actInfo.id);
                }
            }
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIDailyActivityReward))
            {
                MiracleEventCenter.Instance.Publish<MiracleFunctionStartEvt>(null, new MiracleFunctionStartEvt());
            }
        }
    }
    /// <summary>
    /// Replaces the push list with the saved ids, as SettingDataNtf does.
    /// </summary>
    private void SettingMsgPushSaveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdSettingMsgPushSaveRes>(ms);
            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                MiracleHero.Instance.OnLineHeroRole.SettingMsgList.Clear();
                foreach (var id in info.msgPush)
                {
                    MiracleHero.Instance.OnLineHeroRole.SettingMsgList.Add((int)id.id);
                }
            }
        }
    }
    /// <summary>
    /// Overwrites both off-exp flags with the saved values.
    /// </summary>
    private void SettingOffExpSaveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdSettingOffExpSaveRes>(ms);

            if (MiracleHero.Instance.OnLineHeroRole != null)
            {
                MiracleHero.Instance.OnLineHeroRole.IsRecvMsg = info.offExp.recvMsgFlag;
                MiracleHero.Instance.OnLineHeroRole.IsNoDisTurbe = info.offExp.noDisturbFlag;
            }
        }
    }
    #endregion
    #region


    /// <summary>
    /// 古战场副本监听
    /// </summary>
    /// <param name="msg"></param>
    private void OnCmdBattleInstance_EnterRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdBattleInstanceEnterRes>(ms);
            // Battle instance state is cleared before the config check. An unknown id therefore
            // leaves it cleared, and the method returns without entering the instance.
            MiracleBattleInstanceMessage.Instance.Clear();
            DebugUtil.LogError("进入古战场 id:" + info.infoId + "  insLeftTime:" + info.insLeftTime + "   roleLeftTime:" + info.roleLeftTime);
            // The config id is checked before any hero field is touched. On a miss the error is
            // logged and the method returns early.
            if (false == InfoMgr<AncientBattleInfo>.Instance.InfoDic.ContainsKey(info.infoId))
            {
                DebugUtil.LogError("未找到古战场配置 id:" + info.infoId);
                return;
            }
            MiracleBattleInstanceMessage.Instance.infoId = info.infoId;
            MiracleHero.Instance.OnLineHeroRole.battleInstanceLeftTime = info.roleLeftTime;
            MiracleHero.Instance.OnLineHeroRole.battleInstanceinsLeftTime = info.insLeftTime;
            // The absolute end time is the instance's remaining time plus the current server time.
            // For example, insLeftTime 600 at server time 10000 gives an end of 10600.
            MiracleHero.Instance.OnLineHeroRole.battleInstanceinstanceEndTime = info.insLeftTime + MiracleTime.Instance.CurServerTime;
            MiracleGameManager.Instance.OnEnterInstance();
            InfoMgr<AncientBattleInfo>.Instance.GetInfo(info.infoId);
            // isInStory also controls OnCmdNextDayReward_DataNtf: while it is true, that handler
            // defers its panel instead of showing it.
            MiracleHero.Instance.OnLineHeroRole.isInStory = true;
            MiracleHero.Instance.OnLineHeroRole.storyInfoId = info.infoId;
            MiracleInstanceMessage.Instance.IsPassInstance = false;

            MiracleEventMessage.Instance.instanceType = MiracleEnumType.InstanceType.BattleInstance;
            MiracleUIGameUI ui = MiracleGameManager.Instance.GameUI;
            if (ui != null)
            {
                // The battlefield info widget is created once, through an asynchronous
                // asset-bundle load. The second check inside the callback stops a second copy
                // being made if the widget was set while the load was pending.
                if (null == MiracleGameManager.Instance.GameUI.BattleFiledInfo)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIAncientBattlefieldInfo.ToString(), MiracleEnumType.TargetType.UI, typeof(GameObject),
                                                                    delegate(UnityEngine.Object asset)
                                                                    {
                                                                        if (null == MiracleGameManager.Instance.GameUI.BattleFiledInfo)
                                                                        {
                                                                            GameObject go = asset as GameObject;

                                                                            GameObject goNewObj = GameObject.Instantiate(go) as GameObject;

                                                                            Transform trans = goNewObj.transform;

                                                                            // The copy is parented under the game UI transform,
                                                                            // then reset to the parent's origin with unit scale.
                                                                            goNewObj.transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                                                                            goNewObj.transform.localPosition = Vector3.zero;
                                                                            goNewObj.transform.localScale = Vector3.one;

                                                                            MiracleGameManager.Instance.GameUI.BattleFiledInfo = ToolHelper.Instance.GetComponentNeed<MiracleUIAncientBattlefieldInfo>(goNewObj);
                                                                        }
                                                                    });
                }

                if (false == ui.isShowPanel)
                {
                    ui.ShowUIFunction();
                }

                ui.m_UIFunction.HideInstanceInfo();
            }
            // Unlike the KD and melee paths, the enter event carries zero ready and last times and
            // sets isCloseTimer.
            MiracleRoleEnterInstance evt = new MiracleRoleEnterInstance(info.infoId, true, 0, 0);
            evt.isCloseTimer = true;
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, evt);
        }
    }

    /// <summary>
    /// 古战场副本监听
    /// </summary>
    /// <param name="msg"></param>
    private void OnCmdBattleInstance_DataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdBattleInstanceDataNtf>(ms);
            // Updates the hero's remaining battle time and the instance's time value from the
            // periodic notice.
            MiracleHero.Instance.OnLineHeroRole.battleInstanceLeftTime = info.leftTime;
            MiracleBattleInstanceMessage.Instance.time = info.time;

        }
    }

    #endregion
    #region melee 
    /// <summary>
    /// Stores the whole melee data notice for later reward display and clears isReward. The reward
    /// event is then published with a null payload.
    /// </summary>
    private void OnCmdMeleeInstance_DataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdMeleeInstanceDataNtf>(ms);
            MiracleMeleeInstanceMessage.Instance.dataNtf = info;
            MiracleMeleeInstanceMessage.Instance.isReward = false;

            MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
        }
    }

    private void OnCmdMeleeInstance_EnterNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdMeleeInstanceEnterNtf>(ms);

            // On entering a melee round, the previous round's account panel and the match UI are
            // closed. The melee state is then reset before the new infoId is stored.
            if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIMeleeAccount))
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIMeleeAccount);
            }

            if(MiracleGameManager.Instance.GameUI != null)
            {
                MiracleGameManager.Instance.GameUI.CloseMatchInstace();
            }
            MiracleMeleeInstanceMessage.Instance.Clear();
            MiracleMeleeInstanceMessage.Instance.infoId = info.infoId;
            MiracleEventMessage.Instance.instanceType = MiracleEnumType.InstanceType.MeleeInstance;

            // Opens the melee panel on its first tab, index 0.
            MiracleUIManager.Instance.ShowPanel<MiracleUIMelee>(MiracleEnumType.UIType.UIMelee, Vector3.zero, delegate(MiracleUIMelee ui)
            {
                ui.OpenPanel(0);
            });

            MeleeInstanceInfo minfo = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(info.infoId);
            // The enter event is published only when a config exists for the id. It carries the
            // config's ready and stay times and sets isResetIndex. Without a config the panel is
            // still opened.
            if(minfo != null)
            {
                MiracleRoleEnterInstance evt = new MiracleRoleEnterInstance(minfo.id, true, minfo.readyTime, minfo.stayTime);
                evt.isResetIndex = true;
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, evt);
            }
        }
    }

    private void OnCmdMeleeInstance_KillNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdMeleeInstanceKillNtf>(ms);
            // Kill counts are updated before the event is published, so subscribers read the new
            // numbers.
            MiracleMeleeInstanceMessage.Instance.SetKillNum(info);
            MiracleEventCenter.Instance.Publish<MiracleCmdMeleeInstance_KillNtfEvt>(null, new MiracleCmdMeleeInstance_KillNtfEvt(info));
            
        }
    }

    private void OnCmdMeleeInstance_EndNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            var info = Serializer.Deserialize<CmdMeleeInstanceEndNtf>(ms);

            // A holder is created when no data notice is stored, for example after a reward claim
            // has set it to null. This lets the three reward fields be written.
            if (MiracleMeleeInstanceMessage.Instance.dataNtf == null)
            {
                MiracleMeleeInstanceMessage.Instance.dataNtf = new CmdMeleeInstanceDataNtf();
            }
            MiracleMeleeInstanceMessage.Instance.dataNtf.killReward = info.killReward;
            MiracleMeleeInstanceMessage.Instance.dataNtf.surviveReward = info.surviveReward;
            MiracleMeleeInstanceMessage.Instance.dataNtf.successReward = info.successReward;
            
            // The death tips panel is closed before the account panel opens in instance mode.
            MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTips);
            MiracleUIManager.Instance.ShowPanel<MiracleUIMeleeAccount>(MiracleEnumType.UIType.UIMeleeAccount, Vector3.zero, delegate(MiracleUIMeleeAccount ui)
            {
                ui.SetIsInstance(true);
            });

            MiracleEventCenter.Instance.Publish<MiracleCmdMeleeInstance_EndNtfEvt>(null, new MiracleCmdMeleeInstance_EndNtfEvt());
        }
    }

    private void OnCmdMeleeInstance_RewardGetRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            Serializer.Deserialize<CmdMeleeInstanceRewardGetRes>(ms);
            // The stored rewards are dropped after a claim, so the next end notice starts from a
            // new holder. The reward event and a claim event are then published.
            MiracleMeleeInstanceMessage.Instance.dataNtf = null;
            MiracleMeleeInstanceMessage.Instance.isReward = false;
            MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
            MiracleEventCenter.Instance.Publish<MiracleCmdMeleeInstance_RewardGetResEvt>(null, new MiracleCmdMeleeInstance_RewardGetResEvt());
        }
    }

    /// <summary>
    /// Clears any pending show that was recorded while the hero was in a story instance. It also
    /// lets the next qualifying notice open the next-day panel by itself again.
    /// </summary>
    private void ResetNextDayState()
    {
        m_boolExitNeedShowNextDayReward = false;
        m_isFirstNextRewardShow = true;
    }

    private void OnCmdNextDayReward_DataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdNextDayRewardDataNtf info = Serializer.Deserialize<CmdNextDayRewardDataNtf>(ms);
            // Both values are stored on the hero before any branching, so they are kept even when
            // nothing is shown.
            MiracleHero.Instance.OnLineHeroRole.NextDayOpenTime = info.openTime;
            MiracleHero.Instance.OnLineHeroRole.NextDayHasGotReward = info.hasGotReward;
            // For an unclaimed reward with a positive openTime, the icon and panel are shown
            // outside story instances. Inside one, the show is deferred by setting
            // m_boolExitNeedShowNextDayReward.
            if (!info.hasGotReward)
            {
                if (info.openTime > 0)
                {
                    if (!MiracleHero.Instance.OnLineHeroRole.isInStory)
                    {
                        if (MiracleGameManager.Instance != null && MiracleGameManager.Instance.GameUI != null)
                        {
                            MiracleGameManager.Instance.GameUI.SetNextDayRewardActive(true);
                            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINextDayReward))
                            {
                                // The panel opens by itself only while m_isFirstNextRewardShow is
                                // true. The flag is cleared inside the ShowPanel callback, so it
                                // stays true until the panel has actually been shown.
                                if (m_isFirstNextRewardShow)
                                {
                                    // If any of these five panels is active, the method returns
                                    // without opening the panel and with the flag still true, so a
                                    // later notice tries again. The icon has already been turned
                                    // on at this point.
                                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPet)
                                         || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWorldBoss)
                                         || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)
                                         || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPreview)
                                         || MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard)
                                         )
                                    {
                                        return;
                                    }
                                    MiracleUIManager.Instance.ShowPanel<MiracleUINextDayReward>(MiracleEnumType.UIType.UINextDayReward, Vector3.zero, delegate(MiracleUINextDayReward panel)
                                    {
                                        panel.UpdateView();
                                        panel.StatCountDown();
                                        m_isFirstNextRewardShow = false;
                                    });
                                }
                            }
                            else
                            {
                                // If the panel is already open, its view is only refreshed.
                                MiracleUINextDayReward view = MiracleUIManager.Instance.GetUIRoot<MiracleUINextDayReward>(MiracleEnumType.UIType.UINextDayReward);
                                view.UpdateView();
                            }
                        }
                    }
                    else
                    {
                        m_boolExitNeedShowNextDayReward = true;
                    }
                }
            }
            else
            {
                if (MiracleGameManager.Instance != null)
                {
                    // Once the reward is claimed, the method acts only if the panel is open. It
                    // hides the icon, clears bNextDayTimeTrick, hides the panel and shows language
                    // text 5274 as a tip.
                    if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINextDayReward))
                    {
                        if (MiracleGameManager.Instance.GameUI != null)
                        {
                            MiracleGameManager.Instance.GameUI.SetNextDayRewardActive(false);
                            MiracleGameManager.Instance.GameUI.bNextDayTimeTrick = false;
                        }
                        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINextDayReward);

                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5274), true, false);
                    }
                }
                
            }
        }
    }

    private void RetrieveDataNtf(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRetrieveDataNtf info = Serializer.Deserialize<CmdRetrieveDataNtf>(ms);
            // The whole retrieve list is replaced by the server's list.
            MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists = info.retrieveData;
        }
    }

    private void RetrieveRetrieveRes(NetMsg msg)
    {
        using (MemoryStream ms = new MemoryStream(msg.data))
        {
            CmdRetrieveRetrieveRes info = Serializer.Deserialize<CmdRetrieveRetrieveRes>(ms);
            RetrieveData have = null;
            // Every entry with a matching infoId gets the new remaining count. If several entries
            // match, each one is updated, but have ends up holding the last match.
            for (int i = 0; i < MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists.Count; i++)
            {
                RetrieveData retrieve = MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists[i];
                if (retrieve.infoId == info.infoId)
                {
                    retrieve.leftTimes = info.leftTimes;
                    have = retrieve;
                }
            }
            // An entry whose count reaches zero is removed, so the list keeps only items that can
            // still be retrieved.
            if (info.leftTimes == 0 && have != null)
            {
                MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists.Remove(have);
            }
            MiracleWelfareMain welfare = MiracleUIManager.Instance.GetUIRoot<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare);
            // The welfare view is refreshed whenever its root exists, whether or not it is active.
            // The tip is shown only if entries remain and isfirst is set.
            if (welfare != null)
            {
                welfare.m_rewardBack.CreateRewarItem(welfare.m_rewardBack.isnormal);
                welfare.m_RewardTips.SetActive(MiracleHero.Instance.OnLineHeroRole.RetrieveDatalists.Count > 0 && MiracleHero.Instance.OnLineHeroRole.isfirst);
            }
        }
    }
    #endregion
}
