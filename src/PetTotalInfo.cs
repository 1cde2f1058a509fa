/*
 * Reads a fixed 28-byte row of seven Int32 values keyed by id. score and levelScore come before
 * the four stat values hp, atk, phyDef and magDef.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PetTotalInfo : IInfo
{
	public int id;
	public int score;
	public int levelScore;
	public int hp;
	public int atk;
	public int phyDef;
	public int magDef;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		score = reader.ReadInt32();
		levelScore = reader.ReadInt32();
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
