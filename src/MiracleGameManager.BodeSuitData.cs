
public partial class MiracleGameManager
{
	/// <summary>
	/// The dress data of a fashion item (MiracleItemInfo.data of an ItemTypeSuit item): the
	/// equipment row whose models make up the suit.
	/// </summary>
	public class BodeSuitData
	{
		public EquipBaseInfo baseInfo;
	}
}
