/*
 * Reads a fixed 20-byte row of five Int32 values, keyed by id. It holds the same four stat fields
 * as PetTotalInfo but lacks that type's two score fields.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PetTotalStepInfo : IInfo
{
	public int id;
	public int hp;
	public int atk;
	public int phyDef;
	public int magDef;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		hp = reader.ReadInt32();
		atk = reader.ReadInt32();
		phyDef = reader.ReadInt32();
		magDef = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
