using System.Collections.Generic;

/// <summary>
/// Game-wide data of the current session. The other players online on the map are the roles
/// that MiracleData keeps.
/// </summary>
public class MiracleGameData : Singleton<MiracleGameData>
{
	/// <summary>
	/// 地图上在线的其他玩家（与 MiracleData.roles 是同一份）
	/// </summary>
	public Dictionary<ulong, MiracleNetRole> OnLineRoles
	{
		get
		{
			return Singleton<MiracleData>.Instance.roles;
		}
	}
}
