/*
 * Keeps the in-match 2v2 HUD current. It shows the two camp scores against the target total, plus
 * the player's kill count, current combo and best combo, all read from the shared PVP instance
 * message. Each time the panel is enabled it refreshes both parts from the current state. It then
 * listens for target, role-info and combo events, which redraw the matching part or show a combo
 * tip. The rank button only calls the delegate the owner assigns.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

//2v2界面(积分和击杀数);
public class MiracleUIArena2V2Info : MonoBehaviour
{
    /// <summary>
    /// The owning screen sets this delegate; until then it is null and clicks on the rank button
    /// are ignored.
    /// </summary>
    public OpenRankViewHandler openRankViewHandler;

    public delegate void OpenRankViewHandler();

    private UILabel label_BlueScore;
    private UILabel label_RedScore;
    private UILabel label_KillPoint;
    private UILabel label_CurMultiKill;//当前组合杀人数
    private UILabel label_MaxMultiKill;//最大组合杀人数;

    #region Function

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // Refreshing before registering shows the current state at once. Registering in OnEnable
        // and unregistering in OnDisable keeps the handlers attached only while the panel is
        // active.
        RefreshView();
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    public void OnParseComponent()
    {
        label_BlueScore = transform.FindChild("Sprite_Information/Label_BlueInformation").GetComponent<UILabel>();
        label_RedScore = transform.FindChild("Sprite_Information/Label_RedInformation").GetComponent<UILabel>();
        label_KillPoint = transform.FindChild("Label_Killpoint/Label_KillpointNum").GetComponent<UILabel>();
        label_CurMultiKill = transform.FindChild("Label_Battlepoint/Label_BattlepointNum").GetComponent<UILabel>();
        label_MaxMultiKill = transform.FindChild("Label_MaxBattlepoint/Label_MaxBattlepointNum").GetComponent<UILabel>();

        UIEventListener.Get(transform.FindChild("UI_CheckRanking").gameObject).onClick = OnClick_RankButton;

        // On iPhone X the widget's left anchor is set to the device offset minus 50 and its right
        // anchor to the offset plus 50.
        if (MiracleGameManager.Instance.isIphoneX)
        {
            UIWidget widget = transform.GetComponent<UIWidget>();

            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + -50;
                widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 50;
            }
        }
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    //设置积分;
    public void SetTargetNtf()
    {
        // This is the shared list itself, so the padding below also changes the message's data.
        List<uint> lstTargetNtf = Singleton<MiraclePVPInstanceMessage>.Instance.targetNtflist;

        // Pads the list with zeros to at least three entries so that indexes 0 to 2 are valid; an
        // empty list shows 0/0 on both sides.
        while (lstTargetNtf.Count < 3)
        {
            lstTargetNtf.Add(0);
        }

        uint camp1score = lstTargetNtf[0];
        uint camp2score = lstTargetNtf[1];
        uint total = lstTargetNtf[2];

        // For camp 6 the two scores swap sides: with [3, 7, 20] the blue label shows 7/20 and the
        // red label shows 3/20. Camp 5, and any other value, show 3/20 on blue and 7/20 on red.
        int iRoleCamp = Singleton<MiraclePVPInstanceMessage>.Instance.GetRoleCamp(Singleton<MiracleHero>.Instance.onLineRoleID);

        switch (iRoleCamp)
        {
            case 5:
                {
                    label_BlueScore.text = string.Format("{0}/{1}", camp1score, total);
                    label_RedScore.text = string.Format("{0}/{1}", camp2score, total);
                    break;
                }
            case 6:
                {
                    label_BlueScore.text = string.Format("{0}/{1}", camp2score, total);
                    label_RedScore.text = string.Format("{0}/{1}", camp1score, total);
                    break;
                }
            default:
                {
                    label_BlueScore.text = string.Format("{0}/{1}", camp1score, total);
                    label_RedScore.text = string.Format("{0}/{1}", camp2score, total);
                    break;
                }
        }
    }

    public void SetKillPoint()
    {
        Proto.PVPRoleInfo proto = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Find(x => x.roleId == Singleton<MiracleHero>.Instance.onLineRoleID);

        // Until the player's role appears in the list, all three labels show 0.
        if (proto == null)
        {
            label_KillPoint.text = "0";
            label_CurMultiKill.text = "0";
            label_MaxMultiKill.text = "0";
            return;
        }

        label_KillPoint.text = proto.killCount.ToString();
        label_CurMultiKill.text = proto.comKillCount.ToString();
        label_MaxMultiKill.text = proto.maxComKillCount.ToString();
    }

    public void RefreshView()
    {
        SetTargetNtf();
        SetKillPoint();
    }

    /// <summary>
    /// Forwards the click to openRankViewHandler, doing nothing while it is null.
    /// </summary>
    public void OnClick_RankButton(GameObject go)
    {
        if (openRankViewHandler != null)
        {
            openRankViewHandler();
        }
    }

    #endregion

    #region Callback

    public void OnCmdPVPInstance_UpdateTargetNtfEvt(object sender, MiracleCmdPVPInstance_UpdateTargetNtfEvt evt)
    {
        SetTargetNtf();
    }

    public void OnCmdPVPInstance_UpdateRoleInfoNtfEvt(object sender, MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt evt)
    {
        SetKillPoint();
    }

    public void OnCmdPVPInstance_UpdatecomKillCountEvt(object sender, MiracleCmdPVPInstance_UpdatecomKillCountEvt evt)
    {
        // Tips fire at exactly 3 and exactly 6 combo kills, and at every update from 10 upward,
        // with the role's name in the text. Counts of 4, 5 or 7 to 9 show nothing. The role is not
        // checked, so any role's event can raise a tip.
        if (evt.roleInfo.comKillCount == 3)
        {
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(5154, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str);
            MiracleUIManager.Instance.OpenErrorTips(str, true, false);
        }
        else if (evt.roleInfo.comKillCount == 6)
        {
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(5155, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str);
            MiracleUIManager.Instance.OpenErrorTips(str, true, false);
        }
        else if (evt.roleInfo.comKillCount >= 10)
        {
            string str = Singleton<MiracleLanguageManager>.Instance.GetText(5156, Singleton<ToolHelper>.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(str);
            MiracleUIManager.Instance.OpenErrorTips(str, true, false);
        }
    }

    #endregion

}
