/*
 * Shows the alliance-territory battle report: a box with the map name, the leading guild, the
 * player's score and the two prize tiers around that score, plus a separate kill-streak counter.
 * ShowMenu runs Init lazily on first use and fills the box only when asked. The OK button sends a
 * battle info request instead of filling the box itself, and the close sprite hides the box.
 * Widgets found in Init are kept in fields and in the three collections at the end of the class,
 * so every other method needs Init to have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIAllenceFightingReportControl : MonoBehaviour
{
    private bool m_haveInit = false;
    private UILabel m_NameLab;
    private UILabel m_FasterNameLab;
    private UILabel m_scoreLab;
    private GameObject m_BoxObj;
    public GameObject m_SucSKillObj;
    private UILabel m_SucSkillLab;


    public void Init()
    {
        Transform tempTran = transform;

        m_BoxObj = tempTran.Find("ReportObj").gameObject;
        m_NameLab = tempTran.Find("ReportObj/Alliance/lab01/lab01").GetComponent<UILabel>();
        m_FasterNameLab = tempTran.Find("ReportObj/Alliance/lab02/lab02").GetComponent<UILabel>();
        m_scoreLab = tempTran.Find("ReportObj/PersonalScore/lab03/Label").GetComponent<UILabel>();

        UIEventListener.Get(tempTran.Find("ReportObj/CloseSprite").gameObject).onClick = OnClickCloseBox;
        UIEventListener.Get(tempTran.Find("Btn_OK").gameObject).onClick = OnCLickOpenBox;

        m_SucSKillObj = tempTran.Find("SuccessiveKill").gameObject;
        m_SucSkillLab = tempTran.Find("SuccessiveKill/Label_SuccessiveKillNum").GetComponent<UILabel>();

        //积分档次相关
        myScorStr[0] = tempTran.Find("ReportObj/PersonalScore/lab01").GetComponent<UILabel>();
        myScorStr[1] = tempTran.Find("ReportObj/PersonalScore/lab02").GetComponent<UILabel>();

        itemIconList1.Clear();
        itemIconList2.Clear();
        // Indices 1 to 4 pick four icon slots under each prize row, so each tier can show at most
        // four prize items.
        for (int i = 1; i < 5; i++)
        {
            UISprite tempTex = tempTran.Find("ReportObj/PersonalScore/UI_ItemBG1/" + i).GetComponent<UISprite>();
            itemIconList1.Add(tempTex);
            tempTex = tempTran.Find("ReportObj/PersonalScore/UI_ItemBG2/" + i).GetComponent<UISprite>();
            itemIconList2.Add(tempTex);
        }

        m_haveInit = true;
    }

    //开启界面,参数表示是否也打开面板
    public void ShowMenu(bool isShowBox = false)
    {
		if(!m_haveInit)
		{
	        Init();			
		}

		if(isShowBox)
		{
			UpdateMapInfo ();
		}
    }

    public void UpdateMapInfo()
    {
        GuildManorInstanceInfo mapInfo = InfoMgr<GuildManorInstanceInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.ManorInstanceID);

        m_NameLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(mapInfo.nameId);
        m_FasterNameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(Singleton<MiracleAllienceData>.Instance.m_firstGuildName);
        m_scoreLab.text = Singleton<MiracleAllienceData>.Instance.m_myScore.ToString();

        m_BoxObj.SetActive(true);

        //查询当前分数处于的档次
        List<GuildManorPrizeInfo> tempWorldLvInfo = new List<GuildManorPrizeInfo>();
        // Only prize tiers whose server-level range contains the hero's ServerLevel, both ends
        // inclusive, are kept. They stay in the dictionary's enumeration order, which the tier
        // search below treats as rising score.
        foreach (var temp in InfoMgr<GuildManorPrizeInfo>.Instance.InfoDic)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel >= temp.Value.minSrvLv && Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel <= temp.Value.maxSrvLv)
            {
                tempWorldLvInfo.Add(temp.Value);
            }
        }

        GuildManorPrizeInfo tempChangeScorInfo = null;
        GuildManorPrizeInfo tempTargetScorInfo = null;
        // At least two tiers must match. Below the first tier's score, the first two tiers are
        // shown; at or above the last tier's score, the last two are shown. Otherwise the loop
        // takes the first tier whose score exceeds the player's as the target and the tier before
        // it as current. With tiers 100, 300 and 600 and a score of 350, i=1 fails because 350 is
        // not below 300, and i=2 gives current 300 and target 600.
        if (Singleton<MiracleAllienceData>.Instance.m_myScore < tempWorldLvInfo[0].score)
        {
            tempChangeScorInfo = tempWorldLvInfo[0];
            tempTargetScorInfo = tempWorldLvInfo[1];
        }
        else if (Singleton<MiracleAllienceData>.Instance.m_myScore >= tempWorldLvInfo[tempWorldLvInfo.Count - 1].score)
        {
            tempChangeScorInfo = tempWorldLvInfo[tempWorldLvInfo.Count - 2];
            tempTargetScorInfo = tempWorldLvInfo[tempWorldLvInfo.Count - 1];
        }
        else
        {
            for (int i = 1; i < tempWorldLvInfo.Count; i++)
            {
                if (Singleton<MiracleAllienceData>.Instance.m_myScore < tempWorldLvInfo[i].score)
                {
                    tempTargetScorInfo = tempWorldLvInfo[i];
                    tempChangeScorInfo = tempWorldLvInfo[i - 1];
                    break;
                }
            }
        }

        if (tempChangeScorInfo != null)
        {
            myScorStr[0].text = Singleton<MiracleLanguageManager>.Instance.GetText(6796, tempChangeScorInfo.score.ToString());
            // prizeItem is a '|'-separated list of 'itemId#count' entries. The first part selects
            // the item config and the second is shown as the count text. Slots past the entry
            // count are hidden, and entries past the fourth are not shown.
            string[] tempItemStr = tempChangeScorInfo.prizeItem.Split('|');
            for (int i = 0; i < itemIconList1.Count; i++)
            {
                bool tempIsShow = i < tempItemStr.Length;
                itemIconList1[i].gameObject.SetActive(tempIsShow);
                if (tempIsShow)
                {
                    string[] tempItembox = tempItemStr[i].Split('#');
                    ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(tempItembox[0]));
                    itemIconList1[i].spriteName = tempItemInfo.icon;
                    itemIconList1[i].transform.Find("Label").GetComponent<UILabel>().text = tempItembox[1];
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempItemInfo.color, itemIconList1[i].transform.Find("Sprite").GetComponent<UISprite>());
                }
            }
        }

        // Same filling as above for the next tier, into the second label and icon row.
        if (tempTargetScorInfo != null)
        {
            myScorStr[1].text = Singleton<MiracleLanguageManager>.Instance.GetText(6796, tempTargetScorInfo.score.ToString());
            string[] tempItemStr = tempTargetScorInfo.prizeItem.Split('|');
            for (int i = 0; i < itemIconList2.Count; i++)
            {
                bool tempIsShow = i < tempItemStr.Length;
                itemIconList2[i].gameObject.SetActive(tempIsShow);
                if (tempIsShow)
                {
                    string[] tempItembox = tempItemStr[i].Split('#');
                    ItemInfo tempItemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(int.Parse(tempItembox[0]));
                    itemIconList2[i].spriteName = tempItemInfo.icon;
                    itemIconList2[i].transform.Find("Label").GetComponent<UILabel>().text = tempItembox[1];
                    Singleton<ToolHelper>.Instance.SetItemStaticQulity(tempItemInfo.color, itemIconList2[i].transform.Find("Sprite").GetComponent<UISprite>());
                }
            }
        }
    }

    //打开战况详情
    public void OnCLickOpenBox(GameObject go)
    {
        // Only sends the request; the box is filled when UpdateMapInfo runs.
        Singleton<MiracleAllienceData>.Instance.SendAllenceManor_BattleInfoReq();
    }

    public void OnClickCloseBox(GameObject go)
    {
        m_BoxObj.SetActive(false);
    }

    //显示连胜数
    public void ShowkillCount(int count)
    {
        m_SucSKillObj.gameObject.SetActive(true);
        m_SucSkillLab.text = count.ToString();
    }

    public void HidenKillCount()
    {
        m_SucSKillObj.gameObject.SetActive(false);
    }

    /// <summary>
    /// myScorStr holds the current and target tier labels, and the two lists hold those rows' icon
    /// slots; all three are refilled on each Init.
    /// </summary>
    private UILabel[] myScorStr = new UILabel[2];
    private List<UISprite> itemIconList1 = new List<UISprite>();
    private List<UISprite> itemIconList2 = new List<UISprite>();
}
