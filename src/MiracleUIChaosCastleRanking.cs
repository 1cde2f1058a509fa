/*
 * Shows the chaos castle ranking popup as a fixed pool of ten row items cloned from a template
 * row. Each row's reward icons are built once in Awake from its 1-based rank, while names and
 * scores come from the activity role-info notification on enable and on each notification while
 * enabled. The list order from the notification is used as the rank order. Closing the popup, or
 * clicking its shelter or background, also hides the item-info panel that reward icons can open.
 */
using System;
using System.Collections.Generic;

using Proto;
using System.Linq;
using UnityEngine;
/// <summary>
/// 排行榜 
/// </summary>
public class MiracleUIChaosCastleRanking : MonoBehaviour
{

	UIGrid grid_Ranking;
	GameObject go_RankingItem;
	/// <summary>
	/// Row components of the pooled clones; index i is rank i + 1, and its rewards are fixed at
	/// creation.
	/// </summary>
	List<MiracleUIChaosCastleRankingItem> lst_RankingItem = new List<MiracleUIChaosCastleRankingItem>();
	public void Awake()
	{
		OnParseComponent();
		CreateItemList();
	}

	/// <summary>
	/// 销毁时候初始化
	/// </summary>
	public void OnDestroy()
	{

		ClearItemList();
	}
	public void OnEnable()
	{
		RefreshView();
		GridReposition();

		OnRegisterEvent();
	}
	public void OnDisable()
	{
		OnUnregisterEvent();
	}

	public void OnParseComponent()
	{
		grid_Ranking = transform.FindChild("rankScroll/rankGrid").GetComponent<UIGrid>();
		go_RankingItem = transform.FindChild("rankScroll/rankGrid/RankingNode").gameObject;
		// Ensures the template carries the row component, so every clone has one to fetch.
		Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIChaosCastleRankingItem>(go_RankingItem);

		UIEventListener.Get(transform.FindChild("Btn_Close").gameObject).onClick = OnClick_Close;
		// Clicks on the shelter or background close only the item-info panel, not the ranking
		// popup.
		UIEventListener.Get(transform.FindChild("UI_Shelter").gameObject).onClick = OnClose_Item;
		UIEventListener.Get(transform.FindChild("RankingListBG").gameObject).onClick = OnClose_Item;
	}
	public void CreateItemList()
	{
		lst_RankingItem.Clear();
		// The template is active during cloning, so each clone's Awake runs at once and binds its
		// child widgets before SetRankingRewardItem uses them.
		go_RankingItem.SetActive(true);

		GameObject item = null;
		for (int i = 0; i < 10; i++)
		{
			item = NGUITools.AddChild(grid_Ranking.gameObject, go_RankingItem);

			lst_RankingItem.Add(item.GetComponent<MiracleUIChaosCastleRankingItem>());
			// Builds the reward icons for this rank once; RefreshView never changes them.
			lst_RankingItem[i].SetRankingRewardItem(i + 1);
			lst_RankingItem[i].gameObject.SetActive(false);
		}

		go_RankingItem.SetActive(false);
		grid_Ranking.repositionNow = true;
	}
	/// <summary>
	/// 清空排行列表
	/// </summary>
	public void ClearItemList()
	{
		lst_RankingItem.ForEach(x =>
			{
				if (null != x)
				{
					Destroy(x.gameObject);
				}
			});
		lst_RankingItem.Clear();
	}

	/// <summary>
	/// 注册事件
	/// </summary>
	public void OnRegisterEvent()
	{
		MiracleEventCenter.Instance.Register<CmdActivityInstanceRoleInfoNtf>(OnCmdActivityInstanceRoleInfoNtfEvt);
	}
	/// <summary>
	/// 取消事件
	/// </summary>
	public void OnUnregisterEvent()
	{
		MiracleEventCenter.Instance.Unregister<CmdActivityInstanceRoleInfoNtf>(OnCmdActivityInstanceRoleInfoNtfEvt);
	}
	public void RefreshView()
	{
		if (Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf == null)
		{
			// Without a notification the rows keep their current state, which after Awake means
			// all are hidden.
			return;
		}
		var info = Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf.info;

		for (int i = 0; i < lst_RankingItem.Count; i++)
		{
			if (i < info.Count)
			{
				lst_RankingItem[i].gameObject.SetActive(true);
				// Rows follow the notification's list order; no sorting is done here.
				lst_RankingItem[i].SetRankingItem(info[i], i + 1);
			}
			else
			{
				lst_RankingItem[i].gameObject.SetActive(false);
			}

		}
		grid_Ranking.repositionNow = true;
	}


	public void GridReposition()
	{
		grid_Ranking.GetComponentInParent<UIScrollView>().ResetPosition();
	}

	public void OnCmdActivityInstanceRoleInfoNtfEvt(object sender, CmdActivityInstanceRoleInfoNtf evt)
	{
		RefreshView();
	}


	public void OnClick_Close(GameObject go)
	{
		this.gameObject.SetActive(false);
		// Also hides any item-info panel opened from a reward icon.
		OnClose_Item(null);
	}
	public void OnClose_Item(GameObject go)
	{
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIItemInfo);
	}
}
