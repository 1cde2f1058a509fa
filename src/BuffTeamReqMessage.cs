/*
 * Packs a request for CMD_BUFF_TEAM_REQ: protobuf-net serializes it, ToArray copies the body, and
 * MessageHelper.MakePacket returns the packet.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class BuffTeamReqMessage : Message<BuffTeamReqMessage>
{
    public override byte[] GetData<CmdBuffTeamReq>(CmdBuffTeamReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_BUFF_TEAM_REQ, body);
            return packet;
        }
    }
}
