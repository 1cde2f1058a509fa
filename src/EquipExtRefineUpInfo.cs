/*
 * Reads attrType and addValue as Int32s and keys the row by attrType.
 */
using System;
using System.IO;

[Serializable]
public class EquipExtRefineUpInfo : IInfo
{
	public int	attrType;
	public int	addValue;

	public void Load(BinaryReader reader)
	{
		attrType = reader.ReadInt32();
		addValue = reader.ReadInt32();
	}

	public int GetKey()
	{
		return attrType;
	}
}
