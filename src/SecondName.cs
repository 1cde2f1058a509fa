/*
 * Reads one name row: an Int32 id followed by two strings, each stored as an Int32 byte count and
 * that many UTF-8 bytes; GetKey returns id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SecondName : IInfo
{
    public int id; //ID 
    public string boyName; //男名字 
    public string girlName; //女名字 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        { int len = reader.ReadInt32(); boyName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); girlName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return id;
    }
}
