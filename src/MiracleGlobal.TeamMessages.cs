/*
 * Handles the team-related server messages on the client. Each handler reads a protobuf payload
 * from NetMsg.data with the ProtoBuf Serializer and updates the team state held by the
 * MiracleTeamMessage singleton, and often the hero's teamId. That state covers LeaderInfo,
 * OthersInfo, InviteAndApplyInfo, the near-team and near-player lists, and several flags.
 * Afterwards the handler publishes events through MiracleEventCenter so that listeners can redraw
 * from the updated state. Many handlers also add a line to team chat through MiracleChatManager
 * and then publish MiracleMessageEvt. LeaderInfo is read at index 0 as the team leader, so several
 * handlers expect a leader entry to be present before they run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using ProtoBuf;
using Net;
using Proto;

/// <summary>
/// the global variable here
/// and the book of Message
/// </summary>
public partial class MiracleGlobal : MonoBehaviour 
{
    #region Team
    /// <summary>
    /// the msg of recevie target team info 
    /// </summary>
    /// <param name="msg"></param>
    private void TeamStatusNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // Cached member lists and invite-confirm state are cleared before the payload is read,
            // so the member lists are rebuilt entirely from this snapshot rather than merged with
            // what was there.
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            OneTeam res = Serializer.Deserialize<OneTeam>(stream);
            DebugUtil.Log("JoinTeam");
            Singleton<MiracleTeamMessage>.Instance.ResetTeam();
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = true;
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            Singleton<MiracleTeamMessage>.Instance.ResetTeamApplyAndInvite();
            // The auto-add setting comes from the server here, whereas CreateTeamSucRes forces it
            // to true.
            Singleton<MiracleTeamMessage>.Instance.AutoAddMember = res.setAutoFlag;
            // The first pass only locates the leader's entry, so that the leader's level is known
            // before any MiracleTeam is built. The payload is expected to list the leader among
            // team_members, because both branches below read LeaderMessage.level.
            TeamMember LeaderMessage = null;
            for (int i = 0; i < res.team_members.Count; i++)
            {                               
                if(res.leaderId == res.team_members[i].roleid)
                {
                    LeaderMessage = res.team_members[i];
                    break;
                }              
            }
            // The second pass builds one MiracleTeam per member and routes it by comparing roleid
            // with leaderId: the leader goes to LeaderInfo, everyone else goes to OthersInfo.
            for (int i = 0; i < res.team_members.Count; i++)
            {
                //否则为队长
                if (res.leaderId == res.team_members[i].roleid)
                {
                    MiracleTeam leaderInfo = new MiracleTeam();
                    // The sixth argument is the slot that RefreshNearTeamRes fills with a team's
                    // member count; for individual members it is 0. Names and guild names arrive
                    // as bytes and are converted to strings first.
                    leaderInfo.Data2MiracleMessage(
                       res.team_members[i].roleid,
                       Singleton<ToolHelper>.Instance.ConvertByteToString(res.team_members[i].name),
                       res.team_members[i].level,
                       res.team_members[i].occupation,
                       res.team_members[i].isOnline,
                       0,
                       res.teamId,
                       res.team_members[i].hp,
                       res.team_members[i].maxHp,
                       res.team_members[i].mapId,
                       res.team_members[i].pkPoint,
                       Singleton<ToolHelper>.Instance.ConvertByteToString(res.team_members[i].guildName),
                       res.team_members[i].times,
                       res.team_members[i].headIcon,
                       res.team_members[i].viplevel,
                       res.team_members[i].killcount);
                    // Every member entry carries the team's target, level range and the leader's
                    // level, so any entry can describe the team on its own.
                    leaderInfo.SetTeamData(res.target, res.lowlvl, res.highlvl, LeaderMessage.level);

                    // State is optional in the protobuf message and is applied only when
                    // stateSpecified is set; otherwise the MiracleTeam keeps whatever state it
                    // starts with.
                    if (res.team_members[i].stateSpecified)
                        leaderInfo.SetState(res.team_members[i].state);

                    Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Add(leaderInfo);
                }              
                else
                {
                    MiracleTeam otherTeamMembers = new MiracleTeam();

                    otherTeamMembers.Data2MiracleMessage(
                       res.team_members[i].roleid,
                       Singleton<ToolHelper>.Instance.ConvertByteToString(res.team_members[i].name),
                       res.team_members[i].level,
                       res.team_members[i].occupation,
                       res.team_members[i].isOnline,
                       0,
                       res.teamId,
                       res.team_members[i].hp,
                       res.team_members[i].maxHp,
                       res.team_members[i].mapId,
                       res.team_members[i].pkPoint,
                       Singleton<ToolHelper>.Instance.ConvertByteToString(res.team_members[i].guildName),
                       res.team_members[i].times,
                       res.team_members[i].headIcon,
                       res.team_members[i].viplevel,
                       res.team_members[i].killcount);
                    otherTeamMembers.SetTeamData(res.target, res.lowlvl, res.highlvl, LeaderMessage.level);

                    if (res.team_members[i].stateSpecified)
                        otherTeamMembers.SetState(res.team_members[i].state);

                    // Only three non-leader entries are kept. For example, if the payload lists a
                    // leader plus four others, the fourth non-leader is dropped; the leader is not
                    // counted against this limit.
                    if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count < 3)
                    {
                        Singleton<MiracleTeamMessage>.Instance.AddOtherInfo(otherTeamMembers);
                    }
                }
            }                      
            //event
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());

            //show message in chat box : in team xxx join team
            MiracleMessage TeamMsg = new MiracleMessage();
            // The chat line is formatted from text 1002 with the local hero's name and attributed
            // to the local hero's roleID with an empty sender name.
            string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1002, Singleton<MiracleHero>.Instance.OnLineHeroRole.name);
            TeamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID,
                    "",
                    0,
                    null,
                    leaderMessage,
                    null,
                    Singleton<MiracleChatManager>.Instance.teamselect, 0, 0, false);
            // Each chat-posting handler here uses the same sequence: store the line in TeamChatMsg
            // and in the combined chat list, switch m_changeType to Chat_Team, then publish
            // MiracleMessageEvt. The event comes last so that listeners find the line already
            // stored.
            Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(TeamMsg);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(TeamMsg);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
        }    
    }

    private void ResponseInviteToTeam(NetMsg msg)
    {
    }
    
    private void CreateTeamSucRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // The reply is used only for its teamId; every other field of the leader entry is
            // taken from the local hero's own role.
            CmdTeamCreateTeamSucRes res = Serializer.Deserialize<CmdTeamCreateTeamSucRes>(stream);
            MiracleTeam TeamInfo = new MiracleTeam();
            // The hero's battlepoint goes into the slot that other handlers fill with pkPoint.
            // Name and guildName are already strings, so no byte conversion is needed. Member
            // count, times and kill count are 0.
            TeamInfo.Data2MiracleMessage(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.name,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.level,
                (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation,
                true, 0, res.teamId, (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.CurHp,
                (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.MaxHp,
                (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.guildName,
                0,
                Singleton<MiracleHero>.Instance.OnLineHeroRole.currHeadIconId,
                (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip,
                0);
            // A freshly created team has no target or level range yet, so zeros are stored
            // alongside the hero's level.
            TeamInfo.SetTeamData(0, 0, 0, Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Add(TeamInfo);
            Singleton<MiracleTeamMessage>.Instance.ResetTeam();
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = true;
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            Singleton<MiracleTeamMessage>.Instance.ResetTeamApplyAndInvite();
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            // Unlike TeamStatusNtf, which copies the server's flag, a new team always starts with
            // auto-add enabled.
            Singleton<MiracleTeamMessage>.Instance.AutoAddMember = true;
            // The team id is written both onto the hero and into the role team state, so that code
            // reading either one sees the same team.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamId = res.teamId;
            Singleton<MiracleTeamMessage>.Instance.UpdateRoleTeamState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, res.teamId);
            //广播
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());

            // After the general team refresh event, a creation-specific event follows, and then
            // the tip text 5006 is shown.
            MiracleEventCenter.Instance.Publish<MiracleCreateTeamSucEvt>(null, new MiracleCreateTeamSucEvt());


            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5006), true, false);

            //show message in chat box : in team xxx created a team
            MiracleMessage teamMsg = new MiracleMessage();
            string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1012, Singleton<MiracleHero>.Instance.OnLineHeroRole.name);
            teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID,
                    "",
                    0,
                    null,
                    leaderMessage,
                    null,
                    Singleton<MiracleChatManager>.Instance.teamselect, 0, 0, false);
            Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
        }   
    }

    private void DismissTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // The result is not read further; the team state is reset purely because the
            // notification arrived.
            CmdTeamDismissTeamNtf res = Serializer.Deserialize<CmdTeamDismissTeamNtf>(stream);
            Singleton<MiracleTeamMessage>.Instance.ResetTeam();
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = false;
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            // The hero's teamId and its role team state are both set to 0, mirroring what
            // CreateTeamSucRes sets on creation.
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamId = 0;
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            Singleton<MiracleTeamMessage>.Instance.UpdateRoleTeamState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, 0);
            //show message in chat box : the leader dismiss the team
            MiracleTeam leaderInfo = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
            MiracleMessage teamMsg = new MiracleMessage();
            // ResetTeam has already run, yet LeaderInfo[0] is read here. This handler expects
            // LeaderInfo to still hold the leader, and it clears LeaderInfo only after this line is built.
            string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1006, Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].name);
            // Unlike the join and leave lines, this chat line is attributed to the leader's roleId
            // and carries the leader's name as sender.
            teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                    leaderInfo.roleId,
                    leaderInfo.name,
                    0,
                    null,
                    leaderMessage,
                    null,
                    Singleton<MiracleChatManager>.Instance.teamselect, 0, 0, false);
            Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());

            // Both member lists are cleared only after the chat line has been built from the
            // leader entry. The team event is then published so that panels redraw with empty
            // lists.
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Clear();
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
        }
    }

    private void LeaveTeamRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamLeaveTeamRes res = Serializer.Deserialize<CmdTeamLeaveTeamRes>(stream);
            // Handles the local hero's own departure. The reply fields are not used.
            DebugUtil.Log("LevelTeam");
            Singleton<MiracleTeamMessage>.Instance.ResetTeam();
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamId = 0;
            Singleton<MiracleTeamMessage>.Instance.UpdateRoleTeamState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, 0);
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            // Clears the flag that SomebodyAskJoinTeamNtf raises for incoming join requests.
            MiracleTaskManager.Instance.isAskJoinTeam = false;
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = false;
            Singleton<MiracleTeamMessage>.Instance.ResetTeamApplyAndInvite();

            //清空队长和队员信息后更新身上的队伍成员状态
            List<MiracleTeam> m_TeamLeaderAndOtherInfo = new List<MiracleTeam>(Singleton<MiracleTeamMessage>.Instance.OthersInfo);
            // A copy of the former members (others first, leader last) is taken before both lists
            // are cleared, because ChangeOtherHudAndTopColor needs the people who were just left.
            // For example, two others plus a leader give a three-entry list; passing the cleared
            // lists would give it nothing.
            m_TeamLeaderAndOtherInfo.AddRange(Singleton<MiracleTeamMessage>.Instance.LeaderInfo);
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.ChangeOtherHudAndTopColor(m_TeamLeaderAndOtherInfo);
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            
            //show message in chat box : in team xxx level team
            MiracleMessage teamMsg = new MiracleMessage();
            // The chat text 1001 is formatted with the local hero's name; OneLeaveTeamNtf uses the
            // same text for other members who leave.
            string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1001, Singleton<MiracleHero>.Instance.OnLineHeroRole.name);
            teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                    Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID,
                    "",
                    0,
                    null,
                    leaderMessage,
                    null,
                    Singleton<MiracleChatManager>.Instance.teamselect, 0, 0, false);
            Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
            Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());

            // The team-change event and the team-message event are both published, and then the
            // tip text 5737 is shown.
            MiracleEventCenter.Instance.Publish<MiracleTeamChangeEvt>(null, new MiracleTeamChangeEvt());

            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5737), true, false);
        }     
    }

    private void RefreshNearTeamRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamRefreshNearTeamRes res = Serializer.Deserialize<CmdTeamRefreshNearTeamRes>(stream);
            // The near-team list is rebuilt on every response. An empty teams list leaves it
            // empty, but both events still fire, so listeners can show an empty view.
            Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Clear();
            if (res.teams.Count > 0)
            {
                for (int i = 0; i < res.teams.Count; i++)
                {
                    //自己的队伍不添加
                    if (res.teams[i].leaderId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        // Reached only for teams whose leader is not the local hero, so the hero's
                        // own team never appears among nearby teams.
                        MiracleTeam nearteamInfo = new MiracleTeam();
                        // Each nearby team is stored as a MiracleTeam describing its leader.
                        // memberNum goes in the sixth slot and leaderPower in the slot that
                        // members use for pkPoint. HP, map and guild are left zero or null.
                        nearteamInfo.Data2MiracleMessage(res.teams[i].leaderId,
                            Singleton<ToolHelper>.Instance.ConvertByteToString(res.teams[i].leaderName), res.teams[i].leaderLevel, (uint)res.teams[i].leaderOccupation, true,
                            res.teams[i].memberNum, res.teams[i].teamId, 0, 0, 0, res.teams[i].leaderPower, null, 0, res.teams[i].leaderHeadIcon, 0, 0);
                        nearteamInfo.SetTeamData(res.teams[i].target, res.teams[i].lowlvl, res.teams[i].highlvl, res.teams[i].leaderLevel);

                        // The remaining members of that team are attached separately, so the entry
                        // can show the whole roster.
                        nearteamInfo.SetOtherMemberInfo(res.teams[i].mems);

                        Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Add(nearteamInfo);
                    }
                }   
            }
            //event
            MiracleEventCenter.Instance.Publish<NearTeamMessageEvt>(null, new NearTeamMessageEvt());
            // The second event carries the raw response, for listeners that need fields not copied
            // into NearTeamInfo.
            MiracleEventCenter.Instance.Publish<MiracleCmdTeamRefreshNearTeamResEvt>(null, new MiracleCmdTeamRefreshNearTeamResEvt(res));
        }     
    }

    private void SomebodyAskJoinTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamSomebodyAskJoinTeamNtf res = Serializer.Deserialize<CmdTeamSomebodyAskJoinTeamNtf>(stream);

            MiracleTeamApplyInfo newApplyInfo = new MiracleTeamApplyInfo();
            // The request is stamped with the current server time. Its target is taken from the
            // leader entry when one exists and is 0 otherwise.
            newApplyInfo.Data2MiracleMessage(res.asker.roleid, Singleton<ToolHelper>.Instance.ConvertByteToString(res.asker.name),
            res.asker.level, res.asker.occupation, 0, Singleton<MiracleTime>.Instance.CurServerTime, res.asker.pkPoint,
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 ? (uint)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target : 0,
            res.asker.times, res.asker.headIcon, res.asker.viplevel, res.asker.killcount);

            //如果数据列表中是否包含申请
            bool isExist = false;
            // Requests are de-duplicated by roleId. When the same player asks twice, the first
            // entry is kept and the newer one is discarded, so its timestamp is not refreshed.
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i].roleId == newApplyInfo.roleId)
                {
                    isExist = true;
                    break;
                }
            }
            if (!isExist)
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Add(newApplyInfo);
            }
            // The prompt flags are raised only when auto-apply is non-zero and the hero has a
            // team. Otherwise the request is just stored and the team event is published.
            if (MiracleTaskManager.Instance.isAutoApply != 0 && Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
            {
                MiracleTaskManager.Instance.OpenTeam = true;
                MiracleTaskManager.Instance.isAskJoinTeam = true;
            }
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
        }
    }

    private void RefreshNearPlayersRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamRefreshNearPlayersRes res = Serializer.Deserialize<CmdTeamRefreshNearPlayersRes>(stream);
            // Cleared first, so the list reflects only this response.
            Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Clear();

            MiracleTeam member;
            bool bAdd;
            int index;//分配队员

            for (int i = 0; i < res.players.Count; i++)
            {
                // The lambda captures the loop variable i, but Find runs it at once, so it always
                // compares against the current player.
                Predicate<MiracleTeam> predicate = m => m.roleId == res.players[i].roleid;
                //查找是否存在
                MiracleTeam exist = Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Find(predicate);
                // Because the list was cleared at the start, any match is an earlier entry from
                // this same response. A repeated player keeps only the later occurrence: players
                // [A, B, A] end as [B, A].
                if (exist != null)
                    Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Remove(exist);

                //如果这个玩家已经存在队伍信息里,就不添加到附近玩家列表里
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                {
                    // Players already in OthersInfo are left out of the nearby list. Only
                    // OthersInfo is checked; LeaderInfo is not consulted here.
                    bAdd = true;
                    for (index = 0; index < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; ++index)
                    {
                        if (res.players[i].roleid == Singleton<MiracleTeamMessage>.Instance.OthersInfo[index].roleId)
                        {
                            bAdd = false;
                            break;
                        }
                    }
                    if (!bAdd)
                        continue;
                }

                // Nearby players carry no team id and no member count, so both slots are 0.
                member = new MiracleTeam();     
                member.Data2MiracleMessage(res.players[i].roleid,
                    Singleton<ToolHelper>.Instance.ConvertByteToString(res.players[i].name),
                    res.players[i].level, 
                    res.players[i].occupation, 
                    res.players[i].isOnline, 
                    0, 
                    0, 
                    res.players[i].hp,
                    res.players[i].maxHp, 
                    res.players[i].mapId, 
                    res.players[i].pkPoint, 
                    Singleton<ToolHelper>.Instance.ConvertByteToString(res.players[i].guildName),
                    res.players[i].times,
                    res.players[i].headIcon,
                    res.players[i].viplevel,
                    res.players[i].killcount
                    );
                Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Add(member);
            }

            // Publishes the same event as the near-team refresh, so one listener can redraw both
            // nearby lists.
            MiracleEventCenter.Instance.Publish<NearTeamMessageEvt>(null, new NearTeamMessageEvt());
        }
    }

    private void SomebodyJoinTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamSomebodyJoinTeamNtf res = Serializer.Deserialize<CmdTeamSomebodyJoinTeamNtf>(stream);
            DebugUtil.Log("SomeBodyJoinInTeam"); 
            for (int i = 0; i < res.joiner.Count; i++)
            {
                // Each joiner is added only while fewer than three others are stored. For example,
                // with two others and two joiners, the first joiner is added and the second is
                // dropped without a chat line.
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count < 3)
                {
                    MiracleTeam member = new MiracleTeam();
                    member.Data2MiracleMessage(res.joiner[i].roleid, 
                        Singleton<ToolHelper>.Instance.ConvertByteToString(res.joiner[i].name),
                        res.joiner[i].level, 
                        res.joiner[i].occupation, 
                        res.joiner[i].isOnline,
                        0, 
                        0,
                        res.joiner[i].hp, 
                        res.joiner[i].maxHp, 
                        res.joiner[i].mapId, 
                        res.joiner[i].pkPoint, 
                        Singleton<ToolHelper>.Instance.ConvertByteToString(res.joiner[i].guildName), 
                        res.joiner[i].times, 
                        res.joiner[i].headIcon, 
                        res.joiner[i].viplevel,
                        res.joiner[i].killcount);

                    // The joiner inherits the team target from LeaderInfo[0], so a leader entry
                    // must already exist when this notification arrives.
                    member.target = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target;

                    Singleton<MiracleTeamMessage>.Instance.AddOtherInfo(member);

                    // show message in chat box : someone join the team
                    MiracleMessage teamMsg = new MiracleMessage();
                    string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1002, Singleton<ToolHelper>.Instance.ConvertByteToString(res.joiner[i].name));
                    // The chat line is attributed to the joiner's roleid and passes the new
                    // member's heaIconID, so the chat can show their avatar.
                    teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                            res.joiner[i].roleid,
                            "",
                            0,
                        null,
                            leaderMessage,
                            null,
                            Singleton<MiracleChatManager>.Instance.teamselect, 0, (uint)member.heaIconID, false);
                    Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);

                }
            }
            // The chat switch and the events run once after the loop, even if every joiner was
            // dropped.
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());

            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());

            MiracleEventCenter.Instance.Publish<MiracleTeamChangeEvt>(null, new MiracleTeamChangeEvt());
        }
        //当队伍满的时候，如果还有申请信息，则批量拒绝他们
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId
            && Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 3)
        {
            // Runs outside the using block, after the team events, when the local hero is the
            // leader and the lists hold more than three entries; for example, one leader plus
            // three others gives 4 > 3. The first operand reads LeaderInfo[0], so a leader entry
            // is expected here.
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                MiracleTeamApplyInfo applyInfo = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                // Every pending entry in InviteAndApplyInfo is answered with its own request
                // carrying operate 0 and that entry's roleId, sent immediately through NetClient.
                CmdTeamResSomebodyAskJoinTeamReq req = new CmdTeamResSomebodyAskJoinTeamReq();
                req.operate = 0;
                req.asker = applyInfo.roleId;
                byte[] buffer = Message<TeamResSomebodyAskJoinTeamMessage>.Instance.GetData(req);
                NetClient.Instance.SendData(buffer, true);
            }
            // The list is emptied after all replies are sent, so these entries are not answered
            // again and no longer show as pending.
            Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();
        }
    }

    private void InvitePlayerFailRes(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // The payload is not deserialized. Every pending invite and application is dropped,
            // not only the one that failed.
            Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();
            DebugUtil.LogError("InvitePlayerFail");
        }
    }

    private void LeaderChangeNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            DebugUtil.Log("ChangeLeader");
            CmdTeamLeaderChangeNtf res = Serializer.Deserialize<CmdTeamLeaderChangeNtf>(stream);
            // The old leader is pushed to the front of OthersInfo, so the search below also covers
            // the old leader, and after the swap the old leader stays on as an ordinary member.
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Insert(0, Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0]);
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; ++i)
            {
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId == res.new_leader)
                {
                    // Tip text 1005 is formatted with the new leader's name; the chat line below
                    // uses the same text.
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1005, Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].name), true, false);
                    //之前的队长成为队员时，同时取消按钮和取消HUD
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
                    {
                        // Reached only when the local hero was the old leader. The check runs
                        // before LeaderInfo is cleared, so LeaderInfo[0] is still the previous
                        // leader at this point. The hero's pending applications are reset and the
                        // interaction UI is hidden.
                        Singleton<MiracleTeamMessage>.Instance.ResetTeamApplyAndInvite();
                        MiracleEventSystem.RaiseImmediateHideInteractionUI();
                    }
                    // The new leader replaces the leader entry and is then removed from OthersInfo
                    // through RemoveOtherInfo, so it is not listed twice.
                    Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();
                    Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Add(Singleton<MiracleTeamMessage>.Instance.OthersInfo[i]);
                    Singleton<MiracleTeamMessage>.Instance.RemoveOtherInfo(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0]);
                    //show message in chat box : someone become a new leader
                    MiracleTeam leaderInfo = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
                    MiracleMessage teamMsg = new MiracleMessage();
                    string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1005, leaderInfo.name);
                    // The leader's occu is passed in the slot that other chat lines leave at 0.
                    teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                            leaderInfo.roleId,
                            "",
                            0,
                            null,
                            leaderMessage,
                            null,
                            Singleton<MiracleChatManager>.Instance.teamselect, Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].occu, 0, false);
                    Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
                    Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);

                }
            }
            // Published once after the loop, whether or not new_leader was found in the list.
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());
        }
    }

    private void OneLeaveTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            DebugUtil.Log("SomebodyLevelTeam");
            CmdTeamOneLeaveTeamNtf res = Serializer.Deserialize<CmdTeamOneLeaveTeamNtf>(stream);
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId == res.leaver)
                    {
                        // The matching member's name and heaIconID are taken for the chat line
                        // before the entry is removed through RemoveOtherInfo.
                        MiracleTeam leaveMemberInfo = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                        //show message in chat box : someone leave the team
                        MiracleMessage teamMsg = new MiracleMessage();
                        string leaderMessage = Singleton<MiracleLanguageManager>.Instance.GetText(1001, leaveMemberInfo.name);
                        teamMsg.Data2MiracleMessage(MiracleEnumType.ChatState.Chat_Team,
                                leaveMemberInfo.roleId,
                                "",
                                0,
                                null,
                                leaderMessage,
                                null,
                                Singleton<MiracleChatManager>.Instance.teamselect, 0, (uint)Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].heaIconID, false);
                        Singleton<MiracleChatManager>.Instance.TeamChatMsg.Add(teamMsg);
                        Singleton<MiracleChatManager>.Instance.AddAllChatMessage(teamMsg);
                        Singleton<MiracleTeamMessage>.Instance.RemoveOtherInfo(Singleton<MiracleTeamMessage>.Instance.OthersInfo[i]);
                    }
                }
            }
            // These steps run whether or not the leaver was found in OthersInfo: the confirm entry
            // is removed, the leaver's interaction UI is hidden, their role team state is set to
            // 0, and the confirm flag is reset.
            Singleton<MiracleTeamMessage>.Instance.RemoveInviteTeamMemberConfirm(res.leaver);
            MiracleEventSystem.RaiseImmediateHideInteractionUIById(res.leaver);
            Singleton<MiracleTeamMessage>.Instance.UpdateRoleTeamState(res.leaver, 0);
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            Singleton<MiracleChatManager>.Instance.m_changeType = MiracleEnumType.ChatState.Chat_Team;
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());

            MiracleEventCenter.Instance.Publish<MiracleTeamChangeEvt>(null, new MiracleTeamChangeEvt());
        }
    }

    private void KickedFromTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            // The payload is not deserialized. A copy of all former members (others first, leader
            // last) is taken before both lists are cleared, because the steps below still need
            // their roleIds.
            List<MiracleTeam> m_TeamLeaderAndOtherInfo = new List<MiracleTeam>(Singleton<MiracleTeamMessage>.Instance.OthersInfo);
            m_TeamLeaderAndOtherInfo.AddRange(Singleton<MiracleTeamMessage>.Instance.LeaderInfo);
            Singleton<MiracleTeamMessage>.Instance.OthersInfo.Clear();
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Clear();

            // The list was just constructed, so it is never null; the count check only skips the
            // loop when no members were cached.
            if (m_TeamLeaderAndOtherInfo != null && m_TeamLeaderAndOtherInfo.Count > 0)
            {
                for (int i = 0; i < m_TeamLeaderAndOtherInfo.Count; i++)
                {
                    MiracleTeam memberInfo = m_TeamLeaderAndOtherInfo[i];
                    // Hides the interaction UI for each former member, by roleId.
                    if (memberInfo != null)
                        MiracleEventSystem.RaiseImmediateHideInteractionUIById(memberInfo.roleId);
                }
            }
            // The former members are passed on so that their HUD and top color can be updated now
            // that the hero is no longer in their team.
            Singleton<MiracleTeamMessage>.Instance.ChangeOtherHudAndTopColor(m_TeamLeaderAndOtherInfo);
            Singleton<MiracleTeamMessage>.Instance.IsHaveTeam = false;
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.teamId = 0;
            Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
            // The hero's teamId and its role team state are set to 0, as in DismissTeamNtf and
            // LeaveTeamRes.
            Singleton<MiracleTeamMessage>.Instance.UpdateRoleTeamState(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, 0);
            //广播清空队伍
            MiracleEventCenter.Instance.Publish<MiracleMessageEvt>(null, new MiracleMessageEvt());
            // The chat event is published although no chat line is added, followed by the
            // team-message and team-change events.
            MiracleEventCenter.Instance.Publish<MiracleTeamMessageEvt>(null, new MiracleTeamMessageEvt());

            MiracleEventCenter.Instance.Publish<MiracleTeamChangeEvt>(null, new MiracleTeamChangeEvt());
        }
    }

    private void ResponseInviteToTeamNtf(NetMsg msg)
    {
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdTeamResponseInviteToTeamNtf res = Serializer.Deserialize<CmdTeamResponseInviteToTeamNtf>(stream);
            // Shows tip text 5068 formatted with the name carried in the notification; no team
            // state changes here.
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5068, Singleton<ToolHelper>.Instance.ConvertByteToString(res.name)), true, false);
        }
    }
    #endregion
}
