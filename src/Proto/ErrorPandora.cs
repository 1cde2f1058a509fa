/*
 * Declares the ErrorPandora codes 4801 through 4813 as a protobuf-net enum. The thirteen values
 * are consecutive, each attribute Value equals its constant, and each contract name equals the
 * member name.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorPandora")]
  public enum ErrorPandora
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_ItemNull", Value = 4801)]
    ErrorPandora_ItemNull = 4801,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_EventInfoNone", Value = 4802)]
    ErrorPandora_EventInfoNone = 4802,

    /// <summary>
    /// InstanceRoleFull and InstanceBeInvitedFull are separate numbers, 4803 and 4804, so a check
    /// for either condition must treat them as distinct values.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InstanceRoleFull", Value = 4803)]
    ErrorPandora_InstanceRoleFull = 4803,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InstanceBeInvitedFull", Value = 4804)]
    ErrorPandora_InstanceBeInvitedFull = 4804,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InstanceInfoNotFound", Value = 4805)]
    ErrorPandora_InstanceInfoNotFound = 4805,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_NotInInstance", Value = 4806)]
    ErrorPandora_NotInInstance = 4806,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_NpcEscape", Value = 4807)]
    ErrorPandora_NpcEscape = 4807,

    /// <summary>
    /// 4805, 4806, 4808 and 4810 all name the instance but are not adjacent, since 4807 and 4809
    /// fall between them.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InstanceIsNull", Value = 4808)]
    ErrorPandora_InstanceIsNull = 4808,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_HostRoleOffLine", Value = 4809)]
    ErrorPandora_HostRoleOffLine = 4809,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InstanceHasEnd", Value = 4810)]
    ErrorPandora_InstanceHasEnd = 4810,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_MapNotFound", Value = 4811)]
    ErrorPandora_MapNotFound = 4811,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_InviteTimeLimit", Value = 4812)]
    ErrorPandora_InviteTimeLimit = 4812,

    /// <summary>
    /// 4813 is the highest value. A new code would take 4814 and need a comma after this member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorPandora_NotGoToDes", Value = 4813)]
    ErrorPandora_NotGoToDes = 4813
      
  }          
}
