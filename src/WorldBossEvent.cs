/*
 * Declares world boss events: one holding a damage rank list, one holding a boss id, and one
 * empty.
 */
using Net;
using Proto;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

//请求世界BOSS伤害排行。
public class MiracleWorldBossLastDmgRankEvt
{
    /// <summary>
    /// Keeps the caller's List object itself, not a copy.
    /// </summary>
    public List<WorldBossLastDmgRankEntry> data;
    public MiracleWorldBossLastDmgRankEvt(List<WorldBossLastDmgRankEntry> _data)
    {
        data = _data;
    }
}

public class MiracleAllWorldBossGetBottomPrizeEvt
{

}

public class MiracleOneWorldBossGetBottomPrizeEvt
{
    public int BossID=0;
    public MiracleOneWorldBossGetBottomPrizeEvt(int bossId)
    {
        BossID = bossId;
    }
}
