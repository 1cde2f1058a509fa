using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("GuildDevelopment")]
	public class GuildDevelopmentCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The guild's workshops and welfare, by a new role that founds its own guild: its coin and contribution start
	// from nothing, so what a make costs and leaves is known.
	[Collection("GuildDevelopment")]
	public class GuildDevelopmentTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_4_Alliance";
		const string Panels = "UIRoot/PanelRoot/";
		const string Info = Panels + "UINewAlliance_Info/";
		const string Houses = Panels + "UINewAlliance_Build/AllianceHouse/Sprite_HouseBG/";

		readonly Game game;

		public GuildDevelopmentTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// The HUD's guild button (no second click of a HUD function within 0.5 s), to the guild's info page.
		void OpenGuild(string page)
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud);
			this.game.Screen(page);
		}

		[Fact]
		public void WorkshopsMakeForCoinAndContributionAndTheWelfareCountsTheDaysOfflineExp()
		{
			string list = Panels + "UIAlliance/UIAllianceSub/";
			string weapons = Panels + "UINewAlliance_WeaponStore/";
			string make = weapons + "WeaponsContent/";
			this.game.Gm("money coin 100", "<- 201 CmdGmReq {cmd=\"money\", param=\"coin 100\"}");
			this.game.Gm("money cyanite 50", "<- 201 CmdGmReq {cmd=\"money\", param=\"cyanite 50\"}");
			this.OpenGuild(list + "PagingBtn_Right/2");
			this.game.Do("click " + list + "PagingBtn_Right/2");
			this.game.Screen(list + "CreateAlliance/UI_Btn");
			this.game.Do("type " + list + "CreateAlliance/AllianceName/Label_Name Smiths");
			this.game.ClickAndWaitServer(list + "CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
			string screen = this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Smiths\"");
			// The funds' cap (100000) in ten thousands, with its unit.
			Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label7/Label_Capital \"0/100k\"", screen);
			this.game.Do("click " + Info + "PagingBtn_Right/3");
			this.game.Screen(Houses + "UI_HouseBtn2");
			this.game.Do("click " + Houses + "UI_HouseBtn2");
			this.game.Screen(Panels + "UINewAlliance_Donate/DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal/Label8/Label_CrystalNum \"50\"");
			this.game.ClickAndWaitServer(Panels + "UINewAlliance_Donate/DonateNode/DonateCrystalNode/UI_Btn_DonateCrystal", "-> 3310 CmdGuildContributeSucRes");
			// No diamonds: the recharge prompt, nothing donated.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Panels + "UINewAlliance_Donate/DonateNode/DonateDiamondNode/UI_Btn_DonateDiamond");
			this.game.Screen(Panels + "UIPromptBox/UI_Btn_OK/Label \"OK\"");
			Assert.DoesNotContain("<- 3309", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");
			this.game.Do("click " + Panels + "UINewAlliance_Donate/Backgroud/BtnClose");

			// The weapon workshop: a make for the role's class and stage costs 50 coin and 20 of the donation's 50 contribution;
			// the first gives the first sword and half the blessing, the second (the blessing full) the last sword.
			this.game.Do("click " + Houses + "UI_HouseBtn4");
			screen = this.game.Screen(weapons + "WeaponsList/Gride/1/Label_WeaponsName \"Guild Sword\"");
			Assert.Contains(weapons + "WeaponsList/Gride/1/Label_State \"Swordman, Lv. 1-149\"", screen);
			Assert.Contains(make + "4/Label_ForgingNum \"Rare\"", screen);
			Assert.Contains(make + "ConsumeNode2/Label_ConsumeNum2 \"50/20\"", screen);
			this.game.ClickAndWaitServer(make + "UI_Btn_Make", "<- 4903 CmdGuildBuildingEquipMakeReq {id=1}", "infoId=55101, count=1", "-> 4904 CmdGuildBuildingEquipMakeRes {infoId=1, blessValue=1}");
			screen = this.game.Screen(make + "Line/Label_LineNum \"50%\"");
			Assert.Contains(make + "ConsumeNode1/Label_ConsumeNum1 \"50/50\"", screen);
			Assert.Contains(weapons + "NewItemGet/Icon", screen);
			this.game.Do("wait 0.6");
			this.game.ClickAndWaitServer(make + "UI_Btn_Make", "infoId=55104, count=1", "-> 4904 CmdGuildBuildingEquipMakeRes {infoId=1, blessValue=0}");
			this.game.Screen(make + "ConsumeNode2/Label_ConsumeNum2 \"10/20\"");
			this.game.Do("wait 0.6");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + make + "UI_Btn_Make");
			this.game.Screen("gmtipslabel(Clone) \"Not enough coin or guild contribution to make it.");
			Assert.DoesNotContain("<- 4903", this.game.Server.Output.Substring(from));
			this.game.Do("click " + make + "StateSelect/State");
			this.game.Do("click " + make + "StateSelect/State/UI_BG/4");
			this.game.Screen(make + "StateSelect/State/Label \"Lv. 150-199\"");
			// Closed, the workshop gives the guild's buildings back.
			this.game.Do("click " + weapons + "Backgroud/BtnClose");
			this.game.Screen(Houses + "UI_HouseBtn5");

			// The armour and rune workshops list their makes.
			this.game.Do("click " + Houses + "UI_HouseBtn5");
			this.game.Screen(Panels + "UINewAlliance_ArmorStore/WeaponsList/Gride/2/Label_WeaponsName \"Guild Mail\"");
			this.game.Do("click " + Panels + "UINewAlliance_ArmorStore/Backgroud/BtnClose");
			this.game.Do("click " + Houses + "UI_HouseBtn8");
			screen = this.game.Screen(Panels + "UINewAlliance_RuneStore/WeaponsList/Gride/3/Label_WeaponsName \"Rune of Vigour\"");
			Assert.Contains(Panels + "UINewAlliance_RuneStore/WeaponsList/Gride/3/Label_State \"Basic rune\"", screen);
			this.game.Do("click " + Panels + "UINewAlliance_RuneStore/Backgroud/BtnClose");

			// The welfare's offline exp on the guild's info page, once a day: taken, it stays taken when the guild is opened again.
			this.game.Do("click " + Info + "PagingBtn_Right/1");
			this.game.Screen(Info + "AllianceInfo/BtnNode/UI_Btn_GetReward");
			this.game.ClickAndWaitServer(Info + "AllianceInfo/BtnNode/UI_Btn_GetReward", "-> 5108 CmdGuildWelfareGetOffExpTimRes {offExpGainCount=1");
			this.game.Screen("gmtipslabel(Clone) \"You took a time of the guild's offline experience.");
			this.game.Do("click " + Info + "Backgroud/BtnClose");
			this.game.Do("wait 5");
			from = this.game.Server.Output.Length;
			this.OpenGuild(Info + "AllianceInfo/BtnNode/UI_Btn_GetReward");
			this.game.Server.WaitFor(o => o.IndexOf("-> 5102 CmdGuildWelfareDataRes", from, StringComparison.Ordinal) >= 0);
			Assert.Contains("offExpGainCount=1, lastOffExpTimeGainTime=1", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Info + "AllianceInfo/BtnNode/UI_Btn_GetReward");
			this.game.Do("wait 1");
			this.game.Screen(Info + "AllianceInfo/BtnNode/UI_Btn_GetReward");
			Assert.DoesNotContain("<- 5107", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Info + "Backgroud/BtnClose");
		}
	}
}
