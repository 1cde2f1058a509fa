/*
 * Builds the byte packets the client sends for login, combat, map, role movement and settings
 * requests. Each class derives from Message with itself as the type argument and overrides
 * GetData. GetData serializes the given request with protobuf-net into a new MemoryStream, copies
 * the written bytes out with ToArray, and passes them to MessageHelper.Instance.MakePacket with
 * one fixed PacketOpt.PackageType value that tags the payload. No class has fields and each call
 * makes its own stream, so the classes share no state and can be called in any order. The classes
 * differ only in the request type and the package type constant.
 */
using Net;
using Logic;
using System.IO;
using ProtoBuf;

#region 登录
public class RegisterRoleMessage : Message<RegisterRoleMessage>
{
    /// <summary>
    /// The name in angle brackets declares a method type parameter, so inside this method
    /// CmdRoleCreateReq means that parameter and not any class of the same name. Serialize is
    /// therefore called with whatever type argument the caller passes or the compiler infers.
    /// </summary>
    public override byte[] GetData<CmdRoleCreateReq>(CmdRoleCreateReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // protobuf-net writes the protobuf encoding of role into the empty stream from
            // position zero, so nothing else comes before the payload.
            Serializer.Serialize(ms, role);

            // ToArray copies only the bytes written so far and not the stream's spare buffer
            // capacity, so data is exactly as long as the serialized payload.
            byte[] data = ms.ToArray();

            // The package type constant is the only thing marking which request this payload is.
            // Nothing here checks that the constant matches the request type, so a wrong pairing
            // would still compile.
            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_CREATE, data);

            // data has already been copied, so closing here does not affect the returned packet.
            // The using block then disposes the same stream a second time, which MemoryStream
            // allows.
            ms.Close();
            return packet;
        }
    }
}
/// <summary>
/// Uses the same steps as RegisterRoleMessage, with the payload tagged ROLE_LIST.
/// </summary>
public class RequestRoleListMessage : Message<RequestRoleListMessage>
{
    public override byte[] GetData<CmdRoleListReq>(CmdRoleListReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_LIST, data);

            ms.Close();
            return packet;
        }
    }
}
public class EnterGameMessage : Message<EnterGameMessage>
{
    public override byte[] GetData<CmdRoleEnterGameReq>(CmdRoleEnterGameReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_ENTER_GAME, data);

            ms.Close();
            return packet;
        }
    }
}
public class DeleteRoleMessage : Message<DeleteRoleMessage>
{
    public override byte[] GetData<CmdRoleRemoveReq>(CmdRoleRemoveReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_REMOVE, data);

            ms.Close();
            return packet;
        }
    }
}
public class RoleLoginQueueMessage : Message<RoleLoginQueueMessage>
{
    public override byte[] GetData<CmdRoleLoginQueueReq>(CmdRoleLoginQueueReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_LOGIN_QUEUE, data);

            ms.Close();
            return packet;
        }
    }
}

#endregion 登录

#region 战斗类

/// <summary>
/// A relive request goes through the identical serialize-and-wrap steps under the RELIVE tag.
/// </summary>
public class ReliveMessage : Message<ReliveMessage>
{
    public override byte[] GetData<CmdReliveReq>(CmdReliveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_RELIVE, data);

            ms.Close();
            return packet;
        }
    }
}

/// <summary>
/// The class pairs a CmdMapMonsterStrikeReq with the MAP_MONSTERSTRIKE tag. It returns MakePacket's
/// result directly and leaves disposal to the using block, which has the same effect as the classes
/// that close the stream by hand.
/// </summary>
public class MapSummonStrikeMessage : Message<MapSummonStrikeMessage>
{
    public override byte[] GetData<CmdMapMonsterStrikeReq>(CmdMapMonsterStrikeReq strike)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, strike);

            byte[] data = ms.ToArray();

            return MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_MONSTERSTRIKE, data);
        }
    }
}

/// <summary>
/// Uses the same pattern with a CmdMapSummonTouchReq under the MAP_SUMMONTOUCH tag.
/// </summary>
public class MapSummonToucheMessage : Message<MapSummonToucheMessage>
{
    public override byte[] GetData<CmdMapSummonTouchReq>(CmdMapSummonTouchReq strike)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, strike);

            byte[] data = ms.ToArray();

            return MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_SUMMONTOUCH, data);
        }
    }
}

#endregion 战斗类

#region 地图类

public class MapLoadedMessage : Message<MapLoadedMessage>
{
    public override byte[] GetData<CmdMapLoadOkReq>(CmdMapLoadOkReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);


            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_LOAD_OK, data);

            return packet;
        }
    }
}

public class MapOtherInfoMessage : Message<MapOtherInfoMessage>
{
    public override byte[] GetData<CmdMapOtherInfoReq>(CmdMapOtherInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);


            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_OTHERINFO, data);

            return packet;
        }
    }
}

public class TransportMapMessage : Message<TransportMapMessage>
{
    public override byte[] GetData<CmdMapRegionTransportReq>(CmdMapRegionTransportReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);


            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_REGIONTRANSPORT, data);

            return packet;
        }
    }
}

public class MapChangeLineMesssage : Message<MapChangeLineMesssage>
{
    public override byte[] GetData<CmdMapChangeLineReq>(CmdMapChangeLineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);


            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_CHANGELINE, data);

            return packet;
        }
    }
}

#endregion 地图类

#region role

/// <summary>
/// Every movement send allocates a new stream, payload array and packet, and nothing is reused
/// between calls, so each move costs one full serialization.
/// </summary>
public class RoleMoveMessage : Message<RoleMoveMessage>
{
    public override byte[] GetData<CmdMapRoleMoveReq>(CmdMapRoleMoveReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_ROLEMOVE, data);

            return packet;
        }
    }
}

public class RoleSearchPointMessage : Message<RoleSearchPointMessage>
{
    public override byte[] GetData<CmdInstanceSearchPointReq>(CmdInstanceSearchPointReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_INSTANCE_SEARCHPOINT, data);
            return packet;
        }
    }
}

public class RoleGotoMessage : Message<RoleGotoMessage>
{
    public override byte[] GetData<CmdMap_RoleGotoReq>(CmdMap_RoleGotoReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_ROLEGOTO, data);

            return packet;
        }
    }
}

/// <summary>
/// This class differs from RoleGotoMessage only in its request type and the ROLETRANSPORT tag. Both
/// wrap their argument the same way.
/// </summary>
public class RoleTransportMessage : Message<RoleTransportMessage>
{
    public override byte[] GetData<CmdMap_RoleTransportReq>(CmdMap_RoleTransportReq role)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, role);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MAP_ROLETRANSPORT, data);

            return packet;
        }
    }
}


#endregion


#region SettingMessage
public class SettingMessage : Message<SettingMessage>
{
    public override byte[] GetData<CmdSettingSkillSaveReq>(CmdSettingSkillSaveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // ProtoBuf.Serializer, Net.MessageHelper and Net.PacketOpt are written in full here,
            // but they name the same types that the using directives import for the shorter forms
            // above.
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_SETTING_SKILL_SAVE, data);
        }
    }
}

public class SettingActivityMessage : Message<SettingActivityMessage>
{
    public override byte[] GetData<CmdSettingActivitySaveReq>(CmdSettingActivitySaveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_SETTING_ACTIVITY_SAVE, data);
        }
    }
}
#endregion
