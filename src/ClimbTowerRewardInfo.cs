/*
 * Reads an id and one reward string, stored as a 32-bit UTF-8 byte count and its bytes, keyed by
 * id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ClimbTowerRewardInfo : IInfo
{
	public int id;
	public string Reward;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		int len_Reward = reader.ReadInt32();
		Reward = Encoding.UTF8.GetString(reader.ReadBytes(len_Reward));
	}

	public int GetKey()
	{
		return id;
	}
}
