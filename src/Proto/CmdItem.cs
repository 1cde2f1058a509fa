/*
 * Declares the protobuf-net contract enum for codes in the range 301 to 394, and each ProtoEnum
 * attribute restates its member's name and value. Values rise by one inside blocks but skip
 * 326–329, 343–349, 353–359 and 377–379, so blocks start at 330, 350, 360 and 380. These round
 * values, like 310, 320, 340, 370 and 390, are written in decimal and the rest in hex. Members
 * prefixed CmdDepot_ and CmdOffPrize_ also belong to this enum, so the CmdItem_ prefix does not
 * cover every code.
 */
namespace Proto
{
    using ProtoBuf;

    [ProtoContract(Name="CmdItem")]
    public enum CmdItem
    {
        /// <summary>
        /// This is the first code, 0x12d = 301; the run from 301 through 325 has no gaps.
        /// </summary>
        [ProtoEnum(Name="CmdItem_ListReq", Value=0x12d)]
        CmdItem_ListReq = 0x12d,
        [ProtoEnum(Name="CmdItem_ListRes", Value=0x12e)]
        CmdItem_ListRes = 0x12e,
        [ProtoEnum(Name="CmdItem_UpdateNtf", Value=0x12f)]
        CmdItem_UpdateNtf = 0x12f,
        [ProtoEnum(Name="CmdItem_RemoveReq", Value=0x130)]
        CmdItem_RemoveReq = 0x130,
        [ProtoEnum(Name="CmdItem_RemoveRes", Value=0x131)]
        CmdItem_RemoveRes = 0x131,
        [ProtoEnum(Name="CmdItem_UseReq", Value=0x132)]
        CmdItem_UseReq = 0x132,
        [ProtoEnum(Name="CmdItem_UseRes", Value=0x133)]
        CmdItem_UseRes = 0x133,
        [ProtoEnum(Name="CmdItem_SortReq", Value=0x134)]
        CmdItem_SortReq = 0x134,
        [ProtoEnum(Name="CmdItem_SortRes", Value=0x135)]
        CmdItem_SortRes = 0x135,
        /// <summary>
        /// 310 is 0x136, so the decimal and hex literals interleave without breaking the sequence:
        /// 0x135 = 309, then 310, then 0x137 = 311.
        /// </summary>
        [ProtoEnum(Name="CmdItem_BodyList", Value=310)]
        CmdItem_BodyList = 310,
        /// <summary>
        /// Equip and UnEquip carry no Req suffix, yet each is followed by its Res at the next value
        /// (311/312 and 313/314).
        /// </summary>
        [ProtoEnum(Name="CmdItem_Equip", Value=0x137)]
        CmdItem_Equip = 0x137,
        [ProtoEnum(Name="CmdItem_EquipRes", Value=0x138)]
        CmdItem_EquipRes = 0x138,
        [ProtoEnum(Name="CmdItem_UnEquip", Value=0x139)]
        CmdItem_UnEquip = 0x139,
        [ProtoEnum(Name="CmdItem_UnEquipRes", Value=0x13a)]
        CmdItem_UnEquipRes = 0x13a,
        [ProtoEnum(Name="CmdItem_SellReq", Value=0x13b)]
        CmdItem_SellReq = 0x13b,
        [ProtoEnum(Name="CmdItem_SellRes", Value=0x13c)]
        CmdItem_SellRes = 0x13c,
        [ProtoEnum(Name="CmdItem_EquipNtf", Value=0x13d)]
        CmdItem_EquipNtf = 0x13d,
        [ProtoEnum(Name="CmdItem_QuerryOccupationEquipReq", Value=0x13e)]
        CmdItem_QuerryOccupationEquipReq = 0x13e,
        [ProtoEnum(Name="CmdItem_QuerryOccupationEquipRes", Value=0x13f)]
        CmdItem_QuerryOccupationEquipRes = 0x13f,
        [ProtoEnum(Name="CmdItem_OccChangeEquipNtf", Value=320)]
        CmdItem_OccChangeEquipNtf = 320,
        /// <summary>
        /// AddItemBagSizeReq at 321 is followed by a Ntf at 322, not by a Res.
        /// </summary>
        [ProtoEnum(Name="CmdItem_AddItemBagSizeReq", Value=0x141)]
        CmdItem_AddItemBagSizeReq = 0x141,
        [ProtoEnum(Name="CmdItem_AddItemBagSizeNtf", Value=0x142)]
        CmdItem_AddItemBagSizeNtf = 0x142,
        [ProtoEnum(Name="CmdItem_EquipRecoverReq", Value=0x143)]
        CmdItem_EquipRecoverReq = 0x143,
        [ProtoEnum(Name="CmdItem_EquipRecoverRes", Value=0x144)]
        CmdItem_EquipRecoverRes = 0x144,
        [ProtoEnum(Name="CmdItem_BodyEquipNtf", Value=0x145)]
        CmdItem_BodyEquipNtf = 0x145,
        /// <summary>
        /// Values 326 to 329 are not used by this enum. The CmdDepot_ members start at 330 but
        /// belong to CmdItem, so they share its value space and must not reuse an item code.
        /// </summary>
        [ProtoEnum(Name="CmdDepot_NumNtf", Value=330)]
        CmdDepot_NumNtf = 330,
        [ProtoEnum(Name="CmdDepot_ItemListReq", Value=0x14b)]
        CmdDepot_ItemListReq = 0x14b,
        [ProtoEnum(Name="CmdDepot_ItemListRes", Value=0x14c)]
        CmdDepot_ItemListRes = 0x14c,
        [ProtoEnum(Name="CmdDepot_ItemInReq", Value=0x14d)]
        CmdDepot_ItemInReq = 0x14d,
        [ProtoEnum(Name="CmdDepot_ItemInRes", Value=0x14e)]
        CmdDepot_ItemInRes = 0x14e,
        [ProtoEnum(Name="CmdDepot_ItemUpdateNtf", Value=0x14f)]
        CmdDepot_ItemUpdateNtf = 0x14f,
        [ProtoEnum(Name="CmdDepot_ItemOutReq", Value=0x150)]
        CmdDepot_ItemOutReq = 0x150,
        [ProtoEnum(Name="CmdDepot_ItemOutRes", Value=0x151)]
        CmdDepot_ItemOutRes = 0x151,
        [ProtoEnum(Name="CmdDepot_SortReq", Value=0x152)]
        CmdDepot_SortReq = 0x152,
        [ProtoEnum(Name="CmdDepot_SortRes", Value=0x153)]
        CmdDepot_SortRes = 0x153,
        /// <summary>
        /// UnlockReq (340) has no Res member; the next value, 341, goes to the CmdOffPrize_ member.
        /// </summary>
        [ProtoEnum(Name="CmdDepot_UnlockReq", Value=340)]
        CmdDepot_UnlockReq = 340,
        [ProtoEnum(Name="CmdOffPrize_ItemNtf", Value=0x155)]
        CmdOffPrize_ItemNtf = 0x155,
        [ProtoEnum(Name="CmdItem_ScoreUpdateNtf", Value=0x156)]
        CmdItem_ScoreUpdateNtf = 0x156,
        /// <summary>
        /// After 342 the values jump to 350, leaving 343–349 unused here. SuitClickNtf at 350 comes
        /// before its Req/Res pair at 351 and 352.
        /// </summary>
        [ProtoEnum(Name="CmdItem_SuitClickNtf", Value=350)]
        CmdItem_SuitClickNtf = 350,
        [ProtoEnum(Name="CmdItem_SuitClickReq", Value=0x15f)]
        CmdItem_SuitClickReq = 0x15f,
        /// <summary>
        /// The Name string matches this member exactly, including the lowercase letter after the
        /// underscore, so keep the two equal if either changes.
        /// </summary>
        [ProtoEnum(Name="CmdItem_suitClickRes", Value=0x160)]
        CmdItem_suitClickRes = 0x160,
        /// <summary>
        /// 353 to 359 are skipped, and the gem codes start at 360 = 0x168, running in Req/Res pairs
        /// up to 367.
        /// </summary>
        [ProtoEnum(Name="CmdItem_GemMergeReq", Value=360)]
        CmdItem_GemMergeReq = 360,
        [ProtoEnum(Name="CmdItem_GemMergeRes", Value=0x169)]
        CmdItem_GemMergeRes = 0x169,
        [ProtoEnum(Name="CmdItem_GemEquipReq", Value=0x16a)]
        CmdItem_GemEquipReq = 0x16a,
        [ProtoEnum(Name="CmdItem_GemEquipRes", Value=0x16b)]
        CmdItem_GemEquipRes = 0x16b,
        [ProtoEnum(Name="CmdItem_GemBreakReq", Value=0x16c)]
        CmdItem_GemBreakReq = 0x16c,
        [ProtoEnum(Name="CmdItem_GemBreakRes", Value=0x16d)]
        CmdItem_GemBreakRes = 0x16d,
        [ProtoEnum(Name="CmdItem_GemUnEquipReq", Value=0x16e)]
        CmdItem_GemUnEquipReq = 0x16e,
        [ProtoEnum(Name="CmdItem_GemUnEquipRes", Value=0x16f)]
        CmdItem_GemUnEquipRes = 0x16f,
        [ProtoEnum(Name="CmdItem_TempBagListReq", Value=0x170)]
        CmdItem_TempBagListReq = 0x170,
        [ProtoEnum(Name="CmdItem_TempBagListRes", Value=0x171)]
        CmdItem_TempBagListRes = 0x171,
        /// <summary>
        /// 370 is 0x172 and sits between TempBagListRes (369) and TempBagBatchItemReq (371). This
        /// Ntf is the only unpaired member of the temp bag block, which ends at 376.
        /// </summary>
        [ProtoEnum(Name="CmdItem_TempBagNtf", Value=370)]
        CmdItem_TempBagNtf = 370,
        [ProtoEnum(Name="CmdItem_TempBagBatchItemReq", Value=0x173)]
        CmdItem_TempBagBatchItemReq = 0x173,
        [ProtoEnum(Name="CmdItem_TempBagBatchItemRes", Value=0x174)]
        CmdItem_TempBagBatchItemRes = 0x174,
        [ProtoEnum(Name="CmdItem_TempBagSingleItemReq", Value=0x175)]
        CmdItem_TempBagSingleItemReq = 0x175,
        [ProtoEnum(Name="CmdItem_TempBagSingleItemRes", Value=0x176)]
        CmdItem_TempBagSingleItemRes = 0x176,
        [ProtoEnum(Name="CmdItem_TempBagSortItemReq", Value=0x177)]
        CmdItem_TempBagSortItemReq = 0x177,
        [ProtoEnum(Name="CmdItem_TempBagSortItemRes", Value=0x178)]
        CmdItem_TempBagSortItemRes = 0x178,
        /// <summary>
        /// 377 to 379 are skipped. UseReGemReq (380) and ReAttrConfirmReq (381) have no Res
        /// members, and the pairs resume at 382.
        /// </summary>
        [ProtoEnum(Name="CmdItem_UseReGemReq", Value=380)]
        CmdItem_UseReGemReq = 380,
        [ProtoEnum(Name="CmdItem_ReAttrConfirmReq", Value=0x17d)]
        CmdItem_ReAttrConfirmReq = 0x17d,
        [ProtoEnum(Name="CmdItem_ArchangelEquipRecoverReq", Value=0x17e)]
        CmdItem_ArchangelEquipRecoverReq = 0x17e,
        [ProtoEnum(Name="CmdItem_ArchangelEquipRecoverRes", Value=0x17f)]
        CmdItem_ArchangelEquipRecoverRes = 0x17f,
        [ProtoEnum(Name="CmdItem_SetAutoRecoverFlagReq", Value=0x180)]
        CmdItem_SetAutoRecoverFlagReq = 0x180,
        [ProtoEnum(Name="CmdItem_SetAutoRecoverFlagRes", Value=0x181)]
        CmdItem_SetAutoRecoverFlagRes = 0x181,
        [ProtoEnum(Name="CmdItem_AutoRecoverGarbageNtf", Value=0x182)]
        CmdItem_AutoRecoverGarbageNtf = 0x182,
        [ProtoEnum(Name="CmdItem_IdentifySuitItemReq", Value=0x183)]
        CmdItem_IdentifySuitItemReq = 0x183,
        [ProtoEnum(Name="CmdItem_IdentifySuitItemRes", Value=0x184)]
        CmdItem_IdentifySuitItemRes = 0x184,
        [ProtoEnum(Name="CmdItem_ReplaceSuitItemReq", Value=0x185)]
        CmdItem_ReplaceSuitItemReq = 0x185,
        [ProtoEnum(Name="CmdItem_ReplaceSuitItemRes", Value=390)]
        CmdItem_ReplaceSuitItemRes = 390,
        [ProtoEnum(Name="CmdItem_EquipEnchanceReq", Value=0x187)]
        CmdItem_EquipEnchanceReq = 0x187,
        [ProtoEnum(Name="CmdItem_EquipEnchanceRes", Value=0x188)]
        CmdItem_EquipEnchanceRes = 0x188,
        [ProtoEnum(Name="CmdItem_EquipSmeltReq", Value=0x189)]
        CmdItem_EquipSmeltReq = 0x189,
        /// <summary>
        /// This is the last code, 0x18a = 394; the next free value above this enum's range is 395.
        /// </summary>
        [ProtoEnum(Name="CmdItem_EquipSmeltRes", Value=0x18a)]
        CmdItem_EquipSmeltRes = 0x18a
    }
}
