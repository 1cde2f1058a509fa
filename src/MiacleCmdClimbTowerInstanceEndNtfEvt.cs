/*
 * Wraps one CmdClimbTowerInstanceEndNtf message in a private field set by the constructor.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceEndNtfEvt
{
    Proto.CmdClimbTowerInstanceEndNtf data;
    public MiacleCmdClimbTowerInstanceEndNtfEvt(Proto.CmdClimbTowerInstanceEndNtf data)
    {
        this.data = data;
    }
}
