/*
 * Fills one chaos castle ranking row: its rank icon and number, the role's name, occupation and
 * score, and a row of reward icons for the rank. SetRankingRewardItem looks up the settlement
 * reward row whose rank range holds the rank, parses its drop string into item id and count pairs,
 * and clones one icon per pair. Each clone is named after its item id, so that a click can reopen
 * that item's info panel. Awake must have bound the child widgets before either setter is called.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

using Proto;

/// <summary>
/// 排行榜item 
/// </summary>
public class MiracleUIChaosCastleRankingItem : MonoBehaviour
{
	UISprite sprite_RankingIcon;
	UILabel label_RankingNum;
	UILabel label_RankingName;
	UILabel label_Profession;
	UILabel label_FractionNum;

	UIGrid grid_Reward;
	GameObject go_RewardItem;
	/// <summary>
	/// Reward icon clones for the current rank; rebuilt by each SetRankingRewardItem call.
	/// </summary>
	List<GameObject> lst_RewardItem = new List<GameObject>();

	/// <summary>
	/// 开始的时候
	/// </summary>
	public void Awake()
	{
		OnParseComponent();

	}
	/// <summary>
	/// 销毁时候初始化
	/// </summary>
	public void OnDestroy()
	{

		ClearItemList();
	}
	public void OnParseComponent()
	{
		sprite_RankingIcon = transform.FindChild("Sprite_RankingIcon").GetComponent<UISprite>();
		label_RankingNum = transform.FindChild("Label_RankingNum").GetComponent<UILabel>();
		label_RankingName = transform.FindChild("Label_RankingName").GetComponent<UILabel>();
		label_Profession = transform.FindChild("Label_profession").GetComponent<UILabel>();
		label_FractionNum = transform.FindChild("Label_FractionNum").GetComponent<UILabel>();

		grid_Reward = transform.FindChild("RewardItemGrid").GetComponent<UIGrid>();
		go_RewardItem = transform.FindChild("RewardItemGrid/Item").gameObject;
		// The template stays hidden; only its clones show rewards.
		go_RewardItem.SetActive(false);
	}

	/// <summary>
	/// 清空奖励列表
	/// </summary>
	public void ClearItemList()
	{
		lst_RewardItem.ForEach(x =>
			{
				if (null != x)
				{
					// Destroys the reward GameObjects directly, since the list holds GameObjects
					// and not components.
					Destroy(x);
				}

			});
		lst_RewardItem.Clear();
	}

	/// <summary>
	/// 设置排行项
	/// </summary>
	public void SetRankingItem(ActivityRoleInfo info, int rank)
	{
		// Rank 3 gives sprite name "LeaderNoard_03".
		sprite_RankingIcon.spriteName = string.Format("LeaderNoard_0{0}", rank);
		label_RankingNum.text = rank.ToString();
		label_RankingName.text = System.Text.Encoding.UTF8.GetString(info.roleName);
		label_Profession.text = Singleton<ToolHelper>.Instance.GetOccName((OccupationType)info.occupation);
		label_FractionNum.text = info.score.ToString();
	}

	/// <summary>
	/// 设置RewardItem
	/// </summary>
	public void SetRankingRewardItem(int rank)
	{
		var searchlist = InfoMgr<SettlementRewardInfo>.Instance.InfoDic.Values.ToList();

		// Matches rows whose inclusive range lowerlimit..upperlimit holds the rank; for example, a
		// row 4..10 matches rank 7.
		var info = searchlist.Where(x => x.lowerlimit <= rank && x.upperlimit >= rank);

		string dropstring = string.Empty;

		// Only the first matching row is used, in the order of the dictionary values.
		foreach (var item in info)
		{
			dropstring = item.DropItem;
			break;
		}

		// The drop string is split into entries on '|'; for example "1001#5|1002#1" yields two
		// entries.
		var lst_RewardID = dropstring.Split('|');
		// Removes icons from an earlier call, so repeated calls do not stack up icons.
		ClearItemList();
		GameObject item_Reward = null;
		// All slots are created first; the loop below then fills or hides them by the same index.
		for (int i = 0; i < lst_RewardID.Length; i++)
		{
			item_Reward = NGUITools.AddChild(grid_Reward.gameObject, go_RewardItem);
			lst_RewardItem.Add(item_Reward);
			UIEventListener.Get(item_Reward).onClick = OnOpen_Item;
		}

		for (int i = 0; i < lst_RewardID.Length; i++)
		{

			var s_IconNum = lst_RewardID[i].Split('#');
			int itemID = 0;
			int itemNum = 0;
			// An entry without a '#' part, or with unparsable numbers, keeps itemID 0.
			if (s_IconNum.Length >= 2)
			{
				int.TryParse(s_IconNum[0], out itemID);
				// "1001#5" gives itemID 1001 and itemNum 5.
				int.TryParse(s_IconNum[1], out itemNum);
			}
			var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);

			// An item id with no item info leaves its slot hidden instead of removing it.
			if (null == itemInfo)
			{
				lst_RewardItem[i].SetActive(false);
				continue;
			}
			lst_RewardItem[i].SetActive(true);
			// OnOpen_Item reads the item id back from this name when the icon is clicked.
			lst_RewardItem[i].gameObject.name = itemID.ToString();
			var sprite_Quality = lst_RewardItem[i].transform.FindChild("Quality").GetComponent<UISprite>();
			var sprite_Icon = lst_RewardItem[i].transform.FindChild("ICON").GetComponent<UISprite>();
			var laber_Num = lst_RewardItem[i].transform.FindChild("Label_Num").GetComponent<UILabel>();
			var iconType = string.Empty;
			// Maps atlasType 0 to 3 to an atlas name; any other value falls back to ICONAtlas.
			switch (itemInfo.atlasType)
			{
				case 0:
					iconType = "ICONAtlas";
					break;
				case 1:
					iconType = "PetsUIAtlas";
					break;
				case 2:
					iconType = "EquipICONAtlas";
					break;
				case 3:
					iconType = "MagicChapterAtlas";
					break;
				default:

					iconType = "ICONAtlas";
					break;
			}

			Singleton<ToolHelper>.Instance.SetAtlasAndIconByIconType(itemInfo, sprite_Icon, 0);

			//设置道具图标
			Singleton<MiracleAtlas>.Instance.GetUIAtlas(iconType, atlas =>
			{
				// When the callback runs, it sets the atlas chosen by atlasType and the item's
				// icon name on the sprite.
				sprite_Icon.atlas = atlas;
				sprite_Icon.spriteName = itemInfo.icon;
			});

			laber_Num.text = Singleton<ToolHelper>.Instance.ComMaxCoinExp(itemID, itemNum);
			//设置道具品质
			Singleton<ToolHelper>.Instance.SetItemStaticQulity(itemInfo.color, sprite_Quality, null);
		}

		// Lays out the rebuilt icons on the grid's next update.
		grid_Reward.repositionNow = true;
	}

	public void OnOpen_Item(GameObject go)
	{
		int itemId = 0;
		// A GameObject whose name is not an integer opens nothing.
		if (!int.TryParse(go.name, out itemId))
		{
			return;
		}

		MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo, Vector3.zero, m_BoxInfo =>
		{
			var itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(itemId);
			m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
		});
	}
}
