/*
 * Serializes a CmdActive_InfoReq request with protobuf-net and wraps the bytes in a packet tagged
 * with the CmdActive_InfoReq command code, reached through the shared Instance.
 */
using UnityEngine;
using Proto;

public class ActiveInfoMessage : Message<ActiveInfoMessage>
{
    public override byte[] GetData<CmdActive_InfoReq>(CmdActive_InfoReq req)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);

            byte[] protoData = ms.ToArray();

            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)CmdActive.CmdActive_InfoReq, protoData);

            return data;
        }
    }
}
