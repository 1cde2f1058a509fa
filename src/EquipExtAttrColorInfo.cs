/*
 * Reads six Int32s, equipLev, white, green, blue, purple and orange, and keys the row by equipLev.
 */
using System;
using System.IO;

[Serializable]
public class EquipExtAttrColorInfo : IInfo
{
	public int equipLev;
	public int white;
	public int green;
	public int blue;
	public int purple;
	public int orange;

	public void Load(BinaryReader reader)
	{
		equipLev = reader.ReadInt32();
		white = reader.ReadInt32();
		green = reader.ReadInt32();
		blue = reader.ReadInt32();
		purple = reader.ReadInt32();
		orange = reader.ReadInt32();
	}

	public int GetKey()
	{
		return equipLev;
	}
}
