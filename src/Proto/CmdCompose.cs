//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// There are only two codes: a request at 2701 and its response at 2702.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdCompose")]
	public enum CmdCompose
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCompose_ComposeReq", Value = 2701)]
		CmdCompose_ComposeReq = 2701,
		
		[ProtoBuf.ProtoEnum(Name = @"CmdCompose_ComposeRes", Value = 2702)]
		CmdCompose_ComposeRes = 2702
	}
	
}
