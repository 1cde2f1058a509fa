
/// <summary>
/// Red points that an item refreshes when it enters or leaves the bag: the item table's
/// itemRedPointType lists them ('#'-separated RedPointType values).
/// </summary>
public static class MiracleItemRedPointManager
{
	public enum RedPointType
	{
		/// <summary>
		/// 羽灵
		/// </summary>
		Wing = 1,
		/// <summary>
		/// 坐骑
		/// </summary>
		Horse = 2,
		/// <summary>
		/// 灵兽
		/// </summary>
		Pet = 3,
		/// <summary>
		/// 怪物图鉴
		/// </summary>
		MonsterAltas = 4,
		/// <summary>
		/// 同盟捐赠
		/// </summary>
		Donate = 5,
		/// <summary>
		/// 定时活动
		/// </summary>
		Hallow = 6,
		/// <summary>
		/// 抢滚玩法次数
		/// </summary>
		LottoTimes = 7,
		/// <summary>
		/// 炼金术
		/// </summary>
		Transformer = 8
	}
}
