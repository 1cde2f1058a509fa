using System;
using Xunit;

namespace Program.Tests
{
	// The activity, welfare, recharge, draw, task, guide, settings and notice jobs, each from the HUD of the
	// role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("World")]
	public class ActivityTaskTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public ActivityTaskTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// The HUD's function buttons take no second click within 0.5 s of the last one (a test before may just have
		// clicked one).
		void ClickHud(string button)
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + button);
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		string ClickAndWaitServer(string path, params string[] lines)
		{
			if (path.StartsWith(Hud + "UIFunctionBtn/") || path == Hud + "TopRight2Table/BtnReward")
			{
				this.game.Do("wait 0.6");
			}
			return this.game.ClickAndWaitServer(path, lines);
		}

		[Fact]
		public void DailyActivitiesHubListsTheActivitiesAndGivesTheActivenessBoxes()
		{
			// The hub reuses data fetched less than 10 s before; four heartbeats after the map load are later than that.
			this.game.Server.WaitFor(o =>
			{
				int at = o.IndexOf("-> 609 CmdMapLoadOkRes", StringComparison.Ordinal);
				int beats = 0;
				for (int i = o.IndexOf("<- 113", at, StringComparison.Ordinal); i >= 0; i = o.IndexOf("<- 113", i + 1, StringComparison.Ordinal))
				{
					beats++;
				}
				return beats >= 4;
			});
			this.ClickAndWaitServer(Hud + "TopRight2Table/BtnReward", "<- 2801 CmdActiveInfoReq", "-> 2802 CmdActiveInfoRes");
			string screen = this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/1/Label_Name \"Bounty Tasks\"");
			Assert.Contains(Panels + "UIDailyActivityReward/Event/EventList1/Grid/1/Label_Time \"0/20\"", screen);
			// Its activeness: 2 points a task, for up to 5.
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/1/Label_Activity \"0/10\"");
			Assert.Contains(Panels + "UIDailyActivityReward/Event/Bottom/ActivityBG/Label_Activity \"0\"", screen);
			// A row's details: its kind, time, level and what it is.
			string details = Panels + "UIDailyActivityReward/Event/UIDailyInfo/";
			this.game.Do("click " + Panels + "UIDailyActivityReward/Event/EventList1/Grid/1");
			screen = this.game.Screen(details + "EventInfo/Label03/Label_Info \"Take bounty tasks from the task window and hand them in for rewards.\"");
			Assert.Contains(details + "EventFrame/Label_Lv \"Opens at Lv. 1\"", screen);
			Assert.Contains(details + "EventInfo/Label01/Label_Info \"Solo\"", screen);
			Assert.Contains(details + "EventInfo/Label02/Label_Info \"All day\"", screen);
			this.game.Do("click " + details + "BG/Btn_Closed");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/BtnReward");

			// 20 activeness points: the first box (20) is taken, the second (40) is not yet.
			this.game.Gm("active 20", "-> 2806 CmdActiveScoreInfoNtf {totalScore=20");
			this.ClickHud("TopRight2Table/BtnReward");
			string boxes = Panels + "UIDailyActivityReward/Event/Bottom/Reward/";
			this.game.Screen(Panels + "UIDailyActivityReward/Event/Bottom/ActivityBG/Label_Activity \"20\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + boxes + "2001_1");
			this.ClickAndWaitServer(boxes + "1001_0", "<- 2803 CmdActiveTakeAwardReq {index=0}", "-> 2804 CmdActiveTakeAwardRes {takeData=1}");
			Assert.DoesNotContain("index=1", this.game.Server.Output.Substring(from));
			// The calendar: the hub's entries by the time of the day.
			this.game.Do("click " + Panels + "UIDailyActivityReward/Event/BtnCalendar");
			screen = this.game.Screen(Panels + "UIDailyActivityReward/UICalendar/Event/List/Grid/0/Time \"12:00\"");
			Assert.Contains(Panels + "UIDailyActivityReward/UICalendar/Event/List/Grid/1/18 [button] \"Story Instances\"", screen);
			this.game.Do("click " + Panels + "UIDailyActivityReward/UICalendar/Backgroud/BtnClose");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/BtnReward");
		}

		[Fact]
		public void ServerActivitiesListTheAnnouncedOnesAndExchangeItems()
		{
			const string Page = Panels + "UIWelfare_NeuServer/";
			string row = Page + "UINeuServerExchange/List/Grid/MiracleNeuServerExchangeItem(Clone)/";
			this.ClickHud("UIFunctionBtn/grid3/Btn3NeuServer");
			string screen = this.game.Screen(row + "BG/Label_Times \"0/5\"");
			Assert.Contains(Page + "PagingBtn/Table/12410002/Label \"Level Race\"", screen);
			this.ClickAndWaitServer(row + "BG/Btn_Recharge", "<- 6505 CmdActivityTakeAwardReq {actId=1, index=0}", "-> 6504 CmdActivityRoleActivityItemDataNtf");
			this.game.Screen(row + "BG/Label_Times \"1/5\"");
			int shown = this.game.Player.Output.Length;
			this.ClickAndWaitServer(Page + "PagingBtn/Table/12410002", "<- 6529 CmdActivityGetWorldRankNumReq {actId=2}", "-> 6530 CmdActivityGetWorldRankNumRes {rankNum=1, myValue=", "-> 6504");
			this.game.Screen(Page + "UIWelfareRank_Level/List/Grid/MiracleNeuServerEverydayRechargeItem(Clone)/RewardItem/Item01/Label \"5\"");
			// The role's place, then its level on the race's row: the row reads the place.
			this.game.Screen(Page + "UIWelfareRank_Level/RankTitle/Title01/Label \"1\"");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			// The race's rank list, with roles of other players: the places after the third are written out.
			foreach (string name in new[] { "Ada", "Bo", "Cy" })
			{
				this.game.Server.Send("role " + name);
				this.game.Server.WaitFor(o => o.Contains("[console] role " + name + " is "));
			}
			this.ClickAndWaitServer(Page + "UIWelfareRank_Level/Btn_Recharge", "-> 6528 CmdActivityGetWorldRankListRes");
			string list = this.game.Screen(Page + "UIWelfareRank_Level/Panel_Reward/parent/Item1/Grid/3/RankNum \"No. 4\"");
			Assert.DoesNotContain("Not fount key", list);
			this.game.Do("click " + Page + "UIWelfareRank_Level/Panel_Reward/MainBG/ClosedBtn");
			this.game.Do("click " + Page + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/Btn3NeuServer");
		}

		[Fact]
		public void VipPanelShowsTheLevelsAndSellsOnlyTheRolesGift()
		{
			const string Vip = Panels + "UI_VIP/Info/";
			this.game.Do("click UIRoot/PanelRoot/GameUI/lefttop/UIHeadShow/HeadShowDeco01/UI_VipFrame");
			string screen = this.game.Screen(Vip + "Details/Label_Title01 \"VIP 0: every adventurer\"");
			Assert.Contains(Vip + "Top/Label_Tips01 \"Recharge 100 more crystals (1,000 in money) for the next VIP level\"", screen);
			this.game.Do("click " + Vip + "VipList/scroll/grid/2");
			screen = this.game.Screen(Vip + "Details/Label_Title01 \"VIP 2: a trusted friend\"");
			Assert.Contains(Vip + "Details/VIPReward/DiscountPrice/Count \"200\"", screen);
			// VIP 2's gift is above the role's VIP level: its button takes no click.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Vip + "Details/VIPReward/Btn_buy");
			this.game.Do("click " + Vip + "VipList/scroll/grid/0");
			this.game.Screen(Vip + "Details/Label_Title01 \"VIP 0: every adventurer\"");
			this.game.Do("click " + Vip + "Details/VIPReward/Btn_buy");
			screen = this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Buy the gift for 10 cyanite? (VIP 0)\"");
			Assert.Contains(Panels + "UIPromptBox/UI_Btn_OK/Label \"OK\"", screen);
			Assert.Contains(Panels + "UIPromptBox/Grid/Lab_Tips2 \"Don't ask again this session\"", screen);
			// The role has no cyanite: the stand-in refuses, nothing is paid or given.
			string server = this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 6403 CmdVipBuyGiftReq {vipLevel=0}", "-> 11 ErrorMsg {err=6506}");
			this.game.Screen("gmtipslabel(Clone) \"You do not have enough for this.");
			Assert.DoesNotContain("vipLevel=2", this.game.Server.Output.Substring(from));
			Assert.DoesNotContain("-> 6404", server);
			this.game.Do("click " + Panels + "UI_VIP/Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/BtnReward");
		}

		[Fact]
		public void RechargeEndsUnpaidAtTheBillingStandIn()
		{
			this.ClickHud("UIFunctionBtn/grid2/Btn6Preference");
			this.game.Screen(Panels + "UIPreference/UIRechargeCard/List/Grid/MonthCard/Buy/Btn_BuyMonthCard [button] \"Buy\"");
			this.game.Do("click " + Panels + "UIPreference/PagingBtn/Table/BtnN04_Dark");
			this.game.Screen(Panels + "UIPreference/UISupreme/LabelTips \"Not active\"");
			string server = this.ClickAndWaitServer(Panels + "UIPreference/UISupreme/UI_Btn", "<- 2101 CmdChargeChargeReq {saleId=30}", "-> 11 ErrorMsg {err=2111}");
			string screen = this.game.Screen("gmtipslabel(Clone) \"The payment service is not available. Nothing was charged.");
			Assert.DoesNotContain("-> 2102", server);
			Assert.Contains(Panels + "UIPreference/UISupreme/LabelTips \"Not active\"", screen);
			// The growth fund (its rewards by level) is bought, off a phone, through the GM command chongzhi: refused the same way.
			this.game.Do("click " + Panels + "UIPreference/PagingBtn/Table/BtnN03_Dark");
			this.game.Screen(Panels + "UIPreference/UIGrowthFund/List/Grid/1/Label_Condition \"At level 20\"");
			server = this.ClickAndWaitServer(Panels + "UIPreference/UIGrowthFund/Texture_Title/Btn_Buy", "<- 201 CmdGmReq {cmd=\"chongzhi\", param=\"20\"}", "-> 11 ErrorMsg {err=2111}");
			Assert.DoesNotContain("-> 2102", server);
			this.game.Do("click " + Panels + "UIPreference/UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid2/Btn6Preference");
		}

		[Fact]
		public void LottoDrawsTheDaysFreeDrawThenAsksForARecharge()
		{
			const string Lotto = Panels + "UILotto/Lotto/";
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn5Lotto", "<- 8001 CmdTurntableInfoReq", "-> 8002 CmdTurntableInfoRes {FreeTimes=1, items=[10]");
			string screen = this.game.Screen(Lotto + "TextureBG/Btn_Once/Label \"Draw (1 free)\"");
			Assert.Contains(Lotto + "TextureBG/RewardItem/Item10/Label_Num \"10\"", screen);
			Assert.Contains(Lotto + "TextureBG/Btn_Ten/Sprite/Label \"180\"", screen);
			this.ClickAndWaitServer(Lotto + "TextureBG/Btn_Once", "<- 8003 CmdTurntableDrawReq {times=1, pos=-1}", "-> 8004 CmdTurntableDrawRes {items=[{itemId=2001, count=1, index=0, IsShow=1}], FreeTimes=0");
			screen = this.game.Screen(Lotto + "RecordBG/Grid_List/Label \"Tester won [11BA74]Enhance Stone[-]");
			Assert.Contains(Lotto + "Panel_Results/Grid_List/Item01/Label_Name \"[11BA74]Enhance Stone[-]\"", screen);
			Assert.Contains(Lotto + "TextureBG/Btn_Once/Label \"Draw once\"", screen);
			// No free draw is left and the role has no tickets: the recharge prompt, nothing drawn.
			this.game.Do("click " + Lotto + "Panel_Results/Btn_OK");
			int from = this.game.Server.Output.Length;
			this.game.Do("wait 1.1");
			this.game.Do("click " + Lotto + "TextureBG/Btn_Once");
			screen = this.game.Screen(Panels + "UIConfirm/Grid/Lab_Tips1 \"You do not have enough diamonds. Recharge now?\"");
			// The prompt's OK has its text from the first prompt on.
			Assert.Contains(Panels + "UIConfirm/UI_Btn_OK/Label \"OK\"", screen);
			this.game.Do("wait 0.5");
			this.game.Do("click " + Panels + "UIConfirm/UI_Btn_Cancel");
			// The lotto stays under the prompt and is there after it.
			this.game.Screen(Lotto + "TextureBG/Btn_Once/Label \"Draw once\"");
			this.game.Do("click " + Panels + "UILotto/MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn5Lotto");
			Assert.DoesNotContain("<- 8003", this.game.Server.Output.Substring(from));
			// With the tickets of ten draws: the ten-draw's prompt with its price and the label of its tick box, and its OK
			// draws ten.
			this.game.Gm("money ticket 180", "-> 516 CmdAttrCoinNtf {ticket=180");
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn5Lotto", "-> 8002 CmdTurntableInfoRes");
			this.game.Do("click " + Lotto + "TextureBG/Btn_Ten");
			this.game.Screen(Panels + "UIConfirm/Grid/Lab_Tips1 \"Spin ten times for 180 tickets?\"");
			this.game.Screen(Panels + "UIConfirm/Grid/Lab_Tips2 \"Don't ask again this session\"");
			this.ClickAndWaitServer(Panels + "UIConfirm/UI_Btn_OK", "<- 8003 CmdTurntableDrawReq {times=10", "-> 8004 CmdTurntableDrawRes {items=[10]");
			this.game.Screen(Lotto + "Panel_Results/Grid_List/Item10/Label_Name");
			this.game.Do("click " + Lotto + "Panel_Results/Btn_OK");
			this.game.Do("click " + Panels + "UILotto/MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn5Lotto");
		}

		[Fact]
		public void LuckyRoundSpinsFreeOnceThenAsksForCyanite()
		{
			const string Round = Panels + "UILuckyRound/";
			this.ClickHud("UIFunctionBtn/grid3/Btn2LuckyRound");
			this.game.Screen(Round + "TextureBG/Btn_Once/Label \"Draw (1 free)\"");
			this.ClickAndWaitServer(Round + "TextureBG/Btn_Once", "<- 6508 CmdActivityTurntableDrawReq {times=1", "-> 6509 CmdActivityTurntableDrawRes {freetimes=1, times=1, item=[{itemId=2001, itemNum=1, pos=1}]}");
			this.game.Screen(Round + "Panel_Results/Grid_List/Item01/Label_Name \"[11BA74]Enhance Stone[-]\"");
			this.game.Do("click " + Round + "Panel_Results/Btn_OK");
			string screen = this.game.Screen(Round + "RecordBG/Grid_List/Label \"Tester won [11BA74]Enhance Stone[-]");
			Assert.Contains(Round + "TextureBG/Btn_Once/Label \"Draw once\"", screen);
			// No free spin is left and the role has no cyanite: the exchange box opens and nothing is spun.
			int from = this.game.Server.Output.Length;
			this.game.Do("wait 1.6");
			this.game.Do("click " + Round + "TextureBG/Btn_Once");
			this.game.Screen(Panels + "UICurrencyFill/ExchangeBG/Btn_Closed");
			this.game.Do("click " + Panels + "UICurrencyFill/ExchangeBG/Btn_Closed");
			this.game.Do("click " + Round + "UI_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/Btn2LuckyRound");
			Assert.DoesNotContain("<- 6508", this.game.Server.Output.Substring(from));
		}

		[Fact]
		public void SettingsSaveTheEventRemindersAtTheServer()
		{
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.Screen(Panels + "UISetting/Panel_System/PlayerInfo/Frame/Label_Player/Label_Name \"Tester\"");
			this.game.Do("click " + Panels + "UISetting/PagingBtn/BtnNum04_Dark");
			string row = Panels + "UISetting/Panel_Message/ScrollView/Grid_Event/uisettingevent(Clone)/";
			this.game.Screen(row + "Label_Event \"Weekend Boss\"");
			this.ClickAndWaitServer(row + "CheckFrame", "<- 5606 CmdSettingMsgPushSaveReq {msgPush=[{id=2}]}", "-> 5607 CmdSettingMsgPushSaveRes {msgPush=[{id=2}]}");
			this.game.Do("click " + Panels + "UISetting/MainBG/BtnClose");
			this.game.Screen("gmtipslabel(Clone) \"Your event reminders are saved.");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
		}

		[Fact]
		public void WelfareSignsInOnceADayAndGivesTheFirstDaysGift()
		{
			const string Welfare = Panels + "UIWelfare/";
			string day = Welfare + "UISignIn/ListBG/DateList/Date01/Sign_";
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			string screen = this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 0 days, 0 make-ups left\"");
			Assert.Contains(Welfare + "UISignIn/BGText/Label_Title \"Sign-in for month " + DateTime.Now.Month + "\"", screen);
			Assert.Contains(day + "1001_2/Label_Date \"Day 2\"", screen);
			// Each tab shows its own page only.
			Assert.DoesNotContain(Welfare + "UI7DaysGiftNew/", screen);
			this.ClickAndWaitServer(day + "2001_1/UI_ItemFrame", "<- 2903 CmdSignRewardReq", "-> 2904 CmdSignRewardRes {extraTimes=0, signTime=");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 1 days, 0 make-ups left\"");
			// The next day's reward is not signed for on the same day: nothing is sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + day + "1001_2/UI_ItemFrame");
			this.game.Do("click " + Welfare + "PagingBtn/Table/BtnNum02_Dark");
			// Each day shows its two rewards (Day7GiftInfo): enhance stones and a potion.
			const string Gift = Welfare + "UI7DaysGiftNew/UI7DaysGift/";
			screen = this.game.Screen(Gift + "Details/Reward/Item01/Label_value \"2\"");
			Assert.Contains(Gift + "Details/Reward/Item02/Label_value \"1\"", screen);
			Assert.DoesNotContain(Welfare + "UISignIn/", screen);
			this.game.Do("click " + Gift + "Date/Day3/Texture");
			screen = this.game.Screen(Gift + "Details/Reward/Item01/Label_value \"6\"");
			Assert.Contains(Gift + "Details/Label_Title \"Day 3\"", screen);
			this.game.Do("click " + Gift + "Details/Reward/Item02/UI_ICON");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Healing Potion\"");
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			this.game.Do("click " + Gift + "Date/Day1/Texture");
			this.game.Screen(Gift + "Details/Reward/Item01/Label_value \"2\"");
			this.ClickAndWaitServer(Welfare + "UI7DaysGiftNew/UI7DaysGift/Details/Btn_Get", "<- 3002 CmdSevenRewardGetReq {infoId=1}", "receivedTimes=1}");
			Assert.DoesNotContain("<- 2903", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			// The HUD's seven-day login button opens the welfare on the 7-day gift.
			this.ClickHud("UIFunctionBtn/grid2/SevenLogin");
			screen = this.game.Screen(Welfare + "UI7DaysGiftNew/UI7DaysGift/Details/Btn_Get");
			Assert.DoesNotContain(Welfare + "UISignIn/", screen);
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
		}

		[Fact]
		public void OnlineGiftIsTakenOnceTheRoleHasBeenOnlineItsTime()
		{
			const string Row = Panels + "UIWelfare/UIOnlineGift/List/Grid/uionlinegiftitem(Clone)/";
			// The first gift needs a minute online: twenty heartbeats (3 s each) after the map load, ten at a time.
			Func<string, int> beats = o =>
			{
				int n = 0;
				for (int i = o.IndexOf("<- 113", o.IndexOf("-> 609 CmdMapLoadOkRes", StringComparison.Ordinal), StringComparison.Ordinal); i >= 0; i = o.IndexOf("<- 113", i + 1, StringComparison.Ordinal))
				{
					n++;
				}
				return n;
			};
			this.game.Server.WaitFor(o => beats(o) >= 11);
			this.game.Server.WaitFor(o => beats(o) >= 21);
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Panels + "UIWelfare/PagingBtn/Table/BtnNum06_Dark");
			string screen = this.game.Screen(Row + "Label_Name \"One minute online\"");
			Assert.Contains(Row + "2001/Num \"2\"", screen);
			this.ClickAndWaitServer(Row + "BG/Btn_GetBack", "<- 6202 CmdOnlineRewardGetReq {infoId=1}", "-> 6203 CmdOnlineRewardGetRes {receivedTime=", "receivedTimes=1");
			// The next gift counts down its five minutes.
			this.game.Screen(Row + "Label_Name/Num_Times \"4 min ");
			this.game.Do("click " + Panels + "UIWelfare/UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
		}

		[Fact]
		public void SevenDayGoalIsTakenOnceTheTowerFloorIsClimbed()
		{
			const string Goal = Panels + "UIWelfare/UI7DaysAim/List/Grid/";
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Panels + "UIWelfare/PagingBtn/Table/BtnNum07_Dark");
			string screen = this.game.Screen(Goal + "29/Label_Name \"Climb the trial tower to floor 1-1\"");
			Assert.Contains(Goal + "29/Label_Ach \"0/1\"", screen);
			// Not reached yet: its button sends nothing.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Goal + "29/Btn");
			this.game.Do("click " + Panels + "UIWelfare/UIWelfare_MainBG/BtnClose");
			// The tower's first floor climbed (the stand-in's clear line), back in town.
			this.ClickHud("TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/40/Btn_Go");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Event/EventList1/Grid/40/Btn_Go");
			this.ClickAndWaitServer(Panels + "UIClimbTowerInstance/InterFace_Right/UI_OptionBG/UI_Btn_Challenge", "-> 1021 CmdInstanceStartNtf");
			this.game.Server.Send("clear Tester");
			this.game.Screen(Panels + "UITrialWin/Btn_Quit");
			this.ClickAndWaitServer(Panels + "UITrialWin/Btn_Quit", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 6304 CmdSevenAchieveUpdateNtf");
			Assert.DoesNotContain("<- 6302", this.game.Server.Output.Substring(from));
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Panels + "UIWelfare/PagingBtn/Table/BtnNum07_Dark");
			this.game.Screen(Goal + "19/Label_Ach \"1/1\"");
			this.ClickAndWaitServer(Goal + "19/Btn", "<- 6302 CmdSevenAchieveGetReq {day=0, type=10}", "-> 6303 CmdSevenAchieveGetRes {day=0, type=10}");
			this.game.Screen(Goal + "39/Label_Ach \"1/1\"");
			this.game.Do("click " + Panels + "UIWelfare/UIWelfare_MainBG/BtnClose");

			// Back in town the next-day reward shows on the HUD; on the role's first day its button is hidden.
			this.ClickHud("UIFunctionBtn/grid3/NextDayReward");
			screen = this.game.Screen(Panels + "UINextDayReward/Label \"Come back tomorrow to take this reward.\"");
			Assert.DoesNotContain(Panels + "UINextDayReward/Btn_Get", screen);
			this.game.Do("click " + Panels + "UINextDayReward/CloseSprite");
			screen = this.game.Screen(Hud + "UIFunctionBtn/grid3/NextDayReward");
			Assert.DoesNotContain(Panels + "UINextDayReward/", screen);
		}

		[Fact]
		public void LevelGiftsAreTakenInTheirOrder()
		{
			const string Grid = Panels + "UIWelfare/UILevelGift/Panel/Grid/";
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Panels + "UIWelfare/PagingBtn/Table/BtnNum04_Dark");
			string screen = this.game.Screen(Grid + "LevelGiftList10/Rewards/Item0/Label_value \"5\"");
			Assert.Contains(Grid + "LevelGiftList1/Label_Level \"1\"", screen);
			// The level 10 gift comes after the level 1 one: its button sends nothing yet.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Grid + "LevelGiftList10/Btn_Get");
			this.ClickAndWaitServer(Grid + "LevelGiftList1/Btn_Get", "<- 4302 CmdLevelGiftGetReq {infoId=1}", "-> 4303 CmdLevelGiftGetRes {receivedGift=[1]}");
			Assert.DoesNotContain("CmdLevelGiftGetReq {infoId=10}", this.game.Server.Output.Substring(from));
			// The reply is handled in the program's next frames.
			this.game.Do("wait 0.5");
			screen = this.game.Screen(Grid + "LevelGiftList10/Btn_Get");
			Assert.DoesNotContain(Grid + "LevelGiftList1/Btn_Get", screen);
			this.game.Do("click " + Panels + "UIWelfare/UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
		}

		[Fact]
		public void MainTaskLeadsToItsNpcAndIsHandedInThere()
		{
			const string Dialogue = Panels + "UINPCDialogue/";
			const string Tracker = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/DragPlanPar/1";
			// The HUD's task tracker shows the main task; its row walks the hero to the Old Ranger, who speaks the task's closing lines.
			string screen = this.game.Screen(Tracker + "/Label_MainTask/Label_MainTask1 \"Go to Old Ranger in Meadow Town\"");
			Assert.Contains(Tracker + "/Label_TaskType \"[Story]\"", screen);
			this.game.Do("click " + Tracker);
			this.game.Screen(Dialogue + "TaskChat/Label \"Welcome, traveller. Wolves roam the meadow.\"");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskChat/Label \"I will deal with them.\"");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskDialogue/Task/Label_TaskName \"[Story] Meet the Ranger\"");
			this.ClickAndWaitServer(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn", "<- 1303", "-> 1313 TaskRemovedNtf", "-> 1322 NewTaskAcceptNtf {all_tasks=[{infoId=10002, process=0, total_process=2}]}");
			this.game.Screen(Dialogue + "TaskDialogue/Task/Label_TaskDialogue \"Slay two Forest Wolves near the town.\"");
			this.game.Do("click " + Dialogue + "TaskDialogue/UI_ClosedBtn");
			this.game.Screen(Tracker + "/Label_MainTask \"Wolf Hunt\"");
		}

		[Fact]
		public void NewArchersGuideLeadsToItsTaskAndShowsTheRetrieveOpeningAtItsLevel()
		{
			const string Guide = Panels + "NewGuild/";
			// The guide's rows are the archer's (NewGuideInfo occ 4): a new archer of another account; the Tester has none.
			using (Game archer = new Game(this.game))
			{
				archer.ToRoleCreation("guide");
				archer.Do("click " + Game.Create + "ChooseCareer/Archer/dark");
				archer.Do("type " + Game.Create + "name/Lab_Name Bowman");
				archer.Do("click " + Game.Create + "desc/UI_BtnCreate");
				string screen = archer.Screen(Guide + "CopyVessel/UI_TaskBtn [button]");
				Assert.Contains(Guide + "Tips/Label \"Tap the task button to see your task.\"", screen);
				// The step waits for its button: a click on its mask sends nothing.
				int from = archer.Server.Output.Length;
				archer.Do("click " + Guide + "Mask");
				archer.ClickAndWaitServer(Guide + "CopyVessel/UI_TaskBtn", "<- 3603 CmdNewGuideFinishGuideReq {guideId=101}", "-> 3604 CmdNewGuideFinishGuideSucRes {guideId=101}");
				Assert.Equal(archer.Server.Output.IndexOf("<- 3603", from, StringComparison.Ordinal), archer.Server.Output.IndexOf("<- 3603 CmdNewGuideFinishGuideReq {guideId=101}", from, StringComparison.Ordinal));
				screen = archer.Screen(Guide + "CopyVessel/UI_Btn [button]");
				Assert.Contains(Guide + "Tips/Label \"Tap Go: your hero walks to the one who gave the task.\"", screen);
				archer.ClickAndWaitServer(Guide + "CopyVessel/UI_Btn", "<- 3603 CmdNewGuideFinishGuideReq {guideId=102}");
				screen = archer.Screen(Panels + "UINPCDialogue/TaskChat/Label \"Welcome, traveller. Wolves roam the meadow.\"");
				Assert.True(!screen.Contains(Guide + "Mask"), screen);
				archer.Do("click " + Panels + "UINPCDialogue/TaskChat/UI_ChatBG");
				archer.Do("click " + Panels + "UINPCDialogue/TaskChat/UI_ChatBG");
				archer.Do("click " + Panels + "UINPCDialogue/TaskDialogue/UI_ClosedBtn");

				// At level 25 the reward retrieve opens: its card flies to the welfare, whose tab is there.
				archer.Gm("level 25", "<- 3603 CmdNewGuideFinishGuideReq {guideId=201}");
				screen = archer.Screen(Guide + "IconCard/Function/UI_BottomWindowFunction/Label_Tips \"Reward Retrieve\"");
				Assert.Contains(Guide + "IconCard/Function/UI_BottomWindowFunction/Label_Desc \"Win back the rewards of the activities you missed, in the welfare.\"", screen);
				// The card takes a click 1.5 s after it shows.
				archer.Do("wait 1.6");
				archer.Do("click " + Guide + "IconCard");
				archer.Do("wait 1");
				archer.Do("click " + Hud + "UIFunctionBtn/grid1/Btn1Welfare");
				screen = archer.Screen(Panels + "UIWelfare/PagingBtn/Table/BtnNum05_Dark");
				Assert.True(!screen.Contains(Guide + "IconCard"), screen);
			}
		}

		[Fact]
		public void TaskTrackerAsksForTheDaysBountyRefreshOnce()
		{
			this.game.Screen("GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TaskBtn");
			Func<string, int> refreshes = o =>
			{
				int n = 0;
				for (int i = o.IndexOf("<- 1326 CmdTaskRefreshRewardTaskReq {refreshRewardTaskType=2}", StringComparison.Ordinal); i >= 0; i = o.IndexOf("<- 1326 CmdTaskRefreshRewardTaskReq", i + 1, StringComparison.Ordinal))
				{
					n++;
				}
				return n;
			};
			this.game.Server.WaitFor(o => o.Contains("-> 1324 CmdTaskRefreshRewardTasksNtf {rewardTasks=[5]"));
			// The tracker asks every second until the day's refresh is recorded; two heartbeats later it still asked once.
			int from = this.game.Server.Output.Length;
			this.game.Server.WaitFor(o => o.IndexOf("<- 113", o.IndexOf("<- 113", from, StringComparison.Ordinal) + 1, StringComparison.Ordinal) > 0);
			Assert.Equal(1, refreshes(this.game.Server.Output));
		}

		[Fact]
		public void RewardRetrieveOpensAtItsLevelAndWinsBackForCoin()
		{
			const string Welfare = Panels + "UIWelfare/";
			const string Row = Welfare + "UIGetBack/List/Grid/0/";
			// Below level 25 the welfare has no reward retrieve tab.
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			string screen = this.game.Screen(Welfare + "PagingBtn/Table/BtnNum04_Dark");
			Assert.DoesNotContain(Welfare + "PagingBtn/Table/BtnNum05_Dark", screen);
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Gm("level 25", "-> 517 CmdAttrLevelExpNtf {level=25");
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Welfare + "PagingBtn/Table/BtnNum05_Dark");
			this.game.Do("click " + Welfare + "UIGetBack/Crystal_Dark");
			this.game.Screen(Row + "Label_Cost/Label \"10\"");
			// No cyanite: the exchange box opens instead, nothing is sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Row + "BG/Btn_GetBack");
			this.game.Screen(Panels + "UICurrencyFill/ExchangeBG/Btn_Closed");
			this.game.Do("click " + Panels + "UICurrencyFill/ExchangeBG/Btn_Closed");
			Assert.DoesNotContain("<- 6102", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			this.game.Gm("money coin 100", "-> 516 CmdAttrCoinNtf {coin=");
			this.ClickHud("UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Do("click " + Welfare + "PagingBtn/Table/BtnNum05_Dark");
			this.game.Do("click " + Welfare + "UIGetBack/Coin_Dark");
			this.game.Screen(Row + "Label_Name/Label_Times \"2 times\"");
			this.ClickAndWaitServer(Row + "BG/Btn_GetBack", "<- 6102 CmdRetrieveRetrieveReq {infoId=1, retrieveType=1}", "-> 6103 CmdRetrieveRetrieveRes {infoId=1, leftTimes=1}");
			this.game.Do("click " + Welfare + "PagingBtn/Table/BtnNum01_Dark");
			this.game.Do("click " + Welfare + "PagingBtn/Table/BtnNum05_Dark");
			this.game.Do("click " + Welfare + "UIGetBack/Coin_Dark");
			screen = this.game.Screen(Row + "Label_Name \"Bounty Tasks\"");
			Assert.DoesNotContain("2 times", screen);
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
		}

		[Fact]
		public void SystemNoticeOpensFromTheSettingsAndReturnsToThem()
		{
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.Screen(Panels + "UISetting/Panel_System/ButtonGroup/Btn_Announcement");
			this.game.Do("click " + Panels + "UISetting/Panel_System/ButtonGroup/Btn_Announcement");
			string screen = this.game.Screen(Panels + "UISysAnnouncement/Btn_OK");
			Assert.DoesNotContain(Panels + "UISetting/", screen);
			this.game.Do("click " + Panels + "UISysAnnouncement/Btn_OK");
			screen = this.game.Screen(Panels + "UISetting/Panel_System/ButtonGroup/Btn_Announcement");
			Assert.DoesNotContain(Panels + "UISysAnnouncement/", screen);
			this.game.Do("click " + Panels + "UISetting/MainBG/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
		}

		// A program of its own: the prologue's story guide, its hints shown and hidden by the in-client server as the
		// hero walks down the road to the lights and fights.
		[Fact]
		public void PrologueStoryGuideShowsItsHintsAsTheHeroWalksAndFights()
		{
			const string Ui = "UIRoot/PanelRoot/GameUI/", Guide = "storyguide_dialog(Clone)/DesLabel \"", Pool = "PoolManagerMonsterGameObj/MonsterGameObjPool/";
			using (Game story = new Game("i|StorySeverSwitch|1\n"))
			{
				story.Screen(Ui + "rtop/" + Guide + "The gate has fallen. Follow the light down the road.\"");
				story.Screen(Ui + "lbottom/" + Guide + "Drag the joystick to walk.\"");
				// Down the road through the three lights: the first hides the start's hints, the third brings the soldiers.
				WalkTo(story, 18.1f, 10.2f, 0.3f);
				string screen = story.Screen(Ui + "rbottom/" + Guide + "Soldiers! Tap the attack button to strike them.\"");
				Assert.DoesNotContain("Drag the joystick", screen);
				// The hero fights on its own (its base attack) until the soldiers fall: the hint goes, the next light comes.
				story.Do("click " + Ui + "rbottom/Skill/UI_HangUpMark");
				story.Screen(Pool + "14 ");
				story.Do("click " + Ui + "rbottom/Skill/UI_HangUpMark");
				story.Do("wait 0.5");
				Assert.DoesNotContain("Soldiers!", story.Screen(Pool + "14 "));
				// Two more lights: the second wave's cutscene, the hero's first skill and its hint.
				WalkTo(story, 16.907f, 9.733f, 0.13f);
				story.Screen(Pool + "15 ");
				WalkTo(story, 15.164f, 9.74f, 0.13f);
				story.Screen(Ui + "rbottom/" + Guide + "A new skill is yours: use it on the soldiers.\"");
				// The skill, cast again as it cools down, fells the wave: its hint goes, the fallen knight lies by the road.
				for (int i = 0; i < 20 && !story.Screen("--- screen ---").Contains("NpcGameObjPool/2110 "); i++)
				{
					story.Do("click " + Ui + "rbottom/Skill/UISkill/UI_Skill_Btn01");
					story.Do("wait 4.1");
				}
				story.Do("wait 0.5");
				Assert.DoesNotContain("A new skill", story.Screen(Pool + "16 "));
				WalkTo(story, 14.49f, 9.73f, 0.13f);
				WalkTo(story, 13.3f, 9.75f, 0.3f);
				story.Screen(Ui + "rtop/" + Guide + "Search the fallen knight beside the road.\"");
				// Searched (a progress bar), he gives his sword: its cutscene, the hero's other skills; the hint goes.
				story.Do("click PoolManagerNpcGameObj/NpcGameObjPool/2110");
				story.Screen(Ui + "rbottom/Skill/UISkill/UI_Skill_Btn04");
				Assert.DoesNotContain("Search the fallen knight", story.Screen(Pool + "17 "));
				Assert.DoesNotContain("[Exception]", story.Player.Output);
			}
		}

		// Walks the hero with the joystick (up the screen is the map's -y, right its -x) until its position, as the HUD's map
		// shows it in tenths rounded up, is that near the point; a walk is never shorter than the frames it takes (about 0.5).
		static void WalkTo(Game g, float x, float y, float near)
		{
			System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
			for (int i = 0; i < 40; i++)
			{
				System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(g.Screen("UI_LobbyMap/PosLabel \""), "PosLabel \"(\\d+):(\\d+)\"");
				float dx = x - (int.Parse(m.Groups[1].Value) - 0.5f) / 10f, dy = y - (int.Parse(m.Groups[2].Value) - 0.5f) / 10f;
				float d = (float)Math.Sqrt(dx * dx + dy * dy);
				if (d <= near)
				{
					return;
				}
				float ux = dx / d, uy = dy / d, wait = (d - 0.5f) / 5f;
				if (d < 0.3f)
				{
					// Too near for a walk: a step aside first.
					(ux, uy) = (-uy, ux);
				}
				g.Do("press 200 200");
				g.Do("drag " + (200 - 60 * ux).ToString(c) + " " + (200 - 60 * uy).ToString(c));
				if (wait > 0.02f)
				{
					g.Do("wait " + wait.ToString(c));
				}
				g.Do("release");
				g.Do("wait 0.3");
			}
			Assert.Fail("the hero is not near " + x + ":" + y);
		}
	}
}
