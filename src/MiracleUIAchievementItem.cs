/*
 * One row of the achievement list. It shows the name, a description formatted with progress, the
 * point value and up to four reward slots, and sends a claim request when its button or background
 * is clicked. SetData runs Init once, binds an AchievementInfo and sets the button state from the
 * hero's progress and claimed ids. RefershBtnState sets cangot, which gates GetAwardClick, and a
 * reward-claimed event re-runs RefershBtnState for the bound achievement.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIAchievementItem : MonoBehaviour
{
    private UILabel name;
    private UILabel desc;
    private UILabel point;
    private UISprite GetAward;
    private GameObject HasGet;
    private UIGrid grid;

    private List<MiracleItemInfoComponent> m_ListItems = new List<MiracleItemInfoComponent>();

    private int curID;
    private AchievementInfo curAchievementInfo;
    /// <summary>
    /// Whether a click sends a claim; set by RefershBtnState.
    /// </summary>
    private bool cangot = true;

    private bool isinit = false;

    public void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleAchRewardGetEvt>(AchRewardGetEvt);
    }

    public void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleAchRewardGetEvt>(AchRewardGetEvt);
    }

    public void Init()
    {
        if (isinit == true) return;
        isinit = true;
        name = transform.Find("Deco/Label_Title").GetComponent<UILabel>();
        desc = transform.Find("Label_Info").GetComponent<UILabel>();
        point = transform.Find("Deco/Point/Label_Point").GetComponent<UILabel>();
        GetAward = transform.Find("Btn_Get").GetComponent<UISprite>();
        HasGet = transform.Find("Mark_Get").gameObject;
        grid = transform.Find("RewardItem/Grid").GetComponent<UIGrid>();

        // Four fixed reward slots, Item01 to Item04; SplitAward shows as many as the reward string
        // has entries.
        for (var i = 1; i < 5; i++)
        {
            var mtemp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleItemInfoComponent>(transform.Find(string.Format("RewardItem/Grid/Item0{0}", i)).gameObject);
            mtemp.IsHideClose = true;
            m_ListItems.Add(mtemp);
        }
        UIEventListener.Get(GetAward.gameObject).onClick = GetAwardClick;
        // The whole row background also triggers a claim.
        UIEventListener.Get(transform.Find("BG").gameObject).onClick = GetAwardClick;
    }

    public void OnClickCloseItem(GameObject go)
    {
        var UI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (UI != null)
        {
            UI.Close(null);
        }
    }

    public void GetAwardClick(GameObject go)
    {
        OnClickCloseItem(null);
        // A claim request goes out only while progress is met and the reward is still unclaimed.
        if (!cangot) return;
        SendGetAward(curID);
    }

    /// <summary>
    /// Sends the claim for one achievement id. The row's state is changed only by SetData or the
    /// reward-claimed event, not here.
    /// </summary>
    public void SendGetAward(int achiveId)
    {
        Proto.CmdAchievementDrawReq req = new Proto.CmdAchievementDrawReq();
        req.id = (uint)achiveId;
        var msg = Message<AchievementDrawReqMessage>.Instance.GetData(req);
        Net.NetClient.Instance.SendData(msg, true);
    }

    public void SetData(AchievementInfo info)
    {
        Init();
        curID = info.id;
        curAchievementInfo = info;

        name.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.achName);

        // Progress value inserted into the description, 0 when the hero has no entry. For
        // condition 50 the value is shown only when it is above 50; otherwise 1 is shown.
        int temp = 0;
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(info.id))
        {
            if (info.condition == 50)
            {
                if (info.condition < Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[info.id])
                {
                    temp = Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[info.id];
                }
                else
                {
                    temp = 1;
                }
            }
            else
            {
                temp = Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[info.id];
            }
        }
        // For main type 2 and child type 1, the number is passed through GetCurLvlShowName and
        // shown as a name instead.
        if (info.mainType == 2 && info.childType == 1)
        {
            desc.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.achDesc, Singleton<ToolHelper>.Instance.GetCurLvlShowName(temp));
        }
        else
        {
            desc.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.achDesc, temp);
        }
        point.text = info.addAchPoint.ToString();
        SplitAward(info.achAward);
        RefershBtnState(Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)info.id));

    }

    //5.0#500|5.1#500
    public void SplitAward(string award)
    {
        // Entries are split on '|' and each into two parts on '#', both parsed as int; unused
        // slots are hidden. Without '|', the whole string is one entry in slot 0.
        if (award.Contains("|"))
        {
            var temparry = award.Split('|');
            for (int i = 0; i < temparry.Length; i++)
            {
                m_ListItems[i].gameObject.SetActive(true);
                var t = temparry[i].Split('#');
                m_ListItems[i].SetDataItem(int.Parse(t[0]), int.Parse(t[1]), true);
            }
            for (var i = temparry.Length; i < 4; i++)
            {
                m_ListItems[i].gameObject.SetActive(false);
            }
        }
        else
        {
            m_ListItems[0].gameObject.SetActive(true);
            for (var i = 1; i < 4; i++)
            {
                m_ListItems[i].gameObject.SetActive(false);
            }
            var t = award.Split('#');
            m_ListItems[0].SetDataItem(int.Parse(t[0]), int.Parse(t[1]), true);
        }
        grid.Reposition();
    }

    public void AchRewardGetEvt(object O, MiracleAchRewardGetEvt evt)
    {
        RefershBtnState(Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)curAchievementInfo.id));
    }

    /// <summary>
    /// takeinfo means the reward is already claimed, so the claim button is swapped for the claimed
    /// mark. A missing progress entry or progress below conditionNum grays the button and blocks
    /// claims; otherwise claims are allowed only while unclaimed.
    /// </summary>
    public void RefershBtnState(bool takeinfo)
    {
        GetAward.gameObject.SetActive(!takeinfo);
        HasGet.SetActive(takeinfo);
        if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(curAchievementInfo.id) &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[curAchievementInfo.id] < curAchievementInfo.conditionNum) ||
            !Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(curAchievementInfo.id))
        {
            cangot = false;
            GetAward.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(GetAward.atlas);
        }
        else
        {
            cangot = !takeinfo;
            GetAward.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(GetAward.atlas);
        }
    }

    /// <summary>
    /// Lets drags that start on reward slots scroll the list.
    /// </summary>
    public void BindingScrollView(UIScrollView scroll)
    {
        for (int i = 0; i < m_ListItems.Count; i++)
        {
            m_ListItems[i].AddDragScrollView(scroll);
        }
    }
}
