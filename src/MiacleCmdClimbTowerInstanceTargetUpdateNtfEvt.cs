/*
 * Wraps a CmdClimbTowerInstanceTargetUpdateNtf message in a public data field that receivers of
 * this object can read.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt
{
    public Proto.CmdClimbTowerInstanceTargetUpdateNtf data;
    public MiacleCmdClimbTowerInstanceTargetUpdateNtfEvt(Proto.CmdClimbTowerInstanceTargetUpdateNtf data)
    {
        this.data = data;
    }
}
