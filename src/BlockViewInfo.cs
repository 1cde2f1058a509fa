/*
 * Reads one row of a binary table: three 32-bit integers, then two strings, each stored as a
 * 32-bit UTF-8 byte count followed by that many bytes, with the row keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class BlockViewInfo : IInfo
{
	public int id;
	public int type;
	public int isWork;
	public string maps;
	public string parameter;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		type = reader.ReadInt32();
		isWork = reader.ReadInt32();
		int len_maps = reader.ReadInt32();
		maps = Encoding.UTF8.GetString(reader.ReadBytes(len_maps));
		int len_parameter = reader.ReadInt32();
		parameter = Encoding.UTF8.GetString(reader.ReadBytes(len_parameter));
	}

	public int GetKey()
	{
		return id;
	}
}
