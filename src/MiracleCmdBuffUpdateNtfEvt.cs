/// <summary>
/// Carries one updated buff with the target id and actor kind, in the same shape as the buff add
/// event.
/// </summary>
public class MiracleCmdBuffUpdateNtfEvt
{
    public ulong targetId;
    public CBuffData cbBuff;
    public MiracleEnumType.ActorEnum actorEnum;
    public MiracleCmdBuffUpdateNtfEvt(CBuffData cbBuff, ulong targetId, MiracleEnumType.ActorEnum actorEnum)
    {
        this.cbBuff = cbBuff;
        this.targetId = targetId;
        this.actorEnum = actorEnum;
    }
}
