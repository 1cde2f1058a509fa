/*
 * Wraps a CmdMatchInstanceMatchResultNtf message in a public ntf field set by the constructor.
 */
using Proto;

public class MiracleCmdMatchInstanceMatchResultNtfEvt
{
    public Proto.CmdMatchInstanceMatchResultNtf ntf;
    public MiracleCmdMatchInstanceMatchResultNtfEvt(Proto.CmdMatchInstanceMatchResultNtf ntf)
    {
        this.ntf = ntf;
    }
}
