/*
 * Declares CmdTalent as a protobuf-net enum contract with twelve members numbered 8900 to 8911
 * without gaps. Every attribute repeats its member's name and number, and only the number is
 * written for a field of this type.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTalent")]
	public enum CmdTalent
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_InfoNtf", Value = 8900)]
		CmdTalent_InfoNtf = 8900,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_OpenPageReq", Value = 8901)]
		CmdTalent_OpenPageReq = 8901,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_OpenPageRes", Value = 8902)]
		CmdTalent_OpenPageRes = 8902,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_ChangePageReq", Value = 8903)]
		CmdTalent_ChangePageReq = 8903,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_ChangePageRes", Value = 8904)]
		CmdTalent_ChangePageRes = 8904,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_OperateReq", Value = 8905)]
		CmdTalent_OperateReq = 8905,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_OperateRes", Value = 8906)]
		CmdTalent_OperateRes = 8906,

		/// <summary>
		/// BuyTalentPointReq at 8907 has no Res member, because 8908 starts the ResetTalentPoint
		/// pair. The Req/Res pairs here are 8901/8902, 8903/8904, 8905/8906 and 8908/8909.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_BuyTalentPointReq", Value = 8907)]
		CmdTalent_BuyTalentPointReq = 8907,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_ResetTalentPointReq", Value = 8908)]
		CmdTalent_ResetTalentPointReq = 8908,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_ResetTalentPointRes", Value = 8909)]
		CmdTalent_ResetTalentPointRes = 8909,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_TalentPointNtf", Value = 8910)]
		CmdTalent_TalentPointNtf = 8910,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTalent_RoleExpUpdateNtf", Value = 8911)]
		CmdTalent_RoleExpUpdateNtf = 8911
	}
}
