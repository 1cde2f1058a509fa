/*
 * Handles server messages for offline hanging rewards, new-player guides, aim guides, the arena
 * instance, world rank lists and worship, and the climb tower instance. Each handler wraps the
 * message bytes in a MemoryStream and deserializes one protobuf-net command from it. It then
 * writes the fields into shared singletons such as the online hero role, MiracleArenaMessage,
 * MiracleInstanceMessage and MiracleGameManager. Finally it refreshes whatever UI is open or
 * publishes an event through MiracleEventCenter. The arena buy-times and add-times handlers change
 * the ArenaMessage that the data and list handlers create, so one of those must arrive first.
 */
using System;
using System.IO;
using Proto;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 全局会用到的一些协议，现在还在其他地方的请尽量转移过来，或者统一转发
/// </summary>
public partial class MiracleGlobal : MonoBehaviour {
    /// <summary>
    /// Copies the offline totals into the online role and derives the remaining offline time. It
    /// then refreshes the online practice view, the offline reward panel and the hang callback, but
    /// only those that currently exist.
    /// </summary>
    private void ExpPoolOffPrizeInfoNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdExpPoolOffPrizeInfoNtf>(memory);
            if (proto != null) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.totalTime = proto.totalTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.totalKillMon = proto.totalKillMon;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp = proto.totalGainExp;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainMoney = proto.totalGainMoney;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime = proto.maxOffTime;
                // Remaining offline time is the cap minus the time already used; for example, a
                // maxOffTime of 28800 and a totalTime of 3600 give 25200.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineLeftTime = proto.maxOffTime - proto.totalTime;
                //刷新界面显示
                if (UIOnlinePractice.Instance) {
                    UIOnlinePractice.Instance.RefreshUIData();
                }
                if (MiracleOfflineRewardPanel.Instance) {
                    MiracleOfflineRewardPanel.Instance.OnHostingTimeChange();
                }
                // OfflineTimeAddCallBack is a static delegate, so it is only invoked when some
                // listener has assigned it.
                if(MiracleUIHang.OfflineTimeAddCallBack!=null){
                    MiracleUIHang.OfflineTimeAddCallBack();
                }
            }
        }
    }
    //离线挂机杀怪信息
    private void OfflineHangEffencyNtf(Net.NetMsg msg) {
        // Stores the offline kill efficiency, the offline monster id and the exp efficiency on the
        // online role, with no UI refresh. Views read these values the next time they draw.
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdExpPoolExpEfficiencyNtf>(memory);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineKillMonsterEffency = proto.killMonEfficiency;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.offlineKillMonsterId = proto.offPracId;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.tempLeaveExpeffect = proto.expEfficiency;
        }
    }
    //离线挂机上限
    private void SyncMaxOffTimeNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdExpPoolMaxOffTimeNtf>(memory);
            // Only the cap is replaced here; offlineLeftTime is not recalculated until the next
            // ExpPoolOffPrizeInfoNtf.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.maxOffTime = proto.maxOffTime;
        }
    }
    //领取离线挂机奖励
    private void ExpPool_GainOffPrizeRes(Net.NetMsg msg) {
        // Handles the claim result: shows the gained exp over the player, shows one tip per item,
        // then resets the claimed state and tells the offline views.
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdExpPoolGainOffPrizeRes>(memory);
            if (proto != null) {
                DebugUtil.Log(string.Format("<color=green>gainExp: {0} gainMoney: {1} gainItems Count:{2}</color>", proto.gainExp, proto.gainMoney, proto.gainItems.Count));

                if (null != MiracleGameManager.Instance.m_player) {
                    MiracleHudInfo player_hud_info = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                    // The exp label is skipped when no exp was gained, and it needs both a player
                    // object and a MiracleHudInfo on it.
                    if (null != player_hud_info && 0 != proto.gainExp ) {
                        player_hud_info.ShowExpLabel(Singleton<MiracleLanguageManager>.Instance.GetText(6, new object[] { proto.gainExp }));
                    }
                }
                // Each item produces its own tip. The tip is the item name wrapped in its
                // configured colour code and closed with "[-]", inserted into language entry 921.
                // A count suffix is added only above one, so an item with num 5 ends in "*5", and
                // a single item has no suffix.
                for (int i = 0; i < proto.gainItems.Count; ++i) {
                    OffPrizeItem item = proto.gainItems[i];
                    string itemName = "";
                    itemName = Singleton<ToolHelper>.Instance.GetRGBStringColor(InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId).color) + Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo((int)item.itemId).nameID) + "[-]";
                    string message = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(921).cn, itemName);
                    if (item.num > 1) {
                        message += "*" + item.num;
                    }
                    MiracleUIManager.Instance.OpenErrorTips(message, true, false);

                }

                //领取离线挂机奖励
                Singleton<MiracleHero>.Instance.OnLineHeroRole.totalGainExp = 0;
                // After the claim, only totalGainExp and the prize item list are cleared.
                // totalTime, totalKillMon and totalGainMoney stay as the last notify set them.
                Singleton<MiracleHero>.Instance.OnLineHeroRole.offLinePrizeItem.Clear();
                if (OfflineControler.Instance) {
                    OfflineControler.Instance.OnGainPrizeCallBack();
                }

                // The first claim after login clears the first-login flag, so later claims skip
                // this branch.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstLogin) {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstLogin = false;
                }

                // The reward panel resets its labels last, after the role state above has already
                // been cleared.
                if(MiracleOfflineRewardPanel.Instance){
                    MiracleOfflineRewardPanel.Instance.ResetUIlabel();
                }
            }
        }
    }

    //新手引导已完成
    private void GetGuideSaveList(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            // Adds every finished guide id from the server to the role's finished set, then marks
            // guide data as initialised.
            var proto = Serializer.Deserialize<CmdNewGuideFinishedGuideRes>(memory);
            for (int i = 0; i < proto.guideList.Count; i++) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.NewGuide_FinishSet.Add(proto.guideList[i]);
            }
            Singleton<MiracleHero>.Instance.OnLineHeroRole.dataInit = true;
            // A Level guide event is published with the current role level once the finished set
            // is filled, so guide checks run against loaded data.
            MiracleEventCenter.Instance.Publish(null, new MiracleNewGuideEvt(NewGuideConditionType.Level, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, null));

            //引导任务

            foreach (MiracleTaskInfo info in Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.CurTaskDic.Values) {
                // Only unfinished main-line tasks (taskClass 1) trigger guide events here. Each
                // one publishes Accept for its own id and Perform for the id one below; for
                // example, task 1005 publishes Accept 1005 and Perform 1004.
                if (info.taskClass == 1) {  //主线
                    if (!info.isFinish) //未完成
                    {
                        MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.Accept, info.id, null));
                        MiracleEventCenter.Instance.Publish<MiracleNewGuideEvt>(null, new MiracleNewGuideEvt(NewGuideConditionType.Perform, info.id - 1, null));
                    }
                }

            }

        }
    }

    //通知完成了一个引导
    private void FinishGuideSuccess(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdNewGuideFinishGuideSucRes>(memory);
            // The id is added only when the message actually carried guideId, as reported by the
            // generated Specified flag; an absent field adds nothing.
            if (proto.guideIdSpecified) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.NewGuide_FinishSet.Add(proto.guideId);
            }
        }
    }

    //最新完成目标指引
    private void GetLastAimGuide(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdNewGuideFinishedAimGuideRes>(memory);
            // The aim guide widget receives the finished list before SetData, so it can mark
            // finished entries when it sets the last finished id.
            if (MiracleGameManager.Instance.GameUI != null) {
                MiracleGameManager.Instance.GameUI.m_AimGuide.GetFinishedList(proto.aimGuideList);
                MiracleGameManager.Instance.GameUI.m_AimGuide.SetData((int)proto.lastAimGuideId);
            }
            if (MiracleGameManager.Instance.GameUI != null) {
                if (MiracleGameManager.Instance.GameUI.m_UIFunction != null) {
                    // The function buttons are refreshed only when there is no online role, or
                    // when the role is neither in a story instance nor in a match. If either flag
                    // is set, the buttons keep their current state.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null || !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory) {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null || !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInMatch) {
                            MiracleGameManager.Instance.GameUI.m_UIFunction.UpdataBtnShow();
                        }
                    }

                }
                if (MiracleGameManager.Instance.GameUI.m_UISkill != null) {
                    MiracleGameManager.Instance.GameUI.m_UISkill.UpdataShow();
                }
                if (MiracleGameManager.Instance.GameUI.m_UIGestureSkill != null) {
                    MiracleGameManager.Instance.GameUI.m_UIGestureSkill.UpdataShow();
                }
                if (MiracleTaskManager.Instance != null) {
                    MiracleTaskManager.Instance.UpDataRewardShow();
                }
                MiracleGameManager.Instance.GameUI.BtnFuncShow();
                if (MiracleGameManager.Instance.GameUI.m_UIMap != null) {
                    MiracleGameManager.Instance.GameUI.m_UIMap.RefreshWingTipState(null, null);
                    MiracleGameManager.Instance.GameUI.m_UIMap.RefreshHallowTipState(null, null);
                }

                if (MiracleGameManager.Instance.GameUI.m_UIHead != null) {
                    MiracleGameManager.Instance.GameUI.m_UIHead.SetShieldValue();
                }
            }
            // Walks every configured aim guide and publishes a completion event for each one that
            // is in the finished list and has a level at or below that of the last finished guide.
            // Nothing is published when lastAimGuideId is 0. For example, with the last guide at
            // level 20, a finished guide at level 15 fires, while one at level 25 does not.
            foreach (AimGuideInfo info in InfoMgr<AimGuideInfo>.Instance.InfoDic.Values) {
                if (info != null && proto.lastAimGuideId != 0) {
                    int level = InfoMgr<AimGuideInfo>.Instance.GetInfo(info.guideID).level;
                    int lastLevel = InfoMgr<AimGuideInfo>.Instance.GetInfo((int)proto.lastAimGuideId).level;
                    if (level <= lastLevel && proto.aimGuideList.Contains((uint)info.guideID)) {
                        // Guides with a null or empty AimAward publish CompleteAimGuideNone, and
                        // guides with an award publish CompleteAimGuide.
                        if (info.AimAward == null || info.AimAward == "") {
                            MiracleEventCenter.Instance.Publish(null, new MiracleNewGuideEvt(NewGuideConditionType.CompleteAimGuideNone, info.guideID, null, false, false, true));
                        } else {
                            MiracleEventCenter.Instance.Publish(null, new MiracleNewGuideEvt(NewGuideConditionType.CompleteAimGuide, info.guideID, null, false, false, true));
                        }
                    }
                }
            }
        }
    }

    private void FinishAimGuideSuc(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            // The reward-pending flag is cleared before the message is read, so it is reset even
            // for the result being handled now.
            MiracleGameManager.Instance.GameUI.m_AimGuide.isgetreward = false;
            var proto = Serializer.Deserialize<CmdNewGuideFinishAimGuideSucRes>(memory);

            // The completed id is stored on the widget before GetReward runs with the prize list
            // for that same id.
            MiracleGameManager.Instance.GameUI.m_AimGuide.AimCompleteid = (int)proto.aimGuideId;
           
            MiracleGameManager.Instance.GameUI.m_AimGuide.GetReward(proto.prizeItemInfoList, (int)proto.aimGuideId);
        }
    }

    /// <summary>
    /// Stores arena instance data. It keeps today's used times, builds a fresh ArenaListMessage
    /// that replaces the previous one, and replaces the record list.
    /// </summary>
    private void ArenaInsatnceDataNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceDataNtf>(memory);
            ArenaInfo arenaInfo = InfoMgr<ArenaInfo>.Instance.GetInfo((int)proto.instance.insInfoId);

            if (MiracleGameManager.Instance != null && arenaInfo != null) {
                MiracleGameManager.Instance.arenaLastTime = proto.instance.lastTime;
                // Dividing both timestamps by SECOND_OF_DAY gives whole day indexes. If D is that
                // constant, a server time of 3D+10 and a lastTime of 3D+500 are both day 3, so
                // times is kept. If lastTime is on an earlier day, times is shown as 0.
                if ((Singleton<MiracleTime>.Instance.CurServerTime / DateTimeTool.SECOND_OF_DAY) == (proto.instance.lastTime / DateTimeTool.SECOND_OF_DAY)) {
                    MiracleGameManager.Instance.arenaTimes = proto.instance.times;
                } else {
                    MiracleGameManager.Instance.arenaTimes = 0;
                }

            }

            // The message is rebuilt from rank, instance and role list rather than patched, so
            // nothing from an earlier list survives.
            ArenaListMessage arenaMessage = new ArenaListMessage();
            arenaMessage.Data2MiracleMessage((int)proto.rank, proto.instance, proto.roleList);

            Singleton<MiracleArenaMessage>.Instance.ArenaMessage = arenaMessage;
            Singleton<MiracleArenaMessage>.Instance.ArenaRecordList = proto.record;

        }
    }

    /// <summary>
    /// Enters an arena match. It clears the previous copy target, hides the arena panel, shows the
    /// game UI, applies the same daily times rule as the data notify, marks the role as in an arena
    /// instance, and publishes the enter event with the remaining ready countdown.
    /// </summary>
    private void EnterRes(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            // The copy target is cleared before the message is read, so old instance goals are
            // gone whatever this message contains.
            MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (target != null) {
                target.Clear();
            }
            var proto = Serializer.Deserialize<CmdArenaInstanceEnterRes>(memory);
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIArena);
            DebugUtil.Log(" KLM:清除上次信息 EnterRes UIShowTargetPanle GameUI");
            MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.GameUI);

            ArenaInfo arenaInfo = InfoMgr<ArenaInfo>.Instance.GetInfo((int)proto.arena.insInfoId);
            if (MiracleGameManager.Instance != null && arenaInfo != null) {
                MiracleGameManager.Instance.arenaLastTime = proto.arena.lastTime;
                if ((Singleton<MiracleTime>.Instance.CurServerTime / DateTimeTool.SECOND_OF_DAY) == (proto.arena.lastTime / DateTimeTool.SECOND_OF_DAY)) {
                    MiracleGameManager.Instance.arenaTimes = proto.arena.times;
                } else {
                    MiracleGameManager.Instance.arenaTimes = 0;
                }
            }
            // isInStory and storyInfoId are read elsewhere to decide UI state, and IsPassInstance
            // is reset because the new match has not been won yet.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = (int)proto.arena.insInfoId;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;

            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.ArenaInstance;

            MiracleUIGameUI GameUI = MiracleGameManager.Instance.GameUI;
            if (GameUI != null) {
                // The function panel is shown only if it is hidden, and its instance info is then
                // hidden.
                if (!GameUI.isShowPanel) {
                    GameUI.ShowUIFunction();
                }
                GameUI.m_UIFunction.HideInstanceInfo();
            }

            // The countdown is the configured ready time minus the seconds already elapsed since
            // the server created the match. For example, readyTime 10 with server time 1005 and
            // createTime 1000 gives 5. The value can be zero or negative if the response arrives
            // late.
            int countDown = arenaInfo.readyTime - (int)(Singleton<MiracleTime>.Instance.CurServerTime - proto.createTime);
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)arenaInfo.id, true, countDown, arenaInfo.stayTime) { isResetIndex = true });
        }
    }

    /// <summary>
    /// Ends an arena match. It marks the instance passed, shows the quit tips, opens the arena
    /// result panel, and publishes a final enter-instance event with the config's end time.
    /// </summary>
    private void EndNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceEndNtf>(memory);
            ArenaInfo arenaInfo = InfoMgr<ArenaInfo>.Instance.GetInfo((int)proto.infoId);
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;

            MiracleUIGameUI GameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (GameUI != null) {
                GameUI.m_UIFunction.m_exitInstance.QuitInstanceTips();
            }

            // The result panel opens through a callback. Switching the target panel, restoring the
            // game UI's alpha and filling in the result all happen only when that callback runs.
            MiracleUIManager.Instance.ShowPanel<MiracleArenaAccount>(MiracleEnumType.UIType.ArenaAccount, Vector3.zero, (arenaAccount) => {
                MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);

                //竞技场结算特殊处理
                DebugUtil.Log("CmdArenaInstanceEndNtf EndNtf UIShowTargetPanle ArenaAccount");
                MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.ArenaAccount);
                if (gameUI != null) {
                    gameUI.GetComponent<UIPanel>().alpha = 1;
                }
                if (arenaAccount != null) {
                    arenaAccount.RefreshPanel(proto);
                }
            });
           
            // This event is published right away, not inside the panel callback, with a countdown
            // of 0 and endTime as the duration.
            MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)arenaInfo.id, true, 0, arenaInfo.endTime));
        }
    }

    /// <summary>
    /// Receives the arena list and replaces the stored ArenaMessage. It closes the warehouse and
    /// player info panels if they are open, then opens or refreshes the arena panel.
    /// </summary>
    private void ListRes(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceListRes>(memory);
            ArenaListMessage arenaMessage = new ArenaListMessage();
            arenaMessage.Data2MiracleMessage((int)proto.rank, proto.instance, proto.roleList);
            Singleton<MiracleArenaMessage>.Instance.ArenaMessage = arenaMessage;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) {
                MiracleUIBackPack backPack = MiracleUIManager.Instance.GetUIRoot<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse);
                backPack.Close();
            }
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPlayerInfo)) {
                MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                playerInfo.Close();
            }
            // A newly opened panel is updated with false, and an already open panel is updated
            // with true, so the two paths can behave differently in UpdateInfo.
            if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIArena)) {
                MiracleUIManager.Instance.ShowPanel<MiracleArenaManager>(MiracleEnumType.UIType.UIArena, new Vector3(0, 0, 300), (arena) => {
                    arena.UpdateInfo(false);
                });
            } else {
                MiracleArenaManager arena = MiracleUIManager.Instance.GetUIRoot<MiracleArenaManager>(MiracleEnumType.UIType.UIArena);
                if (arena != null) {
                    arena.UpdateInfo(true);
                }
            }
        }
    }

    /// <summary>
    /// Writes the new buy count and last buy time into the stored arena instance, then shows
    /// language text 5402.
    /// </summary>
    private void OnCmdArenaInstance_BuyTimesRes(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceBuyTimesRes>(memory);
            // This reads ArenaMessage.instance directly, so a data notify or list response must
            // already have set ArenaMessage.
            Singleton<MiracleArenaMessage>.Instance.ArenaMessage.instance.buyTimes = proto.buyTimes;
            Singleton<MiracleArenaMessage>.Instance.ArenaMessage.instance.lastBuyTime = proto.lastBuyTime;
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5402), true, false);
        }
    }

    /// <summary>
    /// Updates only the recovered-times fields of the stored arena instance; every other field
    /// stays from the last data notify or list response.
    /// </summary>
    private void OnCmdArenaInstance_AddTimesNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceAddTimesNtf>(memory);
            Singleton<MiracleArenaMessage>.Instance.ArenaMessage.instance.addTimes = proto.addTimes;
            Singleton<MiracleArenaMessage>.Instance.ArenaMessage.instance.lastAddTime = proto.lastAddTime;
        }
    }

    private void OnCmdArenaInstance_AddRecordNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdArenaInstanceAddRecordNtf>(memory);
            // Appends the single new record through AddArenaRecord instead of replacing
            // ArenaRecordList.
            Singleton<MiracleArenaMessage>.Instance.AddArenaRecord(proto.newRecord);
        }
    }

    /// <summary>
    /// Stores one rank list under its rank type, overwriting an existing entry or adding a new one.
    /// It then pushes the list to the leaderboard view if one exists. Nothing is stored when there
    /// is no online role.
    /// </summary>
    private void RankList(Net.NetMsg msg) {

        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdWorldRankRankListRes>(memory);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null) {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic.ContainsKey((WorldRankType)proto.rankType)) {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic[(WorldRankType)proto.rankType] = proto.rankList;
                }
                else {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.RankDataDic.Add((WorldRankType)proto.rankType, proto.rankList);
                }
                if (null != MiracleUILeadBroad.Instance) {
                    MiracleUILeadBroad.Instance.SetData((WorldRankType)proto.rankType,
                        proto.rankList);
                }
            }
        }
    }

    /// <summary>
    /// Stores the worship refresh time, the worship count, the role's own worship count and the
    /// list of targets worshipped.
    /// </summary>
    private void RankWorship(Net.NetMsg msg) {

        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdWorldRankWorshipNtf>(memory);
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null) {
                Singleton<MiracleAllienceData>.Instance.lastRefreshTime = proto.lastRefreshTime;
                Singleton<MiracleAllienceData>.Instance.WorshipCount = proto.worshipCount;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.myWorshipCount = proto.myWorshipCount;

                Singleton<MiracleHero>.Instance.OnLineHeroRole.worshipTargetsList = proto.worshipTargets;

                // A tip is shown only while the leaderboard is open. It reports the worships left,
                // which is the integer limit from constant entry 68 minus worshipCount; for
                // example, a limit of 10 and a count of 3 shows 7. int.Parse throws if that
                // constant is not an integer.
                if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UILeaderboard)) {
                    var levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
                    var worshipLimit = int.Parse(InfoMgr<ConstData>.Instance.GetInfo(68).constdata);
                    string message =
                        Singleton<MiracleLanguageManager>.Instance.GetText(5104,
                            new object[] {
                                worshipLimit - proto.worshipCount
                            });
                    MiracleUIManager.Instance.OpenErrorTips(message, true, true);
                }
            }
        }
    }

    private void RankWorshipSuc(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdWorldRankWorshipSucRes>(memory);
            if (null != MiracleUILeadBroad.Instance) {
                // Updates the displayed worship count for one role id on the leaderboard, and only
                // when the leaderboard instance exists.
                MiracleUILeadBroad.Instance.SetWorshipCount(proto.roleId, (int)proto.newWorshipCount);
            }

        }
    }

    /// <summary>
    /// Enters a climb tower instance. It resets the copy target and records the instance id, type
    /// and mode. It marks the role as in a story instance and hides the task tracker. When a copy
    /// target exists, it shows the instance goals and publishes the enter event with the configured
    /// ready and stay times.
    /// </summary>
    private void OnCmdClimbTowerInstance_EnterRes(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdClimbTowerInstanceEnterRes>(memory);
            MiracleGameManager.Instance.OnEnterInstance();

            MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (target != null) {
                target.Clear();
            }

            ClimbTowerInstanceInfo info = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo((int)proto.insInfoId);

            // The instance id is written to CardID and to storyInfoId, so code reading either sees
            // the same tower level.
            Singleton<MiracleInstanceMessage>.Instance.CardID = (int)proto.insInfoId;
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.ClimbTowerInstance;
            Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.ClimbTowerInstance;

            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;

            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = (int)proto.insInfoId;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            MiracleTaskManager.Instance.gameObject.SetActive(false);
            // The instance info, the game UI function panel and the enter event all sit inside
            // this check, so without a copy target no enter event is published.
            if (null != target) {
                target.gameObject.SetActive(true);
                target.ShowInstanceInfo((int)proto.insInfoId);

                MiracleUIGameUI GameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                if (GameUI != null) {
                    if (!GameUI.isShowPanel)
                        GameUI.ShowUIFunction();
                    GameUI.m_UIFunction.HideInstanceInfo();
                }

                MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)proto.insInfoId, true, info.readyTime, info.stayTime) { isResetIndex = true });
            }
        }
    }

    /// <summary>
    /// Ends a climb tower instance. It clears the copy target, marks the instance passed and opens
    /// the trial result panel. All remaining work runs inside that panel's callback.
    /// </summary>
    private void OnCmdClimbTowerInstance_EndNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdClimbTowerInstanceEndNtf>(memory);
            ClimbTowerInstanceInfo info = InfoMgr<ClimbTowerInstanceInfo>.Instance.GetInfo((int)proto.insInfoId);

            MiracleInstanceTarget target = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (target != null) {
                target.Clear();
            }
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
            MiracleUIManager.Instance.ShowPanel<MiracleInstanceTrialWin>(MiracleEnumType.UIType.UITrialWin, Vector3.zero, (instance) => {
                DebugUtil.Log("OnCmdClimbTowerInstance_EndNtfUIShowTargetPanle UITrialWin");
                // The result timeout is the configured quitTime with 3 taken off when quitTime
                // exceeds 3. For example, 10 becomes 7, while 2 or 3 stays unchanged.
                int timeOut = info.quitTime;
                int show = 3;
                // 正常
                if (timeOut > show) {
                    timeOut -= show;
                }
                instance.SetResult(proto, timeOut);

                MiracleUIGameUI GameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
                if (null != GameUI) {
                    GameUI.GetComponent<UIPanel>().alpha = 1;
                    GameUI.m_UIFunction.m_exitInstance.QuitInstanceTips();
                }

                // The final enter-instance event and the tower end event are published only after
                // the panel callback runs, using the reduced timeout.
                MiracleEventCenter.Instance.Publish(null, new MiracleRoleEnterInstance((int)proto.insInfoId, true, 0, timeOut));

                MiracleEventCenter.Instance.Publish(null, new MiacleCmdClimbTowerInstanceEndNtfEvt(proto));
            });
        }
    }

    /// <summary>
    /// Replaces all four climb tower data sets, recomputes the current instance from them, and then
    /// publishes the raw message. Listeners therefore see the updated state.
    /// </summary>
    private void OnCmdClimbTowerInstance_DataNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdClimbTowerInstanceDataNtf>(memory);
            Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancemodeData = proto.modeData;
            Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancesweepData = proto.sweepData;
            Singleton<MiracleInstanceMessage>.Instance.modeRecord = proto.modeRecord;
            Singleton<MiracleInstanceMessage>.Instance.tollGateRecord = proto.tollGateRecord;

            Singleton<MiracleInstanceMessage>.Instance.UpdateCurClimbTowerInstance();
            MiracleEventCenter.Instance.Publish(null, new MiacleCmdClimbTowerInstanceDataNtfEvt(proto));
        }
    }

    private void OnCmdClimbTowerInstance_ModeDataUpdateNtf(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdClimbTowerInstanceModeDataUpdateNtf>(memory);
            // Only the mode data is replaced; sweep data and both records keep their previous
            // values before the current instance is recomputed.
            Singleton<MiracleInstanceMessage>.Instance.ClimbTowerInstancemodeData = proto.modeData;
            Singleton<MiracleInstanceMessage>.Instance.UpdateCurClimbTowerInstance();
            MiracleEventCenter.Instance.Publish(null, new MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt(proto));
        }
    }

    private void OnCmdClimbTowerInstance_SweepRes(Net.NetMsg msg) {
        using (MemoryStream memory = new MemoryStream(msg.data)) {
            var proto = Serializer.Deserialize<CmdClimbTowerInstanceSweepRes>(memory);
            // The sweep result is not stored; it is only forwarded as an event, so any listener
            // must keep what it needs.
            MiracleEventCenter.Instance.Publish(null, new MiacleCmdClimbTowerInstanceSweepResEvt(proto));
        }
    }
}
