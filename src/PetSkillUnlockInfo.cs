/*
 * Reads a fixed 12-byte row of three Int32 values, gridNum, itemId and itemNum, and keys it by
 * gridNum.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PetSkillUnlockInfo : IInfo
{
	public int gridNum;
	public int itemId;
	public int itemNum;

	public void Load(BinaryReader reader)
	{
		gridNum = reader.ReadInt32();
		itemId = reader.ReadInt32();
		itemNum = reader.ReadInt32();
	}

	public int GetKey()
	{
		return gridNum;
	}
}
