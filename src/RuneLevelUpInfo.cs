/*
 * Reads one rune level row from a binary stream: two little-endian Int32 values, then a UTF-8
 * string stored as an Int32 byte count plus that many bytes, keyed by level.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class RuneLevelUpInfo : IInfo
{
    public int level; //级数 
    public int attrAddPercent; //属性增加百分比 
    public string needMaterial; //升级消耗材料 
    
    public void Load(BinaryReader reader)
    {
        level = reader.ReadInt32();
        attrAddPercent = reader.ReadInt32();
        { int len = reader.ReadInt32(); needMaterial = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return level;
    }
}
