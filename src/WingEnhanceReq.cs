/*
 * Serializes a wing enhance request with protobuf-net and passes the body with
 * CMD_WING_ENHANCE_REQ to MessageHelper for framing.
 */
using Net;
using Proto;
using System.IO;

public class WingEnhanceReq : Message<WingEnhanceReq>
{
    public override byte[] GetData<CmdWing_EnhanceReq>(CmdWing_EnhanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_WING_ENHANCE_REQ, body);
            return bytes;
        }
    }
}
