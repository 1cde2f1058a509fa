/*
 * Builds outgoing mail packets. Each class's GetData serializes its request with protobuf-net and
 * passes the bytes, under a fixed CmdMail id, to MessageHelper.Instance.MakePacket, returning that
 * packet as is. The classes hold no fields, so calls need no particular order.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Mail requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class MailHotKeyGetItemMessage : Message<MailHotKeyGetItemMessage>
{
    /// <summary>
    /// As in the item wrappers, the bracketed name is this method's type parameter, so
    /// CmdMail_OneButtonGetItemReq is sent whatever type req actually has.
    /// </summary>
    public override byte[] GetData<CmdMailOneButtonGetItemReq>(CmdMailOneButtonGetItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMail.CmdMail_OneButtonGetItemReq, data);
            return packet;
        }
    }
}
public class MailListMessage : Message<MailListMessage>
{
    public override byte[] GetData<CmdMailListReq>(CmdMailListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMail.CmdMail_ListReq, data);
            return packet;
        }
    }
}
public class MailMessage : Message<MailMessage>
{
    /// <summary>
    /// MailMessage sends CmdMail_GetItemReq, while MailHotKeyGetItemMessage uses
    /// CmdMail_OneButtonGetItemReq; the two ids are easy to swap when copying a class.
    /// </summary>
    public override byte[] GetData<CmdMailGetItemReq>(CmdMailGetItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMail.CmdMail_GetItemReq, data);
            return packet;
        }
    }
}
public class MailReadMessage : Message<MailReadMessage>
{
    public override byte[] GetData<CmdMailReadReq>(CmdMailReadReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMail.CmdMail_ReadReq, data);
            return packet;
        }
    }
}
public class MailRemoveMessage : Message<MailRemoveMessage>
{
    public override byte[] GetData<CmdMailRemoveReq>(CmdMailRemoveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // Serialization happens at call time, so fields set on req after GetData returns are
            // not in the packet.
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMail.CmdMail_RemoveReq, data);
            return packet;
        }
    }
}
