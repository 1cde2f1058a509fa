/*
 * Wraps one CmdClimbTowerInstanceEnterRes message in a private field set by the constructor.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceEnterResEvt
{
    Proto.CmdClimbTowerInstanceEnterRes data;
    public MiacleCmdClimbTowerInstanceEnterResEvt(Proto.CmdClimbTowerInstanceEnterRes data)
    {
        this.data = data;
    }
}
