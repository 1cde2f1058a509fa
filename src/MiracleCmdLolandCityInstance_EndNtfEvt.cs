/*
 * Wraps a CmdLuoLanInstanceEndNtf message in a public ntf field set by the constructor.
 */
using Proto;

public class MiracleCmdLolandCityInstance_EndNtfEvt
{
    public Proto.CmdLuoLanInstanceEndNtf ntf;
    public MiracleCmdLolandCityInstance_EndNtfEvt(Proto.CmdLuoLanInstanceEndNtf ntf)
    {
        this.ntf = ntf;
    }
}
