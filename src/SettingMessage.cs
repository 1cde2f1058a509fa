/*
 * Serializes the two setting save requests into packets, tagged with the literals 5606 and 5608.
 * Each call runs on its own: protobuf bytes go from a local MemoryStream into MakePacket.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class SettingMsgPushSaveMessage : Message<SettingMsgPushSaveMessage>
{
    public override byte[] GetData<CmdSettingMsgPushSaveReq>(CmdSettingMsgPushSaveReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            // ToArray copies every written byte whatever the stream position, so the buffer holds
            // the whole serialized message.
            byte[] buffer = stream.ToArray();
            byte[] array = MessageHelper.Instance.MakePacket(5606, buffer);
            return array;
        }
    }
}
public class SettingOffExpSaveMessage : Message<SettingOffExpSaveMessage>
{
    public override byte[] GetData<CmdSettingOffExpSaveReq>(CmdSettingOffExpSaveReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] buffer = stream.ToArray();
            byte[] array = MessageHelper.Instance.MakePacket(5608, buffer);
            return array;
        }
    }
}
