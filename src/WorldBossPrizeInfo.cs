/*
 * Keeps one prize record: the Id key, a rewards string read as Int32 length plus UTF-8 bytes and
 * left unparsed, and bottomPrize.
 */
using System;
using System.IO;

[Serializable]
public class WorldBossPrizeInfo : IInfo
{
    public int Id;
    public string rewards;
    public int bottomPrize;
    public void Load(BinaryReader reader)
    {
        Id = reader.ReadInt32();
        int strLenrewards = reader.ReadInt32();
        rewards = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenrewards));
        bottomPrize = reader.ReadInt32();
    }
    public int GetKey()
    {
        return Id;
    }
}
