/*
 * Reads a fixed 44-byte row keyed by level: two Int32 values followed by three arrays of three
 * Int32 values each.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PowerOnSuitInfo : IInfo
{
	public int level;
	public int maxLevel;
	public int[] attrId;
	public int[] attrValue;
	public int[] attrShow;

	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		maxLevel = reader.ReadInt32();
		// The arrays are read one after another, not interleaved, so attrId[i], attrValue[i] and
		// attrShow[i] describe the same slot i. attrValue starts at byte 20 and attrShow at byte
		// 32.
		attrId = new int[3];
		for(int i = 0; i < 3; ++i)
		{
			attrId[i] = reader.ReadInt32();
		}
		attrValue = new int[3];
		for(int i = 0; i < 3; ++i)
		{
			attrValue[i] = reader.ReadInt32();
		}
		attrShow = new int[3];
		for(int i = 0; i < 3; ++i)
		{
			attrShow[i] = reader.ReadInt32();
		}
	}

	public int GetKey()
	{
		return level;
	}
}
