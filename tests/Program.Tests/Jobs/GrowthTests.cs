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

		[Fact]
		public void GmLevelRaisesTheRolesLevelOnTheHud()
		{
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf {roleId=");
			this.game.Screen(Hud + "lefttop/UIHeadShow/HeadShowDeco01/Lab_HeroLevel \"Lv.30\"");
		}
	}
}
