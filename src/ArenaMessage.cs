/*
 * Produces the packet for CMD_ARENA_INSTANCE_LIST_REQ: the request is written by protobuf-net into
 * a MemoryStream, copied out, and wrapped by MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class ArenaMessage : Message<ArenaMessage>
{
    public override byte[] GetData<CmdArenaInstanceListReq>(CmdArenaInstanceListReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ARENA_INSTANCE_LIST_REQ, body);
            return packet;
        }
    }
}
