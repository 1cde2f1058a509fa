/*
 * Wraps one CmdClimbTowerInstanceDataNtf message in a private field set by the constructor.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceDataNtfEvt
{
    Proto.CmdClimbTowerInstanceDataNtf data;
    public MiacleCmdClimbTowerInstanceDataNtfEvt(Proto.CmdClimbTowerInstanceDataNtf data)
    {
        this.data = data;
    }
}
