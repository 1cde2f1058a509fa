/*
 * Reads an id and three strings, each stored as a 32-bit byte count followed by that many UTF-8
 * bytes, and keys the record by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ArenaRewardInfo : IInfo
{
	public int id;
	public string worldLevel;
	public string reward;
	public string rank;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		// A zero count gives an empty string.
		int len_worldLevel = reader.ReadInt32();
		worldLevel = Encoding.UTF8.GetString(reader.ReadBytes(len_worldLevel));
		int len_reward = reader.ReadInt32();
		reward = Encoding.UTF8.GetString(reader.ReadBytes(len_reward));
		int len_rank = reader.ReadInt32();
		rank = Encoding.UTF8.GetString(reader.ReadBytes(len_rank));
	}

	public int GetKey()
	{
		return id;
	}
}
