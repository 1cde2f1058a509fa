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

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines after it.
		string ClickAndWaitServer(string path, params string[] lines) => this.game.ClickAndWaitServer(path, lines);

		// From the server list: the server, the start, the role chosen, into the world again.
		void EnterAgain()
		{
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Game.Servers + "UI_Left/LeftGrid/0");
			this.game.Screen(Game.Servers + "UI_Right/RightGrid/1/Lab_ServerNum");
			this.game.Do("click " + Game.Servers + "UI_Right/RightGrid/1");
			this.game.Screen("UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
			this.game.Do("click UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
			this.ToWorldFromRoles(from);
		}

		void ToWorldFromRoles(int from)
		{
			this.game.Screen("UIRoot/PanelRoot/UIChooseCharactor/Charas/Chara1/Dark/Lab_Name \"Tester\"");
			this.game.Do("click UIRoot/PanelRoot/UIChooseCharactor/RightBottom/UI_BtnEnterGame");
			this.game.Server.WaitFor(o => o.IndexOf("-> 609 CmdMapLoadOkRes", from, StringComparison.Ordinal) >= 0);
			if (this.game.Server.Output.IndexOf("-> 3509 CmdExpPoolOffPrizeInfoNtf", from, StringComparison.Ordinal) >= 0)
			{
				// Back after time away: the offline reward's panel covers the HUD until it is closed.
				this.game.Screen("UIRoot/PanelRoot/UIOfflineReward/BtnGroup/BtnClosed");
				this.game.Do("click UIRoot/PanelRoot/UIOfflineReward/BtnGroup/BtnClosed");
			}
			this.game.Screen(Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName");
		}

		// Back in the world after leaving it: nothing of the left world threw, and the monsters' and NPCs' names show again.
		void NoExceptionAndNamesShow(int fromPlayer)
		{
			this.game.Screen("HUDRoot/HUDMonsterPool/");
			string screen = this.game.Screen("/Grid/NAME \"Old Ranger\"");
			Assert.Contains("HUDRoot/HUDMonsterPool/", screen);
			// The HUD goes at the end of the frame that cleared the role, but the exp pool's 1-second timer ends with the role.
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(fromPlayer));
		}

		// The role's own objects read the role 2 s after they start (MiraclePlayerPetController.CreateSprite), and a role left
		// in that frame (the world's objects go at its end) leaves them none, as in Unity: the world is left only once the
		// role's name shows over it and two of the program's heartbeats (3 s apart) are answered after that.
		void InTheWorldAWhile()
		{
			this.game.Screen("/Grid/NAME \"[ffffff]Tester[-]\"");
			int from = this.game.Server.Output.Length;
			this.game.Server.WaitFor(o =>
			{
				int first = o.IndexOf("-> 114 CmdRoleHeartBeatRes", from, StringComparison.Ordinal);
				return first >= 0 && o.IndexOf("-> 114 CmdRoleHeartBeatRes", first + 1, StringComparison.Ordinal) >= 0;
			});
		}

		[Fact]
		public void DroppedLinkReconnectsAndKickAndSettingsLeadBackIntoTheWorld()
		{
			int from = this.game.Server.Output.Length;
			this.game.Server.Send("drop");
			this.game.Server.WaitFor(o => o.IndexOf("-> 119 CmdRoleReconnectRes {ret=0, alive=True}", from, StringComparison.Ordinal) >= 0);
			from = this.game.Server.Output.Length;
			this.game.Server.WaitFor(o => o.IndexOf("-> 114 CmdRoleHeartBeatRes", from, StringComparison.Ordinal) >= 0);

			this.InTheWorldAWhile();
			this.game.Server.Send("kick 1");
			this.game.Screen("UIRoot/PanelRoot/UIReconnection/Btn_02/Text \"Your account has logged in elsewhere.\"");
			int fromPlayer = this.game.Player.Output.Length;
			this.game.Do("click UIRoot/PanelRoot/UIReconnection/Btn_02");
			this.game.Screen(Game.Servers + "UI_Left/LeftGrid/0/Label \"Recommended\"");
			this.game.Screen(Game.Servers + "UI_Left/LeftGrid/2/Label \"1-10 servers\"");
			this.EnterAgain();
			this.NoExceptionAndNamesShow(fromPlayer);

			this.InTheWorldAWhile();
			const string Buttons = "UIRoot/PanelRoot/UISetting/Panel_System/ButtonGroup/";
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.Screen(Buttons + "Btn_ChangeRole");
			from = this.game.Server.Output.Length;
			fromPlayer = this.game.Player.Output.Length;
			this.ClickAndWaitServer(Buttons + "Btn_ChangeRole", "<- 117 CmdRoleReturnLobbyReq", "-> 104 CmdRoleListRes");
			// Another role enters the town meanwhile: the role list is not shown it (no exception follows).
			using (Game other = new Game(this.game))
			{
				other.InWorld("passer", "Passer");
			}
			this.ToWorldFromRoles(from);
			this.NoExceptionAndNamesShow(fromPlayer);

			this.InTheWorldAWhile();
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
			this.game.Screen(Buttons + "Btn_ChangeServer");
			fromPlayer = this.game.Player.Output.Length;
			this.ClickAndWaitServer(Buttons + "Btn_ChangeServer", "<- 111 CmdRoleExitGameReq");
			this.game.Screen(Game.Servers + "UI_Left/LeftGrid/0");
			// The settings' account change is the SDK's (its button shows on its channel only): the start page's own
			// leads to the account login page, where the same account logs in again.
			this.game.Do("click " + Game.Servers + "UI_Left/LeftGrid/0");
			this.game.Screen(Game.Servers + "UI_Right/RightGrid/1/Lab_ServerNum");
			this.game.Do("click " + Game.Servers + "UI_Right/RightGrid/1");
			this.game.Screen("UIRoot/PanelRoot/UIAccountState/Start/Btn_ChangeAccount");
			this.game.Do("click UIRoot/PanelRoot/UIAccountState/Start/Btn_ChangeAccount");
			this.game.Screen(Game.Login + "Input_Account");
			this.game.Do("type " + Game.Login + "Input_Account jobs");
			this.game.Do("click " + Game.Login + "Btn_Login");
			this.EnterAgain();
			this.NoExceptionAndNamesShow(fromPlayer);
		}

		// Each class the creation screen offers enters the world with no exception and puts a chapter in its magic book; the
		// fourth class, not open, takes no click.
		[Theory]
		[InlineData("Archer", "archer1", "Arrow")]
		[InlineData("Magician", "wizard1", "Spell")]
		public void EachClassEntersTheWorldAndReachesTheMagicBook(string career, string account, string role)
		{
			using (Game other = new Game(this.game))
			{
				other.ToRoleCreation(account);
				other.Do("click " + Game.Create + "ChooseCareer/" + career + "/dark");
				other.Do("click " + Game.Create + "ChooseCareer/Mysterious/dark");
				other.Do("type " + Game.Create + "name/Lab_Name " + role);
				int from = this.game.Server.Output.Length;
				other.Do("click " + Game.Create + "desc/UI_BtnCreate");
				this.game.Server.WaitFor(o => o.IndexOf("-> 8400 CmdMagicBookInfoNtf", from, StringComparison.Ordinal) >= 0);
				Assert.Matches("-> 106 CmdRoleCreateRes {role={[^}]*name=\"" + role + "\"[^}]*occupation=" + (career == "Archer" ? 4 : 7), this.game.Server.Output.Substring(from));
				const string Book = "UIRoot/PanelRoot/UIMagicBook/";
				other.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_10_Magic");
				other.Do("click " + Book + "Left/btnview");
				other.Do("click " + Book + "Right/ChapterSelect/Bag/ChapterList/Grid/10101");
				other.ClickAndWaitServer("UIRoot/PanelRoot/UIItemInfo/ItemDetail/UI_Btn/07UI_Chapter_Btn", "-> 8404 CmdMagicBookInlayChapterRes {infoId=10101, bodypos=1}");
				other.Screen(Book + "Left/TopDeco01/Num_Score \"150\"");
				Assert.DoesNotContain("[Exception]", other.Player.Output);
			}
		}

		[Fact]
		public void ARoleIsDeletedWithTheCodeTypedOnTheKeypad()
		{
			const string Roles = "UIRoot/PanelRoot/UIChooseCharactor/";
			const string Delete = "UIRoot/PanelRoot/UI_DeleteRole/";
			const string Keys = Delete + "KeyBoard/";
			using (Game game = new Game())
			{
				// Two roles of the account, the second the one played last.
				game.InWorld("roledelete", "Keeper");
				foreach (string role in new[] { "Goner", null })
				{
					game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
					game.ClickAndWaitServer("UIRoot/PanelRoot/UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
					if (role != null)
					{
						game.Screen(Roles + "Charas/Chara1/Dark/Lab_Name \"Keeper\"");
						game.Do("click " + Roles + "Charas/Chara2");
						game.Screen(Game.Create + "desc/UI_BtnCreate");
						game.Do("type " + Game.Create + "name/Lab_Name " + role);
						game.ClickAndWaitServer(Game.Create + "desc/UI_BtnCreate", "-> 106 CmdRoleCreateRes", "-> 609 CmdMapLoadOkRes");
						game.Screen(Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName");
					}
				}
				game.Screen(Roles + "Charas/Chara2/Dark/Lab_Name \"Keeper\"");
				game.Do("click " + Roles + "UI_BtnDeleteRole");
				string screen = game.Screen(Delete + "Lab_Role/Role_Name \"Goner\"");
				// No code typed, then a wrong one: each its tip, and nothing is sent.
				int from = game.Server.Output.Length;
				game.Do("click " + Delete + "UI/BlackBG/Btn_OK");
				game.Screen("gmtipslabel(Clone) \"Type the code shown on the keypad first.");
				string code = System.Text.RegularExpressions.Regex.Match(game.Screen(Delete + "UI/UI_InputBG/UI_CodeBG/Label_Code"), "Label_Code \"(\\d+)\"").Groups[1].Value;
				game.Do("click " + Delete + "UI/UI_InputBG/UI_InputFrame");
				foreach (char digit in code == "1000" ? "1001" : "1000")
				{
					game.Do("click " + Keys + "UI_Btn_Num" + digit);
				}
				game.Do("click " + Keys + "UI_Btn_OK");
				game.Do("click " + Delete + "UI/BlackBG/Btn_OK");
				game.Screen("gmtipslabel(Clone) \"[FF0000]Wrong code. Type the new code shown.");
				Assert.DoesNotContain("<- 107", game.Server.Output.Substring(from));

				code = System.Text.RegularExpressions.Regex.Match(game.Screen(Delete + "UI/UI_InputBG/UI_CodeBG/Label_Code"), "Label_Code \"(\\d+)\"").Groups[1].Value;
				game.Do("click " + Delete + "UI/UI_InputBG/UI_InputFrame");
				foreach (char digit in code)
				{
					game.Do("click " + Keys + "UI_Btn_Num" + digit);
				}
				game.Do("click " + Keys + "UI_Btn_OK");
				game.Screen(Delete + "UI/UI_InputBG/UI_InputFrame/Label \"" + code + "\"");
				game.ClickAndWaitServer(Delete + "UI/BlackBG/Btn_OK", "<- 107 CmdRoleRemoveReq", "-> 108 CmdRoleRemoveRes");
				screen = game.Screen(Roles + "Charas/Chara1/Dark/Lab_Name \"Keeper\"");
				Assert.DoesNotContain("Goner", screen);
				// The stand-in forgot it: the role list it sends next holds the other role only.
				game.Do("click " + Roles + "UI_BtnComeBack");
				game.ClickAndWaitServer("UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn", "-> 104 CmdRoleListRes");
				screen = game.Screen(Roles + "Charas/Chara1/Dark/Lab_Name \"Keeper\"");
				Assert.DoesNotContain("Goner", screen);
			}
		}

		// Back from role creation after the hidden server list has asked for the list again (every 30 s, constant 455):
		// the toggles it made while hidden go with the list's refresh and never start; the pages show, nothing throws.
		[Fact]
		public void BackFromRoleCreationAfterTheHiddenServerListRefreshed()
		{
			using (Game other = new Game(this.game))
			{
				int from = this.game.Server.Output.Length;
				other.ToRoleCreation("backlater");
				this.game.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(from), "userId=\"backlater\"").Count >= 2);
				other.Do("click " + Game.Create + "ChooseCareer/btnback");
				other.Screen(Game.Servers + "UI_Left/LeftGrid/0/Label \"Recommended\"");
				Assert.DoesNotContain("[Exception]", other.Player.Output);
			}
		}

		[Fact]
		public void WorldMapTakesTheRoleToAnotherMapAndTheLineChanges()
		{
			const string Map = "UIRoot/PanelRoot/UIMap/";
			const string MapName = Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName";
			this.game.Do("click " + MapName);
			this.game.Screen(Map + "WorldMap/Area/Area_02/Lab_Name \"Misty Forest\"");
			// The map the role is on is refused with a tip, and nothing is sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Map + "WorldMap/Area/Area_01");
			this.game.Screen("gmtipslabel(Clone) \"You are on this map already.");
			Assert.DoesNotContain("<- 607", this.game.Server.Output.Substring(from));
			this.ClickAndWaitServer(Map + "Backgroud/UI_CutoverBtn", "-> 642 CmdMapLiteMapDataRes");
			this.game.Screen(Map + "DistrictMap/Label_MapName \"Meadow Town\"");
			// A click on the district map walks the hero to its point: the pixel (745, 465), 105 right of and above the map's
			// centre on the 1280 by 720 screen, is the town's (-58.4, -58.4) by the herb patch, the stand-in's (69.6, 69.6).
			from = this.game.Server.Output.Length;
			int logged = this.game.Player.Output.Length;
			this.game.Do("click " + Map + "DistrictMap/Interface_Left/Texture_Map @ 745 465");
			this.game.Player.WaitFor(o => o.IndexOf("Want go to game pos (-58.4, 0.0, -58.4)", logged, StringComparison.Ordinal) >= 0);
			this.game.Server.WaitFor(o =>
			{
				var moves = System.Text.RegularExpressions.Regex.Matches(o.Substring(from), @"<- 605 CmdMapRoleMoveReq \{clientdstPosX=([-\d.]+), clientdstPosY=([-\d.]+)\}");
				return moves.Count > 0 && Math.Abs(float.Parse(moves[moves.Count - 1].Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture) - 69.6f) < 2f
					&& Math.Abs(float.Parse(moves[moves.Count - 1].Groups[2].Value, System.Globalization.CultureInfo.InvariantCulture) - 69.6f) < 2f;
			});
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(logged));
			this.game.Do("click " + Map + "DistrictMap/UI_CutoverBtn");
			this.ClickAndWaitServer(Map + "WorldMap/Area/Area_02", "<- 607 CmdMapRoleChgMapReq {mapId=102}", "-> 601 CmdMapRoleEnterNtf {mapId=102", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(MapName + " [button] \"Misty Forest\"");
			this.game.Do("click " + MapName);
			this.ClickAndWaitServer(Map + "WorldMap/Area/Area_01", "-> 601 CmdMapRoleEnterNtf {mapId=101", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(MapName + " [button] \"Meadow Town\"");

			this.game.Do("click " + Hud + "lefttop/UIHeadShow/Sub_Line");
			this.game.Screen("UIRoot/PanelRoot/UISubLineChange/Grid/Line3/Label_Line \"3\"");
			this.game.Do("click UIRoot/PanelRoot/UISubLineChange/Grid/Line2");
			this.ClickAndWaitServer("UIRoot/PanelRoot/UISubLineChange/Btn_OK", "<- 637 CmdMapChangeLineReq {line=2}", "-> 601 CmdMapRoleEnterNtf {mapId=101, posX=0, posY=0, line=2", "-> 609 CmdMapLoadOkRes");
			this.game.Screen(Hud + "lefttop/UIHeadShow/Sub_Line/Label \"Line 2\"");
		}

		// A program of its own: the prologue comes before the login, on the in-client server.
		[Fact]
		public void ProloguePlaysOnTheInClientServerAndItsExitLeadsToTheLogin()
		{
			using (Game story = new Game("i|StorySeverSwitch|1\n"))
			{
				story.Screen(Hud + "rtop/UI_LobbyMap/UI_MapBG/Lab_MapName [button] \"The Fallen Gate\"");
				// The story hero, made before any role, bears its class's name; the in-client server puts it on line 0.
				story.Screen("HUDRoot/HUDPlayerPool/1/Grid/NAME \"[ffffff]Rider[-]\"");
				story.Screen(Hud + "lefttop/UIHeadShow/Sub_Line/Label \"Line 0\"");
				// The hero on the guide map as the main role, its skill bar and its empty body positions taken.
				Assert.DoesNotContain("[Exception]", story.Player.Output);
				Assert.DoesNotContain("LoadAction Error", story.Player.Output);
				// Left at once, while the story's clock still reads its first seconds (midnight to the HUD's day check) and
				// the HUD's first timers are pending: none of them runs on with no role online.
				story.Do("click " + Hud + "rtop/UI_LobbyMap/ExitButton/Sprite_StoryExit");
				story.Screen("UIRoot/PanelRoot/UISysAnnouncement/Btn_OK");
				System.Threading.Thread.Sleep(10500);
				Assert.DoesNotContain("[Exception]", story.Player.Output);
				Assert.DoesNotContain("[game ", story.Server.Output);
				Assert.Contains("i|ClientServer|1", System.IO.File.ReadAllText(System.IO.Path.Combine(story.persistent, "PlayerPrefs.txt")));
			}
		}

		// A program of its own: the resource download before the login, from the server stand-in's HTTP port into the
		// persistent folder; started again on that folder, with nothing newer, it downloads nothing.
		[Fact]
		public void ResourceUpdateDownloadsTheNewerFilesIntoThePersistentFolderOnce()
		{
			using (Game update = new Game())
			{
				update.Screen("UIDownLoad/DownPanle/loadLab");
				update.Screen("UIRoot/PanelRoot/UISysAnnouncement/Btn_OK");
				Assert.Contains("[http] GET /ftp/pc/1/0/2/updatenotes.txt -> 66 bytes", update.Server.Output);
				Assert.Contains("The 1.0.1 update", System.IO.File.ReadAllText(System.IO.Path.Combine(update.persistent, "updatenotes.txt")));
				Assert.Equal("1.0.1", System.IO.File.ReadAllText(System.IO.Path.Combine(update.persistent, "currentVersion.txt")));
				update.Do("quit");
				System.Threading.Thread.Sleep(2000);

				int from = update.Server.Output.Length;
				string list = System.Text.RegularExpressions.Regex.Match(update.Server.Output, @"server list (http://\S+/)").Groups[1].Value + "serverlist";
				using (Proc again = new Proc("host.dll", "", p =>
				{
					p.Environment["UNITY_PERSISTENT_DATA_PATH"] = update.persistent;
					p.Environment["PROGRAM_SERVER_LIST_URL"] = list;
				}))
				{
					update.Server.WaitFor(o => o.IndexOf("[http] GET /ftp/pc/version.txt", from, StringComparison.Ordinal) >= 0);
					for (int i = 0; i < 60 && !again.Output.Contains("UIRoot/PanelRoot/UISysAnnouncement/Btn_OK"); i++)
					{
						again.Send("show");
						System.Threading.Thread.Sleep(1000);
					}
					Assert.Contains("UIRoot/PanelRoot/UISysAnnouncement/Btn_OK", again.Output);
					Assert.DoesNotContain("/ftp/pc/1/", update.Server.Output.Substring(from));
				}
			}
		}

		[Fact]
		public void LoginNoticeShowsAtTheStartAndATypedNoticeRunsInTheTicker()
		{
			Assert.Contains("UIRoot/PanelRoot/UISysAnnouncement/Scrollview/Label_Info \"Welcome to the test realm!", this.game.Player.Output);
			this.game.Server.Send("notice Server restarts at 22:00");
			this.game.Server.WaitFor(o => o.Contains("-> 1201 CmdChatSysTipNtf {msgId=90017001"));
			this.game.Screen("gmtipslabel(Clone) \"Server restarts at 22:00");
			this.game.Screen("ui_announcementbg(Clone)/Panel/Label \"Server restarts at 22:00\"");
		}
	}
}
