using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Connect")]
	public class ConnectCollection : ICollectionFixture<WorldFixture>
	{
	}

	// Staying connected, the map and the line, and the notices, from the HUD of the role in the world and from lines
	// typed into the server stand-in; every test ends back on the HUD.
	[Collection("Connect")]
	public class ConnectTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/";

		readonly Game game;

		public ConnectTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void LoginNoticeShowsAtTheStartAndATypedNoticeRunsInTheTicker()
		{
			Assert.Contains("UIRoot/PanelRoot/UISysAnnouncement/Scrollview/Label_Info \"Welcome to the test realm!", this.game.Player.Output);
			this.game.Server.Send("notice Server restarts at 22:00");
			this.game.Server.WaitFor(o => o.Contains("-> 1201 CmdChatSysTipNtf {msgId=90017001"));
			string screen = this.game.Screen("ui_announcementbg(Clone)/Panel/Label \"Server restarts at 22:00\"");
			Assert.Contains("gmtipslabel(Clone) \"Server restarts at 22:00", screen);
		}
	}
}
