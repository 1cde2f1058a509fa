/*
 * Reads a row keyed by id: five extTypes, then five extValues that pair with them by index, then
 * luckType and luckValue, all as Int32s.
 */
using System;
using System.IO;

[Serializable]
public class EquipAttrInfo : IInfo
{
	public int	id;
	public int[]	extTypes;
	public int[]	extValues;
	public int	luckType;
	public int	luckValue;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		extTypes = new int[5];
		for(int i = 0;i < 5; i++)
		{
			extTypes[i] = reader.ReadInt32();
		}
		extValues = new int[5];
		for(int i = 0;i < 5; i++)
		{
			extValues[i] = reader.ReadInt32();
		}
		luckType = reader.ReadInt32();
		luckValue = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
