/*
 * Reads two Int32s, color and maxExtAttrNum, and keys the row by color.
 */
using System;
using System.IO;

[Serializable]
public class EquipExtAttrInitInfo : IInfo
{
	public int color;
	public int maxExtAttrNum;

	public void Load(BinaryReader reader)
	{
		color = reader.ReadInt32();
		maxExtAttrNum = reader.ReadInt32();
	}

	public int GetKey()
	{
		return color;
	}
}
