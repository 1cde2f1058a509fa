using System;
using System.IO;
using System.Text;

[Serializable]
public class KDBossInfo : IInfo
{
	/// <summary>
    /// id
    /// </summary>
    public int id;
	
	///<summary>
	///总耗时限制(秒)
	///</summary>
	public int lastTime;
	
	///<summary>
	///等级限制
	///</summary>
	public int lvlLimit;
	
	///<summary>
	///评价分数系数[3]
	///</summary>
	public int[] scoreRate;
	
	///<summary>
	///boss死亡后副本存在时间
	///</summary>
	public int bossLastTime;
	
	///<summary>
	///战斗调整用排行榜间隔时间(毫秒)
	///</summary>
	public int getRankTime;
	
	///<summary>
	///boss刷新的时间间隔(小时)
	///</summary>
	public int times;
	
	///<summary>
	///开放时间key
	///</summary>
	public string openTimes;
	
	public void Load(BinaryReader reader)
	{
		id = reader.ReadInt32();
		lastTime = reader.ReadInt32();
		lvlLimit = reader.ReadInt32();
		// The file stores no count for scoreRate. Exactly three Int32 values (12 bytes) follow
		// lvlLimit, and changing the size here shifts bossLastTime and everything after it.
		scoreRate = new int[3];
		for(int i=0; i<3; i++)
		{
			scoreRate[i] = reader.ReadInt32();
		}
		bossLastTime = reader.ReadInt32();
		getRankTime = reader.ReadInt32();
		times = reader.ReadInt32();
		
		int len_openTimes = reader.ReadInt32();
		openTimes = Encoding.UTF8.GetString(reader.ReadBytes(len_openTimes));

	}
	public int GetKey()
	{
		return id;
	}
}
