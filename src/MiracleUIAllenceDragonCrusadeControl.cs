/*
 * Runs the alliance dragon crusade panel: a scrolling list of boss rows and a popup that explains
 * rewards. Init caches the widgets and numbers the reward buttons. ShowMenu loads the row prefab
 * once, then SubInit builds or refreshes one row per entry in dragBossList, reusing earlier rows.
 * While enabled, the panel re-sends the fight data request about every two seconds and passes
 * boss-selection events to every row. The reward popup fills a localized template with guild
 * money, or with personal item and experience rewards, chosen by the hero's server level.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIAllenceDragonCrusadeControl : MonoBehaviour
{
	private List<MiracleUIAllenceDragonCrusadeItem> ItemList = new List<MiracleUIAllenceDragonCrusadeItem>();

	private UIGrid dragTransGrid;

	private GameObject dragItemPrefab;

	/// <summary>
	/// The grid and scroll position are reset only the first time a non-empty list is shown, so
	/// later refreshes keep the player's scroll spot.
	/// </summary>
	private bool haveResetPos;

	private GameObject _rewardContentGo;

	private UILabel _rewardContentLab;

	/// <summary>
	/// Seconds since the last fight request. OnEnable sets it to 3, so the first Update sends a
	/// request at once.
	/// </summary>
	private float _time;

	public void Init()
	{
		Transform transform = base.transform;
		dragTransGrid = transform.Find("List/Gride").GetComponent<UIGrid>();
		_rewardContentGo = transform.FindChild("DaGuaiNode/RewardContent").gameObject;
		_rewardContentLab = transform.FindChild("DaGuaiNode/RewardContent/Content").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("DaGuaiNode/RewardContent/BgClose").gameObject).onClick = RewardCloseBtn;
		Transform rewardButtons = transform.FindChild("DaGuaiNode/Reward");
		for (int i = 0; i < rewardButtons.childCount; i++)
		{
			Transform child = rewardButtons.GetChild(i);
			// Each reward button is renamed to its child index, so RewardBtn can parse which
			// button was clicked.
			child.name = i.ToString();
			UIEventListener.Get(child.gameObject).onClick = RewardBtn;
		}
	}

	public void ShowMenu()
	{
		// The row prefab loads asynchronously on first use. SubInit runs in the load callback, so
		// rows appear only after the bundle arrives.
		if (null == dragItemPrefab)
		{
			MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllenceDragonItem", MiracleEnumType.TargetType.UIManaget_Perfab, typeof(GameObject), delegate (Object asset1)
			{
				dragItemPrefab = (GameObject)asset1;
				SubInit();
			});
		}
		else
		{
			SubInit();
		}
	}

	public void SubInit()
	{
		for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.dragBossList.Count; i++)
		{
			// Rows are pooled: existing rows are shown again and refilled, and new rows are
			// created under the grid only when the list outgrows the pool.
			if (ItemList.Count > i && !ItemList[i].gameObject.activeInHierarchy)
			{
				ItemList[i].gameObject.SetActive(true);
			}
			if (i < ItemList.Count)
			{
				ItemList[i].Init(Singleton<MiracleAllienceData>.Instance.dragBossList[i]);
				continue;
			}
			GameObject go = MiracleResourceManager.Instance.Instantiate(dragItemPrefab, "UI_AllenceDragonItem");
			go.transform.parent = dragTransGrid.transform;
			go.transform.localScale = Vector3.one;
			MiracleUIAllenceDragonCrusadeItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceDragonCrusadeItem>(go);
			componentNeed.m_AllenceDragonCrusade = this;
			componentNeed.Init(Singleton<MiracleAllienceData>.Instance.dragBossList[i]);
			ItemList.Add(componentNeed);
		}
		// Extra pooled rows are hidden, not destroyed. For example, 5 rows and 3 bosses hide rows
		// 3 and 4.
		int surplusRows = ItemList.Count - Singleton<MiracleAllienceData>.Instance.dragBossList.Count;
		if (surplusRows > 0)
		{
			for (int j = Singleton<MiracleAllienceData>.Instance.dragBossList.Count; j < Singleton<MiracleAllienceData>.Instance.dragBossList.Count + surplusRows; j++)
			{
				ItemList[j].gameObject.SetActive(false);
			}
		}
		if (!haveResetPos && Singleton<MiracleAllienceData>.Instance.dragBossList.Count != 0)
		{
			haveResetPos = true;
			dragTransGrid.repositionNow = true;
			dragTransGrid.Reposition();
			dragTransGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		}
	}

	public void OnEnable()
	{
		MiracleEventSystem.RefreshUIAllianceSetDragonTargetEvent += SelectBoss;
		_time = 3f;
	}

	public void OnDisable()
	{
		MiracleEventSystem.RefreshUIAllianceSetDragonTargetEvent -= SelectBoss;
	}

	public void Update()
	{
		_time += Time.deltaTime;
		// Sends again once more than two seconds have passed; resetting to zero drops any
		// overshoot.
		if (_time > 2f)
		{
			SendDragMsg();
			_time = 0f;
		}
	}

	public void SendDragMsg()
	{
		Singleton<MiracleAllienceData>.Instance.SendFightDragMsg();
	}

	public void SelectBoss(int infoId)
	{
		for (int i = 0; i < ItemList.Count; i++)
		{
			ItemList[i].SetSelectState(infoId);
		}
	}

	public void RewardBtn(GameObject go)
	{
		if (!int.TryParse(go.name, out var result))
		{
			return;
		}
		_rewardContentGo.SetActive(true);
		// Text ids run upward from 5647 by button index. Indices 0–4 are guild ranks and index 5
		// is the personal reward.
		_rewardContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5647 + result);
		if (result == 5)
		{
			Dictionary<int, GuildBossPersonAward> personAwards = InfoMgr<GuildBossPersonAward>.Instance.InfoDic;
			Dictionary<int, LevelInfo> levelInfos = InfoMgr<LevelInfo>.Instance.InfoDic;
			// Experience rewards scale from the current level's expStandard, so the level must
			// have a LevelInfo entry.
			long expStandard = levelInfos[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level].expStandard;
			GuildBossPersonAward lowestBracket = null;
			GuildBossPersonAward[] slotAwards = new GuildBossPersonAward[4];
			foreach (KeyValuePair<int, GuildBossPersonAward> item in personAwards)
			{
				GuildBossPersonAward value = item.Value;
				if (value != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= value.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= value.maxServerLv)
				{
					if (value.maxRankNum == 1)
					{
						slotAwards[0] = value;
					}
					if (value.maxRankNum == 2)
					{
						slotAwards[1] = value;
					}
					if (value.maxRankNum == 3)
					{
						slotAwards[2] = value;
					}
					// Among records for this server level, slots 0–2 take the records whose
					// maxRankNum is 1, 2 and 3. Slot 3 takes the record with the largest
					// minRankNum, and on a tie the first one met is kept.
					if (lowestBracket == null || lowestBracket.minRankNum < value.minRankNum)
					{
						lowestBracket = value;
					}
				}
			}
			slotAwards[3] = lowestBracket;
			// The template gets eight arguments, the item text and then the experience for each
			// slot, with empty strings for slots that have no record.
			_rewardContentLab.text = string.Format(_rewardContentLab.text, slotAwards[0] != null ? AnalyzeItemStr(slotAwards[0].prizeItem) : string.Empty, (slotAwards[0] != null) ? GetStr(expStandard, slotAwards[0].expMul) : string.Empty, (slotAwards[1] != null) ? AnalyzeItemStr(slotAwards[1].prizeItem) : string.Empty, (slotAwards[1] != null) ? GetStr(expStandard, slotAwards[1].expMul) : string.Empty, (slotAwards[2] != null) ? AnalyzeItemStr(slotAwards[2].prizeItem) : string.Empty, (slotAwards[2] != null) ? GetStr(expStandard, slotAwards[2].expMul) : string.Empty, (slotAwards[3] != null) ? AnalyzeItemStr(slotAwards[3].prizeItem) : string.Empty, (slotAwards[3] != null) ? GetStr(expStandard, slotAwards[3].expMul) : string.Empty);
		}
		else
		{
			if (result >= 5)
			{
				return;
			}
			Dictionary<int, GuildBossAward> guildAwards = InfoMgr<GuildBossAward>.Instance.InfoDic;
			// Button index 0 means rank 1. A record matches when the rank lies between maxRankNum
			// and minRankNum; for example, 2 to 5 covers rank 3. Money stays 0 if no record
			// matches.
			int rank = result + 1;
			int money = 0;
			foreach (KeyValuePair<int, GuildBossAward> item in guildAwards)
			{
				GuildBossAward value = item.Value;
				if (value != null && rank >= value.maxRankNum && rank <= value.minRankNum && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= value.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= value.maxServerLv)
				{
					money = value.money;
					break;
				}
			}
			_rewardContentLab.text = string.Format(_rewardContentLab.text, money);
		}
	}

	public string GetStr(long num, long num2)
	{
		// expMul is in units of 1/10000. For example, 20000 with 2500 gives floor(20000 × 0.25) =
		// 5000.
		return Mathf.FloorToInt((float)num * ((float)num2 * 0.0001f)).ToString();
	}

	public void RewardCloseBtn(GameObject go)
	{
		_rewardContentGo.SetActive(false);
	}

	public string AnalyzeItemStr(string itemStr)
	{
		// Builds the text "name X count" for each item, with the name coloured by quality and
		// entries separated by two spaces.
		Dictionary<int, int> itemCounts = Singleton<ToolHelper>.Instance.AnalyzeItem(itemStr);
		string text = string.Empty;
		foreach (KeyValuePair<int, int> item in itemCounts)
		{
			ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(item.Key);
			if (!string.IsNullOrEmpty(text))
			{
				text += "  ";
			}
			text = text + Singleton<ToolHelper>.Instance.CombineHexColor(info.color, Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID)) + "X" + item.Value;
		}
		return text;
	}
}
