/*
 * Renders one story instance, either as a list entry (SetItemUI) or as a detail panel
 * (SetDetailUI), and handles its start and sweep buttons. Both views look up the server record for
 * item.id in MiracleInstanceMessage.InstanceStartInfo. Pass counts only count when the last pass
 * falls on the current day. The start path may send a temporary team leave before the enter
 * request, and the sweep path sends its own request. Both paths are guarded by the hero's level
 * and the remaining daily attempts.
 */
using Net;
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUISingleInstanceInfo : MonoBehaviour
{
	public const int highBestResult = 4;
	/// <summary>
	/// These public fields are used by the methods below only through item and isDetail.
	/// </summary>
	public int index;
	public bool isDetail = false;
	/// <summary>
	/// Must be assigned before SetItemUI, SetDetailUI or a button click, because every method below
	/// reads item.id.
	/// </summary>
	public StoryInstanceInfo item;
	public MiracleInstance serverData;

	public void SetItemUI(MiracleUISingleInstance ui)
	{
		this.serverData = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find((MiracleInstance a) => a.id == this.item.id);
		StoryInstancePassResult storyInstancePassResult = StoryInstancePassResult.StoryInstancePassResult_None;
		int passTimes = 0;
		if (this.serverData != null)
		{
			storyInstancePassResult = (StoryInstancePassResult)this.serverData.bestResult;
			if (Singleton<MiracleTime>.Instance.IsSameDay(this.serverData.lastPassTime))
			{
				// Passes from an earlier day are treated as zero used attempts.
				passTimes = (int)this.serverData.passTimes;
			}
		}
		int needLevel = 0;
		StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(this.item.id);
		if (info == null)
		{
			return;
		}
		// A hero below the configured level gets needLevel set, which locks the entry further
		// down.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < info.needLevel)
		{
			needLevel = info.needLevel;
			if (info.preStory != 0)
			{
				InfoMgr<StoryInstanceInfo>.Instance.GetInfo(info.preStory);
			}
		}
		// If the hero meets the level but the prerequisite story is missing from
		// InstanceDifficultyUn, needLevel takes the configured level, and that value is what
		// decides the lock.
		if (needLevel == 0 && info.preStory != 0 && Singleton<MiracleInstanceMessage>.Instance.InstanceDifficultyUn.IndexOf(info.preStory) == -1)
		{
			InfoMgr<StoryInstanceInfo>.Instance.GetInfo(info.preStory);
			needLevel = info.needLevel;
		}
		bool unlocked = true;
		if (needLevel > 0)
		{
			unlocked = false;
		}
		UITexture iconTexture = base.transform.FindChild("Sprite_Icon").GetComponent<UITexture>();
		iconTexture.mainTexture = null;
		// The icon texture is cleared first and then requested again with the lock flag, so a
		// reused entry does not briefly show the previous icon.
		Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleResourceTexture>(iconTexture.gameObject).SetData(MiracleEnumType.TargetType.TEXTURE, this.item.icon, unlocked);
		base.transform.FindChild("Label_InstanceName").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(info.namelanID, new object[0]);
		UILabel timesLabel = base.transform.FindChild("Label_CiShu").GetComponent<UILabel>();
		// With the daily limit reached, the label shows dayTimes out of dayTimes in the shortage
		// color. Otherwise it shows passTimes out of dayTimes in white; for example 1 of 3.
		if (passTimes >= this.item.dayTimes)
		{
			timesLabel.text = string.Format("{0} [{2}]{1}[-]", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x1a9, new object[0]), Singleton<MiracleLanguageManager>.Instance.GetText(0x64, new object[] { this.item.dayTimes, this.item.dayTimes }), NGUIMath.DecimalToHex24(0xffffff & NGUIMath.ColorToInt(Singleton<ToolHelper>.Instance.unEnoughColor) >> 8));
		}
		else
		{
			timesLabel.text = string.Format("{0} [{2}]{1}[-]", Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x1a9, new object[0]), Singleton<MiracleLanguageManager>.Instance.GetText(0x64, new object[] { passTimes, this.item.dayTimes }), NGUIMath.DecimalToHex24(0xffffff & NGUIMath.ColorToInt(Color.white) >> 8));
		}
		for (int i = 1; i < 4; i++)
		{
			// Star i is lit when the best result is at least i + 1, so a result value of 3 lights
			// stars 1 and 2.
			base.transform.FindChild("UI_Star0" + i.ToString()).GetComponent<UISprite>().enabled = (int)storyInstancePassResult >= i + 1;
		}
		UILabel tipsLabel = base.transform.FindChild("Tips01/Label").GetComponent<UILabel>();
		if (needLevel > 0)
		{
			tipsLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1067, new object[] { Singleton<ToolHelper>.Instance.GetCurLvlShowName(needLevel) });
			tipsLabel.transform.parent.gameObject.SetActive(true);
		}
		else
		{
			tipsLabel.transform.parent.gameObject.SetActive(false);
		}
		GameObject widthMask = base.transform.FindChild("widthMask").gameObject;
		GameObject dailyNumLabel = base.transform.FindChild("Sprite_DailyNumBG/Label").gameObject;
		dailyNumLabel.SetActive(unlocked);
		// An unlocked entry disables the mask collider so clicks pass through. A locked one
		// replaces the times text and shows the locked tip when the mask is clicked.
		if (unlocked)
		{
			widthMask.GetComponent<BoxCollider>().enabled = false;
		}
		else
		{
			timesLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x225, new object[0]);
			widthMask.GetComponent<BoxCollider>().enabled = true;
			UIEventListener.Get(widthMask).onClick = new UIEventListener.VoidDelegate(this.OnClick_Tips);
		}
	}

	private void OnClick_Tips(GameObject go)
	{
		MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x225, new object[0]), true, false);
	}

	/// <summary>
	/// Runs from OnEnable when isDetail is set.
	/// </summary>
	public void SetDetailUI()
	{
		this.serverData = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find((MiracleInstance a) => a.id == this.item.id);
		StoryInstancePassResult storyInstancePassResult = StoryInstancePassResult.StoryInstancePassResult_None;
		int passTimes = 0;
		int scale = 0;
		uint lastPassTime = 0u;
		if (this.serverData != null)
		{
			lastPassTime = this.serverData.lastPassTime;
			storyInstancePassResult = (StoryInstancePassResult)this.serverData.bestResult;
			if (Singleton<MiracleTime>.Instance.IsSameDay(this.serverData.lastPassTime))
			{
				passTimes = (int)this.serverData.passTimes;
			}
		}
		EvaluateRewardInfo info = InfoMgr<EvaluateRewardInfo>.Instance.GetInfo((int)storyInstancePassResult);
		if (info != null)
		{
			// The reward scale is stored times 0x2710, and integer division drops the fraction:
			// 20000 gives 2, and 15000 gives 1. A missing entry or a result below one becomes 1.
			scale = info.scale / 0x2710;
		}
		if (scale == 0)
		{
			scale = 1;
		}
		for (int i = 1; i < 4; i++)
		{
			base.transform.FindChild("Label_Score/RideStage/UI_Star0" + i.ToString()).GetComponent<UISprite>().enabled = (int)storyInstancePassResult >= i + 1;
		}
		UILabel fightingLabel = base.transform.FindChild("Label_Fighting/Label_FightingNum").GetComponent<UILabel>();
		fightingLabel.text = this.item.pkPoint.ToString();
		fightingLabel.color = (this.item.pkPoint > Singleton<MiracleHero>.Instance.OnLineHeroRole.battlepoint) ? Singleton<ToolHelper>.Instance.unEnoughColor : Color.white;
		StoryInstanceInfo storyInfo = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(this.item.id);
		List<MiracleItemInfoComponent> list = new List<MiracleItemInfoComponent>();
		// There are five reward slots, Item01 to Item05, and they are filled in order below.
		for (int j = 1; j < 6; j++)
		{
			Transform child = base.transform.FindChild("Grid_Item/Item0" + j.ToString());
			list.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(child.gameObject));
		}
		UIGrid itemGrid = base.transform.FindChild("Grid_Item").GetComponent<UIGrid>();
		UIGrid btnGrid = base.transform.FindChild("Grid_Btn").GetComponent<UIGrid>();
		Dictionary<int, int> dictionary = Singleton<ToolHelper>.Instance.AnalyzeItem(storyInfo.rewardId);
		Dictionary<int, ItemInfo> infoDic = InfoMgr<ItemInfo>.Instance.InfoDic;
		GameObject btnMopUp = base.transform.FindChild("Grid_Btn/BtnMopup").gameObject;
		GameObject btnStart = base.transform.FindChild("Grid_Btn/BtnStart").gameObject;
		GameObject tips = base.transform.FindChild("UI_Tips").gameObject;
		UILabel titleLabel = base.transform.FindChild("Label").GetComponent<UILabel>();
		UILabel detailLabel = base.transform.FindChild("Label_Detail").GetComponent<UILabel>();
		UISprite startSprite = btnStart.GetComponent<UISprite>();
		UISprite mopUpSprite = btnMopUp.GetComponent<UISprite>();
		// The sweep button only appears once the instance has been passed at least once, and
		// UI_Tips follows its visibility at the end.
		btnMopUp.SetActive(lastPassTime != 0u);
		// Both buttons get the gray atlas once the daily attempts are used up, but their click
		// handlers are still assigned.
		if (passTimes >= this.item.dayTimes)
		{
			startSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(startSprite.atlas);
			mopUpSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(mopUpSprite.atlas);
		}
		else
		{
			startSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(startSprite.atlas);
			mopUpSprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(mopUpSprite.atlas);
		}
		UIEventListener.Get(btnStart).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnStart);
		UIEventListener.Get(btnMopUp).onClick = new UIEventListener.VoidDelegate(this.OnClick_BtnMopUp);
		detailLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(storyInfo.introduceId, new object[0]);
		int index = 0;
		int coin = 0;
		int exp = 0;
		// A first clear uses firstCion and firstExp with title text 1072. Later clears use
		// awardCoin and awardExp with text 1073. For example, firstExp 200 with scale 2 shows 400.
		if (lastPassTime == 0u)
		{
			titleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1072, new object[0]);
			coin = storyInfo.firstCion;
			exp = storyInfo.firstExp;
		}
		else
		{
			coin = storyInfo.awardCoin;
			exp = storyInfo.awardExp;
			titleLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1073, new object[0]);
		}
		coin *= scale;
		exp *= scale;
		// Slots are filled in order: experience, then coin, then each reward item known to
		// ItemInfo, and they stop when the five slots are full. Zero amounts and unknown items
		// take no slot.
		if (exp != 0 && (index < list.Count))
		{
			list[index].SetDataExp(exp);
			index++;
		}
		if (coin != 0 && (index < list.Count))
		{
			list[index].SetDataCoin(coin);
			index++;
		}
		foreach (KeyValuePair<int, int> pair in dictionary)
		{
			if (infoDic.ContainsKey(pair.Key) && (index < list.Count))
			{
				list[index].SetDataItem(pair.Key, pair.Value, false);
				index++;
			}
		}
		// Any slot left unfilled is hidden before the grids are repositioned.
		for (int k = index; k < list.Count; k++)
		{
			list[k].Hide();
		}
		itemGrid.Reposition();
		btnGrid.Reposition();
		tips.gameObject.SetActive(btnMopUp.activeSelf);
	}

	private void OnEnable()
	{
		if (this.isDetail)
		{
			this.SetDetailUI();
		}
	}

	/// <summary>
	/// A hero below the instance level gets a refusal message chosen by difficulty mode, and
	/// nothing is sent.
	/// </summary>
	private void OnClick_BtnMopUp(GameObject go)
	{
		StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(this.item.id);
		if ((info != null) && (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < info.needLevel))
		{
			switch (((InstanceDifficultyType)info.mode))
			{
				case InstanceDifficultyType.Difficulty:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5032, new object[0]), true, false);
					return;

				case InstanceDifficultyType.Hell:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5033, new object[0]), true, false);
					return;

				default:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003912, new object[0]), true, false);
					return;
			}
		}
		MiracleInstance record = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find((MiracleInstance a) => a.id == this.item.id);
		int passTimes = 0;
		StoryInstancePassResult bestResult = StoryInstancePassResult.StoryInstancePassResult_None;
		if (record != null)
		{
			bestResult = (StoryInstancePassResult)record.bestResult;
			// Both times are put into buckets by integer division by 0x15180, and passes only
			// count when the two buckets match.
			if ((((int)record.lastPassTime) / 0x15180) == (((int)Singleton<MiracleTime>.Instance.CurServerTime) / 0x15180))
			{
				passTimes = (int)record.passTimes;
			}
		}
		// A sweep requires the best result to be SSS and at least one attempt left. For example,
		// dayTimes 3 with 3 passes today is refused.
		if (bestResult != StoryInstancePassResult.StoryInstancePassResult_SSS)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5346, new object[0]), true, false);
		}
		else if ((this.item.dayTimes - passTimes) < 1)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001012, new object[0]), true, false);
		}
		else
		{
			this.SendStorySweep(this.item.id);
		}
	}

	public void SendStorySweep(int achiveId)
	{
		CmdInstanceStorySweepReq protoObject = new CmdInstanceStorySweepReq
		{
			insInfoId = achiveId
		};
		byte[] data = Message<SweepInstanceMessage>.Instance.GetData<CmdInstanceStorySweepReq>(protoObject);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Uses the same level and daily-attempt checks as the sweep, but without the SSS requirement.
	/// </summary>
	private void OnClick_BtnStart(GameObject go)
	{
		StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(this.item.id);
		if ((info != null) && (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < info.needLevel))
		{
			switch ((InstanceDifficultyType)info.mode)
			{
				case InstanceDifficultyType.Difficulty:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5032, new object[0]), true, false);
					return;

				case InstanceDifficultyType.Hell:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5033, new object[0]), true, false);
					return;

				default:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003912, new object[0]), true, false);
					return;
			}
		}
		else
		{
			MiracleInstance record = Singleton<MiracleInstanceMessage>.Instance.InstanceStartInfo.Find((MiracleInstance a) => a.id == this.item.id);
			int passTimes = 0;
			if ((record != null) && (((int)record.lastPassTime) / 0x15180) == (((int)Singleton<MiracleTime>.Instance.CurServerTime) / 0x15180))
			{
				passTimes = (int)record.passTimes;
			}
			if ((this.item.dayTimes - passTimes) < 1)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001012, new object[0]), true, false);
			}
			else
			{
				MiracleUIManager.Instance.CloseItemBox();
				// A team member who is not temporarily away is asked to confirm first. The confirm
				// box names the instance's map, and confirming runs ConfirmExit.
				if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberTempLeave(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
				{
					if (InfoMgr<StoryInstanceInfo>.Instance.InfoDic.ContainsKey(this.item.id))
					{
						MiracleUIManager uiManager = MiracleUIManager.Instance;
						int type = 10;
						Vector3 zero = Vector3.zero;
						Action<MiracleConfirmBox> showFinish = delegate(MiracleConfirmBox box)
						{
							BigMapInfo mapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo(InfoMgr<StoryInstanceInfo>.Instance.InfoDic[this.item.id].mapId);
							string words = Singleton<MiracleLanguageManager>.Instance.GetText(0x309, new object[] { Singleton<MiracleLanguageManager>.Instance.GetText(mapInfo.nameLanID, new object[0]) });
							box.ShowBox(words, new Action(this.ConfirmExit), null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
						};
						// Panel type 10 is shown, and the box text is filled in only after the
						// panel reports it is ready.
						uiManager.ShowPanel<MiracleConfirmBox>((MiracleEnumType.UIType)type, zero, showFinish);
					}
					else
					{
						// An instance missing from the config dictionary skips the prompt and goes
						// straight to the leave and enter requests.
						this.ConfirmExit();
					}
				}
				else
				{
					this.EnterInstance(this.item.id);
				}
			}
		}
	}

	/// <summary>
	/// The temporary team leave is sent before the enter request.
	/// </summary>
	public void ConfirmExit()
	{
		this.SendTmpLeaveReq();
		this.EnterInstance(this.item.id);
	}

	public void SendTmpLeaveReq()
	{
		CmdTeamTmpLeaveReq protoObject = new CmdTeamTmpLeaveReq();
		byte[] data = Message<TeamTmpLeaveReqMessage>.Instance.GetData<CmdTeamTmpLeaveReq>(protoObject);
		NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Receives item.id from the callers here. Any running task pathfinding is stopped, and the
	/// request is sent only when a StoryInstanceInfo exists for that id.
	/// </summary>
	public void EnterInstance(int mapId)
	{
		if (MiracleTaskMoveControl.Instance.TaskPathFinding)
		{
			MiracleTaskMoveControl.Instance.StopTask();
		}
		int id = mapId;
		StoryInstanceInfo info = InfoMgr<StoryInstanceInfo>.Instance.GetInfo(id);
		if (info != null)
		{
			this.SendEnterStoryReq(id);
		}
	}

	public void SendEnterStoryReq(int nextId)
	{
		CmdInstanceEnterStoryReq protoObject = new CmdInstanceEnterStoryReq
		{
			insInfoId = nextId
		};
		byte[] data = Message<SwitchInstanceMessage>.Instance.GetData<CmdInstanceEnterStoryReq>(protoObject);
		NetClient.Instance.SendData(data, true);
	}
}
