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
		public void ServerActivitiesShowTheRacesTheMonsterNianAndTheRecallGift()
		{
			const string Page = Panels + "UIWelfare_NeuServer/";
			const string Tabs = Page + "PagingBtn/Table/";
			this.ClickHud("UIFunctionBtn/grid3/Btn3NeuServer");
			this.game.Screen(Tabs + "12510007 [button] \"Enhance Race\"");
			this.game.ClickAndWaitServer(Tabs + "12510007", "<- 6529 CmdActivityGetWorldRankNumReq {actId=7}", "-> 6530 CmdActivityGetWorldRankNumRes {rankNum=1, myValue=0");
			this.game.Screen(Page + "UIWelfareRank_Equip/List/Grid/MiracleNeuServerEverydayRechargeItem(Clone)/RewardItem/Item01/Label \"5\"");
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
		}
	}
}
