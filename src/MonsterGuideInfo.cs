using System;
using System.IO;
using System.Text;

[Serializable]
public class MonsterGuideInfo : IInfo
{
	/// <summary>
    /// 怪物ID
    /// </summary>
    public int id;
	
	///<summary>
	///对应的地图ID，要求与Map表中的注释一致
	///</summary>
	public int MapID;
	
	///<summary>
	///3D模型显示优先级
	///</summary>
	public int ModelOrder;
	
	///<summary>
	///怪物亮度
	///</summary>
	public int MonsterLan;
	
	///<summary>
	///怪物模型ID（对应Monster表的model字段）
	///</summary>
	public int ModelID;
	
	///<summary>
	///怪物缩放
	///</summary>
	public int ModelScale;
	
	///<summary>
	///怪物旋转
	///</summary>
	public int ModelRotation;
	
	///<summary>
	///怪物Y轴调整[1-100]
	///</summary>
	public int yDis;
	
	///<summary>
	///玩家等级达到X级后开启，0为默认开启，不需要达到等级要求即开启
	///</summary>
	public int NeedMonsterLv;
	
	///<summary>
	///击杀的怪物ID,一个怪物杀一次得一个卡牌
	///</summary>
	public string KillMonsterID;
	
	///<summary>
	///灵魂价值
	///</summary>
	public int SoulValue;
	
	/// <summary>
	/// Nine Int32 fields, then the KillMonsterID string, then SoulValue. The string's length prefix
	/// decides where SoulValue is read.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		MapID = reader.ReadInt32();
		ModelOrder = reader.ReadInt32();
		MonsterLan = reader.ReadInt32();
		ModelID = reader.ReadInt32();
		ModelScale = reader.ReadInt32();
		ModelRotation = reader.ReadInt32();
		yDis = reader.ReadInt32();
		NeedMonsterLv = reader.ReadInt32();
		
		// KillMonsterID stays raw decoded text; nothing here splits it into monster IDs.
		int len_KillMonsterID = reader.ReadInt32();
		KillMonsterID = Encoding.UTF8.GetString(reader.ReadBytes(len_KillMonsterID));

		SoulValue = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
