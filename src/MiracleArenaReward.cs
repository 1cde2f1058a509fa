using System;
using UnityEngine;

//竞技场奖励界
public class MiracleArenaReward : MonoBehaviour
{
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
		// Rows are created on every ShowView. Destroying them on disable keeps a reopened panel
		// from stacking duplicates.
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
		// A type other than EveryDay or History returns early and leaves the tips and list
		// untouched.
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
		// The template is active while cloning so clones come out active. It is hidden again at
		// the end.
		this.go_RewardItem.SetActive(true);
		foreach (ArenaRewardInfo current in InfoMgr<ArenaRewardInfo>.Instance.InfoDic.Values)
		{
			// worldLevel is "min#max", inclusive on both ends. Entries without exactly two parts
			// are skipped, and an unparsable part counts as 0.
			string[] array = current.worldLevel.Split(new char[]
			{
				'#'
			});
			if (array.Length == 2)
			{
				int num = 0;
				int num2 = 0;
				int.TryParse(array[0], out num);
				int.TryParse(array[1], out num2);
				if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= num && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= num2)
				{
					// reward is "itemId#count" entries joined by '|'; each entry fills one slot in
					// order.
					string[] array2 = current.reward.Split(new char[]
					{
						'|'
					});
					GameObject gameObject = MiracleResourceManager.Instance.Instantiate(this.go_RewardItem, "ArenaRewardList");
					MiracleArenaRewardList componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaRewardList>(gameObject);
					componentNeed.transform.parent = this.grid_Reward.transform;
					componentNeed.transform.localPosition = Vector3.zero;
					componentNeed.transform.localScale = Vector3.one;
					// Slots with no matching reward entry are hidden. A row has as many slots as
					// MiracleArenaRewardList.Awake found.
					for (int i = 0; i < componentNeed.m_rewardList.Count; i++)
					{
						if (i >= array2.Length)
						{
							componentNeed.m_rewardList[i].SetActive(false);
						}
					}
					for (int j = 0; j < array2.Length; j++)
					{
						string[] array3 = array2[j].Split(new char[]
						{
							'#'
						});
						// Unlike the TryParse calls above, int.Parse and Convert.ToInt32 throw on
						// a non-numeric id or count.
						ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(array3[0]));
						componentNeed.m_rewardList[j].GetComponent<MiracleItemInfoComponent>().SetDataItem(info.itemId, System.Convert.ToInt32(array3[1]), true);
					}
					// rank is "from#to". Equal bounds mean a single rank; otherwise the range
					// shows as "from~to", for example "4~10".
					string[] array4 = current.rank.Split(new char[]
					{
						'#'
					});
					int num3 = 0;
					int num4 = 0;
					int.TryParse(array4[0], out num3);
					int.TryParse(array4[1], out num4);
					if (num3 == num4)
					{
						componentNeed.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
						{
							num3
						});
						// Rank 1 only shows its medal. Ranks 2 and 3 also move the rank group down
						// 20.
						if (num3 == 1)
						{
							componentNeed.m_RankIcon[0].SetActive(true);
						}
						else if (num3 == 2 || num3 == 3)
						{
							// The icon index is rank minus 1, so rank 3 uses m_RankIcon[2].
							componentNeed.m_RankIcon[num3 - 1].SetActive(true);
                            componentNeed.m_RankGo.transform.localPosition = new Vector3(0, -20, 0);
						}
					}
					else
					{
						componentNeed.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
						{
							num3 + "~" + num4
						});
						// Range rows hide the first label and shift the rank group left 10.
						componentNeed.m_firstLabelGo.SetActive(false);
                        componentNeed.m_RankGo.transform.localPosition = new Vector3(-10, 0, 0);
					}
				}
			}
		}
		this.go_RewardItem.SetActive(false);
	}
	/// <summary>
	/// Same row layout and parsing as the daily list, but with no world-level filter; every entry
	/// is shown.
	/// </summary>
	public void UpdateHistoryRewardInfo()
	{
		this.go_RewardItem.SetActive(true);
		foreach (HistoryArenaRewardInfo current in InfoMgr<HistoryArenaRewardInfo>.Instance.InfoDic.Values)
		{
			string[] array = current.reward.Split(new char[]
			{
				'|'
			});
			GameObject gameObject = MiracleResourceManager.Instance.Instantiate(this.go_RewardItem, "ArenaRewardList");
			MiracleArenaRewardList componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleArenaRewardList>(gameObject);
			componentNeed.transform.parent = this.grid_Reward.transform;
			componentNeed.transform.localPosition = Vector3.zero;
			componentNeed.transform.localScale = Vector3.one;
			for (int i = 0; i < componentNeed.m_rewardList.Count; i++)
			{
				if (i >= array.Length)
				{
					componentNeed.m_rewardList[i].SetActive(false);
				}
			}
			for (int j = 0; j < array.Length; j++)
			{
				string[] array2 = array[j].Split(new char[]
				{
					'#'
				});
				ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(array2[0]));
				componentNeed.m_rewardList[j].GetComponent<MiracleItemInfoComponent>().SetDataItem(info.itemId, System.Convert.ToInt32(array2[1]), true);
			}
			string[] array3 = current.rank.Split(new char[]
			{
				'#'
			});
			int num = 0;
			int num2 = 0;
			int.TryParse(array3[0], out num);
			int.TryParse(array3[1], out num2);
			if (num == num2)
			{
				componentNeed.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
				{
					num
				});
				if (num == 1)
				{
					componentNeed.m_RankIcon[0].SetActive(true);
				}
				else if (num == 2 || num == 3)
				{
					componentNeed.m_RankIcon[num - 1].SetActive(true);
                    componentNeed.m_RankGo.transform.localPosition = new Vector3(0, -20, 0);
				}
			}
			else
			{
				componentNeed.m_rewardNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(698, new object[]
				{
					num + "~" + num2
				});
				componentNeed.m_firstLabelGo.SetActive(false);
                componentNeed.m_RankGo.transform.localPosition = new Vector3(-10, 0, 0);
			}
		}
		this.go_RewardItem.SetActive(false);
	}
	public void OnClick_Close(GameObject go)
	{
		base.gameObject.SetActive(false);
	}
}
