/*
 * Reads a gem row keyed by ID: ID, GemLevel and GemCount, then three-entry attrId, attrValue and
 * attrShow arrays, read one after another and paired by index.
 */
using System;
using System.IO;

[Serializable]
public class EquipGemInfo : IInfo
{
	public int ID;
	public int GemLevel;
	public int GemCount;
	public int[] attrId;
	public int[] attrValue;
	public int[] attrShow;

	public void Load(BinaryReader reader)
	{
		ID = reader.ReadInt32();
		GemLevel = reader.ReadInt32();
		GemCount = reader.ReadInt32();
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
