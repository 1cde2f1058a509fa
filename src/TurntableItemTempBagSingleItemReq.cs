/*
 * Packs a single-item request for the temporary item bag, serializing with protobuf-net and
 * framing the body under CMD_ITEM_TEMP_BAG_SINGLE_ITEM_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TurntableItemTempBagSingleItemReq : Message<TurntableItemTempBagSingleItemReq>
{
    public override byte[] GetData<CmdItemTempBagSingleItemReq>(CmdItemTempBagSingleItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            // ToArray copies just the serialized bytes.
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_ITEM_TEMP_BAG_SINGLE_ITEM_REQ, body);
            return bytes;
        }
    }
}
