/*
 * Shows a 2v2 ranking list from the role list held by the MiraclePVPInstanceMessage singleton.
 * Awake builds a fixed pool of ten row objects by cloning a template row. Each time the panel is
 * enabled, and on every role-info update event while it stays enabled, the shared list is sorted
 * in place and the rows are filled in rank order. Rows with no matching role are hidden. The
 * pooled rows are destroyed when the component is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System;

/// <summary>
/// 2v2排行榜 
/// </summary>
public class MiracleUIArena2V2Ranking : MonoBehaviour
{

	UIGrid grid_Ranking;
	/// <summary>
	/// Template row that is cloned into the grid; it stays hidden so it never shows as a ranking
	/// row itself.
	/// </summary>
	GameObject go_RankingItem;
	/// <summary>
	/// Pooled row clones, created once in Awake; index i shows rank i + 1.
	/// </summary>
	List<GameObject> lst_RankingItem = new List<GameObject>();
	public void Awake()
	{
		// Must run before CreateItemList, which uses the grid and template found here.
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
		// Fills the rows from current data before listening, so the panel is correct as soon as it
		// opens; the scroll view is then reset to its start.
		RefreshView();
		GridReposition();

		OnRegisterEvent();
	}
	public void OnDisable()
	{
		// Unregistering here means a hidden panel does not rebuild rows on updates; OnEnable
		// registers again and refreshes.
		OnUnregisterEvent();
	}

	public void OnParseComponent()
	{
		grid_Ranking = transform.FindChild("rankScroll/rankGrid").GetComponent<UIGrid>();
		go_RankingItem = transform.FindChild("rankScroll/rankGrid/RankingNode").gameObject;

		UIEventListener.Get(transform.FindChild("Btn_Close").gameObject).onClick = OnClick_Close;
	}
	public void CreateItemList()
	{
		lst_RankingItem.Clear();
		// The template is shown only while cloning so the clones are created active, then hidden
		// again below.
		go_RankingItem.SetActive(true);

		GameObject item = null;
		// The pool size caps the list at ten rows; any roles past the tenth are not displayed.
		for (int i = 0; i < 10; i++)
		{
			item = NGUITools.AddChild(grid_Ranking.gameObject, go_RankingItem);

			lst_RankingItem.Add(item);

			item.gameObject.SetActive(false);
		}

		go_RankingItem.SetActive(false);
		// Asks the grid to lay its children out again on its next update.
		grid_Ranking.repositionNow = true;
	}
	/// <summary>
	/// 清空排行列表
	/// </summary>
	public void ClearItemList()
	{
		lst_RankingItem.ForEach(x =>
			{
				// Unity objects that were already destroyed compare equal to null, so they are
				// skipped.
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
		MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
	}
	/// <summary>
	/// 取消事件
	/// </summary>
	public void OnUnregisterEvent()
	{
		MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
	}
	public void RefreshView()
	{
		// Sorts the singleton's list in place, so other readers of roleInfos also see the ranked
		// order.
		SortByKill();

		var roleInfos = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;

		for (int i = 0; i < lst_RankingItem.Count; i++)
		{
			if (i < roleInfos.Count)
			{
				lst_RankingItem[i].gameObject.SetActive(true);
				// Rank is 1-based: row 0 shows rank 1.
				SetRankingItem(lst_RankingItem[i].transform, roleInfos[i], i + 1);
			}
			else
			{
				lst_RankingItem[i].gameObject.SetActive(false);
			}

		}

		grid_Ranking.repositionNow = true;
	}
	/// <summary>
	/// 设置排行项
	/// </summary>
	public void SetRankingItem(Transform tr, PVPRoleInfo info, int rank)
	{
		// Rank 3 gives sprite name "LeaderNoard_03".
		tr.FindChild("Sprite_RankingIcon").GetComponent<UISprite>().spriteName = string.Format("LeaderNoard_0{0}", rank);
		tr.FindChild("Label_RankingNum").GetComponent<UILabel>().text = rank.ToString();
		// The name arrives as bytes and is decoded as UTF-8.
		tr.FindChild("Label_RankingName").GetComponent<UILabel>().text = System.Text.Encoding.UTF8.GetString(info.name);
		tr.FindChild("Label_profession").GetComponent<UILabel>().text = Singleton<ToolHelper>.Instance.GetOccName((OccupationType)info.occupation);
		tr.FindChild("Label_KillerNum").GetComponent<UILabel>().text = info.killCount.ToString();
		tr.FindChild("Label_MaxKillerNum").GetComponent<UILabel>().text = info.maxComKillCount.ToString();
	}
	public void GridReposition()
	{
		grid_Ranking.GetComponentInParent<UIScrollView>().ResetPosition();
	}


	public void OnClick_Close(GameObject go)
	{
		this.gameObject.SetActive(false);
	}

	public void OnCmdPVPInstance_UpdateRoleInfoNtfEvt(object sender, MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt evt)
	{
		RefreshView();
	}
	/// <summary>
	/// 排序
	/// </summary>
	public void SortByKill()
	{
		var roleInfos = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos;
		// Sorting is skipped for a null or empty list.
		if (null != roleInfos && roleInfos.Count > 0)
		{
			roleInfos.Sort(delegate (PVPRoleInfo p1, PVPRoleInfo p2)
			{
				// Orders by killCount descending, then maxComKillCount descending, then roleId
				// ascending. For example, kills 5 against 3 returns -1, so the 5-kill role comes
				// first. With equal kills and equal combo counts, roleIds 7 and 4 return 1, so
				// roleId 4 is placed first.
				return p1.killCount <= p2.killCount ? (p1.killCount >= p2.killCount ? (p1.maxComKillCount <= p2.maxComKillCount ? (p1.maxComKillCount >= p2.maxComKillCount ? (p1.roleId >= p2.roleId ? (p1.roleId <= p2.roleId ? 0 : 1) : -1) : 1) : -1) : 1) : -1;
			});
		}
	}
}
