
/// <summary>
/// Where the human model part of an equipment is: the model asset of its equipment row
/// (heroModel) and the name of its part in that model (equipModel).
/// </summary>
public static class PathUtil
{
	public static string GetHumanEquipPath(int equipId)
	{
		return InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId).heroModel;
	}

	public static string GetHumanEquipName(int equipId)
	{
		return InfoMgr<EquipBaseInfo>.Instance.GetInfo(equipId).equipModel;
	}
}
