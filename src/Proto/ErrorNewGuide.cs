/*
 * Declares the ErrorNewGuide codes 3601 through 3614 as a protobuf-net enum. The fourteen values
 * are consecutive, each attribute Value equals its constant, and each contract name equals the
 * member name.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorNewGuide")]
  public enum ErrorNewGuide
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_GuideIsNotExist", Value = 3601)]
    ErrorNewGuide_GuideIsNotExist = 3601,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_GuideIsNotSave", Value = 3602)]
    ErrorNewGuide_GuideIsNotSave = 3602,

    /// <summary>
    /// 3603 to 3605 and 3607 to 3609 are parallel triples, and the second set carries Aim in its
    /// names. They are separate numbers, so handling one triple does not cover the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_NotInFinishedGuildList", Value = 3603)]
    ErrorNewGuide_NotInFinishedGuildList = 3603,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AlreadyInFinishedGuildList", Value = 3604)]
    ErrorNewGuide_AlreadyInFinishedGuildList = 3604,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AlreadyMaxFinishedGuildList", Value = 3605)]
    ErrorNewGuide_AlreadyMaxFinishedGuildList = 3605,

    /// <summary>
    /// 3606 sits between the two triples rather than after them, so the six codes do not form one
    /// contiguous block.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_ExistRepeatUniqueID", Value = 3606)]
    ErrorNewGuide_ExistRepeatUniqueID = 3606,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_NotInFinishedAimGuildList", Value = 3607)]
    ErrorNewGuide_NotInFinishedAimGuildList = 3607,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AlreadyInFinishedAimGuildList", Value = 3608)]
    ErrorNewGuide_AlreadyInFinishedAimGuildList = 3608,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AlreadyMaxFinishedAimGuildList", Value = 3609)]
    ErrorNewGuide_AlreadyMaxFinishedAimGuildList = 3609,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AimGuideIsNotExist", Value = 3610)]
    ErrorNewGuide_AimGuideIsNotExist = 3610,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_BagFull", Value = 3611)]
    ErrorNewGuide_BagFull = 3611,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_PutItemInBagFailed", Value = 3612)]
    ErrorNewGuide_PutItemInBagFailed = 3612,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AimGuidePrizeInfoWrong", Value = 3613)]
    ErrorNewGuide_AimGuidePrizeInfoWrong = 3613,

    /// <summary>
    /// 3614 is the last value. New codes go after it, with a comma added here, leaving earlier
    /// numbers unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorNewGuide_AimGuidePrizeLevelLimit", Value = 3614)]
    ErrorNewGuide_AimGuidePrizeLevelLimit = 3614
      
  }          
}
