/*
 * Declares three empty event types, plus MiracleCmdMeleeInstance_KillNtfEvt, which wraps a
 * CmdMeleeInstanceKillNtf message in its ntf field.
 */
using Proto;

public class MiracleCmdMeleeInstance_EndNtfEvt
{

}
public class MiracleCmdMeleeInstance_EnterNtfEvt
{

}

public class MiracleCmdMeleeInstance_KillNtfEvt
{
    public Proto.CmdMeleeInstanceKillNtf ntf;
    public MiracleCmdMeleeInstance_KillNtfEvt(Proto.CmdMeleeInstanceKillNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdMeleeInstance_RewardGetResEvt
{
}
