using System;
using System.IO;

[Serializable]
public class MarketClassInfo : IInfo
{
	///<summary>
	///分类ID
	///</summary>
	public int id;
	
	///<summary>
	///大类文本ID
	///</summary>
	public int mainClassNameID;
	
	///<summary>
	///小类文本ID
	///</summary>
	public int subClassNameID;
	
	///<summary>
	///分类主类
	///</summary>
	public int mainClass;
	
	///<summary>
	///分类子类
	///</summary>
	public int subClass;
	
	///<summary>
	///公示显示
	///</summary>
	public int inPublickShow;
	
	///<summary>
	///排序ID
	///</summary>
	public int sortID;
	
	/// <summary>
	/// Seven Int32 fields and no strings, so each record is a fixed 28 bytes, and the order must
	/// match the file exactly.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		mainClassNameID = reader.ReadInt32();
		subClassNameID = reader.ReadInt32();
		mainClass = reader.ReadInt32();
		subClass = reader.ReadInt32();
		inPublickShow = reader.ReadInt32();
		sortID = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
