using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Social")]
	public class SocialCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The chat, friends, mail, team and red packet jobs, from the HUD of the role in the world, with the other players'
	// roles the stand-in holds (made and moved by the lines typed into it); every test closes what it opened.
	[Collection("Social")]
	public class SocialTests
	{
		const string Panels = "UIRoot/PanelRoot/";
		const string Chat = Panels + "UI_Chat/povit/";

		readonly Game game;

		public SocialTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// A line typed into the stand-in, once its answer is printed.
		void Typed(string line, string answer)
		{
			int from = this.game.Server.Output.Length;
			this.game.Server.Send(line);
			this.game.Server.WaitFor(o => o.IndexOf(answer, from, StringComparison.Ordinal) >= 0);
		}

		// Another player's role held by the stand-in (made once).
		void Player(string name)
		{
			if (!this.game.Server.Output.Contains("[console] role " + name + " is "))
			{
				this.Typed("role " + name, "[console] role " + name + " is ");
			}
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		string ClickAndWaitServer(string path, params string[] lines)
		{
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + path);
			this.game.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return this.game.Server.Output.Substring(from);
		}

		[Fact]
		public void WorldChatPassesMessagesWithEmotionsBetweenRolesWhileVoiceIsUnavailable()
		{
			this.Player("Alice");
			this.game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			this.game.Screen("gmtipslabel(Clone) \"YunVa_Init Failed");
			this.game.Screen(Chat + "MsgPanel/Input/UI_InputBG/Input");
			// An empty message is not sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Chat + "MsgPanel/Input/Option/Btn_Send");
			this.game.Do("type " + Chat + "MsgPanel/Input/UI_InputBG/Input Hello all");
			this.game.Do("click " + Chat + "MsgPanel/Input/Option/EmojiBtn");
			this.game.Do("click " + Chat + "Emotion/emotionboard(Clone)/Grid/1");
			this.game.Screen(Chat + "MsgPanel/Input/UI_InputBG/Input [input] \"Hello all/smile\"");
			this.ClickAndWaitServer(Chat + "MsgPanel/Input/Option/Btn_Send", "-> 1203 CmdChatNtf {roleId=");
			string server = this.game.Server.Output.Substring(from);
			Assert.Equal(2, server.Split("<- 1202 ").Length);
			Assert.Contains("<- 1202 CmdChatReq {pos=32, msg=\"Hello all{1}@b#h%", server);
			this.game.Screen(Chat + "MsgPanel/Scroll View/Grid/0/Back/Label \"[E5C997]Hello all{1}[-]\"");
			this.Typed("say Alice Hi Tester", "CmdChatNtf {roleId=");
			string screen = this.game.Screen(Chat + "MsgPanel/Scroll View/Grid/1/Back/Label \"[E5C997]Hi Tester[-]\"");
			Assert.Contains(Chat + "MsgPanel/Scroll View/Grid/1/Name \"[11BA74]Alice[-]\"", screen);
			this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
			this.game.Screen("GameUI/lbottom/ChatBtn/Label \"Alice: Hi Tester\"");
		}
	}
}
