using UnityEngine;

/// <summary>
/// Login page of the account screen. Without the SDK it holds the account field: the login button
/// keeps the account in MiracleHero.account (read by MiracleUIStart.SendRoleLoginReq) and in
/// PlayerPrefs "Account", and opens the server chooser. With the SDK the button opens the SDK login.
/// </summary>
public class MiracleUIAccountLogin : MonoBehaviour
{
    public UIInput m_account = null;
    public GameObject m_loginBtn = null;

    private bool init = false;

    public void InitComponent()
    {
        if (init)
            return;
        init = true;

        Transform root = this.transform;
        m_account = root.FindChild("Input_Account").GetComponent<UIInput>();
        m_loginBtn = root.FindChild("Btn_Login").gameObject;
    }

    public void Awake()
    {
        InitComponent();
    }

    public void Start()
    {
        UIEventListener.Get(m_loginBtn).onClick = OnClickLogin;
    }

    /// <summary>
    /// Fills the page: the account field shows the last account (this session's, else the one kept
    /// in PlayerPrefs). In SDK mode the field is hidden and the button shows as the SDK last asked.
    /// </summary>
    public void SetLoginInfo()
    {
        InitComponent();
        if (SDKController.Instance.UseSDKModle)
        {
            m_account.gameObject.SetActive(false);
            SetLoginBtnActive(SDKController.Instance.IsShowSDKLoginBtn);
            return;
        }
        m_account.gameObject.SetActive(true);
        string account = MiracleHero.Instance.account;
        if (string.IsNullOrEmpty(account))
        {
            account = PlayerPrefs.GetString("Account");
        }
        m_account.value = account;
        SetLoginBtnActive(true);
    }

    public void SetLoginBtnActive(bool active)
    {
        InitComponent();
        m_loginBtn.SetActive(active);
    }

    public void OnClickLogin(GameObject go)
    {
        if (SDKController.Instance.UseSDKModle)
        {
            SDKController.Instance.OpenLoginView();
            return;
        }
        string account = m_account.value;
        MiracleHero.Instance.account = account;
        PlayerPrefs.SetString("Account", account);
        PlayerPrefs.Save();

        MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIAccountState);
        MiracleUIManager.Instance.ShowPanel<MiracleChooseServer>(MiracleEnumType.UIType.UIChooseServer, Vector3.zero, null);
    }
}
