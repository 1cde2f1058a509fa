//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Covers 8500 to 8505 as three Req/Res pairs, each Req on an even number and its Res on the
	/// next odd one, for example GetTodayReward at 8502 and 8503.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdEloMatch")]
	public enum CmdEloMatch
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_InfoReq", Value = 8500)]
		CmdEloMatch_InfoReq = 8500,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_InfoRes", Value = 8501)]
		CmdEloMatch_InfoRes = 8501,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_GetTodayRewardReq", Value = 8502)]
		CmdEloMatch_GetTodayRewardReq = 8502,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_GetTodayRewardRes", Value = 8503)]
		CmdEloMatch_GetTodayRewardRes = 8503,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_GetSeasonRewardReq", Value = 8504)]
		CmdEloMatch_GetSeasonRewardReq = 8504,
		
		/// <summary>
		/// 8505 is the highest value. CmdGodEquip's 8201 to 8214 lies below it, so the two ranges
		/// stay apart.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEloMatch_GetSeasonRewardRes", Value = 8505)]
		CmdEloMatch_GetSeasonRewardRes = 8505
	}
	
}
