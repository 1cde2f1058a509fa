/// <summary>
/// Reads seven ints describing a gem's unequip, equip and merge costs, each as an item id followed
/// by a count. The record is keyed by gemId, not by a separate row id.
/// </summary>
[System.Serializable]
public class GemCostInfo : IInfo
{
	public int gemId;
	public int unequipCostId;
	public int unequipCostNum;
	public int equipCostId;
	public int equipCostNum;
	public int mergeCostId;
	public int mergeCostNum;

	public void Load (System.IO.BinaryReader reader)
	{
		gemId = reader.ReadInt32 ();
		unequipCostId = reader.ReadInt32 ();
		unequipCostNum = reader.ReadInt32 ();
		equipCostId = reader.ReadInt32 ();
		equipCostNum = reader.ReadInt32 ();
		mergeCostId = reader.ReadInt32 ();
		mergeCostNum = reader.ReadInt32 ();
	}
	
	public int GetKey ()
	{
		return gemId;
	}
}
