/*
 * Reads an id, a language value stored as an integer, and two icon strings, each preceded by its
 * UTF-8 byte count, and keys the row by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class CollectionInfo : IInfo
{
	public int id;
	public int language;
	public string icon1;
	public string icon2;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		language = reader.ReadInt32();
		int len_icon1 = reader.ReadInt32();
		icon1 = Encoding.UTF8.GetString(reader.ReadBytes(len_icon1));
		int len_icon2 = reader.ReadInt32();
		icon2 = Encoding.UTF8.GetString(reader.ReadBytes(len_icon2));
	}

	public int GetKey()
	{
		return id;
	}
}
