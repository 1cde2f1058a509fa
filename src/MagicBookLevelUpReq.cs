/*
 * Serializes the request with protobuf-net, takes the stream's bytes as the body, and returns
 * MessageHelper's packet tagged CMD_MAGICBOOK_LEVELUP_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookLevelUpReq : Message<MagicBookLevelUpReq>
{
    public override byte[] GetData<CmdMagicBook_LevelUpReq>(CmdMagicBook_LevelUpReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_LEVELUP_REQ, body);
            return packet;
        }
    }
}
