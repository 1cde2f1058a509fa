/*
 * Turns a request into a packet under CMD_ATTR_OCCUPATION_UPGRADE_REQ by serializing it with
 * protobuf-net, copying the MemoryStream bytes, and passing them to MessageHelper.MakePacket.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class AttrOccupationUpgradeMessage : Message<AttrOccupationUpgradeMessage>
{
    public override byte[] GetData<CmdAttrOccupationUpgradeReq>(CmdAttrOccupationUpgradeReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_OCCUPATION_UPGRADE_REQ, body);
            return packet;
        }
    }
}
