/*
 * Declares four protobuf-net error codes, 6001 through 6004, for ErrorNextDayReward. Each
 * attribute Value equals its constant, and none is zero.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorNextDayReward")]
  public enum ErrorNextDayReward
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNextDayReward_NotOpen", Value = 6001)]
    ErrorNextDayReward_NotOpen = 6001,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNextDayReward_HasGotReward", Value = 6002)]
    ErrorNextDayReward_HasGotReward = 6002,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNextDayReward_NotGotTime", Value = 6003)]
    ErrorNextDayReward_NotGotTime = 6003,

    /// <summary>
    /// A new code would follow as 6005 after this member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNextDayReward_ConfInvalid", Value = 6004)]
    ErrorNextDayReward_ConfInvalid = 6004
      
  }          
}
