/*
 * Reads four 32-bit values from a binary stream and keys the record by level, not id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AppendInfo : IInfo
{
	public int level;
	public int id;
	public int num;
	public uint coin;

	public void Load(BinaryReader reader)
	{
		level = reader.ReadInt32();
		id = reader.ReadInt32();
		num = reader.ReadInt32();
		// Stored as a signed integer and reinterpreted, so -1 becomes 4294967295.
		coin = (uint)reader.ReadInt32();
	}

	public int GetKey()
	{
		return level;
	}
}
