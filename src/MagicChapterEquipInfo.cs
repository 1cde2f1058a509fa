using System;
using System.IO;
using System.Text;

[Serializable]
public class MagicChapterEquipInfo : IInfo
{
	/// <summary>
    /// id
    /// </summary>
    public int id;
	
	///<summary>
	///等级要求
	///</summary>
	public string level;
	
	///<summary>
	///说明数值
	///</summary>
	public int post;
	
	///<summary>
	///描述
	///</summary>
	public int languageId;
	
	///<summary>
	///章节编号
	///</summary>
	public string chapterId;
	
	/// <summary>
	/// level and chapterId are strings, not ints, each with its own length prefix; post and
	/// languageId sit between them.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		
		int len_level = reader.ReadInt32();
		level = Encoding.UTF8.GetString(reader.ReadBytes(len_level));

		post = reader.ReadInt32();
		languageId = reader.ReadInt32();
		
		int len_chapterId = reader.ReadInt32();
		chapterId = Encoding.UTF8.GetString(reader.ReadBytes(len_chapterId));

	}
	public int GetKey()
	{
		return id;
	}
}
