/*
 * Drives an activity page that shows the time windows for an enhancement ranking activity, a
 * scrolling list of reward tiers and a pop-up leaderboard. Show is the entry point: it lazily runs
 * Init, fills the labels from the ActivityComment, reads the cached own rank from
 * MiracleWelfareNeuServerData and builds the reward rows. The rank button sends a world rank list
 * request. The reply arrives as a MiracleLeadBroadInfo event, which is only received while the
 * object is enabled, and ShowRankList lays it into a recycled UIWrapContent list. currentComment
 * is shared by every step, so Show must run before any rank event or button click is handled.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;
using enum2int;
using Newtonsoft.Json;
using Net;

public class MiracleWelfareNeuServerOpenServerEnhanceLeadBroad : MonoBehaviour,IMiracleWelfareNeuServerInterface
{
    UILabel desLabel;
    UILabel activityStartTimeLabel;
    UILabel activityEndTimeLabel;
    UILabel RewardGetStartTimeLabel;
    UILabel RewardGetEndTimeLabel;
    GameObject checkRankBtn;
    UIScrollView scrollView;
    UIPanel scrollViewPanel;
    UIGrid m_grid;
    MiracleWelfareNeuServerOpenServerEnhanceRewardItem itemPrefab;
    private List<MiracleWelfareNeuServerOpenServerEnhanceRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerEnhanceRewardItem>();

    UILabel myRank;
    UILabel myRankValue;

    bool isInit = false;

    GameObject rankPanel;                                                                             //排行榜面板
    GameObject rankItemPrefab;
    UIScrollView rankScrollView;
    UIWrapContent wrapContent;

    GameObject myRankItem;                                                                            //自己的排行榜每一项(默认隐藏)
    private List<ActWorldRankEntry> itemdata = new List<ActWorldRankEntry>();
    /// <summary>
    /// Number of leaderboard row objects kept under wrapContent; rows beyond this are recycled
    /// rather than created.
    /// </summary>
    private int count = 8;

    GameObject closeBtn;                                                                                //关闭界面按钮

    ActivityComment currentComment;

    /// <summary>
    /// Runs once, guarded by isInit, because Show and SetSelfActive both call it. It caches every
    /// child and wires the button handlers, so any change to the prefab hierarchy paths breaks it
    /// here.
    /// </summary>
    public void Init()
    {
        if (isInit == true)
            return;
        Transform trans = transform;
        desLabel = trans.FindChild("Label/Label_Info").GetComponent<UILabel>();
        activityStartTimeLabel = trans.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        activityEndTimeLabel = trans.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        RewardGetStartTimeLabel = trans.FindChild("Label/Label_StartTime02/Label").GetComponent<UILabel>();
        RewardGetEndTimeLabel = trans.FindChild("Label/Label_EndTime02/Label").GetComponent<UILabel>();
        checkRankBtn = trans.FindChild("Btn_Recharge").gameObject;
        scrollView = trans.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        m_grid = trans.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerEnhanceRewardItem>(trans.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
            itemPrefab.gameObject.SetActive(false);                                                      //预制item排除

        myRank = trans.Find("RankTitle/Title01/Label").GetComponent<UILabel>();
        myRankValue = trans.Find("RankTitle/Title02/Label").GetComponent<UILabel>();


        UIEventListener.Get(checkRankBtn).onClick = RepuesetRankInfo;                              //请求排行榜数据

        rankPanel = trans.Find("Panel_Reward").gameObject;
        rankItemPrefab = trans.Find("Panel_Reward/parent/Item1/Grid/RankList").gameObject;
        myRankItem = trans.Find("Panel_Reward/MyRankList").gameObject;
        rankScrollView = trans.Find("Panel_Reward/parent/Item1").GetComponent<UIScrollView>();
        wrapContent = trans.Find("Panel_Reward/parent/Item1/Grid").GetComponent<UIWrapContent>();


        closeBtn = trans.Find("Panel_Reward/MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = CloseRankPanel;

        CreateItem();
        isInit = true;
    }


    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means leaderboard replies that arrive
        // while the page is hidden are dropped.
        MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleLeadBroadInfo>(ShowRankList);
    }

    #region 排行榜数据设置

    /// <summary>
    /// Makes the wrapContent hold exactly count rows. It instantiates rows up to count, lays each
    /// out 65 units apart on x with a 90 degree z rotation, points its drag at rankScrollView and
    /// destroys any rows past count. For example, with 3 existing children it adds 5 and then
    /// positions rows 0 to 7 at x = 0, 65 up to 455.
    /// </summary>
    public void CreateItem()
    {
        int childCount = wrapContent.transform.childCount;

        for (int i = childCount; i < count; i++)
        {
            GameObject g = (GameObject)UnityEngine.Object.Instantiate(rankItemPrefab);
            g.transform.parent = wrapContent.transform;
        }

        for (int i = 0; i < count; i++)
        {
            GameObject g = wrapContent.transform.GetChild(i).gameObject;
            g.name = i.ToString();
            g.transform.localScale = Vector3.one;
            g.transform.localEulerAngles = new Vector3(0, 0, 90);
            g.transform.localPosition = new Vector3(65 * i, 0);
            // Called for its side effect of making sure the row has the list item component; the
            // result is not used.
            MiracleWelfareNeuServerOpenServerRankListItem rankItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(g);

            UIDragScrollView scrollDrag = g.GetComponent<UIDragScrollView>();
            if (scrollDrag != null)
                scrollDrag.scrollView = rankScrollView;
        }

        if (childCount > count)
        {
            for (int i = count; i < childCount; i++)
            {
                UnityEngine.Object.Destroy(wrapContent.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Events for another activity, or a null event, are ignored so that a late reply cannot
    /// overwrite the leaderboard of the page now shown. itemdata then holds the server list by
    /// reference.
    /// </summary>
    public void ShowRankList(object sender, MiracleLeadBroadInfo evt)
    {
        if (evt != null && currentComment.id == evt.actID)
        {
            itemdata = evt.rankList;
        }
        else
            return;
        rankPanel.gameObject.SetActive(true);
        // Rows may be missing if they were destroyed, so the row set is rebuilt before data is
        // written into it.
        if (wrapContent.transform.childCount < count)
        {
            CreateItem();
        }
        SetShowItem();
        CreateAction();
        SetMyRankInfo(evt.myValue);

    }


    /// <summary>
    /// Puts the scroll view back at its start position; the position and the clip offset have to
    /// move together or the rows render outside the clip area.
    /// </summary>
    public void ResetScroll()
    {
        rankScrollView.transform.localPosition = new Vector3(-132, -142);
        rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135, 0);
    }


    /// <summary>
    /// Looks for the online role in the received list. If it is found, that entry and its list
    /// position are shown. Otherwise -1 is passed as the position and the server's own value is
    /// passed instead of an entry.
    /// </summary>
    public void SetMyRankInfo(uint myValue)
    {
        MiracleWelfareNeuServerOpenServerRankListItem rankItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);
        if (itemdata != null)
        {
            for (int i = 0; i < itemdata.Count; i++)
            {
                if (itemdata[i].roleId == MiracleHero.Instance.onLineRoleID)
                {
                    rankItem.SetData(itemdata[i], i, currentComment.actTemplate);
                    return;
                }
            }
        }

        rankItem.SetData(null, -1, currentComment.actTemplate, (int)myValue);
    }

    /// <summary>
    /// Writes entries straight into the fixed rows and hides rows with no entry. For example, with
    /// 5 entries and 8 rows, rows 5 to 7 are hidden. This is the whole display when wrapping is
    /// off.
    /// </summary>
    public void SetShowItem()
    {
        int childCount = wrapContent.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            var rankItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);

            rankItem.transform.localPosition = new Vector3(65 * i, 0, 0);
            wrapContent.transform.GetChild(i).gameObject.SetActive(i < itemdata.Count);                      //滚动更新排行仅可能保留活动排行的最大可用项，但排行更新时可能出现 以外的多余项需隐藏
            if (wrapContent.transform.GetChild(i).gameObject.activeSelf)
                rankItem.SetData(itemdata[i], i, currentComment.actTemplate);
        }
    }

    /// <summary>
    /// With at least as many entries as rows, UIWrapContent is switched on over indices 0 to Count
    /// - 1, so 20 entries scroll through 8 rows by recycling them. With fewer entries, wrapping and
    /// the clip callback are turned off, because SetShowItem has already placed every entry.
    /// </summary>
    public void CreateAction()
    {
        if (itemdata.Count >= wrapContent.transform.childCount)
        {
            ResetScroll();
            // The component is disabled while minIndex, maxIndex and the callback change, then
            // enabled again so it starts from the new range.
            wrapContent.enabled = false;
            wrapContent.minIndex = 0;
            wrapContent.maxIndex = itemdata.Count - 1;
            wrapContent.onInitializeItem = OnUpdataItem;
            wrapContent.enabled = true;
            rankScrollView.GetComponent<UIPanel>().onClipMove = OnMove;
            wrapContent.SortBasedOnScrollMovement();
            wrapContent.WrapContent();
        }
        else
        {
            rankScrollView.GetComponent<UIPanel>().onClipMove = null;
            rankScrollView.disableDragIfFits = true;
            wrapContent.enabled = false;
            wrapContent.onInitializeItem = null;
            rankScrollView.ResetPosition();
        }
    }


    /// <summary>
    /// Runs on every clip move of the rank panel, so recycled rows are repositioned and refilled as
    /// the user drags.
    /// </summary>
    public void OnMove(UIPanel panel)
    {
        wrapContent.WrapContent();
    }

    public void CloseRankPanel(GameObject go)
    {
        rankPanel.SetActive(false);
    }


    /// <summary>
    /// Uses realIndex, the data index in the full list, when it is non-negative, and falls back to
    /// index, the row's own position, otherwise.
    /// </summary>
    public void OnUpdataItem(GameObject go, int index, int realIndex)
    {
        MiracleWelfareNeuServerOpenServerRankListItem rankItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
        rankItem.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index, currentComment.actTemplate);
    }
    #endregion

    /// <summary>
    /// Fills the page from the activity description. The first phase ends one second before
    /// footUpTime, and the reward phase runs from footUpTime to end.
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        Init();
        currentComment = comment;
        SetDesLabel(ToolHelper.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.begin));
        SetEndTimeLabel(ToolHelper.Instance.ConverToUtctime((uint)(comment.footUpTime - 1)));
        SetGetRewardStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.end));

        //判断领奖时间
        var old = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Local);
        // Seconds from the reward start to the server's current time; the start is footUpTime
        // seconds added to the base built on the line above. A negative span means rewards cannot
        // be claimed yet.
        int getTimesSpan = (int)(MiracleTime.Instance.GetServerDateTime() - old.AddSeconds(comment.footUpTime)).TotalSeconds;

        bool isGetTime = getTimesSpan >= 0 ? true : false;


        // On a page change the own rank is requested from the server and the labels are cleared.
        // The method returns before SetItemList, so the reward rows are not rebuilt in this path.
        if (isChangePage)
        {
            RequestMyRankInfo(comment.id);
            myRank.text = string.Empty;
            myRankValue.text = string.Empty;
            return;
        }
        else
        {
            // Element 0 of the cached pair is the own rank. Values outside 1 to 100 are shown as
            // localized text 700, so a rank of 0 shows that text.
            uint rank = MiracleWelfareNeuServerData.Instance.maRankInfos[currentComment.id][0];
            myRank.text = (rank < 1 || rank > 100) ? MiracleLanguageManager.Instance.GetText(700) : rank.ToString();
            // Element 1 is divided by 1000 with integer division, so 25500 shows as 25.
            myRankValue.text = (MiracleWelfareNeuServerData.Instance.maRankInfos[currentComment.id][1] / 1000).ToString();
        }


        SetItemList(comment.actItems, comment.id, isChangePage, isGetTime);
    }

    public void SetSelfActive(bool bState)
    {
        Init();
        if (gameObject.activeSelf != bState)
            gameObject.SetActive(bState);
    }

    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }

    public void SetStartTimeLabel(string startTimeStr)
    {
        activityStartTimeLabel.text = startTimeStr;
    }

    public void SetEndTimeLabel(string endTimeStr)
    {
        activityEndTimeLabel.text = endTimeStr;
    }

    public void SetGetRewardStartTimeLabel(string startTimeStr)
    {
        RewardGetStartTimeLabel.text = startTimeStr;
    }

    public void SetGetRewardEndTimeLabel(string endTimeStr)
    {
        RewardGetEndTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// The row list only grows: rows are instantiated up to items.Count and are never destroyed,
    /// and any rows left over from a longer earlier list are hidden. Each shown row gets the cached
    /// own rank so it can test rank-bound tiers.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false,bool isGetTime = false)
    {
        for (int i = itemList.Count, length = items.Count; i < length; i++)
        {
            MiracleWelfareNeuServerOpenServerEnhanceRewardItem gItem = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerEnhanceRewardItem;
            gItem.transform.parent = m_grid.transform;
            gItem.transform.localPosition = Vector3.zero;
            gItem.transform.localScale = Vector3.one;
            itemList.Add(gItem);
        }

        for (int i = 0, length = itemList.Count; i < length; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                int myRank = (int)MiracleWelfareNeuServerData.Instance.maRankInfos[currentComment.id][0];
                itemList[i].Show(items[i], activityId, i,myRank, isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }

        // Only a page change moves the scroll back to its origin, so refreshing the same page
        // keeps where the user had scrolled.
        if (isChangePage == true)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }

        // The grid lays out the rows on its next update, after the activations above.
        m_grid.repositionNow = true;
    }
    
    /// <summary>
    /// The array comes from a reward row as activity id then award index; arrays with fewer than
    /// two values send nothing.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0],paramArr[1]);
        }
    }

    /// <summary>
    /// 请求排行榜信息
    /// </summary>
    /// <param name="go"></param>
    public void RepuesetRankInfo(GameObject go)
    {
        // The reply to this request is what raises the MiracleLeadBroadInfo event handled by
        // ShowRankList.
        CmdActivityGetWorldRankListReq tmp = new CmdActivityGetWorldRankListReq();
        tmp.actId = currentComment.id;
        var m_SendData = BaseMessage.Instance.GetData(tmp, (int)Enum_client.CMD_ACTIVITY_GET_WORLD_RANK_LIST_REQ);
        NetClient.Instance.SendData(m_SendData, true);
    }
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq tmp = new CmdActivityTakeAwardReq();
        tmp.actId = actId;
        tmp.index = index;
        var m_SendData = BaseMessage.Instance.GetData(tmp, (int)Enum_client.CMD_ACTIVITY_TAKE_AWARD_REQ);
        NetClient.Instance.SendData(m_SendData, true);
    }

    /// <summary>
    /// 请求自己的排行
    /// </summary>
    /// <param name="id"></param>
    public void RequestMyRankInfo(uint id)
    {
        // The reply is expected to refresh the maRankInfos entry for this activity, which Show
        // reads when it is not changing page.
        CmdActivityGetWorldRankNumReq cmd = new CmdActivityGetWorldRankNumReq();
        cmd.actId = id;
        var m_SendData = BaseMessage.Instance.GetData(cmd, (int)Enum_client.CMD_ACTIVITY_GET_WORLD_RANK_NUM_REQ);
        NetClient.Instance.SendData(m_SendData, true);
    }
}
