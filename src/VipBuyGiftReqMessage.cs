/*
 * Serializes a VIP gift purchase request with protobuf-net, then MessageHelper frames the body
 * with CMD_VIP_BUY_GIFT_REQ into the returned packet.
 */
using Net;
using Proto;
using System.IO;

public class VipBuyGiftReqMessage : Message<VipBuyGiftReqMessage>
{
    public override byte[] GetData<CmdVipBuyGiftReq>(CmdVipBuyGiftReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_VIP_BUY_GIFT_REQ, body);
            return bytes;

        }
    }
}
