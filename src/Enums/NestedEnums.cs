public partial class MiracleHangerControl
{
	public enum HANGER_TYPE_ID
	{
		REWARD_TASK = 0,
		REWARD_TRADE_CARAVAN = 1,
		HUNTING = 2,
		DEVIL_INSTANCE = 3,
		BLOOD_INSTANCE = 4,
		TREASURE_INSTANCE = 5,
		BATTLE_ANCIENT = 6,
		PAGODA_INSTANCE = 7,
		MAIN_TASK = 8,
		SINGLE_INSTANCE = 9,
		WL_MONSTER = 10,
		JJC = 11,
		WOR_SHIP = 12,
		FiELD_HANG = 13
	}
}

public partial class ToolHelper
{
	public enum OccupationCustomizePartType
	{
		WeaponLeft = 0,
		WeaponRight = 1,
		WingRoot = 2
	}
}

public partial class MiracleMaterialController
{
	public static class MaterialType
	{
		public const int FixColor = 0;
	}
}

public partial class MiracleRefreshTransformerUIEvt
{
	public static class RefreshType
	{
		public const int RefreshUIAttr = 0;
		public const int RefreshUISkill = 1;
		public const int RefreshUIStar = 2;
		public const int RefreshUISPill = 3;
		public const int RefreshUIChangeShape = 4;
	}
}

public partial class GuildManorActivityInfo
{
	public enum ETYPE
	{
		NORMAL = 0
	}
}

public partial class DailyActiveDataInfo
{
	public enum ActionType
	{
		ActionType_Manor = 0
	}
}

public partial class SDKController
{
	public enum SDKUploadEvent
	{
		LOGIN_DEVCHOOSE = 0
	}
}

public partial class MiracleCmd
{
	public enum CmdAttrLevelExpNtfSource
	{
		fight = 0,
		exppool = 1
	}
}
