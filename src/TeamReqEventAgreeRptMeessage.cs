/*
 * Turns a team request-event agree report into packet bytes by protobuf-serializing it and framing
 * the result under CMD_TEAM_REQ_EVENT_AGREE_RPT with MessageHelper.
 */
using Net;
using Proto;
using System.IO;

public class TeamReqEventAgreeRptMeessage : Message<TeamReqEventAgreeRptMeessage>
{
    public override byte[] GetData<CmdTeamReqEventAgreeRpt>(CmdTeamReqEventAgreeRpt req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_TEAM_REQ_EVENT_AGREE_RPT, body);
            return bytes;
        }
    }
}
