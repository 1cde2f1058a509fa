/*
 * Reads a fixed 12-byte row of three Int32 values, id, expRadio and goldRadio, and keys it by id.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RankRatio : IInfo
{
	public int id;
	public int expRadio;
	public int goldRadio;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		expRadio = reader.ReadInt32();
		goldRadio = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
