/*
 * Wraps one CmdClimbTowerInstanceSweepRes message in a private field set by the constructor.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceSweepResEvt
{
    Proto.CmdClimbTowerInstanceSweepRes data;
    public MiacleCmdClimbTowerInstanceSweepResEvt(Proto.CmdClimbTowerInstanceSweepRes data)
    {
        this.data = data;
    }
}
