/*
 * Declares five ErrorMeleeInstance codes, 5901 through 5905, as a protobuf-net enum whose
 * attribute Values equal the constants. None is zero, so an unassigned value matches no member.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorMeleeInstance")]
  public enum ErrorMeleeInstance
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMeleeInstance_LevelFail", Value = 5901)]
    ErrorMeleeInstance_LevelFail = 5901,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMeleeInstance_NotInActiveTime", Value = 5902)]
    ErrorMeleeInstance_NotInActiveTime = 5902,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMeleeInstance_InfoNotFound", Value = 5903)]
    ErrorMeleeInstance_InfoNotFound = 5903,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMeleeInstance_DayTimesFail", Value = 5904)]
    ErrorMeleeInstance_DayTimesFail = 5904,

    /// <summary>
    /// 5905 ends the list, so a new code would take 5906 and need a comma after this member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMeleeInstance_RewardFail", Value = 5905)]
    ErrorMeleeInstance_RewardFail = 5905
      
  }          
}
