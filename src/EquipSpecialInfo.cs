/*
 * Reads a row keyed by infoid, followed by three five-entry Int32 arrays, attrid, attrLevel and
 * attrValue, each read in full before the next starts.
 */
using System;
using System.IO;

[Serializable]
public class EquipSpecialInfo : IInfo
{
	public int	infoid;
	public int[]	attrid;
	public int[]	attrLevel;
	public int[]	attrValue;

	public void Load(BinaryReader reader)
	{
		infoid = reader.ReadInt32();
		attrid = new int[5];
		for(int i = 0;i < 5; i++)
		{
			attrid[i] = reader.ReadInt32();
		}
		attrLevel = new int[5];
		for(int i = 0;i < 5; i++)
		{
			attrLevel[i] = reader.ReadInt32();
		}
		attrValue = new int[5];
		for(int i = 0;i < 5; i++)
		{
			attrValue[i] = reader.ReadInt32();
		}
	}

	public int GetKey()
	{
		return infoid;
	}
}
