using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Instance")]
	public class InstanceCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The instance jobs, entered from the HUD of the role in the world the way a player enters them; the server stand-in ends
	// an instance's fight when told ("clear Tester"); every test ends back on the map the role came from.
	[Collection("Instance")]
	public class InstanceTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/";
		const string Panels = "UIRoot/PanelRoot/";
		const string Daily = Panels + "UIDailyActivityReward/Event/EventList1/Grid/";
		const string MapName = Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName [button] ";
		const string ExpLine = Hud + "rbottom/UI_BottomWindow/UIExpLine/expLabel \"";

		readonly Game game;

		public InstanceTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines after it.
		string ClickAndWaitServer(string path, params string[] lines) => this.game.ClickAndWaitServer(path, lines);

		// The daily activities hub's entry of the activity (its Go button); the HUD's button takes no second click within 0.5 s.
		void FromDailyHub(int activity)
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			this.game.Screen(Daily + activity + "/Btn_Go");
			this.game.Do("click " + Daily + activity + "/Btn_Go");
		}

		// The role's exp, as its HUD's exp line shows it ("exp/need").
		static long Exp(Game game) => long.Parse(Regex.Match(game.Screen(ExpLine), "expLabel \"(\\d+)/").Groups[1].Value);

		// Types the GM command into the chat of the player, sends it and waits until the stand-in has printed the line.
		static void Gm(Game game, string command, string line)
		{
			game.Do("wait 0.6");
			game.Gm(command, line);
		}

		// What the role of the player holds, from its own link's last pushes (the world holds other roles too): the pattern's
		// number; a GM item given it names its link.
		static Func<string, long> Holds(Game game, int item)
		{
			Gm(game, "additem " + item + " 1", "infoId=" + item + ", count=");
			string tag = Regex.Match(game.Server.Output, "(\\[game [^\\]]+\\]) -> 303 [^\\n]*infoId=" + item + ", count=", RegexOptions.RightToLeft).Groups[1].Value;
			return pattern => long.Parse(Regex.Match(game.Server.Output, Regex.Escape(tag) + " -> " + pattern, RegexOptions.RightToLeft).Groups[1].Value);
		}

		// The daily activities hub's world boss page of the player.
		static void BossPage(Game game)
		{
			game.Do("wait 0.6");
			game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			game.Screen(Panels + "UIDailyActivityReward/PagingBtn/3");
			game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/3");
		}

		[Fact]
		public void WorldBossIsFoundFromItsPageAndItsKillShowsTheKillerTheRankAndTheChest()
		{
			const string Boss = Panels + "UIDailyActivityReward/BossChanllenge/";
			const string Bosses = Boss + "Boss/InterFace_Right/Texture/Scroll View/BossGrid/";
			// Another player's role, whose level the other tests do not meet.
			using (Game slayer = new Game(this.game))
			{
				slayer.InWorld("boss", "Slayer");
				int from = slayer.Server.Output.Length;
				BossPage(slayer);
				slayer.Server.WaitFor(o => o.IndexOf("-> 3202 CmdWorldBossStatusRes {worldBoss=[{infoId=90001, alive=True", from, StringComparison.Ordinal) >= 0);
				string screen = slayer.Screen(Bosses + "310000020/Label_State \"[51D324]Appeared[-]\"");
				slayer.Screen(Boss + "Boss/InterFace_Left/Avatar/Label_BoosName \"Dragon King\"");
				// Its map opens at level 20: the tip, and nothing sent.
				slayer.Do("click " + Bosses + "310000020/Btn_Go");
				slayer.Screen("gmtipslabel(Clone) \"Lv. 20");
				Assert.DoesNotContain("<- 607", slayer.Server.Output.Substring(from));
				slayer.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");

				Gm(slayer, "level 20", "CmdAttrLevelExpNtf {level=20");
				BossPage(slayer);
				slayer.Screen(Bosses + "110000020/Btn_Go");
				slayer.Do("click " + Bosses + "110000020/Btn_Go");
				slayer.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=204", from, StringComparison.Ordinal) >= 0);
				slayer.Screen("HUDMonsterPool/90001/Grid/NAME \"[ff5050]Dragon King[-]\"");
				slayer.Screen(MapName + "\"Dragon Valley\"");

				slayer.Server.Send("clear Slayer");
				slayer.Server.WaitFor(o => o.IndexOf("-> 3208 CmdWorldBossBottomPrizeUpdateNtf {prize={bossId=90001, bottomPrizeId=1001}}", from, StringComparison.Ordinal) >= 0);
				BossPage(slayer);
				slayer.Screen(Boss + "Boss/InterFace_Left/Label_KillerName \"Slayer\"");
				slayer.Do("click " + Boss + "Boss/InterFace_Left/Label_Check");
				slayer.Screen(Boss + "Ranking/UI_BG/ScrollView/Grid/0/Label_PlayerName \"Slayer\"");
				slayer.Do("click " + Boss + "Ranking/UI_BG/Btn_Closed");
				from = slayer.Server.Output.Length;
				slayer.Do("click " + Boss + "Boss/InterFace_Left/Button_Treasure");
				slayer.Server.WaitFor(o => o.IndexOf("-> 3211 CmdWorldBossGetBottomPrizeRes {infoId=90001, prizeItems=[{infoId=1001, count=1}]}", from, StringComparison.Ordinal) >= 0);
				slayer.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
				slayer.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			}
		}

		[Fact]
		public void EventInstanceShowsItsWavesAndScoreAndItsKeptRewardIsTakenAfterwards()
		{
			const string Targets = Hud + "InstanceAim/TeamInstance/GridTarget/uilabmsg(Clone) ";
			const string Kept = Panels + "UICompensation/TeamPopup/UI_PopupBG/Grid/Grid/MiracleCompensationItem(Clone)/";
			// Without its invitation the Devil Square is not entered: the tip, the invitation's details, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.FromDailyHub(34);
			this.game.Screen("gmtipslabel(Clone) \"You need a Devil's Invitation.");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Devil's Invitation\"");
			Assert.DoesNotContain("<- 2302", this.game.Server.Output.Substring(from));
			// Its source, the story instances: the link opens their panel.
			this.game.Do("click " + Panels + "UIItemInfo/ItemDetail/UI_Btn/03UI_Link_Btn");
			this.game.Do("click " + Panels + "UIItemInfo/UISource/Scroll View/Grid/miracleuisourceitem(Clone)[Story instances]/Label_Tips");
			this.game.Screen(Panels + "UISingleInstance/ListInstance/Table/1/Label_InstanceName \"Goblin Cave\"");
			this.game.Do("click " + Panels + "UISingleInstance/BGNode/BtnClose");

			Gm(this.game, "additem 3001 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.FromDailyHub(34);
			this.game.Server.WaitFor(o => o.IndexOf("-> 2303 CmdActivityInstanceEnterRes {activity={insInfoId=501", from, StringComparison.Ordinal) >= 0
				&& o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
			string screen = this.game.Screen(Targets + "\"0/20\"");
			this.game.Screen(Hud + "InstanceAim/TeamInstance/TitleBG/Label_EventName \"Devil Square\"");
			this.game.Screen(Targets + "\"Waves cleared\"");

			this.game.Server.Send("clear Tester");
			this.game.Server.WaitFor(o => o.IndexOf("-> 2306 CmdActivityInstanceEndNtf {infoId=501, score=100, wave=3, winflag=1", from, StringComparison.Ordinal) >= 0);
			// Its reward: the row's exp (400 ten-thousandths of level 1's expStandard 100), coin and normal reward.
			screen = this.game.Screen(Panels + "EventResult/RewardItem/2001/Label \"3\"");
			Assert.Contains(Panels + "EventResult/RewardItem/10/Label \"4\"", screen);
			Assert.Contains(Panels + "EventResult/RewardItem/3/Label \"300\"", screen);
			this.game.Screen(Panels + "EventResult/Label_integral \"100\"");
			this.game.Screen(Targets + "\"20/20\"");
			this.game.Screen(Targets + "\"3/3\"");
			// Its Get closes it (the role stays until it leaves).
			this.game.Do("click " + Panels + "EventResult/UI_Btn_Get");
			Assert.DoesNotContain(Panels + "EventResult/", this.game.Screen(MapName + "\"Devil Square\""));
			this.ClickAndWaitServer(Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 2301 CmdActivityInstanceDataNtf {serverlayer=");
			this.game.Screen(MapName + "\"Meadow Town\"");

			// The reward the instance kept is marked on the HUD and taken from the compensation panel; what the role holds before
			// (its own link's pushes: the world holds other roles too).
			Func<string, long> last = Holds(this.game, 2001);
			long items = last("303 [^\\n]*infoId=2001, count=(\\d+)"), exp = Exp(this.game), coin = last("516 CmdAttrCoinNtf \\{coin=(\\d+)");
			this.game.Screen(Hud + "LobbyTips/3/3");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "LobbyTips/3/3");
			screen = this.game.Screen(Kept + "Label_EventName \"Devil Square\"");
			// The row's figures are the result's, and its take gives them: the exp, the coin and the 3 items, once.
			Assert.Contains(Kept + "ItemList/Grid/Item01/Label_value \"4\"", screen);
			Assert.Contains(Kept + "ItemList/Grid/Item02/Label_value \"300\"", screen);
			Assert.Contains(Kept + "ItemList/Grid/Item03/Label_value \"3\"", screen);
			Assert.DoesNotContain(Kept + "ItemList/Grid/Item04/", screen);
			this.ClickAndWaitServer(Kept + "Btn_Go", "<- 2307 CmdActivityInstanceRewardReq {infoId=501}", "-> 517 CmdAttrLevelExpNtf {level=1, exp=" + (exp + 4) + ",",
				"-> 516 CmdAttrCoinNtf {coin=" + (coin + 300) + ",", "infoId=2001, count=" + (items + 3) + ",", "-> 2308 CmdActivityInstanceRewardRes {infoId=501, reward=False}");
			screen = this.game.Screen("gmtipslabel(Clone) \"You got 300 coins.");
			Assert.DoesNotContain(Panels + "UICompensation/", screen);

			// The day's second run: the result panel, kept from the first, shows its rewards again; its kept reward is taken too.
			int shown = this.game.Player.Output.Length;
			Gm(this.game, "additem 3001 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.FromDailyHub(34);
			this.game.Screen(MapName + "\"Devil Square\"");
			this.game.Server.Send("clear Tester");
			screen = this.game.Screen(Panels + "EventResult/RewardItem/2001/Label \"3\"");
			Assert.Contains(Panels + "EventResult/RewardItem/10/Label \"4\"", screen);
			Assert.Contains(Panels + "EventResult/RewardItem/3/Label \"300\"", screen);
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			this.game.Do("click " + Panels + "EventResult/UI_Btn_Get");
			this.ClickAndWaitServer(Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 2301 CmdActivityInstanceDataNtf {serverlayer=");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "LobbyTips/3/3");
			this.ClickAndWaitServer(Kept + "Btn_Go", "-> 2308 CmdActivityInstanceRewardRes {infoId=501, reward=False}");
			// Past the day's runs, an invitation held, the entry is refused: its tip, and the role stays in town.
			Gm(this.game, "additem 3001 1", "infoId=3001, count=");
			this.FromDailyHub(34);
			this.game.Screen("gmtipslabel(Clone) \"No entries left for today.");
			this.game.Screen(MapName + "\"Meadow Town\"");
		}

		[Fact]
		public void ChaosCastleIsMatchedFromTheHubsSecondPageAndRanksTheRole()
		{
			const string Rows = Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)";
			const string Castle = Hud + "uichaoscastle(Clone)/AnabasisData/";
			// Another player's role, whose panels the other tests do not meet.
			using Game game = new Game(this.game);
			game.InWorld("chaos", "Knight");
			Func<string, long> last = Holds(game, 2001);
			long items = last("303 [^\\n]*infoId=2001, count=(\\d+)"), coin = last("516 CmdAttrCoinNtf \\{coin=(\\d+)");
			game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Screen(Rows + "/Label_Name \"Chaos Castle\"");
			game.ClickAndWaitServer(Rows + "[Chaos Castle]/Btn_Go", "-> 4402 CmdMatchInstanceJoinMatchRes {insType=1, insInfoId=503");
			int from = game.Server.Output.Length;
			game.Server.Send("eventmatch");
			game.Server.WaitFor(o => o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
			game.Screen(MapName + "\"Chaos Castle\"");

			game.Server.Send("clear Knight");
			// The result holds the first place's reward (3000 coins, 2001 x3) with the event's own (200 coins, 2001 x2), and both are given.
			string screen = game.Screen(Panels + "EventResult/RewardItem/2001/Label \"5\"");
			Assert.Contains(Panels + "EventResult/RewardItem/3/Label \"3200\"", screen);
			Assert.Equal(coin + 3200, last("516 CmdAttrCoinNtf \\{coin=(\\d+)"));
			Assert.Equal(items + 5, last("303 [^\\n]*infoId=2001, count=(\\d+)"));
			game.Screen(Panels + "EventResult/Label_integral \"50\"");
			game.Screen(Castle + "Label_HighScore/Label_HighScoreNum \"50/50\"");
			game.Do("click " + Castle + "Label_MyRank/Sprite");
			game.Screen(Castle + "RankingList/rankScroll/rankGrid/RankingNode(Clone)/Label_RankingName \"Knight\"");
			// The first place's rewards.
			game.Screen(Castle + "RankingList/rankScroll/rankGrid/RankingNode(Clone)/RewardItemGrid/3/Label_Num \"3000\"");
			game.Screen(Castle + "RankingList/rankScroll/rankGrid/RankingNode(Clone)/RewardItemGrid/2001/Label_Num \"3\"");
			// A currency's tip names it.
			game.Do("click " + Castle + "RankingList/rankScroll/rankGrid/RankingNode(Clone)/RewardItemGrid/3");
			game.Screen(Panels + "UIItemInfo/ItemDetail/scroll/Label_ItemInfo \"Coin, the everyday currency: it buys the shops' goods and pays for upgrades.\"");
			game.Do("click " + Panels + "UIItemInfo/Sprite");
			game.Do("click " + Castle + "RankingList/Btn_Close");
			game.Do("click " + Panels + "EventResult/UI_Btn_Get");
			game.ClickAndWaitServer(Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			game.Screen(MapName + "\"Meadow Town\"");

			// The day's count used: the row offers no way in.
			game.Do("wait 0.6");
			game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			screen = game.Screen(Rows + "/Label_Time \"1/1\"");
			game.Screen(Rows + " [button] \"Chaos Castle\"");
			game.Screen(Rows + "/Label_Activity \"10/10\"");
		}

		[Fact]
		public void KalimaIsEnteredInItsHourAndTheTempleWaitsForItsVipLevel()
		{
			const string Cards = Panels + "UIKalimaTemple/ListInstance/";
			// Another player's role, whose panels the other tests do not meet.
			using Game game = new Game(this.game);
			game.InWorld("kalima", "Seeker");
			int from = game.Server.Output.Length;
			game.Server.Send("kalima");
			game.Server.WaitFor(o => o.IndexOf("[console] kalima open", from, StringComparison.Ordinal) >= 0);
			game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			game.Screen(Daily + "43/Btn_Go");
			game.Do("click " + Daily + "43/Btn_Go");
			string screen = game.Screen(Cards + "1/Lab_Mark \"Open now\"");
			game.Screen(Cards + "1/Lab_Tips \"Kalima bosses slain today: 0/3\"");
			game.Screen(Cards + "5/Data/Title02/Lab01 \"Bosses left:5/5\"");
			// The temple opens at VIP 1: its tip, and nothing sent.
			game.Do("click " + Cards + "4");
			game.Do("click " + Cards + "5/Data/Title03/Grid_Btn/BtnMopup");
			game.Screen("gmtipslabel(Clone) \"The Kalima Temple needs a higher VIP level.");
			Assert.DoesNotContain("<- 3402", game.Server.Output.Substring(from));

			// With no team its team button opens the team page, searching for Kalima's teams; closed, the HUD is back.
			game.Do("wait 0.4");
			game.Do("click " + Cards + "1");
			int shown = game.Player.Output.Length;
			game.ClickAndWaitServer(Cards + "2/Data/Title03/Grid_Btn/BtnStart", "<- 1435 CmdTeamDetailTeamsReq {target=601");
			game.Screen(Panels + "UITeam02/Team_List/TeamPlatform/Aims_Search/AimBG/Label01 \"Kalima (Difficulty 1)\"");
			game.Do("click " + Panels + "UITeam02/Team_MainBG/BtnClose");
			game.Screen(MapName + "\"Meadow Town\"");
			Assert.DoesNotContain("[Exception]", game.Player.Output.Substring(shown));
			game.Do("click " + Daily + "43/Btn_Go");
			game.Do("click " + Cards + "1");
			game.ClickAndWaitServer(Cards + "2/Data/Title03/Grid_Btn/BtnMopup", "<- 3402 CmdTeamInstanceEnterReq {infoId=601}", "-> 1021 CmdInstanceStartNtf");
			game.Screen(MapName + "\"Kalima\"");
			game.Screen(Hud + "InstanceAim/TeamInstance/GridTarget/uilabmsg(Clone) \"0/3\"");
			// Its exit before the bosses of the day are slain: the prompt says so; cancelled.
			game.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit");
			game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"Today's Kalima bosses are not all slain yet. Leave anyway?\"");
			game.Do("click " + Panels + "UIDefaultTips/UI_Btn_Cancel");
			game.Server.Send("clear Seeker");
			game.Server.WaitFor(o => o.IndexOf("-> 3424 CmdTeamInstanceInfoUpdateNtf {insInfoId=601, killCount=3}", from, StringComparison.Ordinal) >= 0);
			game.Screen(Panels + "UITeamResult/RewardItem/2001/Label \"1\"");
			game.ClickAndWaitServer(Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			game.Screen(MapName + "\"Meadow Town\"");
			game.Server.Send("kalima end");
		}

		[Fact]
		public void KalimaTeamEntryNamesAMemberWithNoKillsLeftToday()
		{
			const string Cards = Panels + "UIKalimaTemple/ListInstance/";
			const string Team = Panels + "UITeam02/";
			// Three other players' roles: the leader, a mate and one that has slain the day's Kalima bosses alone.
			using Game leader = new Game(this.game);
			using Game mate = new Game(this.game);
			using Game spent = new Game(this.game);
			leader.InWorld("kalima2", "Warden");
			mate.InWorld("kalima3", "Helper");
			spent.InWorld("kalima4", "Weary");
			int from = leader.Server.Output.Length;
			leader.Server.Send("kalima");
			leader.Server.WaitFor(o => o.IndexOf("[console] kalima open", from, StringComparison.Ordinal) >= 0);
			spent.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			spent.Screen(Daily + "43/Btn_Go");
			spent.Do("click " + Daily + "43/Btn_Go");
			spent.Do("click " + Cards + "1");
			spent.ClickAndWaitServer(Cards + "2/Data/Title03/Grid_Btn/BtnMopup", "-> 1021 CmdInstanceStartNtf");
			spent.Screen(MapName + "\"Kalima\"");
			int cleared = spent.Server.Output.Length;
			spent.Server.Send("clear Weary");
			spent.Server.WaitFor(o => o.IndexOf("CmdTeamInstanceInfoUpdateNtf {insInfoId=601, killCount=3}", cleared, StringComparison.Ordinal) >= 0);
			spent.ClickAndWaitServer(Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			spent.Screen(MapName + "\"Meadow Town\"");

			// The leader's team of three, Kalima its target.
			leader.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			leader.Screen(Daily + "43/Btn_Go");
			leader.Do("click " + Daily + "43/Btn_Go");
			leader.Do("click " + Cards + "1");
			leader.ClickAndWaitServer(Cards + "2/Data/Title03/Grid_Btn/BtnStart", "<- 1435 CmdTeamDetailTeamsReq {target=601");
			leader.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
			Invite(leader, "Helper");
			Invite(leader, "Weary");
			leader.Do("click " + Team + "Team_MainBG/BtnClose");
			leader.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn");
			leader.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn");
			leader.Do("click " + Team + "Team_Info/Aims/AimBG/Btn");
			leader.Do("click " + Team + "ChangeAims/Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Kalima]/Item");
			leader.Do("click " + Team + "ChangeAims/Right/LevelList/Grid/Level01(Clone)[Kalima (Difficulty 1)]");
			leader.ClickAndWaitServer(Team + "ChangeAims/BG/Btn_OK", "-> 1429 CmdTeamChangeTeamInfoNtf {target=601");
			leader.Do("click " + Team + "Team_MainBG/BtnClose");

			// Its team entry names the member with no kills left, and sends nothing.
			leader.Do("wait 0.6");
			leader.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			leader.Screen(Daily + "43/Btn_Go");
			leader.Do("click " + Daily + "43/Btn_Go");
			leader.Do("click " + Cards + "1");
			from = leader.Server.Output.Length;
			leader.Do("click " + Cards + "2/Data/Title03/Grid_Btn/BtnStart");
			leader.Screen("gmtipslabel(Clone) \"Weary: no kills left today.");
			Assert.DoesNotContain("<- 3402", leader.Server.Output.Substring(from));
			leader.Server.Send("kalima end");
		}

		[Fact]
		public void KundunIsChallengedFromTheHubsSecondPageAndScoresTheRole()
		{
			const string Kundun = Panels + "UIKunDum/active/";
			// Another player's role, whose panels the other tests do not meet.
			using Game game = new Game(this.game);
			game.InWorld("kundun", "Challenger");
			KundunPanel(game);
			string screen = game.Screen(Kundun + "BtnNode/BtnDekaronKunDum/Label \"Challenge\"");
			game.Screen(Kundun + "Label_Integral/Label_IntegralNum \"0\"");
			// The guild tab of a role in no guild: no leader name, its guild score 0.
			game.ClickAndWaitServer(Kundun + "BtnNode/BtnAlliance", "-> 5305 CmdKDBossRankInfoRes {type=2");
			game.Screen(Kundun + "AllianceFractionRankingNode/AllianceDataNode/Label_Leader/Label_LeaderName \"--\"");
			game.Screen(Kundun + "AllianceFractionRankingNode/AllianceDataNode/Label_Fraction/Label_FractionNum \"0\"");
			game.Do("click " + Kundun + "BtnNode/BtnPersonal");
			game.ClickAndWaitServer(Kundun + "BtnNode/BtnDekaronKunDum", "-> 5311 CmdKDBossAttackRes {type=1", "-> 1021 CmdInstanceStartNtf");
			game.Screen(MapName + "\"Kundun's Lair\"");

			// The fight's score, then back on the map it came from.
			game.Server.Send("clear Challenger");
			game.Screen(Panels + "UIKunDum/uikundumrob(Clone)/KunDumSettlement/DataNode/Label_FractionSettlement \"You struck Kundun for 100 points.\"");
			game.ClickAndWaitServer(Panels + "UIKunDum/uikundumrob(Clone)/KunDumSettlement/DataNode/BtnDetermine", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			game.Screen(MapName + "\"Meadow Town\"");
			KundunPanel(game);
			screen = game.Screen(Kundun + "FractionRankingNode/RankingListNode/List/Grid/0/Label_Name \"Challenger\"");
			game.Screen(Kundun + "Label_Integral/Label_IntegralNum \"100\"");
			// The next challenge waits: the button counts down, and nothing is sent.
			Assert.DoesNotContain(Kundun + "BtnNode/BtnDekaronKunDum/Label \"Challenge\"", screen);
			int from = game.Server.Output.Length;
			game.Do("click " + Kundun + "BtnNode/BtnDekaronKunDum");
			game.Do("click " + Kundun + "BtnNode/BtnClose");
			game.Screen(MapName + "\"Meadow Town\"");
			Assert.DoesNotContain("<- 5310", game.Server.Output.Substring(from));

			// Its time over: the result and its award, taken.
			game.Server.Send("kundun end");
			game.Screen(Panels + "UIKunDumSettlement/SettlementNode/Label_Reward/Label_IndividualScore/Label_Score \"100\"");
			game.ClickAndWaitServer(Panels + "UIKunDumSettlement/SettlementNode/Btn_Leave", "<- 5314 CmdKDBossTakeAwardReq", "-> 5315 CmdKDBossTakeAwardRes");

			// A second challenge once the button is back, and its time over: the settlement, kept from the first, shows its award.
			KundunPanel(game);
			game.Screen(Kundun + "BtnNode/BtnDekaronKunDum/Label \"Challenge\"");
			// The client's clock, synced in whole seconds, may run a second ahead of the stand-in's, which refuses until its own end.
			game.Do("wait 1.5");
			game.ClickAndWaitServer(Kundun + "BtnNode/BtnDekaronKunDum", "-> 5311 CmdKDBossAttackRes {type=1", "-> 1021 CmdInstanceStartNtf");
			game.Server.Send("clear Challenger");
			game.ClickAndWaitServer(Panels + "UIKunDum/uikundumrob(Clone)/KunDumSettlement/DataNode/BtnDetermine", "-> 601 CmdMapRoleEnterNtf {mapId=101", "<- 608 CmdMapLoadOkReq");
			// Sent once the town is loaded: leaving the instance then closes every panel open.
			game.Server.Send("kundun end");
			game.Screen(Panels + "UIKunDumSettlement/SettlementNode/Label_Reward/Label_FractionReward/GridItem/Sprite_ItemBg1(Clone)/Label \"1\"");
			game.ClickAndWaitServer(Panels + "UIKunDumSettlement/SettlementNode/Btn_Leave", "-> 5315 CmdKDBossTakeAwardRes");
		}

		// The Kundun boss' panel, from its row on the daily hub's second page.
		static void KundunPanel(Game game)
		{
			game.Do("wait 0.6");
			game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Screen("uidailyrewarditem2(Clone)/Label_Name \"Kundun\"");
			game.ClickAndWaitServer(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)[Kundun]/Btn_Go", "-> 5301 CmdKDBossInfoRes");
		}

		[Fact]
		public void TrialTowerFloorIsClimbedAndTheNextOneOffered()
		{
			const string Tower = Panels + "UIClimbTowerInstance/";
			// The role walks by the Old Ranger first (the town's map, its point by him, the stand-in's (59.3, 68.7)): it enters the
			// tower from there.
			const string Map = Panels + "UIMap/";
			long exp = Exp(this.game);
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName");
			this.ClickAndWaitServer(Map + "Backgroud/UI_CutoverBtn", "-> 642 CmdMapLiteMapDataRes");
			int walk = this.game.Server.Output.Length;
			this.game.Do("click " + Map + "DistrictMap/Interface_Left/Texture_Map @ 764 466");
			this.game.Server.WaitFor(o =>
			{
				var moves = System.Text.RegularExpressions.Regex.Matches(o.Substring(walk), @"<- 605 CmdMapRoleMoveReq \{clientdstPosX=([-\d.]+), clientdstPosY=([-\d.]+)\}");
				return moves.Count > 0 && Math.Abs(float.Parse(moves[moves.Count - 1].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) - 59.3f) < 1.5f
					&& Math.Abs(float.Parse(moves[moves.Count - 1].Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture) - 68.7f) < 1.5f;
			});
			this.game.Do("click " + Map + "Backgroud/BtnClose");
			this.FromDailyHub(40);
			string screen = this.game.Screen(Tower + "InterFace_Left/CheckPoint/UI_BG_CheckPoint_01/Label_Level \"Floor 1-1\"");
			this.game.Screen(Tower + "InterFace_Right/UI_InfoBG/Panel_LevelInfo/FirstBloodReward/Item03/Label_value \"2\"");
			// The reward box's detail shows only from the box's click, with a prize to take: none before chapter 2.
			this.game.Do("click " + Tower + "InterFace_Left/UI_RewardBox");
			screen = this.game.Screen(Tower + "InterFace_Left/UI_RewardBox [button]");
			Assert.DoesNotContain(Tower + "InterFace_Left/UI_RewardBox/RewardDetail", screen);
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Tower + "InterFace_Right/UI_OptionBG/UI_Btn_Challenge");
			this.game.Server.WaitFor(o => o.IndexOf("-> 4202 CmdClimbTowerInstanceEnterRes {insInfoId=101}", from, StringComparison.Ordinal) >= 0
				&& o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(MapName + "\"Trial Tower\"");

			this.game.Server.Send("clear Tester");
			this.game.Server.WaitFor(o => o.IndexOf("-> 4203 CmdClimbTowerInstanceEndNtf {insInfoId=101, result=True, nextInsInfoId=102", from, StringComparison.Ordinal) >= 0);
			screen = this.game.Screen(Panels + "UITrialWin/Grid/2001/Label \"2\"");
			this.game.Screen(Panels + "UITrialWin/Grid/3/Label \"200\"");
			// Its exp (the win's exp item, 100) given: the HUD's exp line grows by it.
			this.game.Screen(ExpLine + (exp + 100) + "/");
			// Another player's role reads the server's record, the best floor of all roles: at its entry, and pushed as it rises.
			const string Record = Tower + "InterFace_Left/Lab/Label_SeverRecord/Label \"Floor ";
			using Game other = new Game(this.game);
			other.InWorld("tower", "Climber");
			other.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			other.Screen(Daily + "40/Btn_Go");
			other.Do("click " + Daily + "40/Btn_Go");
			other.Screen(Record + "1-1\"");
			// The win's Next climbs to the next floor from inside the tower.
			this.ClickAndWaitServer(Panels + "UITrialWin/Btn_Next", "<- 4201 CmdClimbTowerInstanceEnterReq", "-> 4202 CmdClimbTowerInstanceEnterRes {insInfoId=102}");
			this.game.Server.WaitFor(o => o.IndexOf("-> 1021 CmdInstanceStartNtf", o.IndexOf("-> 4202 CmdClimbTowerInstanceEnterRes {insInfoId=102}", from, StringComparison.Ordinal), StringComparison.Ordinal) >= 0);
			// A walk inside the tower (the way back puts the role where it entered from, by the Old Ranger).
			int walked = this.game.Server.Output.Length;
			this.game.Do("press 200 200");
			this.game.Do("drag 200 260");
			this.game.Do("wait 3");
			this.game.Do("release");
			this.game.Server.WaitFor(o => o.IndexOf("-> 606 CmdMapRoleMoveRes {roleId=", walked, StringComparison.Ordinal) >= 0);
			this.game.Server.Send("clear Tester");
			this.game.Server.WaitFor(o => o.IndexOf("-> 4203 CmdClimbTowerInstanceEndNtf {insInfoId=102, result=True", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Panels + "UITrialWin/Grid/3/Label \"300\"");
			other.Screen(Record + "1-2\"");
			this.ClickAndWaitServer(Panels + "UITrialWin/Btn_Quit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			this.game.Screen(MapName + "\"Meadow Town\"");
			// Back in the town, the Old Ranger stands on a root the pool hands on: a direct click on him opens his dialogue. He
			// takes clicks once his area check (every 5th frame after he shows) finds the role by him: a click before that is
			// clicked again, as a player would.
			const string Dialogue = Panels + "UINPCDialogue/NPCPanel/NPCpics/Label_NPCName \"Old Ranger\"";
			this.game.Screen("PoolManagerNpcGameObj/NpcGameObjPool/3/ranger001");
			for (int i = 0; i < 5 && !this.game.Screen("--- screen ---").Contains(Dialogue); i++)
			{
				this.game.Do("click PoolManagerNpcGameObj/NpcGameObjPool/3/ranger001");
				System.Threading.Thread.Sleep(500);
			}
			this.game.Screen(Dialogue);
			this.game.Do("click " + Panels + "UINPCDialogue/TaskDialogue/UI_ClosedBtn");
			this.FromDailyHub(40);
			this.game.Screen(Tower + "InterFace_Left/Lab/Label_MyRecord/Label \"Floor 1-2\"");
			// Chapter 1 cleared: its daily prize, taken into the bag; the box is dark until the next day.
			const string Detail = Tower + "InterFace_Left/UI_RewardBox/RewardDetail/BlackMask/";
			this.game.Do("click " + Tower + "InterFace_Left/UI_RewardBox");
			screen = this.game.Screen(Detail + "UI_Deco/Label_Title \"Daily prize of chapter 1\"");
			this.game.Screen(Detail + "Grid/Item01(Clone)/Label_value \"5\"");
			this.ClickAndWaitServer(Detail + "UI_Btn", "<- 4216 CmdClimbTowerInstanceGetDailyPrizeReq", "infoId=2001, count=",
				"-> 4217 CmdClimbTowerInstanceGetDailyPrizeRes {prizeItems=[2]}", "-> 4211 CmdClimbTowerInstanceModeDataUpdateNtf {modeData={curMode=2, curTollGate=1, lastPassedMode=1, nextDailyPrizeTime=");
			int got = this.game.Server.Output.Length;
			this.game.Do("click " + Tower + "InterFace_Left/UI_RewardBox");
			screen = this.game.Screen(Tower + "InterFace_Left/UI_RewardBox [button]");
			Assert.DoesNotContain(Detail, screen);
			Assert.DoesNotContain("<- 4216", this.game.Server.Output.Substring(got));
			this.game.Do("click " + Tower + "MainBG/BtnClosed");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
		}

		[Fact]
		public void EndlessTrialIsEnteredAtItsFirstLayerAndItsWavesRewardedOnceADay()
		{
			const string Trial = Hud + "uiendlesstrialinstance(Clone)/Account/";
			this.FromDailyHub(33);
			this.game.Screen(Panels + "UIEndlessTrial/LevelGo/Btn_Level1/Label \"Start at layer 1\"");
			this.game.Do("click " + Panels + "UIEndlessTrial/LevelGo/Btn_Level1");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Enter the endless trial at layer 1?\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_OK");
			this.game.Server.WaitFor(o => o.IndexOf("-> 2303 CmdActivityInstanceEnterRes {activity={insInfoId=50", from, StringComparison.Ordinal) >= 0
				&& o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(MapName + "\"Endless Trial\"");
			// The HUD's layer, monsters alive of those placed and trial coin, at the start and after the waves and score.
			const string Info = Hud + "uiendlesstrialinstance(Clone)/PereonalInformation/Node/Grid/";
			this.game.Screen(Info + "1/Value \"1\"");
			this.game.Screen(Info + "2/Value \"2/2\"");
			// Its store: the goods, their costs and buys left; with no trial coin yet a buy is refused.
			const string Store = Hud + "uiendlesstrialinstance(Clone)/Store/BG/";
			this.game.Do("click " + Hud + "uiendlesstrialinstance(Clone)/Botton/Btn_Store");
			this.game.Screen(Store + "SkillList/Grid/1/Label01 \"Fury\"");
			this.game.Screen(Store + "SkillList/Grid/1/Label02 \"Cost: 5 trial coins\"");
			this.game.Screen(Store + "SkillList/Grid/1/SkillIcon/Num \"2\"");
			this.game.Screen(Store + "SkillList/Grid/2/Label03 \"Defence +20% for 60 seconds.\"");
			this.ClickAndWaitServer(Store + "SkillList/Grid/1", "<- 2321 CmdActivityInstanceTrainShopBuyItemReq {id=1}", "-> 11 ErrorMsg {err=2323}");
			this.game.Screen("gmtipslabel(Clone) \"Not enough trial coins.");

			long exp = Exp(this.game);
			this.game.Server.Send("clear Tester");
			string screen = this.game.Screen(Trial + "Label_Count \"Waves held: 10\"");
			// The exp its end shows (250 ten-thousandths of level 1's expStandard 100) is given.
			Assert.Contains(Trial + "RewardList/Grid/10/Label \"2\"", screen);
			this.game.Screen(ExpLine + (exp + 2) + "/");
			this.game.Screen(Info + "1/Value \"10\"");
			this.game.Screen(Info + "2/Value \"0/2\"");
			this.game.Screen(Info + "3/Value \"10\"");
			// The trial coin buys a good: its notice, one buy fewer left, the coin less its cost.
			this.ClickAndWaitServer(Store + "SkillList/Grid/1", "-> 2322 CmdActivityInstanceTrainShopBuyItemRes {id=1}");
			this.game.Screen("gmtipslabel(Clone) \"Fury bought: your attack rises for 60 seconds.");
			this.game.Screen(Store + "SkillList/Grid/1/SkillIcon/Num \"1\"");
			this.game.Screen(Info + "3/Value \"5\"");
			this.game.Do("click " + Store + "UI_Btn_Close");
			this.game.Screen(Trial + "RewardList/Grid/1001/Label \"1\"");
			this.game.Do("click " + Trial + "UI_Btn_Get");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit");
			// The exit's prompt: its OK and its tick box read as text (the prefab's).
			screen = this.game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"Leave the instance?\"");
			this.game.Screen(Panels + "UIDefaultTips/UI_Btn_OK/Label \"OK\"");
			this.game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips2 \"Don't ask again this session\"");
			this.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			this.game.Screen(MapName + "\"Meadow Town\"");

			// The day's count used: the hub's entry offers no way in.
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			screen = this.game.Screen(Daily + "33/Label_Time \"1/1\"");
			Assert.DoesNotContain(Daily + "33/Btn_Go", screen);
			this.game.Screen(Daily + "33/Label_Activity \"10/10\"");
			// Its entry panel, from the row's detail: the layer reached is the role's record and the server's.
			this.game.Do("click " + Daily + "33");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/UIDailyInfo/Btn_Go01");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Event/UIDailyInfo/Btn_Go01");
			screen = this.game.Screen(Panels + "UIEndlessTrial/RecordTips/Record02/Num \"Layer 10\"");
			this.game.Screen(Panels + "UIEndlessTrial/RecordTips/Record01/Num \"Layer 10\"");
			this.game.Do("click " + Panels + "UIEndlessTrial/UI_Btn_Close");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
		}

		[Fact]
		public void AncientBattlefieldIsFoughtUntilTheDaysTimeIsUsed()
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			this.game.Screen(Daily + "13/Label_Time \"00:30:00\"");
			// Its detail offers its one Go (no team instance: no single and team entries).
			this.game.Do("click " + Daily + "13");
			const string Detail = Panels + "UIDailyActivityReward/Event/UIDailyInfo/";
			string screen = this.game.Screen(Detail + "Btn_Go01");
			Assert.DoesNotContain(Detail + "Btn_Go02", screen);
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Detail + "Btn_Go01");
			this.game.Server.WaitFor(o => o.IndexOf("-> 5702 CmdBattleInstanceEnterRes {infoId=1, insLeftTime=1800, roleLeftTime=1800}", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Hud + "uiancientbattlefieldinfo(Clone)/left/Num \"00:29:");
			this.game.Screen(MapName + "\"Ancient Battlefield\"");

			// The day's time used ends it: back on the map it came from, and the hub's entry offers no way in.
			this.game.Server.Send("clear Tester");
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=101", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(MapName + "\"Meadow Town\"");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			screen = this.game.Screen(Daily + "13/Label_Time \"00:00:00\"");
			Assert.DoesNotContain(Daily + "13/Btn_Go", screen);
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
		}

		// The bag's cell of the item the stand-in just gave (rows of five cells).
		static string GiveAndFindCell(Game game, int item)
		{
			int from = game.Server.Output.Length;
			Gm(game, "additem " + item + " 1", "infoId=" + item);
			int pos = int.Parse(System.Text.RegularExpressions.Regex.Match(game.Server.Output.Substring(from), "pos=([0-9]+), itemId=[0-9]+, infoId=" + item).Groups[1].Value);
			return "UIRoot/PanelRoot/UIWareHouse/itembag/parent/ScrollView/uitable/" + pos / 5 + "/" + pos % 5;
		}

		[Fact]
		public void TreasureWandDigsItsPrizeAndThePandoraWandWaitsForItsLevel()
		{
			const string Tips = Panels + "UIItemInfo/";
			const string Wheel = Panels + "UIPandoraReward/";
			string pandora = GiveAndFindCell(this.game, 3102);
			string treasure = GiveAndFindCell(this.game, 3101);
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Screen(Panels + "UIWareHouse/itembag/UI_AssetBG/Btn/btn_tidy");
			this.game.Do("wait 1");
			// The Pandora wand is used from level 30: its tip, and nothing sent.
			this.game.Do("click " + pandora);
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Pandora Wand\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Tips + "ItemDetail/UI_Btn/04UI_Use_Btn");
			this.game.Screen("gmtipslabel(Clone) \"Your level is too low to use this item.");
			Assert.DoesNotContain("<- 480", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");

			this.game.Do("click " + treasure);
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Treasure Wand\"");
			this.ClickAndWaitServer(Tips + "ItemDetail/UI_Btn/04UI_Use_Btn", "-> 4813 CmdPandoraSpecialStartRes {randRet=0");
			this.game.Screen(Wheel + "ScrollView/Grid/pandorarewarditem(Clone)/Sprite_ItemInformation/Label_ItemName \"5 Enhance Stone\"");
			this.ClickAndWaitServer(Wheel + "PandoraRewardNode/Btn_Determine", "<- 4814 CmdPandoraTakeAwardReq", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.game.Do("wait 1");
			Assert.DoesNotContain(Wheel, this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward"));
		}

		[Fact]
		public void PandoraWandLeadsToItsSecretAreaWhichIsStartedAndLeft()
		{
			// Another player's role, at the wand's level, which the other tests do not meet.
			using (Game digger = new Game(this.game))
			{
				digger.InWorld("pandora", "Digger");
				Gm(digger, "level 30", "CmdAttrLevelExpNtf {level=30");
				string wand = GiveAndFindCell(digger, 3102);
				digger.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
				digger.Screen(Panels + "UIWareHouse/itembag/UI_AssetBG/Btn/btn_tidy");
				digger.Do("wait 1");
				digger.Do("click " + wand);
				digger.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Pandora Wand\"");
				// The role walks to the spot the wand leads to, digs there and finds the secret area.
				int from = digger.Server.Output.Length;
				digger.Do("click " + Panels + "UIItemInfo/ItemDetail/UI_Btn/04UI_Use_Btn");
				digger.Server.WaitFor(o => o.IndexOf("-> 4824 CmdPandoraInstanceEnterNtf {instanceId=209}", from, StringComparison.Ordinal) >= 0);
				digger.Screen(Panels + "UIPandoraPlace/PandoraPlaceNode/Sprite_PlayerInformation0/Label_Lv \"30 Lv\"");
				// Its friends and the world invited; the world's invitation again within 10 s waits.
				digger.ClickAndWaitServer(Panels + "UIPandoraPlace/PandoraPlaceNode/Btn_FriendsLnvitation", "<- 4820 CmdPandoraInstanceInviteReq {type=1}");
				digger.Screen("gmtipslabel(Clone) \"Invitation sent to your friends.");
				digger.ClickAndWaitServer(Panels + "UIPandoraPlace/PandoraPlaceNode/Btn_WorldLnvitation", "<- 4820 CmdPandoraInstanceInviteReq {type=3}");
				digger.Screen("gmtipslabel(Clone) \"Invitation sent to the world channel.");
				digger.Do("click " + Panels + "UIPandoraPlace/PandoraPlaceNode/Btn_WorldLnvitation");
				digger.Screen("gmtipslabel(Clone) \"Please wait a moment before inviting again.");
				digger.ClickAndWaitServer(Panels + "UIPandoraPlace/PandoraPlaceNode/Btn_Start", "-> 601 CmdMapRoleEnterNtf {mapId=209", "-> 1021 CmdInstanceStartNtf");
				digger.Screen(MapName + "\"Pandora's Secret Area\"");
				digger.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit");
				digger.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
				digger.Screen(MapName + "\"Meadow Town\"");
			}
		}

		// On the team page, the leader invites the near player named mate (its program accepts).
		static void Invite(Game leader, string mate)
		{
			const string Team = Panels + "UITeam02/";
			leader.Do("click " + Team + "PagingBtnRight/2");
			leader.ClickAndWaitServer(Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/2", "-> 1425 CmdTeamRefreshNearPlayersRes");
			// The mate's cell of the near players (the role of the other tests stays out of the team).
			string row = Team + "Team_List/List/Panel/Grid_Player/Row01/";
			string side = System.Text.RegularExpressions.Regex.IsMatch(leader.Screen("\"" + mate + "\""), "PlayerRightItem/UIPlayerList/\\S+ \"" + mate + "\"") ? "PlayerRightItem" : "PlayerLeftItem";
			leader.ClickAndWaitServer(row + side + "/UIPlayerList/Btn_Apply", "-> 1405 CmdTeamSomebodyJoinTeamNtf");
		}

		// The team entry of the daily hub: without a team it opens the team panel (nothing of the instance sent), where the
		// leader makes a team and invites the near player, whose program accepts.
		static void TeamOfTwo(Game leader, int activity, string mate)
		{
			const string Team = Panels + "UITeam02/";
			int from = leader.Server.Output.Length;
			leader.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			leader.Screen(Daily + activity + "/Btn_Go");
			leader.Do("click " + Daily + activity + "/Btn_Go");
			leader.Screen(Team + "Team_List/Btn_Create");
			Assert.DoesNotContain("<- 3402", leader.Server.Output.Substring(from));
			leader.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
			Invite(leader, mate);
			leader.Do("click " + Team + "Team_MainBG/BtnClose");
			leader.Do("wait 0.6");
			leader.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			leader.Screen(Daily + activity + "/Btn_Go");
		}

		[Fact]
		public void BloodCastleIsEnteredByATeamAndItsCardDrawn()
		{
			// Four other players' roles: the team's leader, the one it invites and two that search for its target.
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			const string Match = Team + "Team_List/TeamPlatform/Team_Match/";
			using (Game leader = new Game(this.game))
			using (Game mate = new Game(this.game))
			using (Game third = new Game(this.game))
			using (Game fourth = new Game(this.game))
			{
				// A member leaves its team (its team page open).
				Action<Game> leave = (Game member) =>
				{
					member.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
					member.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
				};
				leader.InWorld("blood1", "Leader");
				mate.InWorld("blood2", "Comrade");
				TeamOfTwo(leader, 41, "Comrade");
				// The team's target becomes the Blood Castle (the team page's picker) and its leader searches for members: two
				// roles searching for it fill the team to four, and the leader is asked to go in, its OK counting down.
				leader.Do("click " + TeamButton);
				leader.Do("click " + TeamButton);
				leader.Do("click " + Team + "Team_Info/Aims/AimBG/Btn");
				leader.Do("click " + Team + "ChangeAims/Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Blood Castle]/Item");
				leader.Do("click " + Team + "ChangeAims/Right/LevelList/Grid/Level01(Clone)[Blood Castle (Difficulty 1)]");
				leader.ClickAndWaitServer(Team + "ChangeAims/BG/Btn_OK", "-> 1429 CmdTeamChangeTeamInfoNtf {target=801", "-> 1439 CmdTeamLeaderStartSearchRes");
				int from = leader.Server.Output.Length, shown = leader.Player.Output.Length;
				third.InWorld("blood3", "Squire");
				fourth.InWorld("blood4", "Sentinel");
				foreach (Game member in new Game[] { third, fourth })
				{
					member.Do("click " + TeamButton);
					member.Do("click " + TeamButton);
					member.Do("click " + Team + "Team_List/TeamPlatform/Btn_Match");
					member.Do("click " + Match + "Right/LevelList/Grid/Event01(Clone)[Blood Castle (Difficulty 1)]");
					member.ClickAndWaitServer(Match + "BG/Btn_Match", "-> 1440 CmdTeamStartSearchRes", "-> 1406 OneTeam {teamId=");
				}
				string screen = leader.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Your team is full. Go in now?\"");
				leader.Screen(Panels + "UIPromptBox/UI_Btn_Cancel/Label \"Cancel\"");
				Assert.Matches("UIPromptBox/UI_Btn_OK/Label \"OK \\([1-9]\\)\"", leader.Screen(Panels + "UIPromptBox/UI_Btn_OK/Label \"OK ("));
				// Its Cancel sends nothing; a member leaves and is invited back, and its OK takes the four into the team's target.
				leader.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");
				leave(fourth);
				Invite(leader, "Sentinel");
				leader.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Your team is full. Go in now?\"");
				Assert.DoesNotContain("<- 3402", leader.Server.Output.Substring(from));
				leader.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 3402 CmdTeamInstanceEnterReq {infoId=801");
				leader.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(from), "-> 3406 CmdTeamInstanceEnterNtf \\{insInfoId=801").Count == 4);
				leader.Screen(MapName + "\"Blood Castle\"");
				fourth.Screen(MapName + "\"Blood Castle\"");
				Assert.DoesNotContain("[Exception]", leader.Player.Output.Substring(shown));
				Assert.DoesNotContain("Not fount key", leader.Player.Output.Substring(shown));

				// A bite kills every role in the world. The leader's death panel: its exit, locked for the map's first seconds,
				// takes it back to town (its map's reliveType 3), out of the castle; the other members' and Tester's countdowns
				// revive them the same way (the members out of the castle too). The two that searched leave the team; then the
				// leader enters again with the mate and a guild mate hired from the team page.
				int dead = leader.Server.Output.Length, died = leader.Player.Output.Length;
				leader.Server.Send("strike 99999999");
				screen = leader.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Exit/Label \"Back to Town\"");
				leader.Screen(Panels + "UIDeathTips/Grid/UI_Ink_CountDown/Label \"Back to town in ");
				leader.ClickAndWaitServer(Panels + "UIDeathTips/Grid/UI_Btn_Exit", "<- 901 CmdReliveReq {reliveType=3}", "-> 601 CmdMapRoleEnterNtf {mapId=101");
				Assert.DoesNotContain("UIDeathTips", leader.Screen(MapName + "\"Meadow Town\""));
				leader.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(dead), "<- 901 CmdReliveReq \\{reliveType=3\\}").Count == 5);
				mate.Screen(MapName + "\"Meadow Town\"");
				foreach (Game member in new Game[] { third, fourth })
				{
					member.Screen(MapName + "\"Meadow Town\"");
					member.Do("click " + TeamButton);
					member.Do("click " + TeamButton);
					leave(member);
				}
				Assert.DoesNotContain("[Exception]", leader.Player.Output.Substring(died));
				// A guild of the leader's own, which Aide joins; the team page's helpers list Aide and the hires left today.
				const string Helps = Panels + "UITeam02/AllianceHelpsData/";
				leader.Do("wait 0.6");
				leader.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_4_Alliance");
				leader.Do("click " + Panels + "UIAlliance/UIAllianceSub/PagingBtn_Right/2");
				leader.Do("type " + Panels + "UIAlliance/UIAllianceSub/CreateAlliance/AllianceName/Label_Name Castle");
				leader.ClickAndWaitServer(Panels + "UIAlliance/UIAllianceSub/CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
				leader.Do("click " + Panels + "UINewAlliance_Info/Backgroud/BtnClose");
				leader.Server.Send("role Aide");
				leader.Server.Send("seekhelp Aide");
				leader.Server.WaitFor(o => o.Contains("[console] Aide asks the guild"));
				leader.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn");
				leader.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn");
				leader.ClickAndWaitServer(Panels + "UITeam02/Team_Info/Btn/AllianceHelps/AllianceHelps_Go", "-> 3430 CmdTeamInstanceMercenaryDataRes {mercenary=[{roleid=");
				screen = leader.Screen(Helps + "Scroll View/HelpsList/0/Name/Label \"Aide\"");
				leader.Screen(Helps + "HelpsNum/Label2 \"3\"");
				// Go is dark with none chosen and sends nothing; one chosen, Go asks first.
				from = leader.Server.Output.Length;
				leader.Do("click " + Helps + "Go/Btn_Go_Dark");
				leader.Do("click " + Helps + "Scroll View/HelpsList/0/Helps/Helps1");
				leader.Do("click " + Helps + "Go/Btn_Go");
				leader.Screen(Panels + "UIModeTipBox/Grid/Lab_Tips1 \"Go in with the guild mates you hired?");
				Assert.DoesNotContain("<- 3402", leader.Server.Output.Substring(from));
				leader.ClickAndWaitServer(Panels + "UIModeTipBox/UI_Btn_OK", "<- 3402 CmdTeamInstanceEnterReq {infoId=801, roleid=[", "-> 3428 CmdTeamInstanceMercenaryDataNtf {helptimes=1");
				leader.Server.WaitFor(o => o.IndexOf("-> 3406 CmdTeamInstanceEnterNtf {insInfoId=801", o.IndexOf("-> 3406 CmdTeamInstanceEnterNtf {insInfoId=801", from, StringComparison.Ordinal) + 1, StringComparison.Ordinal) > from);
				leader.Screen(MapName + "\"Blood Castle\"");

				long exp = Exp(leader);
				leader.Server.Send("clear Leader");
				leader.Server.WaitFor(o => o.IndexOf("-> 3407 CmdTeamInstanceEndNtf {insInfoId=801", from, StringComparison.Ordinal) >= 0);
				leader.Screen(Panels + "UITeamResult/RewardItem/2001/Label");
				leader.Do("click " + Panels + "UITeamResult/Label_Click/Sprite");
				// The four cards (the reward and three decoys) take a click while the pick's countdown runs.
				Assert.Matches("-> 3407 CmdTeamInstanceEndNtf \\{insInfoId=801, [^\\n]*itemInfoId=\\[4\\]", leader.Server.Output.Substring(from));
				leader.Screen(Panels + "UIDrawCard/Label_ChooseCountDown \"Pick a card: ");
				leader.ClickAndWaitServer(Panels + "UIDrawCard/Card/UI_CardRear_02", "<- 3408 CmdTeamInstanceRandRewardReq", "-> 303 CmdItemUpdateNtf {item=[{pos=");
				leader.Screen(Panels + "UIDrawCard/Label_ExitCountDown \"Leaving in ");
				// The countdown ends (the draw asks nothing): the stand-in takes the role back to town.
				int drawn = leader.Server.Output.Length;
				shown = leader.Player.Output.Length;
				leader.Screen(MapName + "\"Meadow Town\"");
				// The result's exp (its exp item, 300) was given: the HUD's exp line grew by it.
				leader.Screen(ExpLine + (exp + 300) + "/");
				Assert.DoesNotContain("<- 1004 ", leader.Server.Output.Substring(drawn));
				Assert.DoesNotContain("Exception", leader.Server.Output.Substring(drawn));
				Assert.DoesNotContain("[Exception]", leader.Player.Output.Substring(shown));

				// The day's two runs used: the team page's Go gets the stand-in's day-times error, its tip, and waits no more (a
				// second click is taken); none goes in.
				from = leader.Server.Output.Length;
				leader.Do("click " + TeamButton);
				leader.Do("click " + TeamButton);
				leader.ClickAndWaitServer(Team + "Team_Info/Btn/Go/Btn_Go", "<- 3402 CmdTeamInstanceEnterReq {infoId=801", "-> 11 ErrorMsg {err=3410}");
				leader.Screen("gmtipslabel(Clone) \"Your team instance has no runs left today.");
				leader.Screen(Team + "Team_Info/Btn/Go/Btn_Go/Label \"Go\"");
				leader.Do("click " + Team + "Team_Info/Btn/Go/Btn_Go");
				leader.Server.WaitFor(o => o.IndexOf("-> 11 ErrorMsg {err=3410}", o.IndexOf("-> 11 ErrorMsg {err=3410}", from, StringComparison.Ordinal) + 1, StringComparison.Ordinal) > from);
				Assert.DoesNotContain("-> 3406", leader.Server.Output.Substring(from));
			}
		}

		[Fact]
		public void AnabasisIsEnteredByATeamWithItsOwnHudWhichShowsItsResult()
		{
			const string Anabasis = Hud + "uianabasis(Clone)/";
			using (Game leader = new Game(this.game))
			using (Game mate = new Game(this.game))
			{
				leader.InWorld("anabasis1", "Vanguard");
				mate.InWorld("anabasis2", "Rearguard");
				TeamOfTwo(leader, 42, "Rearguard");
				int from = leader.Server.Output.Length;
				leader.Do("click " + Daily + "42/Btn_Go");
				leader.Server.WaitFor(o => o.IndexOf("-> 3406 CmdTeamInstanceEnterNtf {insInfoId=802", from, StringComparison.Ordinal) >= 0);
				leader.Screen(MapName + "\"Anabasis\"");
				// Its own target from the start, none slain yet (not the target of an instance before it, nor none).
				string screen = leader.Screen(Anabasis + "AnabasisData/Label_Schedule/Label_ScheduleNum \"0/10\"");
				leader.Screen(Anabasis + "AnabasisData/Label_Target/Label_TargetName \"Monsters slain\"");
				leader.Screen(Anabasis + "AnabasisData/Label_EventName \"Anabasis\"");
				long exp = Exp(leader);
				leader.Server.Send("clear Vanguard");
				leader.Server.WaitFor(o => o.IndexOf("-> 3411 CmdTeamInstanceStepEndNtf {insInfoId=802, result=True, hasNext=False", from, StringComparison.Ordinal) >= 0);
				// Its result on its own HUD: the rewards, and the way out.
				screen = leader.Screen(Anabasis + "AnabasisSettlement/Table/Item02/Label_value \"200\"");
				leader.Screen(Anabasis + "AnabasisSettlement/Btn_Leave/Label \"Leave\"");
				leader.Screen(Anabasis + "AnabasisData/Label_Schedule/Label_ScheduleNum \"10/10\"");
				leader.Screen(Anabasis + "AnabasisData/Label_EventName \"Anabasis\"");
				leader.Do("click " + Anabasis + "AnabasisSettlement/Btn_Leave");
				leader.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit");
				leader.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
				screen = leader.Screen(MapName + "\"Meadow Town\"");
				Assert.DoesNotContain(Anabasis + "AnabasisSettlement/", screen);
				// The result's exp (200) was given: the HUD's exp line grew by it.
				leader.Screen(ExpLine + (exp + 200) + "/");
			}
		}

		[Fact]
		public void StoryInstanceIsPlayedWithItsCutsceneThenItsStarsAndSweepsAreTaken()
		{
			const string Single = Panels + "UISingleInstance/";
			this.FromDailyHub(18);
			string screen = this.game.Screen(Single + "ListInstance/Table/1/Label_CiShu \"Today: [FFFFFF]0/3[-]\"");
			this.game.Screen(Single + "ListInstance/Table/2/Tips01/Label \"Opens at level 10\"");
			// A stage above the role's level is locked: its tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Single + "ListInstance/Table/2/widthMask");
			this.game.Screen("gmtipslabel(Clone) \"Locked");
			Assert.DoesNotContain("<- 1001", this.game.Server.Output.Substring(from));

			this.game.Do("click " + Single + "ListInstance/Table/1/width");
			this.game.Screen(Single + "ListInstance/Table/ItemContent(Clone)/Label_Detail \"Drive the goblins out of the cave.\"");
			this.ClickAndWaitServer(Single + "ListInstance/Table/ItemContent(Clone)/Grid_Btn/BtnStart", "<- 1001 CmdInstanceEnterStoryReq {insInfoId=1001}",
				"-> 601 CmdMapRoleEnterNtf {mapId=201", "-> 1002 CmdInstanceEnterStoryRes {insInfoId=1001", "-> 1022 CmdInstanceCutSceneNtf {cutSceneId=1}");
			this.game.Screen(Panels + "UICutsence/skips");
			// The cutscene ends by itself; the map load reported again starts the fight.
			this.game.Server.WaitFor(o => o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
			screen = this.game.Screen(Hud + "InstanceAim/SingleInstance/TitleBG/Label_EventName \"Goblin Cave\"");
			this.game.Screen(Hud + "InstanceAim/SingleInstance/UI_AimBG01/Label \"Clear within 120 s\"");
			this.game.Screen(MapName + "\"Goblin Cave\"");
			// A bite kills the role: its death panel's revive (a free revival of the day) stands it up in place, in the cave.
			this.DiesInTheCave();
			int revived = this.game.Server.Output.Length;
			this.ClickAndWaitServer(Panels + "UIDeathTips/Grid/UI_Btn_Revival", "<- 901 CmdReliveReq {reliveType=0}", "-> 902 CmdReliveRes {roleId=");
			this.Stands();
			this.game.Screen(MapName + "\"Goblin Cave\"");
			Assert.DoesNotContain("-> 601 ", this.game.Server.Output.Substring(revived));

			long exp = Exp(this.game);
			this.game.Server.Send("clear Tester");
			this.game.Server.WaitFor(o => o.IndexOf("-> 1003 CmdInstanceEndStoryNtf {passResult=4", from, StringComparison.Ordinal) >= 0);
			screen = this.game.Screen(Panels + "UISingleInstanceAccount/RewardItem/1001/Label \"2\"");
			this.game.Screen(Panels + "UISingleInstanceAccount/RewardItem/3/Label \"500\"");
			this.game.Screen(Panels + "UISingleInstanceAccount/Label_CountDown \"Leaving in ");
			// The result counts down the instance's exit time, then the stand-in takes the role back to its map.
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=101", o.IndexOf("-> 1003 CmdInstanceEndStoryNtf", from, StringComparison.Ordinal), StringComparison.Ordinal) >= 0);
			screen = this.game.Screen(MapName + "\"Meadow Town\"");
			Assert.DoesNotContain(Hud + "InstanceAim/", screen);
			// The result's exp (its exp item, 200) was given: the HUD's exp line grew by it.
			this.game.Screen(ExpLine + (exp + 200) + "/");

			// Three stars reach the first star reward; the stage cleared with three stars is swept.
			this.FromDailyHub(18);
			this.game.Screen(Single + "RewardItem/Star/Label \"3/3\"");
			this.ClickAndWaitServer(Single + "RewardItem/RewardBox", "-> 1033 CmdInstanceDrawInstanceStarRes {targetstarid=1}");
			this.game.Screen(Single + "RewardItem/Star/Label \"3/6\"");
			this.ClickAndWaitServer(Single + "UI_Btn", "-> 1031 CmdInstanceOneButtonSweepRes {item=[{itemId=1001, num=2}]}");
			this.game.Screen(Single + "MopupResult/List/Grid/0/Label \"2\"");
			this.game.Do("click " + Single + "MopupResult/Btn_OK");
			this.game.Do("click " + Single + "BGNode/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");

			// In the cave again, killed: the death panel's exit (once its lock is over) takes the role out, standing, back where
			// it entered; killed there once more, the HUD's exit takes it out standing too (not dead in town).
			foreach (bool hud in new bool[] { false, true })
			{
				from = this.game.Server.Output.Length;
				this.FromDailyHub(18);
				this.game.Do("click " + Single + "ListInstance/Table/1/width");
				this.ClickAndWaitServer(Single + "ListInstance/Table/ItemContent(Clone)/Grid_Btn/BtnStart", "<- 1001 CmdInstanceEnterStoryReq {insInfoId=1001}");
				this.game.Server.WaitFor(o => o.IndexOf("-> 1021 CmdInstanceStartNtf", from, StringComparison.Ordinal) >= 0);
				this.game.Screen(MapName + "\"Goblin Cave\"");
				this.DiesInTheCave();
				if (hud)
				{
					this.game.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_Exit");
					// Revived as it leaves (not later, by its death panel's countdown, which goes on behind the prompt).
					string sent = this.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
					int revival = sent.IndexOf("-> 902 CmdReliveRes {roleId=", StringComparison.Ordinal);
					Assert.InRange(revival, 0, sent.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=101", StringComparison.Ordinal));
				}
				else
				{
					this.game.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Exit/Label \"Back to Town\"");
					this.ClickAndWaitServer(Panels + "UIDeathTips/Grid/UI_Btn_Exit", "<- 901 CmdReliveReq {reliveType=3}", "-> 902 CmdReliveRes {roleId=", "-> 601 CmdMapRoleEnterNtf {mapId=101");
				}
				this.game.Screen(MapName + "\"Meadow Town\"");
				this.Stands();
			}

			// The stage's own sweep (its last run of the day): its tip tells its exp, which the HUD's exp line gains.
			exp = Exp(this.game);
			this.FromDailyHub(18);
			this.game.Do("click " + Single + "ListInstance/Table/1/width");
			this.ClickAndWaitServer(Single + "ListInstance/Table/ItemContent(Clone)/Grid_Btn/BtnMopup", "-> 1009 CmdInstanceStorySweepRes {insInfoId=1001, exp=50");
			this.game.Screen("gmtipslabel(Clone) \"Gained 50 experience.");
			this.game.Do("click " + Single + "BGNode/BtnClose");
			this.game.Screen(ExpLine + (exp + 50) + "/");
		}

		// A bite kills the role in the Goblin Cave: its death panel, both ways back named.
		void DiesInTheCave()
		{
			int shown = this.game.Player.Output.Length;
			this.game.Server.Send("strike 99999999");
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Revival/Label \"Revive\"");
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Exit/Label \"Back to Town");
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Ink_CountDown/Label \"Back to town in ");
			Assert.DoesNotContain("Not fount key", this.game.Player.Output.Substring(shown));
		}

		// The role stands: no death panel, its HP full, and the joystick walks it.
		void Stands()
		{
			const string Hp = Hud + "lefttop/UIHeadShow/HeadShowDeco01/Lab_HPNum \"";
			string screen = this.game.Screen(Hp);
			for (int i = 0; i < 20 && !System.Text.RegularExpressions.Regex.IsMatch(screen, "Lab_HPNum \"([1-9][0-9]*)/\\1\""); i++)
			{
				System.Threading.Thread.Sleep(300);
				screen = this.game.Screen(Hp);
			}
			Assert.Matches("Lab_HPNum \"([1-9][0-9]*)/\\1\"", screen);
			Assert.DoesNotContain(Panels + "UIDeathTips/", screen);
			this.game.Walk();
		}
	}
}
