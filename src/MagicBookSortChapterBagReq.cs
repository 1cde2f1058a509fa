/*
 * Packs a request for CMD_MAGICBOOK_SORTCHAPTERBAG_REQ: protobuf-net writes it to a MemoryStream,
 * ToArray yields the body, and MessageHelper.MakePacket returns the framed packet.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class MagicBookSortChapterBagReq : Message<MagicBookSortChapterBagReq>
{
    public override byte[] GetData<CmdMagicBook_SortChapterBagReq>(CmdMagicBook_SortChapterBagReq req)
    {
        using (MemoryStream memoty = new MemoryStream())
        {
            Serializer.Serialize(memoty, req);
            byte[] body = memoty.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_MAGICBOOK_SORTCHAPTERBAG_REQ, body);
            return packet;
        }
    }
}
