/*
 * Turns friend requests into packets the same way as the guild wrappers. GetData serializes the
 * request with protobuf-net, and MessageHelper.MakePacket puts the 10-byte header in front of it
 * with a CmdFriend id and serial id 0. No wrapper keeps state, so they may be used in any order.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Friend requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class FriendActionAddReqMessage : Message<FriendActionAddReqMessage>
{
    /// <summary>
    /// The name in angle brackets declares a type parameter that hides the Proto class of the same
    /// name. The caller therefore decides req's type and must pass the add-action request for the
    /// body to match CmdFriend_ActionAddReq.
    /// </summary>
    public override byte[] GetData<CmdFriendActionAddReq>(CmdFriendActionAddReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Example: a 12-byte body gives a 22-byte packet starting 00 00 00 0C, followed by the
            // two id bytes and four zero bytes.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_ActionAddReq, data);
            return packet;
        }
    }
}
public class FriendAddMessage : Message<FriendAddMessage>
{
    public override byte[] GetData<CmdFriendAddReq>(CmdFriendAddReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_AddReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Chat content travels only in the serialized body, and the length in the header is whatever
/// protobuf-net produced for it.
/// </summary>
public class FriendChatReqMessage : Message<FriendChatReqMessage>
{
    public override byte[] GetData<CmdFriendChatReq>(CmdFriendChatReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_ChatReq, data);
            return packet;
        }
    }
}
public class FriendDataReqMessage : Message<FriendDataReqMessage>
{
    public override byte[] GetData<CmdFriendDataReq>(CmdFriendDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_DataReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class says Recommend; the request and the id are the RecommendRoleReq ones.
/// </summary>
public class FriendRecommendMessage : Message<FriendRecommendMessage>
{
    public override byte[] GetData<CmdFriendRecommendRoleReq>(CmdFriendRecommendRoleReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_RecommendRoleReq, data);
            return packet;
        }
    }
}
public class FriendRemoveMessage : Message<FriendRemoveMessage>
{
    public override byte[] GetData<CmdFriendRemoveReq>(CmdFriendRemoveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_RemoveReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Search sends the QuerryRoleForAddReq request under CmdFriend_QuerryRoleForAddReq, with the names
/// spelled as the Proto enums spell them.
/// </summary>
public class FriendSearchMessage : Message<FriendSearchMessage>
{
    public override byte[] GetData<CmdFriendQuerryRoleForAddReq>(CmdFriendQuerryRoleForAddReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdFriend.CmdFriend_QuerryRoleForAddReq, data);
            return packet;
        }
    }
}
