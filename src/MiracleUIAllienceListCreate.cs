/*
 * Runs a Unity/NGUI panel with two pages. One page is a paged, sortable list of alliances that the
 * player can browse, search, select and apply to; the other is a form for creating a new alliance.
 * Init must run first: it finds every child widget by path and wires the click, change and drag
 * handlers. The handlers ask MiracleAllienceData to send list, search, join and create messages,
 * and results come back through UpdateAllienceList, UpdateJoinAllienceList and
 * GetSelectAllienceItem. The selection fields (lastSelectSpr, alliecenInfo, curState) are shared
 * by these callbacks, and UpdateApplyAllBtnColor redraws the detail labels and apply buttons from
 * them.
 */
using System;
using System.Collections.Generic;
using Proto;
using UnityEngine;

public class MiracleUIAllienceListCreate : MonoBehaviour
{
	/// <summary>
	/// Pool of row components reused across refreshes. UpdateAllienceList hides rows beyond the
	/// current data count instead of destroying them, so the pool only ever grows.
	/// </summary>
	private List<MiracleUIAllienceItem> AllienceItemList = new List<MiracleUIAllienceItem>();

	private GameObject createAllienceObj;

	private UIInput createNameInputLab;

	private UIInput createNoticeInputLab;

	private string createAllienceName;

	private string createAllienceNotice;

	private UILabel createCostLab;

	private UISprite createCostIcoSpr;

	private GameObject searchBtn;

	private GameObject cancleSearchBtn;

	private UIInput searchAllienceLab;

	private UILabel searchErrorTipsLab;

	private GameObject allienceListObj;

	private UILabel allience_NoticeLab;

	private UILabel allience_OwnerLab;

	private UILabel allience_NameLab;

	private UIGrid allienceListGrid;

	private UIScrollView scrollView;

	private UIScrollBar scrollBar;

	private GameObject alliencePrefab;

	private MiraclePressKeyGetValue getKeyValue;

	private GameObject lastSelectSpr;

	/// <summary>
	/// Join state of the selected row, set by GetSelectAllienceItem and UpdateJoinAllienceList.
	/// OnClickApply sends a join message for 1 and 3 and a cancel-request message for 2; any other
	/// value makes Apply do nothing.
	/// </summary>
	private int curState;

	/// <summary>
	/// Currently selected alliance. When it is null, UpdateApplyAllBtnColor blanks the detail
	/// labels and hides the chat button.
	/// </summary>
	private GuildSmpInfo alliecenInfo;

	private UISprite applyAllBtn;

	private UISprite applyBtn;

	private GameObject chatBtn;

	private GameObject haveApplyBtn;

	private UIToggle[] pageBtns;

	/// <summary>
	/// Row count of the last list given to UpdateAllienceList; OnDragFinish uses it to choose its
	/// drag thresholds.
	/// </summary>
	private int cellCount;

	/// <summary>
	/// True while search results are shown; OnDragFinish returns at once while it is set, so
	/// dragging cannot page away from the results.
	/// </summary>
	private bool isSerchOut;

	/// <summary>
	/// Sort direction toggles, one per sort header; true maps to Descending in
	/// OnClickPowerOrLvLimit and to a rotated arrow in GetSelectBtnTrans.
	/// </summary>
	private bool isPowerHigh;

	private bool isLimtHigh;

	private bool isAllienceLv;

	/// <summary>
	/// Highlight child of the last clicked sort header; it is hidden again when a header is
	/// clicked.
	/// </summary>
	private GameObject lastSelectSortObj;

	/// <summary>
	/// Time of the last accepted sort-header click, used for the 0.8 second throttle.
	/// </summary>
	private float lastClickTime;

	/// <summary>
	/// Set to true by OnClickClose when the member panel is reopened; UpdateAllienceList reads this
	/// flag through allienceManager.m_Create to enable or disable the second page toggle.
	/// </summary>
	[HideInInspector]
	public bool CloseAlliencePanel = true;

	/// <summary>
	/// Timestamp checked by OnClickApply; a click that arrives within 0.5 seconds of it is dropped.
	/// </summary>
	public float m_LastClickTime;

	/// <summary>
	/// Caches widgets by hierarchy path and binds handlers, so every path must exist under this
	/// transform or Find returns null and the following call throws. Call it once, before any
	/// update method.
	/// </summary>
	public void Init()
	{
		Transform trans = base.transform;
		this.createAllienceObj = trans.Find("CreateAlliance").gameObject;
		this.createNameInputLab = base.transform.Find("CreateAlliance/AllianceName/Label_Name").GetComponent<UIInput>();
		this.createNameInputLab.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnValueChange)));
		this.createNoticeInputLab = base.transform.Find("CreateAlliance/AllianceDeclarationInfo/Label_Info").GetComponent<UIInput>();
		UIEventListener.Get(base.transform.Find("CreateAlliance/UI_Btn").gameObject).onClick = new UIEventListener.VoidDelegate(this.CreateStpe2);
		UIEventListener.Get(trans.Find("Backgroud/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
		this.createCostLab = base.transform.Find("CreateAlliance/UICost/Label").GetComponent<UILabel>();
		this.createCostIcoSpr = base.transform.Find("CreateAlliance/UICost").GetComponent<UISprite>();
		this.allienceListObj = (trans.Find("AllianceList").gameObject);
		this.allience_NoticeLab = (this.allienceListObj.transform.Find("AllianceDeclarationInfo/Label_Info").GetComponent<UILabel>());
		this.allience_OwnerLab = (this.allienceListObj.transform.Find("AllianceOwner/Label_Name").GetComponent<UILabel>());
		this.allience_NameLab = (this.allienceListObj.transform.Find("AllianceName/Label_Name").GetComponent<UILabel>());
		this.chatBtn = (this.allienceListObj.transform.Find("AllianceOwner/UI_Whisper").gameObject);
		UIEventListener.Get(this.chatBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickOpenChat);
		this.applyAllBtn = (base.transform.Find("AllianceList/UI_Btn_AllApply").GetComponent<UISprite>());
		UIEventListener.Get(this.applyAllBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickApplyAll);
		this.applyBtn = (base.transform.Find("AllianceList/UI_Btn_Apply").GetComponent<UISprite>());
		UIEventListener.Get(this.applyBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickApply);
		this.haveApplyBtn = (base.transform.Find("AllianceList/UI_Btn_HaveApply").gameObject);
		this.cancleSearchBtn = (base.transform.Find("AllianceList/UI_CancleSearch_btn").gameObject);
		UIEventListener.Get(this.cancleSearchBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickCancleSearch);
		// Only the search button starts visible; OnClickSearch and OnClickCancleSearch swap the
		// two.
		this.cancleSearchBtn.SetActive(false);
		this.searchBtn = base.transform.Find("AllianceList/UI_Search_btn").gameObject;
		UIEventListener.Get(this.searchBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickSearch);
		this.searchAllienceLab = base.transform.Find("AllianceList/UI_NumFrame/Label").gameObject.GetComponent<UIInput>();
		this.searchAllienceLab.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnValueChangeSearch)));
		this.searchErrorTipsLab = base.transform.Find("AllianceList/Label_SearchTips").GetComponent<UILabel>();
		this.allienceListGrid = base.transform.Find("AllianceList/List/Grid").GetComponent<UIGrid>();
		this.scrollView = this.allienceListGrid.transform.parent.GetComponent<UIScrollView>();
		// Ending a drag on the list is the only route into OnDragFinish, which handles page
		// turning.
		this.scrollView.onDragFinished = new UIScrollView.OnDragNotification(this.OnDragFinish);
		this.scrollBar = (base.transform.Find("AllianceList/ScrollBar").GetComponent<UIScrollBar>());
		// Only TitleNode7 and TitleNode5 are wired here, although OnClickPowerOrLvLimit also has a
		// branch for TitleNode8.
		UIEventListener.Get(base.transform.Find("AllianceList/Title/TitleNode7").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickPowerOrLvLimit);
		UIEventListener.Get(base.transform.Find("AllianceList/Title/TitleNode5").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickPowerOrLvLimit);
		// The two page toggles are children named "1" and "2"; OnCLickPageBtn parses these names
		// as ints and ControlAllienceCreateMenu matches "2" to show the create form.
		this.pageBtns = new UIToggle[2];
		for (int i = 0; i < 2; i++)
		{
			this.pageBtns[i] = base.transform.Find("PagingBtn_Right/" + (i + 1).ToString()).GetComponent<UIToggle>();
			UIEventListener.Get(this.pageBtns[i].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnCLickPageBtn);
		}
	}

	/// <summary>
	/// Changes only the enabled flag of the second toggle's component; its visibility is handled
	/// separately in UpdateApplyAllBtnColor.
	/// </summary>
	public void ControlBtnState(bool isShow)
	{
		this.pageBtns[1].enabled = isShow;
	}

	public void OnValueChangeSearch()
	{
		// Runs on every edit and writes the filtered text back into the search input, replacing
		// what the player typed.
		this.searchAllienceLab.value = Singleton<ToolHelper>.Instance.ShieldWordText(this.searchAllienceLab.value, true);
	}

	/// <summary>
	/// Empty input shows tip 5212, and a shielded word shows tip 90000130; in both cases the
	/// buttons stay as they were. Otherwise it marks search mode, sends the query and swaps the
	/// search button for the cancel button; results arrive later through UpdateAllienceList.
	/// </summary>
	public void OnClickSearch(GameObject go)
	{
		if (!string.IsNullOrEmpty(this.searchAllienceLab.value))
		{
			if (Singleton<ToolHelper>.Instance.HasShieldWordName(this.searchAllienceLab.value, true))
			{
				DebugUtil.Log("屏蔽字不通过");
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
				return;
			}
			this.isSerchOut = true;
			Singleton<MiracleAllienceData>.Instance.SendSearchAllienceMsg(this.searchAllienceLab.value);
		}
		else
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5212, new object[0]), true, false);
			return;
		}
		this.searchBtn.SetActive(false);
		this.cancleSearchBtn.SetActive(true);
	}

	/// <summary>
	/// Leaves search mode by redrawing the cached current page from MiracleAllienceData, then puts
	/// text 5212 back into the search input.
	/// </summary>
	public void OnClickCancleSearch(GameObject go)
	{
		this.isSerchOut = false;
		this.searchBtn.SetActive(true);
		this.cancleSearchBtn.SetActive(false);
		this.UpdateAllienceList(Singleton<MiracleAllienceData>.Instance.GetAllienceDataByCurPageIndex(), true);
		this.searchAllienceLab.value = Singleton<MiracleLanguageManager>.Instance.GetText(5212, new object[0]);
	}

	/// <summary>
	/// Shows the create form only for a GameObject named "2" (case-insensitive); null or any other
	/// name shows the list. CreateAllienceCostCrystal holds the currency type at [0] and the amount
	/// at [1]. For example, [2, 500] with 320 cyanite shows the type-2 icon and "500" in
	/// unEnoughColor.
	/// </summary>
	public void ControlAllienceCreateMenu(GameObject go)
	{
		bool showCreate = false;
		if (null != go && go.name.Equals("2", StringComparison.OrdinalIgnoreCase))
		{
			showCreate = true;
		}
		this.createAllienceObj.SetActive(showCreate);
		this.allienceListObj.SetActive(!showCreate);
		if (showCreate)
		{
			bool canAfford = false;
			// Any currency type other than 1 or 2 leaves canAfford false, so the cost is drawn in
			// unEnoughColor.
			if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[0] == 1L)
			{
				canAfford = ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket >= Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1]);
			}
			else if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[0] == 2L)
			{
				canAfford = ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite >= Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1]);
			}
			this.createCostIcoSpr.spriteName = Singleton<ToolHelper>.Instance.GetCostIconNameByCurrencyType((CurrencyType)Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[0]);
			this.createCostLab.color = (canAfford ? Color.white : Singleton<ToolHelper>.Instance.unEnoughColor);
			this.createCostLab.text = Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1].ToString();
		}
	}

	/// <summary>
	/// Strips symbols from the name input each time it changes.
	/// </summary>
	public void OnValueChange()
	{
		Singleton<ToolHelper>.Instance.DeleteSymbol(this.createNameInputLab);
	}

	public void OnClickSelectInput(GameObject go)
	{
	}

	/// <summary>
	/// Validates in order and stops at the first failure. Spaces are removed before the length
	/// check, so "a b" becomes "ab" and passes. Then come shield words, unlawful words, a name
	/// equal to surface text 302, and IsStringOutLimit, which returns without a tip here. The
	/// notice is checked for shield words only when it is not empty. Last is the cost branch, which
	/// either sends the create message or opens the exchange box.
	/// </summary>
	public void CreateStpe2(GameObject go)
	{
		this.createAllienceName = this.createNameInputLab.value;
		this.createAllienceName = this.createAllienceName.Replace(" ", "");
		if (this.createAllienceName.Length < 2)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5089, new object[0]), true, false);
			return;
		}
		if (!string.IsNullOrEmpty(this.createAllienceName))
		{
			if (Singleton<ToolHelper>.Instance.HasShieldWordName(this.createAllienceName, true))
			{
				DebugUtil.Log("屏蔽字不通过");
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
				return;
			}
			if (Singleton<ToolHelper>.Instance.HasUnlawfulWordName(this.createAllienceName))
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6099, new object[0]), true, false);
				return;
			}
		}
		if (this.createAllienceName.Equals(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(302, new object[0])))
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5679, new object[0]), true, false);
			return;
		}
		if (Singleton<ToolHelper>.Instance.IsStringOutLimit(this.createAllienceName))
		{
			return;
		}
		this.createAllienceNotice = this.createNoticeInputLab.value;
		this.createAllienceNotice = this.createAllienceNotice.Replace(" ", "");
		if (!string.IsNullOrEmpty(this.createAllienceNotice) && Singleton<ToolHelper>.Instance.HasShieldWordName(this.createAllienceNotice, true))
		{
			DebugUtil.Log("屏蔽字不通过");
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
			return;
		}
		if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[0] == 1L)
		{
			if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1] <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket))
			{
				DebugUtil.Log("确认创建 send msg");
				bool isAllStars = false;
				// A name made only of asterisks, for example "***" against new string('*', 3), is
				// rejected with the shield-word tip.
				string starMask = new string('*', this.createAllienceName.Length);
				if (starMask.Equals(this.createAllienceName, StringComparison.OrdinalIgnoreCase))
				{
					isAllStars = true;
				}
				if (isAllStars)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
					return;
				}
				Singleton<MiracleAllienceData>.Instance.SendCreateAllienceMsg(this.createAllienceName, this.createAllienceNotice);
			}
			else
			{
				// With too few tickets, the exchange box opens with arguments 0 and 3 and no
				// callback, so nothing is created afterwards.
				Singleton<MiracleShopData>.Instance.OpenExChangeBox(0, 3, null, null);
			}
		}
		else if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[0] == 2L)
		{
			if (Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1] <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite))
			{
				DebugUtil.Log("确认创建 send msg");
				bool isAllStars = false;
				string starMask = new string('*', this.createAllienceName.Length);
				if (starMask.Equals(this.createAllienceName, StringComparison.OrdinalIgnoreCase))
				{
					isAllStars = true;
				}
				if (isAllStars)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
				}
				else
				{
					Singleton<MiracleAllienceData>.Instance.SendCreateAllienceMsg(this.createAllienceName, this.createAllienceNotice);
				}
			}
			else
			{
				// The amount still missing, for example cost 500 minus 320 cyanite gives 180. The
				// exchange box receives it together with a callback that sends the create message
				// with the name and notice stored in the fields.
				int shortfall = (int)(Singleton<MiracleAllienceData>.Instance.CreateAllienceCostCrystal[1] - (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.cyanite));
				Singleton<MiracleShopData>.Instance.OpenExChangeBox(shortfall, 2, delegate
				{
					Singleton<MiracleAllienceData>.Instance.SendCreateAllienceMsg(this.createAllienceName, this.createAllienceNotice);
				}, null);
			}
		}
	}

	/// <summary>
	/// Does nothing unless an alliance is selected and its leader is not the online hero. After the
	/// private chat opens, it clears the highlight, the selection and MiracleAllienceData's data.
	/// </summary>
	public void OnClickOpenChat(GameObject go)
	{
		if (this.alliecenInfo != null && this.alliecenInfo.leaderId != Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID)
		{
			Singleton<MiracleAllienceData>.Instance.OpenPrivateChatInfo(this.alliecenInfo.leaderId);
			if (null != this.lastSelectSpr)
			{
				this.lastSelectSpr.SetActive(false);
				this.lastSelectSpr = null;
			}
			this.alliecenInfo = null;
			Singleton<MiracleAllienceData>.Instance.ClearData();
		}
	}

	/// <summary>
	/// Switches to the list page if it is hidden, then does all its work inside the asset-load
	/// callback; only cellCount is updated before that callback runs. Rows are reused by index. For
	/// example, with 10 pooled rows and 7 items, rows 0 to 6 are re-initialised and rows 7 to 9
	/// hidden; with 12 items, 10 rows are reused and 2 are instantiated.
	/// </summary>
	public void UpdateAllienceList(List<GuildSmpInfo> ItemData, bool reSetPos = true)
	{
		if (!this.allienceListObj.activeSelf)
		{
			this.ControlAllienceCreateMenu(null);
		}
		this.cellCount = ItemData.Count;
		MiracleResourceManager.Instance.LoadUIAssetBundle("UI_AllianceItem", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset)
		{
			this.alliencePrefab = (GameObject)asset;
			for (int i = 0; i < ItemData.Count; i++)
			{
				if (this.AllienceItemList.Count > i && !this.AllienceItemList[i].gameObject.activeInHierarchy)
				{
					this.AllienceItemList[i].gameObject.SetActive(true);
				}
				if (i < this.AllienceItemList.Count)
				{
					this.AllienceItemList[i].InitItem(ItemData[i], i);
				}
				else
				{
					GameObject itemObj = MiracleResourceManager.Instance.Instantiate(this.alliencePrefab, "UI_AllianceItem");
					// If the grid is gone, the new instance is destroyed and not added to the
					// pool.
					if (null == this.allienceListGrid)
					{
						UnityEngine.Object.Destroy(itemObj);
					}
					else
					{
						itemObj.transform.parent = this.allienceListGrid.transform;
						itemObj.transform.localScale = Vector3.one;
						MiracleUIAllienceItem componentNeed = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUIAllienceItem>(itemObj);
						componentNeed.InitItem(ItemData[i], i);
						this.AllienceItemList.Add(componentNeed);
					}
				}
			}
			int surplus = this.AllienceItemList.Count - ItemData.Count;
			if (surplus > 0)
			{
				for (int j = ItemData.Count; j < ItemData.Count + surplus; j++)
				{
					this.AllienceItemList[j].gameObject.SetActive(false);
				}
			}
			// With reSetPos false and exactly 50 items, the view jumps to the bottom using fixed
			// panel offsets. Every other case scrolls to the top and repositions the grid.
			if (!reSetPos && ItemData.Count == 50)
			{
				this.scrollBar.value = 1f;
				UIPanel listPanel = (this.allienceListGrid.transform.parent).GetComponent<UIPanel>();
				listPanel.transform.localPosition = new Vector3(-206f, 3446f, 0f);
				listPanel.clipOffset = new Vector2(0f, -3533f);
			}
			else
			{
				this.scrollBar.value = 0f;
				this.allienceListGrid.repositionNow = true;
				this.allienceListGrid.Reposition();
				this.allienceListGrid.transform.parent.GetComponent<UIScrollView>().ResetPosition();
			}
			int noResult;
			// An empty list shows the search tips label; any rows hide it.
			if (ItemData.Count == 0)
			{
				noResult = 1;
			}
			else
			{
				noResult = 0;
			}
			this.ControlSearchTips(noResult != 0);
			// Selecting a row triggers GetSelectAllienceItem through the row, which refreshes the
			// detail area. The bottom-jump case selects the last row and every other case selects
			// the first. If no row was ever pooled, the buttons are refreshed directly.
			if (this.AllienceItemList.Count > 0)
			{
				if (!reSetPos && ItemData.Count == 50)
				{
					this.AllienceItemList[ItemData.Count - 1].OnClickSelectThis(null);
				}
				else
				{
					this.AllienceItemList[0].OnClickSelectThis(null);
				}
			}
			else
			{
				this.UpdateApplyAllBtnColor();
			}
			this.ControlBtnState(Singleton<MiracleAllienceData>.Instance.allienceManager.m_Create.CloseAlliencePanel);
		});
	}

	/// <summary>
	/// Re-initialises only the pooled row whose AllienceData.uid equals guildInfo.id, passing index
	/// -1; it does nothing if that alliance is not shown.
	/// </summary>
	public void UpdateAllienceList(GuildSmpInfo guildInfo)
	{
		MiracleUIAllienceItem row = this.AllienceItemList.Find((MiracleUIAllienceItem item) => item.AllienceData.uid == guildInfo.id);
		if (null != row)
		{
			row.InitItem(guildInfo, -1);
		}
	}

	/// <summary>
	/// After the row's joined display is toggled, curState becomes 2 after an add and 3 after a
	/// removal, so the next Apply click cancels the request or sends a new one.
	/// </summary>
	public void UpdateJoinAllienceList(bool isAdd, ulong allienceID)
	{
		MiracleUIAllienceItem row = this.AllienceItemList.Find((MiracleUIAllienceItem target) => target.AllienceData.uid == allienceID);
		if (null != row)
		{
			row.OperateJoin(isAdd);
		}
		if (isAdd)
		{
			this.curState = 2;
		}
		else
		{
			this.curState = 3;
		}
		this.UpdateApplyAllBtnColor();
	}

	/// <summary>
	/// Expects the header to have a child with its own name, which in turn holds a same-named arrow
	/// child. The arrow is rotated 180 degrees about z when limit is true and reset to zero
	/// otherwise.
	/// </summary>
	public void GetSelectBtnTrans(GameObject target, bool limit)
	{
		if (null != this.lastSelectSortObj)
		{
			this.lastSelectSortObj.SetActive(false);
		}
		this.lastSelectSortObj = target.transform.Find(target.name).gameObject;
		if (!this.lastSelectSortObj.activeInHierarchy)
		{
			this.lastSelectSortObj.SetActive(true);
		}
		Transform arrow = this.lastSelectSortObj.transform.Find(this.lastSelectSortObj.name);
		arrow.localRotation = Quaternion.Euler((!limit) ? Vector3.zero : new Vector3(0f, 0f, 180f));
	}

	/// <summary>
	/// Clicks within 0.8 seconds of the last accepted one show tip 5510 and change nothing. An
	/// accepted click flips that header's flag, so the first click on a header sorts Descending and
	/// the next Ascending. The list request is sent even for an unrecognised header name.
	/// </summary>
	public void OnClickPowerOrLvLimit(GameObject go)
	{
		if (Time.realtimeSinceStartup - this.lastClickTime < 0.8f)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5510, new object[0]), true, false);
			return;
		}
		this.lastClickTime = Time.realtimeSinceStartup;
		Singleton<MiracleAllienceData>.Instance.IsChange = true;
		if (go.name.Equals("TitleNode7", StringComparison.OrdinalIgnoreCase))
		{
			this.isPowerHigh = !this.isPowerHigh;
			Singleton<MiracleAllienceData>.Instance.SetCurSortType(GuildSortType.GuildSortType_Power, (!this.isPowerHigh) ? MiracleAllienceData.GuildSortDir.Ascending : MiracleAllienceData.GuildSortDir.Descending);
			this.GetSelectBtnTrans(go, this.isPowerHigh);
		}
		else if (go.name.Equals("TitleNode8", StringComparison.OrdinalIgnoreCase))
		{
			this.isLimtHigh = !this.isLimtHigh;
			Singleton<MiracleAllienceData>.Instance.SetCurSortType(GuildSortType.GuildSortType_LimitLevel, (!this.isLimtHigh) ? MiracleAllienceData.GuildSortDir.Ascending : MiracleAllienceData.GuildSortDir.Descending);
			this.GetSelectBtnTrans(go, this.isLimtHigh);
		}
		else if (go.name.Equals("TitleNode5", StringComparison.OrdinalIgnoreCase))
		{
			this.isAllienceLv = !this.isAllienceLv;
			Singleton<MiracleAllienceData>.Instance.SetCurSortType(GuildSortType.GuildSortType_Level, (!this.isAllienceLv) ? MiracleAllienceData.GuildSortDir.Ascending : MiracleAllienceData.GuildSortDir.Descending);
			this.GetSelectBtnTrans(go, this.isAllienceLv);
		}
		Singleton<MiracleAllienceData>.Instance.SendAllienceListMsg();
	}

	/// <summary>
	/// With fewer than 8 rows, a panel y of -60 or below goes to the previous page, and 150 or
	/// above goes to the next page or bounces back on the last page. Longer lists turn the page
	/// only when the scroll bar sits at an end. At the top, y of -150 or below goes back unless the
	/// list is on page 1. At the bottom, the threshold is cellCount*55-390+100; for example 20 rows
	/// give 1100-390+100 = 810.
	/// </summary>
	public void OnDragFinish()
	{
		if (this.isSerchOut)
		{
			return;
		}
		if (this.cellCount < 8)
		{
			if (this.allienceListGrid.transform.parent.localPosition.y <= -60f)
			{
				DebugUtil.Log("OnDragFinish --");
				Singleton<MiracleAllienceData>.Instance.AddCurPageIndex(false);
			}
			else if (this.allienceListGrid.transform.parent.localPosition.y >= 150f)
			{
				DebugUtil.Log("OnDragFinish ++");
				if (Singleton<MiracleAllienceData>.Instance.CurPageIndex == Singleton<MiracleAllienceData>.Instance.MaxPageIndex)
				{
					this.ResetPos();
				}
				else
				{
					Singleton<MiracleAllienceData>.Instance.AddCurPageIndex(true);
				}
			}
		}
		else if (this.scrollBar.value <= 0f)
		{
			if (this.allienceListGrid.transform.parent.localPosition.y <= -150f)
			{
				if (Singleton<MiracleAllienceData>.Instance.CurPageIndex == 1)
				{
					return;
				}
				DebugUtil.Log("OnDragFinish --");
				Singleton<MiracleAllienceData>.Instance.AddCurPageIndex(false);
			}
		}
		else if (this.scrollBar.value >= 1f && this.allienceListGrid.transform.parent.localPosition.y >= (float)this.cellCount * 55f - 390f + 100f)
		{
			DebugUtil.Log("OnDragFinish ++");
			if (Singleton<MiracleAllienceData>.Instance.CurPageIndex == Singleton<MiracleAllienceData>.Instance.MaxPageIndex)
			{
				this.ResetPos();
			}
			else
			{
				Singleton<MiracleAllienceData>.Instance.AddCurPageIndex(true);
			}
		}
	}

	/// <summary>
	/// Tweens the scroll bar from its current value to 1 over 0.3 seconds. iTween calls
	/// UpdateScrollBarValue by name, so renaming that method stops the animation.
	/// </summary>
	public void ResetPos()
	{
		iTween.ValueTo(base.gameObject, iTween.Hash(new object[]
		{
			"from",
			this.scrollBar.value,
			"to",
			1f,
			"onupdate",
			"UpdateScrollBarValue",
			"time",
			0.3f
		}));
	}

	public void UpdateScrollBarValue(float value)
	{
		this.scrollBar.value = value;
	}

	public void ControlSearchTips(bool enabel)
	{
		this.searchErrorTipsLab.gameObject.SetActive(enabel);
	}

	/// <summary>
	/// When the hero has no alliance, Apply or Have-Applied is shown according to IsRequestJoinByID
	/// for the selection, and Apply All and the second page toggle are shown. When the hero has an
	/// alliance, all apply buttons and the second toggle are hidden. Labels are decoded from byte
	/// fields with ConvertByteToString, or blanked if nothing is selected.
	/// </summary>
	public void UpdateApplyAllBtnColor()
	{
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			if (this.alliecenInfo != null)
			{
				bool hasRequested = Singleton<MiracleAllienceData>.Instance.IsRequestJoinByID(this.alliecenInfo.uid);
				this.applyBtn.gameObject.SetActive(!hasRequested);
				this.haveApplyBtn.SetActive(hasRequested);
				this.allience_NoticeLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.declaration);
				this.allience_OwnerLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.leaderName);
				this.allience_NameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.name);
			}
			else
			{
				this.applyBtn.gameObject.SetActive(false);
				this.haveApplyBtn.SetActive(false);
				this.allience_NoticeLab.text = string.Empty;
				this.allience_OwnerLab.text = string.Empty;
				this.allience_NameLab.text = string.Empty;
			}
			this.applyAllBtn.gameObject.SetActive(true);
			this.pageBtns[1].gameObject.SetActive(true);
		}
		else
		{
			if (this.alliecenInfo != null)
			{
				this.allience_NoticeLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.declaration);
				this.allience_OwnerLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.leaderName);
				this.allience_NameLab.text = Singleton<ToolHelper>.Instance.ConvertByteToString(this.alliecenInfo.name);
			}
			else
			{
				this.allience_NoticeLab.text = string.Empty;
				this.allience_OwnerLab.text = string.Empty;
				this.allience_NameLab.text = string.Empty;
			}
			this.applyBtn.gameObject.SetActive(false);
			this.haveApplyBtn.SetActive(false);
			this.applyAllBtn.gameObject.SetActive(false);
			this.pageBtns[1].gameObject.SetActive(false);
		}
		this.chatBtn.SetActive(null != this.alliecenInfo);
		// Ends every refresh by switching the first page toggle on.
		this.pageBtns[0].Set(true, true);
	}

	/// <summary>
	/// Only heroes without an alliance get the confirm box with text 5912; confirming calls
	/// ConfirmApply.
	/// </summary>
	public void OnClickApplyAll(GameObject go)
	{
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			DebugUtil.Log("一键加入 === ");
			MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIMessageBox, Vector3.zero, delegate(MiracleConfirmBox box)
			{
				string confirmText = Singleton<MiracleLanguageManager>.Instance.GetText(5912, new object[0]);
				box.ShowBox(confirmText, new Action(this.ConfirmApply), null, false, null, false, 0f, "", "", "", NGUIText.Alignment.Center, true, 0f, false);
			});
		}
	}

	public void ConfirmApply()
	{
		// Sends a join message with id 0 instead of a selected alliance's uid.
		Singleton<MiracleAllienceData>.Instance.SendJoinAllienceMsg(0uL);
	}

	/// <summary>
	/// Ignored when the hero already has an alliance, and dropped within 0.5 seconds of
	/// m_LastClickTime. Cases 1 and 3 refuse a full alliance, judged by member count against the
	/// maximum for its level. Case 3 also refuses when 5 or more requests are pending or when the
	/// alliance's limitLevel is above the hero's level.
	/// </summary>
	public void OnClickApply(GameObject go)
	{
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			DebugUtil.Log("申请加入 === ");
			if (Time.realtimeSinceStartup - this.m_LastClickTime < 0.5f)
			{
				this.m_LastClickTime = Time.realtimeSinceStartup;
				return;
			}
			DebugUtil.Log("1可直接加入 2取消   3申请 " + this.curState);
			switch (this.curState)
			{
			case 1:
				if (this.alliecenInfo.memCount >= Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalUnMormalMemberCount(this.alliecenInfo.level))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003314, new object[0]), true, false);
				}
				else
				{
					Singleton<MiracleAllienceData>.Instance.SendJoinAllienceMsg(this.alliecenInfo.uid);
				}
				break;
			case 2:
				Singleton<MiracleAllienceData>.Instance.SendCancelRequestJoinMsg(this.alliecenInfo.uid);
				break;
			case 3:
				if (this.alliecenInfo.memCount >= Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalUnMormalMemberCount(this.alliecenInfo.level))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003314, new object[0]), true, false);
				}
				else if (Singleton<MiracleAllienceData>.Instance.RequestJoinAllienceData.Count >= 5)
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003313, new object[0]), true, false);
				}
				else if (this.alliecenInfo.limitLevel > (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.level))
				{
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5046, new object[0]), true, false);
				}
				else
				{
					// If the last alliance leave was not today, tip 5047 is shown, but the join
					// message below is still sent.
					if (!Singleton<MiracleTime>.Instance.IsSameDay(Singleton<MiracleAllienceData>.Instance.lastLeaveAllienceTime))
					{
						MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5047, new object[0]), true, false);
					}
					Singleton<MiracleAllienceData>.Instance.SendJoinAllienceMsg(this.alliecenInfo.uid);
				}
				break;
			}
		}
	}

	/// <summary>
	/// int.Parse throws if a toggle's name is not numeric. "1" turns on the first toggle and any
	/// other number turns on the second, and the same object then chooses the page in
	/// ControlAllienceCreateMenu.
	/// </summary>
	public void OnCLickPageBtn(GameObject go)
	{
		if (int.Parse(go.name) == 1)
		{
			this.pageBtns[0].Set(true, true);
		}
		else
		{
			this.pageBtns[1].Set(true, true);
		}
		this.ControlAllienceCreateMenu(go);
	}

	/// <summary>
	/// Clears search mode and the selection, then closes the panel. A hero in an alliance is sent
	/// back to the info panel, or to the member panel when Member2AllienceLlist is set. Shared
	/// alliance data is cleared last.
	/// </summary>
	public void OnClickClose(GameObject go)
	{
		this.isSerchOut = false;
		if (null != this.lastSelectSpr)
		{
			this.lastSelectSpr.SetActive(false);
			this.lastSelectSpr = null;
		}
		this.alliecenInfo = null;
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIAlliance);
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
		{
			if (!Singleton<MiracleAllienceData>.Instance.Member2AllienceLlist)
			{
				Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(null);
			}
			else
			{
				this.CloseAlliencePanel = true;
				Singleton<MiracleAllienceData>.Instance.OpenAllienceMember(null);
			}
		}
		Singleton<MiracleAllienceData>.Instance.ClearData();
	}

	/// <summary>
	/// Records a row's selection. The previous highlight is hidden unless it is the same object,
	/// and the row's state and alliance are stored before the buttons and labels are redrawn.
	/// </summary>
	public void GetSelectAllienceItem(GameObject spr, int state, GuildSmpInfo alliecen)
	{
		if (null != this.lastSelectSpr && this.lastSelectSpr != spr)
		{
			this.lastSelectSpr.SetActive(false);
		}
		this.curState = state;
		this.lastSelectSpr = spr;
		this.alliecenInfo = alliecen;
		this.UpdateApplyAllBtnColor();
	}
}
