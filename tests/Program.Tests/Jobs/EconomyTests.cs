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
			if (path.StartsWith(Hud))
			{
				this.game.Do("wait 0.6");
			}
			return this.game.ClickAndWaitServer(path, lines);
		}

		// Types the GM command into the chat, sends it and waits until the stand-in has printed the line.
		void Gm(string command, string line) => this.game.Gm(command, line);

		[Fact]
		public void TreasureMallSellsForTicketsAndShowsTheBlackMarketAndRuneShop()
		{
			const string Mall = Panels + "UITreasureMall/";
			const string Goods = Mall + "TreasureMall/ItemList/";
			this.Gm("money ticket 100", "-> 516 CmdAttrCoinNtf {ticket=100");
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn2TreasureMall", "<- 1501", "-> 1502 CmdShopNormalRecordRes {shopId=2}");
			string screen = this.game.Screen(Goods + "Left/Gride/240202/Label_Name \"Mana Potion\"");
			Assert.Contains(Goods + "Left/Gride/240202/Label_Price \"30\"", screen);
			Assert.Contains(Goods + "Left/Gride/240202/IconBG/Label_Count \"5\"", screen);

			// The honour shop's goods cost 100 honour points; the role has none: a tip, and nothing is sent.
			this.ClickAndWaitServer(Mall + "TreasureMall/PagingBtn/6", "-> 1502 CmdShopNormalRecordRes {shopId=6}");
			this.game.Do("click " + Goods + "Left/Gride/240601");
			this.game.Screen(Goods + "Right/ItemInfoFrame/Label_Name \"Rune Scroll\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Goods + "Right/UI_BuyBtn");
			this.game.Screen("gmtipslabel(Clone) \"Not enough honour points.");
			Assert.DoesNotContain("<- 1503", this.game.Server.Output.Substring(from));

			// The ticket shop's goods are kept since the mall opened: no request.
			this.game.Do("click " + Mall + "TreasureMall/PagingBtn/2");
			this.game.Screen(Goods + "Left/Gride/240202/Label_Name \"Mana Potion\"");
			this.game.Do("click " + Goods + "Left/Gride/240202");
			this.game.Screen(Goods + "Right/ItemInfoFrame/Label_Info \"Restores 100 mana.\"");
			this.ClickAndWaitServer(Goods + "Right/UI_BuyBtn", "-> 1504 CmdShopBuyNormalItemSucRes {id=240202, count=1}");
			this.game.Screen(Goods + "Left/Gride/240202/IconBG/Label_Count \"4\"");
			this.game.Screen(Goods + "Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum \"70\"");

			this.ClickAndWaitServer(Mall + "PagingBtnRight/2", "-> 1506 CmdShopBlackListRes {shopId=4");
			this.game.Screen(Mall + "BlackMall/ItemList/Left/Gride/240401/Label_Price \"500\"");
			// The mall's tabs take no second click within 0.5 s of the last one.
			this.game.Do("wait 1");
			this.ClickAndWaitServer(Mall + "PagingBtnRight/4", "-> 1506 CmdShopBlackListRes {shopId=19");
			this.game.Screen(Mall + "RuneMall/ItemList/Left/Gride/241901/Label_Name \"Rune Scroll\"");
			this.game.Do("click " + Mall + "Mall_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn2TreasureMall");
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
