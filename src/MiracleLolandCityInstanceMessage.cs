/// <summary>
/// Keeps the last enter notice and rank result for the LuoLan instance, and sends four client
/// requests. Both properties create an empty message on the first read while their field is null,
/// so a read returns an object even right after null is assigned through the setter. Each send
/// method builds its request and sets the mark where one is given. It then turns the request into
/// bytes through the matching Message wrapper and passes them to NetClient.SendData with true. None
/// of the send methods read or change the stored notice or rank result.
/// </summary>
public class MiracleLolandCityInstanceMessage : Singleton<MiracleLolandCityInstanceMessage>
{
    private Proto.CmdLuoLanInstanceEnterNtf _LuoLanInstanceInfo;
    private Proto.CmdLuoLanInstanceRankRes _LuoLanInstanceRankInfo;

    // Properties
    public Proto.CmdLuoLanInstanceEnterNtf LuoLanInstanceInfo
    {
        get
        {
            if ((this._LuoLanInstanceInfo == null))
            {
                this._LuoLanInstanceInfo = new Proto.CmdLuoLanInstanceEnterNtf();
            }
            return this._LuoLanInstanceInfo;
        }
        set
        {
            this._LuoLanInstanceInfo = value;
        }
    }

    public Proto.CmdLuoLanInstanceRankRes LuoLanInstanceRankInfo
    {
        get
        {
            if ((this._LuoLanInstanceRankInfo == null))
            {
                this._LuoLanInstanceRankInfo = new Proto.CmdLuoLanInstanceRankRes();
            }
            return this._LuoLanInstanceRankInfo;
        }
        set
        {
            this._LuoLanInstanceRankInfo = value;
        }
    }

    // Methods
    public void SendCmdLuoLanInstanceEnterReq()
    {
        Proto.CmdLuoLanInstanceEnterReq cmd = new Proto.CmdLuoLanInstanceEnterReq();
        byte[] data = Message<LuoLanInstanceEnterReq>.Instance.GetData(cmd);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdLuoLanInstanceMarkReq(int mark)
    {
        Proto.CmdLuoLanInstanceMarkReq req;
        req = new Proto.CmdLuoLanInstanceMarkReq();
        req.mark = mark;
        byte[] data = Message<LuoLanInstanceMarkReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdLuoLanInstanceMiniInfoReq()
    {
        Proto.CmdLuoLanInstanceMiniInfoReq req;
        req = new Proto.CmdLuoLanInstanceMiniInfoReq();
        byte[] data = Message<LuoLanInstanceMiniInfoReq>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SendCmdLuoLanInstanceRankReq()
    {
        Proto.CmdLuoLanInstanceRankReq cmd = new Proto.CmdLuoLanInstanceRankReq();
        byte[] data = Message<LuoLanInstanceRankReq>.Instance.GetData(cmd);
        Net.NetClient.Instance.SendData(data, true);
    }
}
