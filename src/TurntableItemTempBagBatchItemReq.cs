/*
 * Packs a batch request for the temporary item bag: protobuf-net serializes it to memory, and
 * MakePacket frames the body under CMD_ITEM_TEMP_BAG_BATCH_ITEM_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TurntableItemTempBagBatchItemReq : Message<TurntableItemTempBagBatchItemReq>
{
    public override byte[] GetData<CmdItemTempBagBatchItemReq>(CmdItemTempBagBatchItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_ITEM_TEMP_BAG_BATCH_ITEM_REQ, body);
            return bytes;

        }
    }
}
