/*
 * Defines seven protobuf-net enums of numeric error codes, one per feature area: activity
 * instances, arena, attributes, auction, buffs, chaos and charge. On every member the
 * ProtoEnumAttribute Value equals the C# constant and the Name string equals the identifier. So
 * the number written into a protobuf message and the name a generated schema would show both match
 * the code. The enums use separate numeric blocks that do not overlap, so a bare code matches at
 * most one member across all seven. No enum declares a zero member, so a default-initialised field
 * of any of these types holds a value with no name.
 */
using Proto;
using ProtoBuf;

namespace Proto {
/// <summary>
/// Activity-instance codes run 2301 to 2324 with no gaps, so 2325 is the next unused value in this
/// block. The contract Name matches the C# type name, which keeps the schema identifier and the
/// code identifier the same. For each member, the attribute Value and the enum constant carry the
/// same number. protobuf-net writes the attribute value on the wire, so changing only one of the
/// two would make the transmitted number differ from the one C# code compares against.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorActivityInstance")]
public enum ErrorActivityInstance
{
    /// <summary>
    /// The block starts at 01 rather than 00, as do most blocks here; ErrorChaos is the one that
    /// starts on a round hundred.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_InfoNotFound", Value = 2301)]
    ErrorActivityInstance_InfoNotFound = 2301,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_InstanceNotFound", Value = 2302)]
    ErrorActivityInstance_InstanceNotFound = 2302,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_OpenTimeFmtError", Value = 2303)]
    ErrorActivityInstance_OpenTimeFmtError = 2303,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CheckOpenTimeFailed", Value = 2304)]
    ErrorActivityInstance_CheckOpenTimeFailed = 2304,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CheckLevelFailed", Value = 2305)]
    ErrorActivityInstance_CheckLevelFailed = 2305,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CheckDayTimesFailed", Value = 2306)]
    ErrorActivityInstance_CheckDayTimesFailed = 2306,
    /// <summary>
    /// ErrorArenaInstance reuses this suffix at 3910, and it also shares InfoNotFound,
    /// InstanceNotFound, CheckLevelFailed, CheckDayTimesFailed, InTeamCannotIn and
    /// BuyTimesCheckFailed. The same condition name therefore maps to a different number in each
    /// enum, and the number alone tells which enum it came from.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_RoleHasInInstance", Value = 2307)]
    ErrorActivityInstance_RoleHasInInstance = 2307,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_TargetNotFound", Value = 2308)]
    ErrorActivityInstance_TargetNotFound = 2308,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_NoReward", Value = 2309)]
    ErrorActivityInstance_NoReward = 2309,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CheckTicketFailed", Value = 2310)]
    ErrorActivityInstance_CheckTicketFailed = 2310,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_MapNotFound", Value = 2311)]
    ErrorActivityInstance_MapNotFound = 2311,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_InTeamCannotIn", Value = 2312)]
    ErrorActivityInstance_InTeamCannotIn = 2312,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_RewardNotGet", Value = 2313)]
    ErrorActivityInstance_RewardNotGet = 2313,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_RoleIsDead", Value = 2314)]
    ErrorActivityInstance_RoleIsDead = 2314,
    /// <summary>
    /// The arena counterpart is spelled HadEnded and uses 3905; the two are unrelated values with
    /// different names.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_HasEnded", Value = 2315)]
    ErrorActivityInstance_HasEnded = 2315,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CannotDeadByCave", Value = 2316)]
    ErrorActivityInstance_CannotDeadByCave = 2316,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CannotBuyTimes", Value = 2317)]
    ErrorActivityInstance_CannotBuyTimes = 2317,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_BuyTimesCheckFailed", Value = 2318)]
    ErrorActivityInstance_BuyTimesCheckFailed = 2318,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_WeekDayLimit", Value = 2319)]
    ErrorActivityInstance_WeekDayLimit = 2319,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_RedFortressUseItemCountLimit", Value = 2320)]
    ErrorActivityInstance_RedFortressUseItemCountLimit = 2320,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_CanJoinTimesNotZero", Value = 2321)]
    ErrorActivityInstance_CanJoinTimesNotZero = 2321,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_TrainShopIdError", Value = 2322)]
    ErrorActivityInstance_TrainShopIdError = 2322,
    /// <summary>
    /// The identifier and the Name string both spell NOtEnough the same way. Editing only one would
    /// make the schema name differ from the C# name, while the wire number 2323 would stay the
    /// same.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_TrainShopScoreNOtEnough", Value = 2323)]
    ErrorActivityInstance_TrainShopScoreNOtEnough = 2323,
    /// <summary>
    /// This is the last member, with no trailing comma. Appending a member means adding a comma
    /// here, and the next number in sequence is 2325.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorActivityInstance_TrainShopNotCanBuy", Value = 2324)]
    ErrorActivityInstance_TrainShopNotCanBuy = 2324
}

/// <summary>
/// Arena codes run 3901 to 3919. Members use an Error_ArenaInstance_ prefix rather than one built
/// from the type name ErrorArenaInstance, and each Name string repeats that prefix exactly.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorArenaInstance")]
public enum ErrorArenaInstance
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_InfoNotFound", Value = 3901)]
    Error_ArenaInstance_InfoNotFound = 3901,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_InstanceNotFound", Value = 3902)]
    Error_ArenaInstance_InstanceNotFound = 3902,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_RefreshCDCheckFailed", Value = 3903)]
    Error_ArenaInstance_RefreshCDCheckFailed = 3903,
    /// <summary>
    /// Numbering jumps from 3903 straight to 3905, so 3904 has no member here; a received 3904
    /// converts to this enum type but matches no named value.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_HadEnded", Value = 3905)]
    Error_ArenaInstance_HadEnded = 3905,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_OpponentOutOfData", Value = 3906)]
    Error_ArenaInstance_OpponentOutOfData = 3906,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_InfoDataError", Value = 3907)]
    Error_ArenaInstance_InfoDataError = 3907,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_RankChangeInvalid", Value = 3908)]
    Error_ArenaInstance_RankChangeInvalid = 3908,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_InTeamCannotIn", Value = 3909)]
    Error_ArenaInstance_InTeamCannotIn = 3909,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_RoleHasInInstance", Value = 3910)]
    Error_ArenaInstance_RoleHasInInstance = 3910,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_OpponentIsInArena", Value = 3911)]
    Error_ArenaInstance_OpponentIsInArena = 3911,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_CheckLevelFailed", Value = 3912)]
    Error_ArenaInstance_CheckLevelFailed = 3912,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_CheckUnlockTaskFailed", Value = 3913)]
    Error_ArenaInstance_CheckUnlockTaskFailed = 3913,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_CheckDayTimesFailed", Value = 3914)]
    Error_ArenaInstance_CheckDayTimesFailed = 3914,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_CheckDefeatChallengeCDFailed", Value = 3915)]
    Error_ArenaInstance_CheckDefeatChallengeCDFailed = 3915,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_ResetDefeatCDFailed", Value = 3916)]
    Error_ArenaInstance_ResetDefeatCDFailed = 3916,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_CannotChallengeLowerRank", Value = 3917)]
    Error_ArenaInstance_CannotChallengeLowerRank = 3917,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_BuyTimesCheckFailed", Value = 3918)]
    Error_ArenaInstance_BuyTimesCheckFailed = 3918,
    /// <summary>
    /// 3919 is the top of the arena block; the next block in use after it, ErrorAuction, starts at
    /// 6601.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_ArenaInstance_ChallengeTicketNotEnough", Value = 3919)]
    Error_ArenaInstance_ChallengeTicketNotEnough = 3919
}

/// <summary>
/// Attribute codes run 501 to 559, and with 55 members this is the largest enum in the file. Two
/// prefix styles coexist: most members start with ErrorAttr_, while 509 and 510 start with
/// Error_Attr_. The Name strings follow each identifier exactly, so both forms appear as written.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorAttr")]
public enum ErrorAttr
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_CoinNotEnough", Value = 501)]
    ErrorAttr_CoinNotEnough = 501,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_TicketNotEnough", Value = 502)]
    ErrorAttr_TicketNotEnough = 502,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_PointNotEnough", Value = 503)]
    ErrorAttr_PointNotEnough = 503,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_MonsterInfoNull", Value = 504)]
    ErrorAttr_MonsterInfoNull = 504,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_OccupationInfoNull", Value = 505)]
    ErrorAttr_OccupationInfoNull = 505,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_TargetOccupationFail", Value = 506)]
    ErrorAttr_TargetOccupationFail = 506,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_CyaniteNotEnough", Value = 507)]
    ErrorAttr_CyaniteNotEnough = 507,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_LevelIsMax", Value = 508)]
    ErrorAttr_LevelIsMax = 508,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_Attr_LevelNotFound", Value = 509)]
    Error_Attr_LevelNotFound = 509,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_Attr_FruitAttrMaxLimit", Value = 510)]
    Error_Attr_FruitAttrMaxLimit = 510,
    /// <summary>
    /// The sequence skips 511, going from 510 to 512; later it also skips 517 through 519. None of
    /// these four values belongs to any enum here.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_MagCrystalNotEnough", Value = 512)]
    ErrorAttr_MagCrystalNotEnough = 512,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_StarNotEnough", Value = 513)]
    ErrorAttr_StarNotEnough = 513,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_QuickExchangeBadType", Value = 514)]
    ErrorAttr_QuickExchangeBadType = 514,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ChangeOccupationConditionCheckFailed", Value = 515)]
    ErrorAttr_ChangeOccupationConditionCheckFailed = 515,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_QuickExchangeCoinOverflow", Value = 516)]
    ErrorAttr_QuickExchangeCoinOverflow = 516,
    /// <summary>
    /// 520 directly follows 516; every number from 520 through 559 is then used without a break.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_NotCurrencyItem", Value = 520)]
    ErrorAttr_NotCurrencyItem = 520,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_OccupationUpgradeInfoNull", Value = 521)]
    ErrorAttr_OccupationUpgradeInfoNull = 521,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_OccupationUpgradeTaskCheckFailed", Value = 522)]
    ErrorAttr_OccupationUpgradeTaskCheckFailed = 522,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_OccupationUpgradeError", Value = 523)]
    ErrorAttr_OccupationUpgradeError = 523,
    /// <summary>
    /// Both the identifier and the Name read Protote, whereas the members at 525 to 527 use
    /// PromoteHonor. A text search on PromoteHonor therefore returns only those three.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_PrototeHonorInfoNotFound", Value = 524)]
    ErrorAttr_PrototeHonorInfoNotFound = 524,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_PromoteHonorLevelCheckFailed", Value = 525)]
    ErrorAttr_PromoteHonorLevelCheckFailed = 525,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_PromoteHonorPowerCheckFailed", Value = 526)]
    ErrorAttr_PromoteHonorPowerCheckFailed = 526,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_PromoteHonorMaterialNotEnough", Value = 527)]
    ErrorAttr_PromoteHonorMaterialNotEnough = 527,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ExchangeCoinLimit", Value = 528)]
    ErrorAttr_ExchangeCoinLimit = 528,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ExchangeCoinDayLimit", Value = 529)]
    ErrorAttr_ExchangeCoinDayLimit = 529,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ExchangeCyaniteLimit", Value = 530)]
    ErrorAttr_ExchangeCyaniteLimit = 530,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ExchangeCyaniteDayLimit", Value = 531)]
    ErrorAttr_ExchangeCyaniteDayLimit = 531,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_TicketWhiteListFailed", Value = 532)]
    ErrorAttr_TicketWhiteListFailed = 532,
    /// <summary>
    /// 533 to 536 share the ErrorAttr_Title_ prefix and 546 to 551 share ErrorAttr_HeadIcon_. Both
    /// groups sit inside ErrorAttr rather than in their own enums, so their numbers come from this
    /// block.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_Title_InfoNotFound", Value = 533)]
    ErrorAttr_Title_InfoNotFound = 533,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_Title_TitleFull", Value = 534)]
    ErrorAttr_Title_TitleFull = 534,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_Title_NotFound", Value = 535)]
    ErrorAttr_Title_NotFound = 535,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_Title_OutOfDate", Value = 536)]
    ErrorAttr_Title_OutOfDate = 536,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ChangeOccupationPowerCheckFailed", Value = 537)]
    ErrorAttr_ChangeOccupationPowerCheckFailed = 537,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_OccupationUpgradePowerCheckFailed", Value = 538)]
    ErrorAttr_OccupationUpgradePowerCheckFailed = 538,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ItemNotEnough", Value = 539)]
    ErrorAttr_ItemNotEnough = 539,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_GuildContriNotEnough", Value = 540)]
    ErrorAttr_GuildContriNotEnough = 540,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HonorExpNotEnough", Value = 541)]
    ErrorAttr_HonorExpNotEnough = 541,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HorseCoinNotEnough", Value = 542)]
    ErrorAttr_HorseCoinNotEnough = 542,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_SoulNotEnough", Value = 543)]
    ErrorAttr_SoulNotEnough = 543,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ShieldInfoNotFound", Value = 544)]
    ErrorAttr_ShieldInfoNotFound = 544,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ShieldLevelUpMaterialNotEnough", Value = 545)]
    ErrorAttr_ShieldLevelUpMaterialNotEnough = 545,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_InfoNotFound", Value = 546)]
    ErrorAttr_HeadIcon_InfoNotFound = 546,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_Full", Value = 547)]
    ErrorAttr_HeadIcon_Full = 547,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_HeadIconNotGet", Value = 548)]
    ErrorAttr_HeadIcon_HeadIconNotGet = 548,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_AlreadyExist", Value = 549)]
    ErrorAttr_HeadIcon_AlreadyExist = 549,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_CannotUnlock", Value = 550)]
    ErrorAttr_HeadIcon_CannotUnlock = 550,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_HeadIcon_CannotEquip", Value = 551)]
    ErrorAttr_HeadIcon_CannotEquip = 551,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_LevelBreakThroughCannotUse", Value = 552)]
    ErrorAttr_LevelBreakThroughCannotUse = 552,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ChangeOccupation_CheckSafeAreaFail", Value = 553)]
    ErrorAttr_ChangeOccupation_CheckSafeAreaFail = 553,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_ElemntNotEnough", Value = 554)]
    ErrorAttr_ElemntNotEnough = 554,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_NoSealExpGet", Value = 555)]
    ErrorAttr_NoSealExpGet = 555,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_SealTimeNotEnough", Value = 556)]
    ErrorAttr_SealTimeNotEnough = 556,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_TransformRageNotEnough", Value = 557)]
    ErrorAttr_TransformRageNotEnough = 557,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_BattleConfigureError", Value = 558)]
    ErrorAttr_BattleConfigureError = 558,
    /// <summary>
    /// 559 is the highest attribute value, and ErrorBuff begins at 801, so 560 to 800 belong to no
    /// enum in this file.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAttr_BattleConfigureMax", Value = 559)]
    ErrorAttr_BattleConfigureMax = 559
}

/// <summary>
/// Auction codes run 6601 to 6620 with no gaps. Some members differ by only a word, such as
/// ActiveNotExist (6601) and ActiveNotFound (6606), or AuctionClassNotExist (6609) and
/// ClassNotExist (6612). Each is a separate number, so a comparison against one never matches the
/// other.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorAuction")]
public enum ErrorAuction
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_ActiveNotExist", Value = 6601)]
    ErrorAuction_ActiveNotExist = 6601,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_ActiveIsFull", Value = 6602)]
    ErrorAuction_ActiveIsFull = 6602,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionNotExist", Value = 6603)]
    ErrorAuction_AuctionNotExist = 6603,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_GuildNotFound", Value = 6604)]
    ErrorAuction_GuildNotFound = 6604,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AlreadyCompeteItem", Value = 6605)]
    ErrorAuction_AlreadyCompeteItem = 6605,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_ActiveNotFound", Value = 6606)]
    ErrorAuction_ActiveNotFound = 6606,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_GlobalAuctionFull", Value = 6607)]
    ErrorAuction_GlobalAuctionFull = 6607,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_GuildAuctionFull", Value = 6608)]
    ErrorAuction_GuildAuctionFull = 6608,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionClassNotExist", Value = 6609)]
    ErrorAuction_AuctionClassNotExist = 6609,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AllocFailed", Value = 6610)]
    ErrorAuction_AllocFailed = 6610,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AddFailed", Value = 6611)]
    ErrorAuction_AddFailed = 6611,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_ClassNotExist", Value = 6612)]
    ErrorAuction_ClassNotExist = 6612,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_GuildSortNotFound", Value = 6613)]
    ErrorAuction_GuildSortNotFound = 6613,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_SortDataNotFound", Value = 6614)]
    ErrorAuction_SortDataNotFound = 6614,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_MyAuctionAlreadyFull", Value = 6615)]
    ErrorAuction_MyAuctionAlreadyFull = 6615,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionAlreadyEnd", Value = 6616)]
    ErrorAuction_AuctionAlreadyEnd = 6616,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionCompeteChanged", Value = 6617)]
    ErrorAuction_AuctionCompeteChanged = 6617,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionItemIsEmpty", Value = 6618)]
    ErrorAuction_AuctionItemIsEmpty = 6618,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionNotOpened", Value = 6619)]
    ErrorAuction_AuctionNotOpened = 6619,
    /// <summary>
    /// 6620 closes the auction block, and ErrorChaos starts at 7300, leaving 6621 to 7299 unused by
    /// these enums.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorAuction_AuctionHasExpired", Value = 6620)]
    ErrorAuction_AuctionHasExpired = 6620
}

/// <summary>
/// Buff codes run 801 to 810 with no gaps. Spellings such as HasHightLevel and Encourge are kept
/// identically in the identifiers and the Name strings, and only the numbers go on the wire.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorBuff")]
public enum ErrorBuff
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_CfgNotFound", Value = 801)]
    ErrorBuff_CfgNotFound = 801,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_Full", Value = 802)]
    ErrorBuff_Full = 802,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_HasHightLevel", Value = 803)]
    ErrorBuff_HasHightLevel = 803,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_CheckMaxSizeFail", Value = 804)]
    ErrorBuff_CheckMaxSizeFail = 804,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_CheckMaxLevelFail", Value = 805)]
    ErrorBuff_CheckMaxLevelFail = 805,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_OutOfOverlayTime", Value = 806)]
    ErrorBuff_OutOfOverlayTime = 806,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_HasHightWeight", Value = 807)]
    ErrorBuff_HasHightWeight = 807,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_EncourgeInfoNotFound", Value = 808)]
    ErrorBuff_EncourgeInfoNotFound = 808,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_EncourgeAllBuffOverlayMax", Value = 809)]
    ErrorBuff_EncourgeAllBuffOverlayMax = 809,
    /// <summary>
    /// 810 ends the buff block, and the next block, ErrorCharge, begins at 2100.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorBuff_CannotAllowedEncourge", Value = 810)]
    ErrorBuff_CannotAllowedEncourge = 810
}

/// <summary>
/// This enum has four codes, 7300 to 7303, and is the highest block in the file. It is the only
/// enum here whose first value is a round hundred, so 7300 itself is a member.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorChaos")]
public enum ErrorChaos
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorChaos_GSNotOnline", Value = 7300)]
    ErrorChaos_GSNotOnline = 7300,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorChaos_NotHaveChaos", Value = 7301)]
    ErrorChaos_NotHaveChaos = 7301,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorChaos_AlreadyInChaos", Value = 7302)]
    ErrorChaos_AlreadyInChaos = 7302,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorChaos_RoleNotExist", Value = 7303)]
    ErrorChaos_RoleNotExist = 7303
}

/// <summary>
/// Charge codes run 2100 to 2117, with 2105 through 2109 unassigned. The members at 2102 to 2104
/// carry an Error_FCReward_ prefix instead of ErrorCharge_, but they still belong to this enum and
/// serialize as ErrorCharge values.
/// </summary>
[ProtoBuf.ProtoContractAttribute(Name=@"ErrorCharge")]
public enum ErrorCharge
{
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_SoldOut", Value = 2100)]
    ErrorCharge_SoldOut = 2100,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_InfoNotFound", Value = 2101)]
    ErrorCharge_InfoNotFound = 2101,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_FCReward_NotCharged", Value = 2102)]
    Error_FCReward_NotCharged = 2102,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_FCReward_HaveReceived", Value = 2103)]
    Error_FCReward_HaveReceived = 2103,
    [ProtoBuf.ProtoEnumAttribute(Name = @"Error_FCReward_BagPosFull", Value = 2104)]
    Error_FCReward_BagPosFull = 2104,
    /// <summary>
    /// The value jumps here from 2104 to 2110, so nothing in this enum uses 2105 through 2109.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_ToMuchBill", Value = 2110)]
    ErrorCharge_ToMuchBill = 2110,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_HttpReqFail", Value = 2111)]
    ErrorCharge_HttpReqFail = 2111,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_NotHaveRole", Value = 2112)]
    ErrorCharge_NotHaveRole = 2112,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_MoneyIsWrong", Value = 2113)]
    ErrorCharge_MoneyIsWrong = 2113,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_HaveTaken", Value = 2114)]
    ErrorCharge_HaveTaken = 2114,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_NotBuy", Value = 2115)]
    ErrorCharge_NotBuy = 2115,
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_HaveBuy", Value = 2116)]
    ErrorCharge_HaveBuy = 2116,
    /// <summary>
    /// 2117 is the last charge code, and ErrorActivityInstance starts at 2301, so 2118 to 2300 are
    /// unused by all seven enums.
    /// </summary>
    [ProtoBuf.ProtoEnumAttribute(Name = @"ErrorCharge_LevelLimit", Value = 2117)]
    ErrorCharge_LevelLimit = 2117
}

}
