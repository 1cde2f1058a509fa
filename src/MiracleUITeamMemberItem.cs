/*
 * Drives one member slot of the team panel. Init runs once and caches the child widgets by path,
 * plus the MiracleUITeam three parents up. SetItem fills the slot from a MiracleTeam record, and
 * ResetItem clears it to an empty slot. While enabled, the slot listens for invite-confirmation
 * results, which redraw the check mark from MiracleTeamMessage keyed by roid, and for team-info
 * notices, which can hide the times label. The half-body texture loaded through
 * MiracleResourceManager is recorded so OnDisable can release it, and clicking the head area opens
 * an interaction panel or calls uiTeam.OpenPanel(2).
 */
using UnityEngine;
using System;

public class MiracleUITeamMemberItem : MonoBehaviour
{
    /// <summary>
    /// Set by Init so that the repeated calls from Awake, ResetItem and SetItem look up the
    /// children only once.
    /// </summary>
    public bool isInit = false;
    /// <summary>
    /// Role id of the member shown. 0 marks an empty slot, both for click handling and for the
    /// check-mark lookup.
    /// </summary>
    public UInt64 roid = 0;

    public UITexture HeadShow;
    public UILabel Label_Name;
    public UILabel Label_Level;
    public UILabel Label_Area;
    public UILabel Label_Times;
    public GameObject HeadShow03;
    public Vector3 TeamBoxPosOffset = Vector3.zero;
    public MiracleUITeam uiTeam;
    public UISprite Sprite_ApplyTag;
    public UILabel Label_Career;
    public UILabel Label_Vip;
    public GameObject VipGo;

    /// <summary>
    /// Bundle name of the texture last applied to HeadShow. OnDisable releases it through
    /// RemoveLoadAssetBundle and then clears it.
    /// </summary>
    String _lastBodyIconName = null;

    public void Init()
    {
        if (isInit)
        {
            return;
        }
        isInit = true;
        Transform tran = transform;
        // Requires the item to sit exactly three levels below the MiracleUITeam object, or uiTeam
        // is null.
        uiTeam = tran.parent.parent.parent.GetComponent<MiracleUITeam>();
        // Each path must exist in the prefab. FindChild yields null for a missing child, and the
        // following .gameObject or GetComponent then throws.
        HeadShow03 = tran.FindChild("HeadShow03").gameObject;
        HeadShow = tran.FindChild("HeadShow").GetComponent<UITexture>();
        Label_Name = tran.FindChild("Lab/Label_Name").GetComponent<UILabel>();
        Label_Level = tran.FindChild("Lab/Label_Level").GetComponent<UILabel>();
        Label_Area = tran.FindChild("Lab/Label_Area").GetComponent<UILabel>();
        Label_Times = tran.FindChild("Lab/Label_Times").GetComponent<UILabel>();
        Sprite_ApplyTag = tran.FindChild("CheckMark").GetComponent<UISprite>();
        Label_Career = tran.FindChild("Lab/Label_Career").GetComponent<UILabel>();
        Label_Vip = tran.FindChild("Lab/Vip/UI_Vip01").GetComponent<UILabel>();
        VipGo = tran.FindChild("Lab/Vip").gameObject;
    }
    void Awake()
    {
        Init();
    }
    void Start()
    {
        // Runs after Awake has resolved HeadShow03. The assignment replaces any handler already on
        // onClick.
        UIEventListener.Get(HeadShow03).onClick = ShowBoxInfo;
    }
    void OnEnable()
    {
        // The handler ignores its arguments, so calling it with nulls redraws the check mark from
        // state that changed while the slot was disabled.
        OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(null, null);
        MiracleEventCenter.Instance.Register<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(OnCmdTeamInstanceInviteTeamMemberConfirmResEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdTeamChangeTeamInfoNtfEvt>(OnCmdTeamChangeTeamInfoReqEvt);
    }
    void OnDisable()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt>(
            OnCmdTeamInstanceInviteTeamMemberConfirmResEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdTeamChangeTeamInfoNtfEvt>(OnCmdTeamChangeTeamInfoReqEvt);

        // Releases the bundle only when a texture is shown and a name is recorded. Clearing the
        // name stops a later disable from releasing it again.
        if (HeadShow.mainTexture != null && !String.IsNullOrEmpty(_lastBodyIconName))
        {
            MiracleResourceManager.Instance.RemoveLoadAssetBundle(_lastBodyIconName, MiracleEnumType.TargetType.TEXTURE, false);
            _lastBodyIconName = null;
        }
    }
    private void OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(object sender, MiracleCmdTeamInstanceInviteTeamMemberConfirmResEvt evt)
    {
        // A true entry shows "UI_CheckMark01_", a false entry shows "UI_CheckMark02_", and no
        // entry hides the mark.
        if (Singleton<MiracleTeamMessage>.Instance.inviteTeamMemberConfirmDic.ContainsKey(roid))
        {
            Sprite_ApplyTag.spriteName = Singleton<MiracleTeamMessage>.Instance.inviteTeamMemberConfirmDic[roid] ? "UI_CheckMark01_" : "UI_CheckMark02_";
            Sprite_ApplyTag.gameObject.SetActive(true);
        }
        else
        {
            Sprite_ApplyTag.gameObject.SetActive(false);
        }
    }

    private void OnCmdTeamChangeTeamInfoReqEvt(object sender, MiracleCmdTeamChangeTeamInfoNtfEvt evt)
    {
        // Only hides the label when the notice's target is not a team instance id. The label is
        // shown again only by SetItem.
        if (!InfoMgr<TeamInstanceInfo>.Instance.InfoDic.ContainsKey((int)evt.ntf.target))
        {
            Label_Times.gameObject.SetActive(false);
        }
    }

    #region 功能方法
    /// <summary>
    /// Clicking your own slot does nothing. An empty slot opens panel 2 only when the player has a
    /// team with at least one leader entry.
    /// </summary>
    public void ShowBoxInfo(GameObject go)
    {
        if (roid > 0)
        {
            if (roid != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
            {
                // The callback reads the roid field when it runs, not when the click happened.
                MiracleUIManager.Instance.ShowPanel<MiracleUINeuInteraction>(MiracleEnumType.UIType.UINeuInteraction, new Vector3(117.0f, 0, 0), delegate(MiracleUINeuInteraction interaction)
                {
                    interaction.SetDataFromTeam(roid);
                });
            }
        }
        else if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam && Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
        {
            uiTeam.OpenPanel(2);
        }
    }
    public void ResetItem()
    {
        Init();
        // Back to 0, so clicks act as on an empty slot and the check mark is looked up under key
        // 0.
        roid = 0;
        HeadShow.gameObject.SetActive(false);
        Label_Name.text = string.Empty;
        Label_Vip.text = string.Empty;
        Label_Level.text = string.Empty;
        Label_Area.text = string.Empty;
        Label_Times.text = string.Empty;
        Label_Level.gameObject.SetActive(false);
        Label_Times.gameObject.SetActive(false);
        Label_Career.gameObject.SetActive(false);

        VipGo.SetActive(false);

        // Redraws the check mark for roid 0.
        OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(null, null);
    }
    public void SetItem(MiracleTeam miracleTeam)
    {
        Init();
        // roid is stored before the early return. A record with heaIconID 0 therefore changes roid
        // but leaves every widget as it was.
        roid = miracleTeam.roleId;
        if (miracleTeam.heaIconID == 0)
        {
            return;
        }

        VipGo.SetActive(true);

        OccupationInfo occuInfo = InfoMgr<OccupationInfo>.Instance.GetInfo((int)miracleTeam.occu);
        HeadIconInfo headIconInfo = InfoMgr<HeadIconInfo>.Instance.GetInfo(miracleTeam.heaIconID);
        // Stays empty if no HeadIconInfo is found, and the load below is still requested with that
        // empty name when occuInfo exists.
        string halfBodyTexture = String.Empty;
        if (headIconInfo != null)
        {
            halfBodyTexture = headIconInfo.HalfBodyImgName;
        }
        else
        {
            DebugUtil.Log("HeadIconInfo is null,Id = " + miracleTeam.heaIconID);
        }
        if (occuInfo != null)
        {
            // The callback may run later. It swaps the texture only if it differs and records the
            // name so OnDisable can release it.
            MiracleResourceManager.Instance.LoadAssetBundle(halfBodyTexture, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), (UnityEngine.Object asset) =>
            {
                Texture icon = (Texture)asset;
                if (icon != null)
                {
                    if (HeadShow.mainTexture != icon)
                    {
                        HeadShow.mainTexture = icon;
                    }
                    _lastBodyIconName = halfBodyTexture;
                    icon = null;
                }
                else if (icon == null)
                {
                    DebugUtil.LogError("cant find npc icon in Resources/Texture " + halfBodyTexture);
                }

            });
            // Head and career are shown at once, before the texture callback has run.
            HeadShow.gameObject.SetActive(true);
            Label_Career.gameObject.SetActive(true);
            Label_Career.text = Singleton<MiracleLanguageManager>.Instance.GetText(occuInfo.nameId);
        }
        else
        {
            // An unknown occupation clears and hides the head, but _lastBodyIconName keeps its
            // earlier value.
            HeadShow.mainTexture = null;
            HeadShow.gameObject.SetActive(false);
        }

        Label_Name.text = miracleTeam.name;
        Label_Vip.text = miracleTeam.vipLv.ToString();
        Label_Level.text = Singleton<MiracleLanguageManager>.Instance.GetText(712, Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)miracleTeam.level));
        Label_Level.gameObject.SetActive(true);

        TeamInstanceInfo teamInstanceInfo;
        // A target with no TeamInstanceInfo hides the times label.
        if (InfoMgr<TeamInstanceInfo>.Instance.InfoDic.TryGetValue(miracleTeam.target, out teamInstanceInfo))
        {
            // For these two activeIds the label shows kills against killMonsterNum. The member's
            // VIP level is found in LeaderInfo[0] or OthersInfo by roid, and a level below
            // enterVipLv switches to text 6102. A member found in neither list stays enabled.
            if (teamInstanceInfo.activeId == 6 || teamInstanceInfo.activeId == 7)
            {
                bool isEnabled = true;
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo != null &&
                    Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0 &&
                    Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId == roid)
                {
                    if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].vipLv < teamInstanceInfo.enterVipLv)
                    {
                        isEnabled = false;
                    }
                }

                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo != null &&
                    Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
                {
                    for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count; i++)
                    {
                        if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].roleId == roid)
                        {
                            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo[i].vipLv < teamInstanceInfo.enterVipLv)
                            {
                                isEnabled = false;
                                break;
                            }
                        }
                    }
                }

                if (isEnabled)
                {
                    Label_Times.text = Singleton<MiracleLanguageManager>.Instance.GetText(6101, miracleTeam.killCount.ToString(), teamInstanceInfo.killMonsterNum.ToString());
                    // Example: killCount 3 with killMonsterNum 5 is white; killCount 5 or more
                    // gets unEnoughColor.
                    Label_Times.color = miracleTeam.killCount < teamInstanceInfo.killMonsterNum ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
                }
                else
                {
                    Label_Times.text = Singleton<MiracleLanguageManager>.Instance.GetText(6102);
                    Label_Times.color = Singleton<ToolHelper>.Instance.unEnoughColor;
                }
            }
            else
            {
                Label_Times.text = Singleton<MiracleLanguageManager>.Instance.GetText(503, miracleTeam.times.ToString());
                // Any remaining times above 0 is white, and 0 gets unEnoughColor.
                Label_Times.color = miracleTeam.times > 0 ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor;
            }
            Label_Times.gameObject.SetActive(true);
        }
        else
        {
            Label_Times.gameObject.SetActive(false);
        }

        // If the map id is unknown, Label_Area keeps its previous text.
        BigMapInfo bigMapInfo = InfoMgr<BigMapInfo>.Instance.GetInfo((int)miracleTeam.mapId);
        if (bigMapInfo != null)
        {
            Label_Area.text = Singleton<MiracleLanguageManager>.Instance.GetText(bigMapInfo.nameLanID);
        }

        // Redraws the check mark for the roid just set.
        OnCmdTeamInstanceInviteTeamMemberConfirmResEvt(null, null);
    }
    #endregion
}
