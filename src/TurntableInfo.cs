/*
 * Reads one turntable entry of six Int32 fields in declared order from a binary table, 24 bytes
 * per record, keyed by id.
 */
using System;
using System.IO;

[Serializable]
public class TurntableInfo : IInfo
{
    public int id;
    public int itemId;
    public int IsShow;
    public int WorldTips;
    public int quality;
    public int showNum;
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        itemId = reader.ReadInt32();
        IsShow = reader.ReadInt32();
        WorldTips = reader.ReadInt32();
        quality = reader.ReadInt32();
        showNum = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
