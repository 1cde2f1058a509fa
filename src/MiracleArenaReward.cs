/*
 * Arena reward popup listing reward rows for either the daily or the history table. ShowView
 * activates the popup, builds one row per matching config entry by cloning the ArenaRewardItem
 * template under the grid, then resets the scroll position and grid layout. Each row takes its
 * items from a reward string and its rank label and icons from a rank string. OnDisable destroys
 * all grid children, so every ShowView builds the rows anew.
 */
using System;
using UnityEngine;

//竞技场奖励界
public class MiracleArenaReward : MonoBehaviour
{
	/// <summary>
	/// Selects which reward table SetItemList reads and which tip text it shows.
	/// </summary>
	public enum ArenaRewardType : int
	{
		EveryDay,
		History
	}
	private GameObject go_RewardItem;
	private UIGrid grid_Reward;
	private UIScrollView scroll_Reward;
	private UILabel label_Tips;

	public void Awake()
	{
		this.OnParseComponent();
	}
	private void OnEnable()
	{
	}
	public void OnDisable()
	{
		Singleton<ToolHelper>.Instance.DestroyTransChilds(this.grid_Reward.transform);
	}
	public void OnParseComponent()
	{
		this.go_RewardItem = base.transform.FindChild("Scroll View/ArenaRewardItem").gameObject;
		this.grid_Reward = base.transform.FindChild("Scroll View/Grid").GetComponent<UIGrid>();
		this.scroll_Reward = base.transform.FindChild("Scroll View").GetComponent<UIScrollView>();
		this.label_Tips = base.transform.FindChild("MainBG/Label_Tips").GetComponent<UILabel>();
		UIEventListener.Get(base.transform.FindChild("MainBG/ClosedBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClick_Close);
	}
	public void ShowView(MiracleArenaReward.ArenaRewardType type)
	{
		base.gameObject.SetActive(true);
		this.SetItemList(type);
		this.scroll_Reward.ResetPosition();
		this.grid_Reward.Reposition();
	}
	public void SetItemList(MiracleArenaReward.ArenaRewardType type)
	{
		// Any value other than the two enum members leaves the tip and grid unchanged.
		if (type != MiracleArenaReward.ArenaRewardType.EveryDay)
		{
			if (type != MiracleArenaReward.ArenaRewardType.History)
			{
				return;
			}
			this.label_Tips.text = InfoMgr<LanguageInfo>.Instance.GetInfo(6776).cn;
			this.UpdateHistoryRewardInfo();
		}
		else
		{
			this.label_Tips.text = InfoMgr<LanguageInfo>.Instance.GetInfo(6775).cn;
			this.UpdateEveryDayRewardInfo();
		}
	}
	public void UpdateEveryDayRewardInfo()
	{
		// The template is active while it is cloned, so the clones are active and their Awake runs
		// at once to fill the slot lists; it is hidden again at the end.
		this.go_RewardItem.SetActive(true);
		foreach (ArenaRewardInfo rewardInfo in InfoMgr<ArenaRewardInfo>.Instance.InfoDic.Values)
		{
			// worldLevel is "min#max"; an entry is shown only when the hero's ServerLevel lies in
			// that inclusive range, so "1#50" keeps level 30 and skips 51. Entries without exactly
			// two parts are skipped, and an unparsable bound counts as 0.
			string[] levelBounds = rewardInfo.worldLevel.Split(new char[]
			{
				'#'
			});
			if (levelBounds.Length == 2)
			{
				int minLevel = 0;
				int maxLevel = 0;
				int.TryParse(levelBounds[0], out minLevel);
				int.TryParse(levelBounds[1], out maxLevel);
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= minLevel && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= maxLevel)
				{
					// reward is a '|'-separated list of "itemId#count" entries, one per reward
					// slot.
					string[] rewardEntries = rewardInfo.reward.Split(new char[]
					{
						'|'
					});
					GameObject rowObject = MiracleResourceManager.Instance.Instantiate(this.go_RewardItem, "ArenaRewardList");
					MiracleArenaRewardList rewardRow = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaRewardList>(rowObject);
					rewardRow.transform.parent = this.grid_Reward.transform;
					rewardRow.transform.localPosition = Vector3.zero;
					rewardRow.transform.localScale = Vector3.one;
					// Slots beyond the number of entries are hidden, so two entries hide the third
					// slot.
					for (int i = 0; i < rewardRow.m_rewardList.Count; i++)
					{
						if (i >= rewardEntries.Length)
						{
							rewardRow.m_rewardList[i].SetActive(false);
						}
					}
					for (int j = 0; j < rewardEntries.Length; j++)
					{
						string[] rewardParts = rewardEntries[j].Split(new char[]
						{
							'#'
						});
						ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(rewardParts[0]));
						// The item id is looked up in ItemInfo and its itemId is shown with the
						// parsed count.
						rewardRow.m_rewardList[j].GetComponent<MiracleItemInfoComponent>().SetDataItem(info.itemId, System.Convert.ToInt32(rewardParts[1]), true);
					}
					// rank is "from#to"; equal bounds show a single rank, different bounds a
					// range.
					string[] rankBounds = rewardInfo.rank.Split(new char[]
					{
						'#'
					});
					int rankFrom = 0;
					int rankTo = 0;
					int.TryParse(rankBounds[0], out rankFrom);
					int.TryParse(rankBounds[1], out rankTo);
					if (rankFrom == rankTo)
					{
						rewardRow.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
						{
							rankFrom
						});
						// Ranks 1 to 3 turn on the matching rank mark; for ranks 2 and 3 the rank
						// group is also moved down 20 units.
						if (rankFrom == 1)
						{
							rewardRow.m_RankIcon[0].SetActive(true);
						}
						else if (rankFrom == 2 || rankFrom == 3)
						{
							rewardRow.m_RankIcon[rankFrom - 1].SetActive(true);
                            rewardRow.m_RankGo.transform.localPosition = new Vector3(0, -20, 0);
						}
					}
					else
					{
						// A range such as "4#10" is shown as "4~10"; the first label is hidden and
						// the rank group moved 10 units left.
						rewardRow.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
						{
							rankFrom + "~" + rankTo
						});
						rewardRow.m_firstLabelGo.SetActive(false);
                        rewardRow.m_RankGo.transform.localPosition = new Vector3(-10, 0, 0);
					}
				}
			}
		}
		this.go_RewardItem.SetActive(false);
	}
	public void UpdateHistoryRewardInfo()
	{
		this.go_RewardItem.SetActive(true);
		// Same row building as the daily list, but every HistoryArenaRewardInfo entry is shown
		// with no world-level filter.
		foreach (HistoryArenaRewardInfo rewardInfo in InfoMgr<HistoryArenaRewardInfo>.Instance.InfoDic.Values)
		{
			string[] rewardEntries = rewardInfo.reward.Split(new char[]
			{
				'|'
			});
			GameObject rowObject = MiracleResourceManager.Instance.Instantiate(this.go_RewardItem, "ArenaRewardList");
			MiracleArenaRewardList rewardRow = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaRewardList>(rowObject);
			rewardRow.transform.parent = this.grid_Reward.transform;
			rewardRow.transform.localPosition = Vector3.zero;
			rewardRow.transform.localScale = Vector3.one;
			for (int i = 0; i < rewardRow.m_rewardList.Count; i++)
			{
				if (i >= rewardEntries.Length)
				{
					rewardRow.m_rewardList[i].SetActive(false);
				}
			}
			for (int j = 0; j < rewardEntries.Length; j++)
			{
				string[] rewardParts = rewardEntries[j].Split(new char[]
				{
					'#'
				});
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(rewardParts[0]));
				rewardRow.m_rewardList[j].GetComponent<MiracleItemInfoComponent>().SetDataItem(info.itemId, System.Convert.ToInt32(rewardParts[1]), true);
			}
			string[] rankBounds = rewardInfo.rank.Split(new char[]
			{
				'#'
			});
			int rankFrom = 0;
			int rankTo = 0;
			int.TryParse(rankBounds[0], out rankFrom);
			int.TryParse(rankBounds[1], out rankTo);
			if (rankFrom == rankTo)
			{
				rewardRow.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
				{
					rankFrom
				});
				if (rankFrom == 1)
				{
					rewardRow.m_RankIcon[0].SetActive(true);
				}
				else if (rankFrom == 2 || rankFrom == 3)
				{
					rewardRow.m_RankIcon[rankFrom - 1].SetActive(true);
                    rewardRow.m_RankGo.transform.localPosition = new Vector3(0, -20, 0);
				}
			}
			else
			{
				rewardRow.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
				{
					rankFrom + "~" + rankTo
				});
				rewardRow.m_firstLabelGo.SetActive(false);
                rewardRow.m_RankGo.transform.localPosition = new Vector3(-10, 0, 0);
			}
		}
		this.go_RewardItem.SetActive(false);
	}
	public void OnClick_Close(GameObject go)
	{
		base.gameObject.SetActive(false);
	}
}
