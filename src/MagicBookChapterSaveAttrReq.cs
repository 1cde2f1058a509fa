/*
 * Turns a request into a packet under CMD_MAGICBOOK_CHAPTERSAVEATTR_REQ by serializing it with
 * protobuf-net, copying the stream bytes, and handing them to MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookChapterSaveAttrReq : Message<MagicBookChapterSaveAttrReq>
{
    public override byte[] GetData<CmdMagicBook_ChapterSaveAttrReq>(CmdMagicBook_ChapterSaveAttrReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_CHAPTERSAVEATTR_REQ, body);
            return packet;
        }
    }
}
