/*
 * Serializes the request with protobuf-net into a MemoryStream, copies the bytes as the body, and
 * returns the packet MessageHelper builds under CMD_MAGICBOOK_CHAPTERDECOMPOSE_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookChapterDecomposeReq : Message<MagicBookChapterDecomposeReq>
{
    public override byte[] GetData<CmdMagicBook_ChapterDecomposeReq>(CmdMagicBook_ChapterDecomposeReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_CHAPTERDECOMPOSE_REQ, body);
            return packet;
        }
    }
}
