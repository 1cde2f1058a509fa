using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Growth")]
	public class GrowthCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The role's growth jobs (level, character panel and its tabs, talents, get stronger), each from the HUD of the
	// role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("Growth")]
	public class GrowthTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/";
		const string Chat = "UIRoot/PanelRoot/UI_Chat/povit/";
		const string Info = "UIRoot/PanelRoot/UIPlayerInfo/";
		const string Setups = "UIRoot/PanelRoot/UIBattleConfigure/";

		readonly Game game;

		public GrowthTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Types the GM command into the chat, sends it and waits until the stand-in has printed the line.
		void Gm(string command, string line)
		{
			this.game.Do("click " + Hud + "lbottom/UIChatBtn");
			this.game.Screen(Chat + "MsgPanel/Input/Option/Btn_Send");
			int from = this.game.Server.Output.Length;
			this.game.Do("type " + Chat + "MsgPanel/Input/UI_InputBG/Input //gm " + command);
			this.game.Do("click " + Chat + "MsgPanel/Input/Option/Btn_Send");
			this.game.Server.WaitFor(o => o.IndexOf(line, from, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		string ClickAndWaitServer(string path, params string[] lines)
		{
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + path);
			this.game.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return this.game.Server.Output.Substring(from);
		}

		// The character panel from the HUD's function list, on its role page.
		void OpenCharacterPanel()
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen(Info + "MainBG/Label \"Character\"");
		}

		[Fact]
		public void CharacterPanelSpendsStatPointsAndRenamesABattleSetup()
		{
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.OpenCharacterPanel();
			string points = Info + "Charactor/Left/Pages/Point/";
			this.game.Screen(points + "Stat0/Label \"0\"");
			this.game.Do("click " + points + "Stat0/Btn_Add");
			this.game.Do("click " + points + "Stat0/Btn_Add");
			this.ClickAndWaitServer(points + "Btn_Confirm", "<- 503 CmdAttrAllocPointReq {stre=2, dext=0, cons=0, inte=0}", "-> 502 CmdAttrPkNtf {attr={stre=2,");
			this.game.Screen(points + "Stat0/Label \"2\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");

			this.game.Do("click " + Hud + "lefttop/UIHeadShow/HeadShowDeco01/UI_Configure");
			this.game.Do("click " + Hud + "UICongfigureChoice/Btn/BtnCongfigure");
			this.game.Screen(Setups + "PagingBtn/3/Label \"Locked\"");
			this.game.Do("click " + Setups + "SetBtn/Btn_Name");
			this.game.Do("type " + Setups + "ChangeName/Step01/UI_Name_Frame/Label_Tips Boss");
			this.game.Do("click " + Setups + "ChangeName/Step01/UI_Btn_Create");
			this.ClickAndWaitServer(Setups + "ChangeName/Step02/UI_Btn_OK", "-> 580 CmdAttrBattleConfigureChangeNameRes {index=1, name=\"Boss\"}");
			this.game.Screen(Setups + "PagingBtn/1/Label \"Boss\"");
			// The same name again: its tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Setups + "SetBtn/Btn_Name");
			this.game.Do("click " + Setups + "ChangeName/Step01/UI_Btn_Create");
			this.game.Screen("gmtipslabel(Clone) \"That is its name already.");
			Assert.DoesNotContain("<- 579", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Setups + "ChangeName/UI_BG/UI_Btn_Close");
			this.game.Do("click " + Setups + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void GmLevelRaisesTheRolesLevelOnTheHud()
		{
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf {roleId=");
			this.game.Screen(Hud + "lefttop/UIHeadShow/HeadShowDeco01/Lab_HeroLevel \"Lv.30\"");
		}
	}
}
