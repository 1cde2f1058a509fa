/*
 * Serializes the request with protobuf-net into a MemoryStream, copies the bytes as the body, and
 * returns MessageHelper's packet under CMD_ATTR_BINDPHONE_AWARD_TAKE_REQ.
 */
using UnityEngine;
using Net;
using System.IO;
using ProtoBuf;

public class AttrBindPhoneAwardTakeReq : Message<AttrBindPhoneAwardTakeReq>
{
    public override byte[] GetData<CmdAttr_BindPhoneAwardTakeReq>(CmdAttr_BindPhoneAwardTakeReq req)
    {
        using(MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_ATTR_BINDPHONE_AWARD_TAKE_REQ, body);
            return packet;
        }
    }
}
