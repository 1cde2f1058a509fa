/*
 * Packs a request under CMD_ARENA_INSTANCE_BUYTIMES_REQ: protobuf-net serializes it into a
 * MemoryStream, ToArray takes the body, and MessageHelper.MakePacket returns the finished packet.
 */
using UnityEngine;
using Net;
using ProtoBuf;
using System.IO;

public class ArenaBuyTimesReqMessage : Message<ArenaBuyTimesReqMessage>
{
    public override byte[] GetData<CmdArenaInstanceBuyTimesReq>(CmdArenaInstanceBuyTimesReq req)
    {
        using(MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ARENA_INSTANCE_BUYTIMES_REQ, body);
            return packet;
        }
    }
}
