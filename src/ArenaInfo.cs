/*
 * Reads one record of six little-endian 32-bit integers from a binary stream, in the same order as
 * the fields, and keys it by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ArenaInfo : IInfo
{
	public int id;
	public int lvMin;
	public int dayTimes;
	public int readyTime;
	public int stayTime;
	public int endTime;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		lvMin = reader.ReadInt32();
		dayTimes = reader.ReadInt32();
		readyTime = reader.ReadInt32();
		stayTime = reader.ReadInt32();
		endTime = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
