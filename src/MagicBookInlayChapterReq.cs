/*
 * Builds the packet for CMD_MAGICBOOK_INLAYCHAPTER_REQ: the request is serialized by protobuf-net,
 * copied out of the MemoryStream, and framed by MessageHelper.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookInlayChapterReq : Message<MagicBookInlayChapterReq>
{
    public override byte[] GetData<CmdMagicBook_InlayChapterReq>(CmdMagicBook_InlayChapterReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_INLAYCHAPTER_REQ, body);
            return packet;
        }
    }
}
