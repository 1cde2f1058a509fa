/*
 * Carries the instance ids of buffs removed from one target, plus its id and actor kind.
 * RefreshBuff defaults to true unless the caller passes false.
 */
using System.Collections.Generic;

public class MiracleCmdBuffRemoveNtfEvt
{
    public MiracleEnumType.ActorEnum actorEnum;
    public ulong targetId;
    public List<ulong> insIds;
    public bool RefreshBuff;
    public MiracleCmdBuffRemoveNtfEvt(List<ulong> insIds, ulong targetId, MiracleEnumType.ActorEnum actorEnum, bool refreshBuff = true)
    {
        this.insIds = insIds;
        this.targetId = targetId;
        this.actorEnum = actorEnum;
        RefreshBuff = refreshBuff;
    }
}
