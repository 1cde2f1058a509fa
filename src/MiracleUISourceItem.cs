/*
 * A UI list entry that shows one place an item can be obtained from and, when its go button is
 * clicked, takes the player to the matching screen. SetData fills in the icon and the localized
 * name and stores the routing values: link type, event ID, function ID and the info id. The public
 * itemid is assigned separately. OnBtnGoClick checks these values in a fixed order and hands off
 * to one of the LinkTo/Open methods. Most of those first call Close to hide panels that would sit
 * over the target, then open the target through MiracleUIManager or a data singleton, often
 * configuring it in a callback passed to ShowPanel. Alliance destinations open the general
 * alliance screen instead when the hero has no alliance.
 */
using WellFired;
using System;
using System.Collections.Generic;
using UnityEngine;
using MiracleEnumType;

/// <summary>
/// 单个物品来源
/// </summary>
public class MiracleUISourceItem : MonoBehaviour {
	#region Public 变量
	
	/// <summary>
	/// These three references are public, but Init always overwrites them with lookups of the child
	/// objects "Logo", "Label_Name" and "Label_Tips", so values assigned in the Inspector do not
	/// survive Init.
	/// </summary>
	public UISprite logo;
	
	public UILabel lab_Name;
	
	public GameObject btn_go;
	
	#endregion
	
	#region Private 变量
	/// <summary>
	/// Guards Init so that it runs once, because both Awake and SetData call it.
	/// </summary>
	private bool isInit = false;

	/// <summary>
	/// Copied from info.type. The value 3 sends the click to LinkToDaily before eventID is looked
	/// at.
	/// </summary>
	private int linkType;
	
	/// <summary>
	/// Copied from info.EventID. OnBtnGoClick casts it to MiracleUIStronger.LinkUIType to pick a
	/// destination, and LinkToDaily reuses it to choose the entry to preselect.
	/// </summary>
	private int eventID;
	
	/// <summary>
	/// Copied from info.FuncationPushID. Zero means no function-open check is made before jumping.
	/// </summary>
	private int funcationID;
	
	public int shopLink;//商店类型

    /// <summary>
    /// Copied from info.id. OnBtnGoClick compares it with 106 after the function check and before
    /// linkType and eventID are considered.
    /// </summary>
    private int normalShopLink;//106为交易行

	/// <summary>
	/// Not set by SetData. It must be assigned from outside before a click, because the shop, trade
	/// and synthesis links all pass it on as the item to show.
	/// </summary>
	public int itemid;



	private UIPanel uipanel;

	private MiracleEnumType.UIType lastUIType;


	/// <summary>
	/// Cached transform. Init uses it for the child lookups.
	/// </summary>
	private Transform trans;

	#endregion
	#region Awake 初始化
	/// <summary>
	/// Runs Init when the component wakes. SetData may run earlier, so Init is also reachable from
	/// there.
	/// </summary>
	public void Awake(){
		Init ();
	}
	/// <summary>
	/// Idempotent setup. If any of the three children is missing, FindChild returns null and the
	/// following GetComponent or gameObject access throws.
	/// </summary>
	public void Init(){
		if (isInit) {
			return;
		}
		isInit = true;
		
		trans = transform;

		logo = trans.FindChild ("Logo").GetComponent<UISprite> ();

		lab_Name = trans.FindChild ("Label_Name").GetComponent<UILabel> ();

		btn_go = trans.FindChild ("Label_Tips").gameObject;

		// Uses assignment rather than +=, so any handler already on the button's listener is
		// replaced by OnBtnGoClick.
		UIEventListener.Get (btn_go).onClick = this.OnBtnGoClick;
		
	}
	#endregion

	public void SetData(ItemJumpInfo info,MiracleEnumType.UIType uiTye){

		// SetData can be called before Awake has run, for example on an object that is not yet
		// active. The isInit guard makes this extra call harmless when Awake has already run.
		Init ();

		lastUIType = uiTye;

		logo.spriteName = info.EventIcon;



		// A missing NameID is handled here. The label shows a fixed placeholder and the id is
		// logged, instead of GetInfo being called with a key the table lacks.
		Dictionary<int,LanguageInfo> di = InfoMgr<LanguageInfo>.Instance.InfoDic;
		string nameStr = string.Empty;
		if (di.ContainsKey (info.NameID)) {
			nameStr = InfoMgr<LanguageInfo> .Instance. GetInfo (info.NameID).cn;
		} else {
			nameStr = "名字id不存在语言表";
			DebugUtil.LogError ("info.NameID："+info.NameID.ToString ());
		}
	
		lab_Name.text = nameStr;

		// The routing values are only stored here. Nothing is opened until the button is clicked.
		linkType = info.type;

		eventID = info.EventID;

		funcationID = info.FuncationPushID;

        normalShopLink = info.id;
	}

	/// <summary>
	/// 跳转前往
	/// </summary>
	public void OnBtnGoClick(GameObject go){

		// Routing order: a nonzero funcationID must be open, then normalShopLink 106 goes to the
		// trade panel, then linkType 3 goes to the daily screen, and only then does eventID choose
		// a case in the switch. For example, with funcationID 0, normalShopLink 5, linkType 3 and
		// any eventID, the click goes to LinkToDaily, unless the hero is in a story.
		DebugUtil.Log ("<color=red>linkType:" + ((MiracleUIStronger.LinkUIType)linkType).ToString ()
		               +" eventType"+linkType
		               + " eventID：" + eventID
		               +" shopLink："+shopLink
		               +" funcationID:"+funcationID+"</color>");
		//判断功能开放
		if (funcationID != 0) {
			// Shows the tip text with language id 5091 and stops, so no panel is closed when the
			// function is not open.
			if(!MiracleFunctionPushManager.Instance.IsFuncPush(funcationID)){
				MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(5091).cn,true,false);
				return;
			}
		}

       // This branch passes the item's own itemid to ShowPanle. LinkToAuctionHouse passes 0 in the
       // same position.
       if (normalShopLink == 106)
        {
            Close();
            MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse, Vector3.zero, delegate (MiracleTradeManager trade)
            {
                trade.ShowPanle(2, false, itemid, true);
            });
            return;
        }
		if (linkType == 3) {
			// Blocks the daily jump while the online hero is in a story, showing language text
			// 90001017 instead.
			if(Singleton<MiracleHero>.Instance.OnLineHeroRole.isInStory)
			{
				MiracleUIManager.Instance.OpenErrorTips(InfoMgr<LanguageInfo>.Instance.GetInfo(90001017).cn,true,false);
				return;
			}
			LinkToDaily();
			return;
		}
		// Every case ends the method, whether through return or break, because nothing follows the
		// switch. Values with no case reach default and do nothing. Several event types share one
		// handler: for example, UI_AllienDonate and UI_AllienTreasureBox both call
		// LinkToAllienceDonate.
		switch ((MiracleUIStronger.LinkUIType)eventID) {
			//随身小店
		case MiracleUIStronger.LinkUIType.UI_ShopTake:
			DebugUtil.Log("<color=yellow> 随身商店 </color>");
			LinkToSuiShenShop();
			return;
			//神秘商店
		case MiracleUIStronger.LinkUIType.Ui_ShopMagic:
			DebugUtil.Log("<color=yellow> 神秘商店 </color>");
			OpenBlackMarket();
			return;
			//积分商城
		case MiracleUIStronger.LinkUIType.UI_ShopScore:
			DebugUtil.Log("<color=yellow> 积分商店 </color>");
			LinkToJiFenMall();
			return;
			//战盟商城
		case MiracleUIStronger.LinkUIType.UI_ShopAllien:
			DebugUtil.Log("<color=yellow> 战盟商店 </color>");
			LinkToAllienceShop();
			return;
			//战盟锻造打造
		case MiracleUIStronger.LinkUIType.UI_AllienBuild:
			LinkToAllienceWeaponBuild();
			DebugUtil.Log("<color=yellow> 战盟打造 </color>");
			return;
			//砖石商城
		case MiracleUIStronger.LinkUIType.UI_MallGem:
			DebugUtil.Log("<color=yellow> 砖石商城 </color>");
			LinkToGemMall();
			return;
			//水晶商城
		case MiracleUIStronger.LinkUIType.UI_MallCrystal:
			DebugUtil.Log("<color=yellow> 水晶商城 </color>");
			LinkToCrystMall();
			return;
			//交易行
		case MiracleUIStronger.LinkUIType.UI_TradeLine:
			DebugUtil.Log("<color=yellow> 交易行 </color>");
			LinkToAuctionHousePet();
			return;
			//拍卖行
		case MiracleUIStronger.LinkUIType.UI_AuctionHouse:
			DebugUtil.Log("<color=yellow> 拍卖行 </color>");
			LinkToAuctionHouse();
			return;
			//战盟捐献
		case MiracleUIStronger.LinkUIType.UI_AllienDonate:
			DebugUtil.Log("<color=yellow> 战盟捐献 </color>");
			LinkToAllienceDonate();
			return;
			//奇迹宝箱
		case MiracleUIStronger.LinkUIType.UI_MiracleTreasureBox:
			DebugUtil.Log("<color=yellow> 奇迹宝箱 </color>");
			LinkToMagicBox();
			return;
			//战盟宝箱
		case MiracleUIStronger.LinkUIType.UI_AllienTreasureBox:
			DebugUtil.Log("<color=yellow> 战盟宝箱 </color>");
			LinkToAllienceDonate();
			return;
			//潘多拉锄头
		case MiracleUIStronger.LinkUIType.UI_DailyPandoraHoe:
			// Same steps as UI_TaskReward below: Close, then the task menu with argument 2.
			DebugUtil.Log("<color=yellow> 潘多拉锄头 </color>");
			Close();
			MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
			return;
			//潘多拉魔盒
		case MiracleUIStronger.LinkUIType.UI_DailyPandoraBox:
			DebugUtil.Log("<color=yellow> 潘多拉魔盒 </color>");
			LinkToSynthesis();
			return;
			//野外小怪
		case MiracleUIStronger.LinkUIType.UI_WildLittleMonster:
			// Only logs. No screen is opened for this type, nor for UI_WildBoss, UI_GoldenCastle
			// or UI_PetAtlas.
			DebugUtil.Log("<color=yellow> 野外小怪 </color>");
			return;
			//野外怪物
		case MiracleUIStronger.LinkUIType.UI_WildBigMonster:
			// Routes to the same handler as UI_ShopTake.
			DebugUtil.Log("<color=yellow> 随身商店 </color>");
			LinkToSuiShenShop();
                return;
            //野外boss
            case MiracleUIStronger.LinkUIType.UI_WildBoss:
			DebugUtil.Log("<color=yellow>野外boss</color>");
			return;
			//古代战场
		case MiracleUIStronger.LinkUIType.UI_DailyOldBattleField:
			DebugUtil.Log("<color=yellow>古战场</color>");
			LinkToDaily();
			return;
			//龙之乡
		case MiracleUIStronger.LinkUIType.UI_DailyDragonTown:
			DebugUtil.Log("<color=yellow>龙之乡</color>");
			LinkToDaily();
			return;
			//主线任务
		case MiracleUIStronger.LinkUIType.UI_TaskMain:
			DebugUtil.Log("<color=yellow>主线任务</color>");
			Close();
			// Main and sub tasks both open the task main menu with a null callback.
			MiracleTaskManager.Instance.ShowTaskMainMenu(null);
			return;
			//支线任务
		case MiracleUIStronger.LinkUIType.UI_TaskSub:
			DebugUtil.Log("<color=yellow>支线任务</color>");
			Close();
			MiracleTaskManager.Instance.ShowTaskMainMenu(null);
			return;
			//悬赏任务
		case MiracleUIStronger.LinkUIType.UI_TaskReward:
			DebugUtil.Log("<color=yellow>悬赏任务 日常->活跃</color>");
			Close();
			MiracleTaskMoveControl.Instance.ShowTaskMianMenu(2);
			return;
			//单人副本A
		case MiracleUIStronger.LinkUIType.UI_InstanceCopyA:
			DebugUtil.Log("<color=yellow>单人副本A</color>");
			LinkToInsrtanceCopy();
			return;
			//单人副本B
		case MiracleUIStronger.LinkUIType.UI_InstanceCopyB:
			DebugUtil.Log("<color=yellow>单人副本B</color>");
			// Passes 2, whereas UI_InstanceCopyA relies on the default index of 1.
			LinkToInsrtanceCopy(2);
			return;
			//日常经验副本
		case MiracleUIStronger.LinkUIType.UI_DailyExpCopy:
			DebugUtil.Log("<color=yellow>日常经验副本</color>");
			LinkToDaily();
			return;
			//爬塔
		case MiracleUIStronger.LinkUIType.UI_DailyClimbTower:
			DebugUtil.Log("<color=yellow>爬塔</color>");
			LinkToDaily();
			return;
			//竞技场
		case MiracleUIStronger.LinkUIType.UI_DailyArena:
			DebugUtil.Log("<color=yellow>竞技场</color>");
			LinkToDaily();
			return;
			//恶魔广场
		case MiracleUIStronger.LinkUIType.UI_DailyDemonSquare:
			DebugUtil.Log("<color=yellow>恶魔广场</color>");
			LinkToDaily();
			return;
			//血色城堡
		case MiracleUIStronger.LinkUIType.UI_DailyCastal:
			DebugUtil.Log("<color=yellow>血色城堡</color>");
			LinkToDaily();
			return;
			//赤色要塞
		case MiracleUIStronger.LinkUIType.UI_DailyRedFot:
			DebugUtil.Log("<color=yellow>赤色要塞</color>");
			LinkToDaily();
			return;
			//坎特鲁
		case MiracleUIStronger.LinkUIType.UI_DailyKanterLu:
			DebugUtil.Log("<color=yellow>坎特鲁</color>");
			LinkToDaily();
			return;
			//组队Boss
		case MiracleUIStronger.LinkUIType.UI_DailyTeamBoss:
			DebugUtil.Log("<color=yellow>组队Boss</color>");
			LinkToDaily();
			return;
			//黄金城堡
		case MiracleUIStronger.LinkUIType.UI_GoldenCastle:
			DebugUtil.Log("<color=yellow>黄金城堡</color>");
			return;
			//最强者之战
		case MiracleUIStronger.LinkUIType.UI_DailyWarOfStrongest:
			DebugUtil.Log("<color=yellow>最强者之战</color>");
			LinkToDaily();
			return;
			//囚禁之岛
		case MiracleUIStronger.LinkUIType.UI_DailyCaptivityIsland:
			DebugUtil.Log("<color=yellow>囚禁之岛</color>");
			LinkToDaily();
			return;
			//魔王困顿
		case MiracleUIStronger.LinkUIType.UI_DailyKd:
			DebugUtil.Log("<color=yellow>魔王困顿</color>");
			LinkToDaily();
			return;
			//战盟任务
		case MiracleUIStronger.LinkUIType.UI_DailyAllienTask:
			DebugUtil.Log("<color=yellow>战盟任务</color>");
			LinkToAllienceTask();
			return;
			//战盟商队
		case MiracleUIStronger.LinkUIType.UI_DailyAllineCaravan:
			DebugUtil.Log("<color=yellow>战盟商队</color>");
			LinkToAllienceCaravan();
			return;
			//战盟守塔
		case MiracleUIStronger.LinkUIType.UI_DailyAllineGuidTower:
			DebugUtil.Log("<color=yellow>战盟守塔</color>");
			// Guard tower goes to LinkToMoWuRuQin, which opens the alliance activity menu on
			// button index 4.
			LinkToMoWuRuQin();
			return;
			//战盟酒会
		case MiracleUIStronger.LinkUIType.UI_DailyGradWill:
			DebugUtil.Log("<color=yellow>战盟酒会</color>");
			LinkToDaily();
			return;
			//世界boss
		case MiracleUIStronger.LinkUIType.UI_WorldBoss:
			DebugUtil.Log("<color=yellow>世界Boss</color>");
			LinkToDaily ();
			return;
			//宠物图鉴
		case MiracleUIStronger.LinkUIType.UI_PetAtlas:
			DebugUtil.Log("<color=yellow>宠物图鉴</color>");
			return;
			//合成
		case MiracleUIStronger.LinkUIType.UI_Synthesis:
			DebugUtil.Log("<color=yellow>合成</color>");
			LinkToSynthesis();
			// From this case on, the cases use break instead of return. The effect is the same
			// because the switch is the last statement.
			break;
			//龙之乡
		case MiracleUIStronger.LinkUIType.UI_DragonTown: 
			DebugUtil.Log("<color=yellow>龙之乡</color>");
			LinkToDaily();
			break;
			//天降神驹
		case MiracleUIStronger.LinkUIType.UI_TianJiangShenJu:
			DebugUtil.Log("<color=yellow>天降神驹</color>");
			LinkToDaily();
			break;
			//魔龙讨伐
		case MiracleUIStronger.LinkUIType.UI_MoLongTaoFa:
			DebugUtil.Log("<color=yellow>魔龙讨伐</color>");
			LinkToDaily();
			break;
			//武器打造
		case MiracleUIStronger.LinkUIType.UI_WeaponBuild:
			DebugUtil.Log("<color=yellow>武器打造</color>");
			LinkToAllienceWeaponBuild();
			break;
			//防具打造
		case MiracleUIStronger.LinkUIType.UI_Armor:
			DebugUtil.Log("<color=yellow>防具打造</color>");
			LinkToAllienceArmorBuild();
			break;
			//战盟金库
		case MiracleUIStronger.LinkUIType.UI_AlliceValult:
			DebugUtil.Log("<color=yellow>战盟金库</color>");
			LinkToAllienceVault();
			break;
			//坐骑商城
		case MiracleUIStronger.LinkUIType.UI_HorseShop:
			DebugUtil.Log("坐骑商店");
			LinkToHorseMall();      
			break;

            case MiracleUIStronger.LinkUIType.UI_RuneBuild:
            DebugUtil.Log("<color=yellow>符文打造</color>");
            LinkToRuneBulid();
            break;

            case MiracleUIStronger.LinkUIType.UI_RuneShop:
            DebugUtil.Log("<color=yellow>符文商店</color>");
            LinkToRuneShop();
            break;

            default:
			break;
		}
	}


	/// <summary>
	/// 跳转每日
	/// </summary>
	public void LinkToDaily(){
		// Shared by linkType 3 and many daily event types. It closes this source view, hides
		// panels that may cover the main game UI, makes sure GameUI is shown, then either sends
		// the world boss request or opens the daily activity panel.
		DebugUtil.Log("<color=yellow> 打开日常 </color>");
		
		Close();
		
		//hide win

		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPlayerInfo);
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPet);
		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
        // Build is hidden only if it is active, while the other panels above are hidden
        // unconditionally.
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_Build)){
			
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Build);
		}

		MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);
		
		MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, Vector3.zero,null);

		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
		}
		// World boss does not open the daily panel at all. It only calls SendWorldBossMsg(false)
		// on the shop data.
		if (eventID == (int)MiracleUIStronger.LinkUIType.UI_WorldBoss) {
			Singleton<MiracleShopData>.Instance.SendWorldBossMsg(false);
		} else {
			// The daily panel is opened on page 1. After ShowPanle has run its own callback, the
			// entry matching eventID is preselected. With eventID 0, as can happen when the click
			// arrived through linkType 3, nothing is preselected.
			MiracleUIManager.Instance.ShowPanel<MiracleDailyRewardManager>(MiracleEnumType.UIType.UIDailyActivityReward, Vector3.zero,delegate(MiracleDailyRewardManager daily) {
				daily.ShowPanle (1, delegate() {
					if (eventID != 0) {
						DebugUtil.Log("<color=red> 活动ID;" + eventID +"</color>");
						daily.LinkFirstSelectItem(eventID);
					}
				});
			});
		}
	}


	/// <summary>
	/// 跳转战盟
	/// </summary>
	public void LinkToAlliance(){
		//判断战盟功能开放  最后这个方法会判断是否有战盟和也会进行跳转
		if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.KalimaFane)){
			// When KalimaFane is not open, the condition text is shown and this view stays open,
			// because Close is only reached after the check passes.
			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.KalimaFane),true,false);
			return;
		}
		Close ();
		Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
	}

	/// <summary>
	/// 跳转砖石商城
	/// </summary>

	public void LinkToGemMall(){
		
		// Close runs before the extra hides, so panels that Close leaves open, such as the
		// warehouse, are dealt with here.
		Close ();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UISynthesis)){

			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		
		if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) {
			
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
		}
		// The gem, crystal, score and horse links all make this same OpenLinkItemInShop call with
		// TotalShopType.UITreasureMall and itemid. Only the last argument differs: 2, 3, 6 and 18
		// respectively.
		Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop( itemid ,TotalShopType.UITreasureMall,2);
	}
	
	
	/// <summary>
	/// 跳转水晶商城
	/// </summary>	
	public void LinkToCrystMall(){
		Close ();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) {
			
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
		} 

		// Unlike the gem link, this does not hide the synthesis panel itself and relies on Close
		// for that.
		Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(  itemid ,  TotalShopType.UITreasureMall,3);

	}

    /// <summary>
	/// 跳转积分商城
	/// </summary>	
    public void LinkToJiFenMall()
    {
        Close();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse))
        {

            MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
        }

        Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(itemid, TotalShopType.UITreasureMall, 6);

    }

    /// <summary>
    /// 打开坐骑商城界面
    /// </summary>
    /// 
    public void LinkToHorseMall() {
		Close ();
        if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UIWareHouse)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
		}
        // Same pattern as the score and crystal links, with 18 as the last argument.
        Singleton<MiracleAllShopData>.Instance.OpenLinkItemInShop(itemid, TotalShopType.UITreasureMall, 18);
    }

	
	/// <summary>
	/// 跳转拍卖行
	/// </summary>	
	public void LinkToAuctionHouse(){

			Close ();

        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIEquipEnhanceStrength ) )
		{
				MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UIEquipEnhanceStrength);
		}
    
		// The page is chosen in the callback from the shared IsLinkToAuctionHouseToSell flag. When
		// it is set, IsShowMarketType becomes 1 and page 3 opens. Otherwise page 2 opens. In both
		// cases 0 is passed where the 106 branch passes itemid.
		MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse , Vector3.zero ,delegate(MiracleTradeManager trade) 
		                                                    {

			if (Singleton<MiracleAllShopData>.Instance.IsLinkToAuctionHouseToSell){
				Singleton<MiracleAllShopData>.Instance.IsShowMarketType = 1;

				trade.ShowPanle (3, true, 0, true);

			}else{
				trade.ShowPanle (2, true, 0, true);

			}

		});
	}

	/// <summary>
	/// 跳转交易行
	/// </summary>	
	public void LinkToAuctionHousePet(){

        Close();

        if ( MiracleUIManager.Instance.UIIsActive ( MiracleEnumType.UIType.UISynthesis ) )
		{
			MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UISynthesis);
				
		}
		if ( MiracleUIManager.Instance.UIIsActive ( MiracleEnumType.UIType.UIEquipEnhanceStrength ))
		{
			MiracleUIManager.Instance.HidePanel (MiracleEnumType.UIType.UIEquipEnhanceStrength);
		}
		
		MiracleUIManager.Instance.ShowPanel<MiracleTradeManager>(MiracleEnumType.UIType.UIAuctionHouse , Vector3.zero , delegate(MiracleTradeManager trade)
		                                                    {
			// Opens with fixed arguments (2, false, 11, false). itemid is not passed.
			trade.ShowPanle(2, false, 11, false);
		});

	}
	
	/// <summary>
	/// 打开黑市商店
	/// </summary>
	public void OpenBlackMarket(){

        //检查功能开放
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.BalckMarket)){

			MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.BalckMarket),true,false);

			return;
		}

		Close ();
        // The shop type 4 is stored before OpenAllShopMenu is called, so it is already in place
        // when that call runs.
        Singleton<MiracleShopData>.Instance.UIShopType = 4;

        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIBlackMall);
	}
	
	/// <summary>
	/// 跳转随身商店打开仓库
	/// </summary>	
	public void LinkToSuiShenShop(){
		// The caravan panel is hidden before Close. Close hides the alliance build panel only
		// while the caravan is inactive, so if HidePanel leaves the caravan inactive, the build
		// panel is hidden as well.
		if (MiracleUIManager.Instance.UIIsActive (UIType.UINewAlliance_Caravan)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
		}

        Close();
		
		// Opens the warehouse at z 160 and shows page 2 in the callback. LinkToMagicBox uses the
		// same panel with page 0.
		MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,new Vector3(0,0,160),
		                                                  delegate(MiracleUIBackPack packBack) {
			
			if (null !=uipanel) {
				uipanel.alpha = 0;
			}

			packBack.ShowPage(2);
		});
	}
	
	/// <summary>
	/// 跳转战盟商城
	/// </summary>
	public void LinkToAllienceShop(){
        // Hides every panel that could cover the main game UI, then shows GameUI. Without an
        // alliance it opens the general alliance screen instead of the alliance mall.
        Close();
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIWareHouse)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIWareHouse);
		}

		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINewAlliance_Caravan)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Caravan);
		}
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINewAlliance_Build)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Build);
		}
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINewAlliance_Info)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Info);
		}
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIPlayerInfo)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UIPlayerInfo);
		}
		MiracleUIManager.Instance.ShowPanel<MiracleUIGameUI>(MiracleEnumType.UIType.GameUI, Vector3.zero,null);
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}
		
		Singleton<MiracleAllienceData>.Instance.OpenAllienceMall(null);
		
	}
	
	/// <summary>
	/// 跳转战盟武器打造
	/// </summary>	
	public void LinkToAllienceWeaponBuild(){
		
		Close ();
        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		// Same membership fallback as the other alliance builders. Without an alliance,
		// OpenAllience(null) is opened and the weapon build step is skipped.
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}

		
		Singleton<MiracleAllienceData>.Instance.OpenAllienceWeaponBuild(null);
	}
	
	/// <summary>
	/// 跳转战盟防具打造
	/// </summary>	
	public void LinkToAllienceArmorBuild(){
		
		Close ();
        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}
		
		Singleton<MiracleAllienceData>.Instance.OpenAllienceEquipBuild(null);
	}
	
	/// <summary>
	/// 跳转战盟金库
	/// </summary>	
	public void LinkToAllienceVault(){
		
		Close ();
        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}

        // Ends in the same OpenAllienceDonate call as LinkToAllienceDonate, so both links reach
        // one destination.
        Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate(null);

	}
	
	/// <summary>
	/// 跳转战盟捐献
	/// </summary>	
	public void LinkToAllienceDonate(){
		
		Close ();
        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}
		
		Singleton<MiracleAllienceData>.Instance.OpenAllienceDonate(null);

	}
	
	/// <summary>
	/// 跳转战盟商队
	/// </summary>	
	public void LinkToAllienceCaravan(){
		
		Close ();

        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
			return;
		}

        Singleton<MiracleAllienceData>.Instance.OpenAllienceCaravan(null);
	}
	
	/// <summary>
	/// 战盟任务
	/// </summary>	
	public void LinkToAllienceTask(){
		
		Close ();

        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		// Unlike the other alliance links, a hero without an alliance gets the tip with text 5266
		// rather than the alliance screen.
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			MiracleTaskMoveControl.Instance.ShowTaskMianMenu(6);
		}else{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266),true,false);
		}
	}
	
	/// <summary>
	/// 魔物入侵
	/// </summary>
	public void LinkToMoWuRuQin(){
		
		Close ();

        if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience) {
			
			// The calls are nested so that each step runs only after the previous panel is open:
			// the info panel, then OpenOtherActive(4) if allienceInfo exists, then the activity
			// panel. Inside that last callback, CurParentBtnIndex is set to 4 before
			// OpenActivyMenu reads the menu.
			Singleton<MiracleAllienceData>.Instance.OpenAllienceInfo(delegate() {
				if (null != Singleton<MiracleAllienceData>.Instance.allienceInfo) {
					//激活功能
					Singleton<MiracleAllienceData>.Instance.allienceInfo.OpenOtherActive(4);
				}
				//激活战盟活动
				Singleton<MiracleAllienceData>.Instance.OpenAllienceActivity(delegate() {
					//杀入侵
					Singleton<MiracleAllienceData>.Instance.allienceActivity.CurParentBtnIndex = 4;
					Singleton<MiracleAllienceData>.Instance.allienceActivity.OpenActivyMenu();
				});
			});

		}else{
			MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5266),true,false);
		}
	}
	
	/// <summary>
	/// 战盟秘宝
	/// </summary>	
	public void LinkToMagicBox(){
		
		Close ();
        if (MiracleUIManager.Instance.UIIsActive (UIType.UIPlayerInfo)) {
			MiracleUIManager.Instance.HidePanel(UIType.UIPlayerInfo);
		}
		
		MiracleUIManager.Instance.ShowPanel<MiracleUIBackPack>(MiracleEnumType.UIType.UIWareHouse,new Vector3(0,0,160),
		                                                  delegate(MiracleUIBackPack packBack) {
			
			// Close runs again inside the callback, after the warehouse panel has been shown,
			// before page 0 is displayed.
			Close();
			if (null !=uipanel) {
				uipanel.alpha = 0;
			}
			packBack.ShowPage(0);
		});
	}
	
	/// <summary>
	/// 跳转合成界面
	/// </summary>
	public void LinkToSynthesis(){
		//当参看系统开启时候，预览界面禁止打开
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINeuWing)) {
			MiracleUIManager.Instance.ClosePanel (MiracleEnumType.UIType.UINeuWing);
		}

        //判断功能推送
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.CompountAll)) {

			MiracleUIManager.Instance.OpenErrorTips(
				MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.CompountAll),true,false);

			return;
		}

		// Finds the compound table whose success items include itemid. If none does, the jump
		// stops after a log, before the synthesis panel is opened.
		ItemCompoundInfo compund = this.ItemLinkToCompuond (itemid);

		if (null == compund) {
			Debug.Log(itemid + " 不存在合成表，无法跳转！");
			return;
		}

		MiracleUIManager.Instance.ShowPanel<MiracleUISynthesis>
		(MiracleEnumType.UIType.UISynthesis ,Vector3.zero , delegate (MiracleUISynthesis compound){

			// The synthesis root also carries the strength manager. Its page is set to 1 and
			// refreshed with UpdateByPage(0) before Link selects the table by its id.
			MiracleUIEquipItemStrengthManager panel = compound.GetComponent<MiracleUIEquipItemStrengthManager>();

			panel.CurPage = 1;

			panel.UpdateByPage(0);

			compound.Link( compund.id );//传入合成表的id

		});
	}
	
	/// <summary>
	/// 通过前端的InfoMgr<ItemCompoundInfo> 物品合成信息寻找到可以 合成的表
	/// 思路：先根据传入合成表的 成功率物品，寻找对应的合成表，而传入的ID即可以打印此如此的物品，寻找是何种合成表
	///
	/// </summary>
	public ItemCompoundInfo ItemLinkToCompuond(int wantCompoundID){


		// Linear scan over every compound table. It returns the first table, in dictionary
		// enumeration order, whose '#'-separated succItem list contains wantCompoundID, or null if
		// none matches. For example, succItem "1001#1002" with wantCompoundID 1002 matches on the
		// second entry.
		DebugUtil.Log("wantCompoundID " + wantCompoundID);

		ItemCompoundInfo compoundTable = null;

		foreach (KeyValuePair<int, ItemCompoundInfo> kv in InfoMgr<ItemCompoundInfo>.Instance.InfoDic) {
						
			string[] items = kv.Value.succItem.Split('#');
						
			foreach (string item in items) {
				// Each entry must parse as an int. An empty or non-numeric entry makes int.Parse
				// throw and ends the whole lookup.
				if (int.Parse(item) == wantCompoundID) {
					compoundTable = kv.Value;
					// This break leaves only the inner loop. The check below then stops the outer
					// loop once a table is found.
					break;
				}
			}
			if (compoundTable != null) {
				break;
			} 
		}


		return compoundTable;
	}

    /// <summary>
    /// 跳转到单人副本
    /// </summary>
    /// <param name="index">副本类型 InstanceCopyA 为 1 InstanceCopyB 为 2</param>
	public void LinkToInsrtanceCopy(int index=1){

		// When SingleInstance is not open, nothing happens: no tip is shown and Close is not
		// called.
		if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.SingleInstance)) {
			Close();
			MiracleUIManager.Instance.ShowPanel<MiracleUISingleInstance>
			(MiracleEnumType.UIType.UISingleInstance ,Vector3.zero,delegate (MiracleUISingleInstance instance){

				// The synthesis panel is hidden after the instance panel has been shown, then the
				// panel is opened at the given index.
				if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
					
					MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
				}
				instance.OpenPanel(index);
			});

		}
	}



	/// <summary>
	/// 关闭自己
	/// </summary>
	public void Close(){
		// Despite its summary, this hides other panels rather than this entry: synthesis, item
		// info (through its own Close(null)), alliance build when the caravan is inactive, and the
		// wing panel. Nearly every link method calls it before opening its target.
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UISynthesis)) {
			
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UISynthesis);
		}
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UIItemInfo)) {
			MiracleUIItemBoxInfo item = MiracleUIManager.Instance.GetUIRoot<MiracleUIItemBoxInfo>(MiracleEnumType.UIType.UIItemInfo);
			item.Close(null);
		}

		if (!MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINewAlliance_Caravan)) {
			if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINewAlliance_Build)) {
				MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINewAlliance_Build);
			}
		}
		if (MiracleUIManager.Instance.UIIsActive (MiracleEnumType.UIType.UINeuWing)) {
			MiracleUIManager.Instance.HidePanel(MiracleEnumType.UIType.UINeuWing);
		}
		DebugUtil.Log("<color=yellow> 关闭物品产出界面 </color>");
		return;
	}

    /// <summary>
    /// 符文打造
    /// </summary>
    public void LinkToRuneBulid()
    {

        // UIStronger is closed first, then the usual Close, then the same alliance membership
        // fallback as the build links.
        MiracleUIManager.Instance.ClosePanel(UIType.UIStronger);
        Close();
        if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroAllence.HaveAllience)
        {
            Singleton<MiracleAllienceData>.Instance.OpenAllience(null);
            return;
        }

        Singleton<MiracleAllienceData>.Instance.OpenAllienceRuneBuild(null);
    }

    /// <summary>
    /// 符文商城
    /// </summary>
    public void LinkToRuneShop() {

        // Checks that the rune market is open before closing anything. It then stores shop type 19
        // before opening the rune mall menu, following the same pattern as OpenBlackMarket.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.RuneMarket)) {
            MiracleUIManager.Instance.OpenErrorTips(MiracleFunctionPushManager.Instance.GetCondition(MiracleEnumType.FunctionPushType.RuneMarket), true, false);
            return;
        }
        Close();
        Singleton<MiracleShopData>.Instance.UIShopType = 19;
        Singleton<MiracleAllShopData>.Instance.OpenAllShopMenu(MiracleEnumType.TotalShopType.UIRuneMall);
    }
}
