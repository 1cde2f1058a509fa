/*
 * Reads one card level row: three integers, a length-prefixed UTF-8 icon name, and a quality
 * integer, keyed by id; lvName is stored as an integer.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CollectionCardLevelTable : IInfo
{
	public int id;
	public int needScore;
	public int lvName;
	public string icon;
	public int quality;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		needScore = reader.ReadInt32();
		lvName = reader.ReadInt32();
		int len_icon = reader.ReadInt32();
		icon = Encoding.UTF8.GetString(reader.ReadBytes(len_icon));
		quality = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
