/*
 * Reads a row in the same byte layout as DragonFightAllianceRewardInfo: five Int32s from id to
 * rankRight, then reward as an Int32 byte length and UTF-8 bytes.
 */
using System;
using System.IO;

[Serializable]
public class DragonFightPersonalRewardInfo : IInfo
{
	public int id;
	public int worldLvLeft;
	public int worldLvRight;
	public int rankLeft;
	public int rankRight;
	public string reward;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		worldLvLeft = reader.ReadInt32();
		worldLvRight = reader.ReadInt32();
		rankLeft = reader.ReadInt32();
		rankRight = reader.ReadInt32();
		int len = reader.ReadInt32();
		reward = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
	}

	public int GetKey()
	{
		return id;
	}
}
