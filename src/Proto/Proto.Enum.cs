/*
 * Declares twelve int-backed enums whose constants are numeric command codes, one enum per feature
 * group, each group using its own block of numbers. Every member has an explicit value, so
 * declaration order never affects the numbers, and the members are listed in ascending order.
 * protobuf-net attributes repeat each enum's name and each member's name and value, so the same
 * codes appear in the protobuf-net contract. No number is shared by two constants anywhere here,
 * so a number alone picks out one constant among all twelve enums. None of the enums names zero,
 * so default(CmdGuild) and the other defaults are unnamed values.
 */
namespace Proto
{
	/// <summary>
	/// Forty-six constants spread over 3301 to 3353, with no members for 3316 to 3319 or for 3347
	/// to 3349. Casting an unused number such as 3317 to CmdGuild gives a value with no name, and
	/// Enum.IsDefined reports false for it. The suffixes are mixed, so a code's kind cannot be read
	/// from whether it is odd or even. In the first pair, ListReq is 3301 and ListRes is 3302.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuild")]
	public enum CmdGuild
	{

		/// <summary>
		/// The Value argument repeats the constant after the equals sign and the Name string
		/// repeats the member name. An edit to either one needs the same edit to the other to keep
		/// the attribute and the C# value matching.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ListReq", Value = 3301)]
		CmdGuild_ListReq = 3301,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ListRes", Value = 3302)]
		CmdGuild_ListRes = 3302,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_FindReq", Value = 3303)]
		CmdGuild_FindReq = 3303,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_FindRes", Value = 3304)]
		CmdGuild_FindRes = 3304,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_CreateReq", Value = 3305)]
		CmdGuild_CreateReq = 3305,

		/// <summary>
		/// 3306 completes the pair that starts at 3305, but the name carries "Suc" where most other
		/// replies here use only "Res"; search for the exact spelling.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_CreateSucRes", Value = 3306)]
		CmdGuild_CreateSucRes = 3306,

		/// <summary>
		/// 3307 ends with Ntf and is followed by 3308, a Req, so the odd-Req/even-Res pattern of
		/// 3301 to 3306 breaks from here on.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_InviteMeToGuildNtf", Value = 3307)]
		CmdGuild_InviteMeToGuildNtf = 3307,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ResponseInviteToGuildReq", Value = 3308)]
		CmdGuild_ResponseInviteToGuildReq = 3308,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContributeReq", Value = 3309)]
		CmdGuild_ContributeReq = 3309,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContributeSucRes", Value = 3310)]
		CmdGuild_ContributeSucRes = 3310,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContributeDataNtf", Value = 3311)]
		CmdGuild_ContributeDataNtf = 3311,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RoleActiveNtf", Value = 3312)]
		CmdGuild_RoleActiveNtf = 3312,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriPrizeGainReq", Value = 3313)]
		CmdGuild_ContriPrizeGainReq = 3313,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriPrizeGainRes", Value = 3314)]
		CmdGuild_ContriPrizeGainRes = 3314,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriPrizeDataNtf", Value = 3315)]
		CmdGuild_ContriPrizeDataNtf = 3315,

		/// <summary>
		/// Numbering starts again at 3320; nothing in this enum uses 3316 to 3319.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_BaseInfoNtf", Value = 3320)]
		CmdGuild_BaseInfoNtf = 3320,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MemberListNtf", Value = 3321)]
		CmdGuild_MemberListNtf = 3321,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MemberAddNtf", Value = 3322)]
		CmdGuild_MemberAddNtf = 3322,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MemberDelNtf", Value = 3323)]
		CmdGuild_MemberDelNtf = 3323,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MemberUpdateNtf", Value = 3324)]
		CmdGuild_MemberUpdateNtf = 3324,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_EventListNtf", Value = 3325)]
		CmdGuild_EventListNtf = 3325,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_EventAddNtf", Value = 3326)]
		CmdGuild_EventAddNtf = 3326,

		/// <summary>
		/// The matching RequestJoinRes is 3340, not 3328. Adding one to this value gives 3328,
		/// which is RequestJoinListNtf, so a reply code here cannot be derived by arithmetic.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinReq", Value = 3327)]
		CmdGuild_RequestJoinReq = 3327,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinListNtf", Value = 3328)]
		CmdGuild_RequestJoinListNtf = 3328,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinListAddNtf", Value = 3329)]
		CmdGuild_RequestJoinListAddNtf = 3329,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinListDelNtf", Value = 3330)]
		CmdGuild_RequestJoinListDelNtf = 3330,

		/// <summary>
		/// 3331 is followed by 3332 RequestJoinRefuseNtf, and this enum has no member named
		/// RequestJoinAckRes.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinAckReq", Value = 3331)]
		CmdGuild_RequestJoinAckReq = 3331,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinRefuseNtf", Value = 3332)]
		CmdGuild_RequestJoinRefuseNtf = 3332,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_LeaveGuildNtf", Value = 3333)]
		CmdGuild_LeaveGuildNtf = 3333,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_JoinGuildNtf", Value = 3334)]
		CmdGuild_JoinGuildNtf = 3334,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MemberUpdateWholeNtf", Value = 3335)]
		CmdGuild_MemberUpdateWholeNtf = 3335,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MyRequestJoinGuildNtf", Value = 3336)]
		CmdGuild_MyRequestJoinGuildNtf = 3336,

		/// <summary>
		/// This name and the one at 3338 have a lowercase j in "Requestjoin", while 3336 uses
		/// "RequestJoin". Enum.Parse is case-sensitive by default, so name lookups must match each
		/// spelling exactly.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MyRequestjoinGuildAddNtf", Value = 3337)]
		CmdGuild_MyRequestjoinGuildAddNtf = 3337,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_MyRequestjoinGuildDelNtf", Value = 3338)]
		CmdGuild_MyRequestjoinGuildDelNtf = 3338,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_CancelRequestJoinReq", Value = 3339)]
		CmdGuild_CancelRequestJoinReq = 3339,

		/// <summary>
		/// 3340 comes straight after CancelRequestJoinReq at 3339 but pairs by name with
		/// RequestJoinReq at 3327.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RequestJoinRes", Value = 3340)]
		CmdGuild_RequestJoinRes = 3340,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriRecNtf", Value = 3341)]
		CmdGuild_ContriRecNtf = 3341,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriRecAddNtf", Value = 3342)]
		CmdGuild_ContriRecAddNtf = 3342,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_EventUpdateNtf", Value = 3343)]
		CmdGuild_EventUpdateNtf = 3343,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ContriRecUpdateNtf", Value = 3344)]
		CmdGuild_ContriRecUpdateNtf = 3344,

		/// <summary>
		/// RankNumReq 3345 and RankNumRes 3346 are the last adjacent pair before the next gap.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RankNumReq", Value = 3345)]
		CmdGuild_RankNumReq = 3345,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_RankNumRes", Value = 3346)]
		CmdGuild_RankNumRes = 3346,

		/// <summary>
		/// Numbering starts again at 3350; nothing in this enum uses 3347 to 3349.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_OperateReq", Value = 3350)]
		CmdGuild_OperateReq = 3350,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_AttrUpdateNtf", Value = 3351)]
		CmdGuild_AttrUpdateNtf = 3351,

		/// <summary>
		/// The last pair in the block, at 3352 and 3353, so 3353 is the highest CmdGuild value.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ChaosGetBriefInfoReq", Value = 3352)]
		CmdGuild_ChaosGetBriefInfoReq = 3352,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuild_ChaosGetBriefInfoRes", Value = 3353)]
		CmdGuild_ChaosGetBriefInfoRes = 3353,
	}

	/// <summary>
	/// Four constants from 5801 to 5804, forming two pairs in which each Res value is its Req value
	/// plus one, for example SetTargetBossReq 5803 and SetTargetBossRes 5804.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildBoss")]
	public enum CmdGuildBoss
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBoss_DataReq", Value = 5801)]
		CmdGuildBoss_DataReq = 5801,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBoss_DataRes", Value = 5802)]
		CmdGuildBoss_DataRes = 5802,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBoss_SetTargetBossReq", Value = 5803)]
		CmdGuildBoss_SetTargetBossReq = 5803,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBoss_SetTargetBossRes", Value = 5804)]
		CmdGuildBoss_SetTargetBossRes = 5804,
	}

	/// <summary>
	/// Six constants from 4901 to 4906. EquipMakeReq 4903 pairs with EquipMakeRes 4904, but
	/// EquipMakeDataReq 4905 is followed by an Ntf at 4906 rather than a Res.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildBuilding")]
	public enum CmdGuildBuilding
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_DataNtf", Value = 4901)]
		CmdGuildBuilding_DataNtf = 4901,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_DataUpdateNtf", Value = 4902)]
		CmdGuildBuilding_DataUpdateNtf = 4902,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_EquipMakeReq", Value = 4903)]
		CmdGuildBuilding_EquipMakeReq = 4903,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_EquipMakeRes", Value = 4904)]
		CmdGuildBuilding_EquipMakeRes = 4904,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_EquipMakeDataReq", Value = 4905)]
		CmdGuildBuilding_EquipMakeDataReq = 4905,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildBuilding_EquipMakeDataNtf", Value = 4906)]
		CmdGuildBuilding_EquipMakeDataNtf = 4906,
	}

	/// <summary>
	/// Fifteen constants from 5501 to 5515. The two Ntf members take 5501 and 5502. From 5503 to
	/// 5514, each odd value is a Req and the next even value is its Res.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildCaravan")]
	public enum CmdGuildCaravan
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_DataNtf", Value = 5501)]
		CmdGuildCaravan_DataNtf = 5501,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_TargetNtf", Value = 5502)]
		CmdGuildCaravan_TargetNtf = 5502,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_AcceptReq", Value = 5503)]
		CmdGuildCaravan_AcceptReq = 5503,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_AcceptRes", Value = 5504)]
		CmdGuildCaravan_AcceptRes = 5504,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_CommitReq", Value = 5505)]
		CmdGuildCaravan_CommitReq = 5505,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_CommitRes", Value = 5506)]
		CmdGuildCaravan_CommitRes = 5506,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_SeekHelpReq", Value = 5507)]
		CmdGuildCaravan_SeekHelpReq = 5507,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_SeekHelpRes", Value = 5508)]
		CmdGuildCaravan_SeekHelpRes = 5508,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_HelpLookReq", Value = 5509)]
		CmdGuildCaravan_HelpLookReq = 5509,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_HelpLookRes", Value = 5510)]
		CmdGuildCaravan_HelpLookRes = 5510,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_HelpReq", Value = 5511)]
		CmdGuildCaravan_HelpReq = 5511,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_HelpRes", Value = 5512)]
		CmdGuildCaravan_HelpRes = 5512,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_FinishReq", Value = 5513)]
		CmdGuildCaravan_FinishReq = 5513,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_FinishRes", Value = 5514)]
		CmdGuildCaravan_FinishRes = 5514,

		/// <summary>
		/// 5515 is a Req with no member after it, so the odd/even pairing above does not cover it.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuildCaravan_TestHelpLookReq", Value = 5515)]
		CmdGuildCaravan_TestHelpLookReq = 5515,
	}

	/// <summary>
	/// Eight constants from 5401 to 5408. Three Req/Res pairs fill 5401 to 5406. SetDefiniteTimeReq
	/// at 5407 is followed by DefiniteTimeNtf at 5408, not by a Res.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildGuardHome")]
	public enum CmdGuildGuardHome
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_DataReq", Value = 5401)]
		CmdGuildGuardHome_DataReq = 5401,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_DataRes", Value = 5402)]
		CmdGuildGuardHome_DataRes = 5402,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_StartReq", Value = 5403)]
		CmdGuildGuardHome_StartReq = 5403,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_StartRes", Value = 5404)]
		CmdGuildGuardHome_StartRes = 5404,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_RefreshReq", Value = 5405)]
		CmdGuildGuardHome_RefreshReq = 5405,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_RefreshRes", Value = 5406)]
		CmdGuildGuardHome_RefreshRes = 5406,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_SetDefiniteTimeReq", Value = 5407)]
		CmdGuildGuardHome_SetDefiniteTimeReq = 5407,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildGuardHome_DefiniteTimeNtf", Value = 5408)]
		CmdGuildGuardHome_DefiniteTimeNtf = 5408,
	}

	/// <summary>
	/// Seventeen constants from 3701 to 3717 with mixed suffixes. Only RankReq 3708 and RankRes
	/// 3709 form a Req/Res pair, so the parity of a value says nothing about its kind here.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildInstance")]
	public enum CmdGuildInstance
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_DataNtf", Value = 3701)]
		CmdGuildInstance_DataNtf = 3701,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_DataUpdateNtf", Value = 3702)]
		CmdGuildInstance_DataUpdateNtf = 3702,

		/// <summary>
		/// EnterReq 3703 is followed by EnterNtf 3704, and EnterSceneReq 3713 by EnterSceneNtf
		/// 3714, so these requests pair with Ntf members.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_EnterReq", Value = 3703)]
		CmdGuildInstance_EnterReq = 3703,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_EnterNtf", Value = 3704)]
		CmdGuildInstance_EnterNtf = 3704,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_EndNtf", Value = 3705)]
		CmdGuildInstance_EndNtf = 3705,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_UpdateTargetInfoNtf", Value = 3706)]
		CmdGuildInstance_UpdateTargetInfoNtf = 3706,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_ScoreNtf", Value = 3707)]
		CmdGuildInstance_ScoreNtf = 3707,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_RankReq", Value = 3708)]
		CmdGuildInstance_RankReq = 3708,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_RankRes", Value = 3709)]
		CmdGuildInstance_RankRes = 3709,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_RecordNtf", Value = 3710)]
		CmdGuildInstance_RecordNtf = 3710,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_RecordUpdateNtf", Value = 3711)]
		CmdGuildInstance_RecordUpdateNtf = 3711,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_UpdateDoorNtf", Value = 3712)]
		CmdGuildInstance_UpdateDoorNtf = 3712,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_EnterSceneReq", Value = 3713)]
		CmdGuildInstance_EnterSceneReq = 3713,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_EnterSceneNtf", Value = 3714)]
		CmdGuildInstance_EnterSceneNtf = 3714,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_JoinNumNtf", Value = 3715)]
		CmdGuildInstance_JoinNumNtf = 3715,

		/// <summary>
		/// CmdGuildGuardHome also has a SetDefiniteTimeReq, at 5407. The enum prefix in each member
		/// name keeps the two names distinct, and their numbers differ.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_SetDefiniteTimeReq", Value = 3716)]
		CmdGuildInstance_SetDefiniteTimeReq = 3716,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildInstance_StatInfoNtf", Value = 3717)]
		CmdGuildInstance_StatInfoNtf = 3717,
	}

	/// <summary>
	/// Seventeen constants from 7101 to 7117. DataReq 7101 pairs with DataNtf 7102. JoinWarReq 7105
	/// has no Res and is followed by InstanceEnterNtf 7106. The Req/Res pairs resume at 7108.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildManor")]
	public enum CmdGuildManor
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DataReq", Value = 7101)]
		CmdGuildManor_DataReq = 7101,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DataNtf", Value = 7102)]
		CmdGuildManor_DataNtf = 7102,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DeclareWarReq", Value = 7103)]
		CmdGuildManor_DeclareWarReq = 7103,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DeclareWarRes", Value = 7104)]
		CmdGuildManor_DeclareWarRes = 7104,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_JoinWarReq", Value = 7105)]
		CmdGuildManor_JoinWarReq = 7105,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_InstanceEnterNtf", Value = 7106)]
		CmdGuildManor_InstanceEnterNtf = 7106,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_InstanceEndNtf", Value = 7107)]
		CmdGuildManor_InstanceEndNtf = 7107,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_BattleInfoReq", Value = 7108)]
		CmdGuildManor_BattleInfoReq = 7108,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_BattleInfoRes", Value = 7109)]
		CmdGuildManor_BattleInfoRes = 7109,

		/// <summary>
		/// 7110 is a lone Ntf between two Req/Res pairs, so from 7111 on each Req is odd and its
		/// Res is even, the reverse of the pairs at 7103 and 7108.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_ComKillCountNtf", Value = 7110)]
		CmdGuildManor_ComKillCountNtf = 7110,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_BattleRealTimeReq", Value = 7111)]
		CmdGuildManor_BattleRealTimeReq = 7111,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_BattleRealTimeRes", Value = 7112)]
		CmdGuildManor_BattleRealTimeRes = 7112,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DeclareWarNoteNtf", Value = 7113)]
		CmdGuildManor_DeclareWarNoteNtf = 7113,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_OpenTimeInfoReq", Value = 7114)]
		CmdGuildManor_OpenTimeInfoReq = 7114,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_OpenTimeInfoRes", Value = 7115)]
		CmdGuildManor_OpenTimeInfoRes = 7115,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DetailInfoReq", Value = 7116)]
		CmdGuildManor_DetailInfoReq = 7116,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildManor_DetailInfoRes", Value = 7117)]
		CmdGuildManor_DetailInfoRes = 7117,
	}

	/// <summary>
	/// Eleven constants from 5201 to 5211. Only QuizAnswerReq/QuizAnswerRes at 5205 and 5206 and
	/// ToastReq/ToastRes at 5209 and 5210 are adjacent Req/Res pairs. The rest end with Ntf.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildParty")]
	public enum CmdGuildParty
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_DataNtf", Value = 5201)]
		CmdGuildParty_DataNtf = 5201,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_EnterNtf", Value = 5202)]
		CmdGuildParty_EnterNtf = 5202,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_MemUpdateNtf", Value = 5203)]
		CmdGuildParty_MemUpdateNtf = 5203,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_QuizNtf", Value = 5204)]
		CmdGuildParty_QuizNtf = 5204,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_QuizAnswerReq", Value = 5205)]
		CmdGuildParty_QuizAnswerReq = 5205,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_QuizAnswerRes", Value = 5206)]
		CmdGuildParty_QuizAnswerRes = 5206,

		/// <summary>
		/// The schema Name string repeats the member text exactly as written, so a lookup by name
		/// must use "Quize" here.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_QuizeUpdateNtf", Value = 5207)]
		CmdGuildParty_QuizeUpdateNtf = 5207,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_QuizEndNtf", Value = 5208)]
		CmdGuildParty_QuizEndNtf = 5208,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_ToastReq", Value = 5209)]
		CmdGuildParty_ToastReq = 5209,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_ToastRes", Value = 5210)]
		CmdGuildParty_ToastRes = 5210,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildParty_SyncProgressNtf", Value = 5211)]
		CmdGuildParty_SyncProgressNtf = 5211,
	}

	/// <summary>
	/// Four constants from 6701 to 6704: two Ntf members, then LevelUpReq 6703 and LevelUpRes 6704.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildSkill")]
	public enum CmdGuildSkill
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildSkill_DataNtf", Value = 6701)]
		CmdGuildSkill_DataNtf = 6701,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildSkill_UpdateNtf", Value = 6702)]
		CmdGuildSkill_UpdateNtf = 6702,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildSkill_LevelUpReq", Value = 6703)]
		CmdGuildSkill_LevelUpReq = 6703,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildSkill_LevelUpRes", Value = 6704)]
		CmdGuildSkill_LevelUpRes = 6704,
	}

	/// <summary>
	/// Five constants from 4701 to 4705, with one Req/Res pair, TalkReq 4703 and TalkRes 4704,
	/// between Ntf members.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildTask")]
	public enum CmdGuildTask
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildTask_DataNtf", Value = 4701)]
		CmdGuildTask_DataNtf = 4701,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildTask_BuildTaskNtf", Value = 4702)]
		CmdGuildTask_BuildTaskNtf = 4702,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildTask_TalkReq", Value = 4703)]
		CmdGuildTask_TalkReq = 4703,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildTask_TalkRes", Value = 4704)]
		CmdGuildTask_TalkRes = 4704,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildTask_RewardNtf", Value = 4705)]
		CmdGuildTask_RewardNtf = 4705,
	}

	/// <summary>
	/// Eight constants from 5101 to 5108 in four adjacent pairs. Each Req is odd and its Res is the
	/// next even value, so 5107 GetOffExpTimReq is answered by 5108.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGuildWelfare")]
	public enum CmdGuildWelfare
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_DataReq", Value = 5101)]
		CmdGuildWelfare_DataReq = 5101,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_DataRes", Value = 5102)]
		CmdGuildWelfare_DataRes = 5102,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetBonusReq", Value = 5103)]
		CmdGuildWelfare_GetBonusReq = 5103,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetBonusRes", Value = 5104)]
		CmdGuildWelfare_GetBonusRes = 5104,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetGiftReq", Value = 5105)]
		CmdGuildWelfare_GetGiftReq = 5105,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetGiftRes", Value = 5106)]
		CmdGuildWelfare_GetGiftRes = 5106,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetOffExpTimReq", Value = 5107)]
		CmdGuildWelfare_GetOffExpTimReq = 5107,

		[ProtoBuf.ProtoEnum(Name = @"CmdGuildWelfare_GetOffExpTimRes", Value = 5108)]
		CmdGuildWelfare_GetOffExpTimRes = 5108,
	}

	/// <summary>
	/// Five constants from 7401 to 7405, the highest block in this file: two Req/Res pairs, then
	/// DataNtf at 7405.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdHolyVessel")]
	public enum CmdHolyVessel
	{

		[ProtoBuf.ProtoEnum(Name = @"CmdHolyVessel_DataReq", Value = 7401)]
		CmdHolyVessel_DataReq = 7401,

		[ProtoBuf.ProtoEnum(Name = @"CmdHolyVessel_DataRes", Value = 7402)]
		CmdHolyVessel_DataRes = 7402,

		[ProtoBuf.ProtoEnum(Name = @"CmdHolyVessel_SwallowReq", Value = 7403)]
		CmdHolyVessel_SwallowReq = 7403,

		[ProtoBuf.ProtoEnum(Name = @"CmdHolyVessel_SwallowRes", Value = 7404)]
		CmdHolyVessel_SwallowRes = 7404,

		/// <summary>
		/// 7405 is the largest value of any constant across the twelve enums.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdHolyVessel_DataNtf", Value = 7405)]
		CmdHolyVessel_DataNtf = 7405,
	}
}
