//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Values run from 9200 to 9212. Req/Res pairs sit on even/odd numbers, interrupted by Ntf
	/// members.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdFashion")]
	public enum CmdFashion
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_ActiveReq", Value = 9200)]
		CmdFashion_ActiveReq = 9200,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_ActiveRes", Value = 9201)]
		CmdFashion_ActiveRes = 9201,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_CharmLvlUpReq", Value = 9202)]
		CmdFashion_CharmLvlUpReq = 9202,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_CharmLvlUpRes", Value = 9203)]
		CmdFashion_CharmLvlUpRes = 9203,
		
		/// <summary>
		/// FashionListNtf and FashionUpdateNtf take 9204 and 9205, so the Equip pair begins on 9206
		/// and the AppearanceChange pair on 9208.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_FashionListNtf", Value = 9204)]
		CmdFashion_FashionListNtf = 9204,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_FashionUpdateNtf", Value = 9205)]
		CmdFashion_FashionUpdateNtf = 9205,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_EquipReq", Value = 9206)]
		CmdFashion_EquipReq = 9206,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_EquipRes", Value = 9207)]
		CmdFashion_EquipRes = 9207,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_AppearanceChangeReq", Value = 9208)]
		CmdFashion_AppearanceChangeReq = 9208,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_AppearanceChangeRes", Value = 9209)]
		CmdFashion_AppearanceChangeRes = 9209,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_RoleAppearanceNtf", Value = 9210)]
		CmdFashion_RoleAppearanceNtf = 9210,
		
		/// <summary>
		/// 9211 is skipped, so CharmValueNtf is 9212 rather than following 9210 directly. Because
		/// every Value is explicit, adding a member at 9211 would not shift it.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdFashion_CharmValueNtf", Value = 9212)]
		CmdFashion_CharmValueNtf = 9212
	}
	
}
