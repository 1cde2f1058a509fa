/*
 * Runs the panel of activity buttons on the main game screen. It finds each button and its red-dot
 * tip under three grids, shows or hides buttons from function-unlock and activity data, and routes
 * most clicks to a panel by the clicked object's name. Awake and Start set up lookups, click
 * handlers, static callbacks, timers and one VIP daily-gift request. OnEnable and OnDisable add
 * and remove the same event handlers, which recompute the dots. Repeating timers watch for
 * claimable online rewards and for server midnight, and the Set... methods and HideInstanceInfo
 * call InitComponent first, so they work before Awake.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using ProtoBuf;
public class MiracleUIFunction : MonoBehaviour
{
    /// <summary>
    /// Found under the parent's BtnInstance child; HideInstanceInfo and ShowInstanceItem switch its
    /// time-tips mode when entering or leaving an instance.
    /// </summary>
    public MiracleInstanceManager m_exitInstance;
    /// <summary>
    /// Most button fields below are paired with a ...Tips field holding the button's red-dot child
    /// named Sprite; all of them are filled once by InitComponent.
    /// </summary>
    GameObject m_Mail;
    GameObject m_MailTips;
    GameObject m_AuctionMail;
    GameObject m_AuMail;
    GameObject m_AuMailTips;
    public GameObject m_BtnAlternate02;
    GameObject m_WelfareTips;
    GameObject m_BtnReward;
    GameObject m_RewardTips;

    /// <summary>
    /// New-server activity button, its icon sprite spr_target and its dot; the Set...NeuServer
    /// methods keep them in step with the SYS_SPC_SERVER data.
    /// </summary>
    GameObject m_welfareNeuServer;
    UISprite m_welfareNeuServerSprite;
    GameObject m_welfareNeuServerTips;

    GameObject m_preference;
    GameObject m_preferenceTips;

    GameObject m_LuckyRound;
    GameObject m_LuckyRoundTips;

    GameObject m_RankBtn;
    GameObject m_RankBtnTips;

    GameObject m_Btn4FirstCharge;
    GameObject m_firstChargeTips;

    public GameObject m_Btn5Lotto;
    public GameObject m_Btn5LottoTips;

    // 闹征兆
    public GameObject m_markingBtnObj;
    /// <summary>
    /// Marketing activity button, its icon sprite and its dot, driven by the SYS_NEW_MARKET
    /// activity data in the same way as the new-server trio.
    /// </summary>
    public UISprite m_markingBtn;
    public GameObject m_markingBtnTips;
    /// <summary>
    /// Seven-login button and its dot, both under grid2; OnServerLoginEvt sets them.
    /// </summary>
    GameObject m_SevenLogin;
    GameObject m_SevenLoginPoint;
    GameObject m_BtnLunTanObj;
    /// <summary>
    /// Online-reward table rows, seeded with keys up to 4 in InitComponent and extended with day-1
    /// rows by CanGetGiftCheck. An index into this list is matched against receivedTimes, so the
    /// list's order decides which row is checked.
    /// </summary>
    List<OnlineRewardInfo> onlineInfo = new List<OnlineRewardInfo>();
    public bool isfirst = true;
    Dictionary<int, bool> hasGetItemDic = new Dictionary<int, bool>();
    /// <summary>
    /// The three button grids; ResetBtnPos re-lays them out after visibility changes.
    /// </summary>
    UIGrid m_grid_1;
    UIGrid m_grid_2;
    UIGrid m_grid_3;
    /// <summary>
    /// Set by the first InitComponent call so the lookups run once, whether Awake or a public
    /// setter comes first.
    /// </summary>
    bool init;

    /// <summary>
    /// Static hooks that other classes invoke; this instance subscribes handlers to them in Awake,
    /// Start and OnEnable.
    /// </summary>
    public static Action OnLineGiftCallBack;
    public static Action StartZeroLightCheck;
    public static Action<bool> FirstReahargeCallBack;
    public static Action OnLottoRedPointChanged;
    public static Action OnFirstChargeGetRewardCallBack;
    public static Action OnLuckyRoundNtfCallback;
    /// <summary>
    /// When true, the Btn3Deal click also sets IsLinkToAuctionHouseToSell before opening the
    /// auction house shop.
    /// </summary>
    public bool hasMarketItem;
    public bool hasitem;
    /// <summary>
    /// Time.realtimeSinceStartup of the last accepted OpenOther click, used for the 0.5 second
    /// debounce.
    /// </summary>
    float lastClickTime;
    /// <summary>
    /// Seconds since loginEffectTimePoint, kept between CanGetGiftCheck ticks: when the login point
    /// lies ahead of server time the previous value is reused, and it is reset to 0 once the dot is
    /// shown.
    /// </summary>
    int timeoff;

    public void InitComponent()
    {
        // The guard makes the method idempotent; the public setters call it, so the lookups below
        // run once no matter which caller is first.
        if (init)
        {
            return;
        }
        init = true;
        Transform trans = transform;
        // Lookups use fixed hierarchy paths. A missing child makes FindChild return null and the
        // .gameObject access throw, so renaming a node in the hierarchy needs the matching path
        // changed here.
        m_exitInstance = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleInstanceManager>(trans.parent.FindChild("BtnInstance").gameObject);
        m_BtnReward = trans.parent.FindChild("TopRight2Table/BtnReward").gameObject;
        m_RewardTips = trans.parent.FindChild("TopRight2Table/BtnReward/Sprite").gameObject;
        m_BtnAlternate02 = trans.FindChild("grid1/Btn1Welfare").gameObject;
        m_WelfareTips = trans.FindChild("grid1/Btn1Welfare/Sprite").gameObject;
        m_welfareNeuServer = trans.FindChild("grid3/Btn3NeuServer").gameObject;
        m_welfareNeuServerTips = trans.FindChild("grid3/Btn3NeuServer/Sprite").gameObject;
        m_preference = trans.FindChild("grid2/Btn6Preference").gameObject;
        m_preferenceTips = trans.FindChild("grid2/Btn6Preference/Sprite").gameObject;
        m_welfareNeuServerSprite = trans.FindChild("grid3/Btn3NeuServer/spr_target").GetComponent<UISprite>();
        m_LuckyRound = trans.FindChild("grid3/Btn2LuckyRound").gameObject;
        m_LuckyRoundTips = trans.FindChild("grid3/Btn2LuckyRound/Sprite").gameObject;
        m_RankBtn = trans.FindChild("grid2/Btn1LeaderBoard").gameObject;
        m_RankBtnTips = trans.FindChild("grid2/Btn1LeaderBoard/Sprite").gameObject;

        m_Btn4FirstCharge = trans.FindChild("grid2/Btn4FirstCharge").gameObject;
        m_firstChargeTips = m_Btn4FirstCharge.transform.FindChild("Sprite").gameObject;
        m_markingBtnObj = trans.FindChild("grid3/Btn5Marketing").gameObject;
        m_markingBtn = trans.FindChild("grid3/Btn5Marketing/spr_target").GetComponent<UISprite>();
        if (m_markingBtnObj != null)
        {
            m_markingBtnTips = m_markingBtnObj.transform.FindChild("Sprite").gameObject;
        }

        m_Btn5Lotto = trans.FindChild("grid1/Btn5Lotto").gameObject;
        m_Btn5LottoTips = trans.FindChild("grid1/Btn5Lotto/Sprite").gameObject;
        m_Mail = trans.FindChild("grid1/Btn2TreasureMall").gameObject;
        m_MailTips = trans.FindChild("grid1/Btn2TreasureMall/Sprite").gameObject;
        m_AuMail = trans.FindChild("grid1/Btn4AuctionHouse").gameObject;
        m_AuMailTips = trans.FindChild("grid1/Btn4AuctionHouse/Sprite").gameObject;
        m_AuctionMail = trans.FindChild("grid1/Btn3Deal").gameObject;
        m_grid_2 = trans.FindChild("grid2").GetComponent<UIGrid>();
        m_grid_1 = trans.FindChild("grid1").GetComponent<UIGrid>();
        // Initial visibility comes from function-unlock state; the numeric ids are passed to
        // IsFuncPush as they stand, and UpdataBtnShow later refreshes the same buttons with the
        // same ids.
        m_BtnAlternate02.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnlineReward));
        m_BtnReward.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(380));
        m_RankBtn.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank));
        m_Mail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(200));
        m_AuMail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(90));
        m_AuctionMail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AuctionHouse));
        // The first-charge button needs function 120 unlocked, a FirstChangeInfo present and its
        // reward not yet received; UpdateFirstChargeTips hides it once isReceiveFist turns true.
        m_Btn4FirstCharge.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(120) && Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo != null && !Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo.isReceiveFist);
        m_Btn5Lotto.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(100));
        m_welfareNeuServer.SetActive(Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((uint)SAWAKU_TYPE.SYS_SPC_SERVER));
        m_markingBtnObj.SetActive(Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((uint)SAWAKU_TYPE.SYS_NEW_MARKET));

        // Seed onlineInfo with rows whose key is at most 4; Contains skips rows already added, so
        // repeated seeding leaves no duplicates.
        Dictionary<int, OnlineRewardInfo> info = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
        foreach (var item in info)
        {
            if (item.Key <= 4)
            {
                if (!onlineInfo.Contains(item.Value))
                {
                    onlineInfo.Add(item.Value);
                }

            }
        }
        m_SevenLogin = trans.FindChild("grid2/SevenLogin").gameObject;
        m_SevenLoginPoint = trans.FindChild("grid2/SevenLogin/Sprite").gameObject;
        m_grid_3 = trans.FindChild("grid3").GetComponent<UIGrid>();
        m_BtnLunTanObj = trans.FindChild("grid2/TreasureLunTan").gameObject;
        // The forum button shows only when SDKController reports IsYYBChannel.
        m_BtnLunTanObj.SetActive(SDKController.Instance.IsYYBChannel);
        // Null arguments are fine because OnServerLoginEvt reads only singleton data, not the
        // event; this sets the seven-login button and its dot before the grids are laid out.
        OnServerLoginEvt(null, null);
        ResetBtnPos();
    }
    public void Awake()
    {
        // Runs the lookups first so the handlers subscribed below find their objects.
        InitComponent();
        // += adds to the static multicast delegate, while the lucky-round hook is replaced
        // outright with =, so only the last instance to wake receives it.
        OnLottoRedPointChanged += OnBtnLottoRedPointCallback;
        OnLuckyRoundNtfCallback = OnLuckyRoundTimeCallback;
        // temp is the server's day since opening, counted from 1. Example: openTime in day 100
        // gives day2 = 101, current time in day 102 gives day = 103, and temp = 103 - 101 + 1 = 3,
        // so polling starts. At temp 4 the method returns, which skips only the two timers; the
        // subscriptions above stay.
        int day = (int)Singleton<MiracleTime>.Instance.CurServerTime / 24 / 3600 + 1;
        int day2 = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime / 24 / 3600 + 1;
        int temp = day - day2 + 1;
        if (Mathf.Abs(temp) > 3)
        {
            return;
        }
        // Both polls start after 2 s and repeat every second; CanGetGiftCheck and ZeroLightCheck
        // each cancel themselves once they fire.
        InvokeRepeating("CanGetGiftCheck", 2f, 1f);
        InvokeRepeating("ZeroLightCheck", 2f, 1f);
    }

    public void Start()
    {
        // Assigning onClick with = replaces any earlier handler on the listener. Most buttons
        // share OpenOther, which tells them apart by GameObject name.
        UIEventListener.Get(m_BtnReward).onClick = OpenOther;
        UIEventListener.Get(m_BtnAlternate02).onClick = OpenOther;
        UIEventListener.Get(m_markingBtnObj).onClick = OpenOther;
        UIEventListener.Get(m_welfareNeuServer).onClick = OpenOther;
        UIEventListener.Get(m_LuckyRound).onClick = OpenOther;
        UIEventListener.Get(m_RankBtn).onClick = OpenOther;
        UIEventListener.Get(m_Mail).onClick = OpenOther;
        UIEventListener.Get(m_AuMail).onClick = OpenOther;
        UIEventListener.Get(m_AuctionMail).onClick = OpenOther;
        UIEventListener.Get(m_Btn4FirstCharge).onClick = OpenOther;
        UIEventListener.Get(m_Btn5Lotto).onClick = OpenOther;
        UIEventListener.Get(m_SevenLogin).onClick = OpenServerLoginPanel;
        UIEventListener.Get(m_BtnLunTanObj).onClick = OnClickLunTan;
        UIEventListener.Get(m_preference).onClick = OpenOther;
        // These static subscriptions are removed in OnDestroy, except
        // OnFirstChargeGetRewardCallBack, which ResetGridPosition clears by setting the whole
        // delegate to null.
        OnLineGiftCallBack += OnLineGiftCallback;
        StartZeroLightCheck += OnZeroLightCheckCallBack;
        OnFirstChargeGetRewardCallBack += ResetGridPosition;

        // The reply arrives through OnCmdDailyGiftDataNtf, whose listener OnEnable has already
        // added, since Unity runs OnEnable before Start.
        SendVipBuyRecordReq();
        OnBtnLottoRedPointCallback();
        BlackShopRefreshLastTime();
        // DelaySendMsg runs 1.5 s later; OnLuckyRoundTimeCallback is queued with zero delay, so it
        // runs on a later frame rather than inside Start.
        Invoke("DelaySendMsg", 1.5f);
        Invoke("OnLuckyRoundTimeCallback", 0);

        // Schedules OnPrivilegeCardCanBuy at privilegeCardBuyTime if that is at most a day away.
        // Example: buyTime = now + 3600 gives timeOff 3600 and a call in an hour, while now +
        // 90000 exceeds 86400 and nothing is scheduled. The unsigned subtraction cannot wrap
        // because this branch requires buyTime > now.
        if (Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            uint timeOff = Singleton<MiracleShopData>.Instance.cmdChargeCardDataNtf.privilegeCardBuyTime - Singleton<MiracleTime>.Instance.CurServerTime;
            if (timeOff > 86400u)
            {
                return;
            }
            Invoke("OnPrivilegeCardCanBuy", timeOff);
        }
    }

    public void OnEnable()
    {
        // All tips are refreshed once before registering, so the dots are right even if no event
        // arrives while enabled; these handlers ignore their arguments, so null is fine.
        ShowWelfTips(null, null);
        ShowAwardTips(null, null);
        ShowShopTipsEvt(null, null);
        ShowRankTips(null, null);
        // Every Register here has a matching Unregister in OnDisable; adding one without the other
        // leaves a handler that fires after disable, or twice after re-enable.
        MiracleEventCenter.Instance.Register<MiracleFunctionRankEvt>(ShowRankTips);
        MiracleEventCenter.Instance.Register<MiracleDayGiftEvt>(OnDayGiftEvt);
        MiracleEventCenter.Instance.Register<MiracleUpdateWelfare>(ShowWelfTips);
        MiracleEventCenter.Instance.Register<MiracleAwardEvt>(ShowAwardTips);
        MiracleEventCenter.Instance.Register<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Register<MiracleShopEvt>(ShowShopTipsEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
        FirstReahargeCallBack += OnFirstRechargeSuccess;
        Net.EventDispatcher.Instance.AddEventListener((int)MessageID.ID_CmdVipDailyGiftDataNtf, OnCmdDailyGiftDataNtf);
        UpdateFirstChargeTips();
        // IsInvoking keeps repeated enables from stacking a second 10 s shop poll; OnDisable does
        // not cancel it.
        if (!IsInvoking("BlackShopCountDownTime"))
        {
            InvokeRepeating("BlackShopCountDownTime", 10f, 10f);
        }
        MiracleEventCenter.Instance.Register<MiracleServerLoginEvt>(OnServerLoginEvt);
    }

    public void OnDisable()
    {
        // Cancels the day-boundary timer set by NewDay; the next ShowWelfTips, which OnEnable runs
        // at once, schedules it again.
        CancelInvoke("AddWelfTips");
        MiracleEventCenter.Instance.Unregister<MiracleFunctionRankEvt>(ShowRankTips);
        MiracleEventCenter.Instance.Unregister<MiracleDayGiftEvt>(OnDayGiftEvt);
        MiracleEventCenter.Instance.Unregister<MiracleUpdateWelfare>(ShowWelfTips);
        MiracleEventCenter.Instance.Unregister<MiracleAwardEvt>(ShowAwardTips);
        MiracleEventCenter.Instance.Unregister<MiracleRoleLevelEvt>(OnRoleLevelEvt);
        MiracleEventCenter.Instance.Unregister<MiracleShopEvt>(ShowShopTipsEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdVipTipsNtfEvt>(OnCmdVipTipsNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
        FirstReahargeCallBack -= OnFirstRechargeSuccess;
        Net.EventDispatcher.Instance.RemoveEventListener((int)MessageID.ID_CmdVipDailyGiftDataNtf, OnCmdDailyGiftDataNtf);
        MiracleEventCenter.Instance.Unregister<MiracleServerLoginEvt>(OnServerLoginEvt);
    }

    /// <summary>
    /// 自动每日礼包
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evt"></param>
    public void OnDayGiftEvt(object sender,MiracleDayGiftEvt evt)
    {
        ShowWelfTips(null,null);
    }
    public void OnRoleLevelEvt(object sender, MiracleRoleLevelEvt evt)
    {
        ShowWelfTips(null, null);
    }
    public void ShowShopTipsEvt(object sender, MiracleShopEvt evt)
    {
        UpdateShopTipsInfo();
    }

    public void OnPrivilegeCardCanBuy()
    {
        // Runs when the scheduled privilege-card time arrives: it clears the static
        // PrivilegeCardHasOpen flag and recomputes the welfare dot.
        PrivilegeCardHasOpen = false;
        ShowWelfTips(null, null);
    }
    /// <summary>
    /// 首充
    /// </summary>
    public void UpdateFirstChargeTips()
    {
        // Acts only after at least one recharge with FirstChangeInfo loaded; otherwise the dot and
        // button keep their current state. An unclaimed reward shows the dot, and once
        // isReceiveFist is true both the dot and the button are hidden.
        if (Singleton<MiracleShopData>.Instance.TotalRechargeCount > 0 && Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo != null)
        {
            if (!Singleton<MiracleWelfareMessage>.Instance.FirstChangeInfo.isReceiveFist)
            {
                m_firstChargeTips.SetActive(true);
            }
            else
            {
                m_firstChargeTips.SetActive(false);
                m_Btn4FirstCharge.SetActive(false);
            }
        }
       
    }
    /// <summary>
    /// 膜拜提示
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void ShowRankTips(object o, MiracleFunctionRankEvt evt)
    {
        // The dot shows only while WorshipCount is 0.
        m_RankBtnTips.SetActive(Singleton<MiracleAllienceData>.Instance.WorshipCount == 0);
    }
    /// <summary>
    /// 活动奖励提示
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void ShowAwardTips(object o, MiracleAwardEvt evt)
    {
        // Checks the five daily-activity tiers: reward info ids 1 to 5 against HaveGetRewardItem
        // indexes 0 to 4. A tier counts when it is unclaimed and its needscore is at most
        // TotalScore, e.g. TotalScore 60 and an unclaimed tier needing 50. The first hit stops the
        // loop.
        hasitem = false;
        for (int i = 0; i < 5; i++)
        {
            DailyRewardInfo rewardInfo = Singleton<MiracleDailyActiveData>.Instance.Get_DailyRewardInfo(i + 1);
            if (Singleton<MiracleDailyActiveData>.Instance.HaveGetRewardItem(i) == false &&
                    rewardInfo.needscore <= Singleton<MiracleDailyActiveData>.Instance.TotalScore)
            {
                hasitem = true;
                break;
            }
        }
        
        // Only if no tier qualified are the bottom prize, and then the single and climb-tower
        // instance rewards, checked in that order.
        if (hasitem == false)
        {
            hasitem = Singleton<MiracleDailyActiveData>.Instance.IsHaveGetBottomPrize();
        }
        //单刷积分副本
        if (hasitem == false)
        {
            hasitem = Singleton<MiracleDailyActiveData>.Instance.HaveSingleInstanceReward || Singleton<MiracleDailyActiveData>.Instance.HaveClimbTowerInstanceReward;
        }
        m_RewardTips.SetActive(hasitem);
    }
    /// <summary>
    /// 
    /// 福利提示
    /// </summary>
    /// <param name="o"></param>
    /// <param name="evt"></param>
    public void ShowWelfTips(object o, MiracleUpdateWelfare evt)
    {
        // NewDay re-arms the day-boundary timer on every call, so each welfare refresh leaves
        // exactly one pending AddWelfTips.
        NewDay();
        // The dot shows if any of the six ToolHelper checks passes; || stops at the first true
        // one, so later checks may not run.
        bool show = Singleton<ToolHelper>.Instance.IsHeroCanSign() ||
                           Singleton<ToolHelper>.Instance.IsHeroCanSevLogin() ||
                           Singleton<ToolHelper>.Instance.IsHeroCanResourceBack() ||
                           Singleton<ToolHelper>.Instance.IsHeroCanLevelGift() ||
                           Singleton<ToolHelper>.Instance.IsHeroCanOnLineReward() ||
                           Singleton<ToolHelper>.Instance.IsHeroCanSevenTarget();
        m_WelfareTips.gameObject.SetActive(show);
    }

    public void NewDay()
    {
        // Seconds to the next multiple of 86400 in CurServerTime, in unsigned integer math.
        // Example: 90000 / 86400 = 1, (1 + 1) * 86400 = 172800, and minus 90000 gives 82800. At an
        // exact multiple the result is a full 86400.
        uint nextTime = (Singleton<MiracleTime>.Instance.CurServerTime / 24 / 3600 + 1) * 24 * 3600 - Singleton<MiracleTime>.Instance.CurServerTime;
        // Cancel before Invoke so that only one AddWelfTips call is ever pending.
        CancelInvoke("AddWelfTips");
        Invoke("AddWelfTips", nextTime);
    }

    public void AddWelfTips()
    {
        // Runs at the day boundary. It forces the welfare dot on without rechecking, requests
        // turntable records, rebuilds the daily-gift table, resets employeeHelpUseTimes, then
        // notifies the alliance help panel if that callback is set. It does not reschedule itself;
        // the next ShowWelfTips does.
        DebugUtil.LogError("12点更新AddWelfTips");
        m_WelfareTips.gameObject.SetActive(true);
        Singleton<MiracleUILuckyRoundData>.Instance.OnActivityTurntableRecordReq();
        // ResetDailyGiftBuyHistory rebuilds only when server time reads 00:00:00 to 00:00:20, so
        // this call relies on AddWelfTips firing near that moment.
        ResetDailyGiftBuyHistory();
        Singleton<MiracleHero>.Instance.OnLineHeroRole.employeeHelpUseTimes = 0;
        if (null != MiracleUIAllianceHelpPanel.OnEmployeeDataUpdateCallback)
        {
            MiracleUIAllianceHelpPanel.OnEmployeeDataUpdateCallback();
        }
    }
    //是否处于副本中
    public void HideInstanceInfo()
    {
        // Can be called before Awake, hence InitComponent. It shows the exit-instance object in
        // time-tips mode and hides the reward, welfare, new-server and marketing buttons;
        // ShowInstanceItem reverses this.
        InitComponent();
        if (m_exitInstance.gameObject.activeSelf == false)
        {
            m_exitInstance.gameObject.SetActive(true);
        }
        m_exitInstance.FreshTimeTipsMode(true);

        m_BtnReward.gameObject.SetActive(false);
        m_BtnAlternate02.gameObject.SetActive(false);
        // 闹征兆
        m_welfareNeuServer.SetActive(false);
        m_markingBtnObj.SetActive(false);
    }

    public void ShowInstanceItem()
    {
        // Counterpart of HideInstanceInfo; it does not call InitComponent, so the fields must
        // already be set. UpdataBtnShow(0) then re-evaluates every button, including those
        // HideInstanceInfo hid.
        m_exitInstance.FreshTimeTipsMode(false);
        m_BtnReward.gameObject.SetActive(true);
        m_BtnAlternate02.gameObject.SetActive(true);
        UpdataBtnShow();
    }

    public void OpenOther(GameObject go)
    {
        // Clicks are ignored during a story and within 0.5 s of the last accepted click;
        // realtimeSinceStartup ignores Time.timeScale, so the debounce holds while the game is
        // paused.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory == true)
        {
            return;
        }
        if (Time.realtimeSinceStartup - lastClickTime < 0.5f)
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        // Branches match the clicked object's name, so a button renamed in the hierarchy falls
        // through every branch and does nothing.
        if (go.name.Equals("Btn3Deal"))
        {
            if (hasMarketItem == true)
            {
                Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell = true;
            }
            Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIAuctionHouse);
        }
        else if (go.name.Equals("BtnAlternate01"))
        {

        }
        else if (go.name.Equals("BtnReward"))
        {
            // If LastTime is less than 10 s before now, the reward panel opens at once on page 1;
            // otherwise only SendGetActiveInfoReq goes out. The manor, Kalima and city-war
            // requests below are sent on every click, the last two only when their functions are
            // unlocked.
            if (Time.realtimeSinceStartup - Singleton<MiracleDailyActiveData>.Instance.LastTime < 10.0f)
            {
                MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero,
                                                         (daily) => { daily.ShowPanle(1); });
            }
            else
            {
                Singleton<MiracleDailyActiveData>.Instance.SendGetActiveInfoReq();
            }
            if (Singleton<MiracleAllienceData>.Instance.IsManorDateNotInSameDay())
            {
                Singleton<MiracleAllienceData>.Instance.SendAllenceManorTimeReq();
            }
            if (MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionType.FunctionCircusKaliMa))
            {
                Singleton<KalimaTempleData>.Instance.SendKaLiMaBossCountMsg();
            }
            if (MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionType.FunctionCityWar))
            {
                Singleton<MiracleAllienceData>.Instance.SendLuoLanCityWarInfoMsg();
            }
        }
        else if (go.name.Equals("BtnDiscount"))
        {
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIWelfareDiscount>(MiracleEnumType.UIType.UIWelfare_Discount, Vector3.zero,
                                                        (WelfasrDiscount) => { WelfasrDiscount.Show(); });
            }
        }
        else if (go.name.Equals("Btn1Welfare"))
        {
            // Opens the welfare panel and closes the daily activity reward panel if it is open, so
            // the two do not stack.
            MiracleUIManager.Instance.ShowPanel<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare, Vector3.zero, (welf) => { });
            if(MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UIDailyActivityReward))
                MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDailyActivityReward);
        }
        else if (go.name.Equals("BtnArena"))
        {
            foreach (ArenaInfo info in InfoMgr<ArenaInfo>.Instance.InfoDic.Values)
            {
                if (info.lvMin <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    CmdArenaInstanceListReq arenaInstance = new CmdArenaInstanceListReq();
                    arenaInstance.infoId = info.id;
                    byte[] buffer = Message<ArenaMessage>.Instance.GetData<CmdArenaInstanceListReq>(arenaInstance);
                    Net.NetClient.Instance.SendData(buffer);
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091), true);
                }
            }
        }
        //开服活动、闹征兆
        else if (go.name.Equals("Btn3NeuServer"))
        {
            // The panel opens only while the SYS_SPC_SERVER activity exists; Init runs before
            // ShowDefault selects that activity's page.
            if (Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_SPC_SERVER))
            {
                MiracleUIManager.Instance.ShowPanel<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer, Vector3.zero,
                    (x) =>
                    {
                        x.Init();
                        x.ShowDefault((byte)SAWAKU_TYPE.SYS_SPC_SERVER);
                    });
            }
        }
        else if (go.name.Equals("Btn2LuckyRound"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUILuckyRound>(MiracleEnumType.UIType.UILuckyRound, Vector3.zero, (luckyround) => { luckyround.OpenUI(); });
        }
        else if (go.name.Equals("Btn1LeaderBoard"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUILeadBroad>(MiracleEnumType.UIType.UILeaderboard, Vector3.zero, (leadbroad) => 
            {
                // The leaderboard opens on its first page button, after SetCanClick enables
                // clicking.
                leadbroad.SetCanClick();
                leadbroad.ClickPageEvt(leadbroad.m_BtnPages[0].gameObject);
            });
        }
        else if (go.name.Equals("Btn2TreasureMall"))
        {
            Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
        }
        else if (go.name.Equals("Btn4FirstCharge"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleFistRechargeMian>(MiracleEnumType.UIType.UIFirstCharge, Vector3.zero, (first)=> { first.OpenPanel(); });
        }
        else if (go.name.Equals("Btn5Lotto"))
        {
            // A locked function shows its unlock condition text instead of opening the panel. The
            // auction house below does the same and also needs the hero to be in an alliance,
            // showing text 782 otherwise.
            if (MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionType.FunctionLotto) == false)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition((int)FunctionType.FunctionLotto));
                return;
            }
            MiracleUIManager.Instance.ShowPanel<MiracleTurntableController>(MiracleEnumType.UIType.UILotto, Vector3.zero, (lotto) => { lotto.OpenPanel(); });
        }
        else if (go.name.Equals("Btn4AuctionHouse"))
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionType.FunctionAuction) == false)
            {
                MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition((int)FunctionType.FunctionAuction));
                return;
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience == false)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(782));
                return;
            }
            // Opening the auction shop clears HaveNewItem, and UpdateAutionHaveNewItemActive then
            // hides its dot.
            Singleton<MiracleShopData>.Instance.OpenAuShopMenu();
            Singleton<MiracleShopData>.Instance.HaveNewItem = false;
            UpdateAutionHaveNewItemActive();
        }
        //闹征兆
        else if (go.name.Equals("Btn5Marketing"))
        {
            {
                // Same panel as the Btn3NeuServer branch, opened on the SYS_NEW_MARKET activity
                // instead.
                if (Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_NEW_MARKET))
                {
                    MiracleUIManager.Instance.ShowPanel<MiracleUIWelfareNeuServer>(MiracleEnumType.UIType.UIWelfare_NeuServer, Vector3.zero,
                        (x) =>
                        {
                            x.Init();
                            x.ShowDefault((byte)SAWAKU_TYPE.SYS_NEW_MARKET);
                        });
                }
            }
        }
        else if (go.name.Equals("Btn6Preference"))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleUIPreference>(MiracleEnumType.UIType.UIPreference, Vector3.zero, (x) =>
            {
                x.ShowDefault(4);
            });
        }
        
    }
    //闹征兆开启关闭
    public void SetServerNeuServerObjcetActive(bool forceShow)
    {
        InitComponent();
        // Visible only when the SYS_SPC_SERVER activity exists, forceShow is true and the hero is
        // not in a story; with no hero loaded nothing changes. SetActive runs only on a change,
        // and when the button is visible its icon and dot are refreshed. ResetBtnPos follows
        // because showing or hiding a grid child changes the layout.
        if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            //副本状态下是false
            bool isNSActive = Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_SPC_SERVER) &&
                   forceShow != false && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory;
            if (m_welfareNeuServer.activeSelf != isNSActive)
            {
                m_welfareNeuServer.SetActive(isNSActive);
            }
            if (isNSActive)
            {
                SetServerNeuServerIcon(Singleton<MiracleWelfareNeuServerData>.Instance.GameUIIconName);
                SetServerNeuServerPointActive();
            }
            ResetBtnPos();
        }
    }
	
    public void SetServerNeuServerPointActive()
    {
        InitComponent();
        // The dot shows when the activity is a first opening or some entry holds a claimable
        // reward; it is written only when it differs from the current state.
        bool tips = Singleton<MiracleWelfareNeuServerData>.Instance.isHaveFirstAct((uint)SAWAKU_TYPE.SYS_SPC_SERVER) ||
                    Singleton<MiracleWelfareNeuServerData>.Instance.IsSomeOneHaveReward((uint)SAWAKU_TYPE.SYS_SPC_SERVER);
        if (tips != m_welfareNeuServerTips.activeSelf)
        {
            m_welfareNeuServerTips.gameObject.SetActive(tips);
        }
    }
    //闹征兆带参数 防止找不到数据
    private void SetServerNeuServerPointActive(Boolean tips)
    {
        // Takes the dot state as given instead of asking MiracleWelfareNeuServerData;
        // OnServerFirstActivityEvt uses it to turn the dot on.
        InitComponent();
        if (tips != m_welfareNeuServerTips.activeSelf)
        {
            m_welfareNeuServerTips.gameObject.SetActive(tips);
        }
    }
    //修改开服活动图标
    public void SetServerNeuServerIcon(string spriteName)
    {
        InitComponent();
        // A null or empty name keeps the current sprite, and an equal name is skipped so the same
        // sprite is not reassigned.
        if (!string.IsNullOrEmpty(spriteName))
        {
            if (!m_welfareNeuServerSprite.spriteName.Equals(spriteName))
            {
                m_welfareNeuServerSprite.spriteName = spriteName;
            }
        }
    }
    //设置系统推荐
    public void SetPreferencePointActive(bool tips)
    {
        // Sets the preference dot straight from the argument; only a change is written.
        InitComponent();
        if (tips != m_preferenceTips.activeSelf)
        {
            m_preferenceTips.gameObject.SetActive(tips);
        }
    }
    //闹征兆开启关闭
    public void SetMarketObjcetActive(bool forceShow)
    {
        InitComponent();
        // Mirror of SetServerNeuServerObjcetActive for the SYS_NEW_MARKET activity and the
        // marketing button, setting its icon from GameUIIconName.
        if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            //副本状态下是false
            bool isMarketActive = Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_NEW_MARKET) &&
                   forceShow != false && !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory;
            if (m_markingBtnObj.activeSelf != isMarketActive)
            {
                m_markingBtnObj.SetActive(isMarketActive);
            }
            if (isMarketActive)
            {
                SetMarketIcon(Singleton<MiracleWelfareNeuServerData>.Instance.GameUIIconName);
                SetMarketPointActive();
            }
            ResetBtnPos();
        }
    }

    public void SetMarketPointActive()
    {
        InitComponent();
        // Same rule as SetServerNeuServerPointActive, for SYS_NEW_MARKET.
        bool tips = Singleton<MiracleWelfareNeuServerData>.Instance.isHaveFirstAct((uint)SAWAKU_TYPE.SYS_NEW_MARKET) ||
                    Singleton<MiracleWelfareNeuServerData>.Instance.IsSomeOneHaveReward((uint)SAWAKU_TYPE.SYS_NEW_MARKET);
        if (tips != m_markingBtnTips.activeSelf)
        {
            m_markingBtnTips.gameObject.SetActive(tips);
        }
    }
    //修改开服活动图标Market
    public void SetMarketIcon(string spriteName)
    {
        InitComponent();
        // Same rule as SetServerNeuServerIcon, applied to the marketing sprite.
        if (!string.IsNullOrEmpty(spriteName))
        {
            if (!m_markingBtn.spriteName.Equals(spriteName))
            {
                m_markingBtn.spriteName = spriteName;
            }
        }
    }
    /// <summary>
    /// 拍卖行是否有新物品
    /// </summary>
    public void UpdateAutionHaveNewItemActive()
    {
        // While the auction function is unlocked, the dot follows HaveNewItem and is written only
        // on a change, measured with activeInHierarchy; while it is locked the dot is always
        // hidden.
        if (MiracleFunctionPushManager.Instance.IsFuncPush((int)FunctionType.FunctionAuction))
        {
            if (m_AuMailTips.activeInHierarchy != Singleton<MiracleShopData>.Instance.HaveNewItem)
            {
                m_AuMailTips.SetActive(Singleton<MiracleShopData>.Instance.HaveNewItem);
            }
        }
        else
        {
            m_AuMailTips.SetActive(false);
        }
    }
	/// <summary>
	/// 重置按钮位置
	/// </summary>
    private void ResetBtnPos()
    {
		// Each grid is null until InitComponent assigns it, so these checks let the method run
		// early; Reposition re-lays out the grid's children after visibility changes.
		if (m_grid_2 != null)
		{
			m_grid_2.Reposition();		
		}
		if (m_grid_1 != null)
		{
			m_grid_1.Reposition();		
		}
		if (m_grid_3 != null)
		{
			m_grid_3.Reposition();		
		}
    }
    private void ResetGridPosition()
    {
        // Runs through OnFirstChargeGetRewardCallBack. After repositioning grid2 it sets that
        // static delegate to null, which drops every subscriber, so later invocations of the hook
        // do nothing until Start subscribes again.
        if (m_grid_2 != null)
        {
            m_grid_2.Reposition();
            OnFirstChargeGetRewardCallBack = null;
        }
    }
    /// <summary>
    /// 活动中心按钮显示
    /// </summary>
    public void UpdataBtnShow(int k = 0)
    {
        // k selects one button by its function id, and 0 refreshes all. Example: k = 200 updates
        // only the treasure-mall button, and k = 362 only the seven-login button. The new-server
        // and marketing buttons, their dots and the grid layout are refreshed for every k. Nothing
        // runs without a hero.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
        {
            return;
        }
        // Only the welfare, new-server and marketing buttons are hidden during a story; the others
        // follow unlock state alone.
        bool activity = !Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory;
        if (k == 360 || k == 0)
        {
            m_BtnAlternate02.SetActive(activity && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.WelFare));
        }
        if (k == 380 || k == 0)
        {
            m_BtnReward.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(380));
        }
        if (k == 60 || k == 0)
        {
            // k = 60 or 0 also toggles m_Stronger on the GameUI root, a button outside this panel.
            MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI).m_Stronger.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ClimbTower));
        }
        if (k == 40 || k == 0)
        {
            m_RankBtn.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Rank));
        }
        if (k == 200 || k == 0)
        {
            m_Mail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(200));
        }
        if (k == 90 || k == 0)
        {
            m_AuMail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(90));
        }
        if (k == 30 || k == 0)
        {
            m_AuctionMail.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AuctionHouse));
        }
        if (k == 100 || k == 0)
        {
            m_Btn5Lotto.SetActive(MiracleFunctionPushManager.Instance.IsFuncPush(100));
        }
        if(k == 362 || k == 0)
        {
            OnServerLoginEvt(null, null);
        }
        //闹征兆
        m_welfareNeuServer.SetActive(activity && Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_SPC_SERVER));
        m_markingBtnObj.SetActive(activity && Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((byte)SAWAKU_TYPE.SYS_NEW_MARKET));
        SetServerNeuServerPointActive();
        SetMarketPointActive();
        ResetBtnPos();
    }
    public void CanGetGiftCheck()
    {
        // Polled by a timer until it finds a claimable online reward. It returns early without a
        // hero, outside the day window used in Awake (|temp| of 4 or more), while disconnected,
        // and while loginEffectTimePoint is 0.
        if (Singleton<MiracleHero>.Instance != null && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            int day = (int)Singleton<MiracleTime>.Instance.CurServerTime / 24 / 3600 + 1;
            int day2 = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.openTime / 24 / 3600 + 1;
            int temp = day - day2 + 1;
            if (Math.Abs(temp) >= 4)
            {
                return;
            }
            if (Net.NetClient.Instance.IsConnected == false)
            {
                return;
            }
            //等待服务器时间
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint > 0)
            {
                // A login point ahead of server time only logs a warning and keeps the previous
                // timeoff; a negative value is then clamped to 0.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint > Singleton<MiracleTime>.Instance.CurServerTime)
                {
                    DebugUtil.LogWarning(string.Format("<color=red>本次登录时间戳：{0} 当前服务器时间戳：{1} 发现服务器时间回档</color>",
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint, Singleton<MiracleTime>.Instance.CurServerTime));
                }
                else
                {
                    timeoff = (int)(Singleton<MiracleTime>.Instance.CurServerTime - Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint);
                }
                timeoff = timeoff < 0 ? 0 : timeoff;
                // Adds day-1 rows not already in onlineInfo, after the rows with keys up to 4 from
                // InitComponent.
                Dictionary<int, OnlineRewardInfo> info = InfoMgr<OnlineRewardInfo>.Instance.InfoDic;
                foreach (var item in info)
                {
                    if (item.Value.day == 1 && !onlineInfo.Contains(item.Value))
                    {
                        onlineInfo.Add(item.Value);
                    }
                }
                bool isShow = false;
                // && binds tighter than ||, so an entry qualifies when receivedTimes equals its
                // index and storedOnlineTime + timeoff reaches its totalTime, or whenever
                // isCanGetGift is set. Example: receivedTimes 1, stored 300, timeoff 120 and
                // onlineInfo[1].totalTime 400 give 420 >= 400, so the dot shows. An empty list
                // never shows it.
                for (int i = 0; i < onlineInfo.Count; i++)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes == (uint)i &&
                        Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime + timeoff >= onlineInfo[i].totalTime ||
                        MiracleUIOnlineGift.isCanGetGift == true)
                    {
                        isShow = true;
                        break;
                    }
                }
                // On success the dot is turned on, polling stops and timeoff resets. This method
                // never turns the dot off; ShowWelfTips does that.
                if (isShow)
                {
                    DebugUtil.Log("在线时长：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime + "Show:" + isShow);
                    m_WelfareTips.gameObject.SetActive(isShow);
                    CancelInvoke("CanGetGiftCheck");
                    timeoff = 0;
                }
            }

        }
    }
    //过点检测
    public void ZeroLightCheck()
    {
        // Polled every second, it fires within the first 21 seconds after server midnight (seconds
        // 0 to 20), a window a one-second poll cannot skip. It restarts online-time tracking at
        // the current time, clears the counters and the static isCanGetGift flag, refreshes the
        // preference tips, restarts CanGetGiftCheck and stops itself; OnZeroLightCheckCallBack
        // restarts it.
        DateTime dateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
        if (dateTime.Hour == 0 && dateTime.Minute == 0 && 20 >= dateTime.Second)
        {
            DebugUtil.Log("<color=yellow> 零点 </color>");
            Singleton<MiracleHero>.Instance.OnLineHeroRole.loginEffectTimePoint = Singleton<MiracleTime>.Instance.CurServerTime;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.storedOnlineTime = 0;
            Singleton<MiracleHero>.Instance.OnLineHeroRole.receivedTimes = 0;
            MiracleUIOnlineGift.isCanGetGift = false;
            if (Singleton<MiracleUIPreferenceMessage>.Instance != null)
            {
                Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
            }
            OnLineGiftCallback();
            CancelInvoke("ZeroLightCheck");
        }
    }

    public void OnZeroLightCheckCallBack()
    {
        // Cancel first so a restart never leaves two repeating ZeroLightCheck timers.
        CancelInvoke("ZeroLightCheck");
        InvokeRepeating("ZeroLightCheck", 2f, 1f);
    }
    /// <summary>
    /// 刷新购买记录
    /// </summary>
    public void ResetDailyGiftBuyHistory()
    {
        // Rebuilds the static allRecords only inside the 00:00:00 to 00:00:20 window. It marks as
        // not bought every gift type whose server-level range contains the hero's ServerLevel,
        // inclusive at both ends. Matching rows need distinct giftType values, because
        // Dictionary.Add throws on a repeated key.
        DateTime dateTime = Singleton<MiracleTime>.Instance.GetServerDateTime();
        if (dateTime.Hour == 0 && dateTime.Minute == 0 && 20 >= dateTime.Second)
        {
            allRecords.Clear();
            IEnumerable<KeyValuePair<int, DailyGiftInfo>> datas = InfoMgr<DailyGiftInfo>.Instance.InfoDic.
                Where(s => s.Value.minServerLv <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel &&
                    s.Value.maxServerLv >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel);
            foreach (var item in datas)
            {
                allRecords.Add(item.Value.giftType, false);
            }
        }
    }
    /// <summary>
    /// 首充领取事件
    /// </summary>
    /// <param name="flag"></param>
    public void OnFirstRechargeSuccess(bool flag)
    {
        // Only a false flag sets the static firstRechageHasGet; in both cases the first-charge tip
        // is recomputed.
        if (!flag)
        {
            firstRechageHasGet = true;
        }
        UpdateFirstChargeTips();
    }

    public void OnLineGiftCallback()
    {
        // Restarts the online-gift poll at a 2 s interval, replacing the 1 s one from Awake; it
        // also starts the poll when Awake's day window skipped it, though CanGetGiftCheck still
        // applies that window itself.
        CancelInvoke("CanGetGiftCheck");
        InvokeRepeating("CanGetGiftCheck", 2f, 2f);
    }

    public void OnDestroy()
    {
        // Removes the static subscriptions from Awake and Start and resets the static daily-gift
        // state; OnLuckyRoundNtfCallback is set to null rather than unsubscribed, because Awake
        // assigned it.
        OnLineGiftCallBack -= OnLineGiftCallback;
        StartZeroLightCheck -= OnZeroLightCheckCallBack;
        OnLottoRedPointChanged -= OnBtnLottoRedPointCallback;
        allRecords.Clear();
        DailyGifPanleHasOpened = false;
        OnLuckyRoundNtfCallback = null;
    }

    /// <summary>
    /// Static members are shared by every instance and outlive this component; OnDestroy resets
    /// allRecords and DailyGifPanleHasOpened, and OnPrivilegeCardCanBuy clears
    /// PrivilegeCardHasOpen.
    /// </summary>
    public static bool DailyGifPanleHasOpened = false;
    public static bool PrivilegeCardHasOpen = false;
    public static CmdVipDailyGiftDataNtf vipDailyGiftDataNtf = new CmdVipDailyGiftDataNtf();
    /// <summary>
    /// Maps gift type to bought flag, rebuilt by OnCmdDailyGiftDataNtf and around midnight by
    /// ResetDailyGiftBuyHistory.
    /// </summary>
    public static Dictionary<int, bool> allRecords = new Dictionary<int, bool>();
    public static bool firstRechageHasGet = false;

    void DelaySendMsg()
    {
        // Runs once, 1.5 s after Start. The declare-war confirm box shows only on a manor open day
        // while m_DeclearNoteTips is set, and the flag is cleared so a later call skips it; the
        // manor time and city-war requests go out every time.
        Singleton<MiracleDailyActiveData>.Instance.SendGetShareRewardMsg();
        if(Singleton<MiracleAllienceData>.Instance.IsManorOpenDay() && Singleton<MiracleAllienceData>.Instance.m_DeclearNoteTips)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIConfirmBox, Vector3.zero, box =>
            {
                var text = Singleton<MiracleLanguageManager>.Instance.GetText(6762);
                box.ShowBox(text, ConfirmDeclearWar, null);
            });
            Singleton<MiracleAllienceData>.Instance.m_DeclearNoteTips = false;
        }
        Singleton<MiracleAllienceData>.Instance.SendAllenceManorTimeReq();
        Singleton<MiracleAllienceData>.Instance.SendLuoLanCityWarInfoMsg();
    }

    void ConfirmDeclearWar()
    {
        // The calls nest: OpenAllienceInfo's callback opens other active 4 when allienceInfo
        // exists, then opens the alliance activity. That callback sets CurParentBtnIndex to 6
        // before OpenActivyMenu, so the menu opens on that index.
        Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(
            () =>
            
                {
                    if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
                    {
                        Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
                    }
                    Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity
                    (() => 
                        {
                        Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 6;
                        Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
                    }
                    );
                }
            );
    }
    void SendVipBuyRecordReq()
    {
        // Sends an empty request; the reply is handled by OnCmdDailyGiftDataNtf.
        CmdVipDailyGiftDataReq cmdVipDailyGiftData = new CmdVipDailyGiftDataReq();
        byte[] buffer = BaseMessage.Instance.GetData<CmdVipDailyGiftDataReq>(cmdVipDailyGiftData, (int)MessageID.ID_CmdVipDailyGiftDataReq);
        Net.NetClient.Instance.SendData(buffer);
    }
    public void OnCmdDailyGiftDataNtf(Net.NetMsg msg)
    {
        // Decodes the protobuf message and rebuilds allRecords. Every gift type valid for the
        // hero's ServerLevel starts as not bought, then each buy record whose id is present takes
        // its buyFlag, and ids outside the table are ignored. Example: table types 1 and 2 with
        // records id 2 true and id 9 true give {1: false, 2: true}. The message is then kept in
        // vipDailyGiftDataNtf and the welfare dot recomputed.
        using (MemoryStream stream = new MemoryStream(msg.data))
        {
            CmdVipDailyGiftDataNtf cmdVipDailyGiftData = Serializer.Deserialize<CmdVipDailyGiftDataNtf>(stream);
            allRecords.Clear();
            IEnumerable<KeyValuePair<int, DailyGiftInfo>> datas = InfoMgr<DailyGiftInfo>.Instance.InfoDic.
                Where(s => s.Value.minServerLv <= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel &&
                    s.Value.maxServerLv >= Singleton<MiracleHero>.Instance.OnLineHeroRole.ServerLevel);
            foreach (var item in datas)
            {
                allRecords.Add(item.Value.giftType, false);
            }
            for (int i = 0; i < cmdVipDailyGiftData.buyRecords.Count; i++)
            {
                DebugUtil.Log("id:" + cmdVipDailyGiftData.buyRecords[i].id + " buyFlag:" + cmdVipDailyGiftData.buyRecords[i].buyFlag);
                if (allRecords.ContainsKey(cmdVipDailyGiftData.buyRecords[i].id))
                {
                    DebugUtil.Log("已购买更新状态:" + cmdVipDailyGiftData.buyRecords[i].id);
                    allRecords[cmdVipDailyGiftData.buyRecords[i].id] = cmdVipDailyGiftData.buyRecords[i].buyFlag;
                }
            }
            vipDailyGiftDataNtf = cmdVipDailyGiftData;
            ShowWelfTips(null, null);
        }
    }
    public void OnBtnLottoRedPointCallback()
    {
        // The lotto dot shows if TempItemBag holds anything, the hero has free times, or the
        // backpack holds at least one item with id 1083.
        int luckyItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1083);
        m_Btn5LottoTips.SetActive(MiracleUILotto.TempItemBag.Count > 0 ||Singleton<MiracleHero>.Instance.OnLineHeroRole.freeTimes > 0 || luckyItem > 0);
    }

    public void OnCmdVipTipsNtfEvt(object sender, MiracleCmdVipTipsNtfEvt evt)
    {
        UpdateShopTipsInfo();
    }
    /// <summary>
    /// 商城提示
    /// </summary>
    public void UpdateShopTipsInfo()
    {
        bool isHave = false;
        // TrueForAll(x => x != true) is true when no entry is true, so isHave means some entry in
        // CheckVipTipsList is true. An empty list gives false and falls through to
        // Have_AllShopTips.
        isHave = !Singleton<MiracleHero>.Instance.OnLineHeroRole.CheckVipTipsList.TrueForAll(x => x != true);
        if (isHave == false)
        {
            //现在黑市有免费刷新不用再等一分钟。
            isHave = Singleton<MiracleShopData>.Instance.Have_AllShopTips();
        }
        if (m_MailTips.activeSelf != isHave)
        {
            m_MailTips.SetActive(isHave);
        }
    }
    /// <summary>
    /// 检测黑市自动刷新符合条件就显示红点
    /// </summary>
    public void BlackShopCountDownTime()
    {
        // Runs every 10 s from OnEnable, and only while the mall dot is off, so it can turn the
        // dot on but never off. When the dot turns on while the treasure mall is open, the shop's
        // own tips are refreshed too.
        if(m_MailTips.activeSelf == false)
        {
            bool isHave = Singleton<MiracleShopData>.Instance.Have_BlackShopTips() || Singleton<MiracleShopData>.Instance.Have_RuneShopTips();
            if (m_MailTips.activeSelf != isHave)
            {
                m_MailTips.SetActive(isHave);
            }
            if(isHave && MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UITreasureMall) && null != Singleton<MiracleShopData>.Instance.ShopManager)
            {
                Singleton<MiracleShopData>.Instance.ShopManager.UpdateTipsInfo();
            }
        }
    }
    /// <summary>
    /// 处理黑市刷新时间过了 不刷新的时候显示红点问题
    /// </summary>
    public void BlackShopRefreshLastTime()
    {
        // Can only turn the mall dot on; a false result leaves it as it is.
        bool isNeedShowShopRefreshLastTime = Singleton<MiracleShopData>.Instance.IsNeedShowBalckShopRefreshLastTime();
        if (isNeedShowShopRefreshLastTime)
        {
            m_MailTips.SetActive(isNeedShowShopRefreshLastTime);
        }
    }
    /// <summary>
    /// 开启7天登录界面
    /// </summary>
    /// <param name="go"></param>
    public void OpenServerLoginPanel(GameObject go)
    {
        // Blocks when the seven-login function is locked, or when DaysGiftInfo exists but is
        // closed; a null DaysGiftInfo passes. The item box, currency exchange and prompt box are
        // closed before the welfare panel opens on the SERVER_ACTIVITY tab.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenLogin) == false)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6124));
            return;
        }
        if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo != null && !Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen())
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6427));
            return;
        }

        MiracleUIManager.Instance.CloseItemBox();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UICurrencyExchange);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPromptBox);
        MiracleUIManager.Instance.ShowPanel<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare, Vector3.zero, (target) => { target.SelectToggle((int)WelfareIndex.SERVER_ACTIVITY); });
    }
    public void OnClickLunTan(GameObject go)
    {

    }

    public void OnServerLoginEvt(object sender, MiracleServerLoginEvt evt)
    {
        // The seven-login button needs DaysGiftInfo present and open, plus the function unlocked.
        // Its dot follows IsHeroCanSevLogin, and grid3 is repositioned only when the dot actually
        // changes.
        bool isOpen = false;
        if (Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo != null && Singleton<MiracleWelfareMessage>.Instance.DaysGiftInfo.IsOpen())
        {
            isOpen = true;
        }
        m_SevenLogin.gameObject.SetActive(isOpen && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SevenLogin));
        
        bool isGetReward = Singleton<ToolHelper>.Instance.IsHeroCanSevLogin();
        if (m_SevenLoginPoint.activeSelf != isGetReward)
        {
            m_SevenLoginPoint.SetActive(isGetReward);
            //位置居中
            m_grid_3.Reposition();
        }
         
    }

    public void OnLuckyRoundTimeCallback()
    {
        // Button visibility follows the SYS_NEW_LUCK_CIRCLE activity, while the dot is set from
        // HasFreeTimes independently of it. Awake stores this method as OnLuckyRoundNtfCallback,
        // and Start queues one call.
        bool isOpen2 = Singleton<MiracleWelfareNeuServerData>.Instance.IsHaveActivity((uint)SAWAKU_TYPE.SYS_NEW_LUCK_CIRCLE);
        DebugUtil.Log(string.Format("m_LuckyRound open:{0}", isOpen2));
        m_grid_3.Reposition();
        m_LuckyRound.SetActive(isOpen2); 

        bool isGetReward = Singleton<MiracleUILuckyRoundData>.Instance.HasFreeTimes();
        m_LuckyRoundTips.SetActive(isGetReward);
    }

    /// <summary>
    /// 关闭转盘剩余I时间为0就关
    /// </summary>
    public void CloseLuckyRoundFuncation()
    {
        // Hides the lucky-round button and closes its panel.
        m_LuckyRound.SetActive(false);
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UILuckyRound);
    }
    // 活动开服第一次开启
    public void OnServerFirstActivityEvt(object sender, MiracleServerFirstActivityEvt evt)
    {
        // Acts only when the stored first-activity value for evt.ActivityId is 1. Flag 1 or 2
        // turns on the new-server dot, flag 4 the preference dot, and any other flag does nothing;
        // neither dot is turned off here.
        if (Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstActivityPlayerPrefs(evt.ActivityId) == 1)
        {
            int type = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityFlag(evt.ActivityId);
            if (type == 1 || type == 2)
            {
                SetServerNeuServerPointActive(true);
            }
            else if (type == 4)
            {
                SetPreferencePointActive(true);
            }
        }
    }
}
