/*
 * Builds the byte packets the client sends for pet, spirit equipment, PK mode, data progress,
 * Pandora, ranking, reconnect, heartbeat, task fly, PVP, melee and Elo match requests. Every class
 * follows one recipe: it derives from Message with itself as the type argument, and its GetData
 * override serializes the request with protobuf-net into a fresh MemoryStream. GetData then copies
 * the written bytes with ToArray and returns MakePacket's result for those bytes and one fixed
 * PacketOpt.PackageType constant. No class has fields, so calls share nothing and need no order.
 * To add a request, copy a class and change the request type and the constant.
 */
using Net;
using Logic;
using System.IO;
using ProtoBuf;

#region 宠物

public class PetSetCurrentPetMessage : Message<PetSetCurrentPetMessage>
{
    /// <summary>
    /// The type name in angle brackets declares a method type parameter that shadows any class of
    /// that name, so the serializer works with the caller's type argument rather than a fixed type.
    /// </summary>
    public override byte[] GetData<CmdPetSetCurrentPetReq>(CmdPetSetCurrentPetReq req)
    {
        // The using block disposes the stream after MakePacket returns, so the stream lives only
        // for this call. The payload has already been copied out by then.
        using (MemoryStream ms = new MemoryStream())
        {
            // Serialize writes the protobuf encoding of req from the start of the empty stream. No
            // header or length prefix is written at this step.
            Serializer.Serialize(ms, req);
            // ToArray returns only the written length and not the buffer's capacity, so data is
            // exactly the serialized payload.
            byte[] data = ms.ToArray();
            // The constant is the only marker of which request the payload is. Nothing here checks
            // that it matches the request type, so a wrong pairing would still compile and run.
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_SETCURRENTPET, data);
        }
    }
}

/// <summary>
/// Tagged PET_REFINEPET, which is a different constant from the one PetApplyRefine uses further
/// down.
/// </summary>
public class PetRefinePetMessage : Message<PetRefinePetMessage>
{
    public override byte[] GetData<CmdPetRefinePetReq>(CmdPetRefinePetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_REFINEPET, data);
        }
    }
}

/// <summary>
/// Sends a skill grid unlock request under PET_UNLOCKSKILLGRID.
/// </summary>
public class PetUnLockSkillGridMessage : Message<PetUnLockSkillGridMessage>
{
    public override byte[] GetData<CmdPetUnLockSkillGridReq>(CmdPetUnLockSkillGridReq  req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_UNLOCKSKILLGRID, data);
        }
    }
}


/// <summary>
/// All request data travels inside req; this class adds nothing but the PET_CHANGENAME tag.
/// </summary>
public class PetChangeNameMessage : Message<PetChangeNameMessage>
{
    public override byte[] GetData<CmdPetChangeNameReq>(CmdPetChangeNameReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_CHANGENAME, data);
        }
    }
}

public class PetRemovePetMessage : Message<PetRemovePetMessage>
{
    public override byte[] GetData<CmdPetRemovePetReq>(CmdPetRemovePetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_REMOVEPET, data);
        }
    }
}

public class PetLearnNewSkillMessage : Message<PetLearnNewSkillMessage>
{
    public override byte[] GetData<CmdPetLearnNewSkillReq>(CmdPetLearnNewSkillReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_LEARNNEWSKILL, data);
        }
    }
}

/// <summary>
/// Unlike most classes here, this class name starts with Cmd like the request types do. It pairs
/// with CmdPetRestorePotentialMessage, and the two differ only in request type and in SAVEPOTENTIAL
/// versus RESTOREPOTENTIAL.
/// </summary>
public class CmdPetSavePotentialMessage : Message<CmdPetSavePotentialMessage>
{
    public override byte[] GetData<CmdPetSavePotentialReq>(CmdPetSavePotentialReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_SAVEPOTENTIAL, data);
        }
    }
}

public class CmdPetRestorePotentialMessage : Message<CmdPetRestorePotentialMessage>
{
    public override byte[] GetData<CmdPetRestorePotentialReq>(CmdPetRestorePotentialReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_RESTOREPOTENTIAL, data);
        }
    }
}

public class PetFightMessage : Message<PetFightMessage>
{
    public override byte[] GetData<CmdPetFightReq>(CmdPetFightReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_FIGHT, data);
        }
    }
}

/// <summary>
/// Despite its name, this class sends a CmdPetLookupReq tagged PET_LOOKUP.
/// </summary>
public class PetInfoShow : Message<PetInfoShow>
{
    public override byte[] GetData<CmdPetLookupReq>(CmdPetLookupReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_LOOKUP, data);
        }
    }
}

/// <summary>
/// Tagged PET_APPLYREFINE, a separate constant from the PET_REFINEPET used by PetRefinePetMessage.
/// The two requests are told apart only by that tag.
/// </summary>
public class PetApplyRefine : Message<PetApplyRefine>
{
    public override byte[] GetData<CmdPetApplyRefineReq>(CmdPetApplyRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_APPLYREFINE, data);
        }
    }
}

/// <summary>
/// Spirit equipment on and off uses a PET_ prefixed constant, PET_SPIRIT_EQUIP_ON_OFF, and the same
/// steps as the pet requests.
/// </summary>
public class SpiritEquipOnOff : Message<SpiritEquipOnOff>
{
    public override byte[] GetData<CmdSpiritEquipOnOffReq>(CmdSpiritEquipOnOffReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_SPIRIT_EQUIP_ON_OFF, data);
        }
    }
}

/// <summary>
/// PetSetGroup and PetChangeGroup are built identically and differ only in SETGROUP versus
/// CHANGEGROUP.
/// </summary>
public class PetSetGroup : Message<PetSetGroup>
{
    public override byte[] GetData<CmdPetSetGroupReq>(CmdPetSetGroupReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_SETGROUP, data);
        }
    }
}

public class PetChangeGroup : Message<PetChangeGroup>
{
    public override byte[] GetData<CmdPetChangeGroupReq>(CmdPetChangeGroupReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_CHANGEGROUP, data);
        }
    }
}

/// <summary>
/// The class is named PetStepUpReq, while CmdPetStepUpReq inside GetData is the method's own type
/// parameter and not a class reference.
/// </summary>
public class PetStepUpReq : Message<PetStepUpReq>
{
    public override byte[] GetData<CmdPetStepUpReq>(CmdPetStepUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PET_STEPUP, data);
        }
    }
}

#endregion
/// <summary>
/// This class sits outside the pet region and sends a PK type change tagged PK_CHANGEPKTYPE.
/// </summary>
public class PKMessage : Message<PKMessage>
{
    public override byte[] GetData<CmdPKChangePKTypeReq>(CmdPKChangePKTypeReq req)
    {
        // Exceptions thrown by protobuf-net during serialization propagate out of GetData, and the
        // using block still disposes the stream on the way out.
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_PK_CHANGEPKTYPE, data);
        }
    }
}
/// <summary>
/// ProgressMessage and ProgressCompleteMessage use the DATA_PROGRESS_LOAD and
/// DATA_PROGRESS_COMPLETE tags. Nothing in these classes enforces that a load is sent before a
/// complete.
/// </summary>
public class ProgressMessage : Message<ProgressMessage>
{
    public override byte[] GetData<CmdProgressLoadReq>(CmdProgressLoadReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PROGRESS_LOAD, data);
        }
    }
}
public class ProgressCompleteMessage : Message<ProgressCompleteMessage>
{
    public override byte[] GetData<CmdProgressCompleteReq>(CmdProgressCompleteReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PROGRESS_COMPLETE, data);
        }
    }
}

/// <summary>
/// The Pandora classes come as normal and special pairs of use and start requests, plus award,
/// invite, invite response, NPC trigger and force-start requests. Each one is independent and
/// carries its own DATA_PANDORA or DATA_INSTANCE constant.
/// </summary>
public class PandoraMessage : Message<PandoraMessage>
{
    public override byte[] GetData<CmdPandoraNormalUseReq>(CmdPandoraNormalUseReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_NORMAL_USE, data);
        }
    }
}

public class PandoraStartMessage : Message<PandoraStartMessage>
{
    public override byte[] GetData<CmdPandoraNormalStartReq>(CmdPandoraNormalStartReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_NORMAL_START, data);
        }
    }
}

/// <summary>
/// The special-use counterpart of PandoraMessage, using the same steps and the
/// DATA_PANDORA_SPECIAL_USE tag.
/// </summary>
public class PandoraSpecialMessage : Message<PandoraSpecialMessage>
{
    public override byte[] GetData<CmdPandoraSpecialUseReq>(CmdPandoraSpecialUseReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_SPECIAL_USE, data);
        }
    }
}

public class PandoraSpecialStartMessage : Message<PandoraSpecialStartMessage>
{
    public override byte[] GetData<CmdPandoraSpecialStartReq>(CmdPandoraSpecialStartReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_SPECIAL_START, data);
        }
    }
}

/// <summary>
/// The class name says Reward while the request type and the constant say Award; all three belong
/// to this one request.
/// </summary>
public class PandoraTakeRewardMessage : Message<PandoraTakeRewardMessage>
{
    public override byte[] GetData<CmdPandoraTakeAwardReq>(CmdPandoraTakeAwardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_TAKE_AWARD, data);
        }
    }
}

/// <summary>
/// ProtoBuf.Serializer and Net.MessageHelper are written in full from here, but they name the same
/// types as the short forms used above.
/// </summary>
public class PandoraInstanceInviteMessage : Message<PandoraInstanceInviteMessage>
{
    public override byte[] GetData<CmdPandoraInstanceInviteReq>(CmdPandoraInstanceInviteReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_INSTANCE_INVITE, data);
        }
    }
}

/// <summary>
/// This response is built independently of PandoraInstanceInviteMessage, so nothing in this code
/// links a response to an earlier invite.
/// </summary>
public class PandoraResponseInviteMessage : Message<PandoraResponseInviteMessage>
{
    public override byte[] GetData<CmdPandoraResponseInviteReq>(CmdPandoraResponseInviteReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_RESPONSE_INVITE, data);
        }
    }
}

public class PandoraTriggerNpcMessage : Message<PandoraTriggerNpcMessage>
{
    public override byte[] GetData<CmdPandoraTriggerNpcReq>(CmdPandoraTriggerNpcReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_PANDORA_TRIGGERNPC, data);
        }
    }
}

/// <summary>
/// The class is named for Pandora, but it uses CmdInstanceForceStartReq and the
/// DATA_INSTANCE_FORCESTART tag.
/// </summary>
public class PandoraInstanceForceStartMessage: Message<PandoraInstanceForceStartMessage>
{
    public override byte[] GetData<CmdInstanceForceStartReq>(CmdInstanceForceStartReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_INSTANCE_FORCESTART, data);
        }
    }
}

/// <summary>
/// The rank list and rank worship classes hold the packet in a local before returning it, which is
/// the same as returning MakePacket's result directly.
/// </summary>
public class RankMessage : Message<RankMessage>
{
    public override byte[] GetData<CmdWorldRankRankListReq>(CmdWorldRankRankListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_RANK_RANKLIST, data);

            return packet;
        }
    }
}

public class RankWorshipMessage : Message<RankWorshipMessage>
{
    public override byte[] GetData<CmdWorldRankWorshipReq>(CmdWorldRankWorshipReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_RANK_WORSHIP, data);

            return packet;
        }
    }
}

public class ReconnectMessage : Message<ReconnectMessage>
{
    public override byte[] GetData<CmdRoleReconnectReq>(CmdRoleReconnectReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            // req is serialized as it is. GetData adds no session or sequence value of its own, so
            // anything the reconnect needs must already be set on req.
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_RECONNECT, data);

            return packet;
        }
    }
}

/// <summary>
/// Each heartbeat allocates a new stream and new byte arrays with nothing cached between calls, so
/// every beat costs one serialization.
/// </summary>
public class HeartBeatMessage : Message<HeartBeatMessage>
{
    public override byte[] GetData<CmdRoleHeartBeatReq>(CmdRoleHeartBeatReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ROLE_HEART_BEAT, data);

            return packet;
        }
    }
}

/// <summary>
/// Task fly request, tagged DATA_TASK_FLY.
/// </summary>
public class TaskFlyReq : Message<TaskFlyReq>
{
    public override byte[] GetData<CmdTaskFlyReq>(CmdTaskFlyReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            return Net.MessageHelper.Instance.MakePacket(Net.PacketOpt.PackageType.PACKET_TYPE_DATA_TASK_FLY, data);
        }
    }
}

/// <summary>
/// PVP prize claim, tagged PVP_INSTANCE_GAIN_PRIZE.
/// </summary>
public class PVPInstanceMessage : Message<PVPInstanceMessage>
{
    public override byte[] GetData<CmdPVPInstanceGainPrizeReq>(CmdPVPInstanceGainPrizeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_PVP_INSTANCE_GAIN_PRIZE, data);

            return packet;
        }
    }
}
/// <summary>
/// Melee reward request, tagged MELEE_INSTANCE_REWARD_GET.
/// </summary>
public class MeleeInstanceRewardGetReqMessage : Message<MeleeInstanceRewardGetReqMessage>
{
    public override byte[] GetData<CmdMeleeInstanceRewardGetReq>(CmdMeleeInstanceRewardGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();

            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_MELEE_INSTANCE_REWARD_GET,data);

            return packet;
        }
    }
}
/// <summary>
/// PVP boss info shares the PVP_INSTANCE prefix but is a separate request from the prize claim
/// above.
/// </summary>
public class PVPInstanceBossInfoReqMessage : Message<PVPInstanceBossInfoReqMessage>
{
    public override byte[] GetData<CmdPVPInstanceBossInfoReq>(CmdPVPInstanceBossInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_PVP_INSTANCE_BOSSINFO, data);
            return packet;
        }
    }
}

/// <summary>
/// The three Elo classes share the ELO_MATCH prefix and cover match info, today's reward and season
/// reward. Each is sent independently of the others.
/// </summary>
public class EloMatchInfoReq : Message<EloMatchInfoReq>
{
    public override byte[] GetData<CmdEloMatchInfoReq>(CmdEloMatchInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ELO_MATCH_INFO, data);
            return packet;
        }
    }
}

/// <summary>
/// Differs from EloMatchGetSeasonRewardReq only in request type and in GET_TODAY_REWARD versus
/// GET_SEASON_REWARD.
/// </summary>
public class EloMatchGetTodayRewardReq : Message<EloMatchGetTodayRewardReq>
{
    public override byte[] GetData<CmdEloMatchGetTodayRewardReq>(CmdEloMatchGetTodayRewardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ELO_MATCH_GET_TODAY_REWARD, data);
            return packet;
        }
    }
}

public class EloMatchGetSeasonRewardReq : Message<EloMatchGetSeasonRewardReq>
{
    public override byte[] GetData<CmdEloMatchGetSeasonRewardReq>(CmdEloMatchGetSeasonRewardReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);

            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(PacketOpt.PackageType.PACKET_TYPE_ELO_MATCH_GET_SEASON_REWARD, data);
            return packet;
        }
    }
}
