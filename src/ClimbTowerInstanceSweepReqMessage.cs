/*
 * Serializes the request with protobuf-net into a MemoryStream, takes the bytes as the body, and
 * returns MessageHelper's packet under CMD_CLIMBTOWER_INSTANCE_SWEEP_REQ.
 */
using UnityEngine;
using Net;
using System.IO;
using ProtoBuf;

public class ClimbTowerInstanceSweepReqMessage : Message<ClimbTowerInstanceSweepReqMessage>
{
    public override byte[] GetData<ClimbTowerInstanceSweepReq>(ClimbTowerInstanceSweepReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CLIMBTOWER_INSTANCE_SWEEP_REQ, body);
            return packet;
        }
    }
}
