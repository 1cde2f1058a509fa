/*
 * Packs a request for CMD_ATTR_RESETPOINT_REQ: protobuf-net serialization into a MemoryStream,
 * ToArray for the body, then MessageHelper.MakePacket for the packet.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class AttrClearPointMessage : Message<AttrClearPointMessage>
{
    public override byte[] GetData<CmdAttrResetPointReq>(CmdAttrResetPointReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_RESETPOINT_REQ, body);
            return packet;
        }
    }
}
