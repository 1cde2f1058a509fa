/*
 * Keeps one wing enhancement step keyed by id: rank, level, three material strings, coin and rate.
 */
using System;
using System.IO;

[Serializable]
public class WingEnhanceInfo : IInfo
{
    public int id;
    public int rank;
    public int level;
    public string[] material;
    public int coin;
    public int rate;
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        rank = reader.ReadInt32();
        level = reader.ReadInt32();
        // Each of the three material strings carries its own Int32 length prefix, so the entries
        // can differ in size.
        material = new string[3];
        for (int i = 0; i < 3; i++)
        {
            int strLenmaterial = reader.ReadInt32();
            material[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenmaterial));
        }
        coin = reader.ReadInt32();
        rate = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
