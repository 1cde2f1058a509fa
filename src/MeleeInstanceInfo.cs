using System;
using System.IO;
using System.Text;

/// <summary>
/// One melee battleground row. The times below are milliseconds, so 60000 is one minute.
/// </summary>
[Serializable]
public class MeleeInstanceInfo : IInfo
{
	/// <summary>
    /// 序号
    /// </summary>
    public int id;
	
	///<summary>
	///活动名称
	///</summary>
	public int nameId;
	
	///<summary>
	///每天开启时间点
	///</summary>
	public string startTime;
	
	///<summary>
	///进入条件
	///</summary>
	public int condition;
	
	///<summary>
	///每天可进入次数
	///</summary>
	public int times;
	
	///<summary>
	///匹配结束后准备时间(毫秒)
	///</summary>
	public int readyTime;
	
	///<summary>
	///玩家全部到达等待时间(毫秒)
	///</summary>
	public int stayTime;
	
	///<summary>
	///战场持续的最大时间(毫秒)
	///</summary>
	public int quitTime;
	
	///<summary>
	///战场地图
	///</summary>
	public int mapId;
	
	///<summary>
	///战场最大人数
	///</summary>
	public int instanceMaxRoleNum;
	
	///<summary>
	///战场最小人数
	///</summary>
	public int instanceMinRoleNum;
	
	///<summary>
	///战场所中最大人数
	///</summary>
	public int instanceMatchMaxRoleNum;
	
	///<summary>
	///匹配时长(毫秒)
	///</summary>
	public int matchTimeLength;
	
	///<summary>
	///间隔时间(毫秒)
	///</summary>
	public int intervalTime;
	
	///<summary>
	///击杀奖励
	///</summary>
	public string killReward;
	
	///<summary>
	///存活玩家每分钟奖励
	///</summary>
	public int liveReward;
	
	///<summary>
	///获胜方奖励
	///</summary>
	public int winReward;
	
	///<summary>
	///活动图标
	///</summary>
	public string icon;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		nameId = reader.ReadInt32();
		
		// startTime, killReward and icon are the only strings. Each is a 4-byte byte-count prefix
		// plus UTF-8, read at its exact place in the order.
		int len_startTime = reader.ReadInt32();
		startTime = Encoding.UTF8.GetString(reader.ReadBytes(len_startTime));

		condition = reader.ReadInt32();
		times = reader.ReadInt32();
		readyTime = reader.ReadInt32();
		stayTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
		mapId = reader.ReadInt32();
		// These three role counts are adjacent Int32 values, so a swapped read misassigns them
		// without any error.
		instanceMaxRoleNum = reader.ReadInt32();
		instanceMinRoleNum = reader.ReadInt32();
		instanceMatchMaxRoleNum = reader.ReadInt32();
		matchTimeLength = reader.ReadInt32();
		intervalTime = reader.ReadInt32();
		
		int len_killReward = reader.ReadInt32();
		killReward = Encoding.UTF8.GetString(reader.ReadBytes(len_killReward));

		liveReward = reader.ReadInt32();
		winReward = reader.ReadInt32();
		
		int len_icon = reader.ReadInt32();
		icon = Encoding.UTF8.GetString(reader.ReadBytes(len_icon));

	}
	public int GetKey()
	{
		return id;
	}
}
