/*
 * Encodes a team leader transfer request into packet bytes; MessageHelper.MakePacket combines the
 * protobuf body with CMD_TEAM_TRANS_LEADER_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TeamTransLeaderReqMeessage : Message<TeamTransLeaderReqMeessage>
{
    public override byte[] GetData<CmdTeamTransLeaderReq>(CmdTeamTransLeaderReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_TRANS_LEADER_REQ, body);
            return bytes;

        }
    }
}
