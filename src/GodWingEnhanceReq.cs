/*
 * Packs a god-wing enhance request: protobuf-net writes it into a memory stream, and MessageHelper
 * frames the body under CMD_GOD_WING_ENHANCE_REQ.
 */
using Net;
using Proto;
using System.IO;

public class GodWingEnhanceReq: Message<GodWingEnhanceReq>
{
    public override byte[] GetData<CmdGodWing_EnhanceReq>(CmdGodWing_EnhanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            // ToArray copies out only the bytes actually written.
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_GOD_WING_ENHANCE_REQ, body);
            return bytes;
        }
    }
}
