/*
 * Runs the team-info page of the team panel. It finds its child widgets once and shows either
 * bright leader-only buttons or gray copies of them, depending on the player's team role. It fills
 * one member slot per child of the Member node and sends team requests (create, search, cancel
 * search, announce invite, enter instance) through the network client. Awake calls InitComponent
 * before any other method uses the fields. Start wires the clicks and registers event-center
 * handlers that OnDestroy removes, and OnEnable replays the team-message and status handlers. Team
 * state is shared through the MiracleTeamMessage singleton: leader and other member lists, the
 * matching flag, and the confirm flag and guids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Proto;

/// <summary>
/// Must sit under a transform whose parent carries MiracleUITeam, and its children must match the
/// paths used in InitComponent; any missing path makes Find return null and the chained gameObject
/// or GetComponent call throws.
/// </summary>
public class MiracleUITeamTeamInfo : MonoBehaviour
{
    /// <summary>
    /// One item per direct child of the Member node, in sibling order; RefershMemberListItem
    /// indexes this list, so slot 0 always receives the leader or, without a team, the player.
    /// </summary>
    public List<MiracleUITeamMemberItem> MemberList = new List<MiracleUITeamMemberItem>();
    /// <summary>
    /// Keeps InitComponent to a single pass; without it a second call would append a second set of
    /// items to MemberList and repeat the gray atlas swaps.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// Read from the parent in InitComponent; supplies hangUpId, the leader checks used by the
    /// click handlers, and the alliance-help data panel.
    /// </summary>
    public MiracleUITeam uiTeam;
    public UILabel Label_Target;
    public UILabel Btn_Broad_Label;
    public UILabel Btn_Alliance_Label;
    public UISprite Btn_Broad;
    public UISprite Btn_Alliance;
    public GameObject applyTips;
    public GameObject Label_tips;
    public GameObject Aims;
    public GameObject LeaderMark;
    public GameObject Btn_Create;
    public GameObject Btn_Exit;
    public GameObject Btn_Quick;
    public GameObject Btn_Match;
    public GameObject Btn_Apply;
    public GameObject Btn_Go;
    public GameObject btn_AimsAimBGBtn;
    public GameObject Btn_Match_Dark;
    public GameObject Btn_Apply_Dark;
    public GameObject Btn_Go_Dark;
    public GameObject Btn_Broad_Dark;
    public GameObject Btn_Alliance_Dark;
    /// <summary>
    /// Cached so Update can test and toggle the Broad and Alliance colliders every frame without a
    /// component lookup; the collider's enabled flag doubles as the record of whether a cooldown is
    /// being shown.
    /// </summary>
    private BoxCollider Btn_BroadCollider;
    private BoxCollider Btn_AllianceCollider;
    /// <summary>
    /// Bright and dark alliance-help buttons are switched as a pair by ShowBtnAlliancehelpState,
    /// and both route their clicks to OnAllienceHelpClick.
    /// </summary>
    private GameObject m_AllianceHelpsBright;
    private GameObject m_AllianceHelpsDark;

    private void Awake()
    {
        this.InitComponent();
    }

    /// <summary>
    /// Re-enables a button's collider one frame after SetButtonState disabled it, because Unity
    /// resumes a coroutine on the next frame after yielding a plain value; this blocks a second
    /// click in the same frame.
    /// </summary>
    private IEnumerator BackButtonState(GameObject go)
    {
        yield return 1;
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box != null)
        {
            box.enabled = true;
        }
    }

    public void EnterAcivityInstance()
    {
    }

    /// <summary>
    /// Looks up every widget by path, makes gray atlases for the dark button copies, and builds
    /// MemberList; Awake calls it, and the isInit guard makes later calls return at once.
    /// </summary>
    public void InitComponent()
    {
        if (this.isInit)
        {
            return;
        }
        this.isInit = true;
        // uiTeam is taken from the direct parent; if the parent lacks MiracleUITeam the field
        // stays null and every handler that uses it throws.
        this.uiTeam = this.transform.parent.GetComponent<MiracleUITeam>();
        this.Aims = this.transform.Find("Aims").gameObject;
        this.Btn_Create = this.transform.Find("Btn/Btn_Create").gameObject;
        this.Btn_Quick = this.transform.Find("Btn/Btn_Quick").gameObject;
        this.Btn_Match = this.transform.Find("Btn/Match/Btn_Match").gameObject;
        this.Btn_Match_Dark = this.transform.Find("Btn/Match/Btn_Match_Dark").gameObject;
        this.Btn_Apply = this.transform.Find("Btn/Apply/Btn_Apply").gameObject;
        this.applyTips = this.transform.Find("Btn/Apply/Btn_Apply/UI_Tips").gameObject;
        this.Btn_Apply_Dark = this.transform.Find("Btn/Apply/Btn_Apply_Dark").gameObject;
        this.Btn_Go = this.transform.Find("Btn/Go/Btn_Go").gameObject;
        this.Btn_Go_Dark = this.transform.Find("Btn/Go/Btn_Go_Dark").gameObject;
        this.Btn_Broad = this.transform.Find("Btn/Broad/Btn_Broad").GetComponent<UISprite>();
        this.Btn_Broad_Label = this.transform.Find("Btn/Broad/Btn_Broad/Label").GetComponent<UILabel>();
        this.Btn_Broad_Dark = this.transform.Find("Btn/Broad/Btn_Broad_Dark").gameObject;
        this.Btn_Alliance = this.transform.Find("Btn/Alliance/Btn_Alliance").GetComponent<UISprite>();
        this.Btn_Alliance_Label = this.transform.Find("Btn/Alliance/Btn_Alliance/Label").GetComponent<UILabel>();
        this.Btn_Alliance_Dark = this.transform.Find("Btn/Alliance/Btn_Alliance_Dark").gameObject;
        this.Btn_Exit = this.transform.Find("Btn/Exit/Btn_Exit").gameObject;
        this.m_AllianceHelpsBright = this.transform.Find("Btn/AllianceHelps/AllianceHelps_Go").gameObject;
        this.m_AllianceHelpsDark = this.transform.Find("Btn/AllianceHelps/AllianceHelps_Go_Dark").gameObject;
        // Each dark copy gets its atlas passed through ReplaceAtlasGray once here, so non-leaders
        // see gray versions while the bright originals keep the atlas they were built with.
        this.Btn_Match_Dark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Match_Dark.GetComponent<UISprite>().atlas);
        this.Btn_Apply_Dark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Apply_Dark.GetComponent<UISprite>().atlas);
        this.Btn_Go_Dark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Go_Dark.GetComponent<UISprite>().atlas);
        this.Btn_Broad_Dark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Broad_Dark.GetComponent<UISprite>().atlas);
        this.Btn_Alliance_Dark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Alliance_Dark.GetComponent<UISprite>().atlas);
        this.m_AllianceHelpsDark.GetComponent<UISprite>().atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.m_AllianceHelpsDark.GetComponent<UISprite>().atlas);
        this.Label_tips = this.transform.Find("Label_tips").gameObject;
        this.Label_Target = this.transform.Find("Aims/AimBG/Label01").GetComponent<UILabel>();
        this.btn_AimsAimBGBtn = this.transform.Find("Aims/AimBG/Btn").gameObject;
        // Colliders are read from the UISprite components' objects, so Btn_Broad and Btn_Alliance
        // must be assigned before these lines.
        this.Btn_BroadCollider = this.Btn_Broad.GetComponent<BoxCollider>();
        this.Btn_AllianceCollider = this.Btn_Alliance.GetComponent<BoxCollider>();
        // The leader mark lives only under the first member slot, which RefershMemberListItem
        // always fills with the leader.
        this.LeaderMark = this.transform.Find("Member/Member01/LeaderMark").gameObject;
        Transform memberRoot = this.transform.Find("Member");
        MiracleUITeamMemberItem item;
        // Each direct child of Member becomes one slot; the item is reset before it is added, so
        // every slot starts empty.
        foreach (Transform child in memberRoot)
        {
            item = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamMemberItem>(child.gameObject);
            item.ResetItem();
            this.MemberList.Add(item);
            // The horizontal offset is chosen by the slot's position after it is added: first
            // -441, second -138, third 140, fourth 421; a fifth or later child keeps whatever
            // offset it already had.
            if (this.MemberList.Count == 1)
            {
                item.TeamBoxPosOffset.x = -441f;
            }
            else if (this.MemberList.Count == 2)
            {
                item.TeamBoxPosOffset.x = -138f;
            }
            else if (this.MemberList.Count == 3)
            {
                item.TeamBoxPosOffset.x = 140f;
            }
            else if (this.MemberList.Count == 4)
            {
                item.TeamBoxPosOffset.x = 421f;
            }
        }
        // Create and Quick start hidden; Start still attaches their click handlers.
        Singleton<ToolHelper>.Instance.RemoveSurfaceLanguage(this.Label_Target);
        this.Btn_Create.SetActive(false);
        this.Btn_Quick.SetActive(false);
    }

    /// <summary>
    /// Checks run in order and each failure shows its own text and stops: the alliance function
    /// must be unlocked, the player must belong to an alliance, and the team must hold fewer than
    /// four people.
    /// </summary>
    public void OnAllienceHelpClick(GameObject go)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091, new object[0]), true, false);
            return;
        }
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(782, new object[0]), true, false);
            return;
        }
        // Leader and other entries are counted together; for example one leader plus three others
        // gives 4, which is rejected.
        if ((Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count + Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count) >= 4)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(7822, new object[0]), true, false);
            return;
        }
        // The mercenary data request is sent, and then the parent's help panel is shown and
        // SetData is called in the same click.
        Singleton<MiracleTeamMessage>.Instance.OnCmdTeamInstanceMercenaryDataReq();
        this.uiTeam.m_AllianceHelpsData.gameObject.SetActive(true);
        this.uiTeam.m_AllianceHelpsData.SetData();
    }

    /// <summary>
    /// If the leader's target is a key in the team-instance table, the server is asked for that
    /// instance's day count; the apply tip is then synced with the pending join-request flag.
    /// </summary>
    public void OnBack()
    {
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 && InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target))
        {
            Singleton<MiracleTeamMessage>.Instance.TeamInstanceDayTimesReq((uint)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target);
        }
        this.applyTips.SetActive(MiracleTaskManager.Instance.isAskJoinTeam);
    }

    /// <summary>
    /// Opens the parent's target picker with the team-target filter.
    /// </summary>
    public void OnClickbtn_AimsAimBGBtn(GameObject go)
    {
        this.uiTeam.ShowChangeAims(TeamFilterType.TeamTargetFilter);
    }

    /// <summary>
    /// Alliance membership is checked before leadership. A leader with a target sends flag 1 only
    /// if teamAllianceInveiteCD is already below server time, so a click during the cooldown does
    /// nothing. Update then grays the button while the cooldown runs.
    /// </summary>
    public void OnClickBtn_Alliance(GameObject go)
    {
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(782, new object[0]), true, false);
            return;
        }
        if (this.uiTeam.isLeaderTeamTarget())
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAllianceInveiteCD < Singleton<MiracleTime>.Instance.CurServerTime)
            {
                this.SetButtonState(go, true);
                this.SendCmdTeamAnnounceInveite(1);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205, new object[0]), true, false);
        }
    }

    /// <summary>
    /// The callback runs once the team window is shown: it makes the window visible at the origin
    /// and clears the tip object and the task manager's open-team and join-request flags.
    /// </summary>
    public void OnClickBtn_Apply(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleTeamWindows>(MiracleEnumType.UIType.UITeamWindow, Vector3.zero, new Action<MiracleTeamWindows>((MiracleTeamWindows window) =>
        {
            window.TeamWindowsPanel.alpha = 1f;
            window.SetPosition(Vector3.zero);
            this.applyTips.SetActive(false);
            MiracleTaskManager.Instance.OpenTeam = false;
            MiracleTaskManager.Instance.isAskJoinTeam = false;
            MiracleTaskManager.Instance.tips.SetActive(false);
        }));
    }

    /// <summary>
    /// Same shape as the alliance button but without the alliance check, uses
    /// teamAnnounceInveiteCD, and sends flag 0.
    /// </summary>
    public void OnClickBtn_Broad(GameObject go)
    {
        if (this.uiTeam.isLeaderTeamTarget())
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAnnounceInveiteCD < Singleton<MiracleTime>.Instance.CurServerTime)
            {
                this.SetButtonState(go, true);
                this.SendCmdTeamAnnounceInveite(0);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205, new object[0]), true, false);
        }
    }

    /// <summary>
    /// Clears stored invite and apply messages before asking the server to create a team.
    /// </summary>
    public void OnClickBtn_Create(GameObject go)
    {
        Singleton<MiracleTeamMessage>.Instance.ClearTeamInviteAndApplyMsg();
        this.SendCmdTeamCreateTeamReq();
    }

    /// <summary>
    /// Does nothing without a team. Otherwise it opens a confirm box with text 5561: confirm sends
    /// the exit request and cancel hides the prompt. InviteTeamMemberCD is passed to ShowBox as a
    /// float argument. RegisterMiracleTeamChangeEvt is called on the box after ShowBox.
    /// </summary>
    public void OnClickBtn_Exit(GameObject go)
    {
        if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, new Action<MiracleConfirmBox>((MiracleConfirmBox box) =>
        {
            box.ShowBox(Singleton<MiracleLanguageManager>.Instance.GetText(5561, new object[0]), new Action(() =>
            {
                Singleton<MiracleTeamMessage>.Instance.ExitTeamReq();
            }), new Action(() =>
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
            }), false, null, true, (float)Singleton<MiracleTeamMessage>.Instance.InviteTeamMemberCD, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
            box.RegisterMiracleTeamChangeEvt();
        }));
    }

    /// <summary>
    /// Validates every condition for entering the team instance in a fixed order, showing a tip and
    /// returning on the first failure. On success it sends the enter request, marks the player as
    /// confirmed and starts the confirm countdown that grays the Go button.
    /// </summary>
    public void OnClickBtn_Go(GameObject go)
    {
        // Cleared at the start so a rejected click leaves the flag false; it is set true again
        // only after the request has gone out.
        Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
        MiracleTeam team = null;
        // isLeader returns the player's own team entry through team; non-leaders get text 5205.
        if (!this.uiTeam.isLeader(out team))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205, new object[0]), true, false);
            return;
        }
        // A target of 0 is rejected with the same text as a non-leader; RefershTeamTarget also
        // grays Go for that value.
        if (team.target == 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205, new object[0]), true, false);
            return;
        }
        // The hang-up target is not an enterable instance and gets its own text.
        if (team.target == this.uiTeam.hangUpId)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5221, new object[0]), true, false);
            return;
        }
        // A target missing from the instance table is only logged with the target id and the
        // player's level; no tip is shown.
        TeamInstanceInfo info = InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(team.target) ? InfoMgr<TeamInstanceInfo>.Instance.InfoDic[team.target] : null;
        if (info == null)
        {
            DebugUtil.LogError("未找到组队副本：id:" + team.target.ToString() + "  队长等级：" + Singleton<MiracleHero>.Instance.OnLineHeroRole.level.ToString());
            return;
        }
        // The compensation panel is closed before the day-count check, so it closes even if a
        // later check rejects the click.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UICompensation))
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UICompensation);
        }
        if (!Singleton<MiracleTeamMessage>.Instance.HaveEnterInstanceTimes(info, false))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819, new object[0]), true, false);
            return;
        }
        // Instances with activeId 6 or 7 add VIP-level and kill-count rules. The leader is checked
        // first and alone. Then all other members are collected, and each failing name gets its
        // own tip. VIP failures win over kill failures. Example: member A has vipLv 2 against
        // enterVipLv 3, and member B has killCount 10 against killMonsterNum 10; only A's 6103 tip
        // is shown.
        if (info.activeId == 6 || info.activeId == 7)
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo != null && Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].vipLv < info.enterVipLv)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6103, new object[] { Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].name }), true, false);
                    return;
                }
                // The comparison is >=, so reaching killMonsterNum exactly already fails.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].killCount >= info.killMonsterNum)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104, new object[] { Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].name }), true, false);
                    return;
                }
            }
            List<string> vipList = new List<string>();
            List<string> killList = new List<string>();
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo != null && Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].vipLv < info.enterVipLv)
                    {
                        vipList.Add(Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].name);
                    }
                    if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].killCount >= info.killMonsterNum)
                    {
                        killList.Add(Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].name);
                    }
                }
            }
            if (vipList.Count > 0)
            {
                for (int i = 0; i < vipList.Count; i++)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6103, new object[] { vipList[i] }), true, false);
                }
                return;
            }
            if (killList.Count > 0)
            {
                for (int i = 0; i < killList.Count; i++)
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6104, new object[] { killList[i] }), true, false);
                }
                return;
            }
        }
        // Leader and others together must reach teamNum; with teamNum 3, a leader plus one other
        // gives 2 and shows text 5081.
        if ((Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count) < info.teamNum)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5081, new object[0]), true, false);
            return;
        }
        List<string> offlineList = new List<string>();
        List<string> busyList = new List<string>();
        List<string> lowLevelList = new List<string>();
        // The three lists are filled only when the first leader entry is the player; otherwise
        // they stay empty and the three checks below pass.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId == Singleton<MiracleHero>.Instance.onLineRoleID)
        {
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
            {
                MiracleTeam member = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                if (!member.isOnline)
                {
                    offlineList.Add(member.name);
                }
                // Members whose state equals 1 are gathered into busyList for the joined tip
                // below.
                if (member.state == 1)
                {
                    busyList.Add(member.name);
                }
                // level is widened to long for the comparison with the team's lowLv; a member
                // below lowLv is listed.
                if ((long)member.level < team.lowLv)
                {
                    lowLevelList.Add(member.name);
                }
            }
        }
        // Precedence is low level (one text with no names), then offline (one tip per name), then
        // busyList (one combined tip).
        if (lowLevelList.Count != 0)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415, new object[0]), true, false);
            return;
        }
        if (offlineList.Count != 0)
        {
            for (int i = 0; i < offlineList.Count; i++)
            {
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5086, new object[] { offlineList[i] }), true, false);
            }
            return;
        }
        if (busyList.Count != 0)
        {
            // Names are joined with commas and followed by text 778 formatted with the instance
            // name; for members "A" and "B" the tip starts "A,B".
            MiracleUIManager.Instance.OpenErrorTips(string.Join(",", busyList.ToArray()) + Singleton<MiracleLanguageManager>.Instance.GetText(778, new object[] { Singleton<MiracleLanguageManager>.Instance.GetText(info.nameId, new object[0]) }), true, false);
            return;
        }
        // All confirm marks are cleared before the player's own role is marked confirmed, so
        // earlier rounds leave nothing behind.
        Singleton<MiracleTeamMessage>.Instance.ResetInviteTeamMemberConfirm(false);
        Singleton<MiracleTeamMessage>.Instance.SetInviteTeamMemberConfirm(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID, true);
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5209, new object[0]), true, false);
        this.SendCmdTeamInstanceEnterReq(info.id);
        Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = true;
        // A fresh guid goes into both last and cur. SetUIBtn_GoStateCheck clears the confirm flag
        // only if the two still match when its timer fires.
        Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid = Guid.NewGuid().ToString();
        Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid = Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid;
        // Publishing the confirm event locally triggers
        // OnCmdTeamInstanceInviteTeamMemberConfirmResEvt here and in any other subscriber.
        MiracleEventCenter.Instance.Publish<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(null, new MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt());
        // Called after the flag is set, so Go turns gray, its collider is disabled and the
        // countdown timer starts.
        this.SetBtn_GoState();
    }

    /// <summary>
    /// Toggles matching for a leader with a target: cancel when IsMatch is set, start otherwise.
    /// The label is updated only when the server's reply event arrives. The collider is off for one
    /// frame so a double click cannot send both requests.
    /// </summary>
    public void OnClickBtn_Match(GameObject go)
    {
        if (this.uiTeam.isLeaderTeamTarget())
        {
            this.SetButtonState(go, true);
            if (Singleton<MiracleTeamMessage>.Instance.IsMatch)
            {
                this.SendCmdTeamCancelSearchReq();
                return;
            }
            this.SendCmdTeamLeaderStartSearchReq();
            return;
        }
        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5205, new object[0]), true, false);
    }

    public void OnClickBtn_Quick(GameObject go)
    {
        // Asks the parent to open its panel with arguments 1 and 0.
        this.uiTeam.OpenPanel(1, 0);
    }

    /// <summary>
    /// Skipped while inactive. OnEnable replays OnTeamMessageEvt, which calls RefershMatchLabel, so
    /// the label is brought up to date when the page is shown again.
    /// </summary>
    private void OnCmdTeamCancelSearchResEvt(object sender, MiracleCmdTeamCancelSearchResEvt evt)
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        this.RefershMatchLabel();
    }

    /// <summary>
    /// Skipped while inactive for the same reason; the team-message replay on enable also calls
    /// RefershTeamTarget.
    /// </summary>
    private void OnCmdTeamChangeTeamInfoReqEvt(object sender, MiracleCmdTeamChangeTeamInfoNtfEvt evt)
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        this.RefershTeamTarget();
    }

    /// <summary>
    /// Has no active check, so the Go button state is updated even while the page is hidden.
    /// </summary>
    private void OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(object sender, MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt evt)
    {
        this.SetBtn_GoState();
    }

    /// <summary>
    /// Text 5207 is shown only when IsMatch is true after the reply; the label is refreshed in both
    /// cases.
    /// </summary>
    private void OnCmdTeamLeaderStartSearchResEvt(object sender, MiracleCmdTeamLeaderStartSearchResEvt evt)
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        if (Singleton<MiracleTeamMessage>.Instance.IsMatch)
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5207, new object[0]), true, false);
        }
        this.RefershMatchLabel();
    }

    /// <summary>
    /// Removes the same nine handlers Start registers, using new delegates built from the same
    /// methods.
    /// </summary>
    private void OnDestroy()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(new MiracleEventCenter.EventHandler<MiracleTeamMessageEvt>(this.OnTeamMessageEvt));
        MiracleEventCenter.Instance.Unregister<MiracleTeamStatusNtfEvt>(new MiracleEventCenter.EventHandler<MiracleTeamStatusNtfEvt>(this.OnTeamStatusNtfEvt));
        MiracleEventCenter.Instance.Unregister<MiracleRoleEnterInstance>(new MiracleEventCenter.EventHandler<MiracleRoleEnterInstance>(this.OnMiracleRoleEnterInstance));
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamCancelSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamCancelSearchResEvt>(this.OnCmdTeamCancelSearchResEvt));
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamChangeTeamInfoNtfEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamChangeTeamInfoNtfEvt>(this.OnCmdTeamChangeTeamInfoReqEvt));
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamLeaderStartSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamLeaderStartSearchResEvt>(this.OnCmdTeamLeaderStartSearchResEvt));
        MiracleEventCenter.Instance.Unregister<MiracleTeamInstanceMemberMinLevelFailed>(new MiracleEventCenter.EventHandler<MiracleTeamInstanceMemberMinLevelFailed>(this.OnTeamInstanceMemberMinLevelFailed));
        MiracleEventCenter.Instance.Unregister<MiracleTeamErrorTeamInstance_DayTimesFailedEvt>(new MiracleEventCenter.EventHandler<MiracleTeamErrorTeamInstance_DayTimesFailedEvt>(this.OnTeamErrorTeamInstance_DayTimesFailedEvt));
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(this.OnCmdTeamInstanceInviteTeamMemberConfirmResEvt));
    }

    /// <summary>
    /// Runs after Awake, so the fields are set. The handlers ignore their arguments, and activeSelf
    /// is already true here, so both refresh fully.
    /// </summary>
    private void OnEnable()
    {
        this.OnTeamMessageEvt(null, null);
        this.OnTeamStatusNtfEvt(null, null);
    }

    private void OnDisable()
    {
    }

    /// <summary>
    /// Entering an instance can change the confirm flag held by MiracleTeamMessage, so the Go
    /// button is re-evaluated.
    /// </summary>
    private void OnMiracleRoleEnterInstance(object sender, MiracleRoleEnterInstance evt)
    {
        this.SetBtn_GoState();
    }

    /// <summary>
    /// A day-count failure from the server re-evaluates the Go button.
    /// </summary>
    private void OnTeamErrorTeamInstance_DayTimesFailedEvt(object sender, MiracleTeamErrorTeamInstance_DayTimesFailedEvt evt)
    {
        this.SetBtn_GoState();
    }

    /// <summary>
    /// A minimum-level failure from the server re-evaluates the Go button.
    /// </summary>
    private void OnTeamInstanceMemberMinLevelFailed(object sender, MiracleTeamInstanceMemberMinLevelFailed evt)
    {
        this.SetBtn_GoState();
    }

    /// <summary>
    /// hasTeam means the player has a team; isTeamLeader means the player leads it. Leader-only buttons show
    /// bright for the leader and as gray copies for everyone else.
    /// </summary>
    private void OnTeamMessageEvt(object sender, MiracleTeamMessageEvt evt)
    {
        // The aims button needs both a team and leadership. LeaderMark shows for any team because
        // slot 0 always holds the leader. SetBtn_GoState runs before RefershTeamTarget, so when
        // both set the Go sprite atlas, the target's choice wins.
        bool hasTeam;
        bool isTeamLeader;
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        // The apply tip follows the task manager's pending join-request flag on every team
        // message.
        this.applyTips.SetActive(MiracleTaskManager.Instance.isAskJoinTeam);
        hasTeam = Singleton<MiracleTeamMessage>.Instance.IsHaveTeam;
        isTeamLeader = Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID);
        this.Label_tips.SetActive(!hasTeam);
        this.Aims.SetActive(hasTeam);
        this.Btn_Exit.SetActive(hasTeam);
        this.LeaderMark.SetActive(hasTeam);
        this.btn_AimsAimBGBtn.SetActive(!hasTeam ? false : isTeamLeader);
        this.Btn_Go.SetActive(isTeamLeader);
        this.Btn_Broad.gameObject.SetActive(isTeamLeader);
        this.Btn_Alliance.gameObject.SetActive(isTeamLeader);
        this.Btn_Match.SetActive(isTeamLeader);
        this.Btn_Apply.SetActive(isTeamLeader);
        this.Btn_Go_Dark.SetActive(!isTeamLeader);
        this.Btn_Broad_Dark.gameObject.SetActive(!isTeamLeader);
        this.Btn_Alliance_Dark.gameObject.SetActive(!isTeamLeader);
        this.Btn_Match_Dark.SetActive(!isTeamLeader);
        this.Btn_Apply_Dark.SetActive(!isTeamLeader);
        this.SetBtn_GoState();
        this.RefershTeamTarget();
        this.RefershMemberListItem();
        this.RefershMatchLabel();
    }

    private void OnTeamStatusNtfEvt(object sender, MiracleTeamStatusNtfEvt evt)
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        this.RefershMemberListItem();
    }

    /// <summary>
    /// Shows text 763 while IsMatch is set and 762 otherwise; the Label child is looked up on each
    /// call.
    /// </summary>
    public void RefershMatchLabel()
    {
        UILabel matchLabel;
        int textId;
        matchLabel = this.Btn_Match.transform.FindChild("Label").GetComponent<UILabel>();
        textId = Singleton<MiracleTeamMessage>.Instance.IsMatch ? 763 : 762;
        matchLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(textId, new object[0]);
    }

    /// <summary>
    /// Slot order is leader first, then others in server order. Every slot is reset, and only the
    /// first members.Count slots are filled. Members beyond the slot count are not shown.
    /// </summary>
    public void RefershMemberListItem()
    {
        // The leader entry goes first, then every other entry in list order. Without a leader
        // entry, one MiracleTeam is built from the online hero's role with teamId and teamnum 0
        // and isOnline true, so slot 0 shows the player.
        List<MiracleTeam> members;
        MiracleHeroRole role;
        MiracleTeam team;
        MiracleTeam other;
        int i;
        members = new List<MiracleTeam>();
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            team = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0];
            members.Add(team);
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                for (i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                {
                    other = Singleton<MiracleTeamMessage>.Instance.OthersInfo[i];
                    members.Add(other);
                }
            }
        }
        else
        {
            role = Singleton<MiracleHero>.Instance.OnLineHeroRole;
            members.Add(new MiracleTeam {
                level = role.level,
                name = role.name,
                gulidName = role.guildName,
                mapId = (uint)role.mapId,
                isOnline = true,
                hp = (uint)role.CurHp,
                maxHp = (uint)role.MaxHp,
                namcolor = role.nameColor,
                occu = (uint)role.occupation,
                pkPoint = role.battlepoint,
                roleId = role.roleID,
                teamId = 0,
                teamnum = 0,
                heaIconID = role.currHeadIconId
            });
        }
        // Every slot is reset and then filled only if a member exists at that index; with 4 slots
        // and 2 members, slots 0 and 1 are set and slots 2 and 3 stay empty.
        for (i = 0; i < this.MemberList.Count; i++)
        {
            this.MemberList[i].ResetItem();
            if (i < members.Count)
            {
                this.MemberList[i].SetItem(members[i]);
            }
        }
    }

    /// <summary>
    /// Sets the target label and the Go and alliance-help look from the leader's target. The label
    /// starts as text 770 and stays that way without a team. A target of 0 shows surface text 739.
    /// The hang-up target shows its name from the target table. An instance id shows the instance
    /// name; any other value leaves the label at 770 and the buttons untouched.
    /// </summary>
    public void RefershTeamTarget()
    {
        int targetId;
        int lowLevel;
        int highLevel;
        UISprite sprite;
        TeamTargetInfo info;
        this.Label_Target.text = Singleton<MiracleLanguageManager>.Instance.GetText(770, new object[0]);
        if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            return;
        }
        // -1 is used when there is no leader entry; it is neither 0 nor, as long as hangUpId
        // differs, the hang-up id, so it reaches the instance lookup.
        targetId = -1;
        lowLevel = 0;
        highLevel = 0;
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            targetId = Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target;
            lowLevel = Convert.ToInt32(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].lowLv);
            highLevel = Convert.ToInt32(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].highLv);
        }
        sprite = this.Btn_Go.GetComponent<UISprite>();
        if (targetId == 0)
        {
            // A team with no target grays Go and turns the help button dark for the leader.
            this.Label_Target.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739, new object[0]);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.Btn_Go, false);
            sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
            this.ShowBtnAlliancehelpState(false);
            return;
        }
        if (targetId == this.uiTeam.hangUpId)
        {
            info = InfoMgr<TeamTargetInfo>.Instance.InfoDic[targetId];
            // The label is the target name followed by the level range in parentheses, each end
            // passed through GetCurLvlShowName.
            this.Label_Target.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.lan, new object[0]) + "(" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(lowLevel) + "-" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(highLevel) + ")";
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.Btn_Go, false);
            sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
            this.ShowBtnAlliancehelpState(false);
            return;
        }
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(targetId))
        {
            // Only a real instance target brings Go back to the normal atlas and label color.
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(this.Btn_Go, true);
            sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite.atlas);
            this.Label_Target.text = Singleton<MiracleLanguageManager>.Instance.GetText(InfoMgr<TeamInstanceInfo>.Instance.InfoDic[targetId].nameId, new object[0]) + "(" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(lowLevel) + "-" + Singleton<ToolHelper>.Instance.GetCurLvlShowName(highLevel) + ")";
            // The help button turns bright only when the instance's canUseEmployee is exactly 1.
            if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic[targetId].canUseEmployee == 1)
            {
                this.ShowBtnAlliancehelpState(true);
                return;
            }
            this.ShowBtnAlliancehelpState(false);
        }
    }

    /// <summary>
    /// Resets every slot without filling any; RefershMemberListItem performs the same reset before
    /// it fills the slots.
    /// </summary>
    public void ResetMemberListItem()
    {
        for (int i = 0; i < this.MemberList.Count; i++)
        {
            this.MemberList[i].ResetItem();
        }
    }

    /// <summary>
    /// Broad sends flag 0 and Alliance sends flag 1. Each Send method builds its command,
    /// serializes it through the matching Message singleton, and passes the bytes to the network
    /// client with true as the second argument.
    /// </summary>
    public void SendCmdTeamAnnounceInveite(uint flag)
    {
        CmdTeamAnnounceInveite invite;
        byte[] buffer;
        invite = new CmdTeamAnnounceInveite();
        invite.flag = flag;
        buffer = Message<TeamAnnounceInveiteReqMeessage>.Instance.GetData<CmdTeamAnnounceInveite>(invite);
        Net.NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Sends an empty cancel-search command; the reply arrives through OnCmdTeamCancelSearchResEvt.
    /// </summary>
    public void SendCmdTeamCancelSearchReq()
    {
        CmdTeamCancelSearchReq req;
        byte[] buffer;
        req = new CmdTeamCancelSearchReq();
        buffer = Message<TeamCancelSearchReqMessage>.Instance.GetData<CmdTeamCancelSearchReq>(req);
        Net.NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Sends an empty create-team command.
    /// </summary>
    public void SendCmdTeamCreateTeamReq()
    {
        CmdTeamCreateTeamReq req;
        byte[] buffer;
        req = new CmdTeamCreateTeamReq();
        buffer = Message<TeamCreateMessage>.Instance.GetData<CmdTeamCreateTeamReq>(req);
        Net.NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Carries the id field of the instance table row chosen in OnClickBtn_Go.
    /// </summary>
    public void SendCmdTeamInstanceEnterReq(int id)
    {
        CmdTeamInstanceEnterReq req;
        byte[] buffer;
        req = new CmdTeamInstanceEnterReq();
        req.infoId = id;
        buffer = Message<TeamInstanceMessage>.Instance.GetData<CmdTeamInstanceEnterReq>(req);
        Net.NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// Sends an empty start-search command; the reply arrives through
    /// OnCmdTeamLeaderStartSearchResEvt.
    /// </summary>
    public void SendCmdTeamLeaderStartSearchReq()
    {
        CmdTeamLeaderStartSearchReq req;
        byte[] buffer;
        req = new CmdTeamLeaderStartSearchReq();
        buffer = Message<TeamLeaderStartSearchReqMessage>.Instance.GetData<CmdTeamLeaderStartSearchReq>(req);
        Net.NetClient.Instance.SendData(buffer, true);
    }

    /// <summary>
    /// While IsTeamMemberConfirm is set, Go shows text 794, turns gray and takes no clicks. The
    /// pending check is cancelled and rescheduled for InviteTeamMemberCD seconds, so repeated calls
    /// leave a single timer. Otherwise Go shows surface text 760 with normal colors and atlas.
    /// </summary>
    public void SetBtn_GoState()
    {
        UILabel label;
        UISprite sprite;
        label = this.Btn_Go.transform.FindChild("Label").GetComponent<UILabel>();
        sprite = this.Btn_Go.GetComponent<UISprite>();
        this.Btn_Go.GetComponent<BoxCollider>().enabled = !Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm;
        if (Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm)
        {
            label.text = Singleton<MiracleLanguageManager>.Instance.GetText(794, new object[0]);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(label);
            sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(sprite.atlas);
            base.CancelInvoke("SetUIBtn_GoStateCheck");
            base.Invoke("SetUIBtn_GoStateCheck", (float)Singleton<MiracleTeamMessage>.Instance.InviteTeamMemberCD);
            return;
        }
        label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(760, new object[0]);
        Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(label);
        sprite.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(sprite.atlas);
    }

    /// <summary>
    /// Does nothing when the object has no BoxCollider. With isBack false the collider stays
    /// disabled until other code enables it; every caller in this class passes true.
    /// </summary>
    public void SetButtonState(GameObject go, bool isBack)
    {
        BoxCollider collider;
        collider = go.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = false;
            if (isBack)
            {
                base.StartCoroutine(this.BackButtonState(go));
            }
        }
    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks the timer. If the guids still match,
    /// the confirm flag is cleared. Either way Go is refreshed, and a flag that is still set
    /// schedules another check.
    /// </summary>
    public void SetUIBtn_GoStateCheck()
    {
        if (Singleton<MiracleTeamMessage>.Instance.curTeamMemberConfirmGuid == Singleton<MiracleTeamMessage>.Instance.lastTeamMemberConfirmGuid)
        {
            Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
        }
        this.SetBtn_GoState();
    }

    /// <summary>
    /// If the employee function is locked, both help buttons are hidden. A leader sees bright when
    /// show is true and dark otherwise. When show is true and the player has an unlocked alliance,
    /// mercenary data is requested as well. Everyone else sees only the dark button.
    /// </summary>
    public void ShowBtnAlliancehelpState(bool show)
    {
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AllianceEmployee))
        {
            this.m_AllianceHelpsBright.SetActive(false);
            this.m_AllianceHelpsDark.SetActive(false);
            return;
        }
        if (Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance) && Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
            {
                if (show)
                {
                    Singleton<MiracleTeamMessage>.Instance.OnCmdTeamInstanceMercenaryDataReq();
                }
            }
            this.m_AllianceHelpsBright.SetActive(show);
            this.m_AllianceHelpsDark.SetActive(!show);
            return;
        }
        this.m_AllianceHelpsBright.SetActive(false);
        this.m_AllianceHelpsDark.SetActive(true);
    }

    /// <summary>
    /// Start runs after the first OnEnable, so the handlers registered here miss nothing, because
    /// OnEnable already refreshed the page. Create and Quick get click handlers even though
    /// InitComponent hid them. The closing check repeats OnBack's day-count request for the
    /// leader's instance target.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(this.Btn_Create).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Create);
        UIEventListener.Get(this.Btn_Exit).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Exit);
        UIEventListener.Get(this.Btn_Quick).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Quick);
        UIEventListener.Get(this.Btn_Broad.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Broad);
        UIEventListener.Get(this.Btn_Alliance.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Alliance);
        UIEventListener.Get(this.Btn_Match).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Match);
        UIEventListener.Get(this.Btn_Apply).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Apply);
        UIEventListener.Get(this.Btn_Go).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Go);
        UIEventListener.Get(this.btn_AimsAimBGBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickbtn_AimsAimBGBtn);
        UIEventListener.Get(this.m_AllianceHelpsBright).onClick = new UIEventListener.VoidDelegate(this.OnAllienceHelpClick);
        UIEventListener.Get(this.m_AllianceHelpsDark).onClick = new UIEventListener.VoidDelegate(this.OnAllienceHelpClick);
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(new MiracleEventCenter.EventHandler<MiracleTeamMessageEvt>(this.OnTeamMessageEvt));
        MiracleEventCenter.Instance.Register<MiracleTeamStatusNtfEvt>(new MiracleEventCenter.EventHandler<MiracleTeamStatusNtfEvt>(this.OnTeamStatusNtfEvt));
        MiracleEventCenter.Instance.Register<MiracleRoleEnterInstance>(new MiracleEventCenter.EventHandler<MiracleRoleEnterInstance>(this.OnMiracleRoleEnterInstance));
        MiracleEventCenter.Instance.Register<MiracleCmdTeamCancelSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamCancelSearchResEvt>(this.OnCmdTeamCancelSearchResEvt));
        MiracleEventCenter.Instance.Register<MiracleCmdTeamChangeTeamInfoNtfEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamChangeTeamInfoNtfEvt>(this.OnCmdTeamChangeTeamInfoReqEvt));
        MiracleEventCenter.Instance.Register<MiracleCmdTeamLeaderStartSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamLeaderStartSearchResEvt>(this.OnCmdTeamLeaderStartSearchResEvt));
        MiracleEventCenter.Instance.Register<MiracleTeamInstanceMemberMinLevelFailed>(new MiracleEventCenter.EventHandler<MiracleTeamInstanceMemberMinLevelFailed>(this.OnTeamInstanceMemberMinLevelFailed));
        MiracleEventCenter.Instance.Register<MiracleTeamErrorTeamInstance_DayTimesFailedEvt>(new MiracleEventCenter.EventHandler<MiracleTeamErrorTeamInstance_DayTimesFailedEvt>(this.OnTeamErrorTeamInstance_DayTimesFailedEvt));
        MiracleEventCenter.Instance.Register<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(this.OnCmdTeamInstanceInviteTeamMemberConfirmResEvt));
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 && InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey(Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target))
        {
            Singleton<MiracleTeamMessage>.Instance.TeamInstanceDayTimesReq((uint)Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].target);
        }
    }

    /// <summary>
    /// Each frame shows the remaining cooldown on the Broad and Alliance buttons; for example, a
    /// cooldown ending at 105 with server time 100 shows "5". The gray swap runs only while the
    /// collider is still enabled, so it happens once per cooldown. When the cooldown has passed and
    /// the collider is disabled, the normal text, color, collider and atlas are restored.
    /// </summary>
    private void Update()
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAnnounceInveiteCD > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            this.Btn_Broad_Label.text = (Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAnnounceInveiteCD - Singleton<MiracleTime>.Instance.CurServerTime).ToString();
            if (this.Btn_BroadCollider.enabled)
            {
                this.Btn_Broad.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Broad.atlas);
                this.Btn_BroadCollider.enabled = false;
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.Btn_Broad_Label);
            }
        }
        else if (!this.Btn_BroadCollider.enabled)
        {
            // This restore branch also runs when SetButtonState has disabled the collider outside
            // a cooldown, so Update can re-enable it before the coroutine does.
            this.Btn_Broad_Label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(713, new object[0]);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(this.Btn_Broad_Label);
            this.Btn_BroadCollider.enabled = true;
            this.Btn_Broad.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.Btn_Broad.atlas);
        }
        // Same cycle for the alliance button, using teamAllianceInveiteCD and surface text 5775
        // when restored.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAllianceInveiteCD > Singleton<MiracleTime>.Instance.CurServerTime)
        {
            this.Btn_Alliance_Label.text = (Singleton<MiracleHero>.Instance.OnLineHeroRole.teamAllianceInveiteCD - Singleton<MiracleTime>.Instance.CurServerTime).ToString();
            if (this.Btn_AllianceCollider.enabled)
            {
                this.Btn_Alliance.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Alliance.atlas);
                this.Btn_AllianceCollider.enabled = false;
                Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.Btn_Alliance_Label);
            }
        }
        else if (!this.Btn_AllianceCollider.enabled)
        {
            this.Btn_Alliance_Label.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5775, new object[0]);
            Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(this.Btn_Alliance_Label);
            this.Btn_AllianceCollider.enabled = true;
            this.Btn_Alliance.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.Btn_Alliance.atlas);
        }
    }
}
