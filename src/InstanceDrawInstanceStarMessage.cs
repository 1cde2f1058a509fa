/*
 * Turns a request into a packet for CMD_INSTANCE_DRAW_INSTANCE_STAR_REQ: protobuf-net writes it to
 * a MemoryStream, ToArray copies the body, MakePacket frames it.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class InstanceDrawInstanceStarMessage : Message<InstanceDrawInstanceStarMessage>
{
    public override byte[] GetData<CmdInstanceDrawInstanceStarReq>(CmdInstanceDrawInstanceStarReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_INSTANCE_DRAW_INSTANCE_STAR_REQ, body);
            return packet;
        }
    }
}
