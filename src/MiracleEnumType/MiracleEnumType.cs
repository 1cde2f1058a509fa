namespace MiracleEnumType
{
	public enum ChatState
	{
		Chat_World = 0,
		Chat_Null = 1,
		Chat_Guild = 2,
		Chat_Sys = 3,
		Chat_Team = 4,
		Chat_CrossRelam = 5,
		Chat_Notice = 6,
		Chat_Private = 7,
		Chat_Recent = 8
	}

	public enum StableType
	{
		NONE = 0,
		ENERGYSHIELD = 1,
		TITLE = 2,
		NAME = 3,
		BLOOD = 4,
		UNION = 5,
		BOOSBELONG = 6
	}

	public enum UIMercenaryOwnerType
	{
		My = 0,
		MyTeamOrGuild = 1,
		Others = 2
	}

	public enum InstanceType
	{
		TeamInstance = 0,
		BattleInstance = 1,
		GuildGatherInstance = 2,
		AllienceManroInstacne = 3,
		LuoLanInstance = 4,
		DragonHegemonyInstance = 5,
		StoryInstance = 6,
		EventInstance = 7,
		MonsterInvasion = 8,
		ArenaInstance = 9,
		ClimbTowerInstance = 10,
		MatchInstance = 11,
		PVPInstance = 12,
		KDBossInstance = 13,
		MeleeInstance = 14,
		Story = 15
	}

	public enum WareHouseType
	{
		None = 0,
		WareHouseOut = 1,
		WareHouseDeposit = 2
	}

	public enum TotalShopType
	{
		UITreasureMall = 0,
		UIAuctionHouse = 1,
		UIBlackMall = 2,
		UIRuneMall = 3,
		UIInAppPurchase = 4
	}

	public enum TaskClassEnum
	{
		NromalTask = 0,
		AllienceTask = 1,
		BranchTask = 2,
		RewardTask = 3,
		MainlineTask = 4,
		ClassChange = 5,
		AllienceCaravan = 6,
		TractTask = 7,
		Bounty = 8,
		Guide = 9,
		AllienceGuradHome = 10
	}

	public enum AllienceInstanceType
	{
		MonsterInvasion = 0,
		None = 1,
		Others = 2
	}

	public enum AnimState
	{
		NONE = 0,
		PreState = 1,
		PreLoopState = 2,
		AtkState = 3,
		EndState = 4
	}

	public enum HideType
	{
		Hide_Hidden = 0,
		Hide_MoveOut = 1
	}

	public enum AccountUIPanel
	{
		Start = 0,
		Login = 1,
		Active = 2,
		DiskFullTips = 3
	}

	public enum ActivityType
	{
		ClimbTower = 0,
		PQG = 1,
		AncientBattle = 2,
		Decipherment = 3,
		CaptureMonth = 4,
		Practice = 5,
		Arena = 6
	}

	public enum ActivityTypeID
	{
		PQG = 0
	}

	public enum ShowBloodType
	{
		OnlyIsSelf = 0,
		Default = 1
	}

	public enum ShowBossHp
	{
		Yes = 0
	}

	public enum ReliveType
	{
		None = 0,
		BackRelive = 1,
		BattleRelive = 2,
		InsPos = 3,
		LuoLanPos = 4,
		TimeRelive = 5
	}

	public enum ItemColor
	{
		WHITE = 0,
		GREEN = 1,
		GLOD = 2,
		BULE = 3,
		PURPLE = 4
	}

	public enum MonsterType
	{
		Trap = 0,
		Boss = 1,
		StaticTrap = 2
	}

	public enum AudioType
	{
		SOUND = 0
	}

	public enum ActorEnum
	{
		None = 0,
		MainRole = 1,
		OtherRole = 2,
		Monster = 3
	}

	public enum SummonOwnerType
	{
		Pet = 0
	}

	public enum itemType
	{
		Medicine = 0,
		Equip = 1,
		Jewelry = 2,
		Macx = 3,
		Story = 4,
		Gift = 5,
		Fuction = 6,
		Jewel = 7,
		Gem = 8
	}

	public enum ItemUseType
	{
		EXP1 = 0,
		EXP2 = 1,
		SuitGet = 2,
		UsePandora = 3
	}

	public enum AudioEvent
	{
		Audio_Gain = 0,
		Audio_DrinkBloodMagic = 1,
		Audio_NewMail = 2,
		Audio_NewMessage = 3,
		Audio_EnterLevel = 4,
		Audio_LevelUp = 5,
		Audio_StartGame = 6
	}

	public enum itemGetReason
	{
		DropOneTeam = 0
	}

	public enum ColorType
	{
		Purple = 0
	}

	public enum InstanceMode
	{
		StortInstance = 0,
		TeamInstance = 1,
		ClimbTowerInstance = 2,
		MatchInstance = 3,
		Normal = 4
	}

	public enum TaskForce
	{
		Main = 0,
		Branch = 1,
		Daily = 2,
		Mystic = 3,
		Legend = 4
	}

	public enum TaskState
	{
		Completed = 0,
		OnGoing = 1,
		NotReceiving = 2,
		lvLimit = 3
	}

	public enum TaskType
	{
		taskBranch = 0,
		taskCollection = 1,
		kTakeOutTask = 2,
		kActivity = 3,
		UpgradeWing = 4,
		StrengthenWing = 5,
		UpgradeEquipment = 6,
		UpgradeFashionExp = 7,
		ActiveRankGet = 8,
		CompeteGet = 9,
		DailyCopyTask = 10,
		PetStar = 11,
		Talking = 12,
		GetMissionFrstNode = 13,
		TransMap = 14,
		KillMonsterNum = 15,
		CopyKillMonstr = 16,
		CollectObjectNum = 17,
		CopyInstanceTask = 18,
		Escort = 19,
		QinShanTask = 20,
		WingCallTask = 21,
		WingRankTask = 22,
		DevelopEquCountTask = 23,
		DevelopEquStageTask = 24,
		GemLvTask = 25,
		GemCountTask = 26,
		DailyStageActTask = 27,
		DailyGroupActTask = 28,
		SingleInstanceTask = 29,
		senktroStarTask = 30,
		DialogTask = 31,
		GetTask = 32,
		AchievementTask = 33,
		RoleLevTask = 34,
		KillMonsterTask = 35,
		UseImproveItemTask = 36,
		MountTask = 37,
		CollectTask = 38
	}

	public enum HangType
	{
		normalType = 0,
		taskType = 1
	}

	public enum PlayrtUpdateParticle
	{
		TaskSuccess = 0
	}

	public enum instanceType
	{
		Game = 0
	}

	public enum InstanceTargetType
	{
		InstanceTargetType_Tips = 0
	}

	public enum RewardMode
	{
		EventInstance = 0,
		TeamInstance = 1
	}

	public enum PVPInstanceKillLevel
	{
		Level3 = 0,
		Level6 = 1,
		Level10 = 2
	}

	public enum PandoraBoxType
	{
		KindNone = 0,
		KindPatrolKey = 1
	}

	public enum ItemType
	{
		PandoraWand = 0,
		Pet = 1,
		ItemType_SkillLexicon = 2,
		ItemType_Rune = 3
	}

	public enum TaskActionEnum
	{
		KillMonster = 0,
		Collection = 1
	}

	public enum NpcType
	{
		Monster = 0,
		NormalNpc = 1,
		TreasureBox = 2,
		TaskCollection = 3,
		HorseRide = 4,
		DefaultNpc = 5,
		Task_Shop = 6,
		Task_CocShop = 7,
		Task_BlackShop = 8,
		Task_Store = 9,
		Pet_Altas = 10,
		Pandora_Enter = 11,
		AllienceParty = 12,
		MONSTER = 13,
		NPCTYPE_NPC = 14,
		NPCTYPE_MONSTER = 15
	}

	public enum ParticleQuality
	{
		Low = 0,
		Mid = 1,
		High = 2
	}

	public enum SkillTargetType
	{
		Boss = 0,
		Elite = 1,
		Normal = 2,
		Npc = 3,
		Player = 4
	}

	public enum TeamPanel
	{
		Team_NearPlayer = 0,
		Team_NearTeam = 1
	}

	public enum CollectionType
	{
		Collection_Horse = 0,
		Collection_TreasureBox = 1,
		Collection_TaskItem = 2
	}

	public enum PlayerMoveState
	{
		MOVE = 0,
		NONE = 1,
		WAIT = 2,
		CORNER = 3,
		NULL = 4
	}

	public enum AssetType
	{
		COIN = 0,
		CYANITE = 1,
		TICKET = 2
	}

	public enum TaskShowID
	{
		MainTask = 0,
		RewardTask = 1,
		GuideTask = 2,
		AllienceTask = 3,
		BranchTask = 4,
		TractTask = 5
	}

	public enum costMoneyType
	{
		bangold = 0,
		xinshoufuli = 1
	}

	public enum AllienceTaskClass
	{
		BuildTask = 0
	}

	public static class HandlePlayerType
	{
		public const int refuse = 0;
		public const int agree = 1;
	}

	public enum ITEM_TYPE
	{
		CantAuction = 0,
		EQUIP = 1
	}

	public enum ITEMSUITTYPE
	{
		GEM = 0
	}

	public enum HeroOccupation
	{
		Warrior = 0,
		GodSlayer = 1,
		Ranger = 2,
		Myrmidon = 3,
		Swordertator = 4,
		Wizard = 5,
		Melee = 6,
		GladiatorRange = 7,
		BladeDancer = 8
	}

	public enum CanSaleType
	{
		MarketSale = 0
	}

	public enum LayerType
	{
		UI = 0
	}

	public enum ItemGridType
	{
		Gem = 0,
		Pack = 1,
		Store = 2,
		Back = 3,
		GodEquipPutIn = 4,
		TurntablePack = 5
	}

	public enum PackBackType
	{
		Store = 0,
		None = 1,
		Drug = 2,
		Pack = 3,
		Shop = 4,
		EquipStre = 5
	}

	public enum UIChatGamballingFillType
	{
		MoneyBall = 0,
		Diamond = 1
	}

	public enum VirtualCurrencyType
	{
		VirtualCurrencyType_Gold = 0,
		VirtualCurrencyType_Crystal = 1,
		VirtualCurrencyType_Diamond = 2
	}

	public enum UIShopType
	{
		UIShopTreasureMall = 0
	}

	public static class ConstantID
	{
		public const int ENERGYEHIELD_INTERVAL = 0;
	}

	public static class TextID
	{
		public const int SHIELD_CONTINUITY = 0;
		public const int CURRENT_SHIELD_LEVEL = 1;
		public const int SHIELD_SKILL_UPGRADE_EFFECT = 2;
		public const int LISTEN_MAXLV = 3;
		public const int SEND_DATA_TOO_FAST = 4;
		public const int SHIELD_STOP = 5;
		public const int SHIELD_ITEM_UNENOUGH = 6;
	}

	public static class SurID
	{
		public const int VIP3_OPEN = 0;
		public const int VIP3_OPEN_PRE = 1;
	}

	public enum ItemQuality
	{
		WHITE = 0
	}

	public enum FormatStringType
	{
		EquipPosError = 0,
		EquipOccupationNotWear = 1,
		EquipLevelNotWear = 2,
		EquipPropertyNotWear = 3,
		EquipItemLevel = 4,
		RefineLab = 5
	}

	public enum ItemCollected
	{
		Collectible_Yes = 0,
		Collectible_Number = 1
	}

	public enum AttrTypeSuitId
	{
		SuitSkillId = 0
	}

	public enum AttrType
	{
		Percent = 0
	}

	public enum SurfaceStringType
	{
		EquipPropertyPre = 0,
		EquipPropertyInte = 1,
		EquipPropertyPhy = 2,
		EquipPropertyStr = 3,
		EquipPropertyAgt = 4
	}

	public enum GemAttrType
	{
		Permillage = 0
	}

	public static class EquipStrenEvtType
	{
		public const int EquipAdvance = 0;
	}

	public enum PackType
	{
		Equip = 0,
		Item = 1,
		All = 2
	}

	public enum constDataEnum
	{
		Pandoras_Chest_Perception = 0,
		PERSON_MAX_HP = 1,
		PERSON_MAX_MANNA = 2,
		LevelWearEquip = 3
	}

	public enum ItemTypeEnum
	{
		EQUIPMENT = 0,
		PRACTICE_LIFE_SKILL_BOOK = 1,
		NATURAL_DRUG = 2,
		TIME_REDUCED_ITEM = 3,
		ITEM_BECOME_CAT = 4,
		ACTIVITY_CHARM_DRESS = 5
	}

	public enum ItemUse_TypeEnum
	{
		CLOUD_MOUNT = 0,
		NORMAL = 1,
		FLY_SWORD = 2,
		FLAGE_AND_MANULE = 3,
		GHOST = 4,
		SUB_TIME_OF_PANDORAS_CHEST = 5,
		SPECIFY_SUCESSFUlLY = 6
	}

	public enum ConstItemID
	{
		RecoveryHpItemID = 0,
		RecoveryMpItemID = 1,
		ItemRecoverCompassID = 2
	}

	public enum UIPageType
	{
		Point = 0
	}

	public enum TabPage
	{
		HangTab = 0,
		AutomaticTab = 1
	}

	public enum TimerType
	{
		up = 0,
		down = 1,
		lest = 2,
		right = 3,
		mid = 4
	}

	public enum SkillConfigGroup
	{
		SkillConfigGroup_MAX = 0,
		SkillConfigGroup_First = 1,
		SkillConfigGroup_Second = 2
	}

	public enum UISkillType
	{
		UISkillType_Initiative = 0,
		UISkillType_Passive = 1
	}

	public enum SkillConstType
	{
		SkillConstType_95 = 0,
		SkillConstType_51 = 1,
		SkillConstType_75 = 2,
		SkillConstType_49 = 3,
		SkillConstType_55 = 4,
		SkillConstType_18 = 5,
		SkillConstType_1142 = 6,
		SkillConstType_1146 = 7,
		SkillConstType_1139 = 8
	}

	public enum ConstType
	{
		ConstType_0 = 0,
		ConstType_1 = 1,
		ConstType_Negative1 = 2
	}

	public enum LanguageFormatType
	{
		LanguageFormatType_1534 = 0,
		LanguageFormatType_VIPLoss = 1
	}

	public enum CoinType
	{
		CoinType_Gold = 0
	}

	public enum SkillParamType
	{
		SkillParamType_OriginalDamageRate = 0,
		SkillParamType_DamageAddedValue = 1,
		SkillParamType_Param3 = 2,
		SkillParamType_Param4 = 3,
		SkillParamType_Param5 = 4
	}

	public enum UISkillUpgradeNeedItemType
	{
		UICoin = 0,
		UISkillBook = 1
	}

	public enum BagConstType
	{
		BagConstType_100w = 0
	}

	public enum SkillConfigType
	{
		SkillConfigType_Max = 0,
		SkillConfigType_4 = 1
	}

	public enum ChannelID
	{
		SHEN_QI_BAO = 0
	}

	public enum UIButtonState
	{
		Button_SoundSetting = 0
	}

	public enum OccupationType
	{
		Soldier = 0,
		Fighter = 1,
		Warrior = 2,
		Mage = 3,
		Wizard = 4,
		ArchMage = 5,
		Hunter = 6,
		Ranger = 7,
		Soul = 8
	}

	public enum FormatType
	{
		TOTAL_NUMBER = 0
	}

	public enum MianMall
	{
		Recharge = 0,
		Max = 1
	}

	public enum ChargeGrowType
	{
		GrowRecharge3 = 0,
		GrowRecharge2 = 1,
		GrowRecharge6 = 2
	}

	public enum Text
	{
		OccNone = 0,
		GoodsJump_None = 1,
		RuneBaseType = 2,
		RuneSuperType = 3,
		RuneExcellentType = 4,
		RuneBaseEquipInfo = 5,
		RuneLowType = 6
	}
}
