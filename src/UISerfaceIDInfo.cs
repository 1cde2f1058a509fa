/*
 * Maps ID to NewID; each record is two Int32s, 8 bytes, keyed by ID.
 */
using System;
using System.IO;

[Serializable]
public class UISerfaceIDInfo : IInfo
{
    public int ID;
    public int NewID;
    public void Load(BinaryReader reader)
    {
        ID = reader.ReadInt32();
        NewID = reader.ReadInt32();
    }
    public int GetKey()
    {
        return ID;
    }
}
