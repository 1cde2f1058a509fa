/*
 * One row of the nearby list, holding either a player to invite or a team to ask to join. Awake
 * finds its widgets and Start wires its two buttons; the list fills in the labels and ids. Each
 * click checks team size and the hero's role against MiracleTeamMessage, then either shows an
 * error tip or hides the clicked button, shows the check sprite and sends the request.
 */
using Proto;
using System;
using UnityEngine;

public class MiracleNearTeamItem : MonoBehaviour
{
    public UILabel lab_Leadername;
    public UILabel lab_Leaderlv;
    public UILabel lab_Leadercstre;
    public UILabel lab_TeamNum;
    public GameObject btn_AskJoin;
    public GameObject btn_Inv;
    public UISprite spt_OccuIcon;
    public UISprite spt_IsCheck;
    public ulong playerId;
    public uint teamId;
    public uint teamNum;
    void Awake()
    {

        InitComponet();

    }

    private void InitComponet()
    {
        btn_AskJoin = transform.FindChild("UI_Btn/UI_BtnApply").gameObject;
        btn_Inv = transform.FindChild("UI_Btn/UI_BtnInv").gameObject;
        spt_IsCheck = transform.FindChild("UI_Btn/spt_IsCheck").GetComponent<UISprite>();
        lab_Leadername = transform.FindChild("Label_Name").GetComponent<UILabel>();
        lab_Leaderlv = transform.FindChild("UI_LvBG/Label").GetComponent<UILabel>();
        lab_Leadercstre = transform.FindChild("UI_CombatBG/Label").GetComponent<UILabel>();
        lab_TeamNum = transform.FindChild("UI_NumBG/Label").GetComponent<UILabel>();
        spt_OccuIcon = transform.FindChild("UI_CareerFrame/UI_CareerLogo").GetComponent<UISprite>();
    }

    void Start()
    {
        UIEventListener.Get(btn_AskJoin).onClick = AskJoinTeam;
        UIEventListener.Get(btn_Inv).onClick = InviteJoinTeam;

    }

    public void AskJoinTeam(GameObject go)
    {
        // teamNum is the target team's member count; four or more is refused with tip 5061 before
        // any other check.
        if (teamNum < 4)
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                // A hero who already leads or belongs to a team cannot apply to another and gets
                // tip 90001414.
                if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Exists(p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true, false);
                    return;
                }
            }
            if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count > 0)
            {
                if (Singleton<MiracleTeamMessage>.Instance.OthersInfo.Exists(p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001414), true, false);
                    return;
                }
            }
            // Hiding the button and showing the check mark stops repeat requests from this row.
            go.gameObject.SetActive(false);
            spt_IsCheck.gameObject.SetActive(true);
            //发送请求
            SendCmdTeamAskJoinTeamReq(teamId);
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5061), true, false);
        }
    }

    public void SendCmdTeamAskJoinTeamReq(uint teamId)
    {
        CmdTeamAskJoinTeamReq req = new CmdTeamAskJoinTeamReq();
        req.teamId = teamId;
        var bytes = Message<TeamAskJoinMessage>.Instance.GetData<CmdTeamAskJoinTeamReq>(req);
        //发送
        Net.NetClient.Instance.SendData(bytes, true);
    }
    public void InviteJoinTeam(GameObject go)
    {
        // Inviting needs fewer than four in the hero's own team (leader plus others), so 1 leader
        // and 3 others stops at tip 5060. When a leader exists, only that leader may invite; with
        // no leader, the invite goes through.
        if ((Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count + Singleton<MiracleTeamMessage>.Instance.OthersInfo.Count) < 4)
        {
            if (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count > 0)
            {
                //只有队长可以邀请
                if (!Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Exists(p1 => p1.roleId == Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5113), true, false);
                    return;
                }
            }

            go.gameObject.SetActive(false);
            spt_IsCheck.gameObject.SetActive(true);
            SendCmdTeamInviteToTeamReq(playerId);
            //发送邀请请求
        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5060), true, false);
        }
    }

    public void SendCmdTeamInviteToTeamReq(ulong playerId)
    {
        CmdTeamInviteToTeamReq req = new CmdTeamInviteToTeamReq();
        // The request takes a list of targets, and a row adds only its own playerId.
        req.targetRoleId.Add(playerId);
        var bytes = Message<TeamInviteToTeamMessage>.Instance.GetData<CmdTeamInviteToTeamReq>(req);
        //发送
        Net.NetClient.Instance.SendData(bytes, true);
    }

}
