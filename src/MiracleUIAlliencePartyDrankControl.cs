/*
 * Runs the alliance party drinking UI, which has two options. Index 0 is the common option, paid
 * in coin; index 1 is the advanced option, paid in ticket. Init reads config rows 1 and 2 of
 * GuildPartyToastInfo into the cost, reward and toast arrays, and finds the drink panel, the quiz
 * reward panel and the open button. ShowDrankMenu fills in costs, affordability, experience and
 * remaining uses. OnClickDrank then sends the request or first opens an exchange box for the
 * shortfall. While the component is enabled, a once-a-second check shows the open button only when
 * both panels are hidden, server time is inside a fixed window and the party state is QuizeEnd.
 */
using System;
using UnityEngine;

public class MiracleUIAlliencePartyDrankControl : MonoBehaviour
{
	private bool haveInit = false;
	public GameObject openDrankBtn;
	private GameObject drankObj;
	private UILabel[] expLabStr;
	private UILabel[] costLabStr;
	private UILabel lastTimeLab;
	/// <summary>
	/// Affordability flags written by ShowDrankMenu and read by OnClickDrank, so they reflect
	/// balances at the time the menu was last shown.
	/// </summary>
	private  bool[] isEnoughStr=new bool[2];
	//请求间隔
	float lastClickTime = 0;

	/// <summary>
	/// In costStr, rewardStr and toastStr, slot 0 holds config row 1 and slot 1 holds config row 2.
	/// </summary>
	int[] costStr;
	int[] rewardStr;
	private UILabel rewardCrystalLab;

	GuildPartyToastInfo[] toastStr;

	private GameObject ansRewardObj;
	private UILabel ansExpLab;
	private UISprite[] rewardItemIconStr;
	private UISprite[] rewardItemIconBgStr;
	private UILabel[] rewardItemCountStr;

	/// <summary>
	/// Inclusive window bounds, in seconds since midnight of server time, checked by ShowDrankBtn.
	/// </summary>
	private int[] canDrankTicket=new int[2];

	public void Init()
	{
		haveInit = true;

		Transform selfTransform = this.transform;
		drankObj = selfTransform.Find("Option").gameObject;
		expLabStr = new UILabel[2];
		expLabStr[0] = selfTransform.Find("Option/Option_Common/RewardFrame/Label").GetComponent<UILabel>();
		expLabStr[1] = selfTransform.Find("Option/Option_Advanced/RewardFrame/Label").GetComponent<UILabel>();
		costLabStr = new UILabel[2];
		costLabStr[0] = selfTransform.Find("Option/Option_Common/1/Label").GetComponent<UILabel>();
		costLabStr[1] = selfTransform.Find("Option/Option_Advanced/2/Label").GetComponent<UILabel>();
        rewardCrystalLab = selfTransform.Find("Option/Option_Advanced/RewardFrame01/Label").GetComponent<UILabel>();
		lastTimeLab = selfTransform.Find("Option/BG/Label_Tips02/Time").GetComponent<UILabel>();

		UIEventListener.Get(selfTransform.Find("Option/BG/Btn_Close").gameObject).onClick = OnClickHiden;
		UIEventListener.Get(selfTransform.Find("Option/Option_Common/1").gameObject).onClick = OnClickDrank;
		// Both option buttons share one handler, and OnClickDrank tells them apart by the object
		// name "2".
		UIEventListener.Get(selfTransform.Find("Option/Option_Advanced/2").gameObject).onClick = OnClickDrank;

		costStr = new int[2];
		rewardStr = new int[2];
		toastStr = new GuildPartyToastInfo[2];
		GuildPartyToastInfo  baseInfo = InfoMgr<GuildPartyToastInfo>.Instance.GetInfo(1);
		GuildPartyToastInfo vipInfo = InfoMgr<GuildPartyToastInfo>.Instance.GetInfo(2);

		costStr[0] = baseInfo.moneyValue;
		costStr[1] = vipInfo.moneyValue;

		// The advanced option's crystal reward label is set once here and is not refreshed later.
		rewardCrystalLab.text = vipInfo.prizeMoneyValue.ToString();

		rewardStr[0] = baseInfo.dropId;
		rewardStr[1] = vipInfo.dropId;

		toastStr[0] = baseInfo;
		toastStr[1] = vipInfo;

		ansRewardObj = selfTransform.Find("GoToReception").gameObject;
		ansExpLab = selfTransform.Find ("GoToReception/Reward/Sum_Exp").GetComponent<UILabel>();
		rewardItemIconStr = new UISprite[4];
		rewardItemIconBgStr = new UISprite[4];
		rewardItemCountStr = new UILabel[4];
		// Four reward slots, named 1 to 4 under RewardItemGrid. Each slot's icon parent also holds
		// the count label and the quality sprite.
		for (int i = 0; i < 4; ++i)
		{
			rewardItemIconStr[i] = selfTransform.Find("GoToReception/Reward/RewardItemGrid/"+(i+1)+"/UI_ICON").GetComponent<UISprite>();
			rewardItemCountStr[i] = rewardItemIconStr[i].transform.parent.transform.Find("Label_value").GetComponent<UILabel>();
			rewardItemIconBgStr[i] = rewardItemIconStr[i].transform.parent.transform.Find("UI_Quality").GetComponent<UISprite>();
		}
		UIEventListener.Get (selfTransform.Find ("GoToReception/UI_Btn_Get").gameObject).onClick = OnClickGoDrank;
		canDrankTicket[0] = 70800;
		canDrankTicket[1] = 70980;

		// Replaces any value assigned to the public field in the inspector with the child button.
		openDrankBtn = selfTransform.Find("UI_AllianceDrinkBtn").gameObject;
		UIEventListener.Get (openDrankBtn).onClick = OnClickOpenDrankMenu;
	}

	public void ShowDrankMenu()
	{
		if(!haveInit)
			Init();
		drankObj.SetActive(true);
	    ansRewardObj.SetActive(false);

		// The coin cost goes through ComMaxCoinExp formatting, while the ticket cost is shown as a
		// plain number.
		costLabStr[0].text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.coinItemId, costStr[0]);
		costLabStr[1].text = costStr[1].ToString();
		isEnoughStr[0] = (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin>=costStr[0];
		isEnoughStr[1] = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket>=(uint)costStr[1];
		costLabStr[0].color = isEnoughStr[0] ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
		costLabStr[1].color = isEnoughStr[1] ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
		LevelInfo info = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		// Experience is floor(expStandard × expMul / 10000); for example, expStandard 20000 with
		// expMul 5000 gives 10000.
		expLabStr[0].text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Mathf.FloorToInt(info.expStandard * 0.0001f * toastStr[0].expMul));
		expLabStr[1].text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId, Mathf.FloorToInt(info.expStandard * 0.0001f * toastStr[1].expMul));
		// Remaining uses are the sum of both maximums minus curDrankTimes; for example, 3 + 2 with
		// 1 used shows "4/5".
		int  maxDarnkTime = Singleton<MiracleAllienceData>.Instance.PartyDrankMaxTime+Singleton<MiracleAllienceData>.Instance.PartyVipDrankMaxTime;
		lastTimeLab.text =(maxDarnkTime - Singleton<MiracleAllienceData>.Instance.curDrankTimes).ToString()+"/"+maxDarnkTime.ToString();
	}

	public void OnClickDrank(GameObject go)
	{
		// A click within 0.5 s of the last accepted one is rejected with a tip.
		if (Time.realtimeSinceStartup - lastClickTime < 0.5f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510));
			return;
		}
		lastClickTime = Time.realtimeSinceStartup;
		DebugUtil.Log("OnClickDrank " + go.name);
		int type = 1;
		if(go.name.Equals ("2"))
		{
			type = 2;
		}

		if (type == 1)
		{
			if (!isEnoughStr[0])
			{
				// If coin has risen to the cost since the menu was shown, need is not positive and
				// the method returns without sending anything.
				int need = costStr[0] - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin;
				if(need<=0)
				{
					DebugUtil.LogError("money is enough");
					return;
				}
				DebugUtil.Log("//金币不足");
				// Opens the exchange box for the shortfall; its callback sends the same drink
				// request after the exchange.
				Singleton<MiracleShopData>.Instance.OpenExChangeBox(need, 1, () =>
				                                                   {
					Singleton<MiracleAllienceData>.Instance.SendDrankMsg(type);
				});
				return;
			}
		}
		else if(type == 2)
		{
			if(!isEnoughStr[1]){
				int need = costStr[1] - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
				if(need<=0)
				{
					DebugUtil.LogError("ticket is enough");
					return;
				}
				DebugUtil.Log("//ticket不足");
				Singleton<MiracleShopData>.Instance.OpenExChangeBox(need, 3, () =>
				                                                   {
					Singleton<MiracleAllienceData>.Instance.SendDrankMsg(type);
				});
				return;
			}
		}
		// Reached only when the chosen option was affordable when the menu was last shown.
		Singleton<MiracleAllienceData>.Instance.SendDrankMsg(type);
	}
	
	public void OnClickHiden(GameObject go)
	{
		ControlDrankMenuShow(false);
	}
	public  bool ShowDrankBtn
	{
		get
		{
			DateTime timeOfApplyDate = Singleton<MiracleTime>.Instance.GetServerDateTime();
			// Seconds since midnight of server time; for example, 10:00:30 gives 36030.
			int momentTempSec = timeOfApplyDate.Hour * 60*60 + timeOfApplyDate.Minute*60 + timeOfApplyDate.Second;
			// The button shows only when the drink and reward panels are both hidden, the time is
			// inside canDrankTicket's window, and the party state is QuizeEnd.
			return 	(!drankObj.activeSelf
			         &&!ansRewardObj.activeSelf
			         &&momentTempSec>=canDrankTicket[0]
			         &&momentTempSec<=canDrankTicket[1]
			         &&Singleton<MiracleAllienceData>.Instance.GetPartyState()==GuildPartyState.GuildPartyState_QuizeEnd);

		}

	}

	private  void UpdateDranBtnState()
	{
		ControlGameObjShow(openDrankBtn,ShowDrankBtn);
	}



	public  void ControlDrankMenuShow(bool isShow)
	{
		// Shows or hides both panels together, then immediately re-evaluates the open button.
		ControlGameObjShow(drankObj,isShow);
		ControlGameObjShow(ansRewardObj,isShow);
		UpdateDranBtnState();
	}

	public  void ControlGameObjShow(GameObject go,bool isShow)
	{
		// Calls SetActive only when the state actually changes.
		if(go.activeSelf!=isShow)
		{
			go.SetActive(isShow);
		}
	}

	public void ShowAnsRewardMenu(int[] itemIdStr, int[] itemCountStr)
	{
		if (!haveInit)
		{
			Init();
		}
		drankObj.SetActive(false);
		ansRewardObj.SetActive(true);

		// Slots past the end of itemIdStr, or every slot when it is null, are hidden. itemCountStr
		// is read with the same index, so it must be at least as long as the ids used.
		for (int i = 0; i < 4; ++i)
		{
			if (i < 4)
			{
				if (itemIdStr != null && i < itemIdStr.Length)
				{
					rewardItemIconStr[i].transform.parent.gameObject.SetActive(true);
					ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(itemIdStr[i]);
					rewardItemIconStr[i].spriteName = item.icon;
					rewardItemCountStr[i].text = itemCountStr[i].ToString();
					Singleton<ToolHelper>.Instance.SetItemStaticQulity(item.color, rewardItemIconBgStr[i], null);
				}
				else
				{
					rewardItemIconStr[i].transform.parent.gameObject.SetActive(false);
				}
			}
		}
		// The total shown is myQuizTotalExp from the shared alliance data.
		ansExpLab.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(Singleton<ToolHelper>.Instance.expItemId,Singleton<MiracleAllienceData>.Instance.myQuizTotalExp);
	}

	public void OnClickGoDrank(GameObject go)
	{
		// Shows the drink menu only while isInStory is true; otherwise it shows a tip and closes
		// the drink control through GameUI.
		if(Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
		{
			ShowDrankMenu();
		}
		else
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5511));
			MiracleGameManager.Instance.GameUI.CloseDrankControl();
		}
	}

	/// <summary>
	/// Cancels any running repeat before starting a new one, so the button check runs once a
	/// second, starting after one second, without duplicates.
	/// </summary>
	public void OnEnable(){
		if(IsInvoking ("UpdateDranBtnState"))
		{
			CancelInvoke ("UpdateDranBtnState");
		}
		InvokeRepeating("UpdateDranBtnState",1f,1f);
	}
	
	/// <summary>
	/// Stops the button check while the component is disabled.
	/// </summary>
	public void OnDisable(){
		if(IsInvoking ("UpdateDranBtnState"))
		{
			CancelInvoke ("UpdateDranBtnState");
		}
	}

	public void OnClickOpenDrankMenu(GameObject go)
	{
		ShowDrankMenu();
	}

}
