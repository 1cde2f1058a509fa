using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Pvp")]
	public class PvpCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The arena and the other PvP, each from the HUD of the role in the world, the way a player reaches it.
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
		string ClickAndWaitServer(string path, params string[] lines)
		{
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + path);
			this.game.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return this.game.Server.Output.Substring(from);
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
			this.ClickAndWaitServer(Panels + "UIDailyActivityReward/Event/EventList1/Grid/3/Btn_Go", "<- 3902 CmdArenaInstanceListReq {infoId=1}", "-> 3903 CmdArenaInstanceListRes {rank=1");
			string screen = this.game.Screen(Arena + "ChallengePlayer1/Name \"Rival\"");
			Assert.Contains(Arena + "ChallengePlayer1/RankBG/RankNum \"2\"", screen);
			Assert.Contains(Arena + "PlayerInfo/Label_MyRank/Label \"1\"", screen);
			Assert.Contains(Arena + "PlayerInfo/Label_Times/Label \"5\"", screen);
			this.ClickAndWaitServer(Arena + "ChallengePlayer1/0", "<- 3906 CmdArenaInstanceEnterReq {infoId=1, opponentRank=2, opponentId=", "-> 601 CmdMapRoleEnterNtf {mapId=307",
				"-> 3908 CmdArenaInstanceEndNtf {infoId=1, result=True, rank=1}");
			this.game.Screen(Panels + "ArenaAccount/Label_Rank \"Your rank: 1\"");
		}
	}
}
