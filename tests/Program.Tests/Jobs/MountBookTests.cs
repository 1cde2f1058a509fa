using System;
using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("MountBook")]
	public class MountBookCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The mount capture (the mount caught fed, equipped and ridden) and the magic book's chapters, each from the HUD of the role in the
	// world, the way a player reaches it; every test closes what it opened.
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
		public void WildMountIsCaughtFedAndRidden()
		{
			const string row = Panels + "UIDailyActivityReward/Event/EventList1/Grid/16/";
			this.game.Gm("additem 2089 2", "infoId=2089, count=2");
			this.game.Gm("money coin 400", "CmdAttrCoinNtf {coin=400");
			// The town holds the herb patch, not the wild mount nor the prologue's knight, and is no capture map: no catch button.
			// A click on the herb patch gathers a herb.
			string screen = this.game.Screen("/Grid/NAME \"Herb Patch\"");
			Assert.DoesNotContain("\"Wild Runner\"", screen);
			Assert.DoesNotContain("\"Fallen Knight\"", screen);
			Assert.DoesNotContain(Panels + "GameUI/UI_Catch", screen);
			string herb = screen.Substring(0, screen.IndexOf("/Grid/NAME \"Herb Patch\"", StringComparison.Ordinal));
			this.game.Do("click PoolManagerNpcGameObj/NpcGameObjPool/" + herb.Substring(herb.LastIndexOf('/') + 1));
			this.game.Server.WaitFor(o => o.Contains("infoId=18002, count=1"));
			// A walk far up the town with the joystick: the change of map below still puts the role at the pasture's entry.
			int walked = this.game.Server.Output.Length;
			this.game.Do("press 200 200");
			this.game.Do("drag 200 260");
			this.game.Do("wait 8");
			this.game.Do("release");
			this.game.Server.WaitFor(o => o.IndexOf("-> 606 CmdMapRoleMoveRes {roleId=", walked, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Hud + "TopRight2Table/BtnReward");
			screen = this.game.Screen(row + "Label_Name \"Mount Capture\"");
			Assert.Contains(row + "Label_Time \"0/3\"", screen);
			// The capture panel: the capture map's wild mounts; it takes the role there.
			this.game.ClickAndWaitServer(row + "Btn_Go", "-> 644 CmdMapDragonLandInfoRes {infos=[{mapId=103");
			const string map = Panels + "UICaptureMounts/CaptureMounts_Situation/List/Grid/List01/";
			screen = this.game.Screen(map + "Label_Mounts01 \"Wild Runner : 1\"");
			Assert.Contains(map + "Label_Map \"Wild Pasture\"", screen);
			this.game.Do("click " + map + "Btn_Go");
			this.game.Screen(Panels + "UIConfirm/Grid/Lab_Tips1 \"Mounts caught today: 0/3. Go there now?\"");
			this.game.ClickAndWaitServer(Panels + "UIConfirm/UI_Btn_OK", "<- 607 CmdMapRoleChgMapReq {mapId=103}", "-> 609 CmdMapLoadOkRes");
			// The daily hub the capture's page hid is there again: closed, the HUD shows the capture's map.
			this.game.Screen(Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Do("click " + Panels + "UIDailyActivityReward/Backgroud/BtnClose");
			this.game.Screen(Hud + "UI_MapBG/Lab_MapName [button] \"Wild Pasture\"");
			// The catch button catches the wild mount near the role, the one NPC there (its label while it does): the mount of
			// its type, the catches of the day; no herb.
			this.game.Screen(Panels + "GameUI/UI_Catch [button]");
			screen = this.game.Screen("/Grid/NAME \"Wild Runner\"");
			Assert.DoesNotContain("\"Herb Patch\"", screen);
			Assert.DoesNotContain("\"Fallen Knight\"", screen);
			this.game.ClickAndWaitServer(Panels + "GameUI/UI_Catch", "-> 3802 CmdProgressLoadNtf {roleId=", "infoId=1802}");
			this.game.Screen(Panels + "GameUI/UI_Catch/TextBG/Label \"Catching the mount...\"");
			this.game.Server.WaitFor(o => o.Contains("CmdHorseCollectDayTimesNtf {collectDayTimes=1"));
			Assert.Contains("CmdHorseAddHorseNtf {horse={infoId=2001, id=2, level=1, equipStep=1", this.game.Server.Output);
			Assert.DoesNotContain("infoId=18002, count=2", this.game.Server.Output);
			this.game.Screen("gmtipslabel(Clone) \"Mounts caught today: 1/3");
			// The Mounts tab lists it, no longer locked: fed with both hay bundles, it reaches the second level, and it is
			// made the mount the role rides.
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			const string ride = Panels + "UIPet/Ride/";
			this.game.Screen(ride + "HorseList/Grid/Horse1");
			this.game.Do("click " + ride + "HorseList/Grid/Horse1");
			screen = this.game.Screen(ride + "Info/Name \"[");
			Assert.Contains("Plains Runner[-]\"", screen);
			this.game.Do("click " + ride + "Attr/Exp/exp1");
			const string use = Panels + "UIItemInfo/UseItem/";
			this.game.Screen(use + "Label_ItemName \"Hay Bundle\"");
			this.game.Do("click " + use + "Quantity/UI_QuantityFrame/UI_Max");
			this.game.ClickAndWaitServer(use + "Grid/Btn_Use", "<- 5015 CmdHorseUseExpItemReq {id=2, itemInfoId=2089, count=2}", "-> 5002 CmdHorseUpdateNtf {horse={infoId=2001, id=2, level=2,");
			this.game.Screen(ride + "Info/Level \"Lv.2\"");
			// Its next star's cost, none of it held.
			this.game.Do("click " + ride + "PageBtns/Btn_Advance");
			screen = this.game.Screen(ride + "Advance/Item1/count \"0/2\"");
			Assert.Contains(ride + "Advance/Star \"1/5\"", screen);
			// Its equipment: each piece of the first step chosen and activated for 100 coin; the three on, the equipment is
			// stepped up to its last step, the attributes of that step.
			this.game.Do("click " + ride + "PageBtns/Btn_Equip");
			const string equip = ride + "Equip/";
			this.game.Screen(equip + "Base/baseAttr/Label_tips \"Activate all three pieces first\"");
			for (int pos = 0; pos < 3; pos++)
			{
				this.game.Do("click " + equip + "Equip/Equip0" + (pos + 1) + "/Frame_02");
				this.game.ClickAndWaitServer(equip + "EquipCompound/Btn_Compound", "<- 5024 CmdHorseEquipPosActiveReq {horseId=2, equipPos=" + pos + "}", "-> 5025 CmdHorseEquipPosActiveRes {horseId=2}");
				this.game.Screen(equip + "EquipCompound/Btn_Enhance");
			}
			screen = this.game.Screen(equip + "EquipCompound/UIItem01/num \"100/100\"");
			Assert.DoesNotContain("/Frame_02", screen);
			Assert.DoesNotContain(equip + "Base/baseAttr/Label_tips", screen);
			this.game.ClickAndWaitServer(equip + "EquipCompound/Btn_Enhance", "<- 5026 CmdHorseEquipStepUpReq {horseId=2}", "-> 5027 CmdHorseEquipStepUpRes {horseId=2}");
			screen = this.game.Screen(equip + "Base/baseAttr/attr1/Label_AttributeNum \"500\"");
			Assert.DoesNotContain("Btn_Enhance", screen);
			this.game.ClickAndWaitServer(ride + "Info/Btn_Ride", "-> 5007 CmdHorseSetCurrHorseRes {id=2}");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Hud + "TopRight2Table/BtnReward"));
			// Where the role arrived is a safe place: once it takes a step there, the HUD's mount button gets it on the mount
			// (the map shows it riding) and off again.
			this.game.Do("press 200 200");
			this.game.Do("drag 200 230");
			this.game.Do("wait 1");
			this.game.Do("release");
			this.game.Screen(Panels + "GameUI/UI_Mount [button]");
			this.game.ClickAndWaitServer(Panels + "GameUI/UI_Mount", "-> 5014 CmdHorseMountRes {mount=True}", "horseInfoId=2001, skinId=0}");
			this.game.ClickAndWaitServer(Panels + "GameUI/UI_Mount", "<- 5013 CmdHorseMountReq {mount=False}", "-> 5014 CmdHorseMountRes {mount=False}");
		}

		[Fact]
		public void ChapterIsPutInTheMagicBook()
		{
			this.game.Server.WaitFor(o => o.Contains("-> 8400 CmdMagicBookInfoNtf {lvl=1, info=[5], enchant=[5]}"));
			this.game.Gm("money element 60", "CmdAttrElementNtf {element=60");
			this.game.Gm("additem 2098 1", "infoId=2098, count=1");
			this.game.Gm("additem 2097 2", "infoId=2097, count=2");
			this.game.Do("click " + Hud + "TopRight2Table/FunctionList/Btn_10_Magic");
			const string book = Panels + "UIMagicBook/";
			this.game.Screen(book + "Left/TopDeco01/Num_Score \"100\"");
			// With no chapter in the book: its suit box shows the first suits to reach, greyed, and its chapters' attributes none.
			this.game.Do("click " + book + "Left/Step/StepLV");
			string screen = this.game.Screen(book + "MagicBookInfo/Title01/03BaseProperty_Title \"Green Suit Lv.5\"");
			Assert.Contains(book + "MagicBookInfo/SuitInfo/1 \"Max HP : 300\"", screen);
			Assert.Contains(book + "MagicBookInfo/SuitInfo/4 \"All five chapters Green or better, Lv.5\"", screen);
			Assert.Contains(book + "MagicBookInfo/SuitInfo/8 \"All five chapters Blue or better, Lv.5\"", screen);
			Assert.Contains(book + "MagicBookInfo/SuitInfo/12 \"All five chapters Green or better, Lv.10\"", screen);
			this.game.Do("click " + book + "MagicBookInfo/UI_EquipBG/UI_Btn_Close");
			this.game.Do("click " + book + "Left/ChildBG/avatar/AvatarTexture");
			this.game.Screen(book + "MagicBookInfo1/SuitInfo/1 \"No chapter attributes yet.\"");
			this.game.Do("click " + book + "MagicBookInfo1/UI_Btn_Close");
			// The chapter bag, on the book's first page: the new role's two chapters.
			this.game.Do("click " + book + "Left/btnview");
			const string bag = book + "Right/ChapterSelect/";
			screen = this.game.Screen(bag + "Bag/ChapterList/Grid/10101/Num_Count \"1\"");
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
			// The page's chapter: its page and its next level.
			const string chapter = book + "ChapterInfo/";
			this.game.Do("click " + book + "Left/ChildBG/BookPut/1/Sprite");
			screen = this.game.Screen(chapter + "Property02/2 \"Next level: Max HP +300\"");
			Assert.Contains(chapter + "Property01/2/2 \"Page 1\"", screen);
			this.game.Do("click " + chapter + "UI_EquipBG/Sprite1");
			// Raised with the elements (20) that the next level takes: its attribute and the book's score grow. The level after
			// takes a book of level 2: the tip, and nothing sent.
			const string raise = book + "Right/ChapterStrong/";
			this.game.Do("click " + book + "BG/PagingBtns/2");
			this.game.Screen(raise + "StrongMessage/Label01/Num \"20\"");
			this.game.ClickAndWaitServer(raise + "StrongMessage/UI_Btn01", "<- 8407 CmdMagicBookChapterLevelUpReq {infoId=10101, bodyPos=1}", "-> 8408 CmdMagicBookChapterLevelUpRes {infoId=10102, bodyPos=1}");
			screen = this.game.Screen(raise + "Property/1/Label \"300\"");
			Assert.Contains(book + "Left/TopDeco01/Num_Score \"180\"", screen);
			from = this.game.Server.Output.Length;
			this.game.Do("wait 0.6"); // the button takes one click in half a second
			this.game.Do("click " + raise + "StrongMessage/UI_Btn01");
			this.game.Screen("gmtipslabel(Clone) \"The book's level is too low for this chapter's next level.");
			Assert.DoesNotContain("<- 8407", this.game.Server.Output.Substring(from));
			// The enchant page: the attribute an enchant of the page raises, none of it yet. Enchanted with a stone (none
			// chosen: its tip) and kept.
			const string enchant = book + "Right/ChapterEhance/";
			this.game.Do("click " + book + "BG/PagingBtns/3");
			this.game.Screen(enchant + "UI_Property01/Line/Lab_Value \"0/100\"");
			this.game.Do("click " + enchant + "UI_Btn01");
			this.game.Do("click " + enchant + "SAVEQualification/Btn_Reset");
			this.game.Screen("gmtipslabel(Clone) \"Choose an enchant stone first.");
			this.game.Do("click " + enchant + "SAVEQualification/Lab01/UI_ResetBG/RewardItem/Item01");
			this.game.Do("click " + enchant + "SAVEQualification/SelectEhance/Select/1/BG");
			this.game.ClickAndWaitServer(enchant + "SAVEQualification/Btn_Reset", "<- 8415 CmdMagicBookChapterEnchantReq {pos=1, type=1}", "-> 8416");
			screen = this.game.Screen(enchant + "SAVEQualification/Lab02/Grid/1/Line/Num_Label \"10/100\"");
			Assert.Contains(enchant + "SAVEQualification/BG/TopDeco01/Num_Score \"0\"", screen);
			Assert.Contains(enchant + "SAVEQualification/BG/TopDeco02/Num_Score \"10\"", screen);
			this.game.ClickAndWaitServer(enchant + "SAVEQualification/Btn_Save", "-> 8418");
			screen = this.game.Screen(enchant + "UI_Property01/Line/Lab_Value \"10/100\"");
			Assert.Contains(enchant + "SAVEQualification/BG/TopDeco01/Num_Score \"10\"", screen);
			Assert.Contains(book + "Left/TopDeco01/Num_Score \"190\"", screen);
			this.game.Do("click " + enchant + "SAVEQualification/BG/Btn_Closed");
			// The book raised to its top level (2) with its pages; the chapter raised with the elements (40) its third level
			// takes: the page's next level, the fourth, takes a book of level 3: the tip, and nothing sent.
			this.game.Do("click " + book + "BG/PagingBtns/1");
			this.game.ClickAndWaitServer(book + "Right/MagicBook/StrenghBG/UI_Btn01", "-> 8402 CmdMagicBookLevelUpRes {lvl=2, result=1}");
			this.game.Screen(book + "Left/TopDeco01/Num_Score \"290\"");
			this.game.Do("click " + book + "BG/PagingBtns/2");
			this.game.Screen(raise + "StrongMessage/Label01/Num \"40\"");
			this.game.ClickAndWaitServer(raise + "StrongMessage/UI_Btn01", "-> 8408 CmdMagicBookChapterLevelUpRes {infoId=10103, bodyPos=1}");
			screen = this.game.Screen(raise + "Property/1/Label \"450\"");
			Assert.Contains(book + "Left/TopDeco01/Num_Score \"320\"", screen);
			from = this.game.Server.Output.Length;
			this.game.Do("wait 0.6");
			this.game.Do("click " + raise + "StrongMessage/UI_Btn01");
			this.game.Screen("gmtipslabel(Clone) \"The book's level is too low for this chapter's next level.");
			Assert.DoesNotContain("<- 8407", this.game.Server.Output.Substring(from));
			this.game.Do("click " + book + "BG/PagingBtns/1");
			this.game.Do("click " + book + "Left/ChildBG/BookPut/1/Sprite");
			screen = this.game.Screen(chapter + "Property02/2 \"Next level: Max HP +600\"");
			Assert.Contains(chapter + "Lab/Lab_Combat/Num_Combat \"110\"", screen);
			this.game.Do("click " + chapter + "UI_EquipBG/Sprite1");
			// Taken out again, back into the bag: the score of the book and of its page's enchant, which the page keeps.
			this.game.Do("click " + book + "Left/btnview");
			this.game.ClickAndWaitServer(bag + "ChapterIn/ChapterMessage/UI_Btn_Close", "-> 8406 CmdMagicBookUnloadChapterRes {infoId=10103, bodyPos=1}",
				"-> 8412 CmdMagicBooChapterBagUpdateNtf {chapterbag=[{infoId=10103, count=1, pos=0}]}");
			this.game.Screen(book + "Left/TopDeco01/Num_Score \"210\"");
			// The bag sorted (the chapter of frost first), then the chapter of flame broken up for its elements (the bag's rows
			// keep the names they were made with: the first shows the chapters that fit the chosen page first).
			this.game.ClickAndWaitServer(bag + "UI_Btn_Cancel", "-> 8414 CmdMagicBookSortChapterBagRes");
			this.game.Do("wait 2");
			this.game.Do("click " + bag + "UI_Btn_OK");
			this.game.Do("click " + bag + "Bag/ChapterList/Grid/10101");
			this.game.Do("click " + bag + "UI_Btn_Resolve");
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Break up 1 chapters for 20 elements?\"");
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "<- 8409 CmdMagicBookChapterDecomposeReq {info=[{infoId=10103, Pos=1}]}",
				"-> 8412 CmdMagicBooChapterBagUpdateNtf {chapterbag=[{infoId=10103, count=0, pos=1}]}");
			screen = this.game.Screen(book + "Left/Message/Label_ElementNum \"20\"");
			this.game.Screen("gmtipslabel(Clone) \"Elements +20");
			Assert.DoesNotContain(bag + "Bag/ChapterList/Grid/10201", screen);
			this.game.Do("click " + bag + "BG/UI_Btn_Close");
			// The enchant page with no chapter in the book's page: its tip.
			this.game.Do("click " + book + "BG/PagingBtns/3");
			this.game.Do("click " + book + "Right/ChapterEhance/UI_Btn01");
			this.game.Screen("gmtipslabel(Clone) \"Put a chapter in this page first.");
			// The chapter of frost put in the second page: its page and its next level, raised to it with those elements.
			this.game.Do("click " + book + "BG/PagingBtns/1");
			this.game.Do("click " + book + "Left/btnview");
			this.game.Do("click " + book + "Left/ChildBG/BookPut/2/Sprite");
			this.game.Do("click " + bag + "Bag/ChapterList/Grid/10101");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Chapter of Frost\"");
			this.game.ClickAndWaitServer(Panels + "UIItemInfo/ItemDetail/UI_Btn/07UI_Chapter_Btn", "<- 8403 CmdMagicBookInlayChapterReq {infoId=10201, bagpos=0, bodypos=2}", "-> 8412");
			this.game.Screen(book + "Left/TopDeco01/Num_Score \"270\"");
			this.game.Do("click " + bag + "BG/UI_Btn_Close");
			this.game.Do("click " + book + "Left/ChildBG/BookPut/2/Sprite");
			screen = this.game.Screen(chapter + "Property02/2 \"Next level: Min attack +30\"");
			Assert.Contains(chapter + "Property01/2/2 \"Page 2\"", screen);
			this.game.Do("click " + chapter + "UI_EquipBG/Sprite1");
			this.game.Do("click " + book + "BG/PagingBtns/2");
			this.game.Do("click " + book + "Left/ChildBG/BookPut/2/Sprite");
			this.game.Screen(raise + "StrongMessage/Label01/Num \"20\"");
			this.game.ClickAndWaitServer(raise + "StrongMessage/UI_Btn01", "<- 8407 CmdMagicBookChapterLevelUpReq {infoId=10201, bodyPos=2}", "-> 8408 CmdMagicBookChapterLevelUpRes {infoId=10202, bodyPos=2}");
			screen = this.game.Screen(raise + "Property/1/Label \"30\"");
			Assert.Contains(book + "Left/TopDeco01/Num_Score \"300\"", screen);
			Assert.Contains(raise + "StrongMessage/Label01/Num \"40\"", screen);
			this.game.Do("click " + book + "BG/MainBG/BtnClose");
			Assert.DoesNotContain(book, this.game.Screen(Hud + "TopRight2Table/BtnReward"));
		}
	}
}
