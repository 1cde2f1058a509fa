/*
 * Serializes the request with protobuf-net, copies the stream's bytes as the body, and returns the
 * packet MakePacket builds for CMD_CHAT_SINGLE_REQ.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ChatReqMessage : Message<ChatReqMessage>
{
    public override byte[] GetData<CmdChatSingleReq>(CmdChatSingleReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CHAT_SINGLE_REQ, body);
            return packet;
        }
    }
}
