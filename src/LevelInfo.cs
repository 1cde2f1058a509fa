using System;
using System.IO;
using System.Text;

[Serializable]
public class LevelInfo : IInfo
{
	/// <summary>
    /// 等级
    /// </summary>
    public int id;
	
	///<summary>
	///升级奖励加点
	///</summary>
	public int rewardPoint;
	
	///<summary>
	///力量
	///</summary>
	public int power;
	
	///<summary>
	///智力
	///</summary>
	public int intel;
	
	///<summary>
	///敏捷
	///</summary>
	public int agile;
	
	///<summary>
	///体力
	///</summary>
	public int physic;
	
	///<summary>
	///强化等级上限
	///</summary>
	public int maxEnhanceLev;
	
	///<summary>
	///进阶等级上限
	///</summary>
	public int MaxAppendLev;
	
	///<summary>
	///好友上限
	///</summary>
	public int maxFriendCount;
	
	///<summary>
	///HP百分比下限
	///</summary>
	public int addHp;
	
	///<summary>
	///MP百分比上限
	///</summary>
	public int addMp;
	
	///<summary>
	///升级附加hp百分比
	///</summary>
	public int eAddHp;
	
	///<summary>
	///战斗力标准值
	///</summary>
	public int battlePointStandard;
	
	///<summary>
	///经验标准值
	///</summary>
	public long expStandard;
	
	///<summary>
	///练功经验值
	///</summary>
	public long practiceExp;
	
	///<summary>
	///采果经验上限
	///</summary>
	public int fruitMax;
	
	///<summary>
	///等级经验怪数据
	///</summary>
	public string levelExp;
	
	///<summary>
	///添加生命上限
	///</summary>
	public int addlifeupper;
	
	///<summary>
	///增加魔法上限（不可用）
	///</summary>
	public int addmagicupper;
	
	///<summary>
	///战斗力判断标准按阶段判断
	///</summary>
	public int CombatLvStandard;

	///<summary>
	///玩家升级天数备份
	///</summary>
	public int day;

	///<summary>
	///人物升级封印传聪明液其等级增加点数
	///</summary>
	public long[] sealexp;

	///<summary>
	///道具系数值
	///</summary>
	public int[] factor;

	///<summary>
	///潜能点上限
	///</summary>
	public int maxTalentPoint;
	
	/// <summary>
	/// Record order: thirteen Int32 fields, two Int64, one Int32, the levelExp string, four Int32,
	/// then the two arrays and maxTalentPoint.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		rewardPoint = reader.ReadInt32();
		power = reader.ReadInt32();
		intel = reader.ReadInt32();
		agile = reader.ReadInt32();
		physic = reader.ReadInt32();
		maxEnhanceLev = reader.ReadInt32();
		MaxAppendLev = reader.ReadInt32();
		maxFriendCount = reader.ReadInt32();
		addHp = reader.ReadInt32();
		addMp = reader.ReadInt32();
		eAddHp = reader.ReadInt32();
		battlePointStandard = reader.ReadInt32();
		// expStandard and practiceExp are Int64, eight bytes each. Reading them as Int32 would
		// split each into two wrong values and misalign the rest.
		expStandard = reader.ReadInt64();
		practiceExp = reader.ReadInt64();
		fruitMax = reader.ReadInt32();
		
		int len_levelExp = reader.ReadInt32();
		levelExp = Encoding.UTF8.GetString(reader.ReadBytes(len_levelExp));

		addlifeupper = reader.ReadInt32();
		addmagicupper = reader.ReadInt32();
		CombatLvStandard = reader.ReadInt32();
		day = reader.ReadInt32();
		// Three Int64 sealexp values (24 bytes) come before three Int32 factor values (12 bytes).
		// These sizes and element types are fixed here, not stored in the file.
		sealexp = new long[3];
		for(int i=0; i<3; i++)
		{
			sealexp[i] = reader.ReadInt64();
		}
		factor = new int[3];
		for(int i=0; i<3; i++)
		{
			factor[i] = reader.ReadInt32();
		}
		maxTalentPoint = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
