/*
 * Record types for binary-loaded achievement tables: each Load reads its fields from a
 * BinaryReader in declaration order, and GetKey exposes id as the record's key.
 */
using UnityEngine;
using System.IO;
using System.Text;

[System.Serializable]
public class AchievementInfo : IInfo
{
	public int id;
	public int mainType;
	public int childType;
    public int condition;
	public int conditionNum;
	public int achName;
	public int achDesc;
	public int addAchPoint;
	public string achAward;
	public int achInfo;

	public void Load(BinaryReader reader)
	{		
		id= reader.ReadInt32();		
		mainType= reader.ReadInt32();
        childType = reader.ReadInt32();
		condition= reader.ReadInt32();
		conditionNum= reader.ReadInt32();
		achName= reader.ReadInt32();
		achDesc= reader.ReadInt32();
		addAchPoint= reader.ReadInt32();
		// achAward is length-prefixed: an Int32 byte count, then that many UTF-8 bytes, so a count
		// of 4 consumes the next 4 bytes.
		int achAwardDbSize = reader.ReadInt32();
		achAward = Encoding.UTF8.GetString(reader.ReadBytes(achAwardDbSize));
		achInfo= reader.ReadInt32();	
	}

	public int GetKey()
	{
		return id;
	}

}

[System.Serializable]
public class AchievementTypeInfo : IInfo
{
	public int id;
	public int mainType;
	public int mainTypeLan;
	public int childTypeLan;
	public int achPoint;

	public void Load(BinaryReader reader)
	{		
		// The read order must match the stored layout: five Int32 values, or 20 bytes per record.
		id= reader.ReadInt32();		
		mainType= reader.ReadInt32();
		mainTypeLan= reader.ReadInt32();
		childTypeLan= reader.ReadInt32();
		achPoint= reader.ReadInt32();	
	}

	public int GetKey()
	{
		return id;
	}

}
