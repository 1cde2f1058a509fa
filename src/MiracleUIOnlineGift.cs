/*
 * Builds and maintains an online-time gift list in which each reward unlocks once accumulated
 * online time reaches its threshold. Init keeps every reward entry plus the day-1 entries, whose
 * count is used as the number of rewards per day and whose totalTime values are the thresholds.
 * OnEnable computes the day index since the role's openTime, updates the tab tip, restarts a
 * once-a-second CrossDayCheck and calls Inistialize. Inistialize fills the grid through CreateList
 * and ShowRewardItem, or through CreateFourGetedItem when everything is already taken.
 * GetRewardCallback moves to the next reward after a server claim, and CrossDayCheck resets the
 * shared OnLineHeroRole fields at server midnight.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Proto;
using System.Linq;
using System;

public class MiracleUIOnlineGift : MonoBehaviour
{
    private List<Transform> ItemList = new List<Transform>();
    /// <summary>
    /// Every OnlineRewardInfo entry; the list builders filter it by the day field.
    /// </summary>
    List<OnlineRewardInfo> itemInfo = new List<OnlineRewardInfo>();
    /// <summary>
    /// Cells of the current list in creation order, so an index equals the reward's position within
    /// the day and lines up with receivedTimes.
    /// </summary>
    List<OnlineGiftItem> AllGiftItems = new List<OnlineGiftItem>();

    public Transform Grid;
    UIGrid grid;
    /// <summary>
    /// Captured once in Init; ShowCanGetOrNowCounting offsets the grid from it.
    /// </summary>
    Vector3 gridOrigin;
    UIScrollView scroll;
    /// <summary>
    /// Taken by the first instance to awaken and cleared in OnDestroy.
    /// </summary>
    public static MiracleUIOnlineGift Instance;
    /// <summary>
    /// When true, every claimability check below treats the current reward as claimable whatever
    /// the online time. It is cleared after a claim, at midnight and on destroy.
    /// </summary>
    public static bool isCanGetGift = false;
    public static bool checkOver = false;//检测监听
    bool isInit = false;

    GameObject onlineRewardItem;
    bool isFirstLogin = true;

    public GameObject spriteTips;

    /// <summary>
    /// Cell whose countdown is running; AutoNextTimeDowm moves it forward by one.
    /// </summary>
    public int itemIndex;
    Transform trans;

    //记录已领奖励和未领奖励，判断当前应该显示哪一天
    List<OnlineRewardInfo> onlineInfo = new List<OnlineRewardInfo>();

    //是否同一天，是第4天且领完了之前的，为true（体验包持续打开超过4天 第5天开启功能但是过了0点依然4值）
    bool isSameDayCreate = false;

    //测试用
    bool zeroCheck = false;
    public void Awake()
    {
        Init();

        if (null == Instance)
        {
            Instance = this;
        }
    }

    public void Init()
    {
        if (isInit)
        {
            return;
        }

        isInit = true;

        trans = transform;
        scroll = trans.Find("List").GetComponent<UIScrollView>();
        Grid = trans.FindChild("List/Grid");
        grid = Grid.GetComponent<UIGrid>();
        gridOrigin = Grid.localPosition;
        // Found relative to the parent, so this panel must sit beside a PagingBtn hierarchy.
        spriteTips = trans.parent.FindChild("PagingBtn/Table/BtnNum06_Dark/Sprite").gameObject;

        UIEventListener.Get(trans.FindChild("Texture_Title").gameObject).onClick = CloseItemInfo;
        //初始化item;
        # region//id+天数*1000
        Dictionary<int, OnlineRewardInfo> infoDic = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
        foreach (var info in infoDic)//五天
        {
            if (!itemInfo.Contains(info.Value))
            {
                itemInfo.Add(info.Value);
            }
        }

        // Only day-1 entries go in. Its Count is compared with receivedTimes throughout to mean
        // that a day's rewards are all taken, and its totalTime values serve as thresholds on
        // every day.
        foreach (var item in InfoMgr<OnlineRewardInfo>.Instance.InfoDic)
        {
            if (1 == item.Value.day && !onlineInfo.Contains(item.Value))//一天
            {
                onlineInfo.Add(item.Value);
            }
        }
        # endregion
    }


    /// <summary>
    /// 是否断线时显示在倒计时，是的话就无所谓先显示哪一个
    /// 1.重复打开 2.直接创建
    /// </summary>
    public void OnEnable()
    {
        Init();

        uint curTime = MiracleTime.Instance.CurServerTime;
        uint loginTime = MiracleHero.Instance.OnLineHeroRole.openTime;

        // The day index counts the openTime day as day 1: with server time in day 10 and openTime
        // in day 8, 10 - 8 + 1 = 3. A negative index means openTime lies ahead, and nothing is
        // shown.
        int currentDay1 = (int)MiracleTime.Instance.CurServerTime / (24 * 3600) + 1;
        int loginDay = (int)MiracleHero.Instance.OnLineHeroRole.openTime / (24 * 3600) + 1;
        int openOnLineGiftAverageDay = currentDay1 - loginDay + 1;
        if (openOnLineGiftAverageDay < 0) return;

        // From index 4 the per-second check stops. For indexes 0 to 3 it is cancelled before
        // restarting, so repeated enables never stack two timers.
        if (openOnLineGiftAverageDay == 4 || Mathf.Abs(openOnLineGiftAverageDay) > 3)
        {
            CancelInvoke("CrossDayCheck");
        }
        else
        {
            CancelInvoke("CrossDayCheck");
            InvokeRepeating("CrossDayCheck", 0, 1);
        }
        // The tip is recomputed only while rewards remain and a start point exists; otherwise it
        // keeps its previous state.
        if ((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes < (ulong)onlineInfo.Count && MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint != 0)
        {
            // Today's online time is the stored seconds plus the time since loginEffectTimePoint:
            // 120 stored and 200 elapsed give 320, enough for a reward with totalTime 300. The
            // loop matches only i == receivedTimes, so it tests the next unclaimed reward.
            uint totalOnlineTime = MiracleHero.Instance.OnLineHeroRole.storedOnlineTime + MiracleTime.Instance.CurServerTime - MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint;
            bool hasGetCanGetGift = false;
            for (int i = 0; i < onlineInfo.Count; i++)
            {
                if ((((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)i) && ((ulong)totalOnlineTime >= (ulong)onlineInfo[i].totalTime)) || isCanGetGift)
                {
                    hasGetCanGetGift = true;
                    break;
                }
            }
            if (null != spriteTips.gameObject)
            {
                spriteTips.SetActive(hasGetCanGetGift);
            }
        }
        Inistialize();
    }

    public IEnumerator SetCurrentItem()
    {
        while (Grid.childCount < 0)
        {
            yield return Grid.childCount;
        }

        ShowCurrentItem();
    }

    public void Start()
    {
    }

    //判断已领奖励是否是第四天，且领完了所有当天的所有奖励，够了就创建第四天
    //没有够就判断是否是同一天，是同一天就创建Grid为第四天，否则创建Grid为当前天数
    public void Inistialize()
    {
        int currentDay1 = (int)MiracleTime.Instance.CurServerTime / (24 * 3600) + 1;
        int loginDay = (int)MiracleHero.Instance.OnLineHeroRole.openTime / (24 * 3600) + 1;
        int openOnLineGiftAverageDay = currentDay1 - loginDay + 1;

        // This applies on the role's opening day or the day of the last claim. If all rewards are
        // taken, the list is rebuilt all-claimed once; otherwise the normal list is built.
        if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.openTime) || MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime))
        {
            if ((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)onlineInfo.Count)
            {
                // Stops repeated enables from rebuilding the all-claimed list; nothing in this
                // class sets it back to false.
                if (!isSameDayCreate)
                {
                    CreateFourGetedItem(openOnLineGiftAverageDay);
                    isSameDayCreate = true;
                }
            }
            else
            {
                CreateList(openOnLineGiftAverageDay);
            }
        }
        else
        {
            // Past day 3 the grid is left as it is.
            if (openOnLineGiftAverageDay > 3) return;//直接关闭逻辑会出错
            if ((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)onlineInfo.Count && MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime))
            {
                CreateFourGetedItem(openOnLineGiftAverageDay);
            }
            else
            {
                // When neither the last claim nor the last time save happened today, the claim
                // count and stored time are zeroed locally. The list then starts from the first
                // reward.
                if (!MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime) && !MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime))
                {
                    //消息没有回来，becomeVisible还没重新初始化
                    MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
                    MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
                }
                CreateList(openOnLineGiftAverageDay);
            }
        }
    }

    /// <summary>
    /// Rebuilds the grid for the given day with every cell claimed and no claim button. The prefab
    /// is loaded once and cached in onlineRewardItem, so the first call builds inside the load
    /// callback and later calls build at once. Both paths place the grid at a fixed position and
    /// scroll to the top.
    /// </summary>
    public void CreateFourGetedItem(int dayth = 1)
    {
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid.transform);
        if (onlineRewardItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIOnlineGiftItem", MiracleEnumType.TargetType.GAMEOBJECT, typeof(GameObject), (asset) =>
            {
                onlineRewardItem = asset as GameObject;
                IEnumerable<OnlineRewardInfo> info = itemInfo.Where((item) => { return item.day == dayth; });
                foreach (OnlineRewardInfo item in info)
                {
                    if (Grid != null)
                    {
                        GameObject item1 = Instantiate(onlineRewardItem) as GameObject;
                        item1.transform.parent = Grid;
                        item1.transform.localScale = Vector3.one;
                        item1.transform.localPosition = Vector3.zero;

                        OnlineGiftItem moreInfo = item1.AddComponent<OnlineGiftItem>();
                        moreInfo.SetScrollView(scroll);
                        moreInfo.SetData(item);
                        moreInfo.btn_getReward.SetActive(false);
                        moreInfo.getStatue.SetActive(true);
                    }
                }
                Grid.transform.localPosition = new Vector3(-120f, 188, 0f);
                Grid.GetComponent<UIGrid>().Reposition();
                Grid.parent.GetComponent<UIScrollView>().SetDragAmount(0f, 0f, false);


            });
        }
        else
        {
            IEnumerable<OnlineRewardInfo> info = itemInfo.Where((item) => { return item.day == dayth; });
            if (Grid != null)
            {
                foreach (OnlineRewardInfo item in info)
                {
                    GameObject item1 = Instantiate(onlineRewardItem) as GameObject;
                    item1.transform.parent = Grid;
                    item1.transform.localScale = Vector3.one;
                    item1.transform.localPosition = Vector3.zero;

                    OnlineGiftItem moreInfo = item1.AddComponent<OnlineGiftItem>();
                    moreInfo.SetScrollView(scroll);
                    moreInfo.SetData(item);
                    moreInfo.btn_getReward.SetActive(false);
                    moreInfo.getStatue.SetActive(true);
                }

                Grid.transform.localPosition = new Vector3(-120f, 188, 0f);
                Grid.GetComponent<UIGrid>().Reposition();
                Grid.parent.GetComponent<UIScrollView>().SetDragAmount(0f, 0f, false);
            }
        }
    }

    /// <summary>
    /// 每日零点检查今天在线奖励是否重置，更新后端 领取发为第2天不重置，从第4天真正重置
    /// </summary>
    public void CheckDayAndCreateList()
    {
        // Midnight handler reached only while the day index is below 4.
        int currentDay1 = (int)MiracleTime.Instance.CurServerTime / (24 * 3600) + 1;
        int loginDay = (int)MiracleHero.Instance.OnLineHeroRole.openTime / (24 * 3600) + 1;
        int openOnLineGiftAverageDay = currentDay1 - loginDay + 1;
        if ((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)onlineInfo.Count && MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime))
        {
            if (!isSameDayCreate)
            {
                CreateFourGetedItem(openOnLineGiftAverageDay);
                isSameDayCreate = true;
            }

        }
        else
        {
            //不同步只是前端逻辑
            MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
            // The claim count is reset only on the client. receivedTime then becomes now, so
            // CrossDayCheck's same-day test returns early for the rest of the day.
            CreateList(openOnLineGiftAverageDay);
            MiracleHero.Instance.OnLineHeroRole.receivedTime = MiracleTime.Instance.CurServerTime;
        }
    }

    /// <summary>
    /// Moves the online-time start point to now only when called within the exact second 00:00:00
    /// of server time; any other call does nothing.
    /// </summary>
    public void ZeroLightCheck()
    {
        DateTime time = MiracleTime.Instance.GetServerDateTime();
        if (time.Hour == 0 && time.Minute == 0 && time.Second == 0)
        {
            DebugUtil.Log("<color=yellow> 零点 </color>");
            MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint = MiracleTime.Instance.CurServerTime;
        }
    }

    public void CrossDayCheck()
    {
        if (MiracleHero.Instance == null || MiracleHero.Instance.OnLineHeroRole == null) return;
        // A role that has never claimed uses its openTime, so the first reset waits for the first
        // day change after opening.
        if (MiracleHero.Instance.OnLineHeroRole.receivedTime == 0)
        {
            MiracleHero.Instance.OnLineHeroRole.receivedTime = MiracleHero.Instance.OnLineHeroRole.openTime;
        }
        if (MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.receivedTime))
        {
            return;
        }
        else
        {
            //第四天不考虑开关时间跨越不是第四天
            if (MiracleHero.Instance.OnLineHeroRole.giftId == onlineInfo.Count * 3)
            {
                // A giftId equal to three days of rewards (15 when each day has 5) stops the
                // timer.
                CancelInvoke("CrossDayCheck");
                return;
            }
            DateTime time = MiracleTime.Instance.GetServerDateTime();
            // Runs only when a one-second tick lands in the exact second 00:00:00. It restarts
            // today's online time, claim count and forced flag, then publishes the welfare and
            // online-gift events.
            if (time.Hour == 0 && time.Minute == 0 && time.Second == 0)//不先保存领取结果检测不到
            {
                MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint = MiracleTime.Instance.CurServerTime;
                MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;//每时每刻刷新时间太消耗，归零循环计数即可
                MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
                isCanGetGift = false;
                MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());
                MiracleEventCenter.Instance.Publish<MiracleOnlineGiftEvt>(null, new MiracleOnlineGiftEvt(false));

                int currentDay1 = (int)MiracleTime.Instance.CurServerTime / (24 * 3600) + 1;
                int loginDay = (int)MiracleHero.Instance.OnLineHeroRole.openTime / (24 * 3600) + 1;
                int openOnLineGiftAverageDay = currentDay1 - loginDay + 1;
                // From day 4 the list is not rebuilt; earlier days go through
                // CheckDayAndCreateList.
                if (Mathf.Abs(openOnLineGiftAverageDay) >= 4)
                {
                    DebugUtil.Log("<color=red>第" + openOnLineGiftAverageDay + "天</color>");
                    return;
                }
                CheckDayAndCreateList();

            }
        }
    }


    /// <summary>
    /// 重置状态 创建第一天and第二天and三天
    /// </summary>
    public void CreateList(int day)
    {
        // Loads and caches the prefab on first use, then builds in ShowRewardItem. Until the load
        // callback runs, the grid stays unchanged.
        if (onlineRewardItem == null)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIOnlineGiftItem", MiracleEnumType.TargetType.GAMEOBJECT, typeof(GameObject), (asset) =>
            {
                onlineRewardItem = asset as GameObject;
                ShowRewardItem(day);
            });
        }
        else
        {
            ShowRewardItem(day);
        }
    }
    /// <summary>
    /// Cells before receivedTimes show claimed, and the cell at receivedTimes gets a claim button
    /// or a countdown. Later cells keep the state that SetData gave them.
    /// </summary>
    public void ShowRewardItem(int dayth)
    {
        //自身reload重新created的gameobject会重置componant
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid.transform);
        //只拿distinct
        IEnumerable<OnlineRewardInfo> info = itemInfo.Where((item) => { return item.day == dayth; });
        int nGetReward = 0;
        AllGiftItems.Clear();
        // Local copy for the per-cell tests. When every reward was claimed, it restarts at 0
        // together with the shared field.
        uint receivedTimes = MiracleHero.Instance.OnLineHeroRole.receivedTimes;

        # region
        if ((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)onlineInfo.Count)
        {
            MiracleHero.Instance.OnLineHeroRole.receivedTimes = 0;
            receivedTimes = 0;
        }

        // Stored time counts only if it was saved today, and the start point moves to now if it is
        // not from today, so earlier days' time never unlocks today's rewards.
        if (!MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime))
        {
            MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
        }

        if (!MiracleTime.Instance.IsSameDay(MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint))
        {
            MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint = MiracleTime.Instance.CurServerTime;
            DateTime now = MiracleTime.Instance.GetServerDateTime();
        }
        uint totalOnlineTime = MiracleHero.Instance.OnLineHeroRole.storedOnlineTime + MiracleTime.Instance.CurServerTime - MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint;
        #endregion
        Singleton<ToolHelper>.Instance.DestroyTransChilds(Grid);
        if (onlineRewardItem != null && Grid != null)
        {
            foreach (OnlineRewardInfo item in info)
            {
                GameObject item1 = Instantiate(onlineRewardItem) as GameObject;
                item1.transform.parent = Grid;
                item1.transform.localScale = Vector3.one;
                item1.transform.localPosition = Vector3.zero;
                OnlineGiftItem moreInfo = item1.AddComponent<OnlineGiftItem>();
                moreInfo.effectTime = MiracleHero.Instance.OnLineHeroRole.effectTime;
                AllGiftItems.Add(moreInfo);
                moreInfo.SetScrollView(scroll);

                moreInfo.SetData(item);
                // With receivedTimes 2, cells 0 and 1 show claimed, cell 2 gets the claim decision
                // and the rest are untouched.
                if (nGetReward < receivedTimes)
                {
                    moreInfo.btn_getReward.SetActive(false);
                    moreInfo.getStatue.SetActive(true);
                }
                if (nGetReward == receivedTimes)
                {
                    bool hasGetCanGetGift = false;
                    for (int i = 0; i < onlineInfo.Count; i++)
                    {
                        if ((((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)i) && ((ulong)totalOnlineTime >= (ulong)onlineInfo[i].totalTime)) || isCanGetGift)
                        {
                            hasGetCanGetGift = true;
                            break;
                        }
                    }
                    // Both branches make the same choice; a lastEndStoreTime of 0 only changes
                    // which line is logged.
                    if (MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime == 0)//新账号从未更新过 正确
                    {
                        if (hasGetCanGetGift)
                        {
                            DebugUtil.Log("<color>新账号新开启福利，在线大于5分钟</color>");
                            moreInfo.btn_getReward.SetActive(true);
                            moreInfo.getStatue.SetActive(false);
                            // A claimable cell gets a visible, clickable button whose sprite moves
                            // back to the normal atlas.
                            moreInfo.btn_getReward.GetComponent<BoxCollider>().enabled = true;
                            moreInfo.btn_getReward.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(moreInfo.btn_getReward.GetComponent<UISprite>().atlas);
                        }
                        else
                        {
                            // Not yet claimable: the countdown starts, and itemIndex records this
                            // cell for AutoNextTimeDowm.
                            moreInfo.StartCountDownTime(false);
                            //记录前置index 这里不再依赖item的自身索引，<=点击领奖的自己预置增lide
                            itemIndex = (int)MiracleHero.Instance.OnLineHeroRole.receivedTimes;
                        }
                    }

                    if (MiracleHero.Instance.OnLineHeroRole.lastEndStoreTime != 0)
                    {
                        for (int i = 0; i < onlineInfo.Count; i++)
                        {
                            if ((((ulong)MiracleHero.Instance.OnLineHeroRole.receivedTimes == (ulong)i) && ((ulong)totalOnlineTime >= (ulong)onlineInfo[i].totalTime)) || isCanGetGift)
                            {
                                hasGetCanGetGift = true;
                                break;
                            }
                        }
                        if (hasGetCanGetGift)
                        {
                            DebugUtil.Log("老账号上线直接可领取奖励 " + MiracleHero.Instance.OnLineHeroRole.storedOnlineTime);
                            moreInfo.btn_getReward.SetActive(true);
                            moreInfo.getStatue.SetActive(false);
                            moreInfo.btn_getReward.GetComponent<BoxCollider>().enabled = true;
                            moreInfo.btn_getReward.GetComponent<UISprite>().atlas = ToolHelper.Instance.ReplaceAtlasNormal(moreInfo.btn_getReward.GetComponent<UISprite>().atlas);
                        }
                        else
                        {
                            moreInfo.StartCountDownTime(false);
                            itemIndex = (int)MiracleHero.Instance.OnLineHeroRole.receivedTimes;
                        }
                    }
                }

                nGetReward++;
            }
            Grid.GetComponent<UIGrid>().Reposition();
            Grid.parent.GetComponent<UIScrollView>().SetDragAmount(0f, 0f, false);
        }
        // Runs even when no prefab was available and no cells were made.
        ShowCurrentItem();
    }

    public void ShowCurrentItem()
    {
        ShowCanGetOrNowCounting();
    }

    /// <summary>
    /// Scrolls so the next unclaimed reward sits on top: with receivedTimes 2 the grid rises 180
    /// units above gridOrigin, 90 per claimed reward. Values outside 0 to 5 reset the grid to the
    /// top instead.
    /// </summary>
    public void ShowCanGetOrNowCounting()
    {

        grid.Reposition();
        scroll.ResetPosition();
        int currentIndex = (int)MiracleHero.Instance.OnLineHeroRole.receivedTimes;
        if (currentIndex >= 0 && currentIndex <= 5)
        {
            Vector3 addOffset = new Vector3(0, currentIndex * 90, 0);
            Grid.transform.localPosition = gridOrigin + addOffset;
        }
        else
        {
            grid.Reposition();
            Grid.parent.GetComponent<UIScrollView>().SetDragAmount(0f, 0f, false);
        }


    }

    /// <summary>
    /// res.receivedTimes is the count after this claim. With 5 rewards, a value of 2 marks cell 1
    /// claimed and restarts cell 2's countdown from a fresh end time, while 5 means the day is
    /// done.
    /// </summary>
    public void GetRewardCallback(CmdOnlineRewardGetRes res)
    {
        SetGetedStatue((int)res.receivedTimes);
        spriteTips.SetActive(false);
        isCanGetGift = false;
        MiracleEventCenter.Instance.Publish<MiracleUpdateWelfare>(null, new MiracleUpdateWelfare());//避免红点无法关闭
        if ((ulong)res.receivedTimes < (ulong)onlineInfo.Count)
        {
            AllGiftItems[(int)res.receivedTimes].ResetEndTime();
            AllGiftItems[(int)res.receivedTimes].StartCountDownTime(true);
            if (MiracleUIFunction.OnLineGiftCallBack != null)
            {
                MiracleUIFunction.OnLineGiftCallBack();
            }
        }
        else
        {
            DebugUtil.Log("<color=yellow> 今日在线奖励已领取完毕 开启跨天检测Timeer</color>");
            checkOver = false;

            // The day is finished, so online time restarts from now and StartZeroLightCheck runs
            // if set. CrossDayCheck restarts unless giftId equals the per-day count.
            MiracleHero.Instance.OnLineHeroRole.effectTime = 0f;
            MiracleHero.Instance.OnLineHeroRole.loginEffectTimePoint = MiracleTime.Instance.CurServerTime;
            MiracleHero.Instance.OnLineHeroRole.storedOnlineTime = 0;
            //开跨天计时
            if (MiracleUIFunction.StartZeroLightCheck != null)
            {
                DebugUtil.Log("开启零点检测");
                MiracleUIFunction.StartZeroLightCheck();
            }

            CancelInvoke("CrossDayCheck");

            if (MiracleHero.Instance.OnLineHeroRole.giftId != onlineInfo.Count)//第四天领完所有时间不检测了
            {
                InvokeRepeating("CrossDayCheck", 0, 1);
            }
        }
        ShowCurrentItem();
    }

    /// <summary>
    /// Hides the first child of the game UI's m_BtnAlternate02; both parameters are ignored.
    /// </summary>
    public void ShowWelfTips(object o, MiracleUIFunction evt)
    {
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.m_UIFunction.m_BtnAlternate02.transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    //完成计时领取奖励：本地数据控制是否可领
    #region
    public void SetGetedStatue(int receivedTimes)
    {
        // The cell just claimed sits at receivedTimes - 1, so 0 or a value above the day size
        // changes nothing.
        if (receivedTimes > 0 && receivedTimes <= onlineInfo.Count)
        {
            AllGiftItems[receivedTimes - 1].btn_getReward.SetActive(false);
            AllGiftItems[receivedTimes - 1].getStatue.SetActive(true);
        }
    }
    /// <summary>
    /// Past the last cell only the index grows.
    /// </summary>
    public void AutoNextTimeDowm()
    {
        itemIndex++;

        if (itemIndex < AllGiftItems.Count)
        {
            AllGiftItems[itemIndex].StartCountDownTime(false);
        }

    }
    /// <summary>
    /// index must be a valid position in AllGiftItems, which ShowRewardItem fills in day order.
    /// </summary>
    public void ReconnnectServerModifyLeftTime(int index)
    {
        AllGiftItems[index].ModifyLeftTime();
    }
    #endregion
    /// <summary>
    /// A title tap closes the item detail panel after hiding its close background.
    /// </summary>
    public void CloseItemInfo(GameObject go)
    {
        MiracleUIItemBoxInfo _TestUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
        if (null != _TestUI)
        {
            _TestUI.SetCloseBGActive(false);
            _TestUI.Close(null);
        }
    }

    /// <summary>
    /// Clears the static instance and the forced-claimable flag so that a later panel starts fresh.
    /// </summary>
    public void OnDestroy()
    {
        Instance = null;
        isCanGetGift = false;
    }
}
