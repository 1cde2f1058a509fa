/*
 * Hosts the endless trial screen with its personal info, shop and settlement subpanels. Awake
 * finds each subpanel and gets its component, then hides the shop and settlement panels. The store
 * button opens the shop. While the screen is enabled, an activity-instance end notification opens
 * the settlement panel and passes it the notification data.
 */
using UnityEngine;

public class MiracleUIEndlessTrial : MonoBehaviour {

    MiracleUIEndlessTrialInfo sp_PereonalInformation;
    MiracleUIEndlessTrialShop sp_Shop;
    MiracleUIEndlessTrialAccount sp_Account;

    public void Awake()
    {
        OnParseComponent();
    }

    public void OnEnable()
    {
        OnRegisterEvent();
    }

    public void OnDisable()
    {
        OnUnregisterEvent(); 
    }

    public void OnParseComponent()
    {
        GameObject go_PereonalInformation = transform.FindChild("PereonalInformation").gameObject;
        GameObject go_Shop = transform.FindChild("Store").gameObject;
        GameObject go_Account = transform.FindChild("Account").gameObject;
        GameObject go_Botton = transform.FindChild("Botton").gameObject;
        // All subpanels are activated before their components are fetched, then the shop and
        // settlement panels are hidden again, so they start closed.
        go_PereonalInformation.SetActive(true);
        go_Shop.SetActive(true);
        go_Account.SetActive(true);
        go_Botton.SetActive(true);
        sp_PereonalInformation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEndlessTrialInfo>(go_PereonalInformation);
        sp_Shop = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEndlessTrialShop>(go_Shop);
        sp_Account = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIEndlessTrialAccount>(go_Account);
        go_Shop.SetActive(false);
        go_Account.SetActive(false);

        UIEventListener.Get(transform.FindChild("Botton/Btn_Store").gameObject).onClick = OpenShopView;
    }

    public void OnRegisterEvent()
    {
        // The handler is registered only between OnEnable and OnDisable, so end notifications that
        // arrive while the screen is disabled do not open the settlement panel.
        MiracleEventCenter.Instance.Register<Proto.CmdActivityInstanceEndNtf>(OnCmdActivityInstanceEndNtfEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<Proto.CmdActivityInstanceEndNtf>(OnCmdActivityInstanceEndNtfEvt);
    }

    public void OpenShopView(GameObject go)
    {
        sp_Shop.gameObject.SetActive(true);
    }

    public void OnCmdActivityInstanceEndNtfEvt(object sender, Proto.CmdActivityInstanceEndNtf evt)
    {
        // The settlement panel is activated before SetView receives the notification.
        sp_Account.gameObject.SetActive(true);
        sp_Account.SetView(evt);
    }
}
