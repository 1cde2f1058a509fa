/*
 * Declares CmdSign as a protobuf-net enum contract whose five members take the consecutive numbers
 * 2901 to 2905; an unset field of this type holds 0, which names none of them.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdSign")]
	public enum CmdSign
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdSign_DataReq", Value = 2901)]
		CmdSign_DataReq = 2901,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSign_DataNtf", Value = 2902)]
		CmdSign_DataNtf = 2902,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSign_RewardReq", Value = 2903)]
		CmdSign_RewardReq = 2903,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSign_RewardRes", Value = 2904)]
		CmdSign_RewardRes = 2904,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSign_ExtraNtf", Value = 2905)]
		CmdSign_ExtraNtf = 2905
	}
}
