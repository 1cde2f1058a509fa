/*
 * Declares four protobuf-net enums of result codes: Error, numbered 0 to 118 with gaps, and
 * ErrorAchievement, ErrorActive and ErrorActivity, each in its own numeric block. Each ProtoEnum
 * attribute ties a member to a fixed Value, and that number is what protobuf-net writes and reads,
 * so changing it alters what peers receive. Renaming only the identifier does not change the
 * binary encoding. Name strings repeat the identifiers exactly, spelling included. Families share
 * a name prefix, but several are split across ranges, so membership is better tested by name or
 * explicit list than by numeric range.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Proto
{

    #region Enums

    /// <summary>
    /// Error is the only enum in this file with a member at 0, so default(Error), and any field of
    /// this type left unassigned, equals Error_None. A number with no member, cast to Error, is
    /// still a legal C# value, but Enum.IsDefined returns false for it and ToString yields only its
    /// digits.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"Error")]
    public enum Error
    {

        /// <summary>
        /// Error_None is the only zero member and every other member is non-zero, so a test against
        /// 0 separates it from all the rest.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_None", Value = 0)]
        Error_None = 0,

        /// <summary>
        /// The Error_Pkt_ members take 1 to 3 in a row. 4 is already used by Error_Conn_NotFound,
        /// so a new Error_Pkt_ member needs a number from a gap or above 118.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Pkt_AllocFail", Value = 1)]
        Error_Pkt_AllocFail = 1,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Pkt_PackFail", Value = 2)]
        Error_Pkt_PackFail = 2,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Pkt_UnPackFail", Value = 3)]
        Error_Pkt_UnPackFail = 3,

        /// <summary>
        /// Error_Conn_NotFound at 4 sits apart from the other Error_Conn_ members at 52–55. A range
        /// check of 52 to 55 misses it, while a prefix check on the name finds all five.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Conn_NotFound", Value = 4)]
        Error_Conn_NotFound = 4,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Param_Invalid", Value = 5)]
        Error_Param_Invalid = 5,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Shm_Null", Value = 6)]
        Error_Shm_Null = 6,

        /// <summary>
        /// Error_Info_LoadFail and Error_Info_CheckFail take 7 and 8. They are separate codes from
        /// Error_Logic_LoadFail at 19 and Error_Script_LoadFail at 62, though the names end the
        /// same.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Info_LoadFail", Value = 7)]
        Error_Info_LoadFail = 7,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Info_CheckFail", Value = 8)]
        Error_Info_CheckFail = 8,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Mem_NotEnough", Value = 9)]
        Error_Mem_NotEnough = 9,

        /// <summary>
        /// The four Error_Sync_ members hold 10 through 13 with no gap, and no member of another
        /// family falls inside that span.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Sync_ReqQueueFull", Value = 10)]
        Error_Sync_ReqQueueFull = 10,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Sync_ResQueueEmpty", Value = 11)]
        Error_Sync_ResQueueEmpty = 11,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Sync_NetQueueFail", Value = 12)]
        Error_Sync_NetQueueFail = 12,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Sync_LogicQueueFail", Value = 13)]
        Error_Sync_LogicQueueFail = 13,

        /// <summary>
        /// The count skips 14: Error_Sync_LogicQueueFail is 13 and Error_Timer_RegFail is 15, so
        /// casting 14 to Error gives an unnamed value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Timer_RegFail", Value = 15)]
        Error_Timer_RegFail = 15,

        /// <summary>
        /// Error_Timer_RegFail, Error_DB_RegFail and Error_Event_RegFail are 15, 16 and 17. The
        /// shared RegFail ending does not make them one code, so a handler meant for all three must
        /// list each value.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_DB_RegFail", Value = 16)]
        Error_DB_RegFail = 16,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Event_RegFail", Value = 17)]
        Error_Event_RegFail = 17,

        /// <summary>
        /// From 18, the Error_Logic_ run is unbroken up to Error_Logic_ActiveNull at 45,
        /// twenty-eight members in sequence. All of them end in Null except Error_Logic_Closed (18)
        /// and Error_Logic_LoadFail (19).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_Closed", Value = 18)]
        Error_Logic_Closed = 18,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LoadFail", Value = 19)]
        Error_Logic_LoadFail = 19,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_RoleNull", Value = 20)]
        Error_Logic_RoleNull = 20,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ItemEffectNull", Value = 21)]
        Error_Logic_ItemEffectNull = 21,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_AttrNull", Value = 22)]
        Error_Logic_AttrNull = 22,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LoginNull", Value = 23)]
        Error_Logic_LoginNull = 23,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_AccountNull", Value = 24)]
        Error_Logic_AccountNull = 24,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_IdNull", Value = 25)]
        Error_Logic_IdNull = 25,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MapNull", Value = 26)]
        Error_Logic_MapNull = 26,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_SkillNull", Value = 27)]
        Error_Logic_SkillNull = 27,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_AINull", Value = 28)]
        Error_Logic_AINull = 28,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_BuffNull", Value = 29)]
        Error_Logic_BuffNull = 29,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MonsterNull", Value = 30)]
        Error_Logic_MonsterNull = 30,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ItemNull", Value = 31)]
        Error_Logic_ItemNull = 31,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_InstanceNull", Value = 32)]
        Error_Logic_InstanceNull = 32,

        /// <summary>
        /// Error_Logic_InstanceNull (32) and Error_Logic_StoryInstanceNull (33) are separate
        /// values, as are the later TeamInstance (68), GuildInstance (70), ArenaInstance (73),
        /// ClimbTowerInstance (74), PVPInstance (78) and LuoLanInstance (93) members. Matching on
        /// the word Instance in the name catches all eight, while matching on 32 alone catches one.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_StoryInstanceNull", Value = 33)]
        Error_Logic_StoryInstanceNull = 33,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LootNull", Value = 34)]
        Error_Logic_LootNull = 34,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ChatNull", Value = 35)]
        Error_Logic_ChatNull = 35,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TaskNull", Value = 36)]
        Error_Logic_TaskNull = 36,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ViewNull", Value = 37)]
        Error_Logic_ViewNull = 37,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TeamNull", Value = 38)]
        Error_Logic_TeamNull = 38,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ShopNull", Value = 39)]
        Error_Logic_ShopNull = 39,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_WingNull", Value = 40)]
        Error_Logic_WingNull = 40,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_FriendNull", Value = 41)]
        Error_Logic_FriendNull = 41,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MailNull", Value = 42)]
        Error_Logic_MailNull = 42,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MedicineNull", Value = 43)]
        Error_Logic_MedicineNull = 43,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PetNull", Value = 44)]
        Error_Logic_PetNull = 44,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ActiveNull", Value = 45)]
        Error_Logic_ActiveNull = 45,

        /// <summary>
        /// Numbers 46 to 49 have no member. Error_Msg_FuncNotFound and Error_Msg_FuncHasReged take
        /// 50 and 51.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Msg_FuncNotFound", Value = 50)]
        Error_Msg_FuncNotFound = 50,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Msg_FuncHasReged", Value = 51)]
        Error_Msg_FuncHasReged = 51,

        /// <summary>
        /// Error_Conn_StatusFail through Error_Conn_HighFrequency fill 52–55, continuing the
        /// Error_Conn_ family that began at 4.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Conn_StatusFail", Value = 52)]
        Error_Conn_StatusFail = 52,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Conn_HasClosed", Value = 53)]
        Error_Conn_HasClosed = 53,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Conn_Invalid", Value = 54)]
        Error_Conn_Invalid = 54,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Conn_HighFrequency", Value = 55)]
        Error_Conn_HighFrequency = 55,

        /// <summary>
        /// 56 to 59 are unused. Error_Logic_ScriptNull at 60 carries the Logic prefix yet sits
        /// directly before the Error_Script_ members at 61–63, so a prefix test for Error_Script_
        /// does not include it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ScriptNull", Value = 60)]
        Error_Logic_ScriptNull = 60,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Script_InitFail", Value = 61)]
        Error_Script_InitFail = 61,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Script_LoadFail", Value = 62)]
        Error_Script_LoadFail = 62,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Script_CallFail", Value = 63)]
        Error_Script_CallFail = 63,

        /// <summary>
        /// The Error_Logic_ run resumes at 64 and continues to Error_Logic_EnemyNull at 94, with
        /// Error_Corrupted_Data (72) as the one member of another prefix in between.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_FCRewardNull", Value = 64)]
        Error_Logic_FCRewardNull = 64,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_SevenRewardNull", Value = 65)]
        Error_Logic_SevenRewardNull = 65,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LogNull", Value = 66)]
        Error_Logic_LogNull = 66,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_GuildNull", Value = 67)]
        Error_Logic_GuildNull = 67,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TeamInstanceNull", Value = 68)]
        Error_Logic_TeamInstanceNull = 68,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ExpPoolNull", Value = 69)]
        Error_Logic_ExpPoolNull = 69,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_GuildInstanceNull", Value = 70)]
        Error_Logic_GuildInstanceNull = 70,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ProgressNull", Value = 71)]
        Error_Logic_ProgressNull = 71,

        /// <summary>
        /// Error_Corrupted_Data has no family part in its name and sits at 72 among Error_Logic_
        /// members, so a numeric range from 64 to 94 treated as Logic codes would include it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Corrupted_Data", Value = 72)]
        Error_Corrupted_Data = 72,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ArenaInstanceNull", Value = 73)]
        Error_Logic_ArenaInstanceNull = 73,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ClimbTowerInstanceNull", Value = 74)]
        Error_Logic_ClimbTowerInstanceNull = 74,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_BanNull", Value = 75)]
        Error_Logic_BanNull = 75,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_RoleOfflineNull", Value = 76)]
        Error_Logic_RoleOfflineNull = 76,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_WorldRankNull", Value = 77)]
        Error_Logic_WorldRankNull = 77,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PVPInstanceNull", Value = 78)]
        Error_Logic_PVPInstanceNull = 78,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_SpiritNull", Value = 79)]
        Error_Logic_SpiritNull = 79,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PandoraNull", Value = 80)]
        Error_Logic_PandoraNull = 80,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_GuildBuildingNull", Value = 81)]
        Error_Logic_GuildBuildingNull = 81,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_HorseNull", Value = 82)]
        Error_Logic_HorseNull = 82,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ResourceNull", Value = 83)]
        Error_Logic_ResourceNull = 83,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_KDBossNull", Value = 84)]
        Error_Logic_KDBossNull = 84,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ReliveNull", Value = 85)]
        Error_Logic_ReliveNull = 85,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PKNull", Value = 86)]
        Error_Logic_PKNull = 86,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_DirSvrNull", Value = 87)]
        Error_Logic_DirSvrNull = 87,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_VIPNull", Value = 88)]
        Error_Logic_VIPNull = 88,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PushNull", Value = 89)]
        Error_Logic_PushNull = 89,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_AuctionNull", Value = 90)]
        Error_Logic_AuctionNull = 90,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TempItemNull", Value = 91)]
        Error_Logic_TempItemNull = 91,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ChargeStatNull", Value = 92)]
        Error_Logic_ChargeStatNull = 92,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LuoLanInstanceNull", Value = 93)]
        Error_Logic_LuoLanInstanceNull = 93,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_EnemyNull", Value = 94)]
        Error_Logic_EnemyNull = 94,

        /// <summary>
        /// After 94 the numbering jumps to 100, and 95–99 have no member.
        /// Error_Logic_WorldBosskNull keeps that exact spelling in both identifier and Name string,
        /// so a case-sensitive Enum.Parse must use it as written.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_WorldBosskNull", Value = 100)]
        Error_Logic_WorldBosskNull = 100,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_GuildManorNull", Value = 101)]
        Error_Logic_GuildManorNull = 101,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ReportNull", Value = 102)]
        Error_Logic_ReportNull = 102,

        /// <summary>
        /// Error_Logic_Achievement (103) has no Null ending, unlike its neighbours. It is one value
        /// in Error and has a different number from every code of the ErrorAchievement enum
        /// (7500–7504).
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_Achievement", Value = 103)]
        Error_Logic_Achievement = 103,

        /// <summary>
        /// The suffix here is NULL in capitals. Enum.Parse without ignoreCase matches names
        /// case-sensitively, so the text Error_Logic_MonsterPokedexNull would not parse to 104.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MonsterPokedexNULL", Value = 104)]
        Error_Logic_MonsterPokedexNULL = 104,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_RedPackNull", Value = 105)]
        Error_Logic_RedPackNull = 105,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ChargeNull", Value = 106)]
        Error_Logic_ChargeNull = 106,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MarketNull", Value = 107)]
        Error_Logic_MarketNull = 107,

        /// <summary>
        /// Error_Server_InChaosServer (108) is the only Error_Server_ member and is the single
        /// break in the Error_Logic_ run from 100 to 118.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Server_InChaosServer", Value = 108)]
        Error_Server_InChaosServer = 108,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_GuildCaravanNull", Value = 109)]
        Error_Logic_GuildCaravanNull = 109,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_MagicBookNull", Value = 110)]
        Error_Logic_MagicBookNull = 110,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_DataUpdateNull", Value = 111)]
        Error_Logic_DataUpdateNull = 111,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_PlayerMatchNull", Value = 112)]
        Error_Logic_PlayerMatchNull = 112,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_LuoLanCityWarNull", Value = 113)]
        Error_Logic_LuoLanCityWarNull = 113,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_RuneNull", Value = 114)]
        Error_Logic_RuneNull = 114,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_ChaosNull", Value = 115)]
        Error_Logic_ChaosNull = 115,

        /// <summary>
        /// Error_Logic_DragonFightInsNull (116) shortens the word to Ins, so a name search for
        /// Instance skips it.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_DragonFightInsNull", Value = 116)]
        Error_Logic_DragonFightInsNull = 116,

        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TalentNull", Value = 117)]
        Error_Logic_TalentNull = 117,

        /// <summary>
        /// 118 is the highest Error value. A new member can take 119 or any unused number, while
        /// renumbering an existing member changes what peers decode.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"Error_Logic_TransformersNull", Value = 118)]
        Error_Logic_TransformersNull = 118
    }

    /// <summary>
    /// ErrorAchievement starts at 7500 rather than at a 01 base like ErrorActive (2801) and
    /// ErrorActivity (6501), and runs without gaps to 7504. Its prefixes are spelled
    /// CmdAchievement_, CmdAchievenment_ and CmdAchievemnet_ across members, and each Name matches
    /// its identifier, so lookups by prefix or Enum.Parse have to use each spelling as written.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ErrorAchievement")]
    public enum ErrorAchievement
    {

        [global::ProtoBuf.ProtoEnum(Name = @"CmdAchievement_ConfigError", Value = 7500)]
        CmdAchievement_ConfigError = 7500,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdAchievement_HasComplete", Value = 7501)]
        CmdAchievement_HasComplete = 7501,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdAchievenment_TypeError", Value = 7502)]
        CmdAchievenment_TypeError = 7502,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdAchievenment_ConditionNotEnough", Value = 7503)]
        CmdAchievenment_ConditionNotEnough = 7503,

        [global::ProtoBuf.ProtoEnum(Name = @"CmdAchievemnet_RewardItemIdError", Value = 7504)]
        CmdAchievemnet_RewardItemIdError = 7504
    }
    /// <summary>
    /// ErrorActive uses 2801 to 2804. ErrorActive_HasTook (2801) and ErrorActive_HasTake (2804) are
    /// two separate numbers, so a check for one does not catch the other. No member is 0, so
    /// default(ErrorActive) is unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ErrorActive")]
    public enum ErrorActive
    {

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActive_HasTook", Value = 2801)]
        ErrorActive_HasTook = 2801,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActive_RewarInfoNotFound", Value = 2802)]
        ErrorActive_RewarInfoNotFound = 2802,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActive_ScoreNotEnough", Value = 2803)]
        ErrorActive_ScoreNotEnough = 2803,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActive_HasTake", Value = 2804)]
        ErrorActive_HasTake = 2804
    }

    /// <summary>
    /// ErrorActivity covers 6501–6524 in one run, then continues at 6535–6543. None of 6525–6534
    /// has a member, so values cast from that span are unnamed.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ErrorActivity")]
    public enum ErrorActivity
    {

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_NotComplete", Value = 6501)]
        ErrorActivity_NotComplete = 6501,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_MemAlloc", Value = 6502)]
        ErrorActivity_MemAlloc = 6502,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_JsonParse", Value = 6503)]
        ErrorActivity_JsonParse = 6503,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_ArrayFull", Value = 6504)]
        ErrorActivity_ArrayFull = 6504,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_NotCurrActivity", Value = 6505)]
        ErrorActivity_NotCurrActivity = 6505,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_NotHasItem", Value = 6506)]
        ErrorActivity_NotHasItem = 6506,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TakeOver", Value = 6507)]
        ErrorActivity_TakeOver = 6507,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_BuyMaxNum", Value = 6508)]
        ErrorActivity_BuyMaxNum = 6508,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_ConfigFileNotFound", Value = 6509)]
        ErrorActivity_ConfigFileNotFound = 6509,

        /// <summary>
        /// ErrorActivity_PBParseError (6510) and ErrorActivity_PBSerializeError (6511) are distinct
        /// from ErrorActivity_JsonParse at 6503, so each parse or serialize failure kind keeps its
        /// own number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_PBParseError", Value = 6510)]
        ErrorActivity_PBParseError = 6510,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_PBSerializeError", Value = 6511)]
        ErrorActivity_PBSerializeError = 6511,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_SaveTODBError", Value = 6512)]
        ErrorActivity_SaveTODBError = 6512,

        /// <summary>
        /// ErrorActivity_TurntableTimesError (6513) and ErrorActivity_TurntableMaxTimes (6516) are
        /// separate codes with two other members between them, so a handler for turntable cases
        /// must list both.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TurntableTimesError", Value = 6513)]
        ErrorActivity_TurntableTimesError = 6513,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_ServerlvlError", Value = 6514)]
        ErrorActivity_ServerlvlError = 6514,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_CurrencyNotEnough", Value = 6515)]
        ErrorActivity_CurrencyNotEnough = 6515,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TurntableMaxTimes", Value = 6516)]
        ErrorActivity_TurntableMaxTimes = 6516,

        /// <summary>
        /// ErrorActivity_ConditionNot (6517), ErrorActivity_Condition (6520) and
        /// ErrorActivity_CanNotSatisfCondition (6524) are three different codes despite the shared
        /// word Condition in their names.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_ConditionNot", Value = 6517)]
        ErrorActivity_ConditionNot = 6517,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_MonsterNianFlagError", Value = 6518)]
        ErrorActivity_MonsterNianFlagError = 6518,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_MonsterNianRewardTimeError", Value = 6519)]
        ErrorActivity_MonsterNianRewardTimeError = 6519,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_Condition", Value = 6520)]
        ErrorActivity_Condition = 6520,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_SetrecallRoleError", Value = 6521)]
        ErrorActivity_SetrecallRoleError = 6521,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_ActivityEnd", Value = 6522)]
        ErrorActivity_ActivityEnd = 6522,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_RecallRoleHasSet", Value = 6523)]
        ErrorActivity_RecallRoleHasSet = 6523,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_CanNotSatisfCondition", Value = 6524)]
        ErrorActivity_CanNotSatisfCondition = 6524,

        /// <summary>
        /// The jump from 6524 to 6535 happens here, with ErrorActivity_HasSendMail at 6535. A new
        /// member placed in 6525–6534 would fit between the two blocks without shifting any current
        /// number.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_HasSendMail", Value = 6535)]
        ErrorActivity_HasSendMail = 6535,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TreasureBoxBagFull", Value = 6536)]
        ErrorActivity_TreasureBoxBagFull = 6536,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TreasureBoxNotHaveKeyItem", Value = 6537)]
        ErrorActivity_TreasureBoxNotHaveKeyItem = 6537,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_TreasureBoxDayTimeLimit", Value = 6538)]
        ErrorActivity_TreasureBoxDayTimeLimit = 6538,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_CodeUsedOver", Value = 6539)]
        ErrorActivity_CodeUsedOver = 6539,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_NotInFootUpAwardTime", Value = 6540)]
        ErrorActivity_NotInFootUpAwardTime = 6540,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_RankNumLimit", Value = 6541)]
        ErrorActivity_RankNumLimit = 6541,

        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_NotWorldRank", Value = 6542)]
        ErrorActivity_NotWorldRank = 6542,

        /// <summary>
        /// 6543 is the top ErrorActivity value, so 6544 is the first number after this block.
        /// </summary>
        [global::ProtoBuf.ProtoEnum(Name = @"ErrorActivity_WorldRankNotFound", Value = 6543)]
        ErrorActivity_WorldRankNotFound = 6543
    }

    #endregion

}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
