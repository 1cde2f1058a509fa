//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Eight members, 7001 to 7008, form four Req/Res pairs with each Req on the odd number. The
	/// enum has no Ntf member.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdEnemy")]
	public enum CmdEnemy
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_DataInfoReq", Value = 7001)]
		CmdEnemy_DataInfoReq = 7001,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_DataInfoRes", Value = 7002)]
		CmdEnemy_DataInfoRes = 7002,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_TransferReq", Value = 7003)]
		CmdEnemy_TransferReq = 7003,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_TransferRes", Value = 7004)]
		CmdEnemy_TransferRes = 7004,
		
		/// <summary>
		/// DataReq at 7005 is its own pair, distinct from DataInfoReq at 7001 despite the similar
		/// names. The two integers must not be confused when mapping a message to its code.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_DataReq", Value = 7005)]
		CmdEnemy_DataReq = 7005,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_DataRes", Value = 7006)]
		CmdEnemy_DataRes = 7006,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_RemoveReq", Value = 7007)]
		CmdEnemy_RemoveReq = 7007,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdEnemy_RemoveRes", Value = 7008)]
		CmdEnemy_RemoveRes = 7008
	}
	
}
