/*
 * Wraps one CmdClimbTowerInstanceSweepDataUpdateNtf message in a private field that only the
 * constructor sets.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceSweepDataUpdateNtfEvt
{
    Proto.CmdClimbTowerInstanceSweepDataUpdateNtf data;
    public MiacleCmdClimbTowerInstanceSweepDataUpdateNtfEvt(Proto.CmdClimbTowerInstanceSweepDataUpdateNtf data)
    {
        this.data = data;
    }
}
