/*
 * Drives the 2v2 arena screen. On Awake it finds four child panels, caches their components and
 * wires the info panel's rank button so it shows the ranking panel. While enabled it listens for
 * the PVP instance end notification. When that arrives it shows the account panel and passes it
 * the event to fill in. The ranking and account panels start hidden, while the info and kill
 * panels stay active.
 */
using UnityEngine;

public class MiracleUIArena2V2 : MonoBehaviour
{
    private MiracleUIArena2V2Info sp_PereonalInformation;
    private MiracleUIArena2V2Ranking sp_RankingList;
	private MiracleUIArena2V2Kill sp_SuccessiveKill;
    private MiracleUIArena2V2Account sp_Account;

    #region Function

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
        GameObject personalInformationPanel = transform.FindChild("PereonalInformation").gameObject;
        GameObject rankingListPanel = transform.FindChild("RankingList").gameObject;
        GameObject successiveKillPanel = transform.FindChild("SuccessiveKill").gameObject;
        GameObject accountPanel = transform.FindChild("Account").gameObject;

        // All four panels are activated before their components are fetched, so that each one's
        // Awake runs and parses its children. Ranking and account are then hidden again. While
        // they are briefly active, the account panel's OnEnable and OnDisable start and stop its
        // countdown.
        personalInformationPanel.SetActive(true);
        rankingListPanel.SetActive(true);
        successiveKillPanel.SetActive(true);
        accountPanel.SetActive(true);

        sp_PereonalInformation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIArena2V2Info>(personalInformationPanel);
        sp_RankingList = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIArena2V2Ranking>(rankingListPanel);
        sp_SuccessiveKill = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIArena2V2Kill>(successiveKillPanel);
        sp_Account = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIArena2V2Account>(accountPanel);

        rankingListPanel.SetActive(false);
        accountPanel.SetActive(false);

        // The info panel only holds this delegate and calls it when its rank button is clicked.
        sp_PereonalInformation.openRankViewHandler = OpenRankView;
    }

    public void OnRegisterEvent()
    {
        MiracleEventCenter.Instance.Register<MiracleCmdPVPInstance_EndNtfEvt>(OnCmdPVPInstance_EndNtfEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdPVPInstance_EndNtfEvt>(OnCmdPVPInstance_EndNtfEvt);
    }

    public void OpenRankView()
    {
        sp_RankingList.gameObject.SetActive(true);
    }

    #endregion

    #region Callback

    public void OnCmdPVPInstance_EndNtfEvt(object sender, MiracleCmdPVPInstance_EndNtfEvt evt)
    {
        // Activation comes before SetView, so the account panel's OnEnable starts its countdown
        // before the results are filled in.
        sp_Account.gameObject.SetActive(true);

        sp_Account.SetView(evt);
    }

    #endregion
}
