using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Welfare")]
	public class WelfareCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The daily hub's event push list and the welfare's days, each from the HUD of the role in the world, the way a
	// player reaches it; the role's days move on by the stand-in's nextday line.
	[Collection("Welfare")]
	public class WelfareTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public WelfareTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void EventPushListAndHubEntriesGoToTheirActivities()
		{
			const string Row = Panels + "UI_MessagePackage/ScrollView/Grid/messagepackage_event(Clone)/";
			// The all-day event of EventStartInfo is open: the HUD's event notice counts it.
			this.game.Screen("UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/UI_EventNotice/UI_EventNoticeFrame [button] \"1\"");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/UI_EventNotice/UI_EventNoticeFrame");
			string screen = this.game.Screen(Row + "Label_EventName \"World Boss Hunt\"");
			Assert.Contains(Row + "Label_Time \"Time left\"", screen);
			this.game.ClickAndWaitServer(Row + "Btn_Go", "<- 3201 CmdWorldBossStatusReq", "-> 3202 CmdWorldBossStatusRes");
			screen = this.game.Screen(Panels + "UIDailyActivityReward/BossChanllenge/Boss/InterFace_Left/Avatar/Label_BoosName \"Dragon King\"");
			Assert.DoesNotContain(Panels + "UI_MessagePackage/", screen);
			// The hub's bounty tasks go to the task window's bounty page.
			this.game.Do("click " + Panels + "UIDailyActivityReward/PagingBtn/1");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Event/EventList1/Grid/1/Btn_Go");
			screen = this.game.Screen(Panels + "UITaskMian/SubPanel/Table/M_1/M_1 [button] \"Bounty\"");
			Assert.DoesNotContain(Panels + "UIDailyActivityReward/", screen);
			this.game.Do("click " + Panels + "UITaskMian/Task_MainBG/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/BtnReward");
		}

		[Fact]
		public void NextDayRewardAndMakeUpSignInComeWithTheRolesDays()
		{
			const string Welfare = Panels + "UIWelfare/";
			const string Day = Welfare + "UISignIn/ListBG/DateList/Date01/Sign_";
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 0 days, 0 make-ups left\"");
			this.game.ClickAndWaitServer(Day + "2001_1/UI_ItemFrame", "-> 2904 CmdSignRewardRes {extraTimes=0, signTime=");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 1 days, 0 make-ups left\"");
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");

			// The role's second day: the next-day reward is due, on the HUD and in its window (open on its own the first time).
			this.game.Server.Send("nextday Tester");
			this.game.Server.WaitFor(o => o.Contains("-> 6001 CmdNextDayRewardDataNtf {openTime=") && o.Contains("-> 2905 CmdSignExtraNtf {extraTimes=0}"));
			string screen = this.game.Screen("NextDayReward");
			if (!screen.Contains(Panels + "UINextDayReward/Btn_Get"))
			{
				this.game.Do("click " + Hud + "UIFunctionBtn/grid3/NextDayReward");
			}
			this.game.Screen(Panels + "UINextDayReward/Btn_Get");
			this.game.ClickAndWaitServer(Panels + "UINextDayReward/Btn_Get", "<- 6002 CmdNextDayRewardGetReq", "-> 303 CmdItemUpdateNtf", "hasGotReward=True}");
			screen = this.game.Screen("gmtipslabel(Clone) \"The next-day reward is taken.");
			Assert.DoesNotContain(Panels + "UINextDayReward/", screen);

			// The day before today was the role's first: nothing to make up, the next card sends nothing.
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "UIFunctionBtn/grid1/Btn1Welfare");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 1 days, 0 make-ups left\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Day + "1001_2/UI_ItemFrame");
			// The screen, asked for after the click, comes once the click is played.
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 1 days, 0 make-ups left\"");
			// A day later yesterday was missed: one make-up, taken on the next card.
			this.game.Server.Send("nextday Tester");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 1 days, 1 make-ups left\"");
			Assert.DoesNotContain("<- 2903", this.game.Server.Output.Substring(from));
			this.game.ClickAndWaitServer(Day + "1001_2/UI_ItemFrame", "<- 2903 CmdSignRewardReq", "-> 2904 CmdSignRewardRes {extraTimes=0, signTime=", "signTimes=2}");
			this.game.Screen(Welfare + "UISignIn/BGText/Label_Date \"Signed in 2 days, 0 make-ups left\"");
			this.game.Do("click " + Welfare + "UIWelfare_MainBG/BtnClose");
			this.game.Screen(Hud + "UIFunctionBtn/grid1/Btn1Welfare");
		}
	}
}
