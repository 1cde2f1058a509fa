/*
 * Declares four protobuf-net error codes, 7801 through 7804, for ErrorPassiveSkill. Each attribute
 * Value equals its constant, and none is zero.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorPassiveSkill")]
  public enum ErrorPassiveSkill
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPassiveSkill_InfoNotFound", Value = 7801)]
    ErrorPassiveSkill_InfoNotFound = 7801,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPassiveSkill_PassiveSkillFull", Value = 7802)]
    ErrorPassiveSkill_PassiveSkillFull = 7802,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPassiveSkill_PassiveSkillNotFound", Value = 7803)]
    ErrorPassiveSkill_PassiveSkillNotFound = 7803,

    /// <summary>
    /// A further code would take 7805 after this member, with a comma added here.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPassiveSkill_LevelUpInfoNotFound", Value = 7804)]
    ErrorPassiveSkill_LevelUpInfoNotFound = 7804
      
  }          
}
