/*
 * Reads one shop row in field order, mixing Int32 values with strings stored as an Int32 byte
 * count and UTF-8 bytes; GetKey returns id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class ShopInfo : IInfo
{
    public int id; //ID 
    public int tyoe; //商店类型 
    public string name; //商店名字 
    public string dayRefresh; //每日刷新时间 
    public string weekRefresh; //每周刷新时间 
    public int refreshcost; //刷新消耗类型60行政力，61声望，62帮派声望,70VIP经验，74积分 
    public string des; //商店描述 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        tyoe = reader.ReadInt32();
        { int len = reader.ReadInt32(); name = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); dayRefresh = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); weekRefresh = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        refreshcost = reader.ReadInt32();
        { int len = reader.ReadInt32(); des = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return id;
    }
}
