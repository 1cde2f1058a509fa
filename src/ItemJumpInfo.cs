using System;
using System.IO;
using System.Text;

[Serializable]
public class ItemJumpInfo : IInfo
{
	/// <summary>
    /// ID
    /// </summary>
    public int id;

	/// <summary>
    /// 类型
    /// </summary>
    public int type;
	
	///<summary>
	///跳转名称
	///</summary>
	public int NameID;
	
	///<summary>
	///活动图标
	///</summary>
	public string EventIcon;
	
	///<summary>
	///关联的activityId
	///</summary>
	public int EventID;
	
	///<summary>
	///功能开放Id
	///</summary>
	public int FuncationPushID;
	
	/// <summary>
	/// Reads three ints, then the length-prefixed EventIcon, then two more ints. The string sits
	/// mid-record, so its bytes must be consumed before EventID is read.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		type = reader.ReadInt32();
		NameID = reader.ReadInt32();
		
		int len_EventIcon = reader.ReadInt32();
		EventIcon = Encoding.UTF8.GetString(reader.ReadBytes(len_EventIcon));

		EventID = reader.ReadInt32();
		FuncationPushID = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
