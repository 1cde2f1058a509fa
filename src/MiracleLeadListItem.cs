/*
 * Draws one row of a world leaderboard from a shared list of WorldRankData entries. SetData stores
 * the whole list, the row's index and the ranking type, and hides the row when the index is past
 * the end of the list. Otherwise it fills the rank badge, a title label, a name and a value, each
 * taken from a source that depends on the ranking type. Clicking the row hands the same list, type
 * and index back to MiracleUILeadBroad.Instance, whose currentSlect decides which row shows the
 * selection marker. Init locates the child widgets once and is called from both Awake and SetData.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

public class MiracleLeadListItem : MonoBehaviour
{

    GameObject m_EventItem;//自己
    UILabel m_RankLabel;//排名
    UILabel m_NameLabel;//名字
    UILabel m_ValueLabel;//数值
    /// <summary>
    /// Sprite shown instead of the rank number for ranks 1 to 3.
    /// </summary>
    UISprite m_HighRankBG;
    UILabel m_titlename;//左边排名名称
    /// <summary>
    /// Selection marker; Init hides it, and SetData shows it only for the row whose index equals
    /// the board's current selection.
    /// </summary>
    public GameObject m_Select;
    /// <summary>
    /// The list passed to the last SetData call, kept so that a click can send it back to the
    /// board.
    /// </summary>
    List<WorldRankData> rankdatas = new List<WorldRankData>();
    /// <summary>
    /// Ranking type from the last SetData call; it is role power until SetData sets one.
    /// </summary>
    WorldRankType mtype = WorldRankType.WorldRankType_RolePower;

    /// <summary>
    /// Position of this row's entry in rankdatas.
    /// </summary>
    public int idx;

    /// <summary>
    /// Makes Init run once, since both Awake and SetData call it.
    /// </summary>
    bool isinit = false;
    public void Awake()
    {
        Init();
    }

    public void Init()
    {
        if (isinit)
        {
            return;
        }
        isinit = true;

        Transform m_transform = this.transform;


        m_EventItem = m_transform.Find("ListEvenSprite").gameObject;
        m_RankLabel = m_transform.Find("Label_Rank").GetComponent<UILabel>();
        m_NameLabel = m_transform.Find("Label_Name").GetComponent<UILabel>();
        m_ValueLabel = m_transform.Find("Label_Value").GetComponent<UILabel>();
        m_HighRankBG = m_transform.Find("HighRankBG").GetComponent<UISprite>();
        m_titlename = m_transform.Find("Label_ValueTitle").GetComponent<UILabel>();
        m_Select = m_transform.Find("Select").gameObject;

        // The click listener sits on the row's own object, so a click anywhere on the row selects
        // it.
        UIEventListener.Get(this.gameObject).onClick = ClickSelf;

        m_Select.SetActive(false);

    }

    public void Start()
    {

    }

    public void ClickSelf(GameObject go)
    {
        // A click does nothing when no board instance exists.
        if(MiracleUILeadBroad.Instance!=null)
        {
            MiracleUILeadBroad.Instance.SetData(mtype,rankdatas,idx,true);
        }
    }

    public void SetData(List<WorldRankData> rankdata, int i,WorldRankType type)
    {
        // Init runs first so the widgets exist even when SetData is called before Awake.
        Init();

        idx = i;

        // The list, index and type are stored before the range check, so a hidden row still holds
        // them.
        rankdatas = rankdata;

        mtype = type;

        // An index past the end hides the row. With 5 entries, index 4 is the last one shown and
        // index 5 is hidden.
        if (rankdata.Count - 1 < i)
        {
            this.gameObject.SetActive(false);
            return;
        }


        // The rank label and badge are reset first, because the row can be refilled with a
        // different rank.
        m_RankLabel.gameObject.SetActive(true);
        m_HighRankBG.gameObject.SetActive(false);

        // The marker is recomputed from the board's currentSlect on every refill, so a refill with
        // another index updates it.
        m_Select.SetActive(idx == MiracleUILeadBroad.Instance.currentSlect);

        // Ranks 1, 2 and 3 replace the number with a badge sprite; for example, rank 2 shows
        // LeaderNew_02 and hides the label. Any other rank shows text 681 formatted with the
        // number, in white.
        switch (rankdata[i].number)
        {
            case 1:
                m_HighRankBG.gameObject.SetActive(true);
                m_HighRankBG.spriteName = "LeaderNew_01";
                m_RankLabel.gameObject.SetActive(false);
                break;
            case 2:
                m_HighRankBG.gameObject.SetActive(true);
                m_HighRankBG.spriteName = "LeaderNew_02";
                m_RankLabel.gameObject.SetActive(false);
                break;
            case 3:
                m_HighRankBG.gameObject.SetActive(true);
                m_HighRankBG.spriteName = "LeaderNew_03";
                m_RankLabel.gameObject.SetActive(false);
                break;
            default://普通
                m_RankLabel.gameObject.SetActive(true);
                m_RankLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(681, rankdata[i].number);

                m_RankLabel.color =  Color.white;

                break;
        }
        

        // This switch sets only the title and the name, and the chain below fills the value.
        // Role-based types return early when the entry or its roleInfo is null, which leaves the
        // value label with its previous text.
        switch (type)
        {
            case WorldRankType.WorldRankType_RoleLevel:
                 if(rankdata[i] == null || rankdata[i].roleInfo == null){
                     return;
                 }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);

                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(165);
                break;
            case WorldRankType.WorldRankType_RolePower:
            case WorldRankType.WorldRankType_ArenaRank:
                 if(rankdata[i] == null || rankdata[i].roleInfo == null){
                     return;
                 }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);

                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(166);
                break;
            case WorldRankType.WorldRankType_PetScore:

                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(328);

                // A pet with no custom name, or one that converts to an empty string, falls back
                // to the configured name for its infoId. An unknown infoId gives an empty name.
                if (rankdata[i].petInfo.name == null || Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].petInfo.name) == "")
                {
                    PetInfo PetInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)rankdata[i].petInfo.infoId);
                    if (PetInfo != null)
                    {
                        m_NameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(PetInfo.nameId);
                    }
                    else
                    {
                        m_NameLabel.text = "";
                    }
                }
                else
                {
                    m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].petInfo.name);
                }

                
                break;
            case WorldRankType.WorldRankType_GuildPower:
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(596);
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].guildInfo.name);
                break;
            case WorldRankType.WorldRankType_WingLevel:
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetText(713);
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].wingInfo.roleName);
                break;
            case WorldRankType.WorldRankType_HorseScore:
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(328);
                // Horse rows show the configured horse name for the infoId rather than an owner
                // name; an unknown id gives an empty name.
                HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo((int)rankdata[i].horseInfo.infoId);
                if (info != null)
                {
                    m_NameLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.nameID);
                }
                else
                {
                    m_NameLabel.text = "";
                }
                break;
            case WorldRankType.WorldRankType_RoleAchievement:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6331);
                break;
            case WorldRankType.WorldRankType_RoleHonor:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6332);
                break;
            case WorldRankType.WorldRankType_RoleClimbTower:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6333);
                break;
            case WorldRankType.WorldRankType_RoleEloRank:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetText(6218);
                break;
            case WorldRankType.WorldRankType_HolyVessel:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetText(6236);
                break;
            case WorldRankType.WorldRankType_RoleTrainLayer:
                if (rankdata[i] == null || rankdata[i].roleInfo == null)
                {
                    return;
                }
                m_NameLabel.text = Singleton<ToolHelper>.Instance.ConvertByteToString(rankdata[i].roleInfo.name);
                m_titlename.text = Singleton<MiracleLanguageManager>.Instance.GetText(6445);
                break;
            default:
                break;
        }

        // The value label is chosen by type. Types without a branch here, such as role power or
        // pet score, show rankValue as plain text.
        if (type == WorldRankType.WorldRankType_WingLevel)
        {
            // Wing rows show text 718 formatted with the wing's configured rank and the entry's
            // level; an unknown wingId leaves the label unchanged.
            WingInfo wingInfo = InfoMgr<WingInfo>.Instance.GetInfo((int)rankdata[i].wingInfo.wingId);
            if (wingInfo != null)
            {
                m_ValueLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(718, wingInfo.rank, rankdata[i].wingInfo.level);
            }
        }
        else if (type == WorldRankType.WorldRankType_RoleHonor)
        {
            // Honor rows look up the honor id and parse that entry's desRankStrID as a text id.
            // The label is cleared when no entry exists.
            HonorInfo honorInfo = InfoMgr<HonorInfo>.Instance.GetInfo((int)rankdata[i].roleInfo.honor);
            if (honorInfo != null)
                m_ValueLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(honorInfo.desRankStrID));
            else
                m_ValueLabel.text = null;
        }
        else if (type == WorldRankType.WorldRankType_RoleClimbTower)
        {
            // Climb tower rows format text 6802 with the mode and gate stored in roleInfo.
            m_ValueLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6802, rankdata[i].roleInfo.climbTowerMode, rankdata[i].roleInfo.climbTowerTollGate);
        }
        else if (type == WorldRankType.WorldRankType_RoleEloRank)
        {
            // The elo value is matched against HighLadderInfo ranges with both bounds inclusive,
            // and the first match in dictionary enumeration order wins. For example, a value of
            // 1200 matches a range of 1100 to 1200. When nothing matches, textID stays -1 and the
            // label is cleared.
            int eloValue = (int)rankdata[i].roleInfo.elovalue;
            int textID = -1;
            foreach (var info2 in InfoMgr<HighLadderInfo>.Instance.InfoDic)
            {
                if (eloValue >= info2.Value.ScoreLowerLimit && eloValue <= info2.Value.ScoreUPLimit)
                {
                    textID = info2.Value.RankDesc;
                    break;
                }
            }

            if (textID == -1)
            {
                m_ValueLabel.text = null;
            }
            else
            {
                m_ValueLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(textID);
            }
        }
        else if (type == WorldRankType.WorldRankType_RoleLevel)
        {
            // Level rows pass rankValue to GetCurLvlShowName instead of printing it.
            m_ValueLabel.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)rankdata[i].rankValue);
        }
        else if (type == WorldRankType.WorldRankType_RoleTrainLayer)
        {
            // Train layer rows format text 6446 with the layer stored in roleInfo.
            m_ValueLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(6446, rankdata[i].roleInfo.layer);
        }
        else
        {
            m_ValueLabel.text = rankdata[i].rankValue.ToString();
        }
       
    }

    public void SetShow(bool isshow)
    {
        // Toggles only the ListEvenSprite child found in Init and leaves the rest of the row
        // unchanged.
        m_EventItem.SetActive(isshow);
    }
}
