
/// <summary>
/// The skill the hang (auto battle) controller is about to cast, and whether it has been cast.
/// </summary>
public class CastSkill
{
	public SkillInfo curSkill;
	public bool hasCast;
}
