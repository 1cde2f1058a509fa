/*
 * Drives the game client the way a player would, by clicking widget paths from the HUD, and checks
 * the screen text and the message log that each action produces. All tests share one Game from the
 * collection's WorldFixture, so the role, its bag and its worn items carry over from one test to
 * the next; that is why tests top up stones or put Leather Boots back on the boots' place before
 * they end. GM commands set up money, levels and items. To prove that a request was or was not
 * sent, a test saves the log's length before an action and searches only the text after it. Bag
 * positions read from item update notices become cell paths: the row is pos / 5 and the column is
 * pos % 5.
 */
using System;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// Every class marked [Collection("Items")] gets the same WorldFixture instance through this
	/// definition. xUnit runs the tests of one collection one after another, so no two tests touch
	/// the shared world at the same time.
	/// </summary>
	[CollectionDefinition("Items")]
	public class ItemsCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The item jobs (bag and warehouse, strengthening, god equipment, synthesis, monster atlas), each from the HUD of the
	// role in the world, the way a player reaches it; every test closes what it opened.
	[Collection("Items")]
	public class ItemsTests
	{
		/// <summary>
		/// Widget paths are built by concatenating these roots. Throughout the file, Screen is
		/// called with a path followed by the quoted text expected there.
		/// </summary>
		const string Hud = "UIRoot/PanelRoot/GameUI/";
		const string Bag = "UIRoot/PanelRoot/UIWareHouse/";
		/// <summary>
		/// Bag cells sit under this path as row/column, five to a row, so bag position 7 is Cells +
		/// "1/2".
		/// </summary>
		const string Cells = Bag + "itembag/parent/ScrollView/uitable/";
		/// <summary>
		/// The item tip panel. Clicking its Sprite child is how the tests dismiss a tip before
		/// going on.
		/// </summary>
		const string Tips = "UIRoot/PanelRoot/UIItemInfo/";

		/// <summary>
		/// The fixture's client, shared with the other tests of the collection. Its Server.Output
		/// and Player.Output lengths serve as offsets, and later Substring calls read only what was
		/// logged after them.
		/// </summary>
		readonly Game game;

		public ItemsTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		// Types the GM command into the chat (opened from the HUD's chat strip), sends it and waits until the stand-in has
		// printed the line.
		void Gm(string command, string line) => this.game.Gm(command, line);

		// Does the lines (the last a click on the path) and waits until the stand-in has printed each of the lines after
		// them; what it printed since.
		string Click(string path, string before, params string[] lines)
		{
			// A null before skips the preparatory line, so the call is just the click and its
			// waits. The god equipment refine passes a RightBtn click here so that it happens just
			// before Btn_Reset.
			if (before != null)
			{
				this.game.Do(before);
			}
			// The returned text is what later regexes read, as the step-up loop at the end of the
			// enhance test does with the pos= of each kept request.
			return this.game.ClickAndWaitServer(path, lines);
		}

		[Fact]
		public void BagUsesSellsSortsWearsStoresRecyclesExpandsAndEmptiesTheTemporaryBag()
		{
			// The ten cyanite pay for the five extra bag cells offered further down. The awaited
			// line is the coin notice carrying cyanite=10.
			this.Gm("money cyanite 10", "-> 516 CmdAttrCoinNtf {cyanite=10");
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			// The sort comes first so that the cap, the stones and the potions sit in cells 0/0,
			// 0/1 and 0/2. The stone count is then parsed from cell 0/1 of the screen text and is
			// the base for the stones - 1 check after one stone is sold. If the regex finds
			// nothing, Groups[1].Value is empty and int.Parse throws a FormatException.
			this.Click(Bag + "itembag/UI_AssetBG/Btn/btn_tidy", null, "<- 308 CmdItemSortReq", "-> 309 CmdItemSortRes");
			// Sorted by kind: the cap, the enhance stones (fewer when other tests took some), the potions.
			int stones = int.Parse(System.Text.RegularExpressions.Regex.Match(this.game.Screen(Cells + "0/2/Num_Quantity \"5\""), "0/1/Num_Quantity \"([0-9]+)\"").Groups[1].Value);

			// Cell 0/2 holds five potions. Using one must bring it to 4 before the tip is closed
			// through its Sprite.
			this.game.Do("click " + Cells + "0/2");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Healing Potion\"");
			this.Click(Tips + "ItemDetail/UI_Btn/04UI_Use_Btn", null, "<- 306 CmdItemUseReq", "-> 307 CmdItemUseRes");
			this.game.Screen(Cells + "0/2/Num_Quantity \"4\"");
			this.game.Do("click " + Tips + "Sprite");
			// The potion page: the pools' labels tell what a drink restores at the role's level (LevelInfo).
			this.game.Do("click " + Bag + "pageBtns/btn03");
			// Screen is given only the start of the HP label. Its returned text is then matched
			// for both the HP and the MP lines, with any number, because the amount follows the
			// role's level.
			string pools = this.game.Screen(Bag + "left/Drug/HP/Label_tips \"Restores up to ");
			Assert.Matches("Drug/HP/Label_tips \"Restores up to [0-9]+ HP at a time at your level\"", pools);
			Assert.Matches("Drug/MP/Label_tips \"Restores up to [0-9]+ MP at a time at your level\"", pools);
			// The first page button brings back the page whose cells the following clicks use.
			this.game.Do("click " + Bag + "pageBtns/btn01");

			this.game.Do("click " + Cells + "0/1");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Enhance Stone\"");
			// The Reback button opens the sell panel for one stone at a total of 5. The sale waits
			// for the coin notice and the 316 reply, then checks the tip and the count stones - 1;
			// for example, 17 stones leave 16.
			this.game.Do("click " + Tips + "ItemDetail/UI_Btn/02UI_Reback_Btn");
			this.game.Screen(Tips + "ItemShop/TotalPrice/UI_TotalPriceFrame/Label_TotalPriceNum \"5\"");
			this.Click(Tips + "ItemShop/UI_Btn/Btn_Sell", null, "<- 315 CmdItemSellReq", "-> 516 CmdAttrCoinNtf {coin=5", "-> 316");
			this.game.Screen("gmtipslabel(Clone) \"You got 5 coins.");
			this.game.Screen(Cells + "0/1/Num_Quantity \"" + (stones - 1) + "\"");

			this.game.Do("click " + Cells + "0/0");
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Leather Cap\"");
			// Wearing the cap moves bag position 0 to body position 0, so its icon appears in the
			// first equipment place. It is taken off again from pos=0, which leaves the cap in the
			// bag for the rest of the test.
			this.Click(Tips + "Equipment/Btn/UI_Wear_Btn", null, "<- 311 CmdItemEquip {bagPos=0, bodyPos=0", "-> 312 CmdItemEquipRes");
			this.game.Screen(Bag + "left/equipment/Equip/UI_Icon_01");
			this.game.Do("click " + Bag + "left/equipment/Equip/UI_Icon_01");
			this.game.Screen(Tips + "Equipment/Lab/occp/Label \"Every class\"");
			this.game.Screen(Tips + "Equipment/ScrollView/Grid/10BaseProp/Prop \"Max HP\"");
			this.Click(Tips + "Equipment/Btn/UI_TakeOff_Btn", null, "<- 313 CmdItemUnEquip {pos=0", "-> 314 CmdItemUnEquipRes");

			// The warehouse page opens with its list request for page 0. All four potions from
			// cell 0/2 are stored (itemNum=4), appear in the warehouse's first cell, and are taken
			// out again, so cell 0/2 holds 4 once more.
			this.Click(Bag + "pageBtns/btn02", null, "<- 331 CmdDepotItemListReq {page=0}", "-> 332 CmdDepotItemListRes");
			this.game.Do("click " + Cells + "0/2");
			this.game.Screen(Tips + "ItemWareHouse/01UI_Sell_Btn/Label \"Store\"");
			this.Click(Tips + "ItemWareHouse/01UI_Sell_Btn", null, "<- 333 CmdDepotItemInReq {bagPos=2, itemNum=4", "-> 335 CmdDepotItemUpdateNtf");
			string store = Bag + "left/store/storegrid/grid/packitem(Clone)/0";
			this.game.Screen(store + "/Num_Quantity \"4\"");
			this.game.Do("click " + store);
			this.game.Screen(Tips + "ItemWareHouse/01UI_Sell_Btn/Label \"Take out\"");
			this.Click(Tips + "ItemWareHouse/01UI_Sell_Btn", null, "<- 336 CmdDepotItemOutReq {depotPos=0", "-> 337 CmdDepotItemOutRes");
			this.game.Screen(Cells + "0/2/Num_Quantity \"4\"");
			// A locked warehouse page offers itself for its price (ItemBagUnlockInfo); cancelled, nothing is sent.
			int locked = this.game.Server.Output.Length;
			// The grid button, then the second page button, lead to the unlock prompt. After
			// Cancel, only the log written since the saved length is searched for 340.
			this.game.Do("click " + Bag + "left/store/storegrid/btn/gridbtn");
			this.game.Do("click " + Bag + "left/store/pagebtn/btn02");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Unlock this warehouse page for 100 diamonds?");
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_Cancel");
			Assert.DoesNotContain("<- 340", this.game.Server.Output.Substring(locked));

			// Back on the bag page, btn_back opens the recycle panel, which offers 50 coins for
			// its selection. Decomposing must log 323 and 324 and show the coin tip.
			this.game.Do("click " + Bag + "pageBtns/btn01");
			this.game.Do("click " + Bag + "itembag/UI_AssetBG/Btn/btn_back");
			this.game.Screen(Bag + "reback/Bg/Sprite/Label \"50\"");
			this.Click(Bag + "reback/Bg/BtnDecompose", null, "<- 323 CmdItemEquipRecoverReq", "-> 324");
			this.game.Screen("gmtipslabel(Clone) \"You got 50 coins.");
			// Nothing is left to recycle: a tip, and no request.
			int from = this.game.Server.Output.Length;
			// The length saved just before this click is checked only after the bag expansion
			// below. That one search covers both this empty recycle click and the expansion, and
			// neither may send 323.
			this.game.Do("click " + Bag + "reback/Bg/BtnDecompose");
			this.game.Screen("gmtipslabel(Clone) \"Choose the items to recycle first.");
			this.game.Do("click " + Bag + "reback/Bg/BtnClose");

			// Cell 5/0 is bag position 25 (5 × 5 + 0) and brings the prompt for five more cells.
			// OK spends the cyanite granted at the start, and the notice must report one expansion
			// and a current size of 30.
			this.game.Do("click " + Cells + "5/0");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Open 5 more bag cells for 10 cyanite?\"");
			this.Click("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", null, "<- 321 CmdItemAddItemBagSizeReq", "-> 322 CmdItemAddItemBagSizeNtf {addBagSizeCount=1, currSize=30}");
			Assert.DoesNotContain("<- 323", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Bag + "bg/BtnClose");

			// The ladder's and the guild mall's potion and the pets' feed fill their cells with their tips; the potion used
			// tells nothing of entry times (text 1162); the worn boots' empty gem sockets.
			from = this.game.Server.Output.Length;
			// This Player.Output length is read again at the end of the set-bonus part. A
			// missing-key line or an exception printed during the tips, the wing panel or the
			// bonus pages therefore fails the test.
			int shown = this.game.Player.Output.Length;
			// Both items are added after the saved Server.Output length, which is where the cell
			// helper looks for their update notices.
			this.Gm("additem 24001 1", "infoId=24001, count=1");
			this.Gm("additem 2110 1", "infoId=2110, count=1");
			// Finds the first update notice since from that names the given item id and turns its
			// pos into a row/column path; pos=12 gives Cells + "2/2". The lambda captures the
			// variable from, not its value, so once from is moved further down, the same helper
			// searches only from the new point. With no match, int.Parse of the empty group throws
			// and the test fails.
			System.Func<int, string> cell = (id) =>
			{
				int pos = int.Parse(System.Text.RegularExpressions.Regex.Match(this.game.Server.Output.Substring(from), "[{]pos=([0-9]+), itemId=[0-9]+, infoId=" + id + ",").Groups[1].Value);
				return Cells + (pos / 5) + "/" + (pos % 5);
			};
			// The bag is reopened and cell 0/1's quantity awaited before any cell found by the
			// helper is clicked.
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Screen(Cells + "0/1/Num_Quantity");
			this.game.Do("click " + cell(2110));
			string tip = this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Pet Biscuit\"");
			Assert.Contains(Tips + "ItemDetail/scroll/Label_ItemInfo \"Gives a pet experience.\"", tip);
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click " + cell(24001));
			tip = this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Healing Potion\"");
			Assert.Contains(Tips + "ItemDetail/scroll/Label_ItemInfo \"Restores 100 health.\"", tip);
			// The use reply is matched on two fragments, its itemId and infoId=24001, so the reply
			// must be for this potion.
			this.Click(Tips + "ItemDetail/UI_Btn/04UI_Use_Btn", null, "<- 306 CmdItemUseReq", "-> 307 CmdItemUseRes {itemId=", "infoId=24001}");
			this.game.Do("wait 0.5"); // the reply handled
			// Equipment place 10 holds the boots, and the gem socket line is read from their tip.
			this.game.Do("click " + Bag + "left/equipment/Equip/UI_Icon_10");
			this.game.Screen(Tips + "Equipment/ScrollView/Grid/16Gem/Gem01/name \"Empty socket\"");
			this.game.Do("click " + Tips + "Sprite");
			// The wing's slot: its detail over the bag, whose close gives the bag back.
			this.game.Do("click " + Bag + "left/equipment/Equip/UI_Icon_11");
			// The wing panel's screen must still list the bag's close button. After the wing
			// panel's Sprite is clicked, no UIWingInfo path may remain on the screen.
			Assert.Contains(Bag + "bg/BtnClose", this.game.Screen("UIRoot/PanelRoot/UIWingInfo/Lab/Lab_Name \"Wings of Valor"));
			this.game.Do("click UIRoot/PanelRoot/UIWingInfo/Sprite");
			Assert.DoesNotContain("UIRoot/PanelRoot/UIWingInfo/", this.game.Screen(Bag + "bg/BtnClose"));

			// The set bonuses: each button shows the next tier's bonus and what it still needs.
			const string Set = Bag + "left/equipment/SetAttributes/";
			// Each AdditionEffect button sends 351 with its type, 1 to 4, the first two with
			// lvl=0, and waits for 352 before its labels are read. The enhance count is allowed to
			// be 0 or 1 of 10. The star and gem counts are matched with any number.
			this.Click(Bag + "left/equipment/AdditionEffect/UI_Addition_01", null, "<- 351 CmdItemSuitClickReq {lvl=0, type=1}", "-> 352");
			string bonus = this.game.Screen(Set + "Attributes_Left/Label_FinalTips \"6 more pieces to strengthen\"");
			Assert.Contains(Set + "BG/Label_Tips \"Raise: next set bonus at +5 (0/6 pieces)\"", bonus);
			Assert.Contains(Set + "Attributes_Right/Label_Attributes01/Label \"200\"", bonus);
			this.Click(Bag + "left/equipment/AdditionEffect/UI_Addition_02", null, "<- 351 CmdItemSuitClickReq {lvl=0, type=2}", "-> 352");
			bonus = this.game.Screen(Set + "Attributes_Right/Label_level \"Enhance +1\"");
			Assert.Matches("Label_Tips \"Enhance: next set bonus at \\+1 \\([01]/10 pieces\\)\"", bonus);
			Assert.Contains(Set + "Attributes_Left/Label_level \"Enhance +0\"", bonus);
			this.Click(Bag + "left/equipment/AdditionEffect/UI_Addition_03", null, "<- 351 CmdItemSuitClickReq {type=3}", "-> 352");
			bonus = this.game.Screen(Set + "Attributes_Right/Label_level \"Equipment Lv.10 (10 stars)\"");
			Assert.Matches("Attributes_Left/Label_FinalTips \"[0-9]+ more orange pieces needed\"", bonus);
			this.Click(Bag + "left/equipment/AdditionEffect/UI_Addition_04", null, "<- 351 CmdItemSuitClickReq {type=4}", "-> 352");
			bonus = this.game.Screen(Set + "Attributes_Right/Label_level \"6 gems of Lv.1\"");
			Assert.Matches("Attributes_Left/Label_FinalTips \"[0-9]+ more gems to inlay\"", bonus);
			// Everything the client printed since shown is searched for the missing-key text and
			// for exceptions.
			string player = this.game.Player.Output.Substring(shown);
			Assert.DoesNotContain("Not fount key", player);
			Assert.DoesNotContain("Exception", player);
			this.game.Do("click " + Bag + "bg/BtnClose");

			// The lotto's warehouse: the temporary bag's stone taken into the bag; then nothing is left: a tip, and no request.
			const string Store = "UIRoot/PanelRoot/UILotto/WareHouse/store/";
			// The lotto opens from the top map's function grid. Its second page is the warehouse,
			// whose row 2002 shows one item waiting.
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/UIFunctionBtn/grid1/Btn5Lotto");
			this.game.Do("click UIRoot/PanelRoot/UILotto/PagingBtn/BtnNum02_Dark");
			this.game.Screen(Store + "parent/ScrollView/uitable/2002/lab_Num \"1\"");
			// Extracting sends 371 and must be followed by the item's update notice, an empty
			// temporary-bag notice {} and the 372 reply. Row 2002 must then be gone from the
			// screen that shows the tip.
			this.Click(Store + "storegrid/btn/extractbtn", null, "<- 371 CmdItemTempBagBatchItemReq", "-> 303 CmdItemUpdateNtf {item=[{pos=", "-> 370 CmdItemTempBagNtf {}", "-> 372");
			Assert.DoesNotContain("uitable/2002", this.game.Screen("gmtipslabel(Clone) \"The items went into your bag."));
			from = this.game.Server.Output.Length;
			// A second extract with the temporary bag empty gives a tip, and no 371 may appear
			// after from.
			this.game.Do("click " + Store + "storegrid/btn/extractbtn");
			this.game.Screen("gmtipslabel(Clone) \"The temporary bag is empty.");
			Assert.DoesNotContain("<- 371", this.game.Server.Output.Substring(from));
			this.game.Do("click UIRoot/PanelRoot/UILotto/MainBG/BtnClose");
			// Waiting for the bag button confirms the lotto window is closed and the HUD is back
			// before the next part.
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/Btn_Bag");

			// The starting boots recycled for their price when the Divine Boots are worn over them (its prompt); new Leather
			// Boots then worn over the Divine Boots, which go into their cell, as the other tests want them.
			from = this.game.Server.Output.Length;
			// Both boots are added after the moved from, so cell() finds them. The Leather Boots'
			// cell path is taken before any wearing moves things, and that same path is clicked
			// twice below.
			this.Gm("additem 100801 1", "infoId=100801, count=1");
			this.Gm("additem 100610 1", "infoId=100610, count=1");
			string leather = cell(100801);
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Do("click " + cell(100610));
			// Wearing the Divine Boots over the white boots brings the recycle prompt. OK sends
			// the wear with autoRecover=True, and the coins come back as a notice and a tip.
			this.game.Do("click " + Tips + "Equipment/Btn/UI_Wear_Btn");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"Recycle the white equipment you take off?\"");
			this.Click("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", null, "bodyPos=9, occ=1, autoRecover=True}", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Screen("gmtipslabel(Clone) \"You got 50 coins.");
			// The Leather Boots are worn with autoRecover=False. The 303 notice puts the Divine
			// Boots into the cell the Leather Boots left, which is why the same leather path then
			// shows Divine Boots.
			this.game.Do("click " + leather);
			this.Click(Tips + "Equipment/Btn/UI_Wear_Btn", null, "bodyPos=9, occ=1, autoRecover=False}", "-> 312", "-> 303 CmdItemUpdateNtf");
			this.game.Do("wait 0.5"); // the replies handled
			this.game.Do("click " + Bag + "left/equipment/Equip/UI_Icon_10");
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Leather Boots\"");
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click " + leather);
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Divine Boots\"");
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click " + Bag + "bg/BtnClose");
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/Btn_Bag");
		}

		[Fact]
		public void MonsterAtlasListsItsMapsCardsAndActivatesACardAndACollectionCard()
		{
			const string Atlas = "UIRoot/PanelRoot/UI_MonsterAltas/UI_Monster/";
			this.game.Do("wait 0.6");
			// The atlas opens on the Meadow Town page, with Forest Wolf first in the list and the
			// town's level 1 reward on the right.
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_7_Atlas");
			string screen = this.game.Screen(Atlas + "Middle_MonsterList/GameObject/Grid/List01/Label_Name \"Forest Wolf\"");
			Assert.Contains(Atlas + "Left_PagingList/PagingPanel/Grid/Item [button] \"Meadow Town\"", screen);
			Assert.Contains(Atlas + "Right_Info/AltasInfo/Lab_Award/Label \"Meadow Town atlas Lv.1 reward\"", screen);

			// The forest's page needs level 40: a tip, and its cards are not shown.
			this.game.Do("click " + Atlas + "Left_PagingList/PagingPanel/Grid/Item(Clone)");
			this.game.Screen("gmtipslabel(Clone) \"Opens at level 40.");

			// Activating card 1 sends 7601 and waits for 7602 with level 1 and no kills. The list
			// row then shows Lv.1, and the kill bar shows 0/10.
			this.game.Do("click " + Atlas + "Middle_MonsterList/GameObject/Grid/List01");
			this.game.Screen(Atlas + "Right_Info/Strengthen/Btn/Label \"Activate\"");
			this.Click(Atlas + "Right_Info/Strengthen/Btn", null, "<- 7601 CmdMonsterPokedexLevelUpReq {monstercardId=1}", "-> 7602 CmdMonsterPokedexLevelUpRes {monstercardId=1, killnum=0, level=1}");
			screen = this.game.Screen(Atlas + "Middle_MonsterList/GameObject/Grid/List01/Label_Lv \"Lv.1\"");
			Assert.Contains(Atlas + "Right_Info/Strengthen/Label_Condition/Label_Num \"0/10\"", screen);
			Assert.Contains(Atlas + "Right_Info/Strengthen/Label01 \"Active\"", screen);

			// The collection cards' page: the wolf card activated for three stones.
			const string Cards = "UIRoot/PanelRoot/UI_MonsterAltas/UI_CollectionCard/";
			// Top tab 2 is the collection cards' page, with the Beasts group on the left.
			this.game.Do("click UIRoot/PanelRoot/UI_MonsterAltas/Top_PagingBtn/2");
			this.game.Screen(Cards + "Left_PagingList/PagingPanel/Grid/Item/Label \"Beasts\"");
			this.game.Do("click " + Cards + "Middle_CardList/GameObject/Grid/Card1");
			screen = this.game.Screen(Cards + "Right_Info/CardInfo/CardUpdate/LabelTitle \"Not activated\"");
			// The held stones are read from the n/3 cost label before activation, for example 7/3.
			// After activation the label must read stones - 3 over the next level's 100, which is
			// 4/100 in that case.
			int stones = int.Parse(System.Text.RegularExpressions.Regex.Match(screen, "Cost1/Item01/Label \"([0-9]+)/3\"").Groups[1].Value);
			// Request and reply name the same id, 10101, as both old and new card.
			this.Click(Cards + "Right_Info/CardInfo/CardUpdate/Btn_Go", null, "<- 7607 CmdCollectionCardLevelUpReq {CollectioncardId=10101}", "-> 7608 CmdCollectionCardLevelUpRes {OldCollectioncardId=10101, CollectioncardId=10101}");
			screen = this.game.Screen(Cards + "Right_Info/CardInfo/CardUpdate/LabelTitle \"Activated\"");
			Assert.Contains(Cards + "Right_Info/CardInfo/CardUpdate/Cost1/Item01/Label \"" + (stones - 3) + "/100\"", screen);
			Assert.Contains(Cards + "Right_Info/CardInfo/CardUpdate/Btn_Go/Label \"Upgrade\"", screen);
			this.game.Do("click UIRoot/PanelRoot/UI_MonsterAltas/MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_7_Atlas");
		}

		[Fact]
		public void EnhancingAndAppendingTheWornBootsAndSteppingUpARing()
		{
			const string Enhance = "UIRoot/PanelRoot/UIPlayerInfo/EquipEnhance/";
			// Level 30 is set before the hero window is opened.
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf");
			this.Gm("money coin 15", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			// The third paging button is awaited before it is clicked, and then place 10, the
			// boots, is chosen.
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			string screen = this.game.Screen(Enhance + "UIEnhance/PlaceInfoFrame/BasicProperty_BG/Label \"Leather Boots\"");
			Assert.Contains(Enhance + "UIEnhance/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01/val1 \"80\"", screen);
			Assert.Matches("ItemNeed/SpriteBG01/2001/Count \"[0-9]+/2\"", screen);

			// The first star sends pos=9 without the ticket and returns at enhance level 0, step
			// 1. The base attribute goes from 80 to 81, and the next star needs 100 stones.
			this.Click(Enhance + "UIEnhance/UI_StrenghBG/UI_Btn01", null, "<- 1701 CmdEnhanceEnhanceReq {pos=9, useTicket=False}", "-> 1702 CmdEnhanceEnhanceRes {pos=9, ret=0, enhancelvel=0, enhanceStep=1");
			screen = this.game.Screen(Enhance + "UIEnhance/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01/val1 \"81\"");
			Assert.Matches("ItemNeed/SpriteBG01/2001/Count \"[0-9]+/100\"", screen);

			// The second star takes a hundred stones: the stone's tip, and no request.
			int from = this.game.Server.Output.Length;
			// With fewer than 100 stones, this button opens the stone's tip instead of sending a
			// request.
			this.game.Do("click " + Enhance + "UIEnhance/UI_StrenghBG/UI_Btn01");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Enhance Stone\"");
			Assert.DoesNotContain("<- 1701", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");

			// The append page: a stone appends a level to the boots' health.
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum02_Dark");
			// Append progress starts at 0/10. One append sends 1703 and returns powerOnLvl=1; the
			// name then gains "(appended 1)", the append health is 20 and the progress is 1/10.
			this.game.Screen(Enhance + "UIAppend/UI_StrenghBG/UI_Profress/Label \"0/10\"");
			this.Click(Enhance + "UIAppend/UI_StrenghBG/UI_Btn01", null, "<- 1703 CmdEnhancePowerOnReq {pos=9, useTicket=False}", "-> 1704 CmdEnhancePowerOnRes {pos=9, ret=0, powerOnLvl=1}");
			screen = this.game.Screen(Enhance + "UIAppend/PlaceInfoFrame/BasicProperty_BG/Label \"Leather Boots (appended 1)\"");
			Assert.Contains(Enhance + "UIAppend/PlaceInfoFrame/BasicProperty_BG/AppendAttr/val1 \"20\"", screen);
			Assert.Contains(Enhance + "UIAppend/UI_StrenghBG/UI_Profress/Label \"1/10\"", screen);

			// Auto raise with diamonds: without them its error stops the run; with them the missing stones are bought, the
			// five stars filled and the boots raised to +1.
			const string Auto = Enhance + "UIEnhance/UI_StrenghBG/AutoBuy/";
			// Back on the first page, the AutoTicket box is ticked. The first run is refused with
			// error 502 and the diamonds tip.
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum01_Dark");
			Assert.Contains("UIPlayerInfo/MainBG/Label \"Equipment Enhance\"", this.game.Screen(Auto + "AutoTicket"));
			this.game.Do("click " + Auto + "AutoTicket");
			this.Click(Auto + "UI_Btn", null, "<- 1701 CmdEnhanceEnhanceReq {pos=9, useTicket=True}", "-> 11 ErrorMsg {err=502}");
			this.game.Screen("gmtipslabel(Clone) \"Not enough diamonds.");
			this.game.Do("click " + Auto + "UI_Btn");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/MainBG/BtnClose");
			// 200 diamonds and 40 coins are granted while the window is closed. The window is then
			// walked again in the same order as before: hero button, third paging button, boots
			// place, AutoTicket.
			this.Gm("money ticket 200", "-> 516 CmdAttrCoinNtf {ticket=");
			this.Gm("money coin 40", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			this.game.Do("click " + Auto + "AutoTicket");
			// The auto run ends with 1720 for pos=9 at enhance level 1, step 0. The boots' name
			// then shows +1, and the diamonds-paid line appears.
			this.Click(Auto + "UI_Btn", null, "-> 1720 CmdEnhanceEnhanceLeveUpRes {pos=9, enhancelvel=1, enhanceStep=0");
			this.game.Screen(Enhance + "UIEnhance/PlaceInfoFrame/BasicProperty_BG/Label \"Leather Boots+1");
			this.game.Screen("diamonds paid for the missing materials.");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/MainBG/BtnClose");
			this.Gm("additem 2001 20", "infoId=2001, count=20"); // the stones used up, for the other tests

			// The Divine Boots worn over them (the white boots recycled): the enhance, append and re-attribute pages show their
			// attributes; then they are taken off into the bag and new Leather Boots worn, as the other tests want them.
			from = this.game.Server.Output.Length;
			// from is moved before the two boots are added, and bagCell, like cell in the bag
			// test, reads positions only from that point on. leather is taken first, before
			// wearing changes the bag.
			this.Gm("additem 100801 1", "infoId=100801, count=1");
			this.Gm("additem 100610 1", "infoId=100610, count=1");
			System.Func<int, string> bagCell = (id) =>
			{
				int pos = int.Parse(System.Text.RegularExpressions.Regex.Match(this.game.Server.Output.Substring(from), "[{]pos=([0-9]+), itemId=[0-9]+, infoId=" + id + ",").Groups[1].Value);
				return Cells + (pos / 5) + "/" + (pos % 5);
			};
			string leather = bagCell(100801);
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Do("click " + bagCell(100610));
			this.game.Do("click " + Tips + "Equipment/Btn/UI_Wear_Btn");
			// The prompt's OK wears the Divine Boots with autoRecover=True, and the white boots
			// come back as coins.
			this.Click("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", null, "bodyPos=9, occ=1, autoRecover=True}", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Do("click " + Bag + "bg/BtnClose");
			// shown is saved before the hero window opens, so only the output of its pages is
			// searched for exceptions.
			int shown = this.game.Player.Output.Length;
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			// The Divine Boots' base attribute is matched as any value from 400 to 499. The append
			// page must show Max HP, and the re-attribute page must show no extra attributes yet.
			screen = this.game.Screen(Enhance + "UIEnhance/PlaceInfoFrame/BasicProperty_BG/Label \"Divine Boots");
			Assert.Matches("UIEnhance/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01/val1 \"4[0-9][0-9]\"", screen);
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum02_Dark");
			this.game.Screen(Enhance + "UIAppend/PlaceInfoFrame/BasicProperty_BG/AppendAttr \"Max HP\"");
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum04_Dark");
			this.game.Screen(Enhance + "UIRegeneration/UI_UP/PlaceInfoFrame/BasicProperty_BG/LabelNull \"No extra attributes yet.\"");
			Assert.DoesNotContain("Exception", this.game.Player.Output.Substring(shown));
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/MainBG/BtnClose");
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Do("click " + Bag + "left/equipment/Equip/UI_Icon_10");
			// The Divine Boots are taken off from pos=9 into the bag, and the Leather Boots at the
			// saved cell are worn, so the boots' place holds Leather Boots again.
			this.Click(Tips + "Equipment/Btn/UI_TakeOff_Btn", null, "<- 313 CmdItemUnEquip {pos=9", "-> 314");
			this.game.Do("click " + leather);
			this.Click(Tips + "Equipment/Btn/UI_Wear_Btn", null, "bodyPos=9, occ=1, autoRecover=False}", "-> 312");
			this.game.Do("click " + Bag + "bg/BtnClose");
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/Btn_Bag");

			// The step-up page: a bronze ring chosen takes the two others with it and becomes a silver one for ten coins.
			const string StepUp = "UIRoot/PanelRoot/UISynthesis/JinJie/JinJie/";
			// Ten coins pay for the step-up. Three each of 100701 and 100901 are added in the
			// loop, then one 100711 and two of item 114, and each add waits for its update notice.
			this.Gm("money coin 10", "-> 516 CmdAttrCoinNtf {coin=");
			for (int i = 0; i < 3; i++)
			{
				this.Gm("additem 100701 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
				this.Gm("additem 100901 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			}
			this.Gm("additem 100711 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.Gm("additem 114 2", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_3_Compound");
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/PagingBtn/2");
			// Row 2 must read "Can step up" before row 0, the Bronze Ring, is deposited. The coin
			// frame then shows 10, and the third material frame gets a delete button.
			this.game.Screen(StepUp + "ItemList/Grid/2/Label_Tips \"Can step up\"");
			this.game.Do("click " + StepUp + "ItemList/Grid/0");
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Bronze Ring\"");
			this.game.Do("click " + Tips + "Equipment/Btn/UI_Depsit_Btn");
			screen = this.game.Screen(StepUp + "UI_CoinFrame/Lab_Value \"10\"");
			Assert.Contains(StepUp + "MaterialFrame03/UI_DeleteBtn", screen);
			this.game.Do("click " + StepUp + "NewEquipFrame/EquiplIcon");
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Silver Ring\"");
			this.game.Do("click " + Tips + "Sprite");
			// The step-up must log 1713, an update notice listing three items, and 1714. Its text
			// is kept as sent: at the end, the bag cell at that request's pos= must show the
			// Silver Ring.
			string sent = this.Click(StepUp + "UI_Btn01", null, "<- 1713 CmdEnhanceStepUpReq", "-> 303 CmdItemUpdateNtf {item=[3]", "-> 1714 CmdEnhanceStepUpRes");
			// Row 0 must be gone from the list once the step-up is done.
			Assert.DoesNotContain(StepUp + "ItemList/Grid/0", this.game.Screen(StepUp + "UI_Btn01"));

			// The angel page: the angel ring advances for its two Angel Stones. The rune page: a purple rune chosen takes
			// the two others with it.
			const string Angel = "UIRoot/PanelRoot/UISynthesis/JinJie/JinJieAngel/";
			const string Rune = "UIRoot/PanelRoot/UISynthesis/JinJie/JinJieRune/";
			// The angel tab is 2 on the step-up bar. Depositing its first row shows the Angel
			// Stones at 2/2, and the advance's text is kept as angel.
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/JinJie/2");
			this.game.Do("click " + Angel + "ItemList/Grid/0");
			this.game.Do("click " + Tips + "Equipment/Btn/UI_Depsit_Btn");
			this.game.Screen(Angel + "MaterialFrame02/ItemCount \"2/2\"");
			string angel = this.Click(Angel + "UI_Btn01", null, "<- 1732 CmdArchangelAdvanceReq", "-> 1733 CmdArchangelAdvanceRes");
			this.game.Do("wait 1"); // the reply handled
			Assert.DoesNotContain(Angel + "ItemList/Grid/0", this.game.Screen(Angel + "UI_Btn01"));
			// Tab 3 is the rune page.
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/JinJie/3");
			// No rune chosen yet: its tip, and no request.
			int none = this.game.Server.Output.Length;
			this.game.Do("click " + Rune + "UI_Btn01");
			this.game.Screen("gmtipslabel(Clone) \"Choose a rune first.");
			Assert.DoesNotContain("<- 8810", this.game.Server.Output.Substring(none));
			// Putting row 0 in through the rune tip's button fills the third material frame. The
			// step-up logs 8810, an update with three items and 8811, and its text is kept as
			// rune.
			this.game.Do("click " + Rune + "ItemList/Grid/0");
			this.game.Do("click " + Tips + "ItemDetail/UI_Btn/08UI_RunPutIn_Btn");
			this.game.Screen(Rune + "MaterialFrame03/UI_DeleteBtn");
			string rune = this.Click(Rune + "UI_Btn01", null, "<- 8810 CmdRuneStepUpReq", "-> 303 CmdItemUpdateNtf {item=[3]", "-> 8811 CmdRuneStepUpRes");
			this.game.Do("wait 1"); // the reply handled
			Assert.DoesNotContain(Rune + "ItemList/Grid/0", this.game.Screen(Rune + "UI_Btn01"));
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/UISynthesisBG/BtnClose");

			// The bag cells now hold the silver ring, the archangel ring and the greater rune.
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			// The bag's cell 0/1 is awaited first. Then, for each kept reply, the pos of its
			// request is taken and the tip at that cell is checked for the expected name.
			this.game.Screen(Cells + "0/1/Num_Quantity");
			foreach (var (reply, name) in new[] { (sent, "Equipment/Lab/Lab_Name \"Silver Ring\""),
				(angel, "Equipment/Lab/Lab_Name \"Archangel Ring\""), (rune, "ItemDetail/Label_ItemName \"Greater Rune of Might\"") })
			{
				// Group 3 is the position because group 2 is the optional itemId=... part.
				// CmdRuneStepUpReq also matches through its StepUpReq ending. A request reading
				// {itemId=5, pos=12 gives 12, the cell Cells + "2/2".
				int cell = int.Parse(System.Text.RegularExpressions.Regex.Match(reply, "(StepUp|ArchangelAdvance)Req [{](itemId=[0-9]+, )?pos=([0-9]+)").Groups[3].Value);
				this.game.Do("click " + Cells + (cell / 5) + "/" + (cell % 5));
				this.game.Screen(Tips + name);
				this.game.Do("click " + Tips + "Sprite");
			}
			this.game.Do("click " + Bag + "bg/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void InlayingAndComposingGemsAndReAttributingTheWornBoots()
		{
			const string Enhance = "UIRoot/PanelRoot/UIPlayerInfo/EquipEnhance/";
			const string Mosaic = Enhance + "UIMosaic/";
			const string Compound = "UIRoot/PanelRoot/UIGemCompound/";
			// Level 30, five coins for the merge, four I Ruby (1201) and two items 2003, later
			// sent as the re-attribute's reGemId, are granted first.
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf");
			this.Gm("money coin 5", "-> 516 CmdAttrCoinNtf {coin=");
			this.Gm("additem 1201 4", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.Gm("additem 2003 2", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			// The Divine Armour worn too (the body's armour place, 2), left worn.
			int added = this.game.Server.Output.Length;
			// The armour is added after added, and its bag position is read from the first update
			// notice naming 100603.
			this.Gm("additem 100603 1", "infoId=100603, count=1");
			int armour = int.Parse(System.Text.RegularExpressions.Regex.Match(this.game.Server.Output.Substring(added), "[{]pos=([0-9]+), itemId=[0-9]+, infoId=100603,").Groups[1].Value);
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			// Waiting for any first-row cell makes sure the bag is drawn before the armour's cell
			// is clicked.
			this.game.Screen(Cells + "0/");
			this.game.Do("click " + Cells + (armour / 5) + "/" + (armour % 5));
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Divine Armour\"");
			this.Click(Tips + "Equipment/Btn/UI_Wear_Btn", null, "bodyPos=2, occ=1, autoRecover=False}", "-> 312");
			this.game.Do("wait 0.5"); // the reply handled
			this.game.Do("click " + Bag + "bg/BtnClose");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			// Place 10, the boots, is chosen, then tab 3, the gem page.
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum03_Dark");
			this.game.Screen(Mosaic + "Label_Tips \"This place takes Ruby gems.\"");
			// The armour's gem page names the gems its place takes (GemPosBodyInfo), as the boots' does.
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_03");
			this.game.Screen(Mosaic + "Label_Tips \"This place takes Ruby gems.\"");
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			// The boots hold two gems: the third place's lock tells so.
			this.game.Do("click " + Mosaic + "MosaicList/Grid/GemItem03/GemFrame/LockMark");
			this.game.Screen("gmtipslabel(Clone) \"This piece has no third gem slot.");

			// A bag gem inlaid in the boots, then taken off again.
			this.game.Do("click " + Mosaic + "GemBag/Grid/0/0");
			this.game.Screen(Tips + "ItemDetail/UI_Btn/05UI_Gem_Btn/Label \"Inlay\"");
			this.Click(Tips + "ItemDetail/UI_Btn/05UI_Gem_Btn", null, "<- 362 CmdItemGemEquipReq {bagPos=", "-> 363 CmdItemGemEquipRes {bodyPos=9");
			string screen = this.game.Screen(Mosaic + "MosaicList/Grid/GemItem01/Label_Name \"I Ruby\"");
			Assert.Contains(Mosaic + "MosaicList/Grid/GemItem01/Label_Num \"+50\"", screen);
			Assert.Contains(Mosaic + "GemBag/Grid/0/0/Num_Quantity \"3\"", screen);
			this.Click(Mosaic + "MosaicList/Grid/GemItem01", null, "<- 366 CmdItemGemUnEquipReq {bodyPos=9, gemInfoId=1201}", "-> 367");
			this.game.Screen(Mosaic + "MosaicList/Grid/GemItem01/Label_Name \"Empty\"");

			// Three of the four make a level 2 gem for five coins; the one left is too few: its tip, and no request.
			this.game.Do("click " + Mosaic + "UI_GemBG/UI_Btn01");
			this.game.Screen(Compound + "MyGemList/Grid/gemcompitem(Clone)/Lab_Num \"4\"");
			this.game.Do("click " + Compound + "MyGemList/Grid/gemcompitem(Clone)[I Ruby]");
			screen = this.game.Screen(Compound + "CompoundOption/MaterialGem/Label_Num \"4/3\"");
			Assert.Contains(Compound + "CompoundOption/NewGem/Label_Name \"II Ruby\"", screen);
			Assert.Contains(Compound + "CompoundOption/CoinFrame/Label_Num \"5\"", screen);
			// The merge asks for one II Ruby (1202), and the tip names it. 4 - 3 leaves 1, so
			// choosing I Ruby again shows 1/3, and the compound button opens the gem's tip instead
			// of sending 360.
			this.Click(Compound + "CompoundOption/CompoundBtn/UI_Btn", null, "<- 360 CmdItemGemMergeReq {num=1, targetItemId=1202", "-> 361", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			screen = this.game.Screen("gmtipslabel(Clone) \"You made 1 of [43B4F5]II Ruby[-].");
			Assert.Contains(Compound + "MyGemList/Grid/gemcompitem(Clone)/Lab_Name \"II Ruby\"", screen);
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Compound + "MyGemList/Grid/gemcompitem(Clone)[I Ruby]");
			this.game.Screen(Compound + "CompoundOption/MaterialGem/Label_Num \"1/3\"");
			this.game.Do("click " + Compound + "CompoundOption/CompoundBtn/UI_Btn");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"I Ruby\"");
			Assert.DoesNotContain("<- 360", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click " + Compound + "Backgroud/BtnClose");
			// More rubies than a row of the gem bag holds (the second level's, then the first's by count): the second row goes on
			// from the sixth, none shown twice.
			this.Gm("additem 1201 402", "-> 303 CmdItemUpdateNtf {item=[5]");
			// After the 402 rubies, whose notice must list five items, the gem page is reached
			// again the usual way, and the first cell of row 1 must show 7.
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum03_Dark");
			this.game.Do("click " + Enhance + "UI_Left/Equip/UI_Icon_10");
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum03_Dark");
			this.game.Screen(Mosaic + "GemBag/Grid/1/0/Num_Quantity \"7\"");

			// The re-attribute page: a stone gives the boots a new attribute, taken for their own; with no stone left its tip,
			// and no request.
			const string ReAttr = Enhance + "UIRegeneration/";
			// Tab 4 is the re-attribute page. The start button shows the cost, 2 stones held of 1
			// needed.
			this.game.Do("click " + Enhance + "PagingBtn/BtnNum04_Dark");
			this.game.Screen(ReAttr + "UI_UP/PlaceInfoFrame/BasicProperty_BG/LabelNull \"No extra attributes yet.\"");
			this.game.Do("click " + ReAttr + "UI_StartRegeneration/UI_Btn01");
			this.game.Screen(ReAttr + "PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01/Count \"2/1\"");
			// Re-attributing sends 380 with reGemId=2003, and the new value +30 is shown for
			// choice. UI_Btn01 confirms with 381; the current side then shows +30 and combat value
			// 10, and the stone count reads 1/1.
			this.Click(ReAttr + "PlaceInfoFrame1/UI_Btn02", null, "<- 380 CmdItemUseReGemReq {occ=1, pos=9, reGemId=2003}", "-> 325 CmdItemBodyEquipNtf");
			this.game.Screen(ReAttr + "PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr01/val1 \"[0EFD13]+30[-]\"");
			this.Click(ReAttr + "PlaceInfoFrame1/UI_Btn01", null, "<- 381 CmdItemReAttrConfirmReq {occ=1, pos=9}", "-> 325 CmdItemBodyEquipNtf");
			screen = this.game.Screen(ReAttr + "UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01/val1 \"[0EFD13]+30[-]\"");
			Assert.Contains(ReAttr + "UI_UP/Label01/Label_CombatValue \"10\"", screen);
			Assert.Contains(ReAttr + "PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01/Count \"1/1\"", screen);
			// The new attribute's lock asks first; locked, the next re-attribution costs five stones more (the boots'
			// lockReValueCost). Nothing is sent: the lock is the page's own until the next re-attribution.
			int locking = this.game.Server.Output.Length;
			// Clicking attribute 1 asks first. After OK, the lock stone count is read from n/5, so
			// 12/5 gives 12. The log since locking must contain no request starting with 38, which
			// covers both 380 and 381.
			this.game.Do("click " + ReAttr + "UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01/1");
			this.game.Screen("UIRoot/PanelRoot/UIPromptBox/Grid/Lab_Tips1 \"A locked attribute costs more at each re-attribution. Lock it?\"");
			this.game.Do("click UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK");
			int lockStones = int.Parse(System.Text.RegularExpressions.Regex.Match(this.game.Screen(ReAttr + "PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02/Count"), "Sprite02/Count \"([0-9]+)/5\"").Groups[1].Value);
			Assert.DoesNotContain("<- 38", this.game.Server.Output.Substring(locking));
			// The re-attribution takes its stone and the lock's five; the locked attribute waits as it is.
			this.Click(ReAttr + "PlaceInfoFrame1/UI_Btn02", null, "<- 380 CmdItemUseReGemReq {occ=1, pos=9, reGemId=2003, lockAttrs=[1]}", "-> 325 CmdItemBodyEquipNtf");
			screen = this.game.Screen(ReAttr + "PlaceInfoFrame1/ItemNeed/SpriteBG02/Sprite02/Count \"" + (lockStones - 5) + "/5\"");
			Assert.Contains(ReAttr + "PlaceInfoFrame1/BasicProperty_BG/Grid/BaseAttr01/val1 \"[0EFD13]+30[-]\"", screen);
			Assert.Contains(ReAttr + "PlaceInfoFrame1/ItemNeed/SpriteBG01/Sprite01/Count \"0/1\"", screen);
			from = this.game.Server.Output.Length;
			// At 0/1 the button shows a "Not enough" tip, and no 380 appears after from.
			this.game.Do("click " + ReAttr + "PlaceInfoFrame1/UI_Btn02");
			this.game.Screen("gmtipslabel(Clone) \"Not enough");
			Assert.DoesNotContain("<- 380", this.game.Server.Output.Substring(from));
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void EnchantingTheWornBootsAndIdentifyingTheirSuit()
		{
			const string Enchant = "UIRoot/PanelRoot/UIPlayerInfo/Suit/EquipEnchant/";
			// Level 30, two enchant scrolls (2004) and one identify stone (2005) are granted
			// first.
			this.Gm("level 30", "-> 507 CmdAttrRoleLevelNtf");
			this.Gm("additem 2004 2", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.Gm("additem 2005 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.game.Do("wait 0.6");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
			// The seventh paging button opens the suits window. Choosing the boots' place shows
			// the 2004#2 material at 2/2.
			this.game.Screen("UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum07_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/PagingBtn/BtnNum07_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/Suit/UI_Left/Equip/UI_Icon_10");
			Assert.Contains("UIPlayerInfo/MainBG/Label \"Suits\"", this.game.Screen(Enchant + "UI_StartEnchant/Grid/2004#2/Count \"2/2\""));

			// The enchant button before a material is chosen: its tip, and no request.
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Enchant + "UI_StartEnchant/UI_Btn01");
			this.game.Screen("gmtipslabel(Clone) \"Choose an enchant material first.");
			Assert.DoesNotContain("<- 391", this.game.Server.Output.Substring(from));

			// The second level's two scrolls chosen: its preview, then the boots enchanted with it.
			this.game.Do("click " + Enchant + "UI_StartEnchant/Grid/2004#2");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Enchant Scroll\"");
			this.game.Do("click " + Tips + "Sprite");
			this.game.Screen(Enchant + "PreviewProperty/BasicProperty_BG/Enchant01 \"Swift Enchant II\"");
			this.Click(Enchant + "UI_StartEnchant/UI_Btn01", null, "<- 391 CmdItemEquipEnchanceReq {bodyPos=9, lvl=2}", "-> 392 CmdItemEquipEnchanceRes {bodyPos=9, lvl=2");
			string screen = this.game.Screen(Enchant + "CurProperty/BasicProperty_BG/Enchant01 \"Swift Enchant II\"");
			Assert.Contains(Enchant + "CurProperty/BasicProperty_BG/Grid/BaseAttr01/Value \"200\"", screen);
			Assert.Contains("AdditionEffect/UI_Addition_01/Label \"1 pieces enchanted\nLv.2\"", screen);

			// The suit page: a stone identifies the boots' suit, taken for their own; with no stone left its tip, and no request.
			const string Suit = "UIRoot/PanelRoot/UIPlayerInfo/Suit/UISuit/";
			// Suit tab 1 with the boots' place shows the 2005 stone at 1/1. Identify (UI_Btn02)
			// sends 387 and shows suit 1 at 0/2. The replace button (UI_Btn01) sends 389, after
			// which the set reads 1/2 with its one-piece bonus.
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/Suit/PagingBtn/BtnNum01_Dark");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/Suit/UI_Left/Equip/UI_Icon_10");
			this.game.Screen(Suit + "PlaceInfoFrame1/ItemNeed/SpriteBG01/2005/Count \"1/1\"");
			this.Click(Suit + "PlaceInfoFrame1/UI_Btn02", null, "<- 387 CmdItemIdentifySuitItemReq {pos=9, occ=1}", "-> 388 CmdItemIdentifySuitItemRes {pos=9, suitid=1}");
			this.game.Screen(Suit + "UI_UP/PlaceInfoFrame/BasicProperty_BG/Suit01 \"Wanderer Set (0/2)\"");
			this.Click(Suit + "PlaceInfoFrame1/UI_Btn01", null, "<- 389 CmdItemReplaceSuitItemReq {pos=9, occ=1}", "-> 390 CmdItemReplaceSuitItemRes {pos=9, suitid=1}");
			screen = this.game.Screen(Suit + "UI_UP/PlaceInfoFrame/BasicProperty_BG/Suit01 \"Wanderer Set (1/2)\"");
			Assert.Contains(Suit + "UI_UP/PlaceInfoFrame/BasicProperty_BG/Grid/BaseAttr01 \"[11BA74]1 pieces: Max HP +100[-]", screen);
			// With the stone used up, identify shows a tip and sends no 387. The tip panel is
			// closed through its Sprite before the window is closed.
			from = this.game.Server.Output.Length;
			this.game.Do("click " + Suit + "PlaceInfoFrame1/UI_Btn02");
			this.game.Screen("gmtipslabel(Clone) \"Not enough identify materials.");
			Assert.DoesNotContain("<- 387", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click UIRoot/PanelRoot/UIPlayerInfo/MainBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_8_Hero");
		}

		[Fact]
		public void RefiningTheGlovesExcellentAttributesWithTheRefineStoneUsedFromTheBag()
		{
			const string Refine = "UIRoot/PanelRoot/UISynthesis/JinJie/JingLian/";
			// Five coins pay for the refine.
			this.Gm("money coin 5", "-> 516 CmdAttrCoinNtf {coin=");
			int from = this.game.Server.Output.Length;
			this.Gm("additem 100807 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.Gm("additem 2006 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			// Only the first two update notices after from are used: given[0] is the gloves'
			// position and given[1] the stone's. This follows the order of the two adds.
			System.Text.RegularExpressions.MatchCollection given = System.Text.RegularExpressions.Regex.Matches(this.game.Server.Output.Substring(from), "CmdItemUpdateNtf [{]item=\\[[{]pos=([0-9]+)");
			int stone = int.Parse(given[1].Groups[1].Value);

			// The stone used from the bag opens the refine; its bag page lists the gloves, chosen with the stone beside them.
			this.game.Do("click " + Hud + "rbottom/UI_BottomWindow/Btn_Bag");
			this.game.Screen(Cells + "0/1/Num_Quantity");
			// Using the Refine Stone from its bag cell opens the refine window. Page 2 lists the
			// gloves, and depositing them shows the first attribute at 10 of 30, a cost of 5
			// coins, and the stone in the second material frame.
			this.game.Do("click " + Cells + (stone / 5) + "/" + (stone % 5));
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Refine Stone\"");
			this.game.Do("click " + Tips + "ItemDetail/UI_Btn/04UI_Use_Btn");
			this.game.Screen(Refine + "ChangPageBtn/2");
			this.game.Do("click " + Refine + "ChangPageBtn/2");
			this.game.Screen(Refine + "ItemList/Grid/ui_equipenhancestreitem(Clone)");
			this.game.Do("click " + Refine + "ItemList/Grid/ui_equipenhancestreitem(Clone)");
			this.game.Screen(Tips + "Equipment/Lab/Lab_Name \"Hunter Gloves\"");
			this.game.Do("click " + Tips + "Equipment/Btn/UI_Depsit_Btn");
			string screen = this.game.Screen(Refine + "Lab/1/Label_Value \"10\"");
			Assert.Contains(Refine + "Lab/1/Label_MaxValue \"30\"", screen);
			Assert.Contains(Refine + "UI_CoinFrame/Lab_Value \"5\"", screen);
			Assert.Contains(Refine + "MaterialFrame02/UI_DeleteBtn", screen);

			// The request must carry the gloves' bag position and isBodyItem=0, with costPos set
			// to the stone's position. Afterwards the first attribute goes from 10 to 20 (+10),
			// and the fourth shows 10 (+5).
			this.Click(Refine + "UI_Btn01", null, "<- 1709 CmdEnhanceExtAttrRefineReq {occupation=1, pos=" + given[0].Groups[1].Value, "isBodyItem=0, costPos=" + stone, "-> 1710 CmdEnhanceExtAttrRefineRes");
			screen = this.game.Screen(Refine + "Lab/1/Label_Value \"20\"");
			Assert.Contains(Refine + "Lab/1/Label_GetValue \"+10\"", screen);
			Assert.Contains(Refine + "Lab/4/Label_Value \"10\"", screen);
			Assert.Contains(Refine + "Lab/4/Label_GetValue \"+5\"", screen);

			// The stone is gone: the refine shows the stone's tip, and sends nothing.
			from = this.game.Server.Output.Length;
			// With the stone gone, the refine button opens the stone's tip, and no 1709 appears
			// after from.
			this.game.Do("click " + Refine + "UI_Btn01");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Refine Stone\"");
			Assert.DoesNotContain("<- 1709", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/UISynthesisBG/BtnClose");
			this.game.Screen(Hud + "rbottom/UI_BottomWindow/Btn_Bag");
		}

		[Fact]
		public void GodEquipmentCollectionTakesThePiecesFromTheBagAndActivatesTheSet()
		{
			const string Collection = "UIRoot/PanelRoot/UIEquipCollection/";
			// Ten pieces, ids 100601 to 100610, are added one at a time, then eight stones. Eight
			// matches the five, two and one spent below.
			for (int piece = 100601; piece <= 100610; piece++)
			{
				this.Gm("additem " + piece + " 1", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			}
			this.Gm("additem 2001 8", "-> 303 CmdItemUpdateNtf {item=[{pos=");
			this.game.Do("wait 0.6");
			// Opening the collection must return the status list starting with id 101, then the
			// data reply. The first set shows the Swordman title, a one-piece bonus and 0/30.
			this.Click(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_9_Collect", null, "-> 8202 CmdGodEquipStatusRes {statusList=[{id=101", "-> 8204 CmdGodEquipDataRes");
			string screen = this.game.Screen(Collection + "Right/CollectProperty/Property/Grid/Property1/Label01 \"1 pieces: Max HP +100\"");
			Assert.Contains(Collection + "left/Label_EquipTitle \"Collection 1: Swordman\"", screen);
			Assert.Contains(Collection + "left/equipment/SelectCollection/CollectionList/Grid/item0/Career1/Num \"0/30\"", screen);

			// The helm's place lists the helm; OK before one is chosen shows a tip and sends nothing.
			this.game.Do("click " + Collection + "left/equipment/Equip/UI_Icon_01");
			Assert.DoesNotContain("UI_PutIn/LabelTips03", this.game.Screen(Collection + "UI_PutIn/UI_Btn_OK"));
			int from = this.game.Server.Output.Length;
			this.game.Do("click " + Collection + "UI_PutIn/UI_Btn_OK");
			this.game.Screen("gmtipslabel(Clone) \"Choose a piece of equipment first.");
			Assert.DoesNotContain("<- 8205", this.game.Server.Output.Substring(from));

			// Putting item0 in returns one star at pos 0 with confId 100601, and the count becomes
			// 1/30.
			this.game.Do("click " + Collection + "UI_PutIn/EquipList/Grid/item0");
			this.Click(Collection + "UI_PutIn/UI_Btn_OK", null, "<- 8205 CmdGodEquipPutReq {id=101, itemPos=", "-> 8206 CmdGodEquipPutRes {equipItem=[{star=1, pos=0, confId=100601}], id=101, starCount=1}");
			this.game.Screen(Collection + "left/equipment/SelectCollection/CollectionList/Grid/item0/Career1/Num \"1/30\"");

			// The other nine pieces put in at once, then the whole set's attributes activated for five stones.
			this.Click(Collection + "Right/CollectProperty01/UI_Btn/UI_Btn02", null, "<- 8207 CmdGodEquipOneBottonPutReq {id=101}", "-> 8208 CmdGodEquipOneBottonPutRes {equipItems=[10], id=101, starCount=10}");
			this.game.Screen(Collection + "left/equipment/SelectCollection/CollectionList/Grid/item0/Career1/Num \"10/30\"");
			this.Click(Collection + "Right/CollectProperty01/UI_Btn/UI_Btn01", null, "<- 8209", "-> 8210 CmdGodEquipActAttrUpdateNtf {actAttrs=[{attrId=1, attrVal=10, score=10}]");
			screen = this.game.Screen(Collection + "Right/CollectProperty02/Property/Label01 \"Max HP\"");
			Assert.Contains(Collection + "Right/CollectProperty02/Property/Label01/PropertyExp/Exp \"+10\"", screen);

			// The refine: the attribute locked (after its tip) and unlocked, an advanced refine for two stones (at least
			// 50 against the 10 held), whose better score the next refine asks to keep first: its OK keeps it; then
			// drawn again for a stone, the new value kept.
			const string Refine = Collection + "SAVEQualification/";
			// The refine panel opens showing +10. Locking the attribute asks first, OK sends
			// type=1, and clicking the lock again sends type=0.
			this.game.Do("click " + Collection + "Right/CollectProperty02/UI_Btn/UI_Btn01");
			this.game.Screen(Refine + "Lab01/Grid/Property01/Num_Label \"+10\"");
			this.game.Do("click " + Refine + "Lab01/Grid/Property01/Lock");
			this.game.Screen("UIPromptBox/Grid/Lab_Tips1 \"Lock this attribute? A refine leaves it as it is, for more material.\"");
			this.Click("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", null, "<- 9215 CmdGodEquipChangeLockAttrReq {id=101, pos=0, type=1}", "-> 9214 CmdGodEquipChangeLockAttrRes {pos=0, type=1}");
			this.Click(Refine + "Lab01/Grid/Property01/Lock", null, "-> 9214 CmdGodEquipChangeLockAttrRes {pos=0, type=0}");
			// Captures the attrVal of the first backup attribute in a refine reply, which is the
			// value the new side then shows.
			const string Refined = "8212 CmdGodEquipRefineRes \\{backupAttrs=\\[\\{type=0, attrId=1, attrVal=(\\d+)";
			// RightBtn/Btn02 is clicked just before Btn_Reset through Click's before line. The
			// type=1 request must be followed by an item update and a reply whose backup value
			// appears as the new value.
			string server = this.Click(Refine + "Btn_Reset", "click " + Refine + "RightBtn/Btn02", "<- 8211 CmdGodEquipRefineReq {id=101, type=1}", "-> 8212 CmdGodEquipRefineRes {backupAttrs=[{type=0, attrId=1, attrVal=");
			Assert.Contains("-> 303 CmdItemUpdateNtf", server);
			string value = System.Text.RegularExpressions.Regex.Match(server, Refined).Groups[1].Value;
			this.game.Screen(Refine + "Lab02/Grid/Property01/Num_Label \"+" + value + "\"");
			// Clicking Btn_Reset again while the better result waits brings the keep prompt. OK
			// confirms with 8213, and the kept value moves to the current side.
			this.game.Do("click " + Refine + "Btn_Reset");
			this.game.Screen("UIPromptBox/Grid/Lab_Tips1 \"The new attributes score higher than the current ones. OK keeps them; Cancel refines again and drops them.\"");
			this.Click("UIRoot/PanelRoot/UIPromptBox/UI_Btn_OK", null, "<- 8213 CmdGodEquipRefineConfirmReq {id=101}", "-> 8214 CmdGodEquipRefineConfirmRes {actAttrs=[{type=0, attrId=1, attrVal=" + value);
			this.game.Screen(Refine + "Lab01/Grid/Property01/Num_Label \"+" + value + "\"");
			// Btn01, then Btn_Reset, draws type=0. Btn_Save confirms without a prompt, and the
			// current side then shows the new value.
			server = this.Click(Refine + "Btn_Reset", "click " + Refine + "RightBtn/Btn01", "<- 8211 CmdGodEquipRefineReq {id=101, type=0}", "-> 8212 CmdGodEquipRefineRes {backupAttrs=[{type=0, attrId=1, attrVal=");
			value = System.Text.RegularExpressions.Regex.Match(server, Refined).Groups[1].Value;
			this.game.Screen(Refine + "Lab02/Grid/Property01/Num_Label \"+" + value + "\"");
			this.Click(Refine + "Btn_Save", null, "<- 8213 CmdGodEquipRefineConfirmReq {id=101}", "-> 8214 CmdGodEquipRefineConfirmRes {actAttrs=[{type=0, attrId=1, attrVal=" + value);
			this.game.Screen(Refine + "Lab01/Grid/Property01/Num_Label \"+" + value + "\"");
			this.game.Do("click " + Refine + "BG/Btn_Closed");
			this.game.Do("click " + Collection + "bg/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_9_Collect");
		}

		[Fact]
		public void AGainedItemThatTheItemTableLacksIsTakenWithoutAnError()
		{
			// The server gives an item whose id the client's item table does not have (a newer server's item); another
			// account's role, so that the Tester's bag keeps only known items.
			using (Game other = new Game(this.game))
			{
				// The second Game, built from this one, logs in a new account's role. The using
				// block disposes it at the end, even when an assertion fails.
				other.InWorld("newitem", "Newcomer");
				int shown = other.Player.Output.Length;
				// Item 99999 is granted to that role. After the wait, the HUD map must be on
				// screen, and no exception may have been printed since shown.
				other.Gm("additem 99999 1", "infoId=99999, count=1");
				other.Do("wait 0.5"); // the push handled
				other.Screen("GameUI/rtop/UI_LobbyMap");
				Assert.DoesNotContain("Exception", other.Player.Output.Substring(shown));
			}
		}

		[Fact]
		public void SynthesisMakesAStoneFromTheBagsStones()
		{
			const string Synthesis = "UIRoot/PanelRoot/UISynthesis/Synthesis/";
			// Twenty coins are granted. List entry 1 is the Greater Enhance Stone, made from
			// Enhance Stones at five per make.
			this.Gm("money coin 20", "-> 516 CmdAttrCoinNtf {coin=");
			this.game.Do("click " + Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_3_Compound");
			this.game.Do("click " + Synthesis + "SynthesisList/SynthesisPanel/Table/1/Item");
			string screen = this.game.Screen(Synthesis + "UISynthesisContent/GoodsInfoNode/Label_PropName \"Greater Enhance Stone\"");
			Assert.Contains(Synthesis + "UISynthesisContent/GoodsInfoNode/MaterialName/Label_MaterialName1 \"Enhance Stone\"", screen);
			// The held stones are read from n/5, for example 12/5. One make sends infoId=1,
			// times=1 and returns one 2002, and the label must then read stones - 5, which is 7/5
			// in that case.
			int stones = int.Parse(System.Text.RegularExpressions.Regex.Match(screen, "UI_Material_01/Sprite/Label \"([0-9]+)/5\"").Groups[1].Value);
			this.Click(Synthesis + "UISynthesisContent/BtnSynthesis", null, "<- 2701 CmdComposeComposeReq {infoId=1, times=1", "-> 2702 CmdComposeComposeRes {result=True, items=[{infoId=2002, count=1}]");
			screen = this.game.Screen("Label_SynthesisRecord \"You got Greater Enhance StoneX1.\"");
			Assert.Contains("UI_Material_01/Sprite/Label \"" + (stones - 5) + "/5\"", screen);

			// Five at once take more stones than the bag holds: the stone's tip, and no request.
			int from = this.game.Server.Output.Length;
			// Four clicks on Increase bring the quantity to 5, which needs 25 stones. The button
			// then opens the stone's tip, and no 2701 appears in the log after from.
			for (int i = 0; i < 4; i++)
			{
				this.game.Do("click " + Synthesis + "UISynthesisContent/Quantity/UI_Increase");
			}
			this.game.Screen(Synthesis + "UISynthesisContent/Quantity/UI_QuantityFrame/Label_QuantityNum [button] \"5\"");
			this.game.Do("click " + Synthesis + "UISynthesisContent/BtnSynthesis");
			this.game.Screen(Tips + "ItemDetail/Label_ItemName \"Enhance Stone\"");
			Assert.DoesNotContain("<- 2701", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Tips + "Sprite");
			this.game.Do("click UIRoot/PanelRoot/UISynthesis/UISynthesisBG/BtnClose");
			this.game.Screen(Hud + "rtop/UI_LobbyMap/TopRight2Table/FunctionList/Btn_3_Compound");
		}
	}
}
