/*
 * Wraps six CmdDragonFightIns server messages, one class each, so a receiver can take the message
 * from a public ntf field set once in the constructor. None of these classes checks or copies the
 * message, so a null passed in stays null.
 */
using Proto;

public class MiracleCmdDragonFightIns_GetRankResEvt
{
    public Proto.CmdDragonFightInsGetRankRes ntf;
    public MiracleCmdDragonFightIns_GetRankResEvt(Proto.CmdDragonFightInsGetRankRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdDragonFightIns_EnterInsResEvt
{
    public Proto.CmdDragonFightInsEnterInsRes ntf;
    public MiracleCmdDragonFightIns_EnterInsResEvt(Proto.CmdDragonFightInsEnterInsRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdDragonFightIns_InsResultNtfEvt
{
    public Proto.CmdDragonFightInsInsResultNtf ntf;
    public MiracleCmdDragonFightIns_InsResultNtfEvt(Proto.CmdDragonFightInsInsResultNtf ntf)
    {
        this.ntf = ntf;
    }
}
/// <summary>
/// Same shape as the rank wrapper above, but holds a CmdDragonFightInsGetMyRankRes instead.
/// </summary>
public class MiracleCmdDragonFightIns_GetMyRankResEvt
{
    public Proto.CmdDragonFightInsGetMyRankRes ntf;
    public MiracleCmdDragonFightIns_GetMyRankResEvt(Proto.CmdDragonFightInsGetMyRankRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdDragonFightIns_ConKillNtfEvt
{
    public Proto.CmdDragonFightInsConKillNtf ntf;
    public MiracleCmdDragonFightIns_ConKillNtfEvt(Proto.CmdDragonFightInsConKillNtf ntf)
    {
        this.ntf = ntf;
    }
}
/// <summary>
/// Holds a CmdDragonFightInsRendezvousNtf; like the others, it stores the message without touching
/// its contents.
/// </summary>
public class MiracleCmdDragonFightIns_RendezvousNtfEvt
{
    public Proto.CmdDragonFightInsRendezvousNtf ntf;
    public MiracleCmdDragonFightIns_RendezvousNtfEvt(Proto.CmdDragonFightInsRendezvousNtf ntf)
    {
        this.ntf = ntf;
    }
}
