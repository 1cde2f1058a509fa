/*
 * Turns a request into a packet for CMD_ATTR_PROMOTE_HONOR_REQ: protobuf-net serializes it,
 * ToArray copies the body, and MessageHelper.MakePacket frames it.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class PromoteHonorMessage : Message<PromoteHonorMessage>
{
    public override byte[] GetData<CmdAttrPromoteHonorReq>(CmdAttrPromoteHonorReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_PROMOTE_HONOR_REQ, body);
            return packet;
        }
    }

}
