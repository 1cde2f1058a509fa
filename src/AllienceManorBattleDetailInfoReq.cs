/*
 * Turns a request into a network packet: protobuf-net writes it to a MemoryStream, ToArray copies
 * the body, and MakePacket wraps it under CMD_GUILD_MANOR_DETAILINFO_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class AllienceManorBattleDetailInfoReq : Message<AllienceManorBattleDetailInfoReq>
{
    public override byte[] GetData<CmdGuildManor_DetailInfoReq>(CmdGuildManor_DetailInfoReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_GUILD_MANOR_DETAILINFO_REQ, body);
            return packet;
        }
    }
}
