using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Program.Tests
{
	// The server stand-in and the program, started on free ports with a fresh persistent folder; killed on Dispose.
	public sealed class Game : IDisposable
	{
		public const string Login = "UIRoot/PanelRoot/UIAccountState/Login/";
		public const string Servers = "UIRoot/PanelRoot/UIChooseServer/ServerList/";
		public const string Create = "UIRoot/PanelRoot/UICreateNewCharactor/";

		public readonly Proc Server;
		public readonly Proc Player;
		public readonly string persistent = Path.Combine(Path.GetTempPath(), "program-tests-" + Guid.NewGuid().ToString("N"));

		// playerPrefs: lines of PlayerPrefs.txt (kind|key|value) the program finds in its persistent folder at the start.
		public Game(string playerPrefs = null)
		{
			if (playerPrefs != null)
			{
				Directory.CreateDirectory(this.persistent);
				File.WriteAllText(Path.Combine(this.persistent, "PlayerPrefs.txt"), playerPrefs);
			}
			string data = Path.Combine(Root(), "data");
			TcpListener[] ports = { new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0), new TcpListener(IPAddress.Loopback, 0) };
			foreach (TcpListener l in ports)
			{
				l.Start();
			}
			int[] port = Array.ConvertAll(ports, l => ((IPEndPoint)l.LocalEndpoint).Port);
			foreach (TcpListener l in ports)
			{
				l.Stop();
			}
			this.Server = new Proc("GameServer.dll", "--http " + port[0] + " --world " + port[1] + " --game " + port[2] + " --data \"" + data + "\"", null);
			this.Server.WaitFor(o => o.Contains("GameServer: "));
			this.serverList = "http://127.0.0.1:" + port[0] + "/serverlist";
			this.Player = this.StartPlayer();
		}

		// A second program, another account's player, against the server stand-in of the game.
		public Game(Game other)
		{
			this.Server = other.Server;
			this.serverList = other.serverList;
			this.sharesServer = true;
			this.Player = this.StartPlayer();
		}

		readonly string serverList;
		readonly bool sharesServer;

		Proc StartPlayer()
		{
			return new Proc("host.dll", "", p =>
			{
				p.Environment["PROGRAM_DATA_PATH"] = Path.Combine(Root(), "data");
				p.Environment["UNITY_PERSISTENT_DATA_PATH"] = this.persistent;
				p.Environment["PROGRAM_SERVER_LIST_URL"] = this.serverList;
			});
		}

		static string Root()
		{
			DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
			while (!File.Exists(Path.Combine(dir.FullName, "Program.sln")))
			{
				dir = dir.Parent;
			}
			return dir.FullName;
		}

		// The joystick walks the hero up the screen for a second: back once the stand-in has its move.
		public void Walk()
		{
			int walked = this.Server.Output.Length;
			this.Do("press 200 200");
			this.Do("drag 200 260");
			this.Do("wait 1");
			this.Do("release");
			this.Server.WaitFor(o => o.IndexOf("<- 605 CmdMapRoleMoveReq", walked, StringComparison.Ordinal) >= 0);
		}

		// Plays the input line. A click is played again until its object is there to take it (the host answers "no active
		// object" to a click on nothing), as a player clicks a button once it is on the screen.
		public void Do(string line)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(60);
			while (true)
			{
				int from = this.Player.Output.Length;
				this.Player.Send(line);
				if (!line.StartsWith("click ", StringComparison.Ordinal))
				{
					return;
				}
				this.Player.Send("show");
				this.Player.WaitFor(o => o.IndexOf("--- end ---", from, StringComparison.Ordinal) >= 0);
				if (this.Player.Output.IndexOf("no active object " + line.Substring(6), from, StringComparison.Ordinal) < 0)
				{
					return;
				}
				Assert.True(DateTime.UtcNow < end, "no active object " + line.Substring(6));
				Thread.Sleep(300);
			}
		}

		// The screen as "show" prints it, asked again until it holds the text.
		public string Screen(string text)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(60);
			while (true)
			{
				int from = this.Player.Output.Length;
				this.Do("show");
				this.Player.WaitFor(o => o.IndexOf("--- end ---", from, StringComparison.Ordinal) >= 0);
				string output = this.Player.Output;
				int start = output.IndexOf("--- screen ---", from, StringComparison.Ordinal);
				string screen = output.Substring(start, output.IndexOf("--- end ---", start, StringComparison.Ordinal) - start);
				if (screen.Contains(text) || DateTime.UtcNow > end)
				{
					Assert.True(screen.Contains(text), "no " + text + " on the screen:\n" + screen);
					return screen;
				}
				Thread.Sleep(300);
			}
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines; what it printed since.
		public string ClickAndWaitServer(string path, params string[] lines)
		{
			int from = this.Server.Output.Length;
			this.Do("click " + path);
			this.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return this.Server.Output.Substring(from);
		}

		// Types the GM command into the chat (opened from the HUD's chat strip), sends it, waits until the stand-in has printed
		// the line and hides the chat (unless what the command brought, such as a new function's guide, closed it).
		public void Gm(string command, string line)
		{
			const string Chat = "UIRoot/PanelRoot/UI_Chat/povit/";
			this.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			this.Screen(Chat + "MsgPanel/Input/Option/Btn_Send");
			this.Do("type " + Chat + "MsgPanel/Input/UI_InputBG/Input //gm " + command);
			this.ClickAndWaitServer(Chat + "MsgPanel/Input/Option/Btn_Send", line);
			if (this.Screen("--- screen ---").Contains(Chat + "BackGround/UI_HideBtn"))
			{
				this.Do("click " + Chat + "BackGround/UI_HideBtn");
			}
		}

		public string ToServerList(string account)
		{
			// The login notice (data/notice.txt) comes first; its OK goes on to the login.
			this.Screen("UIRoot/PanelRoot/UISysAnnouncement/Btn_OK");
			this.Do("click UIRoot/PanelRoot/UISysAnnouncement/Btn_OK");
			this.Screen(Login + "Input_Account");
			this.Do("type " + Login + "Input_Account " + account);
			this.Do("click " + Login + "Btn_Login");
			this.Screen(Servers + "UI_Left/LeftGrid/0");
			this.Do("click " + Servers + "UI_Left/LeftGrid/0");
			return this.Screen(Servers + "UI_Right/RightGrid/1/Lab_ServerNum");
		}

		public void ToRoleCreation(string account)
		{
			this.ToServerList(account);
			this.Do("click " + Servers + "UI_Right/RightGrid/1");
			this.Screen("UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
			this.Do("click UIRoot/PanelRoot/UIAccountState/Start/UI_StartBtn");
			this.Screen(Create + "desc/UI_BtnCreate");
		}

		// A new role of a new account, in the world with the map loaded.
		public void InWorld(string account, string role)
		{
			this.ToRoleCreation(account);
			this.Do("type " + Create + "name/Lab_Name " + role);
			this.Do("click " + Create + "desc/UI_BtnCreate");
			this.Server.WaitFor(o => o.Contains("-> 609 CmdMapLoadOkRes"));
			this.Screen("GameUI/rtop/UI_LobbyMap");
		}

		public void Dispose()
		{
			this.Player.Dispose();
			if (!this.sharesServer)
			{
				this.Server.Dispose();
			}
			if (Directory.Exists(this.persistent))
			{
				Directory.Delete(this.persistent, true);
			}
		}
	}

	// A program of the test's output folder run with dotnet; its output kept; its process tree killed on Dispose.
	public sealed class Proc : IDisposable
	{
		readonly Process process = new Process();
		readonly StringBuilder output = new StringBuilder();

		public Proc(string dll, string args, Action<ProcessStartInfo> settings)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, dll) + "\" " + args);
			start.UseShellExecute = false;
			start.RedirectStandardInput = true;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			start.WorkingDirectory = AppContext.BaseDirectory;
			settings?.Invoke(start);
			this.process.StartInfo = start;
			this.process.OutputDataReceived += (s, e) => this.Add(e.Data);
			this.process.ErrorDataReceived += (s, e) => this.Add(e.Data);
			this.process.Start();
			this.process.BeginOutputReadLine();
			this.process.BeginErrorReadLine();
		}

		void Add(string line)
		{
			if (line != null)
			{
				lock (this.output)
				{
					this.output.Append(line).Append('\n');
				}
			}
		}

		public string Output
		{
			get
			{
				lock (this.output)
				{
					return this.output.ToString();
				}
			}
		}

		public void Send(string line)
		{
			this.process.StandardInput.WriteLine(line);
			this.process.StandardInput.Flush();
		}

		public void WaitFor(Func<string, bool> seen)
		{
			DateTime end = DateTime.UtcNow.AddSeconds(60);
			while (!seen(this.Output))
			{
				string o = this.Output;
				Assert.True(DateTime.UtcNow < end && !this.process.HasExited, "timed out; output:\n" + o.Substring(Math.Max(0, o.Length - 4000)));
				Thread.Sleep(100);
			}
		}

		public void Dispose()
		{
			if (!this.process.HasExited)
			{
				this.process.Kill(true);
				this.process.WaitForExit(10000);
			}
			this.process.Dispose();
		}
	}

	// One program in the world, shared by the job tests of the "World" collection.
	public sealed class WorldFixture : IDisposable
	{
		public readonly Game Game = new Game();

		public WorldFixture()
		{
			this.Game.InWorld("jobs", "Tester");
		}

		public void Dispose()
		{
			this.Game.Dispose();
		}
	}

	[CollectionDefinition("World")]
	public class WorldCollection : ICollectionFixture<WorldFixture>
	{
	}
}
