/*
 * Turns a request into a packet under CMD_CHAT_CHAT_REQ by protobuf-net serialization, copying the
 * stream bytes, and framing them with MakePacket.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class ChatMessage : Message<ChatMessage>
{
    public override byte[] GetData<CmdChatChatReq>(CmdChatChatReq req)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CMD.CMD_CHAT_CHAT_REQ, body);
            return packet;
        }
    }
}
