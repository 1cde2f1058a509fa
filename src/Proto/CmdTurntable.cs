/*
 * Declares CmdTurntable as a protobuf-net enum contract with four Req/Res pairs numbered 8001 to
 * 8008. Each Req number is odd, and its Res takes the even number directly after it.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTurntable")]
	public enum CmdTurntable
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_InfoReq", Value = 8001)]
		CmdTurntable_InfoReq = 8001,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_InfoRes", Value = 8002)]
		CmdTurntable_InfoRes = 8002,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_DrawReq", Value = 8003)]
		CmdTurntable_DrawReq = 8003,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_DrawRes", Value = 8004)]
		CmdTurntable_DrawRes = 8004,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_RefreshReq", Value = 8005)]
		CmdTurntable_RefreshReq = 8005,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_RefreshRes", Value = 8006)]
		CmdTurntable_RefreshRes = 8006,

		/// <summary>
		/// 8007/8008 is the last pair, so 8009 and above are free within this enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_DrawRecordReq", Value = 8007)]
		CmdTurntable_DrawRecordReq = 8007,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTurntable_DrawRecordRes", Value = 8008)]
		CmdTurntable_DrawRecordRes = 8008
	}
}
