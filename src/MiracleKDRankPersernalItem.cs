/*
 * Fills one row of a per-role ranking list from a shared list of CmdRankRole entries. Its flow
 * matches the guild row: Init caches the child widgets once, and SetData picks entry i, shows a
 * medal for places 1 to 3 or a localized place number, then writes the occupation, alliance, role
 * name and score. The occupation name comes from an OccupationInfo lookup keyed by the entry's occ
 * value.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;
public class MiracleKDRankPersernalItem : MonoBehaviour 
{
    UILabel RankNum;
    UILabel occ;
    UILabel m_name;
    UILabel allianceName;
    UILabel sorce;
    UISprite rank;
    UISprite bg;

    List<CmdRankRole> rankdatas = new List<CmdRankRole>();
    public int idx;
    bool isinit = false;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        // SetData calls Init itself, so the child lookups are done before use even without Awake;
        // the flag skips repeat lookups.
        if (isinit)
        {
            return;
        }
        isinit = true;
        
        Transform tf = this.transform;
        bg = tf.Find("BG").GetComponent<UISprite>();
        RankNum = tf.Find("Label_Ranking").GetComponent<UILabel>();
        occ = tf.Find("Label_Occupation").GetComponent<UILabel>();
        m_name = tf.Find("Label_Name").GetComponent<UILabel>();
        allianceName = tf.Find("Label_AllianceName").GetComponent<UILabel>(); ;
        sorce = tf.Find("Label_Fraction").GetComponent<UILabel>(); ;
        rank = tf.Find("Sprite_Ranking").GetComponent<UISprite>();
    }

    public void SetData(List<CmdRankRole> rankdata, int i)
    {
        Init();
        idx = i;
        rankdatas = rankdata;
        // With a list of 2 entries, i = 2 gives 1 < 2 and hides the row. The fields idx and
        // rankdatas are set before this check.
        if (rankdata.Count - 1 < i)
        {
            this.gameObject.SetActive(false);
            return;
        }
        // Hiding the medal first means a reused row only shows one for places 1 to 3, where
        // RankNum is hidden instead.
        rank.gameObject.SetActive(false);
        // The place is the first equal entry's index plus one. For example, i = 5 with no earlier
        // duplicate gives 6, which is shown through localized text 681.
        int index = rankdata.IndexOf(rankdata[i]) + 1;
        switch (index)
        {
            case 1:
                rank.gameObject.SetActive(true);
                rank.spriteName = "LeaderNoard_01";
                RankNum.gameObject.SetActive(false);
                break;
            case 2:
                rank.gameObject.SetActive(true);
                rank.spriteName = "LeaderNoard_02";
                RankNum.gameObject.SetActive(false);
                break;
            case 3:
                rank.gameObject.SetActive(true);
                rank.spriteName = "LeaderNoard_03";
                RankNum.gameObject.SetActive(false);
                break;
            default:
                RankNum.gameObject.SetActive(true);
                RankNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(681, rankdata.IndexOf(rankdata[i]) + 1);
                RankNum.color = Color.white;
                break;
        }
        // An occ value with no OccupationInfo record leaves the label empty instead of reading
        // nameId from a null result.
        if (InfoMgr<OccupationInfo>.Instance.GetInfo((int)rankdata[i].occ) != null)
        {
            occ.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.GetInfo((int)rankdata[i].occ).nameId);
        }
        else
        {
            occ.text = "";
        }
       
        allianceName.text = ToolHelper.Instance.ConvertByteToString(rankdata[i].guildName);
        m_name.text = ToolHelper.Instance.ConvertByteToString(rankdata[i].roleName);
        sorce.text = rankdata[i].score.ToString();
    }
    public void SetShow(bool isshow)
    {
        // Only the alpha differs: 1 when shown and 0.04 otherwise.
        bg.color = new Color(1, 1, 1, isshow ? 1 : 0.04f);
    }
}
