/*
 * Serializes the request into a MemoryStream with protobuf-net, copies the bytes as the body, and
 * returns the packet MakePacket builds for CMD_ARENA_INSTANCE_RESETDEFEATCD_REQ.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ArenaResetCDMessage : Message<ArenaResetCDMessage>
{
    public override byte[] GetData<CmdArenaInstanceResetDefeatCDReq>(CmdArenaInstanceResetDefeatCDReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ARENA_INSTANCE_RESETDEFEATCD_REQ, body);
            return packet;
        }
    }
}
