/*
 * Wraps a protobuf-net-serialized request in a packet for CMD_MAGICBOOK_CHAPTERENCHANT_REQ; the
 * stream is disposed once ToArray has copied the body out.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookChapterEnchantReq : Message<MagicBookChapterEnchantReq>
{
    public override byte[] GetData<CmdMagicBook_ChapterEnchantReq>(CmdMagicBook_ChapterEnchantReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_CHAPTERENCHANT_REQ, body);
            return packet;
        }
    }
}
