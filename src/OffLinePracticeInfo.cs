/*
 * Holds one offline practice row. Load reads id, then monName as an Int32 byte count plus UTF-8
 * bytes, then eight Int32 values from monId to powerLimit, and GetKey returns id. The rates and
 * limits are stored exactly as read, and nothing here combines them.
 */
using System.IO;
using System.Text;
[System.Serializable]
public class OffLinePracticeInfo : IInfo
{
    public int id; //地图ID
    public string monName;
    public int monId; //挂机怪物ID
    public int mapId; //挂机地图ID
    public int minLevel; //等级下限
    public int maxLevel; //等级上限
    public int monExp; // 挂机获得的经验值(小时)
    public int monMon; // 挂机获得的金币(小时)
    public int refPower; //	额定战力（2个小时）
    public int powerLimit; //	每分钟战力系数

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        monName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        monId = reader.ReadInt32();
        mapId = reader.ReadInt32();
        minLevel = reader.ReadInt32();
        maxLevel = reader.ReadInt32();
        monExp = reader.ReadInt32();
        monMon = reader.ReadInt32();
        refPower = reader.ReadInt32();
        powerLimit = reader.ReadInt32();
    }

    public int GetKey()
    {
        return id;
    }
}
