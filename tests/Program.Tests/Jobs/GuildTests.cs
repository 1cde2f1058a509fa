using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Guild")]
	public class GuildCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The guild jobs, from the HUD of the role in the world; the role founds its guild once (the first test to need it), and
	// the other roles are other accounts' players against the same server stand-in.
	[Collection("Guild")]
	public class GuildTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";
		const string List = Panels + "UIAlliance/UIAllianceSub/";
		const string Info = Panels + "UINewAlliance_Info/";
		const string Member = Panels + "UINewAlliance_Member/MemberList/";

		readonly Game game;

		public GuildTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		static string ClickAndWaitServer(Game game, string path, params string[] lines)
		{
			int from = game.Server.Output.Length;
			game.Do("click " + path);
			game.Server.WaitFor(o => Array.TrueForAll(lines, l => o.IndexOf(l, from, StringComparison.Ordinal) >= 0));
			return game.Server.Output.Substring(from);
		}

		// The HUD's guild button (no second click of a HUD function within 0.5 s).
		static void OpenGuild(Game game)
		{
			game.Do("wait 0.6");
			game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_4_Alliance");
		}

		// The role's guild "Knights", founded from the guild list's create page the first time; a name too short and a
		// shielded name are refused there first, with their tips and nothing sent. Ends on the guild's info page.
		void InGuild()
		{
			OpenGuild(this.game);
			string screen = this.game.Screen("PagingBtn_Right/");
			if (screen.Contains(Info))
			{
				return;
			}
			this.game.Do("click " + List + "PagingBtn_Right/2");
			this.game.Screen(List + "CreateAlliance/UICost/Label \"0\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + List + "CreateAlliance/UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"A guild name needs at least 2 characters.");
			this.game.Do("type " + List + "CreateAlliance/AllianceName/Label_Name gamemaster");
			this.game.Do("click " + List + "CreateAlliance/UI_Btn");
			this.game.Screen("gmtipslabel(Clone) \"This name cannot be used.");
			Assert.DoesNotContain("CmdGuildCreateReq", this.game.Server.Output.Substring(from));
			this.game.Do("type " + List + "CreateAlliance/AllianceName/Label_Name Knights");
			this.game.Do("type " + List + "CreateAlliance/AllianceDeclarationInfo/Label_Info Welcome");
			ClickAndWaitServer(this.game, List + "CreateAlliance/UI_Btn", "<- 3305 CmdGuildCreateReq {name=\"Knights\", badgeId=0, declaration=\"Welcome\"}", "-> 3306 CmdGuildCreateSucRes");
			screen = this.game.Screen("gmtipslabel(Clone) \"Your guild is founded.");
			Assert.Contains(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AllianceName \"Knights\"", screen);
			Assert.Contains(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AlliancePosition \"Leader\"", screen);
			Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label5/Label_MemberNum \"1/30\"", screen);
			Assert.Contains(Info + "AllianceInfo/InfoNode/AllianceNoticeNode/Label_AllianceNotice \"Welcome\"", screen);
		}

		[Fact]
		public void GuildIsFoundedAndAnotherRoleJoinsOnTheLeadersApproval()
		{
			this.InGuild();
			using (Game squire = new Game(this.game))
			{
				squire.InWorld("guild2", "Squire");
				OpenGuild(squire);
				squire.Screen(List + "AllianceList/List/Grid/1/Label_AllianceName \"Knights\"");
				ClickAndWaitServer(squire, List + "AllianceList/UI_Btn_Apply", "<- 3327 CmdGuildRequestJoinReq {guildUid=1000}", "-> 3329 CmdGuildRequestJoinAddNtf");

				this.game.Do("click " + Info + "PagingBtn_Right/2");
				this.game.Do("click " + Member + "MemberList/Operation/Btn_ApplicationList");
				this.game.Screen(Member + "ApplicationList/ListDetails/Grid/2/Item/Label_Name \"Squire\"");
				ClickAndWaitServer(this.game, Member + "ApplicationList/ListDetails/Grid/2/Item/Btn_Agree", "<- 3350 CmdGuildOperateReq {optType=8, targetId=2, intVal=1", "-> 3334 CmdGuildJoinGuildNtf {guildUid=1000}");

				string screen = squire.Screen("gmtipslabel(Clone) \"You joined the guild Knights.");
				Assert.Contains(Info + "AllianceInfo/InfoNode/FlagInfoNode/Label_AlliancePosition \"Member\"", screen);
				Assert.Contains(Info + "AllianceInfo/InfoNode/BasicNode/Label5/Label_MemberNum \"2/30\"", screen);
				this.game.Do("click " + Member + "ApplicationList/Btn_ComeBack");
				screen = this.game.Screen(Member + "MemberList/ListDetails/Grid/2/Item/Label_Name \"Squire\"");
				Assert.Contains(Member + "MemberList/ListDetails/Grid/2/Item/Label_MemberPosition \"Member\"", screen);

				// The leader makes the new member a deputy from the member's details.
				string details = Member + "MemberList/ListDetails/Grid/2/Tween/UI_DetailsBG/UI_DetailsBG/";
				this.game.Do("click " + Member + "MemberList/ListDetails/Grid/2/Item");
				this.game.Do("click " + details + "BtnHoldAPost/OCC");
				this.game.Screen(details + "BtnHoldAPost/UI_BG/3");
				ClickAndWaitServer(this.game, details + "BtnHoldAPost/UI_BG/3", "<- 3350 CmdGuildOperateReq {optType=10, targetId=2, intVal=300", "-> 3326 CmdGuildEventAddNtf {eventInfo={eventId=4, operatorName=\"Squire\", strParam=\"Deputy\"");
				this.game.Screen(Member + "MemberList/ListDetails/Grid/2/Item/Label_MemberPosition \"Deputy\"");
			}
		}
	}
}
