/*
 * Handles server messages for teams, PK state and equipment enhancement, and keeps the shared
 * client state in step with them. Each handler wraps msg.data in a MemoryStream and decodes it
 * with protobuf-net's Serializer into the matching command type. It then writes the result into
 * shared singletons such as MiracleTeamMessage, MiracleHero, MiracleData and MiracleChatManager.
 * Most handlers then publish an event on MiracleEventCenter, always after the state writes, so
 * subscribers read the updated data. Chat-producing handlers add their MiracleMessage to a channel
 * list, to the all-chat list, and set m_changeType before raising MiracleMessageEvt.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using Net;
using Proto;
using ProtoBuf;

public partial class MiracleGlobal : MonoBehaviour
{
    /// <summary>
    /// Merges one member's partial status into every matching team entry, drops that member's
    /// pending invite or application, then raises the team message and status events.
    /// </summary>
    private void UpdateTeamMemStatusNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamUpdateTeamMemStatusNtf ntf = Serializer.Deserialize<CmdTeamUpdateTeamMemStatusNtf>(stream);
            TeamMember member = ntf.mem;
            // A zero roleid skips both team lists, but the invite/apply removal below still runs
            // and compares item roleIds against zero.
            if (member.roleid != ((uint)0))
            {
                // LeaderInfo[0] is treated as the leader entry; the Count check keeps the index
                // from throwing when the team list is empty.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 && Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId == member.roleid)
                {
                    MiracleTeam leaderInfo = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
                    this.UpdateTeamInfo(leaderInfo, member);
                }
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                {
                    // There is no break here, so every OthersInfo entry carrying this roleId
                    // receives the same update.
                    for (int k = 0; k < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; k++)
                    {
                        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[k].roleId == member.roleid)
                        {
                            this.UpdateTeamInfo(Singleton<MiracleTeamMessage>.Instance.OthersInfo[k], member);
                        }
                    }
                }
            }
            // Removing inside a forward loop only works because of the break right after it;
            // without it, the element that shifts into index i would be skipped.
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                MiracleTeamApplyInfo item = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                if ((item != null) && (member.roleid == item.roleId))
                {
                    Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(item);
                    break;
                }
            }
            // Once no pending invites or applications remain, the task manager's ask-join flag is
            // cleared.
            if (((MiracleTaskManager.Instance != null) && (Singleton<MiracleTeamMessage>.Instance != null)) && (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count == 0))
            {
                MiracleTaskManager.Instance.isAskJoinTeam = false;
            }
            // CanTrunTab is forced to false only while the UITeam02 panel is open.
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITeam02))
            {
                Singleton<MiracleTeamMessage>.Instance.CanTrunTab = false;
            }
            // Both events are raised after the lists are changed, so listeners redraw from the
            // merged values.
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
            MiracleEventCenter.Instance.Publish<MiracleTeamStatusNtfEvt>(null, new MiracleTeamStatusNtfEvt());
        }
    }

    /// <summary>
    /// Copies only the fields whose protobuf Specified flag is set, so a partial update leaves the
    /// other fields alone; for example, a message carrying only hp and isOnline keeps the stored
    /// name, level and map.
    /// </summary>
    private void UpdateTeamInfo(MiracleTeam message, TeamMember list)
    {
        if (list.nameSpecified)
        {
            // The name arrives as bytes and is turned into a string by ToolHelper before storing.
            message.name = Singleton<ToolHelper>.Instance.ConvertByteToString(list.name);
        }
        if (list.levelSpecified)
        {
            message.level = list.level;
        }
        if (list.occupationSpecified)
        {
            message.occu = list.occupation;
        }
        if (list.isOnlineSpecified)
        {
            message.isOnline = list.isOnline;
        }
        if (list.hpSpecified)
        {
            message.hp = list.hp;
        }
        if (list.mapIdSpecified)
        {
            message.mapId = list.mapId;
        }
        if (list.namcolorSpecified)
        {
            message.namcolor = list.namcolor;
        }
        if (list.maxHpSpecified)
        {
            message.maxHp = list.maxHp;
        }
        if (list.pkPointSpecified)
        {
            message.pkPoint = list.pkPoint;
        }
        if (list.headIconSpecified)
        {
            message.heaIconID = list.headIcon;
        }
        if (list.stateSpecified)
        {
            // State goes through SetState rather than a direct assignment.
            message.SetState(list.state);
        }
        // This test runs after the merge, so it sees the new isOnline value; it also reads
        // list.state even when stateSpecified is false. IsTeamMemberConfirm is reset when the
        // member is offline or the incoming state is 1.
        if (!message.isOnline || (list.state == 1))
        {
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
        }
    }

    /// <summary>
    /// Turns a team recruitment broadcast into a chat line with a clickable join link, posted to
    /// the world or guild channel depending on flag.
    /// </summary>
    private void TeamAnnounceInveiteNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamAnnounceInveiteNtf ntf = Serializer.Deserialize<CmdTeamAnnounceInveiteNtf>(stream);
            int targetId = (int) ntf.targetId;
            int minLevel = (int) ntf.lowlvl;
            int maxLevel = (int) ntf.highlvl;
            string targetName = string.Empty;
            // For the hang-up target the name comes from TeamTargetInfo through the dictionary
            // indexer, which throws if the id is missing. Every other positive id is looked up in
            // TeamInstanceInfo with TryGetValue.
            if (targetId == Singleton<MiracleTeamMessage>.Instance.hangUpId)
            {
                targetName = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<TeamTargetInfo>.Instance.InfoDic[targetId].lan);
            }
            else
            {
                TeamInstanceInfo teamInstanceInfo;
                if ((targetId > 0) && InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(targetId, out teamInstanceInfo))
                {
                    targetName = Singleton<MiracleLanguageManager>.Instance.GetText(teamInstanceInfo.nameId);
                }
            }
            // Without a resolved target name, only an error is logged and no chat message is
            // produced.
            if (string.IsNullOrEmpty(targetName))
            {
                DebugUtil.LogError("未获取到副本名称");
            }
            else
            {
                // Builds link markup of the form
                // [url=<tag>:teamid:<teamId>:+<min>:<max>][u]<text>[/u][/url]; with teamId 42 and
                // levels 10 to 50 the middle reads :teamid:42:+10:50.
                string joinLink = string.Concat(new object[] { "[url=", Singleton<ToolHelper>.Instance.GetLinkMesTag(), ":teamid:", ntf.teamId, ":+", minLevel, ":", maxLevel, "][u]", Singleton<MiracleLanguageManager>.Instance.GetText(0x306), "[/u][/url]" });
                // Text 0x307 is formatted with the target name, the display names of both level
                // bounds and the link.
                string chatNotice = Singleton<MiracleLanguageManager>.Instance.GetText(0x307, new object[] { targetName, Singleton<ToolHelper>.Instance.GetCurLvlShowName(minLevel), Singleton<ToolHelper>.Instance.GetCurLvlShowName(maxLevel), joinLink });
                // plainNotice is the same notice without the link and is stored as downStr.
                string plainNotice = Singleton<MiracleLanguageManager>.Instance.GetText(0x308, new object[] { targetName, Singleton<ToolHelper>.Instance.GetCurLvlShowName(minLevel), Singleton<ToolHelper>.Instance.GetCurLvlShowName(maxLevel) });
                MiracleMessage message = new MiracleMessage();
                message.SetVip(ntf.leaderVip);
                message.downStr = plainNotice;
                // Flag 0 posts to world chat and flag 1 to guild chat. Any other flag skips both
                // channel lists, but the message still reaches the all-chat list and the event
                // below.
                if (ntf.flag == 0)
                {
                    // World messages pass wordselect, while guild messages pass allianceNew in the
                    // same argument position.
                    message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_World, ntf.leaderId, Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.leaderName), 0L, null, chatNotice, null, Singleton<MiracleChatManager>.Instance.wordselect, ntf.leaderOcc, ntf.leaderHeadIcon, false);
                    Singleton<MiracleChatManager>.Instance.WorldChatmsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_World;
                }
                else if (ntf.flag == 1)
                {
                    message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Guild, ntf.leaderId, Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.leaderName), 0L, null, chatNotice, null, Singleton<MiracleChatManager>.Instance.allianceNew, ntf.leaderOcc, ntf.leaderHeadIcon, false);
                    Singleton<MiracleChatManager>.Instance.GuildChatMsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Guild;
                }
                Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
            }
        }
    }

    /// <summary>
    /// Applies a new team target and level range to the leader entry and every other member entry,
    /// warning non-leaders when the range changed.
    /// </summary>
    private void TeamChangeTeamInfoNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamChangeTeamInfoNtf ntf = Serializer.Deserialize<CmdTeamChangeTeamInfoNtf>(stream);
            int targetId = 0;
            int minLevel = 0;
            int maxLevel = 0;
            // A zero target forces target and both levels to 0, whatever lowlvl and highlvl the
            // message carried.
            if (ntf.target != 0)
            {
                targetId = (int) ntf.target;
                minLevel = (int) ntf.lowlvl;
                maxLevel = (int) ntf.highlvl;
            }
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                MiracleTeam team = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
                // The warning is shown only when the local player is not the leader and at least
                // one of the three values differs. The comparison must come before the assignments
                // below, or no change would ever be seen.
                if ((team.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID) && ((team.target != targetId) || (team.lowLv != minLevel) || (team.highLv != maxLevel)))
                {
                    string text = Singleton<MiracleLanguageManager>.Instance.GetText(0x15ad);
                    MiracleUIManager.Instance.OpenErrorTips(text, true, false);
                }
                team.target = targetId;
                team.lowLv = minLevel;
                team.highLv = maxLevel;
            }
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                int count = Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
                // All other members are given the same target and range as the leader.
                for (int j = 0; j < count; j++)
                {
                    Singleton<MiracleTeamMessage>.Instance.OthersInfo[j].target = targetId;
                    Singleton<MiracleTeamMessage>.Instance.OthersInfo[j].lowLv = minLevel;
                    Singleton<MiracleTeamMessage>.Instance.OthersInfo[j].highLv = maxLevel;
                }
            }
            // The event carries the decoded notification itself, so subscribers can read its
            // fields directly.
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamChangeTeamInfoNtfEvt>(null, new MiracleCmdTeamChangeTeamInfoNtfEvt(ntf));
            // When the Kalima Temple UI is open with IsTeamTargetError set and a control attached,
            // the third reward item's OnClickOperate2 is invoked.
            if ((MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIKalimaTemple) && Singleton<KalimaTempleData>.Instance.IsTeamTargetError) && (null != Singleton<KalimaTempleData>.Instance.kalimaControl))
            {
                Singleton<KalimaTempleData>.Instance.kalimaControl.rewardItem[2].OnClickOperate2(null);
            }
        }
    }

    /// <summary>
    /// Rebuilds the cached team list for one target from a server response, skipping teams led by
    /// the local player, then raises an event with the target and op.
    /// </summary>
    private void OnCmdTeamDetailTeamsRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamDetailTeamsRes response = Serializer.Deserialize<CmdTeamDetailTeamsRes>(stream);
            // The whole cache is emptied first, so only the target of the latest response is kept.
            Singleton<MiracleTeamMessage>.Instance.teamDetailTeamsDic.Clear();
            int target = (int) response.target;
            Dictionary<int, Dictionary<uint, MiracleTeam>> teamDetailTeamsDic = Singleton<MiracleTeamMessage>.Instance.teamDetailTeamsDic;
            if (teamDetailTeamsDic.ContainsKey(target))
            {
                teamDetailTeamsDic[target].Clear();
            }
            else
            {
                teamDetailTeamsDic.Add(target, new Dictionary<uint, MiracleTeam>());
            }
            for (int i = 0; i < response.teams.Count; i++)
            {
                NearTeam otherNearTeamInfo = response.teams[i];
                // Teams whose leader is the local player are not listed.
                if (otherNearTeamInfo.leaderId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                {
                    // If the response repeats a teamId, the later entry replaces the earlier one;
                    // Add would throw on a duplicate key without this removal.
                    if (teamDetailTeamsDic[target].ContainsKey(otherNearTeamInfo.teamId))
                    {
                        teamDetailTeamsDic[target].Remove(otherNearTeamInfo.teamId);
                    }
                    MiracleTeam team = new MiracleTeam();
                    team.Data2MiracleMessage(otherNearTeamInfo.leaderId, Singleton<ToolHelper>.Instance.ConvertByteToString(otherNearTeamInfo.leaderName), otherNearTeamInfo.leaderLevel, (uint) otherNearTeamInfo.leaderOccupation, true, otherNearTeamInfo.memberNum, otherNearTeamInfo.teamId, 0, 0, 0, otherNearTeamInfo.leaderPower, null, 0, otherNearTeamInfo.leaderHeadIcon, 0, 0);
                    // Target, level range and leader level are set after the base data, and member
                    // details are attached from mems before the team is stored.
                    team.SetTeamData(otherNearTeamInfo.target, otherNearTeamInfo.lowlvl, otherNearTeamInfo.highlvl, otherNearTeamInfo.leaderLevel);
                    team.SetOtherMemberInfo(otherNearTeamInfo.mems);
                    teamDetailTeamsDic[target].Add(otherNearTeamInfo.teamId, team);
                }
            }
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamDetailTeamsResEvt>(null, new MiracleCmdTeamDetailTeamsResEvt { targetId = target, op = response.op });
        }
    }

    /// <summary>
    /// A cancel-search response clears IsMatch and raises its event.
    /// </summary>
    private void OnTeamCancelSearchRes(NetMsg msg)
    {
        Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
        MiracleEventCenter.Instance.Publish<MiracleCmdTeamCancelSearchResEvt>(null, new MiracleCmdTeamCancelSearchResEvt());
    }

    /// <summary>
    /// Drops the application to the given team from the local apply list and refreshes listeners.
    /// </summary>
    private void OnTeamResSomebodyAskJoinTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamResSomebodyAskJoinTeamNtf ntf = Serializer.Deserialize<CmdTeamResSomebodyAskJoinTeamNtf>(stream);
            Singleton<MiracleTeamMessage>.Instance.RemoveApplyTeam(ntf.teamId);
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamResponseInviteToTeamEvt>(null, new MiracleCmdTeamResponseInviteToTeamEvt());
        }
    }

    /// <summary>
    /// Stores the end times of the world and guild announcement cooldowns on the local hero.
    /// </summary>
    private void OnCmdTeam_AnnounceInveiteCDEndNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamAnnounceInveiteCDEndNtf ntf = Serializer.Deserialize<CmdTeamAnnounceInveiteCDEndNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAnnounceInveiteCD = ntf.endTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAllianceInveiteCD = ntf.endGuildTime;
        }
    }

    /// <summary>
    /// A start-search response sets IsMatch, the same flag OnTeamCancelSearchRes clears.
    /// </summary>
    private void OnTeamStartSearchRes(NetMsg msg)
    {
        Singleton<MiracleTeamMessage>.Instance.IsMatch = true;
        MiracleEventCenter.Instance.Publish<MiracleCmdTeamStartSearchResEvt>(null, new MiracleCmdTeamStartSearchResEvt());
    }

    /// <summary>
    /// The leader's start-search response sets the same IsMatch flag but raises its own event.
    /// </summary>
    private void OnTeamLeaderStartSearchRes(NetMsg msg)
    {
        Singleton<MiracleTeamMessage>.Instance.IsMatch = true;
        MiracleEventCenter.Instance.Publish<MiracleCmdTeamLeaderStartSearchResEvt>(null, new MiracleCmdTeamLeaderStartSearchResEvt());
    }

    private void OnCmdTeamSetApplyFlagRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamSetApplyFlagRes res = Serializer.Deserialize<CmdTeamSetApplyFlagRes>(stream);
            // AutoAddMember mirrors the flag the server confirmed.
            Singleton<MiracleTeamMessage>.Instance.AutoAddMember = res.setFlag;
        }
    }

    /// <summary>
    /// Starts a team entry check. All confirmations are reset and the leader is marked as agreed,
    /// then the confirm panel is shown with a role-specific setup.
    /// </summary>
    private void OnCmdTeamReqEventAgreeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamReqEventAgreeNtf ntf = Serializer.Deserialize<CmdTeamReqEventAgreeNtf>(stream);
            // The dungeon id is read from the second element of params, so the message must carry
            // at least two.
            int dungeonId = (int) ntf.@params[1];
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(ntf.leadID, true);
            // The leader only sees the panel, set up through NoBtn, when other members exist.
            // Every other player gets agree and refuse handlers.
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (ntf.leadID == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUITeamEnterCheck>(MiracleEnumType.UIType.UITeamEnterCheck, Vector3.zero, delegate (MiracleUITeamEnterCheck team) {
                        team.NoBtn(dungeonId, InstanceType.InstanceType_PVP);
                    });
                }
            }
            else
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUITeamEnterCheck>(MiracleEnumType.UIType.UITeamEnterCheck, Vector3.zero, delegate (MiracleUITeamEnterCheck team) {
                    // The two handlers report the same eventID back with true for agree and false
                    // for refuse.
                    team.SetHandle(delegate {
                        Singleton<MiracleTeamMessage>.Instance.TeamReqEventAgreeRpt(ntf.eventID, true);
                    }, delegate {
                        Singleton<MiracleTeamMessage>.Instance.TeamReqEventAgreeRpt(ntf.eventID, false);
                    }, dungeonId, InstanceType.InstanceType_PVP);
                });
            }
            // The event is raised straight after the panel is requested, so the confirmation view
            // refreshes with the leader already marked.
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
        }
    }

    private void OnCmdTeamReqEventRes(NetMsg msg)
    {
        using (new MemoryStream(msg.data))
        {
        }
    }

    /// <summary>
    /// Records one member's answer to the entry check, then for any member other than the local
    /// player shows a tip and posts a notice chat line.
    /// </summary>
    private void OnCmdTeamMemberAgreeInfoNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamMemberAgreeInfoNtf ntf = Serializer.Deserialize<CmdTeamMemberAgreeInfoNtf>(stream);
            // The answer is stored and announced before the role check, so the local player's own
            // answer also updates the confirmation view.
            Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(ntf.roleID, ntf.bAgree);
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
            if ((Singleton<MiracleHero>.Instance.OnLineHeroRole != null) && (ntf.roleID != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
            {
                string str = string.Empty;
                // Both branches reset IsTeamMemberConfirm, show a tip and post a notice; they
                // differ only in text id, 0x1486 for agree and 0x13dd for refuse.
                if (ntf.bAgree)
                {
                    Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
                    str = Singleton<MiracleLanguageManager>.Instance.GetText(0x1486, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.roleName) });
                    MiracleUIManager.Instance.OpenErrorTips(str, true, false);
                    MiracleMessage message = new MiracleMessage();
                    string agreeText = Singleton<MiracleLanguageManager>.Instance.GetText(0x1486, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.roleName) });
                    // Notice lines are sent with an empty sender name and zero occupation and head
                    // icon, and use the messageselect value.
                    message.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, ntf.roleID, string.Empty, 0L, null, agreeText, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(message);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(message);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
                else
                {
                    Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
                    str = Singleton<MiracleLanguageManager>.Instance.GetText(0x13dd, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.roleName) });
                    MiracleUIManager.Instance.OpenErrorTips(str, true, false);
                    MiracleMessage refuseMessage = new MiracleMessage();
                    string refuseText = Singleton<MiracleLanguageManager>.Instance.GetText(0x13dd, new object[] { Singleton<ToolHelper>.Instance.ConvertByteToString(ntf.roleName) });
                    refuseMessage.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Notice, ntf.roleID, string.Empty, 0L, null, refuseText, null, Singleton<MiracleChatManager>.Instance.messageselect, 0, 0, false);
                    Singleton<MiracleChatManager>.Instance.NoticeChatMsg.Add(refuseMessage);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(refuseMessage);
                    Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Notice;
                    MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
                }
            }
        }
    }

    /// <summary>
    /// Sets the attack mode, PK point and name color of the local hero in one step.
    /// </summary>
    private void PKInfoNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPKInfoNtf ntf = Serializer.Deserialize<CmdPKInfoNtf>(stream);
            // pkType is cast straight to the AttackType enum, so its numbering must match the
            // enum.
            MiracleGameManager.Instance.AttackTypeMode = (AttackType) ntf.pkType;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.PKPoint = ntf.pkPoint;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.nameColor = ntf.namecolor;
        }
    }

    /// <summary>
    /// The response is decoded and its result discarded; no state changes.
    /// </summary>
    private void ChangePKTypeRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            Serializer.Deserialize<CmdPKChangePKTypeRes>(stream);
        }
    }

    /// <summary>
    /// Updates the local PK point, then rebuilds the title HUD only when the player object and its
    /// HUD both exist.
    /// </summary>
    private void PKPointNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPKPointNtf ntf = Serializer.Deserialize<CmdPKPointNtf>(stream);
            Singleton<MiracleHero>.Instance.OnLineHeroRole.PKPoint = ntf.pkPoint;
            if (null != MiracleGameManager.Instance.m_player)
            {
                MiracleHudInfo mainPlayerHudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
                if (null != mainPlayerHudInfo)
                {
                    MiracleGameManager.Instance.AddNetPlayerTitleHUD(mainPlayerHudInfo);
                }
            }
        }
    }

    /// <summary>
    /// Routes a PK type change by role. The local hero changes AttackTypeMode, another known role
    /// has its pkType stored, and unknown roles are ignored.
    /// </summary>
    private void PKTypeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPKPKTypeNtf ntf = Serializer.Deserialize<CmdPKPKTypeNtf>(stream);
            if (ntf.roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                MiracleGameManager.Instance.AttackTypeMode = (AttackType) ntf.type;
            }
            else if (Singleton<MiracleData>.Instance.roles.ContainsKey(ntf.roleId))
            {
                Singleton<MiracleData>.Instance.roles[(ulong) ntf.roleId].pkType = ntf.type;
            }
        }
    }

    /// <summary>
    /// Updates a name color and redraws the HUD. Other known roles are checked first, so the
    /// local-hero branch only runs when the id is not in roles.
    /// </summary>
    private void PKNameColorNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdPKNameColorNtf ntf = Serializer.Deserialize<CmdPKNameColorNtf>(stream);
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(ntf.roleId))
            {
                Singleton<MiracleData>.Instance.roles[ntf.roleId].nameColor = ntf.namecolor;
                if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(ntf.roleId))
                {
                    // The HUD component is read from the role's model transform and only used if
                    // present.
                    MiracleHudInfo info = Singleton<MiracleData>.Instance.rolesModel[ntf.roleId].gameObject.GetComponent<MiracleHudInfo>();
                    if (null != info)
                    {
                        MiracleGameManager.Instance.AddPlayerHUD(Singleton<MiracleData>.Instance.roles[ntf.roleId], info);
                    }
                }
            }
            else if (ntf.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                Singleton<MiracleHero>.Instance.OnLineHeroRole.nameColor = ntf.namecolor;
                if (MiracleGameManager.Instance.m_player != null)
                {
                    MiracleHudInfo mainPlayerHudInfo = MiracleGameManager.Instance.MainPlayerHudInfo;
                    if (null != mainPlayerHudInfo)
                    {
                        MiracleGameManager.Instance.AddPlayerHUD(Singleton<MiracleHero>.Instance.OnLineHeroRole, mainPlayerHudInfo);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies an enhance attempt to the local hero's equipment slot, playing star particles when
    /// the enhance panel is open, then refreshes the equipment panel.
    /// </summary>
    private void EnhanceRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdEnhanceEnhanceRes res = Serializer.Deserialize<CmdEnhanceEnhanceRes>(stream);
            BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[res.pos];
            if (data != null)
            {
                MiracleUIPlayerInfo uIRoot = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                // Particles need the player info UI, its enhance info and the strengthen view to
                // all exist.
                if (((null != uIRoot) && uIRoot.m_enhanceInfo) && uIRoot.m_enhanceInfo.m_EnhanceStren)
                {
                    // On ret 0 a star is created at the new step minus one, so step 3 uses index
                    // 2. Otherwise the star at the old step is removed; data.enhanceStep is read
                    // here before it is overwritten below.
                    if (res.ret == 0)
                    {
                        uIRoot.m_enhanceInfo.m_EnhanceStren.CreateStarParticle(((int)res.enhanceStep) - 1);
                    }
                    else
                    {
                        uIRoot.m_enhanceInfo.m_EnhanceStren.RemoveStarParticle((int)data.enhanceStep);
                    }
                }
                data.enhancelvl = res.enhancelvel;
                data.enhanceStep = res.enhanceStep;
                data.enhanceLucky = res.luckyValue;
                // A nonzero ticket cost is shown as tip 0x4e3e with the cost filled in.
                if (res.costTicket != 0)
                {
                    string str = Singleton<MiracleLanguageManager>.Instance.GetText(0x4e3e, new object[] { res.costTicket });
                    MiracleUIManager.Instance.OpenErrorTips(str, false, true);
                }
                this.UpdateEquipPanelInfo(Singleton<MiracleHero>.Instance.showOccupation, false);
            }
        }
    }

    /// <summary>
    /// Applies another role's enhance level to its equipped item, then refreshes that role's model
    /// when one is loaded.
    /// </summary>
    private void EnhanceNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdEnhanceEnhanceNtf ntf = Serializer.Deserialize<CmdEnhanceEnhanceNtf>(stream);
            if (Singleton<MiracleData>.Instance.roles.ContainsKey(ntf.roleId))
            {
                MiracleNetRole netRole = Singleton<MiracleData>.Instance.roles[ntf.roleId];
                // Find returns the first body entry at the notified position, or null when that
                // slot holds nothing.
                MapRoleBody bodyEquip = netRole.mapRoleBodyEquips.Find(delegate (MapRoleBody body) {
                    return body.pos == ntf.pos;
                });
                if (bodyEquip != null)
                {
                    bodyEquip.enhancelvl = ntf.enhanceLvl;
                    if (Singleton<MiracleData>.Instance.rolesModel.ContainsKey(ntf.roleId))
                    {
                        Transform roleModel = Singleton<MiracleData>.Instance.rolesModel[ntf.roleId];
                        if (roleModel != null)
                        {
                            MiracleCharacterCustomization customization = roleModel.GetComponent<MiracleCharacterCustomization>();
                            // Weapon slots are re-equipped using the role's occupation info, while
                            // all other slots only have their material replaced.
                            if ((bodyEquip.pos == (int)BodyPosition.BodyPosition_WeaponLeft) || (bodyEquip.pos == (int)BodyPosition.BodyPosition_WeaponRight))
                            {
                                OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(netRole.occupation);
                                customization.EquipNetRoleWeaponOrWing((BodyPosition)bodyEquip.pos, info, netRole.isHeroSafe, true, null);
                            }
                            else
                            {
                                customization.ReplaceNetMaterial(bodyEquip);
                            }
                        }
                    }
                }
                else
                {
                    DebugUtil.Log("ntf pos is null");
                }
            }
        }
    }

    /// <summary>
    /// Applies an enhance level-up to the local hero and compares total strength before and after,
    /// announcing the new level and per-attribute gains when it changed.
    /// </summary>
    private void EnhanceLevelUpRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // Strength is measured before the slot data changes; moving this below the update
            // would make both readings equal and hide every gain.
            int strength = Singleton<ToolHelper>.Instance.GetCurStrength(null);
            CmdEnhanceEnhanceLeveUpRes res = Serializer.Deserialize<CmdEnhanceEnhanceLeveUpRes>(stream);
            BodyPositionData data = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[res.pos];
            if (data != null)
            {
                data.enhancelvl = res.enhancelvel;
                data.enhanceStep = res.enhanceStep;
                data.enhanceLucky = res.enhanceLucky;
            }
            // The upgrade particle and the panel refresh run whatever the strength result is.
            MiracleGameManager.Instance.MainPlayerParticleController.InstantiateUpgradeParticle(2, MiracleUIManager.Instance.m_ParentRoot, false);
            this.UpdateEquipPanelInfo(Singleton<MiracleHero>.Instance.showOccupation, true);
            // The model material is replaced only when the shown occupation is the hero's own.
            if (Singleton<MiracleHero>.Instance.showOccupation == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                MiracleGameManager.Instance.MainPlayerCharacterCustomization.ReplaceMaterial((BodyPosition) res.pos, Singleton<MiracleHero>.Instance.showOccupation);
            }
            int newStrength = Singleton<ToolHelper>.Instance.GetCurStrength(null);
            // A new strength of 0, or an unchanged one, skips all announcements.
            if ((newStrength != 0) && (strength != newStrength))
            {
                MiracleUIPlayerInfo playerInfo = MiracleUIManager.Instance.GetUIRoot<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo);
                if ((null != playerInfo) && (null != playerInfo.m_enhanceInfo))
                {
                    playerInfo.m_enhanceInfo.ShowParticleForAttrbute();
                }
                string text = Singleton<MiracleLanguageManager>.Instance.GetText(0x1487, new object[] { newStrength });
                MiracleUIManager.Instance.OpenErrorTips(text, true, false);
                EnhanceSuitInfo newSuit = InfoMgr<EnhanceSuitInfo>.Instance.GetInfo(newStrength);
                EnhanceSuitInfo oldSuit = InfoMgr<EnhanceSuitInfo>.Instance.GetInfo(strength);
                if ((newSuit != null) && (oldSuit != null))
                {
                    // Each suit attribute shows surface text attrType plus 1000 with the value
                    // difference; type 5 uses text 1005, and values 120 and 100 show a gain of 20.
                    // GetShowAttr's flag is true when attrShow is 2.
                    for (int i = 0; i < newSuit.attrType.Length; i++)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(newSuit.attrType[i] + 0x3e8) + Singleton<ToolHelper>.Instance.GetShowAttr(newSuit.attrValue[i] - oldSuit.attrValue[i], newSuit.attrShow[i] == 2), true, false);
                    }
                }
                else
                {
                    // When either suit level has no table entry, both strengths and which lookups
                    // failed are logged instead.
                    DebugUtil.Log(string.Concat(new object[] { newStrength, " strenth ", strength, " EnhanceLevelUpRes error ", null == newSuit, " === ", null == oldSuit }));
                }
                // Reaching a strength above the stored enhanceLvl sets the first-reach flag on the
                // hero.
                if (newStrength > Singleton<MiracleHero>.Instance.OnLineHeroRole.enhanceLvl)
                {
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.isFirstReach_enhancel = true;
                }
            }
        }
    }
}
