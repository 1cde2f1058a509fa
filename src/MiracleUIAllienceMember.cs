/*
 * Drives an alliance panel built with NGUI: a sortable member list with a per-member action menu
 * (details, private chat, add friend, kick, change position), a join-application list with its own
 * sorting and join conditions, a caravan help list and a red packet record box. Init finds every
 * child object by path and wires click listeners once; UpdateAllienceByType is the entry point and
 * runs Init on first use. All rows come from lists held by Singleton<MiracleAllienceData>, which
 * the sort code reorders in place. Row views are pooled: existing views are reused by index,
 * missing ones are instantiated from a prefab loaded from an asset bundle, and surplus ones are
 * deactivated. Changes go to the server through SendOperateAllienceMsg, and the currently selected
 * member or applicant decides which one the action buttons act on.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using Proto;

/// <summary>
/// Panel component. Each refresh method rebuilds its rows from the shared alliance data, so those
/// lists must be filled before the refresh is called.
/// </summary>
public class MiracleUIAllienceMember : MonoBehaviour
{
    /// <summary>
    /// Time of the last accepted sort-header click, shared by the member and application headers. A
    /// click on either list within 0.5 seconds of the previous one is ignored.
    /// </summary>
    private float lastClickTime;
    //------------主楼------------
    private GameObject allienceMemberObj;
    private GameObject memberObj;
    private UITable memberGrid;
    private GameObject memberPrefab;
    [HideInInspector]
    public List<MiracleUIAllienceMemberItem> AllienceMemberList = new List<MiracleUIAllienceMemberItem>();
    /// <summary>
    /// Set from the trailing digit of the header name (TitleNode2..TitleNode8). The default 4 makes
    /// the first refresh sort by position.
    /// </summary>
    private int memberSortItemType = 4;   //点击了那一个排序按钮
    /// <summary>
    /// Flipped on every header click before sorting. The first refresh therefore sorts by position
    /// descending, and the first header click sorts its column ascending.
    /// </summary>
    private bool memberSortItemHighToLow = true;  //高到低或者低到高
    //入盟条件
    private UILabel applyLvLab;
    private GameObject applyWithNoConditionObj;
    //下方操作菜单
    private GameObject changeOwnerBtn;
    private GameObject leaveAllienceBtn;

    //更改入盟条件
    int limitLv = Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit;
    /// <summary>
    /// Realtime of the last join-condition toggle request. Used for a 2 second throttle.
    /// </summary>
    private float LastChangeConditionTime;
    /// <summary>
    /// Keypad created on first use by OpenNumberKeyBoard. It is parented outside this panel, so
    /// OnClickClose hides it explicitly.
    /// </summary>
    MiraclePressKeyGetValue getKeyValue;
    
    public UISprite selectBgSpr;  //选中遮罩背景
    /// <summary>
    /// Member the action menu acts on. Cleared whenever SubInitItemList resets the list position.
    /// </summary>
    private Proto.GuildMemberInfo SelectMember;  //当前选中成员按钮
    //选中玩家下方菜单操作
    private UILabel onLineMemberCountLab;
    /// <summary>
    /// Arrow/marker child of the header clicked last. It is hidden before the next header's marker
    /// is shown, so only one marker is visible at a time.
    /// </summary>
    private GameObject memberLastSelectSortObj;  //当前选中排序标记
    private Transform haveApplyMemberTipsObj;

    //------------审批列表------------
    private GameObject applyListObj;
    private UITable applyGrid;
    private GameObject applyPrefab;
    /// <summary>
    /// View pool for applicant rows, managed the same way as AllienceMemberList.
    /// </summary>
    private List<MiracleUIAllienceApplyItem> AllienceApplyList = new List<MiracleUIAllienceApplyItem>();
    /// <summary>
    /// Default 2 makes the application list sort by level until a header is clicked.
    /// </summary>
    private int applySortItemType = 2;   //点击了那一个排序按钮
    private bool applySortItemHighToLow = true;  //高到低或者低到高
    public UISprite applySelectBgSpr;  //选中遮罩背景
    private GameObject applyOperateObj;
    /// <summary>
    /// Applicant the application menu acts on. Set only by OnClickSelectAllienceApply.
    /// </summary>
    private Proto.GuildRequestJoinInfo SelectApplyMember;  //当前选中申请成员按钮

    //------------成员选中之后的操作------------
    private GameObject memberOperateObj;
    private GameObject changePosBtn;
    private GameObject kickOutBtn;
    private GameObject changePosObj;

    //------------踢人输入理由------------
    private GameObject fireMemberObj;
    private UIInput fireMemberInputLab;
    private string fireMsg;
    //------------更改职位权限------------
    private MiracleUIAlliencePositionControl posControl;
    private bool isMemberMenu = true;

    /// <summary>
    /// Position option buttons keyed 1, 2 and 3, matching the child names under BtnHoldAPost/UI_BG.
    /// OnClickOpenChangeAlliencePos shows or hides each one by this key.
    /// </summary>
    private Dictionary<int, GameObject> chengPosBtnList = new Dictionary<int, GameObject>();

    //------------请求援助------------
    private GameObject allienceCaravanObj;
    private UIGrid caravanGrid;
    private GameObject caravanPrefab;
    private UILabel allienceCaravanPlayerLab;
    private List<MiracleUIAllenceCaravanHelpItem> AllienceCaravanList = new List<MiracleUIAllenceCaravanHelpItem>();
    //已经初始化过了
    bool haveInit = false;
    Transform haveRedPacketTipsObj;

    //------------红包记录页面------------
    private GameObject m_RedPacketBoxObj = null;
    private GameObject m_TipsRechargeTipsObj = null;
    private UIGrid m_RedPacktItemTrans = null;
    private GameObject m_RedPacktItemPrefab = null;
    private UIGrid m_RedPacktRecordTrans = null;
    private GameObject m_RedPacktRecordPrefab = null;
    /// <summary>
    /// Pool of red packet views. Matched by itemUid in the per-packet update overloads.
    /// </summary>
    public List<MiracleUIAllenceRedPacketItem> RedPacketList = new List<MiracleUIAllenceRedPacketItem>();
    /// <summary>
    /// Pool of red packet record views. Matched by recordUid in UpdateRedPacketRecordItem.
    /// </summary>
    public List<MiracleUIAllenceRedPacketRecrodItem> RedPacketRecordList = new List<MiracleUIAllenceRedPacketRecrodItem>();
    public MiracleUIAllenceRedPacketControl redPacketControl = null;
    /// <summary>
    /// Member row whose tween was attached to the action menu last. SetlastSelectTagBtn plays this
    /// tween when the menu is closed or moved.
    /// </summary>
    MiracleUIAllienceMemberItem lastSelectMemberTagBtn;
    /// <summary>
    /// Applicant row counterpart of lastSelectMemberTagBtn, handled by SetlastSelectApplyTagBtn.
    /// </summary>
    MiracleUIAllienceApplyItem lastSelectApplyTagBtn;

    /// <summary>
    /// Resolves every child by hierarchy path and registers all click handlers. A missing path
    /// throws on .gameObject or GetComponent, so the prefab layout must match these strings. It
    /// sets haveInit first and does not reset data, so calling it again only re-registers the same
    /// handlers.
    /// </summary>
    public void Init()
    {
        haveInit = true;
        Transform rep = this.transform;
        allienceMemberObj = rep.Find("MemberList").gameObject;
        // The member page is a MemberList child nested inside the outer MemberList node; later
        // member-page paths are relative to this inner node.
        memberObj = allienceMemberObj.transform.Find("MemberList").gameObject;

        memberGrid = allienceMemberObj.transform.Find("MemberList/ListDetails/Grid").GetComponent<UITable>();

        posControl = allienceMemberObj.transform.Find("MemberList/CheckAuthority").GetComponent<MiracleUIAlliencePositionControl>();
        onLineMemberCountLab = allienceMemberObj.transform.Find("MemberList/Operation/Label_Online/Label_OnlineNumber").GetComponent<UILabel>();
        // These three operation buttons share one handler, which tells them apart by GameObject
        // name. Renaming them in the prefab changes which branch runs.
        UIEventListener.Get(memberObj.transform.Find("Operation/Btn_AllianceList").gameObject).onClick = OnClickOperateInfo;  //操作菜单权限点击
        UIEventListener.Get(memberObj.transform.Find("Operation/Btn_ApplicationList").gameObject).onClick = OnClickOperateInfo;  //申请列表点击
        UIEventListener.Get(memberObj.transform.Find("Operation/Btn_RedPacket").gameObject).onClick = OnClickOperateInfo;   //发红包列表点击
        haveApplyMemberTipsObj = memberObj.transform.Find("Operation/Btn_ApplicationList/Sprite");  //是否有申请加入红点
        haveRedPacketTipsObj = memberObj.transform.Find("Operation/Btn_RedPacket/Sprite");  //是否有红包按钮
        // Wires headers TitleNode2 through TitleNode8, seven in all. Their last character is
        // parsed into memberSortItemType, so a header name must end in a single digit.
        for (int i = 2; i < 9; i++)
        {
            //始终有效   把图片挑出来
            UIEventListener.Get(memberObj.transform.Find("ListTitle/TitleNode" + i).gameObject).onClick = OnClickSortMemberItem;   //排序方式
        }
         changeOwnerBtn = memberObj.transform.Find("Operation/Btn_Btn_Transfer").gameObject;  //移交战盟
         UIEventListener.Get(changeOwnerBtn).onClick = OnClickTransferOwner;
         leaveAllienceBtn = memberObj.transform.Find("Operation/Btn_AllianceLeave").gameObject;  //解散解除按钮
         UIEventListener.Get(leaveAllienceBtn).onClick = OnClickAbandomAllience;

        //----------获取申请列表-------------
        applyListObj = allienceMemberObj.transform.Find("ApplicationList").gameObject;

        applyGrid = applyListObj.transform.Find("ListDetails/Grid").GetComponent<UITable>();
        UIEventListener.Get(applyListObj.transform.Find("Btn_ComeBack").gameObject).onClick = OnClickMemberBack;
        UIEventListener.Get(applyListObj.transform.Find("Btn_ApplicationList").gameObject).onClick = OnClickMemberClear;
        //审批列表都在grid下获取一下操作菜单
        if (null == applyOperateObj)
        {
            // The applicant action menu starts as a child of the applicant grid, and
            // ShowApplyObj(false) reparents it back there.
            applyOperateObj = applyListObj.transform.Find("ListDetails/Grid/UI_DetailsBG").gameObject;
        }
        UIEventListener.Get(applyOperateObj.transform.Find("BtnDetails").gameObject).onClick = OnClickOpenSelectApply;  //查询申请玩家资料
        UIEventListener.Get(applyOperateObj.transform.Find("BtnPrivateChat").gameObject).onClick = OnClickOpenSelectApply;  //跳转到私聊
        UIEventListener.Get(applyOperateObj.transform.Find("BtnAddFriends").gameObject).onClick = OnClickOpenSelectApply;  //跳转到申请好友
        // Wires application headers TitleNode2..TitleNode4, matching sort cases 2, 3 and 4 in
        // UpdateAllienceApplyInfo.
        for (int i = 2; i < 5; i++)
        {
            //始终有效   把图片挑出来
            UIEventListener.Get(applyListObj.transform.Find("ListTitle/TitleNode" + i).gameObject).onClick = OnClickSortApplyItem;   //排序方式
        }
        applyLvLab = applyListObj.transform.Find("LVLimitNode/UI_NumFrame/Label").GetComponent<UILabel>();
        applyWithNoConditionObj = applyListObj.transform.Find("AutomaticallAcceptNode/Btn_AutomaticallBg/Sprite_AutomaticallSwitch").gameObject;
        // The click goes on the label's parent frame, not the label, so taps anywhere on the frame
        // open the keypad.
        UIEventListener.Get(applyLvLab.transform.parent.gameObject).onClick = OpenNumberKeyBoard;  //人物点击修改等级
        UIEventListener.Get(applyListObj.transform.Find("AutomaticallAcceptNode/Btn_AutomaticallBg").gameObject).onClick = OnClickChangeApplyConditon;  //点击修改入盟条件
        //---------获取成员列表-------------
        if (null == memberOperateObj)
        {
            // The member action menu starts as a child of the member grid, and
            // ShowMemberObj(false) reparents it back there.
            memberOperateObj = memberObj.transform.Find("ListDetails/Grid/UI_DetailsBG").gameObject;
        }
        UIEventListener.Get(memberOperateObj.transform.Find("BtnDetails").gameObject).onClick = OnClickOpenSelectMember;  //查询战盟玩家资料
        UIEventListener.Get(memberOperateObj.transform.Find("BtnPrivateChat").gameObject).onClick = OnClickOpenSelectMember;  //跳转到私聊
        UIEventListener.Get(memberOperateObj.transform.Find("BtnAddFriends").gameObject).onClick = OnClickOpenSelectMember;  //跳转到申请好友
        kickOutBtn = memberOperateObj.transform.Find("BtnRemove").gameObject;
        UIEventListener.Get(kickOutBtn).onClick = OnClickOpenSelectMember;  //踢出这个战盟

        changePosObj = memberOperateObj.transform.Find("BtnHoldAPost/UI_BG").gameObject;
        changePosBtn = memberOperateObj.transform.Find("BtnHoldAPost/OCC").gameObject;
        UIEventListener.Get(changePosBtn).onClick = OnClickOpenChangeAlliencePos;  //修改战盟职位
        // Clicking the background of the position chooser goes to the same handler. That handler
        // closes the chooser for any object not named OCC.
        UIEventListener.Get(changePosObj).onClick = OnClickOpenChangeAlliencePos;  //关闭职位选择
        UIEventListener.Get(memberOperateObj.transform.Find("BtnHoldAPost/UI_BG").gameObject).onClick = OnClickOpenChangeAlliencePos;  //关闭职位选择
        chengPosBtnList.Clear();
        // Keys 1..3 must exist as children of BtnHoldAPost/UI_BG; Dictionary.Add would throw on a
        // repeated key, which is why the dictionary is cleared first.
        for (int i = 1; i < 4; i++)
        {
            GameObject changePos = memberOperateObj.transform.Find("BtnHoldAPost/UI_BG/" + i).gameObject;
            chengPosBtnList.Add(i, changePos);
            UIEventListener.Get(changePos).onClick = OnClickChangeAlliencePosition;  //修改战盟职位
        }
        // The position chooser starts hidden and is only opened through the OCC button.
        changePosObj.SetActive(false);
        //---------踢出玩家面板--------------
        fireMemberObj = rep.Find("RemoveNotice").gameObject;
        fireMemberInputLab = fireMemberObj.transform.Find("RemoveNode/UI_Reason_Frame/Label_Reason").GetComponent<UIInput>();
        // Every edit of the kick reason is passed through the shield-word filter, so the field
        // never keeps a blocked word while typing.
        fireMemberInputLab.onChange.Add(new EventDelegate(ChangeFireLabMessage));
        UIEventListener.Get(fireMemberObj.transform.Find("RemoveNode/UI_Btn_OK").gameObject).onClick = OnClickSendFireNotice;  //踢出战盟确认
        UIEventListener.Get(fireMemberObj.transform.Find("RemoveNode/UI_Btn_Cancel").gameObject).onClick = OnClickOpenFireMenu;  //踢出战盟取消
        UIEventListener.Get(fireMemberObj.transform.Find("RemoveBG/UI_Btn_Close").gameObject).onClick = OnClickOpenFireMenu;  //踢出战盟理由面板关闭
        // The kick-reason dialog starts hidden; OnClickOpenFireMenu with the BtnRemove object
        // opens it.
        fireMemberObj.SetActive(false);
        //-------------援助------------
        allienceCaravanObj = rep.Find("UIAllianceSeekHelp").gameObject;
        allienceCaravanPlayerLab = rep.Find("UIAllianceSeekHelp/SeekHelpBG/BG1/Label_SeekHelpName").GetComponent<UILabel>();
        caravanGrid = rep.Find("UIAllianceSeekHelp/SeekHelpContent/SeekHelpList/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(rep.Find("UIAllianceSeekHelp/SeekHelpContent/Btn_Close").gameObject).onClick = OnClickHidneOtherHelp;
        UIEventListener.Get(rep.Find("UIAllianceSeekHelp/SeekHelpBG/UI_Shelter").gameObject).onClick = OnClickCloseItemBox;
        // Called after the caravan fields are resolved, because ShowOtherHelpMenu reads
        // allienceCaravanObj even when hiding.
        ShowOtherHelpMenu(false);

        //------------红包页面------------
        m_RedPacketBoxObj = rep.Find("UIAllianceLaiseeRecord").gameObject;
        m_TipsRechargeTipsObj = rep.Find("UIAllianceLaiseeRecord/Left/BG01/NoneLaisee").gameObject;
        m_RedPacktItemTrans = rep.transform.Find("UIAllianceLaiseeRecord/Left/BG01/SentLaisee/Grid").GetComponent<UIGrid>();
        m_RedPacktRecordTrans = rep.transform.Find("UIAllianceLaiseeRecord/Right/BG/LaiseeRecordList/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(rep.transform.Find("UIAllianceLaiseeRecord/MainBG/BtnClose").gameObject).onClick = OnCLickCloseRedPacketBox;
        UIEventListener.Get(rep.transform.Find("UIAllianceLaiseeRecord/Left/BG01/NoneLaisee/Btn_Go").gameObject).onClick = OnClickGoToCharge;
        // The red packet control sits inside the record box and is hidden together with it in
        // OnCLickCloseRedPacketBox.
        redPacketControl = rep.Find("UIAllianceLaiseeRecord/RedPacket").GetComponent<MiracleUIAllenceRedPacketControl>();
    }

    /// <summary>
    /// Clears the shared alliance data before closing, so any later refresh starts from empty lists
    /// until new data arrives.
    /// </summary>
    public void OnClickClose()
    {
        Singleton<MiracleAllienceData>.Instance.ClearData();
        //不管什么属性关闭时抛出按钮消失
        if (null != getKeyValue)
        {
            getKeyValue.gameObject.SetActive(false);
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Member);
    }

    //是否显示战盟权限
    public void UpdatePowerState()
    {
        //转让按钮  非会长或者会长只有一人为解散战盟,其余为转让战盟
        leaveAllienceBtn.SetActive(!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsOwner || Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsOwner && Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count == 1);
        // Always the opposite of leaveAllienceBtn, so exactly one of the two buttons is on.
        changeOwnerBtn.SetActive(!leaveAllienceBtn.activeInHierarchy);
    }

    //点击修改入盟无需问询  从无柱子换到有柱子的选项和按钮
    public void OnClickChangeApplyConditon(GameObject go)
    {
        // Uses realtimeSinceStartup, so the 2 second throttle is unaffected by Time.timeScale. A
        // second click within 2 seconds shows text 5510 and sends nothing.
        if (Time.realtimeSinceStartup - LastChangeConditionTime < 2)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510), true);
            return;
        }
        LastChangeConditionTime = Time.realtimeSinceStartup;
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canChangeLimitType)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5076), true);
            return;
        }
        //0为无需问询    需要问询还没有红色高亮
        bool t = !Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition;
        //点击增减入盟条件  策划要求默认是无需问询 但是现在服务器没有默认只能客户端做点击来控制是否需要问询
        Singleton<MiracleAllienceData>.Instance.SendSetApplyLvMsg(t, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.limitLevel);   //如果是需要问询那么就知道是按下去改变了类型
    }

    //刷入盟条件
    public void UpdateCondition()
    {
        // Pulls the stored limit into limitLv, so any keypad value that was not sent is discarded.
        limitLv = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.limitLevel;
        // The switch sprite is on when no condition is needed.
        applyWithNoConditionObj.SetActive(!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition);
        UpdateLimitLab();
    }

    /// <summary>
    /// 点击战盟解散按钮
    /// </summary>
    public void OnClickAbandomAllience(GameObject go)
    {
        // An owner may only dismiss when the member list holds one entry. With more members, text
        // 5213 is shown and no confirmation opens. Owners and normal members both confirm through
        // ConfirmAbandom.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.IsOwner)
        {
            //会长成员数量大于1
            if (Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count > 1)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5213), true);
                return;
            }
            //确认战盟什么
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(5575);
                box.ShowBox(content, ConfirmAbandom);
            });
        }
        else
        {
            //确认战盟什么  普通用户退出
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                // The cooldown value is shown divided by 3600, e.g. 86400 becomes 24.
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(5319, (Singleton<MiracleAllienceData>.Instance.CreateAllienceCDTime / 3600).ToString());
                box.ShowBox(content, ConfirmAbandom);
            });
        }
    }

    //操作确认什么
    private void ConfirmAbandom()
    {
        DebugUtil.Log(" ConfirmAbandom  ");
        // One operation type covers both leaving and dismissing; the server decides which from the
        // sender's role.
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_leaveOrDismiss, "", 1, 0);
    }

    private void ConfirmTransferOwner()
    {
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_giveUpMaster, "", 1, 0);
    }

    //转让长盟
    public void OnClickTransferOwner(GameObject go)
    {
        // Shows the confirmation only when CanAbandomLeader allows it; otherwise text 5224 is
        // shown.
        if (Singleton<MiracleAllienceData>.Instance.CanAbandomLeader())
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(877);
                box.ShowBox(content, ConfirmTransferOwner);
            });
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5224), true);
        }
    }

    //更改等级
    private void OpenNumberKeyBoard(GameObject go)
    {
        // The keypad opens only if the role may change the level limit and the alliance currently
        // needs a condition; otherwise the click does nothing.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canChangeLimitLevel && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.NeedCondition)
        {
            if (null == getKeyValue)
            {
                // Loads and builds the keypad once; later clicks reuse it through Init. The keypad
                // is parented to this panel's parent at depth 15, so it draws above the panel.
                MiracleResourceManager.Instance.LoadUIAssetBundle("UINumKeyBoard", MiracleEnumType.TargetType.MIRACLEMANAGER, typeof(GameObject), (asset) =>
                {
                    GameObject gohh = (GameObject)asset;
                    GameObject go1 = (GameObject)Instantiate(gohh);
                    go1.name = "KeyBoard";
                    go1.transform.parent = transform.parent.transform;
                    go1.transform.localScale = Vector3.one;
                    go1.transform.localPosition = Vector3.zero;

                    getKeyValue = Singleton<ToolHelper>.Instance.AddComponent<MiraclePressKeyGetValue>(go1);
                    go1.GetComponent<UIPanel>().depth = 15;
                    // Accepts values from 1 to JoinAllienceMaxLv. GetKeyPressValue receives each
                    // number as it is typed, and GetKeyPressValueFinish runs when entry ends.
                    getKeyValue.Init(1, Singleton<MiracleAllienceData>.Instance.JoinAllienceMaxLv, GetKeyPressValue, GetKeyPressValueFinish);
                });
            }
            else
            {
                getKeyValue.Init(1, Singleton<MiracleAllienceData>.Instance.JoinAllienceMaxLv, GetKeyPressValue, GetKeyPressValueFinish);
            }
        }
    }

    //按下数字显示出来
    private void GetKeyPressValue(int number)
    {
        // Only previews the number in the label; nothing is sent until GetKeyPressValueFinish.
        limitLv = number;
        UpdateLimitLab();
    }

    public void UpdateLimitLab()
    {
        // The label shows the level through GetCurLvlShowName instead of the raw number.
        applyLvLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(limitLv);
    }

    //按下数字结束
    public void GetKeyPressValueFinish()
    {
        // Raises values under the minimum join level. Example: with a minimum of 30, an entry of
        // 10 becomes 30 and the label is redrawn.
        if (limitLv < Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit)
        {
            limitLv = Singleton<MiracleAllienceData>.Instance.JoinAllienceLvLimit;
            UpdateLimitLab();
        }
        // Sends only when the value differs from the alliance's stored limitLevel. Re-entering the
        // current value is a no-op.
        if (limitLv != Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.limitLevel)
        {
            Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_doConditionLimit, "", (ulong)limitLv, 0);
        }
    }

    /// <summary>
    /// UI更新入口 Member入口
    /// </summary>
    public void UpdateAllienceByType(bool needResetPos = true)
    {
        // Runs Init lazily on the first refresh. It then shows the member page over the
        // application page, rebuilds the rows, and updates the owner buttons and red dots, in that
        // order.
        if (!haveInit)
        {
            Init();
        }
        ControlShowMemberList(true);
        ControlShowApplyList(false);
        UpdateAllienceMemberInfo(needResetPos);
        UpdatePowerState();
        UpdateApplyTips();
    }

    //开或者关菜单
    public void OnClickOpenFireMenu(GameObject go)
    {
        bool isShow = true;
        // A null argument or the Cancel/Close buttons hide the kick dialog; any other object (the
        // BtnRemove button) shows it.
        if (null == go || go.name.Equals("UI_Btn_Cancel") || go.name.Equals("UI_Btn_Close"))
        {
            isShow = false;
        }
        fireMemberObj.SetActive(isShow);
    }

    //发送踢出去的信息
    public void OnClickSendFireNotice(GameObject go)
    {
        //清空踢出理由 有理由只能是原因 并跳转
        fireMsg = fireMemberInputLab.value;
        // Cuts the reason to kickOutLabCount characters. Example: with a limit of 20, a
        // 35-character reason keeps its first 20.
        fireMsg = fireMsg.Length > Singleton<MiracleAllienceData>.Instance.kickOutLabCount ? fireMsg.Substring(0,Singleton<MiracleAllienceData>.Instance.kickOutLabCount) : fireMsg;
        // If the reason still holds a shielded word, text 90000130 is shown and no kick is sent.
        if (Singleton<ToolHelper>.Instance.HasShieldWordText(fireMsg, true))
        {
            DebugUtil.Log("屏蔽字不通过");
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130), true);
            return;
        }
        // The flag is set before the request is sent, so the data side can tell a kick apart from
        // other membership changes.
        Singleton<MiracleAllienceData>.Instance.IsKickMemberOut = true;
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_kickOut, fireMsg, 1, SelectMember.roleId);
        // Passing null closes the dialog.
        OnClickOpenFireMenu(null);
    }

    private void ChangeFireLabMessage()
    {
        // Rewrites the input with shielded words replaced. This runs from the input's onChange
        // registered in Init.
        fireMemberInputLab.value = Singleton<ToolHelper>.Instance.ShieldWordText(fireMemberInputLab.value, true);
    }

    /// <summary>
    /// Header click on the member list. It applies the 0.5 second throttle shared with the
    /// application headers.
    /// </summary>
    public void OnClickSortMemberItem(GameObject go)
    {
        //改变当前选择模式
        if (Time.realtimeSinceStartup - lastClickTime < 0.5f)
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        // Takes the last character of the header name, e.g. TitleNode6 gives 6 (contribution). A
        // non-digit last character makes int.Parse throw.
        int memberItemtype = int.Parse(go.name.Substring(go.name.Length - 1, 1));
        memberSortItemType = memberItemtype;
        // Direction toggles on every click, even when switching to a different column, so the new
        // column starts in whichever direction follows the previous one.
        memberSortItemHighToLow = !memberSortItemHighToLow;
        DebugUtil.Log("OnClickSortMemberItem " + applySortItemType.ToString());
        UpdateAllienceMemberInfo();
        GetSelectBtnTrans(go, memberSortItemHighToLow);
    }

    //记录最近选中按钮
    private void GetSelectBtnTrans(GameObject target, bool limit)
    {
        if (null != memberLastSelectSortObj)
        {
            memberLastSelectSortObj.SetActive(false);
        }
        // The marker is a child with the same name as its header, e.g. TitleNode3/TitleNode3.
        memberLastSelectSortObj = target.transform.Find(target.name).gameObject;
        if (!memberLastSelectSortObj.activeInHierarchy)
        {
            memberLastSelectSortObj.SetActive(true);
        }
    }
    /// <summary>
    /// 开启或者关闭操作职位   点击空白也可以关闭
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenChangeAlliencePos(GameObject go)
    {
        // Only the OCC button can open the chooser. A member must be selected, it must not be the
        // viewer, and the viewer needs transFull. Every other caller, such as the background,
        // closes it.
        bool isShow = false;
		if (go.name.Equals("OCC") && SelectMember!=null && SelectMember.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.transFull)
        {
            isShow = true;
        }
        changePosObj.SetActive(isShow);
        if (isShow)
        {
            // Maps the member's position to a toggle name: Normal to 1, DeputyLeader to 2,
            // Presbyter to 3. Any other position keeps 1.
            int posValue = 1;
            List<bool> changePosList = new List<bool>(3) { true, true, true };
            switch (SelectMember.position)
            {
                case (int)GuildPosition.GuildPosition_DeputyLeader:
                    posValue = 2;
                    break;
                case (int)GuildPosition.GuildPosition_Normal:
                    posValue = 1;
                    break;
                case (int)GuildPosition.GuildPosition_Presbyter:
                    posValue = 3;
                    break;
            }
            //设置为选中当前职位
            changePosObj.transform.Find(posValue.ToString()).GetComponent<UIToggle>().Set(true, true);

            //判断是否为会长禁用长老
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.changePosition)
            {
                if (Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID) == (int)GuildPosition.GuildPosition_Presbyter)
                {
                    changePosList[2] = false;
                }
            }
            else
            {
                //全部禁用  其他人不可以更改
                changePosList[0] = false;
                changePosList[1] = false;
                changePosList[2] = false;
            }
            // List index 0..2 drives dictionary keys 1..3.
            chengPosBtnList[1].gameObject.SetActive(changePosList[0]);
            chengPosBtnList[2].gameObject.SetActive(changePosList[1]);
            chengPosBtnList[3].gameObject.SetActive(changePosList[2]);
        }
    }

    /// <summary>
    /// 选择修改职位
    /// </summary>
    /// <param name="go"></param>
    public void OnClickChangeAlliencePosition(GameObject go)
    {
        // Maps the clicked option name to a position: "2" to Presbyter, "3" to DeputyLeader,
        // anything else (option "1") to Normal.
        GuildPosition guildPositionType = GuildPosition.GuildPosition_Normal;

        if (go.name.Equals("2"))  //普通修改长老
        {
            guildPositionType = GuildPosition.GuildPosition_Presbyter;
        }
        else if (go.name.Equals("3"))
        {
            guildPositionType = GuildPosition.GuildPosition_DeputyLeader;
        }
        bool limit = true;
        // Choosing the member's current position only shows text 90003355 and sends nothing.
        if (SelectMember.position == (int)guildPositionType)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003355), true);
        }
        else
        {
            //如果要提拔为副战盟长  要判定副战盟长个数
            if (guildPositionType == GuildPosition.GuildPosition_DeputyLeader)
            {
                if (!Singleton<MiracleAllienceData>.Instance.CanChangePosition(guildPositionType))
                {
                    limit = false;
                }
            }
            //如果要提拔为长老  要判定长老个数
            else if (guildPositionType == GuildPosition.GuildPosition_Presbyter)
            {
                if (!Singleton<MiracleAllienceData>.Instance.CanChangePosition(guildPositionType))
                {
                    limit = false;
                }
            }

            if (limit)
            {
                Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_adjust, "", (ulong)guildPositionType, SelectMember.roleId);
            }
            else
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003348), true);
            }
        }
        // Regardless of the outcome, the clicked toggle is set and the chooser closes.
        go.GetComponent<UIToggle>().Set(true, true);
        changePosObj.SetActive(false);
    }

    /// <summary>
    /// 点选中成员处理菜单
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenSelectMember(GameObject go)
    {
        // All menu actions are ignored while the viewer has selected their own row.
        if (SelectMember != null && SelectMember.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            return;
        }
        if (go.name.Equals("BtnDetails"))
        {
            if (SelectMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenNetPlayerInfo(SelectMember.roleId);
            }
        }
        else if (go.name.Equals("BtnPrivateChat"))
        {
            if (SelectMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenPrivateChatInfo(SelectMember.roleId);
            }
        }
        else if (go.name.Equals("BtnAddFriends"))
        {
            if (SelectMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenAddFriendInfo(SelectMember.roleId);
            }
        }
        else if (go.name.Equals("BtnRemove"))
        {
            // Without canKickMember the button does nothing. With it, the dialog opens only when
            // the viewer's position value is strictly greater than the target's. An equal value
            // still shows the button (see ShowMemberObj) but leads to error 90003301.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canKickMember)
            {
                //操作自己职位低于被操作职位才能踢出
                if (Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID) > Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(SelectMember.roleId))
                {
                    OnClickOpenFireMenu(go);
                }
                else
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003301), true);
                }
            }
        }
    }

    /// <summary>
    /// 在外面关闭掉菜单之后 关闭会长权限控制
    /// </summary>
    /// <param name="isShow"></param>
    public void ShowMemberObj(bool isShow)
    {
        // Showing activates the action menu and then adjusts each button to the viewer's rights
        // and the selected member. Hiding returns the menu to the grid, closes the last row's
        // tween and redraws the join condition.
        if (isShow)
        {
            if (!memberOperateObj.activeInHierarchy)
            {
                memberOperateObj.SetActive(isShow);
			}
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.transFull != changePosBtn.activeInHierarchy)  //非权限相同时刷
            {
                changePosBtn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.transFull);
            }
            // The owner's row never offers the position button, even to viewers with transFull.
            if (SelectMember!=null && SelectMember.position == (int)GuildPosition.GuildPosition_Owner)  //如果选中的是会长  战盟menu不可显示
            {
                if (changePosBtn.activeInHierarchy)
                {
                    changePosBtn.SetActive(false);
                }
            }
            //控制权限
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canKickMember != kickOutBtn.activeInHierarchy)
            {
                kickOutBtn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canKickMember);
            }
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canKickMember && SelectMember!=null)
            {
                // Overrides the plain permission check: the kick button stays visible only when
                // the viewer's position value is at least the target's.
                kickOutBtn.SetActive(Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)>= Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(SelectMember.roleId));
            }
            // Opening the menu for a new selection always closes any position chooser left open.
            if (changePosObj.activeInHierarchy)
            {
                changePosObj.SetActive(false);
            }
        }
        else
        {

			// Puts the menu back under the member grid, where Init found it, before deactivating
			// it.
			memberOperateObj.transform.parent = memberGrid.transform;   //取消父亲节点为search 让图片能消失
            if (memberOperateObj.activeInHierarchy)
            {
                memberOperateObj.SetActive(isShow);
            }
            // Passing the current last row plays its tween and leaves the reference unchanged.
            SetlastSelectTagBtn(lastSelectMemberTagBtn);
			UpdateCondition();  //这里要刷新一下按钮
        }
    }

    /// <summary>
    /// 数量是一样的情况下，更新数据
    /// </summary>
    public void UpdateAllienceMemberInfo1()
    {
        for (int i = 0; i < AllienceMemberList.Count; i++)
        {
            if (AllienceMemberList[i].gameObject.activeInHierarchy)
            {
                AllienceMemberList[i].InitItem1(i);
            }
        }
    }

    /// <summary>
    /// 更新战盟成员列表
    /// </summary>
    /// <param name="needResetPos">是否需要重置选中状态</param>
    public void UpdateAllienceMemberInfo(bool needResetPos=true)
    {
        //排序需要点击标记
        bool memberInfoFuncState = memberOperateObj.activeInHierarchy;
        // Capturing the menu state first lets a refresh that closed an open menu force a position
        // reset.
        ShowMemberObj(false);  //不管如何操作  更新成员列表都需要隐藏菜单
        //当菜单被点击后需要重置位置
        if (memberInfoFuncState != memberOperateObj.activeInHierarchy)
        {
            needResetPos = true;
        }
        //排序
        switch (memberSortItemType)
        {
            case 2:   //等级
                // List.Sort is not stable, so members with equal values may swap places between
                // refreshes.
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) => {
                    if (!memberSortItemHighToLow)
                    {
                        return a.level.CompareTo(b.level);
                    }
                    else
                    {
                        return b.level.CompareTo(a.level);
                    }
                });
                break;
            case 3:  //职业
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) =>
                {
                    if (!memberSortItemHighToLow)
                    {
                        return a.occupation.CompareTo(b.occupation);
                    }
                    else
                    {
                        return b.occupation.CompareTo(a.occupation);
                    }
                });
                break;
            case 4:  //职位
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) =>
                {
                    if (!memberSortItemHighToLow)
                    {
                        return a.position.CompareTo(b.position);
                    }
                    else
                    {
                        return b.position.CompareTo(a.position);
                    }
                });
                break;
            case 5:   //pk设置
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) =>
                {
                    if (!memberSortItemHighToLow)
                    {
                        return a.pkPoint.CompareTo(b.pkPoint);
                    }
                    else
                    {
                        return b.pkPoint.CompareTo(a.pkPoint);
                    }
                });
                break;
            case 6:  //贡献
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) =>
                {
                    if (!memberSortItemHighToLow)
                    {
                        return a.totalContribution.CompareTo(b.totalContribution);
                    }
                    else
                    {
                        return b.totalContribution.CompareTo(a.totalContribution);
                    }
                });
                break;
            case 7:   //援助
                // Moves seek-help members out and back in. Ascending inserts them one by one at
                // index 0, which reverses their order: help members A then B end up as B, A,
                // followed by the rest. Descending appends them at the end in their original
                // order.
                var needHelpLst = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.FindAll(a => a.seekHelpFlag == true);
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.RemoveAll(a => a.seekHelpFlag == true);
                if (!memberSortItemHighToLow)
                {
                    for (int i = 0; i < needHelpLst.Count; i++)
                    {
                        Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Insert(0, needHelpLst[i]);
                    }
                }
                else
                {
                    Singleton<MiracleAllienceData>.Instance.AllienceMemberData.AddRange(needHelpLst);
                }
                needHelpLst = null;
                break;
            case 8:   //不在线排到最下面
                // Offline members are sorted by lastLoginTime. Online members are then appended
                // when ascending, or inserted one by one at the front when descending, which
                // reverses their order. With descending order, online members come first and
                // offline ones follow, most recent login first.
                var onLineLst = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.FindAll(a => a.isOnline == true);
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.RemoveAll(a => a.isOnline == true);
                Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Sort((a, b) =>
                {
                    if (!memberSortItemHighToLow)
                    {
                        return a.lastLoginTime.CompareTo(b.lastLoginTime);
                    }
                    else
                    {
                        return b.lastLoginTime.CompareTo(a.lastLoginTime);
                    }
                });
                for (int i = 0; i < onLineLst.Count; i++)
                {
                    if (!memberSortItemHighToLow)
                    {
                        Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Add(onLineLst[i]);
                    }
                    else
                    {
                        Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Insert(0, onLineLst[i]);
                    }
                }
                onLineLst.Clear();
                break;
        }
        // The row prefab is loaded once; the rebuild runs from the load callback. Later refreshes
        // call SubInitItemList directly.
        if (null == memberPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceMemberItem",
        MiracleEnumType.TargetType.CELL,
        typeof(GameObject), asset =>
        {
            memberPrefab = (GameObject)asset;
            SubInitItemList(needResetPos);
        });
        }
        else
        {
            SubInitItemList(needResetPos);
        }


    }

    /// <summary>
    /// Syncs the member row pool to AllienceMemberData by index: reuse and re-init, instantiate
    /// missing rows, hide surplus rows. It also writes the online count label.
    /// </summary>
    public void SubInitItemList(bool needResetPos = true)
    {
        //计数
        Singleton<MiracleAllienceData>.Instance.OnLineMembersCount = 0;
        for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count; i++)
        {
            if (AllienceMemberList.Count > i && !AllienceMemberList[i].gameObject.activeInHierarchy)
            {
                AllienceMemberList[i].gameObject.SetActive(true);
            }
            if (i < AllienceMemberList.Count)
            {
                //基本是引用传递最后每个值都对应最后一个刷新值。所以把这个值作为参数传进去一次获取
                AllienceMemberList[i].InitItem(Singleton<MiracleAllienceData>.Instance.AllienceMemberData[i]);
            }
            else
            {
                GameObject item = (GameObject)MiracleResourceManager.Instance.Instantiate(memberPrefab, "UI_AllianceMemberItem");
                // If the grid is gone, the new row is destroyed and not added to the pool, so the
                // pool can stay shorter than the data.
                if (null == memberGrid)  //战盟已经解散了，用户还在战盟呆着菜单也在。会报错，需要添加判定
                {
                    Destroy(item);
                }
                else
                {
                    item.transform.parent = memberGrid.transform;
                    item.transform.localScale = Vector3.one;
                    // New rows start at local x 2000; Reposition below moves them into place when
                    // needResetPos is set.
                    item.transform.localPosition = new Vector3(2000, 0, 0);
                    // Rows are named by roleId.
                    item.name = Singleton<MiracleAllienceData>.Instance.AllienceMemberData[i].roleId.ToString();
                    if (!item.gameObject.activeInHierarchy)  //游戏运行时激活
                    {
                        item.gameObject.SetActive(true);
                    }
                    MiracleUIAllienceMemberItem but = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceMemberItem>(item);
                    but.InitItem(Singleton<MiracleAllienceData>.Instance.AllienceMemberData[i]);
                    AllienceMemberList.Add(but);
                }
            }
        }
        // Example: 12 pooled rows and 9 members give 3 surplus rows, and indices 9 to 11 are
        // deactivated. The loop bound equals the pool size.
        int tempSubFriendListCount = AllienceMemberList.Count - Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count;
        if (tempSubFriendListCount > 0)
        {
            for (int i = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count; i < Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Count+ tempSubFriendListCount; i++)
            {
                AllienceMemberList[i].gameObject.SetActive(false);
            }
        }

        // A reset lays the grid out again, scrolls back to the top and drops the selection,
        // because row indices may now point at other members.
        if (needResetPos)
        {
            //插入list位置不对  需要刷新
            memberGrid.repositionNow = true;
            memberGrid.Reposition();
            memberGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
            SelectMember = null;
        }
        //刷新在线人数
        onLineMemberCountLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(650, Singleton<MiracleAllienceData>.Instance.OnLineMembersCount);
    }

    /// <summary>
    /// 选择成员列表
    /// </summary>
    /// <param name="memberID"></param>
    public void OnClickSelectAllienceMember(Proto.GuildMemberInfo memberID, UISprite bgSpr, MiracleUIAllienceMemberItem item)
    {
        // The previous row's tween is played before the new row is recorded, so the menu is
        // released from the old row first.
        SetlastSelectTagBtn(item);  //设置最后一个选中的tag
        //切换选中
        if (null != selectBgSpr)
        {
            selectBgSpr.enabled = false;
        }
        selectBgSpr = bgSpr;
        selectBgSpr.enabled = true;
        // A different member always opens the menu. Tapping the same member again toggles it:
        // open, close, open.
        bool isShow = !(SelectMember == memberID);
        if (!isShow)
        {
            isShow = !memberOperateObj.activeInHierarchy;
        }
        SelectMember = memberID;
        DebugUtil.Log("选中该战盟玩家 " + SelectMember.roleId.ToString());
        ShowMemberObj(isShow);
        // Attaches the action menu to this row's tween so that SetlastSelectTagBtn can play it
        // later.
        item.SetTweenTarget(memberOperateObj.gameObject);
    }
    //关闭掉最新选中的menu使得其他选项的 set(true) 不会消失,设置过Set之后不会触发 动画的enable
    //一般就是关闭菜单
    void SetlastSelectTagBtn(MiracleUIAllienceMemberItem go)
    {
        // Plays the stored row's tween forward only while its target is active, then records the
        // new row. Passing the same row just plays it.
        if (lastSelectMemberTagBtn != null && lastSelectMemberTagBtn.tween.tweenTarget.activeInHierarchy)
        {
            lastSelectMemberTagBtn.tween.Play(true);
        }
        lastSelectMemberTagBtn = go;
    }

    #region //--------------------------------审批列表-----------------------------------------------------------
    //成员基本操作
    public void OnClickOperateInfo(GameObject go)
    {
        // The local isMemberMenu becomes true only for the application list button; the other
        // buttons only hide the application page.
        bool isMemberMenu = false;
        if (go.name.Equals("Btn_AllianceList"))
        {
            posControl.OpenMenu();
        }
        else if (go.name.Equals("Btn_AllianceEvent"))
        {
            UpdateAllienceEventInfo();
        }
        //发红包
        else if (go.name.Equals("Btn_RedPacket"))
        {
            // Resetting the uid makes a later OpenAllienceRedPacketInfo skip the look-up request
            // unless the value is set again.
            Singleton<MiracleAllienceData>.Instance.RedPacket_Uid = 0;
            Singleton<MiracleAllienceData>.Instance.SendRedPacketDataReq();  //查看全部红包信息
        }
        else if (go.name.Equals("Btn_ApplicationList"))  //申请列表
        {
            isMemberMenu = true;
            UpdateAllienceApplyInfo();
        }
        // For the application list, its page is shown, its action menu is hidden and the member
        // page is hidden. For the other buttons, only the application page is forced hidden.
        ControlShowApplyList(isMemberMenu);
        if (isMemberMenu)
        {
            ShowApplyObj(false);
            ControlShowMemberList(!isMemberMenu);
        }
    }

    #region------------申请列表操作---------------

    //更新盖章排序
    public void OnClickSortApplyItem(GameObject go)
    {
        //改变当前选择模式
        if (Time.realtimeSinceStartup - lastClickTime < 0.5f)  //防连点
        {
            return;
        }
        lastClickTime = Time.realtimeSinceStartup;
        int applyItemtype = int.Parse(go.name.Substring(go.name.Length - 1, 1));
        applySortItemType = applyItemtype;
        applySortItemHighToLow = !applySortItemHighToLow;
        DebugUtil.Log("OnClickSortApplyItem " + applySortItemType.ToString());
        UpdateAllienceApplyInfo();
        ApplyGetSelectBtnTrans(go, !applySortItemHighToLow);
    }
    /// <summary>
    /// Uses memberLastSelectSortObj, the field GetSelectBtnTrans also uses, so the last header
    /// clicked on either list holds the single visible marker.
    /// </summary>
    private void ApplyGetSelectBtnTrans(GameObject target, bool limit)
    {
        if (null != memberLastSelectSortObj)
        {
            memberLastSelectSortObj.SetActive(false);
        }
        memberLastSelectSortObj = target.transform.Find(target.name).gameObject;
        if (!memberLastSelectSortObj.activeInHierarchy)
        {
            memberLastSelectSortObj.SetActive(true);
        }
    }

    /// <summary>
    /// 刷新有申请君主显示,排序为申请时间 ==会把选中操作和位置定住，已修改
    /// </summary>
    public void UpdateApplyTips()
    {
        //入盟申请判断
        bool showApply = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canAskJoinAccept && Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count > 0;
        if (null != haveApplyMemberTipsObj)
        {
            haveApplyMemberTipsObj.gameObject.SetActive(showApply);
        }
        //官网通过申请判断
        if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo)
        {
            Singleton<MiracleAllienceData>.Instance.allienceInfo.UpdateShowHaveMemberTips();
        }
        // Publishes MiracleAllenceGetGift with null sender and data so other listeners refresh
        // their own gift indicators.
        MiracleEventCenter.Instance.Publish<MiracleAllenceGetGift>(null, null);
        //抢红包判断
        if (null != haveRedPacketTipsObj)
        {
            // The red packet dot follows IsHaveRedPacketTips, which the red packet box clears when
            // opened or closed.
            haveRedPacketTipsObj.gameObject.SetActive(Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips);
        }
    }

    /// <summary>
    /// 点击申请页面操作玩家
    /// </summary>
    /// <param name="go"></param>
    public void OnClickOpenSelectApply(GameObject go)
    {
        if (go.name.Equals("BtnDetails"))
        {
            if (SelectApplyMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenNetPlayerInfo(SelectApplyMember.id);
            }
        }
        else if (go.name.Equals("BtnPrivateChat"))
        {
            if (SelectApplyMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenPrivateChatInfo(SelectApplyMember.id);
            }
        }
        else if (go.name.Equals("BtnAddFriends"))
        {
            if (SelectApplyMember != null)
            {
                Singleton<MiracleAllienceData>.Instance.OpenAddFriendInfo(SelectApplyMember.id);
            }
        }
    }

    //申请操作按钮显示
    private void ShowApplyObj(bool isShow)
    {
        // Showing only activates an inactive menu and returns. Hiding reparents the menu to the
        // applicant grid, deactivates it and plays back the last row's tween.
        if (isShow)
        {
            if (!applyOperateObj.activeInHierarchy)
            {
                applyOperateObj.SetActive(isShow);
				return;
			}
        }
        else
        {
			applyOperateObj.transform.parent = applyGrid.transform;   //取消父亲节点为search 让图片能消失
            if (applyOperateObj.activeInHierarchy)
            {
                applyOperateObj.SetActive(isShow);
			}
            SetlastSelectApplyTagBtn(lastSelectApplyTagBtn);  //关闭最后一个带菜单的btn
        }
    }

    /// <summary>
    /// 选中申请玩家
    /// </summary>
    public void OnClickSelectAllienceApply(UISprite bgSpr, MiracleUIAllienceApplyItem item)
    {
        SetlastSelectApplyTagBtn(item);  //关闭最后一个带菜单的btn
        //切换选中
        if (null != applySelectBgSpr)
        {
            applySelectBgSpr.enabled = false;
        }
        applySelectBgSpr = bgSpr;
        applySelectBgSpr.enabled = true;
        SelectApplyMember = item.joinData;
        DebugUtil.Log("选中申请列表 " + item.joinData.id.ToString());
        ShowApplyObj(true);
        item.SetTweenTarget(applyOperateObj.gameObject);
    }

    /// <summary>
    /// 自动控制关闭菜单
    /// </summary>
    /// <param name="go"></param>
    void SetlastSelectApplyTagBtn(MiracleUIAllienceApplyItem go)
    {
        // Plays the stored applicant tween with false, where the member version plays with true,
        // and then records the new row.
        if (lastSelectApplyTagBtn !=null && lastSelectApplyTagBtn.tween.tweenTarget.activeInHierarchy)
        {
            lastSelectApplyTagBtn.tween.Play(false);
        }
        lastSelectApplyTagBtn = go;
    }

    //刷新申请界面
    public void UpdateAllienceApplyInfo()
    {
        ShowApplyObj(false);  //不管如何操作  更新成员列表都需要隐藏菜单
        //排序
        switch (applySortItemType)
        {
            case 2:   //等级
                Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Sort((a, b) => {
                    if (!applySortItemHighToLow)
                    {
                        return a.level.CompareTo(b.level);
                    }
                    else
                    {
                        return b.level.CompareTo(a.level);
                    }
                });
                break;
            case 3:  //职业
                Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Sort((a, b) =>
                {
                    if (!applySortItemHighToLow)
                    {
                        return a.occupation.CompareTo(b.occupation);
                    }
                    else
                    {
                        return b.occupation.CompareTo(a.occupation);
                    }
                });
                break;
            case 4:   //pk等级
                Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Sort((a, b) =>
                {
                    if (!applySortItemHighToLow)
                    {
                        return a.pkPoint.CompareTo(b.pkPoint);
                    }
                    else
                    {
                        return b.pkPoint.CompareTo(a.pkPoint);
                    }
                });
                break;
            default:
                break;
        }
        //排序完成刷出item
        MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceApplyItem",
        MiracleEnumType.TargetType.CELL,
        typeof(GameObject), asset =>
        {
            applyPrefab = (GameObject)asset;
            for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count; i++)
            {
                if (AllienceApplyList.Count > i && !AllienceApplyList[i].gameObject.activeInHierarchy)
                {
                    AllienceApplyList[i].gameObject.SetActive(true);
                }
                if (i < AllienceApplyList.Count)
                {
                    AllienceApplyList[i].InitItem(Singleton<MiracleAllienceData>.Instance.AllienceJoinData[i]);
                }
                else
                {
                    // Applicant rows use plain Instantiate, while member rows go through the
                    // resource manager's Instantiate.
                    GameObject but = Instantiate(applyPrefab) as GameObject;
                    if (null == applyGrid)
                    {
                        Destroy(but);  //战盟没有但是用户还在战盟中子页面会报错有bug
                    }
                    else
                    {
                        but.transform.parent = applyGrid.transform;
                        but.transform.localScale = Vector3.one;
                        but.transform.localPosition = Vector3.zero;
                        but.name = Singleton<MiracleAllienceData>.Instance.AllienceJoinData[i].id.ToString();
                        //但是要注意脚本没有挂载 需要再次获取
                        MiracleUIAllienceApplyItem butx = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceApplyItem>(but);
                        butx.InitItem(Singleton<MiracleAllienceData>.Instance.AllienceJoinData[i]);
                        AllienceApplyList.Add(butx);
                    }
                }
            }
            int tempSubFriendListCount = AllienceApplyList.Count - Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count;
            if (tempSubFriendListCount > 0)
            {
                for (int i = Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count; i < Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count + tempSubFriendListCount; i++)
                {
                    AllienceApplyList[i].gameObject.SetActive(false);
                }
            }
            // The applicant grid is always laid out again and scrolled to the top, so the view's
            // scroll position is lost on each refresh.
            applyGrid.repositionNow = true;
            applyGrid.Reposition();
            applyGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        });
        //刷新红点状态
        UpdateApplyTips();
    }
    /// <summary>
    /// Returns to the member page and re-sorts it with the current member sort settings.
    /// </summary>
    private void OnClickMemberBack(GameObject go)
    {
        ControlShowApplyList(false);
        ControlShowMemberList(true);
        UpdateAllienceMemberInfo();
    }
    /// <summary>
    /// Calls SetActive only when the wanted state differs from activeInHierarchy.
    /// </summary>
    private void ControlShowMemberList(bool isShow)
    {
        if (isShow != memberObj.activeInHierarchy)
        {
            memberObj.SetActive(isShow);
        }
    }
    private void ControlShowApplyList(bool isShow)
    {
        if (isShow != applyListObj.activeInHierarchy)
        {
            applyListObj.SetActive(isShow);
        }
    }
    /// <summary>
    /// With pending requests, asks for confirmation (text 673) and then sends one reject operation
    /// for the whole list. With no requests, the click does nothing.
    /// </summary>
    private void OnClickMemberClear(GameObject go)
    {
        //一键清空  发协议
        if (Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count > 0)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, (box) =>
            {
                string content = Singleton<MiracleLanguageManager>.Instance.GetText(673);
                box.ShowBox(content, () =>
                {
                    Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg((int)GuildOperateType.GuildOperateType_reject, "", 1, 0);
                });
            });
        }
    }
    #endregion
    #endregion

    #region //----------盟内事件---------------------------
    public void UpdateAllienceEventInfo()
    {

    }
    #endregion

    #region //-----------------请求援助-------------------
    /// <summary>
    /// Shows or hides the caravan help panel. When shown, it titles the panel with the requester's
    /// name and rebuilds one row per CaravanHelpList entry, using the same pooling as the member
    /// list.
    /// </summary>
    public void ShowOtherHelpMenu(bool isSHow)
    {
        if (isSHow != allienceCaravanObj.activeInHierarchy)
        {
            allienceCaravanObj.SetActive(isSHow);
        }
        if (isSHow)
        {
            // The requester is looked up in AllienceMemberData by CaravanHelpRoleID. If no member
            // matches, the title is empty.
            Proto.GuildMemberInfo player = Singleton<MiracleAllienceData>.Instance.AllienceMemberData.Find(want => want.roleId == Singleton<MiracleAllienceData>.Instance.CaravanHelpRoleID);
            allienceCaravanPlayerLab.text = player == null?string.Empty:Singleton<MiracleLanguageManager>.Instance.GetText(979, Singleton<ToolHelper>.Instance.ConvertByteToString(player.name));
            MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllenceOtherHelpItem",
                   MiracleEnumType.TargetType.CELL,
                   typeof(GameObject), asset =>
                   {
                       caravanPrefab = (GameObject)asset;
                       for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count; i++)
                       {
                           if (AllienceCaravanList.Count > i && !AllienceCaravanList[i].gameObject.activeInHierarchy)
                           {
                               AllienceCaravanList[i].gameObject.SetActive(true);
                           }
                           // Each list entry is an id resolved to a GuildCaravanTagInfo config
                           // record before the row is initialised.
                           GuildCaravanTagInfo tagInfo = InfoMgr<GuildCaravanTagInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.CaravanHelpList[i]);

                           if (i < AllienceCaravanList.Count)
                           {
                               AllienceCaravanList[i].Init(tagInfo);
                           }
                           else
                           {
                               GameObject but = MiracleResourceManager.Instance.Instantiate(caravanPrefab, "UI_AllenceOtherHelpItem");

                               but.transform.parent = caravanGrid.transform;
                               but.transform.localScale = Vector3.one;
                               MiracleUIAllenceCaravanHelpItem butx = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceCaravanHelpItem>(but);
                               butx.Init(tagInfo);
                               AllienceCaravanList.Add(butx);

                           }
                       }
                       int tempSubFriendListCount = AllienceCaravanList.Count - Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count;
                       if (tempSubFriendListCount > 0)
                       {
                           for (int i = Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count; i < Singleton<MiracleAllienceData>.Instance.CaravanHelpList.Count + tempSubFriendListCount; i++)
                           {
                               AllienceCaravanList[i].gameObject.SetActive(false);
                           }
                       }
                       // Every time the panel is shown, the help grid is laid out again and
                       // scrolled to the top.
                       caravanGrid.repositionNow = true;
                       caravanGrid.Reposition();
                       caravanGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
                   });
        }
    }

    //关闭
    private void OnClickCloseItemBox(GameObject go)
    {
        //清除掉传出来的item
        MiracleUIManager.Instance.CloseItemBox();
    }
    /// <summary>
    /// Closes the item box before hiding the panel, so no box is left floating over the list.
    /// </summary>
    public void OnClickHidneOtherHelp(GameObject go)
    {
        OnClickCloseItemBox(null);
        ShowOtherHelpMenu(false);
    }
    #endregion


    #region //---------------红包记录页面--------------
    /// <summary>
    /// Opens the red packet box. The packet grid is shown when packets exist, otherwise the
    /// recharge hint. Both prefabs are loaded before either list is built; the item prefab is
    /// loaded first, then the record prefab.
    /// </summary>
    public void OpenAllienceRedPacketInfo()  //申请请求，确认可以发送了，显示下边界面
    {
        ControlShowGameObj(m_RedPacketBoxObj, true);
        bool redpacket = Singleton<MiracleAllienceData>.Instance.RedPacketList.Count > 0;
        ControlShowGameObj(m_RedPacktItemTrans.transform.parent.gameObject, redpacket);
        ControlShowGameObj(m_TipsRechargeTipsObj, !redpacket);

        if (null == m_RedPacktItemPrefab || null == m_RedPacktRecordPrefab)
        {
            MiracleResourceManager.Instance.LoadUIAssetBundle("UIAllianceRedPacketItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset) =>
            {
                m_RedPacktItemPrefab = (GameObject)asset;
                // 没有数据 直接读出右侧记录内容
                if (null == m_RedPacktRecordPrefab)
                {
                    MiracleResourceManager.Instance.LoadUIAssetBundle("UIAllianceRedPacketRecordItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), (asset1) =>
                    {
                        m_RedPacktRecordPrefab = (GameObject)asset1;
                        ShowRedPacketItemList();
                    });
                }
                else
                {
                    ShowRedPacketItemList();
                }
            });
        }
        else
        {
            ShowRedPacketItemList();
        }

        // Opening the box counts as seeing the packets: the tip flag is cleared, the dots are
        // refreshed and the gift event is published.
        Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips = false;
        UpdateApplyTips();

        MiracleEventCenter.Instance.Publish<MiracleAllenceGetGift>(null, null);  //抛出红包领取
        // A nonzero RedPacket_Uid asks the server for that single packet's details.
        if (Singleton<MiracleAllienceData>.Instance.RedPacket_Uid > 0)
        {
            //查看红包
            Singleton<MiracleAllienceData>.Instance.SendRedPacketLookUpReq(Singleton<MiracleAllienceData>.Instance.RedPacket_Uid);
        }
    }

    /// <summary>
    /// The packet list is rebuilt only when packets exist; the record list is always rebuilt. With
    /// no packets, the old packet views stay as they were, and OpenAllienceRedPacketInfo hides
    /// their grid in that case.
    /// </summary>
    public void ShowRedPacketItemList(bool needResetPos1 = true, bool needResetPos2 = true)
    {
        if (Singleton<MiracleAllienceData>.Instance.RedPacketList.Count > 0)
        {
            SubInitRedPacketItemList(needResetPos1);
        }
        SubInitRedPacketRecordList(needResetPos2);
    }
    //红包被领取  SmpRedPacket,服务器不下发红包uid 
    public void SubInitRedPacketItemList(Proto.SmpRedPacket item)
    {
        for (int j = 0; j < RedPacketList.Count; j++)
        {
            if (RedPacketList[j].itemUid == item.uid)
            {
                RedPacketList[j].InitItem(item);
                return;
            }
        }
    }
    //红包被删除
    public void SubInitRedPacketItemList(ulong itemUid)
    {
        for (int j = 0; j < RedPacketList.Count; j++)
        {
            if (RedPacketList[j].itemUid == itemUid)
            {
                RedPacketList[j].IsRedPacketDelete();
                return;
            }
        }
    }
    /// <summary>
    /// Syncs packet views to the shared RedPacketList by index: reuse, create when missing, hide
    /// surplus. New views keep the prefab's local position until the grid is laid out.
    /// </summary>
    public void SubInitRedPacketItemList(bool needResetPos)
    {
        for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.RedPacketList.Count; i++)
        {
            if (RedPacketList.Count > i && !RedPacketList[i].gameObject.activeInHierarchy)
            {
                RedPacketList[i].gameObject.SetActive(true);
            }
            if (i < RedPacketList.Count)
            {
                RedPacketList[i].InitItem(Singleton<MiracleAllienceData>.Instance.RedPacketList[i]);
            }
            else
            {
                GameObject item = (GameObject)MiracleResourceManager.Instance.Instantiate(m_RedPacktItemPrefab, "UIAllianceRedPacketItem");
                // Without the grid transform, the new view is destroyed and not pooled.
                if (null == m_RedPacktItemTrans)
                {
                    Destroy(item);
                }
                else
                {
                    item.transform.parent = m_RedPacktItemTrans.transform;
                    item.transform.localScale = Vector3.one;
                    MiracleUIAllenceRedPacketItem but = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceRedPacketItem>(item);
                    but.InitItem(Singleton<MiracleAllienceData>.Instance.RedPacketList[i]);
                    RedPacketList.Add(but);
                }
            }
        }
        int tempSubFriendListCount = RedPacketList.Count - Singleton<MiracleAllienceData>.Instance.RedPacketList.Count;
        if (tempSubFriendListCount > 0)
        {
            for (int i = Singleton<MiracleAllienceData>.Instance.RedPacketList.Count; i < Singleton<MiracleAllienceData>.Instance.RedPacketList.Count + tempSubFriendListCount; i++)
            {
                RedPacketList[i].gameObject.SetActive(false);
            }
        }
        // needResetPos false keeps the current scroll position, for updates while the player is
        // reading the list.
        if (needResetPos)
        {
            m_RedPacktItemTrans.repositionNow = true;
            m_RedPacktItemTrans.Reposition();
            m_RedPacktItemTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// Record-list counterpart of SubInitRedPacketItemList, fed from the shared
    /// RedPacketRecordList.
    /// </summary>
    public void SubInitRedPacketRecordList(bool needResetPos)
    {
        for (int i = 0; i < Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count; i++)
        {
            if (RedPacketRecordList.Count > i && !RedPacketRecordList[i].gameObject.activeInHierarchy)
            {
                RedPacketRecordList[i].gameObject.SetActive(true);
            }
            if (i < RedPacketRecordList.Count)
            {
                RedPacketRecordList[i].InitItem(Singleton<MiracleAllienceData>.Instance.RedPacketRecordList[i]);
            }
            else
            {
                GameObject item = (GameObject)MiracleResourceManager.Instance.Instantiate(m_RedPacktRecordPrefab, "UIAllianceRedPacketRecordItem");
                if (null == m_RedPacktRecordTrans)
                {
                    Destroy(item);
                }
                else
                {
                    item.transform.parent = m_RedPacktRecordTrans.transform;
                    item.transform.localScale = Vector3.one;
                    MiracleUIAllenceRedPacketRecrodItem but = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllenceRedPacketRecrodItem>(item);
                    but.InitItem(Singleton<MiracleAllienceData>.Instance.RedPacketRecordList[i]);
                    RedPacketRecordList.Add(but);
                }
            }
        }
        int tempSubFriendListCount = RedPacketRecordList.Count - Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count;
        if (tempSubFriendListCount > 0)
        {
            for (int i = Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count; i < Singleton<MiracleAllienceData>.Instance.RedPacketRecordList.Count + tempSubFriendListCount; i++)
            {
                RedPacketRecordList[i].gameObject.SetActive(false);
            }
        }
        if (needResetPos)
        {
            m_RedPacktRecordTrans.repositionNow = true;
            m_RedPacktRecordTrans.Reposition();
            m_RedPacktRecordTrans.transform.parent.GetComponent<UIScrollView>().ResetPosition();
        }
    }

    /// <summary>
    /// Searches only active record views; an inactive surplus view with an old recordUid is
    /// skipped. The first match is re-initialised with null.
    /// </summary>
    public void UpdateRedPacketRecordItem(ulong uid)
    {
        for (int i = 0; i < RedPacketRecordList.Count; i++)
        {
            if (RedPacketRecordList[i].gameObject.activeSelf)
            {
                if (RedPacketRecordList[i].recordUid == uid)
                {
                    //刷新领取的红包
                    RedPacketRecordList[i].InitItem (null);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Compares with activeSelf, so the wanted state is applied even while a parent is hidden. The
    /// other toggles in this class compare with activeInHierarchy.
    /// </summary>
    private void ControlShowGameObj(GameObject go, bool isShow)
    {
        if (go.activeSelf != isShow)
        {
            go.SetActive(isShow);
        }
    }

    /// <summary>
    /// Closing clears the red packet tip and refreshes dots and the gift event before hiding the
    /// control and box. It then sends the unwatch request so the server stops pushing packet
    /// updates.
    /// </summary>
    public void OnCLickCloseRedPacketBox(GameObject go)
    {
        Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips = false;
        UpdateApplyTips();
        MiracleEventCenter.Instance.Publish<MiracleAllenceGetGift>(null, null);
        ControlShowGameObj(redPacketControl.gameObject, false);
        ControlShowGameObj(m_RedPacketBoxObj, false);
        Singleton<MiracleAllienceData>.Instance.SendRedPacketUnWatchReq();  //关闭抢红包界面，发送停止拉取的信号
    }

    /// <summary>
    /// Closes every alliance menu and the info panel, sets UIShopType to 1 and opens the treasure
    /// mall.
    /// </summary>
    public void OnClickGoToCharge(GameObject go)
    {
        Singleton<MiracleAllienceData>.Instance.CloseAllAllienceMenu();
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
        Singleton<MiracleShopData>.Instance.UIShopType = 1;
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UITreasureMall);
    }

    #endregion
}
