/*
 * Packs a request under CMD_INSTANCE_QUICK_END_REQ: protobuf-net serialization into memory,
 * ToArray for the body, then MakePacket for the returned packet.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class InstanceQuickEndMessage : Message<InstanceQuickEndMessage>
{
    public override byte[] GetData<CmdInstanceQuickEndReq>(CmdInstanceQuickEndReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_INSTANCE_QUICK_END_REQ, body);
            return packet;
        }
    }
}
