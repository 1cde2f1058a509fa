/*
 * Event types for PVP and Elo match handling. Some wrap a Proto message in an ntf field, some
 * carry PVPRoleInfo values or a monster id, and several are empty. Each constructor only stores
 * its arguments, with no copying or checks.
 */
using Proto;

public class MiracleCmdPVPInstanceEnterNtfEvt
{
}

public class MiracleCmdPVPInstance_DataNtfEvt
{
}
public class MiracleCmdPVPInstance_EndNtfEvt
{
    public Proto.CmdPVPInstanceEndNtf ntf;
    /// <summary>
    /// Passed alongside the end message as a separate int, apart from the Proto data.
    /// </summary>
    public int quitTime;
    public MiracleCmdPVPInstance_EndNtfEvt(Proto.CmdPVPInstanceEndNtf ntf, int quitTime)
    {
        this.ntf = ntf;
        this.quitTime = quitTime;
    }
}

/// <summary>
/// Has no Evt suffix, unlike most types here, but has the same shape: one Proto message in ntf.
/// </summary>
public class MiracleCmdEloMatch_InfoRes
{
    public Proto.CmdEloMatchInfoRes ntf;
    public MiracleCmdEloMatch_InfoRes(Proto.CmdEloMatchInfoRes ntf)
    {
        this.ntf = ntf;
    }
}

/// <summary>
/// Holds a CmdEloMatchGetTodayRewardRes; like its neighbours, its name has no Evt suffix.
/// </summary>
public class MiracleCmdEloMatch_GetTodayRewardRes
{
    public Proto.CmdEloMatchGetTodayRewardRes ntf;
    public MiracleCmdEloMatch_GetTodayRewardRes(Proto.CmdEloMatchGetTodayRewardRes ntf)
    {
        this.ntf = ntf;
    }
}

public class MiracleCmdEloMatch_GetSeasonRewardRes
{
    public Proto.CmdEloMatchGetSeasonRewardRes ntf;
    public MiracleCmdEloMatch_GetSeasonRewardRes(Proto.CmdEloMatchGetSeasonRewardRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdPVPInstance_GainPrizeResEvt
{

}
/// <summary>
/// This type and the two other single-PVPRoleInfo types below share one shape; only the type name
/// tells them apart.
/// </summary>
public class MiracleCmdPVPInstance_UpdatecomKillCountEvt
{
    public PVPRoleInfo roleInfo;
    public MiracleCmdPVPInstance_UpdatecomKillCountEvt(PVPRoleInfo serverInfo)
    {
        roleInfo = serverInfo;
    }
}
public class MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt
{
    public PVPRoleInfo roleInfo;
    public MiracleCmdPVPInstance_UpdateCurRolemaxComKillCountEvt(PVPRoleInfo serverInfo)
    {
        roleInfo = serverInfo;
    }
}
/// <summary>
/// Carries two role infos and a kill level. Their order matches the constructor's first and second
/// arguments.
/// </summary>
public class MiracleCmdPVPInstance_UpdateEndEvt
{
    public PVPRoleInfo serverroleId0;
    public PVPRoleInfo serverroleId1;
    /// <summary>
    /// An enum value taken as given, with no range check.
    /// </summary>
    public MiracleEnumType.PVPInstanceKillLevel pVPInstanceKillLevel;
    public MiracleCmdPVPInstance_UpdateEndEvt(PVPRoleInfo serverroleId0, PVPRoleInfo serverroleId1, MiracleEnumType.PVPInstanceKillLevel pVPInstanceKillLevel)
    {
        this.serverroleId0 = serverroleId0;
        this.serverroleId1 = serverroleId1;
        this.pVPInstanceKillLevel = pVPInstanceKillLevel;
    }
}
public class MiracleCmdPVPInstance_UpdatemaxComKillCountEvt
{
    public PVPRoleInfo roleInfo;
    public MiracleCmdPVPInstance_UpdatemaxComKillCountEvt(PVPRoleInfo serverInfo)
    {
        roleInfo = serverInfo;
    }
}
public class MiracleCmdPVPInstance_UpdateResAreaInfoNtf
{

}
/// <summary>
/// Carries only a monster id and no Proto message.
/// </summary>
public class MiracleCmdPVPInstance_UpdateResAreaCampNtf
{
    public int monsterId;
    public MiracleCmdPVPInstance_UpdateResAreaCampNtf(int monsterId)
    {
        this.monsterId = monsterId;
    }
}
public class MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt
{

}
/// <summary>
/// Wraps a CmdPVPInstanceUpdateTargetNtf in ntf, like the other message wrappers here.
/// </summary>
public class MiracleCmdPVPInstance_UpdateTargetNtfEvt
{
    public Proto.CmdPVPInstanceUpdateTargetNtf ntf;
    public MiracleCmdPVPInstance_UpdateTargetNtfEvt(Proto.CmdPVPInstanceUpdateTargetNtf ntf)
    {
        this.ntf = ntf;
    }
}
