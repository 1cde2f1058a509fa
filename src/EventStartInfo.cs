/*
 * Reads an event row keyed by id. The stream holds id and nameID, a length-prefixed UTF-8
 * startTime, nine Int32s from lastTime to PushLan, two more length-prefixed strings openWeek and
 * icon, then isShow, isShowConfrim and showLanguageID.
 */
using System;
using System.IO;

[Serializable]
public class EventStartInfo : IInfo
{
    public int id;
    public int nameID;
    public string startTime;
    public int lastTime;
    public int hasTips;
    public int showTips;
    public int minLevel;
    public int minVipLevel;
    public int ActiveID;
    public int isReadyStart;
    public int isPush;
    public int PushLan;
    public string openWeek;
    public string icon;
    public int isShow;
    public int isShowConfrim;
    public int showLanguageID;

	public void Load(BinaryReader reader)
	{
        id = reader.ReadInt32();
        nameID = reader.ReadInt32();
        // startTime is kept as raw text, and Load does not parse it.
        int len = reader.ReadInt32();
        startTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len));
        lastTime = reader.ReadInt32();
        hasTips = reader.ReadInt32();
        showTips = reader.ReadInt32();
        minLevel = reader.ReadInt32();
        minVipLevel = reader.ReadInt32();
        ActiveID = reader.ReadInt32();
        isReadyStart = reader.ReadInt32();
        isPush = reader.ReadInt32();
        PushLan = reader.ReadInt32();
        // len2 and len3 are each read immediately before their own bytes, so openWeek and icon may
        // have any length, including zero.
        int len2 = reader.ReadInt32();
        openWeek = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len2));
        int len3 = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len3));
        // The last three Int32s end the row, so any bytes after showLanguageID belong to the next
        // read.
        isShow = reader.ReadInt32();
        isShowConfrim = reader.ReadInt32();
        showLanguageID = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
