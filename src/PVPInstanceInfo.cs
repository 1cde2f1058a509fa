/*
 * Builds one row of instance settings from a binary stream, reading 24 little-endian Int32 values
 * and six length-prefixed UTF-8 strings in one fixed order, then exposes id as the row key through
 * GetKey. Load and whatever wrote the stream must agree field for field, because nothing in the
 * data marks where a field begins. The string fields are kept exactly as read and are not split or
 * parsed here.
 */
using System;
using System.IO;
using UnityEngine;
using Logic;
[Serializable]
public class PVPInstanceInfo : IInfo
{
	public int id;			//副本id
	public int nameId;			//副本名
	public string startTime;			//开启时间段
	public int mapId;			//所属地图
	public string cmap;			//目标地图参数
	public string resurrectionPoint;			//复活坐标
	public int condition;			//进入条件_0默认明细
	public int enterLvMin;			//进入等级区间最小级数
	public int enterLvMax;			//进入等级区间最大级数
	public int times;			//副本次数
	public int eventId;			//副本事件
	public int isMatch;			//是否匹配
	public int instanceMatchMaxRoleNum;			//可匹配参与玩家人数
	public int matchTimeLength;			//匹配时长
	public int intervalTime;			//间隔时间
	public int readyTime;			//等待时间
	public int stayTime;			//逗留时间
	public int quitTime;			//退出时间
	public int instanceMinRoleNum;			//可进入副本最少人数
	public int instanceMaxRoleNum;			//可进入副本最多人数
	public string icon;			//副本图标
	public string killIntegral;			//击杀积分
	public string integralReward;			//积分奖励
	public int winReward;			//胜利奖励
	public int winHornor;			//胜利荣誉
	public int loseHornor;			//失败荣誉
	public int campAX;			//阵营A出生点坐标X
	public int campARY;			//阵营A出生点坐标Y
	public int campBX;			//阵营B出生点坐标X
	public int campBRY;			//阵营B出生点坐标Y

	public void Load(BinaryReader reader)
	{
		// The order of reads is the stream layout. Moving, adding or dropping one read shifts
		// every later field and misreads the rest of the row and anything read after it.
		id = reader.ReadInt32();
		nameId = reader.ReadInt32();
		{
			// Each string is a 4-byte byte count followed by that many UTF-8 bytes, not the 7-bit
			// length prefix that BinaryReader.ReadString expects. A count of 6 consumes 10 bytes,
			// and a count of 0 gives an empty string and consumes 4. A negative count makes
			// ReadBytes throw.
			int count = reader.ReadInt32();
			startTime = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		mapId = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			cmap = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			int count = reader.ReadInt32();
			resurrectionPoint = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		condition = reader.ReadInt32();
		enterLvMin = reader.ReadInt32();
		enterLvMax = reader.ReadInt32();
		times = reader.ReadInt32();
		eventId = reader.ReadInt32();
		isMatch = reader.ReadInt32();
		instanceMatchMaxRoleNum = reader.ReadInt32();
		matchTimeLength = reader.ReadInt32();
		intervalTime = reader.ReadInt32();
		readyTime = reader.ReadInt32();
		stayTime = reader.ReadInt32();
		quitTime = reader.ReadInt32();
		instanceMinRoleNum = reader.ReadInt32();
		instanceMaxRoleNum = reader.ReadInt32();
		{
			int count = reader.ReadInt32();
			icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			int count = reader.ReadInt32();
			killIntegral = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		{
			int count = reader.ReadInt32();
			integralReward = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(count));
		}
		// Integer reads resume here after the last string, so this block of seven and the block
		// from condition to instanceMaxRoleNum are separated by three variable-length strings.
		winReward = reader.ReadInt32();
		winHornor = reader.ReadInt32();
		loseHornor = reader.ReadInt32();
		campAX = reader.ReadInt32();
		campARY = reader.ReadInt32();
		campBX = reader.ReadInt32();
		campBRY = reader.ReadInt32();
	}

	public int GetKey()
	{
		return id;
	}
}
