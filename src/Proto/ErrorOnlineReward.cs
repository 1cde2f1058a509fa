/*
 * Declares seven protobuf-net error codes, 6201 through 6207. Each attribute Value equals its
 * constant, and no member equals zero.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorOnlineReward")]
  public enum ErrorOnlineReward
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_BagFull", Value = 6201)]
    ErrorOnlineReward_BagFull = 6201,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_NotOpen", Value = 6202)]
    ErrorOnlineReward_NotOpen = 6202,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_ActivityEnd", Value = 6203)]
    ErrorOnlineReward_ActivityEnd = 6203,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_ReceiveNotMatch", Value = 6204)]
    ErrorOnlineReward_ReceiveNotMatch = 6204,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_AllReceivedToday", Value = 6205)]
    ErrorOnlineReward_AllReceivedToday = 6205,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReward_OnlineTimeNotEnough", Value = 6206)]
    ErrorOnlineReward_OnlineTimeNotEnough = 6206,

    /// <summary>
    /// Member 6207 is spelled ErrorOnlineReard_InfoDataError both here and in its attribute Name.
    /// Code matching members by the ErrorOnlineReward prefix will not find it.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorOnlineReard_InfoDataError", Value = 6207)]
    ErrorOnlineReard_InfoDataError = 6207
      
  }          
}
