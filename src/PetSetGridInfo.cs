/*
 * Reads a fixed 12-byte row of three Int32 values and keys it by gridIndex rather than by a
 * separate id.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PetSetGridInfo : IInfo
{
	public int gridIndex;
	public int vip;
	public int level;

	public void Load(BinaryReader reader)
	{
		gridIndex = reader.ReadInt32();
		vip = reader.ReadInt32();
		level = reader.ReadInt32();
	}

	public int GetKey()
	{
		return gridIndex;
	}
}
