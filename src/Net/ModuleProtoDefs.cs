// Message ids of the game modules, named Module.ProtoDef.X by MiracleGlobal; the numbers share one
// space with Net.ProtoDef and follow the Cmd enums of src/Proto.

namespace Achievement
{
	/// <summary>
	/// Every member has an explicit value, so reordering or inserting members leaves existing ids
	/// unchanged; only editing a number changes an id.
	/// </summary>
	public enum ProtoDef
	{
		AchievementDataInfoNtf = 7500,
		AchieventProcessNtf = 7501
	}
}

namespace Activity
{
	/// <summary>
	/// Members skip numbers, as from 4306 to 6500 and past 4302 and 4305. Casting an undeclared
	/// number such as 4302 to this enum still succeeds, and ToString then gives "4302" rather than
	/// a name, so switches need a default case.
	/// </summary>
	public enum ProtoDef
	{
		LevelGift_DataNtf = 4301,
		LevelGift_GetRes = 4303,
		TimeLimitGift_DataNtf = 4304,
		TimeLimitGift_BuyRes = 4306,
		ActivityIdsNtf = 6500,
		ActivityCommentRes = 6502,
		RoleActivityIdsNtf = 6503,
		RoleActivityItemDataNtf = 6504,
		Activity_TurntableRecordRes = 6507,
		Activity_TurntableRecordNtf = 6510,
		ActivityGetChargeRankRes = 6512,
		ActivityGetChargeRankRewardNtf = 6514,
		ActivityGetMonsterYearAwardRes = 6516,
		ActivityGetMonsterYearInfoRes = 6518,
		ActivityGetMonsterYearAwardInfoRes = 6520,
		ActivityMonsterYearBeginNtf = 6521,
		ActivityRefluxDataRes = 6523,
		ActivitySmpRankListInfosRes = 6528,
		ActivityWorldRankMyRankNumRes = 6530
	}
}

namespace ActivityTreasureBox
{
	/// <summary>
	/// Its only member, 6526, falls between Activity's 6523 and 6528 but is declared here, so a
	/// switch over Activity.ProtoDef never matches it.
	/// </summary>
	public enum ProtoDef
	{
		Activity_TreasureBoxBeginNtf = 6526
	}
}

namespace Auction
{
	/// <summary>
	/// Two bands, 6009 to 6013 and 6601 to 6618. With the default int backing, every value in this
	/// file fits a ushort, the largest being 9212.
	/// </summary>
	public enum ProtoDef
	{
		AuctionTradeLogRes = 6009,
		AuctionCompeteRes = 6011,
		AuctionFixedRes = 6013,
		AuctionRoleDataNtf = 6601,
		AuctionUpdateActiveNtf = 6602,
		AuctionUpdateCompeteNtf = 6603,
		AuctionMyAuctionUpdateNtf = 6604,
		AuctionMyAuctionDelNtf = 6605,
		WatchAuctionListRes = 6607,
		MyAuctionRoleDataNtf = 6614,
		AuctionDelNtf = 6616,
		AuctionNewNtf = 6617,
		AuctionEmptyNtf = 6618
	}
}

namespace Charge
{
	/// <summary>
	/// The members carry guide names inside the Charge namespace; their values are the even numbers
	/// 3602 to 3608.
	/// </summary>
	public enum ProtoDef
	{
		GetGuideSaveListRes = 3602,
		FinishGuideRes = 3604,
		GetLastAimGuideRes = 3606,
		FinishAimGuideRes = 3608
	}
}

namespace DragonFight
{
	/// <summary>
	/// Member names mix underscores and plain joins, for example FightInsGetRank_Res beside
	/// FightIns_EnterIns_Res. Enum.Parse is case-sensitive by default and takes names exactly as
	/// declared, so these must be matched character for character.
	/// </summary>
	public enum ProtoDef
	{
		FightInsGetRank_Res = 9001,
		FightIns_EnterIns_Res = 9003,
		FightIns_Result_Ntf = 9004,
		FightInsGetMyRank_Res = 9006,
		FightInsConKill_Ntf = 9009,
		FightInsSetRendezvous_Res = 9011,
		FightIns_Rendezvous_Ntf = 9012
	}
}

namespace ELOMatch
{
	/// <summary>
	/// Three odd values, 8501, 8503 and 8505.
	/// </summary>
	public enum ProtoDef
	{
		EloMatchInfoRes = 8501,
		EloMatchGetTodayRewardRes = 8503,
		EloMatchGetSeasonRewardRes = 8505
	}
}

namespace Family
{
	/// <summary>
	/// Names use the spellings Allience and Declear as declared. AllienceManorKillCount at 7110 is
	/// the only member without a Res or Ntf suffix.
	/// </summary>
	public enum ProtoDef
	{
		AllienceManorDataNtf = 7102,
		AllienceManorDeclearWarRes = 7104,
		AllienceManorEnterNtf = 7106,
		AllienceManorEndNtf = 7107,
		AllienceManorBattleInfoRes = 7109,
		AllienceManorKillCount = 7110,
		AllienceManorBattleRealTimeRes = 7112
	}
}

namespace Fashion
{
	/// <summary>
	/// Most members start with Cmd, but FashionListNtf and FashionUpdateNtf do not, so name-based
	/// lookups cannot assume the prefix.
	/// </summary>
	public enum ProtoDef
	{
		CmdFashionActiveRes = 9201,
		CmdFashionCharmLvlUpRes = 9203,
		FashionListNtf = 9204,
		FashionUpdateNtf = 9205,
		CmdFashionEquipRes = 9207,
		CmdFashionAppearanceChangeRes = 9209,
		CmdFashionRoleAppearanceNtf = 9210,
		CmdFashionCharmValueNtf = 9212
	}
}

namespace GodEquip
{
	/// <summary>
	/// A single member, 8202.
	/// </summary>
	public enum ProtoDef
	{
		GodEquipStatusCallBack = 8202
	}
}

namespace Horse
{
	/// <summary>
	/// All values lie from 5001 to 5033. Two names, EquipPosActiveResNtf and EquipStepUpResNtf,
	/// contain both Res and Ntf.
	/// </summary>
	public enum ProtoDef
	{
		HorseListNtf = 5001,
		HorseUpdateNtf = 5002,
		AddHorseNtf = 5003,
		SetCurrHorseRes = 5007,
		HorseLevelExpNtf = 5008,
		HorseAdvanceRes = 5010,
		HorseRefineRes = 5012,
		HorseMountRes = 5014,
		HorseShowRes = 5018,
		StoneLvlRes = 5020,
		ActivationRes = 5022,
		CollectDayTimesNtf = 5023,
		EquipPosActiveResNtf = 5025,
		EquipStepUpResNtf = 5027,
		HorseSkinAddNtf = 5028,
		HorseSkinRemoveNtf = 5029,
		HorseSkinActivateRes = 5031,
		HorseSkinEquipRes = 5033
	}
}

namespace Inst
{
	/// <summary>
	/// The largest enum in this file, spanning separate bands from 3701 to 7321. RankListReq and
	/// WorshipReq at 4102 and 4103 end in Req, and ManorDetailInfoRes at 7117 sits here rather than
	/// in Family beside 7102 to 7112.
	/// </summary>
	public enum ProtoDef
	{
		GuildInstanceDataNtf = 3701,
		GuildInstanceDataUpdateNtf = 3702,
		GuildInstanceEnterNtf = 3704,
		GuildInstanceEndNtf = 3705,
		GuildInstanceUpdateTargetInfoNtf = 3706,
		GuildInstanceUpdateScoreNtf = 3707,
		GuildInstanceRankRes = 3709,
		GuildInstanceRecordNtf = 3710,
		GuildInstanceRecordUpdateNtf = 3711,
		GuildInstanceDoorNtf = 3712,
		GuildEnterSceneNtf = 3714,
		GuildInstanceJoinNumNtf = 3715,
		GuildInstanceStatInfoNtf = 3717,
		ArenaInsatnceDataNtf = 3901,
		Arena_ListRes = 3903,
		Arena_EnterRes = 3907,
		Arena_EndNtf = 3908,
		ArenaInstance_BuyTimesRes = 3912,
		ArenaInstance_AddTimesNtf = 3913,
		ArenaInstance_AddRecordNtf = 3914,
		RankListReq = 4102,
		WorshipReq = 4103,
		WorshipSucNtf = 4105,
		ClimbTower_EnterRes = 4202,
		ClimbTower_EndNtf = 4203,
		ClimbTower_DataNtf = 4210,
		ClimbTower_ModeDataUpdateNtf = 4211,
		ClimbTower_SweepRes = 4213,
		ClimbTower_GetSweepAwardRes = 4215,
		ClimbTower_GetDailyPrizeRes = 4217,
		ClimbTower_SweepDataUpdateNtf = 4218,
		ClimbTower_TargetUpdateNtf = 4219,
		ClimbTower_RecordUpdateNtf = 4220,
		MatchInstance_JoinMatchRes = 4402,
		MatchInstance_AwaitInfoNtf = 4403,
		MatchInstance_LeaveMatchRes = 4405,
		MatchInstance_MatchInfoRes = 4407,
		MatchInstance_MatchResultNtf = 4408,
		PVPInstance_EnterNtf = 4501,
		PVPInstance_EndNtf = 4502,
		PVPInstance_UpdateRoleInfoNtf = 4503,
		PVPInstance_UpdateTargetNtf = 4504,
		PVPInstance_GainPrizeRes = 4506,
		PVPInstance_DataNtf = 4507,
		PVPInstance_ResAreaInfoNtf = 4510,
		Battle_EnterRes = 5702,
		Battle_DataNtf = 5703,
		MeleeInstanceDataNtf = 5901,
		MeleeInstance_EnterNtf = 5902,
		MeleeInstance_KillNtf = 5903,
		MeleeInstance_EndNtf = 5904,
		MeleeInstance_RewardGetRes = 5906,
		LuoLanInstanceEnterNtf = 6804,
		LuoLanInstanceEndNtf = 6805,
		LuoLanInstanceScoreNtf = 6806,
		LuoLanInstanceExpNtf = 6807,
		LuoLanInstanceKillCountNtf = 6808,
		LuoLanInstanceStatueBelongNtf = 6809,
		LuoLanInstanceCrownTimeNtf = 6810,
		LuoLanInstanceRankRes = 6812,
		LuoLanInstanceMarkRes = 6814,
		LuoLanInstanceMiniInfoRes = 6816,
		ManorDetailInfoRes = 7117,
		ChaosClientAddrNtf = 7320,
		ChaosClientReturnGSNtf = 7321
	}
}

namespace MagicBook
{
	/// <summary>
	/// Runs from 8400 to 8418; MagicBookChapterBagUpdataNtf is spelled Updata and must be used that
	/// way.
	/// </summary>
	public enum ProtoDef
	{
		MagicBookInfoNtf = 8400,
		MagicBookLevelUpRes = 8402,
		MagicBookInlayChapterRes = 8404,
		MagicBookUnloadChapterRes = 8406,
		MagicBookChapterLevelUpRes = 8408,
		MagicBookChapterDecomposeRes = 8410,
		MagicBookChapterBagNtf = 8411,
		MagicBookChapterBagUpdataNtf = 8412,
		MagicBookSortChapterBagRes = 8414,
		MagicBookChapterEnhanceBagRes = 8416,
		MagicBookChapterSaveAttrBagRes = 8418
	}
}

namespace MonsterPokedex
{
	/// <summary>
	/// CollectionCardLevelUpRes at 7608 is grouped with the MonsterPokedex members from 7600.
	/// </summary>
	public enum ProtoDef
	{
		MonsterPokedexDataInfoNtf = 7600,
		MonsterPokedexLevelUpRes = 7602,
		MonsterPokedexSoulExchangeRes = 7604,
		MonsterPokedexKillNumNtf = 7606,
		CollectionCardLevelUpRes = 7608
	}
}

namespace Pandora
{
	/// <summary>
	/// PandoraesponseInviteRes at 4827 is the declared name and is what code must reference.
	/// </summary>
	public enum ProtoDef
	{
		PandoraNormalUseRes = 4802,
		PandoraNormalStartRes = 4804,
		PandoraSpecialUseRes = 4811,
		PandoraSpecialStartRes = 4813,
		PandoraInstanceInviteNtf = 4821,
		PandoraInstanceEnterNtf = 4824,
		PandoraGuestEnterNtf = 4825,
		PandoraesponseInviteRes = 4827,
		PandoraRoleExitNtf = 4829
	}
}

namespace RedPacket
{
	/// <summary>
	/// Covers 7702 to 7718; RedPacketGiveOutRes 7712 and RedPacketGiveOutNtf 7713 are separate ids.
	/// </summary>
	public enum ProtoDef
	{
		RedPacketDataRes = 7702,
		RedPacketListAddNtf = 7704,
		RedPacketListDelNtf = 7705,
		RedPacketRecordAddNtf = 7706,
		RedPacketStateUpdateNtf = 7707,
		RedPacketCountNtf = 7710,
		RedPacketGiveOutRes = 7712,
		RedPacketGiveOutNtf = 7713,
		RedPacketLookUpRes = 7715,
		RedPacketOpenRes = 7717,
		RedPacketUpdateNtf = 7718
	}
}

namespace Rune
{
	/// <summary>
	/// Odd values from 8801 to 8811, with RuneDataNtf first.
	/// </summary>
	public enum ProtoDef
	{
		RuneDataNtf = 8801,
		RuneActivateRes = 8803,
		RuneEnhanceRes = 8805,
		RuneEquipRes = 8807,
		RuneUnEquipRes = 8809,
		RuneStepUpRes = 8811
	}
}

namespace Setting
{
	/// <summary>
	/// Values 5601 to 5609, one notice followed by four save responses.
	/// </summary>
	public enum ProtoDef
	{
		SettingDataNtf = 5601,
		SettingSkillSaveRes = 5603,
		SettingActivitySaveRes = 5605,
		SettingMsgPushSaveRes = 5607,
		SettingOffExpSaveRes = 5609
	}
}

namespace Talent
{
	/// <summary>
	/// The values skip from 8906 to 8909, so 8907 and 8908 have no member here.
	/// </summary>
	public enum ProtoDef
	{
		TalentInfoNtf = 8900,
		TalentOpenPageRes = 8902,
		TalentChangePageRes = 8904,
		TalentOperateRes = 8906,
		TalentResetTalentPointRes = 8909,
		TalentTalentPointNtf = 8910,
		TalentRoleExpUpdateNtf = 8911
	}
}

namespace Team
{
	/// <summary>
	/// Most values run from 1403 to 1452; NewGroupMemberNtf and DelGroupMemberNtf jump to 2019 and
	/// 2022.
	/// </summary>
	public enum ProtoDef
	{
		InviteToTeamNtf = 1403,
		ResponseInviteToTeamRes = 1404,
		SomebodyJoinTeamNtf = 1405,
		TeamStatusNtf = 1406,
		InvitePlayerFailRes = 1409,
		CreateTeamSucRes = 1410,
		LeaveTeamRes = 1412,
		SomebodyAskJoinTeamNtf = 1414,
		OneLeaveTeamNtf = 1416,
		LeaderChangeNtf = 1417,
		KickedFromTeamNtf = 1418,
		DismissTeamNtf = 1419,
		RefreshNearTeamRes = 1424,
		RefreshNearPlayersRes = 1425,
		UpdateTeamMemStatusNtf = 1426,
		ChangedFollowFlagNtf = 1427,
		TeamInfoNtf = 1429,
		AnnounceInveiteNtf = 1434,
		TeamDetailTeamsRes = 1436,
		TeamCancelSearchRes = 1438,
		TeamLeaderStartSearchRes = 1439,
		TeamStartSearchRes = 1440,
		TeamResSomebodyAskJoinTeamNtf = 1441,
		AnnounceInviteCDEndNtf = 1443,
		SetApplyFlagRes = 1447,
		TeamReqEventAgreeNtf = 1448,
		TeamReqEventRes = 1451,
		MemberAgreeInfoNtf = 1452,
		NewGroupMemberNtf = 2019,
		DelGroupMemberNtf = 2022
	}
}

namespace Transformers
{
	/// <summary>
	/// Values 9100 to 9115, with a gap between 9110 and 9113.
	/// </summary>
	public enum ProtoDef
	{
		TransformersDataInfoNtf = 9100,
		TransformersEnchanceRes = 9102,
		TransformersRingStarRes = 9104,
		TransformersRingChangeRes = 9106,
		TransformersSkinChangeRes = 9108,
		TransformersRingActivationRes = 9110,
		TransformersSkillLevelUpRes = 9113,
		TransformersSkinActivationRes = 9115
	}
}
