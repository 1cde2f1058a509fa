/*
 * Wraps a protobuf-net-serialized request in a packet under CMD_MAGICBOOK_UNLOADCHAPTER_REQ; the
 * MemoryStream is disposed after ToArray has copied the body for MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookUnloadChapterReq : Message<MagicBookUnloadChapterReq>
{
    public override byte[] GetData<CmdMagicBook_UnloadChapterReq>(CmdMagicBook_UnloadChapterReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_UNLOADCHAPTER_REQ, body);
            return packet;
        }
    }
}
