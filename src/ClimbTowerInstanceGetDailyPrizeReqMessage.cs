/*
 * Wraps a protobuf-net-serialized request in a packet for
 * CMD_CLIMBTOWER_INSTANCE_GETDAILYPRIZE_REQ; the MemoryStream is disposed after ToArray has copied
 * the body out for MakePacket.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ClimbTowerInstanceGetDailyPrizeReqMessage : Message<ClimbTowerInstanceGetDailyPrizeReqMessage>
{
    public override byte[] GetData<ClimbTowerInstanceGetDailyPrizeReq>(ClimbTowerInstanceGetDailyPrizeReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CLIMBTOWER_INSTANCE_GETDAILYPRIZE_REQ, body);
            return packet;
        }
    }
}
