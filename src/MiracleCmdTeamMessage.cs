/*
 * Two team event types wrap Proto messages in an ntf field and one is empty.
 * MiracleCmdTeamDetailTeamsResEvt has two public fields and no constructor.
 */
using Proto;

public class MiracleCmdTeamAnnounceInveiteResEvt
{
    public Proto.CmdTeamAnnounceInveiteNtf ntf;
    public MiracleCmdTeamAnnounceInveiteResEvt(Proto.CmdTeamAnnounceInveiteNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdTeamCancelSearchResEvt
{

}
public class MiracleCmdTeamChangeTeamInfoNtfEvt
{
    public Proto.CmdTeamChangeTeamInfoNtf ntf;
    public MiracleCmdTeamChangeTeamInfoNtfEvt(Proto.CmdTeamChangeTeamInfoNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdTeamDetailTeamsResEvt
{
    /// <summary>
    /// No constructor sets these fields, so whoever creates the event must assign them.
    /// </summary>
    public int targetId;
    public bool op;
}
