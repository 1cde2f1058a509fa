public partial class MiracleHangerControl
{
	/// <summary>
	/// Numbers: same ids as HangerType (MiracleUIHangerSetting lists them in that order).
	/// </summary>
	public enum HANGER_TYPE_ID
	{
		REWARD_TASK = 1,
		REWARD_TRADE_CARAVAN = 2,
		HUNTING = 3,
		DEVIL_INSTANCE = 4,
		BLOOD_INSTANCE = 5,
		TREASURE_INSTANCE = 6,
		BATTLE_ANCIENT = 7,
		PAGODA_INSTANCE = 8,
		MAIN_TASK = 9,
		SINGLE_INSTANCE = 10,
		WL_MONSTER = 11,
		JJC = 12,
		WOR_SHIP = 13,
		FiELD_HANG = 14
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
		NORMAL = 1
	}
}

public partial class DailyActiveDataInfo
{
	/// <summary>
	/// Numbers: DailyActiveDataInfo ids; the territory war is 23 (MiracleAllienceData.UpdateAllenceFightingState reads row
	/// 23, GetActiveTimeInfo times it as the manor).
	/// </summary>
	public enum ActionType
	{
		ActionType_Manor = 23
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
	/// <summary>
	/// Numbers: MiracleBuffMessage counts source 1 as kill exp.
	/// </summary>
	public enum CmdAttrLevelExpNtfSource
	{
		fight = 1,
		exppool = 2
	}
}
