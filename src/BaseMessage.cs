/*
 * Generic packet builder for any request and command id: the caller supplies the id, then
 * protobuf-net serializes the request and MessageHelper.MakePacket frames the body.
 */
using UnityEngine;
using System.IO;
using ProtoBuf;
using Net;

public class BaseMessage {

    private static BaseMessage instance;
    public static BaseMessage Instance
    {
        get
        {
            // The single instance is created on first access and reused by every later call.
            if (instance == null)
            {
                instance = new BaseMessage();
            }
            return instance;
        }
    }

    public byte[] GetData<T>(T req ,ushort enumValue)
    {
        using (MemoryStream memory = new MemoryStream())
        {
            Serializer.Serialize(memory, req);
            byte[] body = memory.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(enumValue, body);
            return packet;
        }
    }
}
