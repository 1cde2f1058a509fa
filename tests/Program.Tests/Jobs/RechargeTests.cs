using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Recharge")]
	public class RechargeCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The recharge offers (first charge, time-limited gift) and the server activities the stand-in announces, each from
	// the HUD of the role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("Recharge")]
	public class RechargeTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public RechargeTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// The HUD's function buttons take no second click within 0.5 s of the last one.
		void ClickHud(string button)
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + button);
		}

		[Fact]
		public void FirstChargeAndTimeLimitedGiftShowTheirOffers()
		{
			// Nothing charged yet: the first charge's rewards and its button to the mall.
			this.ClickHud("UIFunctionBtn/grid2/Btn4FirstCharge");
			string screen = this.game.Screen(Panels + "UIFirstCharge/Rewards/Item1/Label_value \"20\"");
			Assert.Contains(Panels + "UIFirstCharge/Rewards/Item0/Label_value \"10\"", screen);
			this.game.Do("click " + Panels + "UIFirstCharge/Btn_Charge");
			this.game.Screen(Panels + "UITreasureMall/Mall_MainBG/Label \"Treasure Mall\"");
			this.game.Do("click " + Panels + "UITreasureMall/Mall_MainBG/BtnClose");
			this.game.Do("click " + Panels + "UIFirstCharge/Btn_Close");
			// At level 30 the time-limited gift is offered: its items, price and buy button.
			this.game.Gm("level 30", "-> 4304 CmdTimeLimitGiftDataNtf {time=");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/TimeSales");
			this.ClickHud("UIFunctionBtn/grid3/TimeSales");
			const string Gift = Panels + "UITimeLimitGift/";
			screen = this.game.Screen(Gift + "Label03 \"All of it for only 100 Diamonds\"");
			Assert.Contains(Gift + "RewardItem/1001/Label_Num \"5\"", screen);
			Assert.Contains(Gift + "Btn_OK [button] \"Buy\"", screen);
			// Without the diamonds: the recharge prompt, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Gift + "Btn_OK");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"You do not have enough diamonds. Recharge now?\"");
			Assert.DoesNotContain("<- 4305", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");
			this.game.Do("click " + Gift + "BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/TimeSales");
		}

		[Fact]
		public void RechargePacksAndTheGrowthFundsBiggestTierEndUnpaid()
		{
			// The VIP panel's mark leads to the mall's recharge page: its VIP progress, its six diamond packs; one bought ends unpaid.
			int shown = this.game.Player.Output.Length;
			this.game.Do("click UIRoot/PanelRoot/GameUI/lefttop/UIHeadShow/HeadShowDeco01/UI_VipFrame");
			this.game.Screen(Panels + "UI_VIP/Info/Top/UI_VipMark");
			this.game.Do("click " + Panels + "UI_VIP/Info/Top/UI_VipMark");
			const string Packs = Panels + "UITreasureMall/Recharge/RechargeOptions/Gride/ui_chargeitem(Clone)/";
			const string Tips = Panels + "UITreasureMall/Recharge/Label_Tips01 \"Recharge 100 more crystals (1,000 in money) for the next VIP level\"";
			string screen = this.game.Screen(Packs + "1/Charge/UI_Dimond/Label_Num \"80 diamonds\"");
			Assert.Contains(Packs + "6/Charge/Num_Price \"Price 1,999,000\"", screen);
			Assert.Contains(Tips, screen);
			Assert.Contains(Panels + "UITreasureMall/Recharge/Label_Tips02/UI_Vip01 \"1\"", screen);
			Assert.DoesNotContain("Exception", this.game.Player.Output.Substring(shown));
			string server = this.game.ClickAndWaitServer(Packs + "1", "<- 2101 CmdChargeChargeReq {saleId=1}", "-> 11 ErrorMsg {err=2111}");
			Assert.DoesNotContain("-> 2102", server);
			this.game.Do("click " + Panels + "UITreasureMall/Mall_MainBG/BtnClose");
			// The day's three free revivals used, a paid one without the diamonds leads to the mall's recharge page.
			for (int death = 1; death <= 4; death++)
			{
				int from = this.game.Server.Output.Length;
				this.game.Server.Send("strike 99999999");
				this.game.Server.WaitFor(o => o.IndexOf("-> 903 CmdReliveDeadNtf", from, StringComparison.Ordinal) >= 0);
				this.game.Do("click " + Panels + "UIDeathTips/Grid/UI_Btn_Revival");
				if (death == 4)
				{
					this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_OK");
					this.game.Screen(Tips);
					this.game.Do("click " + Panels + "UITreasureMall/Mall_MainBG/BtnClose");
				}
				this.game.Server.WaitFor(o => o.IndexOf("-> 902 CmdReliveRes", from, StringComparison.Ordinal) >= 0);
			}
			Assert.DoesNotContain("Exception", this.game.Player.Output.Substring(shown));
			// The growth fund's biggest tier: its reward at level 10, taken before the fund is bought: refused.
			const string Fund = Panels + "UIPreference/UIGrowthFund/";
			this.ClickHud("UIFunctionBtn/grid2/Btn6Preference");
			this.game.Screen(Panels + "UIPreference/PagingBtn/Table/BtnN03_Dark");
			this.game.Do("click " + Panels + "UIPreference/PagingBtn/Table/BtnN03_Dark");
			this.game.Do("click " + Fund + "UI_Select/Btn_Big");
			this.game.Screen(Fund + "List/Grid/0/Reward01/Label_Num \"30\"");
			this.game.ClickAndWaitServer(Fund + "List/Grid/0/BG/Btn_GetBack", "<- 2116 CmdChargeTakeGrowAwardReq {takeId=91}", "-> 11 ErrorMsg {err=2115}");
			this.game.Screen("gmtipslabel(Clone) \"Buy the growth fund first.");
			// Back from another page, the fund shows its middle tier again, and Buy asks for that tier (chongzhi 20).
			this.game.Do("click " + Panels + "UIPreference/PagingBtn/Table/BtnN04_Dark");
			this.game.Screen(Panels + "UIPreference/UISupreme/LabelTips \"Not active\"");
			this.game.Do("click " + Panels + "UIPreference/PagingBtn/Table/BtnN03_Dark");
			this.game.ClickAndWaitServer(Fund + "Texture_Title/Btn_Buy", "<- 201 CmdGmReq {cmd=\"chongzhi\", param=\"20\"}", "-> 11 ErrorMsg {err=2111}");
			this.game.Do("click " + Panels + "UIPreference/UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid2/Btn6Preference");
		}

		[Fact]
		public void LottoExchangeAsksForPointsAndTheLuckyRoundSpinsTenForCyanite()
		{
			// The lotto's exchange tab: its goods for lotto points; the role has none: the tip, nothing bought.
			const string Goods = Panels + "UILotto/Exchange/ItemList/";
			this.ClickHud("UIFunctionBtn/grid1/Btn5Lotto");
			this.game.Screen(Panels + "UILotto/PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Panels + "UILotto/PagingBtn/BtnNum03_Dark");
			this.game.Screen(Goods + "Left/Gride/10001/Label_Name \"Enhance Stone\"");
			this.game.Do("click " + Goods + "Left/Gride/10001");
			this.game.Screen(Goods + "Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum \"10\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Goods + "Right/UI_BuyBtn");
			this.game.Screen("gmtipslabel(Clone) \"Not enough lotto points.");
			Assert.DoesNotContain("<- 1503", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UILotto/MainBG/BtnClose");
			// Ten spins of the lucky round for their cyanite: asked first, then the ten prizes.
			const string Round = Panels + "UILuckyRound/";
			this.game.Gm("money cyanite 180", "-> 516 CmdAttrCoinNtf {cyanite=");
			this.ClickHud("UIFunctionBtn/grid3/Btn2LuckyRound");
			this.game.Screen(Round + "TextureBG/Btn_Ten [button] \"180\"");
			// The day's free spin first, then ten: the day's 10 spins are reached only by the ten's start.
			this.game.ClickAndWaitServer(Round + "TextureBG/Btn_Once", "-> 6509 CmdActivityTurntableDrawRes {freetimes=1, times=1,");
			this.game.Screen(Round + "Panel_Results/Grid_List/Item01/Label_Name");
			this.game.Do("click " + Round + "Panel_Results/Btn_OK");
			this.game.Do("wait 1.6");
			this.game.Do("click " + Round + "TextureBG/Btn_Ten");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Spin ten times for 180 cyanite?\"");
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 6508 CmdActivityTurntableDrawReq {times=10", "-> 6509 CmdActivityTurntableDrawRes {freetimes=1, times=11,");
			this.game.Screen(Round + "Panel_Results/Grid_List/Item10/Label_Name");
			this.game.Do("click " + Round + "Panel_Results/Btn_OK");
			// Past the day's spins (also after the record, polled): the tip, nothing sent.
			this.game.Server.WaitFor(o => o.LastIndexOf("-> 6507 CmdActivityTurntableRecordRes") > o.LastIndexOf("-> 6509"));
			this.game.Do("wait 1.6");
			int spun = this.game.Server.Output.Length;
			this.game.Do("click " + Round + "TextureBG/Btn_Once");
			this.game.Screen("gmtipslabel(Clone) \"You have spun 10 times today: come back tomorrow.");
			Assert.DoesNotContain("<- 6508", this.game.Server.Output.Substring(spun));
			this.game.Do("click " + Round + "UI_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/Btn2LuckyRound");
		}

		[Fact]
		public void ServerActivitiesShowTheRacesTheMonsterNianAndTheRecallGift()
		{
			const string Page = Panels + "UIWelfare_NeuServer/";
			const string Tabs = Page + "PagingBtn/Table/";
			this.ClickHud("UIFunctionBtn/grid3/Btn3NeuServer");
			this.game.Screen(Tabs + "12510007 [button] \"Enhance Race\"");
			this.game.ClickAndWaitServer(Tabs + "12510007", "<- 6529 CmdActivityGetWorldRankNumReq {actId=7}", "-> 6530 CmdActivityGetWorldRankNumRes {rankNum=1, myValue=0");
			this.game.Screen(Page + "UIWelfareRank_Equip/List/Grid/MiracleNeuServerEverydayRechargeItem(Clone)/RewardItem/Item01/Label \"5\"");
			// The level race's row counts the role's level (at least 1) towards its 10.
			this.game.ClickAndWaitServer(Tabs + "12410002", "-> 6530 CmdActivityGetWorldRankNumRes {rankNum=1");
			string race = Page + "UIWelfareRank_Level/List/Grid/MiracleNeuServerEverydayRechargeItem(Clone)/ProcessFrame/Label \"";
			Assert.DoesNotContain(race + "0/10\"", this.game.Screen(race));
			// The Monster Nian: its award for taking part, its ranking (nobody has struck it).
			const string Nian = Page + "UINeuServerMonsterChallenge/";
			this.game.ClickAndWaitServer(Tabs + "11410012", "<- 6519 CmdActivityGetMonsterYearRewardInfoReq {actId=12}", "-> 6520 CmdActivityGetMonsterYearRewardInfoRes {index=1}");
			this.game.Screen(Nian + "Bottom/Grid/2001/Label \"2\"");
			this.game.ClickAndWaitServer(Nian + "Label_Check", "-> 6518 CmdActivityGetMonsterYearInfoRes {actId=12}");
			this.game.Screen(Nian + "Panel_Reward/List/Grid/MiracleNeuServerMonsterRewardList/List/Rank/Label_Name \"Nobody yet\"");
			this.game.Do("click " + Nian + "Panel_Reward/MainBG/ClosedBtn");
			// The recall gift: for a returning role only; this one's button sends nothing.
			const string Recall = Page + "UINeuServerRecallGiftReturn/List/Grid/MiracleNeuServerRechargeRewardItem/";
			this.game.ClickAndWaitServer(Tabs + "11710013", "-> 6523 CmdActivityRefluxDataRes");
			this.game.Screen(Recall + "ProcessFrame/Label \"0/1\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Recall + "BG/Btn_Recharge");
			this.game.Do("wait 1");
			Assert.DoesNotContain("<- 6505", this.game.Server.Output.Substring(from));
			// The discount shop's potion, bought without the cyanite: the tip and the exchange box (whose close leaves the
			// HUD), nothing sent.
			const string Sale = Page + "UINeuServerDiscount/List/Grid/MiracleNeuServerDiscountItem(Clone)";
			this.game.Do("click " + Tabs + "10310005");
			this.game.Screen(Sale + "/Label_Count \"3 left today\"");
			this.game.Do("click " + Sale);
			this.game.Screen(Panels + "UIItemInfo/ItemShop/UI_Btn/Btn_Buy");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Panels + "UIItemInfo/ItemShop/UI_Btn/Btn_Buy");
			this.game.Screen("gmtipslabel(Clone) \"Not enough cyanite.");
			Assert.DoesNotContain("<- 6505", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UICurrencyFill/ExchangeBG/Btn_Closed");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/Btn3NeuServer");
			// With the cyanite, the day's three are bought; the row sold out only tells so, and sends nothing.
			this.game.Gm("money cyanite 30", "-> 516 CmdAttrCoinNtf {cyanite=");
			this.ClickHud("UIFunctionBtn/grid3/Btn3NeuServer");
			this.game.Do("click " + Tabs + "10310005");
			foreach (string left in new[] { "2 left today", "1 left today", "Sold out" })
			{
				this.game.Do("click " + Sale);
				this.game.ClickAndWaitServer(Panels + "UIItemInfo/ItemShop/UI_Btn/Btn_Buy", "<- 6505 CmdActivityTakeAwardReq {actId=", "-> 6504 CmdActivityRoleActivityItemDataNtf");
				this.game.Screen(Sale + "/Label_Count \"" + left + "\"");
			}
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Sale);
			this.game.Screen("gmtipslabel(Clone) \"Sold out for today.");
			Assert.DoesNotContain("<- 6505", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Page + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid3/Btn3NeuServer");
		}
	}
}
