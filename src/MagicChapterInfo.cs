using System;
using System.IO;

/// <summary>
/// Four Int32 fields, a fixed 16 bytes per record, keyed by ChapterId.
/// </summary>
[Serializable]
public class MagicChapterInfo : IInfo
{
	/// <summary>
    /// 章节Id
    /// </summary>
    public int ChapterId;
	
	///<summary>
	///该章节魔法书最大等级
	///</summary>
	public int MagicBookLvl;
	
	///<summary>
	///附魔消耗道具个数
	///</summary>
	public int ItemNum;
	
	///<summary>
	///附魔分解所得道具个数
	///</summary>
	public int DecomposingItemNum;
	
	public void Load(BinaryReader reader)
	{
		ChapterId = reader.ReadInt32();
		MagicBookLvl = reader.ReadInt32();
		ItemNum = reader.ReadInt32();
		DecomposingItemNum = reader.ReadInt32();
	}
	public int GetKey()
	{
		return ChapterId;
	}
}
