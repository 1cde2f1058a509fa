/*
 * Declares the protobuf-net contract enum of 17 codes from 0x14b4 = 5300 to 0x14c5 = 5317. Each
 * ProtoEnum attribute restates its member's name and value, and the contract Name is CmdKDBoss,
 * matching the type.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdKDBoss")]
    public enum CmdKDBoss
    {
        [ProtoEnum(Name="CmdKDBoss_InfoReq", Value=0x14b4)]
        CmdKDBoss_InfoReq = 0x14b4,
        [ProtoEnum(Name="CmdKDBoss_InfoRes", Value=0x14b5)]
        CmdKDBoss_InfoRes = 0x14b5,
        [ProtoEnum(Name="CmdKDBoss_WorldAttackInfoReq", Value=0x14b6)]
        CmdKDBoss_WorldAttackInfoReq = 0x14b6,
        [ProtoEnum(Name="CmdKDBoss_WorldAttackInfoRes", Value=0x14b7)]
        CmdKDBoss_WorldAttackInfoRes = 0x14b7,
        [ProtoEnum(Name="CmdKDBoss_RankInfoReq", Value=0x14b8)]
        CmdKDBoss_RankInfoReq = 0x14b8,
        [ProtoEnum(Name="CmdKDBoss_RankInfoRes", Value=0x14b9)]
        CmdKDBoss_RankInfoRes = 0x14b9,
        /// <summary>
        /// After SelfAttackInfoNtf at 0x14ba = 5306, the value 0x14bb = 5307 is not used by this
        /// enum, so GetRoleListReq lands on 5308.
        /// </summary>
        [ProtoEnum(Name="CmdKDBoss_SelfAttackInfoNtf", Value=0x14ba)]
        CmdKDBoss_SelfAttackInfoNtf = 0x14ba,
        [ProtoEnum(Name="CmdKDBoss_GetRoleListReq", Value=0x14bc)]
        CmdKDBoss_GetRoleListReq = 0x14bc,
        [ProtoEnum(Name="CmdKDBoss_GetRoleListRes", Value=0x14bd)]
        CmdKDBoss_GetRoleListRes = 0x14bd,
        [ProtoEnum(Name="CmdKDBoss_AttackReq", Value=0x14be)]
        CmdKDBoss_AttackReq = 0x14be,
        [ProtoEnum(Name="CmdKDBoss_AttackRes", Value=0x14bf)]
        CmdKDBoss_AttackRes = 0x14bf,
        [ProtoEnum(Name="CmdKDBoss_AttackEndNtf", Value=0x14c0)]
        CmdKDBoss_AttackEndNtf = 0x14c0,
        [ProtoEnum(Name="CmdKDBoss_EndNtf", Value=0x14c1)]
        CmdKDBoss_EndNtf = 0x14c1,
        [ProtoEnum(Name="CmdKDBoss_TakeAwardReq", Value=0x14c2)]
        CmdKDBoss_TakeAwardReq = 0x14c2,
        [ProtoEnum(Name="CmdKDBoss_TakeAwardRes", Value=0x14c3)]
        CmdKDBoss_TakeAwardRes = 0x14c3,
        /// <summary>
        /// LastTimeRewardNtf (5316) and AttendTimesNtf (5317) close the enum as notifications with
        /// no matching Req.
        /// </summary>
        [ProtoEnum(Name="CmdKDBoss_LastTimeRewardNtf", Value=0x14c4)]
        CmdKDBoss_LastTimeRewardNtf = 0x14c4,
        [ProtoEnum(Name="CmdKDBoss_AttendTimesNtf", Value=0x14c5)]
        CmdKDBoss_AttendTimesNtf = 0x14c5
    }
}
