/*
 * Wraps one CmdClimbTowerInstanceGetSweepAwardRes message in a private field that only the
 * constructor sets.
 */
using Proto;

public class MiacleCmdClimbTowerInstanceGetSweepAwardResEvt
{
    Proto.CmdClimbTowerInstanceGetSweepAwardRes data;
    public MiacleCmdClimbTowerInstanceGetSweepAwardResEvt(Proto.CmdClimbTowerInstanceGetSweepAwardRes data)
    {
        this.data = data;
    }
}
