/*
 * Turns a request into a packet for CMD_ATTR_ALLOCPOINT_REQ: protobuf-net writes it to memory,
 * ToArray yields the body, MakePacket frames it.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class AttrAllocPointMessage : Message<AttrAllocPointMessage>
{
    public override byte[] GetData<CmdAttrAllocPointReq>(CmdAttrAllocPointReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_ALLOCPOINT_REQ, body);
            return packet;
        }
    }
}
