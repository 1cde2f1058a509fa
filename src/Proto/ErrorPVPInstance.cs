/*
 * Declares the ErrorPVPInstance codes 4501 through 4528 as a protobuf-net enum. The twenty-eight
 * values run without gaps, and each ProtoEnumAttribute Value equals its constant. Only the numbers
 * are serialized, so renumbering an existing member changes how already-encoded values decode. No
 * member is zero, so default(ErrorPVPInstance) names no code.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorPVPInstance")]
  public enum ErrorPVPInstance
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_InfoNotFound", Value = 4501)]
    ErrorPVPInstance_InfoNotFound = 4501,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_MemNumLimit", Value = 4502)]
    ErrorPVPInstance_MemNumLimit = 4502,

    /// <summary>
    /// 4503 and 4504 are the CampCountTooLess and CampCountTooLarge codes. The enum has no Flags
    /// attribute, so values are compared whole and never combined.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_CampCountTooLess", Value = 4503)]
    ErrorPVPInstance_CampCountTooLess = 4503,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_CampCountTooLarge", Value = 4504)]
    ErrorPVPInstance_CampCountTooLarge = 4504,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RoleIsNotExist", Value = 4505)]
    ErrorPVPInstance_RoleIsNotExist = 4505,

    /// <summary>
    /// Codes with NotFound or NotExist names are spread out: 4505, 4507, 4508, 4509, 4515, 4517,
    /// 4523 and 4526. No single number range covers them.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RoleNotInTargetIns", Value = 4506)]
    ErrorPVPInstance_RoleNotInTargetIns = 4506,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RolePVPDataNotFound", Value = 4507)]
    ErrorPVPInstance_RolePVPDataNotFound = 4507,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_InstanceNotFound", Value = 4508)]
    ErrorPVPInstance_InstanceNotFound = 4508,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_InsPVPDataNotFound", Value = 4509)]
    ErrorPVPInstance_InsPVPDataNotFound = 4509,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_InsTypeWrong", Value = 4510)]
    ErrorPVPInstance_InsTypeWrong = 4510,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_InsAlreadyEnded", Value = 4511)]
    ErrorPVPInstance_InsAlreadyEnded = 4511,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RolePVPInsDataEmpty", Value = 4512)]
    ErrorPVPInstance_RolePVPInsDataEmpty = 4512,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RoleEnterLevelLimit", Value = 4513)]
    ErrorPVPInstance_RoleEnterLevelLimit = 4513,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_CheckDayTimesFailed", Value = 4514)]
    ErrorPVPInstance_CheckDayTimesFailed = 4514,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_MapNotFound", Value = 4515)]
    ErrorPVPInstance_MapNotFound = 4515,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_BossInfoReqTooFast", Value = 4516)]
    ErrorPVPInstance_BossInfoReqTooFast = 4516,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_MonterNotFound", Value = 4517)]
    ErrorPVPInstance_MonterNotFound = 4517,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_MonterNotInMap", Value = 4518)]
    ErrorPVPInstance_MonterNotInMap = 4518,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_BossInfoArrayFull", Value = 4519)]
    ErrorPVPInstance_BossInfoArrayFull = 4519,

    /// <summary>
    /// Three UseItemCountLimit codes exist, 4520, 4524 and 4525, each with its own word before
    /// UseItemCountLimit. They are distinct values and must be matched one by one.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_QiujinUseItemCountLimit", Value = 4520)]
    ErrorPVPInstance_QiujinUseItemCountLimit = 4520,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_CanJoinTimesNotZero", Value = 4521)]
    ErrorPVPInstance_CanJoinTimesNotZero = 4521,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_WeekDayLimit", Value = 4522)]
    ErrorPVPInstance_WeekDayLimit = 4522,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_ResAreaNotFound", Value = 4523)]
    ErrorPVPInstance_ResAreaNotFound = 4523,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_HuanYingUseItemCountLimit", Value = 4524)]
    ErrorPVPInstance_HuanYingUseItemCountLimit = 4524,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_JueDouChangUseItemCountLimit", Value = 4525)]
    ErrorPVPInstance_JueDouChangUseItemCountLimit = 4525,

    /// <summary>
    /// 4526 to 4528 are the team codes at the end of the list. ErrorMatchInstance uses its own team
    /// codes 4412 to 4414, so the two enums' numbers are not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_TeamNotFound", Value = 4526)]
    ErrorPVPInstance_TeamNotFound = 4526,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_RoleInTeam", Value = 4527)]
    ErrorPVPInstance_RoleInTeam = 4527,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPVPInstance_TeamMemberOverLimit", Value = 4528)]
    ErrorPVPInstance_TeamMemberOverLimit = 4528
      
  }          
}
