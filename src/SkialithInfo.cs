/*
 * Reads one afterimage settings row: six Int32 values and then the material name as a
 * length-prefixed UTF-8 string, keyed by id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SkialithInfo : IInfo
{
    public int id; //残影ID 
    public int startTime; //开始时间 
    public int lifeTime; //持续时间 
    public int generateInterval; //产生间隔 
    /// <summary>
    /// alpha is kept as the integer exactly as stored; Load applies no scaling or clamping.
    /// </summary>
    public int alpha; //透明度 
    public int endTime; //结束时间 
    public string material; //材质 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        startTime = reader.ReadInt32();
        lifeTime = reader.ReadInt32();
        generateInterval = reader.ReadInt32();
        alpha = reader.ReadInt32();
        endTime = reader.ReadInt32();
        { int len = reader.ReadInt32(); material = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
    }
    public int GetKey()
    {
        return id;
    }
}
