/*
 * Represents one row of the melee ranking list. Init binds the child widgets by name and must run
 * before SetUI. SetUI writes the rank, name and kill count, looks up the occupation name by id,
 * and chooses a badge sprite for the top three ranks.
 */
using UnityEngine;

/// <summary>
/// 排行条目
/// </summary>
public class MiracleUIMeleeRankListItem : MonoBehaviour
{
    public UISprite Sprite_RankingIcom;
    public UILabel Label_RankingNum;
    public UILabel Label_RankingName;
    public UILabel Label_profession;
    public UILabel Label_KillerNum;

    public void Init()
    {
        Transform mSel = transform;
        Sprite_RankingIcom = mSel.FindChild("Sprite_RankingIcom").GetComponent<UISprite>();
        Label_RankingNum = mSel.FindChild("Label_RankingNum").GetComponent<UILabel>();
        Label_RankingName = mSel.FindChild("Label_RankingName").GetComponent<UILabel>();
        Label_profession = mSel.FindChild("Label_profession").GetComponent<UILabel>();
        Label_KillerNum = mSel.FindChild("Label_KillerNum").GetComponent<UILabel>();
    }

    public void SetUI(int rank, string name, int occ, int killNum)
    {
        Label_RankingNum.text = rank.ToString();
        Label_RankingName.text = name;
        Label_KillerNum.text = killNum.ToString();
        // If no occupation matches the id, an error is logged and the profession label is cleared.
        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo(occ);
        if (info != null)
        {
            Label_profession.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId);
        }
        else
        {
            DebugUtil.LogError("未找到职业 id:" + occ);
            Label_profession.text = "";
        }
        // Ranks 1 to 3 get a badge, so rank 2 gives "PK_HighRank_02". Every other rank gets an
        // empty sprite name.
        switch (rank)
        {
            case 1:
            case 2:
            case 3:
                Sprite_RankingIcom.spriteName = "PK_HighRank_0" + rank;
                break;
            default:
                Sprite_RankingIcom.spriteName = "";
                break;
        }
    }
}
