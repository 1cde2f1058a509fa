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
		public void FriendIsFoundAddedWrittenToViewedReportedBlockedAndRemoved()
		{
			const string Social = Panels + "UISociality/MessageManager/";
			const string Add = Panels + "UIAddNewFriend/";
			const string Cell = Social + "FriendList/Grid/uifriend(Clone)";
			const string View = Panels + "UIMutunalBox/";
			this.Player("Bob");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
			this.game.Screen(Panels + "UISociality/PagingBtn/1");
			this.game.Do("click " + Panels + "UISociality/PagingBtn/1");
			this.game.Screen(Social + "ButtonGroup/Btn02");
			this.game.Do("click " + Social + "ButtonGroup/Btn02");
			this.game.Screen(Social + "BtnAddFriend");
			this.ClickAndWaitServer(Social + "BtnAddFriend", "-> 2013 CmdFriendRecommendRoleRes");
			// A name nobody has finds nobody.
			this.game.Do("type " + Add + "LabInput Nobody");
			this.ClickAndWaitServer(Add + "UI_InputBG/SearchBtn", "-> 2015 CmdFriendQuerryRoleForAddRes {}");
			this.game.Screen("gmtipslabel(Clone) \"No player of that name.");
			this.game.Do("type " + Add + "LabInput bo");
			this.ClickAndWaitServer(Add + "UI_InputBG/SearchBtn", "-> 2015 CmdFriendQuerryRoleForAddRes {result=[{");
			this.game.Screen(Add + "Grid/Player01/Label_Name \"Bob\"");
			this.ClickAndWaitServer(Add + "Grid/Player01/UI_AddBtn", "-> 2003 CmdFriendAddRes");
			this.game.Screen("gmtipslabel(Clone) \"Request sent.");
			this.Typed("accept Bob", "-> 2006 CmdFriendAddNtf {friend={roleId=");
			this.game.Screen("gmtipslabel(Clone) \"You are now friends.");
			this.game.Do("click " + Add + "BtnClose");
			this.game.Screen(Social + "ButtonGroup/Btn01");
			this.game.Do("click " + Social + "ButtonGroup/Btn01");
			this.game.Do("click " + Social + "ButtonGroup/Btn02");
			this.game.Screen(Cell + "/Label_Name \"Bob\"");
			// A private message to Bob, and Bob's answer.
			this.game.Do("click " + Cell);
			// A message over the input's limit (ConstData 151, 60 characters): its tip, and the input keeps the first 60.
			this.game.Do("type " + Social + "MsgChat/BottomText/Input " + new string('a', 61));
			this.game.Screen("gmtipslabel(Clone) \"Your message is too long.");
			this.game.Screen(Social + "MsgChat/BottomText/Input [input] \"" + new string('a', 60) + "\"");
			this.game.Do("type " + Social + "MsgChat/BottomText/Input Hi Bob");
			this.ClickAndWaitServer(Social + "MsgChat/BottomText/UI_SendBtn", "-> 2010 CmdFriendChatNtf {chat={charType=0, from=");
			this.game.Screen(Social + "MsgChat/UI_MessageList/Grid/0/Back/Label \"Hi Bob\"");
			this.Typed("whisper Bob Tester Hello Tester", "-> 2010 CmdFriendChatNtf");
			this.game.Screen(Social + "MsgChat/UI_MessageList/Grid/1/Back/Label \"Hello Tester\"");
			// The view of Bob; a report needs a reason.
			this.game.Do("click " + Cell + "/Btn_More");
			this.game.Screen(View + "Lab/Label_Name \"Bob\"");
			this.game.Do("click " + View + "BtnList/Grid/BtnItem11");
			this.game.Screen(Panels + "UIReport/Btn_OK");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Panels + "UIReport/Btn_OK");
			this.game.Screen("gmtipslabel(Clone) \"Choose a reason first.");
			Assert.DoesNotContain("<- 7200", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIReport/BtnList/Grid/BtnItem02");
			this.ClickAndWaitServer(Panels + "UIReport/Btn_OK", "<- 7200 CmdReportRoleReq {roleId=", "-> 7201 CmdReportRoleRes");
			this.game.Screen("gmtipslabel(Clone) \"Your report was sent.");
			// Blocked after a confirmation, then no friend any more.
			this.game.Do("click " + Cell + "/Btn_More");
			this.game.Screen(View + "BtnList/Grid/BtnItem09");
			this.game.Do("click " + View + "BtnList/Grid/BtnItem09");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Put this player on your blacklist? You will not see their messages.\"");
			int log = this.game.Player.Output.Length;
			this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 2027 CmdBlackListAddRes {blacklist={roleId=");
			this.game.Screen("gmtipslabel(Clone) \"Bob is on your blacklist.");
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(log));
			// The blacklisting refreshes the list as the recent chats (without Bob): back to the friends.
			this.game.Do("click " + Social + "ButtonGroup/Btn02");
			this.game.Do("click " + Cell + "[Bob]/Btn_More");
			this.game.Screen(View + "BtnList/Grid/BtnItem07/Label \"Remove friend\"");
			this.game.Do("click " + View + "BtnList/Grid/BtnItem07");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Remove friend\"");
			this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 2008 CmdFriendRemoveRes {roleId=");
			this.game.Do("click " + Panels + "UISociality/PagingBtn/4");
			string screen = this.game.Screen("UISociality/BlackList/BlackList/Grid/");
			Assert.Contains("\"Bob\"", screen.Substring(screen.IndexOf("UISociality/BlackList/", StringComparison.Ordinal)));
			this.game.Do("click " + Panels + "UISociality/Sociality/BtnClose");
			this.game.Screen("GameUI/rbottom/UI_BottomWindow/Btn_Social");

			// Kurt, another player in the world, kills the tester: Kurt in the enemies tab, located (the travel there for
			// diamonds) and removed.
			using (Game other = new Game(this.game))
			{
				other.InWorld("enemies", "Kurt");
				// Kurt founds the guild "Knights" and is befriended: his guild on his rows, and in his details with his wing.
				other.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_4_Alliance");
				other.Do("click " + Panels + "UIAlliance/UIAllianceSub/PagingBtn_Right/2");
				other.Screen(Panels + "UIAlliance/UIAllianceSub/CreateAlliance/UI_Btn");
				other.Do("type " + Panels + "UIAlliance/UIAllianceSub/CreateAlliance/AllianceName/Label_Name Knights");
				other.ClickAndWaitServer(Panels + "UIAlliance/UIAllianceSub/CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
				this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
				this.game.Do("click " + Panels + "UISociality/PagingBtn/1");
				this.game.Do("click " + Social + "ButtonGroup/Btn02");
				this.game.Do("click " + Social + "BtnAddFriend");
				this.game.Screen(Add + "LabInput");
				this.game.Do("type " + Add + "LabInput Kurt");
				this.game.Do("click " + Add + "UI_InputBG/SearchBtn");
				this.game.Screen(Add + "Grid/Player01/Label_Alliance \"Knights\"");
				this.ClickAndWaitServer(Add + "Grid/Player01/UI_AddBtn", "-> 2003 CmdFriendAddRes");
				this.Typed("accept Kurt", "-> 2006 CmdFriendAddNtf {friend={roleId=");
				this.game.Do("click " + Add + "BtnClose");
				this.game.Do("click " + Social + "ButtonGroup/Btn01");
				this.game.Do("click " + Social + "ButtonGroup/Btn02");
				this.game.Do("click " + Cell + "[Kurt]/Btn_More");
				this.game.Screen(View + "Lab/Label_Alliance/Label \"Knights\"");
				this.ClickAndWaitServer(View + "BtnList/Grid/BtnItem01", "-> 631 CmdMapOtherInfoRes");
				this.game.Screen(Panels + "UIPreview/PreviewPlayer/Preview_PlayerInfo/AllianceFrame/Label_Name \"Knights\"");
				this.game.Screen(Panels + "UIPreview/PreviewPlayer/Preview_Equipment/Equip/UI_Icon_11 [button]");
				// His wing's detail over his details, whose close gives them back.
				this.game.Do("click " + Panels + "UIPreview/PreviewPlayer/Preview_Equipment/Equip/UI_Icon_11");
				Assert.Contains(Panels + "UIPreview/PreviewPlayer/Texture_MainBG/BtnClose", this.game.Screen(Panels + "UIWingInfo/Lab/Lab_Name \"Wings of Valor"));
				this.game.Do("click " + Panels + "UIWingInfo/Sprite");
				Assert.DoesNotContain(Panels + "UIWingInfo/", this.game.Screen(Panels + "UIPreview/PreviewPlayer/Texture_MainBG/BtnClose"));
				// Their close gives the social page back.
				this.game.Do("click " + Panels + "UIPreview/PreviewPlayer/Texture_MainBG/BtnClose");
				Assert.DoesNotContain(Panels + "UIPreview/", this.game.Screen(Cell + "/Label_Name \"Kurt\""));
				this.game.Do("click " + Panels + "UISociality/Sociality/BtnClose");
				this.game.Screen("GameUI/rbottom/UI_BottomWindow/Btn_Social");
				this.Typed("kill Kurt Tester", "-> 903 CmdReliveDeadNtf");
				this.game.Do("click " + Panels + "UIDeathTips/Grid/UI_Btn_Revival");
				this.game.Gm("money ticket 10", "-> 516 CmdAttrCoinNtf");
				this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
				this.game.Do("click " + Panels + "UISociality/PagingBtn/3");
				string row = Panels + "UISociality/Enemy/Scroll View/Grid/" + System.Text.RegularExpressions.Regex.Match(this.game.Screen("/Label_Name \"Kurt\""), "Grid/(\\d+)/Label_Name \"Kurt\"").Groups[1].Value;
				this.game.Screen(row + "/Label_Alliance \"Knights\"");
				this.ClickAndWaitServer(row + "/Btn_Revenge", "-> 7002 CmdEnemyDataInfoRes {mapid=101, line=1}");
				this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Your enemy is in Meadow Town, line 1. Travel there for 10 diamonds?\"");
				this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 7004 CmdEnemyTransferRes", "-> 609 CmdMapLoadOkRes");
				this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
				this.game.Do("click " + Panels + "UISociality/PagingBtn/3");
				this.game.Do("click " + row + "/Btn_Delete");
				this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Remove this player from your enemies?\"");
				this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 7008 CmdEnemyRemoveRes {}");
				this.game.Screen(Panels + "UISociality/Enemy/Label \"No one has defeated you yet.\"");
				Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(log));
				this.game.Do("click " + Panels + "UISociality/Sociality/BtnClose");
			}
		}

		[Fact]
		public void FriendRequestTakenByTheAutoAcceptWhileTheFriendsPageIsOpen()
		{
			const string Social = Panels + "UISociality/MessageManager/";
			const string Add = Panels + "UIAddNewFriend/";
			const string Setting = Panels + "UISetting/";
			using (Game other = new Game(this.game))
			using (Game asker = new Game(this.game))
			{
				// Amy takes friend requests by herself (the settings' game page) and has her friends page open, no row chosen.
				other.InWorld("autofriend", "Amy");
				other.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
				other.Screen(Setting + "PagingBtn/BtnNum02_Dark");
				other.Do("click " + Setting + "PagingBtn/BtnNum02_Dark");
				other.Do("click " + Setting + "Panel_Game/SocialSetting/Label_Friend/Switch_Friend");
				other.Do("click " + Setting + "MainBG/BtnClose");
				other.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
				other.Screen(Panels + "UISociality/PagingBtn/1");
				other.Do("click " + Panels + "UISociality/PagingBtn/1");
				other.Do("click " + Social + "ButtonGroup/Btn02");
				other.Screen(Social + "BtnAddFriend");
				int shown = other.Player.Output.Length;
				// Cid asks her: her program answers yes at once, and the reply finds her page open.
				asker.InWorld("asksfriend", "Cid");
				asker.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
				asker.Screen(Panels + "UISociality/PagingBtn/1");
				asker.Do("click " + Panels + "UISociality/PagingBtn/1");
				asker.Do("click " + Social + "ButtonGroup/Btn02");
				asker.Do("click " + Social + "BtnAddFriend");
				asker.Screen(Add + "LabInput");
				asker.Do("type " + Add + "LabInput Amy");
				asker.ClickAndWaitServer(Add + "UI_InputBG/SearchBtn", "-> 2015 CmdFriendQuerryRoleForAddRes {result=[{");
				asker.ClickAndWaitServer(Add + "Grid/Player01/UI_AddBtn", "-> 2016 CmdFriendActionAddRes", "-> 2006 CmdFriendAddNtf {friend={roleId=");
				other.Do("click " + Social + "ButtonGroup/Btn01");
				other.Do("click " + Social + "ButtonGroup/Btn02");
				other.Screen(Social + "FriendList/Grid/uifriend(Clone)/Label_Name \"Cid\"");
				Assert.DoesNotContain("[Exception]", other.Player.Output.Substring(shown));
			}
		}

		[Fact]
		public void StrangersPrivateMessageShowsItsRowInTheRecentChats()
		{
			const string Social = Panels + "UISociality/MessageManager/";
			this.Player("Dave");
			this.Typed("whisper Dave Tester Hi from Dave", "-> 2010 CmdFriendChatNtf");
			Assert.Contains("-> 2019 CmdFriendAddChatRoleNtf {role={roleId=", this.game.Server.Output);
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
			this.game.Screen(Panels + "UISociality/PagingBtn/1");
			this.game.Do("click " + Panels + "UISociality/PagingBtn/1");
			this.game.Screen(Social + "ButtonGroup/Btn01");
			this.game.Do("click " + Social + "ButtonGroup/Btn01");
			this.game.Screen(Social + "FriendList/Grid/uifriend(Clone)/Label_Name \"Dave\"");
			this.game.Do("click " + Social + "FriendList/Grid/uifriend(Clone)[Dave]");
			this.game.Screen(Social + "MsgChat/UI_MessageList/Grid/0/Back/Label \"Hi from Dave\"");
			this.game.Do("click " + Panels + "UISociality/Sociality/BtnClose");
			this.game.Screen("GameUI/rbottom/UI_BottomWindow/Btn_Social");
		}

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
		public void WorldChatPassesMessagesWithEmotionsBetweenRoles()
		{
			this.Player("Alice");
			this.game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			// The world's tab (the chat opens on the tab it was left on).
			this.game.Do("click " + Chat + "MsgPanel/PagingBtn/BtnNum01_Dark");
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
			// The rows follow the world's earlier rows (another test's team recruiting).
			this.game.Screen("/Back/Label \"[E5C997]Hello all{1}[-]\"");
			this.Typed("say Alice Hi Tester", "CmdChatNtf {roleId=");
			string screen = this.game.Screen("/Back/Label \"[E5C997]Hi Tester[-]\"");
			Assert.Contains("/Name \"[11BA74]Alice[-]\"", screen);
			this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
			this.game.Screen("GameUI/lbottom/ChatBtn/Label \"Alice: Hi Tester\"");

			// An item link: the role's own cap listed on the player market, shared from its details into the world chat;
			// the other player's chat shows its name, whose click opens the cap's tip.
			const string Market = Panels + "UIAuctionHouse/Market/";
			const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
			using (Game other = new Game(this.game))
			{
				// (The world channel's 5 s wait between messages passes meanwhile.)
				other.InWorld("chat2", "Reader");
				// The two roles in town see each other's names and titles above their heads.
				Func<Game, string, string> idOf = (g, name) => System.Text.RegularExpressions.Regex.Match(g.Screen("/Grid/NAME \"[ffffff]" + name + "[-]\""), @"HUDPlayerPool/(\d+)/Grid/NAME ""\[ffffff\]" + name).Groups[1].Value;
				string reader = idOf(this.game, "Reader");
				this.game.Screen("HUDPlayerPool/" + reader + "/Grid/TITLE \"Newcomer\"");
				other.Screen("HUDPlayerPool/" + idOf(other, "Tester") + "/Grid/TITLE \"Newcomer\"");
				this.game.Gm("level 10", "-> 517 CmdAttrLevelExpNtf {level=10");
				this.game.Gm("money coin 2000", "-> 516 CmdAttrCoinNtf");
				this.game.Gm("additem 100402 1", "-> 303 CmdItemUpdateNtf");
				string cell = System.Text.RegularExpressions.Regex.Match(this.game.Server.Output, @"itemId=(\d+), infoId=100402").Groups[1].Value;
				this.game.Do("wait 0.6");
				this.ClickAndWaitServer(Hud + "UIFunctionBtn/grid1/Btn3Deal", "-> 2626 CmdMarketUpdateTimeRes");
				this.game.Screen(Market + "Option/SubPanel/Table/M_2/M_2 [button] \"Equipment\"");
				this.game.Do("click " + Panels + "UIAuctionHouse/PagingBtn/3");
				this.ClickAndWaitServer(Panels + "UIAuctionHouse/Sell/Interface_Right/Interface_Equipment/Grid/" + cell, "-> 2613 CmdMarketSalePriceRes {marketClass=201");
				this.game.Screen(Panels + "UIAuctionHouse/Sell/UIMarketEquipInfo/Commission/UI_TotalPriceFrame/Label_TotalPriceNum \"2000\"");
				this.ClickAndWaitServer(Panels + "UIAuctionHouse/Sell/UIMarketEquipInfo/UI_Btn", "-> 2603 CmdMarketOnSaleRes {entry={id=");
				this.game.Do("click " + Panels + "UIAuctionHouse/PagingBtn/2");
				this.ClickAndWaitServer(Market + "Option/SubPanel/Table/M_2/M_2", "-> 2623 CmdMarketSaleCountRes");
				this.game.Do("click " + Market + "ItemParList/Grid/ui_trademarektpar(Clone)");
				this.game.Screen(Market + "ItemList/Grid/ui_trademarektitem(Clone)/Label_Name \"Road Cap\"");
				this.game.Do("click " + Market + "ItemList/Grid/ui_trademarektitem(Clone)");
				this.game.Do("click " + Market + "UIMarketItemInfo/UI_ShareBtn");
				this.game.Do("click " + Market + "Share/2");
				// The link follows what the input held (the last GM command), which the player deletes.
				this.game.Screen(Chat + "MsgPanel/Input/UI_InputBG/Input [input] \"//gm additem 100402 1[Road Cap]\"");
				this.game.Do("type " + Chat + "MsgPanel/Input/UI_InputBG/Input [Road Cap]");
				this.ClickAndWaitServer(Chat + "MsgPanel/Input/Option/Btn_Send", "<- 1202 CmdChatReq {pos=32, msg=\"#100402#@b#h%&0|0&");
				this.game.Screen("/Back/Link \"[Road Cap]\"");
				other.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
				screen = other.Screen(Chat + "MsgPanel/Scroll View/Grid/0/Back/Label \"[E5C997][Road Cap][-]\"");
				other.Do("click " + Chat + "MsgPanel/Scroll View/Grid/0/Back/Link");
				other.Screen(Panels + "UIItemInfo/Equipment/Lab/Lab_Name \"Road Cap\"");
				// Reader goes back to the role list (the settings' Change Role): it leaves Tester's screen.
				other.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
				other.ClickAndWaitServer(Panels + "UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 603 CmdMapRemoveObjNtf", "-> 104 CmdRoleListRes");
				this.game.Do("wait 1");
				screen = this.game.Screen("--- screen ---");
				Assert.DoesNotContain("HUDPlayerPool/" + reader + "/", screen);
				Assert.DoesNotContain("NetPlayerGameObjPool/" + reader + " ", screen);
				// Tester goes back to the role list too, and both enter the town at once: each sees the other.
				this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
				this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_5_Setting");
				this.ClickAndWaitServer(Panels + "UISetting/Panel_System/ButtonGroup/Btn_ChangeRole", "-> 104 CmdRoleListRes");
				from = this.game.Server.Output.Length;
				other.Do("click " + Panels + "UIChooseCharactor/RightBottom/UI_BtnEnterGame");
				this.game.Do("click " + Panels + "UIChooseCharactor/RightBottom/UI_BtnEnterGame");
				this.game.Server.WaitFor(o => o.Substring(from).Split("-> 609 CmdMapLoadOkRes").Length == 3);
				this.game.Screen("/Grid/NAME \"[ffffff]Reader[-]\"");
				other.Screen("/Grid/NAME \"[ffffff]Tester[-]\"");
			}
		}

		[Fact]
		public void VoiceMessageHeld3SecondsIsSentShownWithItsLengthAndPlayedInTheWorldChatAndAFriendsChat()
		{
			const string Social = Panels + "UISociality/MessageManager/";
			const string Add = Panels + "UIAddNewFriend/";
			// A world of its own, so that its chat and friend leave the other tests' as they are.
			using Game game = new Game();
			game.InWorld("voices", "Vocal");
			game.Server.Send("role Vera");
			game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
			game.Screen(Chat + "MsgPanel/Input/Option/MicBtn");
			// A press under 2 s sends nothing; 3 s sends the voice, passed on to the world.
			int from = game.Server.Output.Length;
			game.Do("hold " + Chat + "MsgPanel/Input/Option/MicBtn 1");
			game.Do("hold " + Chat + "MsgPanel/Input/Option/MicBtn 3");
			game.Server.WaitFor(o => o.IndexOf("-> 1203 CmdChatNtf {roleId=", from, StringComparison.Ordinal) >= 0);
			string server = game.Server.Output.Substring(from);
			Assert.Equal(2, server.Split("<- 1202 ").Length);
			Assert.Contains("<- 1202 CmdChatReq {pos=32, field=[{voice={", server);
			Assert.Contains("pos=32, field=[{voice={", server.Substring(server.IndexOf("-> 1203 ", StringComparison.Ordinal)));
			game.Screen(Chat + "MsgPanel/Scroll View/Grid/0/Voice/Time \"3'\"");
			int played = game.Player.Output.Length;
			game.Do("click " + Chat + "MsgPanel/Scroll View/Grid/0/Voice");
			game.Player.WaitFor(o => o.IndexOf("YunVa: played ", played, StringComparison.Ordinal) >= 0);
			Assert.Contains("YunVa: playing ", game.Player.Output.Substring(played));
			game.Do("click " + Chat + "BackGround/UI_HideBtn");

			// A friend's private chat: Vera made a friend, then a voice to her, shown and played.
			game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Social");
			game.Screen(Panels + "UISociality/PagingBtn/1");
			game.Do("click " + Panels + "UISociality/PagingBtn/1");
			game.Do("click " + Social + "ButtonGroup/Btn02");
			game.ClickAndWaitServer(Social + "BtnAddFriend", "-> 2013 CmdFriendRecommendRoleRes");
			game.Do("type " + Add + "LabInput Vera");
			game.ClickAndWaitServer(Add + "UI_InputBG/SearchBtn", "-> 2015 CmdFriendQuerryRoleForAddRes {result=[{");
			game.Screen(Add + "Grid/Player01/Label_Name \"Vera\"");
			game.ClickAndWaitServer(Add + "Grid/Player01/UI_AddBtn", "-> 2003 CmdFriendAddRes");
			game.Server.Send("accept Vera");
			game.Server.WaitFor(o => o.Contains("-> 2006 CmdFriendAddNtf {friend={roleId="));
			game.Do("click " + Add + "BtnClose");
			game.Do("click " + Social + "ButtonGroup/Btn01");
			game.Do("click " + Social + "ButtonGroup/Btn02");
			game.Screen(Social + "FriendList/Grid/uifriend(Clone)/Label_Name \"Vera\"");
			game.Do("click " + Social + "FriendList/Grid/uifriend(Clone)");
			game.Screen(Social + "MsgChat/BottomText/UI_KB");
			from = game.Server.Output.Length;
			game.Do("hold " + Social + "MsgChat/BottomText/UI_KB 3");
			game.Server.WaitFor(o => o.IndexOf("-> 2010 CmdFriendChatNtf {chat={voiceName=", from, StringComparison.Ordinal) >= 0);
			Assert.Contains("<- 2009 CmdFriendChatReq {chat={voiceName=", game.Server.Output.Substring(from));
			game.Screen(Social + "MsgChat/UI_MessageList/Grid/0/Back/Time \"3'\"");
			played = game.Player.Output.Length;
			game.Do("click " + Social + "MsgChat/UI_MessageList/Grid/0/Back");
			game.Player.WaitFor(o => o.IndexOf("YunVa: played ", played, StringComparison.Ordinal) >= 0);
		}

		[Fact]
		public void TeamIsMadeANearPlayerInvitedWhoLeadsItOnceHandedKicksTheLeaderOutAndLeaves()
		{
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			using (Game mate = new Game(this.game))
			{
				mate.InWorld("team2", "Mate");
				// The task box's team button turns it to the team list, a second click opens the team panel.
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				this.game.Screen(Team + "Team_List/Btn_Create");
				this.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
				this.game.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Name \"Tester\"");
				// Searching for a team while in one: its tip, and nothing sent.
				this.game.Do("click " + Team + "PagingBtnRight/1");
				int from = this.game.Server.Output.Length;
				this.game.Do("click " + Team + "Team_List/TeamPlatform/Btn_Match");
				this.game.Screen("gmtipslabel(Clone) \"You are in a team already.");
				Assert.DoesNotContain("<- 1436", this.game.Server.Output.Substring(from));
				// The near players: the other role is invited, its program accepts (its team mode), and it joins.
				this.game.Do("click " + Team + "PagingBtnRight/2");
				this.ClickAndWaitServer(Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/2", "-> 1425 CmdTeamRefreshNearPlayersRes");
				const string Near = Team + "Team_List/List/Panel/Grid_Player/Row01/PlayerLeftItem/UIPlayerList/";
				this.game.Screen(Near + "Label_Name \"Mate\"");
				this.ClickAndWaitServer(Near + "Btn_Apply", "-> 1406 OneTeam {teamId=", "-> 1405 CmdTeamSomebodyJoinTeamNtf");
				this.game.Do("click " + Team + "PagingBtnRight/3");
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Name \"Mate\"");
				mate.Screen("GameUI/lbottom/ChatBtn/Label \"Mate joined the team.\"");
				// The role's place shared in the team's chat (its position button, which then counts down and sends nothing): the
				// mate, walked off, follows the row's link back there.
				mate.Do("press 200 200");
				mate.Do("drag 200 260");
				mate.Do("wait 1");
				mate.Do("release");
				this.game.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
				this.game.Do("click " + Chat + "MsgPanel/PagingBtn/BtnNum03_Dark");
				this.ClickAndWaitServer(Chat + "MsgPanel/Input/Option/GPSBtn", "<- 1202 CmdChatReq {pos=64, msg=\"[url=mlink:mapid:101:");
				this.game.Screen(Chat + "MsgPanel/Input/Option/GPSBtn/Label_Cooldown \"");
				int shared = this.game.Server.Output.Length;
				this.game.Do("click " + Chat + "MsgPanel/Input/Option/GPSBtn");
				mate.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
				mate.Do("click " + Chat + "MsgPanel/PagingBtn/BtnNum03_Dark");
				string place = System.Text.RegularExpressions.Regex.Match(mate.Screen("\"[E5C997][url=mlink:mapid:101:"), @"Grid/(\d)/Back/Label (?:\[button\] )?""\[E5C997\]\[url=mlink:mapid:101:[^]]*\]I am at Meadow Town \(Line 1\)").Groups[1].Value;
				mate.ClickAndWaitServer(Chat + "MsgPanel/Scroll View/Grid/" + place + "/Back/Label", "<- 605 CmdMapRoleMoveReq");
				Assert.DoesNotContain("<- 1202", this.game.Server.Output.Substring(shared));
				mate.Do("click " + Chat + "BackGround/UI_HideBtn");
				this.game.Do("click " + Chat + "BackGround/UI_HideBtn");
				// The member goes into the Goblin Cave (a story instance), its OK to leaving the team for a while: the leader's HUD
				// row tells it is on leave, and the leader's team instance Go (the daily hub's Anabasis, which no other test of this
				// world enters: the day's entries are counted first) names it busy and sends nothing; back from the cave, the row is
				// as before and the Go, after the member's refused entry, takes the team in.
				const string Reward = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/BtnReward", Daily = Panels + "UIDailyActivityReward/Event/EventList1/Grid/";
				const string Exit = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/ExitButton/Sprite_Exit", Far = "UI_Headshow/GameObject/spt_Far/Label_FarAway";
				mate.Do("click " + Reward);
				mate.Do("click " + Daily + "18/Btn_Go");
				mate.Do("click " + Panels + "UISingleInstance/ListInstance/Table/1/width");
				mate.Do("click " + Panels + "UISingleInstance/ListInstance/Table/ItemContent(Clone)/Grid_Btn/BtnStart");
				mate.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Entering Goblin Cave takes you out of your team for a while. Go on?\"");
				int left = this.game.Server.Output.Length;
				mate.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 1432 CmdTeamTmpLeaveReq", "mapId=201, state=1}}", "-> 1021 CmdInstanceStartNtf");
				this.game.Screen(Far + " \"On leave\"");
				this.game.Do("click " + Reward);
				this.game.Screen(Daily + "42/Btn_Go");
				this.game.Do("click " + Daily + "42/Btn_Go");
				this.game.Screen("gmtipslabel(Clone) \"Mate (on leave from the team) can't go into Anabasis now.");
				Assert.DoesNotContain("<- 3402", this.game.Server.Output.Substring(left));
				this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
				mate.Do("click " + Exit);
				mate.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq", "mapId=101, state=0}}");
				Assert.DoesNotContain(Far, this.game.Screen("UI_PartnerItemBG(Clone)/obj_PartnerItem/UI_Headshow/GameObject/Lab_Name \"Mate\""));
				// An entry refused after the same OK (the Devil Square with no invitation: the client's own tip) leaves it in the team.
				mate.Do("click " + Reward);
				mate.Screen(Daily + "34/Btn_Go");
				mate.Do("click " + Daily + "34/Btn_Go");
				mate.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 1432 CmdTeamTmpLeaveReq");
				mate.Screen("gmtipslabel(Clone) \"You need a Devil's Invitation.");
				mate.Do("click " + Panels + "UIItemInfo/Sprite");
				mate.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
				this.game.Do("click " + Reward);
				this.game.Screen(Daily + "42/Btn_Go");
				this.ClickAndWaitServer(Daily + "42/Btn_Go", "<- 3402 CmdTeamInstanceEnterReq {infoId=802", "-> 3406 CmdTeamInstanceEnterNtf");
				foreach (Game member in new Game[] { this.game, mate })
				{
					member.Do("click " + Exit);
					member.ClickAndWaitServer(Panels + "UIDefaultTips/UI_Btn_OK", "<- 1004 CmdInstanceQuitReq");
					member.Screen("UI_MapBG/Lab_MapName [button] \"Meadow Town\"");
				}
				// Back on one map, the leader's HUD row does not mark the member away.
				Assert.DoesNotContain(Far, this.game.Screen("UI_PartnerItemBG(Clone)/obj_PartnerItem/UI_Headshow/GameObject/Lab_Name \"Mate\""));
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + Team + "PagingBtnRight/3");
				// The member's head opens the interaction panel beside the page; its background closes it.
				const string Interaction = Panels + "UINeuInteraction/";
				this.game.Do("click " + Team + "Team_Info/Member/Member02/HeadShow03");
				this.game.Do("click " + Interaction + "BG/CloseBg");
				Assert.DoesNotContain(Interaction, this.game.Screen(Team + "Team_Info/Member/Member02/HeadShow03"));
				// Its details from there: their close gives the team page back.
				this.game.Do("click " + Team + "Team_Info/Member/Member02/HeadShow03");
				this.ClickAndWaitServer(Interaction + "BtnList/Grid/BtnItem01", "-> 631 CmdMapOtherInfoRes");
				this.game.Do("click " + Panels + "UIPreview/PreviewPlayer/Texture_MainBG/BtnClose");
				Assert.DoesNotContain(Panels + "UIPreview/", this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Name \"Mate\""));
				// The lead handed to the other role: both pages show it first.
				this.game.Do("click " + Team + "Team_Info/Member/Member02/HeadShow03");
				this.ClickAndWaitServer(Interaction + "BtnList/Grid/BtnItem06", "-> 1417 CmdTeamLeaderChangeNtf");
				this.game.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Name \"Mate\"");
				this.game.Screen("gmtipslabel(Clone) \"Mate leads the team now.");
				mate.Do("click " + TeamButton);
				mate.Do("click " + TeamButton);
				mate.Do("click " + Team + "PagingBtnRight/3");
				mate.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Name \"Mate\"");
				// The member's near teams offer no team: not its own.
				this.ClickAndWaitServer(Team + "PagingBtnRight/2", "-> 1424 CmdTeamRefreshNearTeamRes");
				this.game.Screen(Team + "Team_List/NearbyTeam/Label \"No team is near you.\"");
				this.game.Do("click " + Team + "PagingBtnRight/3");
				// A third role in manual team mode turns down the new leader's invitation: the leader hears of it.
				using (Game loner = new Game(this.game))
				{
					loner.InWorld("team4", "Loner");
					loner.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_5_Setting");
					loner.Do("click " + Panels + "UISetting/PagingBtn/BtnNum02_Dark");
					loner.Do("click " + Panels + "UISetting/Panel_Game/SocialSetting/Label_Manual/Switch_Manual");
					loner.Do("click " + Panels + "UISetting/MainBG/BtnClose");
					// The member invites it first: two invitations of the one team, which a single refusal turns down, closing the popup.
					this.game.Do("click " + Team + "PagingBtnRight/2");
					this.ClickAndWaitServer(Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/2", "-> 1425 CmdTeamRefreshNearPlayersRes");
					this.ClickAndWaitServer(Near + "Btn_Apply", "-> 1403 CmdTeamInviteMeToTeamNtf {srcRole={roleid=");
					this.game.Do("click " + Team + "PagingBtnRight/3");
					loner.Screen(Panels + "UITeamWindow/TeamPopup/UI_PopupBG/Grid/Grid/UIWindowsInfo/Label_Leader \"Tester\"");
					mate.Do("click " + Team + "PagingBtnRight/2");
					mate.ClickAndWaitServer(Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/2", "-> 1425 CmdTeamRefreshNearPlayersRes");
					mate.ClickAndWaitServer(Near + "Btn_Apply", "-> 1403 CmdTeamInviteMeToTeamNtf {srcRole={roleid=");
					loner.Screen(Panels + "UITeamWindow/TeamPopup/UI_PopupBG/Grid/Grid/UIWindowsInfo/Label_Leader \"Mate\"");
					loner.ClickAndWaitServer(Panels + "UITeamWindow/TeamPopup/UI_PopupBG/Grid/Grid/UIWindowsInfo/Btn_Cancel", "-> 1427 CmdTeamResponseInviteToTeamNtf {name=\"Loner\"}");
					Assert.DoesNotContain(Panels + "UITeamWindow/TeamPopup", loner.Screen("--- screen ---"));
					mate.Screen("gmtipslabel(Clone) \"Loner turned down your invitation.");
				}
				mate.Do("click " + Team + "Team_MainBG/BtnClose");
				// The new leader kicks the role out from the HUD's team box: gone from its list, the role in no team.
				const string Partner = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/UITeanItemGrid/UI_PartnerItemBG(Clone)[Tester]/obj_PartnerItem/";
				mate.Do("click " + Partner + "UI_Headshow/GameObject/PartnerItemBG");
				mate.Do("click " + Partner + "Btn/Btn01");
				mate.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Kick Tester out of the team?\"");
				mate.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1418", "-> 1416 CmdTeamOneLeaveTeamNtf {leaver=");
				mate.Screen("GameUI/lbottom/ChatBtn/Label \"Tester left the team.\"");
				Assert.DoesNotContain("Lab_Name \"Tester\"", mate.Screen("UITeanItemGrid/UI_PartnerItemBG(Clone)/obj_PartnerItem/UI_Headshow/GameObject/Lab_Name \"Mate\""));
				this.game.Screen(Team + "Team_List/Btn_Create");
				// The leader, alone now, leaves.
				mate.Do("click " + TeamButton);
				mate.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
				mate.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
				mate.Screen("gmtipslabel(Clone) \"You left the team.");
				this.game.Do("click " + Team + "Team_MainBG/BtnClose");
			}
		}

		[Fact]
		public void NearTeamIsAppliedToAndRefusedThenAllAreAppliedToAndOneAccepts()
		{
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			const string Rows = Team + "Team_List/List/Panel/Grid/";
			const string Window = Panels + "UITeamWindow/TeamPopup/UI_PopupBG/";
			const string Asker = Window + "Grid/Grid/UIWindowsInfo/";
			using (Game first = new Game(this.game))
			using (Game second = new Game(this.game))
			{
				first.InWorld("apply1", "Lead1");
				second.InWorld("apply2", "Lead2");
				foreach (Game leader in new[] { first, second })
				{
					leader.Do("click " + TeamButton);
					leader.Do("click " + TeamButton);
					leader.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
				}
				// A leader applying to the other near team, and joining all: their tips, and nothing sent.
				first.Do("click " + Team + "PagingBtnRight/2");
				first.Do("click " + Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/1");
				first.Screen(Rows + "Row01/UITeamList/Label_Name \"Lead2\"");
				int asked = this.game.Server.Output.Length;
				first.Do("click " + Rows + "Row01/UITeamList/Btn_Apply");
				first.Screen("gmtipslabel(Clone) \"Leave your team before you apply to another.");
				first.Do("click " + Team + "Team_List/NearbyTeam/Btn_AllInviteBtn");
				first.Screen("gmtipslabel(Clone) \"No team near you can be joined.");
				Assert.DoesNotContain("<- 1413", this.game.Server.Output.Substring(asked));
				Assert.DoesNotContain("<- 1445", this.game.Server.Output.Substring(asked));
				first.Do("click " + Team + "PagingBtnRight/3");
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				// The near tab opens on the near teams (when last left on the near players, its first tab turns to them).
				this.game.Do("click " + Team + "PagingBtnRight/2");
				this.game.Do("click " + Team + "Team_List/NearbyTeam/PagingBtn_NearbyTeam/1");
				this.game.Screen(Rows + "Row02/UITeamList/Label_Name \"Lead2\"");
				// A new team's level range: its leader's level and 20 more.
				this.game.Screen(Rows + "Row02/UITeamList/Label_needLevel/Label_Value \"Lv. 1-21\"");
				// The first team's leader gets the application in its list and refuses it: the role hears of it.
				this.game.Screen(Rows + "Row01/UITeamList/Label_Name \"Lead1\"");
				this.ClickAndWaitServer(Rows + "Row01/UITeamList/Btn_Apply", "-> 1414 CmdTeamSomebodyAskJoinTeamNtf");
				this.game.Screen(Rows + "Row01/UITeamList/UI_ApplyMark/Label \"Applied\"");
				first.Do("click " + Team + "Team_Info/Btn/Apply/Btn_Apply");
				first.Screen(Asker + "Label_Leader \"Tester\"");
				first.Screen(Window + "TitleBG/Label \"Team requests\"");
				first.ClickAndWaitServer(Asker + "Btn_Cancel", "-> 1441 CmdTeamResSomebodyAskJoinTeamNtf");
				// Joining all: each leader gets the application; the second accepts it, and the role is in its team.
				int from = this.game.Server.Output.Length;
				this.game.Do("click " + Team + "Team_List/NearbyTeam/Btn_AllInviteBtn");
				this.game.Server.WaitFor(o => o.IndexOf("-> 1414", o.IndexOf("-> 1414", from, StringComparison.Ordinal) + 1, StringComparison.Ordinal) > 0);
				foreach (Game leader in new[] { first, second })
				{
					leader.Do("click " + Team + "Team_Info/Btn/Apply/Btn_Apply");
					leader.Screen(Asker + "Label_Leader \"Tester\"");
					leader.Screen(Window + "TitleBG/Label \"Team requests\"");
				}
				second.ClickAndWaitServer(Asker + "Btn_OK", "-> 1406 OneTeam {teamId=", "-> 1405 CmdTeamSomebodyJoinTeamNtf");
				second.Screen("GameUI/lbottom/ChatBtn/Label \"Tester joined the team.\"");
				this.game.Do("click " + Team + "PagingBtnRight/3");
				this.game.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Name \"Lead2\"");
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Name \"Tester\"");
				this.game.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
				this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
				this.game.Do("click " + Team + "Team_MainBG/BtnClose");
				// A leader recruits in the world's chat for its target from level 5 (the low level wheel turned four rows up): the
				// row shows in the others' chat, and the button counts down and sends nothing.
				const string Aims = Team + "ChangeAims/";
				first.Do("click " + Window + "UI_BtnClosed");
				first.Do("click " + TeamButton);
				first.Do("click " + TeamButton);
				first.Do("click " + Team + "PagingBtnRight/3");
				first.Do("click " + Team + "Team_Info/Aims/AimBG/Btn");
				first.Do("click " + Aims + "Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Blood Castle]/Item");
				first.Do("click " + Aims + "Right/LevelList/Grid/Level01(Clone)[Blood Castle (Difficulty 1)]");
				first.Do("click " + Aims + "Bottom");
				first.Do("wait 0.5");
				first.Do("swipe " + Aims + "Bottom/Filter/Low/Grid/Item04 0 200");
				first.Screen(Aims + "Bottom/Label_Level \"5-400 Lv.\"");
				first.Do("click " + Aims + "Bottom/Filter/Panel/Bg");
				first.ClickAndWaitServer(Aims + "BG/Btn_OK", "-> 1429 CmdTeamChangeTeamInfoNtf {target=801, lowlvl=5, highlvl=400}");
				int recruited = this.game.Server.Output.Length;
				first.ClickAndWaitServer(Team + "Team_Info/Btn/Broad/Btn_Broad", "-> 1443 CmdTeamAnnounceInveiteCDEndNtf");
				first.Screen(Team + "Team_Info/Btn/Broad/Btn_Broad/Label \"2");
				first.Do("click " + Team + "Team_Info/Btn/Broad/Btn_Broad");
				// A role out of its levels (level 1, out of its team) gets the tip from the row's link, and nothing is sent; at
				// level 10 its application comes to the leader.
				second.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
				second.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
				second.Do("click " + Team + "Team_MainBG/BtnClose");
				second.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
				second.Do("click " + Chat + "MsgPanel/PagingBtn/BtnNum01_Dark");
				string row = Chat + "MsgPanel/Scroll View/Grid/" + System.Text.RegularExpressions.Regex.Match(second.Screen("]Join[/u][/url] the team for Blood Castle (Lv. 5-400)"),
					@"Grid/(\d)/Back/Label (?:\[button\] )?""\[E5C997\]\[url=mlink:teamid:").Groups[1].Value + "/Back/Label";
				second.Do("click " + row);
				second.Screen("gmtipslabel(Clone) \"No team near you can be joined.");
				Assert.DoesNotContain("<- 1413", this.game.Server.Output.Substring(recruited));
				second.Do("click " + Chat + "BackGround/UI_HideBtn");
				second.Gm("level 10", "-> 517 CmdAttrLevelExpNtf {level=10");
				second.Do("click UIRoot/PanelRoot/GameUI/lbottom/ChatBtn");
				second.Do("click " + Chat + "MsgPanel/PagingBtn/BtnNum01_Dark");
				second.ClickAndWaitServer(row, "-> 1414 CmdTeamSomebodyAskJoinTeamNtf {asker={roleid=");
				first.Do("click " + Team + "Team_Info/Btn/Apply/Btn_Apply");
				first.Screen(Asker + "Label_Leader \"Lead2\"");
				first.Screen(Asker + "Label_TeamAim \"Blood Castle: 2 runs left\"");
				Assert.Equal(2, this.game.Server.Output.Substring(recruited).Split("<- 1433 ").Length);
			}
		}

		[Fact]
		public void RedPacketIsGivenOutInTheGuildGrabbedByOthersAndRecordedWhileOpensLast()
		{
			const string Packets = Panels + "UINewAlliance_Member/UIAllianceLaiseeRecord/";
			const string Record = Packets + "Right/BG/LaiseeRecordList/Grid/uiallianceredpacketrecorditem(Clone)";
			const string Packet = Packets + "RedPacket/";
			this.Player("Bob");
			this.Player("Carol");
			// A guild of the role's own, its member panel and the packets' page.
			this.game.Do("click UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_4_Alliance");
			this.game.Screen(Panels + "UIAlliance/UIAllianceSub/PagingBtn_Right/2");
			this.game.Do("click " + Panels + "UIAlliance/UIAllianceSub/PagingBtn_Right/2");
			this.game.Screen(Panels + "UIAlliance/UIAllianceSub/CreateAlliance/UI_Btn");
			this.game.Do("type " + Panels + "UIAlliance/UIAllianceSub/CreateAlliance/AllianceName/Label_Name Friends");
			this.ClickAndWaitServer(Panels + "UIAlliance/UIAllianceSub/CreateAlliance/UI_Btn", "-> 3306 CmdGuildCreateSucRes");
			this.game.Screen(Panels + "UINewAlliance_Info/PagingBtn_Right/2");
			this.game.Do("click " + Panels + "UINewAlliance_Info/PagingBtn_Right/2");
			this.game.Screen(Panels + "UINewAlliance_Member/MemberList/MemberList/Operation/Btn_RedPacket");
			this.ClickAndWaitServer(Panels + "UINewAlliance_Member/MemberList/MemberList/Operation/Btn_RedPacket", "-> 7702 CmdRedPacketDataRes");
			this.game.Screen(Packets + "Left/BG01/SentLaisee/Grid/uiallianceredpacketitem(Clone)/Label_Condition \"VIP 1 red packet: 30 diamonds\"");
			// Another member's packet, opened: a share of it.
			this.Typed("redpacket Bob", "-> 7713 CmdRedPacketGiveOutNtf");
			this.game.Screen(Record + "/Label_Date \"");
			this.ClickAndWaitServer(Record, "-> 7715 CmdRedPacketLookUpRes {opened=False");
			this.ClickAndWaitServer(Packet + "Packing/UI_Deco", "-> 7717 CmdRedPacketOpenRes");
			this.game.Screen(Packet + "Unpacking/GameObject/Grid/uiallianceredpacketdetial(Clone)/UI_Diamond/Label_Num \"15\"");
			this.game.Screen(Packet + "Label_Name \"Bob's red packet\"");
			this.game.Do("click " + Packet + "BtnClose");
			// The role's own packet given out, emptied by the others: its record.
			this.ClickAndWaitServer(Packets + "Left/BG01/SentLaisee/Grid/uiallianceredpacketitem(Clone)/UI_Btn_Secd", "-> 7712 CmdRedPacketGiveOutRes {uid=1, state=2}");
			this.game.Screen("gmtipslabel(Clone) \"Your red packet is given out to the guild.");
			this.Typed("grab Bob", "[console] grab: Bob took 15");
			this.Typed("grab Carol", "-> 7706 CmdRedPacketRecordAddNtf {record={time=");
			this.game.Screen("red packet of 30 diamonds was emptied in ");
			// The day's one open is used: its tip, and nothing sent.
			this.ClickAndWaitServer(Record, "-> 7715 CmdRedPacketLookUpRes {opened=False");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Packet + "Packing/UI_Deco");
			this.game.Screen("gmtipslabel(Clone) \"You have opened all the red packets you may today.");
			Assert.DoesNotContain("<- 7716", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Packet + "BtnClose");
			// Closing the page stops the watch, which gets no answer.
			from = this.game.Server.Output.Length;
			int seen = this.game.Player.Output.Length;
			this.ClickAndWaitServer(Packets + "MainBG/BtnClose", "<- 7703 CmdRedPacketDataUnWhatchReq");
			this.game.Screen(Panels + "UINewAlliance_Member/MemberList/MemberList/Operation/Btn_RedPacket");
			Assert.DoesNotContain("-> 7704", this.game.Server.Output.Substring(from));
			Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(seen));
		}

		[Fact]
		public void TeamsTargetIsChosenItsLeaderSearchesAndARoleSearchingForThatTargetIsPutInTheTeam()
		{
			const string Team = Panels + "UITeam02/";
			const string TeamButton = "UIRoot/PanelRoot/GameUI/UITaskManager/UIWidge/UITask/TaskBox/UI_TeamBtn";
			const string Match = Team + "Team_List/TeamPlatform/Team_Match/";
			using (Game seeker = new Game(this.game))
			{
				seeker.InWorld("team3", "Seeker");
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				this.ClickAndWaitServer(Team + "Team_List/Btn_Create", "-> 1410 CmdTeamCreateTeamSucRes");
				// The target picker: the Blood Castle, the search switched on.
				this.game.Do("click " + Team + "Team_Info/Aims/AimBG/Btn");
				// Each left category shows its rows on the right, and its level range.
				const string Aims = Team + "ChangeAims/";
				this.game.Do("click " + Aims + "Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Anabasis]/Item");
				this.game.Screen(Aims + "Right/LevelList/Grid/Level01(Clone)/Label_EventName \"Anabasis (Difficulty 1)\"");
				this.game.Screen(Aims + "Bottom/Label_Level \"1-400 Lv.\"");
				this.game.Do("click " + Aims + "Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Blood Castle]/Item");
				this.game.Screen(Aims + "Right/LevelList/Grid/Level01(Clone)/Label_EventName \"Blood Castle (Difficulty 1)\"");
				this.game.Do("click " + Aims + "Right/LevelList/Grid/Level01(Clone)[Blood Castle (Difficulty 1)]");
				this.ClickAndWaitServer(Team + "ChangeAims/BG/Btn_OK", "-> 1429 CmdTeamChangeTeamInfoNtf {target=801", "-> 1439 CmdTeamLeaderStartSearchRes");
				this.game.Screen(Team + "Team_Info/Aims/AimBG/Label01 \"Blood Castle(1-400)\"");
				this.game.Screen(Team + "Team_Info/Btn/Match/Btn_Match/Label \"Stop matching\"");
				// On the other role's team platform, the teams of a target: the team, its level range.
				seeker.Do("click " + TeamButton);
				seeker.Do("click " + TeamButton);
				seeker.Do("click " + Team + "Team_List/TeamPlatform/Aims_Search/AimBG/Btn");
				// The picker's Blood Castle: its every-level row beside its difficulty.
				seeker.Do("click " + Team + "ChangeAims/Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Blood Castle]/Item");
				seeker.Screen(Team + "ChangeAims/Right/LevelList/Grid/Level01(Clone)/Label_EventName \"Blood Castle(all levels)\"");
				seeker.Do("click " + Team + "ChangeAims/Right/LevelList/Grid/Level01(Clone)[Blood Castle (Difficulty 1)]");
				seeker.ClickAndWaitServer(Team + "ChangeAims/BG/Btn_OK", "-> 1436 CmdTeamDetailTeamsRes {target=801");
				seeker.Screen(Team + "Team_List/List/Panel/Grid/Row01/UITeamList/Label_Name \"Tester\"");
				seeker.Screen(Team + "Team_List/List/Panel/Grid/Row01/UITeamList/Label_needLevel/Label_Value \"Lv. 1-400\"");
				// The other role searches for a team: with no target chosen its tip, and nothing sent; then for the Blood Castle.
				seeker.Do("click " + Team + "Team_List/TeamPlatform/Btn_Match");
				int from = this.game.Server.Output.Length;
				seeker.Do("click " + Match + "BG/Btn_Match");
				seeker.Screen("gmtipslabel(Clone) \"Choose a target to search for.");
				Assert.DoesNotContain("<- 1431", this.game.Server.Output.Substring(from));
				// The button takes no click for a second after one.
				seeker.Do("wait 1");
				seeker.Do("click " + Team + "Team_List/TeamPlatform/Btn_Match");
				seeker.Do("click " + Match + "Right/LevelList/Grid/Event01(Clone)[Blood Castle (Difficulty 1)]");
				seeker.ClickAndWaitServer(Match + "BG/Btn_Match", "-> 1440 CmdTeamStartSearchRes", "-> 1405 CmdTeamSomebodyJoinTeamNtf", "-> 1406 OneTeam {teamId=");
				seeker.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Name \"Tester\"");
				seeker.Screen(Team + "Team_Info/Aims/AimBG/Label01 \"Blood Castle(1-400)\"");
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Name \"Seeker\"");
				// Each member's runs left of the target today come to the open page as a role joins, and when it opens again.
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Times \"Runs left: 2\"");
				this.game.Do("click " + Team + "Team_MainBG/BtnClose");
				this.ClickAndWaitServer(TeamButton, "-> 3421 CmdTeamInstanceDayTimesRes {target=801, team_members=[2]}");
				this.game.Screen(Team + "Team_Info/Member/Member01/Lab/Label_Times \"Runs left: 2\"");
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Times \"Runs left: 2\"");
				// The target from level 5 (the low level wheel turned four rows up): the member at level 1 stops the leader's Go
				// with its tip, and nothing is sent.
				this.game.Do("click " + Team + "Team_Info/Aims/AimBG/Btn");
				this.game.Do("click " + Aims + "Left/EventBG/Grid/UI_CommonLeftParBtn(Clone)[Blood Castle]/Item");
				this.game.Do("click " + Aims + "Right/LevelList/Grid/Level01(Clone)[Blood Castle (Difficulty 1)]");
				this.game.Do("click " + Aims + "Bottom");
				this.game.Do("wait 0.5");
				this.game.Do("swipe " + Aims + "Bottom/Filter/Low/Grid/Item04 0 200");
				this.game.Screen(Aims + "Bottom/Label_Level \"5-400 Lv.\"");
				this.game.Do("click " + Aims + "Bottom/Filter/Panel/Bg");
				this.ClickAndWaitServer(Aims + "BG/Btn_OK", "-> 1429 CmdTeamChangeTeamInfoNtf {target=801, lowlvl=5, highlvl=400}");
				from = this.game.Server.Output.Length;
				this.game.Do("click " + Team + "Team_Info/Btn/Go/Btn_Go");
				this.game.Screen("gmtipslabel(Clone) \"A team member's level is too low for this target.");
				Assert.DoesNotContain("<- 3402", this.game.Server.Output.Substring(from));
				// The member's new level comes to the leader's open page, and the Go goes in. Two runs, each won ("clear") and
				// its card drawn (the leader picks one, the member's pick runs out): back in town, the HUD is there after each.
				seeker.Do("click " + Team + "Team_MainBG/BtnClose");
				seeker.Gm("level 10", "-> 1426 CmdTeamUpdateTeamMemStatusNtf {mem={roleid=");
				this.game.Screen(Team + "Team_Info/Member/Member02/Lab/Label_Level \"Lv.10\"");
				const string MapName = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/UI_MapBG/Lab_MapName [button] ";
				for (int run = 1; run <= 2; run++)
				{
					from = this.game.Server.Output.Length;
					int shown = this.game.Player.Output.Length;
					if (run == 2)
					{
						this.game.Do("wait 0.6");
						this.game.Do("click " + TeamButton);
						this.game.Do("click " + TeamButton);
					}
					this.ClickAndWaitServer(Team + "Team_Info/Btn/Go/Btn_Go", "<- 3402 CmdTeamInstanceEnterReq {infoId=801");
					this.game.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(from), "-> 3406 CmdTeamInstanceEnterNtf \\{insInfoId=801").Count == 2);
					this.game.Screen(MapName + "\"Blood Castle\"");
					seeker.Screen(MapName + "\"Blood Castle\"");
					this.game.Server.Send("clear Tester");
					this.game.Server.Send("clear Seeker");
					this.game.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(from), "-> 3407 CmdTeamInstanceEndNtf \\{insInfoId=801").Count == 2);
					// The result gives way to the card draw by itself.
					this.game.Screen(Panels + "UITeamResult/RewardItem/2001/Label");
					this.game.Screen(Panels + "UIDrawCard/Label_ChooseCountDown \"Pick a card: ");
					this.ClickAndWaitServer(Panels + "UIDrawCard/Card/UI_CardRear_02", "<- 3408 CmdTeamInstanceRandRewardReq");
					this.game.Server.WaitFor(o => System.Text.RegularExpressions.Regex.Matches(o.Substring(from), "-> 601 CmdMapRoleEnterNtf \\{mapId=101").Count == 2);
					this.game.Screen(MapName + "\"Meadow Town\"");
					seeker.Screen(MapName + "\"Meadow Town\"");
					Assert.DoesNotContain("[Exception]", this.game.Player.Output.Substring(shown));
				}
				this.game.Do("wait 0.6");
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + TeamButton);
				this.game.Do("click " + Team + "Team_Info/Btn/Exit/Btn_Exit");
				this.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 1412 CmdTeamLeaveTeamRes");
				this.game.Do("click " + Team + "Team_MainBG/BtnClose");
			}
		}
	}
}
