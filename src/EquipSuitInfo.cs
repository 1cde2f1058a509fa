/*
 * Reads a suit row keyed by ID: ID, equipLevel and equipStart, then three-entry attrId, attrValue
 * and attrShow arrays, read one whole array at a time and paired by index.
 */
using System;
using System.IO;

[Serializable]
public class EquipSuitInfo : IInfo
{
	public int ID;
	public int equipLevel;
	public int equipStart;
	public int[] attrId;
	public int[] attrValue;
	public int[] attrShow;

	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		equipLevel = reader.ReadInt32();
		equipStart = reader.ReadInt32();
		attrId = new int[3];
		for(int i = 0;i < 3; i++)
		{
			attrId[i] = reader.ReadInt32();
		}
		attrValue = new int[3];
		for(int i = 0;i < 3; i++)
		{
			attrValue[i] = reader.ReadInt32();
		}
		attrShow = new int[3];
		for(int i = 0;i < 3; i++)
		{
			attrShow[i] = reader.ReadInt32();
		}
	}

	public int GetKey()
	{
		return ID;
	}
}
