/*
 * Drives one online-reward row: it parses the reward's item list into up to three icon slots,
 * counts down to the moment the reward can be claimed, and sends the claim request. SetData must
 * run first; it fixes itemInfo and endTime and defers SetUIData by 0.02 s. StartCountDownTime then
 * ticks CountDownTime once a second against server time. endTime is an absolute server time, so
 * ModifyLeftTime, ResetEndTime and StartCountDownTime(true) re-anchor it without restarting the
 * tick. When the countdown ends the claim button is enabled and the shared gift flag, tip sprite
 * and welfare event are updated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;
using MiracleEnumType;

public class OnlineGiftItem : MonoBehaviour
{
	public UILabel lab_Name;
	public UILabel lab_leftTime;
	public UILabel TimeDown;
	public GameObject btn_getReward;
	public GameObject getStatue;
	public float effectTime = 0;
	public static bool isCanGetGift = false;
	private bool isInit = false;

	public List<GameObject> Rewards= new List<GameObject>();
	/// <summary>
	/// Item id to count for this reward, filled by SetData and drawn by SetUIData.
	/// </summary>
	private Dictionary<int, int> itemList = new Dictionary<int, int> ();
	private OnlineRewardInfo itemInfo = new OnlineRewardInfo ();
	/// <summary>
	/// Day slot used only to pick the fallback name in SetUIData.
	/// </summary>
	private int dayth;
	/// <summary>
	/// Reward entries whose day is 1, collected in Init; SetData reads their count and last entry.
	/// </summary>
	private List<OnlineRewardInfo> onlineInfo = new List<OnlineRewardInfo> ();

	//剩余时间截止时间
	long endTime=0;
	private Transform trans;
	private UIScrollView onlineScrollView;

    public class OnlineRewardGet : Message<OnlineRewardGet>
    {
        /// <summary>
        /// Serializes the request with protobuf, then wraps the bytes in a packet tagged with the
        /// online-reward get command.
        /// </summary>
        public override byte[] GetData<CmdOnlineRewardGetReq>(CmdOnlineRewardGetReq req)
        {
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
		        ProtoBuf.Serializer.Serialize<CmdOnlineRewardGetReq>(stream,req);
		        byte[] buffer = stream.ToArray();
				byte[] data = MessageHelper.Instance.MakePacket((ushort)CmdOnlineReward.CmdOnlineReward_GetReq, buffer);
				return data;
		    }
		}
		
    }
	
	public void Awake()
	{
		Init ();
	}

	public void  Init()
	{

		if(isInit)
		{
			return;
		}
		isInit = true;
		trans = transform;
		lab_Name = trans.FindChild ("Label_Name").GetComponent<UILabel>();
		lab_leftTime = trans.FindChild ("Label_Name/Label_Times").GetComponent<UILabel>();
		TimeDown = trans.FindChild ("Label_Name/Num_Times").GetComponent<UILabel>();
		TimeDown.text = "";
		btn_getReward = trans.FindChild ("BG/Btn_GetBack").GetComponent<Transform>().gameObject;
		getStatue = trans.FindChild ("BG/getStatue").GetComponent<Transform>().gameObject;
		
		UIEventListener.Get(trans.FindChild("BG").gameObject).onClick = OnBgColiderClick;
		
		// Finds exactly three slots, Reward01 to Reward03, so a row can show at most three items.
		for(int i=1;i<4;i++)
			Rewards.Add (trans.FindChild("Reward0"+i.ToString()).GetComponent<Transform>().gameObject);
		
		// The button starts unclickable and grayed until CountDownTime reaches zero.
		btn_getReward.GetComponent<BoxCollider>().enabled = false;
		btn_getReward.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(btn_getReward.GetComponent<UISprite>().atlas);
		
		Dictionary<int,OnlineRewardInfo> onlineDic = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
		foreach (var v in onlineDic) 
		{
			// The Contains check keeps an entry from being added twice.
			if(v.Value.day ==1&&(!onlineInfo.Contains(v.Value)))
			{
				onlineInfo.Add(v.Value);
			}
		}

		
		UIEventListener.Get (btn_getReward).onClick = OnBtnGetClick;
	}

	public void ModifyLeftTime()
	{
		long nEndTime = Singleton<MiracleTime>.Instance.CurServerTime + itemInfo.totalTime - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime;
		// Only a drift of three seconds or more replaces endTime, so small jitter does not make
		// the display jump; e.g. old 1000 and new 1002 keep 1000, while new 1003 replaces it.
		if(System.Math.Abs(nEndTime - endTime) >= 3)
		{
			endTime = nEndTime;
		}
	}
	
	//每日重置截止时间
	public void ResetEndTime()
	{
		// Starts a full totalTime countdown from now and records now as the login effect point, so
		// SetData later subtracts only the time since this reset.
		endTime = Singleton<MiracleTime>.Instance.CurServerTime + itemInfo.totalTime;
		Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint = Singleton<MiracleTime>.Instance.CurServerTime;
		DebugUtil.Log("重置时间"+Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint+"  "+Singleton<MiracleTime>.Instance.CurServerTime);
	}

	public void SetScrollView(UIScrollView scroll)
	{
		onlineScrollView = scroll;
	}

	//显示在线有礼奖励的Item
	public	void SetData(OnlineRewardInfo info)
	{
		Init ();
		itemList.Clear ();
		itemInfo = info;

		//计算还需要在线时间
		//计算的是下次领取的时间
		endTime = Singleton<MiracleTime>.Instance.CurServerTime+info.totalTime - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime;

		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint != 0 ||Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTime))
		{
			// Time online since loginEffectTimePoint is subtracted only while it is below the
			// totalTime of the last day-1 entry; e.g. totalTime 600, stored 100 and a point 200 s
			// ago give endTime = now + 300. This local hides the effectTime field, which stays
			// unchanged.
			float effectTime = Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint;
			if(effectTime < onlineInfo[onlineInfo.Count - 1].totalTime &&Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint != 0)
			{
				endTime -= (uint)effectTime;
			}
			else
			{
				DebugUtil.Log("没有有效的在线时长");
			}
		}

		// Maps ID to a day slot: a remainder of 0 becomes 4, and any other remainder is kept; with
		// four day-1 entries, ID 8 gives 4 and ID 6 gives 2.
		if(itemInfo.ID % onlineInfo.Count == 0)
		{
			dayth = (int)(4);
		}
		else
		{
			dayth = itemInfo.ID % onlineInfo.Count;
		}

		// list holds '|'-separated id#count pairs; id 0 is skipped, a repeated id makes
		// Dictionary.Add throw, and at most three nonzero ids fit the reward slots.
		string[] strArry = itemInfo.list.Split(new[]{ '|' });
		int i = 0;
		foreach(var v in strArry)
		{
			string[] tmp = v.Split(new[]{ '#' });
			if(int.Parse(tmp[0]) != 0)
			{
				itemList.Add(int.Parse(tmp[0]),int.Parse(tmp[1]));
				// The slot name stores the item id that OnIconClick parses back.
				Rewards[i].name = tmp[0];
				i++;
			}
		
		}

		Invoke ("SetUIData",0.02f);

	}
	//在线有礼的ui控制信息
	public void SetUIData()
	{
		//设置名字和按钮
		LanguageInfo info = InfoMgr<LanguageInfo>.Instance.GetInfo (itemInfo.LanguageID);
		string str = string.Empty;
		if(info != null)
		{
			str = info.cn;
		}
		else
		{
			// Without a language entry, the name comes from a surface-text id offset by dayth.
			str = InfoMgr<SurfaceLanInfo>.Instance.GetInfo(5148+dayth).cn;
		}
		lab_Name.text = str;
		//物品信息
		int i = 0;
		ItemInfo item = new ItemInfo ();
		foreach(var v in itemList)
		{
			item = InfoMgr<ItemInfo>.Instance.GetInfo(v.Key);
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color,Rewards[i].transform.GetChild(0).GetComponent<UISprite>());
			UISprite upSprite = Rewards[i].transform.GetChild(1).GetComponent<UISprite>();
			if(upSprite != null)
			{
				Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(item,upSprite);
				// Only icons that have a UI_PetLock child get it toggled, and it is shown when
				// atlasType is 1.
				if(upSprite.transform.FindChild("UI_PetLock") != null)
				{
					upSprite.transform.FindChild("UI_PetLock").gameObject.SetActive(item.atlasType==1?true:false);
				}
				upSprite.spriteName = item.icon;
			}
	
			Rewards[i].transform.GetChild(2).GetComponent<UILabel>().text = v.Value.ToString();
			UIEventListener.Get (Rewards[i]).onClick = OnIconClick;
			// Dragging an icon is forwarded to the scroll view passed to SetScrollView, so the
			// list still scrolls from an icon.
			Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(Rewards[i]).scrollView = onlineScrollView;
			Rewards[i].SetActive(true);
			i++;
		}
		// Slots beyond the parsed items are hidden.
		for(int j=i;j<Rewards.Count;j++)
		{
			Rewards[j].SetActive(false);
		}
	}

	public void OnBtnGetClick(GameObject go)
	{
		DebugUtil.Log("<color=yellow> Day:"+((int)(itemInfo.ID /7+1)).ToString()+"id:"+itemInfo.ID+"</color>");
		CmdOnlineRewardGetReq req = new CmdOnlineRewardGetReq ();
		req.infoId = itemInfo.ID;
		byte[] data = Message<OnlineRewardGet>.Instance.GetData<CmdOnlineRewardGetReq> (req);
		// Only sends the claim; this method does not change the button or the countdown.
		NetClient.Instance.SendData (data,true);
	}

	//开始倒计时
	public void StartCountDownTime(bool getGiftBack = false)
	{
		if(getGiftBack)
		{
			endTime = Singleton<MiracleTime>.Instance.CurServerTime+itemInfo.totalTime;
		}
		// Cancelling first keeps repeated calls from stacking several one-second ticks.
		CancelInvoke("CountDownTime");
		InvokeRepeating ("CountDownTime", 0.0f,1.0f);
	}


	public void CountDownTime()
	{
		// While disconnected the tick skips updates, but because endTime is absolute, time keeps
		// running down.
		if (!NetClient.Instance.IsConnected)
			return;
		//正常显示倒计时
		long lefttime = endTime - Singleton<MiracleTime>.Instance.CurServerTime;
		if (lefttime <= 0 ||endTime < Singleton<MiracleTime>.Instance.CurServerTime)		
		{ 
			TimeDown.text = "";
			btn_getReward.GetComponent<BoxCollider>().enabled = true;
			Debug.Log("<color=red> 倒计时结束，可以领取 </color>");
			MiracleUIOnlineGift.isCanGetGift = true;
			MiracleUIOnlineGift.Instance.spriteTips.SetActive(true);
			//发送更新福利消息
			MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());

			btn_getReward.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(btn_getReward.GetComponent<UISprite>().atlas);
			CancelInvoke("CountDownTime");
			return;
		}
	
		// Shows whole minutes and leftover seconds; e.g. 125 s left gives 2 and 5.
		TimeDown.text = string.Format( InfoMgr<LanguageInfo>.Instance.GetInfo(957).cn,lefttime/60 ,lefttime%60);

	}

	public void OnIconClick(GameObject go)
	{
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(go.name));
		if(info != null)
		{
			// Opens 220 units to the left with its close background hidden, leaving closing to
			// OnBgColiderClick.
			MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, new Vector3(-220f,0,0),(m_BoxInfo) =>
			                                                          {
				m_BoxInfo.consumInfoBox.ShowBagConsumInfo(info,Vector3.zero);
				m_BoxInfo.SetCloseBGActive(false);
			});
		}
	}

	public void OnBgColiderClick(GameObject go)
	{

		// Closes the item info panel, if one is open, when the row background is clicked.
		MiracleUIItemBoxInfo infoBox = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
		if(null != infoBox)
		{
			infoBox.SetCloseBGActive(false);
			infoBox.Close();
		}
		
	}


}
