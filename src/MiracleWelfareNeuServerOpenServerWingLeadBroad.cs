/*
 * Drives a wing-score ranking activity panel. Show fills the description and time labels, then
 * either requests the player's rank or builds one reward row per activity item from cached rank
 * data. The check-rank button sends a world rank list request, and ShowRankList fills a pool of
 * eight recycled rows plus the player's own row. Each reward row enables its claim button from
 * score, rank window and claim time. A click on it hands the activity id and claim index back to
 * the panel, which sends a take-award request. Show and SetSelfActive call Init first, and isInit
 * keeps its lookups to a single run.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Net;
using System;
using System.Linq;
using Random = System.Random;

/// <summary>
/// 翅膀榜.
/// </summary>
public class MiracleWelfareNeuServerOpenServerWingLeadBroad : MonoBehaviour, IMiracleWelfareNeuServerInterface
{
    /// <summary>
    /// One reward row per activity item shown so far; SetItemList clones rows on demand and reuses
    /// them, and this list is only ever added to.
    /// </summary>
    private List<MiracleWelfareNeuServerOpenServerWingRewardItem> itemList = new List<MiracleWelfareNeuServerOpenServerWingRewardItem>();
	/// <summary>
	/// Rank entries from the latest rank list accepted for the current activity; read by the pooled
	/// rank rows and by the search for the player's own entry.
	/// </summary>
	private List< ActWorldRankEntry> itemdata = new List<ActWorldRankEntry>();

	UILabel desLabel;
    UILabel activityStartTimeLabel;
    UILabel activityEndTimeLabel;
    UILabel RewardGetStartTimeLabel;
    UILabel RewardGetEndTimeLabel;
    GameObject checkRankBtn;
    UIScrollView scrollView;
    UIPanel scrollViewPanel;
    UIGrid m_grid;
    MiracleWelfareNeuServerOpenServerWingRewardItem itemPrefab;
	UILabel myRank;
	UILabel myRankValue;
    /// <summary>
    /// Set at the end of Init so the child lookups, listener wiring and pool creation run only
    /// once.
    /// </summary>
    bool isInit;

    
    /// <summary>
    /// Finds labels, buttons, grids and rank-panel objects by fixed child paths, wires the
    /// check-rank and close buttons, and fills the rank row pool. The paths must match the prefab
    /// hierarchy: if FindChild finds no child it returns null, and the GetComponent call after it
    /// throws.
    /// </summary>
    public void Init()
    {
        if (isInit)
        {
            return;
        }
        Transform root = transform;
        desLabel = root.FindChild("Label/Label_Info").GetComponent<UILabel>();
        activityStartTimeLabel = root.FindChild("Label/Label_StartTime/Label").GetComponent<UILabel>();
        activityEndTimeLabel = root.FindChild("Label/Label_EndTime/Label").GetComponent<UILabel>();


        RewardGetStartTimeLabel = root.FindChild("Label/Label_StartTime02/Label").GetComponent<UILabel>();
        RewardGetEndTimeLabel = root.FindChild("Label/Label_EndTime02/Label").GetComponent<UILabel>();


        checkRankBtn = root.FindChild("Btn_Recharge").gameObject;
        scrollView = root.FindChild("List").GetComponent<UIScrollView>();
        scrollViewPanel = scrollView.GetComponent<UIPanel>();

        m_grid = root.FindChild("List/Grid").GetComponent<UIGrid>();
        itemPrefab = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerWingRewardItem>(root.FindChild("List/Grid/MiracleNeuServerEverydayRechargeItem").gameObject);
        // The existing grid row is used only as a template for SetItemList to clone; it is hidden,
        // so only the clones appear in the list.
        if (itemPrefab.gameObject.activeSelf)
        {
            itemPrefab.gameObject.SetActive(false);
        }
		myRank = root.Find("RankTitle/Title01/Label").GetComponent<UILabel>();
		myRankValue = root.Find("RankTitle/Title02/Label").GetComponent<UILabel>();

		// The check-rank button requests the full rank list for the shown activity.
		UIEventListener.Get(checkRankBtn).onClick = RepuesetRankInfo ;

		// The rank panel fields are declared further down but must be assigned here, before
		// CreateItem uses them.
		rankPanel = root.Find("Panel_Reward").gameObject;

		// This template row sits under the wrap content's Grid, so it already counts as one of the
		// pool's children.
		rankItemPrefab = root.Find ("Panel_Reward/parent/Item1/Grid/RankList").gameObject ;
		myRankItem = root.Find ("Panel_Reward/MyRankList").gameObject ;

		rankScrollView = root.Find("Panel_Reward/parent/Item1").GetComponent<UIScrollView>() ;
		wrapContent = root.Find ("Panel_Reward/parent/Item1/Grid").GetComponent<UIWrapContent> ();
		closeBtn = root.Find ("Panel_Reward/MainBG/ClosedBtn").gameObject;
		UIEventListener.Get (closeBtn).onClick = CloseRankPanel;

        // Must come after wrapContent and rankItemPrefab are found, because CreateItem uses both.
        CreateItem();
        isInit = true;
    }

	/// <summary>
	/// Rank list events are handled only while this object is active; OnDisable removes the same
	/// handler.
	/// </summary>
	private void OnEnable()
	{
		MiracleEventCenter.Instance.Register<MiracleLeadBroadInfo>(ShowRankList );
	}


	private void OnDisable()
	{ 
		MiracleEventCenter.Instance.Unregister <MiracleLeadBroadInfo>(ShowRankList );
	}

	/// <summary>
	/// Size of the recycled rank row pool; rows sit 65 units apart, so the eight rows span x = 0 to
	/// 455.
	/// </summary>
	int count = 8 ;
	UIWrapContent wrapContent ;
	UIScrollView rankScrollView ;
	GameObject rankPanel ;
	GameObject rankItemPrefab ;
	GameObject myRankItem ;
	GameObject closeBtn ;
	/// <summary>
	/// Brings the wrap content to exactly count children. It clones the template until there are
	/// eight, then names each of the first eight, scales it and rotates it by 90 degrees. It also
	/// places each at x = 65 * i and points its drag at the rank scroll view. With 3 children, five
	/// clones are added; with 10, children 8 and 9 are destroyed.
	/// </summary>
	public void CreateItem() {
		int itemListCount = wrapContent.transform.childCount;
		for( int i = itemListCount ;i < count;i++)
		{
			GameObject go = Instantiate(rankItemPrefab) as GameObject;
			// Clones are appended as the last children, so the second loop reaches them through
			// GetChild by index.
			go.transform.parent = wrapContent.transform;
		}
		for( int i = 0 ;i < count;i++)
		{
			GameObject go = wrapContent.transform.GetChild(i).gameObject;
			go.name = i.ToString();
			go.transform.localScale = Vector3.one;
			go.transform.localEulerAngles = new Vector3(0f,0f,90f);
			go.transform.localPosition = new Vector3(65*i, 0);
			ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
			UIDragScrollView idds = go.GetComponent<UIDragScrollView>();
			if(idds != null)
			{
				idds.scrollView =rankScrollView ;
			}
		}
		// Children from an earlier, larger pool are removed so only count rows remain.
		if( itemListCount > count )
		{
			for( int i = count ; i < itemListCount;i++)
			{
				GameObject.Destroy(wrapContent.transform.GetChild(i).gameObject);
			}
		}
	}


	/// <summary>
	/// Accepts a rank list only when it belongs to the activity currently shown; null events and
	/// lists for other activities are dropped. It then opens the rank panel and refills the pool if
	/// it has fewer than count rows. Next it fills the visible rows, turns wrapping on or off by
	/// list size, and sets the player's own row.
	/// </summary>
	public void ShowRankList(object sender , MiracleLeadBroadInfo evt)
	{
		if (evt != null && currentComment.id == evt.actID) {
			itemdata = evt.rankList ;
		} else {
			return ;
		}
		rankPanel.gameObject.SetActive(true) ;
		
		if (wrapContent.transform.childCount < count) 
		{ 
			CreateItem();
		}
		
		SetShowItem();
		CreateAction();
		SetMyRankInfo(evt.myValue);
	}


	/// <summary>
	/// Restores a fixed start position and clip offset for the rank scroll view. CreateAction calls
	/// this before re-enabling wrapping, so rows are sorted from this position.
	/// </summary>
	public void ResetScroll()
	{
		rankScrollView.transform.localPosition = new Vector3(-132, -142, 0);
		rankScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(135 , 0) ;
	}

	/// <summary>
	/// Searches the rank list for the online hero. If found, the player row shows that entry with
	/// its list position as the rank. If the hero is absent or the list is empty, the row gets a
	/// null entry, rank -1 and the server-supplied myValue instead.
	/// </summary>
	public void SetMyRankInfo(uint myValue)
	{
		MiracleWelfareNeuServerOpenServerRankListItem item = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(myRankItem);
		if (itemdata != null && itemdata.Count > 0 ) {
			for (int i = 0; i < itemdata.Count; ++i) {
				if (itemdata [i].roleId == Singleton<MiracleHero>.Instance.onLineRoleID) {
					item.SetData (itemdata [i], i,currentComment.actTemplate, -1);
					return;
				}
			}
		}
		item.SetData (null, -1 ,  currentComment.actTemplate , (int)myValue);
	}


	/// <summary>
	/// Places each pooled row at x = 65 * i and shows only rows that have an entry. With 5 entries
	/// and 8 rows, rows 5 to 7 are hidden. When the list is longer than the pool, OnUpdataItem
	/// refills rows as they wrap.
	/// </summary>
	public void SetShowItem() {
		for( int i = 0 ;i < wrapContent.transform.childCount ;i++)
		{
			MiracleWelfareNeuServerOpenServerRankListItem item = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(wrapContent.transform.GetChild(i).gameObject);
			item.transform.localPosition = new Vector3 (65 * i, 0 , 0);
			wrapContent.transform.GetChild(i).gameObject.SetActive( i < itemdata.Count) ;
			if(wrapContent.transform.GetChild(i).gameObject.activeSelf)
			{
				item.SetData(itemdata[i] , i,currentComment.actTemplate , -1) ;
			}
		}
		
	}


	/// <summary>
	/// When the list has at least as many entries as pooled rows, the wrap content recycles rows
	/// over indexes 0 to Count-1. For 20 entries maxIndex is 19, and every clip move rewraps.
	/// Otherwise all entries fit in the pool, so wrapping and the clip callback are cleared and the
	/// scroll view resets.
	/// </summary>
	public void CreateAction()
	{
		
		if( itemdata.Count >= wrapContent.transform.childCount)
		{
			ResetScroll();
			wrapContent.enabled = false ;
			wrapContent.minIndex = 0 ;
			wrapContent.maxIndex = itemdata.Count-1 ;
			wrapContent.onInitializeItem = OnUpdataItem ;
			wrapContent.enabled = true ;
			rankScrollView.GetComponent<UIPanel>().onClipMove = OnMove ;
			// Sorts the children by the reset scroll position and wraps them at once, so their
			// contents match before any drag.
			wrapContent.SortBasedOnScrollMovement();
			wrapContent.WrapContent() ;
		}
		else
		{
			// Cleared so a callback from an earlier, longer list does not keep rewrapping a short
			// one.
			rankScrollView.GetComponent<UIPanel>().onClipMove = null ;
			rankScrollView.disableDragIfFits = true ;
			wrapContent.enabled = false ;
			wrapContent.onInitializeItem = null ;
			rankScrollView.ResetPosition();
		}
		
	}

    
    /// <summary>
    /// Hooked to the rank panel's onClipMove so rows are recycled while the list scrolls.
    /// </summary>
    public void OnMove(UIPanel panel)
    {
        wrapContent.WrapContent();
    }

	public void CloseRankPanel(GameObject go)
	{
		rankPanel.SetActive(false) ;
	}


	/// <summary>
	/// Fills a recycled row from itemdata. realIndex is the wrap content's list position; when it
	/// is negative, the child index is used instead. The chosen value serves both as the data index
	/// and as the shown rank position, so realIndex 12 shows itemdata[12] at position 12.
	/// </summary>
	public void OnUpdataItem(GameObject go , int index ,int realIndex)
	{
		MiracleWelfareNeuServerOpenServerRankListItem item = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNeuServerOpenServerRankListItem>(go);
		item.SetData(itemdata[realIndex >= 0 ? realIndex : index], realIndex >= 0 ? realIndex : index , currentComment.actTemplate ,-1 ) ;
	}
		




    /// <summary>
    /// The activity passed to the latest Show. The rank list filter, the reward rows, the claim
    /// requests and the player row all read its id or template.
    /// </summary>
    ActivityComment currentComment;

    /// <summary>
    /// 显示活动面板
    /// </summary>
    public void Show(ActivityComment comment, bool isChangePage = false)
    {
        // Labels must exist before they are written. The activity period ends one second before
        // footUpTime, and reward claiming runs from footUpTime to end.
        Init();

        currentComment = comment;

        SetDesLabel(ToolHelper.Instance.ConvertByteToString(comment.commtn));
        SetStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.begin));
        SetEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.footUpTime - 1));

        SetGetRewardStartTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.footUpTime));
        SetGetRewardEndTimeLabel(ToolHelper.Instance.ConverToUtctime(comment.end));
        // footUpTime is added as seconds to this base and compared with server time. A difference
        // of zero or more sets isGetTime, which ranked reward tiers need before they can be
        // claimed.
        DateTime dateTimeStart = new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc);
        TimeSpan ts = Singleton<MiracleTime>.Instance.GetServerDateTime() - dateTimeStart.AddSeconds((uint)comment.footUpTime);
        int secNum = (int)ts.TotalSeconds;
        bool isGetTime = (secNum < 0) ? false : true;
        // On a page change the player's rank is requested from the server and both rank labels are
        // cleared; the reward rows are not rebuilt on this path.
        if (isChangePage)
        {
            RequestMyRankInfo(comment.id);
            myRank.text = string.Empty;
            myRankValue.text = string.Empty;
        }
        else
        {
			// maRankInfos must already hold an entry for this activity id. Index 0 is the rank and
			// index 1 the value shown beside it. Ranks 1 to 100 show as numbers; anything else,
			// such as 0 or 150, shows language text 700.
			uint  rank = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0];
			myRank.text = (rank >= 1 &&rank <= 100)  ? rank.ToString () : Singleton<MiracleLanguageManager>.Instance.GetText(700);
			myRankValue.text = Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][1].ToString();
            SetItemList(comment.actItems, comment.id, isChangePage, isGetTime);
        }
    }

	/// <summary>
	/// Init runs first so the references exist even if the panel is toggled before Show. SetActive
	/// is skipped when the state already matches.
	/// </summary>
	public void SetSelfActive(bool bState)
	{
		Init();
		if (gameObject.activeSelf != bState)
		{
			gameObject.SetActive(bState);
		}
	}

    public void SetDesLabel(string des)
    {
        desLabel.text = des;
    }
    public void SetStartTimeLabel(string startTimeStr)
    {
        activityStartTimeLabel.text = startTimeStr;
    }
    public void SetEndTimeLabel(string endTimeStr)
    {
        activityEndTimeLabel.text = endTimeStr;
    }

    public void SetGetRewardStartTimeLabel(string startTimeStr)
    {
        RewardGetStartTimeLabel.text = startTimeStr;
    }
    public void SetGetRewardEndTimeLabel(string endTimeStr)
    {
        RewardGetEndTimeLabel.text = endTimeStr;
    }

    /// <summary>
    /// Grows itemList to the item count by cloning the hidden template, never shrinking it, and
    /// hides rows past the item count. With 3 rows and 5 items, two rows are cloned; with 5 rows
    /// and 3 items, the last two are hidden. Each used row gets the cached player rank and
    /// isGetTime, which decide its claim button.
    /// </summary>
    public void SetItemList(List<ActivityItems> items, uint activityId, bool isChangePage = false, bool isGetTime = false)
    {
        for (int i = itemList.Count, iMax = items.Count; i < iMax; ++i)
        {
            MiracleWelfareNeuServerOpenServerWingRewardItem item = Instantiate(itemPrefab) as MiracleWelfareNeuServerOpenServerWingRewardItem;
            item.transform.parent = m_grid.transform;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            itemList.Add(item);
        }

        for (int i = 0, iMax = itemList.Count; i < iMax; i++)
        {
            if (i < items.Count)
            {
                itemList[i].Init();
                // The cached rank is read again for each row, so maRankInfos must hold
                // currentComment.id.
                int rank = (int)Singleton<MiracleWelfareNeuServerData>.Instance.maRankInfos[currentComment.id][0] ;
                itemList[i].Show(items[i], activityId, i,  rank, isGetTime);
                itemList[i].SetCallBack(ClickCall);
                itemList[i].gameObject.SetActive(true);
            }
            else
            {
                itemList[i].gameObject.SetActive(false);
            }
        }
        // On a page change the list returns to its top: spring motion stops, and position and clip
        // offset are zeroed.
        if (isChangePage)
        {
            scrollView.DisableSpring();
            scrollView.transform.localPosition = Vector3.zero;
            scrollViewPanel.clipOffset = Vector2.zero;
        }

        // Asks the grid to lay out again, because rows were added, shown or hidden above.
        m_grid.repositionNow = true;

    }


    /// <summary>
    /// Expects [activityId, claimIndex] from a reward row; arrays with fewer than two values are
    /// ignored.
    /// </summary>
    public void ClickCall(uint[] paramArr)
    {
        if (paramArr.Length > 1)
        {
            SendCmdActivityTakeAwardReq(paramArr[0], paramArr[1]);
        }
    }


	/// <summary>
	/// Requests the shown activity's world rank list; ShowRankList displays rank lists that arrive
	/// as MiracleLeadBroadInfo events.
	/// </summary>
	public void RepuesetRankInfo(GameObject go)
	{

		CmdActivityGetWorldRankListReq req = new CmdActivityGetWorldRankListReq ();
		req.actId = currentComment.id ;

		byte[] byteArray = BaseMessage.Instance.GetData<CmdActivityGetWorldRankListReq>(req, (int)Command.eCmdActivityGetWorldRankListReq);
		NetClient.Instance.SendData(byteArray, true);
	}

    /// <summary>
    /// Claims reward tier index for actId; the index is the m_index the row computed in its Show.
    /// </summary>
    public void SendCmdActivityTakeAwardReq(uint actId, uint index)
    {
        CmdActivityTakeAwardReq req = new CmdActivityTakeAwardReq();
        req.actId = actId;
        req.index = index;

        byte[] byteArray = BaseMessage.Instance.GetData<CmdActivityTakeAwardReq>(req, (int)Command.eCmdActivityTakeAwardReq);
        NetClient.Instance.SendData(byteArray, true);
    }
    /// <summary>
	/// 请求排名
	/// </summary>
    public void RequestMyRankInfo(uint id)
    {
        // Requests only the player's own rank number for the activity; Show sends this request on
        // page changes.
        CmdActivityGetWorldRankNumReq req = new CmdActivityGetWorldRankNumReq();
        req.actId = id;

        byte[] byteArray = BaseMessage.Instance.GetData<CmdActivityGetWorldRankNumReq>(req, (int)Command.eCmdActivityGetWorldRankNumReq);
        NetClient.Instance.SendData(byteArray, true);
    }
}

/// <summary>
/// One reward tier row of the wing ranking. Init finds its children once. Show sets claim state and
/// progress from the tier's required score, its rank window and the player's data. ClickButton
/// passes the activity id and claim index to the callback.
/// </summary>
public class MiracleWelfareNeuServerOpenServerWingRewardItem : MiracleWelfareNeuServerItemBase
{

    /// <summary>
    /// Goods slots found as children Item01 to Item04 in Init, filled in order by SetRewardList.
    /// </summary>
    List<MiracleWelfareNSRechargerewardGoods> goodsList = new List<MiracleWelfareNSRechargerewardGoods>();

    UILabel nameLabel;
    UISlider needSlider;
    UILabel curAndMaxLabel;
    UILabel canGetLabel;
    GameObject getButton;
    BoxCollider buttonBoxCollider;
    UISprite buttonBgSprite;
    GameObject hasGetRewardObj;
    GameObject bgObj;
    int goodsListMaxCount;
    uint m_activityId;
    /// <summary>
    /// m_maxProgress is the tier's required wing score and m_totalNum the player's total; together
    /// they drive the progress bar, its label and the claim check.
    /// </summary>
    int m_maxProgress;
    uint m_index;
    int m_totalNum;
    public override void Init()
    {
        if (m_isInit)
        {
            return;
        }

        Transform root = transform;

        nameLabel = root.FindChild("Label_Name").GetComponent<UILabel>();
        needSlider = root.FindChild("ProcessFrame").GetComponent<UISlider>();
        curAndMaxLabel = root.FindChild("ProcessFrame/Label").GetComponent<UILabel>();
        canGetLabel = root.FindChild("BG/Btn_Recharge/Label").GetComponent<UILabel>();
        getButton = root.FindChild("BG/Btn_Recharge").gameObject;
        buttonBoxCollider = getButton.GetComponent<BoxCollider>();
        buttonBgSprite = getButton.GetComponent<UISprite>();
        hasGetRewardObj = root.FindChild("BG/GetMark").gameObject;
        // i runs from 1 to 4, giving child names Item01 to Item04; each slot starts hidden until
        // SetRewardList fills it.
        for (int i = 1; i < 5; ++i)
        {
            MiracleWelfareNSRechargerewardGoods good = ToolHelper.Instance.GetComponentNeed<MiracleWelfareNSRechargerewardGoods>(root.FindChild("RewardItem/Item0" + i).gameObject);
            if (good.gameObject.activeSelf)
            {
                good.gameObject.SetActive(false);
            }
            goodsList.Add(good);
        }
        goodsListMaxCount = goodsList.Count;
        bgObj = root.FindChild("BG").gameObject;


        UIEventListener.Get(getButton).onClick = ClickButton;
        // Clicking the row background closes any open item info box.
        UIEventListener.Get(bgObj).onClick = ClickNull;


        m_isInit = true;
    }

    bool m_isSocreReward;
    /// <summary>
    /// When the player has no data for this tier, a fresh WingScoreRankItemData supplies its
    /// default field values. A takeTimes of 1 marks the tier as claimed: the button hides, the mark
    /// shows and the bar is full. Otherwise a tier with minRank 0 needs only the score. A ranked
    /// tier also needs claim time to have started and myRankNum between minRank and maxRank.
    /// </summary>
    public void Show(ActivityItems items, uint activityId, int index, int myRankNum = -1 , bool isGetTime = false)
    {
        m_activityId = activityId;
        var rewardInfo = items.wingScoreRankEntry;
        RoleActivityItemsData roleData = Singleton<MiracleWelfareNeuServerData>.Instance.GetRoleActivityItemData(activityId, index);
        WingScoreRankItemData itemData = (roleData == null || roleData.wingScoreRankData == null) ? new WingScoreRankItemData() : roleData.wingScoreRankData;

        m_maxProgress = (int)rewardInfo.wingScore;
        // The claim index comes from the server data only when roleData and wingScoreRankData both
        // exist. Otherwise the row position is used. ClickButton sends this index.
        m_index = (uint)((roleData != null && roleData.wingScoreRankData != null) ? (int)itemData.index : index);
        m_totalNum =(int) itemData.totalWingScore;

        SetNameLabel(ToolHelper.Instance.ConvertByteToString(rewardInfo.name));
        if (itemData.takeTimes == 1)
        {//已领取 


            SetHadGetReward(true);
            buttonBoxCollider.enabled = false;
            var atlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
            buttonBgSprite.atlas = atlas;

            needSlider.value = 1;
            curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
        }
        else
        {//未领取
            SetHadGetReward(false);
			// Score-only tier: a total of 500 against 500 enables the button. A total of 300
			// against 500 leaves it gray, with slider 0.6 and label 300/500.
			if (rewardInfo.minRank == 0)
			{
				if (m_totalNum >= m_maxProgress)
				{
					SetGetLabel (Singleton<MiracleLanguageManager>.Instance.GetText (5570));
					buttonBoxCollider.enabled = true;
					var atlas = ToolHelper.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
					buttonBgSprite.atlas = atlas;

					needSlider.value = 1;
					curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
				}
				else
				{
					SetGetLabel (Singleton<MiracleLanguageManager>.Instance.GetText (5570));
					buttonBoxCollider.enabled = false;
					var atlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
					buttonBgSprite.atlas = atlas;
					needSlider.value = (float)m_totalNum/(float)m_maxProgress;
					curAndMaxLabel.text = m_totalNum.ToString()+"/"+m_maxProgress.ToString();
				}

			}
			else if (isGetTime && m_totalNum >= m_maxProgress && myRankNum >= rewardInfo.minRank && myRankNum <= rewardInfo.maxRank)
			{
				SetGetLabel (Singleton<MiracleLanguageManager>.Instance.GetText (5570));
				buttonBoxCollider.enabled = true;
				var atlas = ToolHelper.Instance.ReplaceAtlasNormal(buttonBgSprite.atlas);
				buttonBgSprite.atlas = atlas;
				
				needSlider.value = 1;
				curAndMaxLabel.text = m_maxProgress.ToString() + "/" + m_maxProgress.ToString();
			}
			else
			{
				SetGetLabel (Singleton<MiracleLanguageManager>.Instance.GetText (5570));
				buttonBoxCollider.enabled = false;
				var atlas = ToolHelper.Instance.ReplaceAtlasGray(buttonBgSprite.atlas);
				buttonBgSprite.atlas = atlas;
				// The bar and label are capped at the required score, so 700 of 500 shows a full
				// bar and 500/500 while the button stays gray.
				needSlider.value = m_totalNum > m_maxProgress ?1f  :(float)m_totalNum/(float)m_maxProgress;
				curAndMaxLabel.text = ((m_totalNum >= m_maxProgress) ?m_maxProgress.ToString() :m_totalNum.ToString())+"/"+m_maxProgress.ToString();	
			}
        }

        SetRewardList(rewardInfo.awardItems);
    }


    public void SetNameLabel(string nameText)
    {
        nameLabel.text = nameText;
    }

    public void SetGetLabel(string text)
    {
        canGetLabel.text = text;
    }
    /// <summary>
    /// When bState is true the claimed mark shows and the claim button hides; false does the
    /// reverse. SetActive is called only when the state differs.
    /// </summary>
    public void SetHadGetReward(bool bState)
    {
        if (bState != hasGetRewardObj.activeSelf)
        {
            hasGetRewardObj.SetActive(bState);
        }
        if (bState == getButton.activeSelf)
        {
            getButton.SetActive(!bState);
        }
    }

    /// <summary>
    /// Fills slots in order with items whose job is 0 or less or matches the hero's occupation,
    /// skipping items without ItemInfo. Items beyond the slot count are dropped, and unused slots
    /// are hidden. Each slot stores i, the item's position in the full list, not its slot number.
    /// </summary>
    public void SetRewardList(List<ActivityItem> items)
    {
        int startIndex = 0;
        for (int i = 0, iMax = items.Count; i < iMax; i++)
        {
            ActivityItem temp = items[i];

            if ((temp.job <= 0) || ((int)temp.job == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
            {
                ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo((int)temp.itemId);
                if (itemInfo != null && startIndex < goodsList.Count)
                {
                    MiracleWelfareNSRechargerewardGoods goodsCom = goodsList[startIndex];
                    goodsCom.Init();
                    startIndex++;
                    string goodsCount = ToolHelper.Instance.ComMaxCoinExp(3, temp.itemNum);
                    goodsCom.SetCountLabel(goodsCount);
                    goodsCom.SetIconSprite(itemInfo);
                    goodsCom.SetIndexAndId(i, (int)temp.itemId);
                    goodsCom.SetCall(ClickGoodsItem);
                    goodsCom.SetBgColor(itemInfo.color);
                    goodsCom.gameObject.SetActive(true);
                    goodsCom.SetItemInfo(itemInfo);
                }
            }
        }
        for (; startIndex < goodsList.Count; ++startIndex)
        {
            goodsList[startIndex].gameObject.SetActive(false);
        }
    }



    /// <summary>
    /// Closes any open item box, then opens an info box. Type 1 items show equipment details built
    /// from EquipBaseInfo for the hero's occupation; other types show consumable info. Unknown ids,
    /// or type 1 ids without equipment data, open nothing.
    /// </summary>
    public void ClickGoodsItem(int index, int id)
    {
		ClickNull(null);
		ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo (id);
		if (itemInfo != null)
		{
			if (itemInfo.type == 1)
			{
				EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo (id);
				if (equip != null)
				{
					MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.MiracleUIItemBoxInfo, 
                  	                                                          Vector3.zero,
                    (MiracleUIItemBoxInfo m_BoxInfo)=>{
						MiracleItemInfo _info = new MiracleItemInfo ();
						_info.Data2ItemData (equip);
						m_BoxInfo.equipItemBox.ShowChatBagEuqipInfo ( _info, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
					});
				}
			}
			else
			{
				MiracleUIManager.Instance.ShowPanel<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.MiracleUIItemBoxInfo, 
				                                                          Vector3.zero,
				(MiracleUIItemBoxInfo m_BoxInfo)=>{
					m_BoxInfo.consumInfoBox.ShowBagConsumInfo(itemInfo, Vector3.zero);
				});
			}
		}
    }

    public void ClickNull(GameObject go)
    {
        MiracleUIManager.Instance.CloseItemBox();
    }




    /// <summary>
    /// Closes any item box, then reports [m_activityId, m_index] to ClickCallback; nothing is sent
    /// when no callback is set.
    /// </summary>
    public void ClickButton(GameObject go)
    {
        ClickNull(null);
        if (ClickCallback != null)
        {
            ClickCallback(new uint[] { m_activityId, m_index });
        }
    }
}
