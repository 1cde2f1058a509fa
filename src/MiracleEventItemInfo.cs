/*
 * Drives one tile in the event list: a countdown label, the remaining entry count, and opening the
 * entrance view on click. StartTime uses LeftTime to find the seconds until the next schedule
 * entry plus readyTime. It then decides whether the tile counts down to the entry itself (idx 0)
 * or through the ready window (idx 1), and stores an absolute deadline on the realtimeSinceStartup
 * clock. UpdateTime runs every fifth frame, turns that deadline into seconds for the label and
 * calls StartTime again at zero. Server time changes and MiracleEventTimeEvt, subscribed only
 * while the tile is enabled, also rerun StartTime.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class MiracleEventItemInfo : MonoBehaviour {
	public List<int>  eventId = new List<int>();
	public List<DateTime> times = new List<DateTime>();
	public MiracleEventItemInfoType eventItemType = MiracleEventItemInfoType.None;
	public UILabel lab_Title;
	public UILabel lab_EnterTime;
	public UILabel lab_Times;
	public UITexture spt_ItemSprite;
	public int id;
	/// <summary>
	/// 0 while counting to the start entry and 1 inside the ready window; UpdateTime picks the
	/// label text by it.
	/// </summary>
	public int idx ;
	public int left;
	public int passtimes ;
	/// <summary>
	/// Absolute deadline on the realtimeSinceStartup clock, so no per-frame decrement is needed.
	/// </summary>
	public float startTime;
	
	public void Awake(){
		Transform trans = this.transform ;
		lab_EnterTime = trans.FindChild("UI_CoverFrame/UI_TipsBG/Label_countdown").gameObject.GetComponent<UILabel>();
		lab_Times = trans.FindChild("UI_CoverFrame/UI_TipsBG/Label_Times").gameObject.GetComponent<UILabel>();
		lab_Title = trans.FindChild("UI_CoverTitle/Label").gameObject.GetComponent<UILabel>();
		spt_ItemSprite = trans.FindChild("UI_CoverFrame/Sprite").gameObject.GetComponent<UITexture>();
	
	}
	public void OnEnable(){
		// Paired with the removals in OnDisable, so a hidden tile gets no time callbacks.
		MiracleEventCenter.Instance.Register<MiracleEventTimeEvt>(OnEventTimeEvt);
		Singleton<MiracleTime>.Instance.OnTimeChangedAct += OnTimeChangedAct;
	}
	public void OnDisable(){
		MiracleEventCenter.Instance.Unregister<MiracleEventTimeEvt>(OnEventTimeEvt);
		Singleton<MiracleTime>.Instance.OnTimeChangedAct -= OnTimeChangedAct;
	}

	public void Update(){
		if(Time.frameCount % 5 == 0){
			UpdateTime();
		}
	}

	public void OnEventTimeEvt(object sender, MiracleEventTimeEvt evt)
	{
		StartTime();
	}
	
	public void OnTimeChangedAct()
	{
		StartTime();
	}
	public void OnClick(){
		switch(eventItemType){
		case MiracleEventItemInfoType.MiracleEventInfo:
			MiracleEventInfo item = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id);
			OpenPanel(item);
			break;
		// ImprisonedIslandInfo tiles do nothing on click.
		case MiracleEventItemInfoType.ImprisonedIslandInfo:
			break;
		}
		
	}
	/// <summary>
	/// 打开Panel
	/// </summary>
	public void OpenPanel(MiracleEventInfo info){
		// Unlike ShowEventPanel, this swaps the main panel's views directly and leaves the page
		// toggles and isEventStartInfo unchanged.
		MiracleEventInstanceMain.Instance.enterId = id;
		MiracleEventInstanceMain.Instance.dailyCategory.gameObject.SetActive(false);
		MiracleEventInstanceMain.Instance.dailyEntrance.gameObject.SetActive(true);
		//开始时间
		
		MiracleEventEnter item = MiracleEventInstanceMain.Instance.dailyEntrance;
		item.StartTime( id);
		//开始时间
		item.lab_Level.text = info.lvMin.ToString() + "~" + info.lvMax.ToString();
		item.lab_pkPoint.text = info.pkPoint.ToString();
		item.lab_pkPoint.color = Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint >= info.pkPoint ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
		item.lab_Title.text =  Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
		ItemInfo ticketInfo = InfoMgr<ItemInfo>.Instance.GetInfo(info.ticket);
		if(ticketInfo != null){
			item.lab_Ticket.text = Singleton<MiracleLanguageManager>.Instance.GetText(ticketInfo.nameID);
		}else{
			item.lab_Ticket.text = "";
		}
	}

	/// <summary>
	/// 显示剩余次数
	/// </summary>
	public void ShowTimes(){
		eventId.Clear();

		int curEventId = GetEventId();
		// passtimes takes the times of the entry with the matching eventid and stays 0 when none
		// matches or the list is empty.
		if(Singleton<MiracleEventMessage>.Instance.EventTimes.Count > 0){
			for(int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventTimes.Count;i++){
				if(curEventId == Singleton<MiracleEventMessage>.Instance.EventTimes[i].eventid ){
					passtimes = Singleton<MiracleEventMessage>.Instance.EventTimes[i].times;
					break;
				}else{
					passtimes = 0 ; 
				}
			}
		}else{
			passtimes = 0 ;
		}

		int times = GetTimes();
		// The first markup prefix is used once passtimes reaches the allowed count.
		var color = passtimes >= times ? "[ff0000]" : "[ffffff]";

		// Shows times minus passtimes; example: times 3 and passtimes 1 gives 2.
		lab_Times.text = Singleton<MiracleLanguageManager>.Instance.GetText(503 ,color +(times -passtimes));

	}
	
	/// <summary>
	/// 更新时间
	/// </summary>
	public void UpdateTime(){
		// Example: a deadline of 1300.4 at realtimeSinceStartup 1000.0 gives 300 whole seconds.
		left = (int)(startTime  - Time.realtimeSinceStartup);
		left = left < 0 ? 0 : left; 
		if(idx % 2 == 0){
			lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(501,Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
		}else{
			lab_EnterTime.text = Singleton<MiracleLanguageManager>.Instance.GetText(502,Singleton<ToolHelper>.Instance.ConvertToTimeHour(left));
		}

		// At zero the next phase or the next schedule entry is computed.
		if(left == 0 ){
			StartTime();
		}
	}
	/// <summary>
	/// 开始时间
	/// </summary>
	public void  StartTime(){
		
		int readyT = GetReadyTime();
		// LeftTime counts to the start entry plus readyTime, so subtracting readyT gives the
		// seconds to the start entry itself.
		startTime = LeftTime(id)  - readyT;

		// Example with readyTime 600 and entry 20:30: at 20:00 LeftTime is 2400, giving 1800 and
		// idx 0; at 20:35 it is 300, giving -300, so idx 1 counts the remaining 300 seconds.
		if(startTime <= 0){
			idx = 1;
			startTime = LeftTime(id) ;
			// This shared flag reflects whichever tile ran StartTime last.
			Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = true;
		}else{
			idx = 0;
			Singleton<MiracleEventMessage>.Instance.IsEventInstancStart = false;
		}


		startTime += Time.realtimeSinceStartup;

	}
	/// <summary>
	/// 获取调整时间
	/// </summary>
	public int LeftTime(int id)
	{
		times.Clear();
		string info2 = GeStartTime();
		// An empty schedule returns 0; StartTime then sets idx 1 with a deadline of now, so
		// UpdateTime calls it again on each check.
		if(string.IsNullOrEmpty(info2))
		{
			return 0;
		}
		//拆分时间
		
		foreach(var info1 in info2.Split('|'))
		{
			var parts = info1.Split('#');
			var hour = parts[1];
			// Example: "20#30|21#00" parses to 20:30 and 21:00 on the current date.
			DateTime t1 =  Convert.ToDateTime( parts[0]  + ":" + hour );
			times.Add(t1);
		}
		//比较
		bool isday = false ;

		//获取时间
		string info = Singleton<ToolHelper>.Instance.ConverToLocalSecondTime(Singleton<MiracleTime>.Instance.CurServerTime);
		DateTime cTime = Convert.ToDateTime(info);
		for(int i = 0 ; i  <  times.Count;i++){
			// Each entry is moved to today's day of the month, and the first one later than now
			// wins.
			// The ready minutes are added after the move, so a carry past midnight stays on the next day.
			times[i] = times[i].AddDays(cTime.Day - times[i].Day).AddMinutes(GetReadyTime()/60);

			if(DateTime.Compare(times[i], cTime) > 0){
				TimeSpan timeSpan =  times[i] - cTime;
				isday = false;
				
				return (int)timeSpan.TotalSeconds;
			}else{
				isday = true ;
			}

		}

		//检查明天否有可以开启的副本
		if(isday){
			for(int i = 0 ; i  <  times.Count;i++){
				times[i] = times[i].AddDays(1);
				if(DateTime.Compare(times[i], cTime) > 0){
					TimeSpan timeSpan =  times[i] - cTime;
					return (int)timeSpan.TotalSeconds;
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// Each Get* helper reads the MiracleEventInfo row for id only for that type and returns 0 or
	/// empty for any other type.
	/// </summary>
	public int GetEventId(){
		int eventId = 0 ;
		switch(eventItemType){
		case MiracleEventItemInfoType.MiracleEventInfo:
			eventId = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id).eventid;
			break;
		case MiracleEventItemInfoType.ImprisonedIslandInfo:
			break;
		}

		return eventId;

	}

	public int GetTimes(){
		int times = 0 ;
		switch(eventItemType){
		case MiracleEventItemInfoType.MiracleEventInfo:
			times = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id).times;
			break;
		case MiracleEventItemInfoType.ImprisonedIslandInfo:
			break;
		}

		return times;

	}

	public int GetReadyTime(){
		int readyTime = 0 ;
		switch(eventItemType){
		case MiracleEventItemInfoType.MiracleEventInfo:
			readyTime = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id).readyTime;
			break;
		case MiracleEventItemInfoType.ImprisonedIslandInfo:
			break;
		}

		return readyTime;

	}
	public string  GeStartTime(){
		string startTime = string.Empty;
		switch(eventItemType){
		case MiracleEventItemInfoType.MiracleEventInfo:
			startTime = InfoMgr<MiracleEventInfo>.Instance.GetInfo(id).startTime;
			break;
		case MiracleEventItemInfoType.ImprisonedIslandInfo:
			break;
		}

		return startTime;
	}

}
