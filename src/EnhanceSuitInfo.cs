/*
 * Reads a row keyed by level: level, maxlevel and maxCount, then three three-entry Int32 arrays.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceSuitInfo : IInfo
{
	public int	level;
	public int	maxlevel;
	public int	maxCount;
	public int[]	attrType;
	public int[]	attrValue;
	public int[]	attrShow;

	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		maxlevel = reader.ReadInt32();
		maxCount = reader.ReadInt32();
		// attrType, attrValue and attrShow are each read whole, one after another, so their
		// entries pair by index.
		attrType = new int[3];
		for(int i = 0;i < 3; i++)
		{
			attrType[i] = reader.ReadInt32();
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
		return level;
	}
}
