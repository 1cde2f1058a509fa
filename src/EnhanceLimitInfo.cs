/*
 * Reads two Int32s, id then limitLev, and keys the row by id.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceLimitInfo : IInfo
{
	public int id;
	public int limitLev;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		limitLev = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
