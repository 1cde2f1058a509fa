/*
 * Runs the team-entry confirmation panel. SetHandle or NoBtn stores the instance and its type,
 * requests the day counts and calls Init. Init fills one slot per team member and starts a
 * countdown that Update shows on the close label and, while a reply is awaited, on the OK label.
 * When the countdown runs out, Update accepts automatically if the buttons are shown, and one
 * second later it closes the panel. Replying by button, by timeout or by closing runs at most one
 * stored callback, because SetReplyState(true) clears both. Handlers registered in OnEnable
 * refresh the members' check marks and the warning label.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class MiracleUITeamEnterCheck : MonoBehaviour 
{
	public GameObject Btn_OK;
    public GameObject Btn_Cancel;
    public GameObject BtnClose;
	public UILabel BtnOKLab;
	public UILabel TimeCloseLab;
	public GameObject Btn_OK_Dark;
    public GameObject Btn_Cancel_Dark;
	public UILabel Label_Event;
	public GameObject Warn_Lab;
    /// <summary>
    /// Widgets for one member slot; m_RoleId 0 marks an empty slot, which the confirm handler
    /// skips.
    /// </summary>
    public class MemberInfo
    {
        public ulong m_RoleId;
        public UISprite m_CheckSprite;
        public Transform m_NoneMemberTrans;
        public UILabel m_Label_Level;
        public UILabel m_Label_Name;
        public UISprite m_HeadIcon;
    }
	/// <summary>
	/// One entry per child of MemberList, in child order; index 0 always shows the leader.
	/// </summary>
	List<MemberInfo> _memberList = new List<MemberInfo>();
	/// <summary>
	/// True while a reply is awaited; it gates the automatic OK and the countdown on the OK label.
	/// </summary>
	bool _isCalTime;
	float _staticTime = 1.0f;
	/// <summary>
	/// Countdown length in seconds; Awake replaces this default with config entry 244.
	/// </summary>
	float _sumTime = 30;
	/// <summary>
	/// Holds the realtime deadline (realtimeSinceStartup + _sumTime), not a start time.
	/// </summary>
	float _startTime;
	string _btnOKStr;
	System.Action _okHandle;
	System.Action _cancelHandle;
	/// <summary>
	/// Set when opened through NoBtn: the buttons stay hidden, there is no automatic OK, and
	/// SetReplyState leaves the buttons alone.
	/// </summary>
	bool _noBtn;
	int _instanceId;
	Proto.InstanceType _type;

    void Awake()
    {
        Transform tr = this.transform;
        Btn_OK = tr.FindChild("Btn_OK").gameObject;
        Btn_Cancel = tr.FindChild("Btn_Cancel").gameObject;
        BtnClose = tr.FindChild("MainBG/BtnClose").gameObject;
        BtnOKLab = Btn_OK.transform.FindChild("TimeLab").GetComponent<UILabel>();
        TimeCloseLab = tr.FindChild("MainBG/TimeCloseLab").GetComponent<UILabel>();
        Btn_OK_Dark = tr.FindChild("Btn_OK_Dark").gameObject;
        Btn_Cancel_Dark = tr.FindChild("Btn_Cancel_Dark").gameObject;
        Label_Event = tr.FindChild("TitleBG/Label").GetComponent<UILabel>();
        Warn_Lab = tr.Find("Warn_Lab").gameObject;
        Warn_Lab.GetComponent<UILabel>().text = MiracleLanguageManager.Instance.GetSurfaceText(5750);
        Transform memberList = tr.FindChild("MemberList");
        // A child that lacks any of the named sub-objects throws here, so every MemberList child
        // must follow the same layout.
        for ( int i = 0; i < memberList.childCount; i ++ )
        {
            Transform child = memberList.GetChild(i);
            if ( child == null ) continue;
            MemberInfo info = new MemberInfo();
            info.m_CheckSprite = child.FindChild("CheckMark/Sprite").GetComponent<UISprite>();
            info.m_HeadIcon = child.FindChild("Sprite").GetComponent<UISprite>();
            info.m_Label_Level = child.FindChild("Label_Level").GetComponent<UILabel>();
            info.m_Label_Name = child.FindChild("Label_Name").GetComponent<UILabel>();
            info.m_NoneMemberTrans = child.FindChild("NoneMember");
            _memberList.Add(info);
        }
        _btnOKStr = "({0})";
        // float.Parse throws if the config text is not a number.
        _sumTime = float.Parse(InfoMgr<ConstData>.Instance.GetInfo(244).constdata);
    }
	void OnEnable()
    {
        // The listeners are assigned with = rather than +=, so enabling the panel again does not
        // stack click handlers.
        UIEventListener.Get(Btn_OK).onClick = Btn_OK_Event;
        UIEventListener.Get(Btn_Cancel).onClick = Btn_Cancel_Event;
        UIEventListener.Get(BtnClose).onClick = BtnClose_Event;
        // Events are only received while the panel is enabled; OnDisable removes the same two
        // handlers.
        MiracleEventCenter.Instance.Register<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(OnCmdTeamInstanceInviteTeamMemberConfirmResEvt);
    }
    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamStatusNtfEvt>(OnTeamStatusNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(OnCmdTeamInstanceInviteTeamMemberConfirmResEvt);
    }
	void Update()
	{
		// Remaining seconds, negative once the deadline has passed. Init must set the deadline
		// before Update counts on it: with a deadline still at zero, time is at most -1 once
		// realtime passes one second, and the panel closes at once.
		float time = _startTime - Time.realtimeSinceStartup;
		// With _sumTime 30 and Init at t=100, the deadline is 130. At t=130.2, time is -0.2 and OK
		// fires. The reply clears _isCalTime, so it fires only once.
		if ( time < 0 && _isCalTime && !_noBtn )
		{
			Btn_OK_Event(null);
		}
		// At t=131 or later the panel closes whatever the reply state; closing also runs any
		// cancel callback still stored.
		if( time <= -1 )
		{
			//预防可能的异常
			BtnClose_Event(null);
			return;
		}
		// Rounds up, so 0.6 seconds left shows as 1.
		time = Mathf.CeilToInt(time);
		TimeCloseLab.text = MiracleLanguageManager.Instance.GetText(EnumLanguage.auto_close, time.ToString());
		// After a reply the OK label stops updating, but the close label keeps counting down.
		if ( !_isCalTime ) return;
		BtnOKLab.text = string.Format(_btnOKStr, time.ToString());
	}
    /// <summary>
    /// For every occupied slot: a true entry in inviteTeamMemberConfirmDic shows UI_CheckMark01_, a
    /// false entry shows UI_CheckMark02_, and no entry hides the mark. Sender and evt are ignored,
    /// so Init calls this with nulls.
    /// </summary>
    void OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(object sender, MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt evt)
    {
        for (int i = 0; i < _memberList.Count; i++ )
        {
            MemberInfo info = _memberList[i];
            if (info.m_RoleId == 0) continue;
            if (MiracleTeamMessage.Instance.inviteTeamMemberConfirmDic.ContainsKey(info.m_RoleId))
            {
                info.m_CheckSprite.spriteName = MiracleTeamMessage.Instance.inviteTeamMemberConfirmDic[info.m_RoleId] ? "UI_CheckMark01_" : "UI_CheckMark02_";
                info.m_CheckSprite.gameObject.SetActive(true);
            }
            else
            {
                info.m_CheckSprite.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Restarts the countdown and the waiting state. When there is no leader, the slots keep their
    /// previous content.
    /// </summary>
    public void Init()
    {
        _startTime = Time.realtimeSinceStartup + _sumTime;
        SetReplyState(false);
        if (MiracleTeamMessage.Instance.LeaderInfo.Count > 0)
        {
            for (int i = 0; i < _memberList.Count; i++ )
            {
                MemberInfo info = _memberList[i];
                if (info == null) continue;
                if (i == 0)
                {
                    MiracleTeam leader = MiracleTeamMessage.Instance.LeaderInfo[0];
                    SetMemberInfo(info, leader.roleId, (int)leader.occu, leader.level.ToString(), leader.name, leader.times, leader.heaIconID);
                    IsShowMember(info, true);

                    // 副本等级显示
                    SetTarget(_type, _instanceId, (int)leader.level);
                }
                else if (i - 1 < MiracleTeamMessage.Instance.OthersInfo.Count)
                {
                    MiracleTeam member = MiracleTeamMessage.Instance.OthersInfo[i - 1];
                    SetMemberInfo(info, member.roleId, (int)member.occu, member.level.ToString(), member.name, member.times, member.heaIconID);
                    IsShowMember(info, true);
                }
                else
                {
                    IsShowMember(info, false);
                }
            }
        }
        // Syncs the check marks with the current dictionary right away instead of waiting for the
        // next event.
        OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(null, null);
    }
    /// <summary>
    /// _noBtn, _instanceId and _type are set before Init: SetReplyState would otherwise show the
    /// buttons again, and SetMemberInfo and SetTarget read the instance fields.
    /// </summary>
    public void NoBtn(int instanceId, Proto.InstanceType type = Proto.InstanceType.InstanceType_Team)
    {
        Btn_OK.SetActive(false);
        Btn_Cancel.SetActive(false);
        Btn_OK_Dark.SetActive(false);
        Btn_Cancel_Dark.SetActive(false);

        _noBtn = true;
        _instanceId = instanceId;
        _type = type;
        MiracleTeamMessage.Instance.TeamInstanceDayTimesReq((uint)_instanceId);
        Init();
    }
    /// <summary>
    /// Stores the callbacks that the OK and Cancel paths run once; passing null leaves the reply
    /// without an action.
    /// </summary>
    public void SetHandle(System.Action okHandle, System.Action cancelHandle, int instanceId, Proto.InstanceType type = Proto.InstanceType.InstanceType_Team)
    {
        _okHandle = okHandle;
        _cancelHandle = cancelHandle;

        _noBtn = false;
        _instanceId = instanceId;
        _type = type;
        MiracleTeamMessage.Instance.TeamInstanceDayTimesReq((uint)_instanceId);
        Init();
    }
	/// <summary>
	/// Called by a click, or by Update with null on timeout. The callback runs before
	/// SetReplyState(true) clears it, so a second OK runs nothing.
	/// </summary>
	public void Btn_OK_Event( GameObject go )
	{
		if ( _okHandle != null )
		{
			_okHandle();
		}
		SetReplyState(true);
        if (null != MiracleTaskMoveControl.Instance.npcDialogueManager)
        {
            MiracleTaskMoveControl.Instance.npcDialogueManager.HidenNPCDialogueObj(true);
        }
	}
	/// <summary>
	/// Also reached from BtnClose_Event.
	/// </summary>
	public void Btn_Cancel_Event( GameObject go )
	{
		if ( _cancelHandle != null )
		{
			_cancelHandle();
		}
		SetReplyState(true);
	}
    public void SetReplyState(bool isReply)
    {
        // Both callbacks are dropped on reply, so at most one of OK and Cancel ever runs its
        // callback per Init.
        _isCalTime = !isReply;
        if (!_noBtn)
        {
            Btn_OK.SetActive(!isReply);
            Btn_Cancel.SetActive(!isReply);
            Btn_OK_Dark.SetActive(isReply);
            Btn_Cancel_Dark.SetActive(isReply);
        }
        if (isReply)
        {
            _okHandle = null;
            _cancelHandle = null;
        }
    }
	/// <summary>
	/// Hides the panel and then takes the cancel path; after an earlier reply no callback is left
	/// to run.
	/// </summary>
	public void BtnClose_Event( GameObject go )
	{
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamEnterCheck);
		Btn_Cancel_Event(null);
	}
    public void SetMemberInfo(MemberInfo info, ulong roleId,int occu, string level, string name, uint times, int headIconId)
    {
        info.m_RoleId = roleId;
        info.m_HeadIcon.spriteName = ToolHelper.Instance.GetHeadCicleIconNameByHeadIconID(headIconId);
        // The level arrives as a string and is parsed back to an int here; text that is not a
        // number throws.
        info.m_Label_Level.text = ToolHelper.Instance.GetCurLvlShowName(int.Parse(level));
        info.m_Label_Name.text = name;

        // Only the local hero's row affects the warning: it shows when no times are left, except
        // for PVP and instance 61.
        if (MiracleHero.Instance.OnLineHeroRole.roleID == roleId)
        {
            Warn_Lab.SetActive(times == 0 && _type != Proto.InstanceType.InstanceType_PVP && (_instanceId != 61));
        }
    }
    /// <summary>
    /// Hiding a slot resets its role id to 0 and hides its check mark, so later confirm updates
    /// ignore the slot.
    /// </summary>
    public void IsShowMember(MemberInfo info, bool isShow)
    {
        if (!isShow)
        {
            info.m_RoleId = 0;
            info.m_CheckSprite.gameObject.SetActive(false);
        }
        info.m_HeadIcon.gameObject.SetActive(isShow);
        info.m_Label_Level.gameObject.SetActive(isShow);
        info.m_Label_Name.gameObject.SetActive(isShow);
        if (info.m_NoneMemberTrans != null)
        {
            info.m_NoneMemberTrans.gameObject.SetActive(!isShow);
        }
    }
    public void SetTarget(Proto.InstanceType type,int targetId,int leaderLv)
    {
        // The title starts as text 770 and keeps it when no branch below replaces it, for example
        // a PVP id not in the table or another instance type.
        Label_Event.text = MiracleLanguageManager.Instance.GetText(770);

        // Target 0 shows surface text 739.
        if (targetId == 0)
        {
            Label_Event.text = MiracleLanguageManager.Instance.GetSurfaceText(739);
            return;
        }

        if (targetId == MiracleTeamMessage.Instance.hangUpId)
        {
            // The indexer throws if the hang-up id is missing from TeamTargetInfo.
            TeamTargetInfo info = InfoMgr<TeamTargetInfo>.Instance.InfoDic[targetId];
            Label_Event.text = MiracleLanguageManager.Instance.GetText(info.lan);
            return;
        }

        switch (type)
        {
            case Proto.InstanceType.InstanceType_PVP:
                PVPInstanceInfo pvpInfo;
                if (InfoMgr<PVPInstanceInfo>.Instance.InfoDic.TryGetValue(targetId, out pvpInfo))
                {
                    Label_Event.text = MiracleLanguageManager.Instance.GetText(pvpInfo.nameId);
                }
                break;
            case Proto.InstanceType.InstanceType_Team:
                TeamInstanceInfo teamInfo;
                if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(targetId, out teamInfo))
                {
                    Label_Event.text = MiracleLanguageManager.Instance.GetText(teamInfo.nameId);
                }
                if (targetId != 0 && targetId != MiracleTeamMessage.Instance.hangUpId)
                {
                    // For a team instance, appends the minimum level built from text 1082, e.g.
                    // the name followed by "(…lvMin…)".
                    string lvStr = "({0})";
                    TeamInstanceInfo targetInfo;
                    if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(targetId, out targetInfo))
                    {
                        lvStr = string.Format(lvStr, MiracleLanguageManager.Instance.GetText(1082, targetInfo.lvMin.ToString()));
                    }
                    else
                    {
                        // Ids not in TeamInstanceInfo take their entry from the multi-player
                        // lookup for the leader's level.
                        targetInfo = MiracleTeamMessage.Instance.GetTeamInstanceMultiPlayer(targetId, leaderLv);
                        lvStr = string.Format(lvStr, MiracleLanguageManager.Instance.GetText(1082, targetInfo.lvMin.ToString()));
                    }
                    Label_Event.text += lvStr;
                }
                break;
        }
    }
    public void OnTeamStatusNtfEvt(object sender, MiracleTeamStatusNtfEvt evt)
    {
        // 副本3人，次数没了
        if (_type == Proto.InstanceType.InstanceType_PVP || _instanceId == 61)
        {
            Warn_Lab.SetActive(false);
            return;
        }
        // A local hero who leads with zero times left turns the warning on.
        if (MiracleTeamMessage.Instance.LeaderInfo.Count > 0 && MiracleTeamMessage.Instance.LeaderInfo[0].roleId == MiracleHero.Instance.OnLineHeroRole.roleID && MiracleTeamMessage.Instance.LeaderInfo[0].times == 0)
        {
            Warn_Lab.SetActive(true);
            return;
        }
        // Otherwise the warning depends on the local hero's entry among the other members; the
        // search stops at the first match.
        for (int i = 0; i < MiracleTeamMessage.Instance.OthersInfo.Count; i++)
        {
            MiracleTeam info = MiracleTeamMessage.Instance.OthersInfo[i];
            if (info == null) continue;
            if (info.roleId == MiracleHero.Instance.OnLineHeroRole.roleID)
            {
                if (info.times == 0)
                {
                    Warn_Lab.SetActive(true);
                    return;
                }
                break;
            }
        }
        // Also reached when the local hero is not found in the team.
        Warn_Lab.SetActive(false);
    }
}
