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

public static class Common
{
	public const int _BIT7 = 0;
	public const int _BIT2 = 1;
	public const int _BIT3 = 2;
	public const int _BIT0 = 3;
	public const int _BIT1 = 4;
}

public static class ConvertType
{
	public const int ConvertDiamond = 0;
	public const int ConvertTicket = 1;
}

public static class DateTimeTool
{
	public const int SECOND_OF_DAY = 0;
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

public static class LangTypeId
{
	public const int DoneXuanshang = 0;
	public const int LangRewardFinishConfirm = 1;
	public const int GetTicket = 2;
	public const int LangAllCompleteRefresh = 3;
	public const int gold = 4;
	public const int bangdingCoin = 5;
	public const int LangRefreshConfirm = 6;
}

public static class LanguageId
{
	public const int UI_ID_1097 = 0;
	public const int UI_ID_1101 = 1;
	public const int UI_ID_1104 = 2;
	public const int UI_ID_1107 = 3;
	public const int UI_ID_1098 = 4;
	public const int UI_ID_1100 = 5;
	public const int UI_ID_1103 = 6;
	public const int UI_ID_1109 = 7;
	public const int UI_ID_1106 = 8;
}

public static class LanguageIndex
{
	public const int LANGUAGE_ID_6350 = 0;
	public const int LANGUAGE_ID_5973 = 1;
	public const int LANGUAGE_ID_5975 = 2;
	public const int LANGUAGE_ID_5974 = 3;
}

public static class MiracleLanguageType
{
	public const int Type_Alliance_Des_2086 = 0;
	public const int Type_Alliance_Text_2077 = 1;
	public const int Type_Common_Week_7 = 2;
	public const int Type_Alliance_Text_2076 = 3;
	public const int Type_GameMessageBox_Alert_5011 = 4;
	public const int Type_GameMessageBox_Alert_5012 = 5;
	public const int Type_GameMessageBox_Alert_5115 = 6;
	public const int Type_MsgBox_SoldOut = 7;
	public const int Type_DaWeiDu_worldtime = 8;
	public const int Type_DailyTxt_7003_2 = 9;
}

public static class TalentClass
{
	public const int eTC_Active = 0;
}

public static class UniversalConstants
{
	public const int SecInDay = 0;
}

public static class excelId
{
	public const int langId777 = 0;
	public const int constId33 = 1;
	public const int constId184 = 2;
	public const int constId406 = 3;
	public const int langId986 = 4;
	public const int constId100 = 5;
	public const int constId101 = 6;
	public const int constId102 = 7;
	public const int constId103 = 8;
}

public static class ActivityCompleteConfigFactory
{
	public const int NOTICE_TYPE = 0;
	public const int CARD_TYPE = 1;
	public const int FIRST_CHARGE_TYPE = 2;
	public const int DOUBLE_EXCHANGE_TYPE = 3;
	public const int DOUBLE_NEW_TYPE = 4;
	public const int UPSALL_CHEAP_TYPE = 5;
	public const int UPSALL_NOW_TYPE = 6;
	public const int EXCHANGE_TYPE = 7;
	public const int DAILY_TYPE = 8;
	public const int SEVENDAY_TYPE = 9;
	public const int EXIT_RANK_TYPE = 10;
	public const int NEUSERVER_CONSUMPTION_CHARGE_TYPE = 11;
	public const int MONSTER_NIAN_TYPE = 12;
	public const int WARRIOR_RETURN = 13;
	public const int SKY_BOX = 14;
	public const int SUPER_EXPERIENCE = 15;
	public const int RECALL_GIFT = 16;
	public const int CODE_RECALL = 17;
	public const int ACK_FLOW = 18;
	public const int SUPER_EXP = 19;
	public const int CONSUM_REWARD = 20;
	public const int OPEN_LEVEL_BROAD = 21;
	public const int OPEN_ENHANCE_BROAD = 22;
	public const int OPEN_GEM_BROAD = 23;
	public const int OPEN_PET_BROAD = 24;
	public const int OPEN_WING_BROAD = 25;
	public const int OPEN_RECHARGE_BROAD = 26;
}

public static class EnumID
{
	public enum ConstDataEnum
	{
		Main_Version = 0,
		Build_Version = 1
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
	public enum PictureType
	{
		PetIcon = 0
	}
}

public static class LANGUAGE_Enum
{
	public enum NSChargeGotoShift
	{
		Content = 0
	}
	public enum ErrorTypeInt
	{
		Packitem_get = 0,
		Open_Param_Error = 1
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
