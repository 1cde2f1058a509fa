/*
 * Reads one UI sound record keyed by ID: root and path strings, each an Int32 byte length followed
 * by UTF-8 bytes, then audioID.
 */
using System;
using System.IO;

[Serializable]
public class UISoundInfo : IInfo
{
    public int ID;
    public string root;
    public string path;
    public int audioID;
    public void Load(BinaryReader reader)
    {
        ID = reader.ReadInt32();
        int strLenroot = reader.ReadInt32();
        root = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenroot));
        int strLenpath = reader.ReadInt32();
        path = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(strLenpath));
        audioID = reader.ReadInt32();
    }
    public int GetKey()
    {
        return ID;
    }
}
