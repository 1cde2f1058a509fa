/*
 * Shows one leaderboard row, either a ranked entry or the player's own not-ranked row. SetData
 * initialises the row lazily, picks a medal sprite or a numbered text for the position, and
 * formats the value according to the activity template type.
 */
using UnityEngine;
using enum2int;
using Proto;
public class MiracleWelfareNeuServerOpenServerRankListItem :MonoBehaviour
{
    private UILabel rankNum;
    private UISprite rankNumSprite;
    private UILabel rankRoleName;
    private UILabel rankAcheNum;
    private bool isInt=false;
	void Start () {
	
	}
    void Init()
    {
        if(isInt)
        {
            return;
        }
        Transform parent = transform;
        rankNum = parent.Find("RankNum").GetComponent<UILabel>();
        rankNumSprite = parent.Find("RankNum_Sprite").GetComponent<UISprite>();
        rankRoleName = parent.Find("RoleName").GetComponent<UILabel>();
        rankAcheNum = parent.Find("AcheNum").GetComponent<UILabel>();
        isInt = true;
    }
    /// <summary>
    /// A myValue other than -1 selects the own-row path. That path ignores rankdata and i and shows
    /// the not-ranked text with the player's name and value; SetMyRankInfo passes null rankdata
    /// there.
    /// </summary>
    public void SetData(ActWorldRankEntry rankdata,int i,uint Type,int myValue = -1)
    {
        Init();
        if (myValue != -1)
        {
            rankNum.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)enum2int.LanguageEnum.LeaderNotYet);
            rankNumSprite.gameObject.SetActive(false);
            rankRoleName.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.name;
            rankAcheNum.text = myValue.ToString();
        }
        else
        {
            // i is the zero-based list position. The First, Sec and Third positions get a medal
            // sprite, and all other positions show the language text formatted with i + 1.
            switch (i)
            {
                case (int)MiracleRankEnum.First:
                    rankNumSprite.gameObject.SetActive(true);
                    rankNumSprite.spriteName = "LeaderNoard_01";
                    rankNum.gameObject.SetActive(false);
                    break;
                case (int)MiracleRankEnum.Sec:
                    rankNumSprite.gameObject.SetActive(true);
                    rankNumSprite.spriteName = "LeaderNoard_02";
                    rankNum.gameObject.SetActive(false);
                    break;
                case (int)MiracleRankEnum.Third:
                    rankNumSprite.gameObject.SetActive(true);
                    rankNumSprite.spriteName = "LeaderNoard_03";
                    rankNum.gameObject.SetActive(false); 
                    break;
                default:
                    rankNumSprite.gameObject.SetActive(false);
                    rankNum.gameObject.SetActive(true);
                    rankNum.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)enum2int.LanguageEnum.IDS_SPORTS_RANK, new object[] { i + 1 });
                    break;
            }
            rankRoleName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata.name);
            if(Type==(uint)ActivityTemplateType.CommonRank_LV)
            {
                rankAcheNum.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)rankdata.rankValue);
            }
            else if(Type == (uint)ActivityTemplateType.LvOpenRank)
            {
                // LvOpenRank splits rankValue by 1000 into two numbers for the text, so 12345
                // shows as 12 and 345.
                rankAcheNum.text = Singleton<MiracleLanguageManager>.Instance.GetText((int)enum2int.LanguageEnum.OpenTimeLvUpShow, new object[] { ((int)rankdata.rankValue)/1000, ((int)rankdata.rankValue) % 1000 });
            }
            else
            {
                rankAcheNum.text = rankdata.rankValue.ToString();
            }
            
        }
    }
}
