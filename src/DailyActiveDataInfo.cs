/*
 * Reads one daily-active row from a binary stream and keys it by ID. Load consumes a fixed
 * sequence: eleven Int32s from ID to contentid, three desid Int32s, a rewardsid string, two
 * iconstr strings, targetId and sortId, an openDate string, then showDetail and IsShowUI.
 */
using System;
using System.IO;



[Serializable]
public partial class DailyActiveDataInfo : IInfo
{
	public int ID;
    public int nameid;
    public int openLv;
    public int openGrideId;
    public int classtype;
    public int classtypeData;
    public int type;
    public int timeID;
    public int typeID;
    public int activeTypeID;
    public int contentid;
    public int[] desid;
    public string rewardsid;
    public string[] iconstr;
    public int targetId;
    public int sortId;
    public string openDate;
    public int showDetail;
    public int IsShowUI;

	/// <summary>
	/// The reads must keep the writer's field order, because moving or dropping one shifts every
	/// later field onto the wrong bytes.
	/// </summary>
	public void Load(BinaryReader reader)
	{
        ID = reader.ReadInt32();
        nameid = reader.ReadInt32();
        openLv = reader.ReadInt32();
        openGrideId = reader.ReadInt32();
        classtype = reader.ReadInt32();
        classtypeData = reader.ReadInt32();
        type = reader.ReadInt32();
        timeID = reader.ReadInt32();
        typeID = reader.ReadInt32();
        activeTypeID = reader.ReadInt32();
        contentid = reader.ReadInt32();
        // desid always gets exactly three entries, because the count is fixed in code and is not
        // read from the stream.
        desid = new int[3];
        for (int i = 0; i < 3; i++)
        {
            desid[i] = reader.ReadInt32();
        }
        // Each string is an Int32 byte count followed by that many UTF-8 bytes. A count of 0
        // yields an empty string, and a negative count makes ReadBytes throw.
        int len = reader.ReadInt32();
        rewardsid = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        // Both iconstr entries carry their own length prefix, so they may differ in size.
        iconstr = new string[2];
        for (int i = 0; i < 2; i++)
        {
            int len1 = reader.ReadInt32();
            iconstr[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len1));
        }
        targetId = reader.ReadInt32();
        sortId = reader.ReadInt32();
        int len2 = reader.ReadInt32();
        openDate = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len2));
        showDetail = reader.ReadInt32();
        IsShowUI = reader.ReadInt32();
	}

	public int GetKey()
	{
		return ID;
	}
}
