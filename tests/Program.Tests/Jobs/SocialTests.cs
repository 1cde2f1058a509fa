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
		string ClickAndWaitServer(string path, params string[] lines) => this.game.ClickAndWaitServer(path, lines);

		[Fact]
		public void WelcomeMailIsReadItsAttachmentTakenIntoTheBagAndItIsDeleted()
		{
			const string Mails = Panels + "UISociality/Mails/";
			// The mail list came at login; the mail tab shows the first mail, read by the stand-in when it is opened first.
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
			this.game.Screen(Panels + "UISociality/PagingBtn/2");
			this.game.Do("click " + Panels + "UISociality/PagingBtn/2");
			this.game.Server.WaitFor(o => o.Contains("-> 1905 CmdMailReadRes {mailId="));
			string screen = this.game.Screen(Mails + "MailTitle \"Welcome\"");
			Assert.Contains(Mails + "Attach/Properties/LabContent \"Welcome to the world! Take these stones for your first steps.\"", screen);
			Assert.Contains(Mails + "Attach/Item/UI_Item01/Label \"3\"", screen);
			Assert.Contains(Mails + "MailList/Grid/uimail(Clone)/Label_LeftTime \"7 days left\"", screen);
			string server = this.ClickAndWaitServer(Mails + "Attach/UI_GetBtn", "-> 1907 CmdMailGetItemRes");
			Assert.Matches("-> 303 CmdItemUpdateNtf \\{item=\\[\\{pos=\\d+, itemId=\\d+, infoId=2001, count=\\d+", server);
			this.game.Screen(Mails + "Attach/UI_GetBtn/Label \"Delete\"");
			this.ClickAndWaitServer(Mails + "Attach/UI_GetBtn", "-> 1903 CmdMailRemoveNtf");
			screen = this.game.Screen(Panels + "UISociality/PagingBtn/2");
			Assert.DoesNotContain("uimail(Clone)", screen);
			this.game.Do("click " + Panels + "UISociality/Sociality/BtnClose");
			this.game.Screen("GameUI/rbottom/UI_BottomWindow/Btn_Social");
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
