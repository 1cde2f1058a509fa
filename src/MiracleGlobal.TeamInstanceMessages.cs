/*
 * Handles incoming network messages for team instances and for the experience pool. Each handler
 * reads msg.data through a MemoryStream, deserializes one ProtoBuf message type, then either
 * writes the values into singleton state holders (MiracleTeamMessage, MiracleTeamInstanceMessage,
 * MiracleInstanceMessage, KalimaTempleData, the online hero role) or drives UI panels directly.
 * Listeners learn of changes through events published on MiracleEventCenter, and several events
 * carry no payload, so listeners must re-read the singletons. The TeamInstanceTimes list, keyed by
 * activityId, is shared state that the enter, data-update and buy-times handlers each replace or
 * update. A run through an instance goes from the enter notification, which sets the ready and
 * stay timers, to the step-end or end notification, which each publish a MiracleRoleEnterInstance
 * with ready time 0 and the configured quitTime.
 */
using Proto;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// The answer is recorded in MiracleTeamMessage for the responding role before anything else.
    /// The tip and the chat notice follow only when a hero is online and the answer came from
    /// another role. The confirm event at the end is published in every case, including for the
    /// hero's own answer.
    /// </summary>
    private void TeamInstanceInviteTeamMemberConfirmRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceInviteTeamMemberConfirmRes res = Serializer.Deserialize<CmdTeamInstanceInviteTeamMemberConfirmRes>(stream);
            Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(res.roleId, res.agree);
            // The null check on OnLineHeroRole guards the roleID comparison. With no hero online,
            // the tip and the chat notice are skipped, but the state update above and the event
            // below still run.
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (res.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                string str = "";
                // The agree and refuse branches run the same steps and differ only in the text id
                // used. The role name arrives as bytes and is converted to a string before it is
                // formatted into the text.
                if (res.agree)
                {
                    // IsTeamMemberConfirm is cleared on both an agree and a refuse answer.
                    Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
                    if (res.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        str = Singleton<MiracleLanguageManager>.Instance.GetText(0x1486, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(res.roleName) });
                        MiracleUIManager.Instance.OpenErrorTips(str, true, false);
                    }
                    // The same formatted text is also posted to chat. It is appended to
                    // NoticeChatMsg and to the full chat list, m_changeType is set to the notice
                    // channel, and MiracleMessageEvt is published so chat views can redraw.
                    MiracleMessage message = new MiracleMessage();
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(0x1486, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(res.roleName) });
                    message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, res.roleId, "", 0L, null, content, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                else
                {
                    Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
                    if (res.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        str = Singleton<MiracleLanguageManager>.Instance.GetText(0x13dd, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(res.roleName) });
                        MiracleUIManager.Instance.OpenErrorTips(str, true, false);
                    }
                    MiracleMessage message = new MiracleMessage();
                    string content = Singleton<MiracleLanguageManager>.Instance.GetText(0x13dd, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(res.roleName) });
                    message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, res.roleId, "", 0L, null, content, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
            }
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
        }
    }

    /// <summary>
    /// Handles entering a team instance. Confirm state is reset and the copy-target panel is
    /// cleared before the body is read. The stored times for this activity are then replaced, the
    /// instance id and type are written to several singletons, the hero is marked as in story, and
    /// the task manager object is hidden. A panel is chosen from the configured targetType, the
    /// timers are adjusted for time already elapsed, and the enter event is published.
    /// </summary>
    private void TeamInstanceEnterNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // These resets run before deserialization, so confirm state and the target panel are
            // cleared for this instance.
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            MiracleGameManager.Instance.OnEnterInstance();
            MiracleInstanceTarget m_CopyTarget = MiracleGameManager.Instance.GameUI.m_CopyTarget;
            if (m_CopyTarget != null)
            {
                m_CopyTarget.Clear();
            }
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            CmdTeamInstanceEnterNtf ntf = Serializer.Deserialize<CmdTeamInstanceEnterNtf>(stream);
            MiracleTeamInstanceTimes item = new MiracleTeamInstanceTimes();
            item.Data2MiracleMessage(ntf.dayTimes, ntf.bExtraEnter);
            // Only the first entry whose activityId matches is removed, because the loop breaks on
            // that match. The fresh item is appended further down. Example: the list holds
            // activity 3 and activity 5, and ntf carries activity 5, so index 1 is removed and a
            // new activity-5 entry is appended at the end.
            if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count; i++)
                {
                    if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes[i].instanceTimes.activityId == ntf.dayTimes.activityId)
                    {
                        Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.RemoveAt(i);
                        break;
                    }
                }
            }
            // The same insInfoId is stored as CardID, as TeamInsRewardID and as the hero's
            // storyInfoId, and it keys the TeamInstanceInfo lookup below.
            Singleton<MiracleInstanceMessage>.Instance.CardID = ntf.insInfoId;
            Singleton<MiracleInstanceMessage>.Instance.TeamInsRewardID = ntf.insInfoId;
            Singleton<MiracleEventMessage>.Instance.instanceType = MiracleEnumType.InstanceType.TeamInstance;
            Singleton<MiracleTeamInstanceMessage>.Instance.InstanceMode = MiracleEnumType.InstanceMode.TeamInstance;
            Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Add(item);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory = true;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storyInfoId = ntf.insInfoId;
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = false;
            MiracleTaskManager.Instance.gameObject.SetActive(false);
            // This one config row drives both the choice of panel and the timer values.
            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(ntf.insInfoId);
            // A targetType of 1 takes the Anabasis panel path. Any other value shows the
            // copy-target panel, but only if it exists.
            if (info.targetType == 1)
            {
                // If Anabasis is not created yet, the UI asset bundle is loaded and the panel is
                // built in the callback. The callback checks Anabasis again. If it was set between
                // the request and the load, the loaded prefab is not instantiated and no second
                // copy appears.
                if (null == MiracleGameManager.Instance.GameUI.Anabasis)
                {
                    MiracleResourceManager instance = MiracleResourceManager.Instance;
                    Action<UnityEngine.Object> onLoaded = delegate (UnityEngine.Object asset) {
                        if (null == MiracleGameManager.Instance.GameUI.Anabasis)
                        {
                            GameObject prefab = (GameObject) asset;
                            // The instance is parented under GameUI.MyTran with zero local
                            // position and unit scale. The MiracleUIAnabasis component is then
                            // fetched and opened for the insInfoId captured from ntf.
                            Transform transform = ((GameObject) UnityEngine.Object.Instantiate(prefab)).transform;
                            transform.parent = MiracleGameManager.Instance.GameUI.MyTran;
                            transform.localPosition = Vector3.zero;
                            transform.localScale = Vector3.one;
                            MiracleGameManager.Instance.GameUI.Anabasis = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAnabasis>(transform.gameObject);
                            MiracleGameManager.Instance.GameUI.Anabasis.OpenPanel(ntf.insInfoId, 0);
                            MiracleGameManager.Instance.GameUI.Anabasis.gameObject.SetActive(true);
                        }
                    };
                    instance.LoadUIAssetBundle(MiracleEnumType.UIType.UIAnabasis.ToString(), MiracleEnumType.TargetType.Panel, typeof(GameObject), onLoaded);
                }
                else
                {
                    MiracleGameManager.Instance.GameUI.Anabasis.OpenPanel(ntf.insInfoId, 0);
                    MiracleGameManager.Instance.GameUI.Anabasis.gameObject.SetActive(true);
                }
            }
            else if (null != m_CopyTarget)
            {
                m_CopyTarget.gameObject.SetActive(true);
                m_CopyTarget.ShowInstanceInfo(ntf.insInfoId);
            }
            // When createTime is present, the time already elapsed is taken off the ready
            // countdown, and any overshoot is taken off the stay time. Example: readyTime 30,
            // stayTime 600, and 40 elapsed gives readyTime -10 and stayTime 590. With 10 elapsed,
            // readyTime is 20 and stayTime stays 600. Without createTime, the configured values
            // are used unchanged.
            int readyTime = info.readyTime;
            int stayTime = info.stayTime;
            if (ntf.createTimeSpecified)
            {
                readyTime = info.readyTime - ((int) (Singleton<MiracleTime>.Instance.CurServerTime - ntf.createTime));
                stayTime = (readyTime >= 0) ? info.stayTime : (info.stayTime + readyTime);
            }
            // The GameUI root may be absent, and then these UI steps are skipped. When it is
            // present, the function panel is shown if hidden, the instance info is hidden, and a
            // nonzero aggregateMap forces the attack mode to peace.
            MiracleUIGameUI uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (uIRoot != null)
            {
                if (!uIRoot.isShowPanel)
                {
                    uIRoot.ShowUIFunction();
                }
                uIRoot.m_UIFunction.HideInstanceInfo();
                if (info.aggregateMap != 0)
                {
                    uIRoot.m_UIHead.SetAtkMode(AttackType.AttackType_Peace);
                }
            }
            // The event carries the adjusted readyTime and stayTime, and its isResetIndex flag is
            // set to true before publishing.
            MiracleRoleEnterInstance enterEvent = new MiracleRoleEnterInstance(ntf.insInfoId, true, readyTime, stayTime);
            enterEvent.isResetIndex = true;
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, enterEvent);
            // The alliance help callback runs only while the UITeam02 UI is enabled and a callback
            // has been registered.
            if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UITeam02) && (MiracleUIAllianceHelpPanel.OnEnterInstanceCallBack != null))
            {
                MiracleUIAllianceHelpPanel.OnEnterInstanceCallBack();
            }
        }
    }

    /// <summary>
    /// Handles the end of a team instance. IsPassInstance is set and the timer event is published
    /// straight away. The result panel is filled later, in the ShowPanel callback, from the
    /// captured evt and the absolute quitTime. An open prompt box is closed.
    /// </summary>
    private void TeamInstanceEndNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceEndNtf evt = Serializer.Deserialize<CmdTeamInstanceEndNtf>(stream);
            TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);
            // The configured quitTime is added to the current server time, and the sum is
            // truncated to uint. Example: quitTime 15 at server time 1000 gives 1015. The event
            // below gets the relative info.quitTime instead.
            uint quitTime = (uint) (info.quitTime + (long) Singleton<MiracleTime>.Instance.CurServerTime);
            MiracleUIManager.Instance.ShowPanel<MiracleTeamResult>(MiracleEnumType.UIType.UITeamResult, Vector3.zero, delegate (MiracleTeamResult instance) {
                instance.SetTeamMapResult(evt, quitTime);
                MiracleUIManager.Instance.UIShowTargetPanle(MiracleEnumType.UIType.UITeamResult);
            });
            Singleton<MiracleInstanceMessage>.Instance.IsPassInstance = true;
            MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(evt.insInfoId, true, 0, info.quitTime));
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIPromptBox))
            {
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
            }
        }
    }

    /// <summary>
    /// The instance part and the dayTime part are independent and optional, and the two events at
    /// the end are published even when both are absent.
    /// </summary>
    private void TeamInstanceDataUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceDataUpdateNtf ntf = Serializer.Deserialize<CmdTeamInstanceDataUpdateNtf>(stream);
            if (ntf.instance != null)
            {
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0)
                {
                    List<MiracleTeamInstanceInfo> teamInstanceInfo = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo;
                    // RemoveAll drops every entry with this insInfoId, so at most one entry per
                    // instance survives once the entry below is added.
                    teamInstanceInfo.RemoveAll(a => a.instanceInfo.insInfoId == ntf.instance.insInfoId);
                }
                // With a reward pending, the instance is re-added, isReward is set, and rewardMode
                // and InstanceEvt point at it. Without one, the instance stays removed and
                // isReward is cleared. rewardMode is set only if another stored entry still has a
                // reward, and InstanceEvt is then set to this incoming instance.
                if (ntf.instance.reward)
                {
                    Singleton<MiracleTeamInstanceMessage>.Instance.isReward = true;
                    MiracleTeamInstanceInfo item = new MiracleTeamInstanceInfo();
                    item.Data2MiracleMessage(ntf.instance);
                    Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Add(item);
                    Singleton<MiracleTeamInstanceMessage>.Instance.rewardMode = MiracleEnumType.RewardMode.TeamInstance;
                    Singleton<MiracleTeamInstanceMessage>.Instance.InstanceEvt = ntf.instance;
                }
                else
                {
                    Singleton<MiracleTeamInstanceMessage>.Instance.isReward = false;
                    List<MiracleTeamInstanceInfo> teamInstanceInfo = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo;
                    for (int i = 0; i < teamInstanceInfo.Count; i++)
                    {
                        if (teamInstanceInfo[i].instanceInfo.reward)
                        {
                            Singleton<MiracleTeamInstanceMessage>.Instance.rewardMode = MiracleEnumType.RewardMode.TeamInstance;
                            Singleton<MiracleTeamInstanceMessage>.Instance.InstanceEvt = ntf.instance;
                            break;
                        }
                    }
                }
            }
            // The times for this activityId are replaced: all matching entries are removed, then
            // one new entry is appended.
            if (ntf.dayTime != null)
            {
                if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count > 0)
                {
                    List<MiracleTeamInstanceTimes> teamInstanceTimes = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes;
                    teamInstanceTimes.RemoveAll(a => a.instanceTimes.activityId == ntf.dayTime.activityId);
                }
                MiracleTeamInstanceTimes times = new MiracleTeamInstanceTimes();
                times.Data2MiracleMessage(ntf.dayTime);
                Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Add(times);
            }
            // Both events are published with null payloads, so listeners read the updated
            // singleton lists rather than event data.
            MiracleEventCenter.Instance.Publish<MiracleInstanceInfoEvt>(null, null);
            MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
        }
    }

    private void TeamInstanceRewardGetNtf(Net.NetMsg msg)
    {
    }

    /// <summary>
    /// The payload is not read. The hero's current point value is republished so point displays
    /// refresh.
    /// </summary>
    private void TeamInstanceGetRewardRes(Net.NetMsg msg)
    {
        MiracleEventCenter.Instance.Publish<MiracleRolePointInfo>(null, new MiracleRolePointInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.point));
    }

    /// <summary>
    /// The copy-target panel is cleared only when the GameUI root exists. The step event always
    /// carries the deserialized message.
    /// </summary>
    private void TeamInstance_StepEndNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceStepEndNtf evt = Serializer.Deserialize<CmdTeamInstanceStepEndNtf>(stream);
            MiracleUIGameUI uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
            if (uIRoot != null)
            {
                MiracleInstanceTarget m_CopyTarget = MiracleGameManager.Instance.GameUI.m_CopyTarget;
                if (m_CopyTarget != null)
                {
                    m_CopyTarget.Clear();
                }
            }
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceStepEndNtfEvt>(null, new MiracleCmdTeamInstanceStepEndNtfEvt(evt));
            // On the last step, the same timer event as the end notification is published: ready
            // time 0, stay time equal to the configured quitTime.
            if (!evt.hasNext)
            {
                TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);
                MiracleEventCenter.Instance.Publish<MiracleRoleEnterInstance>(null, new MiracleRoleEnterInstance(evt.insInfoId, true, 0, info.quitTime));
            }
        }
    }

    /// <summary>
    /// TeamInstanceTimes is updated or extended by activityId. With an empty list, the entry is
    /// appended. Otherwise the first non-null entry with a matching activityId is updated in place,
    /// and if none matches, a new entry is appended.
    /// </summary>
    private void TeamInstance_BuyDayTimesRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceBuyDayTimesRes res = Serializer.Deserialize<CmdTeamInstanceBuyDayTimesRes>(stream);
            if (Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count <= 0)
            {
                MiracleTeamInstanceTimes times = new MiracleTeamInstanceTimes();
                times.Data2MiracleMessage(res.dayTimes);
                Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Add(times);
            }
            else
            {
                bool found = false;
                for (int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Count; i++)
                {
                    MiracleTeamInstanceTimes item = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes[i];
                    if ((item != null) && (item.instanceTimes.activityId == res.dayTimes.activityId))
                    {
                        found = true;
                        item.Data2MiracleMessage(res.dayTimes);
                        break;
                    }
                }
                if (!found)
                {
                    MiracleTeamInstanceTimes times = new MiracleTeamInstanceTimes();
                    times.Data2MiracleMessage(res.dayTimes);
                    Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Add(times);
                }
            }
            // The daily reward UI is refreshed for this activity only when its root is present.
            MiracleDailyRewardManager manager = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
            if (null != manager)
            {
                manager.UpdateDailyInfo(res.dayTimes.activityId);
            }
            // A purchase is recorded with MiracleHangerControl only while it is hanging and only
            // for activityId 4 or 3.
            if (MiracleHangerControl.Instance.IsHanging && ((res.dayTimes.activityId == 4) || (res.dayTimes.activityId == 3)))
            {
                MiracleHangerControl.Instance.AddBuyTeamInstanceRecord(res.dayTimes.activityId);
            }
        }
    }

    /// <summary>
    /// The server start time is stored on the copy-target panel of the GameUI root, and the
    /// countdown flag is turned on.
    /// </summary>
    private void TeamInstance_StartNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceStartNtf ntf = Serializer.Deserialize<CmdTeamInstanceStartNtf>(stream);
            MiracleInstanceTarget m_CopyTarget = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI).m_CopyTarget;
            m_CopyTarget.isCountDown = true;
            m_CopyTarget.Time_EnterTeamInstance = ntf.startTime;
        }
    }

    /// <summary>
    /// The notification and the response below pass the same target and member list to
    /// MiracleTeamMessage, so both refresh team times in the same way.
    /// </summary>
    private void TeamInstance_DayTimesNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceDayTimesNtf ntf = Serializer.Deserialize<CmdTeamInstanceDayTimesNtf>(stream);
            Singleton<MiracleTeamMessage>.Instance.UpdateTeamTimesByTarget(ntf.target, ntf.team_members);
        }
    }

    private void TeamInstance_DayTimesRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceDayTimesRes res = Serializer.Deserialize<CmdTeamInstanceDayTimesRes>(stream);
            Singleton<MiracleTeamMessage>.Instance.UpdateTeamTimesByTarget(res.target, res.team_members);
        }
    }

    /// <summary>
    /// The panel opens only when LeaderInfo has entries. Its NoBtn is then called with the instance
    /// id and the team instance type.
    /// </summary>
    private void TeamInstance_EnterRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceEnterRes res = Serializer.Deserialize<CmdTeamInstanceEnterRes>(stream);
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUITeamEnterCheck>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate (MiracleUITeamEnterCheck team) {
                    team.NoBtn(res.insInfoId, Proto.InstanceType.InstanceType_Team);
                });
            }
        }
    }

    /// <summary>
    /// Each of the three optional fields is applied only when it is present. TempleBossData slot 0
    /// holds the remaining boss count and slot 1 the total.
    /// </summary>
    private void TeamInstance_InfoUpdateNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceInfoUpdateNtf ntf = Serializer.Deserialize<CmdTeamInstanceInfoUpdateNtf>(stream);
            if (ntf.remainBossCountSpecified)
            {
                DebugUtil.Log("remainBossCount " + ntf.remainBossCount);
                Singleton<KalimaTempleData>.Instance.TempleBossData[0] = ntf.remainBossCount;
            }
            if (ntf.totalBossCountSpecified)
            {
                DebugUtil.Log("totalBossCount " + ntf.totalBossCount);
                Singleton<KalimaTempleData>.Instance.TempleBossData[1] = ntf.totalBossCount;
            }
            if (ntf.killCountSpecified)
            {
                int currentcount = ntf.killCount;
                int totalcount = 0;
                // MyKillCountStr is called before TotalCountStr is read. The total is taken from
                // slot 0 in KaLiMa and from slot 1 in the temple. Outside both, totalcount stays
                // 0, the target panel receives (kills, 0), and no warning can follow.
                Singleton<KalimaTempleData>.Instance.MyKillCountStr();
                if (Singleton<KalimaTempleData>.Instance.IsInKaLiMa())
                {
                    totalcount = Singleton<KalimaTempleData>.Instance.TotalCountStr[0];
                    Singleton<KalimaTempleData>.Instance.SetTeamInstanceData(6, currentcount);
                }
                else if (Singleton<KalimaTempleData>.Instance.IsInTemple())
                {
                    totalcount = Singleton<KalimaTempleData>.Instance.TotalCountStr[1];
                    Singleton<KalimaTempleData>.Instance.SetTeamInstanceData(7, currentcount);
                }
                if ((null != MiracleGameManager.Instance.GameUI) && (null != MiracleGameManager.Instance.GameUI.m_CopyTarget))
                {
                    MiracleGameManager.Instance.GameUI.m_CopyTarget.OnMiacleCmdKiLiMaInstanceTargetDataEvt(currentcount, totalcount);
                }
                // The warning shows at most once per server day per map. lastKickOutTime slot 0 or
                // 1 holds the time of the last warning, and it is stamped when a new warning
                // shows. Example: kills 20 of 20 with the last stamp yesterday shows the box and
                // stamps now. A second 20 of 20 the same day shows nothing.
                if ((currentcount == totalcount) && (totalcount != 0))
                {
                    bool showWarning = false;
                    if (Singleton<KalimaTempleData>.Instance.IsInKaLiMa())
                    {
                        if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<KalimaTempleData>.Instance.lastKickOutTime[0]))
                        {
                            showWarning = true;
                            Singleton<KalimaTempleData>.Instance.lastKickOutTime[0] = Singleton<MiracleTime>.Instance.CurServerTime;
                        }
                    }
                    else if (Singleton<KalimaTempleData>.Instance.IsInTemple() && !Singleton<MiracleTime>.Instance.IsSameDay(Singleton<KalimaTempleData>.Instance.lastKickOutTime[1]))
                    {
                        showWarning = true;
                        Singleton<KalimaTempleData>.Instance.lastKickOutTime[1] = Singleton<MiracleTime>.Instance.CurServerTime;
                    }
                    if (showWarning)
                    {
                        // The text is formatted with a constant config value. Confirming sets
                        // IsShowNoTimesTips and closes the prompt box.
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate (MiracleConfirmBox box) {
                            string alertContent = Singleton<MiracleLanguageManager>.Instance.GetText(0x17da, new object[] { InfoMgr<ConstData>.Instance.GetInfo(0x1c0).constdata });
                            box.ShowBox(alertContent, () => {
                                Singleton<KalimaTempleData>.Instance.IsShowNoTimesTips = true;
                                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
                            }, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
                        });
                    }
                }
            }
        }
    }

    private void TeamInstance_BossInfoRes(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamInstanceBossInfoRes res = Serializer.Deserialize<CmdTeamInstanceBossInfoRes>(stream);
            // The map opens only while the hero is in story. Inside KaLiMa, null is passed instead
            // of the boss list from the response.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
            {
                Singleton<KalimaTempleData>.Instance.OpenKaLiMaInstanceMap(Singleton<KalimaTempleData>.Instance.IsInKaLiMa() ? null : res.infos);
            }
        }
    }

    /// <summary>
    /// The notification and GetSetOutExp below differ only in the flag passed to GameUI.EndSetOut,
    /// false here and true there. Nothing happens unless finalAddExp is present, and the experience
    /// label shows only for a nonzero amount.
    /// </summary>
    private void EndSetOut(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdExpPoolEndSetOutNtf ntf = Serializer.Deserialize<CmdExpPoolEndSetOutNtf>(stream);
            if (ntf.finalAddExpSpecified)
            {
                if (MiracleGameManager.Instance != null)
                {
                    if (MiracleGameManager.Instance.GameUI != null)
                    {
                        MiracleGameManager.Instance.GameUI.EndSetOut(false);
                    }
                }
                if (null != MiracleGameManager.Instance.m_player)
                {
                    MiracleHudInfo hudInfo = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                    if ((null != hudInfo) && (ntf.finalAddExp != 0L))
                    {
                        string content = Singleton<MiracleLanguageManager>.Instance.GetText(6, new object[] { ntf.finalAddExp });
                        hudInfo.ShowExpLabel(content);
                    }
                }
            }
        }
    }

    /// <summary>
    /// All six prize fields on the hero are overwritten with server values. The practice panel is
    /// then refreshed if it exists.
    /// </summary>
    private void PrizeExpNtf(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdExpPoolPrizeExpNtf ntf = Serializer.Deserialize<CmdExpPoolPrizeExpNtf>(stream);
            if (ntf != null)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeExp = ntf.curPrizeExp;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curTotalPrizeTime = ntf.curTotalPrizeTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeEndTime = ntf.curPrizeEndTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curItemUseCount = ntf.curItemUseCount;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.lastPrizeExpUseItemMaxTime = ntf.lastPrizeExpUseItemMaxTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeExpUseItemMax = ntf.curPrizeExpUseItemMax;
                if (UIOnlinePracticePanel.Instance)
                {
                    UIOnlinePracticePanel.Instance.RefreshUIData();
                }
            }
        }
    }

    private void GetSetOutExp(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdExpPoolGetSetOutExpRes res = Serializer.Deserialize<CmdExpPoolGetSetOutExpRes>(stream);
            if (res.finalAddExpSpecified)
            {
                if (MiracleGameManager.Instance != null)
                {
                    if (MiracleGameManager.Instance.GameUI != null)
                    {
                        MiracleGameManager.Instance.GameUI.EndSetOut(true);
                    }
                }
                if (null != MiracleGameManager.Instance.m_player)
                {
                    MiracleHudInfo hudInfo = MiracleGameManager.Instance.m_player.GetComponent<MiracleHudInfo>();
                    if ((null != hudInfo) && (res.finalAddExp != 0L))
                    {
                        string content = Singleton<MiracleLanguageManager>.Instance.GetText(6, new object[] { res.finalAddExp });
                        hudInfo.ShowExpLabel(content);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unlike PrizeExpNtf, this adds increments to the hero's fields instead of overwriting them.
    /// Example: curPrizeEndTime 5000 and addTime 600 give 5600. The log line uses Unity rich-text
    /// color tags.
    /// </summary>
    private void GetPrizeTime(Net.NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdExpPoolGainPrizeTimeRes res = Serializer.Deserialize<CmdExpPoolGainPrizeTimeRes>(stream);
            if (res != null)
            {
                DebugUtil.Log(string.Format("<color=green>addExp={0}  addTime={1}</color>", res.addExp, res.addTime));
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeEndTime += res.addTime;
                Singleton<MiracleHero>.Instance.OnLineHeroRole.curPrizeExp += res.addExp;
                if (UIOnlinePracticePanel.Instance)
                {
                    UIOnlinePracticePanel.Instance.RefreshUIData();
                }
            }
        }
    }
}
