/*
 * Drives a tabbed offers panel with two kinds of left-hand buttons. Fixed menu buttons are each
 * mapped in menuBtnDic to a right-hand content panel. Activity buttons are a growable list built
 * from server activity data for a given flag. Init runs once: it wires the fixed tabs (month card,
 * privilege, fund) and the hidden templates, and then ShowDefault or UpdateShow build the activity
 * buttons and pick what to show. A menu-button click records it as CurUIPreferenceMenuBtn and
 * calls ShowContent, which swaps the visible panel through _curShowGo; an activity-button click
 * goes to SelectItemCall, which picks a panel by activity template. Red-point tips come from
 * ToolHelper checks, refreshed in Init and on the preference event; MiracleUIPreferenceMessage
 * sets the combined red point on the game UI when the panel closes.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

/// <summary>
/// 优惠活动
/// </summary>
public class MiracleUIPreference : MonoBehaviour
{
    // 左按钮容器
    private UIGrid leftButtonTable;
    // 左按钮预制
    private MiracleWelfareNeuServerButton leftButtonPrefab;
    // 开服冲宝预制
    private MiracleWelfareNeuServerRechargeReward rightServerRechargeRewardPrefab;
    // 如意礼包预制
    private MiracleWelfareNeuServerChargeDaily rightDailyPrefab;
    // 每日礼包
    private MiracleUIDailyGift _miracleUIDailyGift;
    // 月卡
    private MiracleMonthCard _miracleMonthCard;
    // 特权
    private MiraclePrivilegeCard _miraclePrivilegeCard;
    // 新版基金 
    private MiracleRechargeGift m_rechargeGift;

    // 第一个按钮
    private MiracleUIPreferenceMenuBtn firstMenuBtn;

    // 当前相活动
    private IMiracleWelfareNeuServerInterface currentWelfare;

    // 打开界面活动传输
    private uint currentId;
    /// <summary>
    /// Activity last shown by ShowSelectView; UpdateShow shows it again on its panel.
    /// </summary>
    private ActivityComment currActivityComment;

    // 左按钮列表
    private List<MiracleWelfareNeuServerButton> leftButtonList = new List<MiracleWelfareNeuServerButton>();

    // 菜单按钮
    private Dictionary<MiracleUIPreferenceMenuBtn, MonoBehaviour> menuBtnDic = new Dictionary<MiracleUIPreferenceMenuBtn, MonoBehaviour>();

    /// <summary>
    /// Highlighted menu button, set by MiracleUIPreferenceMenuBtn.OnClick, which dims the one
    /// stored here before replacing it.
    /// </summary>
    public MiracleUIPreferenceMenuBtn CurUIPreferenceMenuBtn;

    // 服务器标记
    private uint m_flag;

    /// <summary>
    /// Guards Init, which ShowDefault, UpdateShow and SetLeftButtonList all call first.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// Used only in Init, so that just the first active table child becomes firstMenuBtn.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// Root object of the right-hand panel ShowContent showed last; it is hidden before a different
    /// one is shown.
    /// </summary>
    private GameObject _curShowGo;

    /// <summary>
    /// Registration lasts while the component is enabled and is undone in OnDisable.
    /// </summary>
    void OnEnable()
    {
        OnBack();
    }

    void OnDisable()
    {
        OnMoveOut();
    }

    private void OnBack()
    {
        MiracleEventCenter.Instance.Register<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
    }

    private void OnMoveOut()
    {
        MiracleEventCenter.Instance.Unregister<MiracleServerFirstActivityEvt>(OnServerFirstActivityEvt);
    }

    void OnServerFirstActivityEvt(System.Object sender, MiracleServerFirstActivityEvt evt)
    {
        OnServerFirstActivity(evt.ActivityId);
    }

    /// <summary>
    /// 开服第一次活动更新
    /// </summary>
    /// <param name="actId"></param>
    public void OnServerFirstActivity(uint actId)
    {
        // Buttons are marked only when the stored prefs value for the id is 1; every button
        // carrying that id gets the tip.
        if (Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstActivityPlayerPrefs(actId) == 1)
        {
            for (int i = 0; i < leftButtonList.Count; i++)
            {
                if (leftButtonList[i].m_id == actId)
                {
                    leftButtonList[i].SetFirstActivityTips(true);
                }
            }
        }
    }

    #region UI
    /// <summary>
    /// 初始化界面
    /// </summary>
    public void Init()
    {
        // Repeated calls return here, so the children are looked up once and the preference event
        // at the end of Init is registered only once.
        if (isInit)
        {
            return;
        }
        isInit = true;

        Transform thisTransform = this.transform;

        leftButtonTable = thisTransform.FindChild("PagingBtn/Table").GetComponent<UIGrid>();
        //左按钮
        GameObject btnN01_Dark = leftButtonTable.transform.FindChild("BtnN01_Dark").gameObject;
        GameObject btnN02_Dark = leftButtonTable.transform.FindChild("BtnN02_Dark").gameObject;
        GameObject btnN03_Dark = leftButtonTable.transform.FindChild("BtnN03_Dark").gameObject;
        GameObject btnN04_Dark = leftButtonTable.transform.FindChild("BtnN04_Dark").gameObject;
        
        UIEventListener.Get(thisTransform.FindChild("UIWelfare_MainBG/BtnClose").gameObject).onClick = CloseView;

        UIEventListener.Get(thisTransform.FindChild("UIWelfare_MainBG/UIShelter").gameObject).onClick = ClickNull;

        // BtnN01_Dark is hidden here and again in both branches below, so it never takes part in
        // the menu.
        thisTransform.Find("PagingBtn/Table/BtnN01_Dark").gameObject.SetActive(false);

        #region Need Mira modify
        // BtnTe01_Dark is the activity-button template: it is hidden now, then reused as the first
        // activity button and cloned for the rest in SetLeftButtonList.
        leftButtonPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerButton>(thisTransform.FindChild("PagingBtn/Table/BtnTe01_Dark").gameObject);
        if (leftButtonPrefab.gameObject.activeSelf)
            leftButtonPrefab.gameObject.SetActive(false);

        // 右侧内容
        if (Singleton<MiracleHero>.Instance.isAppleTest && btnN02_Dark != null)
        {
            btnN02_Dark.SetActive(false);
            btnN04_Dark.SetActive(false);

            btnN03_Dark.SetActive(false);
            btnN01_Dark.SetActive(false);
        }
        else
        {
            // 那两个
            btnN02_Dark.SetActive(true);
            btnN04_Dark.SetActive(true);

            btnN03_Dark.SetActive(true);
            btnN01_Dark.SetActive(false);
        }

        #endregion

        //每日礼包
        for (int i = 0; i < leftButtonTable.transform.childCount; i++)
        {
            Transform childTransform = leftButtonTable.transform.GetChild(i);
            if (childTransform.gameObject.activeSelf)
            {
                MiracleUIPreferenceMenuBtn menuBtn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPreferenceMenuBtn>(childTransform.gameObject);
                menuBtn.Init(this);
                menuBtn.SetCornerSprite();
                if (index == 0)
                {
                    firstMenuBtn = menuBtn;
                    index++;
                }
            }
        }

        //月卡
        _miracleMonthCard = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleMonthCard>(thisTransform.FindChild("UIRechargeCard").gameObject);
        // Each fixed tab is tied to its panel here; AddMenuDic keeps only the first mapping for a
        // button.
        AddMenuDic(thisTransform.Find("PagingBtn/Table/BtnN02_Dark").GetComponent<MiracleUIPreferenceMenuBtn>(), _miracleMonthCard);

        //特权
        _miraclePrivilegeCard = Singleton<ToolHelper>.Instance.GetComponentNeed<MiraclePrivilegeCard>(thisTransform.FindChild("UISupreme").gameObject);
        AddMenuDic(thisTransform.Find("PagingBtn/Table/BtnN04_Dark").GetComponent<MiracleUIPreferenceMenuBtn>(), _miraclePrivilegeCard);


        // 每月基金
        m_rechargeGift = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleRechargeGift>(thisTransform.FindChild("UIGrowthFund").gameObject);
        AddMenuDic(thisTransform.Find("PagingBtn/Table/BtnN03_Dark").GetComponent<MiracleUIPreferenceMenuBtn>(), m_rechargeGift);

        //开服冲宝
        rightServerRechargeRewardPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerRechargeReward>(thisTransform.FindChild("UINeuServerRechargeReward").gameObject);
        // Both activity panels start hidden; ShowSelectView or ShowContent activates them.
        if (rightServerRechargeRewardPrefab.gameObject.activeSelf)
            rightServerRechargeRewardPrefab.gameObject.SetActive(false);

        rightDailyPrefab = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleWelfareNeuServerChargeDaily>(thisTransform.FindChild("UINeuServerChargeDaly").gameObject);
        if (rightDailyPrefab.gameObject.activeSelf)
            rightDailyPrefab.gameObject.SetActive(false);

        // Runs after the three fixed mappings exist, so their red points match the current state
        // when the panel is first built.
        SetAllMenuBtnTips();

        // Removed only in OnDestroy, not OnDisable, so the handler also runs while the panel is
        // hidden.
        MiracleEventCenter.Instance.Register<MiracleUIPerferenceEvt>(OnPreferenceRedPointEvent);
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="flag"></param>
    public void ShowDefault(uint flag)
    {
        Init();
        // The flag is kept for UpdateShow and is passed to each activity button in
        // SetLeftButtonList.
        this.m_flag = flag;
        uint firstId = Singleton<MiracleWelfareNeuServerData>.Instance.GetFirstId(this.m_flag);
        // When GetFirstId returns 0, no list is built and buttons from earlier calls stay as they
        // were.
        if (firstId > 0)
        {
            List<ActivityComment> list = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityCommentList(flag);
            SetLeftButtonList(list);
        }
        // A fixed tab is the default. Without one, the first activity button is clicked, toggled
        // and given its highlight.
        if (firstMenuBtn != null)
        {
            firstMenuBtn.OnClick();
        }
        else
        {
            if (leftButtonList.Count > 0)
            {
                leftButtonList[0].OnClickItem(null);
                leftButtonList[0].SetToggle(true);

                MiracleUIPreferenceMenuBtn menuBtn = leftButtonList[0].GetComponent<MiracleUIPreferenceMenuBtn>();
                menuBtn.BtnNum01_Bright.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 刷新显示
    /// </summary>
    public void UpdateShow()
    {
        Init();
        if (currentWelfare != null && currActivityComment != null)
        {
            // The current activity is shown again with false, while ShowSelectView passes true for
            // a fresh selection.
            currentWelfare.Show(currActivityComment, false);
        }
        List<ActivityComment> list = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityCommentList(this.m_flag);
        // Passing false leaves the current toggle states alone while names, ids and visibility are
        // refreshed.
        SetLeftButtonList(list, false);
    }


    public void OnPreferenceRedPointEvent(System.Object obj, MiracleUIPerferenceEvt evt)
    {
        DebugUtil.Log("此函数回调处理优惠界面左侧页签红点状态,如果不想在此处处理可自写函数");

        bool isActive = false;
        // Values are compared by reference to the stored panels; entries mapped to activity panels
        // match none and are left as they are. Under isAppleTest no tip is changed.
        foreach (KeyValuePair<MiracleUIPreferenceMenuBtn, MonoBehaviour> keyValuePair in menuBtnDic)
        {
            if (keyValuePair.Value == _miracleUIDailyGift)
            {
                //这里处理每日礼包事件
            }
            else if (keyValuePair.Value == _miraclePrivilegeCard)
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.IsHeroPrivilegeCardCanBuy(); //是否可购买
                    keyValuePair.Key.ShowTips(isActive);
                }
            }
            else if (keyValuePair.Value == _miracleMonthCard)
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.IsHeroCanReceiveMonthCard();//是否可领取
                    keyValuePair.Key.ShowTips(isActive);
                }
            }
            else if (keyValuePair.Value == m_rechargeGift)
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.isHaveRechargeGift(); //是否有未领取
                    keyValuePair.Key.ShowTips(isActive);
                }
            }
        }
    }
    /// <summary>
    /// 选择活动
    /// </summary>
    /// <param name="id"></param>
    public void ShowSelectView(uint id)
    {
        // currentId is set before the null check, so an id with no activity is still remembered
        // and SelectItemCall ignores a repeat click on it.
        currentId = id;
        ActivityComment activityComment = Singleton<MiracleWelfareNeuServerData>.Instance.GetActivityComment(id);
        if (activityComment == null)
        {
            return;
        }
        currActivityComment = activityComment;
        // The previous panel is hidden first, so this path leaves at most one activity panel
        // visible.
        if (currentWelfare != null)
        {
            currentWelfare.SetSelfActive(false);
            currentWelfare = null;
        }
        // Only these two templates have a panel; any other template leaves currentWelfare null and
        // nothing is shown.
        switch (activityComment.actTemplate)
        {
            case (uint)enumActTemplate.EAT_Recharge:
                currentWelfare = rightServerRechargeRewardPrefab;
                break;
            case (uint)enumActTemplate.EAT_RechargeForZero:
                currentWelfare = rightDailyPrefab;
                break;
        }
        if (currentWelfare != null)
        {
            // Each time an activity is shown this way, it is also marked as clicked in
            // MiracleWelfareNeuServerData.
            currentWelfare.Init();
            Singleton<MiracleWelfareNeuServerData>.Instance.SetActivityClicked(id);
            currentWelfare.Show(activityComment, true);
            currentWelfare.SetSelfActive(true);
        }
    }

    /// <summary>
    /// 设置左按钮列表
    /// </summary>
    /// <param name="dataList"></param>
    public void SetLeftButtonList(List<ActivityComment> dataList, bool bSelectToggle = true)
    {
        Init();
        // Buttons only grow. For example, 1 existing button and 3 data entries start i at 1 and
        // create two clones; a later call with 2 entries hides the third.
        int i = leftButtonList.Count;
        int count = dataList.Count;
        for (; i < count; i++)
        {
            MiracleWelfareNeuServerButton item = null;
            // Only when the list is empty is the template itself taken as the first button instead
            // of a clone.
            if (i == 0)
            {
                item = leftButtonPrefab;
            }
            else
            {
                item = UnityEngine.Object.Instantiate(leftButtonPrefab) as MiracleWelfareNeuServerButton;
            }
            // Each button is parented under the grid with zero position and unit scale; Reposition
            // at the end lays them out.
            item.transform.parent = leftButtonTable.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.Init();
            leftButtonList.Add(item);
        }
        int id = 0;
        for (int j = 0, n = leftButtonList.Count; j < n; j++)
        {
            MiracleWelfareNeuServerButton currButton = leftButtonList[j];
            if (j < dataList.Count)
            {
                ActivityComment activityComment = dataList[j];
                string actName = Singleton<ToolHelper>.Instance.ConvertByteToString(activityComment.name);
                currButton.SetName(actName);
                currButton.SetIndexAndId(j, activityComment.id, this.m_flag);
                currButton.SetOnClickCall(this.SelectItemCall);
                // With bSelectToggle, only the first button is toggled on and all others are
                // toggled off.
                if (bSelectToggle)
                {
                    if (j == 0)
                    {
                        currButton.SetToggle(true);
                    }
                    else
                    {
                        currButton.SetToggle(false);
                    }
                }
                currButton.SetPointActive();
                // Name is (100 + template) followed by (10000 + id). For example, template 3 and
                // id 5 give "103" + "10005" = "10310005".
                currButton.gameObject.name = ((uint)(100 + activityComment.actTemplate)).ToString() + (10000 + activityComment.id).ToString();
                leftButtonList[j].gameObject.SetActive(true);

                // The first button keeps its own Id and each later one gets the previous Id plus
                // 1. For example, a first Id of 20 gives 21 and 22. SetCornerSprite looks up that
                // Id.
                MiracleUIPreferenceMenuBtn menuBtn = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPreferenceMenuBtn>(leftButtonList[j].gameObject);
                if (j == 0)
                {
                    id = menuBtn.Id;
                }
                else
                {
                    id = id + 1;
                    menuBtn.Id = id;
                }
                // MiracleUIPreferenceMenuBtn.Init binds only on its first call, but
                // SetCornerSprite runs again with the new Id.
                menuBtn.Init(this);
                menuBtn.SetCornerSprite();
                // AddMenuDic ignores buttons already mapped, so a reused button keeps the panel
                // from its first mapping.
                switch (activityComment.actTemplate)
                {
                    case (uint)enumActTemplate.EAT_Recharge:
                        AddMenuDic(menuBtn, rightServerRechargeRewardPrefab);
                        break;
                    case (uint)enumActTemplate.EAT_RechargeForZero:
                        AddMenuDic(menuBtn, rightDailyPrefab);
                        break;
                }
            }
            else
            {
                // Surplus buttons are hidden, not destroyed, and are reused when the data grows
                // again.
                leftButtonList[j].gameObject.SetActive(false);
            }
        }

        leftButtonTable.Reposition();
    }

    /// <summary>
    /// 设置左按钮选中
    /// </summary>
    /// <param name="index"></param>
    public void SetSetLeftButtonToggle(int index)
    {
        // The button at index is toggled on only if it is active; every other button is toggled
        // off, and each refreshes its point.
        int i = 0;
        int count = leftButtonList.Count;
        for (; i < count; i++)
        {
            MiracleWelfareNeuServerButton currButton = leftButtonList[i];
            if (currButton.gameObject.activeSelf && i == index)
            {
                currButton.SetToggle(true);
            }
            else
            {
                currButton.SetToggle(false);
            }
            currButton.SetPointActive();
        }
    }
    #endregion

    #region CALL

    /// <summary>
    /// 单机条目回调
    /// </summary>
    /// <param name="index"></param>
    /// <param name="id"></param>
    public void SelectItemCall(int index, uint id)
    {
        // The item box is closed first; a click on the activity already shown then stops here.
        ClickNull(null);
        if (currentId == id)
        {
            return;
        }
        this.ShowSelectView(id);
        this.SetSetLeftButtonToggle(index);
    }

    /// <summary>
    /// 关闭按钮回调
    /// </summary>
    /// <param name="go"></param>
    public void CloseView(GameObject go)
    {
        ClickNull(null);
        // The main game UI red point is updated before this panel is closed.
        Singleton<MiracleUIPreferenceMessage>.Instance.SetPreferenceTips();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPreference);
    }

    /// <summary>
    /// 点击到空白区域
    /// </summary>
    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }
    #endregion


    /// <summary>
    /// 添加菜单
    /// </summary>
    public void AddMenuDic(MiracleUIPreferenceMenuBtn btn, MonoBehaviour mono)
    {
        // Duplicate buttons are ignored, so the first mapping wins.
        if (menuBtnDic.ContainsKey(btn))
            return;
        menuBtnDic.Add(btn, mono);
    }
    /// <summary>
    /// 设置菜单红点
    /// </summary>
    /// <returns></returns>
    public bool SetMenuBtnTips(MiracleUIPreferenceMenuBtn btn)
    {
        // Returns whether the tip is on. The type match is exact, so subclasses fall through like
        // unmapped types: isActive stays false and the tip is hidden at the end.
        if (btn == null) return false;
        bool isActive = false;
        if (menuBtnDic.ContainsKey(btn))
        {
            MonoBehaviour mono = menuBtnDic[btn];
            if (mono == null)
            {
                return false;
            }
            // The daily-gift branch leaves isActive false.
            if (mono.GetType() == typeof(MiracleUIDailyGift))
            {
                //这里处理每日礼包事件
            }
            else if (mono.GetType() == typeof(MiracleMonthCard))
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.IsHeroCanReceiveMonthCard();
                    btn.ShowTips(isActive);
                }
                else
                {
                    // Under isAppleTest btn is nulled only locally, so the final block skips the
                    // tip and false is returned.
                    btn = null;
                }

            }
            else if (mono.GetType() == typeof(MiracleRechargeGift))
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.isHaveRechargeGift();
                    btn.ShowTips(isActive);
                }
                else
                {
                    btn = null;
                }

            }
            else if (mono.GetType() == typeof(MiraclePrivilegeCard))
            {
                if (!Singleton<MiracleHero>.Instance.isAppleTest)
                {
                    isActive = Singleton<ToolHelper>.Instance.IsHeroPrivilegeCardCanBuy();
                    btn.ShowTips(isActive);
                }
                else
                {
                    btn = null;
                }

            }

            if (btn != null)
            {
                // Unity's object bool check skips a button whose Tips object is missing or
                // destroyed.
                if (btn.Tips)
                    btn.Tips.SetActive(isActive);
            }
        }
        return isActive;
    }
    /// <summary>
    /// 设置所有红点状态
    /// </summary>
    public bool SetAllMenuBtnTips()
    {
        // Every entry is updated, with no early exit, and the result is their OR. For example,
        // false, true, false returns true.
        bool isActive = false;
        foreach (var k in menuBtnDic)
        {
            MiracleUIPreferenceMenuBtn btn = k.Key;
            if (btn == null)
            {
                continue;
            }
            bool isActive2 = SetMenuBtnTips(btn);
            if (isActive2)
            {
                isActive = isActive2;
            }
        }
        return isActive;
    }

    public void ShowContent(MiracleUIPreferenceMenuBtn btn)
    {
        // A button with no mapping does nothing.
        if (menuBtnDic.ContainsKey(btn))
        {
            MonoBehaviour mono = menuBtnDic[btn];
            if (mono == null)
            {
                return;
            }

            // Clicking the tab already shown skips the swap; a different one hides _curShowGo and
            // activates the new panel.
            if (_curShowGo != mono.gameObject)
            {
                //先处理当前小界面
                if (_curShowGo != null)
                    _curShowGo.SetActive(false);

                if (!mono.gameObject.activeSelf)
                    mono.gameObject.SetActive(true);

                _curShowGo = mono.gameObject;
            }

            // Only the daily-gift type runs extra code; the other type branches are empty.
            if (mono.GetType() == typeof(MiracleUIDailyGift))
            {//这里处理每日礼包事件
                _miracleUIDailyGift.Start();
            }
            else if (mono.GetType() == typeof(MiracleMonthCard))
            {//月卡

            }
            else if (mono.GetType() == typeof(MiracleRechargeGift))
            {//奇遇礼包

            }
            else if (mono.GetType() == typeof(MiraclePrivilegeCard))
            {//特权

            }

            // If the item info window exists and is active, it is closed when content changes.
            if (null != MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo) &&
                MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIItemInfo))
            {
                MiracleUIItemBoxInfo info = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
                info.Close(null);
            }
        }
    }

    /// <summary>
    /// 外部GameInfoId控制
    /// </summary>
    /// <param name="id"></param>
    public void OpenPreferenceByInfoID(int id)
    {
        // Ids other than 7 and 8 do nothing; these two click BtnN02_Dark and BtnN04_Dark as if
        // pressed.
        if (id == 7)
        {//会员
            transform.Find("PagingBtn/Table/BtnN02_Dark").GetComponent<MiracleUIPreferenceMenuBtn>().OnClick();
        }
        if (id == 8)
        {//特权
            transform.Find("PagingBtn/Table/BtnN04_Dark").GetComponent<MiracleUIPreferenceMenuBtn>().OnClick();
        }
    }
    /// <summary>
    /// Pairs with the registration at the end of Init.
    /// </summary>
    public void OnDestroy()
    {
        MiracleEventCenter.Instance.Unregister<MiracleUIPerferenceEvt>(OnPreferenceRedPointEvent);
    }
    /// <summary>
    /// Opens the fund tab by clicking BtnN03_Dark.
    /// </summary>
    public void GetRechargeGiftClick()
    {
        transform.Find("PagingBtn/Table/BtnN03_Dark").GetComponent<MiracleUIPreferenceMenuBtn>().OnClick();
    }
}

/// <summary>
/// Init overwrites the public fields from child objects, except Id, which comes from the inspector
/// or from SetLeftButtonList.
/// </summary>
public class MiracleUIPreferenceMenuBtn : MonoBehaviour
{
    public GameObject BtnNum01_Bright;
    public GameObject Tips;
    public UISprite Sprite_Corner;
    public int Id;
    private bool _init;
    private MiracleUIPreference _uiPreference;


    public void Init(MiracleUIPreference uiPreference)
    {
        // Only the first call binds, so the owner and child lookups are fixed after that.
        if (_init)
            return;
        _init = true;
        _uiPreference = uiPreference;
        var trans = transform;
        BtnNum01_Bright = trans.Find("BtnNum01_Bright").gameObject;
        Tips = trans.Find("Sprite").gameObject;
        Sprite_Corner = trans.Find("Sprite_Corner").GetComponent<UISprite>();
    }

    public void OnClick()
    {
        // Clicks do nothing until Init has bound the owner.
        if (_uiPreference == null)
            return;
        if (_uiPreference.CurUIPreferenceMenuBtn != null)
            _uiPreference.CurUIPreferenceMenuBtn.BtnNum01_Bright.SetActive(false);
        BtnNum01_Bright.SetActive(true);
        _uiPreference.CurUIPreferenceMenuBtn = this;
        _uiPreference.ShowContent(this);
    }
    //是否显示红点
    public void ShowTips(bool show)
    {
        Tips.SetActive(show);
    }

    public void SetCornerSprite()
    {
        // The corner sprite shows only when a TagShowInfo entry exists for Id and its view is 2;
        // otherwise it is hidden.
        if (InfoMgr<TagShowInfo>.Instance.InfoDic.ContainsKey(Id)) 
        {
            TagShowInfo info = InfoMgr<TagShowInfo>.Instance.InfoDic[Id];
            if (info.view == 2)
            {
                Sprite_Corner.gameObject.SetActive(true);
                Sprite_Corner.spriteName = info.icon;
            }
            else
            {
                Sprite_Corner.gameObject.SetActive(false);
            }
        }
        else
        {
            Sprite_Corner.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// 优惠活动消息中心
/// </summary>
public class MiracleUIPreferenceMessage : Singleton<MiracleUIPreferenceMessage>
{
    /// <summary>
    /// 优惠活动红点显示
    /// </summary>
    /// <returns></returns>
    public bool IsPreferenceTipsActive()
    {
        //优惠活动提示状态
        bool isPreferenceTipsActive = false;
        //新服冲宝
        isPreferenceTipsActive = isPreferenceTipsActive || Singleton<MiracleWelfareNeuServerData>.Instance.isHaveFirstAct(4) || Singleton<MiracleWelfareNeuServerData>.Instance.IsSomeOneHaveReward(4);
        //特权是否可以购买
        isPreferenceTipsActive = isPreferenceTipsActive || Singleton<ToolHelper>.Instance.IsHeroPrivilegeCardCanBuy();
        //月卡是否可领取
        isPreferenceTipsActive = isPreferenceTipsActive || Singleton<ToolHelper>.Instance.IsHeroCanReceiveMonthCard();
        //基金是否可领取
        isPreferenceTipsActive = isPreferenceTipsActive || Singleton<ToolHelper>.Instance.isHaveRechargeGift();
        // The || chain stops at the first check that is true, so later ToolHelper checks run only
        // while all earlier ones are false.
        return isPreferenceTipsActive;
    }

    /// <summary>
    /// 设置优惠活动红点状态
    /// </summary>
    public void SetPreferenceTips()
    {
        MiracleUIGameUI uiGame = MiracleUIManager.Instance.GetUIRoot<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI);

        // Nothing happens when the game UI or its function bar is not there.
        if (null != uiGame && null != uiGame.m_UIFunction)
        {
            uiGame.m_UIFunction.SetPreferencePointActive(this.IsPreferenceTipsActive());
        }
    }
}
