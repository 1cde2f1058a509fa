/*
 * Serializes the request with protobuf-net, takes the stream's bytes as the body, and returns the
 * packet MessageHelper builds under CMD_LEVEL_SEAL_GET_EXP_REQ.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;

public class AttrLevelSealGetExpReq : Message<AttrLevelSealGetExpReq>
{
    public override byte[] GetData<CmdAttrLevelSealGetExpReq>(CmdAttrLevelSealGetExpReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_LEVEL_SEAL_GET_EXP_REQ, body);
            return packet;
        }
    }
}
