/*
 * Builds a packet for CMD_GUILD_MANOR_BATTLEREALTIME_REQ by serializing the request with
 * protobuf-net, copying the stream's bytes as the body, and passing both to
 * MessageHelper.MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class AllienceManorBattleRealTimeReq : Message<AllienceManorBattleRealTimeReq>
{
    public override byte[] GetData<CmdGuildManor_BattleRealTimeReq>(CmdGuildManor_BattleRealTimeReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_GUILD_MANOR_BATTLEREALTIME_REQ, body);
            return packet;
        }
    }
}
