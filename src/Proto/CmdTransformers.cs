/*
 * Declares CmdTransformers as a protobuf-net enum contract with fifteen members numbered 9100 to
 * 9115, skipping 9111. Apart from DataInfoNtf at 9100, the members come in Req/Res pairs, and each
 * Res number is one above its Req. Each attribute repeats its member's name and number.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTransformers")]
	public enum CmdTransformers
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_DataInfoNtf", Value = 9100)]
		CmdTransformers_DataInfoNtf = 9100,

		/// <summary>
		/// Up to 9110, every Req has an odd number and its Res takes the even number just after it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_EnchanceReq", Value = 9101)]
		CmdTransformers_EnchanceReq = 9101,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_EnchanceRes", Value = 9102)]
		CmdTransformers_EnchanceRes = 9102,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingStarReq", Value = 9103)]
		CmdTransformers_RingStarReq = 9103,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingStarRes", Value = 9104)]
		CmdTransformers_RingStarRes = 9104,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingChangeReq", Value = 9105)]
		CmdTransformers_RingChangeReq = 9105,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingChangeRes", Value = 9106)]
		CmdTransformers_RingChangeRes = 9106,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkinChangeReq", Value = 9107)]
		CmdTransformers_SkinChangeReq = 9107,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkinChangeRes", Value = 9108)]
		CmdTransformers_SkinChangeRes = 9108,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingActivationReq", Value = 9109)]
		CmdTransformers_RingActivationReq = 9109,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_RingActivationRes", Value = 9110)]
		CmdTransformers_RingActivationRes = 9110,

		/// <summary>
		/// Because 9111 is skipped, from here on Req members take even numbers and Res members odd
		/// ones (9112/9113, 9114/9115). Parity alone therefore does not tell Req from Res across
		/// the whole enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkillLevelUpReq", Value = 9112)]
		CmdTransformers_SkillLevelUpReq = 9112,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkillLevelUpRes", Value = 9113)]
		CmdTransformers_SkillLevelUpRes = 9113,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkinActivationReq", Value = 9114)]
		CmdTransformers_SkinActivationReq = 9114,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTransformers_SkinActivationRes", Value = 9115)]
		CmdTransformers_SkinActivationRes = 9115
	}
}
