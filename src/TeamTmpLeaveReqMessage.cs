/*
 * Builds the packet for a temporary team leave request: protobuf-net serializes it, and
 * MessageHelper frames the body with CMD_TEAM_TMP_LEAVE_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TeamTmpLeaveReqMessage : Message<TeamTmpLeaveReqMessage>
{
    public override byte[] GetData<CmdTeamTmpLeaveReq>(CmdTeamTmpLeaveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_TMP_LEAVE_REQ, body);
            return bytes;
        }
    }
}
