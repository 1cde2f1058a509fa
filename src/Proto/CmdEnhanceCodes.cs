//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// The contract name is CmdEnhance, the same as the enum. Each ProtoEnum repeats the member's
	/// name and number, and the values lie between 1701 and 1733.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdEnhance")]
	public enum CmdEnhance
    {
		
		/// <summary>
		/// The first three pairs put each Req on an odd value and its Res on the next even one:
		/// 1701/1702, 1703/1704, 1705/1706.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceReq", Value = 1701)]
		CmdEnhance_EnhanceReq = 1701,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceRes", Value = 1702)]
		CmdEnhance_EnhanceRes = 1702,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_PowerOnReq", Value = 1703)]
		CmdEnhance_PowerOnReq = 1703,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_PowerOnRes", Value = 1704)]
		CmdEnhance_PowerOnRes = 1704,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_RefineReq", Value = 1705)]
		CmdEnhance_RefineReq = 1705,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_RefineRes", Value = 1706)]
		CmdEnhance_RefineRes = 1706,
		
		/// <summary>
		/// 1707 and 1708 follow the refine pair as two unpaired notifications. Pairing resumes at
		/// 1709/1710 with ExtAttrRefine, keeping the Req on the odd value.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceNtf", Value = 1707)]
		CmdEnhance_EnhanceNtf = 1707,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_PowerOnNtf", Value = 1708)]
		CmdEnhance_PowerOnNtf = 1708,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ExtAttrRefineReq", Value = 1709)]
		CmdEnhance_ExtAttrRefineReq = 1709,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ExtAttrRefineRes", Value = 1710)]
		CmdEnhance_ExtAttrRefineRes = 1710,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ColorUpReq", Value = 1711)]
		CmdEnhance_ColorUpReq = 1711,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ColorUpRes", Value = 1712)]
		CmdEnhance_ColorUpRes = 1712,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_StepUpReq", Value = 1713)]
		CmdEnhance_StepUpReq = 1713,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_StepUpRes", Value = 1714)]
		CmdEnhance_StepUpRes = 1714,
		
		/// <summary>
		/// The ExtFresh and SpecialFresh pairs take 1715 to 1718 in the same odd/even layout as the
		/// pairs above.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ExtFreshReq", Value = 1715)]
		CmdEnhance_ExtFreshReq = 1715,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ExtFreshRes", Value = 1716)]
		CmdEnhance_ExtFreshRes = 1716,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_SpecialFreshReq", Value = 1717)]
		CmdEnhance_SpecialFreshReq = 1717,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_SpecialFreshRes", Value = 1718)]
		CmdEnhance_SpecialFreshRes = 1718,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceLeveUpReq", Value = 1719)]
		CmdEnhance_EnhanceLeveUpReq = 1719,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceLeveUpRes", Value = 1720)]
		CmdEnhance_EnhanceLeveUpRes = 1720,
		
		/// <summary>
		/// Numbering jumps from 1720 to 1730, so 1721 to 1729 are unused in this enum. The
		/// new-refine and archangel pairs take 1730 to 1733, now with the Req on the even value.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceNewRefineReq", Value = 1730)]
		CmdEnhance_EnhanceNewRefineReq = 1730,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_EnhanceNewRefineRes", Value = 1731)]
		CmdEnhance_EnhanceNewRefineRes = 1731,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ArchangelAdvanceReq", Value = 1732)]
		CmdEnhance_ArchangelAdvanceReq = 1732,
		
		/// <summary>
		/// 1733 is the top value of the enum, below CmdFriend's range that starts at 2001.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnhance_ArchangelAdvanceRes", Value = 1733)]
		CmdEnhance_ArchangelAdvanceRes = 1733
	}
	
}
