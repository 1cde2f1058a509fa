/*
 * Declares CmdSkill as a protobuf-net enum contract with eighteen members numbered 701 to 718
 * without gaps. Each ProtoEnum attribute repeats its member's name and number, so renaming or
 * renumbering a member means changing both the attribute and the member to match. Protobuf writes
 * the number, not the name, for a field of this type, so an existing number should keep meaning
 * the same member.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdSkill")]
	public enum CmdSkill
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_PrepareReq", Value = 701)]
		CmdSkill_PrepareReq = 701,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_PrepareNtf", Value = 702)]
		CmdSkill_PrepareNtf = 702,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_FightReq", Value = 703)]
		CmdSkill_FightReq = 703,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_FightNtf", Value = 704)]
		CmdSkill_FightNtf = 704,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_ListNtf", Value = 705)]
		CmdSkill_ListNtf = 705,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_UpdateNtf", Value = 706)]
		CmdSkill_UpdateNtf = 706,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_AddNtf", Value = 707)]
		CmdSkill_AddNtf = 707,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_MonsterPrepareNtf", Value = 708)]
		CmdSkill_MonsterPrepareNtf = 708,

		/// <summary>
		/// No Res member follows 709, because the next number, 710, already belongs to
		/// SaveColumnReq.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_FlyFightReq", Value = 709)]
		CmdSkill_FlyFightReq = 709,

		/// <summary>
		/// From 710 on, each Req member pairs with a Res member one number higher (710/711,
		/// 712/713, 715/716, 717/718), and 714 stands alone between the pairs.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_SaveColumnReq", Value = 710)]
		CmdSkill_SaveColumnReq = 710,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_SaveColumnRes", Value = 711)]
		CmdSkill_SaveColumnRes = 711,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_LevelUpReq", Value = 712)]
		CmdSkill_LevelUpReq = 712,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_LevelUpRes", Value = 713)]
		CmdSkill_LevelUpRes = 713,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_SkillCDNtf", Value = 714)]
		CmdSkill_SkillCDNtf = 714,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_ReplaceColumnReq", Value = 715)]
		CmdSkill_ReplaceColumnReq = 715,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_ReplaceColumnRes", Value = 716)]
		CmdSkill_ReplaceColumnRes = 716,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_SaveAllColumnReq", Value = 717)]
		CmdSkill_SaveAllColumnReq = 717,

		[global::ProtoBuf.ProtoEnum(Name = "CmdSkill_SaveAllColumnRes", Value = 718)]
		CmdSkill_SaveAllColumnRes = 718
	}
}
