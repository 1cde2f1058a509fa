/*
 * Declares three empty team event types and one that wraps a CmdTeamInstanceStepEndNtf message in
 * its ntf field.
 */
using Proto;

public class MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt
{

}
public class MiracleCmdTeamInstanceStepEndNtfEvt
{
    public Proto.CmdTeamInstanceStepEndNtf ntf;
    public MiracleCmdTeamInstanceStepEndNtfEvt(Proto.CmdTeamInstanceStepEndNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdTeamResponseInviteToTeamEvt
{

}
public class MiracleTeamInstanceMemberMinLevelFailed
{

}
