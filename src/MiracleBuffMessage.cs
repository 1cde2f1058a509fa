/*
 * Singleton keeping team member buffs keyed by role id, and kill experience gained while hanging,
 * counted in fixed periods. SetTeamBuff inserts or replaces an entry, GetTeamBuff returns null for
 * unknown ids, and GetTeamBuffDict hands out the live dictionary.
 */
using System.Collections.Generic;
using Proto;

public class MiracleBuffMessage : Singleton<MiracleBuffMessage> {
    private Dictionary<ulong, BuffTeamMember> teamBuffDict = new Dictionary<ulong, BuffTeamMember>();
    public BuffTeamMember GetTeamBuff(ulong roleId) {
        if (teamBuffDict.ContainsKey(roleId)) {
            return teamBuffDict[roleId];
        }
        return null;
    }

    public void ClearTeamBuff() {
        teamBuffDict.Clear();
    }

    public void SetTeamBuff(ulong roleId, BuffTeamMember buffTeamMember) {
        if (teamBuffDict.ContainsKey(roleId)) {
            teamBuffDict[roleId] = buffTeamMember;
        }
        else {
            teamBuffDict.Add(roleId, buffTeamMember);
        }
    }

    public Dictionary<ulong, BuffTeamMember> GetTeamBuffDict() {
        return teamBuffDict;
    }

    /// <summary>
    /// Period length, compared against the difference of CurServerTime values.
    /// </summary>
    public int onlineRecordExpRote = 60;
    public uint onlineBenginRecordDate;
    public ulong onlineCurKillMonsterExp;
    public ulong onlineLastKillMonsterExp;

    public void ClearOnlineExp() {
        onlineBenginRecordDate = 0;
        onlineCurKillMonsterExp = 0;
        onlineLastKillMonsterExp = 0;
    }

    public void UpdateCmdAttrLevelExpNtf(CmdAttrLevelExpNtf expNtf) {
        // The period is rolled before adding, so experience from this notification counts toward
        // the current period.
        CheckOnlineHangUpTimeOut();
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.IsHang && expNtf.addExpSpecified && expNtf.sourceSpecified && expNtf.source == 1) {      //击杀
            onlineCurKillMonsterExp += expNtf.addExp;
        }
    }

    public void CheckOnlineHangUpTimeOut() {
        // Once more than onlineRecordExpRote has passed since the period start, the total moves to
        // onlineLastKillMonsterExp and a new period starts now; with start 1000, time 1061 rolls
        // and 1060 does not.
        if (Singleton<MiracleTime>.Instance.CurServerTime - onlineBenginRecordDate > onlineRecordExpRote) {
            onlineBenginRecordDate = Singleton<MiracleTime>.Instance.CurServerTime;      //当前的服务器时间
            onlineLastKillMonsterExp = onlineCurKillMonsterExp;                          //最后一次周期击杀经验
            onlineCurKillMonsterExp = 0;                                                 //当前周期累积击杀怪物经验
        }
    }
}
