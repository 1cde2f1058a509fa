/*
 * Serializes the request with protobuf-net, takes the MemoryStream's bytes as the body, and
 * returns MessageHelper's packet tagged with CMD_TALENT_RESET_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class TalentResetTalentPointReq : Message<TalentResetTalentPointReq>
{
    public override byte[] GetData<CmdTalent_ResetTalentPointReq>(CmdTalent_ResetTalentPointReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TALENT_RESET_REQ, body);
            return packet;
        }
    }
}
