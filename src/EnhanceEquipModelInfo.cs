/*
 * Reads a model row keyed by id: preName and filePath, then exactly seven sufName strings. Every
 * string is an Int32 byte length followed by UTF-8 bytes.
 */
using System;
using System.IO;

[Serializable]
public class EnhanceEquipModelInfo : IInfo
{
	public int id;
	public string preName;
	public string filePath;
	public string[] sufName;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// len is reused for every string, so each assignment must come directly before its
		// ReadBytes.
		int len;
		len = reader.ReadInt32();
		preName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		len = reader.ReadInt32();
		filePath = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		sufName = new string[7];
		for(int i = 0; i < 7; i++)
		{
			len = reader.ReadInt32();
			sufName[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
