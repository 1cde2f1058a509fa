/*
 * Turns instance, activity-instance, match and LuoLan requests into packets. Each GetData
 * serializes its request with protobuf-net into a MemoryStream and passes the bytes to
 * MessageHelper.MakePacket with a fixed id from CmdInstance, CmdActivityInstance, CmdMatchInstance
 * or CmdLuoLanInstance. The header carries the body length, that id and serial id 0. The wrappers
 * hold no state and do not call one another, so their order is up to the caller.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Instance and match requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class ActivityInstanceBuyTimesReqMessage : Message<ActivityInstanceBuyTimesReqMessage>
{
    /// <summary>
    /// As in every wrapper here, the name in angle brackets declares the method's own type
    /// parameter and hides the Proto class of that name. req's type comes from the caller, who must
    /// pass the buy-times request for the body and the id to match.
    /// </summary>
    public override byte[] GetData<CmdActivityInstanceBuyTimesReq>(CmdActivityInstanceBuyTimesReq req)
    {
        // The stream is disposed only after the return value is built, so a packet returned from
        // inside the using block is complete.
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Worked number: a 256-byte body gives length bytes 00 00 01 00 and a 266-byte packet.
            // The cast keeps only the low 16 bits of the enum value.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActivityInstance.CmdActivityInstance_BuyTimesReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The shop wrapper and the buy-times wrapper both use CmdActivityInstance, as do the enter, reward
/// and cave-death wrappers below.
/// </summary>
public class ActivityInstanceTrainShopBuyItemReqMessage : Message<ActivityInstanceTrainShopBuyItemReqMessage>
{
    public override byte[] GetData<CmdActivityInstanceTrainShopBuyItemReq>(CmdActivityInstanceTrainShopBuyItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActivityInstance.CmdActivityInstance_TrainShopBuyItemReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Entering an event instance sends CmdActivityInstance_EnterReq, not a CmdInstance id.
/// </summary>
public class EnterEventInstace : Message<EnterEventInstace>
{
    public override byte[] GetData<CmdActivityInstanceEnterReq>(CmdActivityInstanceEnterReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActivityInstance.CmdActivityInstance_EnterReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Reward goes under CmdActivityInstance_RewardReq; the story random reward further down uses a
/// different id, CmdInstance_StoryRandRewardReq.
/// </summary>
public class EventReward : Message<EventReward>
{
    public override byte[] GetData<CmdActivityInstanceRewardReq>(CmdActivityInstanceRewardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActivityInstance.CmdActivityInstance_RewardReq, data);
            return packet;
        }
    }
}
public class InstanceDamageListReq : Message<InstanceDamageListReq>
{
    public override byte[] GetData<CmdInstanceDamageListReq>(CmdInstanceDamageListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // ToArray copies the body out and MakePacket copies it again behind the header, so the
            // returned packet shares no memory with the stream.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_DamageListReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The join, leave and match info wrappers use the CmdMatchInstance group.
/// </summary>
public class JoinMatchReqMessage : Message<JoinMatchReqMessage>
{
    public override byte[] GetData<CmdMatchInstanceJoinMatchReq>(CmdMatchInstanceJoinMatchReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMatchInstance.CmdMatchInstance_JoinMatchReq, data);
            return packet;
        }
    }
}
public class LeaveMatchReqMessage : Message<LeaveMatchReqMessage>
{
    public override byte[] GetData<CmdMatchInstanceLeaveMatchReq>(CmdMatchInstanceLeaveMatchReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // A leave request with no field set can serialize to nothing; MakePacket then returns
            // just the 10-byte header with length 0.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMatchInstance.CmdMatchInstance_LeaveMatchReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The four LuoLan wrappers (enter, mark, mini info and rank) take their ids from
/// CmdLuoLanInstance.
/// </summary>
public class LuoLanInstanceEnterReq : Message<LuoLanInstanceEnterReq>
{
    public override byte[] GetData<CmdLuoLanInstanceEnterReq>(CmdLuoLanInstanceEnterReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdLuoLanInstance.CmdLuoLanInstance_EnterReq, data);
            return packet;
        }
    }
}
public class LuoLanInstanceMarkReq : Message<LuoLanInstanceMarkReq>
{
    public override byte[] GetData<CmdLuoLanInstanceMarkReq>(CmdLuoLanInstanceMarkReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdLuoLanInstance.CmdLuoLanInstance_MarkReq, data);
            return packet;
        }
    }
}
public class LuoLanInstanceMiniInfoReq : Message<LuoLanInstanceMiniInfoReq>
{
    public override byte[] GetData<CmdLuoLanInstanceMiniInfoReq>(CmdLuoLanInstanceMiniInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdLuoLanInstance.CmdLuoLanInstance_MiniInfoReq, data);
            return packet;
        }
    }
}
/// <summary>
/// This rank request uses CmdLuoLanInstance_RankReq, a different id from the guild instance rank
/// among the guild wrappers.
/// </summary>
public class LuoLanInstanceRankReq : Message<LuoLanInstanceRankReq>
{
    public override byte[] GetData<CmdLuoLanInstanceRankReq>(CmdLuoLanInstanceRankReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdLuoLanInstance.CmdLuoLanInstance_RankReq, data);
            return packet;
        }
    }
}
public class MatchInfoReqMessage : Message<MatchInfoReqMessage>
{
    public override byte[] GetData<CmdMatchInstanceMatchInfoReq>(CmdMatchInstanceMatchInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Reading the packet back with MessageHelper.ReadPacket yields evtId equal to the cast
            // id, serId 0 and the serialized request as data.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMatchInstance.CmdMatchInstance_MatchInfoReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The quit, story random reward, resume HP, story sweep and enter story wrappers all use the
/// CmdInstance group, as does the damage list wrapper above.
/// </summary>
public class QuitInstanceMessage : Message<QuitInstanceMessage>
{
    public override byte[] GetData<CmdInstanceQuitReq>(CmdInstanceQuitReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_QuitReq, data);
            return packet;
        }
    }
}
public class RandRewardMessage : Message<RandRewardMessage>
{
    public override byte[] GetData<CmdInstanceStoryRandRewardReq>(CmdInstanceStoryRandRewardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_StoryRandRewardReq, data);
            return packet;
        }
    }
}
public class ResumeHpReq : Message<ResumeHpReq>
{
    public override byte[] GetData<CmdInstanceResumeHpReq>(CmdInstanceResumeHpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_ResumeHpReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The cave death report uses CmdActivityInstance, not CmdInstance, though it sits among the
/// instance wrappers.
/// </summary>
public class RoleDeadByCave : Message<RoleDeadByCave>
{
    public override byte[] GetData<CmdActivityInstanceRoleDeadByCaveReq>(CmdActivityInstanceRoleDeadByCaveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActivityInstance.CmdActivityInstance_RoleDeadByCaveReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class says Sweep; the request and the id are the story sweep ones,
/// CmdInstance_StorySweepReq.
/// </summary>
public class SweepInstanceMessage : Message<SweepInstanceMessage>
{
    public override byte[] GetData<CmdInstanceStorySweepReq>(CmdInstanceStorySweepReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_StorySweepReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class says Switch, but it sends CmdInstance_EnterStoryReq with the story-enter request.
/// </summary>
public class SwitchInstanceMessage : Message<SwitchInstanceMessage>
{
    public override byte[] GetData<CmdInstanceEnterStoryReq>(CmdInstanceEnterStoryReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdInstance.CmdInstance_EnterStoryReq, data);
            // Serial id 0 marks this as a client packet; the server's own numbering starts at
            // MessageHelper.MinSerId, which is 1.
            return packet;
        }
    }
}
