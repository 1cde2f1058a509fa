/*
 * Controls one team-panel cell. InitComponet finds its child widgets by fixed paths once, guarded
 * by isInit, and wires their click handlers. ShowPlayerInfo and SetUIData switch it between three
 * views: the member panel filled from a team record, the add button or matching label, and the
 * tips area with create, search and nearby buttons. roinId, set by SetUIData, is the role that the
 * kick and view-info requests target, and it also controls the Btn01/Btn02 popup menu that Update
 * closes on an outside click. While enabled, the cell follows the team message's IsMatchEvent.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 组队信息Item
/// </summary>
public class MiracleTeamInterfaceItem : MonoBehaviour
{
    /// <summary>
    /// 0 means no member. SetPartnerItemBG keeps the menu closed while this is 0, and it is the
    /// role ID sent by ConfirmLeave and SendCmdMapOtherInfoReq.
    /// </summary>
    public ulong roinId;
    /// <summary>
    /// Set on the first InitComponet call so that later calls, from Awake or from the grid owner,
    /// return at once.
    /// </summary>
    public bool isInit;

    public UISprite spt_Headshow; //角色头像  （引用一个背景）
    public UISprite spt_expBuffItem;
    public UISlider slider;
    public UILabel lab_Name;
    public UILabel lab_Level;
    public GameObject obj_PartnerItem;
    public GameObject lab_tips;
    public UILabel lab_Far;
    public GameObject lab_Offline;
    public GameObject m_addPlayer;


    public GameObject btn_Create, btn_Search, Btn_Nearby;

    public GameObject Btn01;
    public GameObject Btn02;

    public GameObject button_PartnerItemBG;

    /// <summary>
    /// Clicks on these objects leave the popup menu open. Update checks them against the UICamera
    /// hit.
    /// </summary>
    public List<GameObject> checkMouseClick = new List<GameObject>();

    public GameObject MatchTeamLab;

    void Awake()
    {
        InitComponet();
    }

    /// <summary>
    /// 初始化组件
    /// </summary>
    public void InitComponet()
    {
        // The guard keeps repeated calls from adding entries to checkMouseClick again and from
        // reassigning the handlers.
        if (isInit)
        {
            return;
        }
        isInit = true;

        Transform t = this.transform;
        // If any path is missing, FindChild returns null and the GetComponent or .gameObject call
        // that follows throws. The prefab's hierarchy must therefore match these paths exactly.
        slider = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/UI_HPFrame").GetComponent<UISlider>();
        obj_PartnerItem = t.FindChild("obj_PartnerItem").gameObject;//显示队员信息
        lab_tips = t.FindChild("lab_Tips").gameObject; //显示队伍信息
        lab_Far = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/spt_Far/Label_FarAway").GetComponent<UILabel>();
        lab_Offline = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/spt_Far/Label").gameObject;
        lab_Name = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/Lab_Name").GetComponent<UILabel>();
        lab_Level = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/Lab_Level").GetComponent<UILabel>();
        spt_Headshow = t.FindChild("obj_PartnerItem/UI_Headshow").GetComponent<UISprite>();
        m_addPlayer = t.FindChild("UI_NoPartner").gameObject;
        btn_Create = t.FindChild("lab_Tips/Option/CreateBtn").gameObject;
        btn_Search = t.FindChild("lab_Tips/Option/SearchBtn").gameObject;
        Btn_Nearby = t.FindChild("lab_Tips/Option/NearbyBtn").gameObject;



        //新增需求相应
        spt_expBuffItem = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/expBuffItem").GetComponent<UISprite>();//队员身上经验加成tips



        //Partner Bg 上的按钮
        Btn01 = t.FindChild("obj_PartnerItem/Btn/Btn01").gameObject;
        Btn02 = t.FindChild("obj_PartnerItem/Btn/Btn02").gameObject;
        button_PartnerItemBG = t.FindChild("obj_PartnerItem/UI_Headshow/GameObject/PartnerItemBG").gameObject;
        MatchTeamLab = t.FindChild("MatchTeamLab").gameObject;

        UIEventListener.Get(btn_Create).onClick = CreateTeam;
        UIEventListener.Get(btn_Search).onClick = SearchTeam;
        UIEventListener.Get(Btn_Nearby).onClick = OnClickBtn_Nearby;
        UIEventListener.Get(m_addPlayer).onClick = OnClick_m_addPlayer;
        UIEventListener.Get(Btn01).onClick = OnClick_Btn01;
        UIEventListener.Get(Btn02).onClick = OnClick_Btn02;
        UIEventListener.Get(button_PartnerItemBG).onClick = OnClick_PartnerItemBG;



        checkMouseClick.Add(Btn01);
        checkMouseClick.Add(Btn02);

        //修改碰撞盒

        BoxCollider box = m_addPlayer.GetComponent<BoxCollider>();
        // Moves the add button's hit box 68 units to the right and sizes it to 240 by 68.
        box.center = new Vector3(68, 0, 0);
        box.size = new Vector3(240, 68, 0);

        BoxCollider btCollider = btn_Create.GetComponent<BoxCollider>();
        if (btCollider != null)
        {
            btCollider.center = Vector3.zero;
        }


        // Adds colliders sized to these widgets, so they receive clicks and appear in
        // UICamera.lastHit for Update.
        NGUITools.AddWidgetCollider(Btn01);
        NGUITools.AddWidgetCollider(Btn02);
        NGUITools.AddWidgetCollider(button_PartnerItemBG);


        // The buttons' parent is switched on while the buttons themselves are hidden. roinId is
        // still 0 here, so SetPartnerItemBG hides the menu.
        Btn01.transform.parent.gameObject.SetActive(true);
        SetPartnerItemBG(false);

    }

    void OnEnable()
    {
        // Subscribed only while enabled and removed in OnDisable, so pooled cells that are hidden
        // stop reacting.
        Singleton<MiracleTeamMessage>.Instance.IsMatchEvent += IsMatchEvent;
    }

    void OnDisable()
    {
        Singleton<MiracleTeamMessage>.Instance.IsMatchEvent -= IsMatchEvent;
    }

    /// <summary>
    /// In a team with fewer than four people, only a cell already showing the add button or
    /// matching label swaps between them, so member cells are left alone. Outside a team, only the
    /// label is switched. The label's height differs between the two cases.
    /// </summary>
    public void IsMatchEvent(bool isMatch)
    {
        if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
        {
            int findCount = Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count;
            if (findCount < 4)
            {
                if (m_addPlayer.activeInHierarchy || MatchTeamLab.activeInHierarchy)
                {
                    MatchTeamLab.SetActive(isMatch);
                    m_addPlayer.SetActive(!isMatch);
                    if (isMatch)
                        MatchTeamLab.transform.localPosition = new Vector3(0, 84, 0);
                }
            }
        }
        else
        {
            MatchTeamLab.SetActive(isMatch);
            if (isMatch)
                MatchTeamLab.transform.localPosition = new Vector3(0, -71, 0);
        }

    }

    public void OnClick_Btn01(GameObject go)
    {
        SetPartnerItemBG(false);
        // The confirm text is built from the name on this cell, and ConfirmLeave runs only from
        // the confirm callback.
        MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
        {
            string content = Singleton<MiracleLanguageManager>.Instance.GetText(965, lab_Name.text);
            box.ShowBox(content, delegate()
            {
                ConfirmLeave();
            });
        });
    }

    public void ConfirmLeave()
    {
        //离开队伍
        Proto.CmdTeamKickUserFromTeamReq tmpMsg = new Proto.CmdTeamKickUserFromTeamReq();
        // The kick request targets this cell's member through roinId, so it must be sent only
        // after SetUIData has run.
        tmpMsg.role_id = roinId;
        byte[] protoData = Message<TeamKickUserReqMessage>.Instance.GetData<Proto.CmdTeamKickUserFromTeamReq>(tmpMsg);
        Net.NetClient.Instance.SendData(protoData, true);
    }

    public void OnClick_Btn02(GameObject go)
    {
        SetPartnerItemBG(false);
        SendCmdMapOtherInfoReq();
    }

    /// <summary>
    /// 发送查看角色信息
    /// </summary>
    public void SendCmdMapOtherInfoReq()
    {
        Proto.CmdMapOtherInfoReq tmpCmdMapOtherInfoReq = new Proto.CmdMapOtherInfoReq();
        // Asks for the role shown in this cell, using roinId.
        tmpCmdMapOtherInfoReq.roleId = roinId;
        byte[] protoData = Message<MapOtherInfoMessage>.Instance.GetData<Proto.CmdMapOtherInfoReq>(tmpCmdMapOtherInfoReq);
        Net.NetClient.Instance.SendData(protoData, true);
    }

    public void OnClick_PartnerItemBG(GameObject go)
    {
        // Whether Btn02 is active serves as the menu's open state, so each click toggles the menu.
        SetPartnerItemBG(!Btn02.gameObject.activeSelf);
    }

    public void SetPartnerItemBG(bool state)
    {
        bool curState = false;

        // Whatever state is requested, roinId 0 forces the menu closed.
        if (roinId > 0)
        {
            curState = state;
        }

        foreach (Transform t in button_PartnerItemBG.transform)
        {
            t.gameObject.SetActive(curState);
        }

        Btn02.gameObject.SetActive(curState);
        //show or hide
        Btn01.gameObject.SetActive(curState && Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID) && !Singleton<MiracleTeamMessage>.Instance.IsTeamLeader(roinId));
    }


    /// <summary>
    /// 点击查找按钮
    /// </summary>
    /// <param name="go"></param>
    public void OnClick_m_addPlayer(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
        {
            team.OpenPanel(10, 0);
        });
    }

    public void CreateTeam(GameObject go)
    {
        // Clears pending team invites and applications before the create flow. The create request
        // is sent only from the callback that runs after the panel is shown.
        Singleton<MiracleTeamMessage>.Instance.ClearTeamInviteAndApplyMsg();
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
        {
            team.OpenPanel(0, 0);
            SendCmdTeamCreateTeamReq();
        });

    }

    public void SendCmdTeamCreateTeamReq()
    {
        //CmdTeamCreateTeamReq
        Proto.CmdTeamCreateTeamReq msg = new Proto.CmdTeamCreateTeamReq();
        byte[] data = Message<TeamCreateMessage>.Instance.GetData<Proto.CmdTeamCreateTeamReq>(msg);
        Net.NetClient.Instance.SendData(data, true);
    }

    public void SearchTeam(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
        {
            team.OpenPanel(1, 0);
        });

    }

    public void OnClickBtn_Nearby(GameObject go)
    {
        MiracleUIManager.Instance.ShowPanel<MiracleUITeam>(MiracleEnumType.UIType.UITeam02, Vector3.zero, delegate(MiracleUITeam team)
        {
            team.OpenPanel(-1, 0);
            team.OnClickNearTeam(null);
        });
    }

    public void ShowPlayerInfo(bool state, bool isTips)
    {
        // With state true, the member panel replaces the add button and the matching label. With
        // state false, IsMatch decides which of those two is shown.
        obj_PartnerItem.SetActive(state);
        if (state)
        {
            m_addPlayer.SetActive(false);
            MatchTeamLab.SetActive(false);
        }
        else
        {
            m_addPlayer.SetActive(!Singleton<MiracleTeamMessage>.Instance.IsMatch);
            MatchTeamLab.SetActive(Singleton<MiracleTeamMessage>.Instance.IsMatch);
        }
        // The tips area is set separately and can be shown together with either view.
        lab_tips.SetActive(isTips);
    }

    void Update()
    {
        // While the menu is open, a click that does not land on Btn01, Btn02 or the partner
        // background closes it. Clicks on those return early so their own handlers run.
        if (Btn02.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Mouse0))
            {
                if (UICamera.lastHit.collider != null && UICamera.lastHit.collider.gameObject == button_PartnerItemBG)
                {
                    return;
                }
                foreach (var item in checkMouseClick)
                {
                    if (UICamera.lastHit.collider != null && UICamera.lastHit.collider.gameObject == item)
                    {
                        return;
                    }
                }
                SetPartnerItemBG(false);
            }
        }
    }

    /// <summary>
    /// 设置UI数据
    /// </summary>
    private void SetUIReset()
    {
    }
    /// <summary>
    /// 设置UID数据
    /// </summary>
    public void SetUIData(MiracleTeam item)
    {
        // Shows the member panel and hides the add button, the matching label and the tips.
        // Storing roinId lets the menu and the requests act on this member.
        ShowPlayerInfo(true, false);
        obj_PartnerItem.SetActive(true);
        roinId = item.roleId;

        OccupationInfo info = InfoMgr<OccupationInfo>.Instance.GetInfo((int)item.occu);
        ToolHelper.Instance.GetComponentNeed<MiracleUIBuffTeamItem>(obj_PartnerItem).SetRole(item.roleId);

        lab_Name.text = item.name;
        lab_Level.text = ToolHelper.Instance.GetCurLvlShowName((int)item.level);
        if (info != null)
        {
            spt_Headshow.spriteName = info.occpIcon;  
        }


        // Offline members show the offline label without the HP slider or distance label. Online
        // members show the slider, and the distance label is hidden again below if they are on the
        // hero's map.
        lab_Offline.SetActive(!item.isOnline);
        slider.gameObject.SetActive(item.isOnline);
        lab_Far.gameObject.SetActive(item.isOnline);

        if (item.isOnline)
        {
            // A float ratio: hp 450 with maxHp 900 sets the slider to 0.5.
            slider.value = 1.0f * item.hp / item.maxHp;
            spt_Headshow.atlas = ToolHelper.Instance.ReplaceAtlasNormal(spt_Headshow.atlas);
            spt_expBuffItem.atlas = ToolHelper.Instance.ReplaceAtlasNormal(spt_expBuffItem.atlas);
            if (item.mapId == Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
            {
                lab_Far.gameObject.SetActive(false);
                spt_Headshow.color = Color.white;
            }
            else
            {
                spt_Headshow.color = Color.gray;
                // Within this branch the inner mapId check is always true, so the surface text
                // replaces this one. A state of 1 then overrides both.
                lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetText(659);
                if (item.mapId != Singleton<MiracleHero>.Instance.OnLineHeroRole.mapId)
                {
                    lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(162);
                }
                if (item.state == 1)
                {
                    lab_Far.text = Singleton<MiracleLanguageManager>.Instance.GetText(779);
                }
            }
        }
        else
        {
            // Gray atlases mark an offline member. The color is reset to white because an earlier
            // online refresh may have left it gray.
            spt_Headshow.atlas = ToolHelper.Instance.ReplaceAtlasGray(spt_Headshow.atlas);
            spt_expBuffItem.atlas = ToolHelper.Instance.ReplaceAtlasGray(spt_expBuffItem.atlas);
            spt_Headshow.color = Color.white;
        }

    }
}
