/*
 * Reads a fixed 28-byte row of seven Int32 values keyed by id. The two limit parameters and
 * valueParam are plain integers stored as read, and nothing here interprets them.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RedPacketInfo : IInfo
{
	public int id;
	public int paketType;
	public int limitParam1;
	public int limitParam2;
	public int totalCount;
	public int moneyType;
	public int valueParam;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		paketType = reader.ReadInt32();
		limitParam1 = reader.ReadInt32();
		limitParam2 = reader.ReadInt32();
		totalCount = reader.ReadInt32();
		moneyType = reader.ReadInt32();
		valueParam = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
