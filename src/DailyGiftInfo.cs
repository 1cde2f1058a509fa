/*
 * Reads a daily gift row keyed by id: eight Int32s from id through vipNeedLevel, then a
 * rewardItems string, then five more Int32s from needTicketNum to giftType.
 */
using System;
using System.IO;

[Serializable]
public class DailyGiftInfo : IInfo
{
	public int id; 
	public int privilegeDescId;
    public int giftNameId;
    public int gifPicId;
    public int gif1DescId;
    public int gif2DescId;
    public int gifBtnLanId;
    public int vipNeedLevel;
    public string rewardItems;
    public int needTicketNum;
    public int clientItems;
    public int minServerLv;
    public int maxServerLv;
    public int giftType;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		privilegeDescId = reader.ReadInt32();
		giftNameId = reader.ReadInt32();
		gifPicId = reader.ReadInt32();
        gif1DescId = reader.ReadInt32();
        gif2DescId = reader.ReadInt32();
        gifBtnLanId = reader.ReadInt32();
        vipNeedLevel = reader.ReadInt32();
        // rewardItems is stored as its byte length followed by UTF-8 bytes. For example, a length
        // of 5 consumes the next five bytes, and needTicketNum starts right after them.
        int len = reader.ReadInt32();
        rewardItems = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        needTicketNum = reader.ReadInt32();
        clientItems = reader.ReadInt32();
        minServerLv = reader.ReadInt32();
        maxServerLv = reader.ReadInt32();
        giftType = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
