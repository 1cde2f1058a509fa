//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// There are two codes: the exchange request at 4001 and its response at 4002.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGiftBag")]
	public enum CmdGiftBag
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGiftBag_ExchangeReq", Value = 4001)]
		CmdGiftBag_ExchangeReq = 4001,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGiftBag_ExchangeRes", Value = 4002)]
		CmdGiftBag_ExchangeRes = 4002
	}
	
}
