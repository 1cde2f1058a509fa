// UI强化路径拓展
using System;
using UnityEngine;

//当玩家点击查看装备时，如果玩家没有装备，则玩家可以做的一些角色养成和强化系统提升
public class UIStrongItemExp : MonoBehaviour
{
	/// <summary>
	/// The six public widget fields are overwritten by InitCompoment from fixed child paths. Any
	/// references set in the inspector are replaced on the first call.
	/// </summary>
	public UILabel Label_Title;
	public UILabel Label_Evaluation;
	public UISprite progressBar;
	public UISprite par;
	public GameObject btn_go;
	public UISprite icon;
	/// <summary>
	/// Makes InitCompoment do its child lookups only once per instance. Awake and Setdata both call
	/// it, and only the first call does any work.
	/// </summary>
	bool isInit = false;
	/// <summary>
	/// Only read in this class. The backpack jumps (LinkToMagicBox, LinkToSuiShenShop,
	/// LinkToRuneShop) set its alpha to 0 when it is not null, before switching the backpack page.
	/// </summary>
	private UIPanel uipanel;
	
	/// <summary>
	/// Unity runs Awake when the object first becomes active, so the widget fields are filled
	/// before Start registers the button handler.
	/// </summary>
	public void Awake()
	{
		InitCompoment();
	}
	
	/// <summary>
	/// Finds each widget by its path under this transform. If a child is missing, FindChild returns
	/// null and the GetComponent or gameObject access on that line throws. The fill sprite sits
	/// under ParBG at ParBG/Par, and Setdata sizes it against that background.
	/// </summary>
	public void InitCompoment()
	{
		if(isInit)
		{
			return;
		}
		// The flag is set before the lookups. If one lookup throws, later calls return early and
		// do not retry, so the remaining fields stay unassigned.
		isInit = true;
		Label_Title = this.transform.FindChild("Label_Name").GetComponent<UILabel>();
		Label_Evaluation = transform.FindChild("Label_Evaluation").GetComponent<UILabel>();
		progressBar = this.transform.FindChild("ParBG").GetComponent<UISprite>();
		par = this.transform.FindChild("ParBG/Par").GetComponent<UISprite>();
		btn_go = this.transform.FindChild("Btn_Go").gameObject;
		icon = this.transform.FindChild("MarkBG/Deco/Sprite").GetComponent<UISprite>();
	}
	
	/// <summary>
	/// Fills one row with the title and evaluation text, an optional progress fill and an optional
	/// icon. percent is a fraction of the ParBG width, not a value out of 100. Nothing clamps it,
	/// so 1.5 asks for a fill one and a half times the background width.
	/// </summary>
	public void Setdata(string title, string iconStr, string evaluation,float percent=0)
	{
		// Repeats initialisation so the fields exist even when Setdata runs before Awake, for
		// example on an object that has not yet been activated.
		InitCompoment();
		Label_Title.text = title;
		Label_Evaluation.text = evaluation;
		// A zero or negative percent hides the fill. A positive percent shows and resizes the
		// fill.
		if (percent <= 0)
		{
			par.gameObject.SetActive(false);
		}
		else
		{
			par.gameObject.SetActive(true);
			// The fill width is the background width scaled by percent and truncated toward
			// negative infinity. With a 200-pixel ParBG, percent 0.5 gives 100. Percent 0.333
			// gives 66.6, which floors to 66.
			par.width = Mathf.FloorToInt(percent*progressBar.width);
			// Moves the fill's first child to 20 pixels left of the fill's right end, so it
			// follows the edge as the width changes. With width 66 it lands at x 46. The fill must
			// have at least one child, or GetChild(0) throws.
			par.transform.GetChild(0).localPosition = new Vector3(par.width -20  ,0,0);
		}
		
		// A null or empty icon name leaves the current sprite unchanged. A reused row therefore
		// keeps whatever icon it showed before.
		if(!string.IsNullOrEmpty(iconStr))
		{
			icon.spriteName = iconStr;
		}
	}
	
	/// <summary>
	/// Start runs after Awake, so btn_go is already resolved here. Assigning onClick with =
	/// replaces any handler already attached to that button's listener instead of adding another.
	/// </summary>
	public void Start()
	{
		UIEventListener.Get(btn_go).onClick = OnBtnGoClick;
	}
	/// <summary>
	/// The click handler switches on this integer, cast to LinkUIType, and does not read linkUIType
	/// below. The caller must set it before the button is pressed.
	/// </summary>
	public int linkType;
	public MiracleUIStronger.LinkUIType linkUIType;
	//单独增加快速跳转
	public void OnBtnGoClick(GameObject go)
	{
		DebugUtil.Log("<color=red>linkType:" + linkType + "</color>");
		// The cast never fails. An integer that matches no enum member, or matches no case, falls
		// through the switch and the click does nothing.
		switch ((MiracleUIStronger.LinkUIType)linkType)
		{
			case MiracleUIStronger.LinkUIType.UI_ShopTake:
				DebugUtil.Log("<color=yellow> 随身商店 </color>");
				LinkToSuiShenShop(go);
				break;
			case MiracleUIStronger.LinkUIType.Ui_ShopMagic:
				DebugUtil.Log("<color=yellow> 神秘商店 </color>");
				OpenBlackMarket(go);
				break;
			case MiracleUIStronger.LinkUIType.UI_ShopScore:
				DebugUtil.Log("<color=yellow> 积分商店 </color>");
				LinkToJiFenMall(go);
				break;
			case MiracleUIStronger.LinkUIType.UI_ShopAllien:
				DebugUtil.Log("<color=yellow> 战盟商店 </color>");
				LinkToAllienceShop();
				break;
			case MiracleUIStronger.LinkUIType.UI_AllienBuild:
				DebugUtil.Log("<color=yellow> 战盟打造 </color>");
				LinkToAllienceBuild();
				break;
			case MiracleUIStronger.LinkUIType.UI_MallGem:
				DebugUtil.Log("<color=yellow> 钻石商城 </color>");
				LinkToGemMall(go);
				break;
			case MiracleUIStronger.LinkUIType.UI_MallCrystal:
				DebugUtil.Log("<color=yellow> 水晶商城 </color>");
				LinkToCrystMall(go);
				break;
			// The trade line and the auction house both open the same auction panel through
			// LinkToAuctionHouse.
			case MiracleUIStronger.LinkUIType.UI_TradeLine:
				DebugUtil.Log("<color=yellow> 交易行 </color>");
				LinkToAuctionHouse();
				break;
			case MiracleUIStronger.LinkUIType.UI_AuctionHouse:
				DebugUtil.Log("<color=yellow> 拍卖行 </color>");
				LinkToAuctionHouse();
				break;
			case MiracleUIStronger.LinkUIType.UI_AllienDonate:
				DebugUtil.Log("<color=yellow> 战盟捐献 </color>");
				LinkToAllienceDonate();
				break;
			case MiracleUIStronger.LinkUIType.UI_MiracleTreasureBox:
				DebugUtil.Log("<color=yellow> 奇迹宝箱 </color>");
				LinkToMagicBox();
				break;
			// The alliance treasure box reuses the donation jump, so it follows the same rule as
			// donation when the hero has no alliance.
			case MiracleUIStronger.LinkUIType.UI_AllienTreasureBox:
				DebugUtil.Log("<color=yellow> 战盟宝箱 </color>");
				LinkToAllienceDonate();
				break;
			// Both Pandora entries lead elsewhere: the hoe goes to the daily activity screen, and
			// the box goes to the synthesis panel.
			case MiracleUIStronger.LinkUIType.UI_DailyPandoraHoe:
				DebugUtil.Log("<color=yellow> 潘多拉锄头 </color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyPandoraBox:
				DebugUtil.Log("<color=yellow> 潘多拉魔盒 </color>");
				LinkToSynthesis();
				break;
			// The three wild-monster cases only log; clicking them does not navigate.
			case MiracleUIStronger.LinkUIType.UI_WildLittleMonster:
				DebugUtil.Log("<color=yellow> 野外小怪 </color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_WildBigMonster:
				DebugUtil.Log("<color=yellow> 随身商店 </color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_WildBoss:
				DebugUtil.Log("<color=yellow>野外boss</color>");
				break;

			case MiracleUIStronger.LinkUIType.UI_DailyOldBattleField:
				DebugUtil.Log("<color=yellow>古战场</color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyDragonTown:
				DebugUtil.Log("<color=yellow>龙之乡</color>");
				LinkToDaily();
				break;
			// Main tasks are refused while the hero is in story mode. The tip shows the same
			// language entry that LinkToDaily uses for its story check.
			case MiracleUIStronger.LinkUIType.UI_TaskMain:
				if(Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
				{
					string str = InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn;
					MiracleUIManager.Instance.OpenErrorTips(str,true);
				}
				else
				{
					DebugUtil.Log("<color=yellow>主线任务</color>");
					// This opens the task menu directly and, unlike the helper-based jumps, does
					// not close UIStronger first.
					MiracleTaskManager.Instance.ShowTaskMainMenu(null);
				}
				break;
			// Side tasks go through the same story-mode check, but when allowed they only log.
			case MiracleUIStronger.LinkUIType.UI_TaskSub:
				if(Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
				{
					string str = InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn;
					MiracleUIManager.Instance.OpenErrorTips(str,true);
				}
				else
				{
					DebugUtil.Log("<color=yellow>支线任务</color>");
				}
				break;
			case MiracleUIStronger.LinkUIType.UI_TaskReward:
				DebugUtil.Log("<color=yellow>悬赏任务</color>");
				break;

			// Every case from here down to UI_MoLongTaoFa only writes a log line and leaves the
			// screen as it is.
			case MiracleUIStronger.LinkUIType.UI_InstanceCopyA:
				DebugUtil.Log("<color=yellow>单人副本A</color>");
				break;

			case MiracleUIStronger.LinkUIType.UI_InstanceCopyB:
				DebugUtil.Log("<color=yellow>单人副本B</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyExpCopy:
				DebugUtil.Log("<color=yellow>日常经验副本</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyClimbTower:
				DebugUtil.Log("<color=yellow>爬塔</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyArena:
				DebugUtil.Log("<color=yellow>竞技场</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyDemonSquare:
				DebugUtil.Log("<color=yellow>恶魔广场</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyCastal:
				DebugUtil.Log("<color=yellow>血色城堡</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyRedFot:
				DebugUtil.Log("<color=yellow>赤色要塞</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyKanterLu:
				DebugUtil.Log("<color=yellow>坎特鲁</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyTeamBoss:
				DebugUtil.Log("<color=yellow>组队Boss</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_GoldenCastle:
				DebugUtil.Log("<color=yellow>黄金城堡</color>");
				break;

			case MiracleUIStronger.LinkUIType.UI_DailyWarOfStrongest:
				DebugUtil.Log("<color=yellow>最强者之战</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyCaptivityIsland:
				DebugUtil.Log("<color=yellow>囚禁之岛</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyKd:
				DebugUtil.Log("<color=yellow>魔王困顿</color>");
				break;

			case MiracleUIStronger.LinkUIType.UI_DailyAllienTask:
				DebugUtil.Log("<color=yellow>战盟任务</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyAllineCaravan:
				DebugUtil.Log("<color=yellow>战盟商队</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyAllineGuidTower:
				DebugUtil.Log("<color=yellow>战盟守塔</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DailyGradWill:
				DebugUtil.Log("<color=yellow>战盟酒会</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_PetAtlas:
				DebugUtil.Log("<color=yellow>宠物图鉴/color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_Synthesis:
				DebugUtil.Log("<color=yellow>合成</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_DragonTown:
				DebugUtil.Log("<color=yellow>龙之乡</color>");
				break;
			case MiracleUIStronger.LinkUIType.UI_MoLongTaoFa:
				DebugUtil.Log("<color=yellow>魔龙讨伐</color>");
				break;

			// Navigation resumes here. UI_Hourse, UI_Pet, UI_Sprite and UI_Wings call their
			// helpers without a log line first.
			case MiracleUIStronger.LinkUIType.UI_Forging:
				DebugUtil.Log("<color=yellow>锻造</color>");
				LinkToForge();
				break;
			case MiracleUIStronger.LinkUIType.UI_Role:
				DebugUtil.Log("<color=yellow>角色</color>");
				LinkToPlayer();
				break;
			case MiracleUIStronger.LinkUIType.UI_EnHance:
				DebugUtil.Log("<color=yellow>强化</color>");
				LinkToStrength();
				break;
			case MiracleUIStronger.LinkUIType.UI_Partner:
				DebugUtil.Log("<color=yellow>伙伴</color>");
				LinkToParnter();
				break;
			case MiracleUIStronger.LinkUIType.UI_Hourse:
				LinkToHorse();
				break;
			case MiracleUIStronger.LinkUIType.UI_Pet:
				LinkToPet();
				break;
			case MiracleUIStronger.LinkUIType.UI_Sprite:
				LinkToSprite();
				break;
			case MiracleUIStronger.LinkUIType.UI_Append:
				DebugUtil.Log("<color=yellow>追加</color>");
				LinkToAppend();
				break;
			case MiracleUIStronger.LinkUIType.UI_Wings:
				LinkToWings();
				break;
			// Titles share LinkToPlayer with UI_Role. That helper opens the first player-info page
			// and then the title view.
			case MiracleUIStronger.LinkUIType.UI_Title:
				LinkToPlayer();
				break;
			case MiracleUIStronger.LinkUIType.UI_Turntable:
				DebugUtil.Log("<color=yellow>宝藏</color>");
				LinkToTurntable();
				break;
			case MiracleUIStronger.LinkUIType.UI_GemMount:
				DebugUtil.Log("<color=yellow>宝石镶嵌</color>");
				LinkToGemMount();
				break;
			case MiracleUIStronger.LinkUIType.UI_MulExpHung:
				DebugUtil.Log("<color=yellow>多倍挂机</color>");
				LinkOnlineHung();
				break;
			// Territory war, honor arena, phantom temple and the active-boss case below all land
			// on the daily activity screen through LinkToDaily, with its story-mode check.
			case MiracleUIStronger.LinkUIType.UI_ManorWar:
				DebugUtil.Log("<color=yellow>领地战,限时活动,领地争夺</color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.UI_HonorArena:
				DebugUtil.Log("<color=yellow>荣耀角斗场</color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.UI_PhantomTample:
				DebugUtil.Log("<color=yellow>幻影寺院</color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.UI_PlayerRelife:
				DebugUtil.Log("<color=yellow>再生</color>");
				LinkPlayerInfoRelife();
				break;
			case MiracleUIStronger.LinkUIType.UI_Hallow:
				DebugUtil.Log("<color=yellow>圣器</color>");
				LinkToHallow();
				break;
			case MiracleUIStronger.LinkUIType.UI_MonsterAltas:
				DebugUtil.Log("<color=yellow>怪物图鉴</color>");
				LinkToMonsterAtlas();
				break;
			case MiracleUIStronger.LinkUIType.UI_WingofGod:
				DebugUtil.Log("<color=yellow>神翼</color>");
				LinkToWingofGod();
				break;
			case MiracleUIStronger.LinkUIType.UI_PlayerEnergyShield:
				DebugUtil.Log("<color=yellow>角色,护盾</color>");
				LinkToPlayerEnergyShield();
				break;
			case MiracleUIStronger.LinkUIType.UI_HoreseEquip:
				DebugUtil.Log("<color=yellow>坐骑装备</color>");
				LinkToHorseEquip();
				break;
			case MiracleUIStronger.LinkUIType.UI_ActiveBoss:
				DebugUtil.Log("<color=yellow>龙之炼狱</color>");
				LinkToDaily();
				break;
			case MiracleUIStronger.LinkUIType.Ui_Archievement:
				DebugUtil.Log("<color=yellow>成就</color>");
				LinkToArchievement();
				break;
            // Rune build goes through LinkToRuneBulid. That helper makes the same alliance
            // membership check as LinkToAllienceBuild and opens the same equipment build screen.
            case MiracleUIStronger.LinkUIType.UI_RuneBuild:
                DebugUtil.Log("<color=yellow>符文打造</color>");
                LinkToRuneBulid();
                break;
			case MiracleUIStronger.LinkUIType.UI_MagicBook:
				DebugUtil.Log("<color=yellow>梅兰魔法书</color>");
				LinkToMagicBook();
				break;
            // The rune shop opens the backpack on page 2, the same page the portable shop uses.
            case MiracleUIStronger.LinkUIType.UI_RuneShop:
                DebugUtil.Log("<color=yellow>符文商店</color>");
                LinkToRuneShop();
                break;
		}
	}

	/// <summary>
	/// 跳转到宠物界面
	/// </summary>
	public void LinkToParnter()
	{
		// The jump is blocked only when PetAll, Pet and Horse are all locked; any one unlocked
		// function lets it through. The tip text always comes from the PetAll condition. Once
		// open, it selects the horse tab, as LinkToHorse does.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.PetAll)
		   && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet)
		   && !MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.PetAll);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		// UIStronger is closed only after the unlock check passes. A locked feature leaves the
		// current panel open, with the tip shown over it.
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		// ShowPanel passes the panel's component to the callback. The null check means a missing
		// component skips the tab selection instead of throwing.
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet,
		                                                  Vector3.zero,
		                                                  (info) =>
		                                                  {
			if(info!=null)
			{
				info.OnBtnHorseClick(null);
			}
		}
		                                                  );
	}

	/// <summary>
	/// 跳转到坐骑界面
	/// </summary>
	public void LinkToHorse()
	{
		// Gated by the Horse function alone. It opens the same pet panel and selects the horse
		// tab.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Horse))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Horse);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet,
		                                                  Vector3.zero,
		                                                  (info) =>
		                                                  {
			if(info!=null)
			{
				info.OnBtnHorseClick(null);
			}
		}
		                                                  );
	}

	/// <summary>
	/// 跳转到宠物界面
	/// </summary>
	public void LinkToPet()
	{
		// Gated by the Pet function. It opens the shared pet panel on the pet tab.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Pet);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet,
		                                                  Vector3.zero,
		                                                  (info) =>
		                                                  {
			if(info!=null)
			{
				info.OnBtnPetClick(null);
			}
		}
		                                                  );
	}

	/// <summary>
	/// 跳转到精灵契约
	/// </summary>
	public void LinkToSprite()
	{
		// Gated by the Sprite function. It opens the shared pet panel and selects the elf tab.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Sprite);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPet>(MiracleEnumType.UIType.UIPet,
		                                                  Vector3.zero,
		                                                  (info) =>
		                                                  {
			if(info!=null)
			{
				info.OnBtnElfClick(null);
			}
		}
		                                                  );
	}

	/// <summary>
	/// 跳转到角色界面
	/// </summary>
	public void LinkToPlayer()
	{
		// There is no unlock check: this always closes UIStronger and opens player info at z 160.
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
		                                                         new Vector3(0,0,160),
		                                                         (x)=>
		                                                         {
			// The first page button is clicked before m_RoleData is read, and then the title view
			// is opened on it. After that, the warehouse panel is hidden if it is currently
			// active.
			x.ClickPageEvt(x.m_BtnPages[0].gameObject);
			MiracleUIRoleDataInfo roleData = x.m_RoleData;
			roleData.ShowTile1View(null);	//直接打开称号界面
			if(MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
			{
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
			}
		}
		                                                         );
	}

	/// <summary>
	/// 进入翅膀界面
	/// </summary>
	public void LinkToWings()
	{
		// There is no unlock check. IsBagLinkToWing is cleared only after ShowWingControl returns,
		// so ShowWingControl still sees whatever value the flag held before this jump.
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>
			(
				MiracleEnumType.UIType.UINeuWing,
				Vector3.zero,
				(wingControl)=>
				{
					wingControl.ShowWingControl();
					wingControl.IsBagLinkToWing = false;
				}
			);
	}

	/// <summary>
	/// 跳转到强化界面
	/// </summary>
	public void LinkToStrength()
	{
		// Gated by StrengthAll. In the callback, showOccupation is set to the online hero's
		// occupation before the page button at index 2 is clicked. ShowEnhanceDetail then picks
		// the detail view. LinkToAppend and LinkToGemMount follow the same steps with arguments 1
		// and 2.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
		                                                         new Vector3(0,0,160),
		                                                         (playerInfo)=>
		                                                         {
			Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
			playerInfo.ClickPageEvt(playerInfo.m_BtnPages[2].gameObject);
			playerInfo.ShowEnhanceDetail(0);
		}
		                                                         );
	}

	/// <summary>
	/// 跳转到追加界面
	/// </summary>
	public void LinkToAppend()
	{
		// Same path as LinkToStrength, including the StrengthAll gate, but it passes 1 to
		// ShowEnhanceDetail.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
		                                                         new Vector3(0,0,160),
		                                                         (playerInfo)=>
		                                                         {
			Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
			playerInfo.ClickPageEvt(playerInfo.m_BtnPages[2].gameObject);
			playerInfo.ShowEnhanceDetail(1);
		}
		                                                         );
	}

	/// <summary>
	/// 跳转到锻造界面
	/// </summary>
	public void LinkToForge()
	{
		// Gated by Advance. The callback fetches MiracleUIEquipItemStrengthManager from the
		// synthesis panel's object, sets CurPage to 2, and only then calls UpdateByPage(0). If
		// that component is absent, GetComponent returns null and the next line throws.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Advance))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Advance);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>(MiracleEnumType.UIType.UISynthesis,
		                                                        Vector3.zero,
		                                                        (compound)=>
		                                                        {
			MiracleUIEquipItemStrengthManager equipStMsg = compound.GetComponent<MiracleUIEquipItemStrengthManager>();
			equipStMsg.CurPage = 2;
			equipStMsg.UpdateByPage(0);
		}
		                                                        );
	}

	/// <summary>
	/// 跳转到合成界面
	/// </summary>
	public void LinkToSynthesis()
	{
		// Gated by CompountAll. The callback is empty, so the synthesis panel opens on whatever
		// page it selects by itself.
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll))
		{
			string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CompountAll);
			MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
			return;
		}
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>(MiracleEnumType.UIType.UISynthesis,
		                                                        Vector3.zero,
		                                                        (compose)=>
		                                                        {
		}
		                                                        );
	}

    /// <summary>
    /// 跳转到附魔箱
    /// </summary>
    public void LinkToMagicBox()
    {
        // There is no unlock check. This opens the backpack through the UIWareHouse panel type at
        // z 160 and shows page 0. uipanel, when set, is faded out first.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,
                                                          new Vector3(0, 0, 160),
                                                          (packBack) =>
                                                          {


															  if (null != uipanel) 
															  {
															  	uipanel.alpha = 0f;
															  }
                                                              packBack.ShowPage(0);
                                                          });
    }

    /// <summary>
    /// 跳转到战盟捐献
    /// </summary>
    public void LinkToAllienceDonate()
    {
        // UIStronger is closed before the membership check. A hero without an alliance is
        // therefore sent to the general alliance screen instead of the donation view, and the
        // stronger panel is already gone.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience();
            return;
        }

        Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate();
    }

    /// <summary>
    /// 跳转到战盟打造
    /// </summary>
    public void LinkToAllienceBuild()
    {
        // Same ordering as the donation jump: a hero without an alliance gets the general alliance
        // screen instead of the equipment build view.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience();
            return;
        }
        Singleton<MiracleAllienceData>.Instance.OpenAllienceEquipBuild();
    }

    /// <summary>
    /// 跳转到战盟商店
    /// </summary>
    public void LinkToAllienceShop()
    {
        // Same ordering again: a hero with an alliance lands in the alliance mall, and one without
        // lands on the general alliance screen.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience();
            return;
        }

        Singleton<MiracleAllienceData>.Instance.OpenAllienceMall();
    }

    /// <summary>
    /// 跳转到神秘商店
    /// </summary>
    public void OpenBlackMarket(GameObject go)
    {
        // Gated by BalckMarket. UIShopType is written before OpenAllShopMenu, so the shop data
        // already holds the value 4 when the black-market menu opens.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket)) 
        {
            string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.BalckMarket);
            MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
            return;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        Singleton<MiracleShopData>.Instance.UIShopType = 4;
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
    }

    /// <summary>
    /// 跳转到随身商店
    /// </summary>
    public void LinkToSuiShenShop(GameObject go)
    {
        // Opens the backpack at z 160, fades uipanel when it is set, and shows page 2. The go
        // parameter is not read in this helper.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,
                                                               new Vector3(0, 0, 160),
                                                               (packBack) =>
                                                               {
			if (null != uipanel) 
			{
				uipanel.alpha = 0f;
			}
                                                                packBack.ShowPage(2);
                                                               });
    }


    /// <summary>
    /// 跳转到日常活动
    /// </summary>
    public void LinkToDaily()
    {
        // Refused while the hero is in story mode, and then UIStronger stays open. Otherwise
        // UIStronger closes and the elapsed real time since LastTime picks the path. If LastTime
        // is 100.0 and realtimeSinceStartup is 108.5, the gap of 8.5 is under 10, so the reward
        // panel opens on page 1 at once. At 112.0 the gap is 12, so only an info request is sent
        // and no panel is shown here.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
        {
            string str = InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn;

            MiracleUIManager.Instance.OpenErrorTips(str, true);
            return;
        }
        DebugUtil.Log("<color=yellow> 打开日常 </color>");
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        // realtimeSinceStartup keeps counting regardless of Time.timeScale, so a paused or slowed
        // game does not stretch the 10-second window.
        if (Time.realtimeSinceStartup - Singleton<MiracleDailyActiveData>.Instance.LastTime < 10f)
        {
            MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward,
                                                                       Vector3.zero,
                                                                       (daily) =>
                                                                       {
                daily.ShowPanle(1);
            }
            );

        }
        else
        {
            Singleton<MiracleDailyActiveData>.Instance.SendGetActiveInfoReq();
        }
    }



    /// <summary>
    /// 跳转到战盟
    /// </summary>
    public void LinkToAlliance()
    {
        // This alliance jump checks the Alliance unlock instead of membership. UIStronger is
        // closed before that check, so a locked feature still closes it and then shows the
        // condition tip.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Alliance))
        {
            string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.Alliance);
            MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
            return;
        }
        Singleton<MiracleAllienceData>.Instance.OpenAllience();
    }

    /// <summary>
    /// 跳转到钻石商城
    /// </summary>
    public void LinkToGemMall(GameObject go)
    {
        // The callback captures go and writes its name, so go must not be null. ShowMainMail(1)
        // runs first. Then the clicked button itself is renamed to "2" and handed to ClickPageEvt
        // as the page object, and it keeps that name afterwards.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,
                                                                Vector3.zero,
                                                                (manager) =>
                                                                {
            manager.ShowMainMail(1);
            go.name = "2";
            manager.m_Shop.ClickPageEvt(go);
        }
                                                                );
    }


    /// <summary>
    /// 跳转到水晶商城
    /// </summary>
    public void LinkToCrystMall(GameObject go)
    {
        // Same steps as the gem mall, except the button is renamed to "3" before being passed to
        // ClickPageEvt.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,
                                                                Vector3.zero,
                                                                (manager) =>
                                                                {
            manager.ShowMainMail(1);
            go.name = "3";
            manager.m_Shop.ClickPageEvt(go);
        }
                                                                );
    }

    /// <summary>
    /// 跳转到积分商城
    /// </summary>
    public void LinkToJiFenMall(GameObject go)
    {
        // Unlike the gem and crystal jumps, this does not call ShowMainMail. It only renames go to
        // "6" and passes it to ClickPageEvt, so go must not be null here either.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);

        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,
                                                                Vector3.zero,
                                                                (manager) =>
                                                                {
            go.name = "6";
            manager.m_Shop.ClickPageEvt(go);

        }
                                                                );
    }


    /// <summary>
    /// 交易行和拍卖行   （交易行没了）
    /// </summary>
    public void LinkToAuctionHouse()
    {
        // IsLinkToAuctionHouseToSell picks the page. When it is true, IsShowMarketType is set to 1
        // before ShowPanle(3, ...); otherwise ShowPanle(2, ...) is used. The flag is read here but
        // not reset.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse,
                                                                 Vector3.zero,
                                                                 (trade) =>
                                                                 {
            if (Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell)
            {
                Singleton<MiracleAllShopData>.Instance.IsShowMarketType = 1;
                trade.ShowPanle(3, true, 0, true);
            }
            else
            {
                trade.ShowPanle(2, true, 0, true);
            }
        }
                                                                 );
    }


    /// <summary>
    /// 跳转到正在是转盘界面
    /// </summary>
    public void LinkToTurntable()
    { 
        // Gated by the plain function id 100 instead of a FunctionPushType member. The same id
        // supplies the condition tip. On success, UIStronger closes and the lotto panel runs
        // OpenPanel.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(100))
        {
            string tipStr = MiracleFunctionPushManager.Instance.GetCondition(100);
            MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
            return;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleTurntableController>(MiracleEnumType.UIType.UILotto,
                                                                        Vector3.zero,
                                                                        (lotto) =>
                                                                        {
            lotto.OpenPanel();
        }
                                                                        );
    }


    /// <summary>
    /// 跳转到宝石镶嵌界面
    /// </summary>
    public void LinkToGemMount()
    {
        // Same path as LinkToStrength, including the StrengthAll gate and the occupation copy, but
        // it passes 2 to ShowEnhanceDetail.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
        {
            string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.StrengthAll);
            MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
            return;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
                                                                 new Vector3(0, 0, 160),
                                                                 (playerInfo) =>
                                                                 {
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            playerInfo.ClickPageEvt(playerInfo.m_BtnPages[2].gameObject);
            playerInfo.ShowEnhanceDetail(2);

        }
                                                                 );

    }


    /// <summary>
    /// 跳转到多倍挂机
    /// </summary>
    public void LinkOnlineHung()
    {
        // Gated by OnHook. It closes UIStronger and opens the online practice panel with
        // ShowPanle(true).
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.OnHook))
        {
            string tipStr = MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.OnHook);
            MiracleUIManager.Instance.OpenErrorTips(tipStr,true);
            return;
        }
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<UIOnlinePracticePanel>(MiracleEnumType.UIType.UIOnlinePracticePanel,
                                                                   Vector3.zero,
                                                                   (practice) =>
                                                                   {
            practice.ShowPanle(true);
        }
                                                                   );
    }

    bool isfirstOpenPet = true;


    /// <summary>
    /// 角色再生属性重置界面
    /// </summary>
    public void LinkPlayerInfoRelife()
    {
        // This jump does not close UIStronger. When ReAttr is unlocked, it closes the item box and
        // hides the warehouse panel before opening player info, copies the occupation, and calls
        // LinkedContents(2, 3). When ReAttr is locked, only the condition tip is shown.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr)) 
        {
            MiracleUIManager.Instance.CloseItemBox();

            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);

            MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
                new Vector3(0, 0, 160),
                (playerInfo) =>
                {
                    Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;

                    playerInfo.LinkedContents(2, 3);

                });

        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.ReAttr),true);
        }

    }



    /// <summary>
    /// 圣器
    /// </summary>
    public void LinkToHallow()
    {
        // A locked Hallow shows language text 5091 instead of the function's condition string.
        // UIStronger closes only when the function is open.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Hallow)) 
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091),true);
            return;
        }
        
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIHallow>(MiracleEnumType.UIType.UIHallow, Vector3.zero,

                                                            (HallowControl) =>
                                                            {
                                                                HallowControl.SetData();
                                                            }
                                                        );
        
    }

    /// <summary>
    /// 跳转到怪物图鉴
    /// </summary>
    public void LinkToMonsterAtlas()
    {
        
        // There is no unlock check, and UIStronger is not closed. The monster atlas panel is
        // opened and given SetData(1, 0).
        MiracleUIManager.Instance.ShowPanel<MiracleUIMonsterAltas>(MiracleEnumType.UIType.UI_MonsterAltas, Vector3.zero,
                                                        (setting) =>
                                                        {
                                                            setting.SetData(1,0);

                                                        }
                                                     );
    }

    /// <summary>
    /// 跳转到收集卡
    /// </summary>
    void LinkToCollectionCard()
    {
        // Opens the same atlas panel as LinkToMonsterAtlas, passing 2 instead of 1 as the first
        // SetData argument.
        MiracleUIManager.Instance.ShowPanel<MiracleUIMonsterAltas>(MiracleEnumType.UIType.UI_MonsterAltas, Vector3.zero,
                                                        (setting) =>
                                                        {
                                                            setting.SetData(2,0);

                                                        }
                                                     );
    }

    /// <summary>
    /// 跳转到神翼个性化
    /// </summary>
    public void LinkToWingofGod()
    {
        // The || short-circuits, so WingInfo is read only when the Wing function is unlocked. A
        // locked function or an empty WingInfo list both show text 5091. On success, UIStronger
        // stays open and the wing panel runs ShowWingUI(1).
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Wing)||Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count <= 0) 
        {
            MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5091),true);
            return;
        }
        MiracleUIManager.Instance.ShowPanel<MiracleUIWingControl>
        (
            MiracleEnumType.UIType.UINeuWing,
            Vector3.zero,
            (wingControl) =>
            {
                wingControl.ShowWingUI(1);
            }
        );
    }

    /// <summary>
    /// 跳转到角色防护盾
    /// </summary>
    public void LinkToPlayerEnergyShield()
    {
        // Same shape as the relife jump, gated by EnergyShield. It closes the item box, hides the
        // warehouse, and then calls LinkedContents(4, 0) on player info.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.EnergyShield)) 
        {
            MiracleUIManager.Instance.CloseItemBox();

            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);

            MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
                new Vector3(0, 0, 160),
                (playerInfo) =>
                {
                    Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;

                    playerInfo.LinkedContents(4, 0);

                });

        }
        else
        {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.EnergyShield),true);
        }
    }

    /// <summary>
    /// 跳转到坐骑装备界面
    /// </summary>
    public void LinkToHorseEquip()
    {
        // There is no unlock check. It opens the treasure mall and calls ShowMainMail(1) before
        // selecting a page.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleShopManager>(MiracleEnumType.UIType.UITreasureMall,
                         Vector3.zero,
                         (manager) =>
                         {
            manager.ShowMainMail(1);

            // Instead of renaming a clicked button, this builds a throwaway GameObject named "18"
            // to act as the page object. The helper takes no go parameter, so no caller's object
            // is touched.
            GameObject go = new GameObject();
            go.name = "18";
            manager.m_Shop.ClickPageEvt(go);
            // Unity defers Destroy until the end of the frame, so the temporary object is still
            // alive for anything ClickPageEvt does during this callback.
            GameObject.Destroy(go);
        }
                 );
    }


    /// <summary>
    /// 跳转到成就
    /// </summary>
    public void LinkToArchievement()
    {
        // Mirrors LinkToPlayer, but it clicks the page button at index 2 before opening the
        // achievement view on m_RoleData. It then hides the warehouse if it is active.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIPlayerInfo>(MiracleEnumType.UIType.UIPlayerInfo,
        new Vector3(0, 0, 160),
        (x) =>
        {
            x.ClickPageEvt(x.m_BtnPages[2].gameObject);
            MiracleUIRoleDataInfo roleData = x.m_RoleData;
            roleData.ShowAchievementView(null); //直接打开成就界面
            if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) 
            {
                MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
            }
        }
        );
        
    }

	/// <summary>
	/// 跳转到梅兰魔法书界面
	/// </summary>
	public void LinkToMagicBook()
	{
		// There is no unlock check. The panel's controller is stored in MiracleMeiLanData before
		// ShowMeiLanBook runs, so the data singleton already points at the live controller while
		// the book is being shown.
		MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
		MiracleUIManager.Instance.ShowPanel<MiracleUIMeiLanControl>(MiracleEnumType.UIType.UIMagicBook,
		                                                       Vector3.zero,
		                                                       (meiLanControl) =>
		                                                       {
			Singleton<MiracleMeiLanData>.Instance.meiLanControl = meiLanControl; 
			meiLanControl.ShowMeiLanBook();
		});
	}

    /// <summary>
    /// Closes UIStronger, then checks alliance membership. Without an alliance it opens the general
    /// alliance screen; with one it opens the alliance equipment build view.
    /// </summary>
    public void LinkToRuneBulid()
    {
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience();
            return;
        }
        Singleton<MiracleAllienceData>.Instance.OpenAllienceEquipBuild();
    }

    /// <summary>
    /// 跳转到符文商店
    /// </summary>
    public void LinkToRuneShop()
    {
        // Identical to LinkToSuiShenShop without the button parameter. It opens the backpack at z
        // 160, fades uipanel when it is set, and shows page 2.
        MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIStronger);
        MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,
                                                               new Vector3(0, 0, 160),
                                                               (packBack) =>
                                                               {
            if (null != uipanel)
            {
                uipanel.alpha = 0f;
            }
            packBack.ShowPage(2);
        });
    }

}
