using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Pvp")]
	public class PvpCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The arena, from the HUD of the role in the world, the way a player reaches it; the fight leaves the role on its map.
	[Collection("Pvp")]
	public class PvpTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public PvpTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		internal static string ClickAndWaitServer(Game game, string path, params string[] lines) => game.ClickAndWaitServer(path, lines);

		string ClickAndWaitServer(string path, params string[] lines)
		{
			return ClickAndWaitServer(this.game, path, lines);
		}

		// Matched again from the hub's row: the HUD's exit leaves the instance during its fight, after the map's quit text, by
		// the instance quit, back on the role's map.
		internal static void LeaveByTheHudExit(Game game, string row, string joined, string quitText)
		{
			game.Do("wait 0.6");
			game.Do("click " + Hud + "TopRight2Table/BtnReward");
			game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			game.ClickAndWaitServer(row + "Btn_Go", "-> 4402 CmdMatchInstanceJoinMatchRes {" + joined);
			int from = game.Server.Output.Length;
			game.Server.Send("match");
			game.Server.WaitFor(o => o.IndexOf("<- 608 CmdMapLoadOkReq", from, StringComparison.Ordinal) >= 0);
			game.Do("click " + Hud + "ExitButton/Sprite_Exit");
			game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"" + quitText + "\"");
			game.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
		}

		[Fact]
		public void ArenaListsTheOpponentsAndFightsAChallenge()
		{
			const string Arena = Panels + "UIArena/";
			this.game.Server.Send("role Rival");
			this.game.Server.WaitFor(o => o.Contains("[console] role Rival is "));
			// The daily activities hub (its data asked for anew when older than 10 s).
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Label_Name \"Arena\"");
			// Its activeness: 2 points a challenge, for up to 5.
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Label_Activity \"0/10\"");
			this.ClickAndWaitServer(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Btn_Go", "<- 3902 CmdArenaInstanceListReq {infoId=1}", "-> 3903 CmdArenaInstanceListRes {rank=1");
			string screen = this.game.Screen(Arena + "ChallengePlayer1/Name \"Rival\"");
			Assert.Contains(Arena + "ChallengePlayer1/RankBG/RankNum \"2\"", screen);
			Assert.Contains(Arena + "PlayerInfo/Label_MyRank/Label \"1\"", screen);
			Assert.Contains(Arena + "PlayerInfo/Label_Times/Label \"5\"", screen);
			this.ClickAndWaitServer(Arena + "ChallengePlayer1/0", "<- 3906 CmdArenaInstanceEnterReq {infoId=1, opponentRank=2, opponentId=", "-> 601 CmdMapRoleEnterNtf {mapId=307",
				"-> 3908 CmdArenaInstanceEndNtf {infoId=1, result=True, rank=1}");
			this.game.Screen(Panels + "ArenaAccount/Label_Rank \"Your rank: 1\"");
			// The result's button leaves the arena's map, back to the arena; the day's other four challenges, then its limit's tip.
			for (int left = 4; ; left--)
			{
				this.ClickAndWaitServer(Panels + "ArenaAccount/Btn", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 3903 CmdArenaInstanceListRes {rank=1");
				this.game.Screen(Arena + "PlayerInfo/Label_Times/Label \"" + left + "\"");
				if (left == 0)
				{
					break;
				}
				this.ClickAndWaitServer(Arena + "ChallengePlayer1/0", "-> 601 CmdMapRoleEnterNtf {mapId=307", "-> 3908 CmdArenaInstanceEndNtf {infoId=1, result=True");
				this.game.Screen(Panels + "ArenaAccount/Label_Rank \"Your rank: 1\"");
			}
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Arena + "ChallengePlayer1/0");
			this.game.Screen("gmtipslabel(Clone) \"No challenges left today.");
			Assert.DoesNotContain("<- 3906", this.game.Server.Output.Substring(from));
			// The challenge record: the day's five challenges, each a row.
			this.game.Do("click " + Arena + "FunctionBtn/ReportBtn");
			screen = this.game.Screen(Arena + "ChallengeRecord/Scroll View/Grid/ArenaRecordItem(Clone)/List/Label \"You challenged Rival and won.\"");
			Assert.Equal(5, Regex.Matches(screen, "/List/Label \"You challenged Rival and won.\"").Count);
			this.game.Do("click " + Arena + "ChallengeRecord/MainBG/ClosedBtn");
			// The rewards of the ranks, each day's and those of a best rank first reached.
			const string Rewards = Arena + "ChallengeReward/";
			const string Row = Rewards + "Scroll View/Grid/ArenaRewardItem(Clone)/List/";
			this.game.Do("click " + Arena + "FunctionBtn/RewardBtn");
			this.game.Screen(Rewards + "MainBG/Label_Tips \"Rewards of your arena rank, given each day.\"");
			this.game.Screen(Row + "Rank/Label \"Rank 1\"");
			this.game.Screen(Row + "Rank/Label \"Rank 11~100\"");
			this.game.Screen(Row + "Reward/Reward01/Label_value \"5000\"");
			this.game.Do("click " + Rewards + "MainBG/ClosedBtn");
			this.game.Do("click " + Arena + "FunctionBtn/RecordBtn");
			this.game.Screen(Rewards + "MainBG/Label_Tips \"Reach a best rank for the first time to receive its rewards, once.\"");
			this.game.Screen(Row + "Rank/Label \"Rank 2~10\"");
			this.game.Screen(Row + "Reward/Reward01/Label_value \"100\"");
			this.game.Do("click " + Rewards + "MainBG/ClosedBtn");
			// The arena's ranking (the leaderboard's arena page): the arena's roles by their places, the role's own place.
			this.ClickAndWaitServer(Arena + "FunctionBtn/RankingBtn", "<- 4101 CmdWorldRankRankListReq {rankType=301}", "-> 4102 CmdWorldRankRankListRes {rankType=301, rankList=[");
			// (its rows may come a frame after its own place)
			screen = this.game.Screen("/Label_Name \"Rival\"");
			Assert.Contains(Panels + "UILeaderboard/UILeaderboard_MainBG/Label \"Arena Ranking\"", screen);
			Assert.Contains(Panels + "UILeaderboard/PersonalInfoBG/Label_Ranking02 \"1\"", screen);
			// The day's five challenges in the daily hub: the arena's points, all of the day's activeness.
			this.game.Do("click " + Panels + "UILeaderboard/UILeaderboard_MainBG/BtnClose");
			this.game.Do("click " + Arena + "MainBG/BtnClose");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Label_Activity \"10/10\"");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/Bottom/ActivityBG/Label_Activity \"10\"");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/BtnReward");
		}

		// A role in a team loses to a stronger one (in a world of its own); in its defeat cooldown a challenge offers the skip
		// alone: paying it starts no fight while the role is in its team, whose leave is asked again at the next challenge.
		[Fact]
		public void ArenaDefeatCooldownSkippedInATeamStartsNoFight()
		{
			const string Arena = Panels + "UIArena/";
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			const string Leave = Panels + "UIPromptBox/Grid/Lab_Tips1 \"Entering Arena Ranking takes you out of your team for a while. Go on?\"";
			using (Game game = new Game())
			{
				game.Server.Send("role Champion 5000");
				game.Server.WaitFor(o => o.Contains("[console] role Champion is "));
				game.InWorld("arenateam", "Loser");
				game.Gm("money ticket 10", "-> 516 CmdAttrCoinNtf {ticket=10");
				game.Do("click " + TeamButton);
				game.Do("click " + TeamButton);
				game.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
				game.Do("click " + Team + "Team_MainBG/BtnClose");
				game.Do("wait 0.6");
				game.Do("click " + Hud + "TopRight2Table/BtnReward");
				game.Screen(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Btn_Go");
				game.ClickAndWaitServer(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Btn_Go", "-> 3903 CmdArenaInstanceListRes");
				game.Screen(Arena + "ChallengePlayer1/Name \"Champion\"");
				game.Do("click " + Arena + "ChallengePlayer1/0");
				game.Screen(Leave);
				game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 1432 CmdTeamTmpLeaveReq", "-> 3908 CmdArenaInstanceEndNtf {infoId=1, result=False");
				game.ClickAndWaitServer(Panels + "ArenaAccount/Btn", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 3903 CmdArenaInstanceListRes");
				game.Screen(Arena + "PlayerInfo/Label_CoolDown/Label");
				game.Do("click " + Arena + "ChallengePlayer1/0");
				game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Skip the defeat cooldown for 1 diamonds?\"");
				int paid = game.Server.Output.Length;
				game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 3909", "-> 3910 CmdArenaInstanceResetDefeatCDRes");
				game.Do("wait 1");
				Assert.DoesNotContain("<- 3906", game.Server.Output.Substring(paid));
				game.Do("click " + Arena + "ChallengePlayer1/0");
				game.Screen(Leave);
			}
		}
	}

	[CollectionDefinition("PvpMatch")]
	public class PvpMatchCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The high ladder, the match queue and a PvP instance, in a world of their own: the fight leaves the role there.
	[Collection("PvpMatch")]
	public class PvpMatchTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public PvpMatchTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		string ClickAndWaitServer(string path, params string[] lines)
		{
			return PvpTests.ClickAndWaitServer(this.game, path, lines);
		}

		[Fact]
		public void HighLadderMatchesIntoThe2v2ArenaAndItsResult()
		{
			const string Hub = Panels + "UIDailyActivityReward/";
			const string Ladder = Panels + "UIHighLadder/MainUI/";
			const string Arena2v2 = Panels + "GameUI/uiarena_2v2(Clone)/";
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			this.game.Server.Send("role Foe");
			// A team with another player's role. The leader's match: the member agrees on its panel, the team joins the queue
			// and is matched into the 2v2 arena, both in one camp; the leader leaves it. Then the member's program quits: the
			// team keeps it, offline.
			int quit = this.game.Server.Output.Length;
			using (Game ally = new Game(this.game))
			{
				ally.InWorld("ladder2", "Ally");
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				this.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
				this.game.Do("click " + Team + "PagingBtnRight/2");
				this.ClickAndWaitServer(Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/2", "-> 1425 CmdTeamRefreshNearPlayersRes");
				this.ClickAndWaitServer(Team + "Team_List/List/Panel/Grid_Player/Row01/PlayerLeftItem/UIPlayerList/Btn_Apply", "-> 1405 CmdTeamSomebodyJoinTeamNtf");
				this.game.Do("click " + Team + "Team_MainBG/BtnClose");
				this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
				this.game.Screen(Hub + "PagingBtn/2");
				this.game.Do("click " + Hub + "PagingBtn/2");
				this.ClickAndWaitServer(Hub + "Event/EventList2/Grid/uidailyrewarditem2(Clone)[High Ladder]/Btn_Go", "-> 8501 CmdEloMatchInfoRes");
				// The member refuses first: the leader's tip, and nothing queued.
				this.ClickAndWaitServer(Ladder + "FunctionBtn/StartBtn", "-> 1448 CmdTeamReqEventAgreeNtf {eventID=ETeamEvent_JoinMatchInstacne");
				int refusal = this.game.Server.Output.Length;
				PvpTests.ClickAndWaitServer(ally, Panels + "UITeamEnterCheck/Btn_Cancel", "-> 1452 CmdTeamMemberAgreeInfoNtf {eventID=ETeamEvent_JoinMatchInstacne, bAgree=False");
				this.game.Screen("gmtipslabel(Clone) \"Ally refused to join.");
				Assert.DoesNotContain("-> 4402", this.game.Server.Output.Substring(refusal));
				this.game.Do("click " + Panels + "UITeamEnterCheck/MainBG/BtnClose");
				this.ClickAndWaitServer(Ladder + "FunctionBtn/StartBtn", "-> 1448 CmdTeamReqEventAgreeNtf {eventID=ETeamEvent_JoinMatchInstacne");
				ally.Screen(Panels + "UITeamEnterCheck/TitleBG/Label \"2v2 Arena\"");
				string joined = PvpTests.ClickAndWaitServer(ally, Panels + "UITeamEnterCheck/Btn_OK", "<- 1449 CmdTeamReqEventAgreeRpt {eventID=ETeamEvent_JoinMatchInstacne, bAgree=True}",
					"-> 4403 CmdMatchInstanceAwaitInfoNtf {curRoleNum=2}");
				Assert.Equal(2, joined.Split("-> 4402 CmdMatchInstanceJoinMatchRes {insType=3, insInfoId=1").Length - 1);
				this.game.Screen("gmtipslabel(Clone) \"Ally agreed to join.");
				this.game.Do("click " + Ladder + "MainBG/BtnClose");
				int matched = this.game.Server.Output.Length;
				this.game.Server.Send("match");
				this.game.Server.WaitFor(o => o.IndexOf("[console] match: 2 in PvP instance 1", matched, StringComparison.Ordinal) >= 0);
				Assert.DoesNotContain("camp=6", this.game.Server.Output.Substring(matched));
				this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"2v2 Arena\"");
				// Each sees the other's name above its head, in their camp's colour (blue).
				this.game.Screen("/Grid/NAME \"[50a0ff]Ally[-]\"");
				ally.Screen("/Grid/NAME \"[50a0ff]Tester[-]\"");
				// The HUD's exit during the fight, after the map's quit text, by the instance quit.
				this.game.Do("click " + Hud + "ExitButton/Sprite_Exit");
				this.game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"Leave the 2v2 arena?\"");
				this.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
				this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
			}
			this.game.Server.WaitFor(o => o.IndexOf("-> 1426 CmdTeamUpdateTeamMemStatusNtf {mem={roleid=", quit, StringComparison.Ordinal) >= 0);
			Assert.Contains("isOnline=False}}", this.game.Server.Output.Substring(quit));
			// The team's match with a member offline: its tip, and nothing sent; then the role leaves the team.
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Hub + "PagingBtn/2");
			this.game.Do("click " + Hub + "PagingBtn/2");
			this.ClickAndWaitServer(Hub + "Event/EventList2/Grid/uidailyrewarditem2(Clone)[High Ladder]/Btn_Go", "-> 8501 CmdEloMatchInfoRes");
			int asked = this.game.Server.Output.Length;
			this.game.Do("click " + Ladder + "FunctionBtn/StartBtn");
			this.game.Screen("gmtipslabel(Clone) \"Ally cannot join the match now.");
			Assert.DoesNotContain("<- 1450", this.game.Server.Output.Substring(asked));
			this.game.Do("click " + Ladder + "MainBG/BtnClose");
			this.game.Do("click " + TeamButton);
			this.game.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
			this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
			this.game.Do("click " + Team + "Team_MainBG/BtnClose");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Hub + "PagingBtn/2");
			this.game.Do("click " + Hub + "PagingBtn/2");
			this.game.Screen(Hub + "Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"High Ladder\"");
			this.ClickAndWaitServer(Hub + "Event/EventList2/Grid/uidailyrewarditem2(Clone)/Btn_Go", "-> 8501 CmdEloMatchInfoRes {elovalue=1000");
			this.game.Screen(Ladder + "Reward/Label \"3 more matches today for the box\"");

			// The season rewards page: each grade's rewards (the highest first) and the time to the season's end; an item's tip;
			// its close takes the tip with it.
			const string Rewards = Panels + "UIHighLadder/ChallengeReward/";
			const string Grade = Rewards + "Scroll View/Grid/RankRewardItem(Clone)";
			this.game.Do("click " + Ladder + "FunctionBtn/RewardBtn");
			string page = this.game.Screen(Rewards + "MainBG/Label_Tips \"Season rewards are given in ");
			Assert.Matches("Label_Tips \"Season rewards are given in \\d+ (days|hours|minutes)\"", page);
			Assert.Contains(Grade + "/RewardItem/RewardList/3/Label \"8000\"\n" + Grade + "/RewardItem/RewardList/24003 [button] \"3\"", page);
			Assert.Contains(Grade + "/RewardItem/RewardList/3/Label \"2000\"\n" + Grade + "/RewardItem/RewardList/24001 [button] \"5\"", page);
			this.game.Do("click " + Grade + "[8000]/RewardItem/RewardList/24003");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Rune Scroll\"");
			this.game.Do("click " + Rewards + "MainBG/ClosedBtn");
			string closed = this.game.Screen(Ladder + "FunctionBtn/RewardBtn");
			Assert.DoesNotContain("ChallengeReward", closed);
			Assert.DoesNotContain("UIItemInfo", closed);
			// The season ends (a line typed into the stand-in): the ladder's season box offers the rewards of the role's grade,
			// which its OK takes.
			this.game.Server.Send("season");
			this.game.Server.WaitFor(o => o.Contains("[console] season: "));
			this.game.Do("click " + Ladder + "MainBG/BtnClose");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Hub + "PagingBtn/2");
			this.game.Do("click " + Hub + "PagingBtn/2");
			this.ClickAndWaitServer(Hub + "Event/EventList2/Grid/uidailyrewarditem2(Clone)/Btn_Go", "-> 8501 CmdEloMatchInfoRes {elovalue=1000");
			string box = this.game.Screen(Panels + "UIHighLadder/RewardBox/Reward/Grid/3/Label \"2000\"");
			Assert.Contains(Panels + "UIHighLadder/RewardBox/Reward/Grid/24001/Label \"5\"", box);
			string taken = this.ClickAndWaitServer(Panels + "UIHighLadder/RewardBox/UI_Btn_OK", "-> 8505 CmdEloMatchGetSeasonRewardRes {bOk=True}");
			Assert.Contains("infoId=24001, count=5", taken);
			this.game.Screen("gmtipslabel(Clone) \"You got 2000 coins.");
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");

			// The match queue of the 2v2 arena (the ELO match open today), on the HUD once the ladder is closed.
			this.ClickAndWaitServer(Ladder + "FunctionBtn/StartBtn", "<- 4406 CmdMatchInstanceMatchInfoReq {insType=3, insInfoId=1}",
				"-> 4402 CmdMatchInstanceJoinMatchRes {insType=3, insInfoId=1", "-> 4403 CmdMatchInstanceAwaitInfoNtf {curRoleNum=1}");
			this.game.Do("click " + Ladder + "MainBG/BtnClose");
			string queue = this.game.Screen(Panels + "GameUI/ui_match(Clone)/center/Label_PlayerNumber \"Players waiting: 1\"");
			// Its entries left today: one of five taken by the team's match.
			Assert.Contains(Panels + "GameUI/ui_match(Clone)/center/Label_Times/Label_Times \"4/5\"", queue);

			// Matched (a line typed into the stand-in): the role enters the 2v2 arena, whose HUD follows the kills.
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("match");
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=340", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"2v2 Arena\"");
			// The role's name above its head, in its camp's colour (blue), while the fight goes on.
			const string Name = "/Grid/NAME \"[50a0ff]Tester[-]\"";
			this.game.Screen(Name);
			// The camps' scores, out of the score they play to: the role's camp (blue) up by its kill.
			const string Camps = Arena2v2 + "PereonalInformation/Sprite_Information/";
			this.game.Screen(Camps + "Label_BlueInformation \"0/100\"");
			this.game.Server.Send("pvpkill Tester Foe");
			this.game.Screen(Arena2v2 + "PereonalInformation/Label_Killpoint/Label_KillpointNum \"1\"");
			this.game.Screen(Camps + "Label_BlueInformation \"10/100\"");
			this.game.Screen("gmtipslabel(Clone) \"Tester made the first kill!");
			Assert.Contains(Name, this.game.Screen("\"Fighter\""));
			this.game.Server.Send("pvpend 5");
			string screen = this.game.Screen(Arena2v2 + "Account/Label_Title \"Victory\"");
			Assert.Contains(Arena2v2 + "Account/Score/Label_Value \"1020\"", screen);
			Assert.Contains(Camps + "Label_RedInformation \"0/100\"", screen);
			// The result counts down the instance's quit time, then the stand-in takes the role back to its map.
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=101", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
		}
	}

	[CollectionDefinition("PvpTemple")]
	public class PvpTempleCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The phantom temple, in a world of its own: the fight leaves the role there.
	[Collection("PvpTemple")]
	public class PvpTempleTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public PvpTempleTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void PhantomTempleIsMatchedFromTheHubAndEnds()
		{
			const string Row = Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)[Phantom Temple]/";
			const string Temple = Panels + "GameUI/uiphantomtample(Clone)/";
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			this.game.Server.Send("role Foe");
			// A team of the role's own.
			this.game.Do("click " + TeamButton);
			this.game.Do("click " + TeamButton);
			PvpTests.ClickAndWaitServer(this.game, Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
			this.game.Do("click " + Team + "Team_MainBG/BtnClose");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"Phantom Temple\"");
			// In a team: the box asks to leave it first, with its OK, tick label and title at its first showing.
			PvpTests.ClickAndWaitServer(this.game, Row + "Btn_Go", "<- 4406 CmdMatchInstanceMatchInfoReq {insType=3, insInfoId=2}");
			string box = this.game.Screen(Panels + "UICommonBox/Grid/Lab_Tips1 \"You will leave your team to go in. Go on?\"");
			Assert.Contains(Panels + "UICommonBox/UI_Btn_OK/Label \"OK\"", box);
			Assert.Contains(Panels + "UICommonBox/Grid/Lab_Tips2 \"Don't ask again this session\"", box);
			Assert.Contains(Panels + "UICommonBox/UI_TipsFrame/Label \"Tip\"", box);
			PvpTests.ClickAndWaitServer(this.game, Panels + "UICommonBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes", "-> 4402 CmdMatchInstanceJoinMatchRes {insType=3, insInfoId=2");
			string queue = this.game.Screen(Panels + "GameUI/ui_match(Clone)/center/Label_PlayerNumber \"Players waiting: 1\"");
			// Its entries left today, of one a day: the stand-in refuses the second below.
			Assert.Contains(Panels + "GameUI/ui_match(Clone)/center/Label_Times/Label_Times \"1/1\"", queue);
			// Another player's role joins too.
			using Game other = new Game(this.game);
			other.InWorld("templar", "Templar");
			other.Do("click " + Hud + "TopRight2Table/BtnReward");
			other.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			other.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			PvpTests.ClickAndWaitServer(other, Row + "Btn_Go", "-> 4403 CmdMatchInstanceAwaitInfoNtf {curRoleNum=2}");

			// Matched: the roles enter the temple in its two camps (5 and 6), whose HUD follows the kills, then its end.
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("match");
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=326", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Phantom Temple\"");
			// Its camps' scores, out of 100 (each role's own camp's first), and the strongholds the role's camp holds, of three.
			const string Info = Temple + "PereonalInformation/";
			this.game.Screen(Info + "Label_Stronghold/Label_StrongholdNum \"0/3\"");
			other.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Phantom Temple\"");
			// The other's name above its head in its camp's colour (red), in its program and in the role's.
			other.Screen("/Grid/NAME \"[ff5050]Templar[-]\"");
			this.game.Screen("/Grid/NAME \"[ff5050]Templar[-]\"");
			this.game.Server.Send("pvpkill Tester Foe");
			this.game.Screen(Temple + "PereonalInformation/Label_Killpoint/Label_KillpointNum \"1\"");
			this.game.Screen(Info + "Sprite_Information/Label_BlueInformation \"10/100\"");
			string theirs = other.Screen(Info + "Sprite_Information/Label_RedInformation \"10/100\"");
			Assert.Contains(Info + "Sprite_Information/Label_BlueInformation \"0/100\"", theirs);
			// The other leaves during the fight by the HUD's exit, after the map's quit text, by the instance quit.
			other.Do("click " + Hud + "ExitButton/Sprite_Exit");
			other.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"Leave the phantom temple?\"");
			PvpTests.ClickAndWaitServer(other, Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			other.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
			// The role stands in the stronghold at its camp's start: five beats of the stand-in take it, 10 points more.
			for (int beat = 0; beat < 5; beat++)
			{
				this.game.Server.Send("capture");
			}
			string held = this.game.Screen(Info + "Label_Stronghold/Label_StrongholdNum \"1/3\"");
			Assert.Contains(Info + "Sprite_Information/Label_BlueInformation \"20/100\"", held);
			this.game.Server.Send("pvpend 5");
			this.game.Screen(Temple + "Account/Label_Title \"Victory\"");

			// The temple once more the same day: the stand-in refuses the entry (its times of the day), with the program's tip.
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"Phantom Temple\"");
			string refused = PvpTests.ClickAndWaitServer(this.game, Row + "Btn_Go", "<- 4401 CmdMatchInstanceJoinMatchReq {insType=3, insInfoId=2}", "-> 11 ErrorMsg {err=4514}");
			Assert.DoesNotContain("-> 4402", refused);
			this.game.Screen("gmtipslabel(Clone) \"No entries left for today.");
		}
	}

	[CollectionDefinition("PvpIsland")]
	public class PvpIslandCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The imprisoned island, in a world of its own: the fight leaves the role there.
	[Collection("PvpIsland")]
	public class PvpIslandTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public PvpIslandTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void ImprisonedIslandIsMatchedFromTheHubAndEnds()
		{
			const string Row = Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)[Imprisoned Island]/";
			const string Island = Panels + "GameUI/imprisonedisland(Clone)/";
			this.game.Server.Send("role Foe");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"Imprisoned Island\"");
			// Below the island's level: the program's tip, and nothing sent.
			int asked = this.game.Server.Output.Length;
			this.game.Do("click " + Row + "Btn_Go");
			this.game.Screen("gmtipslabel(Clone) \"Your level is too low.");
			Assert.DoesNotContain("<- 4406", this.game.Server.Output.Substring(asked));
			this.game.Gm("level 5", "-> 517 CmdAttrLevelExpNtf {level=5");
			PvpTests.ClickAndWaitServer(this.game, Row + "Btn_Go", "<- 4406 CmdMatchInstanceMatchInfoReq {insType=3, insInfoId=3}",
				"-> 4402 CmdMatchInstanceJoinMatchRes {insType=3, insInfoId=3");

			// Matched: the role enters the island at its camp's start, in the first resource area, which its camp takes in
			// five beats of the stand-in, and then holds for points on the HUD.
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("match");
			this.game.Server.WaitFor(o => o.IndexOf("-> 4510 CmdPVPInstanceResAreaInfoNtf", from, StringComparison.Ordinal) >= 0);
			for (int beat = 0; beat < 5; beat++)
			{
				this.game.Server.Send("capture");
			}
			this.game.Server.WaitFor(o => o.IndexOf("[console] capture: area 1 held by camp 5, taken by camp 0", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Island + "PereonalInformation/Sprite_Information/Label_EnemyInformation \"10\"");

			// Its HUD counts the role's score, then its end with the role's kills and the victory reward, taken as the role
			// leaves for its map.
			this.game.Server.Send("pvpkill Tester Foe");
			this.game.Screen(Island + "PereonalInformation/Label_Fraction/Label_FractionNum \"10\"");
			// Bitten to death there: the death panel's revival, locked for 5 s, brings the role back standing at its camp's start,
			// where the joystick walks it.
			this.game.Server.Send("strike 2000");
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Ink_CountDown/Label \"Back into the battle in ");
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Exit [button] \"Revive on the Field\"");
			PvpTests.ClickAndWaitServer(this.game, Panels + "UIDeathTips/Grid/UI_Btn_Exit", "<- 901 CmdReliveReq {reliveType=7}", "-> 640 CmdMapRolePosFixedNtf {posX=10, posY=10");
			this.game.Screen("UIHeadShow/HeadShowDeco01/Lab_HPNum \"1000/1000\"");
			this.game.Walk();
			this.game.Server.Send("pvpend 5");
			string screen = this.game.Screen(Island + "Account/Label_Reward/Label_VictoryReward \"Victory reward\"");
			Assert.Contains(Island + "Account/Label_Reward/Label_Killer/Label_KillerNum \"1\"", screen);
			// Back in town where it entered from (the new role's start), not at the camp's point.
			PvpTests.ClickAndWaitServer(this.game, Island + "Account/Btn_Leave", "infoId=1001", "-> 4506", "-> 601 CmdMapRoleEnterNtf {mapId=101, posX=64, posY=64,");

			// Matched again with another player's role: each sees the other on the island. The role leaves by the HUD's exit
			// during the fight: gone from the view of the other, still there, and in town it does not see the other; once
			// the other is back in town too, both see each other.
			using Game other = new Game(this.game);
			other.InWorld("islander", "Islander");
			other.Gm("level 5", "-> 517 CmdAttrLevelExpNtf {level=5");
			foreach (Game g in new[] { this.game, other })
			{
				g.Do("wait 0.6");
				g.Do("click " + Hud + "TopRight2Table/BtnReward");
				g.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
				g.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
				g.ClickAndWaitServer(Row + "Btn_Go", "-> 4402 CmdMatchInstanceJoinMatchRes {insType=3, insInfoId=3");
			}
			from = this.game.Server.Output.Length;
			this.game.Server.Send("match");
			this.game.Server.WaitFor(o => o.IndexOf("[console] match: 2 in PvP instance 3", from, StringComparison.Ordinal) >= 0);
			string tester = "NetPlayerGameObjPool/" + Regex.Match(this.game.Server.Output, "roleId=(\\d+), name=\"Tester\"").Groups[1].Value + " ";
			string islander = "NetPlayerGameObjPool/" + Regex.Match(this.game.Server.Output, "roleId=(\\d+), name=\"Islander\"").Groups[1].Value + " ";
			other.Screen(tester);
			this.game.Screen(islander);
			this.game.Do("click " + Hud + "ExitButton/Sprite_Exit");
			this.game.Screen(Panels + "UIDefaultTips/Grid/Lab_Tips1 \"Leave the imprisoned island?\"");
			PvpTests.ClickAndWaitServer(this.game, Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101, posX=64, posY=64,", "-> 609 CmdMapLoadOkRes");
			this.game.Do("wait 1");
			Assert.DoesNotContain(islander, this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\""));
			other.Do("wait 1");
			Assert.DoesNotContain(tester, other.Screen(Island + "PereonalInformation"));
			this.game.Server.Send("pvpend 6");
			PvpTests.ClickAndWaitServer(other, Island + "Account/Btn_Leave", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			this.game.Screen(islander);
			other.Screen(tester);
		}
	}

	[CollectionDefinition("PvpMelee")]
	public class PvpMeleeCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The melee, in a world of its own: the fight leaves the role there.
	[Collection("PvpMelee")]
	public class PvpMeleeTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public PvpMeleeTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void MeleeIsMatchedFromTheHubAndEnds()
		{
			const string Row = Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)[Melee]/";
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			this.game.Server.Send("role Foe");
			// A team of the role's own (the task box's team button, twice, opens the team panel).
			this.game.Do("click " + TeamButton);
			this.game.Do("click " + TeamButton);
			this.game.Screen(Team + "Team_List/Btn_Create");
			PvpTests.ClickAndWaitServer(this.game, Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
			this.game.Do("click " + Team + "Team_MainBG/BtnClose");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"Melee\"");
			// In a team: the program asks to leave it first; no, and nothing is sent.
			int asked = this.game.Server.Output.Length;
			this.game.Do("click " + Row + "Btn_Go");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"You will leave your team to go in. Go on?\"");
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");
			Assert.DoesNotContain("<- 4406", this.game.Server.Output.Substring(asked));
			// Yes: the role leaves its team and joins the melee's queue.
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			this.game.Screen(Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/2");
			this.game.Screen(Panels + "UIDailyActivityReward/Event/EventList2/Grid/uidailyrewarditem2(Clone)/Label_Name \"Melee\"");
			this.game.Do("click " + Row + "Btn_Go");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"You will leave your team to go in. Go on?\"");
			PvpTests.ClickAndWaitServer(this.game, Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes",
				"<- 4406 CmdMatchInstanceMatchInfoReq {insType=2, insInfoId=1}", "-> 4402 CmdMatchInstanceJoinMatchRes {insType=2, insInfoId=1");

			// Matched: the role enters the melee, whose HUD counts its kills, then its end with the role's score.
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("match");
			this.game.Server.WaitFor(o => o.IndexOf("-> 601 CmdMapRoleEnterNtf {mapId=360", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Melee Field\"");
			this.game.Server.Send("pvpkill Tester Foe");
			this.game.Screen(Panels + "UIMelee/PereonalInformation/Label_Fraction/Label_FractionNum \"1\"");
			this.game.Server.Send("pvpend 1");
			this.game.Screen(Panels + "UIMeleeAccount/Label_Reward/Label_IndividualScore/Label_Score \"1\"");
			// Left: the reward taken, the role back on its map.
			PvpTests.ClickAndWaitServer(this.game, Panels + "UIMeleeAccount/Btn_Leave", "infoId=1001", "-> 5906 CmdMeleeInstanceRewardGetRes",
				"-> 601 CmdMapRoleEnterNtf {mapId=101");

			PvpTests.LeaveByTheHudExit(this.game, Row, "insType=2, insInfoId=1", "Leave the melee?");
		}
	}
}
