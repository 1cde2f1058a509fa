/*
 * Keeps the in-match information panel in step with server notices relayed through
 * MiracleEventCenter. On enable it draws once from the shared MiraclePVPInstanceMessage data and
 * then registers three handlers; it unregisters them on disable, so a hidden panel stops updating.
 * Target notices redraw the camp counts, role info notices redraw the player's kill figures, and
 * multi-kill notices pop a tip when any role reaches a milestone streak. The ranking button only
 * calls openRankViewHandler, so what opens is up to whoever assigns it.
 */
using Proto;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary> 幻影神殿 对局中信息面板 /// </summary>
public class MiracleUIPhantomTampleInfo : MonoBehaviour
{

    public delegate void OpenRankViewHandler();
    /// <summary>
    /// May be null; OnClick_RankButton checks it before calling.
    /// </summary>
    public OpenRankViewHandler openRankViewHandler;

    #region ComponentParse

    private UILabel label_BlueScore;
    private UILabel label_RedScore;
    private UILabel label_Occupy;
    private UILabel label_KillPoint;
    private UILabel label_CurMultiKill;
    private UILabel label_MaxMultiKill;
    #endregion

    #region UnityFunc
    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // Draws the current data before listening, so the panel is correct even if no notice
        // arrives while it is enabled.
        RefreshView();
        OnRegisterEvent();
    }
    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    #endregion

    #region notUnityFunc

    /// <summary> 查找组件 /// </summary>
    public void OnParseComponent()
    {
        label_BlueScore = transform.FindChild("Sprite_Information/Label_BlueInformation").GetComponent<UILabel>();
        label_RedScore = transform.FindChild("Sprite_Information/Label_RedInformation").GetComponent<UILabel>();
        label_Occupy = transform.FindChild("Label_Stronghold/Label_StrongholdNum").GetComponent<UILabel>();
        label_KillPoint = transform.FindChild("Label_Killpoint/Label_KillpointNum").GetComponent<UILabel>();
        label_CurMultiKill = transform.FindChild("Label_Battlepoint/Label_BattlepointNum").GetComponent<UILabel>();
        label_MaxMultiKill = transform.FindChild("Label_MaxBattlepoint/Label_MaxBattlepointNum").GetComponent<UILabel>();
        UIEventListener.Get(transform.FindChild("UI_CheckRanking").gameObject).onClick = OnClick_RankButton;

        // On iPhone X, the widget's left and right anchors are set from the device offset, 50
        // units to either side.
        if (MiracleGameManager.Instance.isIphoneX)
        {
            var widget = transform.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.leftAnchor.absolute = MiracleGameManager.Instance.iphonexOffset - 50;
                widget.rightAnchor.absolute = MiracleGameManager.Instance.iphonexOffset + 50;
            }
        }
    }

    /// <summary> 注册监听事件 /// </summary>
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    /// <summary> 取消监听事件 /// </summary>
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateTargetNtfEvt>(OnCmdPVPInstance_UpdateTargetNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdateRoleInfoNtfEvt>(OnCmdPVPInstance_UpdateRoleInfoNtfEvt);
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    public void SetTargetNtf()
    {
        List<uint> list = MiraclePVPInstanceMessage.Instance.targetNtflist;
        // Pads the shared list with zeros up to six entries so the indexes below stay in range;
        // this also lengthens the list every other reader sees.
        while (list.Count < 6)
        {
            list.Add(0);
        }
        // The indexes follow a fixed layout: 0 and 1 hold the two camps' first counts, 2 and 3 the
        // blue camp's score and occupancy, and 4 and 5 the red camp's.
        uint blueCamp = list[0];
        uint redCamp = list[1];
        uint blueCampScore = list[2];
        uint blueCampOcc = list[3];
        uint redCampScore = list[4];
        uint redCampOcc = list[5];
        int camp = MiraclePVPInstanceMessage.Instance.GetRoleCamp(MiracleHero.Instance.onLineRoleID);
        // Camp 5 and any unknown camp use the same layout; camp 6 swaps which camp's count goes
        // into the blue and red labels.
        switch (camp)
        {
            case 5:
                label_BlueScore.text = string.Format("{0}/{1}", blueCamp, blueCampScore);
                label_RedScore.text = string.Format("{0}/{1}", redCamp, blueCampScore);
                label_Occupy.text = string.Format("{0}/{1}", blueCampOcc, redCampOcc);
                break;
            case 6:
                label_BlueScore.text = string.Format("{0}/{1}", redCamp, blueCampScore);
                label_RedScore.text = string.Format("{0}/{1}", blueCamp, blueCampScore);
                label_Occupy.text = string.Format("{0}/{1}", redCampScore, redCampOcc);
                break;
            default:
                label_BlueScore.text = string.Format("{0}/{1}", blueCamp, blueCampScore);
                label_RedScore.text = string.Format("{0}/{1}", redCamp, blueCampScore);
                label_Occupy.text = string.Format("{0}/{1}", blueCampOcc, redCampOcc);
                break;
        }
    }

    public void SetKillPoint()
    {
        // Matches by the online role id; if the role is absent, for example before role data
        // arrives, all three labels show 0.
        PVPRoleInfo info = MiraclePVPInstanceMessage.Instance.roleInfos.Find(x => x.roleId == MiracleHero.Instance.onLineRoleID);
        if (info == null)
        {
            label_KillPoint.text = "0";
            label_CurMultiKill.text = "0";
            label_MaxMultiKill.text = "0";
        }
        else
        {
            label_KillPoint.text = info.killCount.ToString();
            label_CurMultiKill.text = info.comKillCount.ToString();
            label_MaxMultiKill.text = info.maxComKillCount.ToString();
        }
    }

    public void RefreshView()
    {
        SetTargetNtf();
        SetKillPoint();
    }
    #endregion

    public void OnClick_RankButton(GameObject go)
    {
        if (openRankViewHandler != null)
        {
            openRankViewHandler();
        }
    }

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
        // Applies to any role's streak, not only the local player's. Exactly 3 and exactly 6 each
        // use their own text, and every value of 10 or more uses a third. So streaks of 4, 5 and 7
        // to 9 show nothing, while 10, 11 and 12 each show a tip.
        if (evt.roleInfo.comKillCount == 3)
        {
            // The role name bytes are converted to a string and inserted into the localized text.
            string content = MiracleLanguageManager.Instance.GetText(5154, ToolHelper.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(content);
            MiracleUIManager.Instance.OpenErrorTips(content, true, false);
        }
        else if (evt.roleInfo.comKillCount == 6)
        {
            string content = MiracleLanguageManager.Instance.GetText(5155, ToolHelper.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(content);
            MiracleUIManager.Instance.OpenErrorTips(content, true, false);
        }
        else if (evt.roleInfo.comKillCount >= 10)
        {
            string content = MiracleLanguageManager.Instance.GetText(5156, ToolHelper.Instance.ConvertByteToString(evt.roleInfo.name));
            DebugUtil.LogError(content);
            MiracleUIManager.Instance.OpenErrorTips(content, true, false);
        }
    }
}
