using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Economy")]
	public class EconomyCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The shops, the market, the auction house and the leaderboards, each from the HUD of the role in the world, the way
	// a player reaches it; every test closes what it opened.
	[Collection("Economy")]
	public class EconomyTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public EconomyTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines. The HUD's function
		// buttons take no second click within 0.5 s of the last one.
		string ClickAndWaitServer(string path, params string[] lines)
		{
			int from = this.game.Server.Output.Length;
			if (path.StartsWith(Hud))
			{
				this.game.Do("wait 0.6");
			}
			this.game.Do("click " + path);
			this.game.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return this.game.Server.Output.Substring(from);
		}

		[Fact]
		public void LeaderboardListsTheRolesAndTakesAWorship()
		{
			const string Board = Panels + "UILeaderboard/";
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid2/Btn1LeaderBoard", "<- 4101 CmdWorldRankRankListReq {rankType=2}", "-> 4102 CmdWorldRankRankListRes");
			string screen = this.game.Screen(Board + "List/ScrollView/Grid/0/Label_Name \"Tester\"");
			Assert.Contains(Board + "UILeaderboard_MainBG/Label \"Battle Power\"", screen);
			Assert.Contains(Board + "PersonalInfoBG/Label_Ranking02 \"1\"", screen);
			this.ClickAndWaitServer(Board + "UIAvatar/Texture/UI_Btn", "<- 4104 CmdWorldRankWorshipReq", "-> 4105 CmdWorldRankWorshipSucRes");
			this.game.Screen("gmtipslabel(Clone) \"Worshipped! 2 worships left today.");
			this.game.Screen(Board + "PersonalInfoBG/Label_Times \"Worshipped 1 times\"");
			this.ClickAndWaitServer(Board + "PagingBtn/Grid/BtnNum02_Dark", "<- 4101 CmdWorldRankRankListReq {rankType=1}");
			this.game.Screen(Board + "UILeaderboard_MainBG/Label \"Level Ranking\"");
			this.game.Do("click " + Board + "UILeaderboard_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid2/Btn1LeaderBoard");
		}
	}
}
