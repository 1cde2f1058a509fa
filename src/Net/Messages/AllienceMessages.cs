/*
 * Turns guild requests into byte packets ready to send. Each wrapper's GetData serializes the
 * given request with protobuf-net into a MemoryStream, copies the bytes out, and hands them to
 * MessageHelper.MakePacket together with one fixed message id. The wrappers keep no state and
 * share only the MessageHelper singleton, so they can be called in any order and any number of
 * times. Every packet comes out as the 10-byte header followed by the body, with serial id 0,
 * which marks a packet made by the client. GetData only returns the packet; sending it is up to
 * the caller.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Guild (Allience) requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class AllienceBossDataReq : Message<AllienceBossDataReq>
{
    /// <summary>
    /// The name in angle brackets declares this method's own type parameter, and inside the method
    /// it hides the Proto class of the same name. So req has whatever type the caller supplies, and
    /// nothing here checks it against CmdGuildBoss_DataReq. The caller must pass the matching
    /// request for the body and the id to agree, and the same holds for every wrapper below.
    /// </summary>
    public override byte[] GetData<CmdGuildBossDataReq>(CmdGuildBossDataReq req)
    {
        // The stream is disposed when the block ends, which C# does only after the return value
        // has been computed, so a packet returned from inside the block is complete.
        using (MemoryStream ms = new MemoryStream())
        {
            // protobuf-net writes no bytes for a field left unset, so a request with no field set
            // can serialize to zero bytes; MakePacket then skips the body copy and returns a bare
            // 10-byte header.
            Serializer.Serialize(ms, req);
            // ToArray copies just the written bytes into a new array, so data stays valid after
            // the stream is disposed, and its length is the body length that goes into the header.
            byte[] data = ms.ToArray();
            // The enum value is cast to ushort, which keeps only its low 16 bits, so an id must
            // lie in 0 to 65535 to reach the header unchanged. This overload passes serial id 0.
            // Example: a 300-byte body gives a 310-byte packet whose first four bytes are 00 00 01
            // 2C, then the two id bytes, then 00 00 00 00.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildBoss.CmdGuildBoss_DataReq, data);
            // MakePacket allocates a new array on each call and nothing is cached, so the caller
            // may keep or change the returned packet freely.
            return packet;
        }
    }
}
/// <summary>
/// Takes its id from the CmdGuild group rather than CmdGuildBoss. Every wrapper in this file casts
/// its own group's value into the same 16-bit id field, so two groups with an equal numeric value
/// would give identical headers.
/// </summary>
public class AllienceCancelRequestJoinReq : Message<AllienceCancelRequestJoinReq>
{
    public override byte[] GetData<CmdGuildCancelRequestJoinReq>(CmdGuildCancelRequestJoinReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_CancelRequestJoinReq, data);
            return packet;
        }
    }
}
/// <summary>
/// This wrapper and the next six all take their ids from CmdGuildCaravan; they differ only in the
/// id and in the request they are meant to carry.
/// </summary>
public class AllienceCaravanAcceptReq : Message<AllienceCaravanAcceptReq>
{
    public override byte[] GetData<CmdGuildCaravanAcceptReq>(CmdGuildCaravanAcceptReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Reading this packet back with MessageHelper.ReadPacket gives evtId equal to the cast
            // id, serId 0 and data equal to the serialized request.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_AcceptReq, data);
            return packet;
        }
    }
}
public class AllienceCaravanCommitReq : Message<AllienceCaravanCommitReq>
{
    public override byte[] GetData<CmdGuildCaravanCommitReq>(CmdGuildCaravanCommitReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Each call allocates a fresh stream, the ToArray copy and the packet array, so every
            // body is copied twice on its way into the packet.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_CommitReq, data);
            return packet;
        }
    }
}
public class AllienceCaravanFinishReq : Message<AllienceCaravanFinishReq>
{
    public override byte[] GetData<CmdGuildCaravanFinishReq>(CmdGuildCaravanFinishReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // A request that serializes to no bytes still yields a whole 10-byte packet: length
            // bytes 00 00 00 00, the two id bytes, then four zero serial bytes.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_FinishReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The help look wrapper and the test help look wrapper below use separate ids, HelpLookReq and
/// TestHelpLookReq; their steps are the same, so only the id tells the two packets apart.
/// </summary>
public class AllienceCaravanHelpLookReq : Message<AllienceCaravanHelpLookReq>
{
    public override byte[] GetData<CmdGuildCaravanHelpLookReq>(CmdGuildCaravanHelpLookReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_HelpLookReq, data);
            return packet;
        }
    }
}
public class AllienceCaravanHelpReq : Message<AllienceCaravanHelpReq>
{
    public override byte[] GetData<CmdGuildCaravanHelpReq>(CmdGuildCaravanHelpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // The help request and the seek help request below use different ids, HelpReq and
            // SeekHelpReq; picking the other wrapper sends the same body under the other id.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_HelpReq, data);
            return packet;
        }
    }
}
public class AllienceCaravanSeekHelpReq : Message<AllienceCaravanSeekHelpReq>
{
    public override byte[] GetData<CmdGuildCaravanSeekHelpReq>(CmdGuildCaravanSeekHelpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_SeekHelpReq, data);
            return packet;
        }
    }
}
public class AllienceCaravanTestHelpLookReq : Message<AllienceCaravanTestHelpLookReq>
{
    public override byte[] GetData<CmdGuildCaravanTestHelpLookReq>(CmdGuildCaravanTestHelpLookReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildCaravan.CmdGuildCaravan_TestHelpLookReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Back in the CmdGuild group. This group also holds the contribute, create, find, list, operate,
/// rank number, join and invite wrappers.
/// </summary>
public class AllienceContriPrizeGainReq : Message<AllienceContriPrizeGainReq>
{
    public override byte[] GetData<CmdGuildContriPrizeGainReq>(CmdGuildContriPrizeGainReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_ContriPrizeGainReq, data);
            return packet;
        }
    }
}
public class AllienceContributeReq : Message<AllienceContributeReq>
{
    public override byte[] GetData<CmdGuildContributeReq>(CmdGuildContributeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Worked number: a 70-byte contribute body gives header length bytes 00 00 00 46 and
            // an 80-byte packet.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_ContributeReq, data);
            return packet;
        }
    }
}
public class AllienceCreateReq : Message<AllienceCreateReq>
{
    public override byte[] GetData<CmdGuildCreateReq>(CmdGuildCreateReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // MakePacket's two-argument overload fixes the serial id at 0. That is below
            // MessageHelper.MinSerId, so it never equals a serial id the server numbers its
            // packets with.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_CreateReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Despite the class name, the id and the request come from the CmdGuildInstance group
/// (EnterSceneReq), like the instance enter, rank and set-time wrappers further down.
/// </summary>
public class AllienceEnterSceneReq : Message<AllienceEnterSceneReq>
{
    public override byte[] GetData<CmdGuildInstanceEnterSceneReq>(CmdGuildInstanceEnterSceneReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildInstance.CmdGuildInstance_EnterSceneReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The two equipment-making wrappers use the CmdGuildBuilding group: EquipMakeDataReq here and
/// EquipMakeReq in the next one.
/// </summary>
public class AllienceEquipMakeDataReq : Message<AllienceEquipMakeDataReq>
{
    public override byte[] GetData<CmdGuildBuildingEquipMakeDataReq>(CmdGuildBuildingEquipMakeDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildBuilding.CmdGuildBuilding_EquipMakeDataReq, data);
            return packet;
        }
    }
}
public class AllienceEquipMakeReq : Message<AllienceEquipMakeReq>
{
    public override byte[] GetData<CmdGuildBuildingEquipMakeReq>(CmdGuildBuildingEquipMakeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildBuilding.CmdGuildBuilding_EquipMakeReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Any search fields have to travel in the request body, because the header has room only for the
/// length, the id and the serial id.
/// </summary>
public class AllienceFindReq : Message<AllienceFindReq>
{
    public override byte[] GetData<CmdGuildFindReq>(CmdGuildFindReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_FindReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The four guard home wrappers take their ids from CmdGuildGuardHome.
/// </summary>
public class AllienceGuardHomeDataReq : Message<AllienceGuardHomeDataReq>
{
    public override byte[] GetData<CmdGuildGuardHomeDataReq>(CmdGuildGuardHomeDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildGuardHome.CmdGuildGuardHome_DataReq, data);
            return packet;
        }
    }
}
public class AllienceGuardHomeRefreshReq : Message<AllienceGuardHomeRefreshReq>
{
    public override byte[] GetData<CmdGuildGuardHomeRefreshReq>(CmdGuildGuardHomeRefreshReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildGuardHome.CmdGuildGuardHome_RefreshReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class says SetStartTime, but the request and id it uses are the SetDefiniteTime ones of
/// CmdGuildGuardHome.
/// </summary>
public class AllienceGuardHomeSetStartTimeReq : Message<AllienceGuardHomeSetStartTimeReq>
{
    public override byte[] GetData<CmdGuildGuardHomeSetDefiniteTimeReq>(CmdGuildGuardHomeSetDefiniteTimeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildGuardHome.CmdGuildGuardHome_SetDefiniteTimeReq, data);
            return packet;
        }
    }
}
public class AllienceGuardHomeStartReq : Message<AllienceGuardHomeStartReq>
{
    public override byte[] GetData<CmdGuildGuardHomeStartReq>(CmdGuildGuardHomeStartReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildGuardHome.CmdGuildGuardHome_StartReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Entering the guild instance uses EnterReq of CmdGuildInstance, a separate id from the
/// EnterSceneReq wrapper above.
/// </summary>
public class AllienceInstanceEnterReq : Message<AllienceInstanceEnterReq>
{
    public override byte[] GetData<CmdGuildInstanceEnterReq>(CmdGuildInstanceEnterReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildInstance.CmdGuildInstance_EnterReq, data);
            return packet;
        }
    }
}
public class AllienceInstanceRankReq : Message<AllienceInstanceRankReq>
{
    public override byte[] GetData<CmdGuildInstanceRankReq>(CmdGuildInstanceRankReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildInstance.CmdGuildInstance_RankReq, data);
            return packet;
        }
    }
}
/// <summary>
/// As with the guard home wrapper, the class says SetTime while the request and id are the
/// SetDefiniteTime ones of CmdGuildInstance.
/// </summary>
public class AllienceInstanceSetTimeReq : Message<AllienceInstanceSetTimeReq>
{
    public override byte[] GetData<CmdGuildInstanceSetDefiniteTimeReq>(CmdGuildInstanceSetDefiniteTimeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildInstance.CmdGuildInstance_SetDefiniteTimeReq, data);
            return packet;
        }
    }
}
public class AllienceListReq : Message<AllienceListReq>
{
    public override byte[] GetData<CmdGuildListReq>(CmdGuildListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            // Worked number: a 1000-byte list request body gives length bytes 00 00 03 E8 and a
            // 1010-byte packet.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_ListReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class name ends in ReqReq; the request it expects and its id are the BattleInfoReq ones of
/// CmdGuildManor.
/// </summary>
public class AllienceManorBattleInfoReqReq : Message<AllienceManorBattleInfoReqReq>
{
    public override byte[] GetData<CmdGuildManorBattleInfoReq>(CmdGuildManorBattleInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildManor.CmdGuildManor_BattleInfoReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The five manor wrappers take their ids from CmdGuildManor.
/// </summary>
public class AllienceManorDataReq : Message<AllienceManorDataReq>
{
    public override byte[] GetData<CmdGuildManorDataReq>(CmdGuildManorDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildManor.CmdGuildManor_DataReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class spells Declear, while the request and the id spell DeclareWar; searches for the id
/// need the second spelling.
/// </summary>
public class AllienceManorDeclearWarReq : Message<AllienceManorDeclearWarReq>
{
    public override byte[] GetData<CmdGuildManorDeclareWarReq>(CmdGuildManorDeclareWarReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildManor.CmdGuildManor_DeclareWarReq, data);
            return packet;
        }
    }
}
public class AllienceManorJoinWarReq : Message<AllienceManorJoinWarReq>
{
    public override byte[] GetData<CmdGuildManorJoinWarReq>(CmdGuildManorJoinWarReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildManor.CmdGuildManor_JoinWarReq, data);
            return packet;
        }
    }
}
public class AllienceManorOpenTimeInfoReq : Message<AllienceManorOpenTimeInfoReq>
{
    public override byte[] GetData<CmdGuildManorOpenTimeInfoReq>(CmdGuildManorOpenTimeInfoReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildManor.CmdGuildManor_OpenTimeInfoReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Anything beyond the id, such as which operation is meant, has to travel in the request body,
/// since the header holds no other field for it.
/// </summary>
public class AllienceOperateReq : Message<AllienceOperateReq>
{
    public override byte[] GetData<CmdGuildOperateReq>(CmdGuildOperateReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_OperateReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The two party wrappers take their ids from CmdGuildParty.
/// </summary>
public class AlliencePartyQuizAnswerReq : Message<AlliencePartyQuizAnswerReq>
{
    public override byte[] GetData<CmdGuildPartyQuizAnswerReq>(CmdGuildPartyQuizAnswerReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildParty.CmdGuildParty_QuizAnswerReq, data);
            return packet;
        }
    }
}
public class AlliencePartyToastReq : Message<AlliencePartyToastReq>
{
    public override byte[] GetData<CmdGuildPartyToastReq>(CmdGuildPartyToastReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildParty.CmdGuildParty_ToastReq, data);
            return packet;
        }
    }
}
public class AllienceRankNumReq : Message<AllienceRankNumReq>
{
    public override byte[] GetData<CmdGuildRankNumReq>(CmdGuildRankNumReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_RankNumReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The join acknowledgement and the join request below are separate CmdGuild ids, RequestJoinAckReq
/// and RequestJoinReq; choosing the wrong wrapper sends the body under the other id.
/// </summary>
public class AllienceRequestJoinAckReq : Message<AllienceRequestJoinAckReq>
{
    public override byte[] GetData<CmdGuildRequestJoinAckReq>(CmdGuildRequestJoinAckReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_RequestJoinAckReq, data);
            return packet;
        }
    }
}
public class AllienceRequestJoinReq : Message<AllienceRequestJoinReq>
{
    public override byte[] GetData<CmdGuildRequestJoinReq>(CmdGuildRequestJoinReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_RequestJoinReq, data);
            return packet;
        }
    }
}
public class AllienceResponseInviteToGuildReq : Message<AllienceResponseInviteToGuildReq>
{
    public override byte[] GetData<CmdGuildResponseInviteToGuildReq>(CmdGuildResponseInviteToGuildReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuild.CmdGuild_ResponseInviteToGuildReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Setting the target boss uses CmdGuildBoss, the same group as AllienceBossDataReq at the top of
/// this file.
/// </summary>
public class AllienceSetTargetBossReq : Message<AllienceSetTargetBossReq>
{
    public override byte[] GetData<CmdGuildBossSetTargetBossReq>(CmdGuildBossSetTargetBossReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildBoss.CmdGuildBoss_SetTargetBossReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Skill level-up takes its id from CmdGuildSkill and is the only wrapper of this file in that
/// group.
/// </summary>
public class AllienceSkillLevelUpReq : Message<AllienceSkillLevelUpReq>
{
    public override byte[] GetData<CmdGuildSkillLevelUpReq>(CmdGuildSkillLevelUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildSkill.CmdGuildSkill_LevelUpReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The only wrapper here in CmdGuildTask.
/// </summary>
public class AllienceTaskTalkReq : Message<AllienceTaskTalkReq>
{
    public override byte[] GetData<CmdGuildTaskTalkReq>(CmdGuildTaskTalkReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildTask.CmdGuildTask_TalkReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The last three wrappers take their ids from CmdGuildWelfare.
/// </summary>
public class AllienceWelfareDataReq : Message<AllienceWelfareDataReq>
{
    public override byte[] GetData<CmdGuildWelfareDataReq>(CmdGuildWelfareDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildWelfare.CmdGuildWelfare_DataReq, data);
            return packet;
        }
    }
}
public class AllienceWelfareGetBonusReq : Message<AllienceWelfareGetBonusReq>
{
    public override byte[] GetData<CmdGuildWelfareGetBonusReq>(CmdGuildWelfareGetBonusReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildWelfare.CmdGuildWelfare_GetBonusReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The class name and the request name both end in OffExpTim as they stand; the id is
/// CmdGuildWelfare_GetOffExpTimReq.
/// </summary>
public class AllienceWelfareGetOffExpTimReq : Message<AllienceWelfareGetOffExpTimReq>
{
    public override byte[] GetData<CmdGuildWelfareGetOffExpTimReq>(CmdGuildWelfareGetOffExpTimReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGuildWelfare.CmdGuildWelfare_GetOffExpTimReq, data);
            return packet;
        }
    }
}
