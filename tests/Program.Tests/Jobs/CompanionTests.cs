using System;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// xUnit builds one WorldFixture for this collection and gives that same instance to every test
	/// class marked [Collection("Companion")]. It runs the collection's tests one after another, so
	/// each test starts from whatever world and open panels the previous test left.
	/// </summary>
	[CollectionDefinition("Companion")]
	public class CompanionCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The companion and look jobs (hallow, wings, pets, mounts, spirit, fashion, transformer, magic book), each from
	// the HUD of the role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("Companion")]
	public class CompanionTests
	{
		/// <summary>
		/// Path prefix of the HUD's top-right function list. A button name such as Btn_6_Hallow is
		/// appended to reach each job's entry point.
		/// </summary>
		const string Functions = "UIRoot/PanelRoot/GameUI/rtop/UI_LobbyMap/TopRight2Table/FunctionList/";
		/// <summary>
		/// Root under which every opened panel appears. Each test ends by checking that its panel's
		/// path under this root is gone from the screen.
		/// </summary>
		const string Panels = "UIRoot/PanelRoot/";

		/// <summary>
		/// Taken from the shared fixture, so every test in the class drives the same running game
		/// and server output.
		/// </summary>
		readonly Game game;

		public CompanionTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Clicks the object at the path and waits until the server stand-in has printed each of the lines.
		string ClickAndWaitServer(string path, params string[] lines) => this.game.ClickAndWaitServer(path, lines);

		[Fact]
		public void HallowIsFedWithItsItems()
		{
			// The second argument is the text expected in the server output for the command. The
			// five items added here are the ones the hallow is fed below.
			this.game.Gm("additem 2085 5", "infoId=2085, count=5");
			// Opening the panel sends the data request, and the level=1 in its response is what
			// the "1" level label reflects.
			this.ClickAndWaitServer(Functions + "Btn_6_Hallow", "<- 7401 CmdHolyVesselDataReq", "-> 7402 CmdHolyVesselDataRes {level=1");
			const string hallow = Panels + "UIHallow/HallowStrengthen/";
			// The string Screen returns is searched by the asserts that follow, so all of them
			// check the panel as it stood at that one moment.
			string screen = this.game.Screen(hallow + "Left/TextureBG/Label_Lv \"1\"");
			Assert.Contains(hallow + "Left/TextureBG/Label_Progress \"0/100\"", screen);
			Assert.Contains(hallow + "Left/TextureBG/TopDeco01/Num_Score \"120\"", screen);
			Assert.Contains(hallow + "Right/Lab/1 \"Max HP\"", screen);
			Assert.Contains(hallow + "Right/Lab/1/AddObj/Label \"250\"", screen);
			// The first item fed, all five: 50 experience.
			this.game.Do("click " + hallow + "Right/Exp/UIItem01");
			const string use = Panels + "UIItemInfo/UseItem/";
			this.game.Screen(use + "Label_ItemName \"Hallow Shard\"");
			// UI_Max sets the quantity to everything held, which is why the request below carries
			// count=5.
			this.game.Do("click " + use + "Quantity/UI_QuantityFrame/UI_Max");
			// Five shards give exp=50, so the bar moves from 0/100 to 50/100, which is 10
			// experience a shard.
			this.ClickAndWaitServer(use + "Grid/Btn_Use", "<- 7403 CmdHolyVesselSwallowReq {swallows=[{itemId=2085, count=5}]}", "-> 7404 CmdHolyVesselSwallowRes {level=1, exp=50}");
			this.game.Screen(hallow + "Left/TextureBG/Label_Progress \"50/100\"");
			// None of the second in the bag: its tip with where it comes from, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + hallow + "Right/Exp/UIItem02");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Hallow Crystal\"");
			Assert.DoesNotContain("<- 7403", this.game.Server.Output.Substring(from));
			// Clicked to put the item tip away before the hallow panel is used again.
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			this.game.Do("click " + Panels + "UIHallow/Mall_MainBG/BtnClose");
			// Screen waits for the HUD button to show, and the hallow panel's path must then be
			// absent from that screen, proving the panel closed for the next test.
			Assert.DoesNotContain(Panels + "UIHallow/", this.game.Screen(Functions + "Btn_6_Hallow"));
		}

		[Fact]
		public void WingsAreRaisedOnceUnlocked()
		{
			// The wing list notification is awaited before the click, so the locked tip checked
			// next is the one shown once the role's wing data has arrived.
			this.game.Server.WaitFor(o => o.Contains("-> 1801 CmdWingListNtf {wing=[{id=101, level=0}]}"));
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Functions + "Btn_1_Wing");
			// The expected tip text has no closing quote, so only the start of the label is
			// matched.
			string screen = this.game.Screen("gmtipslabel(Clone) \"This function is not unlocked yet.");
			Assert.DoesNotContain(Panels + "UINeuWing/", screen);
			// "<- " marks outgoing requests, and this prefix matches any request id beginning with
			// 180, so no wing request of any kind may follow the locked click.
			Assert.DoesNotContain("<- 180", this.game.Server.Output.Substring(from));
			// At level 2 the wing is raised with its feather; the next level's two feathers fall short: the feather's tip.
			this.game.Gm("level 2", "-> 517 CmdAttrLevelExpNtf {level=2");
			this.game.Gm("additem 2088 1", "infoId=2088, count=1");
			this.game.Gm("additem 2091 6", "infoId=2091, count=6");
			this.game.Do("click " + Functions + "Btn_1_Wing");
			const string wing = Panels + "UINeuWing/WingStrengh/";
			// "1/1" is held over needed for the first raise.
			this.game.Screen(wing + "InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/1/Label \"1/1\"");
			this.ClickAndWaitServer(wing + "InterFace_Right/UI_WingStrenghBG/UI_Btn01", "-> 1803 CmdWingEnhanceRes {wing={id=101, level=1}}");
			screen = this.game.Screen(wing + "InterFace_Left/UI_WingBG/Lab_WingName \"Wings of Valor+1\"");
			this.game.Screen("gmtipslabel(Clone) \"The wing rises a level!");
			Assert.Contains(wing + "InterFace_Right/WingInfoFrame/BasicProperty_BG/Lab/1/Label \"350\"", screen);
			// After the raise the feather is spent and the next level needs two, hence "0/2".
			Assert.Contains(wing + "InterFace_Right/UI_WingStrenghBG/UI_ItemBG/ItemS/1/Label \"0/2\"", screen);
			from = this.game.Server.Output.Length;
			// With 0 of 2 held, the same button opens the item's tip instead of sending the 1802
			// request.
			this.game.Do("click " + wing + "InterFace_Right/UI_WingStrenghBG/UI_Btn01");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Wing Feather\"");
			Assert.DoesNotContain("<- 1802", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The god wing: two raises of its plume reach its first level.
			this.game.Do("click " + Panels + "UINeuWing/PagingBtn_Right/2");
			const string god = Panels + "UINeuWing/WingofGod/InterFace_Right/";
			this.game.Screen(god + "UI_WingStrenghBG/UI_BlessingFrame/Lab_Value \"0/100\"");
			// Each raise adds 50 to the blessing, so two fill the 0/100 bar. The second raise
			// lands on level=1 with enhancevalue back at 0.
			this.ClickAndWaitServer(god + "UI_WingStrenghBG/GameObject/UI_Btn01", "-> 1811 CmdGodWingEnhanceRes {level=0, enhancevalue=50}");
			this.game.Screen(god + "UI_WingStrenghBG/UI_BlessingFrame/Lab_Value \"50/100\"");
			this.game.Do("wait 0.6"); // the panel sends at most one raise each half second
			this.ClickAndWaitServer(god + "UI_WingStrenghBG/GameObject/UI_Btn01", "-> 1811 CmdGodWingEnhanceRes {level=1, enhancevalue=0}");
			screen = this.game.Screen(Panels + "UINeuWing/WingofGod/InterFace_Left/Label_state \"God Wing I\"");
			// Only the start of the property label is fixed; what follows the bracket is not
			// checked.
			Assert.Contains(god + "WingInfoFrame/BasicProperty_BG/Lab/1/Label \"1.0% (", screen);
			// The auto raise goes on by itself, a raise each 1.5 s (ConstData 434), to its target, the next level.
			this.game.Do("wait 0.6");
			// Both responses are awaited from a single click, because the auto raise keeps sending
			// raises until level 2 without further input.
			this.ClickAndWaitServer(god + "UI_WingStrenghBG/GameObject/UI_Btn02", "-> 1811 CmdGodWingEnhanceRes {level=1, enhancevalue=50}", "-> 1811 CmdGodWingEnhanceRes {level=2, enhancevalue=0}");
			this.game.Screen(Panels + "UINeuWing/WingofGod/InterFace_Left/Label_state \"God Wing II\"");
			this.game.Do("click " + Panels + "UINeuWing/MainBG/BtnClose");
			// The wings panel's path must be gone once the HUD button is back on screen.
			Assert.DoesNotContain(Panels + "UINeuWing/", this.game.Screen(Functions + "Btn_1_Wing"));
		}

		[Fact]
		public void TransformationRingIsActivatedRaisedAndStarred()
		{
			const string right = Panels + "UITransformer/Change/InterFace_Right/";
			// Path of the activate/raise block. The same Btn_Streng first activates the ring and
			// then raises it.
			const string raise = right + "Panel_Property/ActivationPropertyBG02/Exp/";
			this.game.Do("click " + Functions + "Btn_12_Change");
			string screen = this.game.Screen(right + "Panel_Property/RightTitleBG/Label_CharactorName \"Ring of the Golem\"");
			Assert.Contains(raise + "Btn_Streng/Label \"Activate\"", screen);
			// With no items held the ring shows "0/1" and its button reads "Activate".
			Assert.Contains(raise + "UIItem01/num \"0/1\"", screen);
			// Without its seal: the seal's tip, nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + raise + "Btn_Streng");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Golem Seal\"");
			// Only output written after the click is searched; no 9109 request may have been sent.
			Assert.DoesNotContain("<- 9109", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The panel is closed before the items are added and opened again after, and the
			// reopened panel shows "1/1".
			this.game.Do("click " + Panels + "UITransformer/BG/MainBG/BtnClose");
			this.game.Gm("additem 2094 1", "infoId=2094, count=1");
			this.game.Gm("additem 2095 2", "infoId=2095, count=2");
			this.game.Gm("additem 2096 2", "infoId=2096, count=2");
			this.game.Do("click " + Functions + "Btn_12_Change");
			this.game.Screen(raise + "UIItem01/num \"1/1\"");
			// The first click sends the activation (response 9110), which turns the ring into "+1"
			// and relabels the button "Raise".
			this.ClickAndWaitServer(raise + "Btn_Streng", "-> 9110 CmdTransformersRingActivationRes {ringid=1, skiinid=101}");
			screen = this.game.Screen(right + "Panel_Property/RightTitleBG/Label_CharactorName \"Ring of the Golem+1\"");
			Assert.Contains(raise + "Btn_Streng/Label \"Raise\"", screen);
			// The second click on the same button now sends the enhance request, reaching lvl=2
			// and raising the first attribute to 800.
			this.ClickAndWaitServer(raise + "Btn_Streng", "-> 9102 CmdTransformersEnchanceRes {ringid=1, lvl=2");
			screen = this.game.Screen(right + "Panel_Property/RightTitleBG/Label_CharactorName \"Ring of the Golem+2\"");
			Assert.Contains(right + "Panel_Property/ActivationPropertyBG02/attr1/Label_attrNum1 \"800\"", screen);
			// Its rising star, then the additional attributes of its look.
			this.game.Do("click " + right + "PagingBtn/BtnRisingStar_Dark");
			this.game.Screen(right + "Panel_Property2/ActivationPropertyBG02/UseProp/UIItem01/num \"2/2\"");
			// The rising star tab needs 2 of 2. The star response reports ringstar=2, and the
			// first attribute goes from 800 to 900.
			this.ClickAndWaitServer(right + "Panel_Property2/ActivationPropertyBG02/UseProp/Btn_RisingStar", "-> 9104 CmdTransformersRingStarRes {ringid=1, ringstar=2}");
			this.game.Screen(right + "Panel_Property2/ActivationPropertyBG02/attr1/Label_attrNum1 \"900\"");
			// The additional tab shows the look's description and its own attribute of 300.
			this.game.Do("click " + right + "PagingBtn/BtnAdditional_Dark");
			screen = this.game.Screen(right + "Panel_Property3/ActivationPropertyBG02/UseProp/Label_Tipe \"The golem's stone hide.\"");
			Assert.Contains(right + "Panel_Property3/ActivationPropertyBG02/attr1/Label_attrNum \"300\"", screen);
			this.game.Do("click " + Panels + "UITransformer/BG/MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UITransformer/", this.game.Screen(Functions + "Btn_12_Change"));
		}

		[Fact]
		public void MagicBookIsRaised()
		{
			this.game.Do("click " + Functions + "Btn_10_Magic");
			const string book = Panels + "UIMagicBook/Right/MagicBook/";
			string screen = this.game.Screen(book + "Lab_BookName \"Tome of Dawn\"");
			Assert.Contains(book + "Property/1/Label \"200\"", screen);
			// The level-up needs two pages and none are held, hence "0/2".
			Assert.Contains(book + "StrenghBG/UI_ItemBG/ItemS/1/Label \"0/2\"", screen);
			// Without the pages: the page's tip, nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + book + "StrenghBG/UI_Btn01");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Lost Page\"");
			// No 8401 request may appear in output written after the click.
			Assert.DoesNotContain("<- 8401", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The panel is closed, the two pages are added, and reopening it shows "2/2".
			this.game.Do("click " + Panels + "UIMagicBook/BG/MainBG/BtnClose");
			this.game.Gm("additem 2097 2", "infoId=2097, count=2");
			this.game.Do("click " + Functions + "Btn_10_Magic");
			this.game.Screen(book + "StrenghBG/UI_ItemBG/ItemS/1/Label \"2/2\"");
			// The level-up reports lvl=2 and result=1. The book is renamed, and its first property
			// doubles from 200 to 400.
			this.ClickAndWaitServer(book + "StrenghBG/UI_Btn01", "-> 8402 CmdMagicBookLevelUpRes {lvl=2, result=1}");
			screen = this.game.Screen(book + "Lab_BookName \"Tome of Noon\"");
			Assert.Contains(book + "Property/1/Label \"400\"", screen);
			this.game.Do("click " + Panels + "UIMagicBook/BG/MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIMagicBook/", this.game.Screen(Functions + "Btn_10_Magic"));
		}

		[Fact]
		public void FashionIsWornAndCharmRaised()
		{
			// The item is added before the wardrobe is opened; it is what lets the robe further
			// down be activated.
			this.game.Gm("additem 2114 1", "infoId=2114, count=1");
			// The wardrobe, from the role page of the character panel.
			const string role = Panels + "UIPlayerInfo/Charactor/Right/PlayerInfo_Main/Btn_Fashion";
			this.game.Do("click " + Functions + "Btn_8_Hero");
			// Screen waits until the role page's wardrobe button is on screen before it is
			// clicked.
			this.game.Screen(role);
			this.game.Do("click " + role);
			const string fashion = Panels + "UIFashion/";
			const string dress = fashion + "Right/Right01/";
			string screen = this.game.Screen(dress + "Message/Label_FashionName \"Traveller's Coat\"");
			Assert.Contains(dress + "Message/Lab01 \"Charm +10\"", screen);
			// Charm is shown as held over the next rank's need: 10 of 10 here.
			Assert.Contains(fashion + "Left/Charm/Label/Num \"Charm 10/10\"", screen);
			// Equipping fashion 501 relabels the same button "Take off".
			this.ClickAndWaitServer(dress + "Message01/Condition03/UI_Btn01", "-> 9207 CmdFashionEquipRes {fashionId=501}");
			this.game.Screen(dress + "Message01/Condition03/UI_Btn01/Lab_Advance \"Take off\"");
			// The charm's first rank; the second needs more charm than is held: its tip, nothing sent.
			this.game.Do("click " + fashion + "Left/Charm/Btn_Charm");
			// The first rank's bonus of 200 is shown before the rank is bought.
			this.game.Screen(fashion + "CharmLvUp/Property01/Grid/Lab01(Clone)/UpNUM \"200\"");
			this.ClickAndWaitServer(fashion + "CharmLvUp/Btn_OK", "-> 9203 CmdFashionCharmLvlUpRes {nowCharmId=1}");
			// After rank 1 the need rises to 30 while the held charm stays at 10, hence "10/30".
			this.game.Screen(fashion + "CharmLvUp/CharmTitle/CharmTitle02/Num \"Charm 10/30\"");
			int from = this.game.Server.Output.Length;
			// With 10 of 30 charm the button shows the tip and sends no 9202 request.
			this.game.Do("click " + fashion + "CharmLvUp/Btn_OK");
			this.game.Screen("gmtipslabel(Clone) \"Not enough charm.");
			Assert.DoesNotContain("<- 9202", this.game.Server.Output.Substring(from));
			this.game.Do("click " + fashion + "CharmLvUp/MainBG/Btn_Closed");
			// The robe activated with its cloth: its charm added.
			this.game.Do("click " + dress + "ItemList/Grid/0000BG01(Clone)/Grid/SkinIcon01(Clone)[Can be activated]");
			this.game.Screen(dress + "Message/Label_FashionName \"Festival Robe\"");
			// Activating the robe raises the charm to value=30, so the counter reads "30/30".
			this.ClickAndWaitServer(dress + "Message01/Condition02/UI_Btn01", "-> 9212 CmdFashionCharmValueNtf {value=30, nowId=1}");
			this.game.Screen(fashion + "Left/Charm/Label/Num \"Charm 30/30\"");
			// The wardrobe is closed first and then the character panel it was opened from.
			this.game.Do("click " + fashion + "MainBG/RedBtn/BtnClose");
			this.game.Do("click " + Panels + "UIPlayerInfo/MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIFashion/", this.game.Screen(Functions + "Btn_8_Hero"));
		}

		[Fact]
		public void MountSkinIsRidden()
		{
			// Mounts are reached from the bottom bar's pet button, not from the function list.
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			const string skin = Panels + "UIHorseSkin/";
			// The expected name includes its colour tags, so the raw label text is matched.
			this.game.Screen(Panels + "UIPet/Ride/Info/Name \"[11BA74]Meadow Steed[-]\"");
			this.game.Do("click " + Panels + "UIPet/Ride/Info/Btn_Skin");
			string screen = this.game.Screen(skin + "avatar/Name \"Meadow Coat\"");
			Assert.Contains(skin + "Right/UI_Btn/UI_Btn02/Label \"Ride with\"", screen);
			Assert.Contains(skin + "Right/Discribe/Label01 \"Permanent\"", screen);
			// Riding with the coat sends skinId=1, and the button then reads "Take off".
			this.ClickAndWaitServer(skin + "Right/UI_Btn/UI_Btn02", "<- 5032 CmdHorseSkinEquipReq {skinId=1}", "-> 5033 CmdHorseSkinEquipRes {skinId=1}");
			this.game.Screen(skin + "Right/UI_Btn/UI_Btn02/Label \"Take off\"");
			// A skin not held: no ride button, nothing to send.
			this.game.Do("click " + skin + "Right/ItemList/Grid/SkinIcon01(Clone)");
			screen = this.game.Screen(skin + "avatar/Name \"Ember Coat\"");
			// A skin that is not held has no ride button at all, so nothing can be sent for it.
			Assert.DoesNotContain(skin + "Right/UI_Btn/UI_Btn02", screen);
			this.game.Do("click " + skin + "bg/BtnClose");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
		}

		[Fact]
		public void MountIsFedAndRidden()
		{
			// Both hay bundles added here are fed in one use below.
			this.game.Gm("additem 2089 2", "infoId=2089, count=2");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			const string ride = Panels + "UIPet/Ride/";
			string screen = this.game.Screen(ride + "Info/Name \"[11BA74]Meadow Steed[-]\"");
			Assert.Contains(ride + "Info/Level \"Lv.1\"", screen);
			Assert.Contains(ride + "Attr/baseAttr/attr1/Label_AttributeNum \"500\"", screen);
			// Both hay bundles fed: 200 experience, the second level.
			this.game.Do("click " + ride + "Attr/Exp/exp1");
			const string use = Panels + "UIItemInfo/UseItem/";
			this.game.Screen(use + "Label_ItemName \"Hay Bundle\"");
			this.game.Do("click " + use + "Quantity/UI_QuantityFrame/UI_Max");
			// Two bundles give 200 experience. The mount update notification reports level=2, and
			// the level label changes from "Lv.1" to "Lv.2".
			this.ClickAndWaitServer(use + "Grid/Btn_Use", "<- 5015 CmdHorseUseExpItemReq {id=1, itemInfoId=2089, count=2}", "-> 5002 CmdHorseUpdateNtf {horse={infoId=1001, id=1, level=2,");
			screen = this.game.Screen(ride + "Info/Level \"Lv.2\"");
			// The first base attribute rises with the level, from 500 to 550.
			Assert.Contains(ride + "Attr/baseAttr/attr1/Label_AttributeNum \"550\"", screen);
			// None left: the item's tip, and nothing sent.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + ride + "Attr/Exp/exp1");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Hay Bundle\"");
			Assert.DoesNotContain("<- 5015", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// Made the mount the role rides: its ride button goes.
			this.ClickAndWaitServer(ride + "Info/Btn_Ride", "-> 5007 CmdHorseSetCurrHorseRes {id=1}");
			// The panel is closed and reopened to check that the level and the missing ride button
			// hold on a fresh open.
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			this.game.Do("click UIRoot/PanelRoot/GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			screen = this.game.Screen(ride + "Info/Level \"Lv.2\"");
			Assert.DoesNotContain(ride + "Info/Btn_Ride", screen);
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			// The HUD's function list is used as the anchor for the final screen check.
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Functions + "Btn_2_Partern"));
		}
	}
}

namespace Program.Tests
{
	/// <summary>
	/// This collection gets its own WorldFixture instance, so the levels raised here never reach
	/// the Companion world. By default xUnit may run the two collections in parallel.
	/// </summary>
	[CollectionDefinition("CompanionLevel")]
	public class CompanionLevelCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The companion jobs that open at a higher level (the pets at 10, the spirits at 12), with a role of their own: the level they
	// raise would unlock the functions that the other companion tests find locked.
	[Collection("CompanionLevel")]
	public class CompanionLevelTests
	{
		/// <summary>
		/// Pet and spirit panels are opened from the bottom bar under this root; this class has no
		/// function list prefix.
		/// </summary>
		const string Panels = "UIRoot/PanelRoot/";

		/// <summary>
		/// Shared by both tests of this class, so a level raised in one remains in the other.
		/// </summary>
		readonly Game game;

		public CompanionLevelTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void SpiritIsSentOut()
		{
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			// Screen waits for the Elf tab to appear before it is clicked.
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Elf");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Elf");
			// Below level 12 the Elf tab gives this tip instead of opening the spirit page.
			this.game.Screen("gmtipslabel(Clone) \"Reach level 12 to open Spirits.");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			// The level command waits for the level notification reporting 12.
			this.game.Gm("level 12", "-> 517 CmdAttrLevelExpNtf {level=12");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Elf");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Elf");
			const string elf = Panels + "UIPet/Elf/";
			string screen = this.game.Screen(elf + "Texture/Label_Title \"Glimmer\"");
			// The effect text is matched with its colour tags and its double space.
			Assert.Contains(elf + "Lab/Label_Effects/Effect01 \"Max HP  +[11BA74]5%[-]\"", screen);
			Assert.Contains(elf + "UI_EquipBtn/Label \"Send out\"", screen);
			// The second spirit is not activated and its contract not in the bag: the tip and the contract, nothing sent.
			this.game.Do("click " + elf + "Scroll View/Grid/2");
			this.game.Screen(elf + "Texture/Label_Title \"Ember\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + elf + "UI_EquipBtn");
			// Both the activation tip and the contract's item tip appear, and no 4601 request is
			// found after the click.
			this.game.Screen("gmtipslabel(Clone) \"This spirit is not activated: use its contract first.");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Ember Contract\"");
			Assert.DoesNotContain("<- 4601", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The first, the new role's for a day, sent out.
			this.game.Do("click " + elf + "Scroll View/Grid/1");
			this.game.Do("click " + elf + "UI_EquipBtn");
			// Sending out goes through a confirmation box, and the request goes out only on OK.
			this.game.Screen(Panels + "UIPromptBox/Grid/Lab_Tips1 \"Send out Glimmer to fight beside you?\"");
			this.game.ClickAndWaitServer(Panels + "UIPromptBox/UI_Btn_OK", "-> 4602 CmdSpiritEquipOnOffRes {currIndex=1");
			// Once out, the button reads "Out".
			this.game.Screen(elf + "UI_EquipBtn/Label \"Out\"");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet"));
		}

		[Fact]
		public void PetIsSentOutFedAndActivated()
		{
			// Pets open at level 10 (the spirits, at 12, stay locked).
			this.game.Gm("level 10", "-> 517 CmdAttrLevelExpNtf {level=10");
			// Three biscuits, all fed below.
			this.game.Gm("additem 2110 3", "infoId=2110, count=3");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			const string pet = Panels + "UIPet/Pet/";
			// Kept without a trailing slash because the button itself is clicked; its label is
			// reached by appending "/Label".
			const string fight = pet + "InterFace_Left/UI_BattleBtn";
			string screen = this.game.Screen(pet + "InterFace_Left/Avatar/Label_CharactorName \"[FFFFFF]Meadow Fox[-]\"");
			Assert.Contains(pet + "PetList/Scroll View/Grid/90001/Level \"Lv.1\"", screen);
			Assert.Contains(pet + "PetList/Scroll View/Grid/90002/Name \"Ember Cat\"", screen);
			Assert.Contains(fight + "/Label \"Fight\"", screen);
			// Sent out, then called back to rest.
			this.game.ClickAndWaitServer(fight, "-> 2203 CmdPetCurrentPetNtf {currPet=90001");
			this.game.Screen(fight + "/Label \"Rest\"");
			// Out, it bites the wolf the hero strikes, again after its bite's second, while the hit's leave (3 s) lasts.
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			// Output from this point is searched for the pet's bites, so bites logged earlier
			// can't satisfy the wait.
			int hit = this.game.Server.Output.Length;
			this.game.ClickAndWaitServer(Panels + "GameUI/rbottom/Skill/UISkill/UI_Skill_Btn01", "-> 704 CmdSkillFightNtf {roleId=");
			const string bite = "<- 2220 CmdPetFightReq {skillId=9001, target=[{targetType=2,";
			// Passes only when two bite requests follow the hit: the second search starts one past
			// the first match.
			this.game.Server.WaitFor(o =>
			{
				int first = o.IndexOf(bite, hit, StringComparison.Ordinal);
				return first >= 0 && o.IndexOf(bite, first + 1, StringComparison.Ordinal) >= 0;
			});
			// Each bite is answered with its effect on the wolf (its damage, the HP left).
			this.game.Server.WaitFor(o => o.IndexOf("skillId=9001, targetEffect=[{target={...}, phyEffect={...}}]}", hit, StringComparison.Ordinal) >= 0);
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			// The pet is still out after the fight, so the button reads "Rest".
			this.game.Screen(fight + "/Label \"Rest\"");
			// Calling it back reports currPet=0, and the button returns to "Fight".
			this.game.ClickAndWaitServer(fight, "-> 2203 CmdPetCurrentPetNtf {currPet=0");
			this.game.Screen(fight + "/Label \"Fight\"");
			// The three biscuits fed: 300 experience, the third level.
			const string exp = pet + "InterFace_Right/Panel_Property/ActivationPropertyBG02/PetExp/";
			this.game.Screen(exp + "Exp \"0/100\"");
			this.game.Do("click " + exp + "UIItem01");
			const string use = Panels + "UIItemInfo/UseItem/";
			this.game.Screen(use + "Label_ItemName \"Pet Biscuit\"");
			// UI_Max sets the count to all three biscuits, which the request carries as count=3.
			this.game.Do("click " + use + "Quantity/UI_QuantityFrame/UI_Max");
			// Three biscuits, 300 experience, take the pet from Lv.1 with 0/100 to level 3 with
			// exp=0 left over.
			this.game.ClickAndWaitServer(use + "Grid/Btn_Use", "<- 2227 CmdPetUseExpItemReq {itemPos=3, itemId=2110, petId=90001, count=3}", "-> 2213 CmdPetUpdateLevelNtf {id=90001, exp=0, level=3}");
			screen = this.game.Screen(exp + "Lev \"Lv.3\"");
			// The pet list entry shows the new level as well as the experience block.
			Assert.Contains(pet + "PetList/Scroll View/Grid/90001/Level \"Lv.3\"", screen);
			// The cat is not held and its contract not in the bag: the contract's tip, nothing sent.
			this.game.Do("click " + pet + "PetList/Scroll View/Grid/90002");
			const string locked = pet + "InterFace_Right/Panel_Property/UNActivationPropertyBG02/";
			// The cat's activation needs one contract and none is held, hence "0/1".
			this.game.Screen(locked + "PetLock/UIItem/num \"0/1\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + locked + "PetLock/Btn");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Pet Contract\"");
			// No 2235 request may appear in output after the click.
			Assert.DoesNotContain("<- 2235", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			// With the contract the cat is activated: held, at level 1.
			this.game.Gm("additem 2113 1", "infoId=2113, count=1");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + pet + "PetList/Scroll View/Grid/90002");
			this.game.Screen(locked + "PetLock/UIItem/num \"1/1\"");
			// Activation adds pet 90002 at level 1, and its list entry then shows "Lv.1".
			this.game.ClickAndWaitServer(locked + "PetLock/Btn", "-> 2208 CmdPetAddPetNtf {pet={id=90002, infoId=90002, level=1");
			this.game.Screen(pet + "PetList/Scroll View/Grid/90002/Level \"Lv.1\"");
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			// The pet panel's path must be gone once the bottom bar's pet button is on screen
			// again.
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet"));
		}
	}
}
