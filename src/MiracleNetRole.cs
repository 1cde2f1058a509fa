using System.Collections.Generic;
using Proto;

/// <summary>
/// Another player seen on the map: the common role data plus what the map sends of its look.
/// </summary>
public class MiracleNetRole : Role
{
	/// <summary>
	/// 身上装备的外观（部位、物品表ID、强化等级）
	/// </summary>
	public List<MapRoleBody> mapRoleBodyEquips = new List<MapRoleBody>();
	/// <summary>
	/// 翅膀外观；没有翅膀时为null
	/// </summary>
	public MapWingData mapWingData;
}
