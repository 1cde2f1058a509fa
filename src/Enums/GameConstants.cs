public static class BoxType
{
	public const int IntensifyPotionBox = 0;
}

public static class ItemTypeBigType
{
	public const int Equip = 0;
}

public static class AnimStateType
{
	public const StateTransType AnimStateType_Skill_Trigger_start = StateTransType.Skill1;
	public const StateTransType AnimStateType_Skill_Trigger_end = StateTransType.Skill8;
}

/// <summary>
/// Numbers: bit masks; MiracleMainCharacterSkillController tests attType & 4 where MiracleSkillLogic
/// tests attType & _BIT2 under the same condition.
/// </summary>
public static class Common
{
	public const int _BIT7 = 128;
	public const int _BIT2 = 4;
	public const int _BIT3 = 8;
	public const int _BIT0 = 1;
	public const int _BIT1 = 2;
}

/// <summary>
/// Numbers: exchange-box types of MiracleAllShopData (coin 1, cyanite 2, ticket 3).
/// </summary>
public static class ConvertType
{
	public const int ConvertDiamond = 2;
	public const int ConvertTicket = 3;
}

/// <summary>
/// Numbers: seconds in a day.
/// </summary>
public static class DateTimeTool
{
	public const int SECOND_OF_DAY = 86400;
}

public static class EnumLanguage
{
	public const int auto_close = 0;
	public const int noGuild = 1;
	public const int noOfflineFriend = 2;
	public const int noOtherPlayer = 3;
	public const int short_level = 4;
}

public static class IconLoadType
{
	public const int boardPath = 0;
}

/// <summary>
/// Numbers: the bounty page's LanguageInfo texts (MiracleTaskMainMenu).
/// </summary>
public static class LangTypeId
{
	public const int DoneXuanshang = 927420;
	public const int LangRewardFinishConfirm = 927421;
	public const int GetTicket = 927422;
	public const int LangAllCompleteRefresh = 927423;
	public const int gold = 927424;
	public const int bangdingCoin = 927425;
	public const int LangRefreshConfirm = 927426;
}

/// <summary>
/// Numbers: language ids in the names.
/// </summary>
public static class LanguageId
{
	public const int UI_ID_1097 = 1097;
	public const int UI_ID_1101 = 1101;
	public const int UI_ID_1104 = 1104;
	public const int UI_ID_1107 = 1107;
	public const int UI_ID_1098 = 1098;
	public const int UI_ID_1100 = 1100;
	public const int UI_ID_1103 = 1103;
	public const int UI_ID_1109 = 1109;
	public const int UI_ID_1106 = 1106;
}

/// <summary>
/// Numbers: language ids in the names.
/// </summary>
public static class LanguageIndex
{
	public const int LANGUAGE_ID_6350 = 6350;
	public const int LANGUAGE_ID_5973 = 5973;
	public const int LANGUAGE_ID_5975 = 5975;
	public const int LANGUAGE_ID_5974 = 5974;
}

/// <summary>
/// Numbers: language ids at the end of the names.
/// </summary>
public static class MiracleLanguageType
{
	public const int Type_Alliance_Des_2086 = 2086;
	public const int Type_Alliance_Text_2077 = 2077;
	public const int Type_Common_Week_7 = 0;
	public const int Type_Alliance_Text_2076 = 2076;
	public const int Type_GameMessageBox_Alert_5011 = 5011;
	public const int Type_GameMessageBox_Alert_5012 = 5012;
	public const int Type_GameMessageBox_Alert_5115 = 5115;
	public const int Type_MsgBox_SoldOut = 92360011;
	public const int Type_DaWeiDu_worldtime = 92360012;
	public const int Type_DailyTxt_7003_2 = 3;
}

/// <summary>
/// Numbers: TalentInfo.subClass of the talent trees (1 to 3); the first holds the active talents.
/// </summary>
public static class TalentClass
{
	public const int eTC_Active = 1;
}

/// <summary>
/// Numbers: seconds in a day.
/// </summary>
public static class UniversalConstants
{
	public const int SecInDay = 86400;
}

/// <summary>
/// Numbers: language and ConstData ids in the names.
/// </summary>
public static class excelId
{
	public const int langId777 = 777;
	public const int constId33 = 33;
	public const int constId184 = 184;
	public const int constId406 = 406;
	public const int langId986 = 986;
	public const int constId100 = 100;
	public const int constId101 = 101;
	public const int constId102 = 102;
	public const int constId103 = 103;
}

/// <summary>
/// Numbers: the welfare page switch over ActivityComment.actTemplate; the comments there give 16..29,
/// and each page matches the Proto.ActivityType of the same number.
/// </summary>
public static class ActivityCompleteConfigFactory
{
	public const uint NOTICE_TYPE = (uint)Proto.ActivityType.ActivityType_Commnt;
	public const uint CARD_TYPE = (uint)Proto.ActivityType.ActivityType_SaleStore;
	public const uint FIRST_CHARGE_TYPE = (uint)Proto.ActivityType.ActivityType_TotalCharge;
	public const uint DOUBLE_EXCHANGE_TYPE = (uint)Proto.ActivityType.ActivityType_RateLoot;
	public const uint DOUBLE_NEW_TYPE = (uint)Proto.ActivityType.ActivityType_ExtraLoot;
	public const uint UPSALL_CHEAP_TYPE = (uint)Proto.ActivityType.ActivityType_CheapBox;
	public const uint UPSALL_NOW_TYPE = (uint)Proto.ActivityType.ActivityType_ValueCharge;
	public const uint EXCHANGE_TYPE = (uint)Proto.ActivityType.ActivityType_Exchange;
	public const uint DAILY_TYPE = (uint)Proto.ActivityType.ActivityType_ChargeDaily;
	public const uint SEVENDAY_TYPE = (uint)Proto.ActivityType.ActivityType_Login;
	public const uint EXIT_RANK_TYPE = (uint)Proto.ActivityType.ActivityType_ChargeRank;
	public const uint NEUSERVER_CONSUMPTION_CHARGE_TYPE = (uint)Proto.ActivityType.ActivityType_ConsumeBack;
	public const uint MONSTER_NIAN_TYPE = (uint)Proto.ActivityType.ActivityType_MonsterNian;
	public const uint WARRIOR_RETURN = (uint)Proto.ActivityType.ActivityType_ReturnPlayerWarrior;
	public const uint SKY_BOX = (uint)Proto.ActivityType.ActivityType_TreasureBox;
	public const uint SUPER_EXPERIENCE = (uint)Proto.ActivityType.ActivityType_BuyBuff;
	public const uint RECALL_GIFT = (uint)Proto.ActivityType.ActivityType_Reflux;
	public const uint CODE_RECALL = (uint)Proto.ActivityType.ActivityType_ReturnRoleCode;
	public const uint ACK_FLOW = (uint)Proto.ActivityType.ActivityType_RefluxGift;
	public const uint SUPER_EXP = (uint)Proto.ActivityType.ActivityType_SuperExpBall;
	public const uint CONSUM_REWARD = (uint)Proto.ActivityType.ActivityType_ConsumeRebates;
	public const uint OPEN_LEVEL_BROAD = (uint)Proto.ActivityType.ActivityType_LevelRank;
	public const uint OPEN_ENHANCE_BROAD = (uint)Proto.ActivityType.ActivityType_EquipEnhanceRank;
	public const uint OPEN_GEM_BROAD = (uint)Proto.ActivityType.ActivityType_EquipGemRank;
	public const uint OPEN_PET_BROAD = (uint)Proto.ActivityType.ActivityType_PetScoreRank;
	public const uint OPEN_WING_BROAD = (uint)Proto.ActivityType.ActivityType_WingScoreRank;
	public const uint OPEN_RECHARGE_BROAD = (uint)Proto.ActivityType.ActivityType_WorldChargeRank;
}

public static class EnumID
{
	/// <summary>
	/// Numbers: SDKController.SendSDKInfoLogin reads the same version minor and major from ConstData 158
	/// and 159.
	/// </summary>
	public enum ConstDataEnum
	{
		Main_Version = 158,
		Build_Version = 159
	}
	public enum BreakPoint
	{
		EnterGame = 0
	}
}

public static class GAMEPLAYER
{
	public enum Body
	{
		BODYPOS_HEAD = 0,
		BODYPOS_NECK = 1,
		BODYPOS_ARMOR = 2,
		BODYPOS_LEFTHAND = 3,
		BODYPOS_RIGHTHAND = 4,
		BODYPOS_HAND = 5,
		BODYPOS_LEFTRING = 6,
		BODYPOS_RIGHTRING = 7,
		BODYPOS_LEG = 8,
		BODYPOS_SHOOT = 9
	}
}

public static class AtlasPictureInfo
{
	/// <summary>
	/// Numbers: atlasType 1 shows the pet lock.
	/// </summary>
	public enum PictureType
	{
		PetIcon = 1
	}
}

public static class LANGUAGE_Enum
{
	public enum NSChargeGotoShift
	{
		Content = 0
	}
	/// <summary>
	/// Numbers: LanguageInfo ids apart from the ids the code names itself (1, 2, 3...).
	/// </summary>
	public enum ErrorTypeInt
	{
		Packitem_get = 99000700,
		Open_Param_Error = 99000701
	}
}

public static class MiracleInstanceResultItem
{
	public enum evaluation
	{
		Acellent = 0
	}
}

public static class notEnumLang
{
	public enum COLOR
	{
		金色 = 0
	}
}
