/// <summary>
/// Leaving a match zeroes the stored instance type, info id, role count and creation time, and
/// clears the hero's in-match flag. A leave request is sent as well only when isSendMsg is true.
/// </summary>
public class MiracleMatchMessage : Singleton<MiracleMatchMessage>
{
    public int insType;
    public int insInfoId;
    public uint curRoleNum;
    public uint createTime;

    public void MatchConfirmExit(bool isSendMsg)
    {
        this.insType = 0;
        this.insInfoId = 0;
        this.curRoleNum = 0;
        this.createTime = 0;
        Singleton<MiracleHero>.Instance.OnLineHeroRole.isInMatch = false;
        if (isSendMsg)
        {
            Proto.CmdMatchInstanceLeaveMatchReq req;
            req = new Proto.CmdMatchInstanceLeaveMatchReq();
            byte[] data = Message<LeaveMatchReqMessage>.Instance.GetData(req);
            Net.NetClient.Instance.SendData(data, true);
        }
    }
}
