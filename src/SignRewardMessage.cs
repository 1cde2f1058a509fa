/*
 * Encodes a sign reward request into a packet tagged CMD_SIGN_REWARD_REQ, serializing with
 * protobuf-net first and then framing through MessageHelper.
 */
using Net;
using Proto;
using System.IO;

public class SignRewardMessage : Message<SignRewardMessage>
{
    public override byte[] GetData<CmdSignRewardReq>(CmdSignRewardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_SIGN_REWARD_REQ, body);
            return bytes;
        }
    }
}
