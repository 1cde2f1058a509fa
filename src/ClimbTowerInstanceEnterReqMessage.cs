/*
 * Builds the CMD_CLIMBTOWER_INSTANCE_ENTER_REQ packet: protobuf-net writes the request to a
 * MemoryStream, ToArray yields the body, and MessageHelper.MakePacket frames it.
 */
using UnityEngine;
using Net;
using System.IO;
using ProtoBuf;

public class ClimbTowerInstanceEnterReqMessage : Message<ClimbTowerInstanceEnterReqMessage>
{
    public override byte[] GetData<ClimbTowerInstanceEnterReq>(ClimbTowerInstanceEnterReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CLIMBTOWER_INSTANCE_ENTER_REQ, body);
            return packet;
        }
    }
}
