/*
 * Shows the consecutive-kill count for the Loland instance and hides the whole panel, by setting
 * its UIPanel alpha to 0, when the combo is 1 or less. On enable it draws comboKill from
 * LuoLanInstanceInfo in the MiracleLolandCityInstanceMessage singleton, then follows kill
 * notifications, which it reads from the event payload instead.
 */
using UnityEngine;
using Proto;

/// <summary>
/// 罗兰_连续击杀
/// </summary>
public class MiracleUILolandCityKill : MonoBehaviour 
{
    #region Private Member
    UIPanel panel_Kill;
    UILabel label_MultiKill;
    #endregion

    #region MonoMethod
    // Use this for initialization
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

    /// <summary>
    /// 解析组件
    /// </summary>
    public void OnParseComponent() 
    {
        panel_Kill = transform.GetComponent<UIPanel>();
        label_MultiKill = transform.FindChild("Label_SuccessiveKillNum").GetComponent<UILabel>();
    }

    public void OnRegisterEvent() 
    {
        MiracleEventCenter.Instance.Register<MiracleCmdLolandCityInstance_UpdateKillNtfEvt>(OnCmdLolandCityInstance_UpdateKillNtfEvt);
    }

    public void OnUnregisterEvent() 
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdLolandCityInstance_UpdateKillNtfEvt>(OnCmdLolandCityInstance_UpdateKillNtfEvt);
    }

    #endregion

    #region Public Method
    public void RefreshView() 
    {
        int killCount = Singleton<MiracleLolandCityInstanceMessage>.Instance.LuoLanInstanceInfo.comboKill;
        // A combo of 1 counts as none. For example, comboKill 3 shows the panel with text 3, while
        // comboKill 1 hides it and leaves the previous text in the label.
        if (killCount > 1)
        {
            SetAplhaValue(1.0f);
            SetView(killCount.ToString());
        }
        else
        {
            SetAplhaValue(0.0f);
        }
    }

    /// <summary>
    /// 设置显示
    /// </summary>
    /// <param name="killCount"></param>
    public void SetView(string killCount) 
    {
        label_MultiKill.text = killCount;
    }

    /// <summary>
    /// 设置可见度
    /// </summary>
    /// <param name="value"></param>
    public void SetAplhaValue(float value) 
    {
        panel_Kill.alpha = value;
    }
    #endregion

    #region EventHandler
    /// <summary>
    /// Applies the same rule as RefreshView but takes the count from evt.ntf.comboKill rather than
    /// from the singleton.
    /// </summary>
    public void OnCmdLolandCityInstance_UpdateKillNtfEvt(object sender, MiracleCmdLolandCityInstance_UpdateKillNtfEvt evt) 
    {
        if (evt.ntf.comboKill > 1)
        {
            SetAplhaValue(1.0f);
            SetView(evt.ntf.comboKill.ToString());
        }
        else
        {
            SetAplhaValue(0.0f);
        }
    }
    #endregion
}
