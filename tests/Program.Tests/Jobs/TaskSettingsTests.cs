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
			// The role's details copied; the hang page is locked below its VIP level.
			this.game.Do("click " + Setting + "Panel_System/ButtonGroup/Btn_CopyMessage");
			this.game.Screen("gmtipslabel(Clone) \"Your role's details are copied.");
			this.game.Do("click " + Setting + "PagingBtn/BtnNum05_Dark");
			this.game.Screen("gmtipslabel(Clone) \"The hang tasks open at level 1 with VIP 2.");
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

		[Fact]
		public void OldRangersClickOpensHisDialogueWhereTheStoryTaskIsHandedIn()
		{
			const string Dialogue = Panels + "UINPCDialogue/";
			const string Ranger = "PoolManagerNpcGameObj/NpcGameObjPool/3/ranger001";
			// The hero stands within the Old Ranger's reach (at the start, or back from an errand): a click on him opens his
			// dialogue, with the story task to hand in.
			this.game.Screen(Ranger);
			this.game.Do("click " + Ranger);
			this.game.Screen(Dialogue + "TaskDialogue/SpecialDialogue/Label_TaskBtn [button] \"[Story] Meet the Ranger\"");
			this.game.Do("click " + Dialogue + "TaskDialogue/SpecialDialogue/Label_TaskBtn");
			this.game.Screen(Dialogue + "TaskChat/Label \"Welcome, traveller. Wolves roam the meadow.\"");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskChat/Label \"I will deal with them.\"");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn");
			this.game.ClickAndWaitServer(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn", "<- 1303", "-> 1313 TaskRemovedNtf {infoIds=[1]}");
			this.game.Do("click " + Dialogue + "TaskDialogue/UI_ClosedBtn");
			this.game.Screen("UITaskManager/UIWidge/UITask/TaskBox/DragPlanPar/1/Label_MainTask \"Wolf Hunt\"");
		}

		[Fact]
		public void BountyAndBranchTasksAreHandedInAndTheLevelUpEntriesLeadToTheBounties()
		{
			const string Tracker = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/DragPlanPar/DragPlan/Grid/";
			const string Bounty = Panels + "UITaskMian/BountyTask/";
			const string Dialogue = Panels + "UINPCDialogue/";
			// The tracker's bounty row opens the task window's Bounty page: five bounties offered; one accepted is done at once.
			this.game.Screen(Tracker + "20/Label_MainTask \"Bounties 0/20\"");
			this.game.Do("click " + Tracker + "20");
			string screen = this.game.Screen(Bounty + "Task_Left/Task/Task_Bright_05/Label");
			Assert.Contains("/Label \"Lost Letter\"", screen);
			this.game.Do("click " + Bounty + "Task_Left/Task/Task_Bright_02");
			this.game.ClickAndWaitServer(Bounty + "Task_Right/ReceiveBtn", "-> 1322 NewTaskAcceptNtf {all_tasks=[{infoId=2000", "process=1, total_process=1}]}");
			this.game.Screen(Bounty + "Task_Right/UI_TaskAimsBG/Label \"Done: hand it in\"");
			// The page's buttons take no second click within 0.3 s.
			this.game.Do("wait 0.4");
			this.game.ClickAndWaitServer(Bounty + "Task_Right/CommitBtn", "-> 517 CmdAttrLevelExpNtf {level=1, exp=", "-> 1313 TaskRemovedNtf", "-> 1327 CmdTaskUpdateRewardDayTimesNtf");
			this.game.Screen(Bounty + "Task_Right/Label_Progress/Label_ProgressNum \"1/20\"");
			this.game.Screen("0 coins.");
			// The Side page: the branch task, walked to and handed in at the Old Ranger; its next waits for level 10.
			this.game.Do("click " + Panels + "UITaskMian/SubPanel/Table/M_4/M_4");
			this.game.Screen(Panels + "UITaskMian/DramaTask/Label_Drama \"The Old Ranger needs herbs for his wounds.\"");
			this.game.Do("click " + Panels + "UITaskMian/DramaTask/UI_Btn");
			this.game.Screen(Dialogue + "TaskChat/Label \"Thank you, these will heal me.\"");
			this.game.Do("click " + Dialogue + "TaskChat/UI_ChatBG");
			this.game.Screen(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn");
			this.game.ClickAndWaitServer(Dialogue + "TaskDialogue/Task/RewardItem/UI_GetBtn", "-> 1313 TaskRemovedNtf", "-> 1322 NewTaskAcceptNtf {all_tasks=[{infoId=30002");
			this.game.Screen(Tracker + "5/Label_MainTask \"The Ranger's Second Errand\"");
			// Its row opens it on the Side page; its Go tells the level and shows the level-up entries; the bounties' entry
			// opens the Bounty page.
			this.game.Do("click " + Tracker + "5");
			this.game.Screen(Panels + "UITaskMian/DramaTask/Label_Drama \"The Old Ranger has more work for you at level 10.\"");
			this.game.Do("click " + Panels + "UITaskMian/DramaTask/UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"Your level is too low for this task: level up first.");
			this.game.Screen("HotKey/DragPlan/Grid/4 [button] \"Bounty Tasks\"");
			this.game.Do("click UIRoot/PanelRoot/GameUI/HotKey/DragPlan/Grid/4");
			this.game.Screen(Bounty + "Task_Right/Label_Progress/Label_ProgressNum \"1/20\"");
			this.game.Do("click " + Panels + "UITaskMian/Task_MainBG/BtnClose");
			this.game.Screen(Tracker + "20/Label_MainTask \"Bounties 1/20\"");
			// The finish-all prices the 19 bounties left (ConstData 406); short of diamonds its OK offers more and sends nothing;
			// with them it finishes the day's bounties and the tracker's row goes.
			const string Prompt = Panels + "UIPromptBox/";
			this.game.Do("click " + Tracker + "20");
			this.game.Do("click " + Bounty + "Task_Left/Refresh/UI_Completed_Btn");
			this.game.Screen(Prompt + "Grid/Lab_Tips1 \"Finish the 19 bounties left for 190 diamonds?\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Prompt + "UI_Btn_OK");
			this.game.Screen(Prompt + "Grid/Lab_Tips1 \"Not enough tickets. Get more?\"");
			this.game.Do("click " + Prompt + "UI_Btn_Cancel");
			Assert.DoesNotContain("<- 1333", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UITaskMian/Task_MainBG/BtnClose");
			this.game.Gm("money ticket 190", "-> 516 CmdAttrCoinNtf {ticket=190");
			this.game.Do("click " + Tracker + "20");
			this.game.Do("click " + Bounty + "Task_Left/Refresh/UI_Completed_Btn");
			this.game.Screen(Prompt + "Grid/Lab_Tips1 \"Finish the 19 bounties left for 190 diamonds?\"");
			this.game.ClickAndWaitServer(Prompt + "UI_Btn_OK", "-> 516 CmdAttrCoinNtf {ticket=0", "rewardDayTimes=20}", "-> 1334 CmdTaskOneKeyFinishRewardRes");
			this.game.Screen(Bounty + "Task_Right/Label_Progress/Label_ProgressNum \"20/20\"");
			this.game.Do("click " + Panels + "UITaskMian/Task_MainBG/BtnClose");
			screen = this.game.Screen(Tracker + "5/Label_MainTask");
			Assert.DoesNotContain(Tracker + "20/", screen);
		}
	}
}
