/*
 * Produces the packet for a seven-achieve reward claim: the request is protobuf-serialized into
 * memory and framed by MessageHelper under CMD_SEVEN_ACHIEVE_GET_REQ.
 */
using Net;
using Proto;
using System.IO;

public class SevenAchieveGiftMessage : Message<SevenAchieveGiftMessage>
{
    public override byte[] GetData<CmdSevenAchieveGetReq>(CmdSevenAchieveGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_SEVEN_ACHIEVE_GET_REQ, body);
            return bytes;
        }
    }
}
