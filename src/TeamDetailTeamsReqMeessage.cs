/*
 * Encodes a team detail request, passing its protobuf body with CMD_TEAM_DETAIL_TEAMS_REQ to
 * MakePacket.
 */
using Net;
using Proto;
using System.IO;

public class TeamDetailTeamsReqMeessage : Message<TeamDetailTeamsReqMeessage>
{
    public override byte[] GetData<CmdTeamDetailTeamsReq>(CmdTeamDetailTeamsReq req)
    {
        // The using block disposes the stream once the packet is built and returned.
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_DETAIL_TEAMS_REQ, body);
            return bytes;
        }
    }
}
