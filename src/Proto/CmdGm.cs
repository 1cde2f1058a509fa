//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// Values run 201 to 204, the lowest range here after CmdError's 11. They form two Req/Res
	/// pairs with each Req on an odd value.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdGm")]
	public enum CmdGm
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGm_GmReq", Value = 201)]
		CmdGm_GmReq = 201,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGm_GmRes", Value = 202)]
		CmdGm_GmRes = 202,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGm_LoginReq", Value = 203)]
		CmdGm_LoginReq = 203,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdGm_LoginRes", Value = 204)]
		CmdGm_LoginRes = 204
	}
	
}
