/*
 * Serializes a team request-event request with protobuf-net and returns the body framed by
 * MessageHelper under CMD_TEAM_REQ_EVENT_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TeamReqEventReqMeessage : Message<TeamReqEventReqMeessage>
{
    public override byte[] GetData<CmdTeamReqEventReq>(CmdTeamReqEventReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            // Only the written bytes are copied out.
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_REQ_EVENT_REQ, body);
            return bytes;
        }
    }
}
