using System;

/// <summary>
/// Plain C# events between the message handlers and the panels that must react at once: hiding
/// the interaction and head panels of a role that leaves, a friend removed, the dragon battle
/// rank and the guild's dragon target refreshed.
/// </summary>
public static class MiracleEventSystem
{
	public static event Action ImmediateHideInteractionUIEvent;
	public static event Action<ulong> ImmediateHideInteractionUIByIdEvent;
	public static event Action<ulong> HidePlayerHeadShowEvent;
	public static event Action<ulong> FriendRemoveEvent;
	public static event Action RefreshUIDragonBattleRankEvent;
	public static event Action<int> RefreshUIAllianceSetDragonTargetEvent;

	/// <summary>
	/// 立即关闭交互界面
	/// </summary>
	public static void RaiseImmediateHideInteractionUI()
	{
		if (ImmediateHideInteractionUIEvent != null)
		{
			ImmediateHideInteractionUIEvent();
		}
	}

	/// <summary>
	/// 与该角色的交互界面立即关闭
	/// </summary>
	public static void RaiseImmediateHideInteractionUIById(ulong roleId)
	{
		if (ImmediateHideInteractionUIByIdEvent != null)
		{
			ImmediateHideInteractionUIByIdEvent(roleId);
		}
	}

	/// <summary>
	/// 关闭该角色的头像界面
	/// </summary>
	public static void RaiseHidePlayerHeadShow(ulong roleId)
	{
		if (HidePlayerHeadShowEvent != null)
		{
			HidePlayerHeadShowEvent(roleId);
		}
	}

	/// <summary>
	/// 好友被删除
	/// </summary>
	public static void RaiseFriendRemove(ulong roleId)
	{
		if (FriendRemoveEvent != null)
		{
			FriendRemoveEvent(roleId);
		}
	}

	/// <summary>
	/// 刷新神魔战排行
	/// </summary>
	public static void RaiseRefreshUIDragonBattleRank()
	{
		if (RefreshUIDragonBattleRankEvent != null)
		{
			RefreshUIDragonBattleRankEvent();
		}
	}

	/// <summary>
	/// 公会讨伐的目标龙已设置
	/// </summary>
	public static void RaiseRefreshUIAllianceSetDragonTarget(int targetInfoId)
	{
		if (RefreshUIAllianceSetDragonTargetEvent != null)
		{
			RefreshUIAllianceSetDragonTargetEvent(targetInfoId);
		}
	}
}
