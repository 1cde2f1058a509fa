/*
 * Reads one rune row keyed by id: four Int32 values, three two-element Int32 arrays, score, a
 * length-prefixed UTF-8 string, and finally stepUpId.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RuneInfo : IInfo
{
	public int id;
	public int type;
	public int step;
	public int runeType;
	public int[] basicAttrType;
	public int[] addAttrId;
	public int[] addAttr;
	public int score;
	public string stepUpCostId;
	public int stepUpId;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		type = reader.ReadInt32();
		step = reader.ReadInt32();
		runeType = reader.ReadInt32();
		// Each array is read whole before the next, so index i matches across basicAttrType,
		// addAttrId and addAttr. score lands at byte 40, after 16 bytes of header and 24 bytes of
		// arrays.
		basicAttrType = new int[2];
		for(int i = 0; i < 2; ++i)
		{
			basicAttrType[i] = reader.ReadInt32();
		}
		addAttrId = new int[2];
		for(int i = 0; i < 2; ++i)
		{
			addAttrId[i] = reader.ReadInt32();
		}
		addAttr = new int[2];
		for(int i = 0; i < 2; ++i)
		{
			addAttr[i] = reader.ReadInt32();
		}
		score = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			stepUpCostId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		stepUpId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
