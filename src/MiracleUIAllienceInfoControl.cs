/*
 * Runs the alliance info window. Init looks up the child widgets by hierarchy path and wires their
 * click and change handlers, and it must run before any refresh; UpdatePowerState and
 * UpdateAllienceByType call it on demand through haveInit. The refresh methods fill labels and
 * tips from the online hero's alliance record, the MiracleAllienceData singleton and config
 * tables. Four page toggles switch between the info view and other alliance sub-panels. Two modal
 * flows sit on the info view: a two-step rename that sends or opens an exchange box when funds are
 * short, and a notice editor with a free type and a paid type.
 */
using System;
using UnityEngine;

public class MiracleUIAllienceInfoControl : MonoBehaviour
{
    private GameObject allianceInfoObj;
    private UILabel allienceNameLab;
    private UILabel alliencePosLab;
    private UILabel allienceOwnerLab;
    private UILabel allienceIDLab;
    private UILabel allienceLvLab;
    private UILabel allienceMemberCountLab;
    private UILabel allienceMoneyLab;
    private UILabel allienceMyAbounsLab;
    private UILabel allienceAbounsLab;
    private UILabel allienceRankLab;
    private UILabel allienceContributionLab;
    private UILabel alliencePrestigeLab;
    private UILabel allienceNoticeLab;
    private GameObject changeNameBtn;
    private GameObject changeNoticeBtn;
    private GameObject changeNotice2Btn;
    private GameObject changeNameObj;
    private GameObject changeNameStep1Obj;
    private UIInput changeNameInputLab;
    private UILabel changeNameCostLab;
    private string changeAllienceName;
    private UILabel changeNameItemLab;
    private GameObject changNameStep2Obj;
    private UILabel changeNameCostTipsLab;
    private UILabel changeNameLab;
    private GameObject changeNoticeObj;
    private GameObject changeNoticeCostObj;
    private UILabel changeNoticeTitleLab;
    /// <summary>
    /// Selects the notice editor mode: 1 edits the alliance notice and is checked against the
    /// current text; 2 publishes a notice that costs coin. It is set only by
    /// OnClickChangeNoticeMenu and read when sending.
    /// </summary>
    private int changeNoticeType = 1;
    private string changeNoticeMsg;
    private UIInput changeNoticeInputLab;
    /// <summary>
    /// Set at the start of Init, so the lazy checks in UpdatePowerState and UpdateAllienceByType
    /// run Init at most once.
    /// </summary>
    private bool haveInit;
    private UILabel returnParytLab;
    private GameObject canAlliencePartyTipsObj;
    /// <summary>
    /// Holds the four page toggles; index i-1 belongs to the toggle named i, from "1" to "4".
    /// </summary>
    private UIToggle[] btnList;
    [HideInInspector]
    public int CurSelectPage = 1;
    private UISprite getOffLineTimeBtn;
    private GameObject getOffLineTipsObj;
    private GameObject buildTipsObj;
    private GameObject memberTipsObj;

    private GameObject allenceHelpObj;

    private UISprite m_AbounsBtn;
    private GameObject m_HaveMoneyObj;
    private GameObject m_CanLvUpObj;	
	public void Init()
	{
		this.haveInit = true;
		Transform transform = base.transform;
		this.allianceInfoObj = transform.Find("AllianceInfo").gameObject;
		this.allienceNameLab = this.allianceInfoObj.transform.Find("InfoNode/FlagInfoNode/Label_AllianceName").GetComponent<UILabel>();
		this.alliencePosLab = this.allianceInfoObj.transform.Find("InfoNode/FlagInfoNode/Label_AlliancePosition").GetComponent<UILabel>();
		this.allienceLvLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label3/Label_AllianceLv").GetComponent<UILabel>();
		this.allienceOwnerLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label1/Label_TheLeaderName").GetComponent<UILabel>();
		this.allienceMemberCountLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label5/Label_MemberNum").GetComponent<UILabel>();
		this.allienceMoneyLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label7/Label_Capital").GetComponent<UILabel>();
		this.allienceMyAbounsLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label8/Label_Bonus").GetComponent<UILabel>();
        this.allienceAbounsLab = this.allianceInfoObj.transform.Find("InfoBgNode/Label7/Label_Capital").GetComponent<UILabel>();
		this.allienceRankLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label10/Label_Rank").GetComponent<UILabel>();
		this.allienceContributionLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label11/Label_Contribution").GetComponent<UILabel>();
		this.alliencePrestigeLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label2/Label_Prestige").GetComponent<UILabel>();
		this.allienceIDLab = this.allianceInfoObj.transform.Find("InfoNode/BasicNode/Label4/Label_Prestige").GetComponent<UILabel>();
		this.allienceNoticeLab = this.allianceInfoObj.transform.Find("InfoNode/AllianceNoticeNode/Label_AllianceNotice").GetComponent<UILabel>();
		this.changeNameBtn = this.allianceInfoObj.transform.Find("InfoNode/FlagInfoNode/Sprite_AllianceNameModify").gameObject;
		UIEventListener.Get(this.changeNameBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickAllienceChangeNameMenu);
		this.changeNoticeBtn = this.allianceInfoObj.transform.Find("InfoNode/AllianceNoticeNode/Sprite_NoticeModify").gameObject;
		UIEventListener.Get(this.changeNoticeBtn).onClick = new UIEventListener.VoidDelegate(this.OnClickChangeNoticeMenu);
		UIEventListener.Get(transform.Find("Backgroud/BtnClose").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickClose);
		UIEventListener.Get(this.allianceInfoObj.transform.Find("BtnNode/UI_Btn_List").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpearate);
		UIEventListener.Get(this.allianceInfoObj.transform.Find("BtnNode/UI_Btn_Return").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpearate);
		this.changeNotice2Btn = this.allianceInfoObj.transform.Find("BtnNode/UI_Btn_Notice").gameObject;
		UIEventListener.Get(this.changeNotice2Btn).onClick = new UIEventListener.VoidDelegate(this.OnClickOpearate);
		this.returnParytLab = this.allianceInfoObj.transform.Find("BtnNode/UI_Btn_Return/Label").GetComponent<UILabel>();
		this.canAlliencePartyTipsObj = this.allianceInfoObj.transform.Find("BtnNode/UI_Btn_Return/UI_Tips").gameObject;
        // This is the same path that buildTipsObj resolves to below, so both fields hold one tip
        // object. Whichever of UpdateShowCanDonateTips and UpdateCanLvUp runs last decides whether
        // it is visible.
        this.m_CanLvUpObj = transform.transform.Find("PagingBtn_Right/3/UI_Tips").gameObject;
		this.changeNameObj = transform.Find("AllianceInfo/ChangeName").gameObject;
		this.changeNameStep1Obj = this.changeNameObj.transform.Find("Step01").gameObject;
		this.changeNameInputLab = this.changeNameStep1Obj.transform.Find("UI_Name_Frame/Label_Tips").GetComponent<UIInput>();
		// Caps the rename input at 12 characters. OnValueChange then strips symbols on every edit.
		this.changeNameInputLab.characterLimit = 12;
		this.changeNameInputLab.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.OnValueChange)));
		this.changeNameCostLab = this.changeNameStep1Obj.transform.Find("UI_Price_Frame/Num_Price").GetComponent<UILabel>();
		UIEventListener.Get(this.changeNameStep1Obj.transform.Find("UI_Btn_Create").gameObject).onClick = new UIEventListener.VoidDelegate(this.CreateStep1);
		this.changeNameItemLab = this.changeNameStep1Obj.transform.Find("UI_Tips/Label").GetComponent<UILabel>();
		this.changNameStep2Obj = this.changeNameObj.transform.Find("Step02").gameObject;
		this.changeNameCostTipsLab = this.changNameStep2Obj.transform.Find("Label_Tips").GetComponent<UILabel>();
		this.changeNameLab = this.changNameStep2Obj.transform.Find("Label_Name").GetComponent<UILabel>();
		UIEventListener.Get(this.changNameStep2Obj.transform.Find("UI_Btn_OK").gameObject).onClick = new UIEventListener.VoidDelegate(this.CreateStpe2);
		// Adds the cooldown component only if it is missing, so a second Init call does not stack
		// a second copy on the confirm button.
		if (!this.changNameStep2Obj.transform.Find("UI_Btn_OK").gameObject.GetComponent<MiracleBtnCooling>())
		{
			this.changNameStep2Obj.transform.Find("UI_Btn_OK").gameObject.AddComponent<MiracleBtnCooling>();
		}
		UIEventListener.Get(this.changNameStep2Obj.transform.Find("UI_Btn_Cancel").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAllienceChangeNameMenu);
		UIEventListener.Get(this.changeNameObj.transform.Find("UI_Btn_Close").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAllienceChangeNameMenu);
		this.changeNameObj.SetActive(false);
		this.changeNoticeObj = transform.Find("AllianceInfo/ChangeNotice").gameObject;
		this.changeNoticeTitleLab = this.changeNoticeObj.transform.Find("UI_BG/UI_TitleBG3/Label").GetComponent<UILabel>();
		this.changeNoticeInputLab = this.changeNoticeObj.transform.Find("Label_Tips").GetComponent<UIInput>();
		this.changeNoticeInputLab.onChange.Add(new EventDelegate(new EventDelegate.Callback(this.ChangeLabMessage)));
		UIEventListener.Get(this.changeNoticeObj.transform.Find("UI_Btn_Determine").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSendChangeNotice);
		UIEventListener.Get(this.changeNoticeObj.transform.Find("UI_Btn_Close").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangeNoticeMenu);
		UIEventListener.Get(this.changeNoticeObj.transform.Find("UI_Btn_Cancel").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickChangeNoticeMenu);
		this.changeNoticeCostObj = this.changeNoticeObj.transform.Find("Label_Need").gameObject;
		this.changeNoticeObj.SetActive(false);
		// Each toggle's GameObject name is its page number, and OnClickSelectPage parses that name
		// back with int.Parse.
		this.btnList = new UIToggle[4];
		for (int i = 1; i < 5; i++)
		{
			this.btnList[i - 1] = transform.Find("PagingBtn_Right/" + i).GetComponent<UIToggle>();
			UIEventListener.Get(this.btnList[i - 1].gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickSelectPage);
		}
		this.getOffLineTimeBtn = transform.Find("AllianceInfo/BtnNode/UI_Btn_GetReward").GetComponent<UISprite>();
		this.getOffLineTipsObj = transform.Find("AllianceInfo/BtnNode/UI_Btn_GetReward/UI_Tips").gameObject;
		this.buildTipsObj = transform.Find("PagingBtn_Right/3/UI_Tips").gameObject;
		UIEventListener.Get(this.getOffLineTimeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickOpearate);
		this.memberTipsObj = transform.Find("PagingBtn_Right/2/UI_Tips").gameObject;
        this.allenceHelpObj = transform.Find("RuleCommonBG").gameObject;
        // The help sprite and the help panel's close button both route to OnClickAllenceHelp,
        // which uses the clicked object's name to decide whether to open or close the panel.
        UIEventListener.Get(transform.Find("AllianceInfo/InfoBgNode/Label1/Sprite").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAllenceHelp);
        UIEventListener.Get(transform.Find("RuleCommonBG/BG01/CloseBtn").gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickAllenceHelp);

        this.m_AbounsBtn = transform.Find("AllianceInfo/BtnNode/UI_Btn_GetAbouns").GetComponent<UISprite>();
        this.m_HaveMoneyObj = m_AbounsBtn.transform.Find("UI_Tips").gameObject;
        UIEventListener.Get(this.m_AbounsBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.OnClickGetBouns);
	}

    /// <summary>
    /// The build-page tip shows when either a gift box is available or a building can level up. The
    /// building check is skipped once a gift box is found, and SetActive is called only when
    /// visibility actually changes.
    /// </summary>
    public void UpdateCanLvUp()
    {
        if (null != m_CanLvUpObj)
        {
            bool need = Singleton<MiracleAllienceData>.Instance.HaveAallenceGiftBox();
            if (!need)
            {
                need = Singleton<MiracleAllienceData>.Instance.IsShowBuildingCanLvUpTips();
            }
            if (need != m_CanLvUpObj.activeSelf)
            {
                m_CanLvUpObj.SetActive(need);
            }
        }
    }
    
    /// <summary>
    /// Sends the claim request only when the player has a positive personal bonus.
    /// UpdateMyBounsInfo also disables the button's collider at zero, so clicks normally stop
    /// before reaching here.
    /// </summary>
    public void OnClickGetBouns(GameObject go)
    {
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus > 0)
        {
            Singleton<MiracleAllienceData>.Instance.SendAllenceGetMyAbounsReq();
        }
    }

    public void UpdateShowCanDonateTips()
    {
        buildTipsObj.SetActive(Singleton<MiracleAllienceData>.Instance.HaveAallenceGiftBox());
    }

    /// <summary>
    /// The member tip shows for a player who may accept join requests while at least one request is
    /// pending, or whenever there is a red packet tip, regardless of permission.
    /// </summary>
    public void UpdateShowHaveMemberTips()
    {
        memberTipsObj.SetActive((Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canAskJoinAccept && Singleton<MiracleAllienceData>.Instance.AllienceJoinData.Count > 0) || Singleton<MiracleAllienceData>.Instance.IsHaveRedPacketTips);
    }

    /// <summary>
    /// Shows the bonus amount and switches the claim button between a normal, clickable look and a
    /// gray, unclickable look. With a bonus of 0, the button is gray, its collider is off and its
    /// tip is hidden.
    /// </summary>
    public void UpdateMyBounsInfo()
    {
        this.allienceMyAbounsLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus.ToString();
        this.m_HaveMoneyObj.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus > 0);
      
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.myBonus > 0)
        {
            m_AbounsBtn.atlas = ToolHelper.Instance.ReplaceAtlasNormal(m_AbounsBtn.atlas);
            m_AbounsBtn.collider.enabled = true;
        }
        else
        {
            m_AbounsBtn.atlas = ToolHelper.Instance.ReplaceAtlasGray(m_AbounsBtn.atlas);
            m_AbounsBtn.collider.enabled = false;
        }
    }

    /// <summary>
    /// Only a sender named "Sprite", the info icon, opens the help panel. Any other sender, such as
    /// CloseBtn, closes it.
    /// </summary>
    public void OnClickAllenceHelp(GameObject go)
    {
        bool setTrue = go.name.Equals("Sprite");
        if (allenceHelpObj.activeInHierarchy != setTrue)
        {
            allenceHelpObj.SetActive(setTrue);
        }
    }

    /// <summary>
    /// Dispatches the four info-page buttons by object name, compared without regard to case.
    /// </summary>
    public void OnClickOpearate(GameObject go)
	{
        DebugUtil.Log(" === " + go.name);
        if (go.name.Equals("UI_Btn_List", StringComparison.OrdinalIgnoreCase))
		{
			Singleton<MiracleAllienceData>.Instance.Member2AllienceLlist = false;
			// The list button hides this panel instead of closing it, then requests the alliance
			// list.
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);
			Singleton<MiracleAllienceData>.Instance.SendAllienceListMsg();
		}
        else if (go.name.Equals("UI_Btn_Return", StringComparison.OrdinalIgnoreCase))
		{
			// Entering the alliance scene is refused with an error tip while the current map
			// reports it cannot be left. Otherwise the request is sent and the panel is closed.
			if (MiracleGameManager.Instance.CheckMapIsPlayingNoquit())
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001411, new object[0]), true, false);
			}
			else
			{
				Singleton<MiracleAllienceData>.Instance.SendEnterSceneReqMsg();
				MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
			}
		}
		else if (go.name.Equals("UI_Btn_Notice", StringComparison.OrdinalIgnoreCase))
		{
			// Passes the button itself on, so OnClickChangeNoticeMenu sees the name UI_Btn_Notice
			// and opens the paid notice mode (type 2).
			this.OnClickChangeNoticeMenu(go);
		}
        else if (go.name.Equals("UI_Btn_GetReward", StringComparison.OrdinalIgnoreCase))
        {
            Singleton<MiracleAllienceData>.Instance.SendAllienceGetOffExpTimReq();
        }
	}
	/// <summary>
	/// Closes the other alliance menus and restores the info view and page 1 before closing, so the
	/// next open starts from the info page.
	/// </summary>
	public void OnClickClose(GameObject go)
	{
		Singleton<MiracleAllienceData>.Instance.CloseAllAllienceMenu();
		ControlAllenceInfoObj(true);
		CurSelectPage = 1;
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UINewAlliance_Info);
	}
	/// <summary>
	/// Shows or hides the rename and notice buttons from the hero's alliance permissions. Both
	/// notice entry points follow canChangeContext.
	/// </summary>
	public void UpdatePowerState()
	{
		if (!this.haveInit)
		{
			this.Init();
		}
		this.changeNameBtn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canChangeName);
		this.changeNoticeBtn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canChangeContext);
		this.changeNotice2Btn.SetActive(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.canChangeContext);
	}
	/// <summary>
	/// Rebuilds every info-page label from CurAllenceInfo, then refreshes permissions, the party
	/// state and all tip markers. The alliance name, leader name and notice arrive as bytes and are
	/// converted to strings.
	/// </summary>
	public void UpdateAllienceDataInfo()
	{
        this.allienceNameLab.text = ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);
        // The player's position is found from their role ID, and GuildPowerInfo maps that position
        // to a text ID for the label.
        GuildPowerInfo info = InfoMgr<GuildPowerInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetPositionByPlayerID(Singleton<MiracleHero>.Instance.OnLineHeroRole.roleID));
		this.alliencePosLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(info.positionID, new object[0]);
		this.allienceOwnerLab.text = ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.leaderName);
		this.allienceIDLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.id.ToString();
		this.allienceLvLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5283, new object[]
		{
			Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level.ToString()
		});
		// Shows the member count against the normal maximum for the alliance level, for example
		// "18/30" when 18 members are in an alliance whose level allows 30.
		this.allienceMemberCountLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.memCount.ToString() + "/" + Singleton<MiracleAllienceData>.Instance.GetAllienceMaxNormalMemberCount(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.level).ToString();
		this.allienceNoticeLab.text = ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.context);
		// The capital and bonus caps come from the config row selected by the money-store
		// building's data. Both labels show current / cap, formatted through ComMaxCoinExp.
		GuildMoneyStoreInfo moneyStoreInfo = InfoMgr<GuildMoneyStoreInfo>.Instance.GetInfo(Singleton<MiracleAllienceData>.Instance.GetBuildingData(GuildBuildingType.GuildBuildingType_MoneyStore));
        this.allienceMoneyLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.money) + "/" + ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, ((ulong)moneyStoreInfo.maxMoneyLimit));
        this.allienceAbounsLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.bonus) + "/" + ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, ((ulong)moneyStoreInfo.maxBonusLimit));
		this.UpdateContributionLab();
		this.UpdateRankLab();
		this.alliencePrestigeLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.prestige.ToString();
		this.UpdatePowerState();
		// The return button's tip and its label text both depend on whether an alliance party is
		// running.
		this.canAlliencePartyTipsObj.SetActive(Singleton<MiracleAllienceData>.Instance.IsPartyOnGoing());
		if (Singleton<MiracleAllienceData>.Instance.IsPartyOnGoing())
		{
			returnParytLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5387, new object[0]);
		}
		else
		{
			returnParytLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(5386, new object[0]);
		}
        this.UpdateOffLineExp();
        this.UpdateShowCanDonateTips();
        this.UpdateShowHaveMemberTips();
        this.UpdateMyBounsInfo();
        this.UpdateCanLvUp();
	}
	public void UpdateContributionLab()
	{
        this.allienceContributionLab.text = ToolHelper.Instance.ComMaxCoinExp(ToolHelper.Instance.coinItemId, Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.allenceContribute);
	}
	public void UpdateRankLab()
	{
        this.allienceRankLab.text = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceRankNum.ToString();
	}
	/// <summary>
	/// The offline-experience button is disabled and grayed, and its tip is hidden, once the claim
	/// count reaches the allowed count. For example, with a limit of 3, a count of 3 blocks it and
	/// a count of 2 leaves it active with the tip shown.
	/// </summary>
	public void UpdateOffLineExp()
	{
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.OffExpGainCount >= Singleton<MiracleAllienceData>.Instance.OffExpTimeGainCount)
		{
			this.getOffLineTimeBtn.collider.enabled = false;
			this.getOffLineTimeBtn.atlas = ToolHelper.Instance.ReplaceAtlasGray(this.getOffLineTimeBtn.atlas);
			this.getOffLineTipsObj.SetActive(false);
		}
		else
		{
			this.getOffLineTipsObj.SetActive(true);
			this.getOffLineTimeBtn.collider.enabled = true;
			this.getOffLineTimeBtn.atlas = ToolHelper.Instance.ReplaceAtlasNormal(this.getOffLineTimeBtn.atlas);
		}
	}
	/// <summary>
	/// Opens or refreshes the window. After the info labels are filled, a given callback decides
	/// what to show. Without one, the toggle for CurSelectPage is set again, which requires
	/// CurSelectPage to be in 1..4.
	/// </summary>
	public void UpdateAllienceByType(Action openDel = null)
	{
		if (!this.haveInit)
		{
			this.Init();
		}
		UpdateAllienceDataInfo();
		if (openDel != null)
		{
			openDel();
		}
		else
		{
			this.btnList[CurSelectPage - 1].Set(true, true);
		}
	}
	public void ControlAllenceInfoObj(bool isShow)
	{
		if (isShow != this.allianceInfoObj.activeInHierarchy)
		{
			this.allianceInfoObj.SetActive(isShow);
		}
	}
	/// <summary>
	/// Selects the toggle and page directly and hides the info view. Unlike OnClickSelectPage, it
	/// does not close the other alliance menus or open any sub-panel itself. selectID must be 1..4.
	/// </summary>
	public void OpenOtherActive(int selectID)
	{
		this.btnList[selectID - 1].Set(true, true);
		CurSelectPage = selectID;
		ControlAllenceInfoObj(false);
	}
	public void OnClickSelectPage(GameObject go)
	{
		// The toggle name is parsed as the page number, and clicking the page already selected
		// does nothing.
		int page = int.Parse(go.name);
		if (CurSelectPage == page)
		{
			return;
		}
		this.btnList[page - 1].Set(true, true);
		CurSelectPage = page;
		// Other alliance sub-panels are closed before the chosen page is shown, so only one
		// sub-panel is open at a time.
		Singleton<MiracleAllienceData>.Instance.CloseAllAllienceMenu();
		switch (page)
		{
		case 1:
			this.ControlAllenceInfoObj(true);
			this.UpdateAllienceDataInfo();
			break;
		case 2:
			this.ControlAllenceInfoObj(false);
			Singleton<MiracleAllienceData>.Instance.OpenAllienceMember(null);
			break;
		case 3:
			this.ControlAllenceInfoObj(false);
			Singleton<MiracleAllienceData>.Instance.OpenAllienceBuilding(null);
			break;
		case 4:
			// The activity page opens only if at least one of these four function IDs has been
			// pushed. Otherwise an error tip is shown; by then the toggle and CurSelectPage have
			// already moved to 4.
			if (!MiracleFunctionPushManager.Instance.IsFuncPush(347) && 
				!MiracleFunctionPushManager.Instance.IsFuncPush(348) && 
				!MiracleFunctionPushManager.Instance.IsFuncPush(349) &&
                !MiracleFunctionPushManager.Instance.IsFuncPush(352))
			{
                MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5567, new object[0]), true, false);
			}
			else
			{
				this.ControlAllenceInfoObj(false);
                // Two data requests go out before the activity panel opens. Its callback then sets
                // the parent button index and opens the activity menu.
                Singleton<MiracleAllienceData>.Instance.SendFightDragMsg();
                Singleton<MiracleAllienceData>.Instance.SendGuardHomeReq();

				Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(delegate
				{
					Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 5;
					Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
				});
			}
			break;
		}
	}
	/// <summary>
	/// Buttons named UI_Btn_Close or UI_Btn_Cancel hide the editor, and any other sender shows it.
	/// Only the two entry buttons change changeNoticeType, so Close and Cancel keep the previous
	/// mode.
	/// </summary>
	public void OnClickChangeNoticeMenu(GameObject go)
	{
        bool show = true;
        if (null != go)
        {
            if (go.name.Equals("UI_Btn_Close", StringComparison.OrdinalIgnoreCase) || go.name.Equals("UI_Btn_Cancel", StringComparison.OrdinalIgnoreCase))
            {
                show = false;
            }
        }
        if (go.name.Equals(changeNoticeBtn.name, StringComparison.OrdinalIgnoreCase))
        {
            changeNoticeType = 1;
            changeNoticeTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(864, new object[0]);
        }
        else if (go.name.Equals("UI_Btn_Notice", StringComparison.OrdinalIgnoreCase))
        {
            changeNoticeType = 2;
            changeNoticeTitleLab.text = Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(5371, new object[0]);
        }
        this.changeNoticeObj.SetActive(show);
        if (show)
        {
            // The cost line is shown only for the paid mode. That mode starts with an empty input
            // and a cost colored white or the shortfall color. The free mode pre-fills the input
            // with the current notice.
            this.changeNoticeCostObj.SetActive(this.changeNoticeType == 2);
            if (this.changeNoticeType == 2)
            {
                this.changeNoticeInputLab.value = string.Empty;
                UILabel costLab = this.changeNoticeCostObj.transform.Find("Label_ConsumeNum").GetComponent<UILabel>();
                bool enoughCoin = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)Singleton<MiracleAllienceData>.Instance.SendNoticeCostMoney;
                costLab.text = Singleton<MiracleAllienceData>.Instance.SendNoticeCostMoney.ToString();
                costLab.color = (enoughCoin ? Color.white : ToolHelper.Instance.unEnoughColor);
            }
            else
            {
                this.changeNoticeInputLab.value = ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.context);
            }
        }
	}
	/// <summary>
	/// Sends the edited notice. The text is cut to 50 characters in mode 1, or to
	/// SendNoticeLabCount in mode 2; for example, a 60-character mode 1 notice keeps its first 50
	/// characters.
	/// </summary>
	public void OnClickSendChangeNotice(GameObject go)
	{
		changeNoticeMsg = changeNoticeInputLab.value;
        if (changeNoticeType == 1)
        {
            changeNoticeMsg = (changeNoticeMsg.Length > 50) ? changeNoticeMsg.Substring(0, 50) : changeNoticeMsg;
        }
        else
        {
            changeNoticeMsg = (changeNoticeMsg.Length > Singleton<MiracleAllienceData>.Instance.SendNoticeLabCount) ? changeNoticeMsg.Substring(0, Singleton<MiracleAllienceData>.Instance.SendNoticeLabCount) : changeNoticeMsg;
        }
        // In mode 1, a notice equal to the current one, ignoring case, is refused and nothing is
        // sent.
        if (changeNoticeType == 1 && changeNoticeMsg.Equals(ToolHelper.Instance.ConvertByteToString(Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.context), StringComparison.OrdinalIgnoreCase))
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5108, new object[0]), true, false);
            return;
        }
        if (!string.IsNullOrEmpty(changeNoticeMsg))
        {
            // Shielded words are filtered before sending. Mode 1 sends operation 2 and closes the
            // editor without any coin check.
            changeNoticeMsg = ToolHelper.Instance.ShieldWordText(changeNoticeMsg, true);
            if (changeNoticeType == 1)
            {
                Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(2, changeNoticeMsg, 1uL, 0uL);
                changeNoticeObj.SetActive(false);
                return;
            }
            // Mode 2 sends operation 17 only when the coin covers the cost; otherwise it falls
            // through to the exchange box.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)Singleton<MiracleAllienceData>.Instance.SendNoticeCostMoney)
            {
                DebugUtil.Log("发布公告------");
                Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(17, changeNoticeMsg, 1uL, 0uL);
                changeNoticeObj.SetActive(false);
                return;
            }
            DebugUtil.Log(" money not engugh------");
            MiracleShopData shopData = Singleton<MiracleShopData>.Instance;
            // The exchange box is asked for the shortfall; for example, a cost of 500 with 320
            // coin asks for 180. The editor stays open, and the callback recolors the cost label
            // after a purchase.
            int price = Singleton<MiracleAllienceData>.Instance.SendNoticeCostMoney - (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.coin; int buyType = 1;
            shopData.OpenExChangeBox(price, buyType, delegate
            {
                UILabel costLab = this.changeNoticeCostObj.transform.Find("Label_ConsumeNum").GetComponent<UILabel>();
                bool enoughCoin = Singleton<MiracleHero>.Instance.OnLineHeroRole.coin >= (uint)Singleton<MiracleAllienceData>.Instance.SendNoticeCostMoney;
                costLab.color = (enoughCoin ? Color.white : ToolHelper.Instance.unEnoughColor);
            }, null);
        }
        else
        {
            // An empty notice shows an error tip, and the tip text differs between mode 1 and mode
            // 2.
            var changeNoticeTips = 5377;
            if (changeNoticeType == 1)
            {
                changeNoticeTips = 7509;
            }
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(changeNoticeTips, new object[0]), true, false);
        } 
	}
	public void OnValueChange()
	{
        Singleton<ToolHelper>.Instance.DeleteSymbol(changeNameInputLab);
	}
	/// <summary>
	/// Runs on every change to the notice input and rewrites the value through the shielded-word
	/// filter while the user types.
	/// </summary>
	public void ChangeLabMessage()
	{
        changeNoticeInputLab.value = ToolHelper.Instance.ShieldWordText(changeNoticeInputLab.value, true);
	}
	/// <summary>
	/// Buttons named UI_Btn_Close or UI_Btn_Cancel hide the rename window, and any other sender
	/// opens it at step 1. The window shows the crystal cost, colored by affordability, and a line
	/// with the count of item 1650 in the backpack.
	/// </summary>
	public void OnClickAllienceChangeNameMenu(GameObject go)
	{
		bool show = true;
		if (null != go)
		{
			if (go.name.Equals("UI_Btn_Close", StringComparison.OrdinalIgnoreCase) || go.name.Equals("UI_Btn_Cancel", StringComparison.OrdinalIgnoreCase))
			{
				show = false;
			}
		}
		this.changeNameObj.SetActive(show);
		if (show)
		{
			this.changeNameStep1Obj.SetActive(true);
			this.changNameStep2Obj.SetActive(false);
			this.changeNameCostLab.text = Singleton<MiracleAllienceData>.Instance.RenameAllienceNameCostCrystal.ToString();
			RefreshCostColor();
			this.changeNameItemLab.text = Singleton<MiracleLanguageManager>.Instance.GetText(6098, new object[]
			{
				Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1650)
			});
		}
	}
	/// <summary>
	/// Compares the rename cost with the hero's ticket as signed 64-bit values. For example, a cost
	/// of 100 with 80 tickets shows the shortfall color, while 100 tickets shows white.
	/// </summary>
	public void RefreshCostColor()
	{
		if (Singleton<MiracleAllienceData>.Instance.RenameAllienceNameCostCrystal > (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket))
		{
			this.changeNameCostLab.color = ToolHelper.Instance.unEnoughColor;
		}
		else
		{
			this.changeNameCostLab.color = Color.white;
		}
	}
	/// <summary>
	/// Step 1 removes every space before checking the length. For example, "A B" becomes "AB" and
	/// passes, while "A " becomes "A" and is refused.
	/// </summary>
	public void CreateStep1(GameObject go)
	{
		this.changeAllienceName = this.changeNameInputLab.value;
		this.changeAllienceName = this.changeAllienceName.Replace(" ", "");
		if (this.changeAllienceName.Length < 2)
		{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5089, new object[0]), true, false);
		}
		else
		{
			this.changeNameCostTipsLab.text = string.Empty;
            if (!string.IsNullOrEmpty(this.changeAllienceName))
            {
                // The name must pass the shielded-word check, the unlawful-word check and the
                // string length limit, in that order. Each failure stops before step 2.
                if (ToolHelper.Instance.HasShieldWordName(this.changeAllienceName, true))
                {
                    DebugUtil.Log("屏蔽字不通过");
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
                    return;
                }
                if (ToolHelper.Instance.HasUnlawfulWordName(this.changeAllienceName))
                {
                    MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6099, new object[0]), true, false);
                    return;
                }
                if (ToolHelper.Instance.IsStringOutLimit(changeAllienceName))
                {
                    return;
                }
                DebugUtil.Log("战盟改名输入完毕");
                // When all checks pass, the window switches to step 2 and shows the cleaned name
                // for confirmation.
                this.changeNameStep1Obj.SetActive(false);
                this.changNameStep2Obj.SetActive(true);
                this.changeNameLab.text = this.changeAllienceName;
            }
            else
            {
                DebugUtil.Log("屏蔽字不通过");
            }
		}
	}
	/// <summary>
	/// The rename is allowed when the tickets cover the cost or the backpack holds at least one of
	/// item 1650, so either resource is enough.
	/// </summary>
	public void CreateStpe2(GameObject go)
	{
		int money;
        if (Singleton<MiracleAllienceData>.Instance.RenameAllienceNameCostCrystal <= (long)((ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket) || Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1650) > 0)
		{
			DebugUtil.Log("确认改名 send msg");
			bool allStars = false;
			// A name made only of asterisks, as many as its length (for example "***"), is refused
			// with the shielded-word error.
			string value = new string('*', this.changeAllienceName.Length);
			if (value.Equals(this.changeAllienceName, StringComparison.OrdinalIgnoreCase))
			{
				allStars = true;
			}
			if (allStars)
			{
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000130, new object[0]), true, false);
			}
			else
			{
				Singleton<MiracleAllienceData>.Instance.SendOperateAllienceMsg(1, this.changeAllienceName, 1uL, 0uL);
			}
		}
		else
		{
			// When funds are short, the exchange box is asked for the ticket shortfall with buy
			// type 3. Its second callback reopens the rename window.
			money = (int)((ulong)Singleton<MiracleAllienceData>.Instance.RenameAllienceNameCostCrystal - (ulong)Singleton<MiracleHero>.Instance.OnLineHeroRole.ticket);
			MiracleShopData shopData = Singleton<MiracleShopData>.Instance;
            int buyType = 3; shopData.OpenExChangeBox(money, buyType, null, delegate
			{
				this.changeNameObj.SetActive(true);
			});
		}
		// The rename window is hidden in every case, whether after sending, after a refusal or
		// after the exchange box is opened.
		this.changeNameObj.SetActive(false);
	}
	/// <summary>
	/// Returns from step 2 to step 1 and recolors the cost, since the ticket count may have
	/// changed.
	/// </summary>
	public void CancleCreateStpe2(GameObject go)
	{
		DebugUtil.Log("取消改名");
		this.changeNameStep1Obj.SetActive(true);
		this.changNameStep2Obj.SetActive(false);
		this.RefreshCostColor();
	}
}
