/*
 * Shows the player's current combo kill count and hides it by panel alpha rather than by
 * deactivating the object. On enable it reads the player's entry from the shared role list, then
 * follows combo events for the player only.
 */
using UnityEngine;


public class MiracleUIArena2V2Kill : MonoBehaviour
{
    private UIPanel panel_Kill;
    private UILabel label_MultiKill;

    #region Function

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

    public void OnParseComponent()
    {
        // Setting alpha to 0 hides the panel while the component stays enabled and keeps receiving
        // events.
        panel_Kill = transform.GetComponent<UIPanel>();
        label_MultiKill = transform.FindChild("Label_SuccessiveKillNum").GetComponent<UILabel>();
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_UpdatecomKillCountEvt>(OnCmdPVPInstance_UpdatecomKillCountEvt);
    }

    public void RefreshView()
    {
        Proto.PVPRoleInfo proto = Singleton<MiraclePVPInstanceMessage>.Instance.roleInfos.Find(x => x.roleId == Singleton<MiracleHero>.Instance.onLineRoleID);

        // If the player has no entry yet, the count is hidden.
        if (proto == null)
        {
            SetAplhaValue(0.0f);

            return;
        }

        int killCount = proto.comKillCount;

        // Only a combo of 2 or more is shown: 1 hides the panel, while 2 shows "2".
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

    public void SetView(string killCount)
    {
        label_MultiKill.text = killCount;
    }

    public void SetAplhaValue(float value)
    {
        panel_Kill.alpha = value;
    }

    #endregion

    #region Callback

    public void OnCmdPVPInstance_UpdatecomKillCountEvt(object sender, MiracleCmdPVPInstance_UpdatecomKillCountEvt evt)
    {
        // Events for other roles are ignored; the comparison uses OnLineHeroRole.roleID.
        if (evt.roleInfo.roleId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
        {
            return;
        }

        // Applies the same rule as RefreshView, using the combo count carried by the event.
        if (evt.roleInfo.comKillCount > 1)
        {
            SetAplhaValue(1.0f);

            SetView(evt.roleInfo.comKillCount.ToString());
        }
        else
        {
            SetAplhaValue(0.0f);
        }
    }

    #endregion
}
