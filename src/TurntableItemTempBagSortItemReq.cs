/*
 * Encodes a temporary item bag sort request: the protobuf-serialized body goes with
 * CMD_ITEM_TEMP_BAG_SORT_ITEM_REQ to MessageHelper, and the framed packet is returned.
 */
using Net;
using Proto;
using System.IO;

public class TurntableItemTempBagSortItemReq : Message<TurntableItemTempBagSortItemReq>
{
    public override byte[] GetData<CmdItemTempBagSortItemReq>(CmdItemTempBagSortItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_ITEM_TEMP_BAG_SORT_ITEM_REQ, body);
            return bytes;
        }
    }
}
