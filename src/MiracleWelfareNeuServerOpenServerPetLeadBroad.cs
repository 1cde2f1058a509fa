/*
 * Drives an event leaderboard page. Show fills the description, four time labels and the player's
 * cached rank, then builds a pooled list of reward rows from the activity's items. Pressing the
 * rank button sends a world-rank request, and the reply arrives as a MiracleLeadBroadInfo event.
 * ShowRankList takes that event only while the page is enabled and only for the current activity
 * id. It opens the rank panel, fills up to eight pooled rows, turns on UIWrapContent recycling
 * when the list is at least as long as the pool, and fills the player's own row. Reward rows
 * report claims back through ClickCall.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using System;
using Net;
public class MiracleWelfareNeuServerOpenServerPetLeadBroad : MonoBehaviour ,IMiracleWelfareNeuServerInterface{
    private UILabel desLabel;
    private UILabel activityStartTimeLabel;
    private UILabel activityEndTimeLabel;
    private UILabel RewardGetStartTimeLabel;
    private UILabel RewardGetEndTimeLabel;
    private GameObject checkRankBtn;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid m_grid;
    private MiracleWelfareNeuServerOpenServerPetRewardItem itemPrefab;
    private List<MiracleWelfareNeuServerOpenServerPetRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerPetRewardItem>();
    private UILabel myRank;
    private UILabel myRankValue;

    /// <summary>
    /// Guards Init so the child lookups and click bindings run once. Show and SetSelfActive both
    /// call Init, so either one may come first.
    /// </summary>
    private bool isInit = false;
    
    /// <summary>
    /// 排行榜相关变量
    /// </summary>
    private GameObject rankPanel;
    /// <summary>
    /// Entries from the last accepted rank event. SetShowItem, OnUpdataItem and SetMyRankInfo all
    /// index into it, so it must be set before CreateAction wires up wrapping.
    /// </summary>
    private List<Proto.ActWorldRankEntry> itemdata = new List<Proto.ActWorldRankEntry>();
    private GameObject rankItemPrefab;
    private UIScrollView rankScrollView;
    private UIWrapContent wrapContent;
    private GameObject myRankItem;
    private GameObject closeBtn;
    /// <summary>
    /// Number of pooled rank rows that CreateItem keeps under wrapContent. It is also the threshold
    /// CreateAction uses to decide whether to recycle rows.
    /// </summary>
    private int count = 8;

    /// <summary>
    /// Activity last passed to Show. Its id filters rank events and requests, and its actTemplate
    /// chooses how each rank value is formatted.
    /// </summary>
    private ActivityComment currentComment;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform parent = transform;
        desLabel = parent.FindChild("Label/Label_Info").GetComponent<UILabel>();
        activityStartTimeLabel = parent.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        activityEndTimeLabel = parent.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        RewardGetStartTimeLabel = parent.FindChild("Label/Label_StartTime02/Label").GetComponent<UILabel>();
        RewardGetEndTimeLabel = parent.FindChild("Label/Label_EndTime02/Label").GetComponent<UILabel>();
        checkRankBtn = parent.FindChild("Btn_Recharge").gameObject;
        scrollView = parent.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        m_grid = parent.FindChild("List/Grid").GetComponent<UIGrid>();
        // The template row inside the grid is hidden, so only the clones made by SetItemList are
        // shown.
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerPetRewardItem>(parent.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }

        myRank = parent.Find("RankTitle/Title01/Label").GetComponent<UILabel>();
        myRankValue = parent.Find("RankTitle/Title02/Label").GetComponent<UILabel>();

        UIEventListener.Get(checkRankBtn).onClick = RepuesetRankInfo;
        rankPanel = parent.Find("Panel_Reward").gameObject;
        rankItemPrefab = parent.Find("Panel_Reward/parent/Item1/Grid/RankList").gameObject;
        myRankItem = parent.Find("Panel_Reward/MyRankList").gameObject;
        rankScrollView = parent.Find("Panel_Reward/parent/Item1").GetComponent<UIScrollView>();
        wrapContent = parent.Find("Panel_Reward/parent/Item1/Grid").GetComponent<UIWrapContent>();
        closeBtn = parent.Find("Panel_Reward/MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = CloseRankPanel;
        // The rank row pool is built here, before any rank event, so ShowRankList normally finds
        // count children already present.
        CreateItem();
        isInit = true;
    }
    void OnEnable()
    {
        // Registration is paired with OnDisable, so rank replies are handled only while this page
        // is active; a reply that arrives while the page is hidden is not handled.
        MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList);
    }
    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleLeadBroadInfo>(ShowRankList);
    }
    #region 处理排行榜

    /// <summary>
    /// Brings wrapContent to exactly count children. It clones the row template for any missing
    /// rows, then names, scales and lays out the first count rows 65 units apart on x, rotated 90
    /// degrees on z, and links their drag to rankScrollView. For example, with 3 existing children
    /// and count 8, five clones are added and row 7 sits at x 455. Children past count are
    /// destroyed.
    /// </summary>
    public void CreateItem()
    {
        int currentCount = wrapContent.transform.childCount;
        int maxCount = count;
        for (int i = currentCount; i < maxCount; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(rankItemPrefab) as GameObject;
            obj.transform.parent = wrapContent.transform;
        }
        for (int i = 0; i < maxCount; i++)
        {
            GameObject m = wrapContent.transform.GetChild(i).gameObject;
            m.name = i.ToString();
            m.transform.localScale = Vector3.one;
            m.transform.localEulerAngles = new Vector3(0, 0, 90);
            m.transform.localPosition = new Vector3(65 * i, 0);
            MiracleWelfareNeuServerOpenServerRankListItem obj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(m);
            UIDragScrollView drag = m.GetComponent<UIDragScrollView>();
            if(drag!=null)
            {
                drag.scrollView = rankScrollView;
            }
        }
        if (currentCount > maxCount)
        {
            for (int i = maxCount; i < currentCount; i++)
            {
                GameObject.Destroy(wrapContent.transform.GetChild(i).gameObject);
            }
        }
    }
    public void ShowRankList(object sender, MiracleLeadBroadInfo evt)
    {
        // Null events and events for another activity are ignored, so a reply for a different
        // activity does not overwrite this list.
        if (evt != null && currentComment.id ==evt.actID)
        {
            itemdata = evt.rankList;
        }
        else
        {
            return;
        }
        rankPanel.gameObject.SetActive(true);
        if (wrapContent.transform.childCount < count)
        {
            CreateItem();
        }
        // Order matters here. SetShowItem fills the rows statically first, CreateAction then
        // decides whether the wrap content takes over, and SetMyRankInfo searches the newly stored
        // itemdata.
        SetShowItem();
        CreateAction();
        SetMyRankInfo(evt.myValue);
    }
    public void ResetScroll()
    {
        // Puts the rank scroll view back at its starting position so a newly opened list begins at
        // the first row. The position and the clip offset are set together as a pair.
        rankScrollView.transform.localPosition = new Vector3(-132f, -142f, 0);
        rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135, 0f); 
    }
    /// <summary>
    /// Looks for the online role in the received list. If it is found, the own row shows that entry
    /// with its list position as the rank. Otherwise the method passes null, -1 and myValue, so the
    /// row item shows the not-ranked text with the player's name and value.
    /// </summary>
    public void SetMyRankInfo(uint myValue)
    {
        MiracleWelfareNeuServerOpenServerRankListItem obj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);//设置自己的排行数据
        if (itemdata != null && itemdata.Count > 0)
        {
            for (int i = 0; i < itemdata.Count; i++)
            {
                if (itemdata[i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    obj.SetData(itemdata[i], i, currentComment.actTemplate);
                    return;
                }
            }
        }
        obj.SetData(null, -1, currentComment.actTemplate,(int)myValue);
    }
    /// <summary>
    /// Places every pooled row at 65*i on x and shows only rows that have data. With 5 entries,
    /// rows 0 to 4 get entries 0 to 4 and rows 5 to 7 are hidden.
    /// </summary>
    public void SetShowItem()
    {
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            MiracleWelfareNeuServerOpenServerRankListItem obj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);
            obj.transform.localPosition = new Vector3(65 * i, 0,0);
            wrapContent.transform.GetChild(i).gameObject.SetActive(i < itemdata.Count);
            if (wrapContent.transform.GetChild(i).gameObject.activeSelf)
            {
                obj.SetData(itemdata[i], i, currentComment.actTemplate);
            }
        }
    }
    public void CreateAction()
    {
        // With at least as many entries as rows, UIWrapContent recycles the rows over indices 0 to
        // Count-1; for 20 entries, maxIndex becomes 19. The component is disabled while its range
        // and callback change and is re-enabled afterwards. onClipMove calls WrapContent on each
        // scroll so rows are refilled as they move.
        if (itemdata.Count >= wrapContent.transform.childCount)
        {
            ResetScroll();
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
            // With fewer entries than rows, wrapping and the clip callback are turned off,
            // dragging is disabled when the content fits, and the view is reset so the statically
            // filled rows stay in place.
            rankScrollView.GetComponent<UIPanel>().onClipMove = null;
            rankScrollView.disableDragIfFits = true;
            wrapContent.enabled = false;
            wrapContent.onInitializeItem = null;
            rankScrollView.ResetPosition();
        }
    }
    public void OnMove(UIPanel panel)
    {
        wrapContent.WrapContent();
    }
    public void CloseRankPanel(GameObject go)
    {
        rankPanel.SetActive(false);
    }
    /// <summary>
    /// UIWrapContent calls this when it reuses a row. realIndex is used as the data position when
    /// it is zero or more; otherwise the row's own index is used. That position is also passed on
    /// as the rank.
    /// </summary>
    public void OnUpdataItem(GameObject go, int index, int realIndex)
    {
        MiracleWelfareNeuServerOpenServerRankListItem obj = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
        obj.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index,currentComment.actTemplate);
    }

    #endregion

    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        Init();
        currentComment = comment;
        // comment.commtn holds bytes, which are converted to text for the description.
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        // The activity window ends one second before footUpTime, which is when reward claiming
        // starts, and the claim window runs until comment.end. For example, a footUpTime of 1000
        // shows an end of 999 and a claim start of 1000.
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime - 1));
        SetGetRewardStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));

        // footUpTime is counted in seconds from 1970-01-01 08:00. Subtracting that moment from
        // server time gives the seconds since claiming opened, so isOver becomes true once the
        // span reaches 0 and stays false before that.
        System.DateTime UtcStartTime = new System.DateTime(1970, 1, 1, 8, 0, 0);
        TimeSpan span = Singleton<MiracleTime>.Instance.GetServerDateTime() - UtcStartTime.AddSeconds(comment.footUpTime);
        int endTime = (int)span.TotalSeconds;
        bool isOver = endTime < 0  ? false : true;

        // On a page change, the rank number is requested from the server and both rank labels are
        // cleared; this path does not rebuild the reward list.
        if (isChangePage)
        {
            RequestMyRankInfo(comment.id);
            myRank.text = String.Empty;
            myRankValue.text = String.Empty;
        }
        else
        {
            // The cached entry for the activity holds the rank at [0] and the ranked value at [1].
            // Ranks outside 1 to 100 show a language-table text instead of a number, so rank 0 or
            // 101 shows the text and rank 57 shows "57".
            UInt32 rank = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
            myRank.text = rank < 1 || rank > 100 ? Singleton<MiracleLanguageManager>.Instance.GetText(700) : rank.ToString();
            myRankValue.text = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][1].ToString();
            SetItemList(comment.actItems, comment.id, isChangePage, isOver);
        }
    }

    /// <summary>
    /// Init runs first, so later calls on this page find their references even if the page starts
    /// out hidden.
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        Init();
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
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
    /// The reward row pool only grows. It clones rows until there is one per item, then fills and
    /// shows the first items.Count rows and hides the rest, so 6 items after a list of 9 leave rows
    /// 6 to 8 hidden. isGetTime receives the isOver flag from Show and gates rank-limited rewards.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false, bool isGetTime = false)
    {
        //生成了个数不够
        for (int i = itemList.Count, maxCount = items.Count; i < maxCount; ++i)
        {
            MiracleWelfareNeuServerOpenServerPetRewardItem prefab = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerPetRewardItem;
            prefab.transform.parent = m_grid.transform;
            prefab.transform.localPosition = Vector3.zero;
            prefab.transform.localScale = Vector3.one;
            itemList.Add(prefab);
        }
        //显示部分
        for (int i = 0, maxCount = itemList.Count; i < maxCount; ++i)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                // The player's cached rank is passed to each row so that rank-limited rewards can
                // check it against their minRank and maxRank.
                int myRankNum = (int)Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
                itemList[i].Show(items[i], activityId, i, myRankNum, isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // On a new page, spring motion is stopped and the list is scrolled back to the top.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        // Asks UIGrid to lay the rows out again, since rows may have been added or hidden.
        m_grid.repositionNow = true;
    }
    /// <summary>
    /// 点击
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        // Rows call back with {activityId, index}. Arrays shorter than two elements are ignored.
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }
    /// <summary>
    /// 请求排行榜 包括对应的排名信息
    /// </summary>
    #region 发送排行信息请求
    public void RepuesetRankInfo(GameObject go)
    {
        CmdActivityGetWorldRankListReq req = new CmdActivityGetWorldRankListReq();
        req.actId = currentComment.id;
        byte[] message = BaseMessage.Instance.GetData<CmdActivityGetWorldRankListReq>(req, 6527);
        NetClient.Instance.SendData(message, true);
    }
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] message = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        NetClient.Instance.SendData(message, true);
    }

    /// <summary>
    /// Requests only the player's own rank figures for the given activity; Show uses this on page
    /// changes instead of the cached values.
    /// </summary>
    public void RequestMyRankInfo(uint id)
    {
        CmdActivityGetWorldRankNumReq req = new CmdActivityGetWorldRankNumReq();
        req.actId = id;
        byte[] message = BaseMessage.Instance.GetData<CmdActivityGetWorldRankNumReq>(req, 6529);
        NetClient.Instance.SendData(message, true);
    }
    #endregion
}
