/*
 * Reads one 8-byte row, an id and then an itemId, keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CofCInfo : IInfo
{
	public int id;
	public int itemId;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		itemId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
