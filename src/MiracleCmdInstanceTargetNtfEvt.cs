/*
 * Wraps a CmdInstanceTargetNtf message in a public ntf field.
 */
using Proto;

public class MiracleCmdInstanceTargetNtfEvt
{
    public Proto.CmdInstanceTargetNtf ntf;
    public MiracleCmdInstanceTargetNtfEvt(Proto.CmdInstanceTargetNtf ntf)
    {
        this.ntf = ntf;
    }
}
