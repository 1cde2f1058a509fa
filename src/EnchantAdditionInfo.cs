/*
 * Reads id, occId and additionNumber as Int32s, then exactly four length-prefixed UTF-8 strings
 * into additionAttribute. GetKey returns id.
 */
using System;
using System.IO;

[Serializable]
public class EnchantAdditionInfo : IInfo
{
	public int id;
	public int occId;
	public int additionNumber;
	public string[] additionAttribute;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		occId = reader.ReadInt32();
		additionNumber = reader.ReadInt32();
		additionAttribute = new string[4];
		for(int i = 0; i < 4; ++i)
		{
			int len = reader.ReadInt32();
			additionAttribute[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		}
	}

	public int GetKey()
	{
		return id;
	}
}
