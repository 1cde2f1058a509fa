//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Numbers run 3501 to 3516 without a gap, but they don't alternate strictly in Req/Res pairs.
	/// Some Req members have no Res neighbour, and several Ntf members stand alone.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdExpPool")]
	public enum CmdExpPool
    {
		
		/// <summary>
		/// BeginSetOutReq at 3501 is followed by EndSetOutNtf at 3502 rather than a Res member.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_BeginSetOutReq", Value = 3501)]
		CmdExpPool_BeginSetOutReq = 3501,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_EndSetOutNtf", Value = 3502)]
		CmdExpPool_EndSetOutNtf = 3502,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GetSetOutExpReq", Value = 3503)]
		CmdExpPool_GetSetOutExpReq = 3503,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GetSetOutExpRes", Value = 3504)]
		CmdExpPool_GetSetOutExpRes = 3504,
		
		/// <summary>
		/// PrizeExpReq at 3505 has PrizeExpNtf at 3506 as its neighbour, not a Res member.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_PrizeExpReq", Value = 3505)]
		CmdExpPool_PrizeExpReq = 3505,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_PrizeExpNtf", Value = 3506)]
		CmdExpPool_PrizeExpNtf = 3506,
		
		/// <summary>
		/// GainPrizeTime at 3507/3508 is a regular Req/Res pair. 3509 is then a lone Ntf before the
		/// GainOffPrize pair at 3510/3511.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GainPrizeTimeReq", Value = 3507)]
		CmdExpPool_GainPrizeTimeReq = 3507,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GainPrizeTimeRes", Value = 3508)]
		CmdExpPool_GainPrizeTimeRes = 3508,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_OffPrizeInfoNtf", Value = 3509)]
		CmdExpPool_OffPrizeInfoNtf = 3509,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GainOffPrizeReq", Value = 3510)]
		CmdExpPool_GainOffPrizeReq = 3510,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GainOffPrizeRes", Value = 3511)]
		CmdExpPool_GainOffPrizeRes = 3511,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GetPrizeExpWholeReq", Value = 3512)]
		CmdExpPool_GetPrizeExpWholeReq = 3512,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_GetPrizeExpWholeRes", Value = 3513)]
		CmdExpPool_GetPrizeExpWholeRes = 3513,
		
		/// <summary>
		/// AddOffTimeReq at 3514 has no Res neighbour. The last two values, 3515 and 3516, are both
		/// Ntf members.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_AddOffTimeReq", Value = 3514)]
		CmdExpPool_AddOffTimeReq = 3514,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_ExpEfficiencyNtf", Value = 3515)]
		CmdExpPool_ExpEfficiencyNtf = 3515,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdExpPool_MaxOffTimeNtf", Value = 3516)]
		CmdExpPool_MaxOffTimeNtf = 3516
	}
	
}
