//This script is auto generate.Do not modify it!
namespace Proto
{
	/// <summary>
	/// This is a single code, 11, far below every feature group's range.
	/// </summary>
	[ProtoBuf.ProtoContract(Name = @"CmdError")]
	public enum CmdError
    {
		
		[ProtoBuf.ProtoEnum(Name = @"CmdError_ErrorMsg", Value = 11)]
		CmdError_ErrorMsg = 11
	}
	
}
