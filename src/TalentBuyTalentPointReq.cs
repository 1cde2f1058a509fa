/*
 * Serializes the request with protobuf-net into a MemoryStream, copies the bytes as the body, and
 * returns the packet built under CMD_TALENT_BUYTALENTPOINT_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class TalentBuyTalentPointReq  : Message<TalentBuyTalentPointReq>
{
     public override byte[] GetData<CmdTalent_BuyTalentPointReq>(CmdTalent_BuyTalentPointReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_TALENT_BUYTALENTPOINT_REQ, body);
            return packet;
        }
    }
}
