/*
 * Singleton store of event-instance state shared by the event UI scripts: per-instance records,
 * per-event counts, reward flags and view flags. EventInstanceInfo and EventTimes create their
 * lists on first read, so callers never get null. EventTimes also drops duplicate eventid entries
 * on every read. ResetData clears both lists and zeroes counters on other managers.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class MiracleEventMessage : Singleton<MiracleEventMessage>
{


	/// <summary>
	/// Written by MiracleEventItemInfo.StartTime; it is true while a tile is inside its ready
	/// window.
	/// </summary>
	private bool isEventInstancStart;
	public bool reward =false;
	public MiracleTeamInstance TeamInstanceInfo;
	
	///副本类型
	public MiracleEnumType.InstanceType instanceType = MiracleEnumType.InstanceType.StoryInstance;


	///副本领取奖励
	private MiracleRewardMode isReward;

	///BOSS次数排名.
	public MiracleEventBossInfo EventResult;

	///日常活动副本信息
	private List<MiracleEventInstance> eventInstanceInfo;

	///日常活动副本次数
	private List<MiracleEventTimes> eventTimes;

	///日常活动面界
	public bool isEventStartInfo = true;

	public uint serverlayer;
	public uint mylayer;
	//副本奖励
	public MiracleRewardMode IsReward{
		get{return isReward;}
		set{isReward = value;}
	}

	//开启状态
	public bool IsEventInstancStart{
		get{return isEventInstancStart;}
		set{isEventInstancStart = value;}
	}
	/// <summary>
	/// 日常活动副本信息
	/// </summary>
	public List<MiracleEventInstance> EventInstanceInfo {
		get
		{
			if(eventInstanceInfo == null)
				eventInstanceInfo = new List<MiracleEventInstance>();

			return eventInstanceInfo;
		}

		set{eventInstanceInfo = value;}
	}
	/// <summary>
	/// 日常活动次数
	/// </summary>
	public List<MiracleEventTimes> EventTimes {
		get
		{
			if(eventTimes == null){
				eventTimes = new List<MiracleEventTimes>();
			}

			// Keeps the first occurrence of each eventid; example: eventids [5, 7, 5, 7] become
			// [5, 7].
			for(int i = 0 ; i < eventTimes.Count;i++){
				// Walking j downward keeps the remaining indexes valid after RemoveAt.
				for(int j = eventTimes.Count -1 ; j > i;j--){
					if(eventTimes[i].eventid  == eventTimes[j].eventid ){
						eventTimes.RemoveAt(j);
					}
				}
			}

			return eventTimes;
		}

		set{eventTimes = value;}
	}
	/// <summary>
	/// 重置日常活动管理器
	/// </summary>
	internal void ResetData()
	{
		reward = false;
		Singleton<MiracleDailyActiveData>.Instance.warrorBackTimes = 0;
		EventTimes.Clear();
		EventInstanceInfo.Clear();
		MiracleGameManager.Instance.arenaTimes = 0;
		MiracleGameManager.Instance.arenaLastTime = 0;
	}
	public int GetEventBuyTimes(int insId)
	{
		// Reads through EventTimes, so duplicates are removed first, and only the first entry
		// whose insInfoId matches counts.
		var insInfo = Singleton<MiracleEventMessage>.Instance.EventTimes.Find(x => x.activityInstance.insInfoId == insId);
		int buyTimes = 0;
		if (insInfo != null)
		{
			// Bought and item-added counts each count only when their timestamp is on the current
			// day; example: 2 bought today plus 1 added yesterday gives 2.
			if (Singleton<MiracleTime>.Instance.IsSameDay(insInfo.activityInstance.lastBuyTime))
			{
				buyTimes += (int)insInfo.activityInstance.buyTimes;
			}
			if (Singleton<MiracleTime>.Instance.IsSameDay(insInfo.activityInstance.lastItemAddTime))
			{
				buyTimes += (int)insInfo.activityInstance.itemAddTimes;
			}
		}
		return buyTimes;
	}

}
