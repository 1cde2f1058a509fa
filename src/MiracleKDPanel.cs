/*
 * Drives the boss-event panel: it looks up its child widgets once, sends request messages on a
 * timer for world attack news and rank lists, and every 0.2 seconds refreshes the countdown, boss
 * stage, health bar and the cooldown state of the rob and challenge buttons from
 * MiracleKDContool.Instance.CurKDInfo and server time. Enabling and disabling the object starts
 * and stops those timers; on the very first opening, Start begins the request timers instead of
 * OnEnable. Rank lists are rebuilt from up to ten cell prefabs loaded asynchronously, and when a
 * list is longer a UIWrapContent recycles those cells while scrolling. The rob sub-panel is loaded
 * on demand and kept as a child of this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public class MiracleKDPanel : MonoBehaviour {

    GameObject btnClose;
    GameObject btnRob;
    GameObject btnDekaron;
    UILabel robshow;
    UILabel bossshow;
    GameObject btnPersonal;
    GameObject btnAlliance;
    GameObject perHightLight;
    GameObject allianceHightLight;

    BoxCollider robbox;
    BoxCollider bossbox;
    UISprite robsprite;
    UISprite bosssprite;

    UILabel timecount;
    UILabel ownerRank;
    UILabel ownerIntegral;
    UILabel fractionNum;
    UILabel hpNum_show;
    UISprite Slider;
    GameObject SliderSign;
    GameObject personalRank;
    GameObject allianceRank;

    UIScrollView perScrollView;
    UIWrapContent perGird;

    UIScrollView allianceScrollView;
    UIWrapContent allianceGird;

    UILabel allianceName;
    UILabel allianceLeader;
    UILabel alliancePeopleCount;
    UILabel allianceFraction;
    UILabel allianceRankNum;

    //世界频道
    List<UILabel> allInfo = new List<UILabel>();
    //个人频道
    List<UILabel> perInfo = new List<UILabel>();
    /// <summary>
    /// Original local positions of the three personal-channel labels, captured at the end of Init;
    /// ShowSelfChanel moves non-empty labels onto these slots so the lines stay packed from the
    /// top.
    /// </summary>
    List<Vector3> poslists = new List<Vector3>();

    /// <summary>
    /// True until the first Start runs. OnEnable fires before Start on first activation, so OnBack
    /// checks this flag to skip work that Start will do, which keeps the request timers from being
    /// started twice.
    /// </summary>
    bool isfirstopen = true;

    /// <summary>
    /// Rob sub-panel, filled in by the asset-load callback in RobReqSuc or EndReqSuc and parented
    /// under this panel.
    /// </summary>
    public MiracleKDRob RobPanel;
    
    /// <summary>
    /// Despite the name, true means the rob button is currently usable (collider on, normal atlas);
    /// ShowORHideRobBtn writes it, and UpdateLogic reads it so the atlas is only swapped when the
    /// state actually changes.
    /// </summary>
    bool showRobgray = true;
    /// <summary>
    /// Same meaning as showRobgray, for the challenge button.
    /// </summary>
    bool showBossgray = true;
    KDBossInfo kdBossInfo;
    /// <summary>
    /// Event duration copied from KDBossInfo id 1 in StartFunc; UpdateLogic adds it to
    /// bossCreateTime to get the countdown end.
    /// </summary>
    int lastTime;

    GameObject activego;

    /// <summary>
    /// Guards Init so the widget lookups and list filling run once even if Init is called again
    /// after Awake.
    /// </summary>
    bool isinit = false;

    /// <summary>
    /// Set when the rob sub-panel load starts and never cleared here, so a second click while the
    /// asset is still loading does not start another load; later calls take the else branch and act
    /// only once RobPanel exists.
    /// </summary>
    bool iscreatepanel = false;

    bool isgray_rob;
    bool isgray_boss;

    public void Awake()
    {
        Init();
    }

    public void Init()
    {

        // A second call would append three more labels to allInfo, perInfo and poslists, so the
        // early return keeps those lists at exactly three entries.
        if (isinit)
            return;

        isinit = true;

        // Every widget lookup below is relative to the "active" child, which Show toggles to hide
        // or show the whole panel body.
        activego = transform.Find("active").gameObject;

        //按钮================================================
		btnClose = activego.transform.Find("BtnNode/BtnClose").gameObject;
		btnRob = activego.transform.Find("BtnNode/BtnRobFraction").gameObject;
		btnDekaron = activego.transform.Find("BtnNode/BtnDekaronKunDum").gameObject;

		//排名的两个按钮
		btnPersonal = activego.transform.Find("BtnNode/BtnPersonal").gameObject;
		btnAlliance = activego.transform.Find("BtnNode/BtnAlliance").gameObject;
		perHightLight = btnPersonal.transform.Find("Sprite").gameObject;
		allianceHightLight = btnAlliance.transform.Find("Sprite").gameObject;
        // Personal ranking is the default tab, so its highlight starts on and the alliance
        // highlight starts off.
        perHightLight.SetActive(true);
        allianceHightLight.SetActive(false);
        //================================================

        //获得按钮================================================
        robshow = btnRob.transform.Find("Label").GetComponent<UILabel>();
        bossshow = btnDekaron.transform.Find("Label").GetComponent<UILabel>();

        robbox = btnRob.GetComponent<BoxCollider>();
        bossbox = btnDekaron.GetComponent<BoxCollider>();

        robsprite = btnRob.GetComponent<UISprite>();
        bosssprite = btnDekaron.GetComponent<UISprite>();

        // Sets the button sprites to their normal atlas, matching showRobgray and showBossgray
        // starting as true.
        robsprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(robsprite.atlas);
        bosssprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(bosssprite.atlas);
        //================================================

        //显示信息
		timecount = activego.transform.Find("Label_SurplusTime/Label_TimeNum").GetComponent<UILabel>();
		ownerRank = activego.transform.Find("Label_Ranking/Label_RankingNum").GetComponent<UILabel>();
        ownerIntegral = activego.transform.Find("Label_Integral/Label_IntegralNum").GetComponent<UILabel>();

		//boss信息
		fractionNum = activego.transform.Find("DateNode/BossDateNode/Label_FractionNum").GetComponent<UILabel>();
		hpNum_show = activego.transform.Find("DateNode/BossDateNode/StageBg/Label_HpNum").GetComponent<UILabel>();
		Slider = activego.transform.Find("DateNode/BossDateNode/BossHpBg/BossHp").GetComponent<UISprite>();
		SliderSign = activego.transform.Find("DateNode/BossDateNode/BossHpBg/BossHp/Sprite").gameObject;

        // 550 is the full-health width of the bar; UpdateLogic shrinks it from this value, and the
        // marker sits 20 units inside the right end, at x = 530.
        Slider.width = 550;
        SliderSign.transform.localPosition = new Vector3(Slider.width - 20, 0);

        //公告
        for (int i = 0; i < 3; i++)
        {
            allInfo.Add(activego.transform.Find("DateNode/All/Label" + i).GetComponent<UILabel>());
            perInfo.Add(activego.transform.Find("DateNode/Personal/Label" + i).GetComponent<UILabel>());
        }

        //排名
        personalRank = activego.transform.Find("FractionRankingNode").gameObject;
        allianceRank = activego.transform.Find("AllianceFractionRankingNode").gameObject;
        personalRank.SetActive(true);
        allianceRank.SetActive(false);
        perScrollView = activego.transform.Find("FractionRankingNode/RankingListNode/List").GetComponent<UIScrollView>();
        allianceScrollView = activego.transform.Find("AllianceFractionRankingNode/RankingListNode/List").GetComponent<UIScrollView>();
        perGird = activego.transform.Find("FractionRankingNode/RankingListNode/List/Grid").GetComponent<UIWrapContent>();
        allianceGird = activego.transform.Find("AllianceFractionRankingNode/RankingListNode/List/Grid").GetComponent<UIWrapContent>();
        allianceName = allianceRank.transform.Find("AllianceDataNode/Label_Alliance/Label_AllianceName").GetComponent<UILabel>();
        allianceLeader = allianceRank.transform.Find("AllianceDataNode/Label_Leader/Label_LeaderName").GetComponent<UILabel>();
        alliancePeopleCount = allianceRank.transform.Find("AllianceDataNode/Label_People/Label_PeopleNum").GetComponent<UILabel>();
        allianceFraction = allianceRank.transform.Find("AllianceDataNode/Label_Fraction/Label_FractionNum").GetComponent<UILabel>();
        allianceRankNum = allianceRank.transform.Find("AllianceDataNode/Label_AllianceRanking/Label_AllianceRankingNum").GetComponent<UILabel>();

        //设置默认高亮按钮为个人排名
        btnPersonal.GetComponent<UIToggle>().Set(true);

        // Runs after perInfo is filled, so poslists[i] matches perInfo[i].
        for (int i = 0; i < perInfo.Count; i++)
        {
            poslists.Add(perInfo[i].transform.localPosition);
        }
    }

    // Use this for initialization
    public void Start()
    {
        StartFunc();
    }

    /// <summary>
    /// Wires the button handlers and loads the boss config. It must run after Init, because it uses
    /// the button and label fields Init fills.
    /// </summary>
    public void StartFunc()
    {

        //按钮响应
        UIEventListener.Get(btnClose).onClick = Close;
        UIEventListener.Get(btnRob).onClick = RobClick;
        UIEventListener.Get(btnDekaron).onClick = DekaronClick;

        //高亮按钮
        UIEventListener.Get(btnPersonal).onClick = PersonalClick;
        UIEventListener.Get(btnAlliance).onClick = AllianceClick;

        // KDBossInfo row 1 supplies lastTime, bossLastTime, scoreRate and getRankTime for the
        // whole panel; UpdateLogic and GetStage dereference it without a null check.
        kdBossInfo = InfoMgr<KDBossInfo>.Instance.GetInfo(1);
        
        lastTime = kdBossInfo.lastTime;

        ownerRank.text = "";
        ownerIntegral.text = "";
        // CurKDInfo can still be null on first open, so both labels stay blank until the data
        // arrives; a rank of 0 is shown as "--".
        if (MiracleKDContool.Instance.CurKDInfo != null)
        {
            ownerRank.text = MiracleKDContool.Instance.CurKDInfo.myRank == 0 ? "--" : MiracleKDContool.Instance.CurKDInfo.myRank.ToString();
            ownerIntegral.text = MiracleKDContool.Instance.CurKDInfo.myScore.ToString();
        }
        if (isfirstopen)
        {
            isfirstopen = false;
            // getRankTime is multiplied by 0.001 because InvokeRepeating takes seconds, e.g. 5000
            // gives a request every 5 seconds; both requests fire immediately at delay 0.
            InvokeRepeating("GetWordAttackMessage", 0, kdBossInfo.getRankTime * 0.001f);
            InvokeRepeating("GetrankMessage", 0, kdBossInfo.getRankTime * 0.001f);
        }

    }

    public void OnEnable()
    {
        OnBack();
    }

    /// <summary>
    /// Called on every enable. UpdateLogic always starts ticking here; the rest only runs when the
    /// panel is reopened, since the first opening is handled by StartFunc.
    /// </summary>
    public void OnBack()
    {
        InvokeRepeating("UpdateLogic", 0.1f, 0.2f);

        //第一次开启界面进来不处理以下代码 第一次进入会在START里面处理
        if(isfirstopen)
        {
            return;
        }

        isfirstopen = false;

        // kdBossInfo is normally set by StartFunc already; it is reloaded here in case it is null.
        if (kdBossInfo == null)
        {
            kdBossInfo = InfoMgr<KDBossInfo>.Instance.GetInfo(1);
        }

        InvokeRepeating("GetWordAttackMessage", 0, kdBossInfo.getRankTime * 0.001f);
        InvokeRepeating("GetrankMessage", 0, kdBossInfo.getRankTime * 0.001f);

        // OnMoveOut reset both flags to true, so on reopen both buttons are grayed here first;
        // UpdateLogic then re-enables each one whose cooldown has ended, on its next tick.
        if (isinit)
        {
            if (showRobgray)
            {
                ShowORHideRobBtn(false);
            }
            if (showBossgray)
            {
                ShowORHideBossBtn(false);
            }
            btnPersonal.GetComponent<UIToggle>().Set(true);
            PersonalClick(null);
        }

        // 关闭开始Boss进入关卡来的打开的玩家面板
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIPlayerInfo);
        
    }

    public void OnDisable()
    {
        OnMoveOut();
    }

    /// <summary>
    /// Stops all three repeating calls and marks both buttons as usable, so the next OnBack grays
    /// them until UpdateLogic reevaluates the cooldowns.
    /// </summary>
    public void OnMoveOut()
    {
        CancelInvoke("UpdateLogic");
        CancelInvoke("GetWordAttackMessage");
        CancelInvoke("GetrankMessage");
        showRobgray = true;
        showBossgray = true;
    }

    //获取世界战况消息
    public void GetWordAttackMessage()
    {
        CmdKDBossWorldAttackInfoReq data = new CmdKDBossWorldAttackInfoReq();
        var net = MiracleKDBossWorldAttackMessage.Instance.GetData<CmdKDBossWorldAttackInfoReq>(data);
        Net.NetClient.Instance.SendData(net);
    }

    //获取排名消息
    public void GetrankMessage()
    {
        CmdKDBossRankInfoReq data = new CmdKDBossRankInfoReq();
        // Asks for whichever tab is visible: 1 for personal when that node is active, 2 for
        // alliance otherwise, the same codes PersonalClick and AllianceClick send.
        data.type = (uint)(personalRank.activeSelf ? 1 : 2);
        var net = MiracleKDBossRankMessage.Instance.GetData<CmdKDBossRankInfoReq>(data);
        Net.NetClient.Instance.SendData(net);
    }

    //关闭界面
    public void Close(GameObject go)
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIKunDum);
    }

    //显示界面
    public void Show(bool show)
    {
        activego.SetActive(show);
        if (show)
        {
            btnPersonal.GetComponent<UIToggle>().Set(true);
            PersonalClick(null);
        }
    }

    //获取抢夺列表Click
    public void RobClick(GameObject go)
    {
        CmdKDBossGetRoleListReq data = new CmdKDBossGetRoleListReq();
        var net = MiracleKDBossGetRoleListMessage.Instance.GetData<CmdKDBossGetRoleListReq>(data);
        Net.NetClient.Instance.SendData(net);
    }

    //请求成功
    public void RobReqSuc()
    {
        if (MiracleKDContool.Instance.CurKDInfo.attackRoleCdEnd >= MiracleTime.Instance.CurServerTime)
        {
            return;
        }

        if (RobPanel == null && !iscreatepanel)
        {
			iscreatepanel = true;
			MiracleResourceManager.Instance.LoadUIAssetBundle("UIKunDumRob", MiracleEnumType.TargetType.UIVIEW, typeof(GameObject), delegate(UnityEngine.Object asset) {
				GameObject o = (GameObject)asset;

				GameObject temp = Instantiate(o) as GameObject;
				// The instance is parented under this panel and reset to zero position and unit
				// scale so it lines up with this panel's layout.
				temp.transform.parent = transform;
				temp.transform.localPosition = Vector3.zero;
				temp.transform.localScale = Vector3.one;

				RobPanel = ToolHelper.Instance.GetComponentNeed<MiracleKDRob>(temp);
				RobPanel.CreateRobInfo();
				RobPanel.gameObject.SetActive(true);
			});
        }
        else
        {
            if (RobPanel != null)
            {
                RobPanel.CreateRobInfo();
                RobPanel.gameObject.SetActive(true);
            }
        }
    }

    //打开抢夺界面并执行回调
    public void EndReqSuc(Action action = null)
    {
        if (RobPanel == null && !iscreatepanel)
        {
			iscreatepanel = true;
			MiracleResourceManager.Instance.LoadUIAssetBundle("UIKunDumRob", MiracleEnumType.TargetType.UIVIEW, typeof(GameObject), delegate(UnityEngine.Object asset) {
				GameObject o = (GameObject)asset;

				GameObject temp = Instantiate(o) as GameObject;
				temp.transform.parent = transform;
				temp.transform.localPosition = Vector3.zero;
				temp.transform.localScale = Vector3.one;

				RobPanel = ToolHelper.Instance.GetComponentNeed<MiracleKDRob>(temp);

				if (action != null)
				{
					action();
				}
				
				RobPanel.gameObject.SetActive(true);
			});
        }
        else
        {
            if (RobPanel != null)
            {
				if (action != null)
				{
					action();
				}
				
				RobPanel.gameObject.SetActive(true);
            }
        }
    }

    //挑战demaron
    public void DekaronClick(GameObject go)
    {
        // The challenge is ignored while attackBossCdEnd has not yet passed server time.
        if (MiracleKDContool.Instance.CurKDInfo.attackBossCdEnd >= MiracleTime.Instance.CurServerTime)
        {
            return;
        }

        // If the hero is in a team and has not temporarily left it, a confirm box asks first; on
        // confirm it requests a temporary leave and then sends the attack request, without waiting
        // for a reply to the leave request.
        if (MiracleTeamMessage.Instance.IsHaveTeam && !MiracleTeamMessage.Instance.IsTeamMemberTempLeave(MiracleHero.Instance.OnLineHeroRole.roleID))
        {
            MiracleUIManager.Instance.ShowPanel<MiracleConfirmBox>(MiracleEnumType.UIType.MBOX, Vector3.zero, delegate(MiracleConfirmBox box) 
            {
                // Text 777 is formatted with text 882, the same text UpdateLogic puts on the
                // challenge button when it is ready.
                string str = MiracleLanguageManager.Instance.GetText(777, MiracleLanguageManager.Instance.GetText(882));

                box.ShowBox(str, delegate() 
                {
                    MiracleTeamMessage.Instance.ReqTempLeave();
                    EnterKD();
                }, null, false);
            });
        }
        else
        {
            EnterKD();
        }
    }
    
    //请求进入Boss
    public void EnterKD()
    {
        CmdKDBossAttackReq data = new CmdKDBossAttackReq();
        var net = MiracleKDBossAttackMessage.Instance.GetData<CmdKDBossAttackReq>(data);
        Net.NetClient.Instance.SendData(net);        
    }

    //个人排名
    public void PersonalClick(GameObject go)
    {
        GetRankInfo(1);
        perHightLight.SetActive(true);
        allianceHightLight.SetActive(false);

        personalRank.SetActive(true);
        allianceRank.SetActive(false);

        perScrollView.ResetPosition();

        // The scroll view is placed at (0, 330) with a zero clip offset after ResetPosition;
        // CreateAction_per repeats this same placement after the cells are rebuilt.
        perScrollView.transform.localPosition = new Vector3(0, 330);
        perScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    //公会排名
    public void AllianceClick(GameObject go)
    {
        GetRankInfo(2);
        perHightLight.SetActive(false);
        allianceHightLight.SetActive(true);

        personalRank.SetActive(false);
        allianceRank.SetActive(true);

        allianceScrollView.ResetPosition();

        // The alliance list sits at x = 34 instead of 0; CreateAction_alliance uses the same
        // position.
        allianceScrollView.transform.localPosition = new Vector3(34, 330);
        allianceScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);
    }

    //获取排名
    public void GetRankInfo(int type)
    {
        CmdKDBossRankInfoReq data = new CmdKDBossRankInfoReq();
        data.type = (uint)type;
        var net = MiracleKDBossRankMessage.Instance.GetData<CmdKDBossRankInfoReq>(data);
        Net.NetClient.Instance.SendData(net);
    }

    //生成个人排名信息
    public void ShowPersonalRankInfo(Action action = null)
    {
        NGUITools.DestroyChildren(perGird.transform);
        GameObject cell = null;

        MiracleResourceManager.Instance.LoadUIAssetBundle("RankingNode_Personal", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset) {

			cell = (GameObject)asset;

			// Caps the cell count at ten: with 25 entries ten cells are made, and CreateAction_per
			// then recycles them through UIWrapContent; with 3 entries three cells are made.
			int loadCount = MiracleKDContool.Instance.RankRoleLists.Count > 10 ? 10 : MiracleKDContool.Instance.RankRoleLists.Count;
			for (int i = 0; i < loadCount; i++)
			{
				GameObject temp = Instantiate(cell) as GameObject;
				temp.transform.parent = perGird.transform;
				temp.transform.localScale = Vector3.one;
				temp.name = i.ToString();
				// Each cell is rotated 90 degrees about z and spaced 55 units apart along local x,
				// e.g. cells 0, 1, 2 at x = 0, 55, 110.
				temp.transform.localEulerAngles = new Vector3(0, 0, 90);
				temp.transform.localPosition = new Vector3(55 * i, 0);
				temp.SetActive(i < MiracleKDContool.Instance.RankRoleLists.Count);

				if (temp.activeSelf)
				{
					MiracleKDRankPersernalItem mii = ToolHelper.Instance.GetComponentNeed<MiracleKDRankPersernalItem>(temp);
					mii.SetData(MiracleKDContool.Instance.RankRoleLists, i);
				}

				if (i < MiracleKDContool.Instance.RankRoleLists.Count)
				{
					perScrollView.restrictWithinPanel = true;
				}
			}

			if (action != null)
			{
				action();
			}
		});
    }

    //生成公会排名信息
    public void ShowAllianceRankInfo(Action action = null)
    {
        // Same build as the personal list, but for guild entries using the "RankingNode" cell and
        // MiracleKDRankItem.
        NGUITools.DestroyChildren(allianceGird.transform);
        GameObject cell = null;

        MiracleResourceManager.Instance.LoadUIAssetBundle("RankingNode", MiracleEnumType.TargetType.CELL, typeof(GameObject), delegate(UnityEngine.Object asset) {

			cell = (GameObject)asset;
			int loadCount = MiracleKDContool.Instance.RankGuildLists.Count > 10 ? 10 : MiracleKDContool.Instance.RankGuildLists.Count;

			for (int i = 0; i < loadCount; i++)
			{
				GameObject temp = Instantiate(cell) as GameObject;
				temp.transform.parent = allianceGird.transform;
				temp.transform.localScale = Vector3.one;
				temp.name = i.ToString();
				temp.transform.localEulerAngles = new Vector3(0, 0, 90);
				temp.transform.localPosition = new Vector3(55 * i, 0);
				temp.SetActive(i < MiracleKDContool.Instance.RankGuildLists.Count);

				if (temp.activeSelf)
				{
					MiracleKDRankItem mii = ToolHelper.Instance.GetComponentNeed<MiracleKDRankItem>(temp);
					mii.SetData(MiracleKDContool.Instance.RankGuildLists, i);
				}

				if (i < MiracleKDContool.Instance.RankGuildLists.Count)
				{
					allianceScrollView.restrictWithinPanel = true;
				}
			}

			if (action != null)
			{
				action();
			}
		});

        // Runs right after the load is started, not inside its callback, so the player's own guild
        // block can update before the cells are created.
        ShowSelfGuildInfo();
    }

    /// <summary>
    /// Hooked to the panel's onClipMove only when recycling is active, so the wrap grid repositions
    /// its cells as the list scrolls.
    /// </summary>
    protected virtual void OnMove(UIPanel panel)
    {
        perGird.WrapContent();
    }

    protected virtual void OnMove_1(UIPanel panel)
    {
        allianceGird.WrapContent();
    }

    /// <summary>
    /// Chooses between recycling and static layout. With more entries than cells, UIWrapContent is
    /// reconfigured to cover indices 0 to count-1, e.g. 25 entries gives maxIndex 24, and fills
    /// cells through OnUpdataItem_personal; otherwise wrapping and the clip hook are turned off and
    /// the existing cells are laid out directly.
    /// </summary>
    public void CreateAction_per()
    {
        perScrollView.transform.localPosition = new Vector3(0, 330);
        perScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);

        if (MiracleKDContool.Instance.RankRoleLists.Count > perGird.transform.childCount)
        {
            // The wrap grid is disabled while its bounds and callback are changed and then
            // re-enabled, before the sort and wrap calls that use them.
            perGird.enabled = false;
            perGird.minIndex = 0;              //最小index值 
            perGird.maxIndex = MiracleKDContool.Instance.RankRoleLists.Count - 1;           //最大index值
            perGird.onInitializeItem = OnUpdataItem_personal;
            perGird.enabled = true;
            perGird.SortBasedOnScrollMovement();          //基于滚动条,当前排序,一开始排序
            perGird.WrapContent();

            perScrollView.GetComponent<UIPanel>().onClipMove = OnMove;
        }
        else
        {
            // Without wrapping, the clip hook is removed and dragging is disabled when the content
            // fits inside the panel.
            perScrollView.GetComponent<UIPanel>().onClipMove = null;
            perScrollView.disableDragIfFits = true;
            perGird.enabled = false;
            perGird.onInitializeItem = null;
            perScrollView.ResetPosition();
            SetItemPos_per(perGird.transform);
        }
    }
    /// <summary>
    /// Alliance counterpart of CreateAction_per, driven by RankGuildLists and OnMove_1.
    /// </summary>
    public void CreateAction_alliance()
    {
        allianceScrollView.transform.localPosition = new Vector3(34, 330, 0);
        allianceScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0, 0);

        if (MiracleKDContool.Instance.RankGuildLists.Count > allianceGird.transform.childCount)
        {
            allianceGird.enabled = false;
            allianceGird.minIndex = 0;              //最小index值 
            allianceGird.maxIndex = MiracleKDContool.Instance.RankGuildLists.Count - 1;           //最大index值
            allianceGird.onInitializeItem = OnUpdataItem_alliance;
            allianceGird.enabled = true;
            allianceGird.SortBasedOnScrollMovement();          //基于滚动条,当前排序,一开始排序
            allianceGird.WrapContent();

            allianceScrollView.GetComponent<UIPanel>().onClipMove = OnMove_1;
        }
        else
        {
            allianceScrollView.GetComponent<UIPanel>().onClipMove = null;
            allianceScrollView.disableDragIfFits = true;
            allianceGird.enabled = false;
            allianceGird.onInitializeItem = null;
            allianceScrollView.ResetPosition();
            SetItemPos_alliance(allianceGird.transform);
        }
    }

    /// <summary>
    /// Wrap callback: binds a recycled cell to its list entry, using realindex when it is
    /// non-negative and falling back to the cell index otherwise.
    /// </summary>
    public void OnUpdataItem_personal(GameObject go, int index, int realindex)
    {
        MiracleKDRankPersernalItem kdo = ToolHelper.Instance.GetComponentNeed<MiracleKDRankPersernalItem>(go);
        kdo.SetData(MiracleKDContool.Instance.RankRoleLists, realindex >= 0 ? realindex : index);
    }

    public void OnUpdataItem_alliance(GameObject go, int index, int realindex)
    {
        MiracleKDRankItem kdo = ToolHelper.Instance.GetComponentNeed<MiracleKDRankItem>(go);
        kdo.SetData(MiracleKDContool.Instance.RankGuildLists, realindex >= 0 ? realindex : index);
    }

    /// <summary>
    /// Packs the active children 55 units apart in order, skipping inactive ones; the data index
    /// passed is the child index i, while the position uses the running count of active children.
    /// </summary>
    public void SetItemPos_per(Transform parent)
    {
        int cunt = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                MiracleKDRankPersernalItem temp = ToolHelper.Instance.GetComponentNeed<MiracleKDRankPersernalItem>(parent.GetChild(i).gameObject);
                temp.transform.localPosition = new Vector3(55 * cunt, 0);
                temp.SetData(MiracleKDContool.Instance.RankRoleLists, i);
                cunt++;
            }
        }
    }

    public void SetItemPos_alliance(Transform parent)
    {
        int cunt = 0;
        for (int i = 0; i < parent.childCount; i++)
        {
            if (parent.GetChild(i).gameObject.activeSelf)
            {
                MiracleKDRankItem temp = ToolHelper.Instance.GetComponentNeed<MiracleKDRankItem>(parent.GetChild(i).gameObject);
                temp.transform.localPosition = new Vector3(55 * cunt, 0);
                temp.SetData(MiracleKDContool.Instance.RankGuildLists, i);
                cunt++;
            }
        }
    }

    /// <summary>
    /// Name and leader come from the hero's current alliance, or "--" when there is none;
    /// attendance, score and rank always come from CurKDInfo, which must be non-null here.
    /// </summary>
    public void ShowSelfGuildInfo()
    {
        if (MiracleHero.Instance.OnLineHeroRole.HeroAllence != null && MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo != null)
        {
            allianceName.text = ToolHelper.Instance.ConvertByteToString(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.name);
            allianceLeader.text = ToolHelper.Instance.ConvertByteToString(MiracleHero.Instance.OnLineHeroRole.HeroAllence.CurAllenceInfo.leaderName);
        }
        else
        {
            allianceName.text = "--";
            allianceLeader.text = "--";
        }

        alliancePeopleCount.text = MiracleKDContool.Instance.CurKDInfo.myGuideAttendNum.ToString();
        allianceFraction.text = MiracleKDContool.Instance.CurKDInfo.myGuideScore.ToString();
        allianceRankNum.text = MiracleKDContool.Instance.CurKDInfo.myGuideRank.ToString();

    }

    //显示世界频道
    public void ShowWorldChanel()
    {
        // The newest entries are at the end of the list, so allInfo[0] shows the last entry,
        // allInfo[1] the one before it, and allInfo[2] the third from the end.
        List<AttackInfo> lists = MiracleKDContool.Instance.WorldChannelLists;
        if (lists.Count > 0)
        {
            allInfo[0].text = MiracleLanguageManager.Instance.GetText(865, ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 1].attackerName), ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 1].defenderName), lists[lists.Count - 1].score);
        }
        if (lists.Count > 1)
        {
            allInfo[1].text = MiracleLanguageManager.Instance.GetText(865, ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 2].attackerName), ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 2].defenderName), lists[lists.Count - 2].score);
        }
        if (lists.Count > 2)
        {
            allInfo[2].text = MiracleLanguageManager.Instance.GetText(865, ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 3].attackerName), ToolHelper.Instance.ConvertByteToString(lists[lists.Count - 3].defenderName), lists[lists.Count - 3].score);
        }
        // All three labels are cleared only when the list is empty; with one or two entries, the
        // labels beyond the list length keep their previous text.
        if(lists.Count <= 0)
        {
            allInfo[0].text = "";
            allInfo[1].text = "";
            allInfo[2].text = "";
        }
    }

    //显示个人频道
    public void ShowSelfChanel()
    {
        // Expects exactly three fixed slots: slot 0 uses only the score, slot 1 adds the defender
        // name, and slot 2 adds the attacker name. With fewer than three entries, the labels are
        // left unchanged.
        List<AttackInfo> lists = MiracleKDContool.Instance.SelfChannelLists;
        if (lists.Count < 3)
        {
            return;
        }
        // A zero score blanks its line; the emptiness check below depends on these labels being
        // set to "" rather than left unchanged.
        if (lists[0].score != 0)
        {
            perInfo[0].text = MiracleLanguageManager.Instance.GetText(868, lists[0].score);
        }
        else
        {
            perInfo[0].text = "";
        }
        if (lists[1].score != 0)
        {
            perInfo[1].text = MiracleLanguageManager.Instance.GetText(866, ToolHelper.Instance.ConvertByteToString(lists[1].defenderName), lists[1].score);
        }
        else
        {
            perInfo[1].text = "";
        }
        if (lists[2].score != 0)
        {
            perInfo[2].text = MiracleLanguageManager.Instance.GetText(867, ToolHelper.Instance.ConvertByteToString(lists[2].attackerName), lists[2].score);
        }
        else
        {
            perInfo[2].text = "";
        }

        if (perInfo[0].text == "")
        {
            if (perInfo[1].text == "")
            {
                perInfo[2].transform.localPosition = poslists[0];
            }
            else
            {
                perInfo[1].transform.localPosition = poslists[0];
                if (perInfo[2].text != "")
                {
                    perInfo[2].transform.localPosition = poslists[1];
                }
            }
        }
        else
        {
            perInfo[0].transform.localPosition = poslists[0];
            if (perInfo[1].text == "")
            {
                perInfo[2].transform.localPosition = poslists[1];
            }
            else
            {
                perInfo[1].transform.localPosition = poslists[1];
                perInfo[2].transform.localPosition = poslists[2];
            }
        }
    }

    //显示个人排名和积分
    public void ShowTimeInfo()
    {
        ownerRank.text = MiracleKDContool.Instance.CurKDInfo.myRank == 0 ? "--" : MiracleKDContool.Instance.CurKDInfo.myRank.ToString();
        ownerIntegral.text = MiracleKDContool.Instance.CurKDInfo.myScore.ToString();

        // The guild block is only refreshed while the alliance tab is visible;
        // ShowAllianceRankInfo updates it when that tab's list is rebuilt.
        if (allianceRank.activeSelf)
        {
            //更新排名
            ShowSelfGuildInfo();
        }
    }

    /// <summary>
    /// Splits bossLastTime evenly into one stage per scoreRate entry and returns the 1-based stage
    /// for the time elapsed since bossCreateTime. For example, 600 with 4 rates gives 150 per
    /// stage, and 320 elapsed gives 320 / 150 + 1 = 3; a small negative elapsed value truncates to
    /// stage 1.
    /// </summary>
    public int GetStage()
    {
        int time = kdBossInfo.bossLastTime / kdBossInfo.scoreRate.Length;
        int val = (int)(MiracleTime.Instance.CurServerTime - MiracleKDContool.Instance.CurKDInfo.bossCreateTime);
        return val / time + 1;
    }

    /// <summary>
    /// Runs every 0.2 seconds while enabled and does nothing until bossCreateTime is non-zero. Its
    /// steps are the countdown, stage text, health bar, and then the button states.
    /// </summary>
    public void UpdateLogic()
    {
        if (MiracleKDContool.Instance.CurKDInfo.bossCreateTime != 0)
        {
            // The arithmetic is done in long so the subtraction cannot go negative in unsigned
            // form; once the end time has passed, the countdown is replaced by text 820.
            if ((long)MiracleKDContool.Instance.CurKDInfo.bossCreateTime + lastTime >= MiracleTime.Instance.CurServerTime)
            {
                timecount.text = ToolHelper.Instance.ConverToLocalSecondTime((uint)((long)MiracleKDContool.Instance.CurKDInfo.bossCreateTime + lastTime - MiracleTime.Instance.CurServerTime));
            }
            else
            {
                timecount.text = MiracleLanguageManager.Instance.GetText(820);
            }

            // The stage can exceed the number of rates after the boss time has run out; then the
            // stage labels keep their last values instead of indexing past the array.
            if (GetStage() <= kdBossInfo.scoreRate.Length)
            {
                fractionNum.text = MiracleLanguageManager.Instance.GetText(879, kdBossInfo.scoreRate[GetStage() - 1] / 10000);
                hpNum_show.text = MiracleLanguageManager.Instance.GetText(880, GetStage());
            }
            
            if (MiracleTime.Instance.CurServerTime >= MiracleKDContool.Instance.CurKDInfo.bossCreateTime)
            {
                Slider.gameObject.SetActive(true);
                // The bar shrinks linearly from 550 over bossLastTime. For example, with
                // bossLastTime 600 and 300 elapsed, the width is 550 - 275 = 275 and the marker
                // sits at x = 255.
                Slider.width = 550 - (int)(550.0 / kdBossInfo.bossLastTime * (MiracleTime.Instance.CurServerTime - MiracleKDContool.Instance.CurKDInfo.bossCreateTime));
            }
            else
            {
                // Before the boss exists, the bar is hidden and given a width of 10, which still
                // places the marker at x = -10.
                Slider.gameObject.SetActive(false);
                Slider.width = 10;
            }
            
            SliderSign.transform.localPosition = new Vector3(Slider.width - 20, 0);

            // In the last 35 time units of the boss, both buttons are grayed and both show text
            // 6123, whatever their cooldowns are.
            if (MiracleKDContool.Instance.CurKDInfo.bossCreateTime + kdBossInfo.bossLastTime - 35 < MiracleTime.Instance.CurServerTime)
            {
                if (showRobgray)
                {
                    ShowORHideRobBtn(false);
                }
                if (showBossgray)
                {
                    ShowORHideBossBtn(false);
                }
                robshow.text = MiracleLanguageManager.Instance.GetSurfaceText(6123);
                bossshow.text = MiracleLanguageManager.Instance.GetSurfaceText(6123);
            }
            else
            {
                // While a cooldown runs, the button shows the raw remaining number and stays
                // grayed; once it passes, the ready text appears and the button is re-enabled. The
                // flag checks mean the atlas only changes on transitions.
                if (MiracleKDContool.Instance.CurKDInfo.attackRoleCdEnd >= MiracleTime.Instance.CurServerTime)
                {
                    robshow.text = (MiracleKDContool.Instance.CurKDInfo.attackRoleCdEnd - MiracleTime.Instance.CurServerTime).ToString();
                    if (showRobgray)
                    {
                        ShowORHideRobBtn(false);
                    }
                }
                else
                {
                    robshow.text = MiracleLanguageManager.Instance.GetText(881);
                    if (!showRobgray)
                    {
                        ShowORHideRobBtn(true);
                    }
                }
                if (MiracleKDContool.Instance.CurKDInfo.attackBossCdEnd >= MiracleTime.Instance.CurServerTime)
                {
                    bossshow.text = (MiracleKDContool.Instance.CurKDInfo.attackBossCdEnd - MiracleTime.Instance.CurServerTime).ToString();
                    if (showBossgray)
                    {
                        ShowORHideBossBtn(false);
                    }
                }
                else
                {
                    bossshow.text = MiracleLanguageManager.Instance.GetText(882);
                    if (!showBossgray)
                    {
                        ShowORHideBossBtn(true);
                    }
                }
            }
        }
    }

    //显示或隐藏抢夺按钮
    public void ShowORHideRobBtn(bool istrue)
    {
        showRobgray = istrue;
        robbox.enabled = istrue;
        robsprite.atlas = istrue ? ToolHelper.Instance.ReplaceAtlasNormal(robsprite.atlas) : ToolHelper.Instance.ReplaceAtlasGray(robsprite.atlas);
    }
    //显示或隐藏挑战按钮
    public void ShowORHideBossBtn(bool istrue)
    {
        showBossgray = istrue;
        bossbox.enabled = istrue;
        bosssprite.atlas = istrue ? ToolHelper.Instance.ReplaceAtlasNormal(bosssprite.atlas) : ToolHelper.Instance.ReplaceAtlasGray(bosssprite.atlas);
    }

    //重置高亮的按钮
    public void ResetBtnHight()
    {
        perHightLight.SetActive(true);
        allianceHightLight.SetActive(false);

        personalRank.SetActive(true);
        allianceRank.SetActive(false);

        btnPersonal.GetComponent<UIToggle>().Set(true);
    }
}
