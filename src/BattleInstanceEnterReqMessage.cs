/*
 * Serializes the request with protobuf-net into a MemoryStream, copies the bytes as the body, and
 * returns MessageHelper's packet built under CMD_BATTLEINSTANCE_ENTER_REQ.
 */
using UnityEngine;
using Net;
using System.IO;
using ProtoBuf;

public class BattleInstanceEnterReqMessage : Message<BattleInstanceEnterReqMessage>
{
    public override byte[] GetData<CmdBattleInstance_EnterReq>(CmdBattleInstance_EnterReq req)
    {
        using(MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_BATTLEINSTANCE_ENTER_REQ, body);
            return packet;
        }
    }
}
