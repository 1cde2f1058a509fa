using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Guild")]
	public class GuildCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The guild jobs, from the HUD of the role in the world; the role founds its guild once (the first test to need it), and
	// the other roles are other accounts' players against the same server stand-in.
	[Collection("Guild")]
	public class GuildTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";
		const string List = Panels + "UIAlliance/UIAllianceSub/";
		const string Info = Panels + "UINewAlliance_Info/";
		const string Member = Panels + "UINewAlliance_Member/MemberList/";
		const string Donate = Panels + "UINewAlliance_Donate/";
		const string Houses = Panels + "UINewAlliance_Build/AllianceHouse/Sprite_HouseBG/";
		const string Upgrade = Panels + "UINewAlliance_BuildUpdate/AllianceHouseUpgrade/HouseNode/";
		const string Activity = Panels + "UINewAlliance_Event/";

		readonly Game game;

		public GuildTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		static string ClickAndWaitServer(Game game, string path, params string[] lines) => game.ClickAndWaitServer(path, lines);

		// The HUD's guild button (no second click of a HUD function within 0.5 s).
		static void OpenGuild(Game game)
		{
			game.Do("wait 0.6");
			game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
		}

		// Types the GM command into the chat, sends it and waits until the stand-in has printed the line.
		void Gm(string command, string line)
		{
			this.game.Gm(command, line);
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
			this.game.Do("wait 1");
		}

		// The role's guild "Knights", founded from the guild list's create page the first time; a name too short and a
		// shielded name are refused there first, with their tips and nothing sent. Ends on the guild's info page.
		void InGuild()
		{
			OpenGuild(this.game);
			string screen = this.game.Screen("PagingBtn_Right/");
			if (screen.Contains(Info))
			{
				return;
			}
			this.game.Do("click " + List + "PagingBtn_Right/2");
			this.game.Screen(List + "CreateAlliance/UICost/Label \"0\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + List + "CreateAlliance/UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"A guild name needs at least 2 characters.");
			this.game.Do("type " + List + "CreateAlliance/AllianceName/Label_Name gamemaster");
			this.game.Do("click " + List + "CreateAlliance/UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"This name cannot be used.");
			Assert.DoesNotContain("CmdGuildCreateReq", this.game.Server.Output.Substring(from));
			this.game.Do("type " + List + "CreateAlliance/AllianceName/Label_Name Knights");
			this.game.Do("type " + List + "CreateAlliance/AllianceDeclarationInfo/Label_Info Welcome");
			ClickAndWaitServer(this.game, List + "CreateAlliance/UI_Btn", "<- 3305 CmdGuildCreateReq {name=\"Knights\", badgeId=0, declaration=\"Welcome\"}", "-> 3306 CmdGuildCreateSucRes");
			this.game.Screen("gmtipslabel(Clone) \"Your guild is founded.");
			screen = this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Knights\"");
			Assert.Contains(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AlliancePosition \"Leader\"", screen);
			Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label5/Label_MemberNum \"1/30\"", screen);
			Assert.Contains(Info + "AllianceInfo/InfoNode/AllianceNoticeNode/Label_AllianceNotice \"Welcome\"", screen);
		}

		// The guild's info panel closed with the pages it opened, back to the HUD.
		void CloseGuild()
		{
			this.game.Do("click " + Info + "Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
		}

		[Fact]
		public void GuildIsFoundedAndAnotherRoleJoinsOnTheLeadersApproval()
		{
			this.InGuild();
			using (Game squire = new Game(this.game))
			{
				squire.InWorld("guild2", "Squire");
				OpenGuild(squire);
				squire.Screen(List + "AllianceList/List/Grid/1/Label_AllianceName \"Knights\"");
				ClickAndWaitServer(squire, List + "AllianceList/UI_Btn_Apply", "<- 3327 CmdGuildRequestJoinReq {guildUid=1000}", "-> 3329 CmdGuildRequestJoinAddNtf");

				this.game.Do("click " + Info + "PagingBtn_Right/2");
				this.game.Do("click " + Member + "MemberList/Operation/Btn_ApplicationList");
				this.game.Screen(Member + "ApplicationList/ListDetails/Grid/2/Item/Label_Name \"Squire\"");
				ClickAndWaitServer(this.game, Member + "ApplicationList/ListDetails/Grid/2/Item/Btn_Agree", "<- 3350 CmdGuildOperateReq {optType=8, targetId=2, intVal=1", "-> 3334 CmdGuildJoinGuildNtf {guildUid=1000}");

				squire.Screen("gmtipslabel(Clone) \"You joined the guild Knights.");
				// The map shows guild names: the guild's line, with the position, over the new member's head.
				Assert.Matches(Head("Squire", "Knights Member"), squire.Screen("/Grid/UNION \"[50c8ff]Knights Member[-]\""));
				string screen = squire.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AlliancePosition \"Member\"");
				Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label5/Label_MemberNum \"2/", screen);
				this.game.Do("click " + Member + "ApplicationList/Btn_ComeBack");
				screen = this.game.Screen(Member + "MemberList/ListDetails/Grid/2/Item/Label_Name \"Squire\"");
				Assert.Contains(Member + "MemberList/ListDetails/Grid/2/Item/Label_MemberPosition \"Member\"", screen);

				// The authority page: its five ranks named, its rows named (their check marks are sprites, which the screen does
				// not print); its close gives the members page back.
				string authority = Member + "MemberList/CheckAuthority/";
				this.game.Do("click " + Member + "MemberList/Operation/Btn_AllianceList");
				screen = this.game.Screen(authority + "BtnList/500 [button] \"Patron\"");
				foreach (string rank in new[] { "400 [button] \"Leader\"", "300 [button] \"Deputy\"", "200 [button] \"Elder\"", "100 [button] \"Member\"" })
				{
					Assert.Contains(authority + "BtnList/" + rank, screen);
				}
				Assert.Contains(authority + "AuthorityDetail/MemberManagement/1/Label \"Appoint positions\"", screen);
				Assert.DoesNotContain("Not fount key", screen);
				this.game.Do("click " + authority + "MainBG/Btn_Closed");
				screen = this.game.Screen(Member + "MemberList/ListDetails/Grid/2/Item/Label_Name \"Squire\"");
				Assert.DoesNotContain(authority, screen);

				// The leader makes the new member a deputy from the member's details.
				string details = Member + "MemberList/ListDetails/Grid/2/Tween/UI_DetailsBG/UI_DetailsBG/";
				this.game.Do("click " + Member + "MemberList/ListDetails/Grid/2/Item");
				// Its own position picked: the tip, nothing sent.
				this.game.Do("click " + details + "BtnHoldAPost/OCC");
				this.game.Screen(details + "BtnHoldAPost/UI_BG/1");
				int sent = this.game.Server.Output.Length;
				this.game.Do("click " + details + "BtnHoldAPost/UI_BG/1");
				this.game.Screen("gmtipslabel(Clone) \"The member holds this position already.");
				Assert.DoesNotContain("<- 3350", this.game.Server.Output.Substring(sent));
				this.game.Do("click " + details + "BtnHoldAPost/OCC");
				this.game.Screen(details + "BtnHoldAPost/UI_BG/3");
				ClickAndWaitServer(this.game, details + "BtnHoldAPost/UI_BG/3", "<- 3350 CmdGuildOperateReq {optType=10, targetId=2, intVal=300", "-> 3326 CmdGuildEventAddNtf {eventInfo={eventId=4, operatorName=\"Squire\", strParam=\"Deputy\"");
				this.game.Screen(Member + "MemberList/ListDetails/Grid/2/Item/Label_MemberPosition \"Deputy\"");
				// The member's details close back to the members page, beside the info panel's page buttons.
				ClickAndWaitServer(this.game, details + "BtnDetails", "-> 631 CmdMapOtherInfoRes");
				this.game.Do("click " + Panels + "UIPreview/PreviewPlayer/Texture_MainBG/BtnClose");
				Assert.Contains(Info + "PagingBtn_Right/1", this.game.Screen(details + "BtnDetails"));
				// The info panel's page buttons stay beside the members page: the first gives the info page back.
				this.game.Do("click " + Info + "PagingBtn_Right/1");
				screen = this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Knights\"");
				Assert.DoesNotContain(Panels + "UINewAlliance_Member/", screen);
				this.CloseGuild();
				// And over the leader's.
				Assert.Matches(Head("Tester", "Knights Leader"), this.game.Screen("/Grid/UNION \"[50c8ff]Knights Leader[-]\""));
			}
		}

		// The role's name over its head, and the guild's line (its colour, ConstData 52) under it.
		static string Head(string role, string guild) => @"HUDPlayerPool/(\d+)/Grid/NAME ""\[\w+\]" + role + @"\[-\]""\s+\S+HUDPlayerPool/\1/Grid/UNION ""\[50c8ff\]" + guild + @"\[-\]""";
	
		[Fact]
		public void DonationsRaiseTheGuildsFundsPayPrizesMallGoodsASkillAndBonusAndBuildTheMainHall()
		{
			this.Gm("money cyanite 300", "<- 201 CmdGmReq {cmd=\"money\", param=\"cyanite 300\"}");
			this.Gm("money coin 100", "<- 201 CmdGmReq {cmd=\"money\", param=\"coin 100\"}");
			this.InGuild();
			this.game.Do("click " + Info + "PagingBtn_Right/3");

			// The main hall wants 300 of the guild's funds, which has none yet: the tip, nothing sent.
			this.game.Do("click " + Houses + "UI_HouseBtn6");
			this.game.Do("click " + Upgrade + "1");
			this.game.Screen(Upgrade + "HouseInformationNode/Label_Consume/Label_ConsumeNum \"300\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Upgrade + "HouseInformationNode/Btn_UpgradeHouse");
			this.game.Screen("gmtipslabel(Clone) \"The guild's funds are too low.");
			Assert.DoesNotContain("CmdGuildOperateReq", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UINewAlliance_BuildUpdate/Backgroud/BtnClose");

			this.game.Do("click " + Houses + "UI_HouseBtn2");
			// Three cyanite donations (50, 100 and 150): 300 to the guild's funds and the day's score, 150 to the role's
			// contribution (the caravan may have given it some before).
			string label = Donate + "DonateNode/ContributionNode/Label_ContributionNum \"";
			string before = this.game.Screen(label);
			int had = int.Parse(System.Text.RegularExpressions.Regex.Match(before, System.Text.RegularExpressions.Regex.Escape(label) + "(\\d+)").Groups[1].Value);
			for (int price = 50; price <= 150; price += 50)
			{
				this.game.Screen(Donate + "DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal/Label8/Label_CrystalNum \"" + price + "\"");
				ClickAndWaitServer(this.game, Donate + "DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal", "-> 3310 CmdGuildContributeSucRes {conID=2, count=1}");
			}
			string screen = this.game.Screen(Donate + "DonateProcessNode/ScoreBG/Label \"300\"");
			Assert.Contains(label + (had + 150) + "\"", screen);
			Assert.Contains(Donate + "DonateNode/DonateCrystalNode/BG12/Label_CrystalNum \"3/4\"", screen);
			Assert.Contains("/Label_DonateContent \"donated crystal x1, guild funds +100\"", screen);
			ClickAndWaitServer(this.game, Donate + "DonateProcessNode/ItemList/0", "-> 303 CmdItemUpdateNtf {item=[{pos=0, itemId=", "-> 3314 CmdGuildContriPrizeGainRes {index=0}");
			this.game.Screen(Donate + "DonateProcessNode/ItemList/InfoBrightBG/BG/Label \"Healing PotionX1");

			this.game.Do("click " + Donate + "Backgroud/BtnClose");

			// The contribution buys the mall's two potions; sold out, a third is refused with its tip and nothing sent.
			string mall = Panels + "UINewAlliance_Mall/";
			this.game.Do("click " + Houses + "UI_HouseBtn3");
			this.game.Screen(mall + "CommodityList/Gride/240901/Label_CurrencyNum \"10\"");
			// The goods come again each day at 6:00 (ShopInfo 9): the time stays shown beside the empty choice.
			this.game.Screen(mall + "Right/Label_RefrashTips \"Goods come again at 6:00.\"");
			this.game.Do("click " + mall + "CommodityList/Gride/240901");
			this.game.Do("click " + mall + "Right/Quantity/UI_Increase");
			this.game.Screen(mall + "Right/UnitPrice/UI_UnitPriceFrame/Label_UnitPriceNum \"20\"");
			ClickAndWaitServer(this.game, mall + "Right/UI_BuyBtn", "<- 1512 ", "-> 1513 CmdShopGuildBuyRes {itemId=240901, count=2}");
			this.game.Screen(mall + "CommodityList/Gride/240901/Label_SoldOut \"Sold out\"");
			this.game.Do("click " + mall + "CommodityList/Gride/240901");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + mall + "Right/UI_BuyBtn");
			this.game.Screen("gmtipslabel(Clone) \"Choose something to buy.");
			Assert.DoesNotContain("<- 1512", this.game.Server.Output.Substring(from));
			this.game.Do("click " + mall + "Backgroud/BtnClose");

			// The technology teaches a guild skill for coin; its next level wants 1000 contribution: the tip, nothing sent.
			string science = Panels + "UINewAlliance_Science/ChildBG/Texture_Center02/";
			this.game.Do("click " + Houses + "UI_HouseBtn7");
			screen = this.game.Screen(science + "Level_Lab \"0/2\"");
			Assert.Contains(Panels + "UINewAlliance_Science/TechList/Grid/ui_alliancetechnologyitem(Clone)/Label_Name \"Guild Wisdom\"", screen);
			ClickAndWaitServer(this.game, science + "UI_Btn", "<- 6703 CmdGuildSkillLevelUpReq {skillId=1", "-> 6702 CmdGuildSkillUpdateNtf {skill={level=1, skillId=1}}", "-> 6704 CmdGuildSkillLevelUpRes");
			this.game.Screen("gmtipslabel(Clone) \"Guild skill learned.");
			screen = this.game.Screen(science + "Label_Price/Label \"1000\"");
			Assert.Contains(science + "Level_Lab \"1/2\"", screen);
			from = this.game.Server.Output.Length;
			this.game.Do("click " + science + "UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"Not enough guild contribution.");
			Assert.DoesNotContain("<- 6703", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UINewAlliance_Science/Backgroud/BtnClose");

			// The funds raise the main hall, and the guild's level with it.
			this.game.Do("click " + Houses + "UI_HouseBtn6");
			this.game.Do("click " + Upgrade + "1");
			this.game.Screen(Upgrade + "HouseInformationNode/Label_Have/Label_HaveNum \"300\"");
			ClickAndWaitServer(this.game, Upgrade + "HouseInformationNode/Btn_UpgradeHouse", "<- 3350 CmdGuildOperateReq {optType=13, targetId=0, intVal=1}", "-> 4902 CmdGuildBuildingDataUpdateNtf {build={type=1, level=2}}");
			screen = this.game.Screen(Upgrade + "1/Label_HouseLv/Label_HouseLvNum \"2/2\"");
			Assert.Contains(Upgrade + "HouseInformationNode/Label_Have/Label_HaveNum \"0\"", screen);
			this.game.Do("click " + Panels + "UINewAlliance_BuildUpdate/Backgroud/BtnClose");
			this.game.Do("click " + Info + "Backgroud/BtnClose");

			// The donations' bonus, taken from the guild's info page as coin.
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
			OpenGuild(this.game);
			screen = this.game.Screen(Info + "AllianceInfo/InfoNode/BasicNode/Label8/Label_Bonus \"60\"");
			Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label3/Label_AllianceLv \"Lv.2\"", screen);
			ClickAndWaitServer(this.game, Info + "AllianceInfo/BtnNode/UI_Btn_GetAbouns", "-> 5104 CmdGuildWelfareGetBonusRes {bonus=0}");
			this.game.Screen(Info + "AllianceInfo/InfoNode/BasicNode/Label8/Label_Bonus \"0\"");
			this.CloseGuild();

			// A new login (the program started again, the same account; this one waits at the role list meanwhile): the
			// guild info asks what the role bought, and the mall shows the potions sold out.
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			ClickAndWaitServer(this.game, Panels + "UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
			using (Game again = new Game(this.game))
			{
				again.ToServerList("jobs");
				again.Do("click " + Game.Servers + "UI_Right/RightGrid/1");
				again.Do("click UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
				again.Screen("UIRoot/PanelRoot/UIChooseCharactor/Charas/Chara1/Dark/Lab_Name \"Tester\"");
				again.Do("click UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame");
				again.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
				again.Do("wait 0.6");
				ClickAndWaitServer(again, Hud + "TopRight2Table/FunctionList/Btn_4_Alliance", "<- 1510 ", "-> 1511 CmdShopGuildRecordRes {item=[{id=240901, count=2}]}");
				again.Do("click " + Info + "PagingBtn_Right/3");
				again.Do("click " + Houses + "UI_HouseBtn3");
				again.Screen(mall + "CommodityList/Gride/240901/Label_SoldOut \"Sold out\"");
			}
			from = this.game.Server.Output.Length;
			this.game.Do("click UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame");
			// The HUD asks for the guild's territory and city war 1.5 s after the entry: in before the next test.
			this.game.Server.WaitFor(o =>
			{
				int entered = o.IndexOf("-> 609 CmdMapLoadOkRes", from, StringComparison.Ordinal);
				return entered >= 0 && o.IndexOf("<- 8703 ", entered, StringComparison.Ordinal) >= 0;
			});
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
		}
	
		[Fact]
		public void CaravanSetsOutAsksHelpDeliversItsGoodsAndArrivesOnceADay()
		{
			string caravan = Panels + "UINewAlliance_Caravan/";
			string goods = caravan + "OpenNode/List/Grid/ui_allencecaritem(Clone)/";
			this.Gm("additem 2001 2", "-> 303 CmdItemUpdateNtf");
			this.InGuild();
			int total = this.TotalContribution();
			this.game.Do("click " + Info + "PagingBtn_Right/3");
			this.game.Do("click " + Houses + "UI_HouseBtn9");
			this.game.Screen(caravan + "NoOpenNode/DataNode/Sprite_TimeBg/Label_Time \"The caravan may set out.\"");
			ClickAndWaitServer(this.game, caravan + "NoOpenNode/DataNode/BtnLoading", "<- 5503 CmdGuildCaravanAcceptReq", "-> 5504 CmdGuildCaravanAcceptRes {targets=[{tagId=1, totalProgress=2}], acceptFlag=True");
			string screen = this.game.Screen(goods + "Label_GoodsName \"Enhance Stone\"");
			Assert.Contains(caravan + "OpenNode/DataNode/Label_Contribution/Label_ContributionNum \"20\"", screen);
			// The guild is asked to help with the goods: one of the day's three asks.
			this.game.Do("click " + goods + "BtnNode/BtnSeekHelp");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Ask the guild for help with these goods?\"");
			ClickAndWaitServer(this.game, Panels + "UIPromptBox/UI_Btn_OK", "<- 5507 CmdGuildCaravanSeekHelpReq {tagId=1}", "-> 5508 CmdGuildCaravanSeekHelpRes {seekHelpCount=1}");
			screen = this.game.Screen(caravan + "OpenNode/DataNode/Label_SeekHelp/Label_SeekHelpNum \"1/3\"");
			Assert.Contains(goods + "BtnNode/Label_SeekHelp \"Help asked for\"", screen);
			ClickAndWaitServer(this.game, goods + "BtnNode/BtnPay", "<- 5505 CmdGuildCaravanCommitReq {tagId=1}", "-> 5502 CmdGuildCaravanTargetNtf {target={tagId=1, curProgress=2, totalProgress=2, isCommit=True", "-> 5506 CmdGuildCaravanCommitRes {bonus=1}");
			// At level 1 the goods give their expBase 20 in ten-thousandths of the level's exp standard 100, rounded up: 1.
			this.game.Screen("gmtipslabel(Clone) \"Contribution +1");
			this.game.Screen("gmtipslabel(Clone) \"Goods delivered.");
			ClickAndWaitServer(this.game, caravan + "OpenNode/DataNode/BtnGoTo", "<- 5513 CmdGuildCaravanFinishReq", "-> 5514 CmdGuildCaravanFinishRes {finishFlag=True");
			this.game.Screen("gmtipslabel(Clone) \"The caravan arrived: contribution +20");
			// It sets out again tomorrow: the time left until then, and no start button.
			screen = this.game.Screen(caravan + "NoOpenNode/DataNode/Sprite_TimeBg/Label_Time \"");
			Assert.DoesNotContain(caravan + "NoOpenNode/DataNode/BtnLoading", screen);
			this.game.Do("click " + caravan + "Backgroud/BtnClose");
			// The member list counts what the goods and the arrival gave.
			Assert.Equal(total + 21, this.TotalContribution(total + 21));
			this.CloseGuild();
		}

		// The member page's total contribution of the role (its row found by its name), once it shows the number expected if
		// one is given; back on the info page after.
		int TotalContribution(int expected = -1)
		{
			this.game.Do("click " + Info + "PagingBtn_Right/2");
			string screen = this.game.Screen(Member + "MemberList/ListDetails/Grid/");
			string row = System.Text.RegularExpressions.Regex.Match(screen, System.Text.RegularExpressions.Regex.Escape(Member + "MemberList/ListDetails/Grid/") + "[0-9]+/Item/(?=Label_Name \"Tester\")").Value;
			Assert.NotEqual("", row);
			screen = this.game.Screen(row + "Label_Contribution_Total \"" + (expected >= 0 ? expected + "\"" : ""));
			int total = int.Parse(System.Text.RegularExpressions.Regex.Match(screen, System.Text.RegularExpressions.Regex.Escape(row + "Label_Contribution_Total \"") + "([0-9]+)").Groups[1].Value);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName");
			return total;
		}

		// The next-day time picker (its time shown under the labels' node): its hours scrolled up, the hour it stops at shown
		// with the minutes; the picker closed. Answers the time shown ("hour:minute").
		string PickNextDayTime(string picker, string labels)
		{
			string next = labels + "Label_NextDayTime/Label_TimeNum \"";
			string before = Regex.Match(this.game.Screen(next), Regex.Escape(next) + "([0-9:]+)").Groups[1].Value, time = before;
			this.game.Do("click " + labels + "Label_NextDayTime/Frame/Sprite");
			this.game.Screen(picker + "lHour/Grid/3 \"3\"");
			this.game.Do("swipe " + picker + "lHour/Grid/3 0 80");
			for (DateTime end = DateTime.UtcNow.AddSeconds(20); time == before && DateTime.UtcNow < end; )
			{
				time = Regex.Match(this.game.Screen(next), Regex.Escape(next) + "([0-9:]+)").Groups[1].Value;
			}
			// The label follows the cells that pass the middle while the list springs; closing the picker fixes it.
			this.game.Do("click " + picker + "BG");
			time = Regex.Match(this.game.Screen(next), Regex.Escape(next) + "([0-9:]+)").Groups[1].Value;
			Assert.True(int.Parse(time.Split(':')[0]) > 12, "the hours scrolled up stop at " + time);
			return time;
		}

		[Fact]
		public void GuardHomeOpensFromTheGuildsActivityPageAndRunsItsTime()
		{
			// At level 40 (its LevelInfo row): the role's exp is the level's standard 40000 x 0.5 x 0.3, and no exception.
			this.game.Gm("level 40", "-> 517 CmdAttrLevelExpNtf {level=40,");
			int shown = this.game.Player.Output.Length;
			this.InGuild();
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_2/M_2/Label \"Guard Home\"");
			ClickAndWaitServer(this.game, Activity + "PageList/Gride/M_2/M_2", "-> 5402 CmdGuildGuardHomeDataRes");
			string home = Activity + "AllianceGuardHome/TaskData/";
			string screen = this.game.Screen(home + "DataNode/Label_Stage \"Star 1\"");
			Assert.Contains(home + "DataNode/Label_Reward/Label_RoleExp/Label_RoleExpNum \"6000\"", screen);
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			Assert.Contains(home + "DataNode/Label_TaskDescribe \"Kill Forest Wolf: 0/20\"", screen);
			Assert.Contains(home + "DataNode/Label_Stage/Label_Bankroll/Label_BankrollNum \"500\"", screen);
			Assert.Contains(home + "DataNode/Label_StartTime/Label_TimeNum \"20:30\"", screen);
			Assert.DoesNotContain(home + "DataNode/Label_SurplusTime", screen);

			// The next day's time, sent and shown.
			string time = this.PickNextDayTime(Activity + "AllianceGuardHome/NextDayTimeSetting/", home + "DataNode/");
			uint seconds = uint.Parse(time.Split(':')[0]) * 3600 + uint.Parse(time.Split(':')[1]) * 60;
			ClickAndWaitServer(this.game, home + "DataNode/Label_NextDayTime/Btn", "<- 5407 CmdGuildGuardHomeSetDefiniteTimeReq {definiteTime=" + seconds + "}",
				"-> 5408 CmdGuildGuardHomeDefiniteTimeNtf {definiteTime=" + seconds + ", curDefiniteTime=73800}");
			this.game.Screen("gmtipslabel(Clone) \"The new time holds from tomorrow on.");
			this.game.Screen(home + "DataNode/Label_NextDayTime/Label_TimeNum \"" + time + "\"");

			ClickAndWaitServer(this.game, home + "BtnNode/BtnOpen", "<- 5403 CmdGuildGuardHomeStartReq", "-> 5404 CmdGuildGuardHomeStartRes");
			screen = this.game.Screen(home + "DataNode/Label_SurplusTime/Label_TimeNum \"00:29:");
			// Go flies the role to the wolves' map, where it fights on its own: its kills are the star's.
			int from = this.game.Server.Output.Length;
			ClickAndWaitServer(this.game, home + "BtnNode/BtnGoTo", "<- 632 CmdMapRoleTransportReq {mapId=102, ", "transType=4}", "-> 609 CmdMapLoadOkRes");
			this.game.Server.WaitFor(o => Regex.IsMatch(o.Substring(from), "-> 5402 CmdGuildGuardHomeDataRes .*curProcess=[1-9]"));
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/Skill/UI_HangUpMark");
			// While it runs, the HUD's event notice lists it by its name.
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/UI_EventNotice/UI_EventNoticeFrame");
			this.game.Screen(Panels + "UI_MessagePackage/ScrollView/Grid/messagepackage_event(Clone)/Label_EventName \"Guard Home\"");
			this.game.Do("click " + Panels + "UI_MessagePackage/UI_PopupBG/UI_BtnClosed");
			// Back to a new role's level, below the territory war's 30.
			this.game.Gm("level 1", "-> 517 CmdAttrLevelExpNtf {level=1,");
		}
	
		[Fact]
		public void DragonCrusadeOpensOnTheStandInsLineAndTheLeaderNamesTheTarget()
		{
			this.InGuild();
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("guildboss");
			this.game.Server.WaitFor(o => o.IndexOf("[console] dragon crusade open", from, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_3/M_3/Label \"Dragon Crusade\"");
			ClickAndWaitServer(this.game, Activity + "PageList/Gride/M_3/M_3", "-> 5802 CmdGuildBossDataRes {actId=1, bossList=[2], opened=True");
			string row = Activity + "AllianceDaGuai/List/Gride/ui_allencedragonitem(Clone)/";
			string screen = this.game.Screen(row + "Open/Label_Name \"Frost Wyrm\"");
			Assert.Contains(row + "Open/Label_Name \"Ember Drake\"", screen);
			Assert.Contains(row + "Open/Label_SurplusHp/Label_SurplusHpNum \"100%\"", screen);

			// Going to the bosses needs level 160: the tip, nothing sent.
			from = this.game.Server.Output.Length;
			this.game.Do("click " + row + "Btn_Go");
			this.game.Screen("gmtipslabel(Clone) \"Lv. 160");
			Assert.DoesNotContain("<- ", this.game.Server.Output.Substring(from).Replace("<- 113 ", "").Replace("<- 5801 ", ""));

			ClickAndWaitServer(this.game, row + "ClickBtn", "<- 5803 CmdGuildBossSetTargetBossReq {actId=1, targetInfoId=50101}", "-> 5804 CmdGuildBossSetTargetBossRes {actId=1, targetInfoId=50101}");
			this.CloseGuild();

			// At level 160 the first boss's Go closes the guild's windows and walks the role to it on Dragon Ridge (map 150),
			// where the crusade's bosses stand (ResourceRefreshInfo 50101: 72, 76).
			this.game.Gm("level 160", "-> 517 CmdAttrLevelExpNtf {level=160,");
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			ClickAndWaitServer(this.game, Activity + "PageList/Gride/M_3/M_3", "-> 5802 CmdGuildBossDataRes {actId=1");
			this.game.Screen(row + "Open/Label_Name \"Ember Drake\"");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + row + "Btn_Go");
			string screen2 = this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Dragon Ridge\"");
			Assert.DoesNotContain(Activity, screen2);
			this.game.Screen("PoolManagerMonsterGameObj/MonsterGameObjPool/50101 [button]");
			this.game.Server.WaitFor(o =>
			{
				MatchCollection moves = Regex.Matches(o.Substring(from), "<- 605 CmdMapRoleMoveReq \\{clientdstPosX=([0-9.]+), clientdstPosY=([0-9.]+)\\}");
				if (moves.Count == 0)
				{
					return false;
				}
				Match last = moves[moves.Count - 1];
				double x = double.Parse(last.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), y = double.Parse(last.Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture);
				return Math.Abs(x - 72) < 3 && Math.Abs(y - 76) < 3;
			});

			// Back to town by the world map, at a new role's level; the guild's info page again.
			this.game.Do("click " + Hud + "UI_MapBG/Lab_MapName");
			ClickAndWaitServer(this.game, Panels + "UIMap/WorldMap/Area/Area_01", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
			this.game.Gm("level 1", "-> 517 CmdAttrLevelExpNtf {level=1,");
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.CloseGuild();
		}

		[Fact]
		public void MonsterInvasionOpensOnItsHudCountsItsWavesAndEndsWithTheGuildInstancesResult()
		{
			this.InGuild();
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_4/M_4/Label \"Monster Invasion\"");
			this.game.Do("click " + Activity + "PageList/Gride/M_4/M_4");
			string inva = Activity + "AllianceInva/";
			string row = inva + "EventPar/Gride/ui_allenceinstanceitem(Clone)/";
			string screen = this.game.Screen(row + "Label_DegreeDifficulty \"2\"");
			Assert.Contains(row + "Label_Condition \"Guild level 2 and difficulty 1 are needed.\"", screen);

			// The next day's difficulty 2 is not open to the guild yet: the tip, nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + inva + "CommonInfo/Label_Difficult/Frame/Sprite");
			this.game.Do("click " + inva + "CommonInfo/Label_Difficult/DifficultSetting/2");
			this.game.Screen("gmtipslabel(Clone) \"Guild level 2 and difficulty 1 are needed.");
			Assert.DoesNotContain("<- 3350 ", this.game.Server.Output.Substring(from));
			this.game.Do("click " + inva + "CommonInfo/Label_Difficult/DifficultSetting/BG");
			// The next day's time, sent with the difficulty.
			string time = this.PickNextDayTime(inva + "CommonInfo/NextDayTimeSetting/", inva + "CommonInfo/");
			uint seconds = uint.Parse(time.Split(':')[0]) * 3600 + uint.Parse(time.Split(':')[1]) * 60;
			ClickAndWaitServer(this.game, inva + "CommonInfo/Label_NextDayTime/Btn", "<- 3716 CmdGuildInstanceSetDefiniteTimeReq {actId=1, definiteTime=" + seconds + ", definiteMode=1}",
				"-> 3702 CmdGuildInstanceDataUpdateNtf {instance={activityId=1, ");
			this.game.Screen(inva + "CommonInfo/Label_NextDayTime/Label_TimeNum \"" + time + "\"");

			// The leader opens difficulty 1 and goes in: the invasion's HUD counts its waves.
			this.game.Do("click " + row + "UI_Btn_Open");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Open the Monster Invasion at difficulty 1 now?\"");
			ClickAndWaitServer(this.game, Panels + "UIPromptBox/UI_Btn_OK", "<- 3350 CmdGuildOperateReq {optType=12, targetId=0, intVal=1", "-> 3702 CmdGuildInstanceDataUpdateNtf {instance={activityId=1");
			this.game.Screen(inva + "EventDetialNode/EventContent/Label_Participants/Label_ParticipantsNum \"0/30\"");
			ClickAndWaitServer(this.game, inva + "EventDetialNode/EventContent/Btn_ImmediatelyGo", "<- 3703 CmdGuildInstanceEnterReq {actId=1}", "-> 601 CmdMapRoleEnterNtf {mapId=230", "-> 3704 CmdGuildInstanceEnterNtf {insInfoId=1");
			string hud = "GameUI/uialliencemonsterinvinstance(Clone)/Trans/Grid/";
			this.game.Screen(hud + "1/Value \"0 / 3\"");
			from = this.game.Server.Output.Length;
			this.game.Server.Send("invasion wave");
			this.game.Server.WaitFor(o => o.IndexOf("[console] invasion wave 1", from, StringComparison.Ordinal) >= 0);
			screen = this.game.Screen(hud + "1/Value \"1 / 3\"");
			Assert.Contains(hud + "2/Value \"10 / 30\"", screen);
			Assert.Contains(hud + "4/Value \"200\"", screen);

			// The invasion ends with one wave of three held: the guild instance's result, its prizes and its ranking.
			this.game.Server.Send("invasion end");
			screen = this.game.Screen(Panels + "UIAllianceInstanceResult/Lab_Defense/Label \"Waves held: 1\"");
			Assert.Contains("UIAllianceInstanceResult/RewardItem/6/Label \"30\"", screen);
			ClickAndWaitServer(this.game, Panels + "UIAllianceInstanceResult/Btn_Check", "<- 3708 CmdGuildInstanceRankReq {actId=1}", "-> 3709 CmdGuildInstanceRankRes");
			this.game.Screen("UIAllianceInstanceResult/UI_Ranking/UI_Ranking/Grid/ui_alliencerank(Clone)/Label_Score \"100\"");
			this.game.Do("click " + Panels + "UIAllianceInstanceResult/Btn_OK");
			ClickAndWaitServer(this.game, Hud + "ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");

			// Back in the guild (on the page it was left at, the activities'), its info page again; the invasion is done today.
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Do("click " + Activity + "PageList/Gride/M_4/M_4");
			this.game.Screen(row + "Label3 \"Done today\"");
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Knights\"");
			this.CloseGuild();
		}

		[Fact]
		public void DragonHegemonyOpensOnTheStandInsLineAndEndsWithTheRolesRanksAndRewards()
		{
			this.InGuild();
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("dragonfight");
			this.game.Server.WaitFor(o => o.IndexOf("[console] dragon hegemony open", from, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_8/M_8/Label \"Dragon Hegemony\"");
			this.game.Do("click " + Activity + "PageList/Gride/M_8/M_8");
			string hegemony = Activity + "AllianceDragonHegemony/";
			this.game.Do("click " + hegemony + "RewardBtn");
			this.game.Screen(hegemony + "Panel_Reward/RewardList/Item1/Grid/RankItem(Clone)/List/Rank/Label_Rank \"Rank 1\"");
			this.game.Do("click " + hegemony + "Panel_Reward/MainBG/ClosedBtn");
			ClickAndWaitServer(this.game, hegemony + "Go_Btn", "<- 9002 CmdDragonFightInsEnterInsReq {infoId=1}", "-> 601 CmdMapRoleEnterNtf {mapId=232", "-> 9003 ", "<- 9005 ");

			// The role's damage, as the HUD asks for it every 5 s, then the end: the role's ranks and its rewards.
			this.game.Server.Send("dragonfight hit Tester 5000");
			string hud = "GameUI/dragonhegemonyinstance(Clone)/";
			string screen = this.game.Screen(hud + "PereonalInformation/Node/Grid/1/Value \"50\"");
			Assert.Contains(hud + "PereonalInformation/Node/Grid/3/Value \"100.00%\"", screen);
			this.game.Server.Send("dragonfight end");
			screen = this.game.Screen(hud + "Account/Label_WinAlliance/Label \"Knights\"");
			Assert.Contains(hud + "Account/Label_MyRank/Label \"1\"", screen);
			Assert.Contains(hud + "Account/RewardItem/1001/Label \"2\"", screen);
			this.game.Do("click " + Panels + hud + "Account/UI_Btn_Get");
			ClickAndWaitServer(this.game, Hud + "ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.CloseGuild();
		}

		[Fact]
		public void CitySiegeOpensOnTheStandInsLineAndEndsWithTheRolesPointsAndTheWinningGuild()
		{
			this.InGuild();
			string loland = Activity + "AllianceLoland/";
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_7/M_7/Label \"City Siege\"");
			this.game.Do("click " + Activity + "PageList/Gride/M_7/M_7");

			// Before the siege opens: the day it opens; the way in refuses with its tip and sends nothing.
			this.game.Screen(loland + "EventInfo/InfoBG02/Label_Time \"Opens ");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + loland + "EventInfo/Go_Btn");
			this.game.Screen("gmtipslabel(Clone) \"The city siege is not open now.");
			Assert.DoesNotContain("<- 6803 ", this.game.Server.Output.Substring(from));
			// Its rewards by rank (LuoLanRewardInfo, the server level 0 in their band).
			this.game.Do("click " + loland + "EventInfo/RewardBtn");
			string rewards = this.game.Screen(loland + "Panel_Reward/Item1/Grid/1/List/Rank/Label_Name1 \"Rank 1\"");
			Assert.Contains(loland + "Panel_Reward/Item1/Grid/1/List/Reward/0/Label_count \"2000\"", rewards);
			Assert.Contains(loland + "Panel_Reward/Item1/Grid/2/List/Rank/Label_Name1 \"Rank 2-10\"", rewards);
			this.game.Do("click " + loland + "Panel_Reward/MainBG/ClosedBtn");
			this.CloseGuild();

			from = this.game.Server.Output.Length;
			this.game.Server.Send("siege");
			this.game.Server.WaitFor(o => o.IndexOf("[console] city siege open", from, StringComparison.Ordinal) >= 0);
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_7/M_7/Label \"City Siege\"");
			this.game.Do("click " + Activity + "PageList/Gride/M_7/M_7");
			this.game.Screen(loland + "EventInfo/InfoBG02/Label_Time \"Open now\"");
			// The guilds in it, the role's own marked.
			this.game.Do("click " + loland + "EventInfo/AddBtn");
			this.game.Screen(loland + "FightAim/Label_Alliance/Label_Alliance0");
			this.game.Screen(": Knights (your guild), battle 1\"");
			this.game.Do("click " + loland + "FightAim/BG/BtnClose");
			ClickAndWaitServer(this.game, loland + "EventInfo/Go_Btn", "<- 6803 CmdLuoLanInstanceEnterReq", "-> 601 CmdMapRoleEnterNtf {mapId=344", "-> 6804 CmdLuoLanInstanceEnterNtf");

			// The statues unheld; the HUD's instance button opens the situation; a statue taken shows its guild there and on the map.
			string hud = "GameUI/uilolandcityinstance(Clone)/";
			string screen = this.game.Screen(hud + "Belong/Node/Statue1/Tips \"Unheld\"");
			Assert.Contains(hud + "Belong/Node/Crown/Tips \"Unheld\"", screen);
			this.game.Do("click " + Hud + "BtnInstance/CheckBtn");
			this.game.Screen(hud + "Situation/Node/Btn_Closed");
			this.game.Server.Send("siege statue Tester 1");
			screen = this.game.Screen(hud + "Belong/Node/Statue1/Name \"Knights\"");
			Assert.Contains(hud + "Belong/Node/Statue2/Tips \"Unheld\"", screen);
			this.game.Screen(hud + "Situation/Node/BG_Map/map/mapCenter/UI_Statue/Point_Statue1/Label \"Held\"");
			this.game.Do("click " + Panels + hud + "Situation/Node/Btn_Closed");
			ClickAndWaitServer(this.game, Hud + "Map", "<- 6815 CmdLuoLanInstanceMiniInfoReq");
			screen = this.game.Screen("UILolandCityMap/Interface_Left/Texture_Map/UI_Statue/Point_Statue1/Label \"Held\"");
			Assert.DoesNotContain("UI_Statue/Point_Statue2", screen);
			Assert.DoesNotContain("UI_Statue/Point_Crown", screen);
			this.game.Do("click " + Panels + "UILolandCityMap/Backgroud/BtnClose");

			// Killed in the siege: the death panel's one way back (the siege's own, BigMapInfo reliveType 5), named, locked for its
			// first seconds, then clicked: the role stands again on the field with its HP full and walks.
			int shown = this.game.Player.Output.Length;
			this.game.Server.Send("strike 100000");
			screen = this.game.Screen(Panels + "UIDeathTips/Grid/UI_Ink_CountDown/Label \"Reviving on the field in ");
			Assert.DoesNotContain("UIDeathTips/Grid/UI_Btn_Revival", screen);
			this.game.Screen(Panels + "UIDeathTips/Grid/UI_Btn_Exit/Label \"Revive on the Field\"");
			ClickAndWaitServer(this.game, Panels + "UIDeathTips/Grid/UI_Btn_Exit", "<- 901 CmdReliveReq {reliveType=5}", "-> 902 CmdReliveRes");
			Assert.DoesNotContain("UIDeathTips", this.game.Screen("GameUI/lefttop/UIHeadShow/HeadShowDeco01/Lab_HPNum \"1000/1000\""));
			this.game.Walk();
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Loland City\"");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			Assert.DoesNotContain("Not fount key", this.game.Player.Output.Substring(shown));

			// A kill on the HUD, then the end: the winning guild, the role's points and rank.
			this.game.Screen(hud + "PereonalInformation/Node/Label_Score/Label_ScoreNum \"0\"");
			this.game.Server.Send("siege kill Tester");
			screen = this.game.Screen(hud + "PereonalInformation/Node/Label_Score/Label_ScoreNum \"10\"");
			Assert.Contains(hud + "PereonalInformation/Node/Label_Fraction/Label_FractionNum \"1\"", screen);
			this.game.Server.Send("siege end");
			screen = this.game.Screen(hud + "Account/Label_WinAlliance/Label \"Knights\"");
			Assert.Contains(hud + "Account/Label_MyScore/Label \"10\"", screen);
			Assert.Contains(hud + "Account/Label_MyRank/Label \"1\"", screen);
			this.game.Do("click " + Panels + hud + "Account/UI_Btn_Get");
			ClickAndWaitServer(this.game, Hud + "ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.CloseGuild();
		}

		[Fact]
		public void TerritoryWarIsDeclaredOnItsDayAndItsBattleEndsWithTheTerritorysNewHolder()
		{
			this.InGuild();
			string territory = Activity + "AllianceTerritory/";
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Screen(Activity + "PageList/Gride/M_6/M_6/Label \"Territory War\"");
			this.game.Do("click " + Activity + "PageList/Gride/M_6/M_6");
			this.game.Screen(territory + "EventInfo/InfoBG02/Label_Time \"Opens on weekday ");
			// The rewards: what each territory gives its guild (GuildManorTypeInfo), what a role's score gives it (GuildManorPrizeInfo).
			this.game.Do("click " + territory + "EventInfo/RewardBtn");
			string rewards = this.game.Screen(territory + "Panel_Reward/Item1/Grid/1/List/Rank/Label_Name \"Green Vale\"");
			Assert.Contains(territory + "Panel_Reward/Item1/Grid/1/List/Reward/1/Label_count \"5000\"", rewards);
			Assert.Contains(territory + "Panel_Reward/Item1/Grid/2/List/Rank/Label_Name \"Stone Keep\"", rewards);
			this.game.Do("click " + territory + "Panel_Reward/PagingBtn_Top/2");
			rewards = this.game.Screen(territory + "Panel_Reward/Item2/Grid/2/List/Rank/Label_Score \"Score 10\"");
			Assert.Contains(territory + "Panel_Reward/Item2/Grid/2/List/Reward/2/Label_count \"2\"", rewards);
			Assert.Contains(territory + "Panel_Reward/Item2/Grid/1/List/Rank/Label_Score \"Score 2\"", rewards);
			this.game.Do("click " + territory + "Panel_Reward/MainBG/ClosedBtn");
			this.CloseGuild();

			// The war's day opens: the leader picks a territory, its holder and declarers; declaring needs level 30 first.
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("manor");
			this.game.Server.WaitFor(o => o.IndexOf("[console] territory war open", from, StringComparison.Ordinal) >= 0);
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Do("click " + Activity + "PageList/Gride/M_6/M_6");
			this.game.Screen(territory + "TerritoryGroup/1/Label \"Unheld\"");
			ClickAndWaitServer(this.game, territory + "TerritoryGroup/1", "<- 7116 CmdGuildManorDetailInfoReq {infoId=1}", "-> 7117 CmdGuildManorDetailInfoRes");
			string screen = this.game.Screen(territory + "FightAim/Label01 \"Territory: Green Vale\"");
			Assert.Contains(territory + "FightAim/Label02 \"Kind: Middle\"", screen);
			from = this.game.Server.Output.Length;
			this.game.Do("click " + territory + "FightAim/Btn");
			this.game.Screen("gmtipslabel(Clone) \"Lv. 30 is needed to declare war.");
			Assert.DoesNotContain("<- 7103 ", this.game.Server.Output.Substring(from));
			this.CloseGuild();
			this.game.Gm("level 30", "-> 517 CmdAttrLevelExpNtf {level=30");
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/4");
			this.game.Do("click " + Activity + "PageList/Gride/M_6/M_6");
			ClickAndWaitServer(this.game, territory + "TerritoryGroup/1", "-> 7117 CmdGuildManorDetailInfoRes");
			this.game.Screen(territory + "FightAim/Label01 \"Territory: Green Vale\"");
			ClickAndWaitServer(this.game, territory + "FightAim/Btn", "<- 7103 CmdGuildManorDeclareWarReq {infoId=1}", "-> 7104 CmdGuildManorDeclareWarRes");
			this.game.Screen(territory + "EventInfo/Info_TerritoryAim/Label/Label01 \"Green Vale\"");

			// Its battle starts: the member goes in, its map shows the key monster, a kill strikes it, the end gives the territory.
			from = this.game.Server.Output.Length;
			this.game.Server.Send("manor battle");
			this.game.Server.WaitFor(o => o.IndexOf("[console] territory war battle", from, StringComparison.Ordinal) >= 0);
			ClickAndWaitServer(this.game, territory + "EventInfo/Go_Btn", "<- 7105 CmdGuildManorJoinWarReq", "-> 601 CmdMapRoleEnterNtf {mapId=234", "-> 7106 CmdGuildManorInstanceEnterNtf {infoId=1");
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Territory Field\"");
			ClickAndWaitServer(this.game, Hud + "Map", "<- 7111 CmdGuildManorBattleRealTimeReq", "-> 7112 CmdGuildManorBattleRealTimeRes");
			string map = Panels + "UIAllianceTerritoryMap/Interface_Right/TerritorInfo/Right_Message/Tower01/";
			screen = this.game.Screen(map + "Label02 \"Territory Banner\"");
			Assert.Contains(map + "Label01 \"100%\"", screen);
			this.game.Server.Send("manor kill Tester");
			this.game.Screen(map + "Label01 \"75%\"");
			// The HUD's battle report (under the map, which hides the HUD): the guild ahead, the role's score, the reward tier it
			// reached and the next; then the map again.
			this.game.Do("click " + Panels + "UIAllianceTerritoryMap/Backgroud/BtnClose");
			string report = "GameUI/uiallianceterritoryreport(Clone)/";
			this.game.Screen(report + "Btn_OK [button]");
			ClickAndWaitServer(this.game, Panels + report + "Btn_OK", "<- 7108 CmdGuildManorBattleInfoReq", "-> 7109 CmdGuildManorBattleInfoRes {infoId=1, ", "myKillCount=1, myScore=2}");
			screen = this.game.Screen(report + "ReportObj/Alliance/lab02/lab02 \"Knights\"");
			Assert.Contains(report + "ReportObj/Alliance/lab01/lab01 \"Green Vale\"", screen);
			Assert.Contains(report + "ReportObj/PersonalScore/lab03/Label \"2\"", screen);
			Assert.Contains(report + "ReportObj/PersonalScore/lab01 \"Score 2\"", screen);
			Assert.Contains(report + "ReportObj/PersonalScore/lab02 \"Score 10\"", screen);
			Assert.Contains(report + "ReportObj/PersonalScore/UI_ItemBG2/1/Label \"500\"", screen);
			this.game.Do("click " + Panels + report + "ReportObj/CloseSprite");
			ClickAndWaitServer(this.game, Hud + "Map", "<- 7111 CmdGuildManorBattleRealTimeReq", "-> 7112 CmdGuildManorBattleRealTimeRes");
			this.game.Screen(map + "Label01 \"75%\"");
			// The end with the map open: the result over it stays past the map's next asks (unanswered, the war is over, the
			// link stays up) until its OK; the map is left as the war ended; the role leaves once.
			from = this.game.Server.Output.Length;
			this.game.Server.Send("manor end");
			string result = Panels + "UIAllianceTerritoryResult/";
			screen = this.game.Screen(result + "Label_Result \"Knights won the territory.\"");
			Assert.Contains(result + "Label_Reward/Label_IndividualScore/Label_Score \"2\"", screen);
			this.game.Server.WaitFor(o => Regex.Matches(o.Substring(o.IndexOf("-> 7107 ", from, StringComparison.Ordinal)), "<- 7111 ").Count >= 3);
			screen = this.game.Screen(result + "Btn_OK [button] \"OK\"");
			Assert.Contains(map + "Label01 \"75%\"", screen);
			this.game.Do("click " + result + "Btn_OK");
			screen = this.game.Screen(map + "Label01 \"75%\"");
			Assert.DoesNotContain(result, screen);
			this.game.Do("click " + Panels + "UIAllianceTerritoryMap/Backgroud/BtnClose");
			ClickAndWaitServer(this.game, Hud + "ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			string after = this.game.Server.Output.Substring(from);
			Assert.DoesNotContain("Exception", after);
			Assert.DoesNotContain("CmdRoleReconnectReq", after);
			Assert.Single(Regex.Matches(after, "<- 1004 "));
			OpenGuild(this.game);
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.CloseGuild();
		}
	}
}
