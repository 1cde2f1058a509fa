using System;
using System.Text.RegularExpressions;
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

		// Types the GM command into the chat, sends it and waits until the stand-in has printed the line; what it printed.
		static string Gm(Game game, string command, string line)
		{
			int from = game.Server.Output.Length;
			game.Gm(command, line);
			return game.Server.Output.Substring(from);
		}

		string Gm(string command, string line)
		{
			return Gm(this.game, command, line);
		}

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

		[Fact]
		public void PlayerMarketListsAnItemThatAnotherRoleBuys()
		{
			const string House = Panels + "UIAuctionHouse/";
			const string Market = House + "Market/";
			const string Listing = Market + "ItemList/Grid/ui_trademarektitem(Clone)";
			string added = this.Gm("additem 24004 2", "-> 303 CmdItemUpdateNtf");
			string cell = Regex.Match(added, @"itemId=(\d+), infoId=24004").Groups[1].Value;
			this.Gm("money coin 2000", "-> 516 CmdAttrCoinNtf");

			// The role lists one Silver Ore at the price the market starts it at; the fee is paid in gold.
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn3Deal", "-> 2626 CmdMarketUpdateTimeRes");
			this.game.Screen(Market + "Option/SubPanel/Table/M_3/M_3 [button] \"Materials\"");
			this.game.Do("click " + House + "PagingBtn/3");
			this.ClickAndWaitServer(House + "Sell/Interface_Right/Interface_Equipment/Grid/" + cell, "-> 2613 CmdMarketSalePriceRes {marketClass=301, price=100}");
			this.game.Screen(House + "Sell/UIMarketItemInfo/Commission/UI_TotalPriceFrame/Label_TotalPriceNum \"2000\"");
			this.ClickAndWaitServer(House + "Sell/UIMarketItemInfo/UI_SaleBtn", "-> 2603 CmdMarketOnSaleRes {entry={id=");
			this.game.Screen(House + "Sell/Interface_Left/Label_title \"On sale: 1/6\"");

			// Its own listing, found under its class, is not for it to buy: a tip, and nothing is sent.
			this.game.Do("click " + House + "PagingBtn/2");
			this.ClickAndWaitServer(Market + "Option/SubPanel/Table/M_3/M_3", "-> 2623 CmdMarketSaleCountRes {marketClassInfo=[{marketClass=301, count=1}]");
			this.game.Do("click " + Market + "ItemParList/Grid/ui_trademarektpar(Clone)");
			this.game.Screen(Listing + "/Label_Name \"Silver Ore\"");
			this.game.Do("click " + Listing);
			this.game.Screen(Market + "UIMarketItemInfo/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum \"100\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Market + "UIMarketItemInfo/UI_UnSaleBtn");
			this.game.Screen("gmtipslabel(Clone) \"This is your own listing.");
			Assert.DoesNotContain("<- 2608", this.game.Server.Output.Substring(from));

			// Another player buys it for diamonds; the seller gets them and the sale in its records.
			using (Game buyer = new Game(this.game))
			{
				buyer.InWorld("marketbuyer", "Buyer");
				Gm(buyer, "money ticket 100", "-> 516 CmdAttrCoinNtf {ticket=100");
				buyer.Do("click " + Hud + "UIFunctionBtn/grid1/Btn3Deal");
				buyer.Screen(Market + "Option/SubPanel/Table/M_3/M_3");
				buyer.Do("click " + Market + "Option/SubPanel/Table/M_3/M_3");
				buyer.Screen(Market + "ItemParList/Grid/ui_trademarektpar(Clone)/Label_Count/Count \"1\"");
				buyer.Do("click " + Market + "ItemParList/Grid/ui_trademarektpar(Clone)");
				buyer.Screen(Listing + "/Label_Name \"Silver Ore\"");
				buyer.Do("click " + Listing);
				buyer.Screen(Market + "UIMarketItemInfo/UI_UnSaleBtn");
				// Sold out: the program asks for the page again, now empty.
				PvpTests.ClickAndWaitServer(buyer, Market + "UIMarketItemInfo/UI_UnSaleBtn", "-> 2601 CmdMarketRoleDataNtf {lastUpdateTime=",
					"-> 2609 CmdMarketBuyRes {entry={id=", "-> 2607 CmdMarketListRes {page=0, maxPage=0, marketClass=301}");
			}
			this.game.Do("click " + House + "PagingBtn/3");
			this.ClickAndWaitServer(House + "Sell/SellRecordBtn", "-> 2615 CmdMarketSaleRecordRes");
			this.game.Screen("sold [11BA74]Silver Ore[-] x1 for 100 diamonds (tax 0)\"");
			this.game.Do("click " + House + "AuctionHouse_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn3Deal");
		}

		[Fact]
		public void GuildAuctionTakesABidThatIsOutbidAndEnds()
		{
			const string Vendue = Panels + "UIVendue/";
			const string Lot = Vendue + "Vendue/Pan/SubPan/uitable/0/";
			const string Guild = Panels + "UIAlliance/UIAllianceSub/";
			this.Gm("money cyanite 500", "-> 516 CmdAttrCoinNtf {cyanite=500");

			// Without a guild there is no guild auction: a tip, and nothing is sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "UIFunctionBtn/grid1/Btn4AuctionHouse");
			this.game.Screen("gmtipslabel(Clone) \"Join a guild first.");
			Assert.DoesNotContain("<- 6606", this.game.Server.Output.Substring(from));

			this.ClickAndWaitServer(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance", "-> 3302 CmdGuildListRes");
			this.game.Screen(Guild + "PagingBtn_Right/2");
			this.game.Do("click " + Guild + "PagingBtn_Right/2");
			this.game.Screen(Guild + "CreateAlliance/UI_Btn");
			this.game.Do("type " + Guild + "CreateAlliance/AllianceName/Label_Name Traders");
			this.ClickAndWaitServer(Guild + "CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
			this.game.Do("click " + Panels + "UINewAlliance_Info/Backgroud/BtnClose");

			// A lot from the guild boss (the stand-in's line), bid on one step over its price in crystal.
			this.game.Server.Send("role Rich");
			this.game.Server.Send("auction 24003 100");
			this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn4AuctionHouse", "-> 6607 CmdAuctionWatchAuctionListRes {actId=1, auctionClass=1, auctions=");
			this.game.Screen(Lot + "Label_Name \"Rune Scroll\"");
			this.game.Do("click " + Lot + "Bidding/Btn");
			this.game.Screen(Vendue + "MyPrice/Message/Quantity/UI_QuantityFrame/Label_QuantityNum [button] \"110\"");
			this.game.Do("click " + Vendue + "MyPrice/Message/Quantity/UI_QuantityFrame/UI_Less");
			this.game.Screen("gmtipslabel(Clone) \"A bid must be at least one step over the current price.");
			this.ClickAndWaitServer(Vendue + "MyPrice/UI_Btn_OK", "<- 6010 CmdAuctionCompeteReq {id=1, auctionClass=1, competePrice=100, secretPrice=110}", "cyanite=390",
				"-> 6011 CmdAuctionCompeteRes");
			this.game.Screen(Lot + "Bidding/Btn/Label \"Leading\"");

			// Another role outbids it: the crystal comes back; then the auction ends, won by that role.
			this.game.Server.Send("outbid Rich");
			string screen = this.game.Screen(Lot + "Bidding/Btn/Label \"Bid\"");
			Assert.Contains(Lot + "Bidding/Coin/Label \"121\"", screen);
			this.game.Server.WaitFor(o => o.Contains("cyanite=500"));
			this.game.Server.Send("auctionend");
			screen = this.game.Screen(Vendue + "Vendue/HaveNoItemTips \"No lots at the moment.\"");
			Assert.DoesNotContain(Lot, screen);
			this.ClickAndWaitServer(Vendue + "BottomInfo/Btn_Record", "-> 6009 CmdAuctionTradeLogRes");
			screen = this.game.Screen("ui_venduerecorditem(Clone)/Label_ItemName \"Rune Scrollx1\"");
			Assert.Contains("ui_venduerecorditem(Clone)/Price/Coin/Label \"121 crystal\"", screen);
			this.game.Do("click " + Vendue + "Record/BG/Closed");
			this.game.Do("click " + Vendue + "UIVendueBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn4AuctionHouse");
		}
	}
}
