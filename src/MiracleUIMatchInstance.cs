/*
 * Drives the match-instance signup panel. It reads the current instance type and id from
 * MiracleMatchMessage, looks up that instance's config by type, and fills in the title, logo,
 * player count, remaining entries and a scrollable list of daily start windows. RefershUI rebuilds
 * all of this whenever the panel is opened, and also on time or await-info events while the panel
 * is enabled. Update then polls every fifth frame to highlight the open window and count down to
 * the next round. The OK button opens a pending reward, or else sends a join request, after
 * confirming and leaving any team first; OpenPanel shows either the center root or the
 * UI_MatchCheck root.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Proto;
using Net;

public class MiracleUIMatchInstance : MonoBehaviour
{
	/// <summary>
	/// Guards Init so that repeated calls skip the FindChild lookups.
	/// </summary>
	public bool isInit = false;
	
	/// <summary>
	/// Copied from MiracleMatchMessage in RefershUI, together with infoType. Every Get* lookup
	/// below switches on these two fields, so they must be set before those calls.
	/// </summary>
	public int id;
	
	/// <summary>
	/// Set by Update: it becomes true once server time falls outside the range from createTime to
	/// createTime plus the match length.
	/// </summary>
	public bool isTimeOut;
	
	public InstanceType infoType;
	
	public GameObject centerGo;
	
	public GameObject GoUI_MatchCheck;
	
	public GameObject BG01;
	
	public GameObject Btn_OK;
	
	public UITexture EventBG;
	
	public UILabel Label_Title;
	
	public UILabel Label_Times;
	
	public UILabel Label_PlayerNumber;
	
	public UIGrid timesSctollGird;
	
	public UIScrollView timesSctollView;
	
	public GameObject prefab_Label_StartTimes;
	
	public UILabel check_Label_PlayerNumber;
	
	public UILabel check_Label_Start;
	
	public UILabel check_Label_EventName;
	
	public UISprite Sprite_Event;
	
	public int curMatchTimeIndex = 1;
	
	public int matchOffset = 5;
	
	/// <summary>
	/// Start times of day parsed by SetUIStartTime; later code uses only their hour and minute.
	/// </summary>
	public List<DateTime> times = new List<DateTime>();
	
	/// <summary>
	/// One row per entry in times, kept so UpdateTime can recolor rows without searching the grid.
	/// </summary>
	public List<MiracleUIMatchInstanchTimeListItem> label_TimeList = new List<MiracleUIMatchInstanchTimeListItem>();

	public void Awake (){
		Init();
	}

	public void Start(){
		UIEventListener.Get(this.Btn_OK).onClick = OnClick_Btn_OK;
		UIEventListener.Get(this.BG01).onClick = OnClick_BG01;
	}

	/// <summary>
	/// Everything subscribed here is removed in OnDisable, so a hidden panel receives no refreshes.
	/// </summary>
	public void OnEnable (){
		MiracleTime.Instance.OnTimeChangedAct += OnTimeChangedAct;
		MiracleEventCenter.Instance.Register<MiracleEventTimeEvt>(OnEventTimeEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdMatchInstanceAwaitInfoNtfEvt>(OnCmdMatchInstanceAwaitInfoNtfEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdMatchInstanceJoinMatchResEvt>(OnCmdMatchInstanceJoinMatchResEvt);
		MiracleEventCenter.Instance.Register<MiracleCmdMatchInstanceLeaveMatchResEvt>(OnCmdMatchInstanceLeaveMatchResEvt);
	}	

	public void OnDisable (){
		MiracleTime.Instance.OnTimeChangedAct -= OnTimeChangedAct;
		MiracleEventCenter.Instance.Unregister<MiracleEventTimeEvt>(OnEventTimeEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdMatchInstanceAwaitInfoNtfEvt>(OnCmdMatchInstanceAwaitInfoNtfEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdMatchInstanceJoinMatchResEvt>(OnCmdMatchInstanceJoinMatchResEvt);
		MiracleEventCenter.Instance.Unregister<MiracleCmdMatchInstanceLeaveMatchResEvt>(OnCmdMatchInstanceLeaveMatchResEvt);
	}
	
	public void Update (){
		// Runs the time polling on every fifth frame only.
		if (Time.frameCount % 5 == 0){
			UpdateTime();
			uint createTime = MiracleMatchMessage.Instance.createTime;
			uint curServerTime = MiracleTime.Instance.CurServerTime;
			// The sum is a long because uint plus int promotes to long in C#.
			long matchEnd = createTime + GetMatchTimeLengthTime();
			if ((curServerTime >= createTime) && (curServerTime <= matchEnd)){
				isTimeOut = false;
				int interval = GetIntervalTime();
				uint elapsed = curServerTime - createTime;
				// A zero interval would make the modulo below divide by zero, so the label is left
				// as it was.
				if (interval == 0){
					return;
				}
				// Seconds to the next round boundary; an exact boundary counts as a full interval
				// rather than zero. E.g. with interval 300, elapsed 420 gives 300-120=180, and
				// elapsed 600 gives 300.
				int secondsLeft = (int) ((interval - (elapsed % interval == 0 ? interval : (elapsed % interval))));	
				check_Label_Start.text = MiracleLanguageManager.Instance.GetText(0x1f5, ToolHelper.Instance.ConvertToTimeHour(secondsLeft));
			}else{
				isTimeOut = true;
			}
		}
	}
	
	public void Init (){
		if (this.isInit){
			return;
		}
		this.isInit = true;
		Transform centerTrans = transform;

		this.centerGo = transform.FindChild("center").gameObject;
		this.GoUI_MatchCheck = transform.FindChild("UI_MatchCheck").gameObject;
		this.BG01 = transform.FindChild("center/BG/BG01").gameObject;
		this.Btn_OK = transform.FindChild("center/Btn_OK").gameObject;
		this.EventBG = transform.FindChild("center/BG/EventBG").GetComponent<UITexture>();
		this.Label_Times = transform.FindChild("center/Label_Times/Label_Times").GetComponent<UILabel>();
		this.Label_Title = transform.FindChild("center/BG/Label_Title").GetComponent<UILabel>();
		this.Label_PlayerNumber = transform.FindChild("center/Label_PlayerNumber").GetComponent<UILabel>();

		this.timesSctollGird = transform.FindChild("center/Label_StartTimes/GameObject/Grid").GetComponent<UIGrid>();
		this.timesSctollView = transform.FindChild("center/Label_StartTimes/GameObject").GetComponent<UIScrollView>();
		// The template row is moved from the grid to the root and hidden. This keeps
		// NGUITools.DestroyChildren on the grid in SetUIStartTime from destroying it, so AddChild
		// can still clone it.
		this.prefab_Label_StartTimes = transform.FindChild("center/Label_StartTimes/GameObject/Grid/Label_StartTimes").gameObject;
		this.prefab_Label_StartTimes.transform.parent = centerTrans;
		this.prefab_Label_StartTimes.gameObject.SetActive(false);

		this.check_Label_PlayerNumber = transform.FindChild("UI_MatchCheck/Label_PlayerNumber").GetComponent<UILabel>();
		this.check_Label_Start = transform.FindChild("UI_MatchCheck/Label_Start").GetComponent<UILabel>();
		this.check_Label_EventName = transform.FindChild("UI_MatchCheck/Label_EventName").GetComponent<UILabel>();
		this.Sprite_Event = transform.FindChild("UI_MatchCheck/BG02/Sprite/Event").GetComponent<UISprite>();
	}
	
	public void Close(){
		if (null != MiracleGameManager.Instance.GameUI){
			MiracleGameManager.Instance.GameUI.CloseMatchInstace();
		}
	}
	
	public void OnClick_BG01(GameObject go){
		this.Close();
	}
	
	public void OnClick_Btn_OK(GameObject go){
		// A pending reward for this instance takes priority over joining: the panel closes and the
		// reward view opens instead.
		if (MiracleEventClick.Instance.GetReward((InstanceType) MiracleMatchMessage.Instance.insType, (int) MiracleMatchMessage.Instance.insInfoId)){
			this.Close();
			MiracleEventClick.Instance.OpenReward(null);
		}else if (MiracleTeamMessage.Instance.IsHaveTeam){
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.ID_ConfirmBox, Vector3.zero, delegate (MiracleConfirmBox box){
				string sDes = MiracleLanguageManager.Instance.GetText(520, new object[0]);
				box.ShowBox(sDes, delegate (){
					// Team membership is checked again because it may have changed while the box
					// was open.
					if (MiracleTeamMessage.Instance.IsHaveTeam){
						MiracleTeamMessage.Instance.LeaveTeam();
					}
					EnterInsatance();
				}, null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0, false);
			});
		}else{
			EnterInsatance();
		}
	}
	
	/// <summary>
	/// Closes the panel before sending the join request for the instance currently held in
	/// MiracleMatchMessage.
	/// </summary>
	public void EnterInsatance(){
		this.Close();
		SendCmdMatchInstanceJoinMatchReq(MiracleMatchMessage.Instance.insType, MiracleMatchMessage.Instance.insInfoId);
	}
	
	public void SendCmdMatchInstanceJoinMatchReq(int insType, int insInfoId){
		CmdMatchInstanceJoinMatchReq request = new CmdMatchInstanceJoinMatchReq();
		request.insType = (int) insType;
		request.insInfoId = (int) insInfoId;
		// The request is serialized through Message<JoinMatchReqMessage>, and the resulting bytes
		// go to NetClient.
		byte[] data = Message<JoinMatchReqMessage>.Instance.GetData<CmdMatchInstanceJoinMatchReq>(request);
		NetClient.Instance.SendData(data, true);
	}
	
	public void OnTimeChangedAct(){
		this.RefershUI();
	}
	
	public void OnEventTimeEvt(object sender, MiracleEventTimeEvt evt){
		this.RefershUI();
	}
	
	public void OnCmdMatchInstanceAwaitInfoNtfEvt(object sender, MiracleCmdMatchInstanceAwaitInfoNtfEvt evt){
		this.RefershUI();
	}
	
	public void OnCmdMatchInstanceJoinMatchResEvt(object sender, MiracleCmdMatchInstanceJoinMatchResEvt evt){
	}
	
	public void OnCmdMatchInstanceLeaveMatchResEvt(object sender, MiracleCmdMatchInstanceLeaveMatchResEvt evt){
	}
	
	/// <summary>
	/// Rebuilds the panel from MiracleMatchMessage. ResetUI clears old labels first, and id and
	/// infoType are refreshed before any config lookup. The times label uses the PVP, Melee or
	/// generic counter depending on type. The start rows are rebuilt before UpdateTime(true)
	/// highlights, and scrolls to, any window that is open now.
	/// </summary>
	public void RefershUI(){
		this.ResetUI();
		this.id = MiracleMatchMessage.Instance.insInfoId;
		this.infoType = (InstanceType)MiracleMatchMessage.Instance.insType;
		this.GetTitle();
		int timeLength = this.GetMatchTimeLengthTime();
		string startTime = this.GetStartTime();
		int times = this.GetTimes();
		this.GetMapId();
		uint roleNum = MiracleMatchMessage.Instance.curRoleNum;
		this.SetUIEventLogo(this.GetEventLogo());
		this.SetUITitle(this.GetTitle());
		this.SetUIRoleNum(roleNum);
		if (this.infoType == InstanceType.InstanceType_PVP){
			this.SetUIPVPTimes(this.id, times);
		}else if (this.infoType == InstanceType.InstanceType_Melee) {
			this.SetUIMeleeTimer(this.id, times);
		}else{
			this.SetUITimes(this.id, times);
		}
		this.SetUIStartTime(startTime, timeLength);
		this.UpdateTime(true);
	}
	
	/// <summary>
	/// Clears row references and labels only; the row GameObjects themselves are destroyed in
	/// SetUIStartTime.
	/// </summary>
	public void ResetUI(){
		this.times.Clear();
		this.curMatchTimeIndex = 1;
		this.label_TimeList.Clear();
		this.timesSctollGird.Reposition();
		this.timesSctollView.ResetPosition();
		this.Label_Title.text = string.Empty;
		this.Label_Times.text = string.Empty;
		this.Sprite_Event.spriteName = string.Empty;
	}
	
	public void SetUIEventLogo(string logo){
		this.Sprite_Event.spriteName = logo;
	}
	
	public void SetUITitle(string title){
		this.Label_Title.text = title;
		this.check_Label_EventName.text = title;
	}
	
	public void SetUIRoleNum(uint roleNum){
		this.Label_PlayerNumber.text = MiracleLanguageManager.Instance.GetText(0x317, new object[]{roleNum});
		this.check_Label_PlayerNumber.text = MiracleLanguageManager.Instance.GetText(0x317, new object[]{roleNum});
	}
	
	/// <summary>
	/// Shows remaining over total for activity events. The total is the config count plus any VIP
	/// bonus for event ids 1 and 2; the remaining count subtracts the uses MiracleEventMessage
	/// records for the same event id.
	/// </summary>
	public void SetUITimes(int insId, int times){
		int eventTimes;
		MiracleEventInfo eventInfoOutRange = InfoMgr<MiracleEventInfo>.Instance.GetInfo(insId);
		if (eventInfoOutRange != null) {
			VipPrivilegeInfo vipInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.VipInfo;
			if (vipInfo != null) {
				switch (eventInfoOutRange.eventid) {
				case 1: // 恶魔广场
					times += vipInfo.everydayDevilAdditionalTimes;
					break;
				case 2: // 血色堡垒
					times += vipInfo.everydayBloodCastleAdditionalTimes;
					break;
				}
			}
		}

		eventTimes = 0;
		// Uses are matched by eventid rather than insId, so instances that share an event id share
		// one count.
		if (Singleton<MiracleEventMessage>.Instance.EventTimes.Count > 0){
			var eventInfos = InfoMgr<MiracleEventInfo>.Instance.InfoDic;
			foreach(var item in eventInfos){
				if (item.Key == insId){
					for (int i = 0; i < Singleton<MiracleEventMessage>.Instance.EventTimes.Count; i++){
						if (item.Value.eventid == Singleton<MiracleEventMessage>.Instance.EventTimes[i].eventid){
							eventTimes = Singleton<MiracleEventMessage>.Instance.EventTimes[i].GetTimes();
							break;
						}
					}
					break;
				}
			}
		}
		// Negative remainders display as 0. E.g. 3 plus a VIP bonus of 2 with 6 used shows 0 of 5.
		int remaining = times - eventTimes;
		Label_Times.text = MiracleLanguageManager.Instance.GetText(0x64, new object[] {((remaining >= 1) ?remaining : 0), times});
	}
	
	/// <summary>
	/// Item bonuses and joins count only if their timestamps fall on today, per
	/// MiracleTime.IsSameDay. The shown total stays the base config count. E.g. times 2, one item
	/// used today and two joins today shows 1 of 2.
	/// </summary>
	public void SetUIPVPTimes(int insId, int times){
		PVPInstance pVPInstanceTime = MiraclePVPInstanceMessage.Instance.GetPVPInstanceTime(insId);
		int joins = 0;
		int entries = times;
		if (pVPInstanceTime != null){
			if (MiracleTime.Instance.IsSameDay(pVPInstanceTime.lastUseItemTime)){
				entries += (int)pVPInstanceTime.useItemCount;
			}
			if (MiracleTime.Instance.IsSameDay(pVPInstanceTime.lastJoinTime)){
				joins = (int)pVPInstanceTime.joinTimes;
			}
		}
		Label_Times.text = MiracleLanguageManager.Instance.GetText(0x64, new object[]{entries - joins, times});
	}

	/// <summary>
	/// Melee remaining is the config count minus MiracleMeleeInstanceMessage's count, clamped at 0.
	/// </summary>
	public void SetUIMeleeTimer(int insId, int times){
		int roleTimes = MiracleMeleeInstanceMessage.Instance.GetTimes();
		int result = times - roleTimes;
		Label_Times.text = MiracleLanguageManager.Instance.GetText(0x64, new object[]{result < 0 ? 0 : result, times});
	}

	/// <summary>
	/// Parses the config start-time string into times and rebuilds one row per entry; each row ends
	/// matchTimeLength seconds after its start.
	/// </summary>
	public void SetUIStartTime(string startTime, int matchTimeLength){
		if (string.IsNullOrEmpty(startTime)){
			return;
		}
		this.times.Clear();
		// Entries are split by '|', and within each entry the hour and minute are split by '#'.
		// The minute is reparsed as an integer, so '20#05' becomes '20:5' before
		// Convert.ToDateTime.
		string[] strArray = startTime.Split(new char[]{'|'});
		foreach (var strTime in strArray){
			string[] strTimeArray = strTime.Split(new char[]{'#'});
			string[] strHalf = new string[]{strTimeArray[1], int.Parse(strTimeArray[1]).ToString()};
			DateTime dateTime = Convert.ToDateTime(strTimeArray[0] + ":" + strHalf[1]);
			this.times.Add(dateTime);
		}
		{
			// With more than two rows, each row gets a UIDragScrollView so the list can be
			// dragged.
			bool isOffset = (this.times.Count) > 2;
			this.label_TimeList.Clear();
			// The scroll view, clip and grid positions are reset to fixed values before the
			// rebuild, so the scroll offset in UpdateTime starts from a known origin.
			this.timesSctollView.transform.localPosition = new Vector3(230f, -24f, 0f);
			this.timesSctollView.GetComponent<UIPanel>().clipOffset = Vector2.zero;
			this.timesSctollGird.transform.localPosition = new Vector3(-124f, 24f, 0f);
			NGUITools.DestroyChildren(this.timesSctollGird.transform);
			{
				{
					{
						{
							for (int j = 0; j < this.times.Count; j++) {
								GameObject go = NGUITools.AddChild(this.timesSctollGird.gameObject, this.prefab_Label_StartTimes);
								DateTime endDateTime = this.times[j].AddSeconds(matchTimeLength);
								MiracleUIMatchInstanchTimeListItem item = ToolHelper.Instance.GetComponentNeed<MiracleUIMatchInstanchTimeListItem>(go);
								item.SetDate(this.times[j], endDateTime);
								go.SetActive(true);
								if (isOffset) {
									ToolHelper.Instance.GetComponentNeed<UIDragScrollView>(go);
								}
								this.label_TimeList.Add(item);
							}
							this.timesSctollGird.Reposition();
							this.timesSctollView.ResetPosition();
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Highlights each row whose window contains the current server time of day, comparing minutes
	/// since midnight. E.g. a start of 20:00 (1200) with a length of 1800 s ends at 20:30 (1230);
	/// at 20:15 (1215) the row turns green.
	/// </summary>
	public void UpdateTime(bool isUpdateScrollView = false){
		DateTime time = MiracleTime.Instance.GetServerDateTime();
		int nowMinutes = time.Hour * 60 + time.Minute;
		for (int i = 0; i < this.label_TimeList.Count; i++) {
			MiracleUIMatchInstanchTimeListItem item = this.label_TimeList[i];
			int startMinutes = item.startTime.Hour * 60 + item.startTime.Minute;
			int endMinutes = item.endTime.Hour * 60 + item.endTime.Minute;
			if(nowMinutes >= startMinutes && nowMinutes <= endMinutes){
				// isGreen limits recoloring and text updates to changes of state rather than every
				// poll.
				if(!item.isGreen){
					item.isGreen = true;
					item.label_Time.color = Color.green;
					item.UpdateText(true);
					// Only RefershUI passes true. The grid then moves up by i cell heights so the
					// newly open row comes into view.
					if(isUpdateScrollView){
						this.timesSctollGird.transform.localPosition = new Vector3(this.timesSctollGird.transform.localPosition.x, this.timesSctollGird.transform.localPosition.y + this.timesSctollGird.cellHeight * i, this.timesSctollGird.transform.localPosition.z);
					}
				}
			} else if (item.isGreen) {
				item.isGreen = false;
				item.label_Time.color = Color.white;
				item.UpdateText(false);
			}
		}
	}
	
	/// <summary>
	/// PVP takes the daily-activity entry of type 6 whose typeID equals this id. Activity first
	/// finds the smallest id among events sharing this event's eventid, then matches type-2 entries
	/// against that id. Melee returns its own icon. The second iconstr element is the sprite name;
	/// other types log an error and return an empty string.
	/// </summary>
	public string GetEventLogo(){
		string logoName = string.Empty;
		Dictionary<int, DailyActiveDataInfo> DailyActiveData = InfoMgr<DailyActiveDataInfo>.Instance.InfoDic;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id);
			foreach (var item in DailyActiveData){
				if (item.Value.type == 6 && item.Value.typeID == this.id){
					logoName = item.Value.iconstr[1];
					break;
				}
			}
			break;
		}
		case InstanceType.InstanceType_Activity:{
			var eventInfos = InfoMgr<MiracleEventInfo>.Instance.InfoDic;
			MiracleEventInfo info = InfoMgr<MiracleEventInfo>.Instance.InfoDic[this.id];
			int lowestId = this.id;
			foreach (var eventEntry in eventInfos){
				if (eventEntry.Value.eventid == info.eventid && lowestId > eventEntry.Value.id){
					lowestId = eventEntry.Value.id;
				}
			}
			foreach(var activeEntry in DailyActiveData){
				if (activeEntry.Value.type == 2 && activeEntry.Value.typeID == lowestId){
					logoName = activeEntry.Value.iconstr[1];
					break;
				}
			}
			break;
		}
		case InstanceType.InstanceType_Melee: {
			MeleeInstanceInfo meleeInstanceInfo = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id);
			if (meleeInstanceInfo != null) {
				return meleeInstanceInfo.icon;
			}
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return logoName;
	}
	
	/// <summary>
	/// Looks up localized text by the config's nameId for PVP, Activity or Melee; other types log
	/// an error and return an empty string.
	/// </summary>
	public string GetTitle(){
		string name = string.Empty;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			name = MiracleLanguageManager.Instance.GetText(InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).nameId, new object[0]);
			break;
		}
		case InstanceType.InstanceType_Activity:{
			name = MiracleLanguageManager.Instance.GetText(InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).nameId, new object[0]);
			break;
		}
		case InstanceType.InstanceType_Melee: {
			name = MiracleLanguageManager.Instance.GetText(InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id).nameId, new object[0]);
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return name;
	}
	
	/// <summary>
	/// Like the getters that follow, reads one field from the config table chosen by infoType and
	/// returns 0 after logging an error for other types. Update uses this value as the countdown
	/// window, and SetUIStartTime uses it as each row's duration.
	/// </summary>
	public int GetMatchTimeLengthTime(){
		int val = 0;
		switch(infoType){
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).matchTimeLength;
			break;
		}
		
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).matchTimeLength;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(id).matchTimeLength;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	public int GetReadyTime(){
		int val = 0;
		switch (infoType) {
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).readyTime;
			break;
		}
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).readyTime;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(id).readyTime;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	/// <summary>
	/// Unlike the other getters, this one also reads TeamInstanceInfo for the Team type.
	/// </summary>
	public string GetStartTime(){
		string val = string.Empty;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).startTime;
			break;
		}
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).startTime;
			break;
		}
		case InstanceType.InstanceType_Team:{
			val = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(this.id).startTime;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id).startTime;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	/// <summary>
	/// Covers only Activity and PVP; Melee and every other type log an error and return 0.
	/// </summary>
	public int GetStayTime(){
		int val = 0;
		switch(this.infoType){
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).stayTime;
			break;
		}
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).stayTime;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	public int GetTimes(){
		int val = 0;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).times;
			break;
		}
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).times;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id).times;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	/// <summary>
	/// Round length for the countdown in Update; a value of 0 leaves that label untouched.
	/// </summary>
	public int GetIntervalTime(){
		int val = 0;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).intervalTime;
			break;
		}
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).intervalTime;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id).intervalTime;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	public int GetMapId(){
		int val = 0;
		switch(this.infoType){
		case InstanceType.InstanceType_PVP:{
			val = InfoMgr<PVPInstanceInfo>.Instance.GetInfo(this.id).mapId;
			break;
		}
		case InstanceType.InstanceType_Activity:{
			val = InfoMgr<MiracleEventInfo>.Instance.GetInfo(this.id).mapId;
			break;
		}
		case InstanceType.InstanceType_Melee: {
			val = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(this.id).mapId;
			break;
		}
		default:
			DebugUtil.LogError("未关注的类型：" + this.infoType);
			break;
		}
		return val;
	}
	
	/// <summary>
	/// Refreshes first, then shows UI_MatchCheck for panelId 1 and the center view for any other
	/// value.
	/// </summary>
	public void OpenPanel(int panelId = 0){
		this.RefershUI();
		switch (panelId){
		case 1:
			this.centerGo.SetActive(false);
			this.GoUI_MatchCheck.SetActive(true);
			break;
		default:
			this.centerGo.SetActive(true);
			this.GoUI_MatchCheck.SetActive(false);
			break;
		}
	}
}
