/*
 * Reads a fixed 20-byte row of five Int32 values, id, color, min, max and buffId, keyed by id. min
 * and max are stored as read, with no ordering check between them.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class RedNameInfo : IInfo
{
	public int id;
	public int color;
	public int min;
	public int max;
	public int buffId;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		color = reader.ReadInt32();
		min = reader.ReadInt32();
		max = reader.ReadInt32();
		buffId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
