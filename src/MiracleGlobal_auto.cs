/*
 * Detaches a MiracleGlobal component from the client's message buses when Unity destroys it.
 * OnDestroy first drops the two typed subscriptions held by MiracleEventCenter.Instance. It then
 * makes several hundred calls to Net.EventDispatcher.Instance, each passing one integer protocol
 * id and one MiracleGlobal method. The ids come from many protocol enums, such as Net, Team, Inst,
 * Horse and Auction, but each is cast to int before it reaches the one shared dispatcher. A pair
 * only matches when both its id and its method repeat the ones used when that listener was added.
 */
using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour {

    /// <summary>
    /// Unity invokes OnDestroy when this component or its GameObject is destroyed, including on
    /// scene unload and application quit, and only for objects that were active at some point. Both
    /// buses are reached through static Instance properties, so they can outlive this component. A
    /// delegate left in either one keeps this object as its target, which holds the destroyed
    /// component reachable and lets a later server message run a handler against it. The body only
    /// removes subscriptions; it reads and writes none of the component's fields.
    /// </summary>
    private void OnDestroy()
    {
        // The type argument and UpdateSocketState together have to repeat the subscription that
        // was made for MiracleSocketEvt. Only this call and the next one go to MiracleEventCenter.
        // Every later call goes to Net.EventDispatcher, a separate bus keyed by an integer id
        // rather than by an event type.
        MiracleEventCenter.Instance.Unregister<MiracleSocketEvt>(UpdateSocketState);
        // TransformerEnd is dropped from the end-of-model-switch event in the same way. Because
        // the handler is written as a method group, C# builds a new delegate object at this call.
        // Delegates compare equal when they wrap the same method on the same instance, so this new
        // object still matches the delegate handed over at subscription time.
        MiracleEventCenter.Instance.Unregister<MiracleSwitchModelEndInTransformerAndRoleEvt>(TransformerEnd);
        // The global:: prefix makes the compiler look Net up from the root namespace, so no member
        // or type called Net in an enclosing scope can capture the name. The enum inside the cast
        // is written without the prefix and resolves by ordinary lookup. ErrorReq is cast to int
        // because the dispatcher takes a plain integer key, and ProcessErrorMsg is the method
        // paired with it.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ErrorReq, ProcessErrorMsg);

        // The argument ServerTimeNtf names a MiracleGlobal method, while the id with the same
        // spelling is reached only through Net.ProtoDef, so the shared name is not ambiguous. Many
        // later lines follow this pattern: the enum member and its handler share a name, and only
        // the qualification tells them apart.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ServerTimeNtf, ServerTimeNtf);

        // The reconnect, enter-game, heartbeat, kick and login-queue ids are removed as a block.
        // No call here passes a value to another, so the position of a block in the list does not
        // change what gets removed. Order matters in one case only: an exception thrown by any
        // call ends the method there and leaves every later pair registered.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ReconnectRes, ReconnectRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnterGameRes, EnterGameRes);
        // HeartBeatRes is removed like any other id. Nothing here sends a message or closes a
        // connection; the method only tells the dispatcher to stop calling this component's
        // handler for that id.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HeartBeatRes, HeartBeatRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KickedNtf, KickedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LoginQueueNtf, LoginQueueNtf);

        // ReNameNtf stands alone in its group. The blank lines and short comments between calls
        // only group the list for reading and have no effect at run time.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ReNameNtf, ReNameNtf);

        //GM
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GMCommandRes, GMRes);

        //Item
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemBagListMsg, ItemBagListMsg);
        // The item ids from Net.ProtoDef start here and go on through the suit, temporary bag,
        // auto-reback, identify and enhance ids below. A second item group, for picking up items
        // and item ownership, comes much later under its own comment. A search for item listeners
        // has to cover both places.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemBodyListMsg, ItemBodyListMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemUpdateNtf, ItemUpdateNtf);
        // The id ItemUseMsg is paired with the method ItemUseRes, so the id and handler names
        // differ here. Removal goes by the pair that was actually registered. When renaming either
        // side, keep both the id and the method the same as in the call that added the listener;
        // do not make them match each other.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemUseMsg, ItemUseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemSortRes, ItemSortRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemEquipRes, ItemEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemUnEquipRes, ItemUnEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemEquipNtf, ItemEquipNtf);
        // OccChangeEquipNtf sits among the item ids and has its own same-named method, separate
        // from ItemEquipNtf above. Removing one of them leaves the other registered.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OccChangeEquipNtf, OccChangeEquipNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemBagSizeNtf, ItemBagSizeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemBodyEquipNtfMsg, ItemBodyEquipNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.DepotNumNtf, DepotNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GetOfflineItemNtf, GetOfflineItemNtf);

        // ItemSuitClickNtf and ItemSuitClickRes are two separate ids with two separate methods.
        // Dropping one leaves the other in place, so every Ntf and Res pair in this list needs
        // both of its lines.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemSuitClickNtf, ItemSuitClickNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemSuitClickRes, ItemSuitClickRes);

        // The three temporary bag ids each have their own handler. TempBagListRes, another
        // temporary bag id, is removed much further down next to TurnTableInfoRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemTempBagNtf, ItemTempBagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemTempBagSingleItemRes, ItemTempBagSingleItemRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemTempBagSortItemRes, ItemTempBagSortItemRes);

        // ItemEquipAutoRebackRes and ItemEquipAutoRebackNtf are a reply and a notice on the same
        // subject. Each keeps its own name as its handler and has to be removed on its own line.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemEquipAutoRebackRes, ItemEquipAutoRebackRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemEquipAutoRebackNtf, ItemEquipAutoRebackNtf);

        // Handler names in this list use several prefixes, such as On, OnCmd, OnCmdAttr and Cmd,
        // or none at all. The prefix means nothing to the dispatcher, which only sees the
        // delegate. The name to write is whatever method the matching registration used.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemIdentifyRes, OnItemIdentifyRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ReplaceSuitRes, OnReplaceSuitRes);

        // ItemEnchanceRes maps to ItemEquipEnchanceRes, with both spellings kept as they are. This
        // is the last item id before the role attribute group.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ItemEnchanceRes, ItemEquipEnchanceRes);

        //RoleAttr
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleBaseAttrNtfMsg, RoleBaseAttrNtfMsg);
        // These are the role attribute ids: base and PK attributes, monster and role HP, role MP,
        // level, occupation change and automatic point assignment. Monster and role variants are
        // separate ids, as MonsterHpNtf and RoleHpNtf show, and each is tied to its own method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RolePKAttrNtfMsg, RolePKAttrNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterHpNtf, MonsterHpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleMpNtf, RoleMpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleHpNtf, RoleHpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleLevelNtf, RoleLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChangeOccupationNtf, ChangeOccupationNtf);
        // AutoAssignPointsRes pairs with AutoAssignPoints, a method without the Res suffix. Only
        // the registration decides this pairing, so searching for the id's name alone will not
        // find the handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AutoAssignPointsRes, AutoAssignPoints);

        // OccupationUpgradeRes and AttrOccupationUpgradeNtf further below are different ids with
        // different handlers, one a reply and one a notice. Both must be removed for no
        // occupation-upgrade delegate to remain.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OccupationUpgradeRes, OccupationUpgradeRes);


        // Next come the gold, move speed, HP change, power, monster selection, guild change and
        // occupation upgrade notices. MonsterHpChangedNtf and RoleHpChangedNtf are separate from
        // MonsterHpNtf and RoleHpNtf above, so the changed and plain forms are four distinct
        // pairs.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterGoldNtf, MonsterGoldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MoveSpeedNtf, MoveSpeedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterHpChangedNtf, MonsterHpChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleHpChangedNtf, RoleHpChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PowerNtf, PowerNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChangeMonsterSelectNtf, ChangeMonsterSelectNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GuildChangeNtf, GuildChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AttrOccupationUpgradeNtf, AttrOccupationUpgradeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CoinNtf, CoinNtf);
        // AttrLevelExpNtf goes with LevelExpNtf, a method name that drops the Attr prefix of the
        // id. The coin, flag, point, camp, magic crystal and star ids around it keep their names.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AttrLevelExpNtf, LevelExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FlagNtf, FlagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PointNtf, PointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CampNtf, CampNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MagCrystalNtf, MagCrystalNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StarNtf, StarNtf);
        // QuickExchangeRes pairs with QuickExchange, while QuickExchangeDataNtf on the next line
        // keeps its full name. Method names here switch between dropping and keeping the id's
        // suffix, so neither form can be assumed.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.QuickExchangeRes, QuickExchange);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.QuickExchangeDataNtf, QuickExchangeDataNtf);
        // LeaveAllienceTimeNtf is paired with RoleLeaveAllienceTime. The Allience spelling appears
        // in both and is used as it stands. Later ids also use Allence, so a search needs both
        // forms.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LeaveAllienceTimeNtf, RoleLeaveAllienceTime);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleCampNtf, RoleCampNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PromoteHonorNtf, PromoteHonorNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleGuildJobNtf, RoleGuildJobNtf);

        // In the title ids, TittleDataNtf keeps its doubled t, while TitleAddTitleNtf,
        // TitleRemoveTitleNtf and TitleChangeNtf use Title. Each name must be copied exactly,
        // because a different spelling would name a different enum member or fail to compile.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TittleDataNtf, TittleDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TitleAddTitleNtf, TitleAddTitleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TitleRemoveTitleNtf, TitleRemoveTitleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TitleChangeNtf, TitleChangeNtf);

        // These notices cover server level, boss belong flag, score, horse coin, monster guild,
        // soul and monster camp. Most use OnCmdAttr handlers. The exceptions are
        // OnMonsterBelongGuildChangedNtf, which uses On, and OnCmdMonsterCampNtf, which uses
        // OnCmd.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ServerLevelNtf, OnCmdAttrServerLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BossBelongFlagUpdateNtf, OnCmdAttrBossBelongFlagUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ScoreNtf, OnCmdAttrScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HorseCoinNtf, OnCmdAttrHorseCoinNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterBelongGuildChangedNtf, OnMonsterBelongGuildChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SoulNtf, OnCmdAttrSoulNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterCampNtf, OnCmdMonsterCampNtf);

        // There are six shield ids: a level-up notice and reply, then role and monster shield
        // notices, each with a Changed variant. Role and monster are handled by different methods,
        // so all six lines are needed.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ShieldLevelUpNtf, OnShieldLevelUpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ShieldLevelUpRes, OnShieldLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleShieldNtf, OnRoleShieldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterShieldNtf, OnMonsterShieldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleShieldChangedNtf, OnRoleShieldChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterShieldChangedNtf, OnMonsterShieldChangedNtf);

        //HeadIcon
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HeadIconDataNtf, OnHeadIconDataNtf);
        // HeadIconDataNtf above goes to OnHeadIconDataNtf, but the add and change notices go to
        // methods with the OnCmdAttr prefix.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HeadIconAddNtf, OnCmdAttrHeadIconAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HeadIconChangeNtf, OnCmdAttrHeadIconChangeNtf);

        //	Element
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ElementNtf, ElementNtf);

        //	ExpBall
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ExpBallNtf, ExpBallNtf);

        //	Level
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LevelSealDataNtf, LevelSealDataNtf);
        // LevelSealExpInfoRes is paired with AttrLevelSealExpInfoRes, which adds an Attr prefix
        // the id lacks. LevelSealDataNtf above keeps its own name.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LevelSealExpInfoRes, AttrLevelSealExpInfoRes);

        // IndPhotoAwardTakeRes goes to AttrindPhoneAwardTakeRes. The handler's spelling differs
        // from the id and has to be kept exactly, since it must name an existing method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.IndPhotoAwardTakeRes, AttrindPhoneAwardTakeRes);
        // RoleNeoteric, an id with neither an Ntf nor a Res suffix, is paired with
        // AttrTransformStateNtf. The id name gives no hint of its handler, so this pair can only
        // be checked against its registration.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleNeoteric, AttrTransformStateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleRageNtf, AttrRoleRageNtf);
        // The battle configure ids are one data notice and three replies, for renaming, replacing
        // and buying. Each is removed on its own line with a same-named handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BattleConfigureNtf, BattleConfigureNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BattleConfigureChangeNameRes, BattleConfigureChangeNameRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BattleConfigureReplaceRes, BattleConfigureReplaceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BattleConfigureBuyRes, BattleConfigureBuyRes);
        //Game
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleJoinGameMap, RoleJoinGameMsg);
        // These are the map ids for role join, NPC add and remove, role move, load-ok and monster
        // move. Each id ends in Map or Res, while most handlers end in Msg, such as
        // RoleJoinGameMsg for RoleJoinGameMap.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.NPCAddGameMap, NPCAddGameMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.NPCRemoveGameMap, NPCRemoveGameMsg);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleMoveMap, RoleMoveMsg);
        // LoadOkRes sits among the map ids and shares its name with its method, unlike its
        // neighbours, which end in Msg.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LoadOkRes, LoadOkRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterMoveMap, MonsterMoveMsg);

        //Monster
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SummonUpdateNtf, SummonUpdateNtf);

        // PetChangeNtf is removed here in the monster group. The pet ids with their own data and
        // update handlers are removed separately in the pet group later on.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetChangeNtf, PetChangeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterMoveSpeedNtf, MonsterMoveSpeedNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleGotoRes, RoleGotoRes);
        // MonsterStaticStateNtf drops the Ntf suffix in its handler, MonsterStaticState. On the
        // next lines, GotoNpcRes goes to MapOtherInfoRes, a name with no link to the id.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterStaticStateNtf, MonsterStaticState);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterActNtf, MonsterActNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GotoNpcRes, MapOtherInfoRes);

        // RoleTransportRes and, a little lower, RegionTransportRes are two transport ids with
        // distinct handlers; the second handler has a Map prefix.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleTransportRes, RoleTransportRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MonsterGotoNtf, MonsterGotoNtf);
        // HorseChangeNtf comes from Net.ProtoDef and in this method is not related to the
        // Horse.ProtoDef ids removed in the mount group later. Both enums feed the same dispatcher
        // as plain integers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HorseChangeNtf, HorseChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RolePosFixedNtf, RolePosFixedNtf);
        // From here the handlers take a Map prefix that the ids lack: MapLiteMapDataRes,
        // MapDragonLandInfoRes, MapRegionTransportRes and MapOtherTransformNtf.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LiteMapDataRes, MapLiteMapDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.DragonLandInfoRes, MapDragonLandInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RegionTransportRes, MapRegionTransportRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OtherTransformNtf, MapOtherTransformNtf);

        // For the skill ids, the first several handlers add a Msg suffix, such as
        // SkillPrepareNtfMsg and SkillLevelUpResMsg. SkillUpdateNtf, SkillReplaceColumnRes and
        // SkillSaveAllColumnRes use the id's name unchanged.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillPrepareNtf, SkillPrepareNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillListNtf, SkillListNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillFightNtf, SkillFightNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillAddNtf, SkillAddNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillMonsterPrepareNtf, SkillMonsterPrepareNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillSaveColumnRes, SkillSaveColumnResMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillLevelUpRes, SkillLevelUpResMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillUpdateNtf, SkillUpdateNtf);

        // SkillCDNtf goes to SkillCDNtfMsg. The column replace and save-all replies after it use
        // no suffix.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillCDNtf, SkillCDNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillReplaceColumnRes, SkillReplaceColumnRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SkillSaveAllColumnRes, SkillSaveAllColumnRes);

        // These are the buff add, list, remove and update ids. The Ntf suffix of each id becomes
        // Msg in the handler, so BuffAddNtf goes to BuffAddMsg.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BuffAddNtf, BuffAddMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BuffListNtf, BuffListMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BuffRemoveNtf, BuffRemoveMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BuffUpdateNtf, BuffUpdateMsg);

        // EncourageNtf goes to EncourageMsg, and Buff_TeamRes goes to OnCmdBuff_TeamRes. The
        // underscore is part of both names.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EncourageNtf, EncourageMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Buff_TeamRes, OnCmdBuff_TeamRes);

        // ReliveRes is removed apart from DeadNtf and Relive_DataNtf below. The revive data and
        // death notices have their own ids and handlers, so all three lines are needed.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ReliveRes, ReliveMsg);


        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.DeadNtf, DeadNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Relive_DataNtf, OnCmdRelive_DataNtf);

        // The story ids are enter, end, quit, data, data update and target finish. EnterStoryNtf
        // and QuitStoryRes map to EnterStoryMsg and QuitStoryMsg, while the other four share their
        // names with their methods.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnterStoryNtf, EnterStoryMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StoryEndNtf, StoryEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.QuitStoryRes, QuitStoryMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StoryDataNtf, StoryDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StoryDataUpdateNtf, StoryDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StoryTargetFinishNtf, StoryTargetFinishNtf);

        // EventNtf and TargetNtf have same-named handlers. Despite their short names, they are two
        // specific members of Net.ProtoDef.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EventNtf, EventNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TargetNtf, TargetNtf);

        //Instance
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ResumeHpRes, ResumeHpRes);
        // Most instance ids go to OnCmdInstance handlers. The exceptions are PlayCutSence, for
        // Instance_PlayCutsceneNtf, and StroyInstanceDeadNtf, whose spelling is used by both the
        // id and the method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.InstanceStartNtf, InstanceStartNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_PropertyNtf, OnCmdInstance_PropertyNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_PlayCutsceneNtf, PlayCutSence);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_DamageShowTypeNtf, OnCmdInstanceDamageShowTypeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_UIGuideStateNtf, OnCmdInstance_UIGuideStateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_QuickEndNtf, OnCmdInstance_QuickEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_OneButtonSweepRes, OnCmdInstance_OneButtonSweepRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_DrawInstanceStarRes, OnCmdInstance_DrawInstanceStarRes);
        // StroyInstanceDeadNtf is the only instance id here whose handler repeats the id name
        // exactly, apart from InstanceStartNtf above.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StroyInstanceDeadNtf, StroyInstanceDeadNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_DirectlyEndNtf, OnCmdInstance_DirectlyEndNtf);

        //Item
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PickItemRes, PickItem);
        // UpdateItemOwnerNtf closes the second item group, after PickItemRes, which goes to
        // PickItem.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.UpdateItemOwnerNtf, UpdateItemOwnerNtf);

        // SysTipNtf and ChatNtf share their names with their methods, while ChatRoleRes on the
        // next line goes to SingleRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SysTipNtf, SysTipNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChatNtf, ChatNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChatRoleRes, SingleRes);

        //Task
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AcceptNewTasksNtf, AcceptNewTasksNtf);
        // The task ids are accept, info, status change, commit, refresh, abandon, daily counts,
        // instance entry, star exchange, one-key finish and fly. RoleTaskInfo has no suffix, and
        // its handler repeats that name.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RoleTaskInfo, RoleTaskInfo);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.StatusChangeNtf, StatusChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CommitTaskSucRes, CommitTaskSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RefreshRewardTasksNtf, RefreshRewardTasksNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AbandonTaskSucRes, AbandonTaskSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.UpdateRewardDayTimesNtf, UpdateRewardDayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TaskEnterInstanceRes, TaskEnterInstanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TaskExchangeStarRes, TaskExchangeStarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OneKeyFinishRewardRes, OneKeyFinishRewardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TaskFlyRes, TaskFlyRes);

        //Team
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.InviteToTeamNtf, InviteToTeamNtf);
        // The team ids come from Team.ProtoDef but still go to Net.EventDispatcher, so one
        // dispatcher serves both enums and tells their members apart only by integer value. A Team
        // member and a Net member with the same numeric value would use the same key.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.ResponseInviteToTeamRes, ResponseInviteToTeam);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamStatusNtf, TeamStatusNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.CreateTeamSucRes, CreateTeamSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.DismissTeamNtf, DismissTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.LeaveTeamRes, LeaveTeamRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.RefreshNearTeamRes, RefreshNearTeamRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.SomebodyAskJoinTeamNtf, SomebodyAskJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.RefreshNearPlayersRes, RefreshNearPlayersRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.SomebodyJoinTeamNtf, SomebodyJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.InvitePlayerFailRes, InvitePlayerFailRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.LeaderChangeNtf, LeaderChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.OneLeaveTeamNtf, OneLeaveTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.KickedFromTeamNtf, KickedFromTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.UpdateTeamMemStatusNtf, UpdateTeamMemStatusNtf);
        // ChangedFollowFlagNtf goes to ResponseInviteToTeamNtf, which is a different method from
        // ResponseInviteToTeam a few lines up. The two names differ only by the Ntf suffix. Mixing
        // them up would leave the intended pair registered.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.ChangedFollowFlagNtf, ResponseInviteToTeamNtf);
        // TeamInfoNtf and AnnounceInveiteNtf add a Team prefix in their handlers, and the Inveite
        // spelling is kept as written. AnnounceInviteCDEndNtf below uses Invite in the id but
        // Inveite in its handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamInfoNtf, TeamChangeTeamInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.AnnounceInveiteNtf, TeamAnnounceInveiteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamDetailTeamsRes, OnCmdTeamDetailTeamsRes);
        // The leader start, start and cancel search replies each get their own On handler, and
        // each must be removed separately.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamLeaderStartSearchRes, OnTeamLeaderStartSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamStartSearchRes, OnTeamStartSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamCancelSearchRes, OnTeamCancelSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamResSomebodyAskJoinTeamNtf, OnTeamResSomebodyAskJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.AnnounceInviteCDEndNtf, OnCmdTeam_AnnounceInveiteCDEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.SetApplyFlagRes, OnCmdTeamSetApplyFlagRes);
        // The last three team ids, for request-event agreement, the request-event reply and member
        // agreement info, use OnCmdTeam handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamReqEventAgreeNtf, OnCmdTeamReqEventAgreeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.TeamReqEventRes, OnCmdTeamReqEventRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.MemberAgreeInfoNtf, OnCmdTeamMemberAgreeInfoNtf);

        //Mall
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BuyNormalItemSucRes, BuyNormalItemSucRes);
        // The mall ids return to Net.ProtoDef. They cover normal and black shop buys and their
        // record and list replies, followed by the guild shop buy and record replies.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ShopBlackBuyRes, ShopBlackBuyRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.NormalRecordRes, NormalRecordRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ShopBlackListRes, ShopBlackListRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GuildBuySucRes, GuildBuySucRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GuildRecordRes, GuildRecordRes);

        // The PK ids are an info notice, a type change reply, and point, type and name colour
        // notices, each with a same-named handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PKInfoNtf, PKInfoNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChangePKTypeRes, ChangePKTypeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PKPointNtf, PKPointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PKTypeNtf, PKTypeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PKNameColorNtf, PKNameColorNtf);

        //Enhance

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnhanceRes, EnhanceRes);
        // The enhance ids are enhance, power-on, the enhance notice, level-up, step-up and extra
        // attribute refine, then ArchangelAdvanceRes. All have same-named handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PowerOnRes, PowerOnRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnhanceNtf, EnhanceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnhanceLevelUpRes, EnhanceLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnhanceStepUpRes, EnhanceStepUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnhanceExtAttrRefineRes, EnhanceExtAttrRefineRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ArchangelAdvanceRes, ArchangelAdvanceRes);
        //Wing
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WingListNtf, Wing_ListNtf);
        // The wing handlers keep the id's name but add an underscore after Wing, so WingListNtf
        // goes to Wing_ListNtf.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WingEnhanceRes, Wing_EnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WingActiveRes, Wing_ActiveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WingAdvanceRes, Wing_AdvanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WingUpdateNtf, Wing_UpdateNtf);

        //GodWing
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GodWingEnhanceRes, GodWing_EnhanceRes);
        // GodWingListNtf keeps the id's name without the underscore that GodWing_EnhanceRes above
        // has.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GodWingListNtf, GodWingListNtf);

        //Mail
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MailListRes, Mail_ListRes);
        // The mail add and remove notices go to Mail_AddNtf and Mail_RemoveNtf, following the
        // underscore form of Mail_ListRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MailAddNtf, Mail_AddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MailRemoveNtf, Mail_RemoveNtf);

        //Friend

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FriendDataNtf, FriendDataNtf);
        // AllienceAddRequestNtf and AllienceAddNtf are removed here with Friend handlers,
        // FriendAddRequestNtf and FriendAddNtf, not in the alliance group further down. The id
        // name alone does not show which group a listener belongs to.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceAddRequestNtf, FriendAddRequestNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceAddNtf, FriendAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FriendUpdateNtf, FriendUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FriendChatNtf, FriendChatNtf);

        // The group member add and delete ids come from Team.ProtoDef but are handled by chat
        // methods, AddChatRoleNtf and RemoveChatRoleNtf, inside the friend group.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.NewGroupMemberNtf, AddChatRoleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Team.ProtoDef.DelGroupMemberNtf, RemoveChatRoleNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FriendRemoveRes, FriendRemoveRes);
        // SetBlackListSucRes goes to UpdateBlackListData, and BlackListRemoveRes goes to
        // OnCmdBlackListRemoveRes. These are two different naming styles within the same group.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SetBlackListSucRes, UpdateBlackListData);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.BlackListRemoveRes, OnCmdBlackListRemoveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.FriendDataRes, FriendDataRes);

        //Charge
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChargeDataNtf, ChargeDataNtf);
        // The charge ids are data, charge reply, card data and grow data, all from Net.ProtoDef.
        // The Charge.ProtoDef enum is used later for the guide ids, not here.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChargeChargeRes, ChargeChargeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChargeCardDataRes, ChargeCardDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChargeGrowDataNtf, ChargeGrowDataNtf);

        //Pet
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetDataNtf, PetDataNtf);
        // The pet ids are each removed once: data, total score, current pet, update, skill grid,
        // add, rename, release, level, new skill, potential save and restore, fight, preview,
        // refine, refine apply, group set and change, and step-up.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetTotalScoreNtf, PetTotalScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetCurrentPetNtf, PetCurrentPetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetUpdateNtf, PetUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetSkillGridUpdateNtf, PetSkillGridUpdateNtf);
        // Several pet handlers rename the id: PetAddNtf goes to PetAddPetNtf, PetNameRes to
        // PetChangeNameRes and PetReleaseRes to PetRemovePetRes. Further down, PetFightingRes goes
        // to PetFightNtf, PetPreRes to PetShowPre and ApplyPetRefineRes to ApplyRefinePetRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetAddNtf, PetAddPetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetNameRes, PetChangeNameRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetReleaseRes, PetRemovePetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetUpdateLevelNtf, PetUpdateLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetLearnNewSkillRes, PetLearnNewSkillRes);
        // PetSavePotential and PetRestorePotential have no Ntf or Res suffix in either the id or
        // the handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetSavePotential, PetSavePotential);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetRestorePotential, PetRestorePotential);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetFightingRes, PetFightNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetPreRes, PetShowPre);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetRefineRes, PetRefinePetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ApplyPetRefineRes, ApplyRefinePetRes);
        // SetPetGroupRes goes to SetPetGroup without the suffix, while ChangePetGroupRes keeps it.
        // PetStepUpRes after them goes to OnPetStepUpRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SetPetGroupRes, SetPetGroup);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ChangePetGroupRes, ChangePetGroupRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PetStepUpRes, OnPetStepUpRes);

        //ActiveInstance
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceDataNtf, ActivityInstanceDataNtf);
        // The activity instance ids are data, enter, end, score and reward, then the cave-in,
        // total exp, evaluation and wave notices. All of these have same-named handlers and come
        // before the OnCmd-prefixed buy times, relive times, role info, max score and day times
        // ids.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceEnterRes, ActivityInstanceEnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceEndNtf, ActivityInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceScoreNtf, ActivityInstanceScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceRewardRes, ActivityInstanceRewardRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceSceneCaveInNtf, ActivityInstanceSceneCaveInNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceTotalExpNtf, ActivityInstanceTotalExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceEvaluationNtf, ActivityInstanceEvaluationNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceWaveNtf, ActivityInstanceWaveNtf);
        // From here the handler names switch to OnCmdActivityInstance forms. Some have an
        // underscore, such as OnCmdActivityInstance_BuyTimesRes, and some do not, such as
        // OnCmdActivityInstanceMaxScoreNtf.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceBuyTimesRes, OnCmdActivityInstance_BuyTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceCanReliveTimesNtf, OnCmdActivityInstance_CanReliveTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceRoleInfoNtf, OnCmdActivityInstance_RoleInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceMaxScoreNtf, OnCmdActivityInstanceMaxScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceDayTimesNtf, OnCmdActivityInstanceDayTimesNtf);

        //ActiveInstance
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceTrainShopBuyItemRes, OnCmdActivityInstanceTrainShopBuyItemRes);
        // The training ids are a shop buy reply and instance data, server layer and max layer
        // notices. They sit under a second, repeated activity instance comment.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceDataNtf, OnCmdActivityInstanceTrainInstanceDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceServerLayerNtf, OnCmdActivityInstanceTrainInstanceServerLayerNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceMaxLayerNtf, OnCmdActivityInstanceTrainInstanceMaxLayerNtf);

        //Medicine
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MedicineDataNtf, MedicineDataNtf);
        // The medicine data, first aid and fill ids each have a same-named method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MedicineFirstAidRes, MedicineFirstAidRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MedicineFillNtf, MedicineFillNtf);

        //Coc
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocSaleCountNtf, CocSaleCountNtf);
        // The Coc ids are sale count, list, price, buy, sale and sale price, each paired with a
        // same-named method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocListRes, CocListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocPriceNtf, CocPriceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocBuyRes, CocBuyRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocSaleRes, CocSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.CocSalePriceRes, CocSalePriceRes);

        //Market
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketRoleDataNtf, MarketRoleDataNtf);
        // Several market handlers drop the t of Market, so MarketSaleRecordRes goes to
        // MarkeSaleRecordRes. The same happens for resale, direct list, sale count and update
        // time. The role data, list, off-sale, on-sale, buy, credit, sale price and valid ids keep
        // the full name.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketListRes, MarketListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketOffSaleRes, MarketOffSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketOnSaleRes, MarketOnSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketBuyRes, MarketBuyRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketCreditNtf, MarketCreditNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketSalePriceRes, MarketSalePriceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketSaleRecordRes, MarkeSaleRecordRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketValidRes, MarketValidRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketReSaleRes, MarkeReSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketDirectlyListRes, MarkeDirectlyListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketSaleCountRes, MarkeSaleCountRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.MarketUpdateTimeRes, MarkeUpdateTimeRes);

        //ActivePoint
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveInfoRes, ActiveInfoRes);
        // The active point ids are info, award, score update, score info and share data, all with
        // same-named handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveTakeAwardRes, ActiveTakeAwardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveScoreUpdateNtf, ActiveScoreUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveScoreInfoNtf, ActiveScoreInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveShareDataNtf, ActiveShareDataNtf);

        //Sign
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SignDataNtf, SignDataNtf);
        // These are the sign extra data and reward ids. The seven-day reward data and claim ids
        // follow under their own comment.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SignExtraNtf, SignExtraNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SignRewardRes, SignRewardRes);


        //SevenReward
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SevenRewardDataNtf, SevenRewardDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SevenRewardGetRes, SevenRewardGetRes);

        //WorldBoss
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ServerListRes, GetServerList);

        // ServerListRes, just above under the world boss comment, goes to GetServerList. The world
        // boss ids that follow cover status, last damage rank, and the bottom prize list, update,
        // delete and claim.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossStatusRes, WorldBossStatusRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossLastDmgRankRes, WorldBossLastDmgRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossBottomPrizeListNtf, WorldBossBottomPrizeListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossBottomPrizeUpdateNtf, WorldBossBottomPrizeUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossBottomPrizeDelNtf, WorldBossBottomPrizeDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.WorldBossGetBottomPrizeRes, WorldBossGetBottomPrizeRes);

        //Alliance
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceListRes, AllienceListRes);
        // Most alliance ids spell Allience, and most of their handlers use the same spelling.
        // Within this group, from AllenceContributeSucRes on, the ids switch to Allence.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceFindRes, AllienceFindRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceCreateSucRes, AllienceCreateSucRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceBaseInfoNtf, AllienceBaseInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceMemberListNtf, AllienceMemberListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceMemberAddNtf, AllienceMemberAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceMemberDelNtf, AllienceMemberDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceMemberUpdateNtf, AllienceMemberUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceEventListNtf, AllienceEventListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceEventAddNtf, AllienceEventAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinListNtf, AllienceJoinListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinAddNtf, AllienceJoinAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinDelNtf, AllienceJoinDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceAttrUpdateNtf, AllienceAttrUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceLeaveNtf, AllienceLeaveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinSucNtf, AllienceJoinSucNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinRefuseNtf, AllienceJoinRefuseNtf);
        // AllienceAttrMemberNtf goes to AllienceMemberUpdateWholeNtf, and GuildNtf goes to
        // AllienceGuildNtf, so these id names do not match their handlers. AllienceMemberUpdateNtf
        // higher up is a different pair.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceAttrMemberNtf, AllienceMemberUpdateWholeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GuildNtf, AllienceGuildNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinGuildAddNtf, AllienceJoinGuildAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceJoinGuildDelNtf, AllienceJoinGuildDelNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContributeSucRes, AllenceContributeSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContributeDataNtf, AllenceContributeDataNtf);
        // AllenceJoinGuildRse keeps the Rse spelling and goes to AllienceJoinGuildRse, whose
        // Allience spelling differs from its id.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceJoinGuildRse, AllienceJoinGuildRse);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceRoleActiveNtf, AllenceRoleActiveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceInviteMeToGuildNtf, AllenceInviteMeToGuildNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContriRecNtf, AllenceContriRecNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContriRecAddNtf, AllenceContriRecAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContriRecUpdateNtf, AllenceContriRecUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContriPrizeGainRes, AllenceContriPrizeGainRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceContriPrizeDataNtf, AllenceContriPrizeDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceRankNumRes, AllenceRankNumRes);

        // The alliance task ids are data, build task, talk and reward, each with a same-named
        // handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceTaskDataNtf, AllenceTaskDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceTaskBuildTaskNtf, AllenceTaskBuildTaskNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceTaskTalkRes, AllenceTaskTalkRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceTaskRewardNtf, AllenceTaskRewardNtf);

        // These lines remove building data and update, the equip make reply and data, and welfare
        // data with its three claims. Then come party data, enter, member update, quiz, progress
        // sync, quiz answer, quiz update, quiz end and toast.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceBuildingDataNtf, AllenceBuildingDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceBuildingDataUpdateNtf, AllenceBuildingDataUpdateNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceBuildingEquipMakeRes, AllenceBuildingEquipMakeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceBuildingEquipMakeDataNtf, AllenceBuildingEquipMakeDataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceWelfareDataRes, AllenceWelfareDataRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceWelfareGetBonusRes, AllenceWelfareGetBonusRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceWelfareGetGiftRes, AllenceWelfareGetGiftRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceWelfareGetOffExpTimRes, AllenceWelfareGetOffExpTimRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyDataNtf, AllencePartyDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyEnterNtf, AllencePartyEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyMemUpdateNtf, AllencePartyMemUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyQuizNtf, AllencePartyQuizNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartySyncProgressNtf, AllencePartySyncProgressNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyQuizAnswerRes, AllencePartyQuizAnswerRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyQuizeUpdateNtf, AllencePartyQuizeUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyQuizEndNtf, AllencePartyQuizEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllencePartyToastRes, AllencePartyToastRes);

        //　联盟守卫山庄 begin
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceGuardHomeDataRes, AllenceGuardHomeDataRes);
        // The guard home refresh, start and set-time ids come after the data reply above, each
        // with a same-named method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceGuardHomeRefreshRes, AllenceGuardHomeRefreshRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceGuardHomeStartRes, AllenceGuardHomeStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceGuardHomeSetTimeNtf, AllenceGuardHomeSetTimeNtf);
        // 联盟守卫山庄　 end

        //押镖 begin
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravanDataNtf, AllenceCaravanDataNtf);
        // The caravan ids are the data notice above, then target, accept, commit, seek help, help,
        // finish and help look. AllenceCaravaTargetNtf and AllenceCaravaAcceptRes spell Carava,
        // and the rest spell Carav, in both the id and the handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravaTargetNtf, AllenceCaravaTargetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravaAcceptRes, AllenceCaravaAcceptRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravCommitRes, AllenceCaravCommitRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravSeekHelpRes, AllenceCaravSeekHelpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravHelpRes, AllenceCaravHelpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravFinishRes, AllenceCaravFinishRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceCaravHelpLookRes, AllenceCaravHelpLookRes);

        //押镖 end

        //试炼之地BOSS begin
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceBossDataRes, AllenceBossDataRes);
        // The boss target set reply is paired with the boss data reply above, and the two are
        // removed as a pair.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllenceSetTargetBossRes, AllenceSetTargetBossRes);
        // 试炼之地BOSS end



        //组队副本
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceDataNtf, TeamInstanceDataNtf);

        // The team instance ids for invite, confirm, enter, end, data update, reward notice and
        // reward reply use TeamInstance names. The Instance_ ids that follow go to TeamInstance_
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceInviteTeamMemberNtf, TeamInstanceInviteTeamMemberNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceInviteTeamMemberConfirmRes, TeamInstanceInviteTeamMemberConfirmRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceEnterNtf, TeamInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceEndNtf, TeamInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceDataUpdateNtf, TeamInstanceDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceRewardGetNtf, TeamInstanceRewardGetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstanceGetRewardRes, TeamInstanceGetRewardRes);
        // Instance_StepEndNtf and the other Instance_ ids below are paired with TeamInstance_
        // methods, even though the id names have no Team prefix. This group therefore covers the
        // step end, day times buy and count, enter, info update and boss info ids.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_StepEndNtf, TeamInstance_StepEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_BuyDayTimesRes, TeamInstance_BuyDayTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TeamInstance_StartNtf, TeamInstance_StartNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_DayTimesNtf, TeamInstance_DayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_DayTimesRes, TeamInstance_DayTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_EnterRes, TeamInstance_EnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_InfoUpdateNtf, TeamInstance_InfoUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_BossInfoRes, TeamInstance_BossInfoRes);
        // The mercenary data notice and reply go to OnCmdTeamInstance handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_MercenaryDataNtf, OnCmdTeamInstanceMercenaryDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Instance_MercenaryDataRes, OnCmdTeamInstanceMercenaryDataRes);

        // 离线
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EndSetOut, EndSetOut);
        // In the offline group, EndSetOut and GetPrizeTime carry no suffix, and GetSetOutExpRes
        // goes to GetSetOutExp. OffPrizeInfoNtf and GainOffPrizeRes get an ExpPool prefix, and
        // OffTimeEffencyNtf goes to OfflineHangEffencyNtf.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GetSetOutExpRes, GetSetOutExp);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PrizeExpNtf, PrizeExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GetPrizeTime, GetPrizeTime);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OffPrizeInfoNtf, ExpPoolOffPrizeInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.GainOffPrizeRes, ExpPool_GainOffPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.OffTimeEffencyNtf, OfflineHangEffencyNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SyncMaxOffTimeNtf, SyncMaxOffTimeNtf);

        //新手引导
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Charge.ProtoDef.GetGuideSaveListRes, GetGuideSaveList);
        // The guide ids come from Charge.ProtoDef. Their handlers GetGuideSaveList,
        // FinishGuideSuccess, GetLastAimGuide and FinishAimGuideSuc drop or reword the Res suffix.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Charge.ProtoDef.FinishGuideRes, FinishGuideSuccess);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Charge.ProtoDef.GetLastAimGuideRes, GetLastAimGuide);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Charge.ProtoDef.FinishAimGuideRes, FinishAimGuideSuc);

        //GulidInstance
        //联盟守卫
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceDataNtf, GuildInstanceDataNtf);
        // Inst.ProtoDef supplies the guild instance ids. From the data notice just above down to
        // GuildInstanceStatInfoNtf, every one has a same-named handler.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceDataUpdateNtf, GuildInstanceDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceEndNtf, GuildInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceEnterNtf, GuildInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceUpdateTargetInfoNtf, GuildInstanceUpdateTargetInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceUpdateScoreNtf, GuildInstanceUpdateScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceRankRes, GuildInstanceRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceRecordNtf, GuildInstanceRecordNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceRecordUpdateNtf, GuildInstanceRecordUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceDoorNtf, GuildInstanceDoorNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildEnterSceneNtf, GuildEnterSceneNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceJoinNumNtf, GuildInstanceJoinNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.GuildInstanceStatInfoNtf, GuildInstanceStatInfoNtf);

        //进度条通知
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ProgressLoadNtf, ProgressLoadNtf);
        // The progress load, complete and terminate notices are three separate ids with same-named
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ProgressCompleteNtf, ProgressCompleteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ProgressTerminateNtf, ProgressTerminateNtf);

        //竞技场
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ArenaInsatnceDataNtf, ArenaInsatnceDataNtf);
        // The arena ids from Inst.ProtoDef go to short handlers: Arena_EnterRes to EnterRes,
        // Arena_EndNtf to EndNtf and Arena_ListRes to ListRes. These bare names carry no arena
        // prefix, so they must stay tied to these exact ids.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.Arena_EnterRes, EnterRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.Arena_EndNtf, EndNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.Arena_ListRes, ListRes);
        // The arena buy times, add times and add record ids go to OnCmdArenaInstance handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ArenaInstance_BuyTimesRes, OnCmdArenaInstance_BuyTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ArenaInstance_AddTimesNtf, OnCmdArenaInstance_AddTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ArenaInstance_AddRecordNtf, OnCmdArenaInstance_AddRecordNtf);

        //排行榜
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.RankListReq, RankList);

        // RankListReq above and WorshipReq here are Req ids used as listener keys, paired with
        // RankList and RankWorship. WorshipSucNtf goes to RankWorshipSuc.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.WorshipReq, RankWorship);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.WorshipSucNtf, RankWorshipSuc);

        //通天塔
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_EnterRes, OnCmdClimbTowerInstance_EnterRes);
        // The climb tower ids are enter, end, data, mode data update, sweep, sweep award, daily
        // prize, sweep data update, target update and record update. All use
        // OnCmdClimbTowerInstance handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_EndNtf, OnCmdClimbTowerInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_DataNtf, OnCmdClimbTowerInstance_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_ModeDataUpdateNtf, OnCmdClimbTowerInstance_ModeDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_SweepRes, OnCmdClimbTowerInstance_SweepRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_GetSweepAwardRes, OnCmdClimbTowerInstance_GetSweepAwardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_GetDailyPrizeRes, OnCmdClimbTowerInstance_GetDailyPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_SweepDataUpdateNtf, OnCmdClimbTowerInstance_SweepDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_TargetUpdateNtf, OnCmdClimbTowerInstance_TargetUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ClimbTower_RecordUpdateNtf, OnCmdClimbTowerInstance_RecordUpdateNtf);

        //礼包
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.LevelGift_DataNtf, OnCmdLevelGift_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.LevelGift_GetRes, OnCmdLevelGift_GetRes);

        // TimeLimitGift_DataNtf goes to onCmdTimeLimitGiftDataNtf, and the lowercase o is part of
        // the method name. C# names are case-sensitive, so OnCmd here would name a different or
        // missing method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.TimeLimitGift_DataNtf, onCmdTimeLimitGiftDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.TimeLimitGift_BuyRes, OnCmdTimeLimitGiftBuyRes);

        //匹配锁妖塔
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MatchInstance_AwaitInfoNtf, OnCmdMatchInstance_AwaitInfoNtf);
        // After the await info notice, the match instance join, leave, info and result ids use
        // OnCmdMatchInstance handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MatchInstance_JoinMatchRes, OnCmdMatchInstance_JoinMatchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MatchInstance_LeaveMatchRes, OnCmdMatchInstance_LeaveMatchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MatchInstance_MatchInfoRes, OnCmdMatchInstance_MatchInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MatchInstance_MatchResultNtf, OnCmdMatchInstance_MatchResultNtf);

        //PVP
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_EnterNtf, OnCmdPVPInstance_EnterNtf);
        // The PVP ids are enter, end, role info, target, prize, data and resource area, all with
        // OnCmdPVPInstance handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_EndNtf, OnCmdPVPInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_UpdateRoleInfoNtf, OnCmdPVPInstance_UpdateRoleInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_UpdateTargetNtf, OnCmdPVPInstance_UpdateTargetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_GainPrizeRes, OnCmdPVPInstance_GainPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_DataNtf, OnCmdPVPInstance_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.PVPInstance_ResAreaInfoNtf, OnCmdPVPInstance_ResAreaInfoNtf);
        //显灵石系统
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SpiritInfoNtf, SpiritInfoNtf);
        // The spirit info, equip on/off and active time ids come from Net.ProtoDef and have
        // same-named methods.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SpiritEquipOnOffRes, SpiritEquipOnOffRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.SpiritActiveTimeNtf, SpiritActiveTimeNtf);

        //潘多拉副本
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraNormalUseRes, PandoraNormalUseRes);
        // The Pandora ids come from Pandora.ProtoDef: normal and special use and start, invite,
        // enter, guest enter, invite reply and exit. PandoraesponseInviteRes is spelled that way
        // in both the id and the method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraNormalStartRes, PandoraNormalStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraSpecialUseRes, PandoraSpecialUseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraSpecialStartRes, PandoraSpecialStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraInstanceInviteNtf, PandoraInstanceInviteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraInstanceEnterNtf, PandoraInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraGuestEnterNtf, PandoraGuestEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraesponseInviteRes, PandoraesponseInviteRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Pandora.ProtoDef.PandoraRoleExitNtf, PandoraRoleExitNtf);

        //坐骑系统
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseListNtf, HorseListNtf);
        // The mount ids come from Horse.ProtoDef: list, update, add, current horse, level exp,
        // mount, refine, advance and show. Then come activation and stone level, collect day
        // times, equip position and step-up, and four skin ids.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseUpdateNtf, HorseUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.AddHorseNtf, AddHorseNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.SetCurrHorseRes, SetCurrHorseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseLevelExpNtf, HorseLevelExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseMountRes, HorseMountRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseRefineRes, HorseRefineRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseAdvanceRes, HorseAdvanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseShowRes, HorseShowRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.ActivationRes, ActivationRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.StoneLvlRes, StoneLvlRes);

        // CollectDayTimesNtf, EquipPosActiveResNtf and EquipStepUpResNtf keep their names in their
        // handlers. The last two carry both Res and Ntf in one name.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.CollectDayTimesNtf, CollectDayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.EquipPosActiveResNtf, EquipPosActiveResNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.EquipStepUpResNtf, EquipStepUpResNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseSkinAddNtf, HorseSkinAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseSkinRemoveNtf, HorseSkinRemoveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseSkinActivateRes, HorseSkinActivateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Horse.ProtoDef.HorseSkinEquipRes, HorseSkinEquipRes);

        //KD魔龙首领Boss
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KdBossInfoRes, KdBossInfoRes);
        // The KD boss ids are info, world attack info, rank, self attack, role list, attack,
        // attack end, end, last time reward and attend times. KDBossEnd and KDBossLastTimeReward
        // go to methods spelled KDRossEnd and KDRossLastTimeReward.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossWorldAttackInfoRes, KDBossWorldAttackInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossRankInfoRes, KDBossRankInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossSelfAttackInfoNtf, KDBossSelfAttackInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossGetRoleListRes, KDBossGetRoleListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossAttackRes, KDBossAttackRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossAttackEndNtf, KDBossAttackEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossEnd, KDRossEnd);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDBossLastTimeReward, KDRossLastTimeReward);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.KDAttendTimes, KDAttendTimes);

        //设置
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Setting.ProtoDef.SettingDataNtf, SettingDataNtf);
        // The settings ids come from Setting.ProtoDef: a data notice and save replies for skills,
        // activities, message push and offline exp.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Setting.ProtoDef.SettingSkillSaveRes, SettingSkillSaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Setting.ProtoDef.SettingActivitySaveRes, SettingActivitySaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Setting.ProtoDef.SettingMsgPushSaveRes, SettingMsgPushSaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Setting.ProtoDef.SettingOffExpSaveRes, SettingOffExpSaveRes);

        // The battle instance enter and data ids from Inst.ProtoDef sit between the settings and
        // melee groups and have no comment of their own.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.Battle_EnterRes, OnCmdBattleInstance_EnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.Battle_DataNtf, OnCmdBattleInstance_DataNtf);

        //混战
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MeleeInstanceDataNtf, OnCmdMeleeInstance_DataNtf);
        // The melee ids are data, enter, kill, end and reward, all with OnCmdMeleeInstance
        // handlers. MeleeInstanceDataNtf above has no underscore, while the others do.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MeleeInstance_EnterNtf, OnCmdMeleeInstance_EnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MeleeInstance_KillNtf, OnCmdMeleeInstance_KillNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MeleeInstance_EndNtf, OnCmdMeleeInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.MeleeInstance_RewardGetRes, OnCmdMeleeInstance_RewardGetRes);

        //次日奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.NextDayReward_DataNtf, OnCmdNextDayReward_DataNtf);

        //找回
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RetrieveDataNtf, RetrieveDataNtf);
        // RetrieveRes goes to RetrieveRetrieveRes. RetrieveDataNtf above keeps its own name.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.RetrieveRes, RetrieveRetrieveRes);

        //在线奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveDaily7_DataNtf, OnlineRewardDataNtf);
        // The ActiveDaily7 ids go to OnlineReward handlers, and the Activity7Days ids below go to
        // SevenAchieve handlers. In neither group do the handler names repeat the id names.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ActiveDaily7_GetRes, OnlineRewardGetRes);

        //七日奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Activity7Days_DataNtf, SevenAchieveDataNtf);
        // The Activity7Days get reply and update notice follow the data notice above, and all
        // three go to SevenAchieve methods.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Activity7Days_GetRes, SevenAchieveGetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Activity7Days_UpdateNtf, SevenAchieveUpdateNtf);

        //Vip
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.VipDataNtf, OnCmdVipDataNtf);
        // The VIP ids are data, gift buy, level change, exp change and daily gift, all with OnCmd
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.Vip_BuyGiftRes, OnCmdVipBuyGiftRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.VipLevelChangeNtf, OnCmdVipLevelChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.VipExpChangeNtf, OnCmdVipExpChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.DailyGiftDataNtf, OnCmdDailyGiftDataNtf);

        //Activity
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityIdsNtf, ActivityIdsNtf);
        // These Activity.ProtoDef ids cover activity ids, role activity ids, comment, role
        // activity item data and the turntable record notice.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.RoleActivityIdsNtf, RoleActivityIdsNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityCommentRes, ActivityCommentRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.RoleActivityItemDataNtf, RoleActivityItemDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.Activity_TurntableRecordNtf, OnActivityTurntableRecordNtf);

        //抽奖
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.Activity_TurntableRecordRes, OnActivityTurntableRecordRes);
        // These lines remove the turntable record reply and the charge rank reply and reward
        // notice. The turntable record notice is removed just above as a separate id.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityGetChargeRankRes, ActivityGetChargeRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityGetChargeRankRewardNtf, ActivityGetChargeRankRewardNtf);

        //年兽
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearAwardRes, ActivityGetMonsterYearAwardRes);
        // These are the monster year award, info, award info and begin ids. The reflux data reply
        // follows and goes to OnCmdActivityRefluxDataRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearInfoRes, ActivityGetMonsterYearInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearAwardInfoRes, ActivityGetMonsterYearAwardInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityMonsterYearBeginNtf, ActivityMonsterYearBeginNtf);
        //回流
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityRefluxDataRes, OnCmdActivityRefluxDataRes);

        //传奇冲榜
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivityWorldRankMyRankNumRes, ActivityWorldRankMyRankNumRes);
        // The world rank and rank list replies come from Activity.ProtoDef and have same-named
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Activity.ProtoDef.ActivitySmpRankListInfosRes, ActivitySmpRankListInfosRes);

        //拍卖
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionRoleDataNtf, AuctionRoleDataNtf);
        // The auction ids come from Auction.ProtoDef: role data, my role data, active and compete
        // updates, my auction update and delete, watch list, trade log, compete and fixed replies,
        // and delete, new and empty notices.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.MyAuctionRoleDataNtf, MyAuctionRoleDataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionUpdateActiveNtf, AuctionUpdateActiveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionUpdateCompeteNtf, AuctionUpdateCompeteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionMyAuctionUpdateNtf, AuctionMyAuctionUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionMyAuctionDelNtf, AuctionMyAuctionDelNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.WatchAuctionListRes, WatchAuctionListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionTradeLogRes, AuctionTradeLogRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionCompeteRes, AuctionCompeteRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionFixedRes, AuctionFixedRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionDelNtf, AuctionDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionNewNtf, AuctionNewNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Auction.ProtoDef.AuctionEmptyNtf, AuctionEmptyNtf);

        // The alliance skill data, update and level-up ids are removed here, apart from the main
        // alliance group, and come from Net.ProtoDef.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceSkillDataNtf, AllienceSkillDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceSkillUpdateNtf, AllienceSkillUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.AllienceSkillLevelUpRes, AllienceSkillLevelUpRes);

        //罗兰行刑
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceEnterNtf, LuoLanInstanceEnterNtf);
        // The LuoLan instance ids are enter, end, score, exp, kill count, statue belong, crown
        // time, rank, mark and mini info. All come from Inst.ProtoDef and have same-named
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceEndNtf, LuoLanInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceScoreNtf, LuoLanInstanceScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceExpNtf, LuoLanInstanceExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceKillCountNtf, LuoLanInstanceKillCountNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceStatueBelongNtf, LuoLanInstanceStatueBelongNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceCrownTimeNtf, LuoLanInstanceCrownTimeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceRankRes, LuoLanInstanceRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceMarkRes, LuoLanInstanceMarkRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.LuoLanInstanceMiniInfoRes, LuoLanInstanceMiniInfoRes);

        // EnemyDataRes goes to OnEnemyDataRes and stands alone between the two LuoLan groups.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.EnemyDataRes, OnEnemyDataRes);

        //罗兰-联盟山庄战
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorDataNtf, AllenceManorDataNtf);
        // Most manor ids come from Family.ProtoDef, with Allience in the id and Allence in the
        // handler. In the same block, ManorDeclareWarNoteNtf and ManorOpenTimeInfoRes come from
        // Net.ProtoDef, and ManorDetailInfoRes comes from Inst.ProtoDef.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorDeclearWarRes, AllenceManorDeclearWarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorEnterNtf, AllenceManorEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorEndNtf, AllenceManorEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorBattleInfoRes, AllenceManorBattleInfoRes);
        // AllienceManorKillCount has no suffix, and neither does its handler
        // AllenceManorKillCount.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorKillCount, AllenceManorKillCount);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Family.ProtoDef.AllienceManorBattleRealTimeRes, AllenceManorBattleRealTimeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ManorDeclareWarNoteNtf, AllenceManorDeclareWarNoteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.ManorOpenTimeInfoRes, AllenceManorOpenTimeInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ManorDetailInfoRes, AllenceManorDetailInfoRes);


        // The chaos client address and return notices come from Inst.ProtoDef and have same-named
        // handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ChaosClientAddrNtf, ChaosClientAddrNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Inst.ProtoDef.ChaosClientReturnGSNtf, ChaosClientReturnGSNtf);

        //圣器系统
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HolyVessel_DataNtf, HolyVesselDataNtf);
        // These are the holy vessel data notice, data reply and swallow reply. The ids have an
        // underscore after HolyVessel that the handlers drop.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HolyVessel_DataRes, HolyVesselDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.HolyVessel_SwallowRes, HolyVesselSwallowRes);

        //成就
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Achievement.ProtoDef.AchievementDataInfoNtf, AchievementDataInfoNtf);
        // AchieventProcessNtf keeps its spelling in both the id and the handler, next to
        // AchievementDataInfoNtf.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Achievement.ProtoDef.AchieventProcessNtf, AchieventProcessNtf);

        //图鉴
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexDataInfoNtf, MonsterPokedexDataInfoNtf);
        // These are the monster pokedex data, level-up, soul exchange and kill number ids, then
        // CollectionCardLevelUpRes, which comes from the same MonsterPokedex enum.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexLevelUpRes, MonsterPokedexLevelUpRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexSoulExchangeRes, MonsterPokedexSoulExchangeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexKillNumNtf, MonsterPokedexKillNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MonsterPokedex.ProtoDef.CollectionCardLevelUpRes, CollectionCardLevelUpRes);


        //整人红包
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketDataRes, RedPacketDataRes);
        // The red packet ids come from RedPacket.ProtoDef: data, list add and delete, record add,
        // state update, count, give-out reply and notice, look-up, open and update.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketListAddNtf, RedPacketListAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketListDelNtf, RedPacketListDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketRecordAddNtf, RedPacketRecordAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketStateUpdateNtf, RedPacketStateUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketCountNtf, RedPacketCountNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketGiveOutRes, RedPacketGiveOutRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketGiveOutNtf, RedPacketGiveOutNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketLookUpRes, RedPacketLookUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketOpenRes, RedPacketOpenRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)RedPacket.ProtoDef.RedPacketUpdateNtf, RedPacketUpdateNtf);

        //被动技能
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PassiveSkillListNtf, PassiveSkillListNtf);
        // The passive skill list, update and add notices keep their names. PassiveSkillLevelUpRes
        // below goes to PassiveSkillLevelUpResMsg.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PassiveSkillUpdateNtf, PassiveSkillUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PassiveSkillAddNtf, PassiveSkillAddNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.PassiveSkillLevelUpRes, PassiveSkillLevelUpResMsg);

        // TurnTableInfoRes and TempBagListRes come after the passive skill ids. TurnTableInfoRes
        // comes from Net.ProtoDef, unlike the Activity.ProtoDef turntable record ids above.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TurnTableInfoRes, TurnTableInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.TempBagListRes, TempBagListRes);

        //装备觉醒

        global::Net.EventDispatcher.Instance.RemoveEventListener((int)GodEquip.ProtoDef.GodEquipStatusCallBack, GodEquipStatusCallBack);

        //魔法书系统
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookInfoNtf, MagicBookInfoNtf);
        // The magic book ids come from MagicBook.ProtoDef: info, level-up, and chapter inlay,
        // unload, level-up, decompose, bag, bag update, sort, enhance and save attribute.
        // MagicBookChapterBagUpdataNtf goes to MagicBooChapterBagUpdateNtf, and
        // MagicBookChapterSaveAttrBagRes goes to MagicBookChapterSaevAttrBagRes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookLevelUpRes, MagicBookLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookInlayChapterRes, MagicBookInlayChapterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookUnloadChapterRes, MagicBookUnloadChapterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterLevelUpRes, MagicBookChapterLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterDecomposeRes, MagicBookChapterDecomposeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterBagNtf, MagicBookChapterBagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterBagUpdataNtf, MagicBooChapterBagUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookSortChapterBagRes, MagicBookSortChapterBagRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterEnhanceBagRes, MagicBookChapterEnhanceBagRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)MagicBook.ProtoDef.MagicBookChapterSaveAttrBagRes, MagicBookChapterSaevAttrBagRes);

        //匹配排位赛
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)ELOMatch.ProtoDef.EloMatchInfoRes, EloMatchInfoRes);
        // The ELO match info, today reward and season reward replies come from ELOMatch.ProtoDef
        // and have same-named handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)ELOMatch.ProtoDef.EloMatchGetTodayRewardRes, EloMatchGetTodayRewardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)ELOMatch.ProtoDef.EloMatchGetSeasonRewardRes, EloMatchGetSeasonRewardRes);

        // LuoLanCityWarInfoRes, from Net.ProtoDef, sits alone between the match and rune groups.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Net.ProtoDef.LuoLanCityWarInfoRes, LuoLanCityWarInfoRes);
        //符文
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Rune.ProtoDef.RuneDataNtf, OnRuneDataNtf);
        // The rune ids come from Rune.ProtoDef: data, activate, enhance, equip and unequip. Their
        // handlers mix the On and OnCmd prefixes.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Rune.ProtoDef.RuneActivateRes, OnCmdRuneActivateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Rune.ProtoDef.RuneEnhanceRes, OnRuneEnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Rune.ProtoDef.RuneEquipRes, OnCmdRuneEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Rune.ProtoDef.RuneUnEquipRes, OnCmdRuneUnEquipRes);


        // The talent ids come from Talent.ProtoDef: info, open page, change page, operate, reset
        // points, point notice and role exp update.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentInfoNtf, TalentInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentOpenPageRes, TalentOpenPageRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentChangePageRes, TalentChangePageRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentOperateRes, TalentOperateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentResetTalentPointRes, TalentResetTalentPointRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentTalentPointNtf, TalentTalentPointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Talent.ProtoDef.TalentRoleExpUpdateNtf, TalentRoleExpUpdateNtf);

        // The dragon fight ids from DragonFight.ProtoDef use underscores, as in
        // FightInsGetRank_Res. Their handlers use a DragonFight prefix and no underscores.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightInsGetRank_Res, DragonFightInsGetRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightIns_EnterIns_Res, DragonFightInsEnterInsRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightIns_Result_Ntf, DragonFightInsInsResultNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightInsGetMyRank_Res, DragonFightInsGetMyRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightInsConKill_Ntf, DragonFightInsConKillNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightInsSetRendezvous_Res, DragonFightInsSetRendezvousRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)DragonFight.ProtoDef.FightIns_Rendezvous_Ntf, DragonFightInsRendezvousNtf);

        // The Transformers ids come from Transformers.ProtoDef: data info, enhance, ring star,
        // ring change, skin change, ring activation, skill level-up and skin activation. These are
        // network listeners only; TransformerEnd was removed from MiracleEventCenter at the top of
        // the method.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersDataInfoNtf, TransformersDataInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersEnchanceRes, TransformersEnchanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersRingStarRes, TransformersRingStarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersRingChangeRes, TransformersRingChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersSkinChangeRes, TransformersSkinChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersRingActivationRes, TransformersRingActivationRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersSkillLevelUpRes, TransformersSkillLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Transformers.ProtoDef.TransformersSkinActivationRes, TransformersSkinActivationRes);


        //时装相关
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.FashionListNtf, FashionFashionListNtf);
        // For the fashion ids, FashionListNtf just above goes to FashionFashionListNtf, and
        // FashionUpdateNtf goes to CmdFashionFashionUpdateNtf. The Cmd-named ids keep their names
        // as their handlers.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionAppearanceChangeRes, CmdFashionAppearanceChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionEquipRes, CmdFashionEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionCharmLvlUpRes, CmdFashionCharmLvlUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionCharmValueNtf, CmdFashionCharmValueNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.FashionUpdateNtf, CmdFashionFashionUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionRoleAppearanceNtf, CmdFashionRoleAppearanceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)Fashion.ProtoDef.CmdFashionActiveRes, CmdFashionActiveRes);


        // This last removal, for the treasure box begin notice, goes to
        // CmdActivityTreasureBoxBeginNtf. Any listener added for a new id also needs a removal in
        // this method, with the same enum member and the same method. Otherwise it stays in the
        // shared dispatcher after this component is gone.
        global::Net.EventDispatcher.Instance.RemoveEventListener((int)ActivityTreasureBox.ProtoDef.Activity_TreasureBoxBeginNtf, CmdActivityTreasureBoxBeginNtf);
    }
}
