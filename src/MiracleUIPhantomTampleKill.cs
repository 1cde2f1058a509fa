/*
 * Shows the local player's current kill streak. It draws once from the shared role list on enable
 * and then follows multi-kill notices while enabled. The panel is hidden by setting its alpha to 0
 * rather than by deactivating it, so it stays enabled and keeps receiving notices.
 */
using Proto;
using UnityEngine;

/// <summary> 幻影神殿 界面 /// </summary>
public class MiracleUIPhantomTampleKill : MonoBehaviour
{
    #region ComponentParse
    /// <summary> Panel 连杀界面 /// </summary>
    private UIPanel panel_Kill = null;
    /// <summary> 连杀次数 /// </summary>
    private UILabel label_MultiKill = null;
    #endregion

    #region UnityFunc
    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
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
        panel_Kill = transform.GetComponent<UIPanel>();
        label_MultiKill = transform.FindChild("Label_SuccessiveKillNum").GetComponent<UILabel>();
    }

    /// <summary> 注册监听事件 /// </summary>
    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    /// <summary> 取消监听事件 /// </summary>
    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    public void RefreshView()
    {
        PVPRoleInfo info = MiraclePVPInstanceMessage.Instance.roleInfos.Find(x => x.roleId == MiracleHero.Instance.onLineRoleID);
        if (info == null)
        {
            SetAplhaValue(0);
            return;
        }
        int value = info.comKillCount;
        // A streak of 0 or 1 hides the panel; from 2 upward the count is shown.
        if (value > 1)
        {
            SetAplhaValue(1);
            SetView(value.ToString());
        }
        else
        {
            SetAplhaValue(0);
        }
    }

    public void SetView(string killCount)
    {
        label_MultiKill.text = killCount;
    }

    public void SetAplhaValue(float value)
    {
        // Alpha 0 makes the whole panel invisible while it stays enabled and registered.
        panel_Kill.alpha = value;
    }

    #endregion

    public void OnCmdPVPInstance_UpdatecomKillCountEvt(object sender, MiracleCmdPVPInstance_UpdatecomKillCountEvt evt)
    {
        // Notices for other roles are ignored; the show-or-hide rule below matches RefreshView.
        if (evt.roleInfo.roleId != MiracleHero.Instance.OnLineHeroRole.roleID)
            return;
        if (evt.roleInfo.comKillCount > 1)
        {
            SetAplhaValue(1);
            SetView(evt.roleInfo.comKillCount.ToString());
        }
        else
        {
            SetAplhaValue(0);
        }
    }
}
