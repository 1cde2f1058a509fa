/*
 * Reads one row of five Int32s keyed by id, with minSlevel and maxSlevel stored as given; 20 bytes
 * per record.
 */
using System;
using System.IO;

[Serializable]
public class WlEffectMonsterInfo : IInfo
{
    public int id;
    public int level;
    public int monsterId;
    public int minSlevel;
    public int maxSlevel;
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        level = reader.ReadInt32();
        monsterId = reader.ReadInt32();
        minSlevel = reader.ReadInt32();
        maxSlevel = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
