/*
 * Declares team event types with no fields, so subscribers can tell them apart only by their type.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;

public class MiracleCmdTeamLeaderStartSearchResEvt
{

}

public class MiracleCmdTeamRefreshNearTeamResEvt
{
    public MiracleCmdTeamRefreshNearTeamResEvt(Proto.CmdTeamRefreshNearTeamRes res)
    {
        
    }
}

public class MiracleCmdTeamStartSearchResEvt
{

}

public class MiracleTeamErrorTeamInstance_DayTimesFailedEvt
{

}

public class MiracleTeamStatusNtfEvt
{

}
