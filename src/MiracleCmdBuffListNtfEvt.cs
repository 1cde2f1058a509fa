/*
 * Carries a list of buffs for one target, together with its id and actor kind. The list reference
 * is stored as given, not copied.
 */
using System.Collections.Generic;

public class MiracleCmdBuffListNtfEvt
{
    public ulong targetId;
    public MiracleEnumType.ActorEnum actorEnum;
    public List<CBuffData> buffDatas;

    public MiracleCmdBuffListNtfEvt(List<CBuffData> buffDatas, ulong targetId, MiracleEnumType.ActorEnum actorEnum)
    {
        this.buffDatas = buffDatas;
        this.targetId = targetId;
        this.actorEnum = actorEnum;
    }
}
