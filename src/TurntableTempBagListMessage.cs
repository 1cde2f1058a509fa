/*
 * Builds the packet that requests the temporary item bag list, serializing with protobuf-net and
 * framing the body under CMD_ITEM_TEMP_BAG_LIST_REQ.
 */
using Net;
using Proto;
using System.IO;

public class TurntableTempBagListMessage : Message<TurntableTempBagListMessage>
{
    public override byte[] GetData<CmdItemTempBagListReq>(CmdItemTempBagListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_ITEM_TEMP_BAG_LIST_REQ, body);
            return bytes;

        }
    }
}
