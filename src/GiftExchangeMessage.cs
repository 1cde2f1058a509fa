/*
 * Serializes a gift-bag exchange request with protobuf-net, then hands the body to
 * MessageHelper.MakePacket with CMD_GIFT_BAG_EXCHANGE_REQ and returns the framed bytes.
 */
using Net;
using Proto;
using System.IO;

public class GiftExchangeMessage : Message<GiftExchangeMessage>
{
    public override byte[] GetData<CmdGiftBagExchangeReq>(CmdGiftBagExchangeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_GIFT_BAG_EXCHANGE_REQ, body);
            return bytes;
        }
    }
}
