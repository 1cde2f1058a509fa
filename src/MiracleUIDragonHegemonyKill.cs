/*
 * Shows the player's current kill streak during the dragon hegemony battle. It reads the streak
 * count from the shared message singleton when enabled and again on each streak notification, and
 * it hides itself by setting the panel alpha instead of deactivating the object.
 */
using UnityEngine;

public class MiracleUIDragonHegemonyKill : MonoBehaviour
{
    private UIPanel panel_Kill;
    private UILabel label_MultiKill;

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        // Refreshes before registering, so the panel is correct at once, even if no notification
        // arrives.
        RefreshView();
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent();
    }

    public void OnParseComponent()
    {
        panel_Kill = transform.GetComponent<UIPanel>();
        label_MultiKill = transform.FindChild("Label_SuccessiveKillNum").GetComponent<UILabel>();
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdDragonFightIns_ConKillNtfEvt>(OnCmdDragonFightIns_ConKillNtfEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdDragonFightIns_ConKillNtfEvt>(OnCmdDragonFightIns_ConKillNtfEvt);
    }

    public void RefreshView()
    {
        var count = Singleton<MiracleDragonHegemonyInstanceMessage>.Instance.comKillCount;
        // Streaks of 0 or 1 are hidden. The label keeps its old text, but the panel alpha of 0
        // makes it invisible.
        if (count > 1)
        {
            SetAplhaValue(1);
            SetView(count.ToString());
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
        // Alpha on the UIPanel applies to the whole panel, so 0 hides everything under it while
        // its events still arrive.
        panel_Kill.alpha = value;
    }

    public void OnCmdDragonFightIns_ConKillNtfEvt(object sender, MiracleCmdDragonFightIns_ConKillNtfEvt evt)
    {
        RefreshView();
    }
}
