/*
 * Acts as the parent panel for the Loland City battle UI. It finds five child panels and takes
 * their controller components. It then decides which panels start visible. When the personal info
 * panel asks for the ranking, it opens the ranking panel. When the end-of-instance event arrives,
 * it shows the account panel and fills it. The event subscription holds only while this object is
 * enabled.
 */
using UnityEngine;

public class MiracleUILolandCity : MonoBehaviour
{
	//拆分战场形势面板
	MiracleUILolandCitySituation sp_Situation;
	//个人信息面板
	MiracleUILolandCityInfo sp_PereonalInformation;
	//排行榜
	MiracleUILolandCityRanking sp_RankingList;
	//连杀面板
	MiracleUILolandCityKill sp_SuccessiveKill;
	//结算面板
	MiracleUILolandCityAccount sp_Account;

	#region unity自有函数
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
	#endregion

	#region 组件解析
	public void OnParseComponent()
	{
		GameObject go_Situation = transform.FindChild("Situation").gameObject;
		GameObject go_PereonalInformation = transform.FindChild("PereonalInformation").gameObject;
		GameObject go_RankingList = transform.FindChild("RankingList").gameObject;
		GameObject go_SuccessiveKill = transform.FindChild("SuccessiveKill").gameObject;
		GameObject go_Account = transform.FindChild("Account").gameObject;

		// Each child is activated before its component is fetched, so its Awake runs now and
		// resolves its own references. After that, situation, ranking and account are hidden
		// again, while personal info and kill stay shown.
		go_Situation.SetActive(true);
		go_PereonalInformation.SetActive(true);
		go_RankingList.SetActive(true);
		go_SuccessiveKill.SetActive(true);
		go_Account.SetActive(true);

		sp_Situation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCitySituation>(go_Situation);
		sp_PereonalInformation = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCityInfo>(go_PereonalInformation);
		sp_RankingList = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCityRanking>(go_RankingList);
		sp_SuccessiveKill = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCityKill>(go_SuccessiveKill);
		sp_Account = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUILolandCityAccount>(go_Account);

		go_Situation.SetActive(false);
		go_RankingList.SetActive(false);
		go_Account.SetActive(false);

		// The personal info panel calls this handler to open the ranking view.
		sp_PereonalInformation.openRankViewHandler = OpenRankView;
	}
	#endregion

	#region 数据初始化
	public void OnRegisterEvent()
	{
		MiracleEventCenter.Instance.Register<MiracleCmdLolandCityInstance_EndNtfEvt>(OnCmdLolandCityInstance_EndNtfEvt);
	}

	public void OnUnregisterEvent()
	{
		MiracleEventCenter.Instance.Unregister<MiracleCmdLolandCityInstance_EndNtfEvt>(OnCmdLolandCityInstance_EndNtfEvt);
	}
	#endregion

	#region 数据修改
	/// <summary>
	/// 打开战场形势界面
	/// </summary>
	public void OpenSituation()
	{
		sp_Situation.gameObject.SetActive(true);
	}

	/// <summary>
	/// 打开排行榜界面
	/// </summary>
	public void OpenRankView()
	{
		sp_RankingList.gameObject.SetActive(true);
	}
	#endregion

	#region 事件触发机制
	public void OnCmdLolandCityInstance_EndNtfEvt(object sender, MiracleCmdLolandCityInstance_EndNtfEvt evt)
	{
		// Activated before SetView, so the account panel has run Awake and resolved its labels
		// before it is filled. This activation also starts its countdown.
		sp_Account.gameObject.SetActive(true);
		sp_Account.SetView(evt);
	}
	#endregion
}
