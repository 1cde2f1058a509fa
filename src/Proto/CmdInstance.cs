/*
 * Declares the protobuf-net contract enum for 35 codes that run without gaps from 0x3e9 = 1001 to
 * 0x40b = 1035. Each ProtoEnum attribute restates its member's own name and value. Unlike the
 * horse codes, a Req here is not always answered by a Res at the next value: some requests sit
 * next to a Ntf or stand alone. Only the integer is encoded, so the values must stay fixed once
 * peers rely on them.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdInstance")]
    public enum CmdInstance
    {
        [ProtoEnum(Name="CmdInstance_EnterStoryReq", Value=0x3e9)]
        CmdInstance_EnterStoryReq = 0x3e9,
        [ProtoEnum(Name="CmdInstance_EnterStoryRes", Value=0x3ea)]
        CmdInstance_EnterStoryRes = 0x3ea,
        [ProtoEnum(Name="CmdInstance_StoryEndNtf", Value=0x3eb)]
        CmdInstance_StoryEndNtf = 0x3eb,
        [ProtoEnum(Name="CmdInstance_QuitReq", Value=0x3ec)]
        CmdInstance_QuitReq = 0x3ec,
        [ProtoEnum(Name="CmdInstance_QuitRes", Value=0x3ed)]
        CmdInstance_QuitRes = 0x3ed,
        [ProtoEnum(Name="CmdInstance_StoryDataNtf", Value=0x3ee)]
        CmdInstance_StoryDataNtf = 0x3ee,
        [ProtoEnum(Name="CmdInstance_StoryTargetFinishNtf", Value=0x3ef)]
        CmdInstance_StoryTargetFinishNtf = 0x3ef,
        [ProtoEnum(Name="CmdInstance_StorySweepReq", Value=0x3f0)]
        CmdInstance_StorySweepReq = 0x3f0,
        [ProtoEnum(Name="CmdInstance_StorySweepRes", Value=0x3f1)]
        CmdInstance_StorySweepRes = 0x3f1,
        [ProtoEnum(Name="CmdInstance_StoryRandRewardReq", Value=0x3f2)]
        CmdInstance_StoryRandRewardReq = 0x3f2,
        [ProtoEnum(Name="CmdInstance_StoryRandRewardRes", Value=0x3f3)]
        CmdInstance_StoryRandRewardRes = 0x3f3,
        [ProtoEnum(Name="CmdInstance_StoryDataUpdateNtf", Value=0x3f4)]
        CmdInstance_StoryDataUpdateNtf = 0x3f4,
        [ProtoEnum(Name="CmdInstance_SearchPointNtf", Value=0x3f5)]
        CmdInstance_SearchPointNtf = 0x3f5,
        /// <summary>
        /// SearchPointReq (0x3f6 = 1014) follows its Ntf at 1013 and has no Res after it; the next
        /// value, 1015, belongs to EventNtf.
        /// </summary>
        [ProtoEnum(Name="CmdInstance_SearchPointReq", Value=0x3f6)]
        CmdInstance_SearchPointReq = 0x3f6,
        [ProtoEnum(Name="CmdInstance_EventNtf", Value=0x3f7)]
        CmdInstance_EventNtf = 0x3f7,
        [ProtoEnum(Name="CmdInstance_TargetNtf", Value=0x3f8)]
        CmdInstance_TargetNtf = 0x3f8,
        [ProtoEnum(Name="CmdInstance_PropertyNtf", Value=0x3f9)]
        CmdInstance_PropertyNtf = 0x3f9,
        [ProtoEnum(Name="CmdInstance_ResumeHpReq", Value=0x3fa)]
        CmdInstance_ResumeHpReq = 0x3fa,
        [ProtoEnum(Name="CmdInstance_ResumeHpRes", Value=0x3fb)]
        CmdInstance_ResumeHpRes = 0x3fb,
        /// <summary>
        /// ForceStartReq (0x3fc = 1020) is followed by StartNtf at 1021 rather than by a Res
        /// member.
        /// </summary>
        [ProtoEnum(Name="CmdInstance_ForceStartReq", Value=0x3fc)]
        CmdInstance_ForceStartReq = 0x3fc,
        [ProtoEnum(Name="CmdInstance_StartNtf", Value=0x3fd)]
        CmdInstance_StartNtf = 0x3fd,
        [ProtoEnum(Name="CmdInstance_CutSceneNtf", Value=0x3fe)]
        CmdInstance_CutSceneNtf = 0x3fe,
        [ProtoEnum(Name="CmdInstance_DamageShowTypeNtf", Value=0x3ff)]
        CmdInstance_DamageShowTypeNtf = 0x3ff,
        /// <summary>
        /// 0x400 is 1024, and the move from 0x3ff to 0x400 is still a step of one, so the run stays
        /// contiguous.
        /// </summary>
        [ProtoEnum(Name="CmdInstance_DamageListReq", Value=0x400)]
        CmdInstance_DamageListReq = 0x400,
        [ProtoEnum(Name="CmdInstance_DamageListRes", Value=0x401)]
        CmdInstance_DamageListRes = 0x401,
        [ProtoEnum(Name="CmdInstance_UIGuideStateNtf", Value=0x402)]
        CmdInstance_UIGuideStateNtf = 0x402,
        /// <summary>
        /// QuickEndNtf (1027) comes before the QuickEndReq/QuickEndRes pair at 1028 and 1029, the
        /// same Ntf-before-Req order as the search point codes.
        /// </summary>
        [ProtoEnum(Name="CmdInstance_QuickEndNtf", Value=0x403)]
        CmdInstance_QuickEndNtf = 0x403,
        [ProtoEnum(Name="CmdInstance_QuickEndReq", Value=0x404)]
        CmdInstance_QuickEndReq = 0x404,
        [ProtoEnum(Name="CmdInstance_QuickEndRes", Value=0x405)]
        CmdInstance_QuickEndRes = 0x405,
        [ProtoEnum(Name="CmdInstance_OneButtonSweepReq", Value=0x406)]
        CmdInstance_OneButtonSweepReq = 0x406,
        [ProtoEnum(Name="CmdInstance_OneButtonSweepRes", Value=0x407)]
        CmdInstance_OneButtonSweepRes = 0x407,
        [ProtoEnum(Name="CmdInstance_DrawInstanceStarReq", Value=0x408)]
        CmdInstance_DrawInstanceStarReq = 0x408,
        [ProtoEnum(Name="CmdInstance_DrawInstanceStarRes", Value=0x409)]
        CmdInstance_DrawInstanceStarRes = 0x409,
        [ProtoEnum(Name="CmdInstance_StroyInstanceDeadNtf", Value=0x40a)]
        CmdInstance_StroyInstanceDeadNtf = 0x40a,
        /// <summary>
        /// This is the last code, 0x40b = 1035; the next free value in this enum is 0x40c = 1036.
        /// </summary>
        [ProtoEnum(Name="CmdInstance_DirectlyEndNtf", Value=0x40b)]
        CmdInstance_DirectlyEndNtf = 0x40b
    }
}
