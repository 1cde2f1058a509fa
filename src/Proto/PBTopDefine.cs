/*
 * Declares the integer codes that the protobuf-net contracts in Proto use for activity kinds,
 * reward multipliers, equipment and model slots, chat display targets and message command numbers.
 * Nearly every member carries a ProtoEnum attribute whose Name and Value repeat the C# name and
 * number, so the number written on the wire is the listed value. The five command enums use
 * separate ranges (2301–2325, 2801–2808, 3901–3914, 6500–6530, 7500–7502), so a command number
 * belongs to only one of them. Several enums give one number two names, which affects switch
 * statements, Enum.ToString and collections keyed by the enum.
 */
using Proto;

namespace Proto
{
    /// <summary>
    /// None is 0, so a field that was never set reads as None; Double and Trible follow as 1 and 2.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ActivityRewardParam")]
    public enum ActivityRewardParam
    {
        
        [ProtoBuf.ProtoEnum(Name=@"ActivityRewardParam_None", Value=0)]
        ActivityRewardParam_None = 0,
        [ProtoBuf.ProtoEnum(Name=@"ActivityRewardParam_Double", Value=1)]
        ActivityRewardParam_Double = 1,
        [ProtoBuf.ProtoEnum(Name=@"ActivityRewardParam_Trible", Value=2)]
        ActivityRewardParam_Trible = 2
    }
  
    /// <summary>
    /// No member is 0, so default(ActivityType), or a field that was never set, holds 0, which
    /// matches no name here, and ToString gives "0". Values run from 1 to 29, and 23 is not used.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ActivityType")]
    public enum ActivityType
    {
        
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_Commnt", Value=1)]
        ActivityType_Commnt = 1,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_TotalCharge", Value=2)]
        ActivityType_TotalCharge = 2,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_SaleStore", Value=3)]
        ActivityType_SaleStore = 3,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_RateLoot", Value=4)]
        ActivityType_RateLoot = 4,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ExtraLoot", Value=5)]
        ActivityType_ExtraLoot = 5,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_Exchange", Value=6)]
        ActivityType_Exchange = 6,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ValueCharge", Value=7)]
        ActivityType_ValueCharge = 7,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_CheapBox", Value=8)]
        ActivityType_CheapBox = 8,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_Login", Value=9)]
        ActivityType_Login = 9,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ChargeDaily", Value=10)]
        ActivityType_ChargeDaily = 10,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_Turntable", Value=11)]
        ActivityType_Turntable = 11,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ChargeRank", Value=12)]
        ActivityType_ChargeRank = 12,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ConsumeBack", Value=13)]
        ActivityType_ConsumeBack = 13,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_MonsterNian", Value=14)]
        ActivityType_MonsterNian = 14,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ReturnPlayerWarrior", Value=15)]
        ActivityType_ReturnPlayerWarrior = 15,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_BuyBuff", Value=16)]
        ActivityType_BuyBuff = 16,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_Reflux", Value=17)]
        ActivityType_Reflux = 17,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ReturnRoleCode", Value=18)]
        ActivityType_ReturnRoleCode = 18,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_RefluxGift", Value=19)]
        ActivityType_RefluxGift = 19,
        /// <summary>
        /// ConsumeRebates comes before SuperExpBall and TreasureBox although its value is 22.
        /// Comparisons and serialization use the number, not the order of declaration, so moving
        /// this line changes nothing, but changing the number does.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_ConsumeRebates", Value=22)]
        ActivityType_ConsumeRebates = 22,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_SuperExpBall", Value=20)]
        ActivityType_SuperExpBall = 20,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_TreasureBox", Value=21)]
        ActivityType_TreasureBox = 21,
        /// <summary>
        /// After 22 the next value is 24, so a cast such as (ActivityType)23 gives a value with no
        /// name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_LevelRank", Value=24)]
        ActivityType_LevelRank = 24,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_EquipEnhanceRank", Value=25)]
        ActivityType_EquipEnhanceRank = 25,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_EquipGemRank", Value=26)]
        ActivityType_EquipGemRank = 26,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_PetScoreRank", Value=27)]
        ActivityType_PetScoreRank = 27,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_WingScoreRank", Value=28)]
        ActivityType_WingScoreRank = 28,
        [ProtoBuf.ProtoEnum(Name=@"ActivityType_WorldChargeRank", Value=29)]
        ActivityType_WorldChargeRank = 29
    }
  
    /// <summary>
    /// Slots run from 0 to 13 without gaps, so an array of 14 entries indexed by (int)position
    /// covers every slot. Head is 0, which makes it default(BodyPosition); an unset value therefore
    /// reads as Head, not as "no slot". The names after Face are other names of those slots, and
    /// from 14 on the parts that the character customization puts on the model.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"BodyPosition")]
    public enum BodyPosition
    {
        
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Head", Value=0)]
        BodyPosition_Head = 0,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Neck", Value=1)]
        BodyPosition_Neck = 1,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Armor", Value=2)]
        BodyPosition_Armor = 2,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_WeaponLeft", Value=3)]
        BodyPosition_WeaponLeft = 3,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_WeaponRight", Value=4)]
        BodyPosition_WeaponRight = 4,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Hand", Value=5)]
        BodyPosition_Hand = 5,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_RingLeft", Value=6)]
        BodyPosition_RingLeft = 6,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_RingRight", Value=7)]
        BodyPosition_RingRight = 7,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Leg", Value=8)]
        BodyPosition_Leg = 8,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Boot", Value=9)]
        BodyPosition_Boot = 9,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Wing", Value=10)]
        BodyPosition_Wing = 10,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Pet", Value=11)]
        BodyPosition_Pet = 11,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Horse", Value=12)]
        BodyPosition_Horse = 12,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Face", Value=13)]
        BodyPosition_Face = 13,
        /// <summary>
        /// HeadWear repeats 0, the value of Head. With two names on one value, a switch cannot hold
        /// case labels for both (that is a duplicate-case compile error), a Dictionary keyed by
        /// BodyPosition treats them as one key, and ToString on 0 may return either name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_HeadWear", Value=0)]
        BodyPosition_HeadWear = 0,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Necklace", Value=1)]
        BodyPosition_Necklace = 1,
        /// <summary>
        /// BP_WEAPONLEFT, BP_WEAPON, BP_WING, BP_PET and BP_HORSE are further names for 3, 4, 10,
        /// 11 and 12. BP_WEAPON equals WeaponRight (4), not WeaponLeft.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BP_WEAPONLEFT", Value=3)]
        BP_WEAPONLEFT = 3,
        [ProtoBuf.ProtoEnum(Name=@"BP_WEAPON", Value=4)]
        BP_WEAPON = 4,
        /// <summary>
        /// Ring takes 6, the value of RingLeft. RingRight (7) has no second name here.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Ring", Value=6)]
        BodyPosition_Ring = 6,
        /// <summary>
        /// Foot is 9, the same slot as Boot.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Foot", Value=9)]
        BodyPosition_Foot = 9,
        [ProtoBuf.ProtoEnum(Name=@"BP_WING", Value=10)]
        BP_WING = 10,
        [ProtoBuf.ProtoEnum(Name=@"BP_PET", Value=11)]
        BP_PET = 11,
        [ProtoBuf.ProtoEnum(Name=@"BP_HORSE", Value=12)]
        BP_HORSE = 12,
        /// <summary>
        /// BodyPositionFace and BodyPosition_Face are both 13 and differ only by the underscore, so
        /// a lookup by name has to try both spellings to cover the slot.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionFace", Value=13)]
        BodyPositionFace = 13,
        /// <summary>
        /// Values continue at 14 and run without gaps to 29. An array sized 14, as in the summary
        /// above, is out of range for Mantle (14) and every later member, and indexing it with them
        /// throws IndexOutOfRangeException.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Mantle", Value=14)]
        BodyPosition_Mantle = 14,
        /// <summary>
        /// Cape is a second name for 14. Enum.GetValues returns one entry per name, so a loop over
        /// it visits 0, 1, 3, 4, 6, 9, 10, 11, 12, 13 and 14 twice each. Handling each slot once
        /// needs the results de-duplicated.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Cape", Value=14)]
        BodyPosition_Cape = 14,
        [ProtoBuf.ProtoEnum(Name=@"BodyPosition_Belt", Value=15)]
        BodyPosition_Belt = 15,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionArmLeft", Value=16)]
        BodyPositionArmLeft = 16,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionArmRight", Value=17)]
        BodyPositionArmRight = 17,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWrist", Value=18)]
        BodyPositionWrist = 18,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionShoesLeft", Value=19)]
        BodyPositionShoesLeft = 19,
        /// <summary>
        /// The Charm members take 20 to 23 and the Waist members 24 to 26, one name per value with
        /// no aliases in this stretch.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionCharmLeft", Value=20)]
        BodyPositionCharmLeft = 20,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionCharmRight", Value=21)]
        BodyPositionCharmRight = 21,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionCharmLeftHand", Value=22)]
        BodyPositionCharmLeftHand = 22,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionCharmRightHand", Value=23)]
        BodyPositionCharmRightHand = 23,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWaistLeft", Value=24)]
        BodyPositionWaistLeft = 24,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWaistRight", Value=25)]
        BodyPositionWaistRight = 25,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWaistBack", Value=26)]
        BodyPositionWaistBack = 26,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWorshipLeftHand", Value=27)]
        BodyPositionWorshipLeftHand = 27,
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionWorshipRightHand", Value=28)]
        BodyPositionWorshipRightHand = 28,
        /// <summary>
        /// ShoulderRight (29) is the highest value, so a table meant to hold every distinct slot
        /// needs 29 + 1 = 30 entries.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BodyPositionShoulderRight", Value=29)]
        BodyPositionShoulderRight = 29
    }
  
    /// <summary>
    /// Each value after None is a single bit (1, 2, 4 … 2048), so several targets fit in one int.
    /// For example, Notice | WorldChannel = 1 | 32 = 33, and (pos &amp; ChatPos_WorldChannel) != 0
    /// tests for one of them. The enum has no [Flags] attribute, so ToString on 33 gives "33"
    /// rather than member names.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ChatPos")]
    public enum ChatPos
    {
        
        /// <summary>
        /// None is 0 and has no bit, so (pos &amp; ChatPos_None) is 0 for every pos. An equality
        /// test against None is the only way to detect it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_None", Value=0)]
        ChatPos_None = 0,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_Notice", Value=1)]
        ChatPos_Notice = 1,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_Center1", Value=2)]
        ChatPos_Center1 = 2,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_Center2", Value=4)]
        ChatPos_Center2 = 4,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_Sys", Value=8)]
        ChatPos_Sys = 8,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_SysChannel", Value=16)]
        ChatPos_SysChannel = 16,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_WorldChannel", Value=32)]
        ChatPos_WorldChannel = 32,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_TeamChannel", Value=64)]
        ChatPos_TeamChannel = 64,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_GuildChannel", Value=128)]
        ChatPos_GuildChannel = 128,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_Zhushou", Value=256)]
        ChatPos_Zhushou = 256,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_StopNotice", Value=512)]
        ChatPos_StopNotice = 512,
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_GlobalChannel", Value=1024)]
        ChatPos_GlobalChannel = 1024,
        /// <summary>
        /// BottomNoctice is the highest bit (2048). All named bits together make 4095, which fits
        /// in a 32-bit int.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ChatPos_BottomNoctice", Value=2048)]
        ChatPos_BottomNoctice = 2048
    }
  
    /// <summary>
    /// Achievement command numbers are 7500 to 7502. The middle member is spelled
    /// CmdAchievment_ProcessNtf in both the C# name and the ProtoEnum Name, so a lookup by name
    /// must use that spelling.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"CmdAchievement")]
    public enum CmdAchievement
    {
        
        [ProtoBuf.ProtoEnum(Name=@"CmdAchievement_DataInfoNtf", Value=7500)]
        CmdAchievement_DataInfoNtf = 7500,
        [ProtoBuf.ProtoEnum(Name=@"CmdAchievment_ProcessNtf", Value=7501)]
        CmdAchievment_ProcessNtf = 7501,
        [ProtoBuf.ProtoEnum(Name=@"CmdAchievement_DrawReq", Value=7502)]
        CmdAchievement_DrawReq = 7502
    }
  
    /// <summary>
    /// Numbers run from 2801 to 2808 without gaps. Where a request has a reply, the reply takes the
    /// next number, as InfoReq 2801 → InfoRes 2802 and TakeAwardReq 2803 → TakeAwardRes 2804.
    /// CompleteShareReq (2807) is followed by a notification, not a response.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"CmdActive")]
    public enum CmdActive
    {
        
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_InfoReq", Value=2801)]
        CmdActive_InfoReq = 2801,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_InfoRes", Value=2802)]
        CmdActive_InfoRes = 2802,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_TakeAwardReq", Value=2803)]
        CmdActive_TakeAwardReq = 2803,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_TakeAwardRes", Value=2804)]
        CmdActive_TakeAwardRes = 2804,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_ScoreUpdateNtf", Value=2805)]
        CmdActive_ScoreUpdateNtf = 2805,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_ScoreInfoNtf", Value=2806)]
        CmdActive_ScoreInfoNtf = 2806,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_CompleteShareReq", Value=2807)]
        CmdActive_CompleteShareReq = 2807,
        [ProtoBuf.ProtoEnum(Name=@"CmdActive_ShareDataNtf", Value=2808)]
        CmdActive_ShareDataNtf = 2808
    }
  
    /// <summary>
    /// The range is 6500 to 6530. Request and response pairs take consecutive numbers in that
    /// order, such as TurntableRecordReq 6506 and TurntableRecordRes 6507. Some requests are
    /// followed by a notification instead (GetChargeRankRewardReq 6513, GetChargeRankRewardNtf
    /// 6514), and TakeAwardReq (6505) has no paired number.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"CmdActivity")]
    public enum CmdActivity
    {
        
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_ActivityIdsNtf", Value=6500)]
        CmdActivity_ActivityIdsNtf = 6500,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_ActivityCommentReq", Value=6501)]
        CmdActivity_ActivityCommentReq = 6501,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_ActivityCommentRes", Value=6502)]
        CmdActivity_ActivityCommentRes = 6502,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RoleActivityDataNtf", Value=6503)]
        CmdActivity_RoleActivityDataNtf = 6503,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RoleActivityItemDataNtf", Value=6504)]
        CmdActivity_RoleActivityItemDataNtf = 6504,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TakeAwardReq", Value=6505)]
        CmdActivity_TakeAwardReq = 6505,
        /// <summary>
        /// CmdActivityTakeAwardReq repeats 6505 under a second name and, unlike its neighbours, has
        /// no ProtoEnum attribute. Both names compare equal, so a switch can use only one of them
        /// as a case label, and Enum.ToString on 6505 may return either name.
        /// </summary>
        CmdActivityTakeAwardReq = 6505,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TurntableRecordReq", Value=6506)]
        CmdActivity_TurntableRecordReq = 6506,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TurntableRecordRes", Value=6507)]
        CmdActivity_TurntableRecordRes = 6507,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TurntableDrawReq", Value=6508)]
        CmdActivity_TurntableDrawReq = 6508,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TurntableDrawRes", Value=6509)]
        CmdActivity_TurntableDrawRes = 6509,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TurntableRecordNtf", Value=6510)]
        CmdActivity_TurntableRecordNtf = 6510,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetChargeRankReq", Value=6511)]
        CmdActivity_GetChargeRankReq = 6511,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetChargeRankRes", Value=6512)]
        CmdActivity_GetChargeRankRes = 6512,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetChargeRankRewardReq", Value=6513)]
        CmdActivity_GetChargeRankRewardReq = 6513,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetChargeRankRewardNtf", Value=6514)]
        CmdActivity_GetChargeRankRewardNtf = 6514,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearAwardReq", Value=6515)]
        CmdActivity_GetMonsterYearAwardReq = 6515,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearAwardRes", Value=6516)]
        CmdActivity_GetMonsterYearAwardRes = 6516,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearInfoReq", Value=6517)]
        CmdActivity_GetMonsterYearInfoReq = 6517,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearInfoRes", Value=6518)]
        CmdActivity_GetMonsterYearInfoRes = 6518,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearRewardInfoReq", Value=6519)]
        CmdActivity_GetMonsterYearRewardInfoReq = 6519,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetMonsterYearRewardInfoRes", Value=6520)]
        CmdActivity_GetMonsterYearRewardInfoRes = 6520,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_MonsterYearBeginNtf", Value=6521)]
        CmdActivity_MonsterYearBeginNtf = 6521,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RefluxDataReq", Value=6522)]
        CmdActivity_RefluxDataReq = 6522,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RefluxDataRes", Value=6523)]
        CmdActivity_RefluxDataRes = 6523,
        /// <summary>
        /// RefluxSetRecallRloeReq and its response at 6525 keep the spelling "Rloe" in both the C#
        /// name and the ProtoEnum Name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RefluxSetRecallRloeReq", Value=6524)]
        CmdActivity_RefluxSetRecallRloeReq = 6524,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_RefluxSetRecallRloeRes", Value=6525)]
        CmdActivity_RefluxSetRecallRloeRes = 6525,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_TreasureBoxBeginNtf", Value=6526)]
        CmdActivity_TreasureBoxBeginNtf = 6526,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetWorldRankListReq", Value=6527)]
        CmdActivity_GetWorldRankListReq = 6527,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetWorldRankListRes", Value=6528)]
        CmdActivity_GetWorldRankListRes = 6528,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetWorldRankNumReq", Value=6529)]
        CmdActivity_GetWorldRankNumReq = 6529,
        /// <summary>
        /// GetWorldRankNumRes (6530) is the last number here, so the next free number in this enum
        /// is 6531.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdActivity_GetWorldRankNumRes", Value=6530)]
        CmdActivity_GetWorldRankNumRes = 6530
    }
  
    /// <summary>
    /// Commands run from 2301 to 2325 with no gaps and no repeats, so each number maps back to
    /// exactly one name.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"CmdActivityInstance")]
    public enum CmdActivityInstance
    {
        
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_DataNtf", Value=2301)]
        CmdActivityInstance_DataNtf = 2301,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_EnterReq", Value=2302)]
        CmdActivityInstance_EnterReq = 2302,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_EnterRes", Value=2303)]
        CmdActivityInstance_EnterRes = 2303,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TargetNtf", Value=2304)]
        CmdActivityInstance_TargetNtf = 2304,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_ScoreNtf", Value=2305)]
        CmdActivityInstance_ScoreNtf = 2305,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_EndNtf", Value=2306)]
        CmdActivityInstance_EndNtf = 2306,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_RewardReq", Value=2307)]
        CmdActivityInstance_RewardReq = 2307,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_RewardRes", Value=2308)]
        CmdActivityInstance_RewardRes = 2308,
        /// <summary>
        /// RoleDeadByCaveReq (2309) is followed by SceneCaveInNtf (2310), not by a response, so
        /// this enum ties no reply number to it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_RoleDeadByCaveReq", Value=2309)]
        CmdActivityInstance_RoleDeadByCaveReq = 2309,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_SceneCaveInNtf", Value=2310)]
        CmdActivityInstance_SceneCaveInNtf = 2310,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TotalExpNtf", Value=2311)]
        CmdActivityInstance_TotalExpNtf = 2311,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_EvaluationNtf", Value=2312)]
        CmdActivityInstance_EvaluationNtf = 2312,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_WaveNtf", Value=2313)]
        CmdActivityInstance_WaveNtf = 2313,
        /// <summary>
        /// BuyTimesReq and BuyTimesRes pair as 2314 and 2315. Enter (2302/2303), Reward (2307/2308)
        /// and TrainShopBuyItem (2321/2322) follow the same request-then-response order.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_BuyTimesReq", Value=2314)]
        CmdActivityInstance_BuyTimesReq = 2314,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_BuyTimesRes", Value=2315)]
        CmdActivityInstance_BuyTimesRes = 2315,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_CanReliveTimesNtf", Value=2316)]
        CmdActivityInstance_CanReliveTimesNtf = 2316,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_RoleInfoNtf", Value=2317)]
        CmdActivityInstance_RoleInfoNtf = 2317,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_MaxScoreNtf", Value=2318)]
        CmdActivityInstance_MaxScoreNtf = 2318,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_DayTimesNtf", Value=2319)]
        CmdActivityInstance_DayTimesNtf = 2319,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_RoleInfoRemoveNtf", Value=2320)]
        CmdActivityInstance_RoleInfoRemoveNtf = 2320,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TrainShopBuyItemReq", Value=2321)]
        CmdActivityInstance_TrainShopBuyItemReq = 2321,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TrainShopBuyItemRes", Value=2322)]
        CmdActivityInstance_TrainShopBuyItemRes = 2322,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TrainInstanceDataNtf", Value=2323)]
        CmdActivityInstance_TrainInstanceDataNtf = 2323,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TrainInstanceServerLayerNtf", Value=2324)]
        CmdActivityInstance_TrainInstanceServerLayerNtf = 2324,
        [ProtoBuf.ProtoEnum(Name=@"CmdActivityInstance_TrainInstanceMaxLayerNtf", Value=2325)]
        CmdActivityInstance_TrainInstanceMaxLayerNtf = 2325
    }
  
    /// <summary>
    /// Numbers run from 3901 to 3914. Four members (DataNtf, RefreshRes, EnterReq and EnterRes) are
    /// spelled "Insatnce" in both the C# and ProtoEnum names while the rest use "Instance", so a
    /// lookup by name or by the prefix "CmdArenaInstance_" misses those four.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"CmdArenaInstance")]
    public enum CmdArenaInstance
    {
        
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInsatnce_DataNtf", Value=3901)]
        CmdArenaInsatnce_DataNtf = 3901,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_ListReq", Value=3902)]
        CmdArenaInstance_ListReq = 3902,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_ListRes", Value=3903)]
        CmdArenaInstance_ListRes = 3903,
        /// <summary>
        /// RefreshReq (3904) uses "Instance" while its response RefreshRes (3905) uses "Insatnce",
        /// so the two can be matched by number but not by name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_RefreshReq", Value=3904)]
        CmdArenaInstance_RefreshReq = 3904,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInsatnce_RefreshRes", Value=3905)]
        CmdArenaInsatnce_RefreshRes = 3905,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInsatnce_EnterReq", Value=3906)]
        CmdArenaInsatnce_EnterReq = 3906,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInsatnce_EnterRes", Value=3907)]
        CmdArenaInsatnce_EnterRes = 3907,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_EndNtf", Value=3908)]
        CmdArenaInstance_EndNtf = 3908,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_ResetDefeatCDReq", Value=3909)]
        CmdArenaInstance_ResetDefeatCDReq = 3909,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_ResetDefeatCDRes", Value=3910)]
        CmdArenaInstance_ResetDefeatCDRes = 3910,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_BuyTimesReq", Value=3911)]
        CmdArenaInstance_BuyTimesReq = 3911,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_BuyTimesRes", Value=3912)]
        CmdArenaInstance_BuyTimesRes = 3912,
        /// <summary>
        /// AddTimesNtf (3913) and AddRecordNtf (3914) have no request before them in this enum.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_AddTimesNtf", Value=3913)]
        CmdArenaInstance_AddTimesNtf = 3913,
        [ProtoBuf.ProtoEnum(Name=@"CmdArenaInstance_AddRecordNtf", Value=3914)]
        CmdArenaInstance_AddRecordNtf = 3914
    }
  
}
