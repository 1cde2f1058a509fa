/*
 * Fills one row of a guild ranking list from a shared list of CmdRankGuild entries. Init caches
 * the row's labels and sprites once. SetData picks entry i and shows a medal sprite for places 1
 * to 3 or a localized place number otherwise, then writes the attendance count, leader name, guild
 * name and score. SetShow changes only the background alpha.
 */
using UnityEngine;
using Proto;
using System.Collections.Generic;

public class MiracleKDRankItem : MonoBehaviour
{
    UILabel RankNum;
    UILabel count;
    UILabel leaderName;
    UILabel allianceName;
    UILabel sorce;
    UISprite rank;
    UISprite bg;

    List<CmdRankGuild> rankdatas = new List<CmdRankGuild>();
    public int idx;

    bool isinit =false;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        // SetData also calls Init, so the lookups exist even if it runs before Awake; the flag
        // makes any later call a no-op.
        if (isinit)
        {
            return;
        }
        isinit = true;
        Transform tf = this.transform;
        RankNum = tf.Find("Label_Ranking").GetComponent<UILabel>();
        count = tf.Find("Label_People/Label_PeopleNum").GetComponent<UILabel>();
        leaderName = tf.Find("Label_Leader/Label_LeaderName").GetComponent<UILabel>();
        allianceName = tf.Find("Label_Alliance/Label_AllianceName").GetComponent<UILabel>(); ;
        sorce = tf.Find("Label_Fraction/Label_FractionNum").GetComponent<UILabel>(); ;
        rank = tf.Find("Sprite_Ranking").GetComponent<UISprite>();
        bg = tf.Find("BG").GetComponent<UISprite>(); 
    }

    public void SetData(List<CmdRankGuild> rankdata, int i)
    {
        Init();
        idx = i;
        rankdatas = rankdata;
        // An index past the end hides the row instead of throwing. With 3 entries, i = 3 gives 2 <
        // 3, so the row is deactivated after idx has been recorded.
        if (rankdata.Count-1 < i)
        {
            this.gameObject.SetActive(false);
            return;
        }
        // The medal sprite is hidden first so that only places 1 to 3 turn it back on, and a
        // reused row drops an old medal.
        rank.gameObject.SetActive(false);
        // The place is the first matching entry's position plus one. Entry 0 gives 1 and the first
        // medal; entry 4 with no earlier equal entry gives 5 and the default branch.
        int index =  rankdata.IndexOf(rankdata[i]) + 1;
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
                RankNum.text = Singleton<MiracleLanguageManager>.Instance.GetText(681, rankdata.IndexOf(rankdata[i])+1);
                RankNum.color = Color.white;
                break;
        }
        count.text = rankdata[i].attendNum.ToString();
        leaderName.text = ToolHelper.Instance.ConvertByteToString(rankdata[i].leaderName);
        allianceName.text = ToolHelper.Instance.ConvertByteToString(rankdata[i].guildName);
        sorce.text = rankdata[i].score.ToString(); 
    }

    public void SetShow(bool isshow)
    {
        // The alpha is 1 when isshow is true and 0.04 otherwise.
        bg.color = new Color(1, 1, 1, isshow ? 1 : 0.04f);
    }
}
