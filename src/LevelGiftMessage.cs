/*
 * Encodes a level-gift claim request for sending: protobuf-net serializes it, and
 * MessageHelper.MakePacket combines the body with CMD_LEVEL_GIFT_GET_REQ.
 */
using Net;
using Proto;
using System.IO;

public class LevelGiftMessage : Message<LevelGiftMessage>
{
    public override byte[] GetData<CmdLevelGiftGetReq>(CmdLevelGiftGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_LEVEL_GIFT_GET_REQ, body);
            return bytes;
        }
    }
}
