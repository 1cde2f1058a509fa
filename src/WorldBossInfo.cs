/*
 * Keeps one world boss record, keyed by monsterId with no separate id field.
 */
using System;
using System.IO;

[Serializable]
public class WorldBossInfo : IInfo
{
    public int monsterId;
    public int mapId;
    public string refreshTime;
    public int liveTime;
    public int posx;
    public int posy;
    public int posxShift;
    public int posyShift;
    public int needpower;
    public string icon;
    public int vipTransfer;
    /// <summary>
    /// refreshTime is kept as the raw UTF-8 string read after its Int32 length, and Load does not
    /// parse it; icon is read the same way, and all other fields are single Int32s.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        monsterId = reader.ReadInt32();
        mapId = reader.ReadInt32();
        int strLenrefreshTime = reader.ReadInt32();
        refreshTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenrefreshTime));
        liveTime = reader.ReadInt32();
        posx = reader.ReadInt32();
        posy = reader.ReadInt32();
        posxShift = reader.ReadInt32();
        posyShift = reader.ReadInt32();
        needpower = reader.ReadInt32();
        int strLenicon = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenicon));
        vipTransfer = reader.ReadInt32();
    }
    public int GetKey()
    {
        return monsterId;
    }
}
