using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Combat")]
	public class CombatCollection : ICollectionFixture<WorldFixture>
	{
	}

	// Walking and fighting in the world: the joystick, what the server stand-in places on the map, the skill bar.
	[Collection("Combat")]
	public class CombatTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/";
		const string Monsters = "UIRoot/PanelRoot/HUDRoot/HUDMonsterPool/";

		readonly Game game;

		public CombatTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void TheJoystickWalksTheHeroAndTheMapShowsWhatTheServerPlacesUntilItLeaves()
		{
			this.game.Screen(Monsters + "2/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			// A finger on the joystick's corner of the screen, dragged up, held, lifted.
			this.game.Do("press 200 200");
			this.game.Do("wait 0.2");
			this.game.Do("drag 200 260");
			this.game.Do("wait 1");
			this.game.Do("release");
			this.game.Server.WaitFor(o => o.IndexOf("-> 606 CmdMapRoleMoveRes {roleId=", from, StringComparison.Ordinal) >= 0);
			string moves = this.game.Server.Output.Substring(from);
			Assert.Contains("<- 605 CmdMapRoleMoveReq {clientdstPosX=", moves);
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));

			// The stand-in's line takes the second wolf off the map.
			this.game.Server.Send("despawn 2");
			this.game.Server.WaitFor(o => o.Contains("-> 603 CmdMapRemoveObjNtf"));
			DateTime end = DateTime.UtcNow.AddSeconds(30);
			while (this.game.Screen(Hud).Contains(Monsters + "2/Grid/NAME") && DateTime.UtcNow < end)
			{
				System.Threading.Thread.Sleep(300);
			}
			string screen = this.game.Screen(Monsters + "1/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			Assert.DoesNotContain(Monsters + "2/Grid/NAME", screen);
		}
	}
}
