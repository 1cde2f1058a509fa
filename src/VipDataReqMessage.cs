/*
 * Encodes a VIP data request into packet bytes: the protobuf body comes first, then framing under
 * CMD_VIP_DATA_REQ.
 */
using Net;
using Proto;
using System.IO;

public class VipDataReqMessage : Message<VipDataReqMessage>
{
    public override byte[] GetData<CmdVipDataReq>(CmdVipDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            // Copies out only what was written.
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_VIP_DATA_REQ, body);
            return bytes;
        }
    }
}
