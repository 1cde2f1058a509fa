/// <summary>
/// Carries one added buff, the id of the actor it applies to and that actor's kind.
/// </summary>
public class MiracleCmdBuffAddNtfEvt
{
    public ulong targetId;
    public CBuffData cbBuff;
    public MiracleEnumType.ActorEnum actorEnum;

    public MiracleCmdBuffAddNtfEvt(CBuffData cbBuff, ulong targetId, MiracleEnumType.ActorEnum actorEnum)
    {
        this.cbBuff = cbBuff;
        this.targetId = targetId;
        this.actorEnum = actorEnum;
    }
}
