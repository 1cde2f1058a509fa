/*
 * Packs a request under CMD_TALENT_OPERATE_REQ: protobuf-net serialization, ToArray for the body,
 * then MessageHelper.MakePacket for the returned packet.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class TalentOperateReq : Message<TalentOperateReq>
{
    public override byte[] GetData<CmdTalent_OperateReq>(CmdTalent_OperateReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TALENT_OPERATE_REQ, body);
            return packet;
        }
    }
}
