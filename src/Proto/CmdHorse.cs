/*
 * Declares a protobuf-net contract enum of 33 integer codes, 5001 through 5033 with no gaps. Each
 * member's ProtoEnum attribute repeats the member name as Name and the member's constant as Value.
 * Every member ending in Req is followed by its Res at the next value, while the Ntf members stand
 * alone. Protobuf encodes an enum as its integer, so the numbers travel, not the names.
 * Renumbering a member changes what any peer reading these codes receives.
 */
namespace Proto
{
    using ProtoBuf;

    /// <summary>
    /// The contract Name is a string literal equal to the type name, so renaming the type leaves it
    /// unchanged unless it is edited too.
    /// </summary>
    [ProtoContract(Name="CmdHorse")]
    public enum CmdHorse
    {
        /// <summary>
        /// This value is written in decimal while the rest use hex. 5001 is 0x1389, so the next
        /// member, 0x138a, is 5002, and the run climbs by one to 0x13a9 = 5033.
        /// </summary>
        [ProtoEnum(Name="CmdHorse_ListNtf", Value=5001)]
        CmdHorse_ListNtf = 5001,
        [ProtoEnum(Name="CmdHorse_UpdateNtf", Value=0x138a)]
        CmdHorse_UpdateNtf = 0x138a,
        [ProtoEnum(Name="CmdHorse_AddHorseNtf", Value=0x138b)]
        CmdHorse_AddHorseNtf = 0x138b,
        [ProtoEnum(Name="CmdHorse_ExileReq", Value=0x138c)]
        CmdHorse_ExileReq = 0x138c,
        [ProtoEnum(Name="CmdHorse_ExileRes", Value=0x138d)]
        CmdHorse_ExileRes = 0x138d,
        [ProtoEnum(Name="CmdHorse_SetCurrHorseReq", Value=0x138e)]
        CmdHorse_SetCurrHorseReq = 0x138e,
        [ProtoEnum(Name="CmdHorse_SetCurrHorseRes", Value=0x138f)]
        CmdHorse_SetCurrHorseRes = 0x138f,
        [ProtoEnum(Name="CmdHorse_LevelExpNtf", Value=0x1390)]
        CmdHorse_LevelExpNtf = 0x1390,
        [ProtoEnum(Name="CmdHorse_AdvanceReq", Value=0x1391)]
        CmdHorse_AdvanceReq = 0x1391,
        [ProtoEnum(Name="CmdHorse_AdvanceRes", Value=0x1392)]
        CmdHorse_AdvanceRes = 0x1392,
        [ProtoEnum(Name="CmdHorse_RefineReq", Value=0x1393)]
        CmdHorse_RefineReq = 0x1393,
        [ProtoEnum(Name="CmdHorse_RefineRes", Value=0x1394)]
        CmdHorse_RefineRes = 0x1394,
        [ProtoEnum(Name="CmdHorse_MountReq", Value=0x1395)]
        CmdHorse_MountReq = 0x1395,
        [ProtoEnum(Name="CmdHorse_MountRes", Value=0x1396)]
        CmdHorse_MountRes = 0x1396,
        [ProtoEnum(Name="CmdHorse_UseExpItemReq", Value=0x1397)]
        CmdHorse_UseExpItemReq = 0x1397,
        [ProtoEnum(Name="CmdHorse_UseExpItemRes", Value=0x1398)]
        CmdHorse_UseExpItemRes = 0x1398,
        [ProtoEnum(Name="CmdHorse_LookupReq", Value=0x1399)]
        CmdHorse_LookupReq = 0x1399,
        [ProtoEnum(Name="CmdHorse_LookupRes", Value=0x139a)]
        CmdHorse_LookupRes = 0x139a,
        [ProtoEnum(Name="CmdHorse_StoneLvlReq", Value=0x139b)]
        CmdHorse_StoneLvlReq = 0x139b,
        [ProtoEnum(Name="CmdHorse_StoneLvlRes", Value=0x139c)]
        CmdHorse_StoneLvlRes = 0x139c,
        [ProtoEnum(Name="CmdHorse_ActivationReq", Value=0x139d)]
        CmdHorse_ActivationReq = 0x139d,
        [ProtoEnum(Name="CmdHorse_ActivationRes", Value=0x139e)]
        CmdHorse_ActivationRes = 0x139e,
        [ProtoEnum(Name="CmdHorse_CollectDayTimesNtf", Value=0x139f)]
        CmdHorse_CollectDayTimesNtf = 0x139f,
        [ProtoEnum(Name="CmdHorse_EquipPosActiveReq", Value=0x13a0)]
        CmdHorse_EquipPosActiveReq = 0x13a0,
        [ProtoEnum(Name="CmdHorse_EquipPosActiveRes", Value=0x13a1)]
        CmdHorse_EquipPosActiveRes = 0x13a1,
        [ProtoEnum(Name="CmdHorse_EquipStepUpReq", Value=0x13a2)]
        CmdHorse_EquipStepUpReq = 0x13a2,
        [ProtoEnum(Name="CmdHorse_EquipStepUpRes", Value=0x13a3)]
        CmdHorse_EquipStepUpRes = 0x13a3,
        [ProtoEnum(Name="CmdHorse_SkinAddNtf", Value=0x13a4)]
        CmdHorse_SkinAddNtf = 0x13a4,
        [ProtoEnum(Name="CmdHorse_SkinRemoveNtf", Value=0x13a5)]
        CmdHorse_SkinRemoveNtf = 0x13a5,
        [ProtoEnum(Name="CmdHorse_SkinActivateReq", Value=0x13a6)]
        CmdHorse_SkinActivateReq = 0x13a6,
        [ProtoEnum(Name="CmdHorse_SkinActivateRes", Value=0x13a7)]
        CmdHorse_SkinActivateRes = 0x13a7,
        [ProtoEnum(Name="CmdHorse_SkinEquipReq", Value=0x13a8)]
        CmdHorse_SkinEquipReq = 0x13a8,
        /// <summary>
        /// This is the last code, 0x13a9 = 5033. A new member would take the next free value,
        /// 0x13aa = 5034, with the attribute Value set to the same number as the constant.
        /// </summary>
        [ProtoEnum(Name="CmdHorse_SkinEquipRes", Value=0x13a9)]
        CmdHorse_SkinEquipRes = 0x13a9
    }
}
