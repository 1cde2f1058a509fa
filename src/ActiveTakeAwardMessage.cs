/*
 * Serializes a CmdActive_TakeAwardReq request with protobuf-net and wraps the bytes in a packet
 * tagged with the CmdActive_TakeAwardReq command code, reached through the shared Instance.
 */
using UnityEngine;
using Proto;

public class ActiveTakeAwardMessage : Message<ActiveTakeAwardMessage>
{
    public override byte[] GetData<CmdActive_TakeAwardReq>(CmdActive_TakeAwardReq req)
    {
        using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);

            byte[] protoData = ms.ToArray();

            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)CmdActive.CmdActive_TakeAwardReq, protoData);

            return data;
        }
    }
}
