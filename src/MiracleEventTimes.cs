/*
 * Pairs an event id and its completion count with the server's ActivityInstance record. GetByTimes
 * and GetTimes reset their count to 0 when the stored timestamp is not on the same day, then stamp
 * the current server time so the reset happens once per day.
 */
using UnityEngine;

public class MiracleEventTimes {
	public int eventid;
	public int times;

	public Proto.ActivityInstance activityInstance;
	
	
	public MiracleEventTimes Data2Message(int eventid ,int times){
		this.eventid = eventid;
		this.times = times;
		
		return this;
	}
	
	public void SetData(Proto.ActivityInstance activityInstance){
		this.activityInstance = activityInstance;
	}
	
	/// <summary>
	/// 获取活动购买次数.
	/// </summary>
	/// <returns>The by times.</returns>
	public int GetByTimes(){
		uint num  = 0;
		if(activityInstance != null){
			//优先更新下时间
			if(!Singleton<MiracleTime>.Instance.IsSameDay(activityInstance.lastBuyTime)){
				activityInstance.buyTimes = 0;
				activityInstance.lastBuyTime = Singleton<MiracleTime>.Instance.CurServerTime;
			}
			num = activityInstance.buyTimes;
			
		}
		
		return (int)num;
	}
	
	
	
	/// <summary>
	/// 获取活动完成次数
	/// </summary>
	/// <returns>The times.</returns>
	public int GetTimes(){
		//优先更新下时间
		if(!Singleton<MiracleTime>.Instance.IsSameDay(activityInstance.lastPassTime)){
			// GetTimes needs SetData to have run first, since activityInstance is read here
			// without a null check.
			times = 0;
			activityInstance.lastPassTime = Singleton<MiracleTime>.Instance.CurServerTime;
		}
		return times;
	}
	
}
