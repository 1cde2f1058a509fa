/*
 * Builds and runs the popup that lists pending team invitations and join applications, and turns
 * the player's accept or reject choice into network requests. MiracleTeamWindows reads the shared
 * InviteAndApplyInfo, LeaderInfo and OthersInfo lists on the MiracleTeamMessage singleton. For
 * each entry it loads a row prefab and fills a MiracleTeamWindowInfo through SetUIData. Each row
 * sends its own accept or reject request, prunes matching entries from InviteAndApplyInfo, then
 * destroys its row through the owning window or hides the panel once the list is empty. Closing or
 * disabling the window rejects everything still pending and clears the list, while MiracleTeam and
 * MiracleTeamApplyInfo only hold values copied from protocol data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Proto;

/// <summary>
/// Per-member snapshot built by MiracleTeam.SetOtherMemberInfo from a protocol team-member entry;
/// occu is int here while MiracleTeam.occu is uint.
/// </summary>
public class MiracleTeamMember
{
    public string name;
    public uint level;
    public int occu;
    public int headiconId;
}

//单个队员数据
public class MiracleTeam
{
    public ulong roleId;                                          //角色id
    public string name;                                           //名字
    public uint level;                                            //等级
    public uint occu;                                             //职业
    public bool isOnline;                                         //是否在线
    public uint teamnum;                                          //队伍规模
    public uint teamId;                                           //队伍id               
    public uint hp;                                               //当前血量
    public uint maxHp;                                            //最大血量
    public uint mapId;                                            //当前地图id
    public uint namcolor;                                         //名称颜色类型(平时标签显示为普通白)
    public uint pkPoint;                                          //pk值
    public string gulidName;                                      //军团名称
    /// <summary>
    /// Filled only by SetTeamData, which casts the incoming uint values to int.
    /// </summary>
    public int target;
    public int lowLv;
    public int highLv;
    public uint state;
    public uint times;//剩余通关次数
    public int heaIconID;//头像
    public int vipLv;
    public int killCount;

    /// <summary>
    /// Copies every argument onto this instance and returns the same instance, so a caller can
    /// build and fill one in a single expression. namcolor, target, lowLv, highLv and state are
    /// left untouched and need the separate setters.
    /// </summary>
    public MiracleTeam Data2MiracleMessage(ulong roleId, string name, uint level, uint occu, bool isOnline, uint teamnum, uint teamId, uint hp,
                                                    uint maxHp, uint mapId, uint pkPoint, string gulidName, uint times, int  headIconId, int vipLv, int killCount)
    {
        this.roleId = roleId;
        this.name = name;
        this.level = level;
        this.occu = occu;
        this.isOnline = isOnline;
        this.teamnum = teamnum;
        this.teamId = teamId;
        this.hp = hp;
        this.maxHp = maxHp;
        this.mapId = mapId;
        this.pkPoint = pkPoint;
        this.gulidName = gulidName;
        this.times = times;
        heaIconID = headIconId;
        this.vipLv = vipLv;
        this.killCount = killCount;
        return this;
    }

    /// <summary>
    /// Stores the team target and level range, casting each uint to int; a value above
    /// int.MaxValue, such as 4294967295, becomes negative (-1). The leaderlevel argument is not
    /// stored.
    /// </summary>
    public void SetTeamData(uint target, uint lowLv, uint highLv, uint leaderlevel)
    {
        this.target = (int)target;
        this.highLv = (int)highLv;
        this.lowLv = (int)lowLv;
    }

    public void SetState(uint state)
    {
        this.state = state;
    }

    /// <summary>
    /// SetOtherMemberInfo appends to this list without clearing it, so calling it twice for the
    /// same team lists each member twice.
    /// </summary>
    public List<MiracleTeamMember> otherMemberInfo = new List<MiracleTeamMember>();

    /// <summary>
    /// Converts each non-null protocol member into a MiracleTeamMember, turning the byte-array name
    /// into a string through ToolHelper and casting occ to int. Null entries are skipped rather
    /// than added as blanks, and mems itself must not be null because its Count is read first.
    /// </summary>
    public void SetOtherMemberInfo(List<Proto.NearTeamMem> mems)
    {
        for (int i = 0; i < mems.Count; i++)
        {
            Proto.NearTeamMem mem = mems[i];
            if (mem != null)
            {
                MiracleTeamMember meminfo = new MiracleTeamMember();
                meminfo.occu = (int)mem.occ;
                meminfo.level = mem.level;
                meminfo.name = Singleton<ToolHelper>.Instance.ConvertByteToString(mem.name);
                meminfo.headiconId = mem.headIcon;
                otherMemberInfo.Add(meminfo);
            }
        }
    }
}

//队伍申请
public class MiracleTeamApplyInfo
{
    public ulong roleId;                                          //角色id
    public string name;                                           //名字
    public uint level;                                            //等级
    public uint occu;                                             //职业
    public uint teamId;                                           //队伍id               
    public uint applyTime;                                        //申请时间
    public uint combat;                                           //战力
    public uint teamTarget;                                       //队伍目标通关Id
    public uint minLv;                                            //最低等级
    public uint maxLv;                                            //最高等级
    public uint times;//剩余通关次数
    /// <summary>
    /// Head icon id from the headiconId parameter of Data2MiracleMessage;
    /// MiracleTeamWindows.CreateItemInfo turns it into the row's sprite name.
    /// </summary>
    public int hadIconId;
    public int vipLv;
    /// <summary>
    /// Compared with the instance's killMonsterNum in MiracleTeamWindowInfo.SetUIData to pick the
    /// colour of the aim label.
    /// </summary>
    public int killCount;

    /// <summary>
    /// Same pattern as MiracleTeam.Data2MiracleMessage: it copies the fields and returns this.
    /// minLv and maxLv are not parameters here and are set only by SetTeamData.
    /// </summary>
    public MiracleTeamApplyInfo Data2MiracleMessage(ulong roleId, string name, uint level, uint occu, uint teamId,
                                                    uint applyTime, uint combat, uint teamTarget,
                                                                    uint times, int headiconId, int vipLv, int killCount)
    {
        this.roleId = roleId;
        this.name = name;
        this.level = level;
        this.occu = occu;
        this.teamId = teamId;
        this.applyTime = applyTime;
        this.combat = combat;
        this.teamTarget = teamTarget;
        this.times = times;
        this.hadIconId = headiconId;
        this.vipLv = vipLv;
        this.killCount = killCount;
        return this;
    }

    /// <summary>
    /// Takes only the level bounds from the invite notification; every other field comes from
    /// Data2MiracleMessage.
    /// </summary>
    public void SetTeamData(CmdTeamInviteMeToTeamNtf ntf)
    {
        this.minLv = ntf.minLevel;
        this.maxLv = ntf.maxLevel;
    }
}

/// <summary>
/// Row component for a team member: it caches label and marker references found by fixed child
/// paths and wires a click on the head area.
/// </summary>
public class MiracleTeamPartnerItem : MonoBehaviour
{
    public MiracleTeamPartnerItem()
    {

    }

    public UILabel lab_Name;                                      //名字
    public UILabel lab_Level;                                     //等级
    public UILabel lab_Combat;                                    //战力
    public UILabel lab_Area;                                      //区域
    public UISprite btn_UIBox;
    public GameObject spt_Leader;                                       //队长显示
    public GameObject lab_offLine;                                      //离线显示
    public GameObject lab_Faraway;
    public ulong id;                                              //id

    /// <summary>
    /// Awake runs before Start, so the lookups in InitComponet are done by the time Start reads
    /// btn_UIBox.
    /// </summary>
    private void Awake()
    {
        InitComponet();
    }

    /// <summary>
    /// Every FindChild path must exist under this transform, because a missing child makes the
    /// following .gameObject or GetComponent call throw.
    /// </summary>
    public void InitComponet()
    {
        spt_Leader = transform.FindChild("UI_HeadShow/UI_Far/Leader").gameObject;
        lab_offLine = transform.FindChild("UI_HeadShow/UI_Far/Sprite/Label").gameObject;
        lab_Faraway = transform.FindChild("UI_HeadShow/UI_Far/Sprite/Label_FarAway").gameObject;
        lab_Name = transform.FindChild("UI_NameBG/Label").GetComponent<UILabel>();
        lab_Level = transform.FindChild("UI_LevelBG/Label").GetComponent<UILabel>();
        lab_Combat = transform.FindChild("UI_CombatBG/Label").GetComponent<UILabel>();
        lab_Area = transform.FindChild("UI_AreaBG/Label").GetComponent<UILabel>();
        btn_UIBox = transform.FindChild("UI_HeadShow").GetComponent<UISprite>();
    }

    private void Start()
    {
        // onClick is assigned rather than added to, so this replaces any earlier click handler on
        // the head sprite's object.
        UIEventListener.Get(btn_UIBox.gameObject).onClick = ShowBoxInfo;
    }

    public void ShowBoxInfo(GameObject go)
    {
    }
}

/// <summary>
/// One row of the popup. It stands for either an invitation (teamId set, askerId 0) or a join
/// application (askerId set, teamId 0), as chosen by MiracleTeamWindows.ReferInfo. Its buttons send
/// the matching request and remove the handled entries from InviteAndApplyInfo.
/// </summary>
public class MiracleTeamWindowInfo : MonoBehaviour
{
    /// <summary>
    /// Guards Init so the child lookups run once, whichever of Awake or SetUIData calls it first.
    /// </summary>
    public bool isInit = false;
    public UILabel lab_Name;
    public UILabel Label_Lv;
    public UILabel Label_TeamAim;
    public GameObject Btn_OK;
    public GameObject Btn_Cancel;
    public UISprite OccSprite;
    public UILabel VipLab;

    public uint teamId;//查看一定要传teamID
    public ulong askerId;//非查看不传teamID
    /// <summary>
    /// Owning window, set by CreateItemInfo; UpdateData calls back into it, so it must be set
    /// before a reject button is clicked.
    /// </summary>
    public MiracleTeamWindows uiTeam;

    public void Init()
    {
        if (isInit)
            return;
        isInit = true;
        lab_Name = gameObject.transform.FindChild("Label_Leader").GetComponent<UILabel>(); 
        Label_Lv = gameObject.transform.FindChild("Label_Lv").GetComponent<UILabel>();
        Label_TeamAim = gameObject.transform.FindChild("Label_TeamAim").GetComponent<UILabel>();
        Btn_OK = gameObject.transform.FindChild("Btn_OK").gameObject;
        Btn_Cancel = gameObject.transform.FindChild("Btn_Cancel").gameObject;
        OccSprite = gameObject.transform.FindChild("Player/Sprite").GetComponent<UISprite>();
        Singleton<MiracleAtlas>.Instance.GetUIAtlas("LobbyAtlas",(atlas)=> {//职业atlas
        });
        VipLab = gameObject.transform.FindChild("Vip/UI_Vip01").GetComponent<UILabel>();
    }

    void Awake()
    {
        Init();
    }

    /// <summary>
    /// Picks the button handlers once, from the team state at Start. If this player is
    /// LeaderInfo[0] the buttons answer an application by askerId, and if LeaderInfo is empty they
    /// answer an invitation by teamId. A player in a team who is not its leader gets no handler on
    /// either button, though colliders are still added.
    /// </summary>
    void Start()
    {
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
            {
                UIEventListener.Get(Btn_OK).onClick = AgreeJoinTeam;//队长同意
                UIEventListener.Get(Btn_Cancel).onClick = OnLeaderClick_Btn_Cancel;//队长拒绝
            }
        }
        else
        {
            UIEventListener.Get(Btn_OK).onClick = Agree;//队员接受邀请
            UIEventListener.Get(Btn_Cancel).onClick = OnMemClickBtn_Cancel;//队员拒绝邀请
        }
        // The colliders let NGUI deliver the click events assigned above.
        NGUITools.AddWidgetCollider(Btn_OK);
        NGUITools.AddWidgetCollider(Btn_Cancel);
    }

    /// <summary>
    /// 队员拒绝邀请
    /// </summary>
    public void OnMemClickBtn_Cancel(GameObject go)
    {
        // Operation 0 rejects; UpdateData then drops the entries for this team and destroys the
        // row.
        SendCmdTeamResponseInviteToTeamReq(0, teamId);//队伍id
        UpdateData();
    }


    /// <summary>
    /// Wraps the operation (1 accepts and 0 rejects, as the callers use it) and the team id into
    /// the invite-response message, serializes it through TeamResponseMessage and sends the bytes.
    /// MiracleTeamWindows has an identical method of the same name.
    /// </summary>
    public void SendCmdTeamResponseInviteToTeamReq(int operation, uint teamId)
    {
        Proto.CmdTeamResponseInviteToTeamReq req = new Proto.CmdTeamResponseInviteToTeamReq();
        req.operation = operation;
        req.teamId = teamId;
        byte[] buffer = TeamResponseMessage.Instance.GetData<Proto.CmdTeamResponseInviteToTeamReq>(req);
        Net.NetClient.Instance.SendData(buffer);//队伍拒绝邀请
    }

    /// <summary>
    /// Leader-side reject: sends operation 0 for askerId, then removes that applicant's entries and
    /// this row through UpdateData.
    /// </summary>
    public void OnLeaderClick_Btn_Cancel(GameObject go)
    {
        SendCmdTeamResSomebodyAskJoinTeamReq(0, askerId);//队长拒绝一个外部玩家入队
        UpdateData();
    }

    /// <summary>
    /// 队长操作队员请求入队
    /// </summary>
    /// <param name="operate"></param>
    /// <param name="askerId"></param>
    public void SendCmdTeamResSomebodyAskJoinTeamReq(int operate, ulong askerId)
    {
        // Same shape as the invite response but keyed by the applicant's role id;
        // MiracleTeamWindows.SendMiracleTeamApplyInfo builds the same request.
        Proto.CmdTeamResSomebodyAskJoinTeamReq req = new Proto.CmdTeamResSomebodyAskJoinTeamReq();
        req.operate = operate;//操作
        req.asker = askerId;//申请者
        byte[] buffre = TeamResSomebodyAskJoinTeamMessage.Instance.GetData<Proto.CmdTeamResSomebodyAskJoinTeamReq>(req);
        Net.NetClient.Instance.SendData(buffre);
    }

    /// <summary>
    /// 拒绝邀请后向面板上进行刷新
    /// </summary>
    public void UpdateData()
    {
        // Both loops walk backwards so that Remove does not shift entries still to be visited. The
        // first loop acts only when teamId is non-zero, because application rows carry teamId 0
        // and would otherwise match every entry whose teamId is 0.
        for (int i = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count - 1; i >= 0; i--)
        {
            MiracleTeamApplyInfo ms = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
            if (teamId != 0 && teamId == ms.teamId)
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(ms);
            }
        }

        for (int i = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count - 1; i >= 0; i--)
        {
            MiracleTeamApplyInfo ms2 = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
            // There is no zero guard here: on an invitation row askerId is 0, so any entry whose
            // roleId is 0 is removed as well.
            if (askerId == ms2.roleId)
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(ms2);
            }
        }
        // RefershGrid destroys this row's GameObject, so nothing on this component should run
        // after this call.
        uiTeam.RefershGrid(this);
    }

    /// <summary>
    /// 队员同意邀请
    /// </summary>
    public void Agree(GameObject go)
    {
        // The row is only deactivated, not destroyed, and RefershGrid is not called, so the grid
        // keeps the hidden row until the next ReferInfo rebuild clears the grid's children.
        gameObject.SetActive(false);
        Debug.LogError("Agree");
        SendCmdTeamResponseInviteToTeamReq(1, teamId);

        // Every entry for the accepted team is removed, not just one, so duplicate invitations
        // from the same team go together; once the list is empty the whole panel is hidden.
        for (int i = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count - 1; i >= 0; i--)
        {
            MiracleTeamApplyInfo ms = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
            if (teamId == ms.teamId)
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(ms);
            }
        }

        if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count == 0)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
        }
    }

    /// <summary>
    /// 队长同意加入队伍
    /// </summary>
    /// <param name="go"></param>
    public void AgreeJoinTeam(GameObject go)
    {
        // Leader counterpart of Agree: operation 1 accepts the applicant, and every entry with
        // that role id is removed before the empty check hides the panel.
        Debug.LogError("LeaderAgreeToJoinTeam");
        gameObject.SetActive(false);
        SendCmdTeamResSomebodyAskJoinTeamReq(1, askerId);
        for (int i = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count - 1; i >= 0; i--)
        {
            MiracleTeamApplyInfo ms = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
            if (askerId == ms.roleId)
            {
                Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Remove(ms);
            }
        }
        if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count == 0)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
        }
    }

    /// <summary>
    /// 赋值
    /// </summary>
    /// <param name="teamId"></param>
    /// <param name="lv"></param>
    /// <param name="combat"></param>
    /// <param name="teamTarget"></param>
    /// <param name="minLv"></param>
    /// <param name="maxLv"></param>
    /// <param name="times"></param>
    public void SetUIData(uint teamId,uint lv,uint combat, int teamTarget,  uint minLv, uint maxLv,uint times, int killCount)
    {
        // Init runs first because this can be called from the load callback right after
        // instantiation; its guard makes a repeat call harmless.
        Init();
        TeamInstanceInfo cur = null;
        // teamTarget picks the display. When it is a key of the TeamInstanceInfo table, the aim
        // label is shown and the level label hidden; otherwise the level name for lv is shown
        // instead. Every TeamTargetInfo entry that shares the instance's activeId rewrites the aim
        // label, so with several matches the last one in enumeration order wins.
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(teamTarget, out cur))
        {
            Dictionary<int, TeamTargetInfo> TargetDic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
            foreach (KeyValuePair<int, TeamTargetInfo> kv in TargetDic)
            {
                if (cur.activeId == kv.Value.activeId)
                {
                    // For activeId 6 or 7 the label shows killCount against the instance's
                    // killMonsterNum. For example, with killMonsterNum 5, a killCount of 3 or 5
                    // stays white and a killCount of 6 uses unEnoughColor.
                    if (kv.Value.activeId == 6 || kv.Value.activeId == 7)
                    {
                        Label_TeamAim.text =  Singleton<MiracleLanguageManager>.Instance.GetText(6101,  killCount , cur.killMonsterNum.ToString()); ;
                         Label_TeamAim.color = killCount <= cur.killMonsterNum ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                    }
                    else
                    {
                        // Otherwise the label shows the target's localized name with the remaining
                        // clear count: times 0 uses unEnoughColor and any positive count stays
                        // white.
                        Label_TeamAim.text = Singleton<MiracleLanguageManager>.Instance.GetText(1207,  Singleton<MiracleLanguageManager>.Instance.GetText(kv.Value.lan),times.ToString());
                        Label_TeamAim.color = times > 0 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                    }
                   
                    Label_TeamAim.gameObject.SetActive(true);
                }
            }
            Label_Lv.gameObject.SetActive(false);
        }
        else
        {
            // lv is cast to int for the level-name lookup; combat, minLv and maxLv are not read by
            // this method.
            Label_Lv.text = Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)lv);
            Label_TeamAim.gameObject.SetActive(false);
            Label_Lv.gameObject.SetActive(true);
        }
    }
}

/// <summary>
/// Popup controller: it builds its scroll list in Awake, rebuilds the rows on each enable and on
/// MiracleTeamMessageEvt, and rejects whatever is still pending when it is closed or disabled.
/// </summary>
public class MiracleTeamWindows : MonoBehaviour
{
    public UIPanel TeamWindowsPanel;
    public GameObject btn_Close;
    public GameObject spt_Slider;

    public UIGrid grid;
    public UIScrollView scrol;
    private GameObject itemInfo;
    /// <summary>
    /// Every instantiated row is renamed to this, so rows cannot be told apart by name.
    /// </summary>
    private string itemname = "UIWindowsInfo";
    public UIScrollBar bar;
    public UILabel TitleLab;

    /// <summary>
    /// Rows made by CreateItemInfo. ReferInfo clears it at the start of each rebuild, and the load
    /// callback uses its count to cap the number of rows. RefershGrid destroys a row's object
    /// without removing the row from this list.
    /// </summary>
    public List<MiracleTeamWindowInfo> windowsInfoList = new List<MiracleTeamWindowInfo>();
    public float onDragFinish_FinishTime = 0.3f;                    //结束拖动后滑动的时间
    /// <summary>
    /// Delay in seconds before the extra grid reposition in ResetTablePos.
    /// </summary>
    public float initResetTablePosTime = 0.2f;
    public GameObject Frame;
    public GameObject SelectFrame;
    void Awake()
    {

        Transform MiracleTeamWindows = this.transform;
        TeamWindowsPanel = MiracleTeamWindows.GetComponent<UIPanel>();
        TitleLab = MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/TitleBG/Label").GetComponent<UILabel>();
        btn_Close = MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/UI_BtnClosed").gameObject;
        spt_Slider = MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid/UI_Arrow").gameObject;

        scrol = MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid").GetComponent<UIScrollView>();
        // The prefab's scroll view is reshaped in code. The UIGrid and UICenterOnChild on the
        // outer Grid object are destroyed so only the inner Grid lays out rows, then the clip rect
        // is set to 700 by 495 and cells to 668 by 115.
        Destroy(MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid").gameObject.GetComponent<UIGrid>());
        Destroy(MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid").gameObject.GetComponent<UICenterOnChild>());
        MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid").GetComponent<UIPanel>().SetRect(0, 0, 700, 495);
        grid = MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid/Grid").GetComponent<UIGrid>();
        grid.cellWidth = 668;
        grid.cellHeight= 115;
        MiracleTeamWindows.FindChild("TeamPopup/UI_PopupBG/Grid").GetComponent<UIScrollView>().movement = UIScrollView.Movement.Vertical;//垂直
        // A new empty object under the scroll view's parent gets a UIScrollBar through
        // GetComponentNeed and becomes the vertical bar; onDragFinished_scrol later reads and
        // tweens its value.
        GameObject scrolBar = new GameObject();
        scrolBar.transform.parent = scrol.transform.parent;
        bar = Singleton<ToolHelper>.Instance.GetComponentNeed<UIScrollBar>(scrolBar);
        scrol.verticalScrollBar = bar;
        Frame = MiracleTeamWindows.Find("TeamPopup/UI_PopupBG/BG/Frame" ).gameObject;
        SelectFrame = MiracleTeamWindows.Find("TeamPopup/UI_PopupBG/BG/Frame/ConfigurationCheck").gameObject;
        // Clicking Frame toggles the SelectFrame checkmark through SelectFrame_Event.
        UIEventListener.Get(Frame).onClick = SelectFrame_Event;
        // Destroy removes components only at the end of the frame, so the grid and scroll view are
        // repositioned once more after initResetTablePosTime seconds, when the destroyed
        // components are gone.
        StartCoroutine(ResetTablePos());
    }

    IEnumerator ResetTablePos()
    {
        yield return new WaitForSeconds(initResetTablePosTime);
        grid.Reposition();
        scrol.ResetPosition();
    }

    /// <summary>
    /// Runs the same registration and refresh as OnEnable.
    /// </summary>
    void OnBack()
    {
        OnEnable();
    }

    /// <summary>
    /// Runs the same teardown as OnDisable, including the rejection of pending entries.
    /// </summary>
    void OnMoveOut()
    {
        OnDisable();
    }

    void OnEnable()
    {
        // Handlers are registered here and removed in OnDisable, so events refresh the list only
        // while the window is active.
        MiracleEventCenter.Instance.Register<MiracleTeamMessageEvt>(ReferInfo);
        MiracleEventCenter.Instance.Register<MiracleTeamStatusNtfMessageEvt>(OnMiracleTeamStatusNtfMessageEvt);
        // Frame is shown only to a player in a team, and its checkmark starts from the stored
        // AutoAddMember flag.
        Frame.SetActive(Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0);
        SelectFrame.SetActive(Singleton<MiracleTeamMessage>.Instance.AutoAddMember);
        // Builds the rows at once with null arguments; ReferInfo does not read them.
        ReferInfo(null, null);
    }

    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleTeamMessageEvt>(ReferInfo);
        MiracleEventCenter.Instance.Unregister<MiracleTeamStatusNtfMessageEvt>(OnMiracleTeamStatusNtfMessageEvt);
        // Disabling rejects whatever is pending: a leader rejects every application and a player
        // outside a team rejects every invitation. DisagreeJoinTeam then clears the list.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 || Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count > 0)
        {
            DisagreeJoinTeam();//界面关闭，操作自动取消设置为拒绝    
        }
        TitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5382);
        MiracleTaskManager.Instance.OpenTeam = false;
        MiracleTaskManager.Instance.isAskJoinTeam = false;
        MiracleTaskManager.Instance.tips.SetActive(false);
    }

    void Start()
    {
        UIEventListener.Get(btn_Close).onClick = ClosePanel;
        scrol.onDragFinished = onDragFinished_scrol;
    }

    public void onDragFinished_scrol()
    {
        // With fewer than 5 rows, a drag that leaves the bar away from 0 is tweened back to 0 over
        // onDragFinish_FinishTime seconds; with 5 or more rows the bar stays where it was dragged.
        if (grid.transform.childCount < 5)
        {
            if (bar.value == 0)
                return;
            // iTween calls the method named in onupdate by name with each interpolated value, so
            // renaming UpdateskillViewBarValue breaks this tween.
            iTween.ValueTo(this.gameObject,
                                          iTween.Hash
                                          ("from", bar.value,
                                           "to", 0,
                                           "onupdate", "UpdateskillViewBarValue",
                                           "time", onDragFinish_FinishTime));
        }
    }

    public void UpdateskillViewBarValue(float barValue)
    {
        bar.value = barValue;
    }

    /// <summary>
    /// Rebuilds the list from scratch each time: existing rows are destroyed, then one of two
    /// sources is used. The two are exclusive because the first needs a non-empty LeaderInfo and
    /// the second an empty one.
    /// </summary>
    public void ReferInfo(object o, MiracleTeamMessageEvt evt)
    {
        windowsInfoList.Clear();
        Singleton<ToolHelper>.Instance.DestroyTransChilds(grid.transform);
        spt_Slider.SetActive(false);
        // Leader branch: runs only when LeaderInfo plus OthersInfo is under 4, isAutoApply is 1
        // and this player is LeaderInfo[0]. Each application becomes a row keyed by roleId with
        // teamId 0. For example, 1 leader with 2 others (3) still lists applications, while 1
        // leader with 3 others (4) lists none.
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count < 4 &&
            MiracleTaskManager.Instance.isAutoApply == 1 &&
            Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
        {
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {
                MiracleTeamApplyInfo miracleTeamApplyInfo = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                if (windowsInfoList.Count <= Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count)
                {
                    CreateItemInfo(miracleTeamApplyInfo.name, miracleTeamApplyInfo.level, miracleTeamApplyInfo.roleId,
                        0, miracleTeamApplyInfo.occu, miracleTeamApplyInfo.combat,
                        miracleTeamApplyInfo.teamTarget, miracleTeamApplyInfo.minLv, miracleTeamApplyInfo.maxLv, miracleTeamApplyInfo.times, miracleTeamApplyInfo.hadIconId,
                        miracleTeamApplyInfo.vipLv, miracleTeamApplyInfo.killCount);
                }
            }
        }
        // Member branch: in manual team mode and outside any team, each invitation becomes a row
        // keyed by teamId with roleId 0. The count check compares against windowsInfoList, which
        // grows only inside the load callback of CreateItemInfo.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.TeamMode == TeamModeType.TeamMode_Manual)
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count == 0)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {
                    MiracleTeamApplyInfo miracleTeamApplyInfo = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                    if (windowsInfoList.Count  < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count)
                    {
                        CreateItemInfo(miracleTeamApplyInfo.name, miracleTeamApplyInfo.level,
                            0, miracleTeamApplyInfo.teamId,
                            miracleTeamApplyInfo.occu, miracleTeamApplyInfo.combat,
                            miracleTeamApplyInfo.teamTarget, miracleTeamApplyInfo.minLv,
                            miracleTeamApplyInfo.maxLv, miracleTeamApplyInfo.times, miracleTeamApplyInfo.hadIconId,
                            miracleTeamApplyInfo.vipLv, miracleTeamApplyInfo.killCount);
                    }
                }
            }
        }       
        // Repositioning here also covers the case with no rows; each loaded row repositions again
        // in its own callback.
        grid.Reposition();
        scrol.ResetPosition();
        CheckDrag();
    }

    /// <summary>
    /// 创建查看的item
    /// </summary>
    /// <param name="name"></param>
    /// <param name="lv"></param>
    /// <param name="combat"></param>
    /// <param name="minLv"></param>
    /// <param name="maxLv"></param>
    /// <param name="times"></param>
    public void CreateItemInfo(string name,uint lv, ulong roleId,
        uint teamId, uint occu, uint combat, uint teamTarget,
        uint minLv,uint maxLv,uint times, int headIconId, int vipLv, int killCount)

    {
        // The row prefab is loaded through the resource manager and all row setup happens in the
        // callback, which captures the method arguments. Rows are created only while
        // windowsInfoList holds 20 or fewer, so at most 21 exist; the grid is repositioned even
        // when a row is skipped.
        MiracleResourceManager.Instance.LoadUIAssetBundle("MessagePackage_InviteTeam", MiracleEnumType.TargetType.CELL, typeof(GameObject), (UnityEngine.Object asset) =>
        {
            itemInfo = asset as GameObject;
            if (windowsInfoList.Count <= 20)
            {
                GameObject go = MiracleResourceManager.Instance.Instantiate(itemInfo, "MessagePackage_InviteTeam");
                MiracleTeamWindowInfo mWindows = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleTeamWindowInfo>(go);
                mWindows.lab_Name.text = name;
                // 初始化窗口的父子关系
                mWindows.uiTeam = this;
                mWindows.transform.parent = grid.transform;
                mWindows.transform.localScale = Vector3.one;
                mWindows.transform.localPosition = Vector3.zero;
                // askerId and teamId decide which request the row's buttons send; one of them is
                // 0, depending on which ReferInfo branch made the row.
                mWindows.askerId = roleId;
                mWindows.teamId = teamId;
                mWindows.name = itemname;
                mWindows.VipLab.text = vipLv.ToString();
                mWindows.SetUIData(teamId, lv, combat, (int)teamTarget, minLv, maxLv, times,killCount);
                NGUITools.AddWidgetCollider(go);
                Singleton<ToolHelper>.Instance.GetComponentNeed<UIDragScrollView>(go).enabled = true;//UI控制是否拖拽
                // The row's icon comes from headIconId, not from occu.
                mWindows.OccSprite.spriteName = Singleton<ToolHelper>.Instance.GetHeadCicleIconNameByHeadIconID(headIconId);
                windowsInfoList.Add(mWindows);
            }

            grid.Reposition();
            scrol.ResetPosition();
            CheckDrag();
        });

    }

    /// <summary>
    /// x关闭组队窗口
    /// </summary>
    /// <param name="go"></param>
    public void ClosePanel(GameObject go)
    {
        // Hides the panel first, then rejects every pending entry and clears the list.
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
        DisagreeJoinTeam();//界面关闭，操作自动取消设置为拒绝    
    }

    public void ClosePanel()
    {
        // Hides only when this object is active. Unlike the button overload, it does not call
        // DisagreeJoinTeam itself.
        if(this.gameObject.activeSelf)
        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
    }

    public void OnMiracleTeamStatusNtfMessageEvt(object sender, MiracleTeamStatusNtfMessageEvt evt)
    {
        // Any team status notification closes the window while the handler is registered, between
        // OnEnable and OnDisable.
        ClosePanel();
    }

    /// <summary>
    /// 界面关闭，拒绝邀请
    /// </summary>
    public void DisagreeJoinTeam()
    {
        //队长拒绝加入队伍
        ulong askerId = 0;
        // A leader rejects each applicant by role id, and a player outside any team rejects each
        // invitation by team id. A player in a team who is not its leader sends nothing. The list
        // is cleared in every case, so entries are dropped even when no request was sent.
        uint teamId = 0;
        if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {       //队长的id不为空
            //获得自己的角色信息
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID == Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId)
            {
                for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
                {

                    MiracleTeamApplyInfo msMessage = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                    askerId = msMessage.roleId;
                    SendMiracleTeamApplyInfo(0, askerId);
                }
            }
        }
        else
        {
            //            operation = 1：同意，operation = 0：拒绝
            for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count; i++)
            {

                MiracleTeamApplyInfo msMessage = Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo[i];
                teamId = msMessage.teamId;
                SendCmdTeamResponseInviteToTeamReq(0, teamId);
            }
        }

        Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Clear();   //清除数据
    }

    /// <summary>
    /// Builds the same leader-response request as
    /// MiracleTeamWindowInfo.SendCmdTeamResSomebodyAskJoinTeamReq.
    /// </summary>
    public void SendMiracleTeamApplyInfo(int operation, ulong askerId)
    {
        Proto.CmdTeamResSomebodyAskJoinTeamReq req = new Proto.CmdTeamResSomebodyAskJoinTeamReq();
        req.operate = operation;
        req.asker = askerId;
        byte[] buffer = TeamResSomebodyAskJoinTeamMessage.Instance.GetData<Proto.CmdTeamResSomebodyAskJoinTeamReq>(req);
        Net.NetClient.Instance.SendData(buffer);
    }

    /// <summary>
    /// Same invite-response request as the row's method of the same name; here it is called with
    /// operation 0 to reject.
    /// </summary>
    public void SendCmdTeamResponseInviteToTeamReq(int operation, uint teamId)
    {
        Proto.CmdTeamResponseInviteToTeamReq req = new Proto.CmdTeamResponseInviteToTeamReq();
        req.operation = operation;
        req.teamId = teamId;
        byte[] buffer = TeamResponseMessage.Instance.GetData<Proto.CmdTeamResponseInviteToTeamReq>(req);
        Net.NetClient.Instance.SendData(buffer);//队伍拒绝邀请
    }

    public void SetPosition(Vector3 teamWindowPos)
    {

    }

    /// <summary>
    /// 刷新grid
    /// </summary>
    public void RefershGrid(MiracleTeamWindowInfo miracleTeamWindowInfo)
    {
        // The row is destroyed before the empty check, so when the list is empty the panel is
        // hidden without repositioning.
        NGUITools.Destroy(miracleTeamWindowInfo.gameObject);
        if (Singleton<MiracleTeamMessage>.Instance.InviteAndApplyInfo.Count == 0)
        {
            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UITeamWindow);
            return;
        }
        grid.Reposition();
        scrol.ResetPosition();
    }

    public void CheckDrag()
    {
    }

    public void SetTitleName(string titleName)
    {
        TitleLab.text = titleName;
    }


	public void SelectFrame_Event(GameObject go)
	{
        // The checkmark is flipped first, and a request goes out only when its new state differs
        // from the stored AutoAddMember. For example, with AutoAddMember false and the checkmark
        // off, a click shows the checkmark and sends true; a second click hides it and sends
        // nothing, because false equals the stored flag. The stored flag is not updated here.
        SelectFrame.SetActive(!SelectFrame.activeSelf);
        if (Singleton<MiracleTeamMessage>.Instance.AutoAddMember == SelectFrame.activeSelf)
            return;
        SendCmdTeamSetApplyFlagReq(SelectFrame.activeSelf);
    }
    public void SendCmdTeamSetApplyFlagReq(bool setFlag)
	{
        // Serialized through BaseMessage with an explicit numeric argument instead of a dedicated
        // message class, then sent.
        CmdTeamSetApplyFlagReq req = new CmdTeamSetApplyFlagReq();
        req.setFlag = setFlag;
        byte[] buffer = BaseMessage.Instance.GetData<CmdTeamSetApplyFlagReq>(req, 1446);
        Net.NetClient.Instance.SendData(buffer);
    }

}
