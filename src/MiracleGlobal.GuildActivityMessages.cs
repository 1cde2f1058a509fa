/*
 * Handles the guild network replies and notices for guild tasks, guard home, caravan and party,
 * each by deserializing the protobuf payload in msg.data with a MemoryStream. Every handler
 * follows the same path: write the decoded fields into shared state on the online hero's
 * HeroAllence or the MiracleAllienceData singleton, then refresh a panel only if that panel is
 * currently active. Many handlers end by calling MiracleTaskManager.RefreshTasks(false) so the
 * task list reflects the new state. The party quiz handlers share curQustionID, curQustionCount
 * and the progress fields, and DelayShowQustion reads them one second after a quiz notice arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.IO;
using Proto;
using ProtoBuf;
using Net;
using Object = UnityEngine.Object;

public partial class MiracleGlobal : MonoBehaviour {

    /// <summary>
    /// Commits a guild task only when the reply's taskId matches the task that
    /// MiracleTaskMoveControl is tracking; a reply for any other id changes nothing.
    /// </summary>
    private void AllenceTaskTalkRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildTaskTalkRes rev = Serializer.Deserialize<CmdGuildTaskTalkRes>(memStream);
            if (MiracleTaskMoveControl.Instance.taskID == rev.taskId) {
                DebugUtil.Log("提交成功 " + MiracleTaskMoveControl.Instance.taskID);
                // A matching reward task only has its reward-task id reset to 0; any other
                // matching task goes through CommitTaskSuc(false) instead.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.curRewardTaskID == rev.taskId) {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.curRewardTaskID = 0;
                } else {
                    GuildTaskInfo info = InfoMgr<GuildTaskInfo>.Instance.GetInfo(rev.taskId);
                    MiracleTaskMoveControl.Instance.CommitTaskSuc(false);
                }
                // Clears the tracked task id before the refresh, so RefreshTasks already sees no
                // task in progress.
                MiracleTaskMoveControl.Instance.taskID = 0;
                MiracleTaskManager.Instance.RefreshTasks(false);
            }

        }
    }

    /// <summary>
    /// Bonus and money each get their own tip and are skipped when zero, so a reward with both
    /// values positive shows two tips.
    /// </summary>
    private void AllenceTaskRewardNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildTaskRewardNtf rev = Serializer.Deserialize<CmdGuildTaskRewardNtf>(memStream);
            if (rev.bonus > 0)
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5265, rev.bonus), true);
            if (rev.money > 0)
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5264, rev.money), true);
        }
    }

    /// <summary>
    /// Replaces the stored guard home data with the server copy, then redraws the guard home menu
    /// without touching the open-time display.
    /// </summary>
    private void AllenceGuardHomeDataRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildGuardHomeDataRes rev = Serializer.Deserialize<CmdGuildGuardHomeDataRes>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo = rev.data;
            DebugUtil.Log("guard home data " + rev.data.targetId + " " + rev.data.curStar + " " + rev.data.totalStar);
            // The redraw needs all three conditions: the event panel is active, allienceActivity
            // is set, and its selected parent button index is 2.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) && null != Singleton<MiracleAllienceData>.Instance.allienceActivity) {
                if (Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex == 2) {
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.ShowMenu();
                }
            }
        }
    }

    /// <summary>
    /// Does the same as the start reply, but also always shows a text tip, whether or not the panel
    /// was redrawn.
    /// </summary>
    private void AllenceGuardHomeRefreshRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildGuardHomeRefreshRes rev = Serializer.Deserialize<CmdGuildGuardHomeRefreshRes>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo = rev.data;
            DebugUtil.Log("guard home data targetId" + rev.data.targetId + " curStar " + rev.data.curStar + " totalStar " + rev.data.totalStar
              + " curProcess " + rev.data.curProcess + " totalProcess " + rev.data.totalProcess);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) && null != Singleton<MiracleAllienceData>.Instance.allienceActivity) {
                if (Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex == 2) {
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.ShowMenu();
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.SetOpenTime();
                }
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006312), true);
        }
    }

    /// <summary>
    /// Stores the new guard home data and, under the same panel and index-2 check, redraws both the
    /// menu and the open time.
    /// </summary>
    private void AllenceGuardHomeStartRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildGuardHomeStartRes rev = Serializer.Deserialize<CmdGuildGuardHomeStartRes>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardHomeInfo = rev.data;
            DebugUtil.Log("guard home data targetId" + rev.data.targetId + " curStar " + rev.data.curStar + " totalStar " + rev.data.totalStar
               + " curProcess " + rev.data.curProcess + " totalProcess " + rev.data.totalProcess);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) && null != Singleton<MiracleAllienceData>.Instance.allienceActivity) {
                if (Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex == 2) {
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.ShowMenu();
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.SetOpenTime();
                }
            }
        }
    }

    /// <summary>
    /// Stores both the scheduled open time and the current open time; only the open-time display is
    /// redrawn, not the menu.
    /// </summary>
    private void AllenceGuardHomeSetTimeNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildGuardHomeDefiniteTimeNtf rev = Serializer.Deserialize<CmdGuildGuardHomeDefiniteTimeNtf>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.GuardOpenTime = rev.definiteTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurGuardOpenTime = rev.curDefiniteTime;
            DebugUtil.Log("GuardOpenTime" + rev.definiteTime);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Event) && null != Singleton<MiracleAllienceData>.Instance.allienceActivity) {
                if (Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex == 2) {
                    Singleton<MiracleAllienceData>.Instance.allienceActivity.guardHomeControl.SetOpenTime();
                }
            }
        }
    }

    /// <summary>
    /// Replaces the whole caravan state with the server copy: flags, times, seek-help and help
    /// counts, and the target list.
    /// </summary>
    private void AllenceCaravanDataNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanDataNtf rev = Serializer.Deserialize<CmdGuildCaravanDataNtf>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanFinishFlag = rev.finishFlag;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime = rev.lastFinishTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount = rev.seekHelpCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanHelpCount = rev.helpCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanLastHelpTime = rev.lastHelpTime;
            // The list object from the message is kept as it is and then sorted, so later
            // single-target updates work on this same list.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList = rev.targets;
            // Sorting runs before UpdateCaravnTargetList, and CaravanAcceptFlag is only written
            // after both calls.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.SortCaravanTargesList();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdateCaravnTargetList();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag = rev.acceptFlag;
            DebugUtil.Log("finishFlag " + rev.finishFlag + " count " + rev.targets.Count + " accept flag " + rev.acceptFlag);
            // The task manager may not exist yet when this notice arrives, so the refresh is
            // skipped in that case.
            if (null != MiracleTaskManager.Instance) {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
        }
    }

    /// <summary>
    /// Updates a single caravan target. Any stored target with the same tagId is replaced by the
    /// new one, and the list is then sorted again.
    /// </summary>
    private void AllenceCaravaTargetNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanTargetNtf rev = Serializer.Deserialize<CmdGuildCaravanTargetNtf>(memStream);
            // Find returns the first entry with a matching tagId, so only one older entry is
            // removed per notice.
            var remove = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Find(_ => _.tagId == rev.target.tagId);
            if (null != remove) {
                DebugUtil.Log("remove targets" + remove.tagId);
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Remove(remove);
            }
            DebugUtil.Log("add targets " + rev.target.tagId + " isCommit  " + rev.target.isCommit + " seekHelpFlag " + rev.target.seekHelpFlag);
            // The new target is added even when no older entry existed, so an unknown tagId
            // becomes a new target.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList.Add(rev.target);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.SortCaravanTargesList();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdateCaravnTargetList();
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Caravan) && null != Singleton<MiracleAllienceData>.Instance.allienceCaravan) {
                Singleton<MiracleAllienceData>.Instance.allienceCaravan.ShowMenu();
            }
            MiracleTaskManager.Instance.RefreshTasks(false);
            var info = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(rev.target.tagId);
            // Extra handling applies only to targets whose tag info has tagType 2; the
            // collection-NPC event is published with null arguments on every such update.
            if (info.tagType == 2) {
                MiracleEventCenter.Instance.Publish<MiracleCollectionTaskNpc>(null, null);
                // Opens the caravan panel once the target is complete, not yet committed, and the
                // hero is not hanging. For example, curProgress 5 with totalProgress 5 and
                // isCommit false opens it, but 4 of 5 does not.
                if (rev.target.curProgress >= rev.target.totalProgress && rev.target.isCommit == false && MiracleHangerControl.Instance.IsHanging == false) {
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan();
                }
            }

        }
    }

    /// <summary>
    /// Replaces the caravan state after accepting. Unlike the data notice, it leaves the last
    /// finish time and last help time unchanged.
    /// </summary>
    private void AllenceCaravaAcceptRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanAcceptRes rev = Serializer.Deserialize<CmdGuildCaravanAcceptRes>(memStream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanFinishFlag = rev.finishFlag;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount = rev.seekHelpCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanTargetsList = rev.targets;
            // helpCount is cast to int here, while the help reply assigns its helpCount directly.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanHelpCount = (int)rev.helpCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.SortCaravanTargesList();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.UpdateCaravnTargetList();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag = rev.acceptFlag;
            // The log line contains the label 5504.
            DebugUtil.Log("5504 finishFlag " + rev.finishFlag + " seekHelpCount " + rev.seekHelpCount + " targets count " + rev.targets.Count + " accept flag " + rev.acceptFlag);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Caravan) && null != Singleton<MiracleAllienceData>.Instance.allienceCaravan) {
                Singleton<MiracleAllienceData>.Instance.allienceCaravan.ShowMenu();
            }
            if (null != MiracleTaskManager.Instance) {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
        }
    }

    /// <summary>
    /// The generic text tip is always shown. The bonus tip is added only when bonus is positive.
    /// </summary>
    private void AllenceCaravCommitRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanCommitRes rev = Serializer.Deserialize<CmdGuildCaravanCommitRes>(memStream);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(963), true);
            if (rev.bonus > 0)
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5877, rev.bonus), true);
            MiracleTaskManager.Instance.RefreshTasks(false);

        }
    }

    /// <summary>
    /// Only the seek-help count changes, so only the seek-times display on the open caravan panel
    /// is redrawn.
    /// </summary>
    private void AllenceCaravSeekHelpRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanSeekHelpRes rev = Serializer.Deserialize<CmdGuildCaravanSeekHelpRes>(memStream);
            DebugUtil.Log("5508  seekHelpCount " + rev.seekHelpCount);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanSeekHelpCount = rev.seekHelpCount;
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Caravan) && null != Singleton<MiracleAllienceData>.Instance.allienceCaravan) {
                Singleton<MiracleAllienceData>.Instance.allienceCaravan.UpdateSeekTimes();
            }
        }
    }

    /// <summary>
    /// Stores whose caravan help requests are being viewed and the list of requests, then shows
    /// them on the member panel.
    /// </summary>
    private void AllenceCaravHelpLookRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanHelpLookRes rev = Serializer.Deserialize<CmdGuildCaravanHelpLookRes>(memStream);
            Singleton<MiracleAllienceData>.Instance.CaravanHelpRoleID = rev.roleId;
            Singleton<MiracleAllienceData>.Instance.CaravanHelpList = rev.seekHelps;
            DebugUtil.Log("5510  roleId " + rev.roleId + " Count " + rev.seekHelps.Count);
            // If the member panel is already showing, only its help menu is redrawn; otherwise the
            // panels are opened in sequence.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                Singleton<MiracleAllienceData>.Instance.allienceMember.ShowOtherHelpMenu(true);
            }
            else {
                // The chat is closed first. The info panel opens next, and its callback switches
                // to active tab 2 and then opens the member panel, whose own callback shows the
                // help menu. The member panel therefore opens only after the info panel has
                // finished opening.
                MiracleChatPanel.Instance.CloseChat();
                Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(() =>
                {
                    if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                        Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(2);
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceMember(() =>
                    {
                        Singleton<MiracleAllienceData>.Instance.allienceMember.ShowOtherHelpMenu(true);
                    });
                });
            }
        }
    }

    /// <summary>
    /// After helping, the entry equal to the stored CaravanTargetID is removed from the help list,
    /// and the help count and last help time are updated.
    /// </summary>
    private void AllenceCaravHelpRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildCaravanHelpRes rev = Serializer.Deserialize<CmdGuildCaravanHelpRes>(memStream);
            Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Remove(Singleton<MiracleAllienceData>.Instance.CaravanTargetID);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanHelpCount = rev.helpCount;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanLastHelpTime = rev.lastHelpTime;
            DebugUtil.Log("5512 help sucess remove  " + Singleton<MiracleAllienceData>.Instance.CaravanTargetID + " helpCount " + rev.helpCount +
              " help list count " + Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count);
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Member) && null != Singleton<MiracleAllienceData>.Instance.allienceMember) {
                // Passes whether any help requests remain; once the last one is removed, false is
                // passed.
                Singleton<MiracleAllienceData>.Instance.allienceMember.ShowOtherHelpMenu(Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count != 0);
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(963), true);
        }
    }

    /// <summary>
    /// Every step here checks for null, so a missing hero role, UI manager, task manager or reply
    /// object only skips the related step.
    /// </summary>
    private void AllenceCaravFinishRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            var rev = Serializer.Deserialize<CmdGuildCaravanFinishRes>(memStream);
            // If rev is null, the flags keep their old values and no bonus tip is shown. The
            // caravan panel redraw and the task refresh still run.
            if (null != Singleton<MiracleHero>.Instance.OnLineHeroRole && null != rev) {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanFinishFlag = rev.finishFlag;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanLastFinishTime = rev.lastFinishTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CaravanAcceptFlag = rev.acceptFlag;
                DebugUtil.Log("5504 finishFlag " + rev.finishFlag + " finish flag " + rev.acceptFlag);
            }
            if (null != MiracleUIManager.Instance && MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Caravan) && 
                null != Singleton<MiracleAllienceData>.Instance.allienceCaravan) {
                Singleton<MiracleAllienceData>.Instance.allienceCaravan.ShowMenu();
            }
            // The bonus tip shows only when bonus is positive.
            if (null!=rev && rev.bonus > 0) {
                if (null != MiracleUIManager.Instance)
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5878, rev.bonus), true);
            }
            if (null != MiracleTaskManager.Instance) {
                MiracleTaskManager.Instance.RefreshTasks(false);
            }
        }
    }

    /// <summary>
    /// Stores the party data, then opens the quiz reward view only when the hero is in story mode
    /// inside the guild gather instance and the party state is QuizeEnd.
    /// </summary>
    private void AllencePartyDataNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyDataNtf rev = Serializer.Deserialize<CmdGuildPartyDataNtf>(memStream);
            DebugUtil.Log("AllencePartyDataNtf " + rev.data.state);
            Singleton<MiracleAllienceData>.Instance.AlliencePartyData = rev.data;
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory &&
                Singleton<MiracleEventMessage>.Instance.instanceType == MiracleEnumType.InstanceType.GuildGatherInstance && 
                Singleton<MiracleAllienceData>.Instance.GetPartyState() == GuildPartyState.GuildPartyState_QuizeEnd) {
                Singleton<MiracleAllienceData>.Instance.OpenAnserReward();
            }
        }
    }

    /// <summary>
    /// Entering the party loads the full quiz state at once, then opens the answer panel and
    /// updates the party state after all fields are stored.
    /// </summary>
    private void AllencePartyEnterNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyEnterNtf rev = Serializer.Deserialize<CmdGuildPartyEnterNtf>(memStream);
            Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes = rev.myQuizOkNum;
            Singleton<MiracleAllienceData>.Instance.curDrankTimes = rev.myToastCount;
            Singleton<MiracleAllienceData>.Instance.myQuizTotalExp = rev.myQuizTotalExp;
            Singleton<MiracleAllienceData>.Instance.curQustionCount = (int)rev.quizCount ;
            Singleton<MiracleAllienceData>.Instance.curQustionID = (int)rev.quizeId;
            Singleton<MiracleAllienceData>.Instance.myQuizProgress = rev.myQuizProgress;
            Singleton<MiracleAllienceData>.Instance.myLastQuizAnswer = rev.myLastQuizAnswer;
            Singleton<MiracleAllienceData>.Instance.myLastQuizOk = rev.myLastQuizOk;
            Singleton<MiracleAllienceData>.Instance.lastQuizeTime = rev.lastQuizeTime;
            Singleton<MiracleAllienceData>.Instance.remainQuizeTime = rev.remainQuizeTime;
            // The server time on receipt is saved together with remainQuizeTime, so both describe
            // the same moment.
            Singleton<MiracleAllienceData>.Instance.remainQuizeTime1 = Singleton<MiracleTime>.Instance.CurServerTime;
            Singleton<MiracleAllienceData>.Instance.AlliencePartyData = rev.data;
            // The member map is cleared first because Dictionary.Add throws on an existing key.
            // Without the clear, a second enter notice would fail on the first repeated roleId.
            Singleton<MiracleAllienceData>.Instance.AllPartyMemberDic.Clear();
            for (int i = 0; i < rev.members.Count; ++i) {
                Singleton<MiracleAllienceData>.Instance.AllPartyMemberDic.Add(rev.members[i].roleId, rev.members[i]);
            }
            DebugUtil.Log("curQustionTimes " + rev.myQuizOkNum + " toas count " + rev.myToastCount);
            Singleton<MiracleAllienceData>.Instance.OpenAllienceAnser();
            Singleton<MiracleAllienceData>.Instance.UpdateParyState();
        }
    }

    /// <summary>
    /// Upserts one party member by roleId. The old entry is removed first because Add throws when
    /// the key is already present.
    /// </summary>
    private void AllencePartyMemUpdateNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyMemUpdateNtf rev = Serializer.Deserialize<CmdGuildPartyMemUpdateNtf>(memStream);
            if (Singleton<MiracleAllienceData>.Instance.AllPartyMemberDic.ContainsKey(rev.member.roleId)) {
                Singleton<MiracleAllienceData>.Instance.AllPartyMemberDic.Remove(rev.member.roleId);
            }
            Singleton<MiracleAllienceData>.Instance.AllPartyMemberDic.Add(rev.member.roleId, rev.member);
        }
    }

    /// <summary>
    /// Stores the new question id, and Unity's Invoke calls DelayShowQustion by name one second
    /// later. Renaming that method breaks the call without any compile error.
    /// </summary>
    private void AllencePartyQuizNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyQuizNtf rev = Serializer.Deserialize<CmdGuildPartyQuizNtf>(memStream);
            DebugUtil.Log("AllencePartyQuizNtf " + rev.quizId);
            Singleton<MiracleAllienceData>.Instance.curQustionID = rev.quizId;
            Invoke("DelayShowQustion", 1);

        }
    }

    /// <summary>
    /// Syncs the question count and the player's progress, then reopens the answer view.
    /// alliencenAnswerControl is used without a null check, so it must already be set.
    /// </summary>
    private void AllencePartySyncProgressNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartySyncProgressNtf rev = Serializer.Deserialize<CmdGuildPartySyncProgressNtf>(memStream);
            DebugUtil.Log("AllencePartySyncProgressNtf  quizeCount " + rev.quizeCount + " myQuizProgress " + rev.myQuizProgress);
            Singleton<MiracleAllienceData>.Instance.curQustionCount = rev.quizeCount;
            Singleton<MiracleAllienceData>.Instance.myQuizProgress = (uint)rev.myQuizProgress;
            Singleton<MiracleAllienceData>.Instance.alliencenAnswerControl.OnClickOpenAnser();
        }
    }

    /// <summary>
    /// Shows the quiz panel and fills it from the quiz info for curQustionID. That id is read when
    /// the delayed call runs, so a newer quiz notice within the second decides which question is
    /// shown.
    /// </summary>
    private void DelayShowQustion() {
        MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.UIReceptionTest);
        var info = InfoMgr<GuildPartyQuizInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.curQustionID);
        List<string> answers = new List<string>();
        // Each answer id is turned into display text in table order, so list index i matches
        // answer i in info.answers.
        for (int i = 0; i < info.answers.Length; ++i) {
            answers.Add(Singleton<MiracleLanguageManager>.Instance.GetText((int)info.answers[i]));
        }
        // Passes the question text, the answer texts, the correct count so far, the maximum
        // question time, and the expected result from the quiz info.
        Singleton<MiracleAllienceData>.Instance.alliencenAnswerControl.OpenQustionAnswerBox(Singleton<MiracleLanguageManager>.Instance.GetText((int)info.questionID),
            answers, Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes, Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime, info.result);
    }

    /// <summary>
    /// Records the player's answer outcome. The same isOk value is stored as the last result and
    /// passed to the result display.
    /// </summary>
    private void AllencePartyQuizAnswerRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyQuizAnswerRes rev = Serializer.Deserialize<CmdGuildPartyQuizAnswerRes>(memStream);
            DebugUtil.Log("5206 AllencePartyQuizAnswerRes " + rev.isOk + " curQustionTimes " + rev.myQuizOkNum);
            Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes = rev.myQuizOkNum;
            Singleton<MiracleAllienceData>.Instance.myQuizTotalExp = rev.myQuizTotalExp;
            Singleton<MiracleAllienceData>.Instance.myQuizProgress = rev.myQuizProgress;
            Singleton<MiracleAllienceData>.Instance.myLastQuizAnswer = rev.myLastQuizAnswer;
            Singleton<MiracleAllienceData>.Instance.myLastQuizOk = rev.isOk;
            Singleton<MiracleAllienceData>.Instance.alliencenAnswerControl.ShowQustionAnswerResult(rev.isOk, Singleton<MiracleAllienceData>.Instance.curQustionCorrectTimes, Singleton<MiracleAllienceData>.Instance.PartyQustionMaxTime);
        }
    }

    /// <summary>
    /// Updates only the quiz count and timing. As in the enter handler, the receipt server time is
    /// saved next to remainQuizeTime.
    /// </summary>
    private void AllencePartyQuizeUpdateNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyQuizeUpdateNtf rev = Serializer.Deserialize<CmdGuildPartyQuizeUpdateNtf>(memStream);
            Singleton<MiracleAllienceData>.Instance.curQustionCount = rev.quizeCount;
            Singleton<MiracleAllienceData>.Instance.lastQuizeTime = rev.lastQuizeTime;
            Singleton<MiracleAllienceData>.Instance.remainQuizeTime = rev.remainQuizeTime;
            Singleton<MiracleAllienceData>.Instance.remainQuizeTime1 = Singleton<MiracleTime>.Instance.CurServerTime;
        }
    }

    /// <summary>
    /// Closes the answer control and copies the reward items into two parallel arrays with the same
    /// index.
    /// </summary>
    private void AllencePartyQuizEndNtf(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyQuizEndNtf rev = Serializer.Deserialize<CmdGuildPartyQuizEndNtf>(memStream);
            MiracleGameManager.Instance.GameUI.CloseQustionAnswerControl();
            // Both arrays are rebuilt with the item count. For example, items (id 101, num 3) and
            // (id 205, num 1) give ids {101, 205} and counts {3, 1}. No items gives two empty
            // arrays.
            Singleton<MiracleAllienceData>.Instance.AnserItemIdStr = new int[rev.items.Count];
            Singleton<MiracleAllienceData>.Instance.AnserItemCountStr = new int[rev.items.Count];
            for (int i = 0; i < rev.items.Count; ++i) {
                Singleton<MiracleAllienceData>.Instance.AnserItemIdStr[i] = (int)rev.items[i].infoId;
                Singleton<MiracleAllienceData>.Instance.AnserItemCountStr[i] = rev.items[i].num;
            }
        }
    }

    /// <summary>
    /// Stores the toast count, then either closes the reception panel, redraws it, or opens it,
    /// depending on the count and the panel state.
    /// </summary>
    private void AllencePartyToastRes(NetMsg msg) {
        using (MemoryStream memStream = new MemoryStream(msg.data)) {
            CmdGuildPartyToastRes rev = Serializer.Deserialize<CmdGuildPartyToastRes>(memStream);
            DebugUtil.Log("AllencePartyToastRes " + rev.myToastCount);
            Singleton<MiracleAllienceData>.Instance.curDrankTimes = rev.myToastCount;
            // The limit is the normal maximum plus the VIP maximum. For example, with 5 and 2 the
            // panel closes once the count reaches 7, and the game UI is shown again.
            if (Singleton<MiracleAllienceData>.Instance.curDrankTimes >= Singleton<MiracleAllienceData>.Instance.PartyDrankMaxTime + Singleton<MiracleAllienceData>.Instance.PartyVipDrankMaxTime) {
                if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIAllianceReception)) {
                    MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAllianceReception);
                    MiracleUIManager.Instance.ShowGameObject(MiracleEnumType.UIType.GameUI);
                }
            }
            else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIAllianceReception)) {
                Singleton<MiracleAllienceData>.Instance.drankControl.ShowDrankMenu();
            }
            else {
                Singleton<MiracleAllienceData>.Instance.OpenParytDrank();
            }
        }
    }
}
