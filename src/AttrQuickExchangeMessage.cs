/*
 * Builds the CMD_ATTR_QUICK_EXCHANGE_REQ packet: protobuf-net writes the request to a
 * MemoryStream, ToArray copies the body, and MakePacket returns the framed result.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class AttrQuickExchangeMessage : Message<AttrQuickExchangeMessage>
{
    public override byte[] GetData<CmdAttr_QuickExchangeReq>(CmdAttr_QuickExchangeReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_QUICK_EXCHANGE_REQ, body);
            return packet;
        }
    }
}
