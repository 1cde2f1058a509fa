
/// <summary>
/// The base outfit of the hero's model: the equipment a new character of his occupation wears
/// (OccupationInfo createEquipId; the first one is the base dress).
/// </summary>
public class MiracleEquipmentManager : Singleton<MiracleEquipmentManager>
{
	public int[] manEquip
	{
		get
		{
			return InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation).createEquipId;
		}
	}
}
