/*
 * Serializes a sign-in data request with protobuf-net and frames the body under CMD_SIGN_DATA_REQ.
 */
using Net;
using Proto;
using System.IO;

public class SignDataMessage : Message<SignDataMessage>
{
    public override byte[] GetData<CmdSignDataReq>(CmdSignDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            // ToArray copies only the bytes actually written.
            byte[] body = ms.ToArray();
            byte[] bytes = MessageHelper.Instance.MakePacket((ushort)MessageType.CMD_SIGN_DATA_REQ, body);
            return bytes;
        }
    }
}
