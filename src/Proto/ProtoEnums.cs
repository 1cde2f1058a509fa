/*
 * Defines the integer codes that this program's protobuf messages carry for targeting, attributes,
 * item icons, shops, instances, damage results and other game values. Each code is tagged with
 * protobuf-net attributes, so the serializer writes the listed Value and maps a received number
 * back to a member. Only the number travels on the wire, so renumbering a member breaks agreement
 * with whatever reads or writes the same messages, while reordering lines changes nothing. Several
 * enums give no member the value 0, so default(T) or a zero read from a message yields an unnamed
 * value. PushManager sits alongside as a plain constant holder and is not part of any contract.
 */
namespace Proto
{
    /// <summary>
    /// All is 0, so a freshly created field of this type, or one never assigned, reads as All.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"AffectTargetType")]
    public enum AffectTargetType
    {
        [ProtoBuf.ProtoEnum(Name=@"AffectTargetType_All", Value=0)]
        AffectTargetType_All = 0,
        [ProtoBuf.ProtoEnum(Name=@"AffectTargetType_SelfAndEnemy", Value=1)]
        AffectTargetType_SelfAndEnemy = 1,
        [ProtoBuf.ProtoEnum(Name=@"AffectTargetType_Self", Value=2)]
        AffectTargetType_Self = 2
    }

    /// <summary>
    /// Numbers: attribute ids as AttrType: MiracleUIReAttr compares the same attrId with these and with
    /// (AttrType) casts; the four special ids come after the last AttrType id.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"AttrType")]
    public enum AttrType
    {
        /// <summary>
        /// Members are listed out of numeric order: the 124–127 block comes first, and dodge 7
        /// precedes shot 6. Ids 0 and 8 to 123 have no member here, so casting one of them gives an
        /// unnamed AttrType whose ToString returns just the digits, for example "40".
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"Attr_ReValue", Value=124)]
        Attr_ReValue = 124,
        [ProtoBuf.ProtoEnum(Name=@"Attr_valuePro", Value=125)]
        Attr_valuePro = 125,
        [ProtoBuf.ProtoEnum(Name=@"Attr_powerValue", Value=126)]
        Attr_powerValue = 126,
        [ProtoBuf.ProtoEnum(Name=@"Attr_life", Value=1)]
        Attr_life = 1,
        [ProtoBuf.ProtoEnum(Name=@"Attr_minAtk", Value=2)]
        Attr_minAtk = 2,
        [ProtoBuf.ProtoEnum(Name=@"Attr_maxAtk", Value=3)]
        Attr_maxAtk = 3,
        [ProtoBuf.ProtoEnum(Name=@"Attr_phyDef", Value=4)]
        Attr_phyDef = 4,
        [ProtoBuf.ProtoEnum(Name=@"Attr_magDef", Value=5)]
        Attr_magDef = 5,
        [ProtoBuf.ProtoEnum(Name=@"Attr_dodge", Value=7)]
        Attr_dodge = 7,
        [ProtoBuf.ProtoEnum(Name=@"Attr_shot", Value=6)]
        Attr_shot = 6,
        [ProtoBuf.ProtoEnum(Name=@"Attr_GemAtt", Value=127)]
        Attr_GemAtt = 127
    }

    [ProtoBuf.ProtoContract(Name=@"GodEquipRefineType")]
    public enum GodEquipRefineType
    {
        /// <summary>
        /// Normal is 0, so an unset refine type reads as Normal.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"GodEquipRefineType_Normal", Value=0)]
        GodEquipRefineType_Normal = 0,
        [ProtoBuf.ProtoEnum(Name=@"GodEquipRefineType_Advance", Value=1)]
        GodEquipRefineType_Advance = 1
    }

    /// <summary>
    /// SameScreen is 1 and SameMap is 0, so default(HangArea) is SameMap, not the member listed
    /// first.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"HangArea")]
    public enum HangArea
    {
        [ProtoBuf.ProtoEnum(Name=@"HangArea_SameScreen", Value=1)]
        HangArea_SameScreen = 1,
        [ProtoBuf.ProtoEnum(Name=@"HangArea_SameMap", Value=0)]
        HangArea_SameMap = 0
    }

    /// <summary>
    /// Numbers: ItemInfo.atlasType 1 shows the pet lock (literal 1 in a dozen panels, EctypeIcon and
    /// PET_ICON in others).
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ItemAtlasType")]
    public enum ItemAtlasType
    {
        /// <summary>
        /// Several names share a number: PET_ICON, EctypeIcon and PET are all 1, and EQUIP_ICON and
        /// EQUIPICON are both 2. Comparison is by value, so any alias equals the others. ToString
        /// may return any one of the aliases, and a switch that lists two aliases as separate cases
        /// does not compile because their labels are the same constant.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"ITEM_ICON", Value=0)]
        ITEM_ICON = 0,
        [ProtoBuf.ProtoEnum(Name=@"PET_ICON", Value=1)]
        PET_ICON = 1,
        [ProtoBuf.ProtoEnum(Name=@"EQUIP_ICON", Value=2)]
        EQUIP_ICON = 2,
        [ProtoBuf.ProtoEnum(Name=@"MAGIC_ICON", Value=3)]
        MAGIC_ICON = 3,
        [ProtoBuf.ProtoEnum(Name=@"EctypeIcon", Value=1)]
        EctypeIcon = 1,
        [ProtoBuf.ProtoEnum(Name=@"PET", Value=1)]
        PET = 1,
        [ProtoBuf.ProtoEnum(Name=@"EQUIPICON", Value=2)]
        EQUIPICON = 2,
        [ProtoBuf.ProtoEnum(Name=@"TOKEN", Value=4)]
        TOKEN = 4
    }

    /// <summary>
    /// Free is 0, so a refresh request whose type was never set is read as a free refresh.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"RefreshRewardTaskType")]
    public enum RefreshRewardTaskType
    {
        [ProtoBuf.ProtoEnum(Name=@"RefreshRewardTaskType_Free", Value=0)]
        RefreshRewardTaskType_Free = 0,
        [ProtoBuf.ProtoEnum(Name=@"RefreshRewardTaskType_UseMoney", Value=1)]
        RefreshRewardTaskType_UseMoney = 1,
        [ProtoBuf.ProtoEnum(Name=@"RefreshRewardTaskType_Force", Value=2)]
        RefreshRewardTaskType_Force = 2
    }

    [ProtoBuf.ProtoContract(Name=@"RoleTransportType")]
    public enum RoleTransportType
    {
        /// <summary>
        /// Values run from 0 to 5 with no gaps, and Resource is 0, so an unset transport type reads
        /// as Resource.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_Resource", Value=0)]
        RoleTransportType_Resource = 0,
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_WorldBoss", Value=1)]
        RoleTransportType_WorldBoss = 1,
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_Monster", Value=2)]
        RoleTransportType_Monster = 2,
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_GuildBuildTask", Value=3)]
        RoleTransportType_GuildBuildTask = 3,
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_GuildGuardHome", Value=4)]
        RoleTransportType_GuildGuardHome = 4,
        [ProtoBuf.ProtoEnum(Name=@"RoleTransportType_Fly", Value=5)]
        RoleTransportType_Fly = 5
    }

    /// <summary>
    /// Numbers: the team instances' activity ids (TeamInstanceInfo.activeId) that KalimaTempleData reads for them (6 Kalima,
    /// 7 the temple); MiracleUIKalimaItem looks its card's instance up by them.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"SceneState")]
    public enum SceneState
    {
        /// <summary>
        /// Only 6 and 7 are declared, so any other number cast to this type is unnamed, including
        /// the default 0.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"SceneState_INSTANCE_KALIMA", Value=6)]
        SceneState_INSTANCE_KALIMA = 6,
        [ProtoBuf.ProtoEnum(Name=@"SceneState_INSTANCE_CASTLE", Value=7)]
        SceneState_INSTANCE_CASTLE = 7
    }

    /// <summary>
    /// Numbers: UIShopType 4 is the black shop (MiracleShopData, MiracleTaskMoveControl).
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"ShopType")]
    public enum ShopType
    {
        /// <summary>
        /// Vip is 0, so default(ShopType) is Vip. Black is 4, and 1 to 3 have no name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"Black", Value=4)]
        Black = 4,
        [ProtoBuf.ProtoEnum(Name=@"Vip", Value=0)]
        Vip = 0
    }

    [ProtoBuf.ProtoContract(Name=@"SkillDmgType")]
    public enum SkillDmgType
    {
        /// <summary>
        /// The values run from 0 to 10 without gaps. Miss is 0, so a damage result with no type set
        /// reads as a miss rather than as Normal, which is 9.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Miss", Value=0)]
        SkillDmgType_Miss = 0,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Ignore", Value=1)]
        SkillDmgType_Ignore = 1,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Lucky", Value=2)]
        SkillDmgType_Lucky = 2,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Excellent", Value=3)]
        SkillDmgType_Excellent = 3,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Critical", Value=4)]
        SkillDmgType_Critical = 4,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Blood", Value=5)]
        SkillDmgType_Blood = 5,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_IgnoreResist", Value=6)]
        SkillDmgType_IgnoreResist = 6,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Reflect", Value=7)]
        SkillDmgType_Reflect = 7,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Invalid", Value=8)]
        SkillDmgType_Invalid = 8,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Normal", Value=9)]
        SkillDmgType_Normal = 9,
        [ProtoBuf.ProtoEnum(Name=@"SkillDmgType_Cure", Value=10)]
        SkillDmgType_Cure = 10
    }

    [ProtoBuf.ProtoContract(Name=@"StoryInstancePassResult")]
    public enum StoryInstancePassResult
    {
        /// <summary>
        /// Grades rise with the number: None is 0, A is 1 and SSS is 4. Comparing two results
        /// numerically therefore orders them by grade, for example SS (3) &gt; S (2).
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"StoryInstancePassResult_None", Value=0)]
        StoryInstancePassResult_None = 0,
        [ProtoBuf.ProtoEnum(Name=@"StoryInstancePassResult_A", Value=1)]
        StoryInstancePassResult_A = 1,
        [ProtoBuf.ProtoEnum(Name=@"StoryInstancePassResult_S", Value=2)]
        StoryInstancePassResult_S = 2,
        [ProtoBuf.ProtoEnum(Name=@"StoryInstancePassResult_SS", Value=3)]
        StoryInstancePassResult_SS = 3,
        [ProtoBuf.ProtoEnum(Name=@"StoryInstancePassResult_SSS", Value=4)]
        StoryInstancePassResult_SSS = 4
    }

    /// <summary>
    /// Numbers: InstanceType_None is the unset value.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"InstanceType")]
    public enum InstanceType
    {
        /// <summary>
        /// The numbering is contiguous from 0 to 6, even though None is listed fifth, so order of
        /// declaration says nothing about value.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_Activity", Value=1)]
        InstanceType_Activity = 1,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_Melee", Value=2)]
        InstanceType_Melee = 2,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_PVP", Value=3)]
        InstanceType_PVP = 3,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_Team", Value=4)]
        InstanceType_Team = 4,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_None", Value=0)]
        InstanceType_None = 0,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_Pandora", Value=5)]
        InstanceType_Pandora = 5,
        [ProtoBuf.ProtoEnum(Name=@"InstanceType_Story", Value=6)]
        InstanceType_Story = 6
    }

    /// <summary>
    /// Numbers: the coinType currency ids (GetRoleCurrencyOrItem: 1 ticket, 2 cyanite, 3 coin).
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"GameResType")]
    public enum GameResType
    {
        /// <summary>
        /// No member is 0, so default(GameResType) is an unnamed value and Enum.IsDefined returns
        /// false for it.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"GameCoin", Value=3)]
        GameCoin = 3,
        [ProtoBuf.ProtoEnum(Name=@"Cyanite", Value=2)]
        Cyanite = 2,
        [ProtoBuf.ProtoEnum(Name=@"Ticket", Value=1)]
        Ticket = 1
    }

    // The market's kinds of goods: MarketInfo.marketType, MarketEntry.type and MarketTradeRecord.type read 1 as an item.
    [ProtoBuf.ProtoContract(Name=@"MarketType")]
    public enum MarketType
    {
        [ProtoBuf.ProtoEnum(Name=@"MARKET_ITEM", Value=1)]
        MARKET_ITEM = 1
    }

    [ProtoBuf.ProtoContract(Name=@"ProtoShopType")]
    public enum ProtoShopType
    {
        /// <summary>
        /// ShopType also uses 0 for a member, but this is a separate type. A cast between the two
        /// maps by number alone, so (ShopType)ProtoShopType.BIGTALENTSHOP yields ShopType.Vip.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"BIGTALENTSHOP", Value=0)]
        BIGTALENTSHOP = 0,
        [ProtoBuf.ProtoEnum(Name=@"ONCEAWEEKBTLHONOR", Value=1)]
        ONCEAWEEKBTLHONOR = 1
    }

    /// <summary>
    /// Numbers: animation state ids like StateTransType; TRANSFORM_1 to TRANSFORM_8 are a contiguous block
    /// after the others.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"E_ANIM_STATE_TYPE")]
    public enum E_ANIM_STATE_TYPE
    {
        /// <summary>
        /// Only the endpoints 70 and 77 are declared, so the six states between them exist only as
        /// arithmetic or casts. For example, E_ANIM_STATE_TYPE_TRANSFORM_1 + 3 is 73, which has no
        /// name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"E_ANIM_STATE_TYPE_TRANSFORM_1", Value=70)]
        E_ANIM_STATE_TYPE_TRANSFORM_1 = 70,
        [ProtoBuf.ProtoEnum(Name=@"E_ANIM_STATE_TYPE_TRANSFORM_8", Value=77)]
        E_ANIM_STATE_TYPE_TRANSFORM_8 = 77
    }

    [ProtoBuf.ProtoContract(Name=@"GOD_EQUIP_OCCUPATION_TYPE")]
    public enum GOD_EQUIP_OCCUPATION_TYPE
    {
        /// <summary>
        /// The values start at 1, so a zero occupation from an unset field matches none of the
        /// three.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"GEOT_WAR", Value=1)]
        GEOT_WAR = 1,
        [ProtoBuf.ProtoEnum(Name=@"GEOT_Master", Value=2)]
        GEOT_Master = 2,
        [ProtoBuf.ProtoEnum(Name=@"GEOT_Assassin", Value=3)]
        GEOT_Assassin = 3
    }

    [ProtoBuf.ProtoContract(Name=@"CONST_ENUMS")]
    public enum CONST_ENUMS
    {
        /// <summary>
        /// The two members take 0 and 1, so the default value is SpecialConst_WorldMapNotice.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"SpecialConst_WorldMapNotice", Value=0)]
        SpecialConst_WorldMapNotice = 0,
        [ProtoBuf.ProtoEnum(Name=@"demarcation", Value=1)]
        demarcation = 1
    }

    /// <summary>
    /// Numbers: ItemInfo.type 1 is equipment.
    /// </summary>
    [ProtoBuf.ProtoContract(Name=@"EGsdItemType")]
    public enum EGsdItemType
    {
        [ProtoBuf.ProtoEnum(Name=@"TypeEquip", Value=1)]
        TypeEquip = 1
    }

    [ProtoBuf.ProtoContract(Name=@"TeamMemberState")]
    public enum TeamMemberState
    {
        /// <summary>
        /// TmpLeave is the only member and is 0, so every unset member state reads as TmpLeave.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name=@"TeamMemberState_TmpLeave", Value=0)]
        TeamMemberState_TmpLeave = 0
    }

    [ProtoBuf.ProtoContract(Name=@"FriendChatType")]
    public enum FriendChatType
    {
    }

    /// <summary>
    /// Numbers: function-push id of LuoLan (MiracleAllienceData.GetLuoLanOpenDay checks IsFuncPush(354)).
    /// </summary>
    public static class PushManager
    {
    	/// <summary>
    	/// Because this is a const, its number is copied into each call site at compile time. A
    	/// change here reaches other assemblies only after they are rebuilt.
    	/// </summary>
    	public const int LUOLAND = 354;
    }
}
