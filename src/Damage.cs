using Proto;

/// <summary>
/// One hit (or heal) to show: who dealt it, to whom, how much and of which kind, and when.
/// </summary>
public class Damage
{
	/// <summary>
	/// 伤害来源（角色或怪物ID）
	/// </summary>
	public ulong fromID;
	/// <summary>
	/// 受击者ID
	/// </summary>
	public ulong targetID;
	/// <summary>
	/// 宠物造成伤害时为宠物主人的ID
	/// </summary>
	public ulong masterID;
	/// <summary>
	/// 是否宠物造成的伤害
	/// </summary>
	public bool isPetDamage;
	/// <summary>
	/// 伤害值
	/// </summary>
	public uint dmg;
	/// <summary>
	/// 伤害类型（普通、暴击、闪避...）
	/// </summary>
	public SkillDmgType dmgType;
	/// <summary>
	/// 显示时间（秒）
	/// </summary>
	public float showTime;
}
