/*
 * Reads a reward tier row keyed by ID: ID and needscore, two three-entry Int32 arrays
 * rewarditemstr and rewardcountstr, then minLevel, maxLevel and awardId.
 */
using System;
using System.IO;

[Serializable]
public class DailyRewardInfo : IInfo
{
	public int ID;
    public int needscore;
    public int[] rewarditemstr;
    public int[] rewardcountstr;
    public int minLevel;
    public int maxLevel;
    public int awardId;

	public void Load(BinaryReader reader)
	{
        ID = reader.ReadInt32();
        needscore = reader.ReadInt32();
        rewarditemstr = new int[3];
        for (int i = 0; i < 3; i++)
        {
            rewarditemstr[i] = reader.ReadInt32();
        }
        // All three rewardcountstr values follow all three rewarditemstr values, so the two arrays
        // pair by index and are not interleaved in the stream.
        rewardcountstr = new int[3];
        for (int i = 0; i < 3; i++)
        {
            rewardcountstr[i] = reader.ReadInt32();
        }
        minLevel = reader.ReadInt32();
        maxLevel = reader.ReadInt32();
        awardId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return ID;
	}
}
