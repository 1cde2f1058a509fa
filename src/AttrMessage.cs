/*
 * Wraps a protobuf-net-serialized request in a packet for CMD_ATTR_CHANGEOCCUPATION_REQ; the
 * stream is disposed after ToArray copies the body.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class AttrMessage : Message<AttrMessage>
{
    public override byte[] GetData<CmdAttrChangeOccupationReq>(CmdAttrChangeOccupationReq req)
    {
        using(MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_CHANGEOCCUPATION_REQ, body);
            return packet;
        }
    }
}
