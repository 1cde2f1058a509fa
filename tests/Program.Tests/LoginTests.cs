using System;
using Xunit;

namespace Program.Tests
{
	// The login chain as a player goes through it: the program run by host/ and the server stand-in, each a process
	// on free ports, the player's input lines typed into the program.
	public class LoginTests
	{
		const string Servers = Game.Servers;
		const string Create = Game.Create;

		[Fact]
		public void NewAccountLogsInAndSeesTheServerList()
		{
			using (Game game = new Game())
			{
				string screen = game.ToServerList("tester");
				Assert.Contains(Servers + "UI_Right/RightGrid/1/Lab_ServerNum \"GameServer\"", screen);
			}
		}

		[Fact]
		public void NewRoleEntersTheWorld()
		{
			using (Game game = new Game())
			{
				game.ToRoleCreation("tester");
				game.Do("type " + Create + "name/Lab_Name Hero");
				game.Do("click " + Create + "desc/UI_BtnCreate");
				game.Screen("GameUI/rtop/UI_LobbyMap/UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
				// The map load was answered, and the heartbeat goes on after it.
				game.Server.WaitFor(o => o.IndexOf("<- 113", o.IndexOf("-> 609 CmdMapLoadOkRes", StringComparison.Ordinal) + 1, StringComparison.Ordinal) > 0);
				Assert.Contains("<- 105 CmdRoleCreateReq {name=\"Hero\", occupation=1}", game.Server.Output);
			}
		}

		[Fact]
		public void EmptyRoleNameIsRefusedWithItsTip()
		{
			using (Game game = new Game())
			{
				game.ToRoleCreation("tester");
				game.Do("type " + Create + "name/Lab_Name");
				game.Do("click " + Create + "desc/UI_BtnCreate");
				Assert.Contains("\"Please enter a name for your character.[-]\"", game.Screen("gmtipslabel"));
				game.Do("wait 1");
				game.Screen(Create + "name/Lab_Name [input] \"\"");
				Assert.DoesNotContain("CmdRoleCreateReq", game.Server.Output);
			}
		}
	}
}
