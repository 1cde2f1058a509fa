/*
 * Declares the ErrorMedicine codes 2401 through 2410 for protobuf-net. The values are consecutive,
 * and each has a ProtoEnumAttribute with the same Value and the member's own name as its contract
 * name.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorMedicine")]
  public enum ErrorMedicine
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_LevelInfoNotFound", Value = 2401)]
    ErrorMedicine_LevelInfoNotFound = 2401,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_ConstInfoNotFound", Value = 2402)]
    ErrorMedicine_ConstInfoNotFound = 2402,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_FristAidCDFailed", Value = 2403)]
    ErrorMedicine_FristAidCDFailed = 2403,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_RoleHpFailed", Value = 2404)]
    ErrorMedicine_RoleHpFailed = 2404,

    /// <summary>
    /// 2405 to 2407 are three separate IsFull codes. Code that checks for any of these full
    /// conditions must test each value.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_HpPoolIsFull", Value = 2405)]
    ErrorMedicine_HpPoolIsFull = 2405,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_MpPoolIsFull", Value = 2406)]
    ErrorMedicine_MpPoolIsFull = 2406,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_FirstAidIsFull", Value = 2407)]
    ErrorMedicine_FirstAidIsFull = 2407,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_FirstAidHpFailed", Value = 2408)]
    ErrorMedicine_FirstAidHpFailed = 2408,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_FirstAidDisableInThisMap", Value = 2409)]
    ErrorMedicine_FirstAidDisableInThisMap = 2409,

    /// <summary>
    /// 2410 is the highest value. The enum has no zero member, so default(ErrorMedicine) is not one
    /// of these codes.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMedicine_PoolBuyConfError", Value = 2410)]
    ErrorMedicine_PoolBuyConfError = 2410
      
  }          
}
