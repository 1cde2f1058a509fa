/*
 * Defines the integer error codes for several game features as protobuf-net enums, one enum per
 * feature. Each member's value is written out both as its C# constant and in its ProtoEnum
 * attribute. The enums use separate numeric blocks that never overlap, so a raw code identifies
 * exactly one member across all of them. The types carry no state or behavior. They only give
 * names to the numbers that protobuf-net reads and writes, and the order of declaration affects no
 * value.
 */
#region Enums

namespace Proto {
  /// <summary>ErrorInstance</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorInstance")]
  public enum ErrorInstance {
    /// <summary>
    /// The attribute's Value and the member's constant must stay equal. protobuf-net maps the
    /// member to the attribute Value on the wire, while C# code compares against the constant. If
    /// they diverge, a code sent as 1001 would come back as a different member or an unnamed
    /// number. The Name string is what protobuf-net reports for the member in a generated schema.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_InsTypeFail", Value=1001)]
    ErrorInstance_InsTypeFail = 1001,
    /// <summary>
    /// None of these enums defines 0. So default(ErrorInstance), such as an unset field of this
    /// type, equals 0 and matches no member, and Enum.IsDefined returns false for it. Code that
    /// treats "no error" as a named member cannot rely on one here.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_MapNotInstance", Value=1002)]
    ErrorInstance_MapNotInstance = 1002,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_AllocMapFail", Value=1003)]
    ErrorInstance_AllocMapFail = 1003,
    /// <summary>
    /// Numbering jumps from 1003 to 1007 here, so code that walks these codes must not assume they
    /// are consecutive. For example, a loop from 1001 to 1030 that casts each int to ErrorInstance
    /// reaches 1004, 1005 and 1006, which are valid casts but undefined members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_AllocInsFail", Value=1007)]
    ErrorInstance_AllocInsFail = 1007,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_InstanceNotFound", Value=1008)]
    ErrorInstance_InstanceNotFound = 1008,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StoryInfoNotFound", Value=1009)]
    ErrorInstance_StoryInfoNotFound = 1009,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_PreStoryFail", Value=1010)]
    ErrorInstance_PreStoryFail = 1010,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_ModeZeroCannotEnter", Value=1011)]
    ErrorInstance_ModeZeroCannotEnter = 1011,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StoryDayTimesFail", Value=1012)]
    ErrorInstance_StoryDayTimesFail = 1012,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_ModeNotZero", Value=1013)]
    ErrorInstance_ModeNotZero = 1013,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_NotStoryInstance", Value=1014)]
    ErrorInstance_NotStoryInstance = 1014,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StoryHasEnded", Value=1015)]
    ErrorInstance_StoryHasEnded = 1015,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_NoRoleIn", Value=1016)]
    ErrorInstance_NoRoleIn = 1016,
    /// <summary>
    /// ErrorInstance_HasInInstance (1017) and ErrorGuildManor_IsInInstance (7127) have similar
    /// names but are separate numbers. A handler that checks one value does not catch the other.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_HasInInstance", Value=1017)]
    ErrorInstance_HasInInstance = 1017,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_CheckTaskFailed", Value=1018)]
    ErrorInstance_CheckTaskFailed = 1018,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_CheckTeamFailed", Value=1019)]
    ErrorInstance_CheckTeamFailed = 1019,
    /// <summary>
    /// The Sweep members, 1020 to 1022 and 1024, are interleaved with ErrorInstance_HasEnded at
    /// 1023. Grouping by name therefore does not give a contiguous numeric range.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_SweepInstanceNotFound", Value=1020)]
    ErrorInstance_SweepInstanceNotFound = 1020,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_SweepLastResultZero", Value=1021)]
    ErrorInstance_SweepLastResultZero = 1021,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_SweepResultInfoNotFound", Value=1022)]
    ErrorInstance_SweepResultInfoNotFound = 1022,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_HasEnded", Value=1023)]
    ErrorInstance_HasEnded = 1023,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_SweepFailInInstance", Value=1024)]
    ErrorInstance_SweepFailInInstance = 1024,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StoryInstanceLevelFail", Value=1025)]
    ErrorInstance_StoryInstanceLevelFail = 1025,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_ReqInsDmgListFrequencyLimit", Value=1026)]
    ErrorInstance_ReqInsDmgListFrequencyLimit = 1026,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_ReqInsDmgListTypeError", Value=1027)]
    ErrorInstance_ReqInsDmgListTypeError = 1027,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StarInfoNotFound", Value=1028)]
    ErrorInstance_StarInfoNotFound = 1028,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_StarNotEnough", Value=1029)]
    ErrorInstance_StarNotEnough = 1029,
    /// <summary>
    /// ErrorInstance ends at 1030, and the next lowest block starts at 3701. New instance codes
    /// from 1031 upward therefore stay clear of every other enum in the file.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorInstance_OneButtonNoReward", Value=1030)]
    ErrorInstance_OneButtonNoReward = 1030,
  }
  /// <summary>ErrorGuildParty</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorGuildParty")]
  public enum ErrorGuildParty {
    /// <summary>
    /// ErrorGuildParty occupies 5201 to 5213 with no gaps, directly above ErrorGuildWelfare's 5101
    /// to 5107. A raw code such as 5205 can only be ErrorGuildParty_AlreadyAnswered among these
    /// enums, and 5150 matches nothing.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_InfoNotFound", Value=5201)]
    ErrorGuildParty_InfoNotFound = 5201,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_GuildSceneMapNotExist", Value=5202)]
    ErrorGuildParty_GuildSceneMapNotExist = 5202,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_GuildSceneInsNotExist", Value=5203)]
    ErrorGuildParty_GuildSceneInsNotExist = 5203,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_QuizAlreadyEmpty", Value=5204)]
    ErrorGuildParty_QuizAlreadyEmpty = 5204,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_AlreadyAnswered", Value=5205)]
    ErrorGuildParty_AlreadyAnswered = 5205,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_QuizInfoNotFound", Value=5206)]
    ErrorGuildParty_QuizInfoNotFound = 5206,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_NotInGuildPartyMap", Value=5207)]
    ErrorGuildParty_NotInGuildPartyMap = 5207,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_ToastInfoNotFound", Value=5208)]
    ErrorGuildParty_ToastInfoNotFound = 5208,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_MoneyNotEnough", Value=5209)]
    ErrorGuildParty_MoneyNotEnough = 5209,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_ToastCountLimit", Value=5210)]
    ErrorGuildParty_ToastCountLimit = 5210,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_QuizeNotEnd", Value=5211)]
    ErrorGuildParty_QuizeNotEnd = 5211,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_PartyAlreadyEnd", Value=5212)]
    ErrorGuildParty_PartyAlreadyEnd = 5212,
    /// <summary>
    /// New members belong after 5213. C# accepts a duplicate value, but two names would then share
    /// one number, and formatting that value could print either name.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildParty_LevelInfoNotFound", Value=5213)]
    ErrorGuildParty_LevelInfoNotFound = 5213,
  }
  /// <summary>ErrorGuildTask</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorGuildTask")]
  public enum ErrorGuildTask {
    /// <summary>
    /// ErrorGuildTask holds only 4701 to 4703. Its LevelInfoNotFound member shares a suffix with
    /// ErrorGuildParty_LevelInfoNotFound at 5213 and ErrorGuildParty_InfoNotFound at 5201, yet the
    /// numbers differ. Code must dispatch on the enum type or range, not on the name suffix.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildTask_BuildTaskInfoNotFound", Value=4701)]
    ErrorGuildTask_BuildTaskInfoNotFound = 4701,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildTask_LevelInfoNotFound", Value=4702)]
    ErrorGuildTask_LevelInfoNotFound = 4702,
    /// <summary>
    /// ErrorGuildTask_GuildNotExist (4703) and ErrorGuildInstance_GuildNotExist (3703) are distinct
    /// values. A check for 4703 does not see the 3703 case, even though the names end alike.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildTask_GuildNotExist", Value=4703)]
    ErrorGuildTask_GuildNotExist = 4703,
  }
  /// <summary>ErrorHorse</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorHorse")]
  public enum ErrorHorse {
    /// <summary>
    /// ErrorHorse spans 5001 to 5033 with no gaps, the largest block here. Room remains up to 5100
    /// before it reaches ErrorGuildWelfare's first value, 5101. A 5101st horse code would collide
    /// with ErrorGuildWelfare_BonusIsZero.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_InfoNotFound", Value=5001)]
    ErrorHorse_InfoNotFound = 5001,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseFull", Value=5002)]
    ErrorHorse_HorseFull = 5002,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseNotFound", Value=5003)]
    ErrorHorse_HorseNotFound = 5003,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_CurrHorseCannotExile", Value=5004)]
    ErrorHorse_CurrHorseCannotExile = 5004,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseMaxLevel", Value=5005)]
    ErrorHorse_HorseMaxLevel = 5005,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_CannotAddExp", Value=5006)]
    ErrorHorse_CannotAddExp = 5006,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseAttrIsFull", Value=5007)]
    ErrorHorse_HorseAttrIsFull = 5007,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseAttrRefineParamError", Value=5008)]
    ErrorHorse_HorseAttrRefineParamError = 5008,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HorseAttrInfoError", Value=5009)]
    ErrorHorse_HorseAttrInfoError = 5009,
    /// <summary>
    /// ErrorHorse_BagNotEnough (5010) and ErrorGuildWelfare_BagFull (5105) are separate codes in
    /// separate enums. Matching on either leaves the other unhandled.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_BagNotEnough", Value=5010)]
    ErrorHorse_BagNotEnough = 5010,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_MaterialNotEnough", Value=5011)]
    ErrorHorse_MaterialNotEnough = 5011,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_LastHorseCannotExile", Value=5012)]
    ErrorHorse_LastHorseCannotExile = 5012,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_CurrHorseIsNull", Value=5013)]
    ErrorHorse_CurrHorseIsNull = 5013,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_MapCannotMountHorse", Value=5014)]
    ErrorHorse_MapCannotMountHorse = 5014,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_ExpItemNotEnough", Value=5015)]
    ErrorHorse_ExpItemNotEnough = 5015,
    /// <summary>
    /// Member names and Name strings stay exactly as spelled here. Renaming a C# member breaks
    /// every reference to it. Changing only the Name string alters the schema name, while the wire
    /// value 5016 stays the same.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_MountFrequnencyTooFast", Value=5016)]
    ErrorHorse_MountFrequnencyTooFast = 5016,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_LastHorseCannotRemove", Value=5017)]
    ErrorHorse_LastHorseCannotRemove = 5017,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_HaveUnlocked", Value=5018)]
    ErrorHorse_HaveUnlocked = 5018,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_StoneType", Value=5019)]
    ErrorHorse_StoneType = 5019,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_StoneNum", Value=5020)]
    ErrorHorse_StoneNum = 5020,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_StoneInfoError", Value=5021)]
    ErrorHorse_StoneInfoError = 5021,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_StoneLvlUp", Value=5022)]
    ErrorHorse_StoneLvlUp = 5022,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_CollectDayTimesLimit", Value=5023)]
    ErrorHorse_CollectDayTimesLimit = 5023,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_EquipPosCannotCannotActive", Value=5024)]
    ErrorHorse_EquipPosCannotCannotActive = 5024,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_EquipPosActiveMeterialNotEnough", Value=5025)]
    ErrorHorse_EquipPosActiveMeterialNotEnough = 5025,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_EquipCannotStepUp", Value=5026)]
    ErrorHorse_EquipCannotStepUp = 5026,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_EquipPosStepUpMeterialNotEnough", Value=5027)]
    ErrorHorse_EquipPosStepUpMeterialNotEnough = 5027,
    /// <summary>
    /// The Skin members take 5028 to 5033, the top of ErrorHorse. Adding after 5033 keeps existing
    /// numbers unchanged, which matters because any stored or transmitted 5028 must still mean
    /// ErrorHorse_SkinInfoNotFound.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinInfoNotFound", Value=5028)]
    ErrorHorse_SkinInfoNotFound = 5028,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinIsFull", Value=5029)]
    ErrorHorse_SkinIsFull = 5029,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinIsExist", Value=5030)]
    ErrorHorse_SkinIsExist = 5030,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinNotFound", Value=5031)]
    ErrorHorse_SkinNotFound = 5031,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinCannotActivate", Value=5032)]
    ErrorHorse_SkinCannotActivate = 5032,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHorse_SkinActivateItemNotEnough", Value=5033)]
    ErrorHorse_SkinActivateItemNotEnough = 5033,
  }
  /// <summary>ErrorGuildManor</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorGuildManor")]
  public enum ErrorGuildManor {
    /// <summary>
    /// ErrorGuildManor covers 7101 to 7130 without gaps. The nearest block below ends at 5213, and
    /// ErrorHolyVessel above it starts at 7401, leaving 7131 to 7400 free for this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_ActInfoNotFound", Value=7101)]
    ErrorGuildManor_ActInfoNotFound = 7101,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_KeyMonConfigWrong", Value=7102)]
    ErrorGuildManor_KeyMonConfigWrong = 7102,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_AddManorFailed", Value=7103)]
    ErrorGuildManor_AddManorFailed = 7103,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_CampConfigWrong", Value=7104)]
    ErrorGuildManor_CampConfigWrong = 7104,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_InstanceNotExsit", Value=7105)]
    ErrorGuildManor_InstanceNotExsit = 7105,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotInJoinGuild", Value=7106)]
    ErrorGuildManor_NotInJoinGuild = 7106,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_InstanceMapNotExist", Value=7107)]
    ErrorGuildManor_InstanceMapNotExist = 7107,
    /// <summary>
    /// ErrorGuildManor_NotInGuild (7108) and ErrorGuildInstance_NotInGuild (3702) share a name
    /// suffix but not a value. Each enum reports this condition under its own number.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotInGuild", Value=7108)]
    ErrorGuildManor_NotInGuild = 7108,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_OptPowerLimit", Value=7109)]
    ErrorGuildManor_OptPowerLimit = 7109,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_ManorDataNotFound", Value=7110)]
    ErrorGuildManor_ManorDataNotFound = 7110,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_ManorInfoNotFound", Value=7111)]
    ErrorGuildManor_ManorInfoNotFound = 7111,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotUpManor", Value=7112)]
    ErrorGuildManor_NotUpManor = 7112,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NoDeclearWarManor", Value=7113)]
    ErrorGuildManor_NoDeclearWarManor = 7113,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_AlreadyDeclearWarTarget", Value=7114)]
    ErrorGuildManor_AlreadyDeclearWarTarget = 7114,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_AlreadyDeclearWarFull", Value=7115)]
    ErrorGuildManor_AlreadyDeclearWarFull = 7115,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotManorInstance", Value=7116)]
    ErrorGuildManor_NotManorInstance = 7116,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_PrizeInfoNotFound", Value=7117)]
    ErrorGuildManor_PrizeInfoNotFound = 7117,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotInDeclareDuration", Value=7118)]
    ErrorGuildManor_NotInDeclareDuration = 7118,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_ActivityNotOpen", Value=7119)]
    ErrorGuildManor_ActivityNotOpen = 7119,
    /// <summary>
    /// NoMannorInsToJoin and NotInMannorInstance use the spelling shown, while neighbors such as
    /// NotOutSideManor use another. Searching by one spelling misses the other members.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NoMannorInsToJoin", Value=7120)]
    ErrorGuildManor_NoMannorInsToJoin = 7120,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotInMannorInstance", Value=7121)]
    ErrorGuildManor_NotInMannorInstance = 7121,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_NotOutSideManor", Value=7122)]
    ErrorGuildManor_NotOutSideManor = 7122,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_CityDoorConfigWrong", Value=7123)]
    ErrorGuildManor_CityDoorConfigWrong = 7123,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_JoinLevelLimit", Value=7124)]
    ErrorGuildManor_JoinLevelLimit = 7124,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_MemInsDataCreateFailed", Value=7125)]
    ErrorGuildManor_MemInsDataCreateFailed = 7125,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_InstanceAlreadyEnded", Value=7126)]
    ErrorGuildManor_InstanceAlreadyEnded = 7126,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_IsInInstance", Value=7127)]
    ErrorGuildManor_IsInInstance = 7127,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_TransPointConfigWrong", Value=7128)]
    ErrorGuildManor_TransPointConfigWrong = 7128,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_TransMapNotInJoinGuild", Value=7129)]
    ErrorGuildManor_TransMapNotInJoinGuild = 7129,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildManor_TransMapInsNotStart", Value=7130)]
    ErrorGuildManor_TransMapInsNotStart = 7130,
  }
  /// <summary>ErrorGuildWelfare</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorGuildWelfare")]
  public enum ErrorGuildWelfare {
    /// <summary>
    /// ErrorGuildWelfare uses 5101 to 5107, placed between ErrorHorse (up to 5033) and
    /// ErrorGuildParty (from 5201). It can grow to 5200 before it overlaps.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_BonusIsZero", Value=5101)]
    ErrorGuildWelfare_BonusIsZero = 5101,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_GiftCountLimit", Value=5102)]
    ErrorGuildWelfare_GiftCountLimit = 5102,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_GiftGetTimeLimit", Value=5103)]
    ErrorGuildWelfare_GiftGetTimeLimit = 5103,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_GiftNotFound", Value=5104)]
    ErrorGuildWelfare_GiftNotFound = 5104,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_BagFull", Value=5105)]
    ErrorGuildWelfare_BagFull = 5105,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_StoreLevelInfoNotFound", Value=5106)]
    ErrorGuildWelfare_StoreLevelInfoNotFound = 5106,
    /// <summary>
    /// ErrorGuildWelfare_GainOffExpTimeAlreadyMax is the last welfare value, 5107. The next value
    /// in numeric order belongs to ErrorGuildParty at 5201.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildWelfare_GainOffExpTimeAlreadyMax", Value=5107)]
    ErrorGuildWelfare_GainOffExpTimeAlreadyMax = 5107,
  }
  /// <summary>ErrorGuildInstance</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorGuildInstance")]
  public enum ErrorGuildInstance {
    /// <summary>
    /// ErrorGuildInstance occupies 3701 to 3722 with no gaps. It is the second-lowest block, above
    /// ErrorInstance's 1030 and below ErrorGuildTask's 4701.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InfoNotFound", Value=3701)]
    ErrorGuildInstance_InfoNotFound = 3701,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_NotInGuild", Value=3702)]
    ErrorGuildInstance_NotInGuild = 3702,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_GuildNotExist", Value=3703)]
    ErrorGuildInstance_GuildNotExist = 3703,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_AlreadyOpenInstance", Value=3704)]
    ErrorGuildInstance_AlreadyOpenInstance = 3704,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_NotExist", Value=3705)]
    ErrorGuildInstance_NotExist = 3705,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_NotExistInstMap", Value=3706)]
    ErrorGuildInstance_NotExistInstMap = 3706,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_GuildLevelLimit", Value=3707)]
    ErrorGuildInstance_GuildLevelLimit = 3707,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InstInfoDataNotExist", Value=3708)]
    ErrorGuildInstance_InstInfoDataNotExist = 3708,
    /// <summary>
    /// ErrorGuildInstance_InstNotOpened (3709) and ErrorGuildInstance_InstNotOpen (3712) are
    /// different values with near-identical names. Matching must use the exact member or number,
    /// never a name prefix.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InstNotOpened", Value=3709)]
    ErrorGuildInstance_InstNotOpened = 3709,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_OpenTimeLimit", Value=3710)]
    ErrorGuildInstance_OpenTimeLimit = 3710,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_RoleDayTimeDataFull", Value=3711)]
    ErrorGuildInstance_RoleDayTimeDataFull = 3711,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InstNotOpen", Value=3712)]
    ErrorGuildInstance_InstNotOpen = 3712,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InstNotBelongActivity", Value=3713)]
    ErrorGuildInstance_InstNotBelongActivity = 3713,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_ActivityInfoNotExist", Value=3714)]
    ErrorGuildInstance_ActivityInfoNotExist = 3714,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InsRecordNotExist", Value=3715)]
    ErrorGuildInstance_InsRecordNotExist = 3715,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_RoleNotFound", Value=3716)]
    ErrorGuildInstance_RoleNotFound = 3716,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_RoleNotInInstance", Value=3717)]
    ErrorGuildInstance_RoleNotInInstance = 3717,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_RoleInsRecordFull", Value=3718)]
    ErrorGuildInstance_RoleInsRecordFull = 3718,
    /// <summary>
    /// RoleEnterTimesLimit (3719) and RoleDayTimeDataFull (3711) are separate codes. Code that maps
    /// these numbers to messages needs an entry for each.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_RoleEnterTimesLimit", Value=3719)]
    ErrorGuildInstance_RoleEnterTimesLimit = 3719,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_InstMemDataNotExist", Value=3720)]
    ErrorGuildInstance_InstMemDataNotExist = 3720,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_AlreadyInScene", Value=3721)]
    ErrorGuildInstance_AlreadyInScene = 3721,
    /// <summary>
    /// ErrorGuildInstance_EnterLevelLimit closes this enum at 3722. ErrorGuildManor_JoinLevelLimit
    /// (7124) and ErrorHolyVessel_OpenLevelLimit (7403) are unrelated numbers despite the similar
    /// suffix.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorGuildInstance_EnterLevelLimit", Value=3722)]
    ErrorGuildInstance_EnterLevelLimit = 3722,
  }
  /// <summary>ErrorHolyVessel</summary>
  [global::ProtoBuf.ProtoContract(Name=@"ErrorHolyVessel")]
  public enum ErrorHolyVessel {
    /// <summary>
    /// ErrorHolyVessel holds the highest values in the file, 7401 to 7403. A code above 7403
    /// matches none of these enums, and casting it yields an undefined value rather than an
    /// exception.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHolyVessel_AlreadyMaxLevel", Value=7401)]
    ErrorHolyVessel_AlreadyMaxLevel = 7401,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHolyVessel_SwallowItemInvalid", Value=7402)]
    ErrorHolyVessel_SwallowItemInvalid = 7402,
    [global::ProtoBuf.ProtoEnum(Name=@"ErrorHolyVessel_OpenLevelLimit", Value=7403)]
    ErrorHolyVessel_OpenLevelLimit = 7403,
  }
}

#endregion
