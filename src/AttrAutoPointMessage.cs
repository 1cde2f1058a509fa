/*
 * Builds the CMD_ATTR_AUTOASSIGNPOINTS_REQ packet by serializing the request with protobuf-net,
 * copying the stream contents as the body, and handing them to MessageHelper.MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class AttrAutoPointMessage : Message<AttrAutoPointMessage>
{
    public override byte[] GetData<CmdAttrAutoAssignPointsReq>(CmdAttrAutoAssignPointsReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_AUTOASSIGNPOINTS_REQ, body);
            return packet;
        }
    }
}
