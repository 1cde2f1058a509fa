/*
 * Shows a reward box for one of three kinds of finished activity (team instance, melee instance,
 * event instance) and lets the player claim it. Each SetData overload first runs Init and
 * ResetData, then gathers the rewards into a dictionary of item id to count, and passes it to
 * SetItemDic to fill the six fixed item slots. The overload also puts its own handler on Btn_Go,
 * which closes the box and sends the matching claim request. The last overload's target
 * (m_TeamInstance or message) stays stored in a field until that click or the next ResetData.
 */
using System;
using System.Collections.Generic;
using Net;
using Proto;
using UnityEngine;
using Object = UnityEngine.Object;

public class MiracleUICompensationItem : MonoBehaviour
{
	/// <summary>
	/// Guard flag that makes Init run once, because Init adds UIButton components and click
	/// delegates that would pile up if it ran again.
	/// </summary>
	public bool isInit;
	public GameObject Btn_Go;
	public UILabel Label_EventName;
	public UIGrid itemGrid;

	/// <summary>
	/// Always holds the six slots built in Init, in child order Item01 to Item06; SetItemDic never
	/// shows more than this many rewards.
	/// </summary>
	public List<MiracleItemInfoComponent> itemList = new List<MiracleItemInfoComponent>();

	public TeamInstance m_TeamInstance;
	
	public MiracleEventInstance message;

	public void Awake()
	{
		Init();
	}

	public void Init()
	{
		if (isInit) return;
		isInit = true;

		Transform mMiracleUICompensationItem = transform;
		// i + 1 gives the child names Item01 to Item06.
		for (int i = 0; i < 6; i++)
		{
			var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(mMiracleUICompensationItem.FindChild("ItemList/Grid/Item0" + (i + 1)).gameObject);
			// The three child objects are renamed before item.Init() runs on the slot.
			var icon = item.transform.FindChild("ICON");
			icon.name = "UI_ICON";
			item.transform.FindChild("Quality").name = "UI_Quality";
			item.transform.FindChild("Label").name = "Label_value";

			var onClick_Icon = new EventDelegate(item, "OnClick_Icon");

			// Passes the icon itself as the argument that OnClick_Icon receives when the icon is
			// clicked.
			onClick_Icon.parameters[0] = new EventDelegate.Parameter(icon);

			EventDelegate.Add(icon.gameObject.AddComponent<UIButton>().onClick, onClick_Icon);

			item.Init();
			item.isCloseMask = true;
			// Slots start hidden; SetItemDic fills the used ones and hides the rest.
			item.gameObject.SetActive(false);
			itemList.Add(item);
		}
		itemGrid = mMiracleUICompensationItem.FindChild("ItemList/Grid").gameObject.GetComponent<UIGrid>();
		Label_EventName = mMiracleUICompensationItem.FindChild("Label_EventName").GetComponent<UILabel>();
		Btn_Go = mMiracleUICompensationItem.FindChild("Btn_Go").gameObject;
		var bg = mMiracleUICompensationItem.FindChild("BG").gameObject;
		var onClick = new EventDelegate(this, "OnClick_BG");
		onClick.parameters[0] = new EventDelegate.Parameter(bg);
		// A click on the background closes the box, the same way Btn_Go does.
		EventDelegate.Add(bg.AddComponent<UIButton>().onClick, onClick);
	}

	/// <summary>
	/// Clears the claim target and the Btn_Go handler, so a click can never claim for data from an
	/// earlier SetData call. Each SetData overload calls this before it sets the new values.
	/// </summary>
	public void ResetData()
	{
		Init();
		message = null;
		m_TeamInstance = null;
		UIEventListener.Get(Btn_Go).onClick = null;
	}

	public void OnClick_BG(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}

	public void OnClick_Btn_Go(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
	}

	/// <summary>
	/// Fills slots in the dictionary's enumeration order, skips key 0, and drops entries once all
	/// six slots are used. For example {0:5, 101:3, 202:1} puts 101 x3 in slot 0 and 202 x1 in slot
	/// 1, and hides slots 2 to 5.
	/// </summary>
	public void SetItemDic(Dictionary<int, int> needShowItemDic)
	{
		var index = 0;
		foreach (var pair in needShowItemDic)
		{
			var key = pair.Key;
			var value = pair.Value;
			if (key != 0)
			{
				if (index < itemList.Count)
				{
					itemList[index].SetDataItem(key, value, true);
					index++;
				}
			}
		}

		// Hides every slot left over from a previous, longer reward list.
		for (int i = index; i < itemList.Count; i++)
		{
			itemList[i].Hide();
		}

		if (itemGrid.transform.childCount > 0)
		{
			itemGrid.Reposition();
		}
	}

	public void SetData(TeamInstance evt)
	{
		Init();
		ResetData();
		m_TeamInstance = evt;
		var needShowItemDic = new Dictionary<int, int>();
		var info = InfoMgr<TeamInstanceInfo>.Instance.GetInfo(evt.insInfoId);
		Label_EventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);

		// Experience and money are shown as ordinary items, through the ToolHelper item ids, and
		// their values are cast to int.
		if (evt.exp > 0)
		{
			var itemId = Singleton<ToolHelper>.Instance.expItemId;
			Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemId, (int) evt.exp);
		}
		if (evt.money > 0)
		{
			var itemId = Singleton<ToolHelper>.Instance.coinItemId;
			Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemId, (int)evt.money);
		}

		if (evt.item.Count>0)
		{
			for (int i = 0; i < evt.item.Count; i++)
			{
				var itemInfo = evt.item[i];
				Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemInfo.infoId, (int)itemInfo.count);
			}
		}

		SetItemDic(needShowItemDic);
		// Set last, after ResetData has cleared the earlier handler.
		UIEventListener.Get(Btn_Go).onClick = OnClick_Btn_TeamInstancee;
	}

	public void SetData(InstanceType instanceType)
	{
		Init();
		ResetData();
		var needShowItemDic = new Dictionary<int, int>();
		// Only the melee type is handled. Any other type logs an error and leaves the title text
		// unchanged and Btn_Go with no handler. SetItemDic then gets an empty dictionary and hides
		// all six slots.
		if (instanceType == InstanceType.InstanceType_Melee)
		{
			// The melee name comes from MeleeInstanceInfo entry 1.
			var info = InfoMgr<MeleeInstanceInfo>.Instance.GetInfo(1);
			Label_EventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
			// A reward is added only when it exists, has a nonzero item id and a positive count,
			// and its id is found in ItemInfo. The kill and survive rewards below follow the same
			// rule.
			if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId != 0 && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num > 0)
			{
				var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);

				if (itemInfo != null)
				{
					Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemInfo.itemId, Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.num);
				}
				else
				{
					DebugUtil.LogError("successReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.successReward.itemId);
				}
			}

			if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId != 0 && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num > 0)
			{
				var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
				if (itemInfo != null)
				{
					Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemInfo.itemId, Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.num);
				}
				else
				{
					DebugUtil.LogError("killReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.killReward.itemId);
				}
			}

			if (Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward != null && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId != 0 && Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num > 0)
			{
				var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
				if (itemInfo != null)
				{
					Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemInfo.itemId, Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.num);
				}
				else
				{
					DebugUtil.LogError("surviveReward未找到道具ID:" + Singleton<MiracleMeleeInstanceMessage>.Instance.dataNtf.surviveReward.itemId);
				}
			}
			UIEventListener.Get(Btn_Go).onClick = OnClick_Btn_GoInstanceType;
		}
		else
		{
			DebugUtil.LogError("未定制的补偿：" + instanceType);
		}
		SetItemDic(needShowItemDic);
	}

	public void SetData(MiracleEventInstance message)
	{
		Init();
		ResetData();

		this.message = message;
		var info = InfoMgr<MiracleEventInfo>.Instance.GetInfo(message.id);
		Label_EventName.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);

		var isVipReward = message.vipDoule; //VIP领取双倍，
		// A VIP double claim sets ratio to 2. It multiplies the base gold and the boss or normal
		// reward counts.
		var ratio = isVipReward ? 2 : 1;

		var needShowItemDic = new Dictionary<int, int>();
		var exp = 0; //狩猎之巢副本的评价经验系数
		var gold = 0; //狩猎之巢副本的评价金币系数
		var scoreExp = 0; //狩猎分数奖励经验
		var scoreGold = 0; //狩猎分数奖励金币
		// Rank ratios are in units of 1/10000, so the default of 10000 leaves the value unchanged
		// when the event has no rank result or no RankRatio entry is found.
		var expBonus = 10000f; //改革后狩猎之巢副本的评价经验系数
		var goldBonus = 10000f; //改革后狩猎之巢副本的评价金币系数
		long expParam = 0;

		if (info.hasRankResult != 0)
		{
			var info1 = InfoMgr<RankRatio>.Instance.GetInfo(message.evaluation);
			if (info1 != null)
			{
				expBonus = info1.expRadio;
				goldBonus = info1.goldRadio;
			}
		}
		// expParam stays 0 when the hero's level has no LevelInfo entry, and then both experience
		// terms come out 0.
		var info2 = InfoMgr<LevelInfo>.Instance.GetInfo((int) Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
		if (info2 != null)
		{
			expParam = info2.expStandard;
		}
		// Caps the score at scoremax before it is used in the final score rewards.
		var score = message.score > info.scoremax ? info.scoremax : message.score;

		// Worked example: info.exp 5000, expParam 2000 and expBonus 10000 give 5000 * 0.0001 *
		// 2000 * 1 = 1000 experience. Gold with coin 300, goldBonus 15000 and ratio 2 is 300 * 1.5
		// * 2 = 900.
		exp = (int) (info.exp * 0.0001f * expParam * expBonus / 10000);
		gold = (int) (info.coin * goldBonus / 10000f * ratio);
		scoreExp = info.scoreexp * message.score * ratio;
		scoreGold = info.scorecoin * message.score * ratio;

		// These two assignments replace the ones just above. The totals therefore use the capped
		// score, and ratio doubles neither score term. Score experience scales with the level's
		// expStandard the same way base experience does.
		scoreGold = info.scorecoin*score;
		scoreExp = (int) (info.scoreexp * score * 0.0001f * expParam);

		var totalExp = exp + scoreExp;
		var totalCoin = gold + scoreGold;

		// Zero or negative totals add no experience or coin slot.
		if (totalExp > 0)
		{
			var itemId = Singleton<ToolHelper>.Instance.expItemId;
			Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemId, totalExp);
		}
		if (totalCoin > 0)
		{
			var itemId = Singleton<ToolHelper>.Instance.coinItemId;
			Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, itemId, totalCoin);
		}

		var itemIdAndNumList = message.rewarditem;
		for (int i = 0, iMax = itemIdAndNumList.Count; i < iMax; i++)
		{
			var item = itemIdAndNumList[i];
            Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, item.infoId, (int)item.count);
		}

		// Picks one extra reward. If the player did damage and is damage rank 1, the boss reward
		// is added, but only when bossRewardId is nonzero. Any other damage rank, no damage, or no
		// event result adds the normal reward.
		if (Singleton<MiracleEventMessage>.Instance.EventResult != null)
		{
			if (Singleton<MiracleEventMessage>.Instance.EventResult.dmg != 0)
			{
				if (Singleton<MiracleEventMessage>.Instance.EventResult.dmgRank == 1)
				{
					if (info.bossRewardId != 0)
					{
						Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, info.bossRewardId, info.bossRewardNum*ratio);
					}
				}
				else
				{
					Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, info.noramlRewardId, info.noramlRewardNum*ratio);
				}
			}
			else
			{
				Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, info.noramlRewardId, info.noramlRewardNum*ratio);
			}
		}
		else
		{
			Singleton<ToolHelper>.Instance.AddItemDic(needShowItemDic, info.noramlRewardId, info.noramlRewardNum*ratio);
		}

		SetItemDic(needShowItemDic);

		UIEventListener.Get(Btn_Go).onClick = OnClick_Btn_GoEventInstance;
	}

	/// <summary>
	/// Closes the box first. The claim request is sent only if team data was set and not cleared
	/// since.
	/// </summary>
	public void OnClick_Btn_TeamInstancee(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
		if (m_TeamInstance != null)
		{
			SendCmdTeamInstanceGetRewardReq(m_TeamInstance.insInfoId);
		}
	}

	public void SendCmdTeamInstanceGetRewardReq(int insInfoId)
	{
		var cmd = new CmdTeamInstanceGetRewardReq();
		cmd.insInfoId = insInfoId;

		var data = Message<TeamInstanceGetRewardReq>.Instance.GetData(cmd);
		// Serializes the command through the Message wrapper and hands it to the network client
		// with the flag set to true. The other two send methods do the same.
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Claims by the event's id. It does nothing beyond closing the box if message was cleared.
	/// </summary>
	public void OnClick_Btn_GoEventInstance(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
		if (message != null)
		{
			SendCmdActivityInstanceRewardReq(message.id);
		}
	}

	public void SendCmdActivityInstanceRewardReq(int infoId)
	{
		var cmd = new CmdActivityInstanceRewardReq();
		cmd.infoId = infoId;

		var data = Message<EventReward>.Instance.GetData(cmd);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Sends without any instance data, because the melee claim command is built with no fields
	/// set.
	/// </summary>
	public void OnClick_Btn_GoInstanceType(GameObject go)
	{
		MiracleUIManager.Instance.CloseItemBox();
		SendCmdMeleeInstanceRewardGetReq();
	}

	public void SendCmdMeleeInstanceRewardGetReq()
	{
		var cmd = new CmdMeleeInstanceRewardGetReq();

		var data = Message<MeleeInstanceRewardGetReqMessage>.Instance.GetData(cmd);
		NetClient.Instance.SendData(data, true);
	}
}
