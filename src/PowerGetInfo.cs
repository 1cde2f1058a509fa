/*
 * Reads a fixed 52-byte row of thirteen Int32 values keyed by level rather than by a separate id.
 * Every field is a plain integer, so each sits at a fixed offset: refPower at byte 4 and magicBook
 * at byte 48.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PowerGetInfo : IInfo
{
	public int level;
	public int refPower;
	public int equipReward;
	public int equipStrength;
	public int equipAppend;
	public int wingReward;
	public int petReward;
	public int petLevel;
	public int horseReward;
	public int horseLevel;
	public int titleLevel;
	public int hallow;
	public int magicBook;

	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		refPower = reader.ReadInt32();
		equipReward = reader.ReadInt32();
		equipStrength = reader.ReadInt32();
		equipAppend = reader.ReadInt32();
		wingReward = reader.ReadInt32();
		petReward = reader.ReadInt32();
		petLevel = reader.ReadInt32();
		horseReward = reader.ReadInt32();
		horseLevel = reader.ReadInt32();
		titleLevel = reader.ReadInt32();
		hallow = reader.ReadInt32();
		magicBook = reader.ReadInt32();
	}

	public int GetKey()
	{
		return level;
	}
}
