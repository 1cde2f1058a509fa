using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("GuildDaily")]
	public class GuildDailyCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The guild's daily activities (J39) beside the caravan of GuildTests, from the HUD of the role in the world; the role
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
			this.game.ClickAndWaitServer(row + "BtnSeekHelp", "<- 5509 CmdGuildCaravanHelpLookReq", "-> 5510 CmdGuildCaravanHelpLookRes {roleId=", "seekHelps=[1]");
			string screen = this.game.Screen(goods + "Label_SeekHelpNum \"20/2\"");
			Assert.Contains(help + "SeekHelpBG/BG1/Label_SeekHelpName \"Porter asks the guild for help with its caravan's goods\"", screen);
			Assert.Contains(goods + "Btn_SeekHelp/Label \"10 diamonds\"", screen);
			this.game.Do("click " + goods + "Btn_Pay");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Hand in 2 Enhance Stone for");
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 5511 CmdGuildCaravanHelpReq {roleId=", "tagId=1, useTicket=False}",
				"-> 3324 CmdGuildMemberUpdateNtf {memId=", "attrId=10, intVal=0", "-> 5512 CmdGuildCaravanHelpRes {helpCount=1");
			this.game.Screen("gmtipslabel(Clone) \"Goods delivered.");
			screen = this.game.Screen(row + "Label_Name \"Porter\"");
			Assert.DoesNotContain(row + "BtnSeekHelp", screen);
			Assert.DoesNotContain(help + "SeekHelpBG", screen);
			this.CloseGuild();
		}
	}
}
