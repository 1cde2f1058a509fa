/*
 * Wraps a CmdClimbTowerInstanceGetDailyPrizeRes message in a public data field that receivers of
 * this object can read.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt
{
    public Proto.CmdClimbTowerInstanceGetDailyPrizeRes data;
    public MiacleCmdClimbTowerInstanceGetDailyPrizeResEvt(Proto.CmdClimbTowerInstanceGetDailyPrizeRes data)
    {
        this.data = data;
    }
}
