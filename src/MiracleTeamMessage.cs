/*
 * Singleton that keeps the client's team state and turns team actions into server requests. It
 * holds leader and member lists, with LeaderInfo[0] treated as the leader, plus nearby team and
 * player lists, pending invites and applications, apply cooldowns and match targets. Callers and
 * network handlers change this state. Most public methods either read it to decide something, such
 * as entry allowances or whether a nearby team may be joined, or build a proto request and hand
 * its bytes to NetClient. Cooldowns are absolute server-time deadlines built from CurServerTime
 * plus a ConstData value, and several defaults are loaded from ConstData on first read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Net;
using Proto;
using enum2int;

public class MiracleTeamMessage : Singleton<MiracleTeamMessage>
{
    /// <summary>
    /// 打开队伍面板类型
    /// </summary>
    public MiracleEnumType.TeamPanel m_teamtype;
    #region 字段
    /// <summary>
    /// 是否开启自动加入队伍
    /// </summary>
    public bool AutoAddMember = false;
    public bool CanTrunTab = true;
    /// <summary>
    /// Member cap used by CanJoinNearTeam and by the full-team check in AddOtherInfo.
    /// IsTeamMemberFull and TeamLeaderVerifyActivity compare against a literal 4 instead.
    /// </summary>
    public int TeamMaxMember = 4;
    private bool isMatch = false;
    /// <summary>
    /// 是否已匹配
    /// </summary>
    public bool IsMatch
    {
        get { return isMatch; }
        // The event fires only when the value actually changes, so writing the same value again
        // notifies nobody.
        set 
        {
            if (isMatch != value)
            {
                isMatch = value;
                RaiseIsMatch(isMatch);
            }
        }
    }
    public delegate void IsMatchHandle(bool match);
    /// <summary>
    /// 是否匹配事件
    /// </summary>
    public event IsMatchHandle IsMatchEvent;
    /// <summary>
    /// 触发事件
    /// </summary>
    /// <param name="match">是否匹配</param>
    public void RaiseIsMatch(bool match)
    {
        // Skipping the call when there are no subscribers avoids invoking a null delegate.
        if (IsMatchEvent != null)
        {
            IsMatchEvent(match);
        }
    }
    /// <summary>
    /// 是否搜索队伍匹配
    /// </summary>
    public bool IsSearchTeam { get { return IsMatch && !IsHaveTeam; } }
    //申请队伍重置时间
    private uint resetApplyTeamCD ;
    /// <summary>
    /// Seconds a team stays marked as applied-to. Zero means not loaded yet: the value defaults to
    /// 30, is replaced by ConstData 305 when that key exists, and is then cached. A configured 0
    /// makes it reload on every access.
    /// </summary>
    public uint ResetApplyTeamCD
    {
        get
        {
            if (resetApplyTeamCD == 0)
            {
                resetApplyTeamCD = 30;
                if (InfoMgr<ConstData>.Instance.InfoDic.ContainsKey(305))
                    resetApplyTeamCD = uint.Parse(InfoMgr<ConstData>.Instance.InfoDic[305].constdata);
            }
            return resetApplyTeamCD;
        }
    }
    //申请组队<teamid,时间>
    public Dictionary<uint, uint> applyTeamDic = new Dictionary<uint, uint>();  
    /// <summary>
    /// reqNearTeamCD and reqNearPlayerCD are server-time deadlines that gate ReqNeraTeam and
    /// ReqNearPlayer; 0 lets the first request through at once. reqTargetTeamCD is only written
    /// here, by ReqTargetDetailTeam.
    /// </summary>
    public uint reqNearTeamCD;
    public uint reqNearPlayerCD;
    public uint reqTargetTeamCD;
    public bool IsSetMatchData = false;
    /// <summary>
    /// 是否在等待队长确认组队进入副本
    /// </summary>
    public string lastTeamMemberConfirmGuid;
    /// <summary>
    /// Both GUIDs get the same new value when the leader sends an instance entry request. Setting
    /// IsTeamMemberConfirm to false empties lastTeamMemberConfirmGuid but leaves this one.
    /// </summary>
    public string curTeamMemberConfirmGuid;
    private bool isTeamMemberConfirm = false;
    public bool IsTeamMemberConfirm
    {
        get { return isTeamMemberConfirm; }
        set
        {
            isTeamMemberConfirm = value;
            if (!isTeamMemberConfirm)
            {
                lastTeamMemberConfirmGuid = string.Empty;
            }
            
        }
    }
    #endregion
    #region 队伍信息
    private bool isHaveTeam ;
    /// <summary>
    /// 是否已经有队伍
    /// </summary>
    public bool IsHaveTeam
    {
        get { return isHaveTeam; }
        set { isHaveTeam = value; }
    }
    /// <summary>
    /// 清除队伍数据
    /// </summary>
    public void ResetTeam()
    {
        // Only the applied-team cooldowns are cleared here. Member lists and flags keep their
        // values; see ResetData and ClearTeamInfo.
        applyTeamDic.Clear();
    }
    public void AddApplyTeam(uint teamId)
    {
        // A team that is already present keeps its original expiry, so applying again does not
        // extend the cooldown. The stored value is CurServerTime + ResetApplyTeamCD, for example
        // 1000 + 30 = 1030.
        if (!applyTeamDic.ContainsKey(teamId))
        {
            applyTeamDic.Add(teamId, Singleton<MiracleTime>.Instance.CurServerTime + ResetApplyTeamCD);
        }
    }
    public void RemoveApplyTeam(uint teamId)
    {
        if (applyTeamDic.ContainsKey(teamId))
        {
            applyTeamDic.Remove(teamId);
        }
    }
    public bool ContainsApplyTeam(uint teamId)
    {
        return applyTeamDic.ContainsKey(teamId);
    }

    /// <summary>
    /// 离开队伍
    /// </summary>
    public void LeaveTeam()
    {
        // Nothing is sent when the client has no team. IsMatch is cleared before the request,
        // which raises IsMatchEvent if matching was on.
        if (IsHaveTeam)
        {
            Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
            SendCmdTeamLeaveTeamReq();
        }
    }
    /// <summary>
    /// 发送离开队伍请求
    /// </summary>
    public void SendCmdTeamLeaveTeamReq()
    {
        CmdTeamLeaveTeamReq pak = new CmdTeamLeaveTeamReq();
        byte[] sendData = Message<TeamLevelMessage>.Instance.GetData<CmdTeamLeaveTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    
    /// <summary>
    /// 队伍成员暂离
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public bool IsTeamMemberTempLeave(ulong roleId)
    {
        // A member with state 1 counts as temporarily away. The leader list is searched first, and
        // the member list only when the role is not found there. Without a team the result is
        // always false.
        bool flag = false;
        if (MiracleTeamMessage.Instance.IsHaveTeam)
        {
            MiracleTeam member = LeaderInfo.Find(leader => leader.roleId == roleId);
            if (member != null)
            {
                if (member.state == 1)
                {
                    flag = true;
                }
            }
            else
            {
                member = OthersInfo.Find(leader => leader.roleId == roleId);
                if (member != null && member.state == 1)
                {
                    flag = true;
                }
            }
        }
        return flag;
    }
    public bool IsTeamLeader(ulong roleId)
    {
        // True when roleId appears anywhere in LeaderInfo; an empty list gives false straight
        // away.
        if (MiracleTeamMessage.Instance.LeaderInfo.Count > 0)
        {
            if (MiracleTeamMessage.Instance.LeaderInfo.Exists(p1 => p1.roleId == roleId))
            {
                return true;
            }
        }
        return false;
    }


    #endregion

    #region 队伍副本

    public int allTeamTargetId = 20000;
    /// <summary>
    /// hangUpId and nearTeamId are sentinel activity ids. GetTeamInstance and
    /// GetTeamInstanceMultiPlayer answer them with synthetic infos instead of configured ones.
    /// </summary>
    public int hangUpId = 10000;
    public int nearTeamId = -1;
    public TeamInstanceInfo hangUpTeamInstanceInfo;
    public TeamInstanceInfo nearTeamInstanceInfo;
    /// <summary>
    /// Sentinel ids return a cached info that is built on first use. Otherwise the result is the
    /// first configured instance, in dictionary enumeration order, with a matching activeId and
    /// lvMin &lt;= leaderLv &lt;= lvMax; when hasTeam is true it must also have teamNum &gt; 1. For
    /// example, leaderLv 50 skips a 1-40 entry and picks a 41-80 one. Null means nothing matched.
    /// </summary>
    public TeamInstanceInfo GetTeamInstance(int activeId, int leaderLv, bool hasTeam = true)
    {
        if (activeId == hangUpId)
        {
            if (hangUpTeamInstanceInfo == null)
            {
                hangUpTeamInstanceInfo = new TeamInstanceInfo()
                {
                    id = hangUpId,
                    activeId = hangUpId,
                    nameId = 837,
                    lvMin = 1,
                    lvMax = 400
                };
            }
            return hangUpTeamInstanceInfo;
        }
        if (activeId == nearTeamId)
        {
            if (nearTeamInstanceInfo == null)
            {
                nearTeamInstanceInfo = new TeamInstanceInfo()
                {
                    id = nearTeamId,
                    activeId = nearTeamId,
                    nameId = 768,
                };
            }
            return nearTeamInstanceInfo;
        }
        var instanceDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        TeamInstanceInfo TeamInstanceInfo = null;
        if (hasTeam)
        {
            foreach (var item in instanceDic)
            {
                if (item.Value.activeId == activeId && item.Value.teamNum > 1 && leaderLv >= item.Value.lvMin && leaderLv <= item.Value.lvMax)
                {
                    TeamInstanceInfo = item.Value;
                    break;
                }
            }
        }
        else
        {
            foreach (var item in instanceDic)
            {
                if (item.Value.activeId == activeId && leaderLv >= item.Value.lvMin && leaderLv <= item.Value.lvMax)
                {
                    TeamInstanceInfo = item.Value;
                    break;
                }
            }
        }
        return TeamInstanceInfo;
    }
    /// <summary>
    /// Lookup that ignores level: the first configured instance with this activeId in enumeration
    /// order, or null.
    /// </summary>
    public TeamInstanceInfo GetTeamInstance(int activeId)
    {
        var instanceDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        TeamInstanceInfo TeamInstanceInfo = null;
        foreach (var item in instanceDic)
        {
            if (item.Value.activeId == activeId)
            {
                TeamInstanceInfo = item.Value;
                break;
            }
        }
        return TeamInstanceInfo;
    }
    /// <summary>
    /// Gives the same result as GetTeamInstance with hasTeam true, including the sentinel handling.
    /// </summary>
    public TeamInstanceInfo GetTeamInstanceMultiPlayer(int activeId, int leaderLv)
    {
        if (activeId == hangUpId)
        {
            if (hangUpTeamInstanceInfo == null)
            {
                hangUpTeamInstanceInfo = new TeamInstanceInfo()
                {
                    id = hangUpId,
                    activeId = hangUpId,
                    nameId = 837,
                    lvMin = 1,
                    lvMax = 400
                };
            }
            return hangUpTeamInstanceInfo;
        }
        if (activeId == nearTeamId)
        {
            if (nearTeamInstanceInfo == null)
            {
                nearTeamInstanceInfo = new TeamInstanceInfo()
                {
                    id = nearTeamId,
                    activeId = nearTeamId,
                    nameId = 768,
                };
            }
            return nearTeamInstanceInfo;
        }
        var instanceDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
        TeamInstanceInfo TeamInstanceInfo = null;
        foreach (var item in instanceDic)
        {
            if (item.Value.teamNum > 1 && item.Value.activeId == activeId && leaderLv >= item.Value.lvMin && leaderLv <= item.Value.lvMax)
            {
                TeamInstanceInfo = item.Value;
                break;
            }
        }
        return TeamInstanceInfo;
    }

    /// <summary>
    /// Resolves the instance for the leader's level, then returns today's used entries from the
    /// first daily record with that activity. A record from an earlier day, a missing record, or a
    /// failed lookup all give 0; after a failed lookup the out value is null.
    /// </summary>
    public int GetTeamInstancePassTime(int activeId, int leaderLv,out TeamInstanceInfo temInstanceInfo)
    {
        int times = 0;
        var timesList = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes;
        temInstanceInfo = GetTeamInstance(activeId, leaderLv);
        if (temInstanceInfo != null)
        {
            for (int i = 0, count = timesList.Count; i < count; i++)
            {
                var item = timesList[i];
                if (item.instanceTimes.activityId == temInstanceInfo.activeId)
                {
                    if (Singleton<MiracleTime>.Instance.IsSameDay(item.instanceTimes.lastTime))
                    {
                        times = item.instanceTimes.times;
                    }
                    break;
                }
            }
        }
        return times;
    }
    /// <summary>
    /// Returns the first daily record for activeId only if its lastTime is today. An older record
    /// ends the scan and gives null, just like a missing one.
    /// </summary>
    public TeamInstanceDayTime GetTeamInstancePassTime(int activeId)
    {
        TeamInstanceDayTime teamInstanceTimes = null;
        var timesList = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes;
        for (int i = 0; i < timesList.Count; i++)
        {
            var item = timesList[i];
            if (item.instanceTimes.activityId == activeId)
            {
                if (Singleton<MiracleTime>.Instance.IsSameDay(item.instanceTimes.lastTime))
                {
                    teamInstanceTimes = item.instanceTimes;
                }
                break;
            }
        }
        return teamInstanceTimes;
    }
    /// <summary>
    /// The allowance is the configured times plus the entries bought today, and entry is allowed
    /// while the allowance is greater than today's used count. Without an employer, a record whose
    /// bExtraEnter is false also allows entry. For example, times 2, bought 1 and used 3 gives 3
    /// &gt; 3, which fails: with hasEmployer the result is false, otherwise it follows
    /// !bExtraEnter. A null info gives false, and no record for today gives true.
    /// </summary>
    public bool HaveEnterInstanceTimes(TeamInstanceInfo teamInstanceInfo, bool hasEmployer = false)
    {
        if (teamInstanceInfo == null)
        {
            return false;
        }
        TeamInstanceDayTime times = GetTeamInstancePassTime(teamInstanceInfo.activeId);
        if (times == null)
        {
            return true;
        }
        // x is the same first record with this activity that GetTeamInstancePassTime found for
        // today, so it is not null here.
        var x = Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceTimes.Find(item => item.instanceTimes.activityId == teamInstanceInfo.activeId);
        if (hasEmployer)
        {
            return teamInstanceInfo.times + Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(teamInstanceInfo.activeId) > times.times;
        }
        return teamInstanceInfo.times + Singleton<MiracleTeamInstanceMessage>.Instance.GetTeamBuyTimes(teamInstanceInfo.activeId) > times.times || !x.bExtraEnter;
    }
    /// <summary>
    /// 是否队伍已满
    /// </summary>
    /// <returns></returns>
    public bool IsTeamMemberFull()
    {
        // Leader and member entries are counted together; the team counts as full when there are
        // exactly 4 while in a team.
        return isHaveTeam && LeaderInfo.Count + OthersInfo.Count == 4;
    }
    /// <summary>
    /// 队伍是否包含角色
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public bool IsTeamContainRole(ulong roleId)
    {
        return Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Exists(p1 => p1.roleId == roleId) || Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists(p1 => p1.roleId == roleId);
    }
    /// <summary>
    /// 请求附近的组队
    /// </summary>
    public void ReqNeraTeam(bool isForce = false)
    {
        // A forced call always sends. Otherwise the request goes out only once the stored deadline
        // has passed, and the deadline then moves to now plus ConstData 141 seconds. ReqNearPlayer
        // uses the same constant.
        if (isForce || Singleton<MiracleTeamMessage>.Instance.reqNearTeamCD < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            SendCmdTeamRefreshNearTeamsReq();
            Singleton<MiracleTeamMessage>.Instance.reqNearTeamCD = Singleton<MiracleTime>.Instance.CurServerTime + uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(141).constdata);
        }
    }
    /// <summary>
    /// 发送刷新附近队伍信息请求
    /// </summary>
    public void SendCmdTeamRefreshNearTeamsReq()
    {
        CmdTeamRefreshNearTeamsReq pak = new CmdTeamRefreshNearTeamsReq();
        byte[] sendData = Message<TeamNearTeamMessage>.Instance.GetData<CmdTeamRefreshNearTeamsReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 请求附近玩家
    /// </summary>
    public void ReqNearPlayer(bool isForce = false)
    {
        if (isForce || Singleton<MiracleTeamMessage>.Instance.reqNearPlayerCD < Singleton<MiracleTime>.Instance.CurServerTime)
        {
            // The old list is emptied before the request, so the reply fills it from scratch.
            NearPlayerInfo.Clear();
            SendCmdTeamRefreshNearPlayersReq();
            Singleton<MiracleTeamMessage>.Instance.reqNearPlayerCD = Singleton<MiracleTime>.Instance.CurServerTime + uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(141).constdata);
        }
    }
    /// <summary>
    /// 发送刷新附近玩家请求
    /// </summary>
    public void SendCmdTeamRefreshNearPlayersReq()
    {
        CmdTeamRefreshNearPlayersReq pak = new CmdTeamRefreshNearPlayersReq();
        byte[] sendData = Message<TeamNearPlayerMessage>.Instance.GetData<CmdTeamRefreshNearPlayersReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 队伍暂离请求
    /// </summary>
    public void ReqTempLeave(Action action = null)
    {
        // action runs straight after the request is sent, not after any server reply.
        SendCmdTeamTmpLeaveReq();
        if (action != null)
        {
            action();
        }

    }
    /// <summary>
    /// 发送队伍暂离请求
    /// </summary>
    public void SendCmdTeamTmpLeaveReq()
    {
        CmdTeamTmpLeaveReq pak = new CmdTeamTmpLeaveReq();
        byte[] sendData = Message<TeamTmpLeaveReqMessage>.Instance.GetData<CmdTeamTmpLeaveReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    #endregion
     #region 回应请求队伍及组队邀请

    List<MiracleTeamApplyInfo> inviteAndApplyInfo;

    /// <summary>
    /// Cap for the invite/apply, nearby team and nearby player lists. Their setters trim the front
    /// of an oversized list in place; for example, 13 entries lose their first 3.
    /// </summary>
    int maxCount = 10;
    public List<MiracleTeamApplyInfo> InviteAndApplyInfo
    {
        get
        {
            if (inviteAndApplyInfo == null)
            {
                inviteAndApplyInfo = new List<MiracleTeamApplyInfo>();
            }
            // Each read also deduplicates in place by roleId. When a later entry has the same role
            // and an equal or newer applyTime, the entry at i is removed, so simply reading this
            // property can change the list.
            for (int i = 0; i < inviteAndApplyInfo.Count; i++)
            {
                for (int j = inviteAndApplyInfo.Count - 1; j > i; j--)
                {
                    if (inviteAndApplyInfo[i].roleId == inviteAndApplyInfo[j].roleId)
                    {
                        if (inviteAndApplyInfo[i].applyTime <= inviteAndApplyInfo[j].applyTime)
                        {
                            inviteAndApplyInfo.RemoveAt(i);
                        }
                    }
                }
            }
            return inviteAndApplyInfo;
            
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            inviteAndApplyInfo = value;
        }
    }
    /// <summary>
    /// 重置组队申请及邀请
    /// </summary>
    public void ResetTeamApplyAndInvite()
    {
        // The task manager's flags are reset only when a MiracleTaskManager instance exists.
        Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();
        if (MiracleTaskManager.Instance != null)
        {
            MiracleTaskManager.Instance.OpenTeam = false;
            MiracleTaskManager.Instance.isAskJoinTeam = false;
        }
    }
    /// <summary>
    /// 一键拒绝组队队伍邀请自己暂时不支持一次拒绝一个队伍（及回应请求入队伍）
    /// </summary>
    public void ClearTeamInviteAndApplyMsg()
    {
        ulong id = 0;
        uint teamId = 0;
        // When the local hero is the first LeaderInfo entry, every pending applicant is refused by
        // role id. With no team, every pending invite is refused by team id. A member who is not
        // the leader sends nothing. The list is cleared in all three cases.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {
                    MiracleTeamApplyInfo applyInfo = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                    id = applyInfo.roleId;
                    SendCmdTeamResSomebodyAskJoinTeamReq(MiracleEnumType.HandlePlayerType.refuse, id);
                }
            }
        }
        else
        {
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                MiracleTeamApplyInfo applyInfo = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                teamId = applyInfo.teamId;
                SendCmdTeamResponseInviteToTeamReq(MiracleEnumType.HandlePlayerType.refuse, teamId);
            }
        }
        Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();
    }
    /// <summary>
    /// 发送回应玩家入队请求
    /// </summary>
    /// <param name="operate"></param>
    /// <param name="askerId"></param>
    public void SendCmdTeamResSomebodyAskJoinTeamReq(int operate, ulong askerId)
    {
        // operate carries a HandlePlayerType value such as refuse, and askerId is the applicant's
        // role id.
        CmdTeamResSomebodyAskJoinTeamReq pak = new CmdTeamResSomebodyAskJoinTeamReq();
        pak.operate = operate;
        pak.asker = askerId;
        byte[] sendData = Message<TeamResSomebodyAskJoinTeamMessage>.Instance.GetData<CmdTeamResSomebodyAskJoinTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 发送回应组队邀请请求
    /// </summary>
    /// <param name="operate"></param>
    /// <param name="teamId"></param>
    public void SendCmdTeamResponseInviteToTeamReq(int operate, uint teamId)
    {
        // Answers one team's invite by its team id, using a HandlePlayerType value as the
        // operation.
        CmdTeamResponseInviteToTeamReq pak = new CmdTeamResponseInviteToTeamReq();
        pak.operation = operate;
        pak.teamId = teamId;
        byte[] sendData = Message<TeamResponseMessage>.Instance.GetData<CmdTeamResponseInviteToTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    #endregion

    #region 队员列表

    /// <summary>
    /// 队伍队长信息
    /// </summary>
    private List<MiracleTeam> leaderInfo;
    /// <summary>
    /// 队长信息集合
    /// </summary>
    public List<MiracleTeam> LeaderInfo
    {
        // Created on first read. Code throughout this class treats index 0 as the leader's entry.
        get
        {
            if (leaderInfo == null)
            {
                leaderInfo = new List<MiracleTeam>();
            }
            return leaderInfo;
        }
        set
        {
            leaderInfo = value;
        }
    }

    /// <summary>
    /// 附近队伍信息
    /// </summary>
    private List<MiracleTeam> nearTeamInfo;
    public List<MiracleTeam> NearTeamInfo
    {
        get
        {
            if (nearTeamInfo == null)
            {
                nearTeamInfo = new List<MiracleTeam>();
            }
            return nearTeamInfo;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            nearTeamInfo = value;
        }
    }

    /// <summary>
    /// 队伍成员信息
    /// </summary>
    private List<MiracleTeam> othersInfo;
    /// <summary>
    /// 成员信息集合
    /// </summary>
    public List<MiracleTeam> OthersInfo
    {
        get
        {
            if (othersInfo == null)
            {
                othersInfo = new List<MiracleTeam>();
            }
            return othersInfo;
        }
        set
        {
            othersInfo = value;
        }
    }


    /// <summary>
    /// Adds the member and refreshes overhead colours. If the newcomer is another player, only that
    /// player is refreshed. If the newcomer is the local hero, every other entry in both lists is
    /// refreshed instead.
    /// </summary>
    public void AddOtherInfo(MiracleTeam message)
    {
        OthersInfo.Add(message);

        if (message.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            ChangeHudAndTopColor(message);
        }
        else
        {
            for (int i = 0; i < OthersInfo.Count; i++)
            {

                if (OthersInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    ChangeHudAndTopColor(OthersInfo[i]);
                }
            }
            for (int i = 0; i < LeaderInfo.Count; i++)
            {

                if (LeaderInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    ChangeHudAndTopColor(LeaderInfo[i]);
                }
            }
        }

        #region face team member verify
        // This check applies when the local hero leads, the team is now full (more than
        // TeamMaxMember - 2 others, which is 3 with the default of 4), and the leader's target is
        // set and is not hang-up. In that case a confirm box offers to start the instance through
        // TeamLeaderVerifyActivity, with an integer argument read from ConstData 366.
        if (LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleHero>.Instance.onLineRoleID == LeaderInfo[0].roleId)
            {
                if (OthersInfo.Count > TeamMaxMember - 2)
                {
                    MiracleTeam lunch = LeaderInfo[0];
                    if (lunch.target != 0 && lunch.target != hangUpId)
                    {
                        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, box =>
                        {
                            string content = Singleton<MiracleLanguageManager>.Instance.GetText(5557);
                            box.ShowBox(content, () =>
                            {
                                TeamLeaderVerifyActivity();
                            }, null, false, null, true, int.Parse(InfoMgr<ConstData>.Instance.GetInfo(366).constdata), string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, false);
                        });
                    }
                }
            }
        }
        #endregion

    }
    /// <summary>
    /// 队长发送组队副本请求
    /// </summary>
    public void TeamLeaderVerifyActivity(List<ulong> employeeRoleIds = null)
    {
        // Validates the leader's entry request for LeaderInfo[0].target and sends it. It stops
        // early, doing nothing, when there is no leader or no matching instance, and stops with an
        // error tip when no entries are left.
        if (LeaderInfo.Count == 0 || LeaderInfo[0] == null)
        {
            return;
        }
        MiracleTeam teamMessage = LeaderInfo[0];
        TeamInstanceInfo instanceInfo = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(teamMessage.target);
        if (instanceInfo == null)
        {
            DebugUtil.LogError("未找到组队副本：id:" + teamMessage.target + "  队长等级：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
            return;
        }
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICompensation))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICompensation);
        }
        // Passing employees puts HaveEnterInstanceTimes into hasEmployer mode, which ignores
        // bExtraEnter.
        if (!HaveEnterInstanceTimes(instanceInfo, employeeRoleIds != null && employeeRoleIds.Count > 0))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819), true);
            return;
        }
        // Without employees, the team must reach the instance's teamNum; with employees, members
        // plus employees must be at most 4. For example, teamNum 3 with a leader and one member
        // fails with text 5081, while the same two plus two employees passes.
        if (((employeeRoleIds == null || employeeRoleIds.Count == 0) && LeaderInfo.Count + OthersInfo.Count >= instanceInfo.teamNum) || (employeeRoleIds != null && employeeRoleIds.Count != 0 && (LeaderInfo.Count + OthersInfo.Count + employeeRoleIds.Count <= 4)))
        {
            List<string> offLine = new List<string>();
            List<string> offLine01 = new List<string>();
            List<string> lvsnore = new List<string>();
            // Member readiness is checked only when the local hero is the leader; otherwise the
            // three lists stay empty and the request goes out directly.
            if (LeaderInfo[0].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
            {
                for (int i = 0; i < OthersInfo.Count; i++)
                {
                    MiracleTeam data = OthersInfo[i];
                    if (!data.isOnline)
                    {
                        offLine.Add(data.name);
                    }
                    if (data.state == 1)
                    {
                        offLine01.Add(data.name);
                    }
                    if (data.level < teamMessage.lowLv)
                    {
                        lvsnore.Add(data.name);
                    }
                }
            }

            // Problems are reported in a fixed order: any under-level member first, then one tip
            // per offline member, then one joined list of temporarily away members. The request is
            // sent only when all three lists are empty.
            if (lvsnore.Count == 0)
            {
                if (offLine.Count == 0)
                {
                    if (offLine01.Count == 0)
                    {
                        // Starts a new confirmation round: the map is cleared and the local hero
                        // is marked as confirmed. The request is then sent, a fresh GUID marks the
                        // round, and the confirm event is published with a null sender.
                        ResetInviteTeamMemberConfirm();
                        SetInviteTeamMemberConfirm(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209), true);
                        SendCmdTeamInstanceEnterReq(instanceInfo.id, employeeRoleIds);
                        IsTeamMemberConfirm = true;
                        lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
                        curTeamMemberConfirmGuid = lastTeamMemberConfirmGuid;
                        MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
                    }
                    else
                    {
                        MiracleUIManager.Instance.OpenErrorTips(string.Join(",", offLine01.ToArray()) + Singleton<MiracleLanguageManager>.Instance.GetText(778, Singleton<MiracleLanguageManager>.Instance.GetText(instanceInfo.nameId)));
                    }
                }
                else
                {
                    for (int i = 0; i < offLine.Count; i++)
                    {
                        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, offLine[i]));
                    }
                }
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415));
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081));
        }

    }
    /// <summary>
        /// 发送队伍进入副本请求
        /// </summary>
        /// <param name="infoId"></param>
    public void SendCmdTeamInstanceEnterReq(int infoId, List<ulong> employeeRoleIds = null)
    {
        CmdTeamInstanceEnterReq pak = new CmdTeamInstanceEnterReq();
        pak.infoId = infoId;
        // Employee role ids are added to roleid only when some are given; otherwise the packet
        // carries just infoId.
        if (employeeRoleIds != null && employeeRoleIds.Count > 0)
        {
            pak.roleid.AddRange(employeeRoleIds);
        }
        byte[] sendData = Message<TeamInstanceMessage>.Instance.GetData<CmdTeamInstanceEnterReq>(pak);
        NetClient.Instance.SendData(sendData);
    }


    /// <summary>
    /// Mirrors AddOtherInfo's colour refresh. When the local hero is the one removed, all remaining
    /// entries are refreshed.
    /// </summary>
    public void RemoveOtherInfo(MiracleTeam message)
    {
        OthersInfo.Remove(message);
        if (message.roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            ChangeHudAndTopColor(message);
        }
        else
        {
            for (int i = 0; i < OthersInfo.Count; i++)
            {

                if (OthersInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    ChangeHudAndTopColor(OthersInfo[i]);
                }
            }
            for (int i = 0; i < LeaderInfo.Count; i++)
            {

                if (LeaderInfo[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    ChangeHudAndTopColor(LeaderInfo[i]);
                }
            }
        }
    }
    /// <summary>
    /// 改变单个队员头顶及顶部名字颜色
    /// </summary>
    /// <param name="message"></param>
    public void ChangeHudAndTopColor(MiracleTeam message)
    {
        MiracleNetRole role;
        // Has an effect only for roles present in both MiracleData.roles and rolesModel; otherwise
        // nothing changes. The HUD is added again, and the head colour is recomputed from
        // GetHeroBloodColor.
        if (Singleton<MiracleData>.Instance.roles.TryGetValue(message.roleId, out role))
        {
            Transform model;
            if (Singleton<MiracleData>.Instance.rolesModel.TryGetValue(message.roleId, out model))
            {
                MiracleHudInfo hudInfo = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleHudInfo>(model.gameObject);
                if (hudInfo != null)
                {
                    MiracleGameManager.Instance.AddPlayerHUD(role, hudInfo);
                }
                MiraclePlayerAnimatorController controller = Singleton<ToolHelper>.Instance.AddComponent<MiraclePlayerAnimatorController>(model.gameObject);
                if (controller != null)
                {
                    controller.SetHeadColorNew(MiracleGameManager.Instance.GetHeroBloodColor(role));
                }
            }
        }

    }
    /// <summary>
    /// 改变队员头顶颜色
    /// </summary>
    /// <param name="other"></param>
    public void ChangeOtherHudAndTopColor(List<MiracleTeam> other)
    {
        // Null or empty lists are ignored, and the local hero is skipped.
        if (other != null && other.Count > 0)
        {
            for (int i = 0, count = other.Count; i < count; i++)
            {
                if (other[i].roleId != Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    ChangeHudAndTopColor(other[i]);
                }
            }
        }
    }
    /// <summary>
    /// 附近玩家
    /// </summary>

    private List<MiracleTeam> nearPlayerInfo;
    public List<MiracleTeam> NearPlayerInfo
    {
        get
        {
            if (nearPlayerInfo == null)
            {
                nearPlayerInfo = new List<MiracleTeam>();
            }
            return nearPlayerInfo;
        }
        set
        {
            if (value.Count > maxCount)
            {
                value.RemoveRange(0, value.Count - maxCount);
            }
            nearPlayerInfo = value;
        }
    }
    /// <summary>
    /// 清除队伍成员信息
    /// </summary>
    public void ClearTeamInfo()
    {
        // Clears the lists only. IsHaveTeam, IsMatch and the apply cooldowns keep their values,
        // unlike ResetData.
        LeaderInfo.Clear();
        OthersInfo.Clear();
        InviteAndApplyInfo.Clear();
    }
    #endregion

    #region 组队功能Feathers
    /// <summary>
    /// 检查打开队伍面板时的允许开启的副本
    /// </summary>
    /// <returns></returns>
    public bool CheckTeamTargetOpen(int activeId)
    {
        // Activity ids 1-4, 6 and 7 are gated by their function unlock, with 6 and 7 sharing one.
        // Any other id counts as open.
        switch (activeId)
        {
            case 1:
                return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Kantelu);
            case 2:
                return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DenFam);
            case 3:
                return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.DevilSquare);
            case 4:
                return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ScarletCastle);
            case 6:
            case 7:
                return MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.KalimaFane);
        }
        return true;
    }
    /// <summary>
    /// 检查是否开启组队副本
    /// </summary>
    /// <returns></returns>
    public bool IsOpenTeamTarget()
    {
        // When ClosePush is set, every target is on. Otherwise the result is true if at least one
        // target of type 1 has an open activity.
        if (MiracleFunctionPushManager.Instance.ClosePush)
        {
            return true;
        }
        var dic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
        foreach (var item in dic)
        {
            if (item.Value.targetType == 1)
            {
                if (CheckTeamTargetOpen(item.Value.activeId))
                {
                    return true;
                }
            }
        }
        return false;
    }
    public bool CheckCurMapInfoJoinTeam()
    {
        // Reads the isJoinTeam flag of the hero's current map, where 1 means joining is allowed;
        // no hero gives false.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            BigMapInfo info = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
            return info.isJoinTeam == 1;
        }
        return false;
    }
    public bool CheckCurMapInfoCreateTeam()
    {
        // Same lookup as CheckCurMapInfoJoinTeam, but reads isCreateTeam.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            BigMapInfo info = InfoMgr<BigMapInfo>.Instance.InfoDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId];
            return info.isCreateTeam == 1;
        }
        return false;
    }
    /// <summary>
    /// 重置面板数据
    /// </summary>
    public void ResetData()
    {
        // Full reset of team state. Clearing IsMatch here raises IsMatchEvent if matching was on.
        IsMatch = false;
        IsHaveTeam = false;
        LeaderInfo.Clear();
        OthersInfo.Clear();
        applyTeamDic.Clear();
        InviteAndApplyInfo.Clear();
        teamDetailTeamsDic.Clear();
    }
    private uint teamWorldAnnounceCD;
    /// <summary>
    /// 组队请求世界公告间隔时间
    /// </summary>
    public uint TeamWorldAnnounceCD
    {
        // Seconds between world announcements for a team request. The default is 600, replaced by
        // ConstData 243 when that key exists, and the value is cached after the first read.
        get
        {
            if (teamWorldAnnounceCD == 0)
            {
                teamWorldAnnounceCD = 600;
                int constId = 243;
                if (InfoMgr<ConstData>.Instance.InfoDic.ContainsKey(constId))
                    teamWorldAnnounceCD = uint.Parse(InfoMgr<ConstData>.Instance.InfoDic[constId].constdata);
            }
            return teamWorldAnnounceCD;
        }
    }
    /// <summary>
    /// 邀请队员间隔时间控制
    /// </summary>
    private uint inviteTeamMemberCD;
    public uint InviteTeamMemberCD
    {
        // Loaded the same way as TeamWorldAnnounceCD: 30 seconds by default, or ConstData 244 when
        // present.
        get
        {
            if (inviteTeamMemberCD == 0)
            {
                inviteTeamMemberCD = 30;
                int constId = 244;
                if (InfoMgr<ConstData>.Instance.InfoDic.ContainsKey(constId))
                    inviteTeamMemberCD = uint.Parse(InfoMgr<ConstData>.Instance.InfoDic[constId].constdata);
            }
            return inviteTeamMemberCD;
        }
    }
    /// <summary>
    /// if set AutoAccept ,then AutoHandleInvite
    /// </summary>
    public void CheckAutoAcceptTeam()
    {
        //if AutoAccept then all handle
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode != TeamModeType.TeamMode_Manual)
        {
            // Pending invitations are answered only while not in a team. Auto-accept mode agrees to
            // every one; any other non-manual mode refuses every one. The list is cleared after all
            // answers are sent.
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count <= 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {
                    SendCmdTeamResponseInviteToTeamReq(Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode == TeamModeType.TeamMode_AutoAccept ? MiracleEnumType.HandlePlayerType.agree : MiracleEnumType.HandlePlayerType.refuse, Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i].teamId);
                }
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();
            }
        }
    }
    /// <summary>
    /// 有数据变化时队员组队状态重置
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="teamId"></param>
    public void UpdateRoleTeamState(ulong roleId,uint teamId)
    {
        // Roles that are not in MiracleData.roles are ignored.
        if (Singleton<MiracleData>.Instance.roles.ContainsKey(roleId))
        {
            MiracleNetRole netRole = Singleton<MiracleData>.Instance.roles[roleId];
            netRole.teamId = teamId;
        }
    }
    /// <summary>
    /// 获取组队目标信息通过activeId
    /// </summary>
    /// <param name="activeId"></param>
    /// <returns></returns>
    public TeamTargetInfo GetTeamTargetInfoByActiveId(int activeId)
    {
        // Returns the first target with this activeId in enumeration order, or null.
        var dic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
        foreach (var item in dic)
        {
            if (item.Value.activeId == activeId)
            {
                return item.Value;
            }
        }
        return null;
    }
    /// <summary>
    /// 组队成员进入副本确认
    /// </summary>
    public Dictionary<ulong, bool> inviteTeamMemberConfirmDic = new Dictionary<ulong, bool>();
    /// <summary>
    /// Insert or overwrite: a repeated roleId replaces the earlier answer.
    /// </summary>
    public void SetInviteTeamMemberConfirm(ulong roleId, bool state)
    {
        if (inviteTeamMemberConfirmDic.ContainsKey(roleId))
        {
            inviteTeamMemberConfirmDic[roleId] = state;
        }
        else
        {
            inviteTeamMemberConfirmDic.Add(roleId, state);
        }
    }
    public void RemoveInviteTeamMemberConfirm(ulong roleId)
    {
        if (Singleton<MiracleTeamMessage>.Instance.inviteTeamMemberConfirmDic.ContainsKey(roleId))
        {
            Singleton<MiracleTeamMessage>.Instance.inviteTeamMemberConfirmDic.Remove(roleId);
        }
    }
    /// <summary>
    /// With isCheckMemberCount, the map is cleared and true returned only when its entry count
    /// equals leader plus member count, for example 3 answers for a 3-person team; otherwise the
    /// map is kept and false returned. Without the check, the map is always cleared and false
    /// returned.
    /// </summary>
    public bool ResetInviteTeamMemberConfirm(bool isCheckMemberCount = false)
    {
        if (isCheckMemberCount)
        {
            if (inviteTeamMemberConfirmDic.Count == LeaderInfo.Count + OthersInfo.Count)
            {
                inviteTeamMemberConfirmDic.Clear();
                return true;
            }
        }
        else
        {
            inviteTeamMemberConfirmDic.Clear();
        }
        return false;
    }
    #endregion

    #region 请求队伍列表
    /// <summary>
    /// 组队队伍列表<targetId,队伍>
    /// </summary>
    public Dictionary<int, Dictionary<uint, MiracleTeam>> teamDetailTeamsDic = new Dictionary<int, Dictionary<uint, MiracleTeam>>();
    /// <summary>
    /// 请求组队副本队伍
    /// </summary>
    public void ReqTargetDetailTeam(int targetId, bool activeAll)
    {
        // Sends regardless of reqTargetTeamCD, then pushes that deadline to now plus ConstData 142
        // seconds.
        SendCmdTeamDetailTeamsReq((uint)targetId, activeAll);
        reqTargetTeamCD = Singleton<MiracleTime>.Instance.CurServerTime + uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(142).constdata);
    }
    /// <summary>
    /// 发送组队队伍信息请求
    /// </summary>
    /// <param name="targetId"></param>
    /// <param name="op"></param>
    public void SendCmdTeamDetailTeamsReq(uint targetId, bool op)
    {
        CmdTeamDetailTeamsReq pak = new CmdTeamDetailTeamsReq();
        DebugUtil.Log("<color=yellow>开始请求队伍targetId：" + targetId + "  activeAll:" + op + "</color>");
        pak.target = targetId;
        pak.op = op;
        byte[] sendData = Message<TeamDetailTeamsReqMeessage>.Instance.GetData<CmdTeamDetailTeamsReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    #endregion

    #region 组队匹配
    /// <summary>
    /// Match targets, kept without duplicates by AddTargetMatch; 0 selects the all-targets form of
    /// the search request.
    /// </summary>
    private List<uint> TargetMatchList = new List<uint>();
    public void AddTargetMatch(uint targetId)
    {
        if (!TargetMatchList.Contains(targetId))
        {
            TargetMatchList.Add(targetId);
        }
    }
    public void RemoveTargetMatch(uint targetId)
    {
        TargetMatchList.Remove(targetId);
    }
    public bool ContainsTargetMatch(uint targetId)
    {
        return TargetMatchList.Contains(targetId);
    }
    /// <summary>
    /// When no target is selected, nothing is sent and false is returned.
    /// </summary>
    public bool TeamStartSearchMatch()
    {
        if (TargetMatchList.Count == 0)
        {
            return false;
        }
        SendCmdTeamStartSearchReq();
        return true;
    }
    /// <summary>
    /// 发送队伍加入匹配请求
    /// </summary>
    public void SendCmdTeamStartSearchReq()
    {
        CmdTeamStartSearchReq pak = new CmdTeamStartSearchReq();
        // Target 0 switches the request to op 1 with no target list; otherwise op 0 carries every
        // selected target.
        if (ContainsTargetMatch(0))
        {
            pak.op = 1;
        }
        else
        {
            pak.target.AddRange(TargetMatchList);
            pak.op = 0;
        }
        byte[] sendData = Message<TeamStartSearchReqMessage>.Instance.GetData<CmdTeamStartSearchReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    #endregion

    #region 发送组队请求

    /// <summary>
    /// 退出组队
    /// </summary>
    public void ExitTeamReq()
    {
        // Unlike LeaveTeam, this sends the request even when IsHaveTeam is false.
        IsMatch = false;
        SendCmdTeamLeaveTeamReq();
    }
    /// <summary>
    /// 组队向玩家发出邀请组队请求
    /// </summary>
    /// <param name="roleId"></param>
    public void TeamInviteToTeamReq(ulong roleId)
    {
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209));
        SendCmdTeamInviteToTeamReq01(roleId);
    }
    /// <summary>
    /// invite other player require
    /// </summary>
    /// <param name="roleId"></param>
    public void SendCmdTeamInviteToTeamReq01(ulong roleId)
    {
        CmdTeamInviteToTeamReq pak = new CmdTeamInviteToTeamReq();
        pak.targetRoleId.Add(roleId);
        byte[] sendData = Message<TeamInviteToTeamMessage>.Instance.GetData<CmdTeamInviteToTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 组队一键邀请附近玩家入队请求
    /// </summary>
    public bool TeamInviteAllRoleToTeamReq()
    {
        // All nearby players go into a single request; an empty list sends nothing and returns
        // false.
        if (Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count > 0)
        {
            SendCmdTeamInviteToTeamReq02();
            return true;
        }
        return false;
    }
    /// <summary>
    /// invite near player require
    /// </summary>
    public void SendCmdTeamInviteToTeamReq02()
    {
        CmdTeamInviteToTeamReq pak = new CmdTeamInviteToTeamReq();
        for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count; i++)
        {
            pak.targetRoleId.Add(Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo[i].roleId);
        }
        byte[] sendData = Message<TeamInviteToTeamMessage>.Instance.GetData<CmdTeamInviteToTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 过滤附近队伍信息
    /// </summary>
    /// <returns>true为已过滤</returns>
    public bool FilterNearTeam(MiracleTeam msg)
    {
        // Returns true to drop a team. Null entries are dropped, and so are teams with a non-zero
        // target whose level range excludes the hero; for example, a 50-80 range drops a level 45
        // hero. Teams with target 0 are never dropped for level.
        if (msg == null || (msg.target != 0 && (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < msg.lowLv || Singleton<MiracleHero>.Instance.OnLineHeroRole.level > msg.highLv)))
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 组队一键申请附近队伍入队请求
    /// </summary>
    public bool TeamBatchAskJoinNearTeamReq()
    {
        // Each eligible team is recorded as applied before the single batch request goes out. A
        // false return means nothing was sent.
        if (NearTeamInfo.Count > 0)
        {
            List<uint> teamIdList = new List<uint>();
            for (int i = 0; i < NearTeamInfo.Count; i++)
            {
                MiracleTeam msg = NearTeamInfo[i];
                if (CanJoinNearTeam(msg))
                {
                    teamIdList.Add(msg.teamId);
                    AddApplyTeam(msg.teamId);
                }
            }
            if (teamIdList.Count > 0)
            {
                SendCmdTeamBatchAskJoinReq(teamIdList);
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 发送一键申请附近队伍入队请求
    /// </summary>
    /// <param name="teamIdList"></param>
    public void SendCmdTeamBatchAskJoinReq(List<uint> teamIdList)
    {
        CmdTeamBatchAskJoinReq pak = new CmdTeamBatchAskJoinReq();
        pak.teamId.AddRange(teamIdList);
        byte[] sendData = Message<TeamBatchAskJoinMessage>.Instance.GetData<CmdTeamBatchAskJoinReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 将要加入队伍的玩家查看自己是否满足入队条件
    /// </summary>
    /// <returns></returns>
    public bool CanJoinNearTeam(MiracleTeam msg)
    {
        // A team is eligible when it has fewer than TeamMaxMember members, the hero is in neither
        // local team list, and FilterNearTeam keeps it.
        if (msg.teamnum < TeamMaxMember)
        {
            if (LeaderInfo.Count > 0)
            {
                if (LeaderInfo.Exists(p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    return false;
                }
            }
            if (OthersInfo.Count > 0)
            {
                if (OthersInfo.Exists(p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    return false;
                }
            }
            if (FilterNearTeam(msg))
            {
                return false;
            }
            return true;
        }
        return false;
    }
    public void CheckRoleInfo(ulong roleId)
    {
        CmdMapOtherInfoReq pak = new CmdMapOtherInfoReq();
        pak.roleId = roleId;
        byte[] sendData = Message<MapOtherInfoMessage>.Instance.GetData<CmdMapOtherInfoReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 发头短信
    /// </summary>
    public void SendMsgToRole(ulong roleId)
    {
        CmdFriendDataReq pak = new CmdFriendDataReq();
        pak.roleId = roleId;
        byte[] sendData = Message<FriendDataReqMessage>.Instance.GetData<CmdFriendDataReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 加好友
    /// </summary>
    public void FriendMsgHandle(ulong roleId)
    {
        // Toggles friendship. A current friend is removed only after the confirm box is accepted,
        // while any other player is added at once and a tip is shown.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(roleId))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, confirmBox =>
            {
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(541);
                confirmBox.ShowBox(content, () =>
                {
                    SendCmdFriendRemoveReq(roleId);
                });
            });
        }
        else
        {
            SendCmdFriendAddReq(roleId);
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5047));
        }
    }
    /// <summary>
    /// 好友删除请求
    /// </summary>
    /// <param name="roleId"></param>
    public void SendCmdFriendRemoveReq(ulong roleId)
    {
        CmdFriendRemoveReq pak = new CmdFriendRemoveReq();
        pak.roleId = roleId;
        byte[] sendData = Message<FriendRemoveMessage>.Instance.GetData<CmdFriendRemoveReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 好友添加请求
    /// </summary>
    /// <param name="roleId"></param>
    public void SendCmdFriendAddReq(ulong roleId)
    {
        CmdFriendAddReq pak = new CmdFriendAddReq();
        pak.roleId = roleId;
        byte[] sendData = Message<FriendAddMessage>.Instance.GetData<CmdFriendAddReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 申请组队
    /// </summary>
    public void ApplyTeamReq(uint teamId,ulong roleId=0)
    {
        // The team is recorded in applyTeamDic after the request is sent, which starts its
        // cooldown.
        SendCmdTeamAskJoinTeamReq(teamId,roleId);
        AddApplyTeam(teamId);
    }
    /// <summary>
    /// 发送申请组队请求
    /// </summary>
    /// <param name="teamId"></param>
    public void SendCmdTeamAskJoinTeamReq(uint teamId,ulong roleId)
    {
        CmdTeamAskJoinTeamReq pak = new CmdTeamAskJoinTeamReq();
        pak.teamId = teamId;
        pak.roleId = roleId;
        byte[] sendData = Message<TeamAskJoinMessage>.Instance.GetData<CmdTeamAskJoinTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 自由踢出队伍
    /// </summary>
    public void KickOutTeamReq(ulong roleId)
    {
        CmdTeamKickUserFromTeamReq pak = new CmdTeamKickUserFromTeamReq();
        pak.role_id = roleId;
        byte[] sendData = Message<TeamKickUserReqMessage>.Instance.GetData<CmdTeamKickUserFromTeamReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 队长传位给某队员
    /// </summary>
    /// <param name="roleId"></param>
    public void TeamTransLeaderReq(ulong roleId)
    {
        CmdTeamTransLeaderReq pak = new CmdTeamTransLeaderReq();
        pak.toRoleId = roleId;
        byte[] sendData = Message<TeamTransLeaderReqMeessage>.Instance.GetData<CmdTeamTransLeaderReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    /// <summary>
    /// 根据角色Id获取组队信息
    /// </summary>
    /// <param name="roleId"></param>
    /// <returns></returns>
    public MiracleTeam GetTeamInfoByRoleId(ulong roleId)
    {
        // The leader entry is checked first. Only when it is missing or has a different roleId are
        // the members searched.
        MiracleTeam obj = null;
        if (LeaderInfo.Count > 0)
        {
            obj = LeaderInfo[0];
        }
        if (obj == null || obj.roleId != roleId)
        {
            for (int i = 0; i < OthersInfo.Count; i++)
            {
                var info = OthersInfo[i];
                if (info != null && info.roleId == roleId)
                {
                    obj = info;
                    break;
                }
            }
        }
        return obj;
    }
    /// <summary>
    /// 更新队员副本次数
    /// </summary>
    /// <param name="target"></param>
    /// <param name="teamMembers"></param>
    public void UpdateTeamTimesByTarget(uint target, List<Member> teamMembers)
    {
        // Applies only when the leader's target equals target. Each member's times, vipLv and
        // killCount are copied onto the matching leader or member entry. One status event is
        // published after the loop, and only when teamMembers is not null.
        if (LeaderInfo.Count > 0 && LeaderInfo[0].target == target)
        {
            if (teamMembers != null)
            {
                for (int i = 0; i < teamMembers.Count; i++)
                {
                    Member member = teamMembers[i];
                    if (member != null)
                    {
                        if (LeaderInfo[0].roleId == member.roleid)
                        {
                            LeaderInfo[0].times = member.times;
                            LeaderInfo[0].vipLv = (int)member.viplevel;
                            LeaderInfo[0].killCount = (int)member.killcount;
                        }
                        else
                        {
                            for (int j = 0; j < OthersInfo.Count; j++)
                            {
                                MiracleTeam info = OthersInfo[j];
                                if (info != null && info.roleId == member.roleid)
                                {
                                    info.times = member.times;
                                    info.vipLv = (int)member.viplevel;
                                    info.killCount = (int)member.killcount;
                                    break;
                                }
                            }
                        }
                    }
                }

                MiracleEventCenter.Instance.Publish<MiracleTeamStatusNtfEvt>(null, new MiracleTeamStatusNtfEvt());
            }
            
        }
    }

    /// <summary>
    /// Counts online teammates other than the hero whose guild name equals the hero's guild name;
    /// the result is 0 when the hero has no guild.
    /// </summary>
    public int GetAllenceMemberInTeam()
    {
        int teamNumber = 0;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            string gulidName = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);
            if (LeaderInfo.Count > 0)
            {
                for (int i = 0; i < leaderInfo.Count; i++)
                {
                    if (leaderInfo[i].isOnline && leaderInfo[i].roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        if (leaderInfo[i].gulidName.Equals(gulidName))
                        {
                            teamNumber++;
                        }
                    }
                }
            }
            if (OthersInfo.Count > 0)
            {
                for (int i = 0; i < OthersInfo.Count; i++)
                {
                    if (OthersInfo[i].isOnline && OthersInfo[i].roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
                    {
                        if (OthersInfo[i].gulidName.Equals(gulidName))
                        {
                            teamNumber++;
                        }
                    }
                }
            }
        }
        return teamNumber;
    }
    /// <summary>
    /// 请求队伍副本次数
    /// </summary>
    public void TeamInstanceDayTimesReq(uint target)
    {
        CmdTeamInstanceDayTimesReq pak = new CmdTeamInstanceDayTimesReq();
        pak.target = target;
        // This request is built through BaseMessage with the explicit message id 3420, not through
        // a typed Message handler.
        byte[] sendData = BaseMessage.Instance.GetData<CmdTeamInstanceDayTimesReq>(pak, 3420);
        NetClient.Instance.SendData(sendData);
    }
    public void TeamReqEventReq(TeamEventEnum eventID, params uint[] ps)
    {
        CmdTeamReqEventReq pak = new CmdTeamReqEventReq();
        pak.eventID = eventID;
        // The params values are copied into the packet's params list in their original order.
        pak.@params.AddRange(new List<uint>(ps));

        byte[] sendData = Message<TeamReqEventReqMeessage>.Instance.GetData<CmdTeamReqEventReq>(pak);
        NetClient.Instance.SendData(sendData);
    }
    public void TeamReqEventAgreeRpt(TeamEventEnum eventID, bool bAgree)
    {
        CmdTeamReqEventAgreeRpt pak = new CmdTeamReqEventAgreeRpt();
        pak.eventID = eventID;
        pak.bAgree = bAgree;

        byte[] sendData = Message<TeamReqEventAgreeRptMeessage>.Instance.GetData<CmdTeamReqEventAgreeRpt>(pak);
        NetClient.Instance.SendData(sendData);
    }
    #endregion

    #region

    /// <summary>
    /// 请求战盟佣兵数据
    /// </summary>
    public void OnCmdTeamInstanceMercenaryDataReq()
    {
        // Requested only while the UITeam02 panel is open. The packet uses message id 3429.
        if (!MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UITeam02))
        {
            return;
        }
        DebugUtil.Log("战盟佣兵数据请求");
        CmdTeamInstanceMercenaryDataReq pak = new CmdTeamInstanceMercenaryDataReq();
        byte[] sendData = BaseMessage.Instance.GetData<CmdTeamInstanceMercenaryDataReq>(pak, 3429);
        NetClient.instance.SendData(sendData);
    }

    #endregion
}
