/*
 * Builds the packet for a first-charge reward claim by serializing the request with protobuf-net
 * and framing the body under CMD_FC_REWARD_GET_REQ.
 */
using Net;
using Proto;
using System.IO;

public class FirstChargeMessage : Message<FirstChargeMessage>
{
    public override byte[] GetData<CmdFCRewardGetReq>(CmdFCRewardGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_FC_REWARD_GET_REQ, body);
            return bytes;
        }
    }
}
