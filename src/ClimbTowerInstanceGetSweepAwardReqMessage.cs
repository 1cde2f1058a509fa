/*
 * Produces the packet for CMD_CLIMBTOWER_INSTANCE_GETSWEEPAWARD_REQ: the request is serialized by
 * protobuf-net into memory, its bytes copied out, and framed by MessageHelper.MakePacket.
 */
using UnityEngine;
using Net;
using System.IO;
using ProtoBuf;
public class ClimbTowerInstanceGetSweepAwardReqMessage :Message<ClimbTowerInstanceGetSweepAwardReqMessage>
{
    public override byte[] GetData<ClimbTowerInstanceGetSweepAwardReq>(ClimbTowerInstanceGetSweepAwardReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CLIMBTOWER_INSTANCE_GETSWEEPAWARD_REQ, body);
            return packet;
        }
    }
}
