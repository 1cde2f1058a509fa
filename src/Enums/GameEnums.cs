public enum ActivityID
{
	ActivityID_DevilInstance = 0,
	ActivityID_BloodInstance = 1,
	ActivityID_TreasureInstance = 2
}

public enum ActivityTemplateType
{
	CommonRank_LV = 0,
	LvOpenRank = 1
}

/// <summary>
/// Numbers: monster skill states attack1..attack8 give animator Skill 1..8 like
/// StateTransType.Skill1..Skill8.
/// </summary>
public enum AnimatorStateType
{
	AnimatorStateType_attack1 = (int)StateTransType.Skill1,
	AnimatorStateType_attack8 = (int)StateTransType.Skill8
}

public enum AtlasType
{
	ATLAS_GRAY = 0,
	ATLAS_NORMAL = 1
}

public enum AttackFlag
{
	AttackFlag_EnemyBoss = 0,
	AttackFlag_EnemyMonster = 1,
	AttackFlag_EnemyElite = 2
}

/// <summary>
/// Numbers: PlayerPrefs "_selecttargettype" (default 0) is cast to it; MiracleUIGame turns on
/// targetToggles[0..3] for Default, Player, Boss, Monster.
/// </summary>
public enum AttackSelectTargetType
{
	Target_Boss = 2,
	Target_Default = 0,
	Target_Monster = 3,
	Target_Player = 1
}

/// <summary>
/// Numbers: cast from the PK-mode messages; MiracleUIHead.SetAtkMode shows language tips 429..434 for
/// Peace, Self, Alliance, Team, All, Camp (429 + mode), and 0 (an unset pkType) is peace.
/// </summary>
public enum AttackType
{
	AttackType_Peace = 0,
	AttackType_Self = 1,
	AttackType_Camp = 5,
	AttackType_Alliance = 2,
	AttackType_All = 4,
	AttackType_Team = 3
}

/// <summary>
/// Numbers: a suit attribute id that names a skill, not an attribute: after the last AttrType id.
/// </summary>
public enum AttributeEnglishType
{
	SkillAttr = 123
}

/// <summary>
/// Numbers: the auction activity ids; GetActiveNameID lists them in this order and 0 is "no sub class"
/// (MiracleTradeMarket, SetAuType casts the sub-class index).
/// </summary>
public enum AuctionActiveType
{
	AuctionActiveType_GuildBoss = 1,
	AuctionActiveType_GuildInstance = 2,
	AuctionActiveType_Kundun = 3,
	AuctionActiveType_GuildManor = 4,
	AuctionActiveType_LuoLanIns = 5,
	AuctionActiveType_DragonFightIns = 6
}

/// <summary>
/// Numbers: SetAuType: main class button 1 is SOUL, the others ITEM; the default class is Equip (0).
/// </summary>
public enum AuctionClass
{
	集市中心 = 3,
	AuctionClass_Equip = 0,
	SOUL = 1,
	ITEM = 2
}

public enum BaseAttrType
{
	BaseAttrType_Cons = 0,
	BaseAttrType_Dext = 1,
	BaseAttrType_Inte = 2,
	BaseAttrType_Stre = 3
}

public enum BattleQualityType
{
	Low = 0,
	Middle = 1,
	High = 2
}

/// <summary>
/// Numbers: InitRoleInfo reads text[1] (guild) and text[2] (name); the camp entry follows.
/// </summary>
public enum BloodTextIndex
{
	BLOOD_INDEX_CAMP = 3
}

public enum BuffEffectType
{
	BuffEffectType_ChangeToMonster = 0,
	BuffEffectType_ChgKillMonsterExpTeam = 1
}

public enum ButtonDealType
{
	ButtonDealType_None = 0,
	ButtonDealType_Tips = 1,
	ButtonDealType_Show = 2,
	ButtonDealType_Gray = 3
}

/// <summary>
/// Numbers: camp ids are 5 and 6, the only camps the PvP code knows (MiracleGameManager reads colours
/// for 5 and 6); which of the two is which no code shows.
/// </summary>
public enum CampTYpe
{
	Camp_CampFuMo = 5,
	Camp_CampTianShi = 6
}

public enum ChatDate
{
	ChatDate_None = 0,
	ChatDate_CurrentDay = 1,
	ChatDate_SameDay = 2
}

public enum ChatFromType
{
	ChatFromType_Self = 0,
	ChatFromType_Friend = 1
}

public enum ChouWu_Setting
{
	White = 0,
	Green = 1,
	Purple = 2,
	Diamond = 3,
	Wing = 4,
	Drugs = 5,
	Money = 6,
	Other = 7
}

/// <summary>
/// Numbers: MiracleUIShopItemInfo.BtnOpen: UIBtn holds Buy, Use, Sell and shows UIBtn[(int)type - 1].
/// </summary>
public enum ClickEvtType
{
	EvtType_Sell = 3,
	EvtType_Buy = 1,
	EvtType_Use = 2
}

public enum ConstDefineId
{
	PayforReliveOutBattle = 0
}

public enum ConstType
{
	CONST_TYPE_RMB_TO_DIAMOND = 473,
	C_GM_TIME = 1
}

public enum CoordType
{
	CoordType_Self = 0,
	CoordTyoe_Camera = 1,
	CoordType_World = 2
}

public enum CoreConstEnum
{
	SERVER_TIMEOUT = 0
}

/// <summary>
/// Numbers: currency ids of MiracleHeroRole.GetRoleCurrencyOrItem: 1 ticket, 2 cyanite, 3 coin, 4 star,
/// 5 magic cyanite, 6 guild contribution, 10 exp; element follows soul (11), as in DtoBaseAttr.
/// </summary>
public enum CurrencyType
{
	CurrencyType_Ticket = 1,
	CurrencyType_Cyanite = 2,
	CurrencyType_Coin = 3,
	CurrencyType_Star = 4,
	CurrencyType_MagCyanite = 5,
	CurrencyType_GuildContri = 6,
	CurrencyType_Element = 12,
	Coin = 3,
	CURRENCY_CYANITE = 2,
	CURRENCY_TICKET = 1,
	CurrencyType_Exp = 10
}

public enum DirectionType
{
	Direction_Pos = 0
}

public enum DirtyChangeType
{
	DirtyChangeType_Mail = 0,
	DirtyChangeType_Session = 1,
	DirtyChangeType_Chat = 2
}

public enum DownLoadTaskType
{
	Task_Common = 0,
	Task_UI = 1
}

public enum EConstData
{
	medIcInegap = 0
}

/// <summary>
/// Numbers: limitType 0 means no join condition (MiracleHeroAllience.NeedCondition).
/// </summary>
public enum EGuildLimitType
{
	GULT_NO = 0
}

/// <summary>
/// Numbers: consumeEntry.flag: 0 is the open entry, the invited one is tested after it.
/// </summary>
public enum EInvitationModel
{
	CHS_INVITATE = 1
}

public enum ENERGYTYPE
{
	LIFE = 0,
	MAGIC = 1
}

/// <summary>
/// Numbers: ComMaxCoinExp id that is no currency.
/// </summary>
public enum EUnitType
{
	EUT_NONE = 0
}

public enum EnterInteractionUIType
{
	From_BlackList = 0,
	From_None = 1,
	From_Team = 2,
	From_Chat = 3,
	From_Scene = 4,
	From_Friend = 5,
	From_Enemy = 6
}

public enum EnumOperateCode
{
	Petassisthelp = 560001000
}

/// <summary>
/// Numbers: pet steps: MiracleUIPetCombination tests step from Step1 to Step5; UnLockStepNum_Five is 5.
/// </summary>
public enum EnumPetStep
{
	Step0 = 0,
	Step1 = 1,
	Step2 = 2,
	Step3 = 3,
	Step4 = 4,
	Step5 = 5
}

/// <summary>
/// Numbers: pet potential colour 1 is white (MiracleUIPetPreview).
/// </summary>
public enum EnumQualityColor
{
	WHITE = 1
}

public enum EnumSkillType
{
	Assist = 0
}

/// <summary>
/// Numbers: item position ids of EquipBaseInfo.position: ToolHelper.BodyEquip switches list them in this order;
/// position 3 is two-handed ("position == 3 ? 2 : 1"), and 1, 2, 3, 11 are the weapon slots placed flat
/// on the ground. EquipPos_Shining, the wing, is no item position: the bag shows the wing in the body cell of
/// BodyPosition_Wing (10).
/// </summary>
public enum EquipPos
{
	EquipPos_Ring = 10,
	EquipPos_HandAll = 11,
	EquipPos_HandLeft = 1,
	EquipPos_HandRight = 2,
	EquipPos_HandDouble = 3,
	EquipPos_Head = 4,
	EquipPos_Armor = 5,
	EquipPos_Leg = 6,
	EquipPos_Gauntlets = 7,
	EquipPos_Shoot = 8,
	EquipPos_Neck = 9,
	EquipPos_HandLeftToRight = 12,
	EquipPos_HandRightToLeft = 13,
	EquipPos_Shining = 10
}

/// <summary>
/// Numbers: item type 1 is equipment (MiracleUIRebackBag); the other two are ItemColor qualities.
/// </summary>
public enum EquipType
{
	Type_Equip = 1,
	Type_Orange = 9,
	Type_Blue = 3
}

public enum ErrorId
{
	refreshReady = 0
}

public enum EventType
{
	EventType_Monster = 0,
	EventType_DailyQuest = 1,
	EventType_ADDailyQuest = 2,
	EventType_WeeklyQuest = 3,
	EventType_RunOldDemon = 4,
	EventType_ManorKDboss = 5,
	EventType_DailyRealmSuppression = 6,
	EventType_DarkWorldFight = 7,
	EventType_UnionTask = 8,
	EventType_UnionParty = 9,
	EventType_GuildGuardHome = 13,
	EventType_HghLadder = 11,
	EventType_HecateLadder = 12,
	EventType_BuZhCarvan = 10,
	EventType_MonarchWar = 14,
	EventType_ManorWar = 15,
	EventType_HighLadderMatch = 16,
	EventType_SingleDomainMatch = 17,
	EventType_KaLiMaTempleEvent = 18,
	EventType_LouLanAltar = 19,
	EvnetBeautyContest = 20
}

public enum ExchangeSrcType
{
	ExchangeSrcType_Normal = 0,
	ExchangeSrcType_RolePanel = 1
}

public enum ExtraActivityEnum
{
	TreasureInstance = 0,
	KiLaMa = 1,
	JJC = 2
}

/// <summary>
/// Numbers: attribute ids as AttrType (the seven base stats).
/// </summary>
public enum FIGHT_PROPERTY
{
	FIGHT_PROPERTY_HPMAX = 1,
	FIGHT_PROPERTY_PHYATT_MIN = 2,
	FIGHT_PROPERTY_PHYATT_MAX = 3,
	FIGHT_PROPERTY_PHYDEF = 4,
	FIGHT_PROPERTY_MAGDEF = 5,
	FIGHT_PROPERTY_HITRATE = 6,
	FIGHT_PROPERTY_DODGERATE = 7
}

public enum FashionType
{
	FashionType_Delete = 0,
	FashionType_Add = 1,
	FashionType_Renew = 2
}

public enum FightAttrType
{
	STRE = 0,
	DEXT = 1,
	CONS = 2,
	INTE = 3
}

public enum FunctionIndex
{
	Emply = 0
}

public enum FunctionType
{
	Manor = 0,
	FunctionCircusKaliMa = 1,
	FunctionCityWar = 2,
	FunctionLotto = 3,
	FunctionAuction = 4
}

public enum GOD_EQUIP_POS_TYPE
{
	GEPT_HELMET = 0,
	GEPT_JIEZHI = 1,
	GEPT_ARMGUARD = 2,
	GEPT_FASHIONCOAT = 3,
	GEPT_GLOVES = 4,
	GEPT_NECKLACE = 5,
	GEPT_SHOES = 6,
	GEPT_WINGS = 7
}

public enum GemEquipPos
{
	Head = 0,
	Neck = 1,
	Armor = 2,
	Hand = 3,
	LeftHand = 4,
	RightHand = 5,
	LeftRing = 6,
	RightRing = 7,
	Leg = 8,
	Shoot = 9
}

public enum GodEquipActivateAttrType
{
	GEATTRT_LOCKD = 0
}

/// <summary>
/// Numbers: item ids of GetRoleCurrencyOrItem: 3 coin, 10 exp.
/// </summary>
public enum GoodType
{
	EItemUID_GOLD = 3,
	EItemUID_EXP = 10
}

/// <summary>
/// Numbers: GuildBuildingInfo ids, which the code also casts to this type: 1 is the main hall (the building panel's
/// selectID 1); the upgrade panel lists 1, 2, 4, 5, 7 and 8 and hides 8 with the runes (the rune workshop); the rest in
/// the order of the building panel's buttons.
/// </summary>
public enum GuildBuildingType
{
	GuildBuildingType_MainHall = 1,
	GuildBuildingType_MoneyStore = 2,
	GuildBuildingType_Shop = 3,
	GuildBuildingType_WeaponMakingShop = 4,
	GuildBuildingType_ArmorMakingShop = 5,
	GuildBuildingType_Technology = 7,
	GuildBuildingType_RuneShop = 8
}

/// <summary>
/// Numbers: GuildContribution ids, which the donate panel reads as this type: 3 is the diamond donation (its log and
/// record, contrId 3), 2 the cyanite one.
/// </summary>
public enum GuildContrType
{
	GuildContrType_Diamond = 3,
	GuildContrType_Cyanite = 2
}

/// <summary>
/// Numbers: CmdGuildOperateReq.optType; the code also sends 1 (new name), 2 (notice), 3 (join condition on/off), 7 (invite),
/// 8 (answer to a request), 12, 13 and 17 (published notice) as plain numbers, so these take the numbers it leaves free.
/// </summary>
public enum GuildOperateType
{
	GuildOperateType_leaveOrDismiss = 4,
	GuildOperateType_giveUpMaster = 5,
	GuildOperateType_doConditionLimit = 6,
	GuildOperateType_kickOut = 9,
	GuildOperateType_adjust = 10,
	GuildOperateType_reject = 11
}

public enum GuildPartyState
{
	GuildPartyState_Close = 0,
	GuildPartyState_QuizeEnd = 1,
	GuildPartyState_Open = 2,
	GuildPartyState_QuizStart = 3
}

/// <summary>
/// Numbers: position ids in hundreds: CanAbandomLeader looks for 400 (the leader);
/// GuildLevelInfo.positionNum lists "400#1|300#2".
/// </summary>
public enum GuildPosition
{
	GuildPosition_Normal = 100,
	GuildPosition_DeputyLeader = 300,
	GuildPosition_Presbyter = 200,
	GuildPosition_Owner = 400
}

public enum GuildSortType
{
	GuildSortType_Power = 0,
	GuildSortType_LimitLevel = 1,
	GuildSortType_Level = 2
}

/// <summary>
/// Numbers: hang task ids: MiracleHangerControl gives tasks 1, 4 and 5 a second option, which
/// MiracleUIHangerSetting shows for reward, devil and blood; the ids run in the order of both lists.
/// </summary>
public enum HangerType
{
	ReWardTask = 1,
	CaravanTask = 2,
	HungtingTask = 3,
	DevilInstance = 4,
	BloodInstance = 5,
	TreasureInstance = 6,
	BattleAncientInstance = 7,
	PagodaInstance = 8,
	MainTask = 9,
	SingleInstance = 10,
	KiLaMa = 11,
	JJC = 12,
	Worship = 13,
	Hang = 14
}

public enum HeadIconUnlockType
{
	HeadIconUnlockType_None = 0,
	HeadIconUnlockType_Init = 1,
	HeadIconUnlockType_Item = 2,
	HeadIconUnlockType_Level = 3,
	HeadIconUnlockType_OccpationUpgrade = 4
}

public enum HeroNameColor
{
	HeroNameColor_Pink = 0,
	HeroNameColor_Red = 1
}

public enum HitPointType
{
	HitPointType_Host = 0,
	HitPointType_Target = 1
}

/// <summary>
/// Numbers: atlasType 1 shows the pet lock.
/// </summary>
public enum ICONTYPE
{
	petFace = 1
}

/// <summary>
/// Numbers: LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
/// </summary>
public enum ITEMCOLOR
{
	WHITE = 99000500,
	GREEN = 99000501,
	BLUE = 99000502,
	PURPLE = 99000503
}

/// <summary>
/// Numbers: story instance modes after normal (1): 2 and 3 (MiracleInstanceEnter).
/// </summary>
public enum InstanceDifficultyType
{
	Difficulty = 2,
	Hell = 3
}

public enum ItemApperType
{
	ITEM_APPER_EQUIP = 0
}

/// <summary>
/// Numbers: currency item ids: ticket 1, cyanite 2, coin 3.
/// </summary>
public enum ItemCoinShopType
{
	itemcoin_ticket = 1,
	itemcoin_cyanite = 2,
	itemcoin_coin = 3
}

/// <summary>
/// Numbers: item quality: colour 1 is white (quality frames hidden for 1), 2 green, then blue, purple,
/// gold; 8, 9 and 12 glow (MiracleUISpawnPool), Samsung (three star) and AngelWeapon get their own
/// sprite and effect.
/// </summary>
public enum ItemColor
{
	ItemColor_White = 1,
	ItemColor_Green = 2,
	ItemColor_Star_1 = 6,
	ItemColor_Star_2 = 7,
	ItemColor_None = 0,
	ItemColor_Blue = 3,
	ItemColor_Purple = 4,
	Item_White = 1,
	Item_Green = 2,
	Item_Blue = 3,
	Item_Purple = 4,
	ItemColor_Samsung = 8,
	ItemColor_AngelWeapon = 12,
	ItemColor_Star_3 = 8,
	ItemColor_Gold = 5,
	ItemColor_Orange = 9,
	ItemColor_Angel = 10
}

public enum ItemEffectType
{
	ItemEffectType_PVPInsAddJoinTimes = 0,
	ItemEffectType_ActivityInsAddJoinTimes = 1,
	ItemEffectType_AddHorseSkin = 2,
	ItemEffectType_LevelBreakThough = 3,
	ItemEffectType_FillFirstAid = 4,
	ItemEffectType_AddPet = 5,
	ItemEffectType_HorseIdentify = 6,
	ItemEffectType_AddOfflineTime = 7,
	ItemEffectType_AddCharmDressTime = 8
}

public enum ItemLinKType
{
	Link_Enhance = 0,
	Link_Append = 1,
	Link_ReAttr = 2,
	Link_Refine = 3,
	Link_ExrRefine = 4,
	Link_SpecialRefine = 5,
	Link_WingType = 6,
	Link_PetSkill = 7,
	Link_PetPower = 8,
	Link_Combine = 9,
	Link_EmoSquare = 10,
	Link_BloodSquare = 11,
	Link_PlayerSkill = 12,
	Link_PetAttr = 13,
	Link_OnlinePractice = 14,
	Link_HorseAttrUI = 15,
	Link_HorseAdvance = 16,
	Link_HorseWash = 17,
	Link_GuildContri = 18,
	Link_Honor = 19,
	Link_ReName = 20,
	Link_ResetPoint = 21,
	Link_Setting = 22,
	Link_Lotto = 23,
	Link_DailyActive = 24,
	Link_CrossRealm = 25,
	Link_GodOfWing = 26,
	Link_CollectionCard = 27,
	Link_AllenceChangName = 28,
	Link_Hallow = 29,
	Link_HeadPortiait = 30,
	Link_MeiLanBook = 31,
	Link_GodEquip = 32,
	Link_Sheild = 33,
	Link_Rune = 34,
	Link_Talent = 35,
	Link_Suit = 36,
	Link_Transformer = 37,
	Link_TransformerUpStar = 38,
	Link_TransformerSkin = 39
}

/// <summary>
/// Numbers: ItemInfo.type: 1 is equipment everywhere; the panels switch in the order Equip, Material,
/// Consume, Currency, PetSkillBook, Pandora; type 4 counts as coin (MiracleUIHorseEquipInfo) and type 6
/// with useType 19 is the Pandora item (MiraclePandoraReward).
/// </summary>
public enum ItemType
{
	ItemType_Equip = 1,
	ItemType_Material = 2,
	ItemType_Consume = 3,
	ItemType_Currency = 4,
	ItemType_PetSkillBook = 5,
	ItemType_Pandora = 6,
	ItemTypeSuit = 9,
	ItemTypeWingEffect = 10,
	ItemTypeUnderFootEffect = 11,
	ItemTypeCharm = 12,
	MONSTER_SOUL = 13,
	ItemType_Gem = 7,
	IngoreItem = 14,
	ItemType_None = 0,
	ItemType_Rune = 8,
	ItemType_Null = -1
}

/// <summary>
/// Numbers: atlasType 1 shows the pet lock.
/// </summary>
public enum Itemtype_Tag
{
	atlas_petequipmnet = 1
}

/// <summary>
/// Numbers: LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
/// </summary>
public enum LANGUAGE
{
	tempbag_empty = 99000400,
	BACKPACK_DIS_SUC = 99000401,
	BACKPACK_EQUIP_NOTEMPTY = 99000402,
	backpack_failed_hp_max = 99000403,
	backpack_failed_mp_max = 99000404
}

/// <summary>
/// Numbers: language id in the name; the others are LanguageInfo and SurfaceLanInfo ids apart from the ids the
/// code names itself (1, 2, 3...).
/// </summary>
public enum LangType
{
	LANG_LIXKAL_GOIN_BATTLE_WILL_BE_AUTO_EXIT_PARTY = 99000200,
	LANG_UNHAS_ALLIANCE_TIP = 99000201,
	LANG_033014 = 33014,
	LANG_FIRST_GABRIELREWARD_TIME_LIMIT = 99000202,
	LANG_COMINGSOON = 99000203,
	LANG_TIMELEFT = 99000204,
	LANG_UNIONBATTLE_SPECIAL_INVITE_INTO = 99000205,
	LANG_FINISH_WATI_TIM = 99000206,
	LANG_FINISH = 99000207
}

public enum LanguageEnum
{
	OneKey = 0,
	MailIsSureToGetAllItem = 1,
	Delete = 2,
	GetAttchment = 3
}

/// <summary>
/// Numbers: LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
/// </summary>
public enum LanguageIdEnum
{
	TIP_SURE_SINGLE_INSTANCE = 99000300,
	TIPS_EVENT_TIMES_NOT_ENOUGH = 99000301,
	READY = 99000302,
	TIPS_HUODONGFUBEN_TICKET = 99000303
}

/// <summary>
/// Numbers: Unity layer 5 is the UI layer (comments in MiracleUIPetQualificationPanel and
/// MiracleUIAllienceRuneBuildControl).
/// </summary>
public enum Layer
{
	UI = 5
}

public enum MaterialFuncType
{
}

/// <summary>
/// Numbers: ID_CmdVipDailyGiftDataNtf is the daily-gift notify that MiracleGlobal registers as
/// ProtoDef.DailyGiftDataNtf 6407 (same handler OnCmdDailyGiftDataNtf); its request is 6406. The death tips' texts are
/// LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
/// </summary>
public enum MessageID
{
	tipsScoreNotEnough = 99000100,
	tipsBackToRevive = 99000101,
	tipsBackTimeToRevive = 99000102,
	tipsAutoBackToRevive = 99000103,
	InsPos = 99000104,
	InsPosTime = 99000105,
	InsPosReliveTime = 99000106,
	tipsKilledBy = 99000107,
	tipsFreetime = 99000108,
	tipsRevive = 99000109,
	ID_CmdVipDailyGiftDataNtf = 6407,
	ID_CmdVipDailyGiftDataReq = 6406
}

/// <summary>
/// Numbers: MiralceUIAuctionHouseManager.CurShowType: 1 is the listing (default), 3 the trade record
/// with its pages.
/// </summary>
public enum MiracleAuctionType
{
	记录 = 3,
	展示盘 = 1
}

public enum MiracleEventItemInfoType
{
	MiracleEventInfo = 0,
	None = 1,
	ImprisonedIslandInfo = 2
}

/// <summary>
/// Numbers: MonsterInfo type 8 is the one with a mercenary owner (pets).
/// </summary>
public enum MiracleMonsterType
{
	MonsterType_Pet = 8
}

/// <summary>
/// Numbers: passed to ComMaxCoinExp as the bound-gold id, like RewardType.REWARD_TYPE_BINDGOLD.
/// </summary>
public enum MiraclePropertyEnum
{
	GoldBind = 10
}

/// <summary>
/// Numbers: switch over the 0-based list position i (the label shows i + 1).
/// </summary>
public enum MiracleRankEnum
{
	First = 0,
	Sec = 1,
	Third = 2
}

/// <summary>
/// Numbers: language ids in the names.
/// </summary>
public enum MiracleTextIDEnum
{
	ID_20003 = 20003,
	ID_5450 = 5450,
	ID_5449 = 5449
}

/// <summary>
/// Numbers: MonsterInfo.type: 1 normal, 2 elite, 3 and 6 boss-like (MiraclePlayerHangController
/// priorities), 4 summon and 5 bullet (MiracleGlobal.SummonEffect.cs handles type 4 as summon, 5 as bullet), 8 the
/// mercenary/pet type (MiracleHudInfo); the rest follow.
/// </summary>
public enum MonsterType
{
	MonsterType_Summon = 4,
	MonsterType_Fly = 5,
	MonsterType_IllusionBoss = 7,
	MonsterType_Boss = 3,
	MonsterType_Jingying = 2,
	MonsterType_Monster = 1,
	MonsterType_SHABI = 9,
	MonsterType_WorldBoss = 6,
	FriendshipMonster = 10
}

/// <summary>
/// Numbers: the states the in-client server (src/ClientServer) sends a story guide: 1 shown, 2 done.
/// </summary>
public enum NTFGuideState
{
	NTF_GUIDE_REGISTERED = 1,
	NTF_GUIDE_FINISHED = 2
}

public enum NewGuideConditionType
{
	MonsterDie = 0,
	InstansEnd = 1,
	Accept = 2,
	Perform = 3,
	Level = 4,
	CompleteAimGuideNone = 5,
	CompleteAimGuide = 6,
	CommitTranfer = 7,
	None = 8,
	ClickTask = 9
}

public enum NewGuideType
{
	Function = 0,
	Skill = 1,
	None = 2,
	NormalTips = 3
}

/// <summary>
/// Numbers: occupation ids of the hero (1-3 swordsman, 4-6 archer, 7-9 wizard), as OccupationType.
/// </summary>
public enum OCC
{
	OT_WAR_Chimmy = 1,
	OT_WAR_Chimmy1 = 2,
	OT_WAR_Chimmy2 = 3,
	OT_MASTER_Chimmy = 7,
	OT_MASTER_Chimmy1 = 8,
	OT_MASTER_Chimmy2 = 9,
	OT_Assassin_Chimmy = 4,
	OT_Assassin_Chimmy1 = 5,
	OT_Assassin_Chimmy2 = 6
}

/// <summary>
/// Numbers: MiracleUIOccRes: the list position is the value; processCamp == roleCamp gives 1 (friend),
/// else 2.
/// </summary>
public enum OccResCamp
{
	Neutral = 0,
	Friend = 1,
	Enemy = 2
}

/// <summary>
/// Numbers: occupation 0 is none; the three base classes are 1, 4 and 7.
/// </summary>
public enum OccupationID
{
	OCCUPATION_NONE = 0,
	OCCUPATION_WARRIOR = 1,
	OCCUPATION_HUNTER = 4,
	OCCUPATION_GUARDIAN = 7
}

/// <summary>
/// Numbers: occupation ids: 1-3 swordsman, 4-6 archer, 7-9 wizard (MiracleTaskMoveControl picks the
/// swordman/archer/wizard rewards by them).
/// </summary>
public enum OccupationType
{
	Occupation_None = 0,
	Occupation_Base = 10,
	Occupation_Swardman_Base = 1,
	Occupation_Wizerd_Base = 7,
	Occupation_Archer_Base = 4,
	Occupation_Swardman_Rider = 2,
	Occupation_Swardman_Demon = 3,
	Occupation_Archer_Expert = 5,
	Occupation_Archer_Holy = 6,
	Occupation_Wizerd_Element = 8,
	Occupation_Wizerd_Magus = 9
}

public enum OpenPanelType
{
	Item = 0,
	Shop = 1
}

public enum Paging
{
	Suit = 0,
	Enchant = 1
}

public enum PassiveSkillType
{
	PassiveSkillType_Occupation = 0,
	PassiveSkillType_Proactive = 1,
	PassiveSkillType_Passivity = 2,
	PassiveSkillType_Shield = 3
}

public enum PassiveSkillUnlockType
{
	PassiveSkillUnlockType_OccGrade = 0
}

public enum PetSkillEffectType
{
}

public enum ProgressInteractType
{
	ProgressInteractType_CollectHorse = 0,
	ProgressInteractType_CollectTask = 1,
	ProgressInteractType_TreasureBox = 2,
	ProgressInteractType_IdentityHorse = 3
}

public enum RVBorderType
{
	SILVER = 0
}

public enum RedPacketRecordType
{
	RPRT_SEND_RECORD = 0,
	RPRT_GET_RECORD = 1
}

public enum RedPacketState
{
	RPS_FINISH = 0,
	RPS_CREATING = 1,
	RPS_DOING = 2,
	RPS_END = 3
}

public enum RefreshType
{
	TeamPlatform = 0,
	TeamNearTeam = 1,
	TeamNearPlayer = 2
}

public enum ReliveType
{
	FreeRelive = 0,
	NoSynthesisRelive = 1,
	NoneCondticionRelive = 2,
	BackRelive = 3,
	InsPos = 4,
	LuoLanPos = 5,
	TimeRelive = 6,
	BattleRelive = 7
}

/// <summary>
/// Numbers: ComMaxCoinExp is called with item id 3 for coin
/// (MiracleWelfareNeuServerOpenServerWingLeadBroad).
/// </summary>
public enum RewardType
{
	REWARD_TYPE_GOLD = 3,
	REWARD_TYPE_BINDGOLD = 10
}

public enum SAWAKU_TYPE
{
	SYS_SPC_SERVER = 0,
	SYS_NEW_MARKET = 1,
	SYS_NEW_LUCK_CIRCLE = 3
}

public enum SameMapHangType
{
	SameMapHangType_Chase = 0,
	SameMapHangType_Point = 1,
	SameMapHangType_ChaseBack = 2
}

/// <summary>
/// Types of SDKController.ChargeDic's entries: 1 the plain diamond packs of the recharge page.
/// </summary>
public enum SdkChargeType
{
	Charge = 1
}

public enum SelectTargetType
{
	Target_Null = 0,
	Target_Red = 1,
	Target_Yellow = 2,
	Target_Green = 3
}

/// <summary>
/// Numbers: MiracleUISetting: the toggle array index is the SetPage value (BtnNum01..05).
/// </summary>
public enum SetPage
{
	System = 0,
	Game = 1,
	Hang = 2,
	Message = 3,
	Hanger = 4
}

public enum SkillAttackRangeType
{
	SkillAttackRangeType_Lock = 0,
	SkillAttackRangeType_Sector = 1,
	SkillAttackRangeType_Circle = 2,
	SkillAttackRangeType_Rectangle = 3,
	SkillAttackRangeType_None = 4
}

public enum SkillComboType
{
}

public enum SkillDelayType
{
	SkillDelayType_None = 0,
	SkillDelayType_Circle = 1,
	SkillDelayType_Spread = 2
}

public enum SkillMoveDirectionType
{
	SkillMoveDirectionType_None = 0,
	SkillMoveDirectionType_Left = 1,
	SkillMoveDirectionType_Right = 2,
	SkillMoveDirectionType_Forward = 3,
	SkillMoveDirectionType_Back = 4
}

public enum SkillTriggerType
{
	SkillTriggerType_Role = 0,
	SkillTriggerType_Buff = 1,
	SkillTriggerType_Skill = 2
}

/// <summary>
/// Numbers: animation state ids of SkillInfo/StateTransInfo: MiracleGlobal.SkillMessages.cs tests 36..43 for
/// Skill1..Skill8 and the animator Skill parameter is the value minus 35; Attack1..5, Atk1..5, Jump1..8
/// and stateTrans_6_skill_1..8 must each be contiguous (the code adds offsets to the first); the skills of the
/// bar that MiracleSkillLogic lists as stateTrans_6_skill_1..8 are those same states Skill1..Skill8, the
/// mercenary's skill state the one before them; the other blocks have no number shown. Skill1..Skill8 each have
/// their name (StateTransInfo's fields): MiracleAnimatorController names the animator's skill states after them.
/// </summary>
public enum StateTransType
{
	NONE = 0,
	Attack1 = 1,
	Attack2 = 2,
	Attack3 = 3,
	Attack4 = 4,
	Attack5 = 5,
	Skill1 = 36,
	Skill2 = 37,
	Skill3 = 38,
	Skill4 = 39,
	Skill5 = 40,
	Skill6 = 41,
	Skill7 = 42,
	Skill8 = 43,
	Jump1 = 21,
	Jump8 = 28,
	Death_Stand = 60,
	Atk1 = 11,
	Atk5 = 15,
	No_Wing_Idle = 61,
	No_Wing_Walk = 62,
	Wing_Idle = 63,
	Wing_Walk = 64,
	Swim = 65,
	stateTrans_6_skill_1 = Skill1,
	stateTrans_6_skill_8 = Skill8,
	stateTrans_skill_mercenary = Skill1 - 1
}

public enum SummonShapeType
{
}

public enum SummonStrikeType
{
	SumonnStrikeType_Instant = 0
}

public enum SurfaceRelative
{
	Relative_Mutex = 0,
	Relative_Memory_Together = 1,
	Relative_Survive_Together = 2
}

/// <summary>
/// Numbers: CmdTalentOperateReq.type as MiracleUITalentTreeControl sends it: 1 adds a level (2 takes one).
/// </summary>
public enum TalentOpType
{
	eTOT_Plus = 1
}

/// <summary>
/// Numbers: TaskInfo.taskClass as TaskClassEnum: 1 the main/normal task, 2 the reward scroll
/// (OfferReward), 3 guide, 4 occupation, 5 branch (the level-up entry 2 opens the task window's class 5 on the
/// branch task, MiracleTaskLevelUpGride; GetTaskContent's NormalTask is the class 5 of its showTask5); guild tasks
/// are looked up as class 1 in the guild data.
/// </summary>
public enum TaskClass
{
	Task_Class_Normal = 1,
	Task_Class_Branch = 5,
	Task_Class_Occupation = 4,
	Task_Class_ScrollTasktk = 2,
	Task_Class_allience_task = 6,
	Task_Class_Main_Story = 1,
	Task_Class_powerlevling = 3,
	Task_Class_NormalTask = 5,
	Task_Class_AMagicalanimal = 7
}

public enum TaskType
{
	Task_Type_Collection = 0,
	Task_Type_Enter_Instance = 1,
	Task_Type_Kill_Monster = 2,
	Task_Type_Item_Drop = 3,
	Task_Type_Enter_Instance_Debris = 4,
	Task_Type_Talk = 5,
	Task_Type_Accept_Task = 6,
	Task_Type_Find_Npc = 7,
	Task_Type_Caravan = 8,
	Task_Type_Cross_Map = 9,
	Task_Type_Enter_Arena_Instance = 10,
	Task_Type_Enter_Activity_Instance = 11,
	Task_Type_Enter_Team_Instance = 12,
	Task_Type_Enter_PVP_Instance = 13,
	Task_Type_Pass_Activity_Instance = 14,
	Task_Type_Pass_Team_Instance = 15,
	Task_Type_Pass_PVP_Instance = 16,
	Task_Type_Pass_ClimbTower_Instance = 17,
	Task_Type_Shop_Buy = 18,
	Task_Type_Market_Buy = 19,
	Task_Type_Pet_LevelUp = 20,
	Task_Type_Pet_Learn_Skill = 21,
	Task_Type_Pet_Refine = 22,
	Task_Type_Join_Guild = 23,
	Task_Type_Horse_LevelUp = 24,
	Task_Type_Pass_Story_Instance_2 = 25,
	Task_Type_Make_Equip = 26,
	Task_Type_Change_Occupation = 27,
	Task_Type_Occupation_Upgrade = 28,
	Task_Type_Occupation_Exchange = 29,
	Task_Type_EquipPos_Enhance = 30,
	Task_Type_Equip_Refine = 31,
	Task_Type_Worship = 32,
	Task_Type_Wing_Enhance = 33,
	Task_Type_Wing_Advance = 34,
	Task_Type_EquipPos_PowerOn = 35,
	Task_Type_Horse_Advance = 36,
	Task_Type_PetStar = 37,
	Task_Type_GuildToast = 38,
	Task_Type_GuildInstance = 39,
	Task_Type_GuildManor = 40,
	Task_Type_EquipPos_Enhance_Sum = 41,
	Task_Type_BlackShop_Buy = 42,
	Task_Type_Skill_LevelUp = 43,
	Task_Type_Story_Ins_Star = 44,
	Task_Type_GuildContribut = 45,
	Task_Type_GuildCaravanPay = 46,
	Task_Type_GuildTask = 47,
	Task_Type_HonorLevelUp = 48,
	Task_Type_PetGroup = 49,
	Task_Type_GuildScienceLevelUp = 50,
	Task_Type_GemNum = 51,
	Task_Type_UseFruit = 52,
	Task_Type_ReviveGem = 53,
	Task_Type_GodWingLevel = 54,
	Task_Type_ShieldLevel = 55,
	Task_Type_HoseEquip = 56,
	Task_Type_HoseStar = 57,
	Task_Type_FinishInstance = 58,
	Task_Type_UseExpBall = 59,
	Task_Type_HolyVessel = 60,
	Task_Type_EquipStep = 61
}

public enum TeamFilterType
{
	TeamTargetFilter = 0,
	NONE = 1,
	SeachTeamFilter = 2
}

public enum TeamInstancePassResult
{
	TeamInstancePassResult_A = 0,
	TeamInstancePassResult_S = 1,
	TeamInstancePassResult_SS = 2,
	TeamInstancePassResult_SSS = 3
}

public enum TeamModeType
{
	TeamMode_Manual = 0,
	TeamMode_Auto = 1,
	TeamMode_AutoAccept = 2,
	TeamMode_AutoRefuse = 3
}

public enum TextForMatType
{
	// A SurfaceLanInfo id: the unit after an amount counted in ten thousands (ToolHelper.ComMaxCoinExp).
	TextType_WanKuaiBi = 92300
}

/// <summary>
/// Numbers: compared with ItemInfo.type, where equipment is 1 (MiracleUITurntableBackPack).
/// </summary>
public enum UITargetType
{
	UIEquip = 1
}

/// <summary>
/// Numbers: petData.step >= 1 && petData.step <= (int)UnLockStepNum_Five.
/// </summary>
public enum UnLockStepNum
{
	UnLockStepNum_Five = 5
}

public enum WelfareIndex
{
	// The welfare's tab of the seven-day login gift (MiracleWelfareMain.sp_Change[1], shown by FunctionPushType.SevenLogin),
	// which the HUD's seven-day login button opens (MiracleUIFunction.OpenServerLoginPanel).
	SERVER_ACTIVITY = 1
}

/// <summary>
/// Numbers: the rank ids MiracleUILeadBroad.ShowLeadBroad requests for each page; the reply's rankType is
/// read back as this type.
/// </summary>
public enum WorldRankType
{
	WorldRankType_RoleLevel = 1,
	WorldRankType_RolePower = 2,
	WorldRankType_ArenaRank = 301,
	WorldRankType_PetScore = 101,
	WorldRankType_GuildPower = 201,
	WorldRankType_WingLevel = 401,
	WorldRankType_HorseScore = 501,
	WorldRankType_RoleAchievement = 4,
	WorldRankType_RoleHonor = 3,
	WorldRankType_RoleClimbTower = 5,
	WorldRankType_RoleEloRank = 6,
	WorldRankType_HolyVessel = 7,
	WorldRankType_RoleTrainLayer = 9,
	WorldRankType_RoleCharm = 8
}

public enum ePictureQuality
{
	good = 0
}

public enum enumActTemplate
{
	EAT_Recharge = 0,
	EAT_RechargeForZero = 1
}

public enum enumTargetTyp
{
	ACTION = 0
}

/// <summary>
/// Numbers: attribute ids as AttrType: GetEquipBaseAttr keys the seven base stats with these, the
/// equipment panels read them back as AttrType.
/// </summary>
public enum r_attr
{
	ENUM_ATTR_POINT_SPEED = 0,
	ENUM_ATTR_RUN_SPEED = 8,
	ENUM_ATTR_MAX_HP = 1,
	ENUM_ATTR_MIN_ATTACK = 2,
	ENUM_ATTR_MAX_ATTACK = 3,
	ENUM_ATTR_PHY_DEF = 4,
	ENUM_ATTR_MAGIC_DEF = 5,
	ENUM_ATTR_CRI_RATE = 6,
	ENUM_ATTR_AVOID_RATE = 7
}

public enum ShopType
{
	ShopType_Normal = 0,
	ShopType_Black = 1
}
