using System;
using System.IO;

/// <summary>
/// All eleven fields are Int32, so each record is a fixed 44 bytes, read in declaration order and
/// keyed by id.
/// </summary>
[Serializable]
public class MonsterGuideLvInfo : IInfo
{
	/// <summary>
    /// 等级
    /// </summary>
    public int id;
	
	///<summary>
	///卡牌ID
	///</summary>
	public int CardID;
	
	///<summary>
	///卡牌等级
	///</summary>
	public int CardLv;
	
	///<summary>
	///需要卡牌数量
	///</summary>
	public int NeedNum;
	
	///<summary>
	///物理最低攻击
	///</summary>
	public int minAtk;
	
	///<summary>
	///物理最高攻击
	///</summary>
	public int maxAtk;
	
	///<summary>
	///物理防御
	///</summary>
	public int phyDef;
	
	///<summary>
	///魔法防御
	///</summary>
	public int magDef;
	
	///<summary>
	///HP
	///</summary>
	public int hp;
	
	///<summary>
	///命中
	///</summary>
	public int hit;
	
	///<summary>
	///闪避
	///</summary>
	public int dodge;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		CardID = reader.ReadInt32();
		CardLv = reader.ReadInt32();
		NeedNum = reader.ReadInt32();
		// minAtk and maxAtk are taken as stored; nothing here keeps minAtk at or below maxAtk.
		minAtk = reader.ReadInt32();
		maxAtk = reader.ReadInt32();
		phyDef = reader.ReadInt32();
		magDef = reader.ReadInt32();
		hp = reader.ReadInt32();
		hit = reader.ReadInt32();
		dodge = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
