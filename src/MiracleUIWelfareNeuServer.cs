/*
 * Drives the activity panel: a left column of pooled buttons, one per activity from
 * MiracleWelfareNeuServerData for the chosen flag, and a right side that shows one view picked by
 * the activity's actTemplate. Init looks up every child view once and hides them. Every public
 * entry calls Init first, so callers need no setup order. ShowDefault or LinkToTargetActivity fill
 * the list and open an activity; button clicks come back through SelectItemCall, which calls
 * ShowSelectView and moves the toggle. While the panel is enabled it listens for first-activity
 * events and marks the matching buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUIWelfareNeuServer : MonoBehaviour
{
    GameObject closeButton;
    GameObject blackBgObj;

    UILabel currentTitle;

    UIGrid leftButtonTable;
    /// <summary>
    /// Hidden template under the grid; SetLeftButtonList clones it and never shows the template
    /// itself.
    /// </summary>
    MiracleWelfareNeuServerButton leftButtonPrefab;

    /// <summary>
    /// Right-side views, each found once in Init and hidden; ShowSelectView shows at most one of
    /// them at a time through currentWelfare.
    /// </summary>
    MiracleWelfareNeuServerAnnouncement rightServerAnnouncementPrefab;
    MiracleWelfareNeuServerDiscount rightServerDiscountPrefab;
    MiracleWelfareNeuServerRechargeReward rightServerRechargeRewardPrefab;
    MiralceWelfareNeuServerDoubleLoot rightServerDoubleLootPrefab;
    MiracleWelfareNeuServerCheapBox rightServerCheapBoxPrefab;
    MiracleWelfareNeuServerValueCharge rightServerValueChargePrefab;
    MiracleWelfareNeuServerExchange rightServerExchangePrefab;
    MiracleWelfareNeuServerChargeDaily rightDailyPrefab;
    MiracleWelfareNeuServerSevenDay rightSevenDayPrefab;
    MiracleWelfareNeuServerRechargeRank rightServerRechargeRankrefab;
    MiracleWelfareNeuServerConsumptionCharge rightServerConsumptionChargePrefab;
    MiracleWelfareNeuServerMonsterNian rightServerMonsterNianPrefab;
    MiracleWelfareNeuServerWarriorReturn rightNeuServerWarriorReturn;
    MiracleWelfareNeuServerAckflow rightServerAckflow;
    MiracleWelfareNeuServerSuperExp rightServerSuperExp;
    MiracleWelfareNeuServerConsumptionReward consumptionRewardPrefab;
    MiracleWelfareNeuServerSuperExperience rightServerSuperExperiencePrefab;
    MiracleWelfareNeuServerUINeuServerRecallCoder rightServerRecallBackCoderPrefab;
    MiracleWelfareneuServerUINeuServerRecallGiftReturn rightServerRecallGiftReturn;
    MiracleWelfareNeuServerSkyBox skyBoxPrefab;
    MiracleWelfareNeuServerOpenServerLevelLeadBroad openServerLevelPrefab;
    MiracleWelfareNeuServerOpenServerEnhanceLeadBroad openServerEnhancePrefab;
    MiracleWelfareNeuServerOpenServerPetLeadBroad openServerPetPrefab;
    MiracleWelfareNeuServerOpenServerGemLeadBroad openServerGemPrefab;
    MiracleWelfareNeuServerOpenServerWingLeadBroad openServerWingPrefab;
    MiracleWelfareNeuServerOpenServerRechargeLeadBroad openServerRechargePrefab;

    /// <summary>
    /// Button pool in grid order. It only grows: buttons past the current data are hidden, not
    /// destroyed, so position i here matches entry i of the last data list.
    /// </summary>
    List<MiracleWelfareNeuServerButton> leftButtonList = new List<MiracleWelfareNeuServerButton>();

    // 当前界面
    public IMiracleWelfareNeuServerInterface currentWelfare;

    /// <summary>
    /// Id last passed to ShowSelectView, starting at 0; SelectItemCall uses it to ignore a click on
    /// the activity already shown.
    /// </summary>
    uint currentId;
    /// <summary>
    /// Comment of the open view, kept so UpdateShow can redraw it without a new lookup.
    /// </summary>
    Proto.ActivityComment currActivityComment;
    /// <summary>
    /// List flag of the last ShowDefault or LinkToTargetActivity call; handed to each button and
    /// reused by UpdateShow.
    /// </summary>
    uint m_flag = 0;

    /// <summary>
    /// Set at the end of Init so the lookups run once per instance.
    /// </summary>
    bool isInit = false;


    /// <summary>
    /// Paired with OnDisable so the handler is registered only while the panel is active.
    /// </summary>
    void OnEnable()
    {
        OnBack();
    }

    void OnDisable()
    {
        OnMoveOut();
    }

    void OnBack()
    {
        MiracleEventCenter.Instance.Register<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
    }

    void OnMoveOut()
    {
        MiracleEventCenter.Instance.Unregister<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
    }

    /// <summary>
    /// Marks the tip on every pooled button whose id equals the event's activity, but only when the
    /// stored first-activity value is 1; any other value leaves the buttons unchanged. Hidden pool
    /// buttons that still carry that id are marked too.
    /// </summary>
    private void OnServerFirstActivityEvt(object sender, MiracleServerFirstActivityEvt evt)
    {
        if (Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstActivityPlayerPrefs(evt.ActivityId) == 1)
        {
            for (int i = 0; i < leftButtonList.Count; i++)
            {
                if (leftButtonList[i].m_id == evt.ActivityId)
                {
                    leftButtonList[i].SetFirstActivityTips(true);
                }
            }
        }
    }

    /// <summary>
    /// Caches child references by fixed hierarchy paths and deactivates each view, so nothing on
    /// the right shows until ShowSelectView picks one. A renamed child makes FindChild return null,
    /// and the gameObject or GetComponent access after it then throws.
    /// </summary>
    public void Init()
    {
        if (isInit) return;

        Transform robj = transform;

        closeButton = robj.FindChild("UIWelfare_MainBG/BtnClose").gameObject;   // 关闭按鈕

        currentTitle = robj.FindChild("UIWelfare_MainBG/Label").GetComponent<UILabel>();
        leftButtonTable = robj.FindChild("PagingBtn/Table").GetComponent<UIGrid>();

        leftButtonPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerButton>(robj.FindChild("PagingBtn/Table/BtnNum01_Dark").gameObject);
        // The template stays in the grid but hidden; only its clones are shown.
        if (leftButtonPrefab.gameObject.activeSelf) leftButtonPrefab.gameObject.SetActive(false);


        // 初始化公告界面
        rightServerAnnouncementPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerAnnouncement>(robj.FindChild("UINeuServerAnnouncement").gameObject);
        if (rightServerAnnouncementPrefab.gameObject.activeSelf) rightServerAnnouncementPrefab.gameObject.SetActive(false);

        // 初始化折扣卡界面
        rightServerDiscountPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerDiscount>(robj.FindChild("UINeuServerDiscount").gameObject);
        if (rightServerDiscountPrefab.gameObject.activeSelf) rightServerDiscountPrefab.gameObject.SetActive(false);

        // 初始化首冲返还界面
        rightServerRechargeRewardPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerRechargeReward>(robj.FindChild("UINeuServerRechargeReward").gameObject);
        if (rightServerRechargeRewardPrefab.gameObject.activeSelf) rightServerRechargeRewardPrefab.gameObject.SetActive(false);

        // 初始化掉落双倍界面
        rightServerDoubleLootPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiralceWelfareNeuServerDoubleLoot>(robj.FindChild("UINeuServerDoubleLoot").gameObject);
        if (rightServerDoubleLootPrefab.gameObject.activeSelf) rightServerDoubleLootPrefab.gameObject.SetActive(false);

        // 初始化超值宝箱界面
        rightServerCheapBoxPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerCheapBox>(robj.FindChild("UINeuServerSpecialOffer02").gameObject);
        if (rightServerCheapBoxPrefab.gameObject.activeSelf) rightServerCheapBoxPrefab.gameObject.SetActive(false);

        // 初始化超值充值界面
        rightServerValueChargePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerValueCharge>(robj.FindChild("UINeuServerSpecialOffer01").gameObject);
        if (rightServerValueChargePrefab.gameObject.activeSelf) rightServerValueChargePrefab.gameObject.SetActive(false);

        // 初始化兑换界面
        rightServerExchangePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerExchange>(robj.FindChild("UINeuServerExchange").gameObject);
        if (rightServerExchangePrefab.gameObject.activeSelf) rightServerExchangePrefab.gameObject.SetActive(false);

        // 初始化7天幻化界面
        rightSevenDayPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerSevenDay>(robj.FindChild("UINeuServerSevenDay").gameObject);
        if (rightSevenDayPrefab.gameObject.activeSelf) rightSevenDayPrefab.gameObject.SetActive(false);
        
        // 初始化每日充值界面
        rightDailyPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerChargeDaily>(robj.FindChild("UINeuServerChargeDaly").gameObject);
        if (rightDailyPrefab.gameObject.activeSelf) rightDailyPrefab.gameObject.SetActive(false);

        // 初始化充值排行界面
        rightServerRechargeRankrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerRechargeRank>(robj.FindChild("UINeuServerChargeRank").gameObject);
        if (rightServerRechargeRankrefab.gameObject.activeSelf) rightServerRechargeRankrefab.gameObject.SetActive(false);

        // 初始化消费充值界面
        rightServerConsumptionChargePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerConsumptionCharge>(robj.FindChild("UINeuServerConsumptionCharge").gameObject);
        if (rightServerConsumptionChargePrefab.gameObject.activeSelf) rightServerConsumptionChargePrefab.gameObject.SetActive(false);

        // 初始化年兽挑战界面
        rightServerMonsterNianPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerMonsterNian>(robj.FindChild("UINeuServerMonsterChallenge").gameObject);
        if (rightServerMonsterNianPrefab.gameObject.activeSelf) rightServerMonsterNianPrefab.gameObject.SetActive(false);

        // 初始化武者回归界面
        rightNeuServerWarriorReturn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerWarriorReturn>(robj.FindChild("UINeuServerWarriorReturn").gameObject);
        if (rightNeuServerWarriorReturn.gameObject.activeSelf) rightNeuServerWarriorReturn.gameObject.SetActive(false);

        // 初始化创世纪界面
        rightServerAckflow = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerAckflow>(robj.FindChild("UINeuServerAckflow").gameObject);
        if (rightServerAckflow.gameObject.activeSelf) rightServerAckflow.gameObject.SetActive(false);

        // 初始化活动经验双倍界面
        rightServerSuperExp = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerSuperExp>(robj.FindChild("UINeuServerSuperExp").gameObject);
        if (rightServerSuperExp.gameObject.activeSelf) rightServerSuperExp.gameObject.SetActive(false);

        // 初始化神秘召回界面
        rightServerRecallBackCoderPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerUINeuServerRecallCoder>(robj.FindChild("UINeuServerRecallGift").gameObject);
        if (rightServerRecallBackCoderPrefab.gameObject.activeSelf) rightServerRecallBackCoderPrefab.gameObject.SetActive(false);
 
        // 消费进度活动界面
        consumptionRewardPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerConsumptionReward>(robj.FindChild("UINeuServerConsumptionReward").gameObject);
        if (consumptionRewardPrefab.gameObject.activeSelf) consumptionRewardPrefab.gameObject.SetActive(false);

        // 初始化至尊体验界面
        rightServerSuperExperiencePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerSuperExperience>(robj.FindChild("UINeuServerSupremeExperience").gameObject);
        if (rightServerSuperExperiencePrefab.gameObject.activeSelf) rightServerSuperExperiencePrefab.gameObject.SetActive(false);

        // 初始化老玩家回归
        rightServerRecallGiftReturn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareneuServerUINeuServerRecallGiftReturn>(robj.FindChild("UINeuServerRecallGiftReturn").gameObject);
        if (rightServerRecallGiftReturn.gameObject.activeSelf) rightServerRecallGiftReturn.gameObject.SetActive(false);


        // 初始化天空一击界面
        skyBoxPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerSkyBox>(robj.FindChild("UINeuServerSkyBox").gameObject);
        if (skyBoxPrefab.gameObject.activeSelf) skyBoxPrefab.gameObject.SetActive(false);

       
        // 开服等级领先广播界面
        openServerLevelPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerLevelLeadBroad>(robj.FindChild("UIWelfareRank_Level").gameObject);
        if (openServerLevelPrefab.gameObject.activeSelf) openServerLevelPrefab.gameObject.SetActive(false);

        // 开服强化等级领先广播界面
        openServerEnhancePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerEnhanceLeadBroad>(robj.FindChild("UIWelfareRank_Equip").gameObject);
        if (openServerEnhancePrefab.gameObject.activeSelf) openServerEnhancePrefab.gameObject.SetActive(false);

        // 开服精灵战力领先广播界面
        openServerPetPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerPetLeadBroad>(robj.FindChild("UIWelfareRank_Pet").gameObject);
        if (openServerPetPrefab.gameObject.activeSelf) openServerPetPrefab.gameObject.SetActive(false);

        // 开服合成宝石领先广播界面
        openServerGemPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerGemLeadBroad>(robj.FindChild("UIWelfareRank_Gem").gameObject);
        if (openServerGemPrefab.gameObject.activeSelf) openServerGemPrefab.gameObject.SetActive(false);

        // 开服翅膀领先广播界面
        openServerWingPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerWingLeadBroad>(robj.FindChild("UIWelfareRank_Wing").gameObject);
        if (openServerWingPrefab.gameObject.activeSelf) openServerWingPrefab.gameObject.SetActive(false);

        // 开服充值领先广播界面
        openServerRechargePrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRechargeLeadBroad>(robj.FindChild("UIWelfareRank_Charge").gameObject);
        if (openServerRechargePrefab.gameObject.activeSelf) openServerRechargePrefab.gameObject.SetActive(false);

       
        blackBgObj = robj.FindChild("UIWelfare_MainBG/UIShelter").gameObject;
        // A click on the backdrop only closes an open item box; it does not close the panel.
        UIEventListener.Get(blackBgObj).onClick = ClickNull;
        // The close button goes through CloseView, which refreshes menu points before closing.
        UIEventListener.Get(closeButton).onClick = CloseView;

        isInit = true;
    }

    // 展示玩家第一排标签 flag为1显示七天活动列表 为2显示永久活动列表
    public void ShowDefault(uint flag = 1)
    {
        Init();
        m_flag = flag;
        // A first id of 0 skips everything, leaving the list and right view from any earlier call
        // as they were.
        uint firstId = Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstId(m_flag);
        if (firstId > 0)
        {
            // 创建左边菜单栏
            List<Proto.ActivityComment> temp = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityCommentList(flag);
            // Built with bSelectToggle true, so the top button is toggled on. The loop below then
            // clicks whichever button holds firstId, which need not be index 0.
            SetLeftButtonList(temp);

            for(int i = 0;i < leftButtonList.Count;i++)
            {
                if(leftButtonList[i].m_id == firstId)
                {
                    leftButtonList[i].OnClickItem(null);
                }
            }

            // Opens the view for firstId directly, whatever the button click above did.
            ShowSelectView(firstId);
        }
    }

    //跳转到特定标签，仅在请求回复时便用
    public void LinkToTargetActivity(uint id,uint flag=1)
    {
        Init();
        m_flag = flag;
        // Here the caller supplies the id, and 0 does nothing. The id is not checked against the
        // list: if no button matches, the top button stays toggled while ShowSelectView still
        // opens that id.
        if (id > 0)
        {
            // 创建左边菜单栏
            List<Proto.ActivityComment> temp = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityCommentList(flag);
            SetLeftButtonList(temp);

            for (int i = 0; i < leftButtonList.Count; i++)
            {
                if (leftButtonList[i].m_id == id)
                {
                    leftButtonList[i].OnClickItem(null);
                    // Moves the toggle from the top button, set by SetLeftButtonList, to the
                    // matched one.
                    SetSetLeftButtonToggle(i);
                }
            }

            ShowSelectView(id);
        }
    }

    /// <summary>
    /// Refreshes in place. The open view is redrawn with isChangePage false, so its scroll position
    /// is kept, and the left list is refilled for m_flag without touching the toggles.
    /// ShowSelectView is not called, so the old view stays even if its activity has left the data.
    /// </summary>
    public void UpdateShow()
    {
        Init();
        if (currentWelfare != null && currActivityComment != null)
        {
            currentWelfare.Show(currActivityComment, false);
        }

        List<Proto.ActivityComment> temp = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityCommentList(m_flag);
        SetLeftButtonList(temp, false);
    }

    public void SetTitle(string title)
    {
        Init();
        currentTitle.text = title;
    }

    /// <summary>
    /// Grows the pool to at least dataList.Count + 1 buttons, fills one per entry in order and
    /// hides the rest. Example: with 3 pooled and 5 entries, clones are made for i = 3, 4, 5,
    /// giving 6; buttons 0–4 show entries and button 5 is hidden. With an empty list every button
    /// is hidden.
    /// </summary>
    public void SetLeftButtonList(List<Proto.ActivityComment> dataList, bool bSelectToggle = true)
    {
        Init();

        for (int i = leftButtonList.Count, icount = dataList.Count+1; i < icount; i++)
        {
            MiracleWelfareNeuServerButton item = UnityEngine.Object.Instantiate(leftButtonPrefab) as MiracleWelfareNeuServerButton;
            item.transform.parent = leftButtonTable.transform;
            // Zero position and unit scale after reparenting keep the clone from inheriting an
            // offset or scale; Reposition places it later.
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            // Init runs once per clone here; later refills only reset its data.
            item.Init();
            leftButtonList.Add(item);
        }

        for (int i = 0, imax = leftButtonList.Count; i < imax; i++)
        {
            MiracleWelfareNeuServerButton item = leftButtonList[i];
            if (i < dataList.Count)
            {
                Proto.ActivityComment comment = dataList[i];
                string name = Singleton<ToolHelper>.Instance.ConvertByteToString(comment.name);
                item.SetName(name);
                // SelectItemCall takes an index and passes it to SetSetLeftButtonToggle, which
                // counts positions in leftButtonList, so the stored index must equal i.
                item.SetIndexAndId(i, comment.id, m_flag);
                item.SetOnClickCall(SelectItemCall);
                // When false, as from UpdateShow, each button keeps its current toggle state.
                if (bSelectToggle)
                {
                    if (i == 0)
                    {
                        item.SetToggle(true);
                    }
                    else
                    {
                        item.SetToggle(false);
                    }
                }
                item.SetPointActive();

                // Names the object from template and id with fixed offsets: template 5 and id 12
                // give "105" + "10012" = "10510012". The offsets keep a fixed digit count for
                // templates below 900 and ids below 90000.
                item.gameObject.name = (100 + comment.actTemplate).ToString() + (10000 + comment.id).ToString();
                leftButtonList[i].gameObject.SetActive(true);
            }
            else
            {
                leftButtonList[i].gameObject.SetActive(false);
            }
        }

        // Re-lays out the grid after buttons were shown or hidden.
        leftButtonTable.Reposition();
    }

    // 设置左侧菜单toggle状态
    public void SetSetLeftButtonToggle(int index)
    {
        // At most one button ends toggled: the active one at index. An index outside the pool or
        // on a hidden button leaves all of them off. Every button's point is refreshed, hidden
        // ones included.
        for (int i = 0, imax = leftButtonList.Count; i < imax; i++)
        {
            MiracleWelfareNeuServerButton item = leftButtonList[i];
            if(item.gameObject.activeSelf && i == index)
            {
                item.SetToggle(true);
            }
            else
            {
                item.SetToggle(false);
            }
            item.SetPointActive();
        }
    }

    /// <summary>
    /// Handler given to each button. The item box closes on every click, even a repeat. A click on
    /// the current id stops there, so the view is not rebuilt and the toggle does not move.
    /// </summary>
    public void SelectItemCall(int index, uint id)
    {
        ClickNull(null);

        if (currentId == id) return;
        // The toggle moves after the view changes; ShowSelectView itself never touches the
        // buttons.
        ShowSelectView(id);
        // 选中左边菜单栏toggle
        SetSetLeftButtonToggle(index);
    }

    public void ShowSelectView(uint id)
    {
        // The id is recorded before the lookup, so an id with no comment still counts as current
        // and a later click on it is ignored.
        currentId = id;

        // 选择ID读取数据
        Proto.ActivityComment comment = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityComment(id);

        // An unknown id returns here with the title and previous view unchanged.
        if (comment == null) return;

        // 设置title
        SetTitle(Singleton<ToolHelper>.Instance.ConvertByteToString(comment.name));

        // 打开模板界面
        currActivityComment = comment;

        // The old view is hidden and cleared before the switch, so an actTemplate with no case
        // leaves the right side empty instead of showing a stale view.
        if (currentWelfare != null)
        {
            currentWelfare.SetSelfActive(false);
            currentWelfare = null;
        }

        switch (comment.actTemplate)
        {
            case ActivityCompleteConfigFactory.NOTICE_TYPE:
                currentWelfare = rightServerAnnouncementPrefab;
                break;
            case ActivityCompleteConfigFactory.CARD_TYPE:
                currentWelfare = rightServerDiscountPrefab;
                break;
            case ActivityCompleteConfigFactory.FIRST_CHARGE_TYPE:
                currentWelfare = rightServerRechargeRewardPrefab;
                break;
            // Both double templates share one view.
            case ActivityCompleteConfigFactory.DOUBLE_EXCHANGE_TYPE:
            case ActivityCompleteConfigFactory.DOUBLE_NEW_TYPE:
                currentWelfare = rightServerDoubleLootPrefab;
                break;
            case ActivityCompleteConfigFactory.UPSALL_CHEAP_TYPE:
                currentWelfare = rightServerCheapBoxPrefab;
                break;
            case ActivityCompleteConfigFactory.UPSALL_NOW_TYPE:
                currentWelfare = rightServerValueChargePrefab;
                break;
            case ActivityCompleteConfigFactory.EXCHANGE_TYPE:
                currentWelfare = rightServerExchangePrefab;
                break;
            case ActivityCompleteConfigFactory.DAILY_TYPE:
                currentWelfare = rightDailyPrefab;
                break;
            case ActivityCompleteConfigFactory.SEVENDAY_TYPE:
                currentWelfare = rightSevenDayPrefab;
                break;
            case ActivityCompleteConfigFactory.EXIT_RANK_TYPE:
                currentWelfare = rightServerRechargeRankrefab;
                break;
            //消费充值
            case ActivityCompleteConfigFactory.NEUSERVER_CONSUMPTION_CHARGE_TYPE:
                currentWelfare = rightServerConsumptionChargePrefab;
                break;
            // 年兽挑战
            case ActivityCompleteConfigFactory.MONSTER_NIAN_TYPE:
                currentWelfare = rightServerMonsterNianPrefab;
                break;
            //武者回归
            case ActivityCompleteConfigFactory.WARRIOR_RETURN:
                currentWelfare = rightNeuServerWarriorReturn;
                break;
            case ActivityCompleteConfigFactory.SKY_BOX:
                currentWelfare = skyBoxPrefab;
                break;
            // 至尊体验
            case ActivityCompleteConfigFactory.SUPER_EXPERIENCE://16
                currentWelfare = rightServerSuperExperiencePrefab;
                break;
            case ActivityCompleteConfigFactory.RECALL_GIFT://17
                currentWelfare = rightServerRecallGiftReturn;
                break;
            case ActivityCompleteConfigFactory.CODE_RECALL://18
                currentWelfare = rightServerRecallBackCoderPrefab;
                break;
            case ActivityCompleteConfigFactory.ACK_FLOW://19
                currentWelfare = rightServerAckflow;
                break;
            case ActivityCompleteConfigFactory.SUPER_EXP://20
                currentWelfare = rightServerSuperExp;
                break;
            case ActivityCompleteConfigFactory.CONSUM_REWARD://22
                currentWelfare = consumptionRewardPrefab;
                break;

            //开服内公告
            case ActivityCompleteConfigFactory.OPEN_LEVEL_BROAD://24 开服等级领先广播
                currentWelfare = openServerLevelPrefab;
                break;

            case ActivityCompleteConfigFactory.OPEN_ENHANCE_BROAD://25 开服强化等级领先广播 
                currentWelfare = openServerEnhancePrefab;
                break;

            case ActivityCompleteConfigFactory.OPEN_GEM_BROAD://26 开服宝石等级领先广播
                currentWelfare = openServerGemPrefab;
                break;

            case ActivityCompleteConfigFactory.OPEN_PET_BROAD://27 开服精灵等级领先广播
                currentWelfare = openServerPetPrefab;
                break;

            case ActivityCompleteConfigFactory.OPEN_WING_BROAD://28 开服翅膀等级领先广播
                currentWelfare = openServerWingPrefab;
                break;

            case ActivityCompleteConfigFactory.OPEN_RECHARGE_BROAD://29 开服充值领先广播
                currentWelfare = openServerRechargePrefab;
                break;
        }

        if (currentWelfare != null)
        {
            // Init comes before Show so the view's cached children exist on first use.
            currentWelfare.Init();

            if (comment != null)
            {
                // The activity is marked clicked before the view draws. Show gets isChangePage
                // true so the view can reset its scroll for the new page.
                Singleton<MiracleWelfareNeuServerData>.Instance.SetActivityClicked(id);
                currentWelfare.Show(comment, true);
                currentWelfare.SetSelfActive(true);
            }
        }
    }

    /// <summary>
    /// Close handler. Menu points on the game UI are refreshed before the panel closes, and this
    /// step is skipped if that UI or its function bar is absent.
    /// </summary>
    public void CloseView(GameObject go)
    {
        ClickNull(null);

        //关闭界面后刷新提示点
        MiracleUIGameUI gameUI = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);
        if (null != gameUI && null != gameUI.m_UIFunction)
        {
            gameUI.m_UIFunction.SetServerNeuServerPointActive();
            gameUI.m_UIFunction.SetMarketPointActive();
        }

        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare_NeuServer);
    }

    /// <summary>
    /// Also the backdrop click handler; go is ignored, so code passes null.
    /// </summary>
    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
}
