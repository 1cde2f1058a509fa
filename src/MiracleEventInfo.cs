using System;
using System.IO;
using System.Text;

[Serializable]
public class MiracleEventInfo : IInfo
{
	/// <summary>
    /// 序号
    /// </summary>
    public int id;
	
	///<summary>
	///名称
	///</summary>
	public int nameId;
	
	///<summary>
	///活动每天开启时间
	///</summary>
	public string startTime;
	
	///<summary>
	///准备时间(MS)
	///</summary>
	public int readyTime;
	
	///<summary>
	///等待时间(MS)
	///</summary>
	public int stayTime;
	
	///<summary>
	///最大持续时间(MS)
	///</summary>
	public int quitTime;
	
	///<summary>
	///地图编号
	///</summary>
	public int mapId;
	
	///<summary>
	///玩家上限数量
	///</summary>
	public int instanceRoleNum;
	
	///<summary>
	///玩家下限数量
	///</summary>
	public int instanceMinRoleNum;
	
	///<summary>
	///匹配（0-不匹配，1-匹配)
	///</summary>
	public int isMatch;
	
	///<summary>
	///原匹配人数，上限
	///</summary>
	public int instanceMaxRoleNum;
	
	///<summary>
	///匹配时长(MS)
	///</summary>
	public int matchTimeLength;
	
	///<summary>
	///间隔时间(MS)
	///</summary>
	public int intervalTime;
	
	///<summary>
	///等级上限
	///</summary>
	public int lvMax;
	
	///<summary>
	///等级下限
	///</summary>
	public int lvMin;
	
	///<summary>
	///每日次数
	///</summary>
	public int times;
	
	///<summary>
	///抵金劵每参加一次奖励数量
	///</summary>
	public int ticket;
	
	///<summary>
	///是否有排行结果
	///</summary>
	public int hasRankResult;
	
	///<summary>
	///金币奖励
	///</summary>
	public int coin;
	
	///<summary>
	///经验奖励
	///</summary>
	public int exp;
	
	///<summary>
	///普通怪物
	///</summary>
	public int noramlRewardId;
	
	///<summary>
	///奖励数量
	///</summary>
	public int noramlRewardNum;
	
	///<summary>
	///精英怪物奖励
	///</summary>
	public int bossRewardId;
	
	///<summary>
	///奖励数量
	///</summary>
	public int bossRewardNum;
	
	///<summary>
	///金币奖励
	///</summary>
	public int scorecoin;
	
	///<summary>
	///经验奖励
	///</summary>
	public int scoreexp;
	
	///<summary>
	///伏魔积分
	///</summary>
	public int scoremax;
	
	///<summary>
	///金币奖励
	///</summary>
	public int maxScorecoin;
	
	///<summary>
	///经验奖励
	///</summary>
	public int maxScoreexp;
	
	///<summary>
	///PK积分
	///</summary>
	public int pkPoint;
	
	///<summary>
	///跳转按钮
	///</summary>
	public int tipsType;
	
	///<summary>
	///提醒功能目标
	///</summary>
	public string target;
	
	///<summary>
	///活动图标
	///</summary>
	public string Icon;
	
	///<summary>
	///关联的活动id
	///</summary>
	public int eventid;
	
	///<summary>
	///1-日常活动，2-精彩活动（跟客户端log协调后的分类）
	///</summary>
	public int condition;
	
	///<summary>
	///0-特殊，1-时间，2-时间段标签
	///</summary>
	public int timeTipsType;
	
	///<summary>
	///参与奖励的声望
	///</summary>
	public int joinHonor;
	
	///<summary>
	///胜利奖励的声望
	///</summary>
	public int winHonor;
	
	///<summary>
	///声望系数
	///</summary>
	public int honorFactor;
	
	///<summary>
	///等级系数
	///</summary>
	public int levelFactor;
	
	///<summary>
	///0-没有奖励展示,1-有明星阵容奖励展示
	///</summary>
	public int isHaveReward;
	
	/// <summary>
	/// Only startTime, target and Icon are strings. Every other field is an Int32, so a misordered
	/// pair of ints shifts values silently instead of throwing.
	/// </summary>
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		nameId = reader.ReadInt32();
		
		int len_startTime = reader.ReadInt32();
		startTime = Encoding.UTF8.GetString(reader.ReadBytes(len_startTime));

		// readyTime, stayTime, quitTime, matchTimeLength and intervalTime are milliseconds, so
		// 90000 is ninety seconds.
		readyTime = reader.ReadInt32();
		stayTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
		mapId = reader.ReadInt32();
		// instanceRoleNum and instanceMaxRoleNum are separate columns, with instanceMinRoleNum and
		// isMatch read between them.
		instanceRoleNum = reader.ReadInt32();
		instanceMinRoleNum = reader.ReadInt32();
		isMatch = reader.ReadInt32();
		instanceMaxRoleNum = reader.ReadInt32();
		matchTimeLength = reader.ReadInt32();
		intervalTime = reader.ReadInt32();
		// lvMax is stored before lvMin; swapping these reads would swap the level bounds with no
		// error.
		lvMax = reader.ReadInt32();
		lvMin = reader.ReadInt32();
		times = reader.ReadInt32();
		ticket = reader.ReadInt32();
		hasRankResult = reader.ReadInt32();
		coin = reader.ReadInt32();
		exp = reader.ReadInt32();
		noramlRewardId = reader.ReadInt32();
		noramlRewardNum = reader.ReadInt32();
		bossRewardId = reader.ReadInt32();
		bossRewardNum = reader.ReadInt32();
		// scorecoin, scoreexp, scoremax, maxScorecoin and maxScoreexp are five consecutive Int32
		// values after bossRewardNum.
		scorecoin = reader.ReadInt32();
		scoreexp = reader.ReadInt32();
		scoremax = reader.ReadInt32();
		maxScorecoin = reader.ReadInt32();
		maxScoreexp = reader.ReadInt32();
		pkPoint = reader.ReadInt32();
		tipsType = reader.ReadInt32();
		
		// target and Icon are back-to-back strings, each with its own length prefix read just
		// before its bytes.
		int len_target = reader.ReadInt32();
		target = Encoding.UTF8.GetString(reader.ReadBytes(len_target));

		
		int len_Icon = reader.ReadInt32();
		Icon = Encoding.UTF8.GetString(reader.ReadBytes(len_Icon));

		eventid = reader.ReadInt32();
		// condition here follows eventid near the end of the record, unlike MeleeInstanceInfo,
		// where condition follows startTime.
		condition = reader.ReadInt32();
		timeTipsType = reader.ReadInt32();
		joinHonor = reader.ReadInt32();
		winHonor = reader.ReadInt32();
		honorFactor = reader.ReadInt32();
		levelFactor = reader.ReadInt32();
		isHaveReward = reader.ReadInt32();
	}
	public int GetKey()
	{
		return id;
	}
}
