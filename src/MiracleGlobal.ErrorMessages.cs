/*
 * Turns an error packet from the server into client reactions. ProcessErrorMsg deserializes the
 * protobuf ErrorMsg from the NetMsg bytes, logs its code and first passes it to
 * SpecialErrorProcess. Only when that returns false does the large switch on error.err run. There
 * each code maps to a localized text through MiracleLanguageManager, which is shown by
 * MiracleUIManager.OpenErrorTips or MiracleShopData.ShowMsg, sometimes with side effects on SDK
 * breakpoints, team, task, trade or UI state. Codes with no case fall to ErrorTips, and some codes
 * are acted on by both methods.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Net;
using System.IO;
using ProtoBuf;
using WellFired;

public partial class MiracleGlobal : MonoBehaviour
{
	private void ProcessErrorMsg (NetMsg msg)
	{
		// Declared outside the switch so that the using blocks for codes 134–137 and 1205–1208 can
		// share one variable; each of them reads msg.data again from a fresh stream instead of
		// reusing ms.
		MemoryStream memStream;
		// The using disposes ms only after the whole switch has run, not right after
		// deserialization.
		using (MemoryStream ms = new MemoryStream(msg.data))
		{ 
		    ErrorMsg error = ProtoBuf.Serializer.Deserialize<ErrorMsg>(ms);
			DebugUtil.Log("Error " + error.err);
			// When this returns true the switch is skipped, so codes 124, 614 and 1901 never reach
			// it or the ErrorTips default. Codes 2001, 2003 and 901 are acted on there but return
			// false, so they continue into the switch below.
			if (SpecialErrorProcess(error))
				return;
			switch (error.err)
			{ 
			// These four codes report SDK breakpoint 12 before the tip, while the ban codes
			// further down report 10; both groups end in a text from the 90000xxx range.
			case 103: 	//注册，登录，被封禁，账号登录时间禁止
			case 104: 	//注册，登录，被封禁，账号登录时间禁止
			case 109: 	//注册，登录，被封禁，账号登录时间禁止
			case 110: 	//注册，登录，被封禁，账号登录时间禁止
				SDKController.Instance.Unity2Java_SDKBreakPoint(12);
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000103),true);
				break;
			case 125: 	//您的账号已被管理员强制下线一分钟,请重新登陆
				{
					// Case 125 sets the account UI to the Active panel state before the tip opens;
					// the braces scope accountManager to this case.
					MiracleUIAccountManager accountManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIAccountManager>(MiracleEnumType.UIType.UIAccountState);
					accountManager.UpdateState(MiracleEnumType.AccountUIPanel.Active);
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000125),true);
				}
				break;
			// These codes are swallowed: the break keeps them out of default, so neither a tip nor
			// ErrorTips appears.
			case 201: 	//您的角色已被管理员禁言{0}分钟	 admin_control
			case 603: 	//您的角色已被管理员禁言{0}分钟
			case 3208: //你的角色已被管理员禁言{0}分钟
			case 3209: //你的角色已被管理员禁言{0}分钟
				break;
			// All five codes report SDK breakpoint 10 and share the single text 90000126.
			case 115: 	//您的账号在其他设备上登陆了	
			case 126: 	//您的账号已被封禁{0}	admin_control	
			case 130: 	//您的账号已被封禁{0}
			case 131:   //您的IP已被封禁
			case 132:   //您的MAC地址已被封禁
				SDKController.Instance.Unity2Java_SDKBreakPoint(10);
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000126),true);
				break;
			case 134:	//亚马逊非沙盒环境
	     	case 135:	//debugImei不在白名单
	     	case 136:	//debugImei不存在
	     	case 137:	//客户端不是亚马逊平台
				// Codes 134–137 deserialize the payload a second time and show 90000131 only when
				// bannedLoginEndTime is above 0; with 0 these codes produce no tip at all. The end
				// time is converted by MiracleTime.ConverDateTime and passed as the format
				// argument of GetText.
				using(memStream = new MemoryStream(msg.data))
				{ 
				    ErrorMsg bannedErrorID = ProtoBuf.Serializer.Deserialize<ErrorMsg>(memStream);
				    if (bannedErrorID.bannedLoginEndTime > 0){
				        MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
					        90000131,Singleton<MiracleTime>.Instance.ConverDateTime(bannedErrorID.bannedLoginEndTime)),true);
				    }
				}
				break;
			case 139: //从浏览器跳转至亚马逊应用商店[url]
				// Code 139 only calls CloseFlower and shows no tip.
				MiracleUIManager.Instance.CloseFlower();
				break;
			case 301:
				// The equip wear tips are cleared only if their GameObject is active in the
				// hierarchy, and canOperate on the strength manager is reset to true only while
				// the synthesis UI is enabled; the tip then opens in every case.
				if (MiracleGameManager.Instance.GameUI.m_EquipWearTips.gameObject.activeInHierarchy)
					MiracleGameManager.Instance.GameUI.m_EquipWearTips.ClearData(true);
				if (MiracleUIManager.Instance.UIIsEnable(MiracleEnumType.UIType.UISynthesis))
				{
					MiracleUIEquipItemStrengthManager strengthManager = MiracleUIManager.Instance.GetUIRoot<MiracleUIEquipItemStrengthManager>(MiracleEnumType.UIType.UISynthesis);
					strengthManager.canOperate = true;
				}
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000301),true);
				break;
			case 1205: //禁止\"{0}\", 不能发起私聊	不能发起私聊!
			case 1206: //禁止\"{0}\", 不能发起聊天室聊天	不能发起聊天室聊天!
			case 1207: //禁止\"{0}\", 不能发起聊天室聊天	不能发起世界聊天!
			case 1208: //您的角色已被管理员禁言{0}分钟
				// Same re-read pattern as the login-ban codes, but driven by bannedChatEndTime and
				// text 90000132. The if governs only the OpenErrorTips call, so an end time of 0
				// shows nothing.
				using(memStream = new MemoryStream(msg.data))
				{ 
				    ErrorMsg bannedChatError = ProtoBuf.Serializer.Deserialize<ErrorMsg>(memStream);
				    if(bannedChatError.bannedChatEndTime > 0)
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
						90000132,Singleton<MiracleTime>.Instance.ConverDateTime(bannedChatError.bannedChatEndTime)),true);
				} 
				break;
			case 1211:		//vip等级不足提示
				// The VIP panel is shown before the tip, so the tip is opened while that panel is
				// already up.
				MiracleUIManager.Instance.ShowPanel<MiracleUIVIP>(MiracleEnumType.UIType.UI_VIP);
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001211),true);
				break;
			// Code 2001, like 2003 below, has already passed through Error_FriendRequestMax in
			// SpecialErrorProcess, which returned false, so this tip comes in addition to whatever
			// that handler did.
			case 2001:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5116),true);
				break;
			case 2003:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002003), true);
				break;
			case 2009:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1225),true);
				break;
			case 2008:
				//如果已经好友不可申请
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1226),true);
				break;
			case 2116:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6381),true);
				break;
			case 1418://您没有可以添加的角色
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5210),true);
				break;
			case 3415:
				// The confirm flag is cleared before the event is published, so handlers already
				// see IsTeamMemberConfirm as false; the event is sent with a null sender.
				Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
				MiracleEventCenter.Instance.Publish<MiracleTeamInstanceMemberMinLevelFailed>(null, 
                    new MiracleTeamInstanceMemberMinLevelFailed());
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003415),true);
				break;
			case 3410:
				Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
				MiracleEventCenter.Instance.Publish<MiracleTeamErrorTeamInstance_DayTimesFailedEvt>(null, 
                    new MiracleTeamErrorTeamInstance_DayTimesFailedEvt());
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90003410),true);
				break;
			case 3420:
				// This is the only case that reads its text through GetSurfaceText instead of
				// GetText.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetSurfaceText(6121),true);
				break;
			// Codes 3425–3431 map one to one onto texts 560001040–560001046. For example, 3428
			// gives 560001040 + (3428 − 3425) = 560001043.
			case 3425:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001040),true);
				break;
			case 3426:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001041),true);
				break;
			case 3427:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001042),true);
				break;
			case 3428:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001043),true);
				break;
			case 3429:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001044),true);
				break;
			case 3430:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001045),true);
				break;
			case 3431:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(560001046),true);
				break;
			case 3507:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000507),true);
				break;
			case 3611:
			case 3612:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5043),true);
				// After the shared text 5043, which 3210 below also uses, these two codes set
				// canclick on m_AimGuide back to true.
				MiracleGameManager.Instance.GameUI.m_AimGuide.canclick = true;
				break;
			case 1404:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6885), true);
				break;
			case 1423:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6918), true);
				break;
			case 2625:
				// Code 2625 asks again for the market sale price of the current
				// opearteItemMainClass, cast to uint, before showing its tip.
				Singleton<MiracleTradeData>.Instance.SendMarketSalePrice((uint)Singleton<MiracleTradeData>.Instance.opearteItemMainClass);
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002625),true);
				break;
			case 2902:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(301000202),true);
				break;
			case 2903:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004912),true);
				break;
			case 4803://购买道具不在市场出售
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5232),true);
				break;
			case 4804://购买道具数量不足
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5234),true);
				// Codes 4804, 4810 and 4812 run the same cleanup whenever GameUI and m_EventTips
				// are both non-null. The entry keyed by roleid is removed from PandoraInstance if
				// present, and then SetActivefalse runs. Here the tip opens before the cleanup; in
				// 4812 it opens after.
				if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null){
				    
				    // The inner if covers only the Remove; SetActivefalse on the next line runs
				    // whenever the outer checks pass, whether or not the key was present.
				    if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.ContainsKey(MiracleGameManager.Instance.GameUI.m_EventTips.roleid))
						    MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Remove(MiracleGameManager.Instance.GameUI.m_EventTips.roleid);
						    MiracleGameManager.Instance.GameUI.m_EventTips.SetActivefalse();						    
				}
				break;
			case 4810:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5233),true);
				if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null){
				    
				    if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.ContainsKey(MiracleGameManager.Instance.GameUI.m_EventTips.roleid))
						MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Remove(MiracleGameManager.Instance.GameUI.m_EventTips.roleid);
					MiracleGameManager.Instance.GameUI.m_EventTips.SetActivefalse();						    
				}
				break;
				
			case 4812:
				if (MiracleGameManager.Instance.GameUI != null && MiracleGameManager.Instance.GameUI.m_EventTips != null){
				    
				    if (MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.ContainsKey(MiracleGameManager.Instance.GameUI.m_EventTips.roleid))
						MiracleGameManager.Instance.GameUI.m_EventTips.PandoraInstance.Remove(MiracleGameManager.Instance.GameUI.m_EventTips.roleid);
					MiracleGameManager.Instance.GameUI.m_EventTips.SetActivefalse();						    
				}
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004812),true);
				break;
			case 3411:							//有人不同意 解散队伍请求 或者回复对方
				// As in 3410 and 3415, the team confirm flag is cleared, but here no event is
				// published.
				Singleton<MiracleTeamMessage>.Instance.IsTeamMemberConfirm = false;
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5250),true);
				break;

			case 5904: //品阶精炼板块无法分解
			// The three codes in this group share text 819, and the three in the next group share
			// 391.
			case 2306:
			case 4514:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(819),true);
				break;
			case 5703:		//cantdestry
			case 2319:
			case 4522:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(391),true);
				break;
			case 2313:
				// Code 2313 shows no tip; it only publishes MiracleInstanceRewardEvt, so handlers
				// receive a null sender and a null event object.
				MiracleEventCenter.Instance.Publish<MiracleInstanceRewardEvt>(null, null);
				break;
			case 2320:
				// The constdata of const entry 422 is parsed with int.Parse and fills text 5512. A
				// value that is not integer text throws a FormatException, which is not caught in
				// this method. Codes 4520, 4524 and 4525 below use the same text with entries 310,
				// 424 and 423.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
					5512,int.Parse(InfoMgr<ConstData>.Instance.GetInfo(422).constdata)),true);
				break;
			case 2321:
			case 4521:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5513),true);
				break;
			case 4115:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5106),true);
				break;
			case 4121:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5105),true);
				break;
			case 2209:
				// A negative index never gets the level tip. When the index is 0 or above, two tips open: the
				// formatted battle level first, then 90002209.
				if (MiracleUIPetControler.curSelectPetIndex >= 0)
				{
					// The selected pet's infoId is cast to int to look up its PetInfo, and
					// battleLevel fills the placeholder of text 5261 through string.Format.
					int battleLevel = InfoMgr<PetInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[MiracleUIPetControler.curSelectPetIndex].infoId).battleLevel;
					MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(5261), battleLevel),true);
				}
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002209),true);
				break;
			
			case 6201:	//凝化宝石达到上限
				// Reuses text 90000301 from case 301 but without the equip and synthesis resets.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000301),true);				
				break;
			case 6203://装备非拥有者，不允许操作
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006305),true);				
				break;	
			case 6402:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90004912),true);
				break;
			case 6403:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001313),true);
				break;
			case 6515:
				// Codes 6515 to 6539 each format a different text with
				// MiracleUILuckyRoundData.maxTimePerDay. Code 8001 shows the same 90001502 as this
				// case but unformatted.
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(90001502), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 6516:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(6061), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 8001:
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001502),true);
					break;
			case 6521:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7525), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;	
			case 6523:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7528), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 6524:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7526), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 6539:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7605), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 6535:
				MiracleUIManager.Instance.OpenErrorTips(string.Format(Singleton<MiracleLanguageManager>.Instance.GetText(7527), Singleton<MiracleUILuckyRoundData>.Instance.maxTimePerDay), true);
				break;
			case 6616:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90006616), true);
				break;
			case 7006:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5968), true);
				break;
			case 7002:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90000108), true);
				break;
			case 7005:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(6763), true);
				break;
			case 1300:		//强烈震惊
			case 1301:		//强烈震惊
			case 1302:		//强烈震惊
			case 1304:
				// These codes open no tip; the reaction is left to DelayShowOtherUI.
				DelayShowOtherUI();
				break;
			case 1303:		//遵命大王
			case 1307:		//遵命大王
			case 1308:		//遵命大王
				// The role task request is sent before the tip opens.
				MiracleTaskMoveControl.Instance.SendRoleTaskReq();
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001303),true);
				break;
			case 1323:		//发起挑战，阿拉拉拉拉
				// Logs the raw server time next to its local-time conversion, then stores the
				// server time cast to int as the hero task forceRefreshTime.
				DebugUtil.Log("MiracleTime.Instance.CurServerTime "+MiracleTime.Instance.CurServerTime + " data "+ 
				              Singleton<ToolHelper>.Instance.ConverToLocalTime(MiracleTime.Instance.CurServerTime));
				Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroTask.forceRefreshTime = (int)MiracleTime.Instance.CurServerTime;
				break;
			case 1324:		//无法完成自己发布的狩猎辉煌
			case 1325:
			case 1326:
			case 1327:
				// Clears IsTaskItemTrans on MiracleTaskMoveControl before the shared text 90001324
				// opens.
				MiracleTaskMoveControl.Instance.IsTaskItemTrans = false;
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90001324),true);
				break;
			case 1725:
			case 1816:
				// MiracleAutoEnhanceEvt is published only when a handler for that type is
				// registered. No tip appears either way.
				if (MiracleEventCenter.Instance.ContainsHandlers(typeof(MiracleAutoEnhanceEvt))) 
					MiracleEventCenter.Instance.Publish<MiracleAutoEnhanceEvt>(null, new MiracleAutoEnhanceEvt{});
				break;
			case 2614:
			case 2615:
			{
				// The tip opens first and MarketBuyError runs after it; the braces only scope this
				// section.
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(90002614),true);
				MarketBuyError();
				break;
			}
			case 4520:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
					5512,int.Parse(InfoMgr<ConstData>.Instance.GetInfo(310).constdata)),true);
				break;
			case 4524:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
					5512,int.Parse(InfoMgr<ConstData>.Instance.GetInfo(424).constdata)),true);
				break;
			case 4525:
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(
					5512,int.Parse(InfoMgr<ConstData>.Instance.GetInfo(423).constdata)),true);
				break;
			case 546:		//头像id未找到
				// Codes 546–551 and 904 only write to the log and show no tip; 904 alone uses
				// LogError.
				DebugUtil.Log("头像id未找到");
				break;
			case 548:
				DebugUtil.Log("未获得该头像");
				break;
			case 549:
				DebugUtil.Log("已获得头像");
				break;
			case 550:
				DebugUtil.Log("条件不足不能解锁");
				break;
			case 551:
				DebugUtil.Log("条件不足不能佩戴");
				break;
			case 904:
				DebugUtil.LogError("地图不支持的复活类型");
				break;
				
			case 8220:		
				// Picks the text by the count of locked attributes: exactly 3 gives 1325, and any
				// other count, such as 2 or 4, gives 1326. lockNum is declared at switch scope, so
				// its name cannot be reused in another section.
				int lockNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroGodEquipData.GetLockAttrNum();
				if (lockNum == 3)
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1325),true);
				else
					MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(1326),true);				
				break;
			
			case 3210:		//人数不满足发起要求
				MiracleUIManager.Instance.OpenErrorTips(Singleton<MiracleLanguageManager>.Instance.GetText(5043), true);
				break;
			
			case 1509:		//顶尖装备商店已售空
				// Codes 1509, 3302 and 5210 show their text through MiracleShopData.ShowMsg
				// instead of OpenErrorTips.
				Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(5012));
				break;
			case 3302:		//帮派武器铺，请继续开始制作
				Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90003302));
				// The weapon store is checked first, then the armor store, then the rune store.
				// Only the first panel that is active and has a non-null build object gets
				// CanContinueStartBuild, so an active weapon store with a null build falls through
				// to the later checks.
				if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_WeaponStore) && null != Singleton<MiracleAllienceData>.Instance.allienceWeaponBuild)
				{
					Singleton<MiracleAllienceData>.Instance.allienceWeaponBuild.CanContinueStartBuild();
				}
				else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_ArmorStore) && null != Singleton<MiracleAllienceData>.Instance.allienceEquipBuild)
				{
					Singleton<MiracleAllienceData>.Instance.allienceEquipBuild.CanContinueStartBuild();
				}
				else if (MiracleUIManager.Instance.UIIsActive(MiracleEnumType.UIType.UINewAlliance_RuneStore) && null != Singleton<MiracleAllienceData>.Instance.allienceRuneBuild)
				{
					Singleton<MiracleAllienceData>.Instance.allienceRuneBuild.CanContinueStartBuild();
				}
				break;
			case 5210:	// 装备物品不允许喝体力药水
				{
					Singleton<MiracleShopData>.Instance.ShowMsg(Singleton<MiracleLanguageManager>.Instance.GetText(90005210));
					// DrankControl is closed only when both GameUI and DrankControl exist;
					// otherwise only the message appears.
					if(null != MiracleGameManager.Instance.GameUI && null != MiracleGameManager.Instance.GameUI.DrankControl)
						MiracleGameManager.Instance.GameUI.CloseDrankControl();
				}
				break;
			default:
				// Every code without its own case, including 901, which SpecialErrorProcess acts
				// on but does not claim, ends here in ErrorTips.
				ErrorTips(error.err);
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Returns true only for 124, 614 and 1901, after calling each one's dedicated handler, which
	/// tells ProcessErrorMsg to skip its switch. For 2001, 2003 and 901 it acts but returns false;
	/// every other code returns false with no action.
	/// </summary>
	private bool SpecialErrorProcess(ErrorMsg error)
	{
		bool isSpecial = false;
		int err = error.err;
		switch (err)
		{
		case 124:	// 登陆失败
			Error_LoginFailed(error);
			isSpecial = true;
			break;		
		case 614:	// 角色已死亡
			Error_RoleIsDead(error);
			isSpecial = true;
			break;
		case 2001:	// 不是好友
		case 2003:	// 对方好友已满
			// Both friend codes go to Error_FriendRequestMax without setting isSpecial, so the
			// switch in ProcessErrorMsg still shows tip 5116 for 2001 or 90002003 for 2003.
			Error_FriendRequestMax(error);
			break;
		case 901:	// 角色未死亡
			// Only the death tips panel is closed here. Because isSpecial stays false and the main
			// switch has no case for 901, ErrorTips(901) runs afterwards.
			MiracleUIManager.Instance.ClosePanel(MiracleEnumType.UIType.UIDeathTips);				    
			break;
		case 1901:	// 邮件不存在
			Error_MailNotFound(error);
			isSpecial = true;
			break;
		}
		return isSpecial;
	}
}
