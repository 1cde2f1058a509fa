namespace MiracleEnumType
{
	/// <summary>
	/// Numbers: MiracleUIBagCurrencyExchange passes (int)TargetType.UI where a TargetType is expected,
	/// which compiles only as the constant 0. UIPanel is UI: ResourceManager's paths have no case of its
	/// own, and the prefabs loaded with it (UI_ServerFrame, UINumKeyBoard) are UI prefabs. So are UI_PREFAB
	/// (UI_ChargeItem), SEVENACHIEVE (miracle7daysaimitem), UI_MessagePrefab (UISettingEvent), PREFAB, UIIcon and
	/// UI_SHOP and shop (UI_ShopItem), UI_SHOP and miracle (UINumKeyBoard), GAMEOBJECT (UIOnlineGiftItem), UI_NUM_KEYBOARD, UIDynamicItem and POPUP (UINumKeyBoard), Common (UIFriend,
	/// UIAssistant), PreLoad (UI_TradeRecordItem), UIGrid (UI_TradeSaleBagItem, UI_TradeSalingItem), UIPrefab (UIMail), MiscUi
	/// (UIFriend, the blacklist's rows), UIAutoGenerate (UILabMsg, UIFriendChatSelf, UIFriendChatFriend and their voice
	/// forms) and ASSET_UIITEM (UIItem, the recycle panel's cell): the same path without a case of their own would name no
	/// prefab. UILabMsg is CELL: the label prefab UILabMsg is loaded as a CELL elsewhere (MiracleUIGameUI, MiracleUIManager), and
	/// MiracleInstanceTarget's load of it under UILabMsg named no prefab. Character is NPC: MiracleSpawnerNpc loads the NPCs'
	/// models with it, and they lie under the NPC case's path (Model/Npc/). UITexture too is UI: the lotto warehouse's cells
	/// (packitem, UI_StoreItem) are UI prefabs, and so are UIGemPackageItem's packitemgem (the gem page's bag row)
	/// and UIItem's GemCompItem (the gem compound's row).
	/// UI_TALENT is CELL: the red packet's taker rows (UIAllianceRedPacketDetial) are cells, as the packet list's rows beside them.
	/// LEVEL_ALL is UI: its one load, MessagePackage_Event (the HUD's event list's row), is a UI prefab.
	/// </summary>
	public enum TargetType
	{
		Item = 1,
		CELL = 2,
		UI = 0,
		ROLE = 3,
		MONSTER = 4,
		NPC = 5,
		Talk = 6,
		NetRole = 7,
		Pet = 8,
		Sprite = 9,
		CutSence = 10,
		UIImage = 11,
		FX = 12,
		ACTION = 13,
		WING = 14,
		Horse = 15,
		RING = 16,
		GUI = 17,
		// UI_AllenceCarItem, the guild caravan's goods row, a UI prefab.
		ResourcesData = UI,
		// The guild's HUD panels (UIReceptionTest, UIAllianceReception, UIAllianceTerritoryReport), UI prefabs too.
		PANEL = UI,
		TEXTURE = 20,
		UIIcon = UI,
		WEAPON = 22,
		EQUIP = 23,
		CHAR = 24,
		CHAT = 25,
		UIPanel = UI,
		PREFAB = UI,
		STANDALONE = 28,
		EFFECT = 29,
		Movie = 30,
		Transformer = 31,
		config = 32,
		// UIAllienceMonsterInvInstance and UILolandCityInstance, UI prefabs loaded onto the HUD.
		UIALLIENCE = UI,
		// UIAnabasis, a UI prefab loaded onto the HUD.
		Panel = UI,
		UILolandCityInstance = UI,
		NONE = 36,
		uEffect = 37,
		UILabMsg = CELL,
		// UIKunDumRob, a UI prefab loaded into the Kundun boss' panel.
		UIVIEW = UI,
		MATERIAL = 40,
		Transient = 41,
		LEVEL_ALL = UI,
		TargetType_Material = 43,
		Effects = 44,
		Effect = 45,
		Monster = 46,
		Player = 47,
		Wing = 48,
		AnimatorController = 49,
		TargetType_skillResourceMaterial = 50,
		UI_PREFAB = UI,
		CutSenceAnimator = 52,
		SBMonster = 53,
		SUMMON = 54,
		Animator = 55,
		CutSenceFx = 56,
		UI_SHOP = UI,
		UI_NUM_KEYBOARD = UI,
		SEVENACHIEVE = UI,
		Other = 60,
		// MiracleSpawnerNetPlayer's models of the other players' roles (NetSwordman...) are role models (Model/Role/,
		// where MiracleGameManager.InitPlayerBaseModel preloads them as ROLE): with no path case of its own their load
		// named no bundle, so the other role's model load never called back and its name above its head was never set.
		NetPlayer = ROLE,
		Character = NPC,
		// TaskLevelUpGridItem, the level-up entries' row (MiracleTaskLevelUpGride): a UI prefab.
		Prefab_common = UI,
		BuildRes = 64,
		// UITaskWindowItem, the task tracker's row: a UI prefab.
		UIRes = UI,
		Common = UI,
		PreLoad = UI,
		UIDynamicItem = UI,
		UIGrid = UI,
		shop = UI,
		miracle = UI,
		SkillEffect = 72,
		// UI_AllenceDragonItem, the guild boss row, a UI prefab.
		UIManaget_Perfab = UI,
		Textrue = 74,
		// TerritoryAllianceRewardList and TerritoryPersonalRewardList, the territory war's reward rows, UI prefabs.
		RewardItem = UI,
		// UI_AllenceInstanceItem, the monster invasion's row, a UI prefab.
		INSTANCE_PIC = UI,
		DUNGEON_ICON = 77,
		UI_TALENT = CELL,
		// UI_AllianceDonateItem, UI_AllianceDonateRewardItem and UINumKeyBoard, UI prefabs.
		NGUI = UI,
		MODEL = 80,
		MIRACLEMANAGER = 81,
		// UI_AllianceTechnologyItem, the guild technology's row, a UI prefab.
		HIGH_PRIORITY_UI = UI,
		MiscUi = UI,
		PROFESSION = 84,
		SYSTEM_SLOW_Other = 85,
		// UINumKeyBoard, the role delete's keypad (MiracleUIDelCharator), a UI prefab.
		UiTargetTransferGateScene = UI,
		UIAutoGenerate = UI,
		UIItem = UI,
		TEXT = 89,
		DataTable = 90,
		UIPrefab = UI,
		UI_MessagePrefab = UI,
		UIGemPackageItem = UI,
		GAMEOBJECT = UI,
		// UI_PetItem, the pet list's row (MiracleUIPetControler), a UI prefab.
		textureUI = UI,
		// UI_PetItem again, the row of the pet qualification's refine list (MiracleUIPetQualificationPanel).
		PET = UI,
		ASSET_UIITEM = UI,
		Illustrations = 98,
		RESOURCE = 99,
		// UIEnemyItem, the row of the social panel's enemies tab (MiracleUISocialEnemyManager), a UI prefab.
		SOCITY = UI,
		// The item source list's row (MiracleUISourceItem) is a UI prefab too.
		TargetType_UIOther = UI,
		UI_MAIN = 102,
		UITexture = UI,
		POPUP = UI,
		GuiPrefab = 105,
		// LolandRewardList, the city siege's reward row, a UI prefab.
		TargetType_UI = UI
	}
}
