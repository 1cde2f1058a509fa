/*
 * Reads one state group row: four Int32 settings, the icon string and the des value, keyed by id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class StateGroupInfo : IInfo
{
    public int id; //状态组编号 
    public int isReplace; //同组互换 
    public int isSuperpositionTime; //是否叠加时间 
    public int maxSuperpositionCount; //最大叠加层数 
    public string icon; //图标 
    public int des; //描述 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        isReplace = reader.ReadInt32();
        isSuperpositionTime = reader.ReadInt32();
        maxSuperpositionCount = reader.ReadInt32();
        { int len = reader.ReadInt32(); icon = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        // des is an Int32, not text, and is read after icon.
        des = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
