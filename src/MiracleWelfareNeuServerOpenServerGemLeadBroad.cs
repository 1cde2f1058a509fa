/*
 * Drives an activity page that lists reward tiers for a ranked activity and a popup rank list.
 * Show fills the text labels and the reward rows from a Proto.ActivityComment. Init looks up every
 * child widget once, so Show and SetSelfActive call it first. Pressing the rank button sends a
 * rank list request, and MiracleLeadBroadInfo events, received only while the object is enabled,
 * fill a pool of recycled rows through UIWrapContent. currentComment is shared state: every
 * handler reads its id or actTemplate, so Show must run before any click or event.
 */
using System.Collections.Generic;
using UnityEngine;


public class MiracleWelfareNeuServerOpenServerGemLeadBroad : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    /// <summary>
    /// Pool of reward rows cloned from itemPrefab; it grows to the largest tier count seen and
    /// never shrinks, and surplus rows are hidden.
    /// </summary>
    private List<MiracleWelfareNeuServerOpenServerGemRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerGemRewardItem>();
    /// <summary>
    /// Latest rank entries from the event; an entry's position in this list is the rank position
    /// passed to each row's SetData.
    /// </summary>
    private List<Proto.ActWorldRankEntry> itemdata = new List<Proto.ActWorldRankEntry>();
    private UILabel desLabel;
    private UILabel activityStartTimeLabel;
    private UILabel activityEndTimeLabel;
    private UILabel RewardGetStartTimeLabel;
    private UILabel RewardGetEndTimeLabel;
    private GameObject checkRankBtn;
    private UIScrollView scrollView;
    private UIPanel scrollViewPanel;
    private UIGrid m_grid;
    private MiracleWelfareNeuServerOpenServerGemRewardItem itemPrefab;
    private UILabel myRank;
    private UILabel myRankValue;
    private bool isInit;

    /// <summary>
    /// Number of pooled rank rows kept under wrapContent; rank lists at least this long switch on
    /// wrapping, shorter ones are laid out statically.
    /// </summary>
    private int count = 8;
    GameObject rankPanel;
    GameObject rankItemPrefab;
    UIScrollView rankScrollView;
    UIWrapContent wrapContent;
    GameObject myRankItem;
    GameObject closeBtn;


    private Proto.ActivityComment currentComment;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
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
        // Template row already inside the grid; it is hidden here and only cloned by SetItemList,
        // so it never shows as a tier itself.
        itemPrefab = Singleton<ToolHelper>.Instance
            .GetComponentNeed<MiracleWelfareNeuServerOpenServerGemRewardItem>(
                transform.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        if (itemPrefab.gameObject.activeSelf)
        {
            //初始关闭预设的显示对象
            itemPrefab.gameObject.SetActive(false);
        }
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
        // The rank rows are built before isInit is set, after wrapContent, rankItemPrefab and
        // rankScrollView have been found, since CreateItem uses all three.
        CreateItem();
        isInit = true;
    }

    void OnEnable()
    {
        // Paired with OnDisable so only an enabled page receives rank list events; ShowRankList
        // also drops events whose actID differs from the shown activity.
        MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleLeadBroadInfo>(ShowRankList);
    }
    /// <summary>
    /// 创建条目
    /// </summary>

    public void CreateItem()
    {
        // Tops up wrapContent to count children, then lays out the first count in a row 65 units
        // apart (child 3 at x=195), rotated 90 degrees around z, with any UIDragScrollView pointed
        // at rankScrollView so dragging a row scrolls the list.
        int childCount = wrapContent.transform.childCount;
        for (int i = childCount; i < count; i++)
        {
            GameObject item = Instantiate(rankItemPrefab) as GameObject;
            item.transform.parent = wrapContent.transform;
        }
        for (int i = 0; i < count; i++)
        {
            GameObject go = wrapContent.transform.GetChild(i).gameObject;
            go.name = i.ToString();
            go.transform.localScale = Vector3.one;
            go.transform.localEulerAngles = new Vector3(0,0,90);
            go.transform.localPosition = new Vector3(65 * i, 0);
            MiracleWelfareNeuServerOpenServerRankListItem script = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
            UIDragScrollView dragScrollView = go.GetComponent<UIDragScrollView>();
            if (dragScrollView != null)
            {
                dragScrollView.scrollView = rankScrollView;
            }
        }
        // Unity's Destroy takes effect at the end of the frame, so childCount still includes these
        // rows until then.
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
        // A null event or one for another activity leaves the panel and itemdata untouched.
        if (evt != null && currentComment.id == evt.actID)
        {
            itemdata = evt.rankList;
        }
        else
        {
            return;
        }


        rankPanel.gameObject.SetActive(true);
        // Rebuilds the pool only when fewer than count rows exist.
        if (wrapContent.transform.childCount < count)
        {
            CreateItem();
        }

        // SetShowItem fills rows directly first, CreateAction then decides whether wrapping takes
        // over, and SetMyRankInfo searches the itemdata just stored.
        SetShowItem();
        CreateAction();
        SetMyRankInfo(evt.myValue);
    }


    public void ResetScroll()
    {
        // Moves the rank scroll view and its panel clip offset together to a fixed start, so the
        // clip window and content agree before wrapping restarts.
        rankScrollView.transform.localPosition = new Vector3(-132f, -142, 0);
        rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135, 0);
    }

    public void SetMyRankInfo(uint myValue)
    {
        // If the online role appears in itemdata, its entry and list position are shown in the
        // own-rank row; otherwise SetData gets null, position -1 and the event's myValue.
        MiracleWelfareNeuServerOpenServerRankListItem itemSC = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);
        if (itemdata != null && itemdata.Count > 0)
        {
            for (int i = 0; i < itemdata.Count; i++)
            {
                if (itemdata[i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
                {
                    itemSC.SetData(itemdata[i], i, currentComment.actTemplate);
                    return;
                }
            }
        }
        itemSC.SetData(null, -1, currentComment.actTemplate, (int)myValue);
    }
    public void SetShowItem()
    {
        // Each pooled child is placed at 65*i and shown only if an entry exists for it: with 5
        // entries and 8 rows, rows 0 to 4 get entries 0 to 4 and rows 5 to 7 are hidden.
        for (int i = 0; i < wrapContent.transform.childCount; i++)
        {
            MiracleWelfareNeuServerOpenServerRankListItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);
            item.transform.localPosition = new Vector3(65 * i, 0, 0);
            wrapContent.transform.GetChild(i).gameObject.SetActive(i < itemdata.Count);
            if (wrapContent.transform.GetChild(i).gameObject.activeSelf)
            {
                item.SetData(itemdata[i], i, currentComment.actTemplate);
            }
        }
    }


    public void CreateAction()
    {
        // Example: 20 entries with 8 rows gives wrap mode over indices 0 to 19, rows being reused
        // through OnUpdataItem as the panel clips; 5 entries take the else branch, where wrapping
        // is off and the rows from SetShowItem stay as laid out.
        if (itemdata.Count >= wrapContent.transform.childCount)
        {
            ResetScroll();
            // The component is disabled while minIndex, maxIndex and the callback change and
            // re-enabled afterwards; the two explicit calls then place rows for the reset scroll
            // position.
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
            // Clearing onClipMove stops OnMove from wrapping the static rows.
            rankScrollView.GetComponent<UIPanel>().onClipMove = null;
            rankScrollView.disableDragIfFits = true;
            wrapContent.enabled = false;
            wrapContent.onInitializeItem = null;
            rankScrollView.ResetPosition();
        }
    }
    public void OnMove(UIPanel panel)
    {
        // Runs on every clip move of the rank panel while wrap mode is on, recycling rows that
        // leave the visible area.
        wrapContent.WrapContent();
    }

    public void CloseRankPanel(GameObject go)
    {
        rankPanel.SetActive(false);
    }
    /// <summary>
    /// 更新条目
    /// </summary>
    public void OnUpdataItem(GameObject go, int index, int realIndex)
    {
        // realIndex is the data index in the wrapped range, with the row's own index used when it
        // is negative; maxIndex set to itemdata.Count - 1 in CreateAction bounds it.
        MiracleWelfareNeuServerOpenServerRankListItem item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
        item.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index, currentComment.actTemplate);
    }
    /// <summary>
    /// 显示对象
    /// </summary>
    /// <param name="comment">活动数据</param>
	/// <param name="isChangePage">是否切换页签</param>
	public void Show(Proto.ActivityComment comment, bool isChangePage = false)
    {
        // currentComment is set right after Init and before the labels or rows read it.
        Init();
        currentComment = comment;
        // footUpTime divides the two periods below: the activity period ends one second before it
        // and the claim period starts at it.
        SetDesLabel(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.commtn));
        //开始时间
        SetStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.begin));
        //结束时间
        SetEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime - 1));
        //奖励领取开始和结束时间
        SetGetRewardStartTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(Singleton<ToolHelper>.Instance.ConverToUtctime(comment.end));

        var utcTime = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        // curTime is seconds from footUpTime to server time, with footUpTime counted from a
        // 1970-01-01 08:00 UTC base; isGetTime is true once curTime is zero or more, so footUpTime
        // 100 seconds ago gives curTime 100 and true.
        int curTime = (int)((Singleton<MiracleTime>.Instance.GetServerDateTime() - utcTime.AddSeconds(comment.footUpTime)).TotalSeconds);
        bool isGetTime = (curTime < 0 ? 0 : 1) == 1;

        // A page switch asks the server for the player's rank and blanks both labels; reward rows
        // are not rebuilt in that branch.
        if (isChangePage)
        {
            RequestMyRankInfo((uint)comment.id);
            myRank.text = string.Empty;
            myRankValue.text = string.Empty;
        }
        else
        {
            // Element 0 of the cached pair is the rank and element 1 the value, and the cache must
            // already hold this activity id; a rank outside 1 to 100 shows language text 700
            // instead.
            uint rank = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
            myRank.text = (rank >= 1 && rank <= 100) ? rank.ToString() : Singleton<MiracleLanguageManager>.Instance.GetText(700);
            myRankValue.text = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][1].ToString();
            SetItemList(comment.actItems, (uint)comment.id, isChangePage, isGetTime);
        }
    }

    #region 界面显示设置



    /// <summary>
    /// 设置自身显示和隐藏
    /// </summary>
    public void SetSelfActive(bool bState)
    {
        Init();
        if (gameObject.activeSelf != bState)
        {
            gameObject.SetActive(bState);
        }
    }

    /// <summary>
    /// 设置描述
    /// </summary>
    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }
    /// <summary>
    /// 设置活动开始时间
    /// </summary>
    public void SetStartTimeLabel(string startTimeStr)
    {
        activityStartTimeLabel.text = startTimeStr;
    }
    /// <summary>
    /// 设置活动结束时间
    /// </summary>
    public void SetEndTimeLabel(string endTimeStr)
    {
        activityEndTimeLabel.text = endTimeStr;
    }
    /// <summary>
    /// 设置可领取奖励开始时间
    /// </summary>
    public void SetGetRewardStartTimeLabel(string startTimeStr)
    {
        RewardGetStartTimeLabel.text = startTimeStr;
    }
    /// <summary>
    /// 设置可领取奖励结束时间
    /// </summary>
    public void SetGetRewardEndTimeLabel(string endTimeStr)
    {
        RewardGetEndTimeLabel.text = endTimeStr;
    }


    /// <summary>
    /// 设置列表
    /// </summary>
    public void SetItemList(List<Proto.ActivityItems> items, uint activityId, bool isChangePage = false, bool isGetTime = false)
    {
        // Adds only the missing rows: 3 pooled rows and 5 tiers add two clones, 5 pooled rows and
        // 3 tiers add none.
        for (int i = itemList.Count, length = items.Count; i < length; i++)
        {
            MiracleWelfareNeuServerOpenServerGemRewardItem item = Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerGemRewardItem;
            item.transform.parent = m_grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }

        for (int i = 0, length = itemList.Count; i < length; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                // Each row reads the cached rank for currentComment, so this depends on Show
                // having set it.
                int myRank = (int) (Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0]);
                itemList[i].Show(items[i], activityId, i, myRank, isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // Snaps the list to its start by stopping any spring motion and zeroing both position and
        // clip offset.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }
        // Asks the grid to lay the rows out again on its next update.
        m_grid.repositionNow = true;
    }


    public void ClickCall(uint[] paramArr)
    {
        // Expects [activity id, tier index] from a reward row; a shorter array sends nothing.
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }

    #endregion
    /// <summary>
    /// 排行请求
    /// </summary>
    public void RepuesetRankInfo(GameObject go)
    {
        // Carries only the shown activity id; ShowRankList accepts rank lists only when their
        // actID matches that id.
        Proto.CmdActivityGetWorldRankListReq proto = new Proto.CmdActivityGetWorldRankListReq();
        proto.actId = currentComment.id;
        var data = BaseMessage.Instance.GetData<Proto.CmdActivityGetWorldRankListReq>(proto, 6527);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 领取活动奖励
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        // Reached through ClickCall with the row's activity id and the index chosen in the reward
        // row's Show.
        Proto.CmdActivityTakeAwardReq proto = new Proto.CmdActivityTakeAwardReq();
        proto.actId = actId;
        proto.index = index;
        var data = BaseMessage.Instance.GetData<Proto.CmdActivityTakeAwardReq>(proto, 6505);
        Net.NetClient.Instance.SendData(data, true);
    }

    /// <summary>
    /// 请求自己的排名信息
    /// </summary>
    public void RequestMyRankInfo(uint id)
    {
        Proto.CmdActivityGetWorldRankNumReq proto = new Proto.CmdActivityGetWorldRankNumReq();
        proto.actId = id;
        var data = BaseMessage.Instance.GetData<Proto.CmdActivityGetWorldRankNumReq>(proto, 6529);
        Net.NetClient.Instance.SendData(data, true);
    }
}
