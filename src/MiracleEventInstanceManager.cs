/*
 * Runs a countdown tip for the soonest timed instance with timeTipsType 2 whose level range fits
 * the hero. LeftTime scans every MiracleEventInfo row, shifts each schedule entry by readyTime,
 * and stores the soonest future time's id in instanceId and its distance in seconds in left.
 * CanStartTime waits with Invoke until readyTime seconds remain. UpdateTimeInfo then starts a
 * one-second UpdateTime loop that shows m_Tips, and when left reaches zero, hides it and schedules
 * CanStartTime again. IsHaveReward separately sets the reward flags on the two message singletons.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MiracleEventInstanceManager : MonoBehaviour
{
	public GameObject m_Tips;
	private List<DateTime> times = new List<DateTime>();
	private List<DateTime> showTimes = new List<DateTime>();
	private List<DateTime>  curInstaceTiem = new List<DateTime>();
	private List<int>  id = new List<int>();

	private int time;
	private  int instanceId;
	/// <summary>
	/// Seconds left in the current countdown; LeftTime sets it, UpdateTimeInfo clamps it and
	/// UpdateTime decrements it.
	/// </summary>
	private int left;

	public void Awake(){
		m_Tips = transform.FindChild("Tips").gameObject;

	}
	public void OnEnable(){
		//以下写打开计时方法
		CanStartTime();
	}
	public void OnDisable(){
		// Stops every pending Invoke and InvokeRepeating on this component; OnEnable restarts the
		// cycle through CanStartTime.
		CancelInvoke();
	}
	public void Start(){
	
	}
	public void OnClick(){
	
	}

	/// <summary>
	/// 检查是否 有奖励没领
	/// </summary>
	public void IsHaveReward(object o,MiracleInstanceRewardEvt evt){
		// Both flags are reset first, so each ends true only if this pass finds a pending reward.
		Singleton<MiracleEventMessage>.Instance.reward = false;
		Singleton<MiracleTeamInstanceMessage>.Instance.isReward = false;
		if(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count > 0){
			for(int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventInstanceInfo.Count;i++){
				// Only the first record with reward set is stored, and then the loop stops.
				if(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward){
					MiracleRewardMode itemInfo = new MiracleRewardMode();
					itemInfo.Data2Message(Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].id,Singleton<MiracleEventMessage>.Instance.EventInstanceInfo[i].reward);
					Singleton<MiracleEventMessage>.Instance.IsReward = itemInfo;
					Singleton<MiracleEventMessage>.Instance.reward = true;
					break;
				}
			}
		}

		//组队副本
		if(Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count > 0){
			for(int i = 0; i < Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo.Count;i++){
				if(Singleton<MiracleTeamInstanceMessage>.Instance.TeamInstanceInfo[i].instanceInfo.reward){
					// Set if any team instance has a reward; this loop does not stop early.
					Singleton<MiracleTeamInstanceMessage>.Instance.isReward = true;
				}
			}
		}

	}


	/// <summary>
	/// 更新时间
	/// </summary>
	public void UpdateTime(){
		left--;

		MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(instanceId);

		m_Tips.SetActive(true);
		// At zero both timers stop, the tip hides and CanStartTime runs one second later to find
		// the next opening.
		if(left == 0){
			CancelInvoke("UpdateTime");
			CancelInvoke("UpdateTimeInfo");
			Invoke("CanStartTime",1);
			m_Tips.SetActive(false);
		}
	}
	public void UpdateTimeInfo(){
		MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(instanceId);
		// left was not decremented during the Invoke wait, so it is clamped here; example: left
		// 1000 and readyTime 600 waits 400 seconds, then counts down from 600.
		if(left >= item.readyTime){
			left = item.readyTime;
		}
		InvokeRepeating("UpdateTime",0.1f,1);
	}
	/// <summary>
	/// 开始时间
	/// </summary>
	public void CanStartTime(){
		m_Tips.SetActive(false);
		left = LeftTime();
		MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(instanceId);
		if(item != null){
			if(left != 0){
				if(left > item.readyTime){
		
					Invoke("UpdateTimeInfo",left - item.readyTime);
				}else{
					UpdateTimeInfo();
				}
			}else{
				// Zero means no upcoming opening was found, so this polls again each second.
				Invoke("CanStartTime",1);
			}
		}
	}
	/// <summary>
	/// 获取调整时间
	/// </summary>
	public int LeftTime()
	{
		id.Clear();
		curInstaceTiem.Clear();
		//获取时间
		string info =  Singleton<ToolHelper>.Instance.ConverToLocalTime(Singleton<MiracleTime>.Instance.CurServerTime);
		DateTime cTime = Convert.ToDateTime(info);

		foreach(MiracleEventInfo item in InfoMgr<MiracleEventInfo>.Instance.InfoDic.Values){
			times.Clear();

			MiracleEventInfo info3 = InfoMgr<MiracleEventInfo>.Instance.GetInfo(item.id);

			//只处理副本类型控制，并且等级相符
			if(info3.timeTipsType == 2 && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info3.lvMin && Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= info3.lvMax){
				string info2 = info3.startTime;
				if(string.IsNullOrEmpty(info2))
				{
					left = 0;
				}
				else
				{
					foreach(var info1 in info2.Split('|'))
					{
						var parts = info1.Split('#');
						// Each "|" entry "A#B" becomes A:B plus readyTime/60 minutes. Example: "20#30"
						// with readyTime 600 gives "20:40".
						var hour = parts[1];
						DateTime t1 =  Convert.ToDateTime( parts[0]  + ":" + hour );
					
						t1 = t1.AddDays(cTime.Day - t1.Day).AddMinutes(info3.readyTime / 60);
			
						times.Add(t1);
					}
			
					//比较
					bool isday = false ;
					for(int i = 0 ; i  <  times.Count;i++){
						//如果剩余的时间大于0 说明 今天还可以开启
						if(DateTime.Compare(times[i], cTime) > 0){
							curInstaceTiem.Add(times[i]);
							isday = false ;
							id.Add(info3.id);
							break;
						}else{
							isday = true ;
						}
					}
			
					// When every entry today has passed, each one moves a day ahead; example: now
					// 23:00 with shifted times 20:40 and 22:10 gives tomorrow's 20:40.
					if(isday){
						for(int i = 0 ; i  <  times.Count;i++){
							times[i] = times[i].AddDays(1);
							if(DateTime.Compare(times[i], cTime) > 0){
								curInstaceTiem.Add(times[i]);
								id.Add(info3.id);
								break;
							}
						}
					}
				}
			}


		}

		if(curInstaceTiem.Count > 0){
			//今天还有副本可以进入的
			if(curInstaceTiem.Count > 1){
				// One backward pass of adjacent swaps, with ids swapped alongside, carries the
				// earliest time to index 0; example: [21:00, 19:00, 20:00] becomes [19:00, 21:00,
				// 20:00].
				for(int i = curInstaceTiem.Count - 2; i >= 0;i--){
					if(i < curInstaceTiem.Count - 1){
						if(DateTime.Compare(curInstaceTiem[i], curInstaceTiem[i+1]) > 0){
							DateTime temp = curInstaceTiem[i];
							curInstaceTiem[i] = curInstaceTiem[i+1];
							curInstaceTiem[i+1]= temp;

							int idTemp = id[i];
							id[i] = id[i+1];
							id[i+1]= idTemp;
						}

						info = Singleton<ToolHelper>.Instance.ConverToLocalTime(Singleton<MiracleTime>.Instance.CurServerTime);
						cTime = Convert.ToDateTime(info);

						// Only at i == 0 is the minimum settled; its gap to now becomes left and
						// its id becomes instanceId.
						if(i == 0 && DateTime.Compare(curInstaceTiem[i], cTime) > 0){
							DateTime dat =  curInstaceTiem[i];

							TimeSpan timeSpan = dat.Subtract(cTime);
							instanceId = id[i];
							left = (int)timeSpan.TotalSeconds;


							return left;

						}
					}

				}

			}else{
				if(DateTime.Compare(curInstaceTiem[0], cTime) > 0){

					TimeSpan timeSpan =  curInstaceTiem[0].Subtract(cTime);
					instanceId = id[0];
					left = (int)timeSpan.TotalSeconds;
					return left;
				}
			}
		}

		return 0;
	}
}
