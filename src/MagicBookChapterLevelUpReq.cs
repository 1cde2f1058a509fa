/*
 * Produces the CMD_MAGICBOOK_CHAPTERLEVELUP_REQ packet: protobuf-net writes the request into a
 * MemoryStream, ToArray copies the body, and MessageHelper.MakePacket frames it.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookChapterLevelUpReq : Message<MagicBookChapterLevelUpReq>
{
    public override byte[] GetData<CmdMagicBook_ChapterLevelUpReq>(CmdMagicBook_ChapterLevelUpReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_CHAPTERLEVELUP_REQ, body);
            return packet;
        }
    }
}
