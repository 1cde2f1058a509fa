using Xunit;

namespace Program.Tests
{
	[CollectionDefinition("Pet")]
	public class PetCollection : ICollectionFixture<WorldFixture>
	{
	}

	// The pets' combination panel, opened by the Pet tab's exile button, with a role of its own: its three pets and
	// their groups.
	[Collection("Pet")]
	public class PetTests
	{
		const string Panels = "UIRoot/PanelRoot/";
		const string Pet = Panels + "UIPet/Pet/";
		const string Combination = Pet + "PetCombination/";
		const string Checks = Combination + "PetList/Scroll View/Grid2/";

		readonly Game game;

		public PetTests(WorldFixture world)
		{
			this.game = world.Game;
		}

		[Fact]
		public void PetGroupsAreSetAndChanged()
		{
			// At level 10 the pets open with one assist place; the cat and the owl activated with their contracts.
			this.game.Gm("level 10", "-> 517 CmdAttrLevelExpNtf {level=10");
			this.game.Gm("additem 2113 2", "infoId=2113, count=2");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Screen(Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			const string lockBtn = Pet + "InterFace_Right/Panel_Property/UNActivationPropertyBG02/PetLock/Btn";
			foreach (string id in new[] { "90002", "90003" })
			{
				this.game.Do("click " + Pet + "PetList/Scroll View/Grid/" + id);
				this.game.Screen(lockBtn);
				this.game.ClickAndWaitServer(lockBtn, "-> 2208 CmdPetAddPetNtf {pet={id=" + id);
				this.game.Screen(Pet + "InterFace_Left/UI_ExileBtn");
				this.game.Do("wait 1"); // the list is built again
			}
			// The fox out, the cat its assist: the group's attributes; the owl finds no open place, its tip.
			this.game.Do("click " + Pet + "InterFace_Left/UI_ExileBtn");
			this.game.Screen(Combination + "Pet_Assist/Assist02/NonePet/Label \"Opens at level 30 or VIP 3\"");
			this.game.Do("click " + Checks + "90001");
			this.game.Screen(Combination + "Pet_Battle/Label/Label \"25\"");
			this.game.Do("click " + Checks + "90002");
			this.game.Screen(Combination + "Lab/Num_Life \"500\"");
			this.game.Do("click " + Checks + "90003");
			this.game.Screen("gmtipslabel(Clone) \"Every open assist place is taken.");
			Assert.Contains(Combination + "Lab/Num_Life \"500\"", this.game.Screen(Checks + "90003"));
			// Closed: the group sent, the fox out.
			this.game.ClickAndWaitServer(Combination + "BG/Btn_Closed", "<- 2236 CmdPetSetGroupNewReq {groupIndex=0, petInfoIds=[2]}", "-> 2237 CmdPetSetGroupNewRes {groupIndex=0");
			this.game.Do("click " + Pet + "PetList/Scroll View/Grid/90001");
			this.game.Screen(Pet + "InterFace_Left/UI_BattleBtn/Label \"Rest\"");
			// The second group, the owl out, put in use.
			this.game.Do("click " + Pet + "InterFace_Left/UI_ExileBtn");
			this.game.Screen(Combination + "PagingBtn/1");
			this.game.Do("click " + Combination + "PagingBtn/1");
			this.game.Screen(Combination + "Btn");
			this.game.Do("click " + Checks + "90003");
			this.game.Screen(Combination + "Pet_Battle/Label/Label \"40\"");
			this.game.ClickAndWaitServer(Combination + "Btn", "-> 2232 CmdPetChangeGroupRes {groupIndex=1}");
			Assert.DoesNotContain(Combination + "Btn ", this.game.Screen(Combination + "Lab/Num_Life \"200\""));
			this.game.ClickAndWaitServer(Combination + "BG/Btn_Closed", "-> 2237 CmdPetSetGroupNewRes {groupIndex=1, petInfoIds=[1]}");
			this.game.Do("click " + Pet + "PetList/Scroll View/Grid/90003");
			this.game.Screen(Pet + "InterFace_Left/Avatar/Label_CharactorName \"[FFFFFF]Frost Owl[-]\"");
			this.game.Screen(Pet + "InterFace_Left/UI_BattleBtn/Label \"Rest\"");
			this.game.Do("click " + Pet + "PetList/Scroll View/Grid/90001");
			this.game.Screen(Pet + "InterFace_Left/UI_BattleBtn/Label \"Fight\"");
			// The fox renamed: with no name its tip, and nothing sent; then its new name.
			const string rename = Pet + "InterFace_Left/ChangeName/UI_ChangeName/";
			this.game.Do("click " + Pet + "InterFace_Left/Avatar/UI_ChangeNameBtn");
			this.game.Do("click " + rename + "UI_OKBtn");
			this.game.Screen("gmtipslabel(Clone) \"Enter a name for the pet.");
			this.game.Do("type " + rename + "UI_InputFrame Swift");
			this.game.ClickAndWaitServer(rename + "UI_OKBtn", "-> 2210 CmdPetChangeNameRes {id=90001");
			this.game.Screen(Pet + "InterFace_Left/Avatar/Label_CharactorName \"[FFFFFF]Swift[-]\"");
			// Its qualification refined with a reset stone and the refine taken; with no stone left the stone's tip, and
			// nothing sent.
			const string refine = Pet + "InterFace_Right/Panel_Qualification/SAVEQualification/";
			this.game.Gm("additem 2115 1", "infoId=2115, count=1");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Pet + "PetList/Scroll View/Grid/90001");
			this.game.Do("click " + Pet + "InterFace_Right/PagingBtn/BtnSkill_Dark");
			this.game.Do("click " + Pet + "InterFace_Right/Panel_Qualification/UI_ResetBG/UI_ResetBtn");
			this.game.Screen(refine + "UI_ResetBG/Num_Item \"1/1\"");
			this.game.ClickAndWaitServer(refine + "Btn_Reset", "-> 2224 CmdPetRefinePetRes {petId=90001");
			Assert.Contains(refine + "Lab01/Num_Power \"0/20\"", this.game.Screen(refine + "Lab02/Num_Power \"4/20\""));
			this.game.ClickAndWaitServer(refine + "Btn_Save", "-> 2226 CmdPetApplyRefineRes {petId=90001, use=1");
			this.game.Screen(refine + "Lab01/Num_Power \"4/20\"");
			int from = this.game.Server.Output.Length;
			this.game.Do("wait 0.6"); // the button takes one click in half a second
			this.game.Do("click " + refine + "Btn_Reset");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Pet Reset Stone\"");
			Assert.DoesNotContain("<- 2204", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			this.game.Do("click " + refine + "BG/Btn_Closed");
			// Its first step for a contract; with none left the contract's tip, and nothing sent.
			const string step = Pet + "InterFace_Right/Panel_StepUp/";
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			this.game.Gm("additem 2113 1", "infoId=2113, count=1");
			this.game.Do("click " + Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet");
			this.game.Do("click " + Panels + "UIPet/BG/PagingBtns/Pet");
			this.game.Do("click " + Pet + "PetList/Scroll View/Grid/90001");
			this.game.Do("click " + Pet + "InterFace_Right/PagingBtn/BtnQualification_Dark");
			this.game.Screen(step + "Cost/Num \"1[-]/1\"");
			this.game.ClickAndWaitServer(step + "Btn_StepUp", "-> 2234 CmdPetStepUpRes {pet={id=90001", "step=1}}");
			this.game.Screen(step + "Cost/Num \"[AF3339]0[-]/1\"");
			from = this.game.Server.Output.Length;
			this.game.Do("click " + step + "Btn_StepUp");
			this.game.Screen(Panels + "UIItemInfo/ItemDetail/Label_ItemName \"Pet Contract");
			Assert.DoesNotContain("<- 2233", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIItemInfo/Sprite");
			// The breakthrough view: the pets' stage and level, the fox's score at entry past the next level's; broken
			// through, the three pets' score toward the level after; short of it, nothing sent.
			const string view = Pet + "InterFace_Right/Panel_All/";
			this.game.Do("click " + Pet + "InterFace_Left/btnview");
			this.game.Screen(view + "ScoreAttr1/attr1/Label_AttributeNum \"Stage 0, level 0\"");
			Assert.Contains(view + "ScoreProcess/ProcessFrame/Label_AttributeNum \"75/60\"", this.game.Screen(view + "NextAttr2/attr1/Label_AttributeNum \"500\""));
			this.game.ClickAndWaitServer(view + "UI_Btn", "-> 2240 CmdPetTotalScoreNtf {totalScore=260, totalStep=0, totalLevel=1}");
			Assert.Contains(view + "ScoreProcess/ProcessFrame/Label_AttributeNum \"260/500\"", this.game.Screen(view + "ScoreAttr1/attr1/Label_AttributeNum \"Stage 0, level 1\""));
			from = this.game.Server.Output.Length;
			this.game.Do("click " + view + "UI_Btn");
			this.game.Do("wait 0.5");
			Assert.DoesNotContain("<- 2241", this.game.Server.Output.Substring(from));
			this.game.Do("click " + Panels + "UIPet/BG/PlayerInfo_MainBG/BtnClose");
			Assert.DoesNotContain(Panels + "UIPet/", this.game.Screen(Panels + "GameUI/rbottom/UI_BottomWindow/Btn_Pet"));
		}
	}
}
