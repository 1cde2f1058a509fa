//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Numbers run 9000 to 9012 without a gap and share no value with the other command enums here.
	/// Changing a Value changes the integer protobuf-net writes, while renaming only the C# member
	/// does not.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdDragonFightIns")]
	public enum CmdDragonFightIns
    {
		
		/// <summary>
		/// The first two members pair a Req on an even number with its Res on the next odd one.
		/// EnterIns at 9002/9003 follows the same layout.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_GetRankReq", Value = 9000)]
		CmdDragonFightIns_GetRankReq = 9000,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_GetRankRes", Value = 9001)]
		CmdDragonFightIns_GetRankRes = 9001,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_EnterInsReq", Value = 9002)]
		CmdDragonFightIns_EnterInsReq = 9002,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_EnterInsRes", Value = 9003)]
		CmdDragonFightIns_EnterInsRes = 9003,
		
		/// <summary>
		/// 9004 has no Res partner, so the Req/Res pairing shifts and resumes at 9005/9006.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_InsResultNtf", Value = 9004)]
		CmdDragonFightIns_InsResultNtf = 9004,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_GetMyRankReq", Value = 9005)]
		CmdDragonFightIns_GetMyRankReq = 9005,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_GetMyRankRes", Value = 9006)]
		CmdDragonFightIns_GetMyRankRes = 9006,
		
		/// <summary>
		/// 9007 through 9009 are three unpaired Ntf members between the rank pairs and the
		/// rendezvous pair.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_GuildRankNtf", Value = 9007)]
		CmdDragonFightIns_GuildRankNtf = 9007,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_ChaosStateNtf", Value = 9008)]
		CmdDragonFightIns_ChaosStateNtf = 9008,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_ConKillNtf", Value = 9009)]
		CmdDragonFightIns_ConKillNtf = 9009,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_SetRendezvousReq", Value = 9010)]
		CmdDragonFightIns_SetRendezvousReq = 9010,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_SetRendezvousRes", Value = 9011)]
		CmdDragonFightIns_SetRendezvousRes = 9011,
		
		/// <summary>
		/// 9012 is the top value here. The next number is free, and CmdFashion only begins at 9200.
		/// </summary>
		[ProtoBuf.ProtoEnum(Name = @"CmdDragonFightIns_RendezvousNtf", Value = 9012)]
		CmdDragonFightIns_RendezvousNtf = 9012
	}
	
}
