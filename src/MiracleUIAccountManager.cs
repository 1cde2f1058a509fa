using UnityEngine;

/// <summary>
/// Root of the account screen (UIAccountState). It holds the login page, the start page (server
/// and enter-game button, MiracleUIStart), the terms dialog and the disk-full tip, and shows one
/// page at a time through UpdateState.
/// </summary>
public class MiracleUIAccountManager : MonoBehaviour
{
    public GameObject m_loginPanel = null;
    public GameObject m_startPanel = null;
    public MiracleUIProtocolControl m_ProtocolPanel = null;
    public GameObject m_diskFullTips = null;
    public GameObject m_sweepBtn = null;
    public GameObject m_changeAccountBtn = null;

    private bool init = false;

    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform root = this.transform;
        m_loginPanel = root.FindChild("Login").gameObject;
        m_startPanel = root.FindChild("Start").gameObject;
        m_ProtocolPanel = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIProtocolControl>(root.FindChild("Protocol").gameObject);
        m_diskFullTips = root.FindChild("DiskFullTips").gameObject;
        m_sweepBtn = root.FindChild("Btn_Sweep").gameObject;
        m_changeAccountBtn = root.FindChild("Start/Btn_ChangeAccount").gameObject;

        // The terms dialog and the disk tip only show when asked for.
        m_ProtocolPanel.gameObject.SetActive(false);
        m_diskFullTips.SetActive(false);

        // The pages' own scripts, which the callers read with GetComponent.
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAccountLogin>(m_loginPanel);
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIStart>(m_startPanel);
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_sweepBtn).onClick = OnClickSweep;
        UIEventListener.Get(m_changeAccountBtn).onClick = OnClickChangeAccount;
        UIEventListener.Get(m_diskFullTips).onClick = OnClickDiskFullTips;
    }

    /// <summary>
    /// Login and Active show the login page (Active after the server asked the account to log in
    /// again, with the login button usable), Start shows the start page. DiskFullTips only adds the
    /// tip over the page on show, which stays until it is clicked.
    /// </summary>
    public void UpdateState(MiracleEnumType.AccountUIPanel state)
    {
        InitComponent();
        switch (state)
        {
            case MiracleEnumType.AccountUIPanel.Login:
                m_startPanel.SetActive(false);
                m_loginPanel.SetActive(true);
                break;
            case MiracleEnumType.AccountUIPanel.Active:
                m_startPanel.SetActive(false);
                m_loginPanel.SetActive(true);
                Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAccountLogin>(m_loginPanel).SetLoginInfo();
                break;
            case MiracleEnumType.AccountUIPanel.Start:
                m_loginPanel.SetActive(false);
                m_startPanel.SetActive(true);
                break;
            case MiracleEnumType.AccountUIPanel.DiskFullTips:
                m_diskFullTips.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The sweep button follows SDKController.ShowSweep.
    /// </summary>
    public void UpdateSweepBtn()
    {
        InitComponent();
        m_sweepBtn.SetActive(SDKController.Instance.ShowSweep);
    }

    void OnClickSweep(GameObject go)
    {
        SDKController.Instance.OpenSweep();
    }

    void OnClickChangeAccount(GameObject go)
    {
        Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIStart>(m_startPanel).ChangeAccout(go);
    }

    void OnClickDiskFullTips(GameObject go)
    {
        m_diskFullTips.SetActive(false);
    }
}
