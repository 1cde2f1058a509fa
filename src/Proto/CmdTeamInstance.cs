/*
 * Declares CmdTeamInstance as a protobuf-net enum contract with thirty members numbered 3401 to
 * 3430 without gaps. The member names do not all share one prefix, but every member belongs to
 * this enum and takes its number from this range. Protobuf writes only the number for a field of
 * this type, and 0, the value of an unset field, names no member.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTeamInstance")]
	public enum CmdTeamInstance
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_DataNtf", Value = 3401)]
		CmdTeamInstance_DataNtf = 3401,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_EnterReq", Value = 3402)]
		CmdTeamInstance_EnterReq = 3402,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_InviteTeamMemberNtf", Value = 3403)]
		CmdTeamInstance_InviteTeamMemberNtf = 3403,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_InviteTeamMemberConfirmReq", Value = 3404)]
		CmdTeamInstance_InviteTeamMemberConfirmReq = 3404,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_InviteTeamMemberConfirmRes", Value = 3405)]
		CmdTeamInstance_InviteTeamMemberConfirmRes = 3405,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_EnterNtf", Value = 3406)]
		CmdTeamInstance_EnterNtf = 3406,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_EndNtf", Value = 3407)]
		CmdTeamInstance_EndNtf = 3407,

		/// <summary>
		/// Adjacent Req/Res pairs in this enum are 3404/3405, 3408/3409, 3412/3413, 3414/3415,
		/// 3417/3418, 3420/3421, 3425/3426 and 3429/3430, with the Res always one higher than its
		/// Req.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_RandRewardReq", Value = 3408)]
		CmdTeamInstance_RandRewardReq = 3408,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_RandRewardRes", Value = 3409)]
		CmdTeamInstance_RandRewardRes = 3409,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_DataUpdateNtf", Value = 3410)]
		CmdTeamInstance_DataUpdateNtf = 3410,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_StepEndNtf", Value = 3411)]
		CmdTeamInstance_StepEndNtf = 3411,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_GetRewardReq", Value = 3412)]
		CmdTeamInstance_GetRewardReq = 3412,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_GetRewardRes", Value = 3413)]
		CmdTeamInstance_GetRewardRes = 3413,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_BuyDayTimesReq", Value = 3414)]
		CmdTeamInstance_BuyDayTimesReq = 3414,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_BuyDayTimesRes", Value = 3415)]
		CmdTeamInstance_BuyDayTimesRes = 3415,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_StartNtf", Value = 3416)]
		CmdTeamInstance_StartNtf = 3416,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_MemberInfoReq", Value = 3417)]
		CmdTeamInstance_MemberInfoReq = 3417,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_MemberInfoRes", Value = 3418)]
		CmdTeamInstance_MemberInfoRes = 3418,

		/// <summary>
		/// These three members use the prefix CmdTeam_ in both the C# name and the contract name,
		/// but they are members of CmdTeamInstance numbered 3419 to 3421, not members of the
		/// CmdTeam enum. C# scopes enum member names to their type, so the prefix causes no clash
		/// there.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InstanceDayTimesNtf", Value = 3419)]
		CmdTeam_InstanceDayTimesNtf = 3419,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InstanceDayTimesReq", Value = 3420)]
		CmdTeam_InstanceDayTimesReq = 3420,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InstanceDayTimesRes", Value = 3421)]
		CmdTeam_InstanceDayTimesRes = 3421,

		/// <summary>
		/// EnterRes at 3422 lies far from EnterReq at 3402, so the pairing cannot be found by
		/// adding one to the Req number.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_EnterRes", Value = 3422)]
		CmdTeamInstance_EnterRes = 3422,

		/// <summary>
		/// The mixed casing InsTance is the exact contract name, and lookups by name must match it
		/// exactly.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInsTance_EvaluationUpdateNtf", Value = 3423)]
		CmdTeamInsTance_EvaluationUpdateNtf = 3423,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_InfoUpdateNtf", Value = 3424)]
		CmdTeamInstance_InfoUpdateNtf = 3424,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_BossInfoReq", Value = 3425)]
		CmdTeamInstance_BossInfoReq = 3425,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_BossInfoRes", Value = 3426)]
		CmdTeamInstance_BossInfoRes = 3426,
		
		/// <summary>
		/// BossCountReq at 3427 has no Res member, because 3428 is taken by MercenaryDataNtf.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_BossCountReq", Value = 3427)]
		CmdTeamInstance_BossCountReq = 3427,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_MercenaryDataNtf", Value = 3428)]
		CmdTeamInstance_MercenaryDataNtf = 3428,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_MercenaryDataReq", Value = 3429)]
		CmdTeamInstance_MercenaryDataReq = 3429,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeamInstance_MercenaryDataRes", Value = 3430)]
		CmdTeamInstance_MercenaryDataRes = 3430
	}
}
