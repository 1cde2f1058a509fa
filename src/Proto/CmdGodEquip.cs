//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Most values run 8201 to 8214, and each ProtoEnum repeats the member's own name and number.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGodEquip")]
	public enum CmdGodEquip
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_StatusReq", Value = 8201)]
		CmdGodEquip_StatusReq = 8201,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_StatusRes", Value = 8202)]
		CmdGodEquip_StatusRes = 8202,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_DataReq", Value = 8203)]
		CmdGodEquip_DataReq = 8203,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_DataRes", Value = 8204)]
		CmdGodEquip_DataRes = 8204,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_PutReq", Value = 8205)]
		CmdGodEquip_PutReq = 8205,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_PutRes", Value = 8206)]
		CmdGodEquip_PutRes = 8206,
		
		/// <summary>
		/// OneBottonPut keeps the odd/even Req/Res layout at 8207/8208.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_OneBottonPutReq", Value = 8207)]
		CmdGodEquip_OneBottonPutReq = 8207,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_OneBottonPutRes", Value = 8208)]
		CmdGodEquip_OneBottonPutRes = 8208,
		
		/// <summary>
		/// ActAttrReq at 8209 is followed by ActAttrUpdateNtf at 8210 rather than a Res member.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_ActAttrReq", Value = 8209)]
		CmdGodEquip_ActAttrReq = 8209,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_ActAttrUpdateNtf", Value = 8210)]
		CmdGodEquip_ActAttrUpdateNtf = 8210,
		
		/// <summary>
		/// Refine and RefineConfirm are two further pairs at 8211 to 8214.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_RefineReq", Value = 8211)]
		CmdGodEquip_RefineReq = 8211,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_RefineRes", Value = 8212)]
		CmdGodEquip_RefineRes = 8212,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_RefineConfirmReq", Value = 8213)]
		CmdGodEquip_RefineConfirmReq = 8213,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_RefineConfirmRes", Value = 8214)]
		CmdGodEquip_RefineConfirmRes = 8214,
		
		/// <summary>
		/// The ChangeLockAttr members use 9215 and 9214, outside the 8201–8214 run and with the Req
		/// on the higher number. They stay clear of CmdFashion's 9200–9212. Declaration order has
		/// no effect because every Value is explicit, so peers must use these exact integers.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_ChangeLockAttrReq", Value = 9215)]
		CmdGodEquip_ChangeLockAttrReq = 9215,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGodEquip_ChangeLockAttrRes", Value = 9214)]
		CmdGodEquip_ChangeLockAttrRes = 9214
	}
	
}
