/*
 * Serializes the request with protobuf-net, takes the stream's bytes as the body, and returns
 * MessageHelper's packet tagged with CMD_ARENA_INSTANCE_ENTER_REQ.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ArenaEnterMessage : Message<ArenaEnterMessage>
{
    public override byte[] GetData<CmdArenaInstanceEnterReq>(CmdArenaInstanceEnterReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ARENA_INSTANCE_ENTER_REQ, body);
            return packet;
        }
    }
}
