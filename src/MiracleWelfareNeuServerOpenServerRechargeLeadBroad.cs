/*
 * Shows one recharge-ranking activity page: the activity text and time ranges, a pooled list of
 * reward tiers, and a pop-up leaderboard. Show fills the page from an ActivityComment and the
 * cached rank data in MiracleWelfareNeuServerData, building reward rows through SetItemList. The
 * check-rank button sends a rank-list request. ShowRankList, subscribed only while this object is
 * enabled, takes rank events for the current activity and drives a recycled list of eight rows
 * through UIWrapContent. Claim clicks from reward rows return through ClickCall as a claim
 * request; Init must run before any of this and is guarded so it runs once.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Proto;

/// <summary>
/// 开服盛典充值排行.
/// </summary>
public class MiracleWelfareNeuServerOpenServerRechargeLeadBroad : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    #region 组件
	
	/// <summary>
	/// 互动描述标签.
	/// </summary>
	private UILabel desLabel;
	
	/// <summary>
	/// 互动开始时间.
	/// </summary>
	private UILabel activityStartTimeLabel;
	
	/// <summary>
	/// 互动结束时间.
	/// </summary>
	private UILabel activityEndTimeLabel;
	
	/// <summary>
	/// 领取奖励开始时间.
	/// </summary>
	private UILabel RewardGetStartTimeLabel;
	
	/// <summary>
	/// 领取奖励结束时间.
	/// </summary>
	private UILabel RewardGetEndTimeLabel;
	
	/// <summary>
	/// 查看排行.
	/// </summary>
	private GameObject checkRankBtn;
	
	/// <summary>
	/// ScrollView.
	/// </summary>
	private UIScrollView scrollView;
	
	/// <summary>
	/// ScrollView的Panel.
	/// </summary>
	private UIPanel scrollViewPanel;
	
	/// <summary>
	/// Grid holding the reward rows; SetItemList sets repositionNow on it so rows are laid out
	/// again after they are shown or hidden.
	/// </summary>
	private UIGrid m_grid;
	
	/// <summary>
	/// 元素的预制物体.
	/// </summary>
	private MiracleWelfareNeuServerOpenServerRechargelRewardItem itemPrefab;
	
	/// <summary>
	/// 列表.
	/// </summary>
	private List<MiracleWelfareNeuServerOpenServerRechargelRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerRechargelRewardItem>();
    #endregion

    #region 排行变量

    /// <summary>
    /// Leaderboard entries from the last accepted rank event, in rank order; a row's position in
    /// this list is the zero-based rank passed to SetData.
    /// </summary>
    private List<ActWorldRankEntry> itemdata = new List<ActWorldRankEntry>();
    /// <summary>
    /// Number of pooled leaderboard row objects that CreateItem keeps under wrapContent, however
    /// long the ranking is.
    /// </summary>
    private int count = 8;
    private UILabel myRank;
    private UILabel myRankValue;
    /// <summary>
    /// Set at the end of Init so later calls from Show or SetSelfActive skip the child lookups and
    /// the row creation.
    /// </summary>
    private bool isInit = false;
    private GameObject rankPanel;
    private GameObject rankItemPrefab;
    private UIScrollView rankScrollView;
    private UIWrapContent wrapContent;
    private GameObject myRankItem;
    private GameObject closeBtn;
    /// <summary>
    /// Activity currently shown; its id filters rank events and builds requests, and its
    /// actTemplate is passed to every leaderboard row.
    /// </summary>
    private ActivityComment currentComment;
    #endregion

    /// <summary>
    /// 初始化.
    /// </summary>
    public void Init()
    {
        // Init is called at the start of both Show and SetSelfActive, so without this guard the
        // handlers and rows would be set up again.
        if (isInit)
            return;

        Transform transform = this.transform;

        desLabel = transform.FindChild("Label/Label_Info").GetComponent<UILabel>();
        activityStartTimeLabel = transform.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        activityEndTimeLabel = transform.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        RewardGetStartTimeLabel = transform.FindChild("Label/Label_StartTime02/Label").GetComponent<UILabel>();
        RewardGetEndTimeLabel = transform.FindChild("Label/Label_EndTime02/Label").GetComponent<UILabel>();
        checkRankBtn = transform.FindChild("Btn_Recharge").gameObject;
        scrollView = transform.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        m_grid = transform.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRechargelRewardItem>(transform.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        // The template row stays under the grid but hidden, so only clones made in SetItemList are
        // visible.
        if (itemPrefab.gameObject.activeSelf)
            itemPrefab.gameObject.SetActive(false);

        myRank = transform.Find("RankTitle/Title01/Label").GetComponent<UILabel>();
        myRankValue = transform.Find("RankTitle/Title02/Label").GetComponent<UILabel>();

        UIEventListener.Get(checkRankBtn).onClick = RepuesetRankInfo;

        rankPanel = transform.Find("Panel_Reward").gameObject;
        rankItemPrefab = transform.Find("Panel_Reward/parent/Item1/Grid/RankList").gameObject;
        myRankItem = transform.Find("Panel_Reward/MyRankList").gameObject;
        rankScrollView = transform.Find("Panel_Reward/parent/Item1").GetComponent<UIScrollView>();
        wrapContent = transform.Find("Panel_Reward/parent/Item1/Grid").GetComponent<UIWrapContent>();
        closeBtn = transform.Find("Panel_Reward/MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = CloseRankPanel;
        // The leaderboard rows are built here, before any rank data exists, so ShowRankList only
        // fills them.
        CreateItem();
        isInit = true;
    }

    void OnEnable()
    {
        // Registering on enable and unregistering on disable means rank events are handled only
        // while this page is active.
        MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleLeadBroadInfo>(ShowRankList);
    }

    public void CreateItem()
    {
        int childCount = wrapContent.transform.childCount;
        // Tops the pool up to count children. For example, with 3 existing children and count 8, 5
        // clones are made.
        for (int i = childCount; i < count; i++)
        {
            GameObject obj = Instantiate(rankItemPrefab) as GameObject;
            obj.transform.parent = wrapContent.transform;
        }
        for (int i = 0; i < count; i++)
        {
            GameObject obj = wrapContent.transform.GetChild(i).gameObject;
            obj.name = i.ToString();
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
            // Rows are placed 65 units apart along local x, so with eight rows the last sits at
            // 455.
            obj.transform.localPosition = new Vector3(65 * i, 0f);
            Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(obj);
            UIDragScrollView dragScrollView = obj.GetComponent<UIDragScrollView>();
            if (dragScrollView != null)
            {
                dragScrollView.scrollView = rankScrollView;
            }
        }

        // Children beyond count are destroyed, so the pool matches count after this method.
        if (childCount > count)
        {
            for (int i = count; i < childCount; i++)
            {
                Destroy(wrapContent.transform.GetChild(i).gameObject);
            }
        }
    }

    public void ShowRankList(object sender, MiracleLeadBroadInfo evt)
    {
        // Events for other activities, and null events, are ignored so that a reply for a previous
        // page cannot overwrite this one.
        if (evt != null && currentComment.id == evt.actID)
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
        SetShowItem();
        CreateAction();
        // SetMyRankInfo runs after the rows are filled because it searches the itemdata that was
        // just assigned.
        SetMyRankInfo(evt.myValue);
    }

    public void ResetScroll()
    {
        rankScrollView.transform.localPosition = new Vector3(-132f, -142f, 0f);
        rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135f, 0f);
    }

    public void SetMyRankInfo(uint myValue)
    {
        var rankItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);
        if (itemdata != null && itemdata.Count >0)
        {
            // The online role is found by roleId. Its list position becomes the rank index; if it
            // is absent, null and -1 are passed with the server-supplied myValue.
            for (int i = 0; i < itemdata.Count; i++)
            {
                if (itemdata[i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    rankItem.SetData(itemdata[i] , i, currentComment.actTemplate);
                    return;
                }
            }
        }
        rankItem.SetData(null, -1, currentComment.actTemplate, (int)myValue);
        return;
    }

    public void SetShowItem()
    {
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);
            item.transform.localPosition = new Vector3(65 * i, 0f, 0f);
            // Rows beyond the data are hidden. With 5 entries, rows 0 to 4 are filled and rows 5
            // to 7 are hidden.
            wrapContent.transform.GetChild(i).gameObject.SetActive(i < itemdata.Count);
            if (wrapContent.transform.GetChild(i).gameObject.activeSelf)
            {
                item.SetData(itemdata[i], i, currentComment.actTemplate);
            }
        }
    }

    public void CreateAction()
    {
        // With at least as many entries as rows, the rows are recycled: minIndex 0 and maxIndex
        // Count-1 bound the scroll range, and OnUpdataItem refills each row as it wraps into view.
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
            // With fewer entries than rows, recycling and the clip-move hook are switched off and
            // dragging is disabled when the content fits.
            rankScrollView.GetComponent<UIPanel>().onClipMove = null;
            rankScrollView.disableDragIfFits = true;
            wrapContent.enabled = false;
            wrapContent.onInitializeItem = null;
            rankScrollView.ResetPosition();
        }
    }

    public void OnMove(UIPanel panel)
    {
        // Re-wraps the rows each time the clipped panel moves, so rows leaving one end reappear at
        // the other with new data.
        wrapContent.WrapContent();
    }
    public void CloseRankPanel(GameObject go)
    {
        rankPanel.SetActive(false);
    }

    public void OnUpdataItem(GameObject go, int index, int realIndex)
    {
        var item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
        // Uses realIndex as the data index when it is non-negative, and otherwise falls back to
        // the row's index.
        item.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index, currentComment.actTemplate);
    }

    /// <summary>
    /// 显示活动.
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        Init();
        currentComment = comment;
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        // The activity end shown is one second before footUpTime, and the reward period runs from
        // footUpTime to end, so the two ranges do not overlap.
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime - 1));
        SetGetRewardStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));

        System.DateTime dt = new System.DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        // Seconds from the point footUpTime seconds after the base time to the server's current
        // time; a non-negative value means the reward period has begun.
        int aaa = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - dt.AddSeconds((int)comment.footUpTime)).TotalSeconds;
        bool isGetTime = aaa < 0 ? false : true;

        // On a page change, the rank number is requested from the server and the labels are
        // cleared, and the reward list is not rebuilt in this branch.
        if (isChangePage)
        {
            RequestMyRankInfo(comment.id);
            myRank.text = string.Empty;
            myRankValue.text = string.Empty;
        }
        else
        {
            
            // maRankInfos for an activity holds the rank at index 0 and the ranked value at index
            // 1.
            uint myRankNum = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
            // Only ranks 1 to 100 are shown as numbers. A rank of 0 or 150 shows text 700 instead.
            myRank.text = myRankNum >= 1 && myRankNum <= 100
                                  ? myRankNum.ToString()
                                  : Singleton<MiracleLanguageManager>.Instance.GetText(700);
            myRankValue.text = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][1].ToString();
            SetItemList(comment.actItems, comment.id , isChangePage , isGetTime);
            
        }
       
    }

    /// <summary>
    /// 设置活动状态.
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        // Init runs first, so the components are bound even when the page is only being hidden.
        Init();

        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// 设置描述标签.
    /// </summary>
    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }

    /// <summary>
    /// 设置活动开始时间.
    /// </summary>
    public void SetStartTimeLabel(string startTimeStr)
    {
        activityStartTimeLabel.text = startTimeStr;
    }

    /// <summary>
    /// 设置活动结束时间.
    /// </summary>
    public void SetEndTimeLabel(string endTimeStr)
    {
        activityEndTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// 设置领取奖励开始时间.
    /// </summary>
    public void SetGetRewardStartTimeLabel(string startTimeStr)
    {
        RewardGetStartTimeLabel.text = startTimeStr;
    }

    /// <summary>
    /// 设置领取奖励结束时间.
    /// </summary>
    public void SetGetRewardEndTimeLabel(string endTimeStr)
    {
        RewardGetEndTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// 设置列表.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false, bool isGetTime = false)
    {
        //判断目前拥有的prefab数目是否够用
        for (int i = itemList.Count, count = items.Count; i < count; i++)
        {
            // The pool only grows. With 5 rows and 3 tiers, no clones are made and rows 3 and 4
            // are hidden below.
            MiracleWelfareNeuServerOpenServerRechargelRewardItem tmpItem = Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerRechargelRewardItem;
            tmpItem.transform.parent = m_grid.transform;
            tmpItem.transform.localPosition = Vector3.zero;
            tmpItem.transform.localScale = Vector3.one;
            itemList.Add(tmpItem);
        }

        //设置元素
        for (int i = 0, count = itemList.Count; i < count; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                // Each row gets the cached rank for the current activity, which the row compares
                // with its tier's rank range.
                int myRankNum = (int)Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
                itemList[i].Show(items[i], activityId, i, myRankNum , isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }

        //设置界面
        if (isChangePage)
        {
            // On a page change, the reward list is snapped back to its origin with the spring
            // stopped, so it does not keep the old page's scroll offset.
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        m_grid.repositionNow = true;
    }

    public void ClickCall(uint[] paramArr)
    {
        // paramArr is expected as [activity id, tier index], as built by the reward row's
        // ClickButton; shorter arrays send nothing.
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }
    /// <summary>
    /// 请求榜单信息.
    /// </summary>
    public void RepuesetRankInfo(GameObject go)
    {
        CmdActivityGetWorldRankListReq req = new CmdActivityGetWorldRankListReq();
        req.actId = currentComment.id;
        // Only sends the request. The leaderboard panel is opened later in ShowRankList, when a
        // matching event arrives.
        byte[] bytes = BaseMessage.Instance.GetData<CmdActivityGetWorldRankListReq>(req, 6527);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 领取具体的奖励.
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] bytes = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, 6505);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    /// <summary>
    /// 获取排名信息.
    /// </summary>
    public void RequestMyRankInfo(uint id)
    {
        CmdActivityGetWorldRankNumReq req = new CmdActivityGetWorldRankNumReq();
        req.actId = id;
        byte[] bytes = BaseMessage.Instance.GetData<CmdActivityGetWorldRankNumReq>(req, 6529);
        Net.NetClient.Instance.SendData(bytes, true);
    }
}
