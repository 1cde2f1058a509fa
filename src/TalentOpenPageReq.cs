/*
 * Produces the packet for CMD_TALENT_OPENPAGE_REQ: protobuf-net writes the request to memory,
 * ToArray copies the body, MessageHelper.MakePacket frames it.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class TalentOpenPageReq : Message<TalentOpenPageReq>  
{
    public override byte[] GetData<CmdTalent_OpenPageReq>(CmdTalent_OpenPageReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TALENT_OPENPAGE_REQ, body);
            return packet;
        }
    }
}
