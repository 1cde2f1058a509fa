/*
 * Hosts the ruins instance HUD and ties together four child panels: personal info, ranking list,
 * successive kills and end-of-match account. Awake looks the panels up once, leaves the info and
 * kill panels visible, hides the ranking and account panels, and points the info panel's rank
 * callback at OpenRankView. While enabled it listens for the PVP end notification, which opens the
 * account panel and hands it the event.
 */
using UnityEngine;

/// <summary>
/// 遗迹副本主界面
/// </summary>
public class MiracleUIPhantomTample : MonoBehaviour 
{
    MiracleUIPhantomTampleInfo sp_PereonalInformation;
    MiracleUIPhantomTampleRanking sp_RankingList;
    MiracleUIPhantomTampleKill sp_SuccessiveKill;
    MiracleUIPhantomTampleAccount sp_Account;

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
        GameObject go_RankingList = transform.FindChild("RankingList").gameObject;
        GameObject go_SuccessiveKill = transform.FindChild("SuccessiveKill").gameObject;
        GameObject go_Account = transform.FindChild("Account").gameObject;

        // 由于界面中多处需要引用，因此Awake阶段不可能激活状态，因为UI窗口会有只渲染不激活的现象，激活会导致UI的额外开销
        go_PereonalInformation.SetActive(true);
        go_RankingList.SetActive(true);
        go_SuccessiveKill.SetActive(true);
        go_Account.SetActive(true);

        sp_PereonalInformation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPhantomTampleInfo>(go_PereonalInformation);
        sp_RankingList = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPhantomTampleRanking>(go_RankingList);
        sp_SuccessiveKill = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPhantomTampleKill>(go_SuccessiveKill);
        sp_Account = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIPhantomTampleAccount>(go_Account);

        // These panels are hidden only after their components have been fetched; OpenRankView and
        // the end notification show them again.
        go_RankingList.SetActive(false);
        go_Account.SetActive(false);

        // Clicking rank in the info panel goes through this callback to show the ranking panel.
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

    public void OnCmdPVPInstance_EndNtfEvt(object sender, MiracleCmdPVPInstance_EndNtfEvt evt) 
    {
        // The account panel is shown before SetView fills it from the event.
        sp_Account.gameObject.SetActive(true);
        sp_Account.SetView(evt);
    }
}
