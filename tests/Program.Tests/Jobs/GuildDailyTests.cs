using System;
using System.Text.RegularExpressions;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("GuildDaily")]
	public class GuildDailyCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The guild's daily activities beside the caravan of GuildTests, from the HUD of the role in the world; the role
	// founds its guild "Carters" once, and other players' roles are those the stand-in holds.
	[Collection("GuildDaily")]
	public class GuildDailyTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";
		const string Info = Panels + "UINewAlliance_Info/";
		const string Member = Panels + "UINewAlliance_Member/";

		readonly Game game;

		public GuildDailyTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Types the line into the stand-in and waits until it has printed the answer.
		void Typed(string line, string answer)
		{
			int from = this.game.Server.Output.Length;
			this.game.Server.Send(line);
			this.game.Server.WaitFor(o => o.IndexOf(answer, from, StringComparison.Ordinal) >= 0);
		}

		// The guild's info page from the HUD's guild button; the guild is founded from the guild list the first time.
		void OpenGuild()
		{
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
			if (this.game.Screen("PagingBtn_Right/").Contains(Info))
			{
				return;
			}
			string list = Panels + "UIAlliance/UIAllianceSub/";
			this.game.Do("click " + list + "PagingBtn_Right/2");
			this.game.Do("type " + list + "CreateAlliance/AllianceName/Label_Name Carters");
			this.game.ClickAndWaitServer(list + "CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
			this.game.Screen(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Carters\"");
		}

		void CloseGuild()
		{
			this.game.Do("click " + Info + "Backgroud/BtnClose");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
		}

		[Fact]
		public void AnotherMembersCaravanIsHelpedWithItsGoodsFromTheMemberList()
		{
			this.OpenGuild();
			this.Typed("role Porter", "[console] role Porter is");
			this.Typed("seekhelp Porter", "[console] Porter asks the guild for help with its caravan");
			this.game.Do("click " + Info + "PagingBtn_Right/2");
			string row = Member + "MemberList/MemberList/ListDetails/Grid/2/Item/";
			this.game.Screen(row + "Label_Name \"Porter\"");
			string help = Member + "UIAllianceSeekHelp/";
			string goods = help + "SeekHelpContent/SeekHelpList/Grid/ui_allenceotherhelpitem(Clone)/";
			string screen = this.game.Screen(Member + "MemberList/MemberList/ListDetails/Grid/");
			string mine = Regex.Match(screen, Regex.Escape(Member + "MemberList/MemberList/ListDetails/Grid/") + "[0-9]+/Item/(?=Label_Name \"Tester\")").Value;
			int total = int.Parse(Regex.Match(screen, Regex.Escape(mine + "Label_Contribution_Total \"") + "([0-9]+)").Groups[1].Value);
			this.game.ClickAndWaitServer(row + "BtnSeekHelp", "<- 5509 CmdGuildCaravanHelpLookReq", "-> 5510 CmdGuildCaravanHelpLookRes {roleId=", "seekHelps=[1]");
			screen = this.game.Screen(goods + "Label_SeekHelpNum \"20/2\"");
			Assert.Contains(help + "SeekHelpBG/BG1/Label_SeekHelpName \"Porter asks the guild for help with its caravan's goods\"", screen);
			Assert.Contains(goods + "Btn_SeekHelp/Label \"10 diamonds\"", screen);
			// The call for help is a row of the guild's chat too, whose link opens the goods there.
			this.CloseGuild();
			const string Chat = Panels + "UI_Chat/povit/MsgPanel/";
			this.game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			this.game.Do("click " + Chat + "PagingBtn/BtnNum02_Dark");
			screen = this.game.Screen("]Porter's caravan asks the guild for help with its goods. Help it![/url]");
			string call = Regex.Match(screen, Regex.Escape(Chat + "Scroll View/Grid/") + "[0-9]+/Back/Label(?= \"[^\"]*Porter's caravan)").Value;
			this.game.ClickAndWaitServer(call, "<- 5515 CmdGuildCaravanTestHelpLookReq {roleId=", "tagId=1}", "-> 5510 CmdGuildCaravanHelpLookRes {roleId=", "seekHelps=[1]");
			this.game.Screen(goods + "Label_SeekHelpNum \"20/2\"");
			// For diamonds the role has not: refused, the tip tells why.
			this.game.Do("click " + goods + "Btn_SeekHelp");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Hand in 10 diamonds for");
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "tagId=1, useTicket=True}", "-> 11 ErrorMsg {err=502}");
			this.game.Screen("gmtipslabel(Clone) \"Not enough diamonds.");
			this.game.Do("click " + goods + "Btn_Pay");
			screen = this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Hand in 2 Enhance Stone for");
			// The contribution the prompt promises is the one given, and the member list counts it.
			string promised = Regex.Match(screen, "Hand in 2 Enhance Stone for ([0-9]+) contribution\\?").Groups[1].Value;
			Assert.NotEqual("", promised);
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 5511 CmdGuildCaravanHelpReq {roleId=", "tagId=1, useTicket=False}",
				"-> 3324 CmdGuildMemberUpdateNtf {memId=", "attrId=7, intVal=" + (total + int.Parse(promised)) + "}",
				"-> 3324 CmdGuildMemberUpdateNtf {memId=", "attrId=10, intVal=0", "-> 5512 CmdGuildCaravanHelpRes {helpCount=1");
			this.game.Screen("gmtipslabel(Clone) \"Contribution +" + promised);
			this.game.Screen("gmtipslabel(Clone) \"Goods delivered.");
			this.game.Screen(mine + "Label_Contribution_Total \"" + (total + int.Parse(promised)) + "\"");
			screen = this.game.Screen(row + "Label_Name \"Porter\"");
			Assert.DoesNotContain(row + "BtnSeekHelp", screen);
			Assert.DoesNotContain(help + "SeekHelpBG", screen);
			// Out of the world to the role list and back in: the caravan's data (its day's help) comes at world entry.
			this.CloseGuild();
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.ClickAndWaitServer(Panels + "UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
			this.game.Screen("UIRoot/PanelRoot/UIChooseCharactor/Charas/Chara1/Dark/Lab_Name \"Tester\"");
			this.game.ClickAndWaitServer("UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame", "-> 5501 CmdGuildCaravanDataNtf {", "helpCount=1, lastHelpTime=", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
			this.OpenGuild();
			// The role's own caravan, set out after, counts the day's help.
			const string Caravan = Panels + "UINewAlliance_Caravan/";
			this.game.Do("click " + Info + "PagingBtn_Right/3");
			this.game.Do("click " + Panels + "UINewAlliance_Build/AllianceHouse/Sprite_HouseBG/UI_HouseBtn9");
			this.game.ClickAndWaitServer(Caravan + "NoOpenNode/DataNode/BtnLoading", "-> 5504 CmdGuildCaravanAcceptRes {", "helpCount=1}");
			this.game.Screen(Caravan + "OpenNode/DataNode/Label_Schedule/Label_ScheduleNum \"1/5\"");
			this.game.Do("click " + Caravan + "Backgroud/BtnClose");
			this.CloseGuild();
		}

		[Fact]
		public void GuildPartyIsEnteredFromTheGuildsInfoItsQuizAnsweredAndAToastDrunk()
		{
			const string Reception = "UIRoot/PanelRoot/GameUI/uialliancereception(Clone)/";
			const string Quiz = "UIRoot/PanelRoot/GameUI/uireceptiontest(Clone)/AnserObj/";
			this.game.Gm("money coin 200", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Gm("level 80", "-> 517 CmdAttrLevelExpNtf {level=80,");
			int shown = this.game.Player.Output.Length;
			this.OpenGuild();
			this.game.ClickAndWaitServer(Info + "AllianceInfo/BtnNode/UI_Btn_Return", "<- 3713 CmdGuildInstanceEnterSceneReq", "-> 601 CmdMapRoleEnterNtf {mapId=235",
				"-> 3714 CmdGuildInstanceEnterSceneNtf", "-> 5202 CmdGuildPartyEnterNtf");
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Guild Hall\"");
			this.Typed("party", "[console] guild party 2");
			this.Typed("party quiz", "-> 5204 CmdGuildPartyQuizNtf {quizId=1}");
			string screen = this.game.Screen(Quiz + "Background/Label_Question \"Question 1/10: Which building raises the guild's level?\"");
			Assert.Contains(Quiz + "2/Label_Answer \"The main hall\"", screen);
			this.game.ClickAndWaitServer(Quiz + "2", "<- 5205 CmdGuildPartyQuizAnswerReq {result=2}", "-> 5206 CmdGuildPartyQuizAnswerRes {isOk=True, myQuizOkNum=1");
			this.game.Screen(Quiz + "Background/Label_Accurate/Label \"1/10\"");

			// The quiz over: its prize, then the toasts.
			this.Typed("party end", "-> 5208 CmdGuildPartyQuizEndNtf");
			this.game.Screen(Reception + "GoToReception/UI_Btn_Get");
			this.game.Do("click " + Reception + "GoToReception/UI_Btn_Get");
			screen = this.game.Screen(Reception + "Option/BG/Label_Tips02/Time \"3/3\"");
			// At level 80 (its LevelInfo row) the toasts give its exp standard 80000 once and three times, and no exception.
			Assert.Contains(Reception + "Option/Option_Common/RewardFrame/Label \"80000\"", screen);
			Assert.Contains(Reception + "Option/Option_Advanced/RewardFrame/Label \"240k\"", screen);
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
			// The advanced toast without its diamonds: the recharge prompt, nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Reception + "Option/Option_Advanced/2");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"You do not have enough diamonds.");
			Assert.DoesNotContain("5209", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIPromptBox/UI_Btn_Cancel");
			this.game.Do("wait 0.6");
			this.game.ClickAndWaitServer(Reception + "Option/Option_Common/1", "<- 5209 CmdGuildPartyToastReq {toastType=1}", "-> 5210 CmdGuildPartyToastRes {toastType=1, prizeItems=[{infoId=2001, num=1}], myToastCount=1");
			this.game.Screen(Reception + "Option/BG/Label_Tips02/Time \"2/3\"");
			this.Typed("party close", "[console] guild party 0");
			this.game.Gm("level 1", "-> 517 CmdAttrLevelExpNtf {level=1,");
			this.game.ClickAndWaitServer(Hud + "ExitButton/Sprite_Exit", "<- 1004 CmdInstanceQuitReq", "-> 601 CmdMapRoleEnterNtf {mapId=101");
		}

		[Fact]
		public void GuildTaskOfTheDayAndTheCaravanShowInTheTaskTrackerAndWindow()
		{
			const string Grid = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/DragPlanPar/DragPlan/Grid/";
			this.OpenGuild();
			this.CloseGuild();
			this.Typed("guildtasks", "[console] guild tasks given");
			string screen = this.game.Screen(Grid + "1/Label_MainTask \"Guild Task (round 1)\"");
			Assert.Contains(Grid + "1/Label_TaskType \"[Guild]\"", screen);
			Assert.Contains(Grid + "7/Label_MainTask/Label_MainTask1 \"Load the caravan's goods\"", screen);
			// The task window's guild page: the task, its rewards and the day's round.
			const string Window = "UIRoot/PanelRoot/UITaskMian/";
			this.game.Do("click UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TaskBtn");
			this.game.Screen(Window + "SubPanel/Table/M_5/M_5 [button] \"Guild\"");
			this.game.Do("click " + Window + "SubPanel/Table/M_5/M_5");
			screen = this.game.Screen(Window + "BuildingTask/TaskDataData/Label_TaskName \"Guild Errand\"");
			Assert.Contains(Window + "BuildingTask/TaskDataData/Rewards/UI_TaskContriBG/Label \"10\"", screen);
			Assert.Contains(Window + "BuildingTask/TaskDataData/Label_Process/Label_Process \"1/5\"", screen);
			// Its Go walks the hero to the task's NPC (a talk task is done at once), whose words, once read, hand it in: the next
			// task follows.
			const string Dialogue = Panels + "UINPCDialogue/";
			this.game.Do("click " + Window + "BuildingTask/TaskDataData/BtnGoTo");
			this.game.Screen(Dialogue + "TaskChat/Label \"The guild sends its greetings? Tell them the road is safe.\"");
			this.game.ClickAndWaitServer(Dialogue + "TaskChat/UI_ChatBG", "<- 4703", "-> 4705", "-> 4702");
			this.game.Screen(Grid + "1/Label_MainTask \"Guild Task (round 2)\"");
			// The tracker's row of the next task leads to the NPC too.
			this.game.Do("click " + Grid + "1");
			this.game.Screen(Dialogue + "TaskChat/Label \"The guild sends its greetings? Tell them the road is safe.\"");
			this.game.ClickAndWaitServer(Dialogue + "TaskChat/UI_ChatBG", "<- 4703");
		}
	}
}
