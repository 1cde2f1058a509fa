/*
 * Reads a row keyed by equipType, followed by three five-entry Int32 arrays, level, attrType and
 * attrValue.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceExtInfo : IInfo
{
	public int	equipType;
	public int[]	level;
	public int[]	attrType;
	public int[]	attrValue;

	public void Load(BinaryReader reader)
	{
		equipType = reader.ReadInt32();
		// Each array is read in full before the next begins, so level[i], attrType[i] and
		// attrValue[i] pair only by index.
		level = new int[5];
		for(int i = 0;i < 5; i++)
		{
			level[i] = reader.ReadInt32();
		}
		attrType = new int[5];
		for(int i = 0;i < 5; i++)
		{
			attrType[i] = reader.ReadInt32();
		}
		attrValue = new int[5];
		for(int i = 0;i < 5; i++)
		{
			attrValue[i] = reader.ReadInt32();
		}
	}

	public int GetKey()
	{
		return equipType;
	}
}
