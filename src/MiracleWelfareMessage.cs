/*
 * Keeps the welfare data shared through the singleton (seven-day gift, first charge, sign-in,
 * received level gifts) and decides whether the welfare panel opens.
 */
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleWelfareMessage : Singleton<MiracleWelfareMessage>
{
	public MiracleDaysGift DaysGiftInfo;

	public MiracleFistCharge FirstChangeInfo;

	public MiracleSignMessage SignInfo;

	public List<int> receivedLevelGift = new List<int>();

	public void ShowPanel()
	{
		// Opens the panel when the last sign-in day is before today and WelFare is pushed;
		// signTime on day 300 with now on day 301 opens it, while the same day closes it.
		if (Singleton<MiracleWelfareMessage>.Instance.SignInfo.signTime / 86400u < Singleton<MiracleTime>.Instance.CurServerTime / 86400u && MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.WelFare))
		{
			MiracleUIManager.Instance.ShowPanel<MiracleWelfareMain>(MiracleEnumType.UIType.UIWelfare, Vector3.zero, null);
		}
		else
		{
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIWelfare);
		}
	}

	public void ResetData()
	{
		// Zeroes the fields in place and keeps the object, so IsOpen then returns true because 0
		// claims is under 7.
		if (this.DaysGiftInfo != null)
		{
			this.DaysGiftInfo.openTime = 0u;
			this.DaysGiftInfo.receivedTime = 0u;
			this.DaysGiftInfo.receivedTimes = 0u;
		}
	}
}
