/*
 * Displays the chaos castle score summary: the top entry's score against the recorded maximum, the
 * local player's score, and the player's rank. Values come from the MiracleInstanceMessage
 * singleton. They are refreshed on enable and on each role-info notification while the panel is
 * enabled. A child ranking list popup gets its MiracleUIChaosCastleRanking component here, starts
 * hidden, and opens when the rank sprite is clicked.
 */
using UnityEngine;
using Proto;
public class MiracleUIChaosCastle : MonoBehaviour
{
	UILabel label_First;
	UILabel label_MyScore;
	UILabel label_MyRank;
	GameObject go_RankingList;
	public void Awake()
	{
		OnParseComponent();
	}
	public void OnEnable()
	{
		RefreshView();
		OnRegisterEvent();
	}
	public void OnDisable()
	{
		OnUnregisterEvent();
	}
	public void OnParseComponent()
	{
		label_First = transform.FindChild("AnabasisData/Label_HighScore/Label_HighScoreNum").GetComponent<UILabel>();
		label_MyScore = transform.FindChild("AnabasisData/Label_Score/Label_ScoreNum").GetComponent<UILabel>();
		label_MyRank = transform.FindChild("AnabasisData/Label_MyRank/Label_MyRankNum").GetComponent<UILabel>();
		go_RankingList = transform.FindChild("AnabasisData/RankingList").gameObject;
		// Gives the popup its ranking component before it is hidden.
		Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIChaosCastleRanking>(go_RankingList);
		go_RankingList.SetActive(false);

		UIEventListener.Get(transform.FindChild("AnabasisData/Label_MyRank/Sprite").gameObject).onClick = OnClick_RankButton;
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
	/// <summary>
	/// 刷新
	/// </summary>
	public void RefreshView()
	{
		// Shows default values while no role-info notification has been received.
		if (Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf == null)
		{
			DefalutView();

			return;
		}
		var info = Singleton<MiracleInstanceMessage>.Instance.activityInstanceRoleInfoNtf.info;
		// If no max-score notification has arrived, the maximum shows as 0.
		int maxScore = Singleton<MiracleInstanceMessage>.Instance.activityInstanceMaxScoreNtf == null ? 0 : Singleton<MiracleInstanceMessage>.Instance.activityInstanceMaxScoreNtf.maxScore;
		// Takes info[0] as the top score without sorting. With an empty list, a fresh
		// ActivityRoleInfo is used instead.
		var topInfo = info.Count > 0 ? info[0] : new ActivityRoleInfo();

		// Finds the local player by online role id; the result is -1 when the player is not in the
		// list.
		var index = info.FindIndex(x => x.roleId == Singleton<MiracleHero>.Instance.onLineRoleID);

		label_First.text = string.Format("{0}/{1}", topInfo.score, maxScore);
		label_MyScore.text = index >= 0 ? info[index].score.ToString() : "0";
		// Rank is the list position plus one, so index 2 shows "3". A player missing from the list
		// shows rank "1" and score "0", the same as DefalutView.
		label_MyRank.text = index >= 0 ? (index + 1).ToString() : "1";
	}

	/// <summary>
	/// 刷新
	/// </summary>
	public void DefalutView()
	{
		// Shows "0/0", matching the format used by RefreshView.
		label_First.text = string.Format("{0}/{1}", 0, 0);
		label_MyScore.text = "0";
		label_MyRank.text = "1";
	}
	public void OnCmdActivityInstanceRoleInfoNtfEvt(object sender, CmdActivityInstanceRoleInfoNtf evt)
	{
		RefreshView();
	}
	public void OnClick_RankButton(GameObject go)
	{
		// Only opens the popup; the popup hides itself through its own close handler.
		go_RankingList.SetActive(true);
	}
}
