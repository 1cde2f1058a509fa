/*
 * Drives a prize-wheel lottery panel that keeps its state in sync with the server. Requests for
 * pool info, draw history and the temporary bag go out through NetClient. Their replies come back
 * through EventDispatcher listeners registered in Start, and the handlers store pool items, free
 * draws, refresh count and reset time on the online hero role before redrawing the slots, labels
 * and history text. Draw and refresh buttons share one click debounce, choose a free, item or
 * ticket path, and may show a confirm box before sending. Timers started in OnEnable poll history,
 * tick the free-draw countdown and watch for server midnight. InitComponent is idempotent and runs
 * first on every entry point that touches the looked-up fields.
 */
using Net;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Proto;
using ProtoBuf;
using UnityEngine;

public class MiracleUILotto : MonoBehaviour
{
	/// <summary>
	/// Filled by InitComponent with each child of RootItem, in child order.
	/// </summary>
	public List<Transform> ItemRewards = new List<Transform>();

	/// <summary>
	/// One slot component per pool entry. Index i matches TurntableItems[i] and RootItem child i,
	/// and RefreshRewardItem relies on that alignment.
	/// </summary>
	private List<MiracleTurntableItem> RewardItems = new List<MiracleTurntableItem>();

	/// <summary>
	/// Replaced by draw-record replies and merged into by info replies. Contains uses the element
	/// type's equality, and ShowHistoryRecords sorts the list in place before printing.
	/// </summary>
	private List<TurntableDrawHistroyData> HistoryRewardRecods = new List<TurntableDrawHistroyData>();

	private List<TurntableItems> FlyItems = new List<TurntableItems>();

	/// <summary>
	/// Static, so it is reachable without a panel instance and outlives it; each temp bag reply
	/// replaces its whole contents.
	/// </summary>
	public static List<TempItemBag> TempItemBag = new List<TempItemBag>();

	/// <summary>
	/// Snapshot of every TurntableInfo config row taken in Awake. ShowHistoryRecords checks it for
	/// showNum == 1 to decide whether a record line includes the item count.
	/// </summary>
	private List<TurntableInfo> turnTableInfo = new List<TurntableInfo>();

	public GameObject m_BtnRefresh;

	public GameObject m_BtnOnce;

	public UILabel lab_BtnOnce;

	public GameObject m_BtnTen;

	public UILabel lab_leftTime;

	public UILabel lab_freeTips;

	public UILabel lab_RefreshNeed;

	public UILabel lab_OnceNeed;

	public UILabel lab_TenNeed;

	public UILabel lab_RewardScore;

	public UILabel lab_Records;

	public Transform RootItem;

	public UILabel lab_refresh;

	public UILabel lab_Once;

	public UILabel lan_Ten;

	public GameObject btnExchange;

	public GameObject PanelRessult;

	public MiracleTurntableResult ResultController;

	public Transform m_parent;

	public UIGrid m_grid;

	private Transform myTrans;

	private bool isInit;

	/// <summary>
	/// Start adds OneOrTenAgain to this and OnDestroy removes it. Invokers pass a button whose name
	/// picks a single or a ten draw.
	/// </summary>
	public static Action<GameObject> OnTenGetAgainCallBack;

	public static Action OnSingleGetCallBack;

	/// <summary>
	/// Overwritten in Awake and nulled in OnDestroy, so only the most recently awakened panel
	/// receives it; the same holds for OnPriceCahngeCallBack.
	/// </summary>
	public static Action OnTurntableInfoResCallback;

	public static Action OnPriceCahngeCallBack;

	/// <summary>
	/// Seconds left until free draws reset, clamped by UpdateleftTimer to the range 0 to cooldown.
	/// </summary>
	private uint endTime;

	private int hours;

	/// <summary>
	/// realtimeSinceStartup of the last accepted click. Refresh, BtnSingleStart and BtnTenStart all
	/// write it, so a click on any one of them blocks the others for the debounce window.
	/// </summary>
	private float timeStamp;

	private string hour = "";

	private string minute = "";

	private string second = "";

	/// <summary>
	/// Prefab for flying reward icons, loaded lazily by OpenSysItem.
	/// </summary>
	private GameObject m_itemasset;

	/// <summary>
	/// Cached prefab for the reward-slot particle. The five-argument CreatParticle loads it once,
	/// and later calls reuse it whatever path they pass.
	/// </summary>
	private GameObject particle;

	public void Awake()
	{
		InitComponent();
		OnPriceCahngeCallBack = ChangeRefreshPrice;
		OnTurntableInfoResCallback = TurntableCallBack;
		// Runs after InitComponent because it writes lab_BtnOnce, lab_freeTips and lab_leftTime.
		// It also dereferences OnLineHeroRole, which must already exist.
		SetSingleGetLabelState();
		TurntableInfoReq();
		TurntableDrawRecordReq();
		// The replies to the two requests above are handled by the listeners that Start registers.
		turnTableInfo = InfoMgr<TurntableInfo>.Instance.InfoDic.Values.ToList();
	}

	public void Start()
	{
		EventDispatcher.Instance.AddEventListener((int)CmdTurntable.CmdTurntable_InfoRes, TurnTableInfoRes);
		EventDispatcher.Instance.AddEventListener((int)CmdTurntable.CmdTurntable_DrawRes, OnCmdTurntable_DrawRes);
		EventDispatcher.Instance.AddEventListener((int)CmdTurntable.CmdTurntable_RefreshRes, OnCmdTurntableRefreshRes);
		EventDispatcher.Instance.AddEventListener((int)CmdTurntable.CmdTurntable_DrawRecordRes, OnTurntableDrawRecordRes);
		EventDispatcher.Instance.AddEventListener((int)CmdItem.CmdItem_TempBagListRes, TempBagListRes);
		TurntableTempBagListReq();
		// Delegate.Combine keeps any other subscribers, unlike the plain assignments in Awake.
		OnTenGetAgainCallBack = (Action<GameObject>)Delegate.Combine(OnTenGetAgainCallBack, new Action<GameObject>(OneOrTenAgain));
		OnSingleGetCallBack = (Action)Delegate.Combine(OnSingleGetCallBack, new Action(SetSingleGetLabelState));
		// Re-reads the tier price after 3 seconds, once an info reply may have updated
		// refreshTime.
		Invoke("ChangeRefreshPrice", 3f);
	}

	/// <summary>
	/// Invoke, InvokeRepeating and CancelInvoke find their targets by method-name string, so
	/// renaming TurntableDrawRecordReq, ZeroLightCheck, UpdateleftTimer or ChangeRefreshPrice
	/// breaks these calls without a compile error. The CancelInvoke first keeps a second enable
	/// from stacking another 10-second history poll, and the countdown starts with no delay so its
	/// label fills at once.
	/// </summary>
	public void OnEnable()
	{
		CancelInvoke("TurntableDrawRecordReq");
		InvokeRepeating("TurntableDrawRecordReq", 0f, 10f);
		InvokeRepeating("ZeroLightCheck", 1f, 1f);
		InvokeRepeating("UpdateleftTimer", 0f, 1f);
		ChangeRefreshPrice();
	}

	public void InitComponent()
	{
		// Several entry points (Awake, the info reply, the static callbacks, ChangeRefreshPrice)
		// call this, and the flag makes every call after the first a no-op.
		if (isInit)
		{
			return;
		}
		isInit = true;
		myTrans = base.transform;
		// The paths are fixed hierarchy names. A missing child makes FindChild return null and the
		// following member access throw.
		m_BtnRefresh = myTrans.FindChild("TextureBG/Btn_Refresh").gameObject;
		m_BtnOnce = myTrans.FindChild("TextureBG/Btn_Once").gameObject;
		lab_BtnOnce = myTrans.FindChild("TextureBG/Btn_Once/Label").GetComponent<UILabel>();
		m_BtnTen = myTrans.FindChild("TextureBG/Btn_Ten").gameObject;
		lab_freeTips = myTrans.FindChild("TextureBG/Btn_Once/freeTips").GetComponent<UILabel>();
		lab_leftTime = myTrans.FindChild("TextureBG/leftTime").GetComponent<UILabel>();
		lab_RefreshNeed = myTrans.FindChild("TextureBG/Coin/Label").GetComponent<UILabel>();
		lab_OnceNeed = myTrans.FindChild("TextureBG/Btn_Once/Sprite/Label").GetComponent<UILabel>();
		lab_TenNeed = myTrans.FindChild("TextureBG/Coin/Label").GetComponent<UILabel>();
		lab_RewardScore = myTrans.FindChild("Tips/Sprite02/Label").GetComponent<UILabel>();
		lab_Records = myTrans.FindChild("RecordBG/Grid_List/Label").GetComponent<UILabel>();
		// lab_RefreshNeed, lab_TenNeed and lab_refresh resolve the same path, so
		// ChangeRefreshPrice later overwrites the text set below with the tiered refresh price.
		lab_refresh = myTrans.FindChild("TextureBG/Coin/Label").GetComponent<UILabel>();
		lab_Once = myTrans.FindChild("TextureBG/Btn_Once/Sprite/Label").GetComponent<UILabel>();
		lan_Ten = myTrans.FindChild("TextureBG/Btn_Ten/Sprite/Label").GetComponent<UILabel>();
		btnExchange = myTrans.FindChild("btn_exchange").gameObject;
		m_parent = myTrans.FindChild("Panel/Parent");
		m_grid = m_parent.GetComponent<UIGrid>();
		RootItem = myTrans.FindChild("TextureBG/RewardItem");
		for (int i = 0; i < RootItem.transform.childCount; i++)
		{
			ItemRewards.Add(RootItem.transform.GetChild(i));
		}
		// Each label shows the second '#'-separated field of its const entry. An entry without a
		// '#' throws IndexOutOfRangeException here.
		lab_refresh.text = GetData(303)[1];
		lab_Once.text = GetData(301)[1];
		lan_Ten.text = GetData(302)[1];
		UIEventListener.Get(m_BtnRefresh).onClick = Refresh;
		UIEventListener.Get(m_BtnOnce).onClick = BtnSingleStart;
		UIEventListener.Get(m_BtnTen).onClick = BtnTenStart;
		UIEventListener.Get(btnExchange).onClick = OpenExchangePanel;
		PanelRessult = base.transform.transform.FindChild("Panel_Results").gameObject;
		ResultController = PanelRessult.GetComponent<MiracleTurntableResult>();
	}

	/// <summary>
	/// Only forwards to the controller's static exchange callback when one is set.
	/// </summary>
	public void OpenExchangePanel(GameObject go = null)
	{
		DebugUtil.Log(go.name);
		if (MiracleTurntableController.OnClickExchange != null)
		{
			MiracleTurntableController.OnClickExchange();
		}
	}

	/// <summary>
	/// Counts down to the free-draw reset while no free draws remain. For example, with cooldown
	/// 3600, lastResetTime 1000 and server time 2800, remain = 1000 - 2800 + 3600 = 1800, which
	/// shows as 00:30:00. A lastResetTime of 0 means no reset time is known yet, so nothing is
	/// shown. When the count hits 0, the panel re-requests pool info and stops this repeating call
	/// until OnEnable restarts it.
	/// </summary>
	public void UpdateleftTimer()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
		{
			return;
		}
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes == 0)
		{
			if (Singleton<MiracleHero>.Instance.OnLineHeroRole.lastResetTime == 0)
			{
				return;
			}
			// uint.Parse throws if the const entry is not a plain non-negative number.
			uint cooldown = uint.Parse(InfoMgr<ConstData>.Instance.GetInfo(450).constdata);
			// Widening to long lets the difference go negative instead of wrapping as uint, so an
			// expired cooldown clamps to 0 on the next line.
			long remain = (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.lastResetTime - (long)Singleton<MiracleTime>.Instance.CurServerTime + cooldown;
			endTime = (remain <= 0) ? 0u : (uint)remain;
			// A reset time ahead of the server clock would give more than a full cooldown, so it
			// is capped at cooldown.
			if (endTime > cooldown)
			{
				endTime = cooldown;
				lab_leftTime.text = string.Empty;
			}
			if (endTime == 0)
			{
				lab_leftTime.text = string.Empty;
				TurntableInfoReq();
				CancelInvoke("UpdateleftTimer");
				return;
			}
			TimeSpan timeSpan = new TimeSpan(0, 0, (int)endTime);
			// Whole days fold into the hour field, so 93600 seconds shows as 26 hours rather than
			// 2.
			hours = timeSpan.Days * 24 + timeSpan.Hours;
			// Pads single digits, so 5 becomes "05". Values of 100 or more print all their digits.
			hour = ((hours < 10) ? ("0" + hours) : hours.ToString());
			minute = ((timeSpan.Minutes < 10) ? ("0" + timeSpan.Minutes) : timeSpan.Minutes.ToString());
			second = ((timeSpan.Seconds < 10) ? ("0" + timeSpan.Seconds) : timeSpan.Seconds.ToString());
			int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1083);
			// The free-tips label tracks whether the backpack holds any of item 1083, the same
			// item that BtnSingleStart spends.
			if (itemCountByID > 0)
			{
				lab_freeTips.gameObject.SetActive(true);
			}
			else
			{
				lab_freeTips.gameObject.SetActive(false);
			}
			lab_leftTime.gameObject.SetActive(true);
			// Language entry 5864 is formatted with three placeholders: hours, minutes and
			// seconds.
			lab_leftTime.text = string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5864), hour, minute, second);
		}
		else
		{
			// Free draws remain, so the countdown is hidden and the free tip shown.
			lab_leftTime.gameObject.SetActive(false);
			lab_freeTips.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Binds slot i under RootItem to pool entry i. RootItem needs at least as many children as
	/// there are pool entries, or GetChild throws. An empty pool returns early and leaves
	/// RewardItems as it was; otherwise the list is rebuilt from scratch.
	/// </summary>
	public void CreateRewardItem()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count == 0)
		{
			DebugUtil.Log("MiracleHero.Instance.OnLineHeroRole.TurntableItems:" + Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count);
			return;
		}
		RewardItems.Clear();
		for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count; i++)
		{
			InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems[i].itemId);
			MiracleTurntableItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTurntableItem>(RootItem.GetChild(i).gameObject);
			componentNeed.SetData(Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems[i]);
			RewardItems.Add(componentNeed);
		}
	}

	/// <summary>
	/// InitComponent runs first so RootItem is set even when this arrives through the static
	/// callback.
	/// </summary>
	public void TurntableCallBack()
	{
		InitComponent();
		CreateRewardItem();
	}

	/// <summary>
	/// Updates the existing slots in place after a pool refresh and plays a particle on each one.
	/// The loop runs to RootItem.childCount, not the pool size, so both the pool and RewardItems
	/// need at least that many entries. An entry with no ItemInfo is skipped and keeps its old
	/// data.
	/// </summary>
	public void RefreshRewardItem()
	{
		DebugUtil.Log("刷新奖池信息");
		if (RewardItems.Count == 0 || Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count == 0)
		{
			UnityEngine.Debug.Log("MiracleHero.Instance.OnLineHeroRole.TurntableItems.Count:" + Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count + " RewardItems.Count:" + RewardItems.Count);
			return;
		}
		for (int i = 0; i <= RootItem.childCount - 1; i++)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems[i].itemId);
			if (info == null)
			{
				DebugUtil.Log(Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems[i].itemId + "not exist in iteminfo");
				continue;
			}
			RewardItems[i].SetData(Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems[i]);
			CreateItemParticle(RewardItems[i].transform);
		}
	}

	public void Refresh(GameObject go)
	{
		// Shared 1-second debounce, using the same timestamp as the draw buttons.
		if (Time.realtimeSinceStartup - timeStamp < 1f)
		{
			return;
		}
		timeStamp = Time.realtimeSinceStartup;
		CloseItem(go);
		// Too few tickets for the current tier goes straight to the recharge prompt.
		if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < GetCurrentRefreshPrice())
		{
			PropConfirmBox();
		}
		else if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTurntableRefresh"))
		{
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				// The price is computed again when the box is built, so it reflects refreshTime at
				// that moment.
				string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5508).cn, GetCurrentRefreshPrice());
				box.ShowBox(text, delegate
				{
					TurntableRefreshReq();
				}, null, true, "MiracleTurntableRefresh", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f);
			});
		}
		else
		{
			TurntableRefreshReq();
		}
	}

	/// <summary>
	/// Picks one of three button states, in the same priority order BtnSingleStart uses: free
	/// draws, then held 1083 items, then tickets. With free draws left and 2 items held, the button
	/// shows 3, counting the free draw as one. Child 1 of the once button is hidden in the first
	/// two states and shown only in the ticket state.
	/// </summary>
	public void SetSingleGetLabelState()
	{
		int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1083);
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes > 0)
		{
			lab_BtnOnce.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, itemCountByID + 1);
			lab_freeTips.gameObject.SetActive(true);
			lab_leftTime.gameObject.SetActive(false);
			m_BtnOnce.transform.GetChild(1).gameObject.SetActive(false);
		}
		else if (itemCountByID > 0)
		{
			m_BtnOnce.transform.GetChild(1).gameObject.SetActive(false);
			lab_BtnOnce.text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5415).cn, itemCountByID);
		}
		else
		{
			lab_freeTips.gameObject.SetActive(false);
			lab_BtnOnce.text = InfoMgr<LanguageInfo>.Instance.GetInfo(5417).cn;
			m_BtnOnce.transform.GetChild(1).gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The null check covers the case where lab_RefreshNeed was never found.
	/// </summary>
	public void ChangeRefreshPrice()
	{
		InitComponent();
		if (lab_RefreshNeed != null)
		{
			lab_RefreshNeed.text = GetCurrentRefreshPrice().ToString();
		}
	}

	/// <summary>
	/// Reads the refresh price from a '#'-separated tier list in const entry 303, indexed by the
	/// number of refreshes already made. With "5#10#20", refreshTime 1 gives 10, while 7 or any
	/// negative value gives 20, the last tier. A missing entry gives 5, and a non-numeric tier
	/// throws FormatException.
	/// </summary>
	public int GetCurrentRefreshPrice()
	{
		int result = 5;
		int refreshTime = Singleton<MiracleHero>.Instance.OnLineHeroRole.refreshTime;
		ConstData info = InfoMgr<ConstData>.Instance.GetInfo(303);
		if (info == null)
		{
			return 5;
		}
		string[] tiers = info.constdata.Split('#');
		if (refreshTime >= 0 && refreshTime < tiers.Length)
		{
			result = int.Parse(tiers[refreshTime]);
		}
		else
		{
			result = int.Parse(tiers[tiers.Length - 1]);
		}
		return result;
	}

	public void BtnSingleStart(GameObject go)
	{
		// Shared 1-second debounce.
		if (Time.realtimeSinceStartup - timeStamp < 1f)
		{
			return;
		}
		timeStamp = Time.realtimeSinceStartup;
		CloseItem(go);
		// A free draw needs no confirmation and no slot position.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes > 0)
		{
			TurntableDrawReq(1u);
			return;
		}
		int itemId = 1083;
		int itemCountByID = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
		if (itemCountByID > 0)
		{
			// The first stack's backpack pos goes into the draw request. This assumes the list is
			// non-empty whenever the count is positive.
			List<MiracleItemInfo> stacks = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemsListByID(itemId);
			if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTurntableByItem"))
			{
				MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
				{
					string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5910).cn, itemCountByID);
					box.ShowBox(text, delegate
					{
						TurntableDrawReq(1u, (int)stacks[0].pos);
					}, null, false, "MiracleTurntableByItem", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f);
				});
			}
			else
			{
				TurntableDrawReq(1u, (int)stacks[0].pos);
			}
		}
		else if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < int.Parse(GetData(301)[1]))
		{
			PropConfirmBox();
		}
		else
		{
			PropTenGetConfirmBox(5420, 301, 1u);
		}
	}

	/// <summary>
	/// A button named "Btn_One" means a single draw; any other name means ten. Null is passed on,
	/// which CloseItem ignores, and the usual debounce still applies.
	/// </summary>
	public void OneOrTenAgain(GameObject go)
	{
		if (go.name == "Btn_One")
		{
			BtnSingleStart(null);
		}
		else
		{
			BtnTenStart(null);
		}
	}

	public void BtnTenStart(GameObject go)
	{
		// The window here is 1.5 seconds, but the timestamp is shared, so a ten-draw click also
		// blocks single and refresh clicks for 1 second.
		if (Time.realtimeSinceStartup - timeStamp < 1.5f)
		{
			DebugUtil.Log("点击过快冷却中...");
			return;
		}
		timeStamp = Time.realtimeSinceStartup;
		// Fetches the result controller again if the reference was lost, then resets any visible
		// result items before the new draw.
		if (ResultController == null && PanelRessult!=null)
		{
			ResultController = PanelRessult.GetComponent<MiracleTurntableResult>();
		}
		if (ResultController.gameObject.activeInHierarchy)
		{
			ResultController.ResetRewardsItemState();
		}
		CloseItem(go);
		// Ten draws only check tickets against the second field of const entry 302; free draws and
		// held items are not used here.
		if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket < int.Parse(GetData(302)[1]))
		{
			PropConfirmBox();
		}
		else
		{
			PropTenGetConfirmBox(5421, 302, 10u);
		}
	}

	/// <summary>
	/// Rebuilds the history label. Records are sorted newest first, with ties broken by ascending
	/// ItemId. Each record becomes one line ending in "\n". The item name is coloured with its
	/// ItemInfo colour. Items configured with showNum == 1 use format 5887, which includes the
	/// count; all others use 5842. Every ItemId must exist in ItemInfo, because nameID is read
	/// without a null check.
	/// </summary>
	public void ShowHistoryRecords()
	{
		int result = 0;
		lab_Records.text = "";
		HistoryRewardRecods.Sort(delegate(TurntableDrawHistroyData a, TurntableDrawHistroyData b)
		{
			result = b.time.CompareTo(a.time);
			if (result != 0)
			{
				return result;
			}
			result = a.ItemId.CompareTo(b.ItemId);
			if (result != 0)
			{
				return result;
			}
			return result;
		});
		DebugUtil.Log("抽奖记录数量:" + HistoryRewardRecods.Count);
		StringBuilder stringBuilder = new StringBuilder();
		string record = string.Empty;
		for (int i = 0; i < HistoryRewardRecods.Count; i++)
		{
			string text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo((int)HistoryRewardRecods[i].ItemId).nameID);
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)HistoryRewardRecods[i].ItemId);
			text = Singleton<ToolHelper>.Instance.CombineHexColor(info.color, text);
			if (turnTableInfo.Exists((TurntableInfo s) => s.showNum == 1 && s.itemId == info.itemId))
			{
				record = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5887).cn, Singleton<ToolHelper>.Instance.ConvertByteToString(HistoryRewardRecods[i].RoleName), text, HistoryRewardRecods[i].ItemNum);
			}
			else
			{
				record = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(5842).cn, Singleton<ToolHelper>.Instance.ConvertByteToString(HistoryRewardRecods[i].RoleName), text);
			}
			stringBuilder.Append(record);
			stringBuilder.Append("\n");
		}
		lab_Records.text = stringBuilder.ToString();
	}

	/// <summary>
	/// Offers to open the shop unless the "MiracleTurntable" key suppresses the prompt, in which
	/// case the shop opens directly.
	/// </summary>
	public void PropConfirmBox()
	{
		if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTurntable"))
		{
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(626).cn);
				box.ShowBox(text, delegate
				{
					OpenCharge();
				}, null, false, "MiracleTurntable", false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f);
			});
		}
		else
		{
			OpenCharge();
		}
	}

	/// <summary>
	/// Used for both ticket draws. The suppression key embeds the count, for example
	/// "MiracleTurntable_Ten1" for a single and "MiracleTurntable_Ten10" for ten, so hiding one
	/// prompt leaves the other in place. The text shows the second field of constDataId as the
	/// price.
	/// </summary>
	public void PropTenGetConfirmBox(int lanId = 5421, int constDataId = 301, uint index = 1u)
	{
		if (!Singleton<MiracleData>.Instance.twiceTipsHashSet.Contains("MiracleTurntable_Ten" + index))
		{
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirm, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string text = string.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(lanId).cn, GetData(constDataId)[1]);
				box.ShowBox(text, delegate
				{
					TurntableDrawReq(index);
				}, null, true, "MiracleTurntable_Ten" + index, false, 0f, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f);
			});
		}
		else
		{
			TurntableDrawReq(index);
		}
	}

	/// <summary>
	/// Closes any item tooltip, opens the mall panel with ShowMainMail(3), and hides the result
	/// panel.
	/// </summary>
	public void OpenCharge(GameObject go = null)
	{
		CloseItem(null);
		MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, delegate(MiracleShopManager shopmanger)
		{
			shopmanger.ShowMainMail(3);
		});
		if (null != ResultController.gameObject)
		{
			ResultController.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// The argument is ignored. The item-info UI is closed only when it is active and its root
	/// component is found.
	/// </summary>
	public void CloseItem(GameObject go)
	{
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
		{
			MiracleUIItemBoxInfo itemBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			if (null != itemBox)
			{
				itemBox.Close(null);
				itemBox.SetCloseBGActive(false);
			}
		}
	}

	/// <summary>
	/// Unlike GetCurrentRefreshPrice, this has no null check on the const entry.
	/// </summary>
	public string[] GetData(int i)
	{
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(i).constdata;
		return constdata.Split('#');
	}

	/// <summary>
	/// Parses the whole const entry as one int; int.Parse throws on anything else.
	/// </summary>
	public int GetConstData(int index)
	{
		string constdata = InfoMgr<ConstData>.Instance.GetInfo(index).constdata;
		return int.Parse(constdata);
	}

	/// <summary>
	/// Sends an empty request; TurnTableInfoRes handles the reply.
	/// </summary>
	public void TurntableInfoReq()
	{
		DebugUtil.Log("奖池信息请求");
		CmdTurntableInfoReq info = new CmdTurntableInfoReq();
		byte[] data = BaseMessage.Instance.GetData(info, (ushort)CmdTurntable.CmdTurntable_InfoReq);
		NetClient.Instance.SendData(data);
	}

	/// <summary>
	/// Replaces the pool and the free-draw and refresh counts, but not lastResetTime, which only
	/// draw replies set. It then merges history, lets the welfare turntable refresh if that UI is
	/// open, rebuilds slots, history text and price, and fires the red-point and temp-bag
	/// callbacks.
	/// </summary>
	public void TurnTableInfoRes(NetMsg msg)
	{
		InitComponent();
		using (MemoryStream stream = new MemoryStream(msg.data))
		{
			CmdTurntableInfoRes cmdTurntableInfoRes = Serializer.Deserialize<CmdTurntableInfoRes>(stream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Clear();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.AddRange(cmdTurntableInfoRes.items);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes = (int)cmdTurntableInfoRes.FreeTimes;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.refreshTime = (int)cmdTurntableInfoRes.RefreshTimes;
			DebugUtil.Log(string.Format("<color=red>免费次数：{0}  item.count：{1} HistoryData.Count：{2} refreshTime：{3} count：{4}</color>", cmdTurntableInfoRes.FreeTimes, cmdTurntableInfoRes.items.Count, cmdTurntableInfoRes.Data.Count, cmdTurntableInfoRes.RefreshTimes, Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Count));
			// Merges without clearing, unlike OnTurntableDrawRecordRes, which replaces the list.
			for (int i = 0; i < cmdTurntableInfoRes.Data.Count; i++)
			{
				if (!HistoryRewardRecods.Contains(cmdTurntableInfoRes.Data[i]))
				{
					HistoryRewardRecods.Add(cmdTurntableInfoRes.Data[i]);
				}
			}
			if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWelfare) && MiracleTurntable.m_Instance)
			{
				DebugUtil.Log("刷新回调");
				MiracleTurntable.m_Instance.RefreshTurntableData();
			}
			CreateRewardItem();
			ShowHistoryRecords();
			ChangeRefreshPrice();
			if (MiracleUIFunction.OnLottoRedPointChanged != null)
			{
				MiracleUIFunction.OnLottoRedPointChanged();
			}
			if (MiracleTurntableController.UpdateTempBagTips != null)
			{
				MiracleTurntableController.UpdateTempBagTips();
			}
		}
	}

	/// <summary>
	/// A pos of -1 is the default used by the free and ticket paths; the item path passes a
	/// backpack position instead. Any visible result items are reset before sending.
	/// </summary>
	public void TurntableDrawReq(uint times, int pos = -1)
	{
		if (ResultController == null)
		{
			ResultController = PanelRessult.GetComponent<MiracleTurntableResult>();
		}
		if (ResultController.gameObject.activeInHierarchy)
		{
			ResultController.ResetRewardsItemState();
		}
		OnCmdTurntableDrawReq(times, pos);
	}

	public void OnCmdTurntableDrawReq(uint times, int pos = -1)
	{
		CmdTurntableDrawReq info = new CmdTurntableDrawReq
		{
			times = times,
			pos = pos
		};
		byte[] data = BaseMessage.Instance.GetData(info, (ushort)CmdTurntable.CmdTurntable_DrawReq);
		NetClient.Instance.SendData(data);
	}

	/// <summary>
	/// Stores freeTimes and lastResetTime, which UpdateleftTimer needs, and writes ExtraReward into
	/// the score label. A one-item result also refreshes the once button, since a free draw or an
	/// item may have been used. Fresh history is requested 2 seconds later.
	/// </summary>
	public void OnCmdTurntable_DrawRes(NetMsg msg)
	{
		StopCoroutine("ShowResultpanel");
		using (MemoryStream stream = new MemoryStream(msg.data))
		{
			CmdTurntableDrawRes cmdTurntableDrawRes = Serializer.Deserialize<CmdTurntableDrawRes>(stream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes = (int)cmdTurntableDrawRes.FreeTimes;
			Singleton<MiracleHero>.Instance.OnLineHeroRole.lastResetTime = cmdTurntableDrawRes.LastResetTime;
			DebugUtil.Log(string.Format("<color=red>抽奖信息回复：{0} freeTimes:{1} ExtraReward:{2}  Count:{3} LastResetTime:{4} TimeScamp：{5} </color>", cmdTurntableDrawRes.items.Count, cmdTurntableDrawRes.FreeTimes, cmdTurntableDrawRes.ExtraReward, cmdTurntableDrawRes.items.Count, Singleton<ToolHelper>.Instance.ConverToLocaltime(cmdTurntableDrawRes.LastResetTime), cmdTurntableDrawRes.LastResetTime));
			lab_RewardScore.text = cmdTurntableDrawRes.ExtraReward.ToString();
			if (cmdTurntableDrawRes.items.Count == 1)
			{
				StartCoroutine(ShowResultpanel(cmdTurntableDrawRes.items));
				SetSingleGetLabelState();
			}
			else
			{
				StartCoroutine(ShowResultpanel(cmdTurntableDrawRes.items));
			}
			StartCoroutine(DrawTurntableHistoryReq());
			if (MiracleUIFunction.OnLottoRedPointChanged != null)
			{
				MiracleUIFunction.OnLottoRedPointChanged();
			}
		}
		if (MiracleTurntableController.UpdateTempBagTips != null)
		{
			MiracleTurntableController.UpdateTempBagTips();
		}
	}

	/// <summary>
	/// Loads an effect asynchronously and spawns it under parent. A prefab named "Fx_UI_baozang1"
	/// gives one instance whose destroy time is always set. Otherwise, type 1 gives one instance
	/// rotated toward items[0].index, and any other type gives 12 instances spaced 30 degrees
	/// apart. Each instance goes on layer 5, Unity's built-in UI layer, and gets render queue 3500
	/// on its shared materials, which changes every object using those materials.
	/// </summary>
	public void CreatParticle(string path, Transform parent, Vector3 localPos, List<TurntableItems> items, float delyDestoryTime, bool needDelayDestory = true, GameObject refObj = null, int type = 1)
	{
		MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			GameObject prefab = (GameObject)asset;
			if (prefab.name == "Fx_UI_baozang1")
			{
				if (prefab != null)
				{
					GameObject effect = UnityEngine.Object.Instantiate(prefab, Vector3.zero, Quaternion.identity) as GameObject;
					effect.transform.parent = parent;
					effect.transform.localScale = Vector3.one;
					effect.transform.localPosition = localPos;
					effect.layer = 5;
					for (int j = 0; j < effect.transform.childCount; j++)
					{
						effect.transform.GetChild(j).gameObject.layer = 5;
					}
					Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
					if (renderers != null && renderers.Length > 0)
					{
						for (int k = 0; k < renderers.Length; k++)
						{
							if (renderers[k].sharedMaterial != null)
							{
								renderers[k].sharedMaterial.renderQueue = 3500;
							}
						}
					}
					MiracleEffectDestroyTime componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleEffectDestroyTime>(effect);
					if (componentNeed != null)
					{
						componentNeed.destroyTime = delyDestoryTime;
					}
					refObj = effect;
				}
			}
			else
			{
				if (type == 1)
				{
					GameObject effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
					effect.transform.parent = parent;
					effect.transform.localScale = Vector3.one;
					effect.transform.localPosition = localPos;
					// Each index step is 30 degrees clockwise, so index 3 gives -90.
					int angle = -30 * (int)items[0].index;
					effect.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
					effect.layer = 5;
					for (int j = 0; j < effect.transform.childCount; j++)
					{
						effect.transform.GetChild(j).gameObject.layer = 5;
					}
					Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
					if (renderers != null && renderers.Length > 0)
					{
						for (int i = 0; i < renderers.Length; i++)
						{
							if (renderers[i].sharedMaterial != null)
							{
								renderers[i].sharedMaterial.renderQueue = 3500;
							}
						}
					}
					if (needDelayDestory)
					{
						MiracleEffectDestroyTime miracleEffectDestroyTime = effect.AddComponent<MiracleEffectDestroyTime>();
						if (miracleEffectDestroyTime != null)
						{
							miracleEffectDestroyTime.destroyTime = delyDestoryTime;
						}
					}
					refObj = effect;
				}
				else
				{
					for (int i = 0; i < 12; i++)
					{
						GameObject effect = UnityEngine.Object.Instantiate(prefab) as GameObject;
						effect.transform.parent = parent;
						effect.transform.localScale = Vector3.one;
						effect.transform.localPosition = localPos;
						effect.layer = 5;
						for (int j = 0; j < effect.transform.childCount; j++)
						{
							effect.transform.GetChild(j).gameObject.layer = 5;
						}
						Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
						if (renderers != null && renderers.Length > 0)
						{
							for (int l = 0; l < renderers.Length; l++)
							{
								if (renderers[l].sharedMaterial != null)
								{
									renderers[l].sharedMaterial.renderQueue = 3500;
								}
							}
						}
						// Angles run from 0 to -330. Those at -180 or below wrap into the positive
						// range: i = 6 gives 180 and i = 7 gives 150.
						int angle = -30 * i;
						if (angle <= -180)
						{
							angle += 360;
						}
						effect.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
						if (needDelayDestory)
						{
							MiracleEffectDestroyTime miracleEffectDestroyTime = effect.AddComponent<MiracleEffectDestroyTime>();
							if (miracleEffectDestroyTime != null)
							{
								miracleEffectDestroyTime.destroyTime = delyDestoryTime;
							}
						}
						refObj = effect;
					}
				}
			}
		});
	}

	/// <summary>
	/// Appends one FlyItem per item that has an ItemInfo entry; unknown ids are skipped.
	/// </summary>
	public void FlyItemOnUI(ref List<FlyItem> list, List<TurntableItems> items)
	{
		for (int i = 0; i < items.Count; i++)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo((int)items[i].itemId);
			if (info != null)
			{
				FlyItem item = new FlyItem((int)items[i].count, info.icon, info.color, info.flyPos, info.atlasType, info.itemId);
				list.Add(item);
			}
		}
	}

	/// <summary>
	/// Needs m_itemasset already loaded, which OpenSysItem ensures. Each call moves m_parent itself
	/// to startPos and places the new item at its local origin with zero scale.
	/// </summary>
	public void CreateFlyItem(FlyItem flyitem, Vector3 startPos)
	{
		GameObject flyObject = UnityEngine.Object.Instantiate(m_itemasset) as GameObject;
		flyObject.transform.parent = m_parent;
		m_parent.transform.localPosition = startPos;
		flyObject.transform.localPosition = Vector3.zero;
		flyObject.transform.localScale = Vector3.zero;
		flyObject.transform.localRotation = Quaternion.identity;
		MiracleUIFlyItem miracleUIFlyItem = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIFlyItem>(flyObject);
		miracleUIFlyItem.SetFlyItemInfo(flyitem);
		MiracleUIItemFly miracleUIItemFly = Singleton<ToolHelper>.Instance.AddComponent<MiracleUIItemFly>(flyObject);
		miracleUIItemFly.Begin(flyitem.pos);
	}

	/// <summary>
	/// Loads the fly-item prefab the first time. Then it spawns every item and repositions the grid
	/// once, in the load callback or immediately.
	/// </summary>
	public void OpenSysItem(List<FlyItem> items, Vector3 startPos)
	{
		if (null == m_itemasset)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UIItemGetInBag", MiracleEnumType.TargetType.PREFAB, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				m_itemasset = (GameObject)asset;
				for (int k = 0; k < items.Count; k++)
				{
					CreateFlyItem(items[k], startPos);
				}
				m_grid.Reposition();
			});
		}
		else
		{
			for (int j = 0; j < items.Count; j++)
			{
				CreateFlyItem(items[j], startPos);
			}
			m_grid.Reposition();
		}
	}

	/// <summary>
	/// Shows the result panel at alpha 0.005 so it is active but almost invisible. It plays the
	/// first burst at (-250, 10), waits 0.5 seconds, plays the second with type equal to
	/// items.Count (one aimed effect for a single draw, 12 for ten), waits 1 second, then makes the
	/// panel opaque and fills it.
	/// </summary>
	public IEnumerator ShowResultpanel(List<TurntableItems> items)
	{
		if (PanelRessult.gameObject != null)
		{
			PanelRessult.gameObject.SetActive(true);
			PanelRessult.GetComponent<UIPanel>().alpha = 0.005f;
			PanelRessult.gameObject.transform.localPosition = Vector3.zero;
		}
		CreatParticle("UI_effect/Fx_UI_baozang/Fx_UI_baozang1", base.gameObject.transform, new Vector3(-250f, 10f, 0f), items, 1.2f, true, null);
		yield return new WaitForSeconds(0.5f);
		CreatParticle("UI_effect/Fx_UI_baozang/Fx_UI_baozang2", base.gameObject.transform, new Vector3(-250f, 10f, 0f), items, 1f, true, null, items.Count);
		float interval = 1f;
		yield return new WaitForSeconds(interval);
		if (PanelRessult.GetComponent<UIPanel>().alpha < 1f)
		{
			PanelRessult.GetComponent<UIPanel>().alpha = 1f;
		}
		if (ResultController == null)
		{
			ResultController = Singleton<ToolHelper>.Instance.GetComponent<MiracleTurntableResult>(PanelRessult);
		}
		ResultController.SetData(items);
	}

	public void TurntableRefreshReq()
	{
		CmdTurntableRefreshReq info = new CmdTurntableRefreshReq();
		byte[] data = BaseMessage.Instance.GetData(info, (ushort)CmdTurntable.CmdTurntable_RefreshReq);
		NetClient.Instance.SendData(data);
	}

	/// <summary>
	/// Replaces the pool and refresh count but not free draws, updates the existing slots in place,
	/// and moves the price to the next tier.
	/// </summary>
	public void OnCmdTurntableRefreshRes(NetMsg msg)
	{
		using (MemoryStream stream = new MemoryStream(msg.data))
		{
			CmdTurntableRefreshRes cmdTurntableRefreshRes = Serializer.Deserialize<CmdTurntableRefreshRes>(stream);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.Clear();
			Singleton<MiracleHero>.Instance.OnLineHeroRole.TurntableItems.AddRange(cmdTurntableRefreshRes.items);
			Singleton<MiracleHero>.Instance.OnLineHeroRole.refreshTime = (int)cmdTurntableRefreshRes.RefreshTimes;
			DebugUtil.Log(string.Format("<color=yellow> 奖池总数：{0} 刷新次数:{1} </color>", cmdTurntableRefreshRes.items.Count, cmdTurntableRefreshRes.RefreshTimes));
			RefreshRewardItem();
			ChangeRefreshPrice();
		}
	}

	/// <summary>
	/// Delays the history request by 2 seconds so the draw that was just made can appear in it.
	/// </summary>
	public IEnumerator DrawTurntableHistoryReq()
	{
		yield return new WaitForSeconds(2f);
		TurntableDrawRecordReq();
	}

	/// <summary>
	/// InvokeRepeating from OnEnable also calls this every 10 seconds.
	/// </summary>
	public void TurntableDrawRecordReq()
	{
		DebugUtil.Log("请求抽奖记录");
		CmdTurntableDrawRecordReq info = new CmdTurntableDrawRecordReq();
		byte[] data = BaseMessage.Instance.GetData(info, (ushort)CmdTurntable.CmdTurntable_DrawRecordReq);
		NetClient.Instance.SendData(data);
		StopCoroutine("DrawTurntableHistoryReq");
	}

	/// <summary>
	/// Runs once a second and sends a request only when a tick reads exactly 00:00:00 server time.
	/// After that it cancels its own repeating call.
	/// </summary>
	public void ZeroLightCheck()
	{
		DateTime serverDateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
		if (serverDateTime.Hour == 0 && serverDateTime.Minute == 0 && serverDateTime.Second == 0)
		{
			DebugUtil.Log("<color=yellow> 零点刷新奖池信息 </color>");
			TurntableInfoReq();
			CancelInvoke("ZeroLightCheck");
		}
	}

	/// <summary>
	/// Clears before filling, so the server list replaces local history. Duplicates within one
	/// reply are dropped.
	/// </summary>
	public void OnTurntableDrawRecordRes(NetMsg msg)
	{
		using (MemoryStream stream = new MemoryStream(msg.data))
		{
			CmdTurntableDrawRecordRes cmdTurntableDrawRecordRes = Serializer.Deserialize<CmdTurntableDrawRecordRes>(stream);
			HistoryRewardRecods.Clear();
			using (List<TurntableDrawHistroyData>.Enumerator enumerator = cmdTurntableDrawRecordRes.Data.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					TurntableDrawHistroyData current = enumerator.Current;
					if (!HistoryRewardRecods.Contains(current))
					{
						HistoryRewardRecods.Add(current);
					}
				}
			}
			ShowHistoryRecords();
		}
	}

	/// <summary>
	/// Unlike the turntable requests, this is built through the
	/// Message&lt;TurntableTempBagListMessage&gt; wrapper, with no explicit command id.
	/// </summary>
	public void TurntableTempBagListReq()
	{
		CmdItemTempBagListReq msg = new CmdItemTempBagListReq();
		byte[] data = Message<TurntableTempBagListMessage>.Instance.GetData(msg);
		NetClient.Instance.SendData(data);
	}

	public void TempBagListRes(NetMsg msg)
	{
		using (MemoryStream stream = new MemoryStream(msg.data))
		{
			CmdItemTempBagListRes cmdItemTempBagListRes = Serializer.Deserialize<CmdItemTempBagListRes>(stream);
			TempItemBag.Clear();
			TempItemBag.AddRange(cmdItemTempBagListRes.TempBag);
		}
	}

	/// <summary>
	/// Swaps each position with a random index. Random.Range with int arguments excludes the upper
	/// bound, so the index stays within 0 to Count-1. The list is shuffled in place and then
	/// logged.
	/// </summary>
	public void ArrayRandom(ref List<TurntableItems> items)
	{
		int index = 0;
		TurntableItems turntableItems;
		for (int i = 0; i < items.Count; i++)
		{
			index = UnityEngine.Random.Range(0, items.Count);
			if (index != i)
			{
				turntableItems = items[i];
				items[i] = items[index];
				items[index] = turntableItems;
			}
		}
		for (int j = 0; j < items.Count; j++)
		{
			DebugUtil.Log(string.Format("<color=yellow>itemid:{0}  index:{1}</color>", items[j].itemId, items[j].index));
		}
	}

	/// <summary>
	/// Plays a one-shot gem effect on a slot, destroyed after 1 second.
	/// </summary>
	public void CreateItemParticle(Transform parent)
	{
		CreatParticle("UI_effect/Fx_UI_baoshixiangqian/Fx_UI_baoshixiangqian", parent, Vector3.zero, 1f);
	}

	/// <summary>
	/// The path is used only while no prefab is cached. After the first load every call spawns the
	/// cached prefab.
	/// </summary>
	public void CreatParticle(string path, Transform parent, Vector3 localPos, float delyDestoryTime, bool needDelayDestory = true)
	{
		if (particle == null)
		{
			MiracleResourceManager.Instance.LoadAssetBundle(path, MiracleEnumType.TargetType.FX, typeof(GameObject), delegate(UnityEngine.Object asset)
			{
				particle = (GameObject)asset;
				if (particle != null)
				{
					CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
				}
			});
		}
		else
		{
			CreateParticle(parent, localPos, needDelayDestory, delyDestoryTime);
		}
	}

	/// <summary>
	/// Requires particle to be loaded. Each copy is named "Particle", put on the UI layer and drawn
	/// at queue 3500, and gets a destroy timer when requested.
	/// </summary>
	public void CreateParticle(Transform parent, Vector3 pos, bool needDestroy, float delyDestoryTime)
	{
		GameObject effect = UnityEngine.Object.Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
		effect.transform.parent = parent;
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = pos;
		effect.name = "Particle";
		effect.layer = 5;
		for (int i = 0; i < effect.transform.childCount; i++)
		{
			effect.transform.GetChild(i).gameObject.layer = 5;
		}
		Renderer[] renderers = effect.transform.GetComponentsInChildren<Renderer>();
		if (renderers != null && renderers.Length > 0)
		{
			for (int i = 0; i < renderers.Length; i++)
			{
				if (renderers[i].sharedMaterial != null)
				{
					renderers[i].sharedMaterial.renderQueue = 3500;
				}
			}
		}
		if (needDestroy)
		{
			MiracleEffectDestroyTime miracleEffectDestroyTime = effect.AddComponent<MiracleEffectDestroyTime>();
			if (miracleEffectDestroyTime != null)
			{
				miracleEffectDestroyTime.destroyTime = delyDestoryTime;
			}
		}
	}

	/// <summary>
	/// Stops the history poll and the countdown; OnEnable restarts both.
	/// </summary>
	public void OnDisable()
	{
		CancelInvoke("TurntableDrawRecordReq");
		CancelInvoke("UpdateleftTimer");
	}

	/// <summary>
	/// Delegate.Remove matches on the same method and target instance, so only this panel's
	/// handlers are removed. The Awake-assigned static callbacks are nulled.
	/// </summary>
	public void OnDestroy()
	{
		EventDispatcher.Instance.RemoveEventListener((int)CmdTurntable.CmdTurntable_InfoRes, TurnTableInfoRes);
		EventDispatcher.Instance.RemoveEventListener((int)CmdTurntable.CmdTurntable_DrawRes, OnCmdTurntable_DrawRes);
		EventDispatcher.Instance.RemoveEventListener((int)CmdTurntable.CmdTurntable_RefreshRes, OnCmdTurntableRefreshRes);
		EventDispatcher.Instance.RemoveEventListener((int)CmdTurntable.CmdTurntable_DrawRecordRes, OnTurntableDrawRecordRes);
		EventDispatcher.Instance.RemoveEventListener((int)CmdItem.CmdItem_TempBagListRes, TempBagListRes);
		OnTenGetAgainCallBack = (Action<GameObject>)Delegate.Remove(OnTenGetAgainCallBack, new Action<GameObject>(OneOrTenAgain));
		OnSingleGetCallBack = (Action)Delegate.Remove(OnSingleGetCallBack, new Action(SetSingleGetLabelState));
		OnTurntableInfoResCallback = null;
		RewardItems.Clear();
		OnPriceCahngeCallBack = null;
	}
}
