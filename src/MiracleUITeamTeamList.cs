/*
 * Runs a team-finder panel with three parts: a left column of target categories built from config
 * tables, a recycled list of teams for the chosen target, and a nearby-teams/nearby-players view
 * whose refresh button is locked during a countdown. Awake resolves child references by path once,
 * and Start wires the click handlers. OnEnable resets the selection, registers the server-response
 * events that OnDisable removes again, and rebuilds the list. Clicking a header or item sends a
 * target-team request. The reply event stores the target on uiTeam, and RefershTeamDetailList
 * filters the shared team cache into _teamDetailTeamsList. ResetTeamList lets a filler delegate
 * repopulate that list and then re-drives the UIWrapContent, which binds visible rows by index
 * through OnUpdataItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MiracleUITeamTeamList : MonoBehaviour
{
	/// <summary>
	/// Guard that InitComponent sets on its first run, so the path lookups and list fills happen
	/// only once even if InitComponent is called again after Awake.
	/// </summary>
	public bool isInit;

	/// <summary>
	/// activeId of the last clicked category header, or -1 after OnEnable. OnClickBtnTeamType
	/// compares it with uiTeam.nearTeamId to choose the nearby-teams branch.
	/// </summary>
	public int targetType;

	/// <summary>
	/// Instance id of the selected category item, or -1. OnEnable clears it only when isReset is
	/// set, and invite responses pass it back to RefershTeamList.
	/// </summary>
	public int targetId;

	/// <summary>
	/// RefershTeamList sets this just before it clicks the default header, so that one click plays
	/// the header's expand tween forward. The first header click always clears it.
	/// </summary>
	public bool isfirstOpen;

	/// <summary>
	/// Copied from the clicked item. Only the per-category entry created with the fixed all-teams
	/// label has it set to true.
	/// </summary>
	public bool allTeam = false;

	public MiracleUITeam uiTeam;

	public UIWrapContent grid_TeamList;

	public GameObject label_tips;

	public UITable table_teamType;

	public UIPanel uiPanel_TeamList;

	public UIScrollView uiScroll_TeamList;

	public UIScrollView scrollView_TypeList;

	public GameObject sprite_UI_Match;

	/// <summary>
	/// Header "Item" object whose UI_Bright child is lit. Selecting another header switches the old
	/// one off and collapses its tween.
	/// </summary>
	public GameObject lastClickTeamType;

	/// <summary>
	/// Last highlighted sub-item. Its child named "GameObject" is the highlight, which is switched
	/// off when another item, or null, is selected.
	/// </summary>
	public GameObject lastClickTeamTypeItem;

	/// <summary>
	/// Template for a category header. InitComponent hides it and moves it out from under the Table
	/// so that NGUITools.DestroyChildren on the table does not destroy it during a rebuild.
	/// </summary>
	public GameObject prefab_btn_Left;

	public GameObject prefab_btn_LeftItem;

	public GameObject Team_List_Btn_Create;

	public GameObject Team_List_Btn_Match;

	public GameObject Team_List_UI_Match;

	public GameObject Team_List_Btn_Ext;

	public MiracleUITeamTargetTypeInfo teamTargetTypeInfoButton;

	/// <summary>
	/// Used as a set of header arrow sprites that are currently rotated open. Values are always
	/// null, because entries are only added with Add(arrow, null).
	/// </summary>
	public Dictionary<GameObject, GameObject> openTypeDic = new Dictionary<GameObject, GameObject>();

	/// <summary>
	/// Maps each header "Item" object to its sub-item components in build order. In ordinary
	/// categories the all-teams entry is at index 0, which OnClickBtnTeamType relies on when it
	/// auto-clicks the first item.
	/// </summary>
	public Dictionary<GameObject, List<MiracleUITeamTargetInfo>> teamTypeDicItemObj = new Dictionary<GameObject, List<MiracleUITeamTargetInfo>>();

	/// <summary>
	/// Rest rotation that an arrow is tweened back to when its category closes. unSelectBtnAnglue
	/// (-180 on z) is the rotation used for an open arrow.
	/// </summary>
	public Vector3 selectBtnAnglue = new Vector3(0f, 0f, 0f);

	public Vector3 unSelectBtnAnglue = new Vector3(0f, 0f, -180f);

	/// <summary>
	/// One list-item component per pooled child of grid_TeamList, collected once in InitComponent.
	/// OnUpdataItem rebinds these pooled objects rather than creating new rows.
	/// </summary>
	public List<MiracleUITeamListItem> UITeamItemList = new List<MiracleUITeamListItem>();

	public GameObject Select_Team_Btn;

	public UILabel Select_Team_Lab;

	public GameObject Team_Match;

	public MiracleUITeamMatchSelect UITeamMatchSelect;

	public GameObject Team_Match_Close;

	public GameObject NearTeamBtn;

	public BoxCollider NearTeamBox;

	public GameObject NearTeamBright;

	public GameObject NearRoleBtn;

	public BoxCollider NearRoleBox;

	public GameObject NearRoleBright;

	public UIWrapContent Grid_Player;

	public UISprite Btn_Refresh;

	public BoxCollider RefreshCollider;

	public UILabel RefreshLab;

	/// <summary>
	/// Teams currently shown in the team list. Only ResetTeamList's filler delegates refill it, and
	/// a row's data index in the wrap content is its index here.
	/// </summary>
	private List<MiracleTeam> _teamDetailTeamsList = new List<MiracleTeam>();

	public UILabel NearTeamTipsLab;

	public GameObject Btn_AllInviteBtn;

	public UILabel AllInviteBtnLab;

	/// <summary>
	/// teamId to applied flag for the shown teams. Every ResetTeamList resets all entries to false,
	/// and the all-invite button in nearby-team mode sets them all to true.
	/// </summary>
	public Dictionary<uint, bool> TeamApplyStateDic = new Dictionary<uint, bool>();

	/// <summary>
	/// True while the refresh button is locked and Update shows the remaining cooldown on it.
	/// </summary>
	private bool _isClickRefreshBtn;

	/// <summary>
	/// Id of the last TeamTargetInfo actually requested. ReqTargetTeam lets a request through
	/// during the cooldown only when the new target's id differs from this one. OnEnable resets it
	/// to -1.
	/// </summary>
	public int lastTaretTeamID;

	/// <summary>
	/// Activity to preselect when the category column is built. 0 selects the nearby/all-teams
	/// default, a positive value selects the level bracket with that activeId, and a header click
	/// that finds a match sets it to -1.
	/// </summary>
	public int activeId;

	/// <summary>
	/// Two entries per Grid_Player row, left then right. Entry 2*row and entry 2*row+1 therefore
	/// line up with the same indexes in NearPlayerInfo.
	/// </summary>
	public List<MiracleUITeamNearPlayer> UINearPlayerItemList = new List<MiracleUITeamNearPlayer>();

	/// <summary>
	/// When true, OnEnable also clears targetId; otherwise the previous item selection survives
	/// reopening the panel.
	/// </summary>
	public bool isReset;

	/// <summary>
	/// The setter does nothing when the value is unchanged. Setting it to true greys the label and
	/// atlas and disables the collider so the button cannot be clicked again during the countdown.
	/// Setting it to false restores all three.
	/// </summary>
	public bool IsClickRefreshBtn
	{
		get
		{
			return this._isClickRefreshBtn;
		}
		set
		{
			if (this._isClickRefreshBtn == value)
			{
				return;
			}
			this._isClickRefreshBtn = value;
			if (this._isClickRefreshBtn)
			{
				Singleton<ToolHelper>.Instance.SetButtonLabelColor_Gray(this.RefreshLab);
				this.Btn_Refresh.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasGray(this.Btn_Refresh.atlas);
				this.RefreshCollider.enabled = false;
			}
			else
			{
				Singleton<ToolHelper>.Instance.SetButtonLabelColor_Normal(this.RefreshLab);
				// Update overwrote the label with a countdown number, so the static caption has to
				// be put back when the lock ends.
				this.RefreshLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x65, new object[0]);
				this.Btn_Refresh.atlas = Singleton<ToolHelper>.Instance.ReplaceAtlasNormal(this.Btn_Refresh.atlas);
				this.RefreshCollider.enabled = true;
			}
		}
	}

	/// <summary>
	/// Resolving the references here, before Start, means the click wiring and OnEnable find them
	/// already set.
	/// </summary>
	private void Awake()
	{
		this.InitComponent();
	}

	/// <summary>
	/// Finds child objects by fixed hierarchy paths. A missing path throws a NullReferenceException
	/// on .gameObject or GetComponent, so the prefab layout must match these strings.
	/// </summary>
	public void InitComponent()
	{
		if (this.isInit)
		{
			return;
		}
		this.isInit = true;
		Transform transform = base.transform;
		this.Team_List_UI_Match = transform.Find("UI_Match").gameObject;
		this.Team_List_Btn_Match = transform.Find("TeamPlatform/Btn_Match").gameObject;
		this.Team_List_Btn_Create = transform.Find("Btn_Create").gameObject;
		this.Btn_Refresh = transform.FindChild("Btn_Refresh").GetComponent<UISprite>();
		this.RefreshCollider = this.Btn_Refresh.GetComponent<BoxCollider>();
		this.RefreshLab = transform.FindChild("Btn_Refresh/Label").GetComponent<UILabel>();
		this.Team_List_Btn_Ext = transform.Find("Btn_Ext").gameObject;
		this.sprite_UI_Match = transform.Find("UI_Match/Sprite").gameObject;
		this.grid_TeamList = transform.Find("List/Panel/Grid").gameObject.GetComponent<UIWrapContent>();
		// Each pooled grid child must contain a "UITeamList" object. The components are appended
		// in child order, which is the order the null-skipping loops elsewhere walk.
		for (int i = 0; i < this.grid_TeamList.transform.childCount; i++)
		{
			Transform child = this.grid_TeamList.transform.GetChild(i);
			MiracleUITeamListItem teamItem = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamListItem>(child.FindChild("UITeamList").gameObject);
			this.UITeamItemList.Add(teamItem);
		}
		this.uiPanel_TeamList = transform.Find("List/Panel").gameObject.GetComponent<UIPanel>();
		this.uiScroll_TeamList = this.uiPanel_TeamList.gameObject.GetComponent<UIScrollView>();
		this.table_teamType = transform.Find("PagingBtn/GameObject/SubPanel/Table").GetComponent<UITable>();
		this.scrollView_TypeList = transform.Find("PagingBtn/GameObject/SubPanel").GetComponent<UIScrollView>();
		this.prefab_btn_Left = transform.FindChild("PagingBtn/GameObject/SubPanel/Table/Btn_UITeamType").gameObject;
		this.prefab_btn_LeftItem = transform.FindChild("PagingBtn/GameObject/SubPanel/Table/Btn_UITeamTypeItem").gameObject;
		// Both templates are hidden and reparented to this transform, so they stay available for
		// NGUITools.AddChild after the table is cleared.
		this.prefab_btn_Left.SetActive(false);
		this.prefab_btn_LeftItem.SetActive(false);
		this.prefab_btn_Left.transform.parent = transform;
		this.prefab_btn_LeftItem.transform.parent = transform;
		this.label_tips = base.transform.Find("TeamPlatform/Label_tips").gameObject;
		// Stops the category column from scrolling when all headers fit inside the panel.
		this.scrollView_TypeList.disableDragIfFits = true;
		this.Team_List_UI_Match.gameObject.SetActive(false);
		this.Select_Team_Btn = transform.FindChild("TeamPlatform/Aims_Search/AimBG/Btn").gameObject;
		this.Select_Team_Lab = transform.FindChild("TeamPlatform/Aims_Search/AimBG/Label01").GetComponent<UILabel>();
		this.Team_Match = transform.FindChild("TeamPlatform/Team_Match").gameObject;
		this.UITeamMatchSelect = Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamMatchSelect>(this.Team_Match);
		// Passes on whatever uiTeam holds at Awake time. The field must therefore already be
		// assigned before this component wakes.
		this.UITeamMatchSelect.uiTeam = this.uiTeam;
		this.Team_Match_Close = transform.FindChild("TeamPlatform/Team_Match/BG/Btn_Close").gameObject;
		this.NearTeamBtn = transform.FindChild("NearbyTeam/PagingBtn_NearbyTeam/1").gameObject;
		this.NearTeamBox = this.NearTeamBtn.GetComponent<BoxCollider>();
		this.NearTeamBright = transform.FindChild("NearbyTeam/PagingBtn_NearbyTeam/1/BtnNum02_Bright").gameObject;
		this.NearRoleBtn = transform.FindChild("NearbyTeam/PagingBtn_NearbyTeam/2").gameObject;
		this.NearRoleBox = this.NearRoleBtn.GetComponent<BoxCollider>();
		this.NearRoleBright = transform.FindChild("NearbyTeam/PagingBtn_NearbyTeam/2/BtnNum01_Bright").gameObject;
		this.NearTeamTipsLab = transform.FindChild("NearbyTeam/Label").GetComponent<UILabel>();
		this.Grid_Player = transform.FindChild("List/Panel/Grid_Player").gameObject.GetComponent<UIWrapContent>();
		// Each player row has a left and a right slot. Both are added per row, which gives the
		// 2*row / 2*row+1 layout that OnUpdataNearPlayerItem indexes into.
		for (int j = 0; j < this.Grid_Player.transform.childCount; j++)
		{
			Transform leftSlot = this.Grid_Player.transform.GetChild(j).FindChild("PlayerLeftItem/UIPlayerList");
			this.UINearPlayerItemList.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamNearPlayer>(leftSlot.gameObject));
			Transform rightSlot = this.Grid_Player.transform.GetChild(j).FindChild("PlayerRightItem/UIPlayerList");
			this.UINearPlayerItemList.Add(Singleton<ToolHelper>.Instance.GetComponentNeed<MiracleUITeamNearPlayer>(rightSlot.gameObject));
		}
		this.Btn_AllInviteBtn = transform.FindChild("NearbyTeam/Btn_AllInviteBtn").gameObject;
		this.AllInviteBtnLab = this.Btn_AllInviteBtn.transform.FindChild("Label").GetComponent<UILabel>();
	}

	/// <summary>
	/// Updates the match label without the searching popup.
	/// </summary>
	private void OnMoveOut()
	{
		this.RefershMatchLabel(false);
	}

	/// <summary>
	/// Handlers are attached here rather than in InitComponent, and rely on Awake having already
	/// filled every referenced field.
	/// </summary>
	private void Start()
	{
		UIEventListener.Get(this.Team_List_Btn_Create).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Create);
		UIEventListener.Get(this.Team_List_Btn_Match).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Match);
		UIEventListener.Get(this.Team_List_UI_Match).onClick = new UIEventListener.VoidDelegate(this.OnClickTeam_List_UI_Match);
		UIEventListener.Get(this.Team_List_Btn_Ext).onClick = new UIEventListener.VoidDelegate(this.OnClickBtn_Ext);
		UIEventListener.Get(this.Select_Team_Btn).onClick = new UIEventListener.VoidDelegate(this.Select_Team_Btn_Event);
		UIEventListener.Get(this.Team_Match_Close).onClick = new UIEventListener.VoidDelegate(this.Team_Match_Close_Event);
		UIEventListener.Get(this.Btn_Refresh.gameObject).onClick = new UIEventListener.VoidDelegate(this.Btn_Refresh_Event);
		UIEventListener.Get(this.NearTeamBtn).onClick = new UIEventListener.VoidDelegate(this.NearTeamBtn_Event);
		UIEventListener.Get(this.NearRoleBtn).onClick = new UIEventListener.VoidDelegate(this.NearRoleBtn_Event);
		UIEventListener.Get(this.Btn_AllInviteBtn).onClick = new UIEventListener.VoidDelegate(this.Btn_AllInviteBtn_Event);
	}

	/// <summary>
	/// Sends an empty create-team request and changes no local state. The UI updates only through
	/// the events and RefreshUI calls that follow.
	/// </summary>
	public void OnClickBtn_Create(GameObject go)
	{
		Proto.CmdTeamCreateTeamReq cmdTeamCreateTeamReq = new Proto.CmdTeamCreateTeamReq();
		byte[] data = Message<TeamCreateMessage>.Instance.GetData<Proto.CmdTeamCreateTeamReq>(cmdTeamCreateTeamReq);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// Rejected with a tip while the player already has a team. Otherwise the button's collider is
	/// disabled for one second through SetButtonState. The click then toggles searching: a cancel
	/// request if a search is running, or the match-selection panel if not.
	/// </summary>
	public void OnClickBtn_Match(GameObject go)
	{
		if (Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x1663, new object[0]), true, false);
			return;
		}
		this.SetButtonState(go, true);
		if (Singleton<MiracleTeamMessage>.Instance.IsSearchTeam)
		{
			this.SendCmdTeamCancelSearchReq();
		}
		else
		{
			this.Team_Match.SetActive(true);
		}
	}

	public void SendCmdTeamCancelSearchReq()
	{
		Proto.CmdTeamCancelSearchReq cmdTeamCancelSearchReq = new Proto.CmdTeamCancelSearchReq();
		byte[] data = Message<TeamCancelSearchReqMessage>.Instance.GetData<Proto.CmdTeamCancelSearchReq>(cmdTeamCancelSearchReq);
		Net.NetClient.Instance.SendData(data, true);
	}

	/// <summary>
	/// The label text depends on whether a search is running. The popup appears only when searching
	/// and isPopupTips is true: the start/cancel server responses pass true, while OnEnable and
	/// OnMoveOut pass false.
	/// </summary>
	public void RefershMatchLabel(bool isPopupTips = true)
	{
		UILabel matchLabel = this.Team_List_Btn_Match.transform.FindChild("Label").GetComponent<UILabel>();
		int id = (!Singleton<MiracleTeamMessage>.Instance.IsSearchTeam) ? 0x159D : 0x159B;
		matchLabel.text = Singleton<MiracleLanguageManager>.Instance.GetText(id, new object[0]);
		if (Singleton<MiracleTeamMessage>.Instance.IsSearchTeam && isPopupTips)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x1457, new object[0]), true, false);
		}
	}

	public void OnClickTeam_List_UI_Match(GameObject go)
	{
		this.sprite_UI_Match.SetActive(!this.sprite_UI_Match.activeSelf);
	}

	/// <summary>
	/// IsMatch is cleared even when the player has no team, and the method returns early in that
	/// case. With a team, a confirm box opens: confirm sends the exit request and cancel hides the
	/// box. InviteTeamMemberCD is passed as a float argument.
	/// </summary>
	public void OnClickBtn_Ext(GameObject go)
	{
		Singleton<MiracleTeamMessage>.Instance.IsMatch = false;
		if (!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam)
		{
			return;
		}
		MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.UIPromptBox, Vector3.zero, delegate(MiracleConfirmBox box)
		{
			box.ShowBox(Singleton<MiracleLanguageManager>.Instance.GetText(0x15B9, new object[0]), delegate
			{
				Singleton<MiracleTeamMessage>.Instance.ExitTeamReq();
			}, delegate
			{
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPromptBox);
			}, false, null, true, (float)Singleton<MiracleTeamMessage>.Instance.InviteTeamMemberCD, string.Empty, string.Empty, string.Empty, NGUIText.Alignment.Center, true, 0f, false);
			box.RegisterMiracleTeamChangeEvt();
		});
	}

	public void SetScrollViewDragNeedCount(int count)
	{
	}

	/// <summary>
	/// Expired applications are dropped first, and the selection markers are reset, before the list
	/// is rebuilt. The event handlers registered here are removed in OnDisable, so responses
	/// arriving while the panel is hidden are ignored.
	/// </summary>
	private void OnEnable()
	{
		this.CheckApplyTeam();
		if (this.isReset)
		{
			this.targetId = -1;
		}
		this.targetType = -1;
		this.lastTaretTeamID = -1;
		this.Team_List_Btn_Match.GetComponent<BoxCollider>().enabled = true;
		this.RefershTeamDetailList();
		this.RefershMatchLabel(false);
		MiracleEventCenter.Instance.Register<MiracleCmdTeamCancelSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamCancelSearchResEvt>(this.OnCmdTeamCancelSearchResEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdTeamStartSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamStartSearchResEvt>(this.OnCmdTeamStartSearchResEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdTeamDetailTeamsResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamDetailTeamsResEvt>(this.OnCmdTeamDetailTeamsResEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdTeamRefreshNearTeamResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamRefreshNearTeamResEvt>(this.OnCmdTeamRefreshNearTeamResEvt));
		MiracleEventCenter.Instance.Register<MiracleCmdTeamResponseInviteToTeamEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamResponseInviteToTeamEvt>(this.OnCmdTeamResponseInviteToTeamEvt));
		MiracleEventCenter.Instance.Register<NearTeamMessageEvt>(new MiracleEventCenter.EventHandler<NearTeamMessageEvt>(this.RefreshNearPlayerByList));
		this.RefershTipLabel();
		this.RefreshUI();
	}

	/// <summary>
	/// Exactly one of Create and Exit is visible, chosen by IsHaveTeam.
	/// </summary>
	public void RefreshUI()
	{
		this.Team_List_Btn_Create.SetActive(!Singleton<MiracleTeamMessage>.Instance.IsHaveTeam);
		this.Team_List_Btn_Ext.SetActive(Singleton<MiracleTeamMessage>.Instance.IsHaveTeam);
	}

	private void OnDisable()
	{
		MiracleEventCenter.Instance.Unregister<MiracleCmdTeamCancelSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamCancelSearchResEvt>(this.OnCmdTeamCancelSearchResEvt));
		MiracleEventCenter.Instance.Unregister<MiracleCmdTeamStartSearchResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamStartSearchResEvt>(this.OnCmdTeamStartSearchResEvt));
		MiracleEventCenter.Instance.Unregister<MiracleCmdTeamDetailTeamsResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamDetailTeamsResEvt>(this.OnCmdTeamDetailTeamsResEvt));
		MiracleEventCenter.Instance.Unregister<MiracleCmdTeamRefreshNearTeamResEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamRefreshNearTeamResEvt>(this.OnCmdTeamRefreshNearTeamResEvt));
		MiracleEventCenter.Instance.Unregister<MiracleCmdTeamResponseInviteToTeamEvt>(new MiracleEventCenter.EventHandler<MiracleCmdTeamResponseInviteToTeamEvt>(this.OnCmdTeamResponseInviteToTeamEvt));
		MiracleEventCenter.Instance.Unregister<NearTeamMessageEvt>(new MiracleEventCenter.EventHandler<NearTeamMessageEvt>(this.RefreshNearPlayerByList));
	}

	private void OnCmdTeamResponseInviteToTeamEvt(object sender, MiracleCmdTeamResponseInviteToTeamEvt evt)
	{
		this.RefershTeamList(this.targetId);
	}

	private void OnCmdTeamStartSearchResEvt(object sender, MiracleCmdTeamStartSearchResEvt evt)
	{
		this.RefershMatchLabel(true);
	}

	private void OnCmdTeamCancelSearchResEvt(object sender, MiracleCmdTeamCancelSearchResEvt evt)
	{
		this.RefershMatchLabel(true);
	}

	/// <summary>
	/// Stores the reply's target and all-teams flag on uiTeam. If targetId is a known instance id,
	/// the matching TeamTargetInfo is found through that instance's activeId. Otherwise targetId is
	/// used as the target-info id itself. If the instance exists but no target info matches,
	/// teamTargetInfoId keeps its previous value.
	/// </summary>
	private void OnCmdTeamDetailTeamsResEvt(object sender, MiracleCmdTeamDetailTeamsResEvt evt)
	{
		this.uiTeam.targetId = evt.targetId;
		this.uiTeam.activeAll = evt.op;
		Dictionary<int, TeamInstanceInfo> infoDic = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
		TeamInstanceInfo teamInstanceInfo;
		if (infoDic.TryGetValue(this.uiTeam.targetId, out teamInstanceInfo))
		{
			TeamTargetInfo teamTargetInfoByActiveId = Singleton<MiracleTeamMessage>.Instance.GetTeamTargetInfoByActiveId(teamInstanceInfo.activeId);
			if (teamTargetInfoByActiveId != null)
			{
				this.uiTeam.teamTargetInfoId = teamTargetInfoByActiveId.id;
			}
		}
		else
		{
			this.uiTeam.teamTargetInfoId = this.uiTeam.targetId;
		}
		this.RefershTeamDetailList();
	}

	/// <summary>
	/// Clears the applied marks on the pooled rows, then rebuilds the list from NearTeamInfo. Teams
	/// for which FilterNearTeam returns true are left out. When nothing remains, the nearby tips
	/// label is shown with its empty-list text.
	/// </summary>
	private void OnCmdTeamRefreshNearTeamResEvt(object sender, MiracleCmdTeamRefreshNearTeamResEvt evt)
	{
		for (int i = 0; i < this.UITeamItemList.Count; i++)
		{
			MiracleUITeamListItem miracleUITeamListItem = this.UITeamItemList[i];
			// Unity's overloaded == also treats destroyed objects as null. Pooled rows removed by
			// DestroyChildren are therefore skipped here.
			if (!(miracleUITeamListItem == null))
			{
				miracleUITeamListItem.UpdateApplysState(false);
			}
		}
		this.ResetTeamList(delegate
		{
			for (int i = 0; i < Singleton<MiracleTeamMessage>.Instance.NearTeamInfo.Count; i++)
			{
				MiracleTeam miracleTeam = Singleton<MiracleTeamMessage>.Instance.NearTeamInfo[i];
				if (!Singleton<MiracleTeamMessage>.Instance.FilterNearTeam(miracleTeam))
				{
					this._teamDetailTeamsList.Add(miracleTeam);
				}
			}
			if (this._teamDetailTeamsList.Count == 0)
			{
				this.NearTeamTipsLab.gameObject.SetActive(true);
				this.NearTeamTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x1633, new object[0]);
			}
			else
			{
				this.NearTeamTipsLab.gameObject.SetActive(false);
			}
		});
	}

	/// <summary>
	/// Values in applyTeamDic are compared with server time as expiry times. For example, an entry
	/// with value 100 is removed when CurServerTime is 120. The keys are collected first because
	/// removing from a Dictionary while enumerating it throws InvalidOperationException.
	/// </summary>
	public void CheckApplyTeam()
	{
		if (Singleton<MiracleTeamMessage>.Instance.applyTeamDic.Count <= 0)
		{
			return;
		}
		List<uint> expiredKeys = new List<uint>();
		foreach (KeyValuePair<uint, uint> keyValuePair in Singleton<MiracleTeamMessage>.Instance.applyTeamDic)
		{
			if (keyValuePair.Value < Singleton<MiracleTime>.Instance.CurServerTime)
			{
				expiredKeys.Add(keyValuePair.Key);
			}
		}
		for (int i = 0; i < expiredKeys.Count; i++)
		{
			Singleton<MiracleTeamMessage>.Instance.applyTeamDic.Remove(expiredKeys[i]);
		}
	}

	/// <summary>
	/// The request uses the item's activeId together with its all-teams flag, while targetId stores
	/// the item's instance id. The highlight and the Match/Create state are then updated from this
	/// item.
	/// </summary>
	public void OnClickBtnTeamTypeItem(GameObject go)
	{
		MiracleUITeamTargetInfo targetInfo = go.GetComponent<MiracleUITeamTargetInfo>();
		this.ReqTargetTeam(targetInfo.teamInstanceInfo.activeId, targetInfo.activeAll);
		this.targetId = targetInfo.teamInstanceInfo.id;
		this.allTeam = targetInfo.allTeam;
		this.RefershTeamList(targetInfo.teamInstanceInfo.id);
		this.SetBtnTeamTypeItemState(go);
		this.ChangeMatchAndCreate(this.targetType);
	}

	/// <summary>
	/// Highlights and toggles the header first. The nearby category requests nearby teams without
	/// forcing the request. For any other category, the pooled team rows are destroyed, and then a
	/// sub-item is clicked automatically: the hang-up category has no sub-items and goes through
	/// the int overload instead.
	/// </summary>
	public void OnClickBtnTeamType(GameObject go)
	{
		this.SetBtnTeamTypeState(go);
		MiracleUITeamTargetTypeInfo typeInfo = go.GetComponent<MiracleUITeamTargetTypeInfo>();
		this.teamTargetTypeInfoButton = typeInfo;
		this.targetType = typeInfo.teamInstanceInfo.activeId;
		if (this.targetType == this.uiTeam.nearTeamId)
		{
			Singleton<MiracleTeamMessage>.Instance.ReqNeraTeam(false);
			this.SetScrollViewDragNeedCount(0);
			this.targetId = -1;
			this.isfirstOpen = false;
			this.RefershTeamList(this.uiTeam.nearTeamId);
		}
		else
		{
			if (this.isfirstOpen)
			{
				// Plays the expand tween only on the programmatic default click made by
				// RefershTeamList. On user clicks, the UIPlayTween component handles the tween
				// itself.
				go.GetComponent<UIPlayTween>().Play(true);
			}
			this.isfirstOpen = false;
			NGUITools.DestroyChildren(this.grid_TeamList.transform);
			Transform tweenRoot = go.transform.parent.transform.FindChild("Tween");
			if (tweenRoot != null)
			{
				if (tweenRoot.transform.childCount == 0)
				{
					this.SetScrollViewDragNeedCount(0);
				}
				else if (tweenRoot.gameObject.activeSelf)
				{
					this.SetScrollViewDragNeedCount(-tweenRoot.transform.childCount);
				}
				else
				{
					this.SetScrollViewDragNeedCount(tweenRoot.transform.childCount);
				}
			}
			// The hang-up header has an empty item list, so it is selected directly by its
			// activeId.
			if (this.teamTypeDicItemObj.ContainsKey(go))
			{
				if (typeInfo.teamInstanceInfo.id == this.uiTeam.hangUpId)
				{
					this.OnClickBtnTeamType(this.targetType, false);
				}
				else if (this.teamTypeDicItemObj[go].Count > 0)
				{
					// A match on activeId only clears activeId. In both cases item 0 is clicked,
					// which in ordinary categories is the all-teams entry.
					int count = this.teamTypeDicItemObj[go].Count;
					bool matched = false;
					for (int i = 0; i < count; i++)
					{
						if (this.teamTypeDicItemObj[go][i].teamInstanceInfo.activeId == this.activeId)
						{
							this.activeId = -1;
							this.OnClickBtnTeamTypeItem(this.teamTypeDicItemObj[go][0].gameObject);
							matched = true;
							break;
						}
					}
					if (!matched)
					{
						this.OnClickBtnTeamTypeItem(this.teamTypeDicItemObj[go][0].gameObject);
					}
				}
			}
		}
		this.RefershTipLabel();
		this.ChangeMatchAndCreate(this.targetType);
	}

	/// <summary>
	/// Selects a whole category by activeId with no sub-item. targetId and targetType both get the
	/// activeId, and the sub-item highlight is cleared.
	/// </summary>
	public void OnClickBtnTeamType(int targetType, bool activeAll = false)
	{
		this.targetId = targetType;
		this.targetType = targetType;
		this.ReqTargetTeam(targetType, activeAll);
		this.RefershTeamList(targetType);
		this.SetBtnTeamTypeItemState(null);
		this.ChangeMatchAndCreate(targetType);
	}

	/// <summary>
	/// The previous header loses its highlight, and its tween is played backwards if its items are
	/// visible. Arrows toggle through openTypeDic: clicking header A once adds its arrow and
	/// rotates it to -180, and clicking A again removes it and rotates it back. When another header
	/// is chosen, the previously open arrow is also returned to the rest angle.
	/// </summary>
	public void SetBtnTeamTypeState(GameObject go)
	{
		GameObject lastArrow = null;
		if (this.lastClickTeamType != null)
		{
			lastArrow = this.lastClickTeamType.transform.Find("Sprite").gameObject;
		}
		if (this.lastClickTeamType != null && this.lastClickTeamType != go)
		{
			this.lastClickTeamType.transform.FindChild("UI_Bright").gameObject.SetActive(false);
			UIPlayTween playTween = this.lastClickTeamType.gameObject.GetComponent<UIPlayTween>();
			TweenScale tweenScale = playTween.tweenTarget.GetComponent<TweenScale>();
			if (playTween.tweenTarget.activeInHierarchy)
			{
				playTween.Play(false);
			}
		}
		this.lastClickTeamType = go;
		if (this.lastClickTeamType != null)
		{
			this.lastClickTeamType.transform.FindChild("UI_Bright").gameObject.SetActive(true);
			GameObject arrow = this.lastClickTeamType.transform.Find("Sprite").gameObject;
			if (lastArrow != null && lastArrow != arrow && this.openTypeDic.ContainsKey(lastArrow))
			{
				this.openTypeDic.Remove(lastArrow);
				TweenRotation.Begin(lastArrow, 0.3f, Quaternion.Euler(this.selectBtnAnglue));
			}
			if (this.openTypeDic.ContainsKey(arrow))
			{
				this.openTypeDic.Remove(arrow);
				TweenRotation.Begin(arrow, 0.3f, Quaternion.Euler(this.selectBtnAnglue));
			}
			else
			{
				this.openTypeDic.Add(arrow, null);
				TweenRotation.Begin(arrow, 0.3f, Quaternion.Euler(this.unSelectBtnAnglue));
			}
		}
	}

	/// <summary>
	/// Item highlights are the child named "GameObject". Items are created under headerRoot/Tween,
	/// so parent.parent is headerRoot, and its "Item" child is the owning header, which is then lit
	/// through SetTeamTypeState.
	/// </summary>
	public void SetBtnTeamTypeItemState(GameObject go)
	{
		if (this.lastClickTeamTypeItem != null)
		{
			Transform highlight = this.lastClickTeamTypeItem.transform.FindChild("GameObject");
			if (highlight != null)
			{
				highlight.gameObject.SetActive(false);
			}
		}
		if (go != null)
		{
			Transform highlight = go.transform.FindChild("GameObject");
			if (highlight != null)
			{
				highlight.gameObject.SetActive(true);
			}
			this.SetTeamTypeState(go.transform.parent.parent.FindChild("Item").gameObject);
		}
		this.lastClickTeamTypeItem = go;
		this.ChangeMatchAndCreate(this.targetType);
	}

	/// <summary>
	/// Like SetBtnTeamTypeState, but only moves the UI_Bright highlight, without tweens or arrows.
	/// </summary>
	public void SetTeamTypeState(GameObject go)
	{
		if (this.lastClickTeamType != null)
		{
			this.lastClickTeamType.transform.FindChild("UI_Bright").gameObject.SetActive(false);
		}
		this.lastClickTeamType = go;
		if (this.lastClickTeamType != null)
		{
			this.lastClickTeamType.transform.FindChild("UI_Bright").gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Does nothing if the object has no BoxCollider. With isBack set, the collider is turned back
	/// on after one second by BackButtonState.
	/// </summary>
	public void SetButtonState(GameObject go, bool isBack)
	{
		BoxCollider boxCollider = go.GetComponent<BoxCollider>();
		if (boxCollider != null)
		{
			boxCollider.enabled = false;
			if (isBack)
			{
				base.StartCoroutine(this.BackButtonState(go));
			}
		}
	}

	/// <summary>
	/// The empty-list tip is tied to _teamDetailTeamsList, so it must be called after the list has
	/// been refilled.
	/// </summary>
	public void RefershTipLabel()
	{
		this.label_tips.SetActive(this._teamDetailTeamsList.Count == 0);
	}

	/// <summary>
	/// Rebuilds the category column from config data. The nearby and hang-up categories are always
	/// present, with empty instance lists.
	/// </summary>
	public void RefershTeamList()
	{
		NGUITools.DestroyChildren(this.table_teamType.transform);
		this.openTypeDic.Clear();
		Dictionary<int, TeamTargetTypeInfo> infoDic = InfoMgr<TeamTargetTypeInfo>.Instance.InfoDic;
		Dictionary<int, TeamTargetInfo> infoDic2 = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
		Dictionary<int, List<int>> categories = new Dictionary<int, List<int>>();
		categories.Add(this.uiTeam.nearTeamId, new List<int>());
		categories.Add(this.uiTeam.hangUpId, new List<int>());
		Dictionary<int, TeamInstanceInfo> infoDic3 = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
		// An activeId that is not yet present is checked with CheckTeamTargetOpen, and its first
		// instance is recorded only if the check passes. Later instances with an accepted activeId
		// are appended without a new check, and an activeId that was rejected is checked again on
		// its next instance.
		foreach (KeyValuePair<int, TeamInstanceInfo> instanceEntry in infoDic3)
		{
			if (!categories.ContainsKey(instanceEntry.Value.activeId))
			{
				if (Singleton<MiracleTeamMessage>.Instance.CheckTeamTargetOpen(instanceEntry.Value.activeId))
				{
					categories.Add(instanceEntry.Value.activeId, new List<int>());
					categories[instanceEntry.Value.activeId].Add(instanceEntry.Value.id);
				}
			}
			else
			{
				categories[instanceEntry.Value.activeId].Add(instanceEntry.Value.id);
			}
		}
		GameObject defaultItem = null;
		GameObject defaultHeader = null;
		this.teamTypeDicItemObj.Clear();
		// Headers are created in the dictionary's enumeration order, and one prefab clone is made
		// per category.
		foreach (KeyValuePair<int, List<int>> category in categories)
		{
			GameObject headerRoot = NGUITools.AddChild(this.table_teamType.gameObject, this.prefab_btn_Left);
			GameObject header = headerRoot.transform.Find("Item").gameObject;
			headerRoot.SetActive(true);
			// The nearby and hang-up headers get their instance from GetTeamInstance using the
			// hero's level. Any other category takes the first config instance whose activeId
			// matches.
			TeamInstanceInfo teamInstanceInfo = null;
			if (category.Key == this.uiTeam.nearTeamId)
			{
				teamInstanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(this.uiTeam.nearTeamId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, true);
				if (this.activeId == 0)
				{
					defaultHeader = header;
				}
				header.transform.FindChild("Sprite").gameObject.SetActive(false);
			}
			else if (category.Key == this.uiTeam.hangUpId)
			{
				teamInstanceInfo = Singleton<MiracleTeamMessage>.Instance.GetTeamInstance(this.uiTeam.hangUpId, (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level, true);
			}
			else if (category.Value.Count > 0)
			{
				foreach (KeyValuePair<int, TeamInstanceInfo> headerEntry in infoDic3)
				{
					if (headerEntry.Value.activeId == category.Key)
					{
						teamInstanceInfo = headerEntry.Value;
						break;
					}
				}
			}
			MiracleUITeamTargetTypeInfo miracleUITeamTargetTypeInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetTypeInfo>(header);
			miracleUITeamTargetTypeInfo.teamInstanceInfo = teamInstanceInfo;
			this.teamTypeDicItemObj.Add(header, new List<MiracleUITeamTargetInfo>());
			UIEventListener.Get(header).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnTeamType);
			header.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(teamInstanceInfo.nameId, new object[0]);
			header.transform.Find("UI_Bright/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(teamInstanceInfo.nameId, new object[0]);
			header.transform.FindChild("UI_Bright").gameObject.SetActive(false);
			GameObject itemRoot = headerRoot.transform.Find("Tween").gameObject;
			itemRoot.SetActive(false);
			// Ordinary categories get a leading all-teams entry. Its teamInstanceId holds the
			// category's activeId rather than an instance id, and it is the default item when
			// activeId is 0 and no default has been chosen yet.
			if (category.Key != this.uiTeam.nearTeamId && category.Key != this.uiTeam.hangUpId)
			{
				GameObject allTeamItem = NGUITools.AddChild(itemRoot, this.prefab_btn_LeftItem);
				MiracleUITeamTargetInfo allTeamInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(allTeamItem);
				allTeamInfo.teamInstanceInfo = teamInstanceInfo;
				allTeamInfo.teamInstanceId = teamInstanceInfo.activeId;
				allTeamInfo.allTeam = true;
				allTeamItem.SetActive(true);
				allTeamItem.transform.Find("GameObject").gameObject.SetActive(false);
				allTeamItem.transform.Find("Label").GetComponent<UILabel>().text = "所有队伍";
				allTeamItem.transform.Find("GameObject/Label").GetComponent<UILabel>().text = "所有队伍";
				UIEventListener.Get(allTeamItem).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnTeamTypeItem);
				this.teamTypeDicItemObj[header].Add(allTeamInfo);
				if (defaultHeader == null && this.activeId == 0)
				{
					defaultHeader = header;
					defaultItem = allTeamItem;
				}
			}
			if (category.Value.Count > 0)
			{
				// Only brackets whose lvMin is at or below the hero's level get an item. The label
				// is a language text that takes lvMin as its argument.
				foreach (int key in category.Value)
				{
					TeamInstanceInfo bracketInstance = InfoMgr<TeamInstanceInfo>.Instance.InfoDic[key];
					if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= bracketInstance.lvMin)
					{
						GameObject bracketItem = NGUITools.AddChild(itemRoot, this.prefab_btn_LeftItem);
						MiracleUITeamTargetInfo bracketInfo = Singleton<ToolHelper>.Instance.AddComponents<MiracleUITeamTargetInfo>(bracketItem);
						bracketInfo.teamInstanceInfo = bracketInstance;
						bracketInfo.teamInstanceId = key;
						bracketItem.SetActive(true);
						bracketItem.transform.Find("GameObject").gameObject.SetActive(false);
						bracketItem.transform.Find("Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(0x43A, new object[]
						{
							bracketInstance.lvMin.ToString()
						});
						bracketItem.transform.Find("GameObject/Label").GetComponent<UILabel>().text = Singleton<MiracleLanguageManager>.Instance.GetText(0x43A, new object[]
						{
							bracketInstance.lvMin.ToString()
						});
						UIEventListener.Get(bracketItem).onClick = new UIEventListener.VoidDelegate(this.OnClickBtnTeamTypeItem);
						this.teamTypeDicItemObj[header].Add(bracketInfo);
						// With a positive activeId, the default is the bracket with that activeId
						// whose lvMin..lvMax range contains the hero's level, and a later match
						// overrides an earlier one. For example, at level 35 with brackets 1-29
						// and 30-49, the 30-49 item is chosen. Otherwise the first visible bracket
						// is taken if no default exists yet.
						if (this.activeId > 0)
						{
							if (bracketInstance.activeId == this.activeId && Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= bracketInstance.lvMin && Singleton<MiracleHero>.Instance.OnLineHeroRole.level <= bracketInstance.lvMax)
							{
								defaultHeader = header;
								defaultItem = bracketItem;
							}
						}
						else if (defaultHeader == null)
						{
							defaultHeader = header;
							defaultItem = bracketItem;
						}
					}
				}
			}
			// Categories with no visible items hide their arrow.
			if (itemRoot.transform.childCount == 0)
			{
				header.transform.FindChild("Sprite").gameObject.SetActive(false);
			}
		}
		this.table_teamType.Reposition();
		this.table_teamType.transform.parent.GetComponent<UIScrollView>().ResetPosition();
		// Simulates user clicks on the chosen default: the header first, which expands it because
		// isfirstOpen is set, then its item.
		if (defaultHeader != null)
		{
			this.isfirstOpen = true;
			this.OnClickBtnTeamType(defaultHeader);
			if (defaultItem != null)
			{
				this.OnClickBtnTeamTypeItem(defaultItem);
			}
		}
	}

	/// <summary>
	/// Builds the caption above the list from uiTeam's target, then refills the team list from the
	/// shared cache.
	/// </summary>
	public void RefershTeamDetailList()
	{
		this.UITeamItemList.ForEach(delegate(MiracleUITeamListItem item)
		{
			if (item != null)
			{
				item.UpdateApplysState(false);
			}
		});
		string caption = string.Empty;
		// A teamTargetInfoId of 0 uses a generic surface text. Otherwise the TeamTargetInfo's text
		// is used, followed by either an all-teams suffix or a level suffix built with
		// GetCurLvlShowName(lvMin).
		if (this.uiTeam.teamTargetInfoId == 0)
		{
			caption = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x2E3, new object[0]);
		}
		else
		{
			Dictionary<int, TeamTargetInfo> infoDic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
			TeamTargetInfo teamTargetInfo;
			if (infoDic.TryGetValue(this.uiTeam.teamTargetInfoId, out teamTargetInfo))
			{
				caption = Singleton<MiracleLanguageManager>.Instance.GetText(teamTargetInfo.lan, new object[0]);
			}
			if (this.uiTeam.targetId != 0)
			{
				Dictionary<int, TeamInstanceInfo> infoDic2 = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
				TeamInstanceInfo teamInstanceInfo;
				if (infoDic2.TryGetValue(this.uiTeam.targetId, out teamInstanceInfo))
				{
					if (this.uiTeam.activeAll)
					{
						caption = caption + " (" + Singleton<MiracleLanguageManager>.Instance.GetText(0x16D1, new object[0]) + ")";
					}
					else
					{
						caption = caption + " (" + Singleton<MiracleLanguageManager>.Instance.GetText(0x43A, new object[]
						{
							Singleton<ToolHelper>.Instance.GetCurLvlShowName((int)teamInstanceInfo.lvMin)
						}) + ")";
					}
				}
			}
		}
		this.Select_Team_Lab.text = caption;
		this.ResetTeamList(delegate
		{
			Dictionary<int, TeamInstanceInfo> infoDic3 = InfoMgr<TeamInstanceInfo>.Instance.InfoDic;
			// Only the cache bucket keyed by uiTeam.targetId is read. A key of 0, the hang-up id,
			// or an unknown key that is neither adds every team (minus the leader check) or
			// nothing, respectively. For a known instance, each team's own target must be a known
			// instance with the same activeId (activeAll) or the same id (otherwise). For example,
			// with activeAll and selected activeId 5, a team targeting another instance with
			// activeId 5 passes.
			foreach (KeyValuePair<int, Dictionary<uint, MiracleTeam>> bucket in Singleton<MiracleTeamMessage>.Instance.teamDetailTeamsDic)
			{
				if (bucket.Key == this.uiTeam.targetId)
				{
					TeamInstanceInfo selectedInstance = null;
					if (bucket.Key == 0 || bucket.Key == this.uiTeam.hangUpId || infoDic3.TryGetValue(bucket.Key, out selectedInstance))
					{
						foreach (KeyValuePair<uint, MiracleTeam> teamEntry in bucket.Value)
						{
							TeamInstanceInfo teamInstance;
							// The last clause excludes a team whose roleId equals the first
							// LeaderInfo entry's roleId. It applies only when LeaderInfo is
							// non-empty.
							if ((bucket.Key == 0 || bucket.Key == this.uiTeam.hangUpId || selectedInstance == null || (infoDic3.TryGetValue(teamEntry.Value.target, out teamInstance) && (!this.uiTeam.activeAll || selectedInstance.activeId == teamInstance.activeId) && (this.uiTeam.activeAll || selectedInstance.id == teamInstance.id))) && (Singleton<MiracleTeamMessage>.Instance.LeaderInfo.Count <= 0 || teamEntry.Value.roleId != Singleton<MiracleTeamMessage>.Instance.LeaderInfo[0].roleId))
							{
								this._teamDetailTeamsList.Add(teamEntry.Value);
							}
						}
					}
				}
			}
			if (this._teamDetailTeamsList.Count == 0)
			{
				this.label_tips.SetActive(true);
			}
			else
			{
				this.label_tips.SetActive(false);
			}
		});
	}

	/// <summary>
	/// Clears the list and the apply flags, runs the filler, and then gives each distinct teamId a
	/// false apply flag. The scroll panel is returned to x 0 with a fixed clip offset. The wrap
	/// content's range and callback are set while it is disabled. SortBasedOnScrollMovement and
	/// WrapContent then lay out the pooled children again and call OnUpdataItem for them.
	/// </summary>
	public void ResetTeamList(Action handle)
	{
		if (this._teamDetailTeamsList.Count > 0)
		{
			this._teamDetailTeamsList.Clear();
		}
		if (this.TeamApplyStateDic.Count > 0)
		{
			this.TeamApplyStateDic.Clear();
		}
		if (handle != null)
		{
			handle();
		}
		int count = this._teamDetailTeamsList.Count;
		for (int i = 0; i < count; i++)
		{
			uint teamId = this._teamDetailTeamsList[i].teamId;
			if (!this.TeamApplyStateDic.ContainsKey(teamId))
			{
				this.TeamApplyStateDic.Add(teamId, false);
			}
		}
		this.uiScroll_TeamList.ResetPosition();
		this.uiPanel_TeamList.transform.localPosition = new Vector3(0f, this.uiPanel_TeamList.transform.localPosition.y, this.uiPanel_TeamList.transform.localPosition.z);
		this.uiPanel_TeamList.clipOffset = new Vector2(27f, 0f);
		this.grid_TeamList.enabled = false;
		this.grid_TeamList.minIndex = 0;
		// With an empty list this sets maxIndex to -1 and minIndex to 0.
		this.grid_TeamList.maxIndex = this._teamDetailTeamsList.Count - 1;
		this.grid_TeamList.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnUpdataItem);
		this.grid_TeamList.enabled = true;
		this.grid_TeamList.SortBasedOnScrollMovement();
		this.grid_TeamList.WrapContent();
		this.RefershTipLabel();
	}

	/// <summary>
	/// Slots whose index is below NearPlayerInfo.Count are shown and the rest are hidden. The row
	/// count is ceil(count / 2): for example, 5 players gives 3 rows and maxIndex 2. The scroll
	/// reset matches ResetTeamList, but drives Grid_Player with OnUpdataNearPlayerItem.
	/// </summary>
	public void RefreshNearPlayerByList(object o, NearTeamMessageEvt evt)
	{
		for (int i = 0; i < this.UINearPlayerItemList.Count; i++)
		{
			if (i < Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count)
			{
				this.UINearPlayerItemList[i].gameObject.SetActive(true);
			}
			else
			{
				this.UINearPlayerItemList[i].gameObject.SetActive(false);
			}
		}
		if (Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count == 0)
		{
			this.NearTeamTipsLab.gameObject.SetActive(true);
			this.NearTeamTipsLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x1634, new object[0]);
		}
		else
		{
			this.NearTeamTipsLab.gameObject.SetActive(false);
		}
		this.uiScroll_TeamList.ResetPosition();
		this.uiPanel_TeamList.transform.localPosition = new Vector3(0f, this.uiPanel_TeamList.transform.localPosition.y, this.uiPanel_TeamList.transform.localPosition.z);
		this.uiPanel_TeamList.clipOffset = new Vector2(27f, 0f);
		this.Grid_Player.enabled = false;
		this.Grid_Player.minIndex = 0;
		this.Grid_Player.maxIndex = Mathf.CeilToInt((float)Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count / 2f) - 1;
		this.Grid_Player.onInitializeItem = new UIWrapContent.OnInitializeItem(this.OnUpdataNearPlayerItem);
		this.Grid_Player.enabled = true;
		this.Grid_Player.SortBasedOnScrollMovement();
		this.Grid_Player.WrapContent();
	}

	/// <summary>
	/// A negative realIndex falls back to the slot index. Slots past the end of
	/// _teamDetailTeamsList hide their first child instead of binding data.
	/// </summary>
	public void OnUpdataItem(GameObject go, int index, int realIndex)
	{
		GameObject itemObject = go.transform.GetChild(0).gameObject;
		int dataIndex = (realIndex < 0) ? index : realIndex;
		if (dataIndex >= this._teamDetailTeamsList.Count)
		{
			itemObject.SetActive(false);
		}
		else
		{
			itemObject.SetActive(true);
			MiracleUITeamListItem listItem = itemObject.GetComponent<MiracleUITeamListItem>();
			listItem.SetTeam(this._teamDetailTeamsList[dataIndex], this.uiTeam);
		}
	}

	/// <summary>
	/// Row r shows players 2r and 2r+1. With 5 players, row 2 shows player 4 on the left and hides
	/// its right slot because 5 is not below 5.
	/// </summary>
	public void OnUpdataNearPlayerItem(GameObject go, int index, int realIndex)
	{
		int rowIndex = (realIndex < 0) ? index : realIndex;
		int leftIndex = 2 * rowIndex;
		GameObject leftItem = go.transform.FindChild("PlayerLeftItem/UIPlayerList").gameObject;
		if (leftIndex < Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count)
		{
			MiracleTeam leftPlayer = Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo[leftIndex];
			if (leftPlayer != null)
			{
				MiracleUITeamNearPlayer leftView = leftItem.GetComponent<MiracleUITeamNearPlayer>();
				leftItem.SetActive(true);
				leftView.SetData(leftPlayer.roleId, leftPlayer.occu, leftPlayer.level.ToString(), leftPlayer.name, leftPlayer.heaIconID);
			}
		}
		else
		{
			leftItem.SetActive(false);
		}
		GameObject rightItem = go.transform.FindChild("PlayerRightItem/UIPlayerList").gameObject;
		if (leftIndex + 1 < Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo.Count)
		{
			MiracleTeam rightPlayer = Singleton<MiracleTeamMessage>.Instance.NearPlayerInfo[leftIndex + 1];
			if (rightPlayer != null)
			{
				MiracleUITeamNearPlayer rightView = rightItem.GetComponent<MiracleUITeamNearPlayer>();
				rightItem.SetActive(true);
				rightView.SetData(rightPlayer.roleId, rightPlayer.occu, rightPlayer.level.ToString(), rightPlayer.name, rightPlayer.heaIconID);
			}
		}
		else
		{
			rightItem.SetActive(false);
		}
	}

	public void RefershTeamList(int instanceId)
	{
	}

	/// <summary>
	/// Translates an activeId into its TeamTargetInfo and asks for that target's teams. The request
	/// is sent if the shared cooldown time has passed or the target differs from the last one
	/// requested. For example, with cooldown 200 and time 190, a repeat request for id 7 is
	/// refused, while id 8 is sent. Returns whether a request was sent.
	/// </summary>
	public bool ReqTargetTeam(int target, bool activeAll)
	{
		Dictionary<int, TeamTargetInfo> infoDic = InfoMgr<TeamTargetInfo>.Instance.InfoDic;
		TeamTargetInfo teamTargetInfoByActiveId = Singleton<MiracleTeamMessage>.Instance.GetTeamTargetInfoByActiveId(target);
		if (teamTargetInfoByActiveId != null && (Singleton<MiracleTeamMessage>.Instance.reqTargetTeamCD < Singleton<MiracleTime>.Instance.CurServerTime || this.lastTaretTeamID != teamTargetInfoByActiveId.id))
		{
			Singleton<MiracleTeamMessage>.Instance.ReqTargetDetailTeam(teamTargetInfoByActiveId.id, activeAll);
			this.lastTaretTeamID = teamTargetInfoByActiveId.id;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Currently only hides the UI_Match object.
	/// </summary>
	public void ChangeMatchAndCreate(int targetType)
	{
		this.Team_List_UI_Match.SetActive(false);
	}

	/// <summary>
	/// The collider is fetched again after the one-second wait and re-enabled only if it still
	/// exists.
	/// </summary>
	private IEnumerator BackButtonState(GameObject go)
	{
		yield return new WaitForSeconds(1f);
		BoxCollider box = go.GetComponent<BoxCollider>();
		if (box != null)
		{
			box.enabled = true;
		}
		yield break;
	}

	public void Select_Team_Btn_Event(GameObject go)
	{
		this.uiTeam.ShowChangeAims(TeamFilterType.NONE);
	}

	public void Team_Match_Close_Event(GameObject go)
	{
		this.Team_Match.SetActive(false);
	}

	/// <summary>
	/// Locks the button before dispatching, so that Update immediately starts showing the cooldown.
	/// The platform type delegates to uiTeam.SwitchTeamPlatform, and the nearby types go to the tab
	/// switchers with immediate set.
	/// </summary>
	public void Btn_Refresh_Event(GameObject go)
	{
		this.IsClickRefreshBtn = true;
		RefreshType refreshBtnType = this.uiTeam.RefreshBtnType;
		if (refreshBtnType != RefreshType.TeamPlatform)
		{
			if (refreshBtnType != RefreshType.TeamNearTeam)
			{
				if (refreshBtnType == RefreshType.TeamNearPlayer)
				{
					this.SwitchNearRole(true);
				}
			}
			else
			{
				this.SwitchNearTeam(true);
			}
		}
		else
		{
			this.uiTeam.SwitchTeamPlatform(true);
		}
	}

	/// <summary>
	/// Only runs while the button is locked. It chooses the cooldown time matching the current
	/// refresh type and shows the seconds left.
	/// </summary>
	private void Update()
	{
		if (!this.IsClickRefreshBtn)
		{
			return;
		}
		// For any other RefreshType, secondsLeft stays 0, so the lock is released on the first frame.
		uint secondsLeft = 0u;
		RefreshType refreshBtnType = this.uiTeam.RefreshBtnType;
		if (refreshBtnType != RefreshType.TeamPlatform)
		{
			if (refreshBtnType != RefreshType.TeamNearTeam)
			{
				if (refreshBtnType == RefreshType.TeamNearPlayer)
				{
					// The > check comes before the uint subtraction, because subtracting a later
					// time would wrap around to a huge value. For example, cooldown 130 at time
					// 125 shows 5, and at time 130 it shows 0 and releases the lock.
					secondsLeft = (Singleton<MiracleTeamMessage>.Instance.reqNearPlayerCD > Singleton<MiracleTime>.Instance.CurServerTime) ? (Singleton<MiracleTeamMessage>.Instance.reqNearPlayerCD - Singleton<MiracleTime>.Instance.CurServerTime) : 0u;
				}
			}
			else
			{
				secondsLeft = (Singleton<MiracleTeamMessage>.Instance.reqNearTeamCD > Singleton<MiracleTime>.Instance.CurServerTime) ? (Singleton<MiracleTeamMessage>.Instance.reqNearTeamCD - Singleton<MiracleTime>.Instance.CurServerTime) : 0u;
			}
		}
		else
		{
			secondsLeft = (Singleton<MiracleTeamMessage>.Instance.reqTargetTeamCD > Singleton<MiracleTime>.Instance.CurServerTime) ? (Singleton<MiracleTeamMessage>.Instance.reqTargetTeamCD - Singleton<MiracleTime>.Instance.CurServerTime) : 0u;
		}
		this.RefreshLab.text = secondsLeft.ToString();
		if (secondsLeft == 0u)
		{
			this.IsClickRefreshBtn = false;
		}
	}

	/// <summary>
	/// Clears any running countdown lock first, so the setter re-enables and relabels the refresh
	/// button before the tab switches.
	/// </summary>
	public void NearTeamBtn_Event(GameObject go)
	{
		this.IsClickRefreshBtn = false;
		this.SwitchNearTeam(true);
	}

	/// <summary>
	/// Marks nearby teams as the active tab: its highlight is lit, its own collider is disabled and
	/// the other tab's is enabled. The invite button is relabelled. The team grid is shown with its
	/// rows hidden until the response rebuilds them, and the nearby-team request is sent, forced if
	/// immediate is true.
	/// </summary>
	public void SwitchNearTeam(bool immediate)
	{
		this.uiTeam.RefreshBtnType = RefreshType.TeamNearTeam;
		this.NearTeamBright.SetActive(true);
		this.NearRoleBright.SetActive(false);
		this.NearTeamBox.enabled = false;
		this.NearRoleBox.enabled = true;
		this.AllInviteBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(0x15A0, new object[0]);
		this.ShowTeamInfoList();
		Singleton<MiracleTeamMessage>.Instance.ReqNeraTeam(immediate);
	}

	public void NearRoleBtn_Event(GameObject go)
	{
		this.IsClickRefreshBtn = false;
		this.SwitchNearRole(true);
	}

	/// <summary>
	/// Mirror of SwitchNearTeam for nearby players. It also clears the applied state on every
	/// player slot before requesting the player list.
	/// </summary>
	public void SwitchNearRole(bool immediate)
	{
		this.uiTeam.RefreshBtnType = RefreshType.TeamNearPlayer;
		this.NearTeamBright.SetActive(false);
		this.NearRoleBright.SetActive(true);
		this.NearTeamBox.enabled = true;
		this.NearRoleBox.enabled = false;
		this.AllInviteBtnLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(0x15AE, new object[0]);
		this.ShowTeamNearPlayerList();
		for (int i = 0; i < this.UINearPlayerItemList.Count; i++)
		{
			this.UINearPlayerItemList[i].SetApplyState(false);
		}
		Singleton<MiracleTeamMessage>.Instance.ReqNearPlayer(immediate);
	}

	/// <summary>
	/// Hides the pooled team rows so that no stale data shows before the nearby-team response
	/// re-runs the wrap content.
	/// </summary>
	public void ShowTeamInfoList()
	{
		this.grid_TeamList.gameObject.SetActive(true);
		this.Grid_Player.gameObject.SetActive(false);
		for (int i = 0; i < this.UITeamItemList.Count; i++)
		{
			MiracleUITeamListItem miracleUITeamListItem = this.UITeamItemList[i];
			if (!(miracleUITeamListItem == null))
			{
				miracleUITeamListItem.gameObject.SetActive(false);
			}
		}
	}

	public void ShowTeamNearPlayerList()
	{
		this.grid_TeamList.gameObject.SetActive(false);
		this.Grid_Player.gameObject.SetActive(true);
	}

	/// <summary>
	/// Acts only in the two nearby modes. In player mode, every slot is marked applied and an
	/// invite-all request is sent. In team mode, every pooled row and every shown team's
	/// TeamApplyStateDic entry is marked applied, and then the batch join request is sent. If that
	/// request returns false, an error tip is shown.
	/// </summary>
	public void Btn_AllInviteBtn_Event(GameObject go)
	{
		RefreshType refreshBtnType = this.uiTeam.RefreshBtnType;
		if (refreshBtnType != RefreshType.TeamNearTeam)
		{
			if (refreshBtnType != RefreshType.TeamNearPlayer)
			{
				return;
			}
			int i = 0;
			int count = this.UINearPlayerItemList.Count;
			while (i < count)
			{
				this.UINearPlayerItemList[i].SetApplyState(true);
				i++;
			}
			Singleton<MiracleTeamMessage>.Instance.TeamInviteAllRoleToTeamReq();
		}
		else
		{
			for (int j = 0; j < this.UITeamItemList.Count; j++)
			{
				MiracleUITeamListItem miracleUITeamListItem = this.UITeamItemList[j];
				if (!(miracleUITeamListItem == null))
				{
					miracleUITeamListItem.UpdateApplysState(true);
				}
			}
			int k = 0;
			int count2 = this._teamDetailTeamsList.Count;
			while (k < count2)
			{
				uint teamId = this._teamDetailTeamsList[k].teamId;
				if (this.TeamApplyStateDic.ContainsKey(teamId))
				{
					this.TeamApplyStateDic[teamId] = true;
				}
				k++;
			}
			if (!Singleton<MiracleTeamMessage>.Instance.TeamBatchAskJoinNearTeamReq())
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(0x145A, new object[0]), true, false);
			}
		}
	}
}
