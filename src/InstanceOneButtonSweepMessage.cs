/*
 * Builds the CMD_INSTANCE_ONE_BUTTON_SWEEP_REQ packet by serializing the request with
 * protobuf-net, copying the stream contents, and passing them to MessageHelper.MakePacket.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class InstanceOneButtonSweepMessage : Message<InstanceOneButtonSweepMessage>
{
    public override byte[] GetData<CmdInstanceOneButtonSweepReq>(CmdInstanceOneButtonSweepReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_INSTANCE_ONE_BUTTON_SWEEP_REQ, body);
            return packet;
        }
    }
}
