/*
 * Reads nine consecutive Int32s, id through newRefineCostCoin, in declaration order, keyed by id.
 * The 36-byte layout must match the writer field for field.
 */
using System;
using System.IO;

[Serializable]
public class EquipRefineInfo : IInfo
{
	public int	id;
	public int	itemId;
	public int	num;
	public int	price;
	public int	extCostCoin;
	public int	colorUpCostCoin;
	public int	colorUpGetLucky;
	public int	stepUpCostCoin;
	public int	newRefineCostCoin;
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		itemId = reader.ReadInt32();
		num = reader.ReadInt32();
		price = reader.ReadInt32();
		extCostCoin = reader.ReadInt32();
		colorUpCostCoin = reader.ReadInt32();
		colorUpGetLucky = reader.ReadInt32();
		stepUpCostCoin = reader.ReadInt32();
		newRefineCostCoin = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
