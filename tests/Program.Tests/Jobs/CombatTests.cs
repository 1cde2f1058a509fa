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
			// Two heartbeats after the map load: the role creation button's 3 s countdown has ended.
			this.game.Server.WaitFor(o =>
			{
				int at = o.IndexOf("-> 609 CmdMapLoadOkRes", StringComparison.Ordinal);
				int beat = o.IndexOf("<- 113", at, StringComparison.Ordinal);
				return beat >= 0 && o.IndexOf("<- 113", beat + 1, StringComparison.Ordinal) >= 0;
			});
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

		[Fact]
		public void TheHeroDiesAndRevivesThenItsSkillsKillAMonsterThatDropsLoot()
		{
			const string Skills = Hud + "rbottom/Skill/UISkill/";
			const string Head = Hud + "lefttop/UIHeadShow/";
			this.game.Screen(Monsters + "1/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			// A wolf's bite takes all the hero's HP; the death panel's revive button brings it back.
			this.game.Server.Send("strike 1000");
			this.game.Screen("UIRoot/PanelRoot/UIDeathTips/Grid/UI_Btn_Revival [button] \"Revive\"");
			this.game.Do("click UIRoot/PanelRoot/UIDeathTips/Grid/UI_Btn_Revival");
			this.game.Server.WaitFor(o => o.IndexOf("-> 902 CmdReliveRes", from, StringComparison.Ordinal) >= 0);
			Assert.DoesNotContain("UIDeathTips", this.game.Screen(Head + "HeadShowDeco01/Lab_HPNum \"1000/1000\""));

			// The fourth skill strikes the nearest wolf and gives the hero its buff; cast again at once, it cools down.
			this.game.Do("click " + Skills + "UI_Skill_Btn04");
			this.game.Server.WaitFor(o => o.IndexOf("-> 704 CmdSkillFightNtf {roleId=", from, StringComparison.Ordinal) >= 0);
			this.game.Screen(Head + "UI_Buff/Icon/Frame/BG/Label \"X 1\"");
			this.game.Screen(Hud + "UIRoleShow/Boss/UI_LvBG/Num_Lv \"Lv.1\"");
			int cooling = this.game.Server.Output.Length;
			this.game.Do("wait 0.6");
			this.game.Do("click " + Skills + "UI_Skill_Btn04");
			this.game.Screen(Skills + "UI_Skill_Btn04/maskLight/Countlable");
			Assert.DoesNotContain("<- 703", this.game.Server.Output.Substring(cooling));

			// Three more skills: four quarters of its HP kill the wolf, which leaves the map and drops its pelt.
			foreach (string button in new[] { "UI_Skill_Btn01", "UI_Skill_Btn02", "UI_Skill_Btn03" })
			{
				this.game.Do("wait 1");
				this.game.Do("click " + Skills + button);
			}
			this.game.Server.WaitFor(o => o.IndexOf("-> 602 CmdMapAddObjNtf {item=[{id=", from, StringComparison.Ordinal) >= 0);
			Assert.Contains("-> 603 CmdMapRemoveObjNtf {monsterHandle=[{monsterId=1}]}", this.game.Server.Output.Substring(from));
			DateTime end = DateTime.UtcNow.AddSeconds(30);
			while (this.game.Screen(Hud).Contains(Monsters + "1/Grid/NAME") && DateTime.UtcNow < end)
			{
				System.Threading.Thread.Sleep(300);
			}
			Assert.DoesNotContain(Monsters + "1/Grid/NAME", this.game.Screen(Hud));
			// Walking over the pelt picks it up.
			string drop = this.game.Server.Output.Substring(this.game.Server.Output.IndexOf("-> 602 CmdMapAddObjNtf {item=[{id=", from, StringComparison.Ordinal));
			this.WalkTo(Number(drop, "posX="), Number(drop, "posY="));
			this.game.Server.WaitFor(o => o.IndexOf("-> 1102 CmdLootPickItemRes {id=[", from, StringComparison.Ordinal) >= 0);

			// The attack mode from the head panel's menu.
			this.game.Do("click " + Head + "HeadShowDeco01/UI_AttackMode");
			this.game.Do("click " + Head + "AttackMode/UI_AllPlayer");
			this.game.Screen(Head + "HeadShowDeco01/UI_AttackMode/Label \"All\"");
			this.game.Do("click " + Head + "HeadShowDeco01/UI_AttackMode");
			this.game.Do("click " + Head + "AttackMode/UI_Peace");
			this.game.Screen(Head + "HeadShowDeco01/UI_AttackMode/Label \"Peace\"");

			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		// The joystick walks the hero in a straight line from where the stand-in last saw it (the map's start, 64 64, before
		// any move) to the point: the stick points from the finger to its centre (up the screen is down the map) and the
		// hero walks 5 map units a second.
		void WalkTo(float x, float y)
		{
			string moves = this.game.Server.Output;
			int last = moves.LastIndexOf("<- 605 CmdMapRoleMoveReq {", StringComparison.Ordinal);
			float dx = x - (last < 0 ? 64f : Number(moves.Substring(last), "clientdstPosX="));
			float dy = y - (last < 0 ? 64f : Number(moves.Substring(last), "clientdstPosY="));
			float length = (float)Math.Sqrt(dx * dx + dy * dy);
			this.game.Do("press 200 200");
			this.game.Do("wait 0.2");
			this.game.Do(FormattableString.Invariant($"drag {200 - 60 * dx / length:0} {200 - 60 * dy / length:0}"));
			this.game.Do(FormattableString.Invariant($"wait {length / 5:0.00}"));
			this.game.Do("release");
		}

		// The number after the name in a line the stand-in printed.
		static float Number(string text, string name)
		{
			int at = text.IndexOf(name, StringComparison.Ordinal) + name.Length;
			int end = at;
			while (end < text.Length && (char.IsDigit(text[end]) || text[end] == '.' || text[end] == '-'))
			{
				end++;
			}
			return float.Parse(text.Substring(at, end - at), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
