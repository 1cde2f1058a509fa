/*
 * Shows one team as a row in a team list and lets the player apply to join it. InitComponent looks
 * up the child widgets and builds four member slots once; both Awake and SetTeam call it, so
 * SetTeam works even if it runs before Awake. SetTeam copies the team's fields, fills the labels,
 * builds the target text through SetTarget and fills the member slots. It also restores the
 * applied or not-applied look from the parent panel's TeamApplyStateDic. The apply click checks
 * team size, whether the hero is already listed in LeaderInfo or OthersInfo, and the level range,
 * and only then sends ApplyTeamReq.
 */
using System.Collections.Generic;
using Proto;

public class MiracleUITeamListItem : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Holds four slots, filled in InitComponent from children Member01 to Member04. SetTeam puts
    /// the leader in index 0 and the other members in 1 to 3.
    /// </summary>
    public List<SimpleMemberInfo> memberList = new List<SimpleMemberInfo>();

    /// <summary>
    /// Widget references for one member slot. NoneMember is optional, so both methods check it for
    /// null before use.
    /// </summary>
    public class SimpleMemberInfo
    {
        public UISprite icon;
        public UnityEngine.Transform NoneMember;
        public UILabel LevelLab;
        public UILabel NameLab;

        /// <summary>
        /// level must be a numeric string because it goes through int.Parse, which throws
        /// FormatException otherwise. SetTeam always passes a number's ToString.
        /// </summary>
        public void SetData(string iconName, string level, string name)
        {
            this.SetState(true);
            this.icon.spriteName = iconName;
            if (this.NoneMember!=null)
            {
                this.NoneMember.gameObject.SetActive(false);
            }
            this.LevelLab.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName(int.Parse(level));
            this.NameLab.text = name;
        }

        /// <summary>
        /// 设置是否显示
        /// </summary>
        /// <param name="isShow"></param>
        public void SetState(bool isShow)
        {
            // A filled slot shows the icon and the labels; an empty slot shows only the NoneMember
            // placeholder, so the placeholder always takes the opposite state.
            this.icon.gameObject.SetActive(isShow);
            if (this.NoneMember!=null)
            {
                this.NoneMember.gameObject.SetActive(!isShow);
            }
            this.LevelLab.gameObject.SetActive(isShow);
            this.NameLab.gameObject.SetActive(isShow);
        }
    }

    /// <summary>
    /// Guard that makes InitComponent run its lookups only once.
    /// </summary>
    public bool isInit;
    public uint teamId;
    public uint teamNum;
    /// <summary>
    /// lowLv and HighLv form the inclusive range that CheckLevel tests.
    /// </summary>
    public uint lowLv;
    public uint HighLv;
    public MiracleTeam team;
    public Proto.NearTeam nearTeam;
    public MiracleUITeam uiTeam;
    public UILabel UI_Combat;
    public UILabel Label_Name;
    public UILabel Label_Level;
    public UILabel Label_Event;
    public UILabel Label_Mode;
    public UILabel Label_needLevel;
    public UnityEngine.GameObject Btn_Apply;
    public UnityEngine.GameObject UI_ApplyMark;

    /// <summary>
    /// Target id of the team; 0 makes CheckLevel accept any level.
    /// </summary>
    public int target;

    public void InitComponent()
    {
        // Without this return, the second call (Awake, then SetTeam) would add another four slots
        // to memberList.
        if (this.isInit)
        {
            return;
        }
        this.isInit = true;
        UnityEngine.Transform tran = this.transform;
        this.UI_Combat = tran.FindChild("UI_Combat/Label").GetComponent<UILabel>();
        this.Label_Name = tran.FindChild("Label_Name").GetComponent<UILabel>();
        this.Label_Level = tran.FindChild("Label_Level").GetComponent<UILabel>();
        this.Label_Event = tran.FindChild("Label_Event").GetComponent<UILabel>();
        this.Label_Mode = tran.FindChild("Label_mode").GetComponent<UILabel>();
        this.Label_needLevel = tran.FindChild("Label_needLevel/Label_Value").GetComponent<UILabel>();
        this.Btn_Apply = tran.FindChild("Btn_Apply").gameObject;
        this.UI_ApplyMark = tran.FindChild("UI_ApplyMark").gameObject;
        this.UI_ApplyMark.transform.FindChild("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(5563);

        // i runs from 1 to 4, so the paths are Member01 to Member04. If a path is missing,
        // FindChild returns null and the chained call throws.
        for (int i = 1; i < 5; i++ )
        {
            UnityEngine.Transform mem = tran.FindChild("Label_Member/Member0" + i.ToString() );
            SimpleMemberInfo info = new SimpleMemberInfo();
            info.icon = mem.FindChild("Sprite").GetComponent<UISprite>();
            info.NoneMember = mem.FindChild("NoneMember");
            info.LevelLab = mem.FindChild("Label_Level").GetComponent<UILabel>();
            info.NameLab = mem.FindChild("Label_Name").GetComponent<UILabel>();

            this.memberList.Add(info);
        }
    }

    void Awake()
    {
        this.InitComponent();
    }

    void Start()
    {
        // Adds a collider so NGUI click events can reach the button. Start runs after Awake, so
        // Btn_Apply is already found.
        NGUITools.AddWidgetCollider(Btn_Apply);

        UIEventListener.Get(Btn_Apply).onClick = onClickBtn_Apply;
    }

    /// <summary>
    /// 申请加入组队
    /// </summary>
    /// <param name="go"></param>
    public void onClickBtn_Apply(UnityEngine.GameObject go)
    {
        // The row switches to the applied mark before any check below, so it shows the mark even
        // when a check ends in an error tip.
        this.UpdateApplysState(true);

        // Only an existing key is updated; no key is added. A team missing from the dictionary
        // falls back to not-applied the next time SetTeam runs.
        if (this.uiTeam.Team_List.TeamApplyStateDic.ContainsKey(this.teamId))
        {
            this.uiTeam.Team_List.TeamApplyStateDic[this.teamId] = true;
        }

        // Teams with 4 or more members get tip 5061 and no request.
        if (this.teamNum < 4)
        {
            //非领队
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count>0)
            {
                // If the online hero's roleId is in LeaderInfo, tip 90001414 is shown and nothing
                // is sent. OthersInfo is checked the same way below. The Count checks only skip
                // Exists on empty lists.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Exists(delegate(MiracleTeam p1)
                {
                    return p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
                }))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true);
                    return;
                }
            }

            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists(delegate(MiracleTeam p1)
                {
                    return p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID;
                }))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true);
                    return;
                }
            }

            // Tip 5210 is shown when the hero's level is outside the team's range.
            if (this.CheckLevel(Singleton<MiracleHero>.Instance.OnLineHeroRole.level))
            {
                Singleton<MiracleTeamMessage>.Instance.ApplyTeamReq(this.teamId);
            }
            else
            { 
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5210), true);
            }
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5061), true);
        }

    }

    /// <summary>
    /// uiTeam must be set before SetTarget runs, because SetTarget reads uiTeam.hangUpId.
    /// </summary>
    public void SetTeam(MiracleTeam msg, MiracleUITeam uiTeam)
    {
        this.InitComponent();
        this.teamId = msg.teamId;
        this.teamNum = msg.teamnum;
        this.target = msg.target;
        this.uiTeam = uiTeam;
        this.team = msg;
        // The signed level bounds are cast to uint, so a negative value would wrap to a large
        // number.
        this.lowLv = (uint)msg.lowLv;
        this.HighLv = (uint)msg.highLv;

        this.UI_Combat.text = this.team.pkPoint.ToString();
        this.Label_Name.text = this.team.name;
        this.Label_Level.text = Singleton<MiracleLanguageManager>.Instance.GetText(744, this.team.level);

        this.SetTarget(msg.target,this.team.lowLv,this.team.highLv, (int)msg.level);

        // Slot 0 shows the leader from msg itself. Slot i shows otherMemberInfo[i-1] while i is at
        // most its Count, and the rest are hidden. Example: with 1 other member, slots 0 and 1 are
        // filled and slots 2 and 3 are hidden.
        for (int i = 0; i < this.memberList.Count; i++)
        {
            if (i == 0)
            {
                // When the head icon id has no info, the slot gets an empty sprite name.
                HeadIconInfo hfInfo = InfoMgr<HeadIconInfo>.Instance.GetInfo(msg.heaIconID);
                this.memberList[i].SetData(hfInfo != null ? hfInfo.HeadIconSprName : string.Empty, msg.level.ToString(), msg.name);
            }
            else if (i < msg.otherMemberInfo.Count+1)
            {
                MiracleTeamMember mem = msg.otherMemberInfo[i-1];

                HeadIconInfo hfInfo = InfoMgr<HeadIconInfo>.Instance.GetInfo(mem.headiconId);
                this.memberList[i].SetData(hfInfo != null ? hfInfo.HeadIconSprName : string.Empty, mem.level.ToString(), mem.name);
            }
            else
            {
                this.memberList[i].SetState(false);
            }
        }

        this.Label_needLevel.text = Singleton<MiracleLanguageManager>.Instance.GetText(1083, this.team.lowLv.ToString(), this.team.highLv.ToString());

        // Restores the apply state saved by onClickBtn_Apply; a team without an entry shows the
        // apply button.
        if (this.uiTeam.Team_List.TeamApplyStateDic.ContainsKey(this.teamId))
        {
            this.UpdateApplysState(this.uiTeam.Team_List.TeamApplyStateDic[this.teamId]);
        }
        else
        {
            this.UpdateApplysState(false);
        }
    }

    public void SetTeam(Proto.NearTeam nearTeam,MiracleUITeam uiTeam)
    {
    }

    /// <summary>
    /// The label starts as text 770. It becomes text 739 for target 0, the hang-up target's name,
    /// or the instance name when found. For any other nonzero target, a "(...)" suffix with text
    /// 1082 and the minimum level is appended. Example: instance with lvMin 30 gives name + "(" +
    /// GetText(1082, show name of 30) + ")".
    /// </summary>
    public void SetTarget(int targetId,int lowLv,int highLv,int leaderLv)
    {
        this.Label_Event.text = Singleton<MiracleLanguageManager>.Instance.GetText(770);

        if (targetId == 0)
        {
            this.Label_Event.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(739);
        }
        else if (targetId == this.uiTeam.hangUpId)  //挂机目标
        {
            // The indexer throws KeyNotFoundException if the hang-up id is not in the
            // TeamTargetInfo table.
            TeamTargetInfo targetInfo = InfoMgr<TeamTargetInfo>.Instance.InfoDic[targetId];
            this.Label_Event.text = Singleton<MiracleLanguageManager>.Instance.GetText(targetInfo.lan);
        }
        else
        {
            Dictionary<int, TeamInstanceInfo> instanceInfos = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
            TeamInstanceInfo instanceInfo = null;

            if (instanceInfos.TryGetValue(targetId, out instanceInfo))
            {
                this.Label_Event.text = Singleton<MiracleLanguageManager>.Instance.GetText(instanceInfo.nameId);
            }
        }

        if (targetId != 0 && targetId != this.uiTeam.hangUpId)
        {
            string lvStr = "({0})";
            Dictionary<int, TeamInstanceInfo> instanceInfos = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
            TeamInstanceInfo instanceInfo = null;

            if (instanceInfos.TryGetValue(targetId, out instanceInfo))
            {
                lvStr = string.Format(lvStr, Singleton<MiracleLanguageManager>.Instance.GetText(1082, Singleton<ToolHelper>.Instance.GetCurLvlShowName(instanceInfo.lvMin)));
            }
            else
            {
                // When targetId is not an instance key, GetTeamInstance is asked with the leader's
                // level, and its lvMin fills the suffix.
                TeamInstanceInfo leaderInstanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(targetId, leaderLv, true);
                lvStr = string.Format(lvStr, Singleton<MiracleLanguageManager>.Instance.GetText(1082, Singleton<ToolHelper>.Instance.GetCurLvlShowName(leaderInstanceInfo.lvMin)));
            }
            this.Label_Event.text += lvStr;
        }
    }

    /// <summary>
    /// Both bounds are inclusive. Example: lowLv 20 and HighLv 40 accept level 40 and reject level
    /// 41.
    /// </summary>
    public bool CheckLevel(uint roleLevel)
    {
        if (target == 0)
        {
            return true;
        }

        return (roleLevel >= this.lowLv && roleLevel <= this.HighLv) ? true : false;
    }

    /// <summary>
    /// Shows either the apply button or the applied mark, never both.
    /// </summary>
    public void UpdateApplysState(bool apply)
    {  
        this.Btn_Apply.gameObject.SetActive(!apply);
        this.UI_ApplyMark.gameObject.SetActive(apply);
    }
}
