/*
 * Reads an id and one raw string value, UTF-8 with a 32-bit byte count, keyed by id; the value is
 * not parsed here.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ConstData : IInfo
{
	public int id;
	public string constdata;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		int len_constdata = reader.ReadInt32();
		constdata = Encoding.UTF8.GetString(reader.ReadBytes(len_constdata));
	}

	public int GetKey()
	{
		return id;
	}
}
