/*
 * Sends activity-instance requests to the server: each method fills a protobuf request, has a
 * Message singleton encode it, and passes the bytes to NetClient.SendData with true.
 */
using Net;
using Proto;

public class MiracleActivityTrainInstanceMessage : Singleton<MiracleActivityTrainInstanceMessage>
{
    /// <summary>
    /// The layer defaults to 1 when a caller gives only the instance id.
    /// </summary>
    public void SendCmdActivityInstanceEnterReq(int insInfoId,int layer = 1)
    {
        CmdActivityInstanceEnterReq req = new CmdActivityInstanceEnterReq();
        req.insInfoId = insInfoId;
        req.layer = layer;
        byte[] bytes = Message<EnterEventInstace>.Instance.GetData(req);
        NetClient.Instance.SendData(bytes, true);
    }

    public void SendCmdActivityInstanceTrainShopBuyItemReq(int id)
    {
        CmdActivityInstanceTrainShopBuyItemReq req = new CmdActivityInstanceTrainShopBuyItemReq();
        req.id = id;
        byte[] bytes = Message<ActivityInstanceTrainShopBuyItemReqMessage>.Instance.GetData(req);
        NetClient.Instance.SendData(bytes, true);
    }
}
