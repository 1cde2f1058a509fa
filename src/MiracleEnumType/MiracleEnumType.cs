namespace MiracleEnumType
{
	/// <summary>
	/// Numbers: MiracleChatPanel casts the channel tab's number (RegisterClickEventStart, SelectChatDisplay) and
	/// reads the channel's list and input by it (RefreshMsg, InputShow): 0 world, 1 guild, 2 team, 3 notice,
	/// 4 system, 6 cross realm (the sixth tab passes 6); 5 is no tab's.
	/// </summary>
	public enum ChatState
	{
		Chat_World = 0,
		Chat_Null = 5,
		Chat_Guild = 1,
		Chat_Sys = 4,
		Chat_Team = 2,
		Chat_CrossRelam = 6,
		Chat_Notice = 3,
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

	/// <summary>
	/// Numbers: instance typeId 1 is the story instance (MiracleInstanceEnter, MiracleInstanceManager test
	/// typeId == 1 with chapter).
	/// </summary>
	public enum InstanceType
	{
		TeamInstance = 0,
		BattleInstance = 2,
		GuildGatherInstance = 3,
		AllienceManroInstacne = 4,
		LuoLanInstance = 5,
		DragonHegemonyInstance = 6,
		StoryInstance = 7,
		EventInstance = 8,
		MonsterInvasion = 9,
		ArenaInstance = 10,
		ClimbTowerInstance = 11,
		MatchInstance = 12,
		PVPInstance = 13,
		KDBossInstance = 14,
		MeleeInstance = 15,
		Story = 1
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

	/// <summary>
	/// Numbers: TaskInfo.taskClass: 1 main line (MiracleGlobal.ArenaMessages.cs), 2 reward/offer (completed class-2 opens
	/// the reward page), 4 class change (isShow); 3 guide, 5 branch, 6 guild, 7 caravan as the task window names them
	/// (MiracleTaskMainMenu.SelectTagBtn) and the level-up entries open them; the rest follow. Bounty is the reward
	/// task (the bounty page takes the accepted one of class 2, MiracleTaskMainMenu.UpdateXuanShang).
	/// </summary>
	public enum TaskClassEnum
	{
		NromalTask = 0,
		AllienceTask = 6,
		BranchTask = 5,
		RewardTask = 2,
		MainlineTask = 1,
		ClassChange = 4,
		AllienceCaravan = 7,
		TractTask = 8,
		Bounty = 2,
		Guide = 3,
		AllienceGuradHome = 10
	}

	public enum AllienceInstanceType
	{
		None = 0,
		MonsterInvasion = 1,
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

	/// <summary>
	/// Numbers: the daily hub's entries (DailyActiveDataInfo.type) that MiracleDailyRewardActItem.GoThisTask handles itself,
	/// apart from the types that MiracleDailyActiveData.OnClickSelect takes (2 events and the endless trial, 3 bounty tasks,
	/// 4 the arena, 5 the climb tower, 7, 8, 17 the world boss, 18 story instances, 19, 21, 23, 50) and 28 (the Kalima
	/// temple); the arena's buy button (Arena) is on the arena's own entry, 4.
	/// </summary>
	public enum ActivityType
	{
		ClimbTower = 9,
		PQG = 10,
		AncientBattle = 11,
		Decipherment = 12,
		CaptureMonth = 13,
		Practice = 14,
		Arena = 4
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

	/// <summary>
	/// Numbers: same quality numbers as ItemColor.
	/// </summary>
	public enum ItemColor
	{
		WHITE = 1,
		GREEN = 2,
		GLOD = 5,
		BULE = 3,
		PURPLE = 4
	}

	/// <summary>
	/// Numbers: same MonsterInfo.type numbers as MonsterType (Boss 3).
	/// </summary>
	public enum MonsterType
	{
		Trap = 11,
		Boss = 3,
		StaticTrap = 12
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

	/// <summary>
	/// Numbers: summon owner type 1 is a pet.
	/// </summary>
	public enum SummonOwnerType
	{
		Pet = 1
	}

	/// <summary>
	/// Numbers: ItemInfo.type 1 is equipment; Gem 7 and Jewel 8 as ItemType's gem and rune (a bag gem's change refreshes
	/// the gem pages).
	/// </summary>
	public enum itemType
	{
		Medicine = 0,
		Equip = 1,
		Jewelry = 2,
		Macx = 3,
		Story = 4,
		Gift = 5,
		Fuction = 6,
		Jewel = 8,
		Gem = 7
	}

	/// <summary>
	/// Numbers: ItemInfo.useType 19 is the Pandora use (MiraclePandoraReward: type 6 and useType 19).
	/// </summary>
	public enum ItemUseType
	{
		EXP1 = 0,
		EXP2 = 1,
		SuitGet = 2,
		UsePandora = 19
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

	/// <summary>
	/// Numbers: story instance mode 1 is the normal one (mode 2 and 3 get locks, MiracleInstanceEnter).
	/// </summary>
	public enum InstanceMode
	{
		StortInstance = 0,
		TeamInstance = 2,
		ClimbTowerInstance = 3,
		MatchInstance = 4,
		Normal = 1
	}

	/// <summary>
	/// Numbers: TaskInfo.taskClass as MiracleGlobal.InitRoleMiracleTask files it: Main's case keeps the accepted
	/// reward task (curRewardTaskID) and offers the others, so it is the reward class 2; 5 branch (TaskClassEnum),
	/// 1 main line and 0 one task of their class each; 4 class change.
	/// </summary>
	public enum TaskForce
	{
		Main = 2,
		Branch = 5,
		Daily = 0,
		Mystic = 1,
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

	/// <summary>
	/// Numbers: instance typeId 1 is the story instance.
	/// </summary>
	public enum instanceType
	{
		Game = 1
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

	/// <summary>
	/// Numbers: ItemInfo.type as ItemType: 5 pet skill book, 6 Pandora, 8 rune.
	/// </summary>
	public enum ItemType
	{
		PandoraWand = 6,
		Pet = 0,
		ItemType_SkillLexicon = 5,
		ItemType_Rune = 8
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

	/// <summary>
	/// Numbers: setting quality levels.
	/// </summary>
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

	/// <summary>
	/// Numbers: ShopItenInfo.coinType as currency ids: coin 3, cyanite 2, ticket 1.
	/// </summary>
	public enum AssetType
	{
		COIN = 3,
		CYANITE = 2,
		TICKET = 1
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

	/// <summary>
	/// Numbers: guild task class 1 is the building task (MiracleTaskWindowMenu sorts guild class 1 into the
	/// building list).
	/// </summary>
	public enum AllienceTaskClass
	{
		BuildTask = 1
	}

	public static class HandlePlayerType
	{
		public const int refuse = 0;
		public const int agree = 1;
	}

	/// <summary>
	/// Numbers: ItemInfo.canSell 2 has a market cool-down (MiracleUIItemInfo), which ConverMarketCdTime
	/// shows for CantAuction; item type 1 is equipment.
	/// </summary>
	public enum ITEM_TYPE
	{
		CantAuction = 2,
		EQUIP = 1
	}

	/// <summary>
	/// Numbers: ItemInfo.type of gems, as ItemType.ItemType_Gem.
	/// </summary>
	public enum ITEMSUITTYPE
	{
		GEM = 7
	}

	/// <summary>
	/// Numbers: occupation ids 1-9 in the order MiracleTradeMarket lists them.
	/// </summary>
	public enum HeroOccupation
	{
		Warrior = 1,
		GodSlayer = 2,
		Ranger = 3,
		Myrmidon = 4,
		Swordertator = 5,
		Wizard = 6,
		Melee = 7,
		GladiatorRange = 8,
		BladeDancer = 9
	}

	/// <summary>
	/// Numbers: ItemInfo.canSell 2 is sold on the market (MiracleUIItemInfo shows the market lock for 2).
	/// </summary>
	public enum CanSaleType
	{
		MarketSale = 2
	}

	/// <summary>
	/// Numbers: Unity layer 5 is the UI layer.
	/// </summary>
	public enum LayerType
	{
		UI = 5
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

	/// <summary>
	/// Numbers: the currency an exchange menu gets (ShowMenu(3) from a coin frame, 2 from the others), as the currency
	/// ids of VirtualCurrencyType: coins 3, crystals 2.
	/// </summary>
	public enum UIChatGamballingFillType
	{
		MoneyBall = 3,
		Diamond = 2
	}

	/// <summary>
	/// Numbers: currency item ids (GetRoleCurrencyOrItem): coin 3, cyanite 2, ticket 1.
	/// </summary>
	public enum VirtualCurrencyType
	{
		VirtualCurrencyType_Gold = 3,
		VirtualCurrencyType_Crystal = 2,
		VirtualCurrencyType_Diamond = 1
	}

	public enum UIShopType
	{
		UIShopTreasureMall = 0
	}

	public static class ConstantID
	{
		public const int ENERGYEHIELD_INTERVAL = 99001900;
	}

	public static class TextID
	{
		public const int SHIELD_CONTINUITY = 99001900;
		public const int CURRENT_SHIELD_LEVEL = 99001901;
		public const int SHIELD_SKILL_UPGRADE_EFFECT = 99001902;
		public const int LISTEN_MAXLV = 99001903;
		public const int SEND_DATA_TOO_FAST = 99001904;
		public const int SHIELD_STOP = 99001905;
		public const int SHIELD_ITEM_UNENOUGH = 99001906;
	}

	public static class SurID
	{
		public const int VIP3_OPEN = 99001907;
		public const int VIP3_OPEN_PRE = 99001908;
	}

	/// <summary>
	/// Numbers: item colour 1 is white.
	/// </summary>
	public enum ItemQuality
	{
		WHITE = 1
	}

	/// <summary>
	/// Numbers: LanguageInfo ids of the equipment tips' texts, apart from the ids the code names itself (1, 2, 3...).
	/// </summary>
	public enum FormatStringType
	{
		EquipPosError = 99000000,
		EquipOccupationNotWear = 99000001,
		EquipLevelNotWear = 99000002,
		EquipPropertyNotWear = 99000003,
		EquipItemLevel = 99000004,
		RefineLab = 99000005
	}

	/// <summary>
	/// Numbers: ItemInfo.canSell: 2 sells (sell button with canSell == 2), 1 or 2 recycles.
	/// </summary>
	public enum ItemCollected
	{
		Collectible_Yes = 2,
		Collectible_Number = 1
	}

	public enum AttrTypeSuitId
	{
		SuitSkillId = 0
	}

	/// <summary>
	/// Numbers: AttrInfo.attrType 2 is shown as a percentage (value * 0.01 and "%").
	/// </summary>
	public enum AttrType
	{
		Percent = 2
	}

	/// <summary>
	/// Numbers: surface text ids of the equipment tips' attribute needs (MiracleUIEquipInfo), kept apart from the
	/// other texts' ids (data/tables/surfacelaninfo.items.txt).
	/// </summary>
	public enum SurfaceStringType
	{
		EquipPropertyPre = 1000,
		EquipPropertyInte = 920400011,
		EquipPropertyPhy = 920400012,
		EquipPropertyStr = 920400013,
		EquipPropertyAgt = 920400014
	}

	/// <summary>
	/// Numbers: gem attrType 1 is the per-mille kind (ToolHelper.GemPlusValue and MiracleUIGemItem test attrType ==
	/// 1).
	/// </summary>
	public enum GemAttrType
	{
		Permillage = 1
	}

	public static class EquipStrenEvtType
	{
		public const int EquipAdvance = 0;
	}

	/// <summary>
	/// Numbers: the bag tab's index and the kind it shows (MiracleUITurntableBackPack: 0 all, 1 equipment, 2 material);
	/// equipment is ItemInfo.type 1 (MiracleUIEquipStreAdvance compares the type with Equip).
	/// </summary>
	public enum PackType
	{
		All = 0,
		Equip = 1,
		Item = 2
	}

	/// <summary>
	/// Numbers: ConstData ids; the health and mana pools' most are the constants the bag reads as 3 and 4 (MiracleUIBackPack,
	/// MiracleUIUseMoreItem); LevelWearEquip apart from those.
	/// </summary>
	public enum constDataEnum
	{
		Pandoras_Chest_Perception = 0,
		PERSON_MAX_HP = 3,
		PERSON_MAX_MANNA = 4,
		LevelWearEquip = 99000003
	}

	/// <summary>
	/// Numbers: ItemInfo.type 1 is equipment.
	/// </summary>
	public enum ItemTypeEnum
	{
		EQUIPMENT = 1,
		PRACTICE_LIFE_SKILL_BOOK = 0,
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

	/// <summary>
	/// Numbers: MiracleUISetting page indexes (SetPage): Hang 2, Hanger 4.
	/// </summary>
	public enum TabPage
	{
		HangTab = 2,
		AutomaticTab = 4
	}

	public enum TimerType
	{
		up = 0,
		down = 1,
		lest = 2,
		right = 3,
		mid = 4
	}

	/// <summary>
	/// Numbers: configSkillSelectPage = First + 1 is the 1-based page; the page toggles are named "1" to
	/// SkillConfigGroup_MAX.
	/// </summary>
	public enum SkillConfigGroup
	{
		SkillConfigGroup_MAX = 2,
		SkillConfigGroup_First = 0,
		SkillConfigGroup_Second = 1
	}

	/// <summary>
	/// Numbers: index into skill_darks (the two tabs).
	/// </summary>
	/// <summary>
	/// Numbers: the skill page's list tabs as MiracleUISkillControl holds them (skill_darks): 0 the InitiativeSkill tab,
	/// which lists the skills of the class (the page opens on it, as UISkillType_Passive), 1 the PassiveSkill tab, which
	/// lists the passive skills (UISkillType_Initiative).
	/// </summary>
	public enum UISkillType
	{
		UISkillType_Initiative = 1,
		UISkillType_Passive = 0
	}

	/// <summary>
	/// Numbers: language ids in the names.
	/// </summary>
	public enum SkillConstType
	{
		SkillConstType_95 = 95,
		SkillConstType_51 = 51,
		SkillConstType_75 = 75,
		SkillConstType_49 = 49,
		SkillConstType_55 = 55,
		SkillConstType_18 = 18,
		SkillConstType_1142 = 1142,
		SkillConstType_1146 = 1146,
		SkillConstType_1139 = 1139
	}

	/// <summary>
	/// Numbers: the names say the numbers.
	/// </summary>
	public enum ConstType
	{
		ConstType_0 = 0,
		ConstType_1 = 1,
		ConstType_Negative1 = -1
	}

	/// <summary>
	/// Numbers: language id in the name.
	/// </summary>
	public enum LanguageFormatType
	{
		LanguageFormatType_1534 = 1534,
		LanguageFormatType_VIPLoss = 0
	}

	/// <summary>
	/// Numbers: exchange-box type 1 is coin (MiracleAllShopData: coin id 3 opens exchange type 1).
	/// </summary>
	public enum CoinType
	{
		CoinType_Gold = 1
	}

	/// <summary>
	/// Numbers: SkillStrongInfo.useParam lists these ids; Param3..Param5 say their numbers.
	/// </summary>
	public enum SkillParamType
	{
		SkillParamType_OriginalDamageRate = 1,
		SkillParamType_DamageAddedValue = 2,
		SkillParamType_Param3 = 3,
		SkillParamType_Param4 = 4,
		SkillParamType_Param5 = 5
	}

	/// <summary>
	/// Numbers: index into upgradeinfo.
	/// </summary>
	public enum UISkillUpgradeNeedItemType
	{
		UICoin = 0,
		UISkillBook = 1
	}

	public enum BagConstType
	{
		BagConstType_100w = 0
	}

	/// <summary>
	/// Numbers: SkillConfigType_4 is 4 by its name; Max holds more slots than the 4 defaults.
	/// </summary>
	public enum SkillConfigType
	{
		SkillConfigType_Max = 5,
		SkillConfigType_4 = 4
	}

	public enum ChannelID
	{
		SHEN_QI_BAO = 0
	}

	/// <summary>
	/// Numbers: MiracleUISetting page index of the system (sound) page.
	/// </summary>
	public enum UIButtonState
	{
		Button_SoundSetting = 0
	}

	/// <summary>
	/// Numbers: occupation ids as OccupationType: Soldier, Fighter, Warrior 1-3; Hunter, Ranger, Soul 4-6;
	/// Mage, Wizard, ArchMage 7-9.
	/// </summary>
	public enum OccupationType
	{
		Soldier = 1,
		Fighter = 2,
		Warrior = 3,
		Mage = 7,
		Wizard = 8,
		ArchMage = 9,
		Hunter = 4,
		Ranger = 5,
		Soul = 6
	}

	public enum FormatType
	{
		TOTAL_NUMBER = 0
	}

	/// <summary>
	/// Numbers: MiracleShopManager.ShowMainMail: page 3 is recharge, 4 pages.
	/// </summary>
	public enum MianMall
	{
		Recharge = 3,
		Max = 4
	}

	/// <summary>
	/// Numbers: names give the numbers.
	/// </summary>
	public enum ChargeGrowType
	{
		GrowRecharge3 = 3,
		GrowRecharge2 = 2,
		GrowRecharge6 = 6
	}

	/// <summary>
	/// Numbers: LanguageInfo ids (the rune types SurfaceLanInfo ids) apart from the ids the code names itself (1, 2, 3...).
	/// </summary>
	public enum Text
	{
		OccNone = 99000800,
		GoodsJump_None = 99000801,
		RuneBaseType = 99000802,
		RuneSuperType = 99000803,
		RuneExcellentType = 99000804,
		RuneBaseEquipInfo = 99000805,
		RuneLowType = 99000806
	}
}
