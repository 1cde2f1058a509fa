using System.Collections;
using UnityEngine;

public partial class MiracleGlobal
{
	/// <summary>
	/// Shows the coins a pet's loot skill won as a floating "+N" over the role or monster it hit
	/// (its HUD); nothing when the target has no HUD.
	/// </summary>
	IEnumerator ShowCoin(int coincount, ulong key)
	{
		Transform hud = null;
		if (Singleton<MiracleData>.Instance.netRoleHud.ContainsKey(key))
		{
			hud = Singleton<MiracleData>.Instance.netRoleHud[key];
		}
		else if (Singleton<MiracleData>.Instance.monsterHud.ContainsKey((uint)key))
		{
			hud = Singleton<MiracleData>.Instance.monsterHud[(uint)key];
		}
		if (hud != null)
		{
			HUDText hudText = Singleton<ToolHelper>.Instance.GetComponentNeed<HUDText>(hud.gameObject);
			hudText.Add("+" + coincount, Color.yellow, 0f, HUDRoot.DemageFontType.yellow, key);
		}
		yield break;
	}
}
