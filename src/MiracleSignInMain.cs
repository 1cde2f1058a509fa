/*
 * Builds the monthly sign-in calendar. It loads one tile prefab and creates a tile for each entry
 * in the shared sign info's data list. Days already signed are grayed, and the highlight effect
 * goes on the next claimable day. The grid is then shifted so the current week's row is in view.
 * OnEnable draws the list and subscribes to server-time changes and sign-update events. A reward
 * response writes into the shared sign info and publishes the update event, which redraws the
 * grid. UpdateSignDate either schedules a sign-data request for the first of next month or sends
 * one at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using WellFired;
using Proto;
using Net;
using System;
using System.IO;
using ProtoBuf;

public class MiracleSignInMain : MonoBehaviour
{
	/// <summary>
	/// Delay in seconds before ResetTablePos lays the grid and scroll view out again.
	/// </summary>
	public float initResetTablePosTime = 0.2f;

	private GameObject m_item;
	public UIGrid grid;
	private UIScrollView scroll;
	private UILabel lab_Date;
	private UILabel lab_HaveSign;

	/// <summary>
	/// Guards Init so the child lookups run only once, even though Awake and other callers may both
	/// call it.
	/// </summary>
	private bool init;

	/// <summary>
	/// Parent transform of the most recently added effect. It stays null until an effect has
	/// loaded, and ChangeEffectLayer and DestroyEffect read it.
	/// </summary>
	private Transform temp;

	/// <summary>
	/// Item id of the last tile built, so after a rebuild it belongs to the last data entry;
	/// SignReq uses it for the bag space check.
	/// </summary>
	private int itemid;

	/// <summary>
	/// Grid's local Y that every rebuild starts from, before the scroll correction is added to it.
	/// </summary>
	int positionY = 160;

	/// <summary>
	/// Once set to true, ResetTablePos does nothing on later calls; nothing here sets it back to
	/// false.
	/// </summary>
	public bool isCreate;

	private List<MiracleSignItemInfo> signlist = new List<MiracleSignItemInfo>();

	/// <summary>
	/// Day number of the tile being built, which IsHaveRecieveP reads; SignInfo overwrites it with
	/// the tapped tile's day.
	/// </summary>
	private int days;

	/// <summary>
	/// Extra Y offsets added in the two branches of the scroll correction in SubUpdateItemInfo.
	/// </summary>
	public int offset1 = 15;
	public int offset2 = 5;

	public void Init()
	{
		if (init) return;
		init = true;

		scroll = transform.FindChild("ListBG/DateList").GetComponent<UIScrollView>();
		grid = transform.FindChild("ListBG/DateList/Date01").gameObject.GetComponent<UIGrid>();
		lab_Date = transform.FindChild("BGText/Label_Title").gameObject.GetComponent<UILabel>();
		lab_HaveSign = transform.FindChild("BGText/Label_Date").gameObject.GetComponent<UILabel>();
	}

	public void Awake()
	{
		Init();
	}

	public void Start()
	{

	}

	/// <summary>
	/// Runs its body at most once per component: it waits initResetTablePosTime, then repositions
	/// the grid's children and resets the scroll view.
	/// </summary>
	public IEnumerator ResetTablePos()
	{
		if (isCreate == false)
		{
			isCreate = true;
			yield return new WaitForSeconds(initResetTablePosTime);
			grid.Reposition();
			scroll.ResetPosition();
		}
	}

	/// <summary>
	/// Puts the effect on layer 1 when the highlighted tile's Y relative to the scroll view, plus
	/// 30, falls below -50, and on layer 5 otherwise. Example: a tile at -100 with the scroll at 0
	/// gives -70, which selects layer 1. With temp null nothing happens.
	/// </summary>
	public void ChangePos()
	{
		if (temp != null)
		{
			Transform trans = temp.GetComponentInParent<MiracleSignItemInfo>().transform;
			if (trans.localPosition.y - scroll.transform.localPosition.y + 30 < -50) 
			{
				ChangeEffectLayer(1);
				return;
			}
			ChangeEffectLayer(5);
		}
	}
	
	/// <summary>
	/// Draws once on enable, then listens for changes; OnDisable removes both handlers and any
	/// pending SignData invoke.
	/// </summary>
	public void OnEnable()
	{
		UpdateSignDate();
		UpdateItemInfo(null, null);
		Singleton<MiracleTime>.Instance.OnTimeChangedAct += UpdateSignDate;
		MiracleEventCenter.Instance.Register<MiracleSignUpdateEvt>(UpdateItemInfo);
	}

	public void OnDisable()
	{
		CancelInvoke("SignData");
		Singleton<MiracleTime>.Instance.OnTimeChangedAct -= UpdateSignDate;
		MiracleEventCenter.Instance.Unregister<MiracleSignUpdateEvt>(UpdateItemInfo);
	}

	/// <summary>
	/// On first use it loads the tile prefab and builds the list in the load callback; later calls
	/// rebuild at once from the cached prefab. Neither parameter is read, so OnEnable can pass
	/// null.
	/// </summary>
	public void UpdateItemInfo(object o, MiracleSignUpdateEvt evt)
	{
		if (m_item == null)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_SignBG", MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) =>
		                                                       {
				m_item = asset as GameObject;
				SubUpdateItemInfo();
			});
		}
		else
		{
			SubUpdateItemInfo();
		}
	}

	/// <summary>
	/// Rebuilds every tile from scratch: it clears the grid, refreshes the tip, resets Y, then
	/// creates one tile per data entry, numbered from 1.
	/// </summary>
	public void SubUpdateItemInfo()
	{
		int i = 0;
		int day = 0;
		NGUITools.DestroyChildren(grid.transform);
		Tips();
		grid.transform.localPosition = new Vector3(grid.transform.localPosition.x, positionY, grid.transform.localPosition.z);

		// Splits the converted local date on '-' and parses the second field as an integer for the
		// title text.
		string[] curDate = Singleton<ToolHelper>.Instance.ConverToLocalDateTime(Singleton<MiracleTime>.Instance.CurServerTime).Split('-');
		lab_Date.text = Singleton<MiracleLanguageManager>.Instance.GetText(598, new object[]{int.Parse(curDate[1])});

		if (Singleton<MiracleWelfareMessage>.Instance.SignInfo != null)
		{
			lab_HaveSign.text = Singleton<MiracleLanguageManager>.Instance.GetText(597, new object[]{ Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes, Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes});
			for (int j = 0; j < Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count; j++)
			{
				// i counts tiles from 1 and becomes each tile's day number, its name suffix and
				// its date label.
				i = i + 1; 
				if (m_item != null)
				{
					GameObject tempItem = MiracleResourceManager.Instance.Instantiate(m_item, m_item.name);
					if (tempItem != null)
					{
						tempItem.SetActive(true);
						MiracleSignItemInfo item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleSignItemInfo>(tempItem);
						if (grid.transform.gameObject != null)
						{
							item.transform.parent = grid.transform;
							item.transform.localPosition = Vector3.zero;
							item.transform.localScale = Vector3.one;
							// Set before IsHaveRecieve, because that check compares this field and
							// not item.days.
							days = i;
							item.days = i;
							SignItem signItem = Singleton<MiracleWelfareMessage>.Instance.SignInfo.data[j];
							ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(signItem.itemId);
							Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, item.spt_Icon, 0);

							if (item.spt_Icon.transform.FindChild("UI_PetLock") != null)
							{
								item.spt_Icon.transform.FindChild("UI_PetLock").gameObject.SetActive(itemInfo.atlasType == 1);
							}
							item.spt_Icon.spriteName = itemInfo.icon;

							itemid = itemInfo.itemId;
							item.itemid = itemid;
							item.name = "Sign_" + itemid + "_" + i;
							item.lab_ItemNum.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(signItem.itemId, signItem.num);
							item.lab_Date.text = Singleton<MiracleLanguageManager>.Instance.GetText(601, new object[]{i});

							//品阶
							Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, item.m_Quality, null);
							IsHaveRecieve(item);

						}
					}
				}

			}
		}
		else
		{
			lab_HaveSign.text = Singleton<MiracleLanguageManager>.Instance.GetText(597, new object[]{0,0});
		}
		scroll.ResetPosition();
		grid.Reposition();
		if (Singleton<MiracleWelfareMessage>.Instance.SignInfo == null)
		{
			return;
		}
		#region 处理签到矫正数据

		// y is the number of rows of seven, rounded up, and day is the number of rows fully
		// signed. Example: 30 entries and 16 signs give y = 5 and day = 2; 5 - 2 = 3, so the grid
		// moves by 150*(5-3) + offset1 = 315. With 10 signs, day = 1 and 5 - 1 = 4, so the grid
		// moves by 150 + offset2 and the delayed re-layout starts.
		int y = 0;
		day = (int)Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes / 7;
		if(Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count %7==0)
		{	
			y = Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count / 7;
		}
		else
		{
			y = Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count / 7 + 1;
		}
		
		if(y-day<=3)
		{
			grid.transform.localPosition= new Vector3(grid.transform.localPosition.x,grid.transform.localPosition.y+150*(y-3) + offset1,grid.transform.localPosition.z);
		}
		else
		{
			grid.transform.localPosition= new Vector3(grid.transform.localPosition.x,grid.transform.localPosition.y+150*(day) + offset2,grid.transform.localPosition.z);
			StartCoroutine(ResetTablePos());
		}
		#endregion

	}
	/// <summary>
	/// Shows the parent welfare panel's sign tip when the last sign time falls on an earlier whole
	/// day (seconds divided by 86400) than server time, and hides it otherwise. Without a parent
	/// panel it does nothing.
	/// </summary>
	public void Tips()
	{
		MiracleWelfareMain welfareMain = gameObject.GetComponentInParent<MiracleWelfareMain>();
		if(welfareMain!=null)
		{
			if(Singleton<MiracleWelfareMessage>.Instance.SignInfo != null && Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTime/86400 < Singleton<MiracleTime>.Instance.CurServerTime/86400)
			{
				welfareMain.m_SignTips.gameObject.SetActive(true);
			}
			else
			{
				welfareMain.m_SignTips.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Stamps lastUpdateTime with server time if it is unset. If the stamp's month matches the
	/// current month, SignData is scheduled for midnight on the first of next month; otherwise it
	/// runs now. Example: at 14:30:20 on the 17th, adding one month and removing minutes, seconds
	/// and hours gives 00:00:00 on the 17th of next month, and subtracting 16 days gives the 1st.
	/// </summary>
	public void UpdateSignDate()
	{
		if (Singleton<MiracleWelfareMessage>.Instance.SignInfo != null)
		{
			if (Singleton<MiracleWelfareMessage>.Instance.SignInfo.lastUpdateTime == DateTime.MinValue)
			{
				Singleton<MiracleWelfareMessage>.Instance.SignInfo.lastUpdateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
			}
			var lasttime = Singleton<MiracleWelfareMessage>.Instance.SignInfo.lastUpdateTime;
			var curtime = Singleton<MiracleTime>.Instance.GetServerDateTime();
			if (lasttime.Month == curtime.Month)
			{
				var nextDate = curtime.AddMonths(1);
				nextDate = nextDate.AddMinutes(-nextDate.Minute);
				nextDate = nextDate.AddSeconds(-nextDate.Second);
				nextDate = nextDate.AddHours(-nextDate.Hour);
				nextDate = nextDate.AddDays(-nextDate.Day + 1);
				var t  = nextDate.Subtract(curtime);
				// Invoke waits in seconds, and the cast drops the fractional part of the delay.
				Invoke("SignData",(int)t.TotalSeconds);
			}
			else
			{
				SignData();
			}
		}
	}

	/// <summary>
	/// Stamps the update time first so the next UpdateSignDate sees the current month and only
	/// schedules. SignInfo must be non-null when this runs.
	/// </summary>
	public void SignData()
	{
		Singleton<MiracleWelfareMessage>.Instance.SignInfo.lastUpdateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
		CmdSignDataReq req = new CmdSignDataReq ();
		var data = Message<SignDataMessage>.Instance.GetData<CmdSignDataReq>(req);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Copies the response into the shared sign info when it exists, then publishes the sign-update
	/// event, which makes an enabled list redraw through UpdateItemInfo, plus a welfare-update
	/// event.
	/// </summary>
	public void SignRewardRes(NetMsg msg)
	{
		using (var ms = new MemoryStream(msg.data))
		{
			var temp  = ProtoBuf.Serializer.Deserialize<CmdSignRewardRes> (ms);
			if (Singleton<MiracleWelfareMessage>.Instance.SignInfo != null)
			{
				UpdateData(temp, Singleton<MiracleWelfareMessage>.Instance.SignInfo);
			}

			MiracleEventCenter.Instance.Publish<MiracleSignUpdateEvt>(null, new MiracleSignUpdateEvt());
			MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare> (null, new MiracleUpdateWelfare ());

		}
	}

	/// <summary>
	/// Copies only the fields the response marks as specified, so absent fields keep their earlier
	/// values.
	/// </summary>
	public void UpdateData(CmdSignRewardRes data, MiracleSignMessage message)
	{
		if (data.extraTimesSpecified)
			message.extraTimes = data.extraTimes;
		if (data.signTimeSpecified)
			message.signTime = data.signTime;
		if (data.signTimesSpecified)
			message.signTimes = data.signTimes;
	}
	public void IsHaveRecieve(MiracleSignItemInfo item)
	{
		IsHaveRecieveP(item);
	}
	/// <summary>
	/// Styles one tile using the field days, which the caller has set to this tile's number. Tiles
	/// at or below the sign count turn gray. The effect goes on the first tile when nothing is
	/// signed yet. It also goes on the tile just after the sign count when the last sign fell on an
	/// earlier server day and there are fewer signs than entries.
	/// </summary>
	public void IsHaveRecieveP(MiracleSignItemInfo item)
	{
		if(item!=null)
		{
			var lastSignDate = Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTime / 86400;//上次补签日
			var serverDate = Singleton<MiracleTime>.Instance.CurServerTime / 86400;//当前服务器日期
			var currSignTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes;//已领取签到次数
			var reqSignTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count; // 当月可补签次数
			var extraSginTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes;
			if(days <= currSignTimes)
			{
				item.SetState(MiracleSignItemInfo.State.Gray);
				return;
			}
			if(currSignTimes == 0  && days == 1)
			{
				if(item.spt_Icon.transform.gameObject != null)
				{
					AddEffect(item.spt_Icon.transform);
					return;
				}
			}
			else if(lastSignDate < serverDate && currSignTimes < reqSignTimes && days == currSignTimes+1)
			{
				if(item.spt_Icon.transform.gameObject != null)
				{
					AddEffect(item.spt_Icon.transform);
					return;
				}
			}
			else if(currSignTimes + extraSginTimes < reqSignTimes && extraSginTimes != 0 && days == currSignTimes + 1)
			{
				// In the extra-sign case the effect is withheld when the role was created this
				// month and either today, or so recently that creation day plus signs plus extra
				// signs exceeds today. Example: created on the 10th, 2 signs, 3 extra, today the
				// 14th: 15 > 14, so no effect.
				bool flag = false;
				System.DateTime time1 = new System.DateTime(1970,1,1,0,0,0);
			
				System.DateTime time = time1.AddSeconds(Singleton<MiracleHero>.Instance.OnLineHeroRole.createTime);
				System.DateTime time2 = time1.AddSeconds(Singleton<MiracleTime>.Instance.CurServerTime);
				if(time.Year == time2.Year && time.Month == time2.Month )
				{
					if(time.Day == time2.Day)
					{
						flag = true;
					}
					else if(time.Day+ currSignTimes + extraSginTimes > time2.Day)
					{
						flag = true;
					}
				}
				
				if(flag == false && item.spt_Icon.transform.gameObject != null)
				{
					AddEffect(item.spt_Icon.transform);
					return;
				}
			}

		}

	}

	/// <summary>
	/// Loads the effect prefab asynchronously, parents an instance under the given transform and
	/// records that transform in temp. All setup runs in the load callback, and the atlas is
	/// assigned later in its own callback.
	/// </summary>
	public void AddEffect(Transform parent)
	{
			GameObject particle  = null;
			MiracleResourceManager.Instance.LoadUIAssetBundle("effect",  MiracleEnumType.TargetType.UI, typeof(GameObject), (UnityEngine.Object asset) => {
				particle = asset as GameObject;
				if(particle!=null)
				{
					if(parent.gameObject != null)
					{
						var effect = Instantiate(particle, Vector3.zero, Quaternion.identity) as GameObject;
						if(effect != null)
						{
							effect.transform.parent = parent;
							temp = parent;
							UISprite sprite_Effect = effect.GetComponent<UISprite>();
							sprite_Effect.depth = 6;
							Singleton<MiracleAtlas>.Instance.GetUIAtlas("Liuguang", (UIAtlas atlas) =>
							         {
								sprite_Effect.atlas = atlas;
							});
							sprite_Effect.width =100;
							sprite_Effect.height =100;
							effect.name = "effect";
							effect.transform.localScale = Vector3.one;
							effect.transform.localPosition = Vector3.zero;
							effect.transform.localEulerAngles = Vector3.zero;
							// Sets layer 5 and render queue 3500 on each direct child's mesh or
							// particle material. Changing sharedMaterial affects every renderer
							// that shares that material.
							effect.layer =5;  
							// 修改粒子层级  
							for (int j = 0; j < effect.transform.childCount; j++)
							{  
								effect.transform.GetChild(j).gameObject.layer = 5;  
								if(effect.transform.GetChild(j).GetComponent<MeshRenderer>() != null )	
								{
									effect.transform.GetChild(j).GetComponent<MeshRenderer>().sharedMaterial.renderQueue = 3500;  
								}  
								if(effect.transform.GetChild(j).GetComponent<ParticleSystem>() != null  && effect.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial!=null)
								{  
									effect.transform.GetChild(j).GetComponent<ParticleSystem>().renderer.sharedMaterial.renderQueue = 3500;    
								}  
							}  
						}
					}

				}
				else
				{
					DebugUtil.LogError("未找到特效:UI_effect/icon/Fx_round1");
				}
			});
	
	}
	/// <summary>
	/// Needs temp set and a ParticleSystem somewhere under it, and changes only the layer of the
	/// first one found.
	/// </summary>
	public void ChangeEffectLayer(int layer)
	{
		GameObject particle = temp.GetComponentInChildren<ParticleSystem>().gameObject;
		particle.layer = layer;
	}

	public void DestroyEffect()
	{
		Singleton<ToolHelper>.Instance.DestroyTransChilds(temp);
	}

	/// <summary>
	/// Tap handler. It takes the day from the tapped tile when one is found, and otherwise keeps
	/// the field's value. If signs exist and today is unsigned, only the next day qualifies, and
	/// only while days is below entries - 1. If today is already signed and exactly one extra sign
	/// remains, the day equal to signs + extra qualifies; with more extra signs, the next day
	/// qualifies. If nothing was ever signed, only day 1 qualifies.
	/// </summary>
	public void SignInfo(GameObject go)
	{
		MiracleSignItemInfo tapped = go.GetComponentInParent<MiracleSignItemInfo>();
		if (tapped != null)
		{
			days = tapped.days;
		}
		//补签
		if(Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes != 0 )
		{	//如果今天还没签
			if(Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTime/86400 != Singleton<MiracleTime>.Instance.CurServerTime/86400)
			{
				if(days < Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count - 1 && days == Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes +1)
				{
					SignReq();
				}
			}
			else
			{	//如果今天已经签到了，判断是否有补签次数
				if(Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes != 0)
				{
					if(Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes <= 1 )
					{
						if(days == Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes + Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes)
						{
							SignReq();
						}
					}
					else
					{
						if(days == Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes + 1)
						{
							SignReq();
						}
					}
				}

			}
		}
		else   //从来没签过到
		{
			if(days == 1)
			{
				SignReq();
			}
		}
	}

	
	/// <summary>
	/// Reserves one bag slot when the last built tile's item has a non-zero color. The reward is
	/// sent only if the bag item count plus that slot stays within bag size; otherwise an error tip
	/// opens. Example: 49 items, size 50 and count 1 give 50 &lt;= 50, so the reward is sent.
	/// </summary>
	public void SignReq()
	{
		var count = 0;
		ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
		if(info != null )
		{
			if(info.color!=0)
			{
				count = 1;
			}
			else
			{
				count = 0;
			}
		}
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic.Count + count <= Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.size)
		{
			SendSignReward();
		}
		else
		{
			 MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5043), true);
		}
	}
	
	/// <summary>
	/// Sends a reward request with no fields set on it here.
	/// </summary>
	public static void SendSignReward()
	{
		CmdSignRewardReq req = new CmdSignRewardReq();
		var data  = Message<SignRewardMessage>.Instance.GetData<CmdSignRewardReq> (req);
		NetClient.Instance.SendData (data, true);
	}
}
