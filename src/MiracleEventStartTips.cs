/*
 * Runs the event notice button: a badge counting events open now, secret-area instances and events
 * without a start time, plus one tip frame naming a single open event and its time left. OnEnable
 * collects configs that have start times, builds the weekdays each may open on, and turns every
 * daily slot into a start entry and an end entry, each stored as seconds after the moment of
 * enabling. Update steps through those sorted entries as real time passes. Started events go
 * through the eligibility checks in AddEventItemToOpenList, and ended ones are dropped. The badge,
 * its pulse and hiding both views follow the combined count; a click on either view opens the
 * message package panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleEventStartTips : MonoBehaviour
{
	/// <summary>
	/// Holds only configs with a non-empty startTime; GetInfo fills it, and SplitWeek and
	/// NewSplitTime read it.
	/// </summary>
	private Dictionary<int, EventStartInfo> tipsEventList = new Dictionary<int, EventStartInfo>();
	public Dictionary<int, EventStartInfo> nostarttimeEventLists = new Dictionary<int, EventStartInfo>();
	public Dictionary<ulong, int> PandoraInstance = new Dictionary<ulong, int>();
	public Dictionary<ulong, string> PandoraInfoDic = new Dictionary<ulong, string>();
	/// <summary>
	/// Event ids kept out of the open list while present. A day wrap in Update clears it, and an
	/// event's end entry removes that event's key.
	/// </summary>
	public Dictionary<int, EventItemInfo> RemoveIdsList = new Dictionary<int, EventItemInfo>();
	public List<EventItemInfo> eventTimeList = new List<EventItemInfo>();
	public List<EventItemInfo> openItemList = new List<EventItemInfo>();
	/// <summary>
	/// Starts at -1 so the first Update with the button visible always refreshes the badge, even
	/// when the total is zero.
	/// </summary>
	public int countNum = -1;
	private DateTime baseTime = default(DateTime);
	public int curEventTimeListIndex = -1;
	public int startEventTimeListIndex = -1;
	private int curTipsId = -1;
	/// <summary>
	/// Real-time second taken as offset zero for every entry time; Update adds 86400 to it each
	/// time the schedule wraps.
	/// </summary>
	private float nowTime = 1f;
	private List<int> starttimelist = new List<int>();
	private bool GetNewTime = true;
	private UILabel count;
	public GameObject Tips;
	public bool HasSecretArea;
	[HideInInspector]
	public GameObject go;
	public GameObject tisobjframe;
	public UILabel framename;
	public UILabel frametime;
	public EventItemInfo curTipsEventItemInfo;
	/// <summary>
	/// Event id to the weekdays it may open on, compared against MiracleTime.CurDayOfWeek.
	/// </summary>
	private Dictionary<int, List<int>> weekCheckDic = new Dictionary<int, List<int>>();
	public ulong roleid;
	private bool create;
	private GameObject particleobj;
	private UIPanel uipanel;
	private int countevent;
	private bool isClear;
	private int allcount;
	public int curRealTime;

	public void Awake()
	{
		// Child paths are fixed; both the button and the tip frame start hidden until an event
		// opens.
		Transform transform = base.transform;
		this.go = transform.FindChild("UI_EventNoticeFrame").gameObject;
		this.go.SetActive(false);
		this.Tips = transform.Find("UI_EventNoticeFrame/Sprite").gameObject;
		this.count = transform.FindChild("UI_EventNoticeFrame/Sprite/Label").gameObject.GetComponent<UILabel>();
		this.tisobjframe = transform.Find("GameObject").gameObject;
		this.tisobjframe.SetActive(false);
		this.framename = transform.Find("GameObject/EventTips/Label_EventName").GetComponent<UILabel>();
		this.frametime = transform.Find("GameObject/EventTips/Label_Time").GetComponent<UILabel>();
	}

	public void Start()
	{
		// The button and the tip frame share one handler, so a click on either opens the same
		// panel.
		UIEventListener.Get(this.go).onClick = new UIEventListener.VoidDelegate(this.OpenPackagePanel);
		UIEventListener.Get(this.tisobjframe).onClick = new UIEventListener.VoidDelegate(this.OpenPackagePanel);
		MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
		if (gameUI != null)
		{
			this.uipanel = gameUI.GetComponent<UIPanel>();
		}
	}

	public void OnEnable()
	{
		// Order matters: SplitWeek and NewSplitTime both read tipsEventList, and NewSplitTime
		// calls AddEventItemToOpenList, which reads the weekday lists built by SplitWeek.
		this.GetInfo();
		this.SplitWeek();
		this.NewSplitTime();
	}

	public void Update()
	{
		// During a story sequence both views are hidden and the schedule is not advanced, so
		// entries that came due meanwhile are all processed in one pass after the story ends.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
		{
			if (this.go.activeSelf)
			{
				this.go.SetActive(false);
				this.tisobjframe.SetActive(false);
			}
		}
		else
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo != null)
			{
				// Event 9 has no start time: while the alliance invasion conditions hold it is
				// added to the badge unless dismissed, and the open box is requested on every
				// frame they hold.
				if (Singleton<MiracleAllienceData>.Instance.IsHaveMonsterInvaID(1) && Singleton<MiracleAllienceData>.Instance.IsHaveFinish(Singleton<MiracleAllienceData>.Instance.GetCurActiveData().activityId) && Singleton<MiracleAllienceData>.Instance.GuildInstanceCanEnterAgain(MiracleEnumType.AllienceInstanceType.MonsterInvasion))
				{
					if (!this.RemoveIdsList.ContainsKey(9))
					{
						this.go.SetActive(true);
						if (!this.nostarttimeEventLists.ContainsKey(9))
						{
							this.nostarttimeEventLists.Add(9, InfoMgr<EventStartInfo>.Instance.GetInfo(9));
						}
					}
					Singleton<MiracleDailyActiveData>.Instance.ShowActivityOpenBox(9);
				}
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsGuardHomeActive)
				{
					if (!this.RemoveIdsList.ContainsKey(13))
					{
						this.go.SetActive(true);
						if (!this.nostarttimeEventLists.ContainsKey(13))
						{
							this.nostarttimeEventLists.Add(13, InfoMgr<EventStartInfo>.Instance.GetInfo(13));
						}
					}
				}
				else if (this.RemoveIdsList.ContainsKey(13))
				{
					this.RemoveIdsList.Remove(13);
				}
			}
			// A loop rather than a single check, so several entries that fall due in the same
			// frame are all handled.
			while (Time.realtimeSinceStartup - (float)this.curRealTime >= this.eventTimeList[this.curEventTimeListIndex].time)
			{
				EventItemInfo eventItemInfo = this.eventTimeList[this.curEventTimeListIndex];
				if (eventItemInfo.isStartTime)
				{
					this.AddEventItemToOpenList(eventItemInfo);
				}
				else
				{
					// An end entry removes every open copy of that event id and its dismissal, and
					// closes the tip frame if this event owns it.
					this.openItemList.RemoveAll((EventItemInfo x) => x.id == eventItemInfo.id);
					this.RemoveIdsList.Remove(eventItemInfo.id);
					if (eventItemInfo.id == this.curTipsId)
					{
						this.tisobjframe.SetActive(false);
						this.curTipsId = -1;
						this.curTipsEventItemInfo = null;
					}
				}
				this.curEventTimeListIndex = (this.curEventTimeListIndex + 1) % this.eventTimeList.Count;
				// startEventTimeListIndex sits just before the earliest entry, so moving past it
				// means every entry fired once. The base then moves a day (86400 s) ahead
				// and the dismissals reset.
				if (this.curEventTimeListIndex == (this.startEventTimeListIndex + 1) % this.eventTimeList.Count)
				{
					this.curRealTime += 86400;
					this.RemoveIdsList.Clear();
				}
			}
			if (this.tisobjframe.activeSelf && Time.frameCount % 5 == 0 && this.curTipsEventItemInfo != null)
			{
				// Time left is lastTime minus the seconds since this start. Elapsed is realtime
				// minus curRealTime minus the start offset, wrapped into one day. It refreshes every fifth frame.
				this.frametime.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(this.curTipsEventItemInfo.info.lastTime - this.ElapsedSinceStart(this.curTipsEventItemInfo));
			}
			if (this.HasSecretArea && this.PandoraInstance.Count > 0)
			{
				this.go.SetActive(true);
			}
		}
		if (this.go.activeSelf)
		{
			this.GetNewTime = true;
			this.countevent = this.openItemList.Count;
			// The total is open events plus secret-area instances plus events without start times;
			// pulse and text change only when it differs from the last shown value, and a total of
			// zero hides both views.
			if (this.countevent + this.PandoraInstance.Count + this.nostarttimeEventLists.Count != this.countNum)
			{
				this.ScaleTo();
				this.Tips.SetActive(this.countevent + this.PandoraInstance.Count + this.nostarttimeEventLists.Count != 0);
				this.countNum = this.countevent + this.PandoraInstance.Count + this.nostarttimeEventLists.Count;
				this.count.text = this.countNum.ToString();
				if (this.countevent + this.PandoraInstance.Count + this.nostarttimeEventLists.Count == 0)
				{
					this.SetActive();
				}
			}
			if (!this.Tips.activeSelf)
			{
				this.SetActive();
			}
		}
	}

	public void GetInfo()
	{
		this.tipsEventList.Clear();
		foreach (EventStartInfo current in InfoMgr<EventStartInfo>.Instance.InfoDic.Values)
		{
			if (current.startTime != "")
			{
				this.tipsEventList.Add(current.id, current);
			}
		}
	}

	/// <summary>
	/// An existing effect is just toggled. Otherwise the create flag keeps repeated calls from
	/// starting a second load while one is pending.
	/// </summary>
	public void UpdateEventState(bool show)
	{
		if (this.particleobj != null)
		{
			this.particleobj.SetActive(show);
			return;
		}
		if (show && !this.create)
		{
			this.create = true;
			MiracleResourceManager.Instance.LoadAssetBundle("UI_effect/Fx_UI_beibao_youjian/Fx_UI_beibao-youjian", MiracleEnumType.TargetType.FX, typeof(GameObject), new Action<UnityEngine.Object>(this.LoadUIFxCallBack));
		}
	}

	public void LoadUIFxCallBack(UnityEngine.Object asset)
	{
		GameObject effect = UnityEngine.Object.Instantiate(asset, Vector3.zero, Quaternion.identity) as GameObject;
		effect.transform.parent = this.go.transform;
		effect.name = "particle";
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = Vector3.zero;
		effect.transform.localEulerAngles = Vector3.zero;
		// Layer 5 and the render queue are applied only to the root and its direct children;
		// deeper descendants keep their own settings.
		effect.layer = 5;
		for (int i = 0; i < effect.transform.childCount; i++)
		{
			effect.transform.GetChild(i).gameObject.layer = 5;
			if (effect.transform.GetChild(i).GetComponent<MeshRenderer>() != null)
			{
				effect.transform.GetChild(i).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;
			}
			if (effect.transform.GetChild(i).GetComponent<ParticleSystem>() != null && effect.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial != null)
			{
				effect.transform.GetChild(i).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;
			}
		}
		this.particleobj = effect;
		this.create = false;
	}

	public bool IsSublineOpen()
	{
		return MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISubLineChange);
	}

	public void AddEventItemToOpenList(EventItemInfo startEventTimeInfo)
	{
		// A dismissal recorded at or before this start's time is dropped, so dismissing one slot
		// does not suppress a later slot of the same event.
		if (this.RemoveIdsList.ContainsKey(startEventTimeInfo.id))
		{
			EventItemInfo dismissed = this.RemoveIdsList[startEventTimeInfo.id];
			if (dismissed.time <= startEventTimeInfo.time)
			{
				this.RemoveIdsList.Remove(startEventTimeInfo.id);
			}
		}
		if (!this.openItemList.Contains(startEventTimeInfo) && !this.RemoveIdsList.ContainsKey(startEventTimeInfo.id))
		{
			bool eligible = false;
			EventStartInfo info = InfoMgr<EventStartInfo>.Instance.GetInfo(startEventTimeInfo.info.id);
			// Eligible only with a hero online meeting both minLevel and minVipLevel. Events with
			// no daily-activity config pass; others fail only when used up and their classtypeData
			// is 0 or 2 or their ID is 11.
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && info.minLevel <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level) && info.minVipLevel <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.vip))
			{
				MiracleDailyActiveData.ActiveState state = MiracleDailyActiveData.ActiveState.OnGoing;
				DailyActiveDataInfo dailyInfo = InfoMgr<DailyActiveDataInfo>.Instance.GetInfo(info.ActiveID);
				if (dailyInfo != null)
				{
					int activityCurTimes = Singleton<MiracleDailyActiveData>.Instance.GetActivityCurTimes(dailyInfo);
					if (activityCurTimes >= Singleton<MiracleDailyActiveData>.Instance.GetActivityMaxTimes(dailyInfo))
					{
						if (dailyInfo.classtypeData == 0 || dailyInfo.classtypeData == 2 || dailyInfo.ID == 11)
						{
							state = MiracleDailyActiveData.ActiveState.TimesOut;
						}
					}
					if (state != MiracleDailyActiveData.ActiveState.TimesOut)
					{
						eligible = true;
					}
				}
				else
				{
					eligible = true;
				}
			}
			// Weekday and boss-flag checks can veto an event that passed the level checks; the
			// boss flag blocks only ids 14 and 15.
			if (this.weekCheckDic.ContainsKey(info.id) && !this.weekCheckDic[info.id].Contains(Singleton<MiracleTime>.Instance.CurDayOfWeek))
			{
				eligible = false;
			}
			bool bossFlagAllows = true;
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.bossFlag && (info.id == 14 || info.id == 15))
			{
				bossFlagAllows = false;
			}
			if (eligible && bossFlagAllows)
			{
				this.openItemList.Add(startEventTimeInfo);
				this.go.SetActive(true);
				// Only the first event with tips claims the frame; later ones wait until its end
				// entry clears curTipsId.
				if (startEventTimeInfo.info.hasTips > 0 && !this.tisobjframe.activeSelf)
				{
					this.tisobjframe.SetActive(true);
					this.framename.text = Singleton<MiracleLanguageManager>.Instance.GetText(startEventTimeInfo.info.nameID, new object[0]);
					this.curTipsId = startEventTimeInfo.id;
					this.curTipsEventItemInfo = startEventTimeInfo;
					this.frametime.text = Singleton<ToolHelper>.Instance.ConvertToTimeHour(this.curTipsEventItemInfo.info.lastTime - this.ElapsedSinceStart(startEventTimeInfo));
				}
				if (startEventTimeInfo.info != null && startEventTimeInfo.info.isShowConfrim == 1)
				{
					DebugUtil.Log("Add startEventTimeInfo =======>>" + startEventTimeInfo.id);
					Singleton<MiracleDailyActiveData>.Instance.ShowActivityOpenBox(startEventTimeInfo.id);
				}
			}
		}
	}

	private int ElapsedSinceStart(EventItemInfo item)
	{
		// Example: entry time 84600 (started 30 minutes before enabling), curRealTime 1000, real
		// time now 1600 gives 600 - 84600 = -84000, plus 86400 = 2400 seconds since the start.
		int elapsed = (int)Time.realtimeSinceStartup - this.curRealTime - item.time;
		return (elapsed < 0) ? (elapsed + 86400) : elapsed;
	}

	public void ScaleTo()
	{
		// Two tweens: the second waits 0.15 s, so the button swells to 1.2 and returns to 1 over
		// 0.3 s.
		iTween.ScaleTo(this.go, iTween.Hash(new object[]
		{
			"scale",
			new Vector3(1.2f, 1.2f, 1.2f),
			"time",
			0.15f,
			"easetype",
			iTween.EaseType.easeInOutBounce
		}));
		iTween.ScaleTo(this.go, iTween.Hash(new object[]
		{
			"scale",
			Vector3.one,
			"delay",
			0.15f,
			"time",
			0.15f,
			"easetype",
			iTween.EaseType.easeInOutBounce
		}));
	}

	public void SetActive()
	{
		this.go.SetActive(false);
		this.tisobjframe.SetActive(false);
	}

	public void SetActivefalse()
	{
		// Unlike SetActive, this hides only when no timed events and no secret-area instances
		// remain; events without start times are not counted.
		if (this.openItemList.Count <= 0 && this.PandoraInstance.Count <= 0)
		{
			this.go.SetActive(false);
			this.tisobjframe.SetActive(false);
		}
	}

	public void NewSplitTime()
	{
		HashSet<int> possiblyRunning = new HashSet<int>();
		this.eventTimeList.Clear();
		this.openItemList.Clear();
		this.startEventTimeListIndex = -1;
		this.curTipsId = -1;
		this.curTipsEventItemInfo = null;
		this.tisobjframe.SetActive(false);
		this.curRealTime = 0;
		// Every entry offset below is measured from this moment, so enabling again rebuilds the
		// whole schedule from scratch.
		this.curRealTime = (int)Time.realtimeSinceStartup;
		DateTime serverNow = Singleton<ToolHelper>.Instance.ConvertToDateTime(Singleton<MiracleTime>.Instance.CurServerTime);
		int eventIndex = 0;
		foreach (EventStartInfo current in this.tipsEventList.Values)
		{
			string[] slots = current.startTime.Split(new char[]
			{
				'|'
			});
			for (int i = 0; i < slots.Length; i++)
			{
				string slot = slots[i];
				// A slot such as "20#30" becomes "20:30:0"; year, month and day are then moved to
				// the server date so only the time of day matters.
				DateTime slotStart = Convert.ToDateTime(slot.Replace('#', ':') + ":0");
				slotStart = slotStart.AddYears(serverNow.Year - slotStart.Year);
				slotStart = slotStart.AddMonths(serverNow.Month - slotStart.Month);
				slotStart = slotStart.AddDays((double)(serverNow.Day - slotStart.Day));
				TimeSpan timeSpan = slotStart - serverNow;
				int offset = (int)timeSpan.TotalSeconds;
				// A past start is moved to tomorrow and marked as possibly running. Example:
				// server 21:00, slot 20:30 gives -1800, stored as 84600.
				if (offset < 0)
				{
					offset += 86400;
					if (!possiblyRunning.Contains(current.id))
					{
						possiblyRunning.Add(current.id);
					}
				}
				EventItemInfo startItem = new EventItemInfo();
				startItem.id = current.id;
				startItem.info = current;
				startItem.isStartTime = true;
				startItem.time = offset;
				this.eventTimeList.Add(startItem);
				DateTime t = slotStart.AddSeconds((double)current.lastTime);
				timeSpan = t - serverNow;
				offset = (int)timeSpan.TotalSeconds;
				if (offset < 0)
				{
					offset += 86400;
					if (possiblyRunning.Contains(current.id))
					{
						possiblyRunning.Remove(current.id);
					}
				}
				else if (possiblyRunning.Contains(current.id))
				{
					possiblyRunning.Remove(current.id);
					this.curEventTimeListIndex = eventIndex;
					this.AddEventItemToOpenList(startItem);
				}
				EventItemInfo endItem = new EventItemInfo();
				endItem.id = current.id;
				endItem.info = current;
				endItem.isStartTime = false;
				endItem.time = offset;
				this.eventTimeList.Add(endItem);
			}
			eventIndex++;
		}
		this.curEventTimeListIndex = -1;
		// EventItemInfoComparer sets the list order. The scan below then picks the first entry
		// with the smallest time as the next due entry, and the index just before it, wrapped, as
		// the marker Update uses to detect a full day.
		this.eventTimeList.Sort(new Comparison<EventItemInfo>(EventItemInfoComparer.Instance.Compare));
		int earliestTime = 2147483647;
		for (int i = 0; i < this.eventTimeList.Count; i++)
		{
			if (this.eventTimeList[i].time < earliestTime)
			{
				earliestTime = this.eventTimeList[i].time;
				this.curEventTimeListIndex = i;
				this.startEventTimeListIndex = ((i - 1 < 0) ? (i - 1 + this.eventTimeList.Count) : (i - 1));
			}
		}
	}

	public void SplitWeek()
	{
		this.weekCheckDic.Clear();
		int[] weekDays = new int[]
		{
			1,
			2,
			3,
			4,
			5,
			6,
			7
		};
		List<int> allDays = new List<int>(weekDays);
		foreach (EventStartInfo current in this.tipsEventList.Values)
		{
			if (!string.IsNullOrEmpty(current.openWeek))
			{
				if (current.id == 18)
				{
					// Ids 18 and 23 take their open days from alliance data rather than from
					// openWeek.
					this.weekCheckDic.Add(current.id, Singleton<MiracleAllienceData>.Instance.GetManorOpenDay());
				}
				else if (current.id == 23)
				{
					this.weekCheckDic.Add(current.id, Singleton<MiracleAllienceData>.Instance.GetLuoLanOpenDay());
				}
				else
				{
					// openWeek is '#'-separated integers, for example "1#3#5"; int.Parse throws on
					// any non-numeric part.
					string[] days = current.openWeek.Split(new char[]
					{
						'#'
					});
					List<int> openDays = new List<int>();
					for (int i = 0; i < days.Length; i++)
					{
						openDays.Add(int.Parse(days[i]));
					}
					this.weekCheckDic.Add(current.id, openDays);
				}
			}
			else
			{
				// Configs without openWeek share one list of all seven days, so every weekday
				// passes.
				this.weekCheckDic.Add(current.id, allDays);
			}
		}
	}

	public void OpenPackagePanel(GameObject go)
	{
		MiracleUIManager.Instance.ShowPanel<MiracleMessagePackage>(MiracleEnumType.UIType.UI_MessagePackage, Vector3.zero, delegate(MiracleMessagePackage messagePackage)
		{
			messagePackage.CreateItem();
		});
	}
}
