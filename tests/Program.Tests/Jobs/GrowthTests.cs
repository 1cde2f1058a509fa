/*
 * Drives the role's growth features through the client's UI, the way a player would, and checks
 * both the screens and the server's printed message log. "<-" lines in that log are requests the
 * client sent, and "->" lines are what came back. Each test records the log's length before an
 * action and searches only the text after it. That shows whether a click sent a request, ignoring
 * earlier lines with the same message id. The Growth classes share one logged-in role in one
 * world, so tests first set the level they need with a GM command. They also close every panel
 * they open, ending on a check of the HUD button they started from. The class change runs in a
 * world of its own.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// ICollectionFixture makes xUnit build one WorldFixture for the whole "Growth" collection and
	/// hand it to each test class's constructor. Tests in one collection run one after another, so
	/// they take turns on the same Game rather than racing on it.
	/// </summary>
	[CollectionDefinition("Growth")]
	public class GrowthCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The role's growth jobs (level, character panel and its tabs, talents, get stronger), each from the HUD of the
	// role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("Growth")]
	public class GrowthTests
	{
		/// <summary>
		/// This stops at GameUI/, so paths into the lobby map's function list spell out
		/// rtop/UI_LobbyMap/ themselves, unlike EconomyTests where the prefix already includes it.
		/// </summary>
		const string Hud = "UIRoot/PanelRoot/GameUI/";
		const string Info = "UIRoot/PanelRoot/UIPlayerInfo/";
		const string Setups = "UIRoot/PanelRoot/UIBattleConfigure/";

		/// <summary>
		/// This is the fixture's one Game, so levels, coins, items and unlocked heads set by one
		/// test are still there for the next.
		/// </summary>
		readonly Game game;

		public GrowthTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Types the GM command into the chat, sends it and waits until the stand-in has printed the line.
		void Gm(string command, string line) => this.game.Gm(command, line);

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		string ClickAndWaitServer(string path, params string[] lines) => this.game.ClickAndWaitServer(path, lines);

		// The character panel from the HUD's function list, on its role page.
		void OpenCharacterPanel()
		{
			// The HUD's function buttons ignore a second click within 0.5 s of the last one.
			// Waiting 0.6 s first lets this click count even when a HUD button was pressed just
			// before.
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			// The title check confirms the panel is up on its role page before any caller clicks
			// into its children.
			this.game.Screen(Info + "MainBG/Label \"Character\"");
		}

		/// <summary>
		/// Runs three flows on the character panel in turn, each closing back to the HUD before the
		/// next: stat points, battle-setup names and use, and the currency exchange.
		/// </summary>
		[Fact]
		public void CharacterPanelSpendsStatPointsRenamesABattleSetupAndExchangesDiamondsForCoins()
		{
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.OpenCharacterPanel();
			string points = Info + "Charactor/Left/Pages/Point/";
			this.game.Screen(points + "Stat0/Label \"0\"");
			this.game.Do("click " + points + "Stat0/Btn_Add");
			this.game.Do("click " + points + "Stat0/Btn_Add");
			// Two clicks on Stat0's add button must arrive as stre=2 with the other three stats at
			// 0. The label only reads "2" after the 502 notification carrying the new attributes.
			this.ClickAndWaitServer(points + "Btn_Confirm", "<- 503 CmdAttrAllocPointReq {stre=2, dext=0, cons=0, inte=0}", "-> 502 CmdAttrPkNtf {attr={stre=2,");
			this.game.Screen(points + "Stat0/Label \"2\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");

			this.game.Do("click " + Hud + "lefttop/UIHeadShow/HeadShowDeco01/UI_Configure");
			this.game.Do("click " + Hud + "UICongfigureChoice/Btn/BtnCongfigure");
			// Page 3's "Locked" label is checked before renaming, so the rename works on page 1,
			// which the 580 response reports as index=1.
			this.game.Screen(Setups + "PagingBtn/3/Label \"Locked\"");
			this.game.Do("click " + Setups + "SetBtn/Btn_Name");
			this.game.Do("type " + Setups + "ChangeName/Step01/UI_Name_Frame/Label_Tips Boss");
			this.game.Do("click " + Setups + "ChangeName/Step01/UI_Btn_Create");
			// Renaming takes two steps. Create on Step01 moves to Step02, and only Step02's OK
			// sends the request whose answer is awaited here.
			this.ClickAndWaitServer(Setups + "ChangeName/Step02/UI_Btn_OK", "-> 580 CmdAttrBattleConfigureChangeNameRes {index=1, name=\"Boss\"}");
			this.game.Screen(Setups + "PagingBtn/1/Label \"Boss\"");
			// The same name again: its tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Setups + "SetBtn/Btn_Name");
			this.game.Do("click " + Setups + "ChangeName/Step01/UI_Btn_Create");
			this.game.Screen("gmtipslabel(Clone) \"That is its name already.");
			// 579 is the rename request; its answer 580 was already seen above, so only log text
			// after `from` can show whether a second request went out.
			Assert.DoesNotContain("<- 579", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Setups + "ChangeName/UI_BG/UI_Btn_Close");
			this.game.Do("click " + Setups + "MainBG/BtnClose");
			// The second setup used: its skill bar, mount (none), pets, talent page, ring and fashion, each answered.
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/HeadShowDeco01/UI_Configure");
			// Node/2 picks the second setup; BtnUse then asks for confirmation in the prompt box,
			// whose OK is what sends the requests.
			this.game.Do("click " + Hud + "UICongfigureChoice/Node/2");
			this.game.Do("click " + Hud + "UICongfigureChoice/Btn/BtnUse");
			// Only two of the answers are awaited by text: the mount answer with id=0 (no mount)
			// and the fashion answer.
			this.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 5007 CmdHorseSetCurrHorseRes {id=0}", "-> 9207 CmdFashionEquipRes");
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/HeadShowDeco01/UI_Configure");
			// Reopening the choice and reading Node/2's label confirms the second setup is the one
			// in use before the choice is closed.
			this.game.Screen(Hud + "UICongfigureChoice/Node/2/Sprite1/Label \"Setup 2\"");
			this.game.Do("click " + Hud + "UICongfigureChoice/Btn/BtnClosed");

			// The currency bar over the panel: coins for diamonds; without diamonds the prompt to recharge, nothing sent.
			const string Exchange = "UIRoot/PanelRoot/UICurrencyExchange/";
			this.OpenCharacterPanel();
			this.game.Do("click UIRoot/PanelRoot/uiassets(Clone)/RePostionRoot/GoldBG/PlusBtn");
			// The exchange offers 1000 coins; the final check below expects exactly this amount to
			// be added.
			this.game.Screen(Exchange + "Label05_GetCurrency/UI_CurrencyFrame/Lab_Value \"1000\"");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Exchange + "Btn_OK");
			// The prompt's text is matched in two parts: first its label path with the opening
			// quote, then the end of its sentence.
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"");
			this.game.Screen("enough diamonds. Recharge now?\"");
			// 524 is the quick-exchange request; with no diamonds the prompt appears and no
			// request goes out, so Cancel closes the prompt and then the exchange.
			Assert.DoesNotContain("<- 524", this.game.Server.Output.Substring(from));
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_Cancel");
			this.game.Do("click " + Exchange + "Btn_Cancel");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			// One ticket is given before the exchange is tried again; the request then asks for
			// exchangeNum=1.
			this.Gm("money ticket 1", "-> 516 CmdAttrCoinNtf {ticket=");
			this.OpenCharacterPanel();
			const string Coins = "UIRoot/PanelRoot/uiassets(Clone)/RePostionRoot/GoldBG/Label_Value \"";
			// The coin label is read before exchanging so the expected amount can be computed from
			// whatever balance earlier tests left.
			string before = this.game.Screen(Coins);
			// Regex.Escape is needed because the path contains parentheses and a dot. The group
			// captures the digits after the opening quote and is parsed as a long.
			long coins = long.Parse(Regex.Match(before, Regex.Escape(Coins) + "(\\d+)").Groups[1].Value);
			this.game.Do("click UIRoot/PanelRoot/uiassets(Clone)/RePostionRoot/GoldBG/PlusBtn");
			this.game.Do("wait 0.6");
			this.ClickAndWaitServer(Exchange + "Btn_OK", "<- 524 CmdAttrQuickExchangeReq {needType=3, exchangeType=1, exchangeNum=1, exchangeSrcType=1}", "-> 525 CmdAttrQuickExchangeRes");
			// The expected label is the old balance plus 1000; for example, a read of 2500 must
			// become "3500".
			this.game.Screen(Coins + (coins + 1000) + "\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void TalentTreeBuysAPointSpendsItInABranchAndResetsThePage()
		{
			const string Tree = "UIRoot/PanelRoot/UITalentTree/";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			// The 100 exp set here is the amount the HUD's exp line and the talent exchange are
			// later checked against.
			this.Gm("exp 100", "-> 517 CmdAttrLevelExpNtf");
			// The settings' role change and the same role in the world again: the HUD's exp line shows the exp it holds.
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
			this.ClickAndWaitServer("UIRoot/PanelRoot/UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
			this.game.Screen("UIRoot/PanelRoot/UIChooseCharactor/Charas/Chara1/Dark/Lab_Name \"Tester\"");
			// The trailing space makes this match any message with id 110 without naming it.
			this.ClickAndWaitServer("UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame", "-> 110 ");
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/UIExpLine/expLabel \"100/31000\"");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_11_Talent");
			this.game.Screen(Tree + "Talent/TalentMessage/Label_Career \"Class: Swordman\"");
			// Nothing spent yet: the reset's tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			// 8908 is the reset request, absent because the page has nothing spent.
			this.game.Do("click " + Tree + "Talent/TalentMessage/Btn_Reset");
			this.game.Screen("gmtipslabel(Clone) \"No talent points are spent on this page.");
			Assert.DoesNotContain("<- 8908", this.game.Server.Output.Substring(from));

			// The exchange counts the exp held (100) and the level seal's saved exp (1500).
			this.game.Do("click " + Tree + "Talent/TalentMessage/Label_Last/Sprite");
			// Worked figure: 100 exp held plus 1500 saved in the level seal gives the 1600 shown.
			this.game.Screen(Tree + "TalentExchange/Label03_HaveCurrency/UI_CurrencyFrame/Lab_Value \"1600\"");
			this.ClickAndWaitServer(Tree + "TalentExchange/Btn_OK", "-> 8910 CmdTalentTalentPointNtf");
			this.game.Do("click " + Tree + "TalentExchange/Btn_Cancel");
			// One exchange gives one point.
			this.game.Screen(Tree + "Talent/TalentMessage/Label_Last \"Points left: 1\"");
			// The experience is spent: the next point is paid with the level seal's saved experience.
			this.game.Do("click " + Tree + "Talent/TalentMessage/Label_Last/Sprite");
			// After the first point the shown total drops from 1600 to 1500, the seal's amount
			// alone, so the held 100 exp went to that point.
			this.game.Screen(Tree + "TalentExchange/Label03_HaveCurrency/UI_CurrencyFrame/Lab_Value \"1500\"");
			// The seal's saved exp falls from 1500 to 1400, so this second point costs 100 from
			// the seal, and its 8911 update comes before the point notification.
			this.ClickAndWaitServer(Tree + "TalentExchange/Btn_OK", "-> 8911 CmdTalentRoleExpUpdateNtf", "sealexp=1400", "-> 8910 CmdTalentTalentPointNtf");
			this.game.Do("click " + Tree + "TalentExchange/Btn_Cancel");
			// Two exchanges, nothing spent yet: two points left.
			this.game.Screen(Tree + "Talent/TalentMessage/Label_Last \"Points left: 2\"");
			this.game.Do("click " + Tree + "Talent/TalentTree1/List/Grid/11/ICON");
			this.game.Screen(Tree + "TalentTips/Title/Label \"Keen Edge\"");
			// UI_Btn01 on the tips spends one point on talent 101 at level 1, on branch 1 of page
			// 1.
			this.ClickAndWaitServer(Tree + "TalentTips/UI_Btn01", "-> 8906 CmdTalentOperateRes {point=1, talentclass=1, pointclass=1, unit={talentid=101, talentlvl=1}, page=1}");
			this.game.Screen(Tree + "Talent/TalentTree1/Title/Label \"Blade : 1\"");
			// The spent point shows both in the Blade branch's title count and in points left,
			// which falls from 2 to 1.
			this.game.Screen(Tree + "Talent/TalentMessage/Label_Last \"Points left: 1\"");

			this.game.Do("click " + Tree + "TalentTips/BtnClose");
			this.game.Do("click " + Tree + "Talent/TalentMessage/Btn_Reset");
			// The reset needs the prompt box's OK; its 8909 answer brings points spent back to 0.
			this.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 8909 CmdTalentResetTalentPointRes");
			this.game.Screen(Tree + "Talent/TalentMessage/Label_Select \"Points spent: 0\"");
			this.game.Do("click " + Tree + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_11_Talent");
		}

		[Fact]
		public void GetStrongerRatesTheRoleAgainstItsLevelAndLinksToTheHonourRank()
		{
			const string Stronger = "UIRoot/PanelRoot/UIStronger/";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/BtnStrong");
			// At level 30 the page recommends 3000.
			this.game.Screen(Stronger + "MainBG/ChildBG/PersonalInfo/Recommend/Label_Num \"3000\"");
			this.game.Screen(Stronger + "MainUI/LeftPanel/Table/UI_BtnToBeStronger0/Item/Label \"I want to be stronger\"");
			// The honour rank's row, rated against the rank the level asks for (none yet: far behind; the first: close).
			string screen = this.game.Screen("/Label_Name \"Honour rank\"");
			// [^/]+ stands for one grid child's name, so the group cannot stretch across rows. The
			// captured path keeps its trailing slash for Btn_Go to be appended.
			Match row = Regex.Match(screen, "(" + Regex.Escape(Stronger) + "MainUI/RightPanel/Scroll View/Grid/[^/]+/)Label_Name \"Honour rank\"");
			// Searching from the row's match onward makes the first Label_Evaluation found belong
			// to this row or after it. Either rating passes, because
			// HonourRankTitlesHeadPortraitsAndAchievementsFromTheRolePage may or may not have
			// promoted the shared role first.
			Assert.Matches("Label_Evaluation \"(Far behind|Close)\"", screen.Substring(row.Index));
			this.game.Do("click " + row.Groups[1].Value + "Btn_Go");
			screen = this.game.Screen(Info + "Charactor/Title1/Btn_Promote");
			// The honour row's Go replaces the get-stronger page with the role page's title
			// section; both of that section's closes are needed to get back to the HUD.
			Assert.DoesNotContain(Stronger, screen);
			this.game.Do("click " + Info + "Charactor/Title1/Btn_Close");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			// The enhance row leads to the equipment enhance page.
			this.game.Do("click " + Hud + "lefttop/UIHeadShow/BtnStrong");
			screen = this.game.Screen("/Label_Name \"Enhance\"");
			// Here the group stops before the slash, because the click path adds a bracketed part
			// directly after the row's name.
			row = Regex.Match(screen, "(" + Regex.Escape(Stronger) + "MainUI/RightPanel/Scroll View/Grid/[^/]+)/Label_Name \"Enhance\"");
			this.game.Do("click " + row.Groups[1].Value + "[Enhance]/Btn_Go");
			this.game.Screen(Info + "MainBG/Label \"Equipment Enhance\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "lefttop/UIHeadShow/BtnStrong");
		}

		[Fact]
		public void HonourRankTitlesHeadPortraitsAndAchievementsFromTheRolePage()
		{
			const string Role = Info + "Charactor/";
			const string Heads = "UIRoot/PanelRoot/UIHeadPortrait/";
			const string Achievements = "UIRoot/PanelRoot/UIAchievement/";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.OpenCharacterPanel();
			this.game.Do("click " + Role + "Right/PlayerInfo_Main/Btn_Title");
			// Promoting once gives honor=1, shown as "Recruit".
			this.ClickAndWaitServer(Role + "Title1/Btn_Promote", "-> 537 CmdAttrPromoteHonorNtf {honor=1,");
			this.game.Screen(Role + "Title1/Lab_Honor \"Recruit\"");
			this.game.Do("click " + Role + "Title1/Btn_Title2");
			this.game.Screen(Role + "Title2/Grid/Title0/Label_Name \"Newcomer\"");
			this.game.Do("click " + Role + "Title2/Btn_Close");

			this.game.Do("click " + Role + "Right/PlayerInfo_Main/Btn_Head");
			this.game.Screen(Heads + "Right_Message/Label_using \"In use\"");
			this.game.Do("click " + Heads + "HeadList/Grid/headitem(Clone)/2");
			this.game.Screen(Heads + "Right_Message/UI_Btn_AtyOrChange/Label \"Unlock\"");
			// Head 2 asks level 30, which the GM level just met, so its button reads Unlock.
			this.game.Screen(Heads + "Right_Message/ConditionActivator/Label_Condition \"Level 30/30\"");
			this.ClickAndWaitServer(Heads + "Right_Message/UI_Btn_AtyOrChange", "-> 563 CmdAttrHeadIconAddNtf {newHeadIcon=2}");
			this.game.Screen(Heads + "Right_Message/UI_Btn_AtyOrChange/Label \"Use\"");
			// The same button first unlocks (563) and, once it reads Use, switches the current
			// head to 2 (565).
			this.ClickAndWaitServer(Heads + "Right_Message/UI_Btn_AtyOrChange", "-> 565 CmdAttrHeadIconChangeNtf {currHeadIcon=2,");
			this.game.Screen(Heads + "Right_Message/Label_using \"In use\"");
			this.game.Do("click " + Heads + "UI_BG/BtnClose");

			this.game.Do("click " + Role + "Right/PlayerInfo_Main/CharactorInfo_BG/Lab/Lab_AchievementSprite");
			string item = Achievements + "ChildAchievement/Grid/uimiracleachievementitem(Clone)/";
			this.game.Screen(item + "Label_Info \"Reach level 30 (now 30).\"");
			// Claiming the level 30 achievement reports complete_id=[1]. Afterwards the same item
			// path finds the level 60 row, because the claimed row no longer shows a button.
			this.ClickAndWaitServer(item + "Btn_Get", "-> 7500 CmdAchievementDataInfoNtf {complete_id=[1]");
			// Level 60 is not reached: its button (now the only one shown) sends nothing.
			this.game.Do("wait 0.5");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + item + "Btn_Get");
			this.game.Do("wait 0.5");
			this.game.Screen(item + "Label_Info \"Reach level 60 (now 30).\"");
			// 7502 is not in the log after the click, so the unfinished achievement's button sent
			// nothing.
			Assert.DoesNotContain("<- 7502", this.game.Server.Output.Substring(from));
			// The claimed level 30 row's background sends nothing either.
			from = this.game.Server.Output.Length;
			// The bracketed text picks the claimed row among clones of the same name.
			this.game.Do("click " + Achievements + "ChildAchievement/Grid/uimiracleachievementitem(Clone)[Reach level 30 (now 30).]/BG");
			this.game.Do("wait 0.5");
			Assert.DoesNotContain("<- 7502", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Achievements + "MainBG/BtnClose");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void SkillPageLevelsUpASkillAndAPassiveSkillAndPutsTheSecondBarInUse()
		{
			const string Skills = Info + "SkillConfigureUI/";
			const string Update = Skills + "SkillUpdate/";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			// 10000 coins are given before upgrading, so this test does not depend on coins
			// earlier tests left.
			this.Gm("money coin 10000", "-> 516 CmdAttrCoinNtf {coin=");
			this.OpenCharacterPanel();
			this.game.Do("click " + Info + "PagingBtn/BtnNum02_Dark");
			string first = Skills + "InterFace_Left/Scroll View/Table/0/Skill_01/UI_SkillBG/";
			this.game.Screen(first + "Label_SkillName \"Whirlwind\"");
			// The request names the current and target levels: 1 to 2 for skill 102.
			this.ClickAndWaitServer(Update + "Btn_Update", "<- 712 CmdSkillLevelUpReq {skillId=102, level=1, targetLevel=2}", "-> 713 CmdSkillLevelUpRes {skill={skillId=102, skillLevel=2}}");
			this.game.Screen(first + "Label_SkillLevel \"Lv.2\"");
			// Level 3 of the skill asks level 40: the tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Update + "Btn_Update");
			this.game.Screen("gmtipslabel(Clone) \"Your level is too low for the next level of this skill.");
			// At level 30 the skill's level 3 is out of reach, so no 712 request follows the tip.
			Assert.DoesNotContain("<- 712", this.game.Server.Output.Substring(from));

			this.game.Do("click " + Update + "PassiveSkill_Dark");
			this.game.Screen(first + "Label_SkillName \"Toughness\"");
			// The passive tab reuses the same row and update button, now for passive 11.
			this.ClickAndWaitServer(Update + "Btn_Update", "-> 7805 CmdPassiveSkillLevelUpRes {passiveSkill={passiveSkillId=11, type=0, level=2}}");
			this.game.Screen(first + "Label_SkillLevel \"Lv.2\"");

			this.game.Do("click " + Skills + "PagingBtn/BtnConfigure02_Dark");
			this.game.Do("click " + Skills + "ConfigureBtn/2");
			// Switching bars first saves the bar (710), then answers with index 2, after which
			// page 2 reads "In use".
			this.ClickAndWaitServer(Skills + "InterFace_Right/PlayerInfo_Main/LabelBtn_ConfigureSwitch", "<- 710 CmdSkillSaveColumnReq", "-> 716 CmdSkillReplaceColumnRes {index=2}");
			this.game.Screen(Skills + "ConfigureBtn/2/Label \"In use\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");

			// At level 40 the skill takes its last level; the auto upgrade at the top sends nothing, and the next skill's
			// plain upgrade then asks for one level only.
			this.Gm("level 40", "-> 501 CmdAttrBaseNtf");
			this.OpenCharacterPanel();
			this.game.Do("click " + Info + "PagingBtn/BtnNum02_Dark");
			this.game.Screen(first + "Label_SkillName \"Whirlwind\"");
			// With level 40 set just above, the same button now takes Whirlwind from 2 to 3.
			this.ClickAndWaitServer(Update + "Btn_Update", "<- 712 CmdSkillLevelUpReq {skillId=102, level=2, targetLevel=3}", "-> 713 CmdSkillLevelUpRes {skill={skillId=102, skillLevel=3}}");
			this.game.Screen(first + "Label_SkillLevel \"Lv.3\"");
			from = this.game.Server.Output.Length;
			// The auto upgrade on a skill at its top sends no 712 within half a second.
			this.game.Do("click " + Update + "Btn_AutoUpdate");
			this.game.Do("wait 0.5");
			Assert.DoesNotContain("<- 712", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Skills + "InterFace_Left/Scroll View/Table/1/Skill_01/UI_SkillBG");
			// The awaited request is matched only up to skillId=, since the second row's skill is
			// not fixed here.
			string plain = this.ClickAndWaitServer(Update + "Btn_Update", "<- 712 CmdSkillLevelUpReq {skillId=", "-> 713 CmdSkillLevelUpRes");
			// The text ClickAndWaitServer returns is searched for the request's level fields, one
			// level from 1 to 2.
			Assert.Contains(", level=1, targetLevel=2}", plain);
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void EnergyShieldRisesForCrystalsAndBringsItsSkillUntilTheyRunShortAndTheirSourceIsLocked()
		{
			const string Shield = Info + "EnergyShield/";
			const string Upgrade = Shield + "InterFace_Right_Strength/UI_ES_StrenghBG/UI_Btn01";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			// The awaited text is the item's id with a count of 4, the stock the upgrades below
			// draw on.
			this.Gm("additem 19002 4", "infoId=19002, count=4");
			this.OpenCharacterPanel();
			this.game.Do("click " + Info + "PagingBtn/BtnNum05_Dark");
			this.game.Screen(Shield + "InterFace_Right_Strength/Label00 \"Shield level 0\"");
			this.ClickAndWaitServer(Upgrade, "-> 554 CmdAttrShieldLevelUpRes {shieldLevel=1}");
			// Each upgrade click waits 0.3 s after the previous answer.
			this.game.Do("wait 0.3");
			// The second shield level also grants passive 21 at level 1, shown as the skill
			// frame's "1" below.
			this.ClickAndWaitServer(Upgrade, "-> 7802 CmdPassiveSkillUpdateNtf {passiveSkill={passiveSkillId=21, type=2, level=1}}", "-> 554 CmdAttrShieldLevelUpRes {shieldLevel=2}");
			this.game.Screen(Shield + "InterFace_Right_Strength/Label00 \"Shield level 2\"");
			this.game.Screen(Shield + "InterFace_Left/ES_SkillGroup/Skill01/Skill_LvFrame/Label \"1\"");
			// Level 3 asks 50 crystals: the crystal's box, and nothing sent; its only source opens at level 80: the tip.
			this.game.Do("wait 0.3");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Upgrade);
			this.game.Screen("UIRoot/PanelRoot/UIItemInfo/ItemDetail/Label_ItemName \"Shield Crystal\"");
			// 553 is the shield upgrade request; with too few crystals the item box opens instead
			// and nothing is sent.
			Assert.DoesNotContain("<- 553", this.game.Server.Output.Substring(from));
			this.game.Do("click UIRoot/PanelRoot/UIItemInfo/ItemDetail/UI_Btn/03UI_Link_Btn");
			this.game.Screen("gmtipslabel(Clone) \"No way to get it is open yet.");
			this.game.Do("click UIRoot/PanelRoot/UIItemInfo/Sprite");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			// From level 80 the forge is open: its link leads to the guild's forge, for a role without a guild the guild list.
			this.Gm("level 80", "-> 501 CmdAttrBaseNtf");
			this.OpenCharacterPanel();
			this.game.Do("click " + Info + "PagingBtn/BtnNum05_Dark");
			this.game.Do("wait 0.3");
			this.game.Do("click " + Upgrade);
			this.game.Do("click UIRoot/PanelRoot/UIItemInfo/ItemDetail/UI_Btn/03UI_Link_Btn");
			// The bracketed text picks the shield forge among the source rows. The Growth
			// collection's role never joins a guild, so the link lands on the guild list with its
			// search button.
			this.game.Do("click UIRoot/PanelRoot/UIItemInfo/UISource/Scroll View/Grid/miracleuisourceitem(Clone)[Shield forge]/Label_Tips");
			this.game.Screen("UIRoot/PanelRoot/UIAlliance/UIAllianceSub/AllianceList/UI_Search_btn");
			this.game.Do("click UIRoot/PanelRoot/UIAlliance/UIAllianceSub/Backgroud/BtnClose");
			// Level 30 is set back so the shared role is not left at level 80 for the tests that
			// follow.
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void RuneSlotIsOpenedLevelledUpAndGivenARuneWhileALockedOneShowsItsLevel()
		{
			const string Rune = Info + "Rune/";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.Gm("additem 19001 1", "infoId=19001, count=1");
			this.OpenCharacterPanel();
			this.game.Do("click " + Info + "PagingBtn/BtnNum06_Dark");
			this.game.Screen(Rune + "InterFace_Right/RuneEhance/Label01 \"Slot levels: 0\"");
			// The third slot opens at level 80: its tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Rune + "InterFace_Left/Rune_Group/3");
			this.game.Screen("gmtipslabel(Clone) \"Opens at level 80");
			// 8802 is not sent; the locked slot only shows the level it opens at.
			Assert.DoesNotContain("<- 8802", this.game.Server.Output.Substring(from));

			this.game.Do("click " + Rune + "InterFace_Left/Rune_Group/1");
			this.game.Screen(Rune + "InterFace_Right/RuneActivePanel/RuneGridName \"Rune slot 1\"");
			// Slots are numbered from 1 in the UI paths but from 0 in the messages: slot 1 is
			// cellPos=0.
			this.ClickAndWaitServer(Rune + "InterFace_Right/RuneActivePanel/UI_BtnOpen", "-> 8803 CmdRuneActivateNtf {cellPos=0, activated=True}");
			this.ClickAndWaitServer(Rune + "InterFace_Right/RuneEhance/UI_Btn", "-> 8805 CmdRuneEnhanceRes {cellPos=0, cellLevel=1}");
			this.game.Screen(Rune + "InterFace_Left/Rune_Group/1/runeLevel \"Lv.1\"");
			// "Slot levels" sums the slots' levels: one slot at level 1 gives 1.
			this.game.Screen(Rune + "InterFace_Right/RuneEhance/Label01 \"Slot levels: 1\"");

			// The opened slot takes the rune from the bag.
			this.game.Do("click " + Rune + "InterFace_Left/Rune_Group/1");
			this.game.Do("click " + Rune + "InterFace_Right/RuneSelect/Bag/RuneList/Grid/19001");
			this.game.Screen("UIRoot/PanelRoot/UIItemInfo/Rune/Label_ItemName \"Rune of Vigour\"");
			this.game.Do("click UIRoot/PanelRoot/UIItemInfo/Rune/UI_Btn/01UI_Equipl_Btn");
			// Equipping needs the prompt box's OK; the answer names the bag position the rune came
			// from.
			this.ClickAndWaitServer("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", "-> 8807 CmdRuneEquipRes {bagPos=");
			this.game.Screen(Rune + "InterFace_Right/RuneSelect/Title02 \"Rune of Vigour\"");
			this.game.Do("click " + Info + "MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void GmLevelRaisesTheRolesLevelOnTheHud()
		{
			// This waits for the role-level notification 507 rather than 501, the line before the
			// HUD label is checked.
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf {roleId=");
			this.game.Screen(Hud + "lefttop/UIHeadShow/HeadShowDeco01/Lab_HeroLevel \"Lv.30\"");
		}
	}

	/// <summary>
	/// A separate collection gets its own WorldFixture, so the class change stays out of the Growth
	/// collection's world.
	/// </summary>
	[CollectionDefinition("GrowthClass")]
	public class GrowthClassCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The class change, in a world of its own: the role stays of its new class.
	[Collection("GrowthClass")]
	public class GrowthClassTests
	{
		const string Info = "UIRoot/PanelRoot/UIPlayerInfo/";

		readonly Game game;

		public GrowthClassTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		/// <summary>
		/// Opens the chat, types "//gm" and the command, sends it, then hides the chat again. The
		/// wait uses IndexOf starting at `from`, so only a line printed after the command was typed
		/// ends it; an earlier copy of the same line does not.
		/// </summary>
		void Gm(string command, string line)
		{
			const string Chat = "UIRoot/PanelRoot/UI_Chat/povit/";
			this.game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			this.game.Screen(Chat + "MsgPanel/Input/Option/Btn_Send");
			int from = this.game.Server.Output.Length;
			this.game.Do("type " + Chat + "MsgPanel/Input/UI_InputBG/Input //gm " + command);
			this.game.Do("click " + Chat + "MsgPanel/Input/Option/Btn_Send");
			this.game.Server.WaitFor(o => o.IndexOf(line, from, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
		}

		/// <summary>
		/// Opens the character panel's transfer page. Its closing check expects the step 1
		/// condition, so it only passes while the role has not yet changed class.
		/// </summary>
		void OpenTransferPage()
		{
			this.game.Do("wait 0.6");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen(Info + "MainBG/Label \"Character\"");
			this.game.Do("click " + Info + "PagingBtn/BtnNum04_Dark");
			this.game.Screen(Info + "Transfer/TransferInfo/Right/Condition/Condition03/Label_Condition \"The class step 1 task done\"");
		}

		[Fact]
		public void ClassChangesIntoTheRiderOnceTheFirstTaskIsDone()
		{
			const string Ok = Info + "Transfer/TransferInfo/Right/Condition/Btn_OK";
			this.Gm("level 30", "-> 501 CmdAttrBaseNtf");
			this.Gm("money coin 5000", "-> 516 CmdAttrCoinNtf {coin=5000");
			// The first main task is not done: the button takes no click.
			this.OpenTransferPage();
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Ok);
			this.game.Do("wait 0.5");
			// The button is still on screen half a second later and no 508 request appeared: the
			// unmet task condition blocks the click.
			this.game.Screen(Ok);
			Assert.DoesNotContain("<- 508", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Info + "MainBG/BtnClose");

			const string Dialogue = "UIRoot/PanelRoot/UINPCDialogue/";
			this.game.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TaskBtn");
			this.game.Screen("UIRoot/PanelRoot/UITaskMian/DramaTask/UI_Btn");
			this.game.Do("click UIRoot/PanelRoot/UITaskMian/DramaTask/UI_Btn");
			this.game.Screen(Dialogue + "TaskChat/UI_ChatBG");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn");
			this.game.Do("click " + Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn");
			// 1313 shows the first main task is removed as done, which meets the transfer's task
			// condition.
			this.game.Server.WaitFor(o => o.Contains("-> 1313 TaskRemovedNtf"));
			this.game.Do("click " + Dialogue + "TaskDialogue/UI_ClosedBtn");

			this.OpenTransferPage();
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Ok);
			// Both waits start at `from`, so the change notification and the skill grant must come
			// from this click.
			this.game.Server.WaitFor(o => o.IndexOf("-> 509 CmdAttrChangeOccupationNtf {roleId=", from, StringComparison.Ordinal) >= 0);
			// occupation=2 is the Rider.
			Assert.Contains("occupation=2}", this.game.Server.Output.Substring(from));
			this.game.Server.WaitFor(o => o.IndexOf("-> 707 CmdSkillAddNtf {skill=[5]}", from, StringComparison.Ordinal) >= 0);
			this.game.Do("wait 0.6");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen(Info + "Charactor/Right/PlayerInfo_Main/CharactorInfo_BG/Lab/Lab_Occupation \"Rider\"");
			// The Rider's own skills, learned with the change, on its skill page.
			int log = this.game.Player.Output.Length;
			this.game.Do("click " + Info + "PagingBtn/BtnNum02_Dark");
			this.game.Screen(Info + "SkillConfigureUI/InterFace_Left/Scroll View/Table/0/Skill_01/UI_SkillBG/Label_SkillName \"Whirlwind\"");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(log));

			// The class advance: the Rider's page opens on its step 2, the other branch names its class.
			const string Transfer = Info + "Transfer/";
			this.game.Do("click " + Info + "PagingBtn/BtnNum04_Dark");
			this.game.Screen(Transfer + "TransferInfo/Right/Condition/Condition03/Label_Condition \"The class step 2 task done\"");
			this.game.Screen(Transfer + "TransferInfo/Right/Condition/Condition02/Label_Condition \"2000 gold coins\"");
			// Trick02 only shows the other branch's class; Trick01 is chosen again before OK, so
			// the request carries grade=2.
			this.game.Do("click " + Transfer + "PagingBtn/Trick02");
			this.game.Screen(Transfer + "TransferInfo/Right/Condition/Label_TransTips \"Changes into Demon Blade\"");
			this.game.Do("click " + Transfer + "PagingBtn/Trick01");
			// The 516 coin notification is awaited as well, because this step's conditions list
			// 2000 gold coins.
			this.game.ClickAndWaitServer(Ok, "<- 531 CmdAttrOccupationUpgradeReq {grade=2}", "-> 532 CmdAttrOccupationUpgradeRes {grade=2}",
				"-> 539 CmdAttrOccupationUpgradeNtf {roleId=", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Do("wait 0.6");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Do("click " + Info + "PagingBtn/BtnNum04_Dark");
			// Now on step 3, whose level the role lacks: the button takes no click.
			this.game.Screen(Transfer + "TransferInfo/Right/Condition/Condition01/Label_Condition \"Level 50\"");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Ok);
			this.game.Do("wait 0.5");
			this.game.Screen(Ok);
			Assert.DoesNotContain("<- 531", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Info + "MainBG/BtnClose");

			// Advanced, the bag's equipment names the class whose pieces it shows.
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Screen("UIRoot/PanelRoot/UIWareHouse/left/equipment/ChangeOccEquipBtn/Label \"This class\"");
			this.game.Do("click UIRoot/PanelRoot/UIWareHouse/bg/BtnClose");
			this.game.Screen("UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Bag");
		}

		// The archer's class change (a new archer of another account): the Expert learns its own class's skills, shown on its
		// skill page, and the role that sees it keeps running.
		[Fact]
		public void ArcherChangesIntoTheExpertAndLearnsItsClasssSkills()
		{
			// A second Game on another account, disposed at the end of the using block, while
			// this.game's role stays in the world.
			const string Guide = "UIRoot/PanelRoot/NewGuild/", Dialogue = "UIRoot/PanelRoot/UINPCDialogue/";
			// The main client's log length is taken before the archer appears, so only lines
			// written while the archer played are checked at the end.
			int log = this.game.Player.Output.Length;
			using (Game archer = new Game(this.game))
			{
				archer.ToRoleCreation("expert1");
				archer.Do("click " + Game.Create + "ChooseCareer/Archer/dark");
				archer.Do("type " + Game.Create + "name/Lab_Name Expertly");
				archer.Do("click " + Game.Create + "desc/UI_BtnCreate");
				// Its guide leads to the first task, done with the Old Ranger.
				archer.ClickAndWaitServer(Guide + "CopyVessel/UI_TaskBtn", "-> 3604 CmdNewGuideFinishGuideSucRes {guideId=101}");
				archer.ClickAndWaitServer(Guide + "CopyVessel/UI_Btn", "-> 3604 CmdNewGuideFinishGuideSucRes {guideId=102}");
				archer.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
				archer.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
				archer.ClickAndWaitServer(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn", "-> 1313 TaskRemovedNtf");
				archer.Do("click " + Dialogue + "TaskDialogue/UI_ClosedBtn");
				// The awaited amount is 5050, so after the command the archer holds 50 more coins
				// than the amount given.
				archer.Gm("money coin 5000", "-> 516 CmdAttrCoinNtf {coin=5050");
				// Raising the level makes the client send the request for guide 201, which is
				// awaited instead of a level notification.
				archer.Gm("level 30", "<- 3603 CmdNewGuideFinishGuideReq {guideId=201}");
				archer.Do("wait 1.6");
				// The guide's card is clicked after the waits above, before the HUD's character
				// button.
				archer.Do("click " + Guide + "IconCard");
				archer.Do("wait 1");
				archer.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
				archer.Do("click " + Info + "PagingBtn/BtnNum04_Dark");
				archer.Screen(Info + "Transfer/TransferInfo/Right/Condition/Condition01/Label_Condition \"Level 20\"");
				// occupation=5 is requested and the same skill grant as the Rider's, skill=[5], is
				// awaited.
				archer.ClickAndWaitServer(Info + "Transfer/TransferInfo/Right/Condition/Btn_OK", "<- 508 CmdAttrChangeOccupationReq {occupation=5}",
					"-> 509 CmdAttrChangeOccupationNtf {roleId=", "-> 707 CmdSkillAddNtf {skill=[5]}");
				archer.Do("wait 0.6");
				archer.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
				archer.Screen(Info + "Charactor/Right/PlayerInfo_Main/CharactorInfo_BG/Lab/Lab_Occupation \"Expert\"");
				archer.Do("click " + Info + "PagingBtn/BtnNum02_Dark");
				archer.Screen(Info + "SkillConfigureUI/InterFace_Left/Scroll View/Table/0/Skill_01/UI_SkillBG/Label_SkillName \"Whirlwind\"");
				archer.Do("wait 0.5");
				// The archer's whole log must be free of exceptions.
				Assert.DoesNotContain("[Exception]", archer.Player.Output);
			}
			// The main role's log since `log` is free of exceptions too: the role that saw the
			// archer's change keeps running.
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(log));
		}
	}
}
