/*
 * Wraps a CmdClimbTowerInstanceRecordUpdateNtf message in a public data field that receivers of
 * this object can read.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt
{
    public Proto.CmdClimbTowerInstanceRecordUpdateNtf data;
    public MiacleCmdClimbTowerInstanceRecordUpdateNtfEvt(Proto.CmdClimbTowerInstanceRecordUpdateNtf data)
    {
        this.data = data;
    }
}
