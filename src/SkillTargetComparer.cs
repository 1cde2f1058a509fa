using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>
/// Orders the targets of a skill by their distance to the local player, nearest first, so that a
/// skill with more targets than its maxTarget keeps the nearest ones.
/// </summary>
public class SkillTargetComparer : IComparer<DtoSkillTarget>
{
	/// <summary>
	/// The private constructor leaves the shared Instance as the only comparer.
	/// </summary>
	private SkillTargetComparer() { }

	/// <summary>
	/// Target positions are in server coordinates, as the skill logic wrote them; the player's is
	/// converted the same way. Squared distances keep the same order.
	/// </summary>
	public int Compare(DtoSkillTarget x, DtoSkillTarget y)
	{
		Vector3 pos = MiracleGameManager.Instance.m_player.position;
		Vector2 player = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(pos.x, pos.z));
		float xMag = (new Vector2(x.curPosX, x.curPosY) - player).sqrMagnitude;
		float yMag = (new Vector2(y.curPosX, y.curPosY) - player).sqrMagnitude;
		return xMag.CompareTo(yMag);
	}

	public static readonly SkillTargetComparer Instance = new SkillTargetComparer();
}
