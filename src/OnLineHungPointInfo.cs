/*
 * Holds one online idle point row. Load reads id, the monName string and four Int32 values, then
 * wayPoint, monExp and dropItem as strings, each an Int32 byte count followed by UTF-8 bytes.
 * monExp and dropItem keep their raw text without parsing, and GetKey returns id.
 */
using System;
using System.IO;
using System.Text;
[System.Serializable]
public class OnLineHungPointInfo : IInfo
{
    public int id;//挂机小时ID
    public string monName;
    public int mapId; //地图ID
    public int monId; //挂机怪物ID
    public int minLevel; //等级下限
    public int maxLevel; //等级上限
    public string wayPoint; //挂机优先攻击路径
    public string monExp; //挂机获得的经验值(小时)
    public string dropItem; // 挂机获得的物品(小时),3个ID,3个数量,3个概率

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        monName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        mapId = reader.ReadInt32();
        monId = reader.ReadInt32();
        minLevel = reader.ReadInt32();
        maxLevel = reader.ReadInt32();
        wayPoint = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        monExp = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        dropItem = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
    }

    public int GetKey()
    {
        return id;
    }
}
