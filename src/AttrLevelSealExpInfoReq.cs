/*
 * Produces the CMD_LEVEL_SEAL_EXP_INFO_REQ packet: the request is serialized by protobuf-net, its
 * bytes copied out of the stream, and framed by MakePacket.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class AttrLevelSealExpInfoReq : Message<AttrLevelSealExpInfoReq>
{
    public override byte[] GetData<CmdAttrLevelSealExpInfoReq>(CmdAttrLevelSealExpInfoReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_LEVEL_SEAL_EXP_INFO_REQ, body);
            return packet;
        }
    }
}
