//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Values span 2001 to 2030 and include the CmdBlackList_ members from 2026 onward. Those keep
	/// their own prefix but are members of this enum and serialize under the CmdFriend contract.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdFriend")]
	public enum CmdFriend
    {
		
		/// <summary>
		/// 2001 is DataNtf, while DataReq and DataRes come much later at 2023 and 2024. The
		/// numbering therefore does not follow a Req/Res order throughout.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_DataNtf", Value = 2001)]
		CmdFriend_DataNtf = 2001,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_AddReq", Value = 2002)]
		CmdFriend_AddReq = 2002,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_AddRes", Value = 2003)]
		CmdFriend_AddRes = 2003,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_AddRequestNtf", Value = 2004)]
		CmdFriend_AddRequestNtf = 2004,
		
		/// <summary>
		/// ActionAddReq is 2005, but its Res sits at 2016, with AddNtf and several other members in
		/// between.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_ActionAddReq", Value = 2005)]
		CmdFriend_ActionAddReq = 2005,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_AddNtf", Value = 2006)]
		CmdFriend_AddNtf = 2006,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RemoveReq", Value = 2007)]
		CmdFriend_RemoveReq = 2007,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RemoveRes", Value = 2008)]
		CmdFriend_RemoveRes = 2008,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_ChatReq", Value = 2009)]
		CmdFriend_ChatReq = 2009,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_ChatNtf", Value = 2010)]
		CmdFriend_ChatNtf = 2010,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_UpdateNtf", Value = 2011)]
		CmdFriend_UpdateNtf = 2011,
		
		/// <summary>
		/// RecommendRole at 2012/2013 and QuerryRoleForAdd at 2014/2015 are adjacent Req/Res pairs.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RecommendRoleReq", Value = 2012)]
		CmdFriend_RecommendRoleReq = 2012,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RecommendRoleRes", Value = 2013)]
		CmdFriend_RecommendRoleRes = 2013,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_QuerryRoleForAddReq", Value = 2014)]
		CmdFriend_QuerryRoleForAddReq = 2014,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_QuerryRoleForAddRes", Value = 2015)]
		CmdFriend_QuerryRoleForAddRes = 2015,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_ActionAddRes", Value = 2016)]
		CmdFriend_ActionAddRes = 2016,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_LatestChatRoleInfoReq", Value = 2017)]
		CmdFriend_LatestChatRoleInfoReq = 2017,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_LatestChatRoleInfoRes", Value = 2018)]
		CmdFriend_LatestChatRoleInfoRes = 2018,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_AddChatRoleNtf", Value = 2019)]
		CmdFriend_AddChatRoleNtf = 2019,
		
		/// <summary>
		/// RemoveChatRoleReq is 2020 and RemoveChatRoleNtf is 2022. 2021 is not used in this enum.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RemoveChatRoleReq", Value = 2020)]
		CmdFriend_RemoveChatRoleReq = 2020,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_RemoveChatRoleNtf", Value = 2022)]
		CmdFriend_RemoveChatRoleNtf = 2022,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_DataReq", Value = 2023)]
		CmdFriend_DataReq = 2023,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_DataRes", Value = 2024)]
		CmdFriend_DataRes = 2024,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFriend_ReqRoleRemoveNtf", Value = 2025)]
		CmdFriend_ReqRoleRemoveNtf = 2025,
		
		/// <summary>
		/// From 2026 the prefix changes to CmdBlackList_, yet the values continue this enum's count
		/// without a gap up to 2030.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdBlackList_AddReq", Value = 2026)]
		CmdBlackList_AddReq = 2026,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdBlackList_AddRes", Value = 2027)]
		CmdBlackList_AddRes = 2027,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdBlackList_RemoveReq", Value = 2028)]
		CmdBlackList_RemoveReq = 2028,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdBlackList_RemoveRes", Value = 2029)]
		CmdBlackList_RemoveRes = 2029,
		
		/// <summary>
		/// 2030 is the last value. CmdCofC starts at 2501, so numbers above 2030 up to 2500 are
		/// free in the shown enums.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdBlackList_UpdateNtf", Value = 2030)]
		CmdBlackList_UpdateNtf = 2030
	}
	
}
