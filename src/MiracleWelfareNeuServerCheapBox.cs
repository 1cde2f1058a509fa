/*
 * Fills the panel for a discounted-box activity. Show writes the description, start and end times
 * and background texture from an ActivityComment, then SetItemList fills a pooled list of item
 * rows. Init must run first, because Show and SetItemList use the child references it caches. Each
 * row calls ClickCall with [activity id, row index, cost, currency id]. ClickCall checks the
 * currency balance and free bag space, then SendCmdActivityTakeAwardReq sends the purchase
 * request. The background loads asynchronously, and requestedTextureName lets a late load tell
 * that a newer texture has been asked for since.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;
using Net;

public class MiracleWelfareNeuServerCheapBox : MonoBehaviour,IMiracleWelfareNeuServerInterface 
{
	#region 组件
	private UILabel startTimeLabel;
	private UILabel endTimeLabel;
	private UILabel desLabel;
	private UITexture bgTexture;
	/// <summary>
	/// Name of the most recent background asked for. Load callbacks compare against it so that
	/// results arriving out of order are dropped.
	/// </summary>
	private string requestedTextureName;
	private UIPanel scrollViewPanel;
	private UIScrollView scrollView;
	private UIGrid grid;
	private MiracleWelfareNeuServerCheapBoxItem cheapBoxItemPrefab;
	#endregion

	#region 数据成员
	/// <summary>
	/// Pool of row instances. It only grows; rows beyond the current item count are hidden rather
	/// than destroyed.
	/// </summary>
	private List<MiracleWelfareNeuServerCheapBoxItem> cheapBoxItemList = new List<MiracleWelfareNeuServerCheapBoxItem>();
	#endregion
	#region 初始化
	private bool isInit = false;
	public void Init()
	{
		// Repeated calls return at once, so child lookups and template hiding happen only on the
		// first call.
		if (isInit == true)
			return;
		var cached = this.transform;
		startTimeLabel = cached.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
		endTimeLabel = cached.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();
		desLabel = cached.FindChild("Label/Label_Info").GetComponent<UILabel>();
		bgTexture = cached.FindChild("Texture_Title").GetComponent<UITexture>();
		scrollView = cached.FindChild("List").GetComponent<UIScrollView>();
		scrollViewPanel = scrollView.GetComponent<UIPanel>();
		grid = cached.FindChild("List/Grid").GetComponent<UIGrid>();

		cheapBoxItemPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerCheapBoxItem>(cached.FindChild("List/Grid/MiracleNeuServerSpecialOfferItem").gameObject);
		// The template row sits inside the grid, and hiding it keeps it out of the layout. Clones
		// made from it start inactive until SetItemList turns them on.
		if (cheapBoxItemPrefab.gameObject.activeSelf == true)
		{
			cheapBoxItemPrefab.gameObject.SetActive(false);
		}

		isInit = true;
	}
	#endregion
	#region 展示面板
	public void Show(ActivityComment comment, bool isChangePage = false)
	{
		SetBGTexture(ToolHelper.Instance.ConvertByteToString(comment.picId));
		desLabel.text = ToolHelper.Instance.ConvertByteToString(comment.commtn);
		startTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.begin);
		endTimeLabel.text = ToolHelper.Instance.ConverToUtctime(comment.end);
		SetItemList(comment.actItems, comment.id, isChangePage);
	}
	#endregion
	#region Item列表
	public void SetItemList(List<ActivityItems> items,uint activityId,bool isChangePage = false)
	{
		// Creates only the rows the pool lacks. With 3 pooled rows and 5 items, two clones are
		// made; with 5 pooled rows and 3 items, none are made.
		for (int i = cheapBoxItemList.Count, length = items.Count; i < length; i++)
		{
			System.Object obj = UnityEngine.Object.Instantiate(cheapBoxItemPrefab);
			MiracleWelfareNeuServerCheapBoxItem tmpItem = (MiracleWelfareNeuServerCheapBoxItem)obj;
			tmpItem.transform.parent = grid.transform;
			tmpItem.transform.localPosition = Vector3.zero;
			tmpItem.transform.localScale = Vector3.one;
			tmpItem.Init();
			cheapBoxItemList.Add(tmpItem);
		}
		for (int i = 0, length = cheapBoxItemList.Count; i < length; i++)
		{
			// Rows past the item count are hidden; 5 pooled rows and 3 items shows rows 0 to 2 and
			// hides rows 3 and 4. The index i passed to Show is what the row later returns as
			// paramArr[1].
			if (i < items.Count)
			{
				cheapBoxItemList[i].Show(items[i],activityId,i);
				cheapBoxItemList[i].SetCallBack(ClickCall);
				cheapBoxItemList[i].gameObject.SetActive(true);
			}
			else
			{
				cheapBoxItemList[i].gameObject.SetActive(false);
			}
		}
		// On a page change the list snaps back to its start. DisableSpring stops any running
		// spring motion that would otherwise pull the list away again.
		if (isChangePage == true)
		{
			scrollView.DisableSpring();
			scrollView.transform.localPosition = Vector3.zero;
			scrollViewPanel.clipOffset = Vector2.zero;
		}
		// Asks the grid to lay out its active children again, so hidden rows leave no gaps.
		grid.repositionNow = true;
	}
	#endregion
	#region Item点击回调
	public void ClickCall(uint[] paramArr)
	{
		// paramArr comes from a row as [activity id, row index, cost, currency id]. Cyanite
		// purchases compare the cost with the cyanite balance, and any other currency is checked
		// against tickets. For example, a cost of 300 with 250 cyanite shows tip 5008 and sends
		// nothing.
		if (paramArr.Length == 4 && paramArr[3] == (uint)CurrencyType.CURRENCY_CYANITE)
		{
			var cyanite = Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite;
			if (cyanite < paramArr[2])
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5008), true);
				return;
			}
            // The bag must have at least one free slot before the request is sent; both branches
            // check this.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0u)
            {
                DebugUtil.Log("//背包格子不够");
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
                return;
            }
			SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
		}
		else
		{
			var ticket = Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket;
			if (ticket < paramArr[2])
			{
                // A ticket shortfall opens the ticket exchange box and also shows message 5009.
                Singleton<MiracleShopData>.Instance.OpenExChangeBox((int)CurrencyType.CURRENCY_TICKET, 3, null, null);
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5009));
				return;
			}
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetFreeBagCount <= 0u)
            {
                DebugUtil.Log("//背包格子不够");
                Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5011));
                return;
            }
			SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
		}
	}
	#endregion
	#region 通讯广播
	public void SendCmdActivityTakeAwardReq(uint actId, uint index)
	{
		CmdActivityTakeAwardReq activityReq = new CmdActivityTakeAwardReq();
		activityReq.actId = actId;
		activityReq.index = index;
		// The request is serialized with the take-award command id and handed to the network
		// client.
		var data = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(activityReq, (int)MiracleWelfareCmd.CMD_ACTIVITY_TAKE_AWARD_REQ);
		NetClient.Instance.SendData(data, true);
	}
	#endregion
	#region 显示
	public void SetSelfActive(bool bState)
	{
		if (this.gameObject.activeSelf != bState)
		{
			this.gameObject.SetActive(bState);
		}
	}
	#endregion
	#region 设置背景图
	public void SetBGTexture(string textureName)
	{
		// A null or empty name leaves the current texture in place.
		if (string.IsNullOrEmpty(textureName) == true)
			return;
		requestedTextureName = textureName;
		// A texture with a different name is released before the new one is requested. A texture
		// with the same name is kept, and no load is started.
		if (bgTexture.mainTexture != null && bgTexture.mainTexture.name.Equals(textureName,StringComparison.Ordinal) == false)
		{
			this.DestoryTexture(bgTexture);
		}
		if (bgTexture.mainTexture == null || bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal) == false)
		{
			System.Action<UnityEngine.Object> onLoadFinished = (UnityEngine.Object asset) =>
			{
				Texture texture = (Texture)asset;
				// Suppose A is requested, then B, before A finishes. A's callback finds that
				// requestedTextureName is B, releases A's bundle and returns, so only the latest
				// request is shown.
				if (textureName.Equals(requestedTextureName, StringComparison.Ordinal) == false)
				{
					MiracleResourceManager.Instance.RemoveLoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, false);
					return;
				}
				// This is checked again because another texture may have been assigned while this
				// load was pending.
				if (bgTexture.mainTexture != null && bgTexture.mainTexture.name.Equals(textureName, StringComparison.Ordinal) == false)
				{
					this.DestoryTexture(bgTexture);
				}
				bgTexture.mainTexture = texture;
				bgTexture.Update();
			};
			MiracleResourceManager.Instance.LoadAssetBundle(textureName, MiracleEnumType.TargetType.TEXTURE, typeof(Texture), onLoadFinished);
		}
	}
	private void DestoryTexture(UITexture uiTexture)
	{
		// Releases the loaded bundle by texture name and clears the reference, so the same texture
		// is not released twice.
		if (uiTexture != null && uiTexture.mainTexture != null)
		{
			MiracleResourceManager.Instance.RemoveLoadAssetBundle(uiTexture.mainTexture.name, MiracleEnumType.TargetType.TEXTURE,false);
			uiTexture.mainTexture = null;
		}
	}
	void OnDestroy()
	{
		// Releases the background bundle when the panel is destroyed.
		this.DestoryTexture(bgTexture);
	}
	#endregion
}
