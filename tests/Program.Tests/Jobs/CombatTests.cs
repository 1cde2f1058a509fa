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
			// The hero's name over its head, the wolves' and the NPC's.
			this.game.Screen("HUDPlayerPool/1/Grid/NAME \"[ffffff]Tester[-]\"");
			this.game.Screen(Monsters + "2/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			string npc = NpcOn(this.game.Screen("/Grid/NAME \"Old Ranger\""), "Old Ranger");
			string herb = NpcOn(this.game.Screen("/Grid/NAME \"Herb Patch\""), "Herb Patch");
			// The next-day reward window that opens at the role's first entry covers the joystick while it is up.
			if (this.game.Screen("GameUI/").Contains("UINextDayReward/CloseSprite"))
			{
				this.game.Do("click UIRoot/PanelRoot/UINextDayReward/CloseSprite");
			}
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			// A finger on the joystick's corner of the screen, dragged up, held (out of the herb patch's reach), lifted.
			this.game.Do("press 200 200");
			this.game.Do("wait 0.2");
			this.game.Do("drag 200 260");
			this.game.Do("wait 2");
			this.game.Do("release");
			this.game.Server.WaitFor(o => o.IndexOf("-> 606 CmdMapRoleMoveRes {roleId=", from, StringComparison.Ordinal) >= 0);
			string moves = this.game.Server.Output.Substring(from);
			Assert.Contains("<- 605 CmdMapRoleMoveReq {clientdstPosX=", moves);
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));

			// A minute after the last touch of the joystick (ConstData 192) a walk to a target would mount the hero: the walk to
			// the herb patch, away from it now, still gets there.
			System.Threading.Thread.Sleep(60000);
			// One click on the herb patch from afar gathers it (the catch button's label while it does): the walk enters the
			// patch's area before it stops (ConstData 187 within NpcInfo 1803's area), the bar runs to its end (3803) with no
			// second click, a herb into the bag, the patch gone.
			int clicked = this.game.Server.Output.Length;
			string walk = this.game.ClickAndWaitServer("PoolManagerNpcGameObj/NpcGameObjPool/" + herb.Substring(herb.LastIndexOf('/') + 1), "-> 3802 CmdProgressLoadNtf {roleId=");
			Assert.Contains("<- 605 CmdMapRoleMoveReq", walk);
			this.game.Screen("UIRoot/PanelRoot/GameUI/UI_Catch/TextBG/Label \"Gathering herbs...\"");
			this.game.Server.WaitFor(o => o.IndexOf("<- 3803 CmdProgressCompleteReq", clicked, StringComparison.Ordinal) >= 0
				&& o.IndexOf("infoId=18002, count=1", clicked, StringComparison.Ordinal) >= 0);
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(this.game.Server.Output.Substring(clicked), "<- 3801 "));
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			// Gathered from inside the patch's area, the patch leaves it: the catch button goes.
			for (int i = 0; i < 20 && this.game.Screen(Hud).Contains(Hud + "UI_Catch"); i++)
			{
				System.Threading.Thread.Sleep(300);
			}
			Assert.DoesNotContain(Hud + "UI_Catch", this.game.Screen(Hud));

			// The stand-in's lines take the second wolf and the NPC off the map.
			this.game.Server.Send("despawn 2");
			this.game.Server.Send("despawn " + npc.Substring(npc.LastIndexOf('/') + 1));
			this.game.Server.WaitFor(o => o.Contains("-> 603 CmdMapRemoveObjNtf"));
			DateTime end = DateTime.UtcNow.AddSeconds(30);
			while ((this.game.Screen(Hud).Contains(Monsters + "2/Grid/NAME") || this.game.Screen(Hud).Contains(npc + "/") || this.game.Screen(Hud).Contains(herb + "/")) && DateTime.UtcNow < end)
			{
				System.Threading.Thread.Sleep(300);
			}
			string screen = this.game.Screen(Monsters + "1/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			Assert.DoesNotContain(Monsters + "2/Grid/NAME", screen);
			Assert.DoesNotContain(npc + "/", screen);
			Assert.DoesNotContain(herb + "/", screen);
		}

		[Fact]
		public void TheHeroDiesAndRevivesThenItsSkillsKillAMonsterThatDropsLoot()
		{
			const string Skills = Hud + "rbottom/Skill/UISkill/";
			const string Head = Hud + "lefttop/UIHeadShow/";
			const string Death = "UIRoot/PanelRoot/UIDeathTips/";
			const string MapName = Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName";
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
			// The wolf's exp: the HUD's exp line shows the role's exp against the next level's need (1000 a level).
			int killed = this.game.Server.Output.IndexOf("-> 602 CmdMapAddObjNtf {item=[{id=", from, StringComparison.Ordinal);
			this.game.Server.WaitFor(o => o.IndexOf("-> 517 CmdAttrLevelExpNtf {level=", killed, StringComparison.Ordinal) >= 0);
			string exp = this.game.Server.Output.Substring(this.game.Server.Output.IndexOf("-> 517 CmdAttrLevelExpNtf {level=", killed, StringComparison.Ordinal));
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/UIExpLine/expLabel \"" + Number(exp, "exp=") + "/" + (Number(exp, "level=") + 1) * 1000 + "\"");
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

			// Two more deaths (by a wolf standing again) take the day's free revivals; then a revival costs the price by the
			// revivals so far (3: 50).
			this.game.Screen("/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			for (int i = 0; i < 2; i++)
			{
				this.game.Server.Send("strike 1000");
				this.game.ClickAndWaitServer(Death + "Grid/UI_Btn_Revival", "-> 902 CmdReliveRes");
			}
			// Diamonds another test left (the last ticket push) are taken first.
			System.Text.RegularExpressions.MatchCollection coins = System.Text.RegularExpressions.Regex.Matches(this.game.Server.Output, "CmdAttrCoinNtf \\{ticket=(\\d+)");
			if (coins.Count > 0 && coins[coins.Count - 1].Groups[1].Value != "0")
			{
				this.game.Gm("money ticket -" + coins[coins.Count - 1].Groups[1].Value, "-> 516 CmdAttrCoinNtf {ticket=0");
			}
			this.game.Server.Send("strike 1000");
			this.game.Screen(Death + "Grid/Lab_VIP \"[ecd7c3]Revive for [ff0000]50[ecd7c3] diamonds\"");
			int paid = this.game.Server.Output.Length;
			this.game.Do("click " + Death + "Grid/UI_Btn_Revival");
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK");
			this.game.Screen("gmtipslabel(Clone) \"Not enough diamonds to revive. Recharge for more.");
			Assert.DoesNotContain("<- 901", this.game.Server.Output.Substring(paid));
			// The recharge tab's VIP button while still dead: its tip, no VIP panel.
			this.game.Do("click UIRoot/PanelRoot/UITreasureMall/Recharge/UI_CheckBtn");
			this.game.Screen("gmtipslabel(Clone) \"You cannot view VIP privileges while dead.");
			Assert.DoesNotContain("UIRoot/PanelRoot/UI_VIP/", this.game.Screen("--- screen ---"));
			this.game.Do("click UIRoot/PanelRoot/UITreasureMall/Mall_MainBG/BtnClose");
			this.game.Server.WaitFor(o => o.IndexOf("-> 902 CmdReliveRes", paid, StringComparison.Ordinal) >= 0);
			this.game.Gm("money ticket 50", "-> 516 CmdAttrCoinNtf {ticket=50");
			this.game.Server.Send("strike 1000");
			this.game.Do("click " + Death + "Grid/UI_Btn_Revival");
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "<- 901 CmdReliveReq {reliveType=2}", "-> 516 CmdAttrCoinNtf {ticket=0", "-> 902 CmdReliveRes");

			// Back to Town on another world map (Misty Forest) takes the hero to town.
			this.game.Do("click " + MapName);
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIMap/WorldMap/Area/Area_02", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(MapName + " [button] \"Misty Forest\"");
			this.game.Server.Send("strike 1000");
			this.game.Screen(Death + "Grid/UI_Btn_Exit [button] \"Back to Town\"");
			this.game.ClickAndWaitServer(Death + "Grid/UI_Btn_Exit", "<- 901 CmdReliveReq {reliveType=3}", "-> 601 CmdMapRoleEnterNtf {mapId=101");
			this.game.Screen(MapName + " [button] \"Meadow Town\"");

			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		[Fact]
		public void TheHangMarkFightsOnItsOwnTheHangPageSavesAChoiceAndTheEmptyHpPoolIsBoughtFull()
		{
			const string Settings = "UIRoot/PanelRoot/UISetting/";
			this.game.Screen(Monsters + "1/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			// The hang mark: the hero strikes the wolves by itself until the mark is clicked again.
			this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
			this.game.Server.WaitFor(o => o.IndexOf("<- 703 CmdSkillFightReq {skillId=", from, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
			this.game.Screen(Hud + "rbottom/Skill/UI_HangUpMark");
			int stopped = this.game.Server.Output.Length;
			System.Threading.Thread.Sleep(3000);
			Assert.DoesNotContain("<- 703", this.game.Server.Output.Substring(stopped));

			// The settings' hang page: "do not disturb" is kept at the stand-in, which sends it back.
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.Screen(Settings + "PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Settings + "PagingBtn/BtnNum03_Dark");
			this.game.Screen(Settings + "Panel_HungUp/OffLineSetting/Label_DoNotDisturb/Switch_DoNotDisturb");
			this.game.ClickAndWaitServer(Settings + "Panel_HungUp/OffLineSetting/Label_DoNotDisturb/Switch_DoNotDisturb",
				"-> 5609 CmdSettingOffExpSaveRes {offExp={recvMsgFlag=True, noDisturbFlag=True}}");
			this.game.Do("click " + Settings + "MainBG/BtnClose");

			// Two bites: the HP pool heals them until it runs dry; then, with coin enough, the program buys it full.
			this.game.Server.Send("strike 600");
			this.game.Server.WaitFor(o => o.IndexOf("-> 2401 CmdMedicineDataNtf {hpPool=400", from, StringComparison.Ordinal) >= 0);
			this.game.Server.Send("strike 600");
			this.game.Server.WaitFor(o => o.IndexOf("-> 2401 CmdMedicineDataNtf {hpPool=0", from, StringComparison.Ordinal) >= 0);
			// Without the coin the empty pool stays empty: the program asks for nothing (it looks once a second).
			System.Threading.Thread.Sleep(2500);
			Assert.DoesNotContain("<- 2407", this.game.Server.Output.Substring(from));
			this.game.Gm("money coin 50000", "-> 2406 CmdMedicineFillNtf {hpPoolAdd=100000}");
			this.game.Screen("gmtipslabel(Clone) \"The HP pool took 100000 more.");
			Assert.Contains("<- 2407 CmdMedicinePoolBuyReq {hpPoolBuy=True}", this.game.Server.Output.Substring(from));
			// The bag's potion page: the full pool's plus button only tells so.
			const string Bag = "UIRoot/PanelRoot/UIWareHouse/";
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Do("click " + Bag + "pageBtns/btn03");
			this.game.Screen(Bag + "left/Drug/HP/BG/Line/Label \"100000/100000\"");
			this.game.Do("click " + Bag + "left/Drug/HP/BG/PlusBtn");
			this.game.Screen("gmtipslabel(Clone) \"Your HP pool is full.");
			this.game.Do("click " + Bag + "pageBtns/btn01");
			this.game.Do("click " + Bag + "bg/BtnClose");
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		[Fact]
		public void AfterASkillTheHangStrikesWithTheBaseAttackAgain()
		{
			this.game.Screen(Monsters + "1/Grid/NAME \"[ff5050]Forest Wolf[-]\"");
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			// The first skill (clicked again while it cools down from an earlier cast), then the hang mark: its base attack.
			for (int i = 0; i < 8 && this.game.Server.Output.IndexOf("<- 703 CmdSkillFightReq {skillId=102", from, StringComparison.Ordinal) < 0; i++)
			{
				this.game.Do("click " + Hud + "rbottom/Skill/UISkill/UI_Skill_Btn01");
				this.game.Do("wait 1");
				this.game.Screen(Hud + "rbottom/Skill/UI_HangUpMark");
			}
			int cast = this.game.Server.Output.IndexOf("<- 703 CmdSkillFightReq {skillId=102", from, StringComparison.Ordinal);
			Assert.True(cast >= 0);
			this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
			this.game.Server.WaitFor(o => o.IndexOf("<- 703 CmdSkillFightReq {skillId=101", cast, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		[Fact]
		public void BackInTheWorldAfterTimeAwayTheOfflineRewardIsTaken()
		{
			const string Reward = "UIRoot/PanelRoot/UIOfflineReward/";
			const string Choose = "UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame";
			// Below the spirit's level (FunctionPushInfo 260, level 12), which another test may have passed.
			this.game.Gm("level 10", "-> 507 CmdAttrRoleLevelNtf");
			int shown = 0;
			// The settings' "change server" leaves the world; the same role enters it again: the time away, its exp and coin on
			// the panel (the exp is returned).
			string Away()
			{
				// The HUD's delayed first message (MiracleUIFunction's DelaySendMsg, 1.5 s after its Start) falls due first: in the
				// leave's own frame, before the HUD's end, it would read the cleared role.
				this.game.Do("wait 2");
				// The hero leaves as it hangs (the hang mark): its hang controller runs until the world goes.
				this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
				int from = this.game.Server.Output.Length, left = this.game.Player.Output.Length;
				this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
				this.game.Screen("UIRoot/PanelRoot/UISetting/Panel_System/ButtonGroup/Btn_ChangeServer");
				this.game.ClickAndWaitServer("UIRoot/PanelRoot/UISetting/Panel_System/ButtonGroup/Btn_ChangeServer", "-> 112 CmdRoleExitGameRes");
				this.game.Screen(Game.Servers + "UI_Left/LeftGrid/0");
				// The hero's controllers go with the world: the hang controller, hanging, reads no cleared hero; nor do the level
				// seal's countdown and the practice panel's, which the practice test leaves hidden (their 1-second timers end with
				// the role, the panels only at the frame's end).
				Assert.DoesNotContain("at MiraclePlayerHangController.Update", this.game.Player.Output.Substring(left));
				Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(left));
				this.game.Do("click " + Game.Servers + "UI_Left/LeftGrid/0");
				this.game.Screen(Game.Servers + "UI_Right/RightGrid/1/Lab_ServerNum");
				this.game.Do("click " + Game.Servers + "UI_Right/RightGrid/1");
				this.game.Screen("UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
				this.game.Do("click UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
				this.game.Screen(Choose);
				shown = this.game.Player.Output.Length;
				this.game.Do("click " + Choose);
				this.game.Screen(Reward + "InfoGroup/Time/labHungTimeValue \"Offline for 0 h");
				string offline = this.game.Server.Output.Substring(this.game.Server.Output.IndexOf("-> 3509 CmdExpPoolOffPrizeInfoNtf {totalTime=", from, StringComparison.Ordinal));
				string gained = FormattableString.Invariant($"{Number(offline, "totalGainExp="):0}");
				this.game.Screen(Reward + "InfoGroup/EXP/labExpValue \"" + gained + "\"");
				this.game.Screen(Reward + "ElfGroup/ItemGroup/Grid/item0/Frame/Label \"" + FormattableString.Invariant($"{Number(offline, "totalGainMoney="):0}") + "\"");
				return gained;
			}
			string exp = Away();

			// The spirit is not open: its tip, and nothing is sent.
			int before = this.game.Server.Output.Length;
			this.game.Do("click " + Reward + "BtnGroup/BtnActivation");
			this.game.Screen("gmtipslabel(Clone) \"The spirit is not open yet.");
			this.game.Do("click " + Reward + "BtnGroup/BtnGet");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Take the offline reward?\"");
			Assert.DoesNotContain("<- 3510", this.game.Server.Output.Substring(before));
			string taken = this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 3511 CmdExpPoolGainOffPrizeRes {gainExp=" + exp);
			Assert.Contains("-> 517 CmdAttrLevelExpNtf", taken);
			Assert.DoesNotContain(Reward, this.game.Screen(Hud + "rtop/UI_LobbyMap"));
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));

			// The double take: no cyanite (what another test left is taken first), a diamond to exchange.
			System.Text.RegularExpressions.MatchCollection cyanite = System.Text.RegularExpressions.Regex.Matches(this.game.Server.Output, "CmdAttrCoinNtf \\{cyanite=(\\d+)");
			if (cyanite.Count > 0 && cyanite[cyanite.Count - 1].Groups[1].Value != "0")
			{
				this.game.Gm("money cyanite -" + cyanite[cyanite.Count - 1].Groups[1].Value, "-> 516 CmdAttrCoinNtf {cyanite=0");
			}
			this.game.Gm("money ticket 1", "-> 516 CmdAttrCoinNtf {ticket=");
			string doubled = (2 * int.Parse(Away())).ToString();
			// Its prompt: the price of each started half hour (ConstData 433) and the exp times ConstData 442.
			this.game.Screen(Reward + "BtnGroup/BtnDoubleGet/Label \"Take x2\"");
			this.game.Do("click " + Reward + "BtnGroup/BtnDoubleGet");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Pay 5 cyanite to take the offline exp x2 (" + doubled + " exp)?\"");
			// Too little cyanite: the exchange box's tip, and nothing is sent; its diamond exchange pays, then the double is taken.
			before = this.game.Server.Output.Length;
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK");
			this.game.Screen("UIRoot/PanelRoot/UICurrencyFill/Label01 \"Not enough crystal.\"");
			Assert.DoesNotContain("<- 3510", this.game.Server.Output.Substring(before));
			// Closed, the box gives the offline panel back; opened again, it exchanges.
			this.game.Do("click UIRoot/PanelRoot/UICurrencyFill/ExchangeBG/Btn_Closed");
			Assert.DoesNotContain("UIRoot/PanelRoot/UICurrencyFill/", this.game.Screen(Reward + "BtnGroup/BtnDoubleGet"));
			this.game.Do("click " + Reward + "BtnGroup/BtnDoubleGet");
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK");
			this.game.Screen("UIRoot/PanelRoot/UICurrencyFill/Label01 \"Not enough crystal.\"");
			taken = this.game.ClickAndWaitServer("UIRoot/PanelRoot/UICurrencyFill/Label04/Sprite", "-> 3511 CmdExpPoolGainOffPrizeRes {gainExp=" + doubled + ",");
			Assert.Contains("<- 3510 CmdExpPoolGainOffPrizeReq {isvipbuy=False, isdouble=True}", taken);
			Assert.Contains("-> 516 CmdAttrCoinNtf {cyanite=5,", taken);
			Assert.DoesNotContain(Reward, this.game.Screen(Hud + "rtop/UI_LobbyMap"));
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		[Fact]
		public void TheExpBallShowsItsExpAndTheLevelSealGivesItsSavedExpOnceItOpens()
		{
			const string Ball = "UIRoot/PanelRoot/UIExpBall/";
			const string Seal = "UIRoot/PanelRoot/UIExpPool/";
			int shown = this.game.Player.Output.Length;
			// The exp details by the head name the exp ball's rate; the ball holds what the stand-in gave.
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/UIExpDetails/Icon");
			this.game.Screen(Hud + "lefttop/UIHeadShow/UIExpDetails/ScrollView/Grid/Exp8/Label \"Exp pool: exp x2\"");
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/BtnExp");
			this.game.Screen(Ball + "BG/lab_exp \"4000\"");
			this.game.Do("click " + Ball + "BtnClose");

			// At the seal's level the seal holds (1500 saved exp, the second band lets half through): taking it is refused.
			this.game.Gm("level 10", "-> 507 CmdAttrRoleLevelNtf");
			// The HUD's exp line: the role's exp against the next level's need (LevelInfo 11 levelExp), and its percent.
			const string Line = Hud + "rbottom/UI_BottomWindow/UIExpLine/";
			this.game.Screen(Line + "expLabel \"0/11000\"");
			this.game.Gm("exp 1100", "-> 517 CmdAttrLevelExpNtf {level=10, exp=1100");
			this.game.Screen(Line + "expLabel \"1100/11000\"");
			this.game.Screen(Line + "Label \"10.00 %\"");
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/UIExpLine/UI_Exp/Sprite_LvType");
			this.game.Screen(Seal + "ExpPoolNode/UIExpLine/expLabel \"1500/4000\"");
			this.game.Screen(Seal + "ExpPoolData/Data2/Container/LabelData2 \"1 days\"");
			this.game.Screen(Seal + "ExpPoolData/Data3/Container/LabelData3 \"Exp x50%\"");
			int before = this.game.Server.Output.Length;
			this.game.Do("click " + Seal + "Btn_ExtractExp");
			this.game.Screen("gmtipslabel(Clone) \"The level seal holds");

			// The seal's days pass: once its countdown ends the client asks, and the next seal (level 20) lets the exp out.
			this.game.Server.Send("sealopen");
			this.game.Server.WaitFor(o => o.IndexOf("-> 571 CmdAttrLevelSealExpInfoRes", before, StringComparison.Ordinal) >= 0);
			Assert.DoesNotContain("<- 569", this.game.Server.Output.Substring(before));
			this.game.Screen(Seal + "ExpPoolData/Data3/Container/LabelData3 \"Below the seal");
			this.game.Do("click " + Seal + "Btn_ExtractExp");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Take out the exp saved behind the level seal?\"");
			string taken = this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 572 CmdAttrLevelSealDataNtf");
			Assert.Contains("-> 517 CmdAttrLevelExpNtf", taken);
			this.game.Screen(Line + "expLabel \"2600/11000\"");
			Assert.DoesNotContain(Seal, this.game.Screen(Hud + "rtop/UI_LobbyMap"));
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
		}

		[Fact]
		public void ThePracticeFromTheDailyHubGainsPracticeTimeTakesItsExpAndWalksToItsSpot()
		{
			const string Practice = "UIRoot/PanelRoot/UIOnlinePracticePanel/OnlinePanel/MiddlePanel/";
			const string Frame = Practice + "Right/Frame/";
			// The practice exp's diamond price is set by the level (its LevelInfo row); two practice scrolls and diamonds.
			this.game.Gm("level 10", "-> 507 CmdAttrRoleLevelNtf");
			this.game.Gm("additem 18003 2", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.game.Gm("money ticket 100", "-> 516 CmdAttrCoinNtf {");
			int from = this.game.Server.Output.Length, shown = this.game.Player.Output.Length;
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/BtnReward");
			this.game.Screen("UIRoot/PanelRoot/UIDailyActivityReward/Event/EventList1/Grid/44/Label_Name \"Field Practice\"");
			this.game.Do("click UIRoot/PanelRoot/UIDailyActivityReward/Event/EventList1/Grid/44/Btn_Go");
			string screen = this.game.Screen(Practice + "LeftMonsterPanel/Grid/OnlineMonsterPointItem1/Label_Exp \"1200 exp/h\"");
			Assert.Contains(Practice + "LeftMonsterPanel/Grid/OnlineMonsterPointItem1/Label_Name \"Forest Wolf\"", screen);
			this.game.Screen(Frame + "lableftExp \"Practice exp: 0\"");
			Assert.Contains("-> 3506 CmdExpPoolPrizeExpNtf {curPrizeExp=0", this.game.Server.Output.Substring(from));

			// No practice exp to take: its tip, and nothing is sent.
			int before = this.game.Server.Output.Length;
			this.game.Do("click " + Frame + "BtnGetPracticeTime");
			this.game.Screen("gmtipslabel(Clone) \"There is no practice exp left to take.");
			Assert.DoesNotContain("<- 3512", this.game.Server.Output.Substring(before));

			// The scroll starts half an hour of practice with its exp; all of it taken out at once costs 3000 / 1000 * 10
			// diamonds and ends the practice.
			this.game.Do("click " + Frame + "BtnUsePracticeTime");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Use a Practice Scroll for half an hour of practice? (2 uses left)\"");
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 3508 CmdExpPoolGainPrizeTimeRes {addTime=");
			screen = this.game.Screen(Frame + "lableftExp \"Practice exp: 3000\"");
			Assert.Matches(Frame + "labGetTime \"Practice time: 0h (29|30)m\"", screen);
			this.game.Do("click " + Frame + "BtnGetPracticeTime");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Spend 30 diamonds to take all 3000 practice exp now?\"");
			string taken = this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 3513 CmdExpPoolGetPrizeExpWholeRes {addExp=3000, spendTicket=30}");
			Assert.Contains("-> 517 CmdAttrLevelExpNtf", taken);
			this.game.Screen(Frame + "labGetTime \"Practice time: 0h 0m\"");

			// At level 25 the same exp costs 3000 / 2500 * 10 diamonds (12, rounded up), at level 30 3000 / 3000 * 10.
			this.game.Do("click " + Frame + "BtnUsePracticeTime");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Use a Practice Scroll");
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 3508 CmdExpPoolGainPrizeTimeRes {addTime=");
			this.game.Gm("level 25", "-> 507 CmdAttrRoleLevelNtf");
			this.game.Do("click " + Frame + "BtnGetPracticeTime");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Spend 12 diamonds to take all 3000 practice exp now?\"");
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_Cancel");
			this.game.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf");
			this.game.Do("click " + Frame + "BtnGetPracticeTime");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Spend 10 diamonds to take all 3000 practice exp now?\"");
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 3513 CmdExpPoolGetPrizeExpWholeRes {addExp=3000, spendTicket=10}");

			// Its Go walks the hero to the spot, where it fights by itself until the hang mark stops it.
			before = this.game.Server.Output.Length;
			this.game.Do("click " + Practice + "BtnGo");
			this.game.Server.WaitFor(o => o.IndexOf("<- 703 CmdSkillFightReq {skillId=", before, StringComparison.Ordinal) >= 0);
			Assert.Contains("<- 605 CmdMapRoleMoveReq", this.game.Server.Output.Substring(before));
			this.game.Do("click " + Hud + "rbottom/Skill/UI_HangUpMark");
			Assert.DoesNotContain("UIOnlinePracticePanel", this.game.Screen(Hud + "rbottom/Skill/UI_HangUpMark"));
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

		// The HUD entry (HUDRoot/HUDNpcPool/<npc id>) that shows the NPC's name on the screen.
		static string NpcOn(string screen, string name)
		{
			string before = screen.Substring(0, screen.IndexOf("/Grid/NAME \"" + name + "\"", StringComparison.Ordinal));
			return before.Substring(before.LastIndexOf('\n') + 1);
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
