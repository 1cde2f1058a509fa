/*
 * Declares ten protobuf-net error codes numbered 7600 through 7609, each attribute Value equal to
 * its constant. Unlike the other error enums here, numbering starts at 7600 rather than at a value
 * ending in 01. The ErrorMonsterPokedex member names have no underscore after that prefix.
 */
using ProtoBuf;

namespace Proto
{
  [global::ProtoBuf.ProtoContractAttribute(Name = @"ErrorMonsterPokedex")]
  public enum ErrorMonsterPokedex
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMonsterPokedexLevelMax", Value = 7600)]
    ErrorMonsterPokedexLevelMax = 7600,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMonsterPokedexKillNumNotEnough", Value = 7601)]
    ErrorMonsterPokedexKillNumNotEnough = 7601,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMonsterPokedexSoulNotEnough", Value = 7602)]
    ErrorMonsterPokedexSoulNotEnough = 7602,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMonsterPokedexRoleLevelNotEnough", Value = 7603)]
    ErrorMonsterPokedexRoleLevelNotEnough = 7603,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorMonsterPokedexMonsterCardIdError", Value = 7604)]
    ErrorMonsterPokedexMonsterCardIdError = 7604,

    /// <summary>
    /// From 7605 on, the members drop the ErrorMonsterPokedex prefix and use ErrorCollection or
    /// ErrorCollecction names, yet they stay in this enum. A search by the enum's prefix misses
    /// them.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCollectionCardId", Value = 7605)]
    ErrorCollectionCardId = 7605,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCollectionCardItemNotEnough", Value = 7606)]
    ErrorCollectionCardItemNotEnough = 7606,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCollecctionCardConfigError", Value = 7607)]
    ErrorCollecctionCardConfigError = 7607,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCollectionCardMaxLvl", Value = 7608)]
    ErrorCollectionCardMaxLvl = 7608,

    [global::ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCollectionCardNotActive", Value = 7609)]
    ErrorCollectionCardNotActive = 7609
      
  }          
}
