//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Each ProtoEnum repeats the member's own name and number, so the integer protobuf-net writes
	/// and the C# value are the same; the set covers 2501 to 2510 with no gap.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdCofC")]
	public enum CmdCofC
    {
		
		/// <summary>
		/// 2501 has no paired neighbour. The Req/Res runs follow it: 2502/2503 and 2504/2505.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_SaleCountNtf", Value = 2501)]
		CmdCofC_SaleCountNtf = 2501,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_ListReq", Value = 2502)]
		CmdCofC_ListReq = 2502,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_ListRes", Value = 2503)]
		CmdCofC_ListRes = 2503,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_BuyReq", Value = 2504)]
		CmdCofC_BuyReq = 2504,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_BuyRes", Value = 2505)]
		CmdCofC_BuyRes = 2505,
		
		/// <summary>
		/// 2506 also stands alone between the pairs. The pairing resumes at 2507/2508 and ends with
		/// 2509/2510.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_PriceNtf", Value = 2506)]
		CmdCofC_PriceNtf = 2506,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_SaleReq", Value = 2507)]
		CmdCofC_SaleReq = 2507,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_SaleRes", Value = 2508)]
		CmdCofC_SaleRes = 2508,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_SalePriceReq", Value = 2509)]
		CmdCofC_SalePriceReq = 2509,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCofC_SalePriceRes", Value = 2510)]
		CmdCofC_SalePriceRes = 2510
	}
	
}
