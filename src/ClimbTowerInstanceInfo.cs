/*
 * Reads one tower level row: eleven integers, a reward list string, two integers, then a second
 * reward list string, each string prefixed by its UTF-8 byte count, with the row keyed by id.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class ClimbTowerInstanceInfo : IInfo
{
	public int id;
	public int chapter;
	public int level;
	public int mapId;
	public int needLevel;
	public int needpower;
	public int readyTime;
	public int stayTime;
	public int quitTime;
	public int firstCoin;
	public int firstExp;
	public string firstRewardList;
	public int sweepCoin;
	public int sweepExp;
	public string sweepRewardList;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		chapter = reader.ReadInt32();
		level = reader.ReadInt32();
		mapId = reader.ReadInt32();
		needLevel = reader.ReadInt32();
		needpower = reader.ReadInt32();
		readyTime = reader.ReadInt32();
		stayTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
		firstCoin = reader.ReadInt32();
		firstExp = reader.ReadInt32();
		// The reward lists are kept as raw strings; no parsing of their content happens at load.
		int len_firstRewardList = reader.ReadInt32();
		firstRewardList = Encoding.UTF8.GetString(reader.ReadBytes(len_firstRewardList));
		sweepCoin = reader.ReadInt32();
		sweepExp = reader.ReadInt32();
		// Both reward strings use the same 4-byte prefix, so an empty list is stored as a prefix
		// of 0 with no bytes after it.
		int len_sweepRewardList = reader.ReadInt32();
		sweepRewardList = Encoding.UTF8.GetString(reader.ReadBytes(len_sweepRewardList));
	}

	public int GetKey()
	{
		return id;
	}
}
