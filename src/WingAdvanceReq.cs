/*
 * Turns a wing advance request into a packet: protobuf-net writes it to memory, and MakePacket
 * frames it with CMD_WING_ADVANCE_REQ.
 */
using Net;
using Proto;
using System.IO;

public class WingAdvanceReq : Message<WingAdvanceReq>
{
    public override byte[] GetData<CmdWing_AdvanceReq>(CmdWing_AdvanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_WING_ADVANCE_REQ, body);
            return bytes;
        }
    }
}
