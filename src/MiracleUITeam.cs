/*
 * Drives a team window with three tabs (team platform listing, nearby teams and the player's own
 * team) plus invite and target-filter subpanels. InitComponent finds and caches the child objects
 * and components once; Awake calls it, and OpenPanel calls it again so it works even if reached
 * before Awake. Tab handlers toggle the list and info objects and light one tab button. The
 * platform tab asks the shared MiracleTeamMessage singleton for target team details, throttled by
 * ReqTargetDetailTeam. Team state is read from that singleton, and incoming team messages reopen
 * the matching tab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUITeam : MonoBehaviour
{
    public bool isInit;
    /// <summary>
    /// This and nearTeamId read the shared team message singleton on every access; the panel keeps
    /// no copy of either value.
    /// </summary>
    public int hangUpId { get { return Singleton<MiracleTeamMessage>.Instance.hangUpId; } }
    public int nearTeamId { get { return Singleton<MiracleTeamMessage>.Instance.nearTeamId; } }
    public GameObject btn_Close;
    public MiracleUITeamInvite Team_Invite;
    public MiracleUITeamTeamInfo Team_Info;
    public MiracleUITeamTeamList Team_List;
    public GameObject TeamPlatformBtn;
    public GameObject TeamPlatformBright;
    public GameObject NearTeamBtn;
    public GameObject NearTeamBright;
    public GameObject MyTeamBtn;
    public GameObject MyTeamBright;
    public MiracleUITeamChangeAims ChangeAims;
    public GameObject TeamPlatform;
    public GameObject NearbyTeam;
    UILabel Team_AllenceAddTips;
    public MiracleUIAllianceHelpPanel m_AllianceHelpsData;
    public int teamTargetInfoId;
    public int targetId;
    public bool activeAll;
    /// <summary>
    /// Id of the last target-detail request sent; OnEnable sets it to -1, so a first request after
    /// opening passes the throttle for any id other than -1.
    /// </summary>
    public int lastTeamInstanceId;
    public RefreshType RefreshBtnType;


    /// <summary>
    /// Guarded by isInit, so the calls from Awake and OpenPanel search the hierarchy only once; the
    /// paths must match the prefab, or Find returns null and the .gameObject access throws.
    /// </summary>
    public void InitComponent()
    {
        if (isInit)
            return;

        isInit = true;
        btn_Close = transform.Find("Team_MainBG/BtnClose").gameObject;
        Team_Info = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamTeamInfo>(transform.Find("Team_Info").gameObject);
        Team_Info.uiTeam = this;
        var listGo = transform.Find("Team_List").gameObject;
        listGo.SetActive(false);
        Team_List = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamTeamList>(listGo);
        Team_List.uiTeam = this;
        listGo.SetActive(true);
        TeamPlatform = listGo.transform.FindChild("TeamPlatform").gameObject;
        NearbyTeam = listGo.transform.FindChild("NearbyTeam").gameObject;
        Team_Invite = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamInvite>(transform.Find("Team_Info/InvitePlayer").gameObject);
        TeamPlatformBtn = transform.FindChild("PagingBtnRight/1").gameObject;
        TeamPlatformBright = TeamPlatformBtn.transform.FindChild("BtnNum01_Bright").gameObject;
        NearTeamBtn = transform.FindChild("PagingBtnRight/2").gameObject;
        NearTeamBright = NearTeamBtn.transform.FindChild("BtnNum02_Bright").gameObject;
        MyTeamBtn = transform.FindChild("PagingBtnRight/3").gameObject;
        MyTeamBright = MyTeamBtn.transform.FindChild("BtnNum03_Bright").gameObject;
        Team_AllenceAddTips = transform.Find("Team_Info/LabelTips").GetComponent<UILabel>();
        ChangeAims = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamChangeAims>(transform.FindChild("ChangeAims").gameObject);
        m_AllianceHelpsData = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllianceHelpPanel>(transform.Find("AllianceHelpsData").gameObject);
    }

    private void Awake()
    {
        InitComponent();
    }

    /// <summary>
    /// The click handlers and the create-team subscription last for the object's whole lifetime and
    /// are removed in OnDestroy, unlike the team message subscription, which follows OnEnable and
    /// OnDisable.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(btn_Close).onClick = OnClickBtn_Close;
        UIEventListener.Get(TeamPlatformBtn).onClick = OnClickTeamPlatform;
        UIEventListener.Get(NearTeamBtn).onClick = OnClickNearTeam;
        UIEventListener.Get(MyTeamBtn).onClick = OnClickMyTeam;
        MiracleEventCenter.Instance.Register<MiracleCreateTeamSucEvt>(OnCreateTeamSucEvt);
    }

    private void OnDestroy()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCreateTeamSucEvt>(OnCreateTeamSucEvt);
    }

    private void OnBack()
    {
        Team_Info.OnBack();
    }

    public void OnClickBtn_Close(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UITeam02);
    }

    public void OnClickTeamPlatform(GameObject go)
    {
        Team_List.IsClickRefreshBtn = false;
        SwitchTeamPlatform(true);
    }

    /// <summary>
    /// The immediate flag is passed on to ReqTargetDetailTeam; true skips its cooldown and id
    /// checks, so each click on this tab sends a new request.
    /// </summary>
    public void SwitchTeamPlatform(bool immediate)
    {
        RefreshBtnType = RefreshType.TeamPlatform;
        SetMenuBtnBright(1);
        Team_List.gameObject.SetActive(true);
        Team_Info.gameObject.SetActive(false);
        TeamPlatform.SetActive(true);
        NearbyTeam.SetActive(false);
        Team_List.ShowTeamInfoList();
        // Uses the fields targetId and activeAll; targetId is 0 after OnEnable unless
        // TurnToSearchTeamSpecificActivity has set it.
        ReqTargetDetailTeam(targetId, activeAll, immediate);
    }

    public void OnClickNearTeam(GameObject go)
    {
        Team_List.IsClickRefreshBtn = false;
        SetMenuBtnBright(2);
        Team_List.gameObject.SetActive(true);
        Team_Info.gameObject.SetActive(false);
        TeamPlatform.SetActive(false);
        NearbyTeam.SetActive(true);
        Team_List.SwitchNearTeam(true);
    }

    public void OnClickMyTeam(GameObject go)
    {
        SetMenuBtnBright(3);
        UpdateAllenceAddExpInfo();
        Team_List.gameObject.SetActive(false);
        Team_Info.gameObject.SetActive(true);

    }

    /// <summary>
    /// Exactly one highlight shows for 1, 2 or 3; any other value hides all three.
    /// </summary>
    public void SetMenuBtnBright(int i)
    {
        TeamPlatformBright.SetActive(i == 1);
        NearTeamBright.SetActive(i == 2);
        MyTeamBright.SetActive(i == 3);
    }

    /// <summary>
    /// Clears the target selection each time the window opens.
    /// </summary>
    private void OnEnable()
    {
        teamTargetInfoId = 0;
        targetId = 0;
        lastTeamInstanceId = -1;
        Team_Info.gameObject.SetActive(false);
        Team_List.gameObject.SetActive(false);
        Team_Invite.gameObject.SetActive(false);
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(OnTeamMessageEvt);

        var ldm = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
        if (ldm != null)
        {
            // Moves the daily reward UI far up, out of view, while this window is open; OnDisable
            // puts it back at the origin.
            ldm.transform.localPosition = new Vector3(0, 5000, 0);
        }

        // The My Team tab is offered only when the player is in a team.
        MyTeamBtn.SetActive(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam);
    }
    private void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(OnTeamMessageEvt);

        var ldm = MiracleUIManager.Instance.GetUIRoot<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward);
        if (ldm != null)
        {
            ldm.transform.localPosition = new Vector3(0, 0, 0);
        }
        // Disabling the window also asks the UI manager to close the team panel, so hiding it by
        // any route goes through ClosePanel.
        OnClickBtn_Close(null);
    }
    /// <summary>
    /// When CanTrunTab is false, this message is swallowed: the flag is set back to true and no tab
    /// changes, so one message is skipped each time the flag is cleared. Otherwise a player in a
    /// team is taken to the info tab, and a player without one goes to the platform list with
    /// index2 0.
    /// </summary>
    void OnTeamMessageEvt(object sender, MiracleTeamMessageEvt evt)
    {
        if (Singleton<MiracleTeamMessage>.Instance.CanTrunTab == false)
        {
            Singleton<MiracleTeamMessage>.Instance.CanTrunTab = true;
            return;
        }
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            OpenPanel(0);
            OnClickMyTeam(null);
        }
        else
        {
            OpenPanel(1, 0);
        }
    }

    /// <summary>
    /// Leaves the button unchanged when it has no child named Label or that child has no UILabel.
    /// </summary>
    public void SetBtnText(GameObject btn, string text)
    {
        Transform srt = btn.transform.FindChild("Label");
        if (srt != null)
        {
            UILabel lb = srt.GetComponent<UILabel>();
            if (lb != null)
            {
                lb.text = text;
            }
        }
    }

    /// <summary>
    /// Disables the button's collider to block further clicks; with isBack the collider is
    /// re-enabled by BackButtonState, otherwise it stays disabled.
    /// </summary>
    public void SetButtonState(GameObject go, bool isBack)
    {
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = false;
            if (isBack)
            {
                StartCoroutine(BackButtonState(go));
            }
        }
    }

    IEnumerator BackButtonState(GameObject go)
    {
        // Yielding a plain value makes Unity resume the coroutine on the next frame, so the button
        // is blocked for one frame.
        yield return 1;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }
    }

    /// <summary>
    /// index picks the subpanel: 0 is the player's own team, 1 the team list, 2 the invite panel
    /// over team info, 10 the info panel with invite shown, and any other value just info. For 1,
    /// index2 is the list's activity id, and 0 also sets isReset; for 2 it is passed to the invite
    /// panel's OpenPanel.
    /// </summary>
    public void OpenPanel(int index, int index2 = 0)
    {
        InitComponent();
        GameObject go = null;
        switch (index)
        {
            case 0://我的小队
                UpdateAllenceAddExpInfo();
                Team_List.gameObject.SetActive(false);
                go = Team_Info.gameObject;
                go.gameObject.SetActive(true);
                break;
            case 1://组队面板
                Team_Invite.gameObject.SetActive(false);
                Team_Info.gameObject.SetActive(false);

                go = Team_List.gameObject;
                Team_List.isReset = index2 == 0;
                Team_List.activeId = index2;
                go.gameObject.SetActive(true);
                Team_List.RefreshUI();
                // Ends by switching to the platform tab, which sets its highlight and sends an
                // immediate target-detail request.
                OnClickTeamPlatform(null);
                break;
            case 2://邀请面板
                Team_Info.gameObject.SetActive(true);
                Team_List.gameObject.SetActive(false);
                go = Team_Invite.gameObject;
                go.gameObject.SetActive(true);
                go.GetComponent<MiracleUITeamInvite>().OpenPanel(index2);
                break;
            case 10://队员界面循环
                Team_Invite.gameObject.SetActive(true);
                Team_List.gameObject.SetActive(false);
                go = Team_Info.gameObject;
                go.gameObject.SetActive(true);

                break;
            default:
                go = Team_Info.gameObject;
                go.gameObject.SetActive(true);
                break;
        }

        // The highlight comes from the result, not from index: any case that leaves Team_Info
        // active, including 2 and 10, lights My Team, and every other case lights Team Platform.
        SetMenuBtnBright(Team_Info.gameObject.activeInHierarchy ? 3 : 1);
        MyTeamBtn.SetActive(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam);
    }

    /// <summary>
    /// Any number of alliance members above zero is clamped to 1, so the value passed to text 6042
    /// is 1 * 500 / 100 = 5, formatted as "5"; with none, the tip label is cleared.
    /// </summary>
    public void UpdateAllenceAddExpInfo()
    {
        string tipText = string.Empty;
        int i = Singleton<MiracleTeamMessage>.Instance.GetAllenceMemberInTeam();
        if (i > 0)
        {
            i = 1;
            tipText = Singleton<MiracleLanguageManager>.Instance.GetText(6042, (i * 500f / 100f).ToString());//I18N
        }
        Team_AllenceAddTips.text = tipText;
    }

    /// <summary>
    /// Looks for the online hero's role id among the LeaderInfo entries. It returns true with that
    /// entry in leadTeam, or false with leadTeam null when the list is empty or has no match.
    /// </summary>
    public bool isLeader(out MiracleTeam leadTeam)
    {
        leadTeam = null;
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            leadTeam = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Find(p1 => { return p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID; });
            if (leadTeam != null)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only when the hero leads a team whose target is nonzero.
    /// </summary>
    public bool isLeaderTeamTarget()
    {
        MiracleTeam leadTeam = null;
        if (isLeader(out leadTeam) && leadTeam.target != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 1 refreshes nearby players and 2 nearby teams; any other value sends nothing.
    /// </summary>
    public void ReqTeam(int reqType)
    {
        switch (reqType)
        {

            case 1://请求附近玩家
                SendTeamNearPlayer();
                break;
            case 2://请求附近小队
                SendTeamNearTeam();
                break;
        }
    }

    /// <summary>
    /// The request carries no fields; it is serialized by the message singleton and handed to the
    /// net client.
    /// </summary>
    public void SendTeamNearPlayer()
    {
        Proto.CmdTeamRefreshNearPlayersReq p = new Proto.CmdTeamRefreshNearPlayersReq();
        byte[] data = Message<TeamNearPlayerMessage>.Instance.GetData<Proto.CmdTeamRefreshNearPlayersReq>(p);
        Net.NetClient.Instance.SendData(data, true);

    }
    public void SendTeamNearTeam()
    {
        Proto.CmdTeamRefreshNearTeamsReq p = new Proto.CmdTeamRefreshNearTeamsReq();
        byte[] data = Message<TeamNearTeamMessage>.Instance.GetData<Proto.CmdTeamRefreshNearTeamsReq>(p);
        Net.NetClient.Instance.SendData(data, true);

    }

    public void ShowChangeAims(TeamFilterType type)
    {
        ChangeAims.m_TeamFilterType = type;
        ChangeAims.gameObject.SetActive(true);
    }

    //目标小队详情
    static System.Predicate<MiracleTeam> djh;
    /// <summary>
    /// Sends when immediate is set, when the team message singleton's cooldown time is earlier than
    /// the current server time, or when the id differs from the last one sent; it returns whether
    /// it sent. For example, with last id 5, asking for 5 again before the cooldown time with
    /// immediate false sends nothing and returns false. The activeAll parameter hides the field of
    /// the same name.
    /// </summary>
    public bool ReqTargetDetailTeam(int teamInstanceId, bool activeAll, bool immediate = false)
    {
        if (immediate || Singleton<MiracleTeamMessage>.Instance.reqTargetTeamCD < Singleton<MiracleTime>.Instance.CurServerTime || lastTeamInstanceId != teamInstanceId)
        {
            Singleton<MiracleTeamMessage>.Instance.ReqTargetDetailTeam(teamInstanceId, activeAll);
            lastTeamInstanceId = teamInstanceId;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stores the id so that the platform tab requests details for it, and so that a later
    /// create-team success opens target filtering for it.
    /// </summary>
    public void TurnToSearchTeamSpecificActivity(int instanceId)
    {
        targetId = instanceId;
        OnClickTeamPlatform(null);
    }

    /// <summary>
    /// Without a chosen target (targetId is 0 after OnEnable), a successful team creation changes
    /// nothing here.
    /// </summary>
    public void OnCreateTeamSucEvt(object sender, MiracleCreateTeamSucEvt evt)
    {
        if (targetId <= 0)
            return;
        ShowChangeAims(TeamFilterType.TeamTargetFilter);
        ChangeAims.CreateTeamSuc(targetId);
    }


}
