/*
 * Wraps eight CmdLuoLanInstance server messages, one per class, each exposed through a public ntf
 * field assigned in the constructor. The class names mix Loland and LuoLan spellings, but every
 * one wraps a CmdLuoLanInstance type, so search by the Proto type name. None of the wrappers
 * validates or copies its message.
 */
using Proto;

/// <summary>
/// Holds a CmdLuoLanInstanceScoreNtf; the class name says UpdateScore while the message type says
/// Score.
/// </summary>
public class MiracleCmdLolandCityInstance_UpdateScoreNtfEvt
{
    public Proto.CmdLuoLanInstanceScoreNtf ntf;
    public MiracleCmdLolandCityInstance_UpdateScoreNtfEvt(Proto.CmdLuoLanInstanceScoreNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdLolandCityInstance_UpdateExpNtfEvt
{
    public Proto.CmdLuoLanInstanceExpNtf ntf;
    public MiracleCmdLolandCityInstance_UpdateExpNtfEvt(Proto.CmdLuoLanInstanceExpNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdLolandCityInstance_UpdateKillNtfEvt
{
    public Proto.CmdLuoLanInstanceKillNtf ntf;
    public MiracleCmdLolandCityInstance_UpdateKillNtfEvt(Proto.CmdLuoLanInstanceKillNtf ntf)
    {
        this.ntf = ntf;
    }
}
/// <summary>
/// From here on the class names use the LuoLan spelling, matching their Proto types.
/// </summary>
public class MiracleCmdLuoLanInstance_StatueBelongNtfEvt
{
    public Proto.CmdLuoLanInstanceStatueBelongNtf ntf;
    public MiracleCmdLuoLanInstance_StatueBelongNtfEvt(Proto.CmdLuoLanInstanceStatueBelongNtf ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdLuoLanInstance_CrownTimeNtfEvt
{
    public Proto.CmdLuoLanInstanceCrownTimeNtf ntf;
    public MiracleCmdLuoLanInstance_CrownTimeNtfEvt(Proto.CmdLuoLanInstanceCrownTimeNtf ntf)
    {
        this.ntf = ntf;
    }
}
/// <summary>
/// Field is still named ntf even though it holds a CmdLuoLanInstanceRankRes response.
/// </summary>
public class MiracleCmdLuoLanInstance_RankResEvt
{
    public Proto.CmdLuoLanInstanceRankRes ntf;
    public MiracleCmdLuoLanInstance_RankResEvt(Proto.CmdLuoLanInstanceRankRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdLuoLanInstance_MarkResEvt
{
    public Proto.CmdLuoLanInstanceMarkRes ntf;
    public MiracleCmdLuoLanInstance_MarkResEvt(Proto.CmdLuoLanInstanceMarkRes ntf)
    {
        this.ntf = ntf;
    }
}
public class MiracleCmdLuoLanInstance_MiniInfoResEvt
{
    public Proto.CmdLuoLanInstanceMiniInfoRes ntf;
    public MiracleCmdLuoLanInstance_MiniInfoResEvt(Proto.CmdLuoLanInstanceMiniInfoRes ntf)
    {
        this.ntf = ntf;
    }
}
