/*
 * Reads an enchant row keyed by id: equipPos and occId, four Int32 nameId values, four
 * length-prefixed attribute strings, four cost strings, and finally lastTime.
 */
using System;
using System.IO;

[Serializable]
public class EnchantInfo : IInfo
{
	public int	id;
	public int	equipPos;
	public int	occId;
	public int[]	nameId;
	public string[]	attribute;
	public string[]	cost;
	public int	lastTime;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		equipPos = reader.ReadInt32();
		occId = reader.ReadInt32();
		nameId = new int[4];
		for(int i = 0;i < 4; i++)
		{
			nameId[i] = reader.ReadInt32();
		}
		// nameId, attribute and cost are each filled in a separate pass, so index i of each array
		// comes from a different part of the stream.
		attribute = new string[4];
		for(int i = 0;i < 4; i++)
		{
			int len = reader.ReadInt32();
			attribute[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		}
		cost = new string[4];
		for(int i = 0;i < 4; i++)
		{
			int len = reader.ReadInt32();
			cost[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
		}
		lastTime = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
