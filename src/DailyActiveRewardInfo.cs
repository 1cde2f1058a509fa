/*
 * Reads a reward row of nine consecutive little-endian Int32s, in declaration order, and keys it
 * by ID.
 */
using System;
using System.IO;

[Serializable]
public class DailyActiveRewardInfo : IInfo
{
	public int ID;
    public int maxtimes;
    public int singlescore;
    public int nameid;
    public int openLv;
    public int openGrideId;
    public int openTask;
    public int activeID;
    public int sortId;

	/// <summary>
	/// The nine four-byte reads make the row 36 bytes long. Reordering them misreads every field
	/// after the change.
	/// </summary>
	public void Load(BinaryReader reader)
	{
        ID = reader.ReadInt32();
        maxtimes = reader.ReadInt32();
        singlescore = reader.ReadInt32();
        nameid = reader.ReadInt32();
        openLv = reader.ReadInt32();
        openGrideId = reader.ReadInt32();
        openTask = reader.ReadInt32();
        activeID = reader.ReadInt32();
        sortId = reader.ReadInt32();
	}

	public int GetKey()
	{
		return ID;
	}
}
