/*
 * Builds the packet for a wing activation request by protobuf-serializing it and framing the body
 * under CMD_WING_ACTIVE_REQ.
 */
using Net;
using Proto;
using System.IO;

public class WingActiveReq : Message<WingActiveReq>
{
    public override byte[] GetData<CmdWing_ActiveReq>(CmdWing_ActiveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_WING_ACTIVE_REQ, body);
            return bytes;
        }
    }
}
