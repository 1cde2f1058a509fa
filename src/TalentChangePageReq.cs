/*
 * Builds the CMD_TALENT_CHANGEPAGE_REQ packet by serializing the request with protobuf-net,
 * copying the stream bytes, and passing them to MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class TalentChangePageReq : Message<TalentChangePageReq>  
{
    public override byte[] GetData<CmdTalent_ChangePageReq>(CmdTalent_ChangePageReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TALENT_CHANGEPAGE_REQ, body);
            return packet;
        }
    }
}
