/*
 * Turns a seven-reward claim request into packet bytes: protobuf-net serializes it into memory,
 * and MessageHelper frames the body under CMD_SEVEN_REWARD_GET_REQ.
 */
using Net;
using Proto;
using System.IO;

public class DayGiftMessage : Message<DayGiftMessage>
{
    public override byte[] GetData<CmdSevenRewardGetReq>(CmdSevenRewardGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_SEVEN_REWARD_GET_REQ, body);
            return bytes;
        }
    }
}
