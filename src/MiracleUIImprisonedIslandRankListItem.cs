/*
 * Fills one row of a ranking list from a PVPRoleInfo. SetInfo first runs Init, which looks up the
 * row's labels and sprites by child name once per instance. It then writes the rank, name, score,
 * kill counts, camp icon and profession text. The name colour depends on whether the entry shares
 * the local hero's camp, and ranks 1 to 3 get a badge sprite.
 */
using UnityEngine;
using Proto;

public class MiracleUIImprisonedIslandRankListItem : MonoBehaviour
{
    /// <summary>
    /// Set by Init so that the child lookups and component removals happen only once, however often
    /// SetInfo is called.
    /// </summary>
    [HideInInspector]
    public bool isInit = false;
    public UILabel          Label_RankingNum;
    public UILabel          Label_RankingName;
    public UILabel          Label_profession;
    public UILabel          Label_FractionNum;
    public UILabel          Label_KillerNum;
    public UILabel          Label_MaxKillerNum;
    public UISprite         Sprite_Camp;

    public UISprite         Sprite_RankingIcom;         //排名标记图片

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        // Each FindChild returns null if the named child is missing, and the chained GetComponent
        // then throws. These lookups overwrite any references assigned in the Inspector.
        Transform trans = this.transform;
        Label_RankingNum        = trans.FindChild("Label_RankingNum").GetComponent<UILabel>();
        Label_RankingName       = trans.FindChild("Label_RankingName").GetComponent<UILabel>();
        Label_profession        = trans.FindChild("Label_profession").GetComponent<UILabel>();
        Label_FractionNum       = trans.FindChild("Label_FractionNum").GetComponent<UILabel>();
        Label_KillerNum         = trans.FindChild("Label_KillerNum").GetComponent<UILabel>();
        Label_MaxKillerNum      = trans.FindChild("Label_MaxKillerNum").GetComponent<UILabel>();
        Sprite_Camp             = trans.FindChild("Sprite_Camp").GetComponent<UISprite>();
        Sprite_RankingIcom      = trans.FindChild("Sprite_RankingIcom").GetComponent<UISprite>();

        // MiracleSurfaceLanguage is removed from the six labels only, not from the two sprites.
        // Unity carries out Destroy at the end of the frame, not at once.
        GameObject.Destroy(Label_RankingNum.GetComponent<MiracleSurfaceLanguage>());
        GameObject.Destroy(Label_RankingName.GetComponent<MiracleSurfaceLanguage>());
        GameObject.Destroy(Label_profession.GetComponent<MiracleSurfaceLanguage>());
        GameObject.Destroy(Label_FractionNum.GetComponent<MiracleSurfaceLanguage>());
        GameObject.Destroy(Label_KillerNum.GetComponent<MiracleSurfaceLanguage>());
        GameObject.Destroy(Label_MaxKillerNum.GetComponent<MiracleSurfaceLanguage>());
    }
    public void SetInfo(int rank, PVPRoleInfo pVPRoleInfo)
    {
        // Lets SetInfo be called on a row whose Init has not run yet.
        Init();
        Label_RankingNum.text = rank.ToString();
        
        Label_RankingName.text = Singleton<ToolHelper>.Instance.ConvertByteToString(pVPRoleInfo.name);
        // The key is 5 when the entry shares the local hero's camp and 6 otherwise, whatever the
        // camp number is. For example, hero camp 2 and entry camp 2 give 5. The key is used only
        // to pick the name colour.
        int campId = Singleton<MiracleHero>.Instance.OnLineHeroRole.camp == pVPRoleInfo.camp ? 5 : 6;
        if (MiracleGameManager.Instance.campToHeadColor.ContainsKey(campId))
        {
            Label_RankingName.color = MiracleGameManager.Instance.campToHeadColor[campId];
        }
        else
        {
            // With no colour for the key, the name falls back to white and an error is logged.
            Label_RankingName.color = Color.white;
            DebugUtil.LogError("未知的阵营颜色：" + pVPRoleInfo.camp);
        }

        Label_FractionNum.text = pVPRoleInfo.score.ToString();
        Label_KillerNum.text = pVPRoleInfo.killCount.ToString();
        Label_MaxKillerNum.text = pVPRoleInfo.maxComKillCount.ToString();
        switch (rank)
        {
            case 1:
            case 2:
            case 3:
                // Rank 2, for example, gives "LeaderNoard_02". Ranks above 3 clear the sprite
                // name, so a reused row does not keep an old badge.
                Sprite_RankingIcom.spriteName = string.Format("LeaderNoard_0{0}", rank);
                break;
            default:
                Sprite_RankingIcom.spriteName = string.Empty;
                break;
        }
        Sprite_Camp.spriteName = Singleton<ToolHelper>.Instance.GetCampIcon(pVPRoleInfo.camp);
     
        // The occupation enum is cast to int and used as the key into OccupationInfo. Its nameId
        // is then passed to GetText for the label.
        Label_profession.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<OccupationInfo>.Instance.InfoDic[((int)pVPRoleInfo.occupation)].nameId);
    }
}
