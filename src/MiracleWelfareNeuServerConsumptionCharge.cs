/*
 * Fills a panel whose activity has two phases. Show writes the description and both time ranges,
 * then compares server time with comment.backBegin. Before backBegin the target list under
 * TargetList is shown; from backBegin on, the reward list under GetList is shown, and
 * showConsumption records which one. SetItemList sorts entries by consumeEntry.flag, filling
 * pooled target rows with flag 0 entries in the first phase and reward rows with CHS_INVITATE
 * entries in the second. Init runs on demand from Show and SetSelfActive, and the recharge button
 * opens the mall's recharge section.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleWelfareNeuServerConsumptionCharge : MonoBehaviour,IMiracleWelfareNeuServerInterface 
{
	#region 组件
	private UILabel desLabel;
	private UILabel startTimeLabel;
	private UILabel endTimeLabel;
	private UILabel startTimeLabel2;

	private UILabel endTimeLabel2;

	private UILabel startTimeLabelPre;

	private UILabel endTimeLabelPre;

	private GameObject consumptonParent;
	private GameObject getParent;
	private MiracleWelfareNeuServerConsumptionChargeItemShow showItem;
	private MiracleWelfareNeuServerConsumptionChargeItemGetReward getRewardItem;

	private GameObject showItemGrid;
	private GameObject getRewardItemGrid;

	private UILabel gotoRechargeLabel;
	private GameObject gotoRechargeReward;


	private UIScrollView showScrollView;
	private UIPanel showScrollViewPanel;

	private UIScrollView getRewardScrollView;
	private UIPanel getRewardScrollViewPanel;

	private GameObject consumption;

	private GameObject charge;
	#endregion
	#region 数据成员
	/// <summary>
	/// Two row pools, one per phase. Each pool only grows, and only the pool for the current phase
	/// is resized and filled.
	/// </summary>
	private List<MiracleWelfareNeuServerConsumptionChargeItemShow> itemShowList = new List<MiracleWelfareNeuServerConsumptionChargeItemShow>();
	private List<MiracleWelfareNeuServerConsumptionChargeItemGetReward> itemGetList = new List<MiracleWelfareNeuServerConsumptionChargeItemGetReward>();
	private bool isInit = false;
	/// <summary>
	/// Kept from Show so SetItemList can pass the activity id to each row.
	/// </summary>
	private ActivityComment commentTemp;
	/// <summary>
	/// True while the target phase is shown. Show sets it and SetItemList reads it, so Show must
	/// run before SetItemList.
	/// </summary>
	private bool showConsumption;
	#endregion

	#region 初始化
	public void Init()
	{
		if (isInit == true)
			return;
		var cached = this.transform;
		desLabel = cached.FindChild("Label/Label_Info").GetComponent<UILabel>();
		startTimeLabel = cached.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
		endTimeLabel = cached.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
		startTimeLabelPre = cached.FindChild("Label/Label_StartTime").GetComponent<UILabel>();
		endTimeLabelPre = cached.FindChild("Label/Label_GetStartTime").GetComponent<UILabel>();
		startTimeLabel2 = cached.FindChild("Label/Label_GetStartTime/Label").GetComponent<UILabel>();
		endTimeLabel2 = cached.FindChild("Label/Label_GetEndTime/Label").GetComponent<UILabel>();
		consumptonParent = cached.FindChild("TargetList").gameObject;
		getParent = cached.FindChild("GetList").gameObject;
		gotoRechargeLabel = cached.FindChild("Btn_Recharge/Label").GetComponent<UILabel>();
		gotoRechargeReward = cached.FindChild("Btn_Recharge").gameObject;
		// The recharge button starts hidden; its click handler is still wired further down.
		if (gotoRechargeReward != null)
		{
			gotoRechargeReward.gameObject.SetActive(false);
		}

		showItemGrid = cached.FindChild("TargetList/Grid").gameObject;
		getRewardItemGrid = cached.FindChild("GetList/Grid").gameObject;
		showScrollView = cached.FindChild("TargetList").GetComponent<UIScrollView>();
		showScrollViewPanel = showScrollView.GetComponent<UIPanel>();
		getRewardScrollView = cached.FindChild("GetList").GetComponent<UIScrollView>();
		getRewardScrollViewPanel = getRewardScrollView.GetComponent<UIPanel>();
		consumption = cached.FindChild("Texture_Title/Sprite_Consumption").gameObject;
		// The title starts in its consumption look, with Sprite_Consumption on and Sprite_Charge
		// off.
		if (consumption.activeSelf == false)
		{
			consumption.SetActive(true);
		}
		charge = cached.FindChild("Texture_Title/Sprite_Charge").gameObject;
		if (charge.activeSelf == true)
		{
			charge.SetActive(false);
		}
		// Labels stay empty until Show fills them.
		desLabel.text = "";
		startTimeLabel.text = "";
		endTimeLabel.text = "";
		startTimeLabel2.text = "";
		endTimeLabel2.text = "";
		gotoRechargeLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(600);
		startTimeLabelPre.text = Singleton<MiracleLanguageManager>.Instance.GetText(6275);

		showItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerConsumptionChargeItemShow>(cached.FindChild("TargetList/Grid/MiracleNeuServerTargetItem").gameObject);
		// Both templates are hidden so they stay out of the grids. Clones start inactive until
		// SetItemList turns them on.
		if (showItem.gameObject.activeSelf == true)
		{
			showItem.gameObject.SetActive(false);
		}
		getRewardItem = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerConsumptionChargeItemGetReward>(cached.FindChild("GetList/Grid/MiracleNeuServerGetItem").gameObject);
		if (getRewardItem.gameObject.activeSelf == true)
		{
			getRewardItem.gameObject.SetActive(false);
		}

		UIEventListener.Get(gotoRechargeReward).onClick = ClickGotoRechage;
		isInit = true;
	}
	#endregion


	#region 展示面板
	public void Show(ActivityComment comment, bool isChangePage)
	{
		this.commentTemp = comment;
		// Calling Init here means Show works even without an earlier Init, and the guard makes
		// repeat calls return at once.
		Init();
		this.SetDesLabel(ToolHelper.Instance.ConvertByteToString(comment.commtn));
		// The first range runs from begin to one second before backBegin, so it doesn't overlap
		// the reward range, which runs from backBegin to end. For example, backBegin 1000 shows
		// 999 as the first range's end.
		this.SetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.begin));
		// 正常情况下，已领取的页面需要减1秒，避免领奖页面显示仍在领奖状态
		this.SetEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.backBegin - 1u));
		// 已领取奖励时间 
		this.SetGetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.backBegin));
		// 已领取奖励结束时间
        this.SetGetEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.end));
		// 当进入详情界面时，判断当前时间 未达到合法时间预览升级目标的成就 || 合法时间前可以提前领奖
        DateTime origin = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
		// 秒
		int seconds = (int)(Singleton<MiracleTime>.Instance.GetServerDateTime() - origin.AddSeconds(comment.backBegin)).TotalSeconds;
		// A negative value means backBegin has not been reached, so the target list shows; zero or
		// more shows the reward list. Each branch hides the other list.
		if (seconds < 0)
		{
			consumptonParent.SetActive(true);
			showConsumption = true;
            getParent.SetActive(false);
		}
		else
		{
			getParent.SetActive(true);
            consumptonParent.SetActive(false);
            showConsumption = false;
		}
		SetItemList(comment.actItems, isChangePage);
	}
	#endregion
	#region 显示/隐藏
	public void SetSelfActive(bool bState)
	{
		// Ensures child references exist even when the panel is toggled before its first Show.
		this.Init();
		if (this.gameObject.activeSelf != bState)
		{
			this.gameObject.SetActive(bState);
		}
	}
	#endregion
	#region 领取奖励
	public void GetReward(uint takeTimes)
	{

	}
	#endregion
	#region 描述
	/// <summary>
	/// 描述
	/// </summary>
	
	public void SetDesLabel(string des)
	{
		desLabel.text = des;
	}
	#endregion
	#region 开始时间文本
	/// <summary>
	/// 开始时间文本
	/// </summary>
	
	public void SetStartTimeLabel(string startTimeStr)
	{
		startTimeLabel.text = startTimeStr;
	}
	#endregion
	#region 结束时间文本
	/// <summary>
	/// 结束时间文本
	/// </summary>
	
	public void SetEndTimeLabel(string endTimeStr)
	{
		endTimeLabel.text = endTimeStr;
	}
	#endregion

	#region 开始时间文本
	public void SetGetStartTimeLabel(string startTimeStr)
	{
		startTimeLabel2.text = startTimeStr;
	}
	#endregion
	#region 结束时间文本
	public void SetGetEndTimeLabel(string endTimeStr)
	{
		endTimeLabel2.text = endTimeStr;
	}
	#endregion


	#region 展示列表
	public void SetItemList(List<ActivityItems> itemsData, bool isChangePage)
	{
		// Counts entries per list: flag 0 goes to the target list, CHS_INVITATE to the reward
		// list, and any other flag to neither. Flags [0, CHS_INVITATE, 0, another value] give
		// showCount 2 and getCount 1.
		int showCount = 0;
		int getCount = 0;
		for (int i = 0, length = itemsData.Count; i < length;i++ )
		{
			ConsumeTicketEntry tmp = itemsData[i].consumeEntry;
			if (tmp.flag == 0u)
			{
				showCount++;
			}
			else if (tmp.flag == (uint)EInvitationModel.CHS_INVITATE)
			{
				getCount++;
			}
		}
		// Only the pool for the current phase is grown and trimmed. The other pool keeps its
		// state, but its parent list is hidden.
		if (showConsumption == true)
		{
			if (itemShowList.Count < showCount)
			{
				// Clones are parented under the grid with reset position and scale, and they start
				// inactive like the template.
				for (int i = itemShowList.Count; i < showCount; i++)
				{
					System.Object obj = UnityEngine.Object.Instantiate(showItem);
					MiracleWelfareNeuServerConsumptionChargeItemShow tmpItem = (MiracleWelfareNeuServerConsumptionChargeItemShow)obj;
					tmpItem.transform.parent = showItemGrid.transform;
					tmpItem.transform.localPosition = Vector3.zero;
					tmpItem.transform.localScale = Vector3.one;
					itemShowList.Add(tmpItem);
				}
			}
			// Rows beyond the needed count are hidden; with 4 pooled rows and 2 needed, rows 2 and
			// 3 are hidden.
			for (int i = showCount; i < itemShowList.Count; i++)
			{
				itemShowList[i].gameObject.SetActive(false);
			}
		}
		else
		{
			if (itemGetList.Count <  getCount)
			{
				for (int i = itemGetList.Count; i < getCount; i++)
				{
					System.Object obj = UnityEngine.Object.Instantiate(getRewardItem);
					MiracleWelfareNeuServerConsumptionChargeItemGetReward tmpItem = (MiracleWelfareNeuServerConsumptionChargeItemGetReward)obj;
					tmpItem.transform.parent = getRewardItemGrid.transform;
					tmpItem.transform.localPosition = Vector3.zero;
					tmpItem.transform.localScale = Vector3.one;
					itemGetList.Add(tmpItem);
				}
			}
			for (int i = getCount; i < itemGetList.Count; i++)
			{
				itemGetList[i].gameObject.SetActive(false);
			}
		}
		
		// Each pool needs its own cursor, because matching entries are not contiguous in
		// itemsData.
		int tmpIndex = 0;
		int tmpGetIndex = 0;
		
		for (int i = 0, length = itemsData.Count;i<length;i++)
		{
			if (showConsumption == true)
			{
				if (itemsData[i].consumeEntry.flag == 0u)
				{
					// The row gets i, which is the entry's position in itemsData, not its pool
					// slot. With flags [0, CHS_INVITATE, 0], the second target row is given index
					// 2.
					itemShowList[tmpIndex].Show(itemsData[i], commentTemp.id, i);
					itemShowList[tmpIndex].gameObject.SetActive(true);
					tmpIndex++;
				}
			}
			else
			{
				if (itemsData[i].consumeEntry.flag == (uint)EInvitationModel.CHS_INVITATE)
				{
					itemGetList[tmpGetIndex].Show(itemsData[i], commentTemp.id, i);
					itemGetList[tmpGetIndex].gameObject.SetActive(true);
					tmpGetIndex++;
				}
			}
		}
		// On a page change, both lists snap back to their start, whichever one is visible.
		if (isChangePage == true)
		{
			showScrollView.DisableSpring();
			showScrollView.transform.localPosition = Vector3.zero;
			showScrollViewPanel.clipOffset = Vector2.zero;
			getRewardScrollView.DisableSpring();
			getRewardScrollView.transform.localPosition = Vector3.zero;
			getRewardScrollViewPanel.clipOffset = Vector2.zero;
		}
		// Both grids are laid out again, since either pool may have changed.
		showItemGrid.GetComponent<UIGrid>().repositionNow = true;
		getRewardItemGrid.GetComponent<UIGrid>().repositionNow = true;
	}
	#endregion

	#region 前往充值回调
	public void ClickGotoRechage(GameObject go)
	{
		// Closes any item info box before opening the mall.
		MiracleUIManager.Instance.CloseItemBox();
		//回调数据创建商城面板到充值界
		MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall, Vector3.zero, (shopmanger) =>
		{
			// Once the mall panel is provided, it is asked to show its recharge section.
			shopmanger.ShowMainMail((int)MiracleEnumType.MianMall.Recharge);
			shopmanger.m_recharge.ChangeDepth((int)MiracleEnumType.MianMall.Max, 0);
		});
	}
	#endregion
}
