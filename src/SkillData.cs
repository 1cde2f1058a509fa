using Proto;

/// <summary>
/// The level of one of the hero's skills (active skills in OnLineHeroRole.skills, passive ones in
/// passiveSkillDict, both keyed by skill id).
/// </summary>
public class SkillData
{
	/// <summary>
	/// 技能等级；0为未学会
	/// </summary>
	public int lev;

	public SkillData Data2SkillData(DtoSkill skill)
	{
		this.lev = (int)skill.skillLevel;
		return this;
	}

	public SkillData Data2SkillData(DtoPassiveSkill skill)
	{
		this.lev = (int)skill.level;
		return this;
	}
}
