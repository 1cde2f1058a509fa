/*
 * A single calendar tile. It finds its child widgets once, and a click on its item frame checks
 * the shared sign info. It sends a sign reward request when the tile is day 1 with nothing signed,
 * the next unsigned day after a new server day, or a make-up day the extra count allows. SetState
 * swaps the icon and frame between normal and gray atlases and toggles the claimed marker. The
 * creating list sets days and itemid on the tile.
 */
using UnityEngine;
using System;
using Proto;
using Net;

public class MiracleSignItemInfo : MonoBehaviour {

	public int days;

	public int itemid;

	private bool init;
	public UILabel lab_Date;
	public UISprite spt_Icon;
	public UISprite sprite_IsGet;
	public UISprite m_Quality;
	public UISprite UI_ItemFrame;
	public UILabel lab_ItemNum;

	public GameObject m_item;
	public static MiracleSignItemInfo m_lastSelect;


	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		if (init) return;
		init = true;
		UI_ItemFrame= gameObject.GetComponent<UISprite>();
		m_item = transform.FindChild("UI_ItemFrame").gameObject;
		lab_Date = transform.FindChild("Label_Date").gameObject.GetComponent<UILabel>();
		spt_Icon = transform.FindChild("UI_ItemFrame/UI_ICON").gameObject.GetComponent<UISprite>();
		m_Quality = transform.FindChild("UI_ItemFrame/UI_QualityMark").GetComponent<UISprite>();
		lab_ItemNum = transform.FindChild("UI_ItemFrame/Num_Quantity").gameObject.GetComponent<UILabel>();
		sprite_IsGet = transform.FindChild("UI_ItemFrame/Sprite_isGet").gameObject.GetComponent<UISprite>();
		sprite_IsGet.gameObject.SetActive(false);
	}

	public void Start()
	{
		// The click is bound in Start, after Awake's Init has found m_item.
		UIEventListener.Get(m_item).onClick = SignInfo;
	}

	/// <summary>
	/// Uses the same conditions as the list's effect rule, so clicking the highlighted tile sends
	/// the request. In the extra-sign case it logs and returns without sending when the role was
	/// created this month, either today or too recently. Example: created on the 10th, 2 signs, 3
	/// extra, today the 14th: 15 &gt; 14, so nothing is sent.
	/// </summary>
	public void SignInfoP(GameObject go)
	{
		//补签
		var lastSignDate = Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTime / 86400;//上次补签日
		var serverDate = Singleton<MiracleTime>.Instance.CurServerTime / 86400;//当前服务器日期
		var currSignTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTimes;//已领取签到次数
		var reqSignTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.data.Count; // 当月可补签次数
		var extraSginTimes = Singleton<MiracleWelfareMessage>.Instance.SignInfo.extraTimes;
		if (days <= currSignTimes) 
		{
			return;
		}
		if (currSignTimes == 0 && days == 1) 
		{
			SignReq();
		}
		else if (lastSignDate < serverDate && currSignTimes < reqSignTimes && days == currSignTimes + 1)
		{
			SignReq();
		}
		else if (currSignTimes + extraSginTimes < reqSignTimes && extraSginTimes != 0 && days == currSignTimes + 1)
		{
			System.DateTime time1 = new System.DateTime(1970,1,1,0,0,0);
			System.DateTime time = time1.AddSeconds(Singleton<MiracleHero>.Instance.OnLineHeroRole.createTime);
			System.DateTime time2 = time1.AddSeconds(Singleton<MiracleTime>.Instance.CurServerTime);
			if(time.Year == time2.Year && time.Month == time2.Month )
			{
				if(time.Day == time2.Day)
				{
					DebugUtil.LogError("新建角色的当天不能补签");
					return;
				}
				else if(time.Day+ currSignTimes + extraSginTimes > time2.Day)
				{
					DebugUtil.LogError("没有可补签日期");
					return;
				}
			}
			SignReq();
		}
	}

	public void SignInfo(GameObject go)
	{
		SignInfoP(go);
	}

	public void SignReq()
	{
		CmdSignRewardReq req = new CmdSignRewardReq();
		var data  = Message<SignRewardMessage>.Instance.GetData<CmdSignRewardReq> (req);
		NetClient.Instance.SendData (data, true);
	}
	
	public enum State
	{
		Nomal,
		Gray
	}

	/// <summary>
	/// Nomal grays the date label and swaps in normal atlases. Gray swaps in gray atlases, shows
	/// the claimed marker, whitens the date and hides the quality mark for items whose color is 1.
	/// </summary>
	public void SetState(State state)
	{
		switch(state)
		{
		case State.Nomal:
			lab_Date.color= Color.gray;
			spt_Icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(spt_Icon.atlas);
			UI_ItemFrame.atlas =Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(UI_ItemFrame.atlas);
			sprite_IsGet.gameObject.SetActive(false);
			m_Quality.gameObject.SetActive(true);
			spt_Icon.gameObject.SetActive(true);
			lab_ItemNum.gameObject.SetActive(true);
			break;
		case State.Gray:
			spt_Icon.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(spt_Icon.atlas);
			UI_ItemFrame.atlas =Singleton<ToolHelper>.Instance.ReplaceAtlasGray(UI_ItemFrame.atlas);
			m_Quality.gameObject.SetActive(true);
			spt_Icon.gameObject.SetActive(true);
			lab_ItemNum.gameObject.SetActive(true);
			sprite_IsGet.gameObject.SetActive(true);
			lab_Date.color= Color.white;

			ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemid);
			if(itemInfo != null && itemInfo.color== 1)
			{
				m_Quality.gameObject.SetActive(false);
			}
			break;
		default:
			break;
         }
    }
}
