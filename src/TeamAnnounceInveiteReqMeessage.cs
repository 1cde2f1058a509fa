/*
 * Builds the packet for a team announce invite: protobuf-net writes the request into a memory
 * stream, whose bytes MessageHelper frames with CMD_TEAM_ANNOUNCE_INVEITE.
 */
using Net;
using Proto;
using System.IO;

public class TeamAnnounceInveiteReqMeessage : Message<TeamAnnounceInveiteReqMeessage>
{
    public override byte[] GetData<CmdTeamAnnounceInveite>(CmdTeamAnnounceInveite req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_ANNOUNCE_INVEITE, body);
            return bytes;
        }
    }
}
