/*
 * Wraps a CmdClimbTowerInstanceModeDataUpdateNtf message in a public data field that receivers of
 * this object can read.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt
{
    public Proto.CmdClimbTowerInstanceModeDataUpdateNtf data;
    public MiacleCmdClimbTowerInstanceModeDataUpdateNtfEvt(Proto.CmdClimbTowerInstanceModeDataUpdateNtf data)
    {
        this.data = data;
    }
}
