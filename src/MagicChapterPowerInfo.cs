/*
 * Reads an Int32 id used as the key, then an occ string stored as a byte count plus UTF-8 bytes,
 * then an Int32 power value.
 */
using System;
using System.IO;
using System.Text;

[Serializable]
public class MagicChapterPowerInfo : IInfo
{
	/// <summary>
    /// id
    /// </summary>
    public int id;
	
	///<summary>
	///职业
	///</summary>
	public string occ;
	
	///<summary>
	///增加评分（万分比加成）
	///</summary>
	public int power;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		
		int len_occ = reader.ReadInt32();
		occ = Encoding.UTF8.GetString(reader.ReadBytes(len_occ));

		power = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
