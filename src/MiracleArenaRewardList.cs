/*
 * Caches the parts of one arena reward row when it wakes: the rank label, the first label, the
 * rank group, three reward slots and three rank marks found by numbered child names.
 * MiracleArenaReward fills and toggles these parts after cloning the row.
 */
using System.Collections.Generic;
using UnityEngine;

//竞技场奖励显示栏
public class MiracleArenaRewardList : MonoBehaviour
{
	public List<GameObject> m_rewardList = new List<GameObject>();

	public List<UISprite> m_rewardIcon = new List<UISprite>();

	public List<UILabel> m_rewardItemNum = new List<UILabel>();

	public List<UISprite> m_rewardQuality = new List<UISprite>();

	public List<GameObject> m_RankIcon = new List<GameObject>();

	public UILabel m_rewardNum;

    public GameObject m_firstLabelGo;
    public GameObject m_RankGo;

	public void Awake()
	{
		Transform transform = base.transform;
		this.m_rewardNum = transform.FindChild("List/Rank/Label").GetComponent<UILabel>();
        m_firstLabelGo = transform.FindChild("List/Rank/Label01").gameObject;
        m_RankGo = transform.FindChild("List/Rank").gameObject;
		this.m_rewardList.Clear();
		for (int i = 0; i < 3; i++)
		{
			// Slot children are named Reward01 to Reward03, so index i maps to Reward0(i+1).
			this.m_rewardList.Add(transform.FindChild("List/Reward/Reward0" + (i + 1)).gameObject);
		}
		for (int j = 0; j < 3; j++)
		{
			this.m_RankIcon.Add(transform.FindChild("List/RankIcon/RankMark0" + (j + 1)).gameObject);
		}
	}
	public void OnClick()
	{
		DebugUtil.LogError(this.m_rewardNum.ToString());
	}
}
