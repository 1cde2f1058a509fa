using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Guild boss list panel. While enabled, it polls boss state from the server about every 2 seconds.
/// </summary>
public class MiracleUIAllenceDragonCrusadeControl : MonoBehaviour
{
	private List<MiracleUIAllenceDragonCrusadeItem> ItemList = new List<MiracleUIAllenceDragonCrusadeItem>();

	private UIGrid dragTransGrid;

	private GameObject dragItemPrefab;

	private bool haveResetPos;

	private GameObject _rewardContentGo;

	private UILabel _rewardContentLab;

	private float _time;

	public void Init()
	{
		Transform transform = base.transform;
		dragTransGrid = transform.Find("List/Gride").GetComponent<UIGrid>();
		_rewardContentGo = transform.FindChild("DaGuaiNode/RewardContent").gameObject;
		_rewardContentLab = transform.FindChild("DaGuaiNode/RewardContent/Content").GetComponent<UILabel>();
		UIEventListener.Get(transform.FindChild("DaGuaiNode/RewardContent/BgClose").gameObject).onClick = RewardCloseBtn;
		Transform transform2 = transform.FindChild("DaGuaiNode/Reward");
		// Each reward button is renamed to its child index, which RewardBtn parses back. The
		// children's order therefore sets which reward each button shows.
		for (int i = 0; i < transform2.childCount; i++)
		{
			Transform child = transform2.GetChild(i);
			child.name = i.ToString();
			UIEventListener.Get(child.gameObject).onClick = RewardBtn;
		}
	}

	public void ShowMenu()
	{
		if (null == dragItemPrefab)
		{
			// The row prefab loads once and asynchronously. SubInit runs in the callback.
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
		// Existing rows are reused and reactivated, and new ones are created only past the current
		// count. Surplus rows are hidden, not destroyed.
		for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.dragBossList.Count; i++)
		{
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
		int num = ItemList.Count - Singleton<MiracleAllienceData>.Instance.dragBossList.Count;
		if (num > 0)
		{
			for (int j = Singleton<MiracleAllienceData>.Instance.dragBossList.Count; j < Singleton<MiracleAllienceData>.Instance.dragBossList.Count + num; j++)
			{
				ItemList[j].gameObject.SetActive(false);
			}
		}
		// The grid and scroll view reset only the first time bosses exist. Later polls leave the
		// scroll position alone.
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
		// Starting at 3 makes the first Update pass the 2 s threshold, so a request goes out right
		// away.
		_time = 3f;
	}

	public void OnDisable()
	{
		MiracleEventSystem.RefreshUIAllianceSetDragonTargetEvent -= SelectBoss;
	}

	public void Update()
	{
		_time += Time.deltaTime;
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
		// Text id is 5647 + button index. Index 5 shows personal rank rewards; indexes 0–4 show
		// guild money for ranks 1–5.
		_rewardContentLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5647 + result);
		if (result == 5)
		{
			Dictionary<int, GuildBossPersonAward> infoDic = InfoMgr<GuildBossPersonAward>.Instance.InfoDic;
			Dictionary<int, LevelInfo> infoDic2 = InfoMgr<LevelInfo>.Instance.InfoDic;
			long expStandard = infoDic2[(int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level].expStandard;
			GuildBossPersonAward guildBossPersonAward2 = null;
			GuildBossPersonAward[] array = new GuildBossPersonAward[4];
			foreach (KeyValuePair<int, GuildBossPersonAward> item in infoDic)
			{
				GuildBossPersonAward value = item.Value;
				if (value != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= value.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= value.maxServerLv)
				{
					// Entries whose maxRankNum is 1, 2 or 3 fill fixed slots. The last slot takes
					// the entry with the largest minRankNum, which is the lowest rank bracket.
					if (value.maxRankNum == 1)
					{
						array[0] = value;
					}
					if (value.maxRankNum == 2)
					{
						array[1] = value;
					}
					if (value.maxRankNum == 3)
					{
						array[2] = value;
					}
					if (guildBossPersonAward2 == null || guildBossPersonAward2.minRankNum < value.minRankNum)
					{
						guildBossPersonAward2 = value;
					}
				}
			}
			array[3] = guildBossPersonAward2;
			// Fills placeholders {0}–{7} as item/exp pairs for the four slots. A slot with no
			// matching entry yields empty strings.
			_rewardContentLab.text = string.Format(_rewardContentLab.text, array[0] != null ? AnalyzeItemStr(array[0].prizeItem) : string.Empty, (array[0] != null) ? GetStr(expStandard, array[0].expMul) : string.Empty, (array[1] != null) ? AnalyzeItemStr(array[1].prizeItem) : string.Empty, (array[1] != null) ? GetStr(expStandard, array[1].expMul) : string.Empty, (array[2] != null) ? AnalyzeItemStr(array[2].prizeItem) : string.Empty, (array[2] != null) ? GetStr(expStandard, array[2].expMul) : string.Empty, (array[3] != null) ? AnalyzeItemStr(array[3].prizeItem) : string.Empty, (array[3] != null) ? GetStr(expStandard, array[3].expMul) : string.Empty);
		}
		else
		{
			if (result >= 5)
			{
				return;
			}
			Dictionary<int, GuildBossAward> infoDic3 = InfoMgr<GuildBossAward>.Instance.InfoDic;
			// Rank is index + 1. This table keeps the better rank in maxRankNum, so rank 3 matches
			// max = 2, min = 5. The money stays 0 if nothing matches.
			int num = result + 1;
			int num2 = 0;
			foreach (KeyValuePair<int, GuildBossAward> item2 in infoDic3)
			{
				GuildBossAward value2 = item2.Value;
				if (value2 != null && num >= value2.maxRankNum && num <= value2.minRankNum && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= value2.minServerLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= value2.maxServerLv)
				{
					num2 = value2.money;
					break;
				}
			}
			_rewardContentLab.text = string.Format(_rewardContentLab.text, num2);
		}
	}

	public string GetStr(long num, long num2)
	{
		// The multiplier is in ten-thousandths: 50000 × 1500 × 0.0001 = 7500. Float math rounds
		// large products.
		return Mathf.FloorToInt((float)num * ((float)num2 * 0.0001f)).ToString();
	}

	public void RewardCloseBtn(GameObject go)
	{
		_rewardContentGo.SetActive(false);
	}

	public string AnalyzeItemStr(string itemStr)
	{
		// Items are joined by two spaces as "name X count", each name coloured by its quality.
		Dictionary<int, int> dictionary = Singleton<ToolHelper>.Instance.AnalyzeItem(itemStr);
		string text = string.Empty;
		foreach (KeyValuePair<int, int> item in dictionary)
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
