/*
 * Reads one settlement reward row as three Int32 values and then one length-prefixed UTF-8 string,
 * in field order; GetKey returns id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SettlementRewardInfo : IInfo
{
    public int id; //ID 
    public int lowerlimit; //等级下限 
    public int upperlimit; //等级上限 
    public string DropItem; //组合参数。 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        lowerlimit = reader.ReadInt32();
        upperlimit = reader.ReadInt32();
        { int len = reader.ReadInt32(); DropItem = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return id;
    }
}
