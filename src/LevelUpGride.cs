using System;
using System.IO;

/// <summary>
/// Six Int32 fields and no strings, so each record is a fixed 24 bytes, keyed by id.
/// </summary>
[Serializable]
public class LevelUpGride : IInfo
{
	/// <summary>
    /// ID
    /// </summary>
    public int id;
	
	///<summary>
	///名称
	///</summary>
	public int nameId;
	
	///<summary>
	///格id
	///</summary>
	public int grideId;
	
	///<summary>
	///类型
	///</summary>
	public int activeId;
	
	///<summary>
	///时间点
	///</summary>
	public int activeTimeId;
	
	///<summary>
	///排序值
	///</summary>
	public int sortID;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		nameId = reader.ReadInt32();
		grideId = reader.ReadInt32();
		activeId = reader.ReadInt32();
		activeTimeId = reader.ReadInt32();
		sortID = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
