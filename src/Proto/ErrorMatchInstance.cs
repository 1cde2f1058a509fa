/*
 * Declares the ErrorMatchInstance codes 4401 to 4414 as a protobuf-net enum. The fourteen values
 * are consecutive, and each member's ProtoEnumAttribute Value equals its constant. No member is
 * zero, so an unassigned value reads as 0 and matches no name.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorMatchInstance")]
  public enum ErrorMatchInstance
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_InfoNotFound", Value = 4401)]
    ErrorMatchInstance_InfoNotFound = 4401,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchSceneIsFull", Value = 4402)]
    ErrorMatchInstance_MatchSceneIsFull = 4402,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchSceneIsExist", Value = 4403)]
    ErrorMatchInstance_MatchSceneIsExist = 4403,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchNotOpen", Value = 4404)]
    ErrorMatchInstance_MatchNotOpen = 4404,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchAllocFailed", Value = 4405)]
    ErrorMatchInstance_MatchAllocFailed = 4405,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_NotInMatch", Value = 4406)]
    ErrorMatchInstance_NotInMatch = 4406,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchNotExist", Value = 4407)]
    ErrorMatchInstance_MatchNotExist = 4407,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchFailed", Value = 4408)]
    ErrorMatchInstance_MatchFailed = 4408,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchJoinPlayerNumLimit", Value = 4409)]
    ErrorMatchInstance_MatchJoinPlayerNumLimit = 4409,

    /// <summary>
    /// Values are serialized as numbers, so existing constants must keep their values. New codes
    /// belong after 4414 rather than between existing ones.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_MatchFailedNextPrior", Value = 4410)]
    ErrorMatchInstance_MatchFailedNextPrior = 4410,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_JoinFailedHasNoneNext", Value = 4411)]
    ErrorMatchInstance_JoinFailedHasNoneNext = 4411,

    /// <summary>
    /// 4412 and 4413 are a pair of opposite names with distinct numbers. The enum has no Flags
    /// attribute, so test them by equality and never combine them as bits.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_RoleHasTeam", Value = 4412)]
    ErrorMatchInstance_RoleHasTeam = 4412,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_RoleHasNotTeam", Value = 4413)]
    ErrorMatchInstance_RoleHasNotTeam = 4413,

    /// <summary>
    /// The team-related names in ErrorPVPInstance carry 4526 to 4528, so these codes and those are
    /// not interchangeable.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMatchInstance_TeamFail", Value = 4414)]
    ErrorMatchInstance_TeamFail = 4414
      
  }          
}
