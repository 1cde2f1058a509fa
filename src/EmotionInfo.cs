/*
 * Reads an emotion row keyed by id. After the Int32 id come three strings, regular, icon and
 * showtex, each stored as an Int32 byte length followed by UTF-8 bytes.
 */
using System;
using System.IO;

[Serializable]
public class EmotionInfo : IInfo
{
	public int id; 
    public string regular;
    public string icon;
    public string showtex;

	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
        int len = reader.ReadInt32();
        regular = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len)); 
        int len1 = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len1)); 
        int len2 = reader.ReadInt32();
        showtex = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(len2)); 
	}

	public int GetKey()
	{
		return id;
	}
}
