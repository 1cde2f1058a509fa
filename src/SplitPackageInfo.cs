/*
 * Reads one package row as id, the dir path as a length-prefixed UTF-8 string and the isDir mode
 * value, keyed by id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SplitPackageInfo : IInfo
{
    public int id; //ID 
    public string dir; //安装路径 
    public int isDir; //是否只支持文件夹安装  1:文件夹安装 2:包安装 
    
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        { int len = reader.ReadInt32(); dir = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        isDir = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
