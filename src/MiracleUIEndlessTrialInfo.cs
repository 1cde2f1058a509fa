/*
 * Shows three live values for the endless trial: the current layer, living monsters out of the
 * maximum, and trial coins. On enable it draws the cached notification held by
 * MiracleInstanceMessage. It then subscribes to the same notification type and redraws on each one
 * that arrives. On disable it unsubscribes, so a hidden panel gets no updates.
 */
using UnityEngine;

public class MiracleUIEndlessTrialInfo : MonoBehaviour
{
	UILabel label_CurRound;	//当前层数
	UILabel label_SurvivalMonsterNum;	//存活怪物数量
	UILabel label_TrialCoin;	//试炼币数量

	#region unity自有函数
	public void Awake()
	{
		OnParseComponent();
	}

	public void OnEnable()
	{
		// The cached data is drawn before registering so the labels are filled right away rather
		// than after the next notification.
		RefreshView(Singleton<MiracleInstanceMessage>.Instance.activityInstanceTrainInstanceDataNtf);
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
		label_CurRound = transform.FindChild("Node/Grid/1/Value").GetComponent<UILabel>();
		label_SurvivalMonsterNum = transform.FindChild("Node/Grid/2/Value").GetComponent<UILabel>();
		label_TrialCoin = transform.FindChild("Node/Grid/3/Value").GetComponent<UILabel>();
	}
	#endregion

	#region 数据初始化
	public void OnRegisterEvent()
	{
		MiracleEventCenter.Instance.Register<Proto.CmdActivityInstanceTrainInstanceDataNtf>(OnCmdActivityInstanceTrainInstanceDataNtfEvt);
	}

	public void OnUnregisterEvent()
	{
		MiracleEventCenter.Instance.Unregister<Proto.CmdActivityInstanceTrainInstanceDataNtf>(OnCmdActivityInstanceTrainInstanceDataNtfEvt);	
	}
	#endregion

	#region 数据设置
	public void RefreshView(Proto.CmdActivityInstanceTrainInstanceDataNtf ntf)
	{
		// With no cached notification yet, the labels keep whatever text they had.
		if (ntf == null)
			return;

		SetCurRound(ntf.layer);
		SetSurvivalMonsterNum(ntf.monsternum, ntf.maxmonsternum);
		SetTrialCoin(ntf.trainscore);
	}

	public void SetCurRound(uint layer)
	{
		label_CurRound.text = layer.ToString();
	}

	public void SetSurvivalMonsterNum(uint cur, uint max)
	{
		// For example, 3 living monsters out of 20 is shown as "3/20".
		label_SurvivalMonsterNum.text = string.Format("{0}/{1}", cur, max);
	}

	public void SetTrialCoin(uint coin)
	{
		label_TrialCoin.text = coin.ToString();
	}
	#endregion

	#region 事件响应
	public void OnCmdActivityInstanceTrainInstanceDataNtfEvt(object sender, Proto.CmdActivityInstanceTrainInstanceDataNtf evt)
	{
		RefreshView(evt);
	}
	#endregion
}
