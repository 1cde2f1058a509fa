/*
 * Reads a notice row keyed by ID: ID, openDate and lastTime as Int32s, a fixed seven-entry openDay
 * array, then worldLvMin and worldLvMax.
 */
using System;
using System.IO;

[Serializable]
public class DailyActiveNoticeInfo : IInfo
{
	public int ID;
    public int openDate;
    public int lastTime;
    public int[] openDay;
    public int worldLvMin;
    public int worldLvMax;

	public void Load(BinaryReader reader)
	{
        ID = reader.ReadInt32();
        openDate = reader.ReadInt32();
        lastTime = reader.ReadInt32();
        // Seven values are always read, in index order, with no count in the stream.
        openDay = new int[7];
        for(int i = 0; i < 7; ++i)
        {
            openDay[i] = reader.ReadInt32();
        }
        worldLvMin = reader.ReadInt32();
        worldLvMax = reader.ReadInt32();
	}

	public int GetKey()
	{
		return ID;
	}
}
