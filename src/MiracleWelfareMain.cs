/*
 * Drives the welfare panel: a row of tab toggles under PagingBtn/Table whose visibility, selection
 * and tip markers are recomputed from server time, role data and config tables. Awake calls Init
 * to find child objects, build per-tab lists by child position, and wire toggle, click and static
 * callbacks. OnEnable registers event handlers and calls OnBack, which recomputes the tabs and
 * selects the first visible one; OnDisable cancels the midnight timer and unregisters the same
 * handlers. UpdateInfo schedules DayUpdate at the next 86400-second boundary, and DayUpdate calls
 * UpdateInfo again, so the refresh repeats daily while enabled. Day numbers are server seconds
 * divided by 86400.
 */
using System;
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;

public class MiracleWelfareMain : MonoBehaviour
{
	public MiracleSignInMain m_signIn;

	public MiracleUI7DaysGiftNew m_daysGiftNew;

	public MiracleLevelGiftMain m_LevelGiftMain;

	public MiracleRewardBack m_rewardBack;

	public MiracleSevenAchieve m_servenAchieve;

	public MiracleUIOnlineGift m_onlineGift;

	private GameObject m_close;

	public GameObject m_DaysTips;

	public GameObject m_SignTips;

	public GameObject m_LevelTips;

	public GameObject m_RewardTips;

	public GameObject m_AchievTips;

	public GameObject m_OnlineGiftTips;

	public GameObject m_BindPhoneBtn;

	public GameObject m_openBindPhoneBtn;

	public UISprite m_getRewardBindPhoneBtn;

	/// <summary>
	/// Tab toggles in child order: index i is the BtnNum0(i+1)_Dark object. Every index rule in
	/// this class, such as index 4 in SetToggle or index 5 for the online tab, depends on that
	/// order.
	/// </summary>
	public List<UIToggle> sp_Change = new List<UIToggle>();

	/// <summary>
	/// One corner badge per tab, indexed like sp_Change and configured from TagShowInfo in Init.
	/// </summary>
	public List<UISprite> specailTag = new List<UISprite>();

	/// <summary>
	/// Two decoration objects per tab, passed as a pair to UIBtnTweenAnim by ClickBtnPageState.
	/// desc_1 and desc_2 get one entry per tab in the same loop.
	/// </summary>
	public List<GameObject> desc_1 = new List<GameObject>();

	public List<GameObject> desc_2 = new List<GameObject>();

	public UIGrid table;

	/// <summary>
	/// Static hooks that Init points at this instance's methods, so the most recently initialized
	/// panel is the one reached through them.
	/// </summary>
	public static Action OnDailyGiftGetCallback;

	public static Action OnPrivilegeCardCallback;

	/// <summary>
	/// Static flag written by OnlineGiftFuncationClose and read by UpdateInfo to decide whether tab
	/// 5 is shown.
	/// </summary>
	public static bool giftFuncationClose = false;

	/// <summary>
	/// Config rows with day == 1 from OnlineRewardInfo, in the dictionary's enumeration order.
	/// Position i is compared with the role's receivedTimes, so entry i acts as the reward due
	/// after i claims.
	/// </summary>
	private List<OnlineRewardInfo> onlineInfo = new List<OnlineRewardInfo>();

	public GameObject m_UIShelter;

	/// <summary>
	/// Time of the last accepted click on either phone-bind button. Both handlers share it, so an
	/// accepted click on one blocks the other for 3 seconds.
	/// </summary>
	public float lastClickTime;

	public void Awake()
	{
		this.Init();
		// Set after Init so each newly awakened panel starts with the online tab allowed until
		// OnlineGiftFuncationClose decides otherwise.
		MiracleWelfareMain.giftFuncationClose = false;
	}

	public void Init()
	{
		// Each tip marker is the Sprite child of a tab button: m_SignTips belongs to sp_Change[0],
		// m_DaysTips to [1], m_LevelTips to [3], m_RewardTips to [4], m_OnlineGiftTips to [5] and
		// m_AchievTips to [6]; m_BindPhoneBtn is the whole BtnNum08 tab, index 7.
		Transform transform = base.transform;
		this.m_SignTips = transform.FindChild("PagingBtn/Table/BtnNum01_Dark/Sprite").gameObject;
		this.m_DaysTips = transform.FindChild("PagingBtn/Table/BtnNum02_Dark/Sprite").gameObject;
		this.m_LevelTips = transform.FindChild("PagingBtn/Table/BtnNum04_Dark/Sprite").gameObject;
		this.m_RewardTips = transform.FindChild("PagingBtn/Table/BtnNum05_Dark/Sprite").gameObject;
		this.m_OnlineGiftTips = transform.FindChild("PagingBtn/Table/BtnNum06_Dark/Sprite").gameObject;
		this.m_AchievTips = transform.FindChild("PagingBtn/Table/BtnNum07_Dark/Sprite").gameObject;
		this.m_BindPhoneBtn = transform.FindChild("PagingBtn/Table/BtnNum08_Dark").gameObject;
		this.m_signIn = transform.FindChild("UISignIn").gameObject.GetComponent<MiracleSignInMain>();
		this.m_daysGiftNew = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUI7DaysGiftNew>(transform.FindChild("UI7DaysGiftNew").gameObject);
		this.m_rewardBack = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRewardBack>(transform.Find("UIGetBack").gameObject);
		this.m_LevelGiftMain = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleLevelGiftMain>(transform.FindChild("UILevelGift").gameObject);
		this.m_onlineGift = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIOnlineGift>(transform.Find("UIOnlineGift").gameObject);
		this.m_servenAchieve = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSevenAchieve>(transform.FindChild("UI7DaysAim").gameObject);
		this.m_close = transform.FindChild("UIWelfare_MainBG/BtnClose").gameObject;
		this.table = transform.FindChild("PagingBtn/Table").GetComponent<UIGrid>();
		this.m_UIShelter = transform.FindChild("UIWelfare_MainBG/UIShelter").gameObject;
		// Cleared before refilling so each list holds exactly one entry per table child.
		this.sp_Change.Clear();
		this.desc_1.Clear();
		this.desc_2.Clear();
		// Paths are built as BtnNum0 followed by i+1, which matches names only for children 1
		// through 9. Each tab must have Deco01 and Deco02 children, because a missing child makes
		// FindChild return null and the .gameObject access throw.
		for (int i = 0; i < this.table.transform.childCount; i++)
		{
			this.sp_Change.Add(transform.FindChild(string.Format("PagingBtn/Table/BtnNum0{0}_Dark", i + 1)).gameObject.GetComponent<UIToggle>());
			this.desc_1.Add(transform.FindChild(string.Format("PagingBtn/Table/BtnNum0{0}_Dark/Deco01", i + 1)).gameObject);
			this.desc_2.Add(transform.FindChild(string.Format("PagingBtn/Table/BtnNum0{0}_Dark/Deco02", i + 1)).gameObject);
		}
		MiracleWelfareMain.OnDailyGiftGetCallback = new Action(this.ShowDailyGiftRedPoint);
		MiracleWelfareMain.OnPrivilegeCardCallback = new Action(this.OnPrivilegeCardHasOpen);
		// The Contains check keeps a row from being added twice if Init runs again, since
		// onlineInfo is not cleared here.
		Dictionary<int, OnlineRewardInfo> infoDic = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
		foreach (KeyValuePair<int, OnlineRewardInfo> keyValuePair in infoDic)
		{
			if (keyValuePair.Value.day == 1 && !this.onlineInfo.Contains(keyValuePair.Value))
			{
				this.onlineInfo.Add(keyValuePair.Value);
			}
		}
		int count = this.sp_Change.Count;
		for (int j = 0; j < count; j++)
		{
			UIToggle uitoggle = this.sp_Change[j];
			// NGUI resolves SetToggle by its name, so renaming that method breaks tab switching
			// without a compile error. The parameter slot passes the toggle itself, which
			// SetToggle uses to look up its index.
			EventDelegate eventDelegate = new EventDelegate(this, "SetToggle");
			eventDelegate.parameters[0] = new EventDelegate.Parameter(uitoggle);
			uitoggle.onChange.Add(eventDelegate);
		}
		UIEventListener.Get(this.m_close).onClick = new UIEventListener.VoidDelegate(this.Close);
		UIEventListener.Get(this.m_UIShelter).onClick = new UIEventListener.VoidDelegate(this.OnClick_m_UIShelter);
		this.specailTag.Clear();
		for (int k = 0; k < this.table.transform.childCount; k++)
		{
			// Badge paths follow the same 1-based BtnNum0 naming as the toggles, so specailTag[k]
			// sits on the same tab as sp_Change[k].
			this.specailTag.Add(base.transform.Find(string.Format("PagingBtn/Table/BtnNum0{0}_Dark/Sprite_Corner", k + 1)).GetComponent<UISprite>());
		}
		// TagShowInfo ids are 1-based tab numbers: id 3 configures specailTag[2], the badge on
		// BtnNum03_Dark, and ids above the tab count are skipped. A badge shows only when its icon
		// is non-empty, and only then is its sprite name set.
		foreach (TagShowInfo tagShowInfo in InfoMgr<TagShowInfo>.Instance.InfoDic.Values)
		{
			if (tagShowInfo.id <= this.specailTag.Count)
			{
				this.specailTag[tagShowInfo.id - 1].gameObject.SetActive(!string.IsNullOrEmpty(tagShowInfo.icon));
				if (this.specailTag[tagShowInfo.id - 1].gameObject.activeSelf)
				{
					this.specailTag[tagShowInfo.id - 1].spriteName = tagShowInfo.icon;
				}
			}
		}
		this.m_openBindPhoneBtn = transform.FindChild("UIMobileGift/MobileBtn").gameObject;
		// The bind button and the reward button under UIMobileGift each get their own click
		// handler; UpdateMobileBind decides which of the two is visible.
		UIEventListener.Get(this.m_openBindPhoneBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickMobileBtn);
		this.m_getRewardBindPhoneBtn = transform.FindChild("UIMobileGift/RewardBtn").GetComponent<UISprite>();
		UIEventListener.Get(this.m_getRewardBindPhoneBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGetPhoneBindReward);
	}

	public void Start()
	{
		// Unity runs Start after the first OnEnable. On the first opening, the hide of
		// sp_Change[2] below therefore overrides the visibility OnBack just gave it; later enables
		// run OnBack again without this step.
		this.OnPrivilegeCardHasOpen();
		DebugUtil.Log(this.sp_Change[2].gameObject.name + " " + !Singleton<MiracleHero>.Instance.isAppleTest);
		this.sp_Change[2].gameObject.SetActive(false);
		// The phone-bind tab shows only when both IsRalroRoClient and IsShowPhoneBind are true,
		// and the same condition gates the refresh and the info request below.
		this.m_BindPhoneBtn.gameObject.SetActive(SDKController.Instance.IsRalroRoClient && SDKController.Instance.IsShowPhoneBind);
		if (SDKController.Instance.IsRalroRoClient && SDKController.Instance.IsShowPhoneBind)
		{
			this.UpdateMobileBind();
			// Requests fresh bind data from the SDK side while the phone is unbound or its reward
			// is untaken. Once both flags are true, no request is sent.
			if (!SDKController.Instance.IsPhoneBind || !SDKController.Instance.IsGetPhoneBindReward)
			{
				SDKController.Instance.Unity2Java_GetPhoneBindInfo();
			}
		}
		this.table.Reposition();
	}

	public void OnEnable()
	{
		// Every handler registered here is unregistered in OnDisable with the same event type;
		// keep the two lists in step when adding events.
		MiracleEventCenter.Instance.Register<MiracleDayGiftEvt>(new MiracleEventCenter.EventHandler<MiracleDayGiftEvt>(this.UpdateDaysInfo));
		MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(new MiracleEventCenter.EventHandler<MiracleRoleLevelEvt>(this.OnRoleLevelEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdLevelGiftGetResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdLevelGiftGetResEvt>(this.OnCmdLevelGiftGetResEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdLevelGiftDataNtfEvt>(new MiracleEventCenter.EventHandler<MiracleCmdLevelGiftDataNtfEvt>(this.OnCmdLevelGiftDataNtfEvt));
		MiracleEventCenter.Instance.Register<MiracleOnlineGiftEvt>(new MiracleEventCenter.EventHandler<MiracleOnlineGiftEvt>(this.OnlineRewardDataNtf));
		MiracleEventCenter.Instance.Register<MiracleChargeTakeGrowAwardEvt>(new MiracleEventCenter.EventHandler<MiracleChargeTakeGrowAwardEvt>(this.UpdateMsg));
		MiracleEventCenter.Instance.Register<MiracleChargeCardDataEvt>(new MiracleEventCenter.EventHandler<MiracleChargeCardDataEvt>(this.OnChargeCardDataEvt));
		MiracleEventCenter.Instance.Register<MiracleChargePrivilegeCardEvt>(new MiracleEventCenter.EventHandler<MiracleChargePrivilegeCardEvt>(this.OnChargePrivageCardEvt));
		this.OnBack();
	}

	public void OnDisable()
	{
		// Stops the pending DayUpdate and closes any open item box before the handlers are
		// removed.
		this.OnMoveOut();
		MiracleEventCenter.Instance.Unregister<MiracleDayGiftEvt>(new MiracleEventCenter.EventHandler<MiracleDayGiftEvt>(this.UpdateDaysInfo));
		MiracleEventCenter.Instance.Unregister<MiracleCmdLevelGiftGetResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdLevelGiftGetResEvt>(this.OnCmdLevelGiftGetResEvt));
		MiracleEventCenter.Instance.Unregister<MiracleCmdLevelGiftDataNtfEvt>(new MiracleEventCenter.EventHandler<MiracleCmdLevelGiftDataNtfEvt>(this.OnCmdLevelGiftDataNtfEvt));
		MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(new MiracleEventCenter.EventHandler<MiracleRoleLevelEvt>(this.OnRoleLevelEvt));
		MiracleEventCenter.Instance.Unregister<MiracleOnlineGiftEvt>(new MiracleEventCenter.EventHandler<MiracleOnlineGiftEvt>(this.OnlineRewardDataNtf));
		MiracleEventCenter.Instance.Unregister<MiracleChargeTakeGrowAwardEvt>(new MiracleEventCenter.EventHandler<MiracleChargeTakeGrowAwardEvt>(this.UpdateMsg));
		MiracleEventCenter.Instance.Unregister<MiracleChargeCardDataEvt>(new MiracleEventCenter.EventHandler<MiracleChargeCardDataEvt>(this.OnChargeCardDataEvt));
		MiracleEventCenter.Instance.Unregister<MiracleChargePrivilegeCardEvt>(new MiracleEventCenter.EventHandler<MiracleChargePrivilegeCardEvt>(this.OnChargePrivageCardEvt));
	}

	public void OnBack()
	{
		// Order matters. UpdateInfo first sets tab visibility from day data, then the FunctionPush
		// checks override tabs 0, 2, 3, 4, 5 and 6, and the table is laid out. Only after that is
		// the first visible tab chosen. OnlineGiftFuncationClose runs later and can still hide tab
		// 5 and lay the table out again.
		this.UpdateInfo();
		this.SetSevenActivBtnState();
		this.sp_Change[0].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sign));
		this.sp_Change[2].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RewardCharge) && !Singleton<MiracleHero>.Instance.isAppleTest);
		this.sp_Change[3].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.LevelReward));
		this.sp_Change[4].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ResourceBack));
		this.sp_Change[5].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlineReward));
		this.sp_Change[6].gameObject.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenAim) && !Singleton<MiracleSevenAchieveUtil>.Instance.IsActiveOver());
		this.table.Reposition();
		// Picks the lowest active tab. If no tab is active, index stays 0 and tab 0 is selected
		// even though it is hidden.
		int index = 0;
		for (int i = 0; i < this.sp_Change.Count; i++)
		{
			if (this.sp_Change[i].gameObject.activeSelf)
			{
				index = i;
				break;
			}
		}
		this.SelectToggle(index);
		// Handlers are called with null sender and event to reuse their refresh logic;
		// OnlineRewardDataNtf skips its close step when evt is null.
		this.OnlineRewardDataNtf(null, null);
		this.OnlineGiftFuncationClose();
		this.ShowDailyGiftRedPoint();
		this.UpdateMsg(null, null);
		this.OnChargeCardDataEvt(null, null);
		this.OnChargePrivageCardEvt(null, null);
	}

	public void SetGray(UISprite sprite, bool isreplace)
	{
		// isreplace true restores the normal atlas and false switches to the gray one, both
		// through ToolHelper's atlas swap.
		if (isreplace)
		{
			sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite.atlas);
		}
		else
		{
			sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
		}
	}

	public void OnMoveOut()
	{
		// CancelInvoke matches DayUpdate by name, like the Invoke in UpdateInfo, so both strings
		// must follow any rename of that method.
		base.CancelInvoke("DayUpdate");
		this.ClosLastItem();
	}

	public void SetSevenActivBtnState()
	{
		// Updates the achievement tip only while the seven-day activity has started and is not
		// over; outside that window the tip keeps its current state.
		if (!Singleton<MiracleSevenAchieveUtil>.Instance.IsActiveOver() && Singleton<MiracleSevenAchieveUtil>.Instance.IsActiveStart())
		{
			this.m_AchievTips.SetActive(Singleton<MiracleSevenAchieveUtil>.Instance.HasGiftCanGot());
		}
	}

	/// <summary>
	/// Day numbers count whole 86400-second blocks, and dayOfOpen is the day since open, counted from 1.
	/// Example: open at 100*86400+500 gives 101, and now at 103*86400+10 gives 104, so dayOfOpen = 4.
	/// dayOfOpen is never negative past the guard, so the online tab closes from day 4 onward.
	/// </summary>
	public void OnlineGiftFuncationClose()
	{
		uint curServerTime = Singleton<MiracleTime>.Instance.CurServerTime;
		uint openTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime;
		int today = (int)curServerTime / 86400 + 1;
		int openDay = (int)openTime / 86400 + 1;
		int dayOfOpen = today - openDay + 1;
		if (dayOfOpen < 0)
		{
			return;
		}
		if (dayOfOpen == 4 || Mathf.Abs(dayOfOpen) > 3)
		{
			MiracleWelfareMain.giftFuncationClose = true;
			this.sp_Change[5].gameObject.SetActive(false);
			// Hiding tab 5 needs a new layout pass so the remaining tabs close the gap.
			this.table.GetComponent<UIGrid>().Reposition();
		}
		else
		{
			MiracleWelfareMain.giftFuncationClose = false;
		}
		// The tip check below runs only when openTime falls on today's server day. On other days
		// this method leaves m_OnlineGiftTips untouched.
		if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime))
		{
			return;
		}
		// The check is skipped when every day-1 reward has been claimed or loginEffectTimePoint is
		// zero.
		if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes < (long)this.onlineInfo.Count && Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint != 0u)
		{
			// Online seconds are stored time plus the time since the effective login point.
			// Example: stored 300 with the login point 200 seconds ago gives 500; with
			// receivedTimes 1 and onlineInfo[1].totalTime 450, the tip turns on.
			uint onlineTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime + Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint;
			bool active = false;
			for (int i = 0; i < this.onlineInfo.Count; i++)
			{
				// Only the entry at i == receivedTimes, the next unclaimed one, can pass the time
				// test. The static isCanGetGift flag turns the tip on by itself, already at i = 0.
				if (((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == (long)i && (long)onlineTime >= (long)this.onlineInfo[i].totalTime) || MiracleUIOnlineGift.isCanGetGift)
				{
					active = true;
					break;
				}
			}
			this.m_OnlineGiftTips.SetActive(active);
		}
	}

	public void OnlineRewardDataNtf(object sender, MiracleOnlineGiftEvt evt)
	{
		// Sets the online-gift tip by how many rewards have been claimed: some unclaimed, all
		// claimed on an earlier day with time stored today, or otherwise off. Unlike
		// OnlineGiftFuncationClose, it does not require openTime to be today or
		// loginEffectTimePoint to be non-zero.
		uint curServerTime = Singleton<MiracleTime>.Instance.CurServerTime;
		uint openTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime;
		int today = (int)curServerTime / 86400 + 1;
		int openDay = (int)openTime / 86400 + 1;
		int dayOfOpen = today - openDay + 1;
		if (dayOfOpen < 0)
		{
			return;
		}
		if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes < (long)this.onlineInfo.Count)
		{
			uint onlineTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime + Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint;
			bool active = false;
			for (int i = 0; i < this.onlineInfo.Count; i++)
			{
				if (((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == (long)i && (long)onlineTime >= (long)this.onlineInfo[i].totalTime) || MiracleUIOnlineGift.isCanGetGift)
				{
					active = true;
					break;
				}
			}
			this.m_OnlineGiftTips.SetActive(active);
		}
		else if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTime) && Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.lastEndStoreTime) && (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == (long)this.onlineInfo.Count)
		{
			// When every reward was claimed on an earlier day, time stored today is compared with
			// the first entry's threshold. Below that threshold the tip is left as it was rather
			// than cleared.
			if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime >= (long)this.onlineInfo[0].totalTime)
			{
				this.m_OnlineGiftTips.SetActive(true);
			}
		}
		else
		{
			this.m_OnlineGiftTips.SetActive(false);
		}
		// A close event runs the daily refresh and the online tab check again, and the check may
		// hide tab 5.
		if (evt != null && evt.close)
		{
			this.UpdateInfo();
			this.OnlineGiftFuncationClose();
		}
	}

	public void ShowDailyGiftRedPoint()
	{
	}

	public void OnCmdLevelGiftGetResEvt(object sender, MiracleCmdLevelGiftGetResEvt evt)
	{
		// The level-gift tip follows ToolHelper.IsHeroCanLevelGift in the same way on claim
		// replies, role level changes and data notices.
		this.m_LevelTips.SetActive(this.IsGetLevelGift());
	}

	public void OnRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
	{
		this.m_LevelTips.SetActive(this.IsGetLevelGift());
	}

	public void OnCmdLevelGiftDataNtfEvt(object sender, MiracleCmdLevelGiftDataNtfEvt evt)
	{
		this.m_LevelTips.SetActive(this.IsGetLevelGift());
	}

	public void OnChargeCardDataEvt(object o, MiracleChargeCardDataEvt evt)
	{
	}

	public void OnChargePrivageCardEvt(object o, MiracleChargePrivilegeCardEvt evt)
	{
		uint privilegeCardBuyTime = Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime;
		uint curServerTime = Singleton<MiracleTime>.Instance.CurServerTime;
	}

	public void OnPrivilegeCardHasOpen()
	{
	}

	public void UpdateDaysInfo(object o, MiracleDayGiftEvt evt)
	{
		// Shows the seven-day tip when nothing was ever claimed (receivedTime 0) or when the last
		// claim day is before today. Example: a claim on day 200 hides the tip on day 200 and
		// shows it from day 201. DaysGiftInfo is read without a null check here, so it must
		// already be set.
		if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime != 0u)
		{
			if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.receivedTime / 86400u >= Singleton<MiracleTime>.Instance.CurServerTime / 86400u)
			{
				this.m_DaysTips.gameObject.SetActive(false);
			}
			else
			{
				this.m_DaysTips.gameObject.SetActive(true);
			}
		}
		else
		{
			this.m_DaysTips.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Scheduled by UpdateInfo through Invoke by name. It calls UpdateInfo, which schedules the
	/// next run, so refreshes chain day after day until OnMoveOut cancels them.
	/// </summary>
	public void DayUpdate()
	{
		DebugUtil.LogError("12点更新");
		this.UpdateInfo();
	}

	public void UpdateInfo()
	{
		// Seconds to the next 86400 boundary. At 100*86400+86000 this gives 101*86400 minus that,
		// which is 400; at an exact boundary it gives a full 86400.
		uint secondsToMidnight = (Singleton<MiracleTime>.Instance.CurServerTime / 86400u + 1u) * 86400u - Singleton<MiracleTime>.Instance.CurServerTime;
		// Cancelling first leaves at most one pending DayUpdate no matter how often UpdateInfo
		// runs.
		base.CancelInvoke("DayUpdate");
		base.Invoke("DayUpdate", (float)secondsToMidnight);
		this.m_signIn.Tips();
		this.OnCmdLevelGiftDataNtfEvt(null, null);
		this.m_DaysTips.gameObject.SetActive(false);
		bool active = false;
		// Tab 1 needs DaysGiftInfo to be present, its IsOpen to be true and the SevenLogin push to
		// be enabled.
		if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo != null && Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen())
		{
			active = true;
		}
		this.sp_Change[1].gameObject.SetActive(active && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenLogin));
		this.sp_Change[2].gameObject.SetActive(true);
		this.m_DaysTips.gameObject.SetActive(Singleton<ToolHelper>.Instance.IsHeroCanSevLogin());
		this.m_RewardTips.SetActive(Singleton<ToolHelper>.Instance.IsHeroCanResourceBack());
		// Uses the flag from the most recent OnlineGiftFuncationClose, which OnBack calls after
		// this method.
		this.sp_Change[5].gameObject.SetActive(!MiracleWelfareMain.giftFuncationClose);
		this.table.Reposition();
	}

	public void SetToggle(UIToggle toggle)
	{
		// Ignores toggles not in sp_Change and the turning-off half of a switch. When a tab turns
		// on, it closes the item box and gives only that tab the selected animation.
		int index = this.sp_Change.IndexOf(toggle);
		if (index < 0)
		{
			return;
		}
		if (toggle.value)
		{
			this.ClosLastItem();
			this.ClickBtnPageState(index);
			// Index 4 is the BtnNum05 tab backed by m_rewardBack. Opening it builds the reward
			// items, hides its tip and sets both isfirst flags to false.
			if (index == 4)
			{
				this.m_rewardBack.CreateRewarItem(false);
				if (this.m_RewardTips.activeSelf)
				{
					this.m_RewardTips.SetActive(false);
				}
				Singleton<MiracleHero>.Instance.OnLineHeroRole.isfirst = false;
				MiracleGameManager.Instance.GameUI.m_UIFunction.isfirst = false;
			}
		}
	}

	public void SelectToggle(int index)
	{
		// Out-of-range indexes do nothing. startsActive is cleared on every toggle before one is
		// set, so only one tab is marked as the starting tab.
		if (index < 0 || index >= this.sp_Change.Count)
		{
			return;
		}
		this.sp_Change.ForEach(delegate(UIToggle x)
		{
			x.startsActive = false;
		});
		this.sp_Change[index].startsActive = true;
		// Set turns the toggle on and notifies its onChange list, which reaches SetToggle through
		// the delegate added in Init.
		this.sp_Change[index].Set(true, true);
	}

	public bool IsGetLevelGift()
	{
		return Singleton<ToolHelper>.Instance.IsHeroCanLevelGift();
	}

	public void ZeroLightCheck()
	{
	}

	public void OnTurntablePanelOpen()
	{
		ExpFlowManager.Instance.turntableFlagIsShow = true;
	}

	public void Close(GameObject go)
	{
		// Closes the item box, asks the UI manager to close the welfare panel, then publishes
		// MiracleUpdateWelfare. The go argument is unused, which is why Close(null) works.
		this.ClosLastItem();
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare);
		MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
	}

	public void OnClick_m_UIShelter(GameObject go)
	{
		this.ClosLastItem();
	}

	public void ClosLastItem()
	{
		MiracleUIManager.Instance.CloseItemBox();
	}

	public void ClickBtnPageState(int index)
	{
		// An out-of-range index, such as -1, sets every tab to the unselected animation; otherwise
		// only the tab at index gets the selected one. desc_2 is indexed alongside desc_1, so the
		// two lists must have equal length.
		if (index < 0 || index >= this.desc_1.Count || index >= this.desc_2.Count)
		{
			for (int i = 0; i < this.desc_1.Count; i++)
			{
				Singleton<ToolHelper>.Instance.UIBtnTweenAnim(this.desc_1[i], this.desc_2[i], false);
			}
			return;
		}
		for (int j = 0; j < this.desc_1.Count; j++)
		{
			if (j == index)
			{
				Singleton<ToolHelper>.Instance.UIBtnTweenAnim(this.desc_1[j], this.desc_2[j], true);
			}
			else
			{
				Singleton<ToolHelper>.Instance.UIBtnTweenAnim(this.desc_1[j], this.desc_2[j], false);
			}
		}
	}

	public void UpdateMsg(object o, MiracleChargeTakeGrowAwardEvt evt)
	{
	}

	public bool IsShowRechargeGift()
	{
		// Returns true when the grow plan is unbought (growBuyTime 0) or when any
		// RechargeGrowAwardInfo id is still unreceived. It returns false only after purchase with
		// every listed award received, which includes an empty table.
		if (Singleton<MiracleShopData>.Instance.cmdChargeGrowDataNtf.growBuyTime != 0u)
		{
			foreach (RechargeGrowAwardInfo rechargeGrowAwardInfo in InfoMgr<RechargeGrowAwardInfo>.Instance.InfoDic.Values)
			{
				if (!Singleton<MiracleShopData>.Instance.IsReceiveGrowAward(rechargeGrowAwardInfo.id))
				{
					return true;
				}
			}
			return false;
		}
		return true;
	}

	public void OnClickMobileBtn(GameObject go)
	{
		// Acts only while the phone is unbound. Clicks within 3 seconds of the last accepted click
		// are dropped; otherwise the SDK user center opens and this panel closes.
		if (!SDKController.Instance.IsPhoneBind)
		{
			if (Time.realtimeSinceStartup - this.lastClickTime < 3f)
			{
				return;
			}
			this.lastClickTime = Time.realtimeSinceStartup;
			SDKController.Instance.ShowUserCenter();
			this.Close(null);
		}
	}

	public void OnClickGetPhoneBindReward(GameObject go)
	{
		// When the reward is untaken, sends an empty CmdAttrBindPhoneAwardTakeReq under the same
		// 3-second gate. No local state changes here; the button's look comes from
		// UpdateMobileBind.
		if (!SDKController.Instance.IsGetPhoneBindReward)
		{
			if (Time.realtimeSinceStartup - this.lastClickTime < 3f)
			{
				return;
			}
			this.lastClickTime = Time.realtimeSinceStartup;
			NetClient.Instance.SendData(Message<AttrBindPhoneAwardTakeReq>.Instance.GetData<CmdAttrBindPhoneAwardTakeReq>(new CmdAttrBindPhoneAwardTakeReq()), true);
		}
	}

	public void UpdateMobileBind()
	{
		// The bind button shows only while the phone is unbound and the reward button only once it
		// is bound. The reward button is grayed with surface text 6575 after the reward is taken,
		// and shown normal with surface text 844 before.
		this.m_openBindPhoneBtn.SetActive(!SDKController.Instance.IsPhoneBind);
		this.m_getRewardBindPhoneBtn.gameObject.SetActive(SDKController.Instance.IsPhoneBind);
		// The reward button must have a child named Label carrying a UILabel.
		UILabel label = this.m_getRewardBindPhoneBtn.transform.Find("Label").GetComponent<UILabel>();
		if (SDKController.Instance.IsGetPhoneBindReward)
		{
			this.m_getRewardBindPhoneBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.m_getRewardBindPhoneBtn.atlas);
			label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6575, new object[0]);
		}
		else
		{
			this.m_getRewardBindPhoneBtn.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.m_getRewardBindPhoneBtn.atlas);
			label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(844, new object[0]);
		}
	}
}
