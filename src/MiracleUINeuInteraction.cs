/*
 * Runs the popup shown for another player, with that player's name, head icon, career mark, ID and
 * guild, plus a grid of action buttons. Awake finds every widget by its child path and wires its
 * click handler. One of the SetData entry methods stores the target in the four private fields,
 * fills the labels, then calls RefreshBtn or UpdateBtnState to decide which buttons are active.
 * The button handlers read those fields to send team, friend, guild, chat or black list requests,
 * so an entry method must run before any click. While enabled, the popup listens for hide,
 * friend-removed and friend-added events, and either closes or refreshes the friend label for the
 * shown role.
 */
using System;
using Net;
using Proto;
using UnityEngine;

/// <summary>
/// 友方头像点击信息弹窗
/// </summary>
public class MiracleUINeuInteraction : MonoBehaviour
{
    #region UiComponent
    /// <summary>
    /// 昵称
    /// </summary>
    public UILabel Label_Name;

    /// <summary>
    /// 头像
    /// </summary>
    public UISprite HeadIcon;

    /// <summary>
    /// 职业标志
    /// </summary>
    public UISprite CareerMark;

    /// <summary>
    /// Id 
    /// </summary>
    public UILabel IDLab;

    /// <summary>
    /// 帮会
    /// </summary>
    public UILabel AllianceLab;

    /// <summary>
    /// 查看详情
    /// </summary>
    public GameObject SearchDetailsBtn;

    /// <summary>
    /// 私信
    /// </summary>
    public GameObject SendMsgBtn;

    /// <summary>
    /// 邀请组队
    /// </summary>
    public GameObject InviteTeamBtn;

    /// <summary>
    /// 申请入队
    /// </summary>
    public GameObject ApplyTeamBtn;

    /// <summary>
    /// 踢出队伍
    /// </summary>
    public GameObject KickOutTeamBtn;

    /// <summary>
    /// 转移队长
    /// </summary>
    public GameObject TransferTeamLeaderBtn;

    /// <summary>
    /// 加好友
    /// </summary>
    public GameObject FriendBtn;

    /// <summary>
    /// 邀请加入帮会
    /// </summary>
    public GameObject InviteGuild;

    /// <summary>
    /// 加入黑名单
    /// </summary>
    public GameObject AddToBlackList;

    /// <summary>
    /// 移出黑名单
    /// </summary>
    public GameObject RemoveBlackList;

    /// <summary>
    /// 举报
    /// </summary>
    public GameObject Report;

    /// <summary>
    /// Text on the friend button; SetFriendBtnInfo sets it from one of two language entries,
    /// depending on whether the role is in the hero's friend list.
    /// </summary>
    public UILabel FriendLab;

    public GameObject CloseBgBtn;

    /// <summary>
    /// Repositioned after every change to button visibility, so the layout follows the current set
    /// of active buttons.
    /// </summary>
    public UIGrid BtnGrid;
    #endregion

    #region private properties
    /// <summary>
    /// The role every button handler acts on; SetDefault resets it to 0.
    /// </summary>
    private ulong _roleId;
    /// <summary>
    /// Team of the shown role; RefreshBtn treats any value above 0 as "in a team". It stays 0 for
    /// the chat, enemy and black list entries, which call SetDefault and never set it.
    /// </summary>
    private uint _teamId;
    /// <summary>
    /// A null or empty value means no guild, which is the only case where the guild invite button
    /// can show.
    /// </summary>
    private string _guildName;
    /// <summary>
    /// Screen the popup was opened from; it decides the black list buttons and whether a friend
    /// removal closes the popup.
    /// </summary>
    private EnterInteractionUIType _enterUIType;
    #endregion

    /// <summary>
    /// Lookups use fixed child paths and overwrite any values set in the inspector, so renaming or
    /// moving a child in the prefab makes FindChild return null here. Each onClick is assigned, not
    /// added, which replaces any earlier handler on those objects.
    /// </summary>
    private void Awake()
    {
        var trans = transform;
        Label_Name = trans.FindChild("Lab/Label_Name").GetComponent<UILabel>();
        HeadIcon = trans.FindChild("HeadFrame/HeadIcon").GetComponent<UISprite>();
        CareerMark = trans.FindChild("HeadFrame/CareerMark").GetComponent<UISprite>();
        IDLab = trans.FindChild("Lab/Label_ID/Label").GetComponent<UILabel>();
        AllianceLab = trans.FindChild("Lab/Label_Alliance/Label").GetComponent<UILabel>();
        SearchDetailsBtn = trans.FindChild("BtnList/Grid/BtnItem01").gameObject;
        SendMsgBtn = trans.FindChild("BtnList/Grid/BtnItem02").gameObject;
        InviteTeamBtn = trans.FindChild("BtnList/Grid/BtnItem03").gameObject;
        ApplyTeamBtn = trans.FindChild("BtnList/Grid/BtnItem04").gameObject;
        KickOutTeamBtn = trans.FindChild("BtnList/Grid/BtnItem05").gameObject;
        TransferTeamLeaderBtn = trans.FindChild("BtnList/Grid/BtnItem06").gameObject;
        FriendBtn = trans.FindChild("BtnList/Grid/BtnItem07").gameObject;
        InviteGuild = trans.FindChild("BtnList/Grid/BtnItem08").gameObject;
        AddToBlackList = trans.FindChild("BtnList/Grid/BtnItem09").gameObject;
        RemoveBlackList = trans.FindChild("BtnList/Grid/BtnItem10").gameObject;
        Report = trans.FindChild("BtnList/Grid/BtnItem11").gameObject;
        FriendLab = FriendBtn.transform.FindChild("Label").GetComponent<UILabel>();
        CloseBgBtn = trans.FindChild("BG/CloseBg").gameObject;
        BtnGrid = trans.FindChild("BtnList/Grid").GetComponent<UIGrid>();
        UIEventListener.Get(SearchDetailsBtn).onClick = SearchDetailsBtn_Event;
        UIEventListener.Get(SendMsgBtn).onClick = SendMsgBtn_Event;
        UIEventListener.Get(InviteTeamBtn).onClick = InviteTeamBtn_Event;
        UIEventListener.Get(ApplyTeamBtn).onClick = ApplyTeamBtn_Event;
        UIEventListener.Get(KickOutTeamBtn).onClick = KickOutTeamBtn_Event;
        UIEventListener.Get(TransferTeamLeaderBtn).onClick = TransferTeamLeaderBtn_Event;
        UIEventListener.Get(FriendBtn).onClick = FriendBtn_Event;
        UIEventListener.Get(InviteGuild).onClick = InviteGuild_Event;
        UIEventListener.Get(CloseBgBtn).onClick = Close_Event;
        UIEventListener.Get(AddToBlackList).onClick = AddBlackList_Event;
        UIEventListener.Get(RemoveBlackList).onClick = RemoveBlackList_Event;
        UIEventListener.Get(Report).onClick = Report_Event;
    }

    /// <summary>
    /// Each subscription here has a matching removal in OnDisable, so a hidden popup stops reacting
    /// to events about the role it last showed.
    /// </summary>
    private void OnEnable()
    {
        MiracleEventSystem.ImmediateHideInteractionUIEvent += ImmediateHideInteractionUIEvent;
        MiracleEventSystem.FriendRemoveEvent += FriendRemoveEvent;
        MiracleEventSystem.ImmediateHideInteractionUIByIdEvent += ImmediateHideInteractionUIByIdEvent;
        MiracleEventCenter.Instance.Register<MiracleFreshAddFriendList>(FreshAddFriend);
    }

    private void OnDisable()
    {
        MiracleEventSystem.ImmediateHideInteractionUIEvent -= ImmediateHideInteractionUIEvent;
        MiracleEventSystem.FriendRemoveEvent -= FriendRemoveEvent;
        MiracleEventSystem.ImmediateHideInteractionUIByIdEvent -= ImmediateHideInteractionUIByIdEvent;
        MiracleEventCenter.Instance.Unregister<MiracleFreshAddFriendList>(FreshAddFriend);
    }

    /// <summary>
    /// 查看详情
    /// </summary>
    /// <param name="go"></param>
    private void SearchDetailsBtn_Event(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.CheckRoleInfo(_roleId);
    }

    /// <summary>
    /// 私信
    /// </summary>
    /// <param name="go"></param>
    public void SendMsgBtn_Event(GameObject go)
    {
        // The flag on the online hero role is set before the message request, and the alliance
        // panel is hidden after it.
        Singleton<MiracleHero>.Instance.OnLineHeroRole.isOpenTeamBox = true;
        Singleton<MiracleTeamMessage>.Instance.SendMsgToRole(_roleId);
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAlliance);
    }

    /// <summary>
    /// 邀请组队
    /// </summary>
    /// <param name="go"></param>
    public void InviteTeamBtn_Event(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.TeamInviteToTeamReq(_roleId);
    }

    /// <summary>
    /// 申请入队
    /// </summary>
    /// <param name="go"></param>
    public void ApplyTeamBtn_Event(GameObject go)
    {
        // Sends both the stored team id and the role id; the team id is 0 after SetDefault unless
        // a team or scene entry set it.
        Singleton<MiracleTeamMessage>.Instance.ApplyTeamReq(_teamId, _roleId);
    }

    /// <summary>
    /// 踢出队伍
    /// </summary>
    /// <param name="go"></param>
    public void KickOutTeamBtn_Event(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.KickOutTeamReq(_roleId);
    }

    /// <summary>
    /// 转移队长
    /// </summary>
    /// <param name="go"></param>
    public void TransferTeamLeaderBtn_Event(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.TeamTransLeaderReq(_roleId);
    }

    /// <summary>
    /// 加好友
    /// </summary>
    /// <param name="go"></param>
    public void FriendBtn_Event(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.FriendMsgHandle(_roleId);
    }

    /// <summary>
    /// 邀请加入帮会
    /// </summary>
    /// <param name="go"></param>
    public void InviteGuild_Event(GameObject go)
    {
        Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(
            7, "",
            1, _roleId);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="go"></param>
    public void Close_Event(GameObject go)
    {
        // The game UI's head display is hidden only when that UI exists; the popup itself is
        // closed in either case.
        if (MiracleGameManager.Instance.GameUI != null)
        {
            MiracleGameManager.Instance.GameUI.m_PlayerHeadShow.ImmediateHidePlayerHeadShowEvent();
        }

        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINeuInteraction);
    }

    /// <summary>
    /// 加入黑名单
    /// </summary>
    /// <param name="go"></param>
    public void AddBlackList_Event(GameObject go)
    {
        DebugUtil.Log("add to blackList: " + _roleId);
        // While the sociality UI is active, the add goes through MiracleUIBlackListManager with a
        // null second argument; otherwise this popup builds and sends the request itself.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISociality))
        {
            MiracleUIBlackListManager.OnAddBlackListClick(_roleId, null);
        }
        else
        {
            AddToBlackListReq(_roleId);
        }
    }

    public void AddToBlackListReq(ulong roleId)
    {
        // Serializes the request with message code 2026 through BaseMessage, then sends the bytes
        // through NetClient; the same pattern with code 2028 is used for removal.
        var req = new CmdBlackListAddReq();
        req.roleId = roleId;
        var data = BaseMessage.Instance.GetData<CmdBlackListAddReq>(req, 2026);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 移出黑名单
    /// </summary>
    /// <param name="go"></param>
    public void RemoveBlackList_Event(GameObject go)
    {
        DebugUtil.Log("移出黑名单");
        // The removal request is sent only if the local black list already holds the role;
        // otherwise the click does nothing beyond logging.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(p => p.roleId == _roleId))
        {
            Debug.Log(_roleId);
            OnCmdBlackListRemoveReq(_roleId);
        }
    }

    public void OnCmdBlackListRemoveReq(ulong roleId)
    {
        var req = new CmdBlackListRemoveReq();
        req.roleId = roleId;
        var data = BaseMessage.Instance.GetData<CmdBlackListRemoveReq>(req, 2028);
        NetClient.Instance.SendData(data);
    }

    /// <summary>
    /// 举报
    /// </summary>
    /// <param name="go"></param>
    public void Report_Event(GameObject go)
    {
        // The report panel is filled in the show callback, using the stored role id and whatever
        // name the label shows at that moment.
        MiracleUIManager.Instance.ShowPanel<MiracleUIReportManager>(MiracleEnumType.UIType.UIReport, new Vector3(0f, 0f, 0f), (report) =>
        {
            report.OpenUI(_roleId, Label_Name.text);
        });
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void SetDefault()
    {
        // Resets only the stored state; labels, sprites and button visibility keep their previous
        // values until an entry method overwrites them.
        _roleId = 0;
        _teamId = 0;
        _guildName = string.Empty;
        _enterUIType = EnterInteractionUIType.From_None;
    }

    /// <summary>
    /// 通过队伍界面跳转设置Role
    /// </summary>
    /// <param name="roleId"></param>
    public void SetDataFromTeam(ulong roleId)
    {
        // Closes the popup if the local team has no leader entry or the role is not found in the
        // team. In that case the state stays cleared, because SetDefault already ran.
        SetDefault();
        MiracleTeam member = Singleton<MiracleTeamMessage>.Instance.GetTeamInfoByRoleId(roleId);
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count == 0 || member == null)
        {
            Close_Event(null);
            return;
        }
        _roleId = roleId;
        // The team id comes from the first leader entry, not from the member record.
        _teamId = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].teamId;
        _guildName = member.gulidName;
        _enterUIType = EnterInteractionUIType.From_Team;
        SetUIInfo(_roleId, member.name, (int)member.occu, member.gulidName, member.heaIconID);
    }

    /// <summary>
    /// 通过Chat界面跳转设置
    /// </summary>
    /// <param name="roleId"></param>
    public void SetDataFromChat(ulong roleId, string roleName, string icon, string guildname)
    {
        // The chat entry has no occupation, so the career mark is cleared. The icon string is used
        // directly as the sprite name, and an empty guild shows as blank rather than as the
        // localized text SetUIInfo uses. With _teamId left at 0, RefreshBtn takes its no-team
        // branches.
        SetDefault();
        _roleId = roleId;
        _enterUIType = EnterInteractionUIType.From_Chat;
        Label_Name.text = roleName;
        CareerMark.spriteName = string.Empty;
        HeadIcon.spriteName = icon;
        IDLab.text = roleId.ToString();
        _guildName = guildname;
        AllianceLab.text = string.IsNullOrEmpty(_guildName) ? string.Empty : _guildName;
        SetFriendBtnInfo(roleId);
        RefreshBtn();
    }

    /// <summary>
    /// 通过玩家界面跳转设置Role
    /// </summary>
    /// <param name="roleId"></param>
    /// <param name="enterUIType"></param>
    public void SetData(ulong roleId, EnterInteractionUIType enterUIType = EnterInteractionUIType.From_Scene)
    {
        // Looks up the role among the roles in MiracleData and closes the popup if it is absent.
        // SetDefault is not needed here because all four fields are overwritten.
        MiracleNetRole netRole;
        if (!Singleton<MiracleData>.Instance.roles.TryGetValue(roleId, out netRole))
        {
            Close_Event(null);
            return;
        }
        _roleId = netRole.roleID;
        _teamId = netRole.teamId;
        _guildName = netRole.guildName;
        _enterUIType = enterUIType;
        SetUIInfo(_roleId, netRole.name, netRole.occupation, _guildName, netRole.currHeadIconId);
    }

    /// <param name="roleId"></param>
    /// <param name="roleName"></param>
    /// <param name="occu"></param>
    /// <param name="guildName"></param>
    public void SetUIInfo(ulong roleId, string roleName, int occu, string guildName, int headIconId)
    {
        // If the occupation has no info entry, the career mark keeps its previous sprite. The head
        // sprite name is derived from the icon id, and an empty guild shows language text
        // 560001005 instead of a blank.
        Label_Name.text = roleName;
        OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occu);
        if (occpInfo != null)
        {
            CareerMark.spriteName = occpInfo.occpIcon;
        }
        HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(headIconId);
        IDLab.text = roleId.ToString();
        AllianceLab.text = string.IsNullOrEmpty(guildName)
             ? MiracleLanguageManager.Instance.GetText(560001005) : guildName;

        SetFriendBtnInfo(roleId);
        RefreshBtn();
    }

    /// <summary>
    /// Friend entry: the name and guild arrive as bytes and are converted to strings. The head icon
    /// and career mark are only set when occupation info exists. SetDefault is not called, so
    /// _teamId keeps any earlier value. UpdateBtnState is used instead of RefreshBtn.
    /// </summary>
    public void SetData(FriendData data)
    {
        _enterUIType = EnterInteractionUIType.From_Friend;
        Label_Name.text = ToolHelper.Instance.ConvertByteToString(data.name);
        OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)data.occupation);
        if (occpInfo != null)
        {
            HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
            CareerMark.spriteName = occpInfo.occpIcon;
        }
        _roleId = data.roleId;
        IDLab.text = data.roleId.ToString();
        _guildName = ToolHelper.Instance.ConvertByteToString(data.guildName);
        AllianceLab.text = ToolHelper.Instance.ConvertByteToString(data.guildName);
        UpdateBtnState(data.roleId);
    }

    /// <summary>
    /// Same flow as the FriendData overload, but fed from a friend request record.
    /// </summary>
    public void SetData(FriendRequest data)
    {
        _enterUIType = EnterInteractionUIType.From_Friend;
        Label_Name.text = ToolHelper.Instance.ConvertByteToString(data.name);
        OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)data.occupation);
        if (occpInfo != null)
        {
            HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(data.headIcon);
            CareerMark.spriteName = occpInfo.occpIcon;
        }
        _roleId = data.roleId;
        IDLab.text = data.roleId.ToString();
        _guildName = ToolHelper.Instance.ConvertByteToString(data.guildName);
        AllianceLab.text = ToolHelper.Instance.ConvertByteToString(data.guildName);
        UpdateBtnState(data.roleId);
    }

    /// <summary>
    /// When enemyData.occ is 0, the hero's own occupation is used for the lookup. For example, occ
    /// 0 with a hero occupation of 3 gives GetInfo(3); occ 5 gives GetInfo(5). The head icon is
    /// only set when that info exists.
    /// </summary>
    public void SetDataFromEnemy(EnemyData enemyData, EnterInteractionUIType enterType = EnterInteractionUIType.From_Enemy)
    {
        SetDefault();
        _roleId = enemyData.roleId;
        _enterUIType = enterType;
        Label_Name.text = ToolHelper.Instance.ConvertByteToString(enemyData.name);
        CareerMark.spriteName = string.Empty;
        OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(
            (int)(enemyData.occ == 0 ? (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation : enemyData.occ));
        if (occpInfo != null)
        {
            HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(enemyData.headIcon);
            CareerMark.spriteName = occpInfo.occpIcon;
        }
        IDLab.text = enemyData.roleId.ToString();
        // The guild bytes are converted twice, once for the empty check and once for the text; an
        // empty result shows as blank.
        AllianceLab.text = string.IsNullOrEmpty(ToolHelper.Instance.ConvertByteToString(enemyData.guildName))
            ? string.Empty
            : ToolHelper.Instance.ConvertByteToString(enemyData.guildName);

        SetFriendBtnInfo(enemyData.roleId);
        RefreshBtn();
    }

    /// <summary>
    /// Mirrors SetDataFromEnemy for a black list record: the occupation falls back to the hero's
    /// own when it is 0, and the default entry type is From_BlackList.
    /// </summary>
    public void SetDataFromBlackList(BlackListData blackData, EnterInteractionUIType enterType = EnterInteractionUIType.From_BlackList)
    {
        SetDefault();
        _roleId = blackData.roleId;
        _enterUIType = enterType;
        Label_Name.text = ToolHelper.Instance.ConvertByteToString(blackData.name);
        CareerMark.spriteName = string.Empty;
        OccupationInfo occpInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(
            (int)(blackData.occupation == 0 ? (uint)Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation : blackData.occupation));
        if (occpInfo != null)
        {
            HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(blackData.headIcon);
            CareerMark.spriteName = occpInfo.occpIcon;
        }
        IDLab.text = blackData.roleId.ToString();
        AllianceLab.text = string.IsNullOrEmpty(ToolHelper.Instance.ConvertByteToString(blackData.guildName))
            ? string.Empty
            : ToolHelper.Instance.ConvertByteToString(blackData.guildName);

        SetFriendBtnInfo(blackData.roleId);
        RefreshBtn();
    }

    /// <summary>
    /// Button rules for the friend entries: the message, apply, kick and transfer buttons start
    /// hidden, and team invite shows only when the local hero leads a team. SetBlackListBtnState
    /// runs last and sets the final state of SendMsgBtn, shown unless the role is black listed.
    /// </summary>
    public void UpdateBtnState(ulong roleId)
    {
        SetFriendBtnInfo(roleId);

        SendMsgBtn.SetActive(false);
        ApplyTeamBtn.SetActive(false);
        KickOutTeamBtn.SetActive(false);
        TransferTeamLeaderBtn.SetActive(false);
        // Guild invite shows only when the target has no guild name and the hero's alliance allows
        // inviting members.
        InviteGuild.SetActive(string.IsNullOrEmpty(_guildName) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canInviteMember);
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            InviteTeamBtn.SetActive(Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID));
        }
        else
        {
            InviteTeamBtn.SetActive(false);
        }
        SetBlackListBtnState(_enterUIType);
        BtnGrid.Reposition();
    }

    /// <summary>
    /// Chooses the team buttons from the local hero's position. As leader, the target gets kick and
    /// transfer if _teamId &gt; 0 and the target is among the other members; otherwise invite. As a
    /// member, the target gets invite unless _teamId &gt; 0 and the team contains the target, in
    /// which case no team button shows. With no team, the target gets invite and apply whatever
    /// _teamId is. Example: a leader viewing member X with _teamId 12 sees kick and transfer, with
    /// invite hidden.
    /// </summary>
    public void RefreshBtn()
    {
        var inviteTeamBtnState = false;
        var applyTeamBtnState = false;
        var kickOutTeamBtnState = false;
        var transLeaderBtnState = false;
        if (Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            if (_teamId > 0)
            {
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists(p1 => p1.roleId == _roleId))
                {
                    inviteTeamBtnState = false;
                    applyTeamBtnState = false;
                    kickOutTeamBtnState = true;
                    transLeaderBtnState = true;
                }
                else
                {
                    inviteTeamBtnState = true;
                    applyTeamBtnState = false;
                    kickOutTeamBtnState = false;
                    transLeaderBtnState = false;
                }
            }
            else
            {
                inviteTeamBtnState = true;
                applyTeamBtnState = false;
                kickOutTeamBtnState = false;
                transLeaderBtnState = false;
            }
        }
        else if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists(
            p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            if (_teamId > 0)
            {
                if (Singleton<MiracleTeamMessage>.Instance.IsTeamContainRole(_roleId))
                {
                    inviteTeamBtnState = false;
                    applyTeamBtnState = false;
                    kickOutTeamBtnState = false;
                    transLeaderBtnState = false;
                }
                else
                {
                    inviteTeamBtnState = true;
                    applyTeamBtnState = false;
                    kickOutTeamBtnState = false;
                    transLeaderBtnState = false;
                }
            }
            else
            {
                inviteTeamBtnState = true;
                applyTeamBtnState = false;
                kickOutTeamBtnState = false;
                transLeaderBtnState = false;
            }
        }
        else
        {
            if (_teamId > 0)
            {
                inviteTeamBtnState = true;
                applyTeamBtnState = true;
                kickOutTeamBtnState = false;
                transLeaderBtnState = false;
            }
            else
            {
                inviteTeamBtnState = true;
                applyTeamBtnState = true;
                kickOutTeamBtnState = false;
                transLeaderBtnState = false;
            }
        }

        InviteTeamBtn.SetActive(inviteTeamBtnState);
        ApplyTeamBtn.SetActive(applyTeamBtnState);
        KickOutTeamBtn.SetActive(kickOutTeamBtnState);
        TransferTeamLeaderBtn.SetActive(transLeaderBtnState);

        // Turned on here, but SetBlackListBtnState below hides it again when the role is on the
        // black list.
        SendMsgBtn.SetActive(true);
        InviteGuild.SetActive(string.IsNullOrEmpty(_guildName) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canInviteMember);
        SetBlackListBtnState(_enterUIType);

        BtnGrid.Reposition();
    }

    /// <summary>
    /// Picks language entry 541 when the role is in the hero's friend list and 540 otherwise; only
    /// the label text changes, not the click handler.
    /// </summary>
    public void SetFriendBtnInfo(ulong roleId)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.FriendList.Contains(roleId))
        {
            FriendLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(541);
        }
        else
        {
            FriendLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(540);
        }
    }

    #region 事件处理

    public void ImmediateHideInteractionUIEvent()
    {
        Close_Event(null);
    }

    /// <summary>
    /// Events for other roles are ignored. When the popup was opened from the friend list it
    /// closes; from anywhere else only the friend label is refreshed.
    /// </summary>
    public void FriendRemoveEvent(ulong roleId)
    {
        if (roleId != _roleId)
        {
            return;
        }
        if (_enterUIType == EnterInteractionUIType.From_Friend)
        {
            Close_Event(null);
        }
        else
        {
            SetFriendBtnInfo(roleId);
        }
    }

    /// <summary>
    /// Reacts only when the added friend is the role shown; the label then switches to its
    /// in-friend-list text.
    /// </summary>
    public void FreshAddFriend(object o, MiracleFreshAddFriendList evt)
    {
        if (evt.id != _roleId)
        {
            return;
        }
        SetFriendBtnInfo(evt.id);
    }

    /// <summary>
    /// Closes only when the event names the role currently shown; ImmediateHideInteractionUIEvent
    /// closes regardless of role.
    /// </summary>
    public void ImmediateHideInteractionUIByIdEvent(ulong roleId)
    {
        if (roleId == _roleId)
        {
            Close_Event(null);
        }
    }

    /// <summary>
    /// Only the friend, black list and chat entries show one of the two black list buttons: remove
    /// if the role is already black listed, add otherwise. Every other entry type hides both. For
    /// example, a popup opened from the scene shows neither.
    /// </summary>
    public void SetBlackListBtnState(EnterInteractionUIType enterUIType)
    {
        DebugUtil.Log("open type:" + enterUIType + " _roleid:" + _roleId);
        switch (enterUIType)
        {
            case EnterInteractionUIType.From_Friend:
            case EnterInteractionUIType.From_BlackList:
            case EnterInteractionUIType.From_Chat:
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList.Exists(p => p.roleId == _roleId))
                {
                    AddToBlackList.SetActive(false);
                    RemoveBlackList.SetActive(true);
                }
                else
                {
                    AddToBlackList.SetActive(true);
                    RemoveBlackList.SetActive(false);
                }
                break;
            default:
                AddToBlackList.SetActive(false);
                RemoveBlackList.SetActive(false);
                break;
        }

        // Independent of entry type, the message button is hidden for a black listed role and
        // shown otherwise, so this overrides whatever RefreshBtn or UpdateBtnState set.
        var list = Singleton<MiracleHero>.Instance.OnLineHeroRole.BlackList;
        if (list.Exists(p => p.roleId == _roleId))
        {
            SendMsgBtn.gameObject.SetActive(false);
        }
        else
        {
            SendMsgBtn.gameObject.SetActive(true);
        }
        BtnGrid.Reposition();
    }
    #endregion
}
