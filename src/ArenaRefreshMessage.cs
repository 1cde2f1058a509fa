/*
 * Wraps a protobuf-net-serialized request in a packet under CMD_ARENA_INSTANCE_REFRESH_REQ; the
 * MemoryStream is disposed once ToArray has copied the body out.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ArenaRefreshMessage : Message<ArenaRefreshMessage>
{
    public override byte[] GetData<CmdArenaInstanceRefreshReq>(CmdArenaInstanceRefreshReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ARENA_INSTANCE_REFRESH_REQ, body);
            return packet;
        }
    }
}
