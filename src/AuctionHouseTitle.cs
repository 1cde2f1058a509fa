/*
 * Reads five little-endian 32-bit integers from a binary stream, in field order, and keys the
 * record by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class AuctionHouseTitle : IInfo
{
	public int id;
	public int mainClass;
	public int mainClassName;
	public int subClass;
	public int subClassName;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mainClass = reader.ReadInt32();
		// Read as a number, not as a string.
		mainClassName = reader.ReadInt32();
		subClass = reader.ReadInt32();
		subClassName = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
