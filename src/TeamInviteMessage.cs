/*
 * Wraps a protobuf-net-serialized request in a packet for CMD_TEAM_INVITE_TO_TEAM_REQ; the stream
 * is disposed after ToArray copies the body.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class TeamInviteMessage : Message<TeamInviteMessage>
{
    public override byte[] GetData<CmdTeamInviteToTeamReq>(CmdTeamInviteToTeamReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TEAM_INVITE_TO_TEAM_REQ, body);
            return packet;
        }
    }
}
