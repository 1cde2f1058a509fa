using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("TaskSettings")]
	public class TaskSettingsCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The bounty and branch tasks and the settings' pages, each from the HUD of the role in the world, the way a player
	// reaches it; every test closes what it opened.
	[Collection("TaskSettings")]
	public class TaskSettingsTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";
		const string Setting = Panels + "UISetting/";

		readonly Game game;

		public TaskSettingsTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		string OpenSettings()
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			return this.game.Screen(Setting + "Panel_System/PlayerInfo/Frame/Label_Player/Label_Name \"Tester\"");
		}

		[Fact]
		public void SettingsPagesAreSavedAndReadBackAfterLeavingTheWorld()
		{
			string screen = this.OpenSettings();
			string role = Regex.Match(screen, "Label_ID/Label_Name \"(\\d+)\"").Groups[1].Value;
			Assert.Contains(Setting + "Panel_System/SoundSetting/Contral_Music/Label \"70%\"", screen);
			// System page: the music off, the graphics low; game page: the world channel's text off; push page: a reminder on.
			this.game.Do("click " + Setting + "Panel_System/SoundSetting/Label_Music/Switch_Music");
			this.game.Screen(Setting + "Panel_System/SoundSetting/Contral_Music/Label \"0%\"");
			this.game.Do("click " + Setting + "Panel_System/QualitySetting/Quality01");
			this.game.Do("click " + Setting + "PagingBtn/BtnNum02_Dark");
			this.game.Do("click " + Setting + "Panel_Game/SoundSetting/Label_World/Switch_World");
			this.game.Do("click " + Setting + "PagingBtn/BtnNum04_Dark");
			string reminder = Setting + "Panel_Message/ScrollView/Grid_Event/uisettingevent(Clone)/CheckFrame";
			this.game.ClickAndWaitServer(reminder, "-> 5607 CmdSettingMsgPushSaveRes {msgPush=[{id=2}]}");
			// The power-save line names the idle minutes (ConstData 469).
			this.game.Do("click " + Setting + "PagingBtn/BtnNum03_Dark");
			this.game.Screen(Setting + "Panel_HungUp/DrugSetting/Label_AutoPower \"Save power when idle for 5 minutes\"");
			this.game.Do("click " + Setting + "MainBG/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			string prefs = File.ReadAllText(Path.Combine(this.game.persistent, "PlayerPrefs.txt"));
			Assert.Contains("i|" + role + "_enablemusic|0\n", prefs);
			Assert.Contains("i|" + role + "_quality|0\n", prefs);
			Assert.Contains("i|" + role + "_showworldtext|0\n", prefs);

			// Out of the world to the role list and back in: the pages read what was saved.
			this.OpenSettings();
			int from = this.game.Server.Output.Length;
			this.game.ClickAndWaitServer(Setting + "Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
			this.game.Screen("UIRoot/PanelRoot/UIChooseCharactor/Charas/Chara1/Dark/Lab_Name \"Tester\"");
			this.game.Do("click UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame");
			this.game.Server.WaitFor(o => o.IndexOf("-> 609 CmdMapLoadOkRes", from, StringComparison.Ordinal) >= 0);
			Assert.Contains("-> 5601 CmdSettingDataNtf {msgPush=[{id=2}]", this.game.Server.Output.Substring(from));
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			screen = this.OpenSettings();
			Assert.Contains(Setting + "Panel_System/SoundSetting/Contral_Music/Label \"0%\"", screen);
			// The reminder reads as on: its click turns it off.
			this.game.Do("click " + Setting + "PagingBtn/BtnNum04_Dark");
			this.game.ClickAndWaitServer(reminder, "<- 5606 CmdSettingMsgPushSaveReq {}");
			this.game.Do("click " + Setting + "MainBG/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			prefs = File.ReadAllText(Path.Combine(this.game.persistent, "PlayerPrefs.txt"));
			Assert.Contains("i|" + role + "_quality|0\n", prefs);
			Assert.Contains("i|" + role + "_showworldtext|0\n", prefs);
		}
	}
}
