/*
 * Message identifiers for the protobuf-net contract, with one enum per feature group, and each
 * member tagged with ProtoEnum so its schema name and value are fixed apart from the C#
 * identifier. Each enum owns its own block of values, and no two blocks in this namespace overlap,
 * so a raw integer matches at most one member across all these enums. Wherever a Res member pairs
 * with a Req, it sits exactly one above it. Every ProtoEnum Value equals the constant beside it,
 * and edits must keep the two equal.
 */
namespace Proto
{
    /// <summary>
    /// This block runs from 0x1a93 (6803) to 0x1aca (6858), but not in one run. The first fourteen
    /// members step by one up to 0x1aa0 (6816), and the rest restart at 0x1ac3 (6851). An integer
    /// between those runs casts to an unnamed value of this enum, and Enum.IsDefined returns false
    /// for it.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdLuoLanInstance")]
    public enum CmdLuoLanInstance
    {
        /// <summary>
        /// EnterReq has no Res here. The value one above it is EnterNtf, followed by EndNtf, so the
        /// Req-plus-one pairing seen later in this enum does not apply to it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_EnterReq", Value=0x1a93)]
        CmdLuoLanInstance_EnterReq = 0x1a93,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_EnterNtf", Value=0x1a94)]
        CmdLuoLanInstance_EnterNtf = 0x1a94,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_EndNtf", Value=0x1a95)]
        CmdLuoLanInstance_EndNtf = 0x1a95,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_ScoreNtf", Value=0x1a96)]
        CmdLuoLanInstance_ScoreNtf = 0x1a96,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_ExpNtf", Value=0x1a97)]
        CmdLuoLanInstance_ExpNtf = 0x1a97,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_KillCountNtf", Value=0x1a98)]
        CmdLuoLanInstance_KillCountNtf = 0x1a98,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_StatueBelongNtf", Value=0x1a99)]
        CmdLuoLanInstance_StatueBelongNtf = 0x1a99,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_CrownTimeNtf", Value=0x1a9a)]
        CmdLuoLanInstance_CrownTimeNtf = 0x1a9a,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_RankReq", Value=0x1a9b)]
        CmdLuoLanInstance_RankReq = 0x1a9b,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_RankRes", Value=0x1a9c)]
        CmdLuoLanInstance_RankRes = 0x1a9c,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_MarkReq", Value=0x1a9d)]
        CmdLuoLanInstance_MarkReq = 0x1a9d,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_MarkRes", Value=0x1a9e)]
        CmdLuoLanInstance_MarkRes = 0x1a9e,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_MiniInfoReq", Value=0x1a9f)]
        CmdLuoLanInstance_MiniInfoReq = 0x1a9f,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_MiniInfoRes", Value=0x1aa0)]
        CmdLuoLanInstance_MiniInfoRes = 0x1aa0,
        /// <summary>
        /// The second run starts here, and each Req/Res pair again takes two consecutive values.
        /// For example, PostDataReq is 0x1ac3 (6851) and PostDataRes is 0x1ac4 (6852).
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_PostDataReq", Value=0x1ac3)]
        CmdLuoLanInstance_PostDataReq = 0x1ac3,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_PostDataRes", Value=0x1ac4)]
        CmdLuoLanInstance_PostDataRes = 0x1ac4,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_ReturnDataReq", Value=0x1ac5)]
        CmdLuoLanInstance_ReturnDataReq = 0x1ac5,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_ReturnDataRes", Value=0x1ac6)]
        CmdLuoLanInstance_ReturnDataRes = 0x1ac6,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_SignUpInfoReq", Value=0x1ac7)]
        CmdLuoLanInstance_SignUpInfoReq = 0x1ac7,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_SignUpInfoRes", Value=0x1ac8)]
        CmdLuoLanInstance_SignUpInfoRes = 0x1ac8,
        /// <summary>
        /// This last pair ends the block at 0x1aca (6858). Any member added after it needs the same
        /// number in both the constant and ProtoEnum Value, as every member here has.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_PostGuildContriRewardReq", Value=0x1ac9)]
        CmdLuoLanInstance_PostGuildContriRewardReq = 0x1ac9,
        [ProtoBuf.ProtoEnum(Name="CmdLuoLanInstance_PostGuildContriRewardRes", Value=0x1aca)]
        CmdLuoLanInstance_PostGuildContriRewardRes = 0x1aca
    }

    /// <summary>
    /// This block runs from 0x20d0 (8400) to 0x20e2 (8418), nineteen consecutive values with no
    /// gaps. InfoNtf takes the first value, and each Req sits at an odd offset from the start, with
    /// its Res right after.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMagicBook")]
    public enum CmdMagicBook
    {
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_InfoNtf", Value=0x20d0)]
        CmdMagicBook_InfoNtf = 0x20d0,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_LevelUpReq", Value=0x20d1)]
        CmdMagicBook_LevelUpReq = 0x20d1,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_LevelUpRes", Value=0x20d2)]
        CmdMagicBook_LevelUpRes = 0x20d2,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_InlayChapterReq", Value=0x20d3)]
        CmdMagicBook_InlayChapterReq = 0x20d3,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_InlayChapterRes", Value=0x20d4)]
        CmdMagicBook_InlayChapterRes = 0x20d4,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_UnloadChapterReq", Value=0x20d5)]
        CmdMagicBook_UnloadChapterReq = 0x20d5,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_UnloadChapterRes", Value=0x20d6)]
        CmdMagicBook_UnloadChapterRes = 0x20d6,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterLevelUpReq", Value=0x20d7)]
        CmdMagicBook_ChapterLevelUpReq = 0x20d7,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterLevelUpRes", Value=0x20d8)]
        CmdMagicBook_ChapterLevelUpRes = 0x20d8,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterDecomposeReq", Value=0x20d9)]
        CmdMagicBook_ChapterDecomposeReq = 0x20d9,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterDecomposeRes", Value=0x20da)]
        CmdMagicBook_ChapterDecomposeRes = 0x20da,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterBagNtf", Value=0x20db)]
        CmdMagicBook_ChapterBagNtf = 0x20db,
        /// <summary>
        /// The prefix here is CmdMagicBoo_, in both the identifier and the ProtoEnum Name, so a
        /// lookup by name string must use that exact text. This Ntf and the one before it take two
        /// values in a row, which is why SortChapterBagReq lands on 0x20dd.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMagicBoo_ChapterBagUpdateNtf", Value=0x20dc)]
        CmdMagicBoo_ChapterBagUpdateNtf = 0x20dc,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_SortChapterBagReq", Value=0x20dd)]
        CmdMagicBook_SortChapterBagReq = 0x20dd,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_SortChapterBagRes", Value=0x20de)]
        CmdMagicBook_SortChapterBagRes = 0x20de,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterEnchantReq", Value=0x20df)]
        CmdMagicBook_ChapterEnchantReq = 0x20df,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterEnchantRes", Value=0x20e0)]
        CmdMagicBook_ChapterEnchantRes = 0x20e0,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterSaveAttrReq", Value=0x20e1)]
        CmdMagicBook_ChapterSaveAttrReq = 0x20e1,
        [ProtoBuf.ProtoEnum(Name="CmdMagicBook_ChapterSaveAttrRes", Value=0x20e2)]
        CmdMagicBook_ChapterSaveAttrRes = 0x20e2
    }

    /// <summary>
    /// This block runs from 0x76c (1900) to 0x776 (1910), eleven consecutive values. Only ListReq,
    /// ReadReq and GetItemReq have a Res one above them.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMail")]
    public enum CmdMail
    {
        [ProtoBuf.ProtoEnum(Name="CmdMail_ListReq", Value=0x76c)]
        CmdMail_ListReq = 0x76c,
        [ProtoBuf.ProtoEnum(Name="CmdMail_ListRes", Value=0x76d)]
        CmdMail_ListRes = 0x76d,
        [ProtoBuf.ProtoEnum(Name="CmdMail_AddNtf", Value=0x76e)]
        CmdMail_AddNtf = 0x76e,
        [ProtoBuf.ProtoEnum(Name="CmdMail_RemoveNtf", Value=0x76f)]
        CmdMail_RemoveNtf = 0x76f,
        [ProtoBuf.ProtoEnum(Name="CmdMail_ReadReq", Value=0x770)]
        CmdMail_ReadReq = 0x770,
        [ProtoBuf.ProtoEnum(Name="CmdMail_ReadRes", Value=0x771)]
        CmdMail_ReadRes = 0x771,
        [ProtoBuf.ProtoEnum(Name="CmdMail_GetItemReq", Value=0x772)]
        CmdMail_GetItemReq = 0x772,
        [ProtoBuf.ProtoEnum(Name="CmdMail_GetItemRes", Value=0x773)]
        CmdMail_GetItemRes = 0x773,
        /// <summary>
        /// RemoveReq, OneButtonGetItemReq and ChaosSendMailReq take three consecutive values with
        /// no Res between or after them, so none of them has a paired value in this enum.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMail_RemoveReq", Value=0x774)]
        CmdMail_RemoveReq = 0x774,
        [ProtoBuf.ProtoEnum(Name="CmdMail_OneButtonGetItemReq", Value=0x775)]
        CmdMail_OneButtonGetItemReq = 0x775,
        [ProtoBuf.ProtoEnum(Name="CmdMail_ChaosSendMailReq", Value=0x776)]
        CmdMail_ChaosSendMailReq = 0x776
    }

    /// <summary>
    /// This block runs from 0x259 (601) to 0x287 (647) with holes: 0x25c, 0x265 through 0x26b, and
    /// 0x273 through 0x275 name no member. Three members are written in decimal (610, 620 and 630),
    /// which are 0x262, 0x26c and 0x276, so each fits into the hex sequence around it.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMap")]
    public enum CmdMap
    {
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleEnterNtf", Value=0x259)]
        CmdMap_RoleEnterNtf = 0x259,
        [ProtoBuf.ProtoEnum(Name="CmdMap_AddObjNtf", Value=0x25a)]
        CmdMap_AddObjNtf = 0x25a,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RemoveObjNtf", Value=0x25b)]
        CmdMap_RemoveObjNtf = 0x25b,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleMoveReq", Value=0x25d)]
        CmdMap_RoleMoveReq = 0x25d,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleMoveRes", Value=0x25e)]
        CmdMap_RoleMoveRes = 0x25e,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleChgMapReq", Value=0x25f)]
        CmdMap_RoleChgMapReq = 0x25f,
        [ProtoBuf.ProtoEnum(Name="CmdMap_LoadOkReq", Value=0x260)]
        CmdMap_LoadOkReq = 0x260,
        [ProtoBuf.ProtoEnum(Name="CmdMap_LoadOkRes", Value=0x261)]
        CmdMap_LoadOkRes = 0x261,
        /// <summary>
        /// 610 is 0x262, one above LoadOkRes at 0x261. Decimal and hex literals compile to the same
        /// int, so only the number reaches the serializer.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMap_MonsterStatus", Value=610)]
        CmdMap_MonsterStatus = 610,
        [ProtoBuf.ProtoEnum(Name="CmdMap_MonsterMoveSpeedNtf", Value=0x263)]
        CmdMap_MonsterMoveSpeedNtf = 0x263,
        [ProtoBuf.ProtoEnum(Name="CmdMap_PetChangeNtf", Value=0x264)]
        CmdMap_PetChangeNtf = 0x264,
        /// <summary>
        /// 620 is 0x26c, the first value after the hole that follows PetChangeNtf at 0x264. Neither
        /// MonsterStrikeReq nor the SummonTouchReq after it has a Res in this enum.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMap_MonsterStrikeReq", Value=620)]
        CmdMap_MonsterStrikeReq = 620,
        [ProtoBuf.ProtoEnum(Name="CmdMap_SummonTouchReq", Value=0x26d)]
        CmdMap_SummonTouchReq = 0x26d,
        [ProtoBuf.ProtoEnum(Name="CmdMap_SummonUpdateNtf", Value=0x26e)]
        CmdMap_SummonUpdateNtf = 0x26e,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleGotoReq", Value=0x26f)]
        CmdMap_RoleGotoReq = 0x26f,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleGotoRes", Value=0x270)]
        CmdMap_RoleGotoRes = 0x270,
        /// <summary>
        /// The prefix here is CmdMapMonster_ rather than CmdMap_, in both the identifier and the
        /// ProtoEnum Name. Code that groups or filters members by name prefix has to account for
        /// it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMapMonster_StaticStateNtf", Value=0x271)]
        CmdMapMonster_StaticStateNtf = 0x271,
        [ProtoBuf.ProtoEnum(Name="CmdMap_MonsterActNtf", Value=0x272)]
        CmdMap_MonsterActNtf = 0x272,
        /// <summary>
        /// 630 is 0x276, and OtherInfoRes follows at 0x277. The pair keeps the one-above rule even
        /// though the two values are written in different bases.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMap_OtherInfoReq", Value=630)]
        CmdMap_OtherInfoReq = 630,
        [ProtoBuf.ProtoEnum(Name="CmdMap_OtherInfoRes", Value=0x277)]
        CmdMap_OtherInfoRes = 0x277,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleTransportReq", Value=0x278)]
        CmdMap_RoleTransportReq = 0x278,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RoleTransportRes", Value=0x279)]
        CmdMap_RoleTransportRes = 0x279,
        [ProtoBuf.ProtoEnum(Name="CmdMap_MonsterGotoNtf", Value=0x27a)]
        CmdMap_MonsterGotoNtf = 0x27a,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RegionTransportReq", Value=0x27b)]
        CmdMap_RegionTransportReq = 0x27b,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RegionTransportRes", Value=0x27c)]
        CmdMap_RegionTransportRes = 0x27c,
        /// <summary>
        /// ChangeLineReq has no Res. The value after it, 0x27e, is NewObjNtf.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMap_ChangeLineReq", Value=0x27d)]
        CmdMap_ChangeLineReq = 0x27d,
        [ProtoBuf.ProtoEnum(Name="CmdMap_NewObjNtf", Value=0x27e)]
        CmdMap_NewObjNtf = 0x27e,
        [ProtoBuf.ProtoEnum(Name="CmdMap_HorseChangeNtf", Value=0x27f)]
        CmdMap_HorseChangeNtf = 0x27f,
        [ProtoBuf.ProtoEnum(Name="CmdMap_RolePosFixedNtf", Value=0x280)]
        CmdMap_RolePosFixedNtf = 0x280,
        [ProtoBuf.ProtoEnum(Name="CmdMap_LiteMapDataReq", Value=0x281)]
        CmdMap_LiteMapDataReq = 0x281,
        [ProtoBuf.ProtoEnum(Name="CmdMap_LiteMapDataRes", Value=0x282)]
        CmdMap_LiteMapDataRes = 0x282,
        [ProtoBuf.ProtoEnum(Name="CmdMap_DragonLandInfoReq", Value=0x283)]
        CmdMap_DragonLandInfoReq = 0x283,
        [ProtoBuf.ProtoEnum(Name="CmdMap_DragonLandInfoRes", Value=0x284)]
        CmdMap_DragonLandInfoRes = 0x284,
        [ProtoBuf.ProtoEnum(Name="CmdMap_CutSceneFinishReq", Value=0x285)]
        CmdMap_CutSceneFinishReq = 0x285,
        [ProtoBuf.ProtoEnum(Name="CmdMap_CutSceneFinishRes", Value=0x286)]
        CmdMap_CutSceneFinishRes = 0x286,
        [ProtoBuf.ProtoEnum(Name="CmdMap_OtherTransformNtf", Value=0x287)]
        CmdMap_OtherTransformNtf = 0x287
    }

    /// <summary>
    /// This block runs from 0xa29 (2601) to 0xa42 (2626), and 0xa32 and 0xa33 (2610 and 2611) name
    /// no member. Apart from RoleDataNtf and CreditNtf, members come in Req/Res pairs, with each
    /// Res one above its Req.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMarket")]
    public enum CmdMarket
    {
        [ProtoBuf.ProtoEnum(Name="CmdMarket_RoleDataNtf", Value=0xa29)]
        CmdMarket_RoleDataNtf = 0xa29,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_OnSaleReq", Value=0xa2a)]
        CmdMarket_OnSaleReq = 0xa2a,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_OnSaleRes", Value=0xa2b)]
        CmdMarket_OnSaleRes = 0xa2b,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_OffSaleReq", Value=0xa2c)]
        CmdMarket_OffSaleReq = 0xa2c,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_OffSaleRes", Value=0xa2d)]
        CmdMarket_OffSaleRes = 0xa2d,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_ListReq", Value=0xa2e)]
        CmdMarket_ListReq = 0xa2e,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_ListRes", Value=0xa2f)]
        CmdMarket_ListRes = 0xa2f,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_BuyReq", Value=0xa30)]
        CmdMarket_BuyReq = 0xa30,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_BuyRes", Value=0xa31)]
        CmdMarket_BuyRes = 0xa31,
        /// <summary>
        /// SalePriceReq resumes at 0xa34, two past BuyRes at 0xa31. An integer of 0xa32 or 0xa33
        /// therefore converts to an unnamed value of this enum.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMarket_SalePriceReq", Value=0xa34)]
        CmdMarket_SalePriceReq = 0xa34,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_SalePriceRes", Value=0xa35)]
        CmdMarket_SalePriceRes = 0xa35,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_SaleRecordReq", Value=0xa36)]
        CmdMarket_SaleRecordReq = 0xa36,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_SaleRecordRes", Value=0xa37)]
        CmdMarket_SaleRecordRes = 0xa37,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_CheckMarketValidReq", Value=0xa38)]
        CmdMarket_CheckMarketValidReq = 0xa38,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_CheckMarketValidRes", Value=0xa39)]
        CmdMarket_CheckMarketValidRes = 0xa39,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_ReSaleReq", Value=0xa3a)]
        CmdMarket_ReSaleReq = 0xa3a,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_ReSaleRes", Value=0xa3b)]
        CmdMarket_ReSaleRes = 0xa3b,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_DirectlyListReq", Value=0xa3c)]
        CmdMarket_DirectlyListReq = 0xa3c,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_DirectlyListRes", Value=0xa3d)]
        CmdMarket_DirectlyListRes = 0xa3d,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_MarketSaleCountReq", Value=0xa3e)]
        CmdMarket_MarketSaleCountReq = 0xa3e,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_MarketSaleCountRes", Value=0xa3f)]
        CmdMarket_MarketSaleCountRes = 0xa3f,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_CreditNtf", Value=0xa40)]
        CmdMarket_CreditNtf = 0xa40,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_UpdateTimeReq", Value=0xa41)]
        CmdMarket_UpdateTimeReq = 0xa41,
        [ProtoBuf.ProtoEnum(Name="CmdMarket_UpdateTimeRes", Value=0xa42)]
        CmdMarket_UpdateTimeRes = 0xa42
    }

    /// <summary>
    /// This block runs from 0x1131 (4401) to 0x1138 (4408), eight consecutive values. It holds
    /// three Req/Res pairs, with AwaitInfoNtf between the first two pairs and MatchResultNtf last.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMatchInstance")]
    public enum CmdMatchInstance
    {
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_JoinMatchReq", Value=0x1131)]
        CmdMatchInstance_JoinMatchReq = 0x1131,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_JoinMatchRes", Value=0x1132)]
        CmdMatchInstance_JoinMatchRes = 0x1132,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_AwaitInfoNtf", Value=0x1133)]
        CmdMatchInstance_AwaitInfoNtf = 0x1133,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_LeaveMatchReq", Value=0x1134)]
        CmdMatchInstance_LeaveMatchReq = 0x1134,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_LeaveMatchRes", Value=0x1135)]
        CmdMatchInstance_LeaveMatchRes = 0x1135,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_MatchInfoReq", Value=0x1136)]
        CmdMatchInstance_MatchInfoReq = 0x1136,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_MatchInfoRes", Value=0x1137)]
        CmdMatchInstance_MatchInfoRes = 0x1137,
        [ProtoBuf.ProtoEnum(Name="CmdMatchInstance_MatchResultNtf", Value=0x1138)]
        CmdMatchInstance_MatchResultNtf = 0x1138
    }

    /// <summary>
    /// This block runs from 0x961 (2401) to 0x967 (2407) with no gaps. DataNtf opens it, and
    /// FillNtf sits between the SetPer pair and PoolBuyReq.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMedicine")]
    public enum CmdMedicine
    {
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_DataNtf", Value=0x961)]
        CmdMedicine_DataNtf = 0x961,
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_FirstAidReq", Value=0x962)]
        CmdMedicine_FirstAidReq = 0x962,
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_FirstAidRes", Value=0x963)]
        CmdMedicine_FirstAidRes = 0x963,
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_SetPerReq", Value=0x964)]
        CmdMedicine_SetPerReq = 0x964,
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_SetPerRes", Value=0x965)]
        CmdMedicine_SetPerRes = 0x965,
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_FillNtf", Value=0x966)]
        CmdMedicine_FillNtf = 0x966,
        /// <summary>
        /// PoolBuyReq is the last member and has no Res here, so 0x968 is not defined in this enum.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdMedicine_PoolBuyReq", Value=0x967)]
        CmdMedicine_PoolBuyReq = 0x967
    }

    /// <summary>
    /// This block runs from 0x170d (5901) to 0x1712 (5906): four Ntf members followed by a single
    /// Req/Res pair.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMeleeInstance")]
    public enum CmdMeleeInstance
    {
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_DataNtf", Value=0x170d)]
        CmdMeleeInstance_DataNtf = 0x170d,
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_EnterNtf", Value=0x170e)]
        CmdMeleeInstance_EnterNtf = 0x170e,
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_KillNtf", Value=0x170f)]
        CmdMeleeInstance_KillNtf = 0x170f,
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_EndNtf", Value=0x1710)]
        CmdMeleeInstance_EndNtf = 0x1710,
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_RewardGetReq", Value=0x1711)]
        CmdMeleeInstance_RewardGetReq = 0x1711,
        [ProtoBuf.ProtoEnum(Name="CmdMeleeInstance_RewardGetRes", Value=0x1712)]
        CmdMeleeInstance_RewardGetRes = 0x1712
    }

    /// <summary>
    /// This block runs from 0x1db0 (7600) to 0x1db8 (7608) with no gaps. Its last two members carry
    /// a CmdCollectionCard_ prefix in both the identifier and the ProtoEnum Name, so the enum type,
    /// not the name prefix, tells which block a value is in.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdMonsterPokedex")]
    public enum CmdMonsterPokedex
    {
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_DataInfoNtf", Value=0x1db0)]
        CmdMonsterPokedex_DataInfoNtf = 0x1db0,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_LevelUpReq", Value=0x1db1)]
        CmdMonsterPokedex_LevelUpReq = 0x1db1,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_LevelUpRes", Value=0x1db2)]
        CmdMonsterPokedex_LevelUpRes = 0x1db2,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_SoulExchangeReq", Value=0x1db3)]
        CmdMonsterPokedex_SoulExchangeReq = 0x1db3,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_SoulExchangeRes", Value=0x1db4)]
        CmdMonsterPokedex_SoulExchangeRes = 0x1db4,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_SoulNtf", Value=0x1db5)]
        CmdMonsterPokedex_SoulNtf = 0x1db5,
        [ProtoBuf.ProtoEnum(Name="CmdMonsterPokedex_KillNumNtf", Value=0x1db6)]
        CmdMonsterPokedex_KillNumNtf = 0x1db6,
        [ProtoBuf.ProtoEnum(Name="CmdCollectionCard_LevelUpReq", Value=0x1db7)]
        CmdCollectionCard_LevelUpReq = 0x1db7,
        [ProtoBuf.ProtoEnum(Name="CmdCollectionCard_LevelUpRes", Value=0x1db8)]
        CmdCollectionCard_LevelUpRes = 0x1db8
    }

    /// <summary>
    /// This block runs from 0xe11 (3601) to 0xe18 (3608) in two parallel sets of four. The plain
    /// set takes 0xe11 to 0xe14, and the Aim set takes 0xe15 to 0xe18 in the same order.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdNewGuide")]
    public enum CmdNewGuide
    {
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishedGuideReq", Value=0xe11)]
        CmdNewGuide_FinishedGuideReq = 0xe11,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishedGuideRes", Value=0xe12)]
        CmdNewGuide_FinishedGuideRes = 0xe12,
        /// <summary>
        /// FinishGuideReq pairs with FinishGuideSucRes one above it. The two names do not share a
        /// stem, so matching a Res to its Req by name alone would miss this pair, while value plus
        /// one still finds it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishGuideReq", Value=0xe13)]
        CmdNewGuide_FinishGuideReq = 0xe13,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishGuideSucRes", Value=0xe14)]
        CmdNewGuide_FinishGuideSucRes = 0xe14,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishedAimGuideReq", Value=0xe15)]
        CmdNewGuide_FinishedAimGuideReq = 0xe15,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishedAimGuideRes", Value=0xe16)]
        CmdNewGuide_FinishedAimGuideRes = 0xe16,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishAimGuideReq", Value=0xe17)]
        CmdNewGuide_FinishAimGuideReq = 0xe17,
        [ProtoBuf.ProtoEnum(Name="CmdNewGuide_FinishAimGuideSucRes", Value=0xe18)]
        CmdNewGuide_FinishAimGuideSucRes = 0xe18
    }

    /// <summary>
    /// This two-value block holds 0x1771 (6001) and 0x1772 (6002). GetReq has no Res here.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdNextDayReward")]
    public enum CmdNextDayReward
    {
        [ProtoBuf.ProtoEnum(Name="CmdNextDayReward_DataNtf", Value=0x1771)]
        CmdNextDayReward_DataNtf = 0x1771,
        [ProtoBuf.ProtoEnum(Name="CmdNextDayReward_GetReq", Value=0x1772)]
        CmdNextDayReward_GetReq = 0x1772
    }

    /// <summary>
    /// This block runs from 0x1839 (6201) to 0x183b (6203): a DataNtf followed by a GetReq/GetRes
    /// pair. The enum before it stops at GetReq instead.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdOnlineReward")]
    public enum CmdOnlineReward
    {
        [ProtoBuf.ProtoEnum(Name="CmdOnlineReward_DataNtf", Value=0x1839)]
        CmdOnlineReward_DataNtf = 0x1839,
        [ProtoBuf.ProtoEnum(Name="CmdOnlineReward_GetReq", Value=0x183a)]
        CmdOnlineReward_GetReq = 0x183a,
        [ProtoBuf.ProtoEnum(Name="CmdOnlineReward_GetRes", Value=0x183b)]
        CmdOnlineReward_GetRes = 0x183b
    }

    /// <summary>
    /// This block runs from 0x640 (1600) to 0x645 (1605) with no gaps. Only ChangePKTypeReq has a
    /// Res, and the other four members are Ntf.
    /// </summary>
    [ProtoBuf.ProtoContract(Name="CmdPK")]
    public enum CmdPK
    {
        [ProtoBuf.ProtoEnum(Name="CmdPK_InfoNtf", Value=0x640)]
        CmdPK_InfoNtf = 0x640,
        [ProtoBuf.ProtoEnum(Name="CmdPK_ChangePKTypeReq", Value=0x641)]
        CmdPK_ChangePKTypeReq = 0x641,
        [ProtoBuf.ProtoEnum(Name="CmdPK_ChangePKTypeRes", Value=0x642)]
        CmdPK_ChangePKTypeRes = 0x642,
        [ProtoBuf.ProtoEnum(Name="CmdPK_PointNtf", Value=0x643)]
        CmdPK_PointNtf = 0x643,
        [ProtoBuf.ProtoEnum(Name="CmdPK_PKTypeNtf", Value=0x644)]
        CmdPK_PKTypeNtf = 0x644,
        /// <summary>
        /// NameColorNtf closes this enum at 0x645 (1605). No value in this namespace is shared
        /// between enums, so a block for another group needs a range clear of all the blocks above.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name="CmdPK_NameColorNtf", Value=0x645)]
        CmdPK_NameColorNtf = 0x645
    }
}
