/*
 * Runs an activity page that shows level-rank reward rows and a pop-up leaderboard. Show fills the
 * description and time labels and works out from server time whether the claim window has opened.
 * On a page change it asks the server for the player's rank; otherwise it reads the cached rank
 * and builds reward rows from the activity's items. The leaderboard button sends a rank-list
 * request. ShowRankList, subscribed only while the object is enabled, takes the answer for the
 * current activity and fills a recycled pool of eight rows plus the player's own row. Show must
 * run before any rank event or button press, because currentComment is set there.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleWelfareNeuServerOpenServerLevelLeadBroad : MonoBehaviour,IMiracleWelfareNeuServerInterface
{
    //排行榜
    private UILabel desLabel;
    private UILabel activityStartTimeLabel;
    private UILabel activityEndTimeLabel;
    private UILabel RewardGetStartTimeLabel;
    private UILabel RewardGetEndTimeLabel;
    private GameObject checkRankBtn;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid m_grid;
    private MiracleWelfareNeuServerOpenServerLevelRewardItem itemPrefab;


    private UILabel myRank;
    private UILabel myRankValue;
    private bool isInit = false;

    private List<MiracleWelfareNeuServerOpenServerLevelRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerLevelRewardItem>();

    //排行榜
    private GameObject rankPanel;
    private GameObject rankItemPrefab;
    private UIScrollView rankScrollView;
    private UIWrapContent wrapContent;
    private GameObject myRankItem;
    private GameObject closeBtn;

    /// <summary>
    /// Latest leaderboard received. The visible rows, the wrap callback and the player's own row
    /// all read from this list.
    /// </summary>
    private List<ActWorldRankEntry> itemdata = new List<ActWorldRankEntry>();
    /// <summary>
    /// Size of the leaderboard row pool; CreateItem grows or trims the pool to this count.
    /// </summary>
    private int count = 8;

    /// <summary>
    /// Lazy setup guarded by isInit, so the calls from Show and SetSelfActive do nothing after the
    /// first one. Widgets are found by fixed child paths, so renaming a child in the prefab breaks
    /// this lookup.
    /// </summary>
    public void Init()
    {
        if (isInit) return;
        //排行榜
        Transform tf = transform;
        desLabel = tf.FindChild("Label/Label_Info").GetComponent<UILabel>();
        activityStartTimeLabel = tf.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        activityEndTimeLabel = tf.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
        RewardGetStartTimeLabel = tf.FindChild("Label/Label_StartTime02/Label").GetComponent<UILabel>();
        RewardGetEndTimeLabel = tf.FindChild("Label/Label_EndTime02/Label").GetComponent<UILabel>();
        checkRankBtn = tf.FindChild("Btn_Recharge").gameObject;
        scrollView = tf.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();
        m_grid = tf.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerLevelRewardItem>(tf.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        // The template reward row sits inside the grid, so it is hidden to keep it from showing as
        // a row; SetItemList makes copies of it.
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }

        myRank = tf.Find("RankTitle/Title01/Label").GetComponent<UILabel>();
        myRankValue = tf.Find("RankTitle/Title02/Label").GetComponent<UILabel>();

        UIEventListener.Get(checkRankBtn).onClick = RepuesetRankInfo;
        rankPanel = tf.Find("Panel_Reward").gameObject;
        // The leaderboard template is itself a child of the wrap grid, so CreateItem counts it as
        // part of the pool and it becomes row 0.
        rankItemPrefab = tf.Find("Panel_Reward/parent/Item1/Grid/RankList").gameObject;
        myRankItem = tf.Find("Panel_Reward/MyRankList").gameObject;
        rankScrollView = tf.Find("Panel_Reward/parent/Item1").GetComponent<UIScrollView>();
        wrapContent = tf.Find("Panel_Reward/parent/Item1/Grid").GetComponent<UIWrapContent>();
        closeBtn = tf.Find("Panel_Reward/MainBG/ClosedBtn").gameObject;
        UIEventListener.Get(closeBtn).onClick = CloseRankPanel;

        CreateItem();

        isInit = true;

    }

    /// <summary>
    /// Rank events that arrive while the page is disabled are not received.
    /// </summary>
    void OnEnable()
    {
        MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleLeadBroadInfo>(ShowRankList);
    }

    public void CreateItem()
    {
        // Fills the pool up to count and lays each row out. For example, with one existing child,
        // seven copies are made and the rows get names 0 to 7 and x positions 0, 65 up to 455.
        // Each row also forwards drags to the leaderboard scroll view.
        int num = wrapContent.transform.childCount;
        for (int i = num; i < count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(rankItemPrefab) as GameObject;
            obj.transform.parent = wrapContent.transform;
        }
        for (int i = 0; i < count; i++)
        {
            GameObject obj = wrapContent.transform.GetChild(i).gameObject;
            obj.name = i.ToString();
            obj.transform.localScale = Vector3.one;
            obj.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
            obj.transform.localPosition = new Vector3(65 * i, 0);
            Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(obj);
            UIDragScrollView drag = obj.GetComponent<UIDragScrollView>();
            if (drag != null)
            {
                drag.scrollView = rankScrollView;
            }
        }
        // Children beyond count are destroyed. Unity's Destroy takes effect at the end of the
        // frame, so childCount does not drop at once.
        if (num > count)
        {
            for (int i = count; i < num; i++)
            {
                UnityEngine.Object.Destroy(wrapContent.transform.GetChild(i).gameObject);
            }
        }
    }

    /// <summary>
    /// Set by Show. Its id filters rank events and goes into every request, and its template is
    /// passed to each leaderboard row.
    /// </summary>
    private Proto.ActivityComment currentComment;

    //显示排行榜
    public void ShowRankList(object sender, MiracleLeadBroadInfo evt)
    {
        // Events for another activity are ignored, so a late answer for an earlier page cannot
        // replace the current list.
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
        // SetShowItem fills the plain rows first, CreateAction then decides whether they recycle,
        // and SetMyRankInfo last searches the same itemdata.
        SetShowItem();
        CreateAction();
        SetMyRankInfo(evt.myValue);
    }

    public void ResetScroll()
    {
        // The start position and the clip offset are set as a pair before each rebuild. Changing
        // one without the other shifts the visible window.
        rankScrollView.transform.localPosition = new Vector3(-132, -142, 0);
        rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135, 0);
    }

    public void SetMyRankInfo(uint myValue)
    {
        // Searches the list for the player's role ID. If found at position 4, the row gets that
        // entry, index 4 and -1. If not found, it gets a null entry, index -1 and the value from
        // the event.
        MiracleWelfareNeuServerOpenServerRankListItem myItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);
        bool isFailed = true;
        if (itemdata!=null && itemdata.Count > 0)
        {
            for (int i = 0; i < itemdata.Count; i++)
            {
                if (itemdata[i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    myItem.SetData(itemdata[i], i, currentComment.actTemplate,-1);
                    isFailed = false;
                    break;
                }
            }
        }

        if (isFailed)
        {
            myItem.SetData(null, -1, currentComment.actTemplate, (int)myValue);
        }
    }

    public void SetShowItem()
    {
        // Each pooled row is shown only when a matching entry exists. With 3 entries, children 0
        // to 2 are filled and 3 to 7 are hidden.
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            MiracleWelfareNeuServerOpenServerRankListItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);
            item.transform.localPosition = new Vector3(65 * i, 0, 0);
            wrapContent.transform.GetChild(i).gameObject.SetActive(i < itemdata.Count);
            if (wrapContent.transform.GetChild(i).gameObject.activeSelf)
            {
                item.SetData(itemdata[i], i, currentComment.actTemplate,-1);
            }
        }

    }

    public void CreateAction()
    {
        ResetScroll();
        // With at least as many entries as rows (say 20 entries and 8 rows), the wrap content
        // recycles the rows over indices 0 to 19. It is disabled while configured so the settings
        // apply together, then sorted and wrapped. With fewer entries, every entry has its own
        // row, so wrapping and the clip handler are removed.
        if (itemdata.Count >= wrapContent.transform.childCount)
        {
            wrapContent.enabled = false;
            wrapContent.minIndex = 0;
            wrapContent.maxIndex = itemdata.Count - 1;
            wrapContent.onInitializeItem = OnUpdataItem;
            wrapContent.enabled = true;
            wrapContent.SortBasedOnScrollMovement();
            wrapContent.WrapContent();
            rankScrollView.GetComponent<UIPanel>().onClipMove = OnMove;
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
    /// Every clip move rewraps, so recycled rows take their new indices.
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
    /// A negative realIndex falls back to the wrap index, for both the entry and the shown
    /// position.
    /// </summary>
    public void OnUpdataItem(GameObject go, int index, int realIndex)
    {
        MiracleWelfareNeuServerOpenServerRankListItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
        item.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index, currentComment.actTemplate,-1);
    }

    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        Init();
        currentComment = comment;

        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        // The activity runs until one second before footUpTime. Claiming runs from footUpTime
        // until end.
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime - 1));
        SetGetRewardStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));
        // footUpTime is counted in seconds from this base. If server time is 30 seconds past that
        // moment, diff is 30 and isGetTime is true; if it is 30 seconds before, diff is -30 and
        // false.
        System.DateTime start = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        int diff = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - start.AddSeconds(comment.footUpTime)).TotalSeconds;
        bool isGetTime = diff < 0 ? false : true;

        // On a page change the rank is asked for and the labels are blanked. The reward rows are
        // not rebuilt on this path.
        if (isChangePage)
        {
            RequestMyRankInfo(comment.id);
            myRank.text = string.Empty;
            myRankValue.text = string.Empty;
            return;
        }else
        {
            // Cached rank info for this activity: element 0 is the rank and element 1 is a level
            // value shown through GetCurLvlShowName.
            uint[] arr = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id];
            uint rankNum = arr[0];
            // Ranks 1 to 100 are printed as numbers. 0 or anything above 100 shows language text
            // 700 instead.
            myRank.text = (rankNum >= 1 && rankNum <= 100) ? rankNum.ToString() : Singleton<MiracleLanguageManager>.Instance.GetText(700);
            myRankValue.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)arr[1]);
        }

        SetItemList(comment.actItems, comment.id, isChangePage, isGetTime);
    }

    public void SetSelfActive(bool bState)
    {
        // Init runs first so the label setters always have their widgets; SetActive is called only
        // when the state actually changes.
        Init();
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }

    //说明Label
    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }

    //活动开始时间
    public void SetStartTimeLabel(string startTimeStr)
    {
        activityStartTimeLabel.text = startTimeStr;
    }

    //活动结束时间
    public void SetEndTimeLabel(string endTimeStr)
    {
        activityEndTimeLabel.text = endTimeStr;
    }

    //领取奖励开始时间
    public void SetGetRewardStartTimeLabel(string startTimeStr)
    {
        RewardGetStartTimeLabel.text = startTimeStr;
    }

    //领取奖励结束时间
    public void SetGetRewardEndTimeLabel(string endTimeStr)
    {
        RewardGetEndTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// The row pool only grows. With 5 rows and 3 items, 3 rows are shown and 2 hidden; with 7
    /// items, 2 copies are added.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false, bool isGetTime = false)
    {
        #region 添加和隐藏元素
        var tempCount = itemList.Count;
        var itemCount = items.Count;
        for (var i = tempCount; i < itemCount; i++)
        {
            var item = UnityEngine.Object.Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerLevelRewardItem;
            item.transform.parent = m_grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }
        int tempLength = itemList.Count;
        for (var i = 0; i < tempLength; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                // The player's rank comes from the same cached array Show reads, and each row uses
                // it to check its rank range.
                int myRankValue = (int)Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
                itemList[i].Show(items[i], activityId, i, myRankValue, isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        #endregion
        #region 切换标签页重置scrollView位置
        // Snaps the list back to its start with the spring stopped, so a new tab does not keep the
        // old scroll.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        #endregion
        // The grid re-lays out its rows on the next update, after the set of active rows has
        // changed.
        m_grid.repositionNow = true;
    }

    /// <summary>
    /// Reward rows pass the activity ID and the reward index; arrays shorter than two are ignored.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }

    /// <summary>
    /// The reply reaches ShowRankList as a MiracleLeadBroadInfo event.
    /// </summary>
    public void RepuesetRankInfo(GameObject go)
    {
        CmdActivityGetWorldRankListReq req = new CmdActivityGetWorldRankListReq();
        req.actId = currentComment.id;
        byte[] bytes = BaseMessage.Instance.GetData(req, (int)Pt_c_t.PT_CMD_ACTIVITY_GET_WORLD_RANK_LIST_REQ);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;
        byte[] bytes = BaseMessage.Instance.GetData(req, (int)Pt_c_t.PT_CMD_ACTIVITY_TAKE_AWARD_REQ);
        Net.NetClient.Instance.SendData(bytes, true);
    }

    public void RequestMyRankInfo(uint id)
    {
        CmdActivityGetWorldRankNumReq req = new CmdActivityGetWorldRankNumReq();
        req.actId = id;
        byte[] bytes = BaseMessage.Instance.GetData(req, (int)Pt_c_t.PT_CMD_ACTIVITY_GET_WORLD_RANK_NUM_REQ);
        Net.NetClient.Instance.SendData(bytes, true);
    }
}
