using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("MountBook")]
	public class MountBookCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The mount capture and the magic book's chapters, each from the HUD of the role in the world, the way a player
	// reaches it; every test closes what it opened.
	[Collection("MountBook")]
	public class MountBookTests
	{
		const string Hud = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/";
		const string Panels = "UIRoot/PanelRoot/";

		readonly Game game;

		public MountBookTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void WildMountIsCaught()
		{
			const string row = Panels + "UIDailyActivityReward/Event/EventList1/Grid/16/";
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			string screen = this.game.Screen(row + "Label_Name \"Mount Capture\"");
			Assert.Contains(row + "Label_Time \"0/3\"", screen);
			// The capture panel: the map's wild mounts.
			this.game.ClickAndWaitServer(row + "Btn_Go", "-> 644 CmdMapDragonLandInfoRes {infos=[{mapId=101");
			const string map = Panels + "UICaptureMounts/CaptureMounts_Situation/List/Grid/List01/";
			screen = this.game.Screen(map + "Label_Mounts01 \"Wild Runner : 1\"");
			Assert.Contains(map + "Label_Map \"Meadow Town\"", screen);
			// The role is on that map already: the tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + map + "Btn_Go");
			this.game.Screen("gmtipslabel(Clone) \"You are on this map already.");
			Assert.DoesNotContain("<- ", this.game.Server.Output.Substring(from).Replace("<- 113", ""));
			this.game.Do("click " + Panels + "UICaptureMounts/MainBG/BtnClose");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			// A click on the wild mount catches it: the mount of its type, the catches of the day.
			screen = this.game.Screen("/Grid/NAME \"Wild Runner\"");
			string before = screen.Substring(0, screen.IndexOf("/Grid/NAME \"Wild Runner\"", StringComparison.Ordinal));
			string wild = before.Substring(before.LastIndexOf('/') + 1);
			this.game.ClickAndWaitServer("PoolManagerNpcGameObj/NpcGameObjPool/" + wild, "-> 3802 CmdProgressLoadNtf {roleId=");
			this.game.Server.WaitFor(o => o.Contains("CmdHorseCollectDayTimesNtf {collectDayTimes=1"));
			Assert.Contains("CmdHorseAddHorseNtf {horse={infoId=2001, id=2, level=1}}", this.game.Server.Output);
			this.game.Screen("gmtipslabel(Clone) \"Mounts caught today: 1/3");
			// The Mounts tab lists it, no longer locked: it is made the mount the role rides.
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			const string ride = Panels + "UIPet/Ride/";
			this.game.Screen(ride + "HorseList/Grid/Horse1");
			this.game.Do("click " + ride + "HorseList/Grid/Horse1");
			screen = this.game.Screen(ride + "Info/Name \"[");
			Assert.Contains("Plains Runner[-]\"", screen);
			this.game.ClickAndWaitServer(ride + "Info/Btn_Ride", "-> 5007 CmdHorseSetCurrHorseRes {id=2}");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Hud + "TopRight2Table/BtnReward"));
		}

		[Fact]
		public void ChapterIsPutInTheMagicBook()
		{
			this.game.Server.WaitFor(o => o.Contains("-> 8400 CmdMagicBookInfoNtf {lvl=1, info=[5]}"));
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_10_Magic");
			const string book = Panels + "UIMagicBook/";
			this.game.Screen(book + "Left/TopDeco01/Num_Score \"100\"");
			// The chapter bag, on the book's first page: the new role's two chapters.
			this.game.Do("click " + book + "Left/btnview");
			const string bag = book + "Right/ChapterSelect/";
			string screen = this.game.Screen(bag + "Bag/ChapterList/Grid/10101/Num_Count \"1\"");
			Assert.Contains(bag + "Bag/ChapterList/Grid/10201/Num_Count \"1\"", screen);
			// The chapter of frost does not fit the first page: the tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + bag + "Bag/ChapterList/Grid/10201");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Chapter of Frost\"");
			this.game.Do("click " + Panels + "UIItemInfo/ItemDetail/UI_Btn/07UI_Chapter_Btn");
			this.game.Screen("gmtipslabel(Clone) \"This chapter does not fit this page.");
			Assert.DoesNotContain("<- 8403", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The chapter of flame put in the first page: it leaves the bag, the page shows it, the book's score grows.
			this.game.Do("click " + bag + "Bag/ChapterList/Grid/10101");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Chapter of Flame\"");
			this.game.ClickAndWaitServer(Panels + "UIItemInfo/ItemDetail/UI_Btn/07UI_Chapter_Btn", "<- 8403 CmdMagicBookInlayChapterReq {infoId=10101, bagpos=0, bodypos=1}",
				"-> 8412 CmdMagicBooChapterBagUpdateNtf {chapterbag=[{infoId=10101, count=0, pos=0}]}");
			screen = this.game.Screen(book + "Left/TopDeco01/Num_Score \"150\"");
			Assert.Contains(bag + "ChapterIn/ChapterMessage/Label_Name \"Chapter of Flame\"", screen);
			Assert.Contains(bag + "ChapterIn/ChapterMessage/Label_Info \"Max HP +150\"", screen);
			this.game.Screen("gmtipslabel(Clone) \"The chapter is in the book.");
			this.game.Do("click " + bag + "BG/UI_Btn_Close");
			this.game.Do("click " + book + "BG/MainBG/BtnClose");
			Assert.DoesNotContain(book, this.game.Screen(Hud + "TopRight2Table/BtnReward"));
		}
	}
}
