/*
 * Root of the dragon hegemony battle screen. It links four child panels: personal info, ranking
 * list, kill streak and end-of-battle account. It wires the info panel's rank button to open the
 * ranking list, and it shows the account panel when the battle result notification arrives while
 * this object is enabled.
 */
using UnityEngine;

public class MiracleUIDragonHegemony : MonoBehaviour
{
    private MiracleUIDragonHegemonyInfo sp_PereonalInformation;
    private MiracleUIDragonHegemonyRanking sp_RankingList;
    private MiracleUIDragonHegemonyKill sp_SuccessiveKill;
    private MiracleUIDragonHegemonyAccount sp_Account;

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
        // Each child must exist under these exact names, or FindChild returns null and .gameObject
        // throws.
        var go_Info = transform.FindChild("PereonalInformation").gameObject;
        var go_Rank = transform.FindChild("RankingList").gameObject;
        var go_Kill = transform.FindChild("SuccessiveKill").gameObject;
        var go_Account = transform.FindChild("Account").gameObject;

        // Every child is activated before its component is fetched. The shown child panels parse
        // their widgets in Awake, which Unity only calls for active objects. The ranking list and
        // account are then hidden until they are needed.
        go_Info.SetActive(true);
        go_Rank.SetActive(true);
        go_Kill.SetActive(true);
        go_Account.SetActive(true);

        sp_PereonalInformation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDragonHegemonyInfo>(go_Info);
        sp_RankingList = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDragonHegemonyRanking>(go_Rank);
        sp_SuccessiveKill = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDragonHegemonyKill>(go_Kill);
        sp_Account = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIDragonHegemonyAccount>(go_Account);

        go_Rank.SetActive(false);
        go_Account.SetActive(false);

        sp_PereonalInformation.openRankViewHandler = OpenRankView;
    }

    public void OnRegisterEvent()
    {
        // Registration follows OnEnable and OnDisable, so a result that arrives while this screen
        // is disabled is not shown.
        MiracleEventCenter.Instance.Register<MiracleCmdDragonFightIns_InsResultNtfEvt>(OnCmdDragonFightIns_InsResultNtfEvt);
    }

    public void OnUnregisterEvent()
    {
        MiracleEventCenter.Instance.Unregister<MiracleCmdDragonFightIns_InsResultNtfEvt>(OnCmdDragonFightIns_InsResultNtfEvt);
    }

    public void OpenRankView()
    {
        sp_RankingList.gameObject.SetActive(true);
    }

    public void OnCmdDragonFightIns_InsResultNtfEvt(object sender, MiracleCmdDragonFightIns_InsResultNtfEvt evt)
    {
        // Activated before SetView, so the account's OnEnable starts its countdown. SetView then
        // fills in the result.
        sp_Account.gameObject.SetActive(true);
        sp_Account.SetView(evt);
    }
}
