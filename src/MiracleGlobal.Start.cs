/*
 * Connects server messages to MiracleGlobal's handler methods. Start first subscribes two typed
 * events on MiracleEventCenter. It then makes one AddEventListener call per message code on the
 * EventDispatcher singleton. Each code comes from one of many ProtoDef enums (unqualified, Net,
 * Team, Inst, Charge, Activity, Horse, Family and others) and is cast to int, so the dispatcher
 * pairs a bare number with a method of this class. Nothing is handled here: the handlers run only
 * when the dispatcher later delivers a message under the code each one was registered with.
 */
using UnityEngine;
using Net;
using WellFired;




public partial class MiracleGlobal : MonoBehaviour
{
   
    /// <summary>
    /// Runs once, when Unity first starts this component, and only if the component is enabled by
    /// then. Every server message handler in MiracleGlobal is hooked up here, so a message
    /// dispatched before this method runs reaches none of them. Each enabled MiracleGlobal instance
    /// adds its own delegates to the shared Instance singletons, so two live instances would each
    /// handle every message.
    /// </summary>
    private void Start()
    {
        // Socket state and model-switch events travel on MiracleEventCenter, keyed by event type,
        // not on EventDispatcher with an int code. They are subscribed before any protocol
        // listener in this method.
        MiracleEventCenter.Instance.Register<MiracleSocketEvt>(UpdateSocketState);
        // TransformerEnd is called when the model switch between transformer and role finishes. It
        // is tied to the event type, so it fires no matter which message started the switch.
        MiracleEventCenter.Instance.Register<MiracleSwitchModelEndInTransformerAndRoleEvt>(TransformerEnd);
        // Every code is cast to int before registration, so the dispatcher sees only the number
        // and not which ProtoDef enum it came from. Codes from Net, Team, Inst, Charge, Horse and
        // the other ProtoDef enums therefore share one key space. Two codes with the same numeric
        // value, even from different enums, would land under the same key. ErrorReq is keyed like
        // any other code and goes to ProcessErrorMsg.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ErrorReq, ProcessErrorMsg);
        // C# has no implicit conversion from an enum to int, so each code needs the explicit cast.
        // Without it, the call would not compile against an int-keyed AddEventListener.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ServerTimeNtf, ServerTimeNtf);
        // If any call in this method throws, every listener after it stays unregistered, because
        // Unity calls Start only once per component. A failure near the top would therefore
        // silence most message handling for the session.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ReconnectRes, ReconnectRes);
        // Each method group such as EnterGameRes becomes a delegate bound to this instance. The
        // dispatcher holds a reference to this component for as long as the listener stays
        // registered.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnterGameRes, EnterGameRes);
        // A handler passed here must match the delegate type that AddEventListener accepts. A
        // handler with a different parameter list fails at compile time, not when its message
        // arrives.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HeartBeatRes, HeartBeatRes);
        // KickedNtf and LoginQueueNtf are kept next to the login and reconnect codes, and each
        // goes to a handler with the code's own name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KickedNtf, KickedNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LoginQueueNtf, LoginQueueNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ReNameNtf, ReNameNtf);
        // RegisterRes is handled by RegisterListener, which ends in "Listener" rather than "Res".
        // To reach the handler from the code, search for the registration.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RegisterRes, RegisterListener);
        // GMCommandRes goes to GMRes, whose name drops "Command", so a text search for the full
        // code name finds only this registration.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GMCommandRes, GMRes);
        // Item block. The full lists for bag and body arrive as ...ListMsg codes, while single
        // changes come through the ...Ntf and ...Res codes below.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemBagListMsg, ItemBagListMsg);
        // ItemBodyListMsg is the body list that pairs with ItemBagListMsg above. Both use handlers
        // named exactly after their codes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemBodyListMsg, ItemBodyListMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemUpdateNtf, ItemUpdateNtf);
        // ItemUseMsg is paired with ItemUseRes. The handler is named as a response even though the
        // code carries a "Msg" suffix.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemUseMsg, ItemUseRes);
        // ItemSortRes, ItemEquipRes and ItemUnEquipRes each have their own response handler.
        // ItemEquipNtf below is a separate code with a separate handler, so any change to equip
        // handling has two entry points to check.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemSortRes, ItemSortRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemEquipRes, ItemEquipRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemUnEquipRes, ItemUnEquipRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemEquipNtf, ItemEquipNtf);
        // OccChangeEquipNtf sits in the item block but is its own code and handler, apart from
        // ItemEquipNtf just before it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.OccChangeEquipNtf, OccChangeEquipNtf);
        // ItemBagSizeNtf and DepotNumNtf each reach a handler of the same name. Bag size and depot
        // count arrive under separate codes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemBagSizeNtf, ItemBagSizeNtf);
        // The code name ItemBodyEquipNtfMsg carries both "Ntf" and "Msg", and its handler repeats
        // the full name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemBodyEquipNtfMsg, ItemBodyEquipNtfMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.DepotNumNtf, DepotNumNtf);
        // GetOfflineItemNtf is registered among the item codes and goes to a handler with the
        // code's name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GetOfflineItemNtf, GetOfflineItemNtf);
        // ItemSuitClickNtf and ItemSuitClickRes are a notice and a response with a handler each.
        // ReplaceSuitRes, further down, is another suit code and goes to OnReplaceSuitRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemSuitClickNtf, ItemSuitClickNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemSuitClickRes, ItemSuitClickRes);
        // The three temp-bag codes here use the unqualified ProtoDef. TempBagListRes near the end
        // of the method is taken from Net.ProtoDef and has its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemTempBagNtf, ItemTempBagNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemTempBagSingleItemRes, ItemTempBagSingleItemRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemTempBagSortItemRes, ItemTempBagSortItemRes);
        // ItemEquipAutoRebackRes and ItemEquipAutoRebackNtf form another response and notice pair,
        // and each goes to the handler named after it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemEquipAutoRebackRes, ItemEquipAutoRebackRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemEquipAutoRebackNtf, ItemEquipAutoRebackNtf);
        // Identify, suit replacement and enchant results use handler names that differ from their
        // codes (OnItemIdentifyRes, OnReplaceSuitRes, ItemEquipEnchanceRes).
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemIdentifyRes, OnItemIdentifyRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ReplaceSuitRes, OnReplaceSuitRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ItemEnchanceRes, ItemEquipEnchanceRes);

        // Role and monster attribute block. Absolute values (HpNtf, MpNtf) and deltas
        // (HpChangedNtf) come under separate codes with separate handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleBaseAttrNtfMsg, RoleBaseAttrNtfMsg);
        // RolePKAttrNtfMsg is an attribute code kept in this block. It is separate from PKInfoNtf,
        // PKPointNtf and the other codes in the PK block further down.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RolePKAttrNtfMsg, RolePKAttrNtfMsg);
        // Monster and role each have an absolute HP code and a change code: MonsterHpNtf with
        // MonsterHpChangedNtf, and RoleHpNtf with RoleHpChangedNtf. That makes four separate
        // handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterHpNtf, MonsterHpNtf);
        // Among the codes registered here, MP has only RoleMpNtf and no matching changed-notice
        // code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleMpNtf, RoleMpNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleHpNtf, RoleHpNtf);
        // RoleLevelNtf and AttrLevelExpNtf, which LevelExpNtf handles below, are separate codes
        // for level and level experience.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleLevelNtf, RoleLevelNtf);
        // ChangeOccupationNtf, OccupationUpgradeRes and AttrOccupationUpgradeNtf are three
        // occupation codes, each with its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChangeOccupationNtf, ChangeOccupationNtf);
        // AutoAssignPointsRes goes to AutoAssignPoints, without the "Res" suffix.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AutoAssignPointsRes, AutoAssignPoints);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.OccupationUpgradeRes, OccupationUpgradeRes);
        // MonsterGoldNtf is kept in the attribute block with the role codes and goes to a handler
        // of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterGoldNtf, MonsterGoldNtf);
        // MoveSpeedNtf is registered here. MonsterMoveSpeedNtf sits in the map block and goes to
        // its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MoveSpeedNtf, MoveSpeedNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterHpChangedNtf, MonsterHpChangedNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleHpChangedNtf, RoleHpChangedNtf);
        // PowerNtf is a separate code from PowerOnRes in the enhance block, and each has its own
        // handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PowerNtf, PowerNtf);
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChangeMonsterSelectNtf, ChangeMonsterSelectNtf);
        // GuildChangeNtf, RoleGuildJobNtf and GuildNtf are three different codes. GuildNtf is
        // handled by AllienceGuildNtf in the alliance block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GuildChangeNtf, GuildChangeNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AttrOccupationUpgradeNtf, AttrOccupationUpgradeNtf);
        // CoinNtf is separate from HorseCoinNtf, which goes to OnCmdAttrHorseCoinNtf.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.CoinNtf, CoinNtf);
        // AttrLevelExpNtf is handled by LevelExpNtf, with the "Attr" prefix dropped.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AttrLevelExpNtf, LevelExpNtf);
        // FlagNtf and PointNtf each reach a handler named after the code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.FlagNtf, FlagNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PointNtf, PointNtf);
        // CampNtf, RoleCampNtf and MonsterCampNtf are three codes with three handlers: CampNtf,
        // RoleCampNtf and OnCmdMonsterCampNtf.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.CampNtf, CampNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MagCrystalNtf, MagCrystalNtf);
        // MagCrystalNtf and StarNtf keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.StarNtf, StarNtf);
        // QuickExchangeRes goes to QuickExchange. The data notice that follows has its own
        // handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.QuickExchangeRes, QuickExchange);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.QuickExchangeDataNtf, QuickExchangeDataNtf);
        // LeaveAllienceTimeNtf is handled by RoleLeaveAllienceTime.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LeaveAllienceTimeNtf, RoleLeaveAllienceTime);
        // RoleCampNtf is registered apart from CampNtf above, so the two camp codes reach
        // different methods.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleCampNtf, RoleCampNtf);
        // PromoteHonorNtf is handled here. HonorExpNtf is a separate code that goes to
        // OnCmdAttrHonorExpNtf below.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PromoteHonorNtf, PromoteHonorNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleGuildJobNtf, RoleGuildJobNtf);
        // TittleDataNtf is spelled this way in both code and handler, while the three title codes
        // after it use "Title". Each handler name matches its own code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TittleDataNtf, TittleDataNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TitleAddTitleNtf, TitleAddTitleNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TitleRemoveTitleNtf, TitleRemoveTitleNtf);
        // Title data, add, remove and change arrive under four separate codes, so title state
        // passes through four handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TitleChangeNtf, TitleChangeNtf);
        // From here, several attribute notices use OnCmdAttr... handler names that differ from
        // their code names.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ServerLevelNtf, OnCmdAttrServerLevelNtf);
        // BossBelongFlagUpdateNtf and MonsterBelongGuildChangedNtf are two ownership-related
        // codes. The first goes to an OnCmdAttr handler, the second to a handler with only an "On"
        // prefix.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BossBelongFlagUpdateNtf, OnCmdAttrBossBelongFlagUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HonorExpNtf, OnCmdAttrHonorExpNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ScoreNtf, OnCmdAttrScoreNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HorseCoinNtf, OnCmdAttrHorseCoinNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterBelongGuildChangedNtf, OnMonsterBelongGuildChangedNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SoulNtf, OnCmdAttrSoulNtf);
        // MonsterCampNtf goes to OnCmdMonsterCampNtf, which has the OnCmd prefix without "Attr",
        // unlike its neighbours.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterCampNtf, OnCmdMonsterCampNtf);
        // Shield state has separate codes for role and monster, for both the full value and the
        // change. Each is kept apart.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ShieldLevelUpNtf, OnShieldLevelUpNtf);
        // ShieldLevelUpNtf and ShieldLevelUpRes are a notice and a response for the same level-up,
        // handled by OnShieldLevelUpNtf and OnShieldLevelUpRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ShieldLevelUpRes, OnShieldLevelUpRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleShieldNtf, OnRoleShieldNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterShieldNtf, OnMonsterShieldNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleShieldChangedNtf, OnRoleShieldChangedNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterShieldChangedNtf, OnMonsterShieldChangedNtf);
        // HeadIconDataNtf goes to OnHeadIconDataNtf, while the add and change codes that follow go
        // to OnCmdAttr handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HeadIconDataNtf, OnHeadIconDataNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HeadIconAddNtf, OnCmdAttrHeadIconAddNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HeadIconChangeNtf, OnCmdAttrHeadIconChangeNtf);
        // ElementNtf and ExpBallNtf each reach a handler with the same name as the code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ElementNtf, ElementNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ExpBallNtf, ExpBallNtf);
        // LevelSealDataNtf keeps its plain name, unlike LevelSealExpInfoRes below, which gains an
        // "Attr" prefix.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LevelSealDataNtf, LevelSealDataNtf);
        // The level-seal info and photo award handlers carry an "Attr" prefix that the codes lack.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LevelSealExpInfoRes, AttrLevelSealExpInfoRes);
        // The handler for IndPhotoAwardTakeRes is spelled AttrindPhoneAwardTakeRes. A search for
        // "Photo" does not find it, so look it up by this code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.IndPhotoAwardTakeRes, AttrindPhoneAwardTakeRes);
        // The RoleNeoteric code is handled by AttrTransformStateNtf. The handler name does not
        // match the code name, so look up by code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleNeoteric, AttrTransformStateNtf);
        // RoleRageNtf goes to AttrRoleRageNtf, with the same "Attr" prefix as the handler above
        // it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleRageNtf, AttrRoleRageNtf);
        // Battle configure block: the full notice plus the rename, replace and buy results.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BattleConfigureNtf, BattleConfigureNtf);
        // The rename, replace and buy results for battle configure each use a handler named
        // exactly after its code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BattleConfigureChangeNameRes, BattleConfigureChangeNameRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BattleConfigureReplaceRes, BattleConfigureReplaceRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BattleConfigureBuyRes, BattleConfigureBuyRes);
        // Map block. The codes end in "Map" or "Ntf", while the handlers end in "Msg" for joins,
        // adds, removes and moves.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleJoinGameMap, RoleJoinGameMsg);
        // NPCAddGameMap and NPCRemoveGameMap are paired add and remove codes, handled by
        // NPCAddGameMsg and NPCRemoveGameMsg.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.NPCAddGameMap, NPCAddGameMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.NPCRemoveGameMap, NPCRemoveGameMsg);
        // RoleMoveMap here and MonsterMoveMap after LoadOkRes both go to ...MoveMsg handlers, one
        // for the role and one for the monster.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleMoveMap, RoleMoveMsg);
        // LoadOkRes is handled alongside the map messages.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LoadOkRes, LoadOkRes);
        // MonsterMoveMap is registered after LoadOkRes. The dispatcher keys each listener by its
        // code, so this placement does not tie the two messages together.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterMoveMap, MonsterMoveMsg);
        // SummonUpdateNtf and PetChangeNtf are registered in the map block. PetChangeNtf is a
        // different code from PetUpdateNtf and PetCurrentPetNtf in the pet block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SummonUpdateNtf, SummonUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetChangeNtf, PetChangeNtf);
        // MonsterMoveSpeedNtf has its own handler, separate from MoveSpeedNtf in the attribute
        // block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterMoveSpeedNtf, MonsterMoveSpeedNtf);
        // RoleGotoRes is a response for the role, and MonsterGotoNtf below is a notice for
        // monsters. Each has its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleGotoRes, RoleGotoRes);
        // MonsterStaticStateNtf is handled by MonsterStaticState, without the "Ntf" suffix.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterStaticStateNtf, MonsterStaticState);
        // MonsterActNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterActNtf, MonsterActNtf);
        // GotoNpcRes is handled by MapOtherInfoRes, not by a handler named after the code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GotoNpcRes, MapOtherInfoRes);
        // RoleTransportRes and RegionTransportRes, which goes to MapRegionTransportRes, are
        // distinct codes with distinct handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RoleTransportRes, RoleTransportRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.MonsterGotoNtf, MonsterGotoNtf);
        
        // HorseChangeNtf, the mount change seen on the map, is registered here. The other horse
        // codes are in the Horse.ProtoDef block further down.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.HorseChangeNtf, HorseChangeNtf);
        
        // RolePosFixedNtf is registered among the map codes and goes to a handler with the code's
        // name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RolePosFixedNtf, RolePosFixedNtf);
        // Lite map, dragon land and region transport results all go to handlers prefixed "Map".
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LiteMapDataRes, MapLiteMapDataRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.DragonLandInfoRes, MapDragonLandInfoRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.RegionTransportRes, MapRegionTransportRes);
        
        // OtherTransformNtf goes to MapOtherTransformNtf.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.OtherTransformNtf, MapOtherTransformNtf);
        
        // Skill block. Most handlers add a "Msg" suffix to the code name. SkillUpdateNtf,
        // SkillReplaceColumnRes and SkillSaveAllColumnRes do not.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillPrepareNtf, SkillPrepareNtfMsg);
        // SkillListNtf goes to SkillListNtfMsg, and SkillAddNtf below goes to SkillAddNtfMsg.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillListNtf, SkillListNtfMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillFightNtf, SkillFightNtfMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillAddNtf, SkillAddNtfMsg);
        // SkillMonsterPrepareNtf has its own handler, separate from the SkillPrepareNtf handler
        // registered first in this block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillMonsterPrepareNtf, SkillMonsterPrepareNtfMsg);
        // SkillSaveColumnRes, SkillReplaceColumnRes and SkillSaveAllColumnRes are three column
        // codes. Only the first one's handler adds "Msg".
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillSaveColumnRes, SkillSaveColumnResMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillLevelUpRes, SkillLevelUpResMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillUpdateNtf, SkillUpdateNtf);
        // SkillCDNtf goes to SkillCDNtfMsg, which follows the block's "Msg" pattern.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillCDNtf, SkillCDNtfMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillReplaceColumnRes, SkillReplaceColumnRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SkillSaveAllColumnRes, SkillSaveAllColumnRes);

        // Buff block. The codes end in "Ntf" but the handlers end in "Msg". Buff_TeamRes is the
        // one team-level buff result.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BuffAddNtf, BuffAddMsg);
        // BuffListNtf delivers the list, while BuffAddNtf, BuffRemoveNtf and BuffUpdateNtf deliver
        // single changes. All four handlers touch buff state.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BuffListNtf, BuffListMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BuffRemoveNtf, BuffRemoveMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BuffUpdateNtf, BuffUpdateMsg);
        // EncourageNtf sits in the buff block and goes to EncourageMsg.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EncourageNtf, EncourageMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Buff_TeamRes, OnCmdBuff_TeamRes);
        
        // Death and revive block. ReliveRes goes to ReliveMsg.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ReliveRes, ReliveMsg);
        // DeadNtf goes to a handler of the same name. Relive_DataNtf below goes to
        // OnCmdRelive_DataNtf, which keeps the underscore.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.DeadNtf, DeadNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Relive_DataNtf, OnCmdRelive_DataNtf);
        
        // Story and single-player instance block. QuitStoryRes goes to QuitStoryMsg, and
        // Instance_PlayCutsceneNtf goes to PlayCutSence.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnterStoryNtf, EnterStoryMsg);
        // StoryEndNtf, StoryDataNtf, StoryDataUpdateNtf and StoryTargetFinishNtf each reach a
        // handler with the code's exact name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.StoryEndNtf, StoryEndNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.QuitStoryRes, QuitStoryMsg);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.StoryDataNtf, StoryDataNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.StoryDataUpdateNtf, StoryDataUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.StoryTargetFinishNtf, StoryTargetFinishNtf);
        // EventNtf and TargetNtf are short, general code names kept in the story block, each with
        // a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EventNtf, EventNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TargetNtf, TargetNtf);
        // ResumeHpRes is registered among the story and instance codes and goes to ResumeHpRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ResumeHpRes, ResumeHpRes);
        // InstanceStartNtf is a different code from TeamInstance_StartNtf in the team instance
        // block. Each has its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.InstanceStartNtf, InstanceStartNtf);
        // Instance_PropertyNtf goes to OnCmdInstance_PropertyNtf, which keeps the underscore after
        // "Instance".
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_PropertyNtf, OnCmdInstance_PropertyNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_PlayCutsceneNtf, PlayCutSence);
        // The handler for Instance_DamageShowTypeNtf drops the underscore, giving
        // OnCmdInstanceDamageShowTypeNtf. Its neighbours keep it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_DamageShowTypeNtf, OnCmdInstanceDamageShowTypeNtf);
        // The UI guide state, quick end, one-button sweep and draw-star codes go to OnCmdInstance_
        // handlers that keep the code's underscore.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_UIGuideStateNtf, OnCmdInstance_UIGuideStateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_QuickEndNtf, OnCmdInstance_QuickEndNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_OneButtonSweepRes, OnCmdInstance_OneButtonSweepRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_DrawInstanceStarRes, OnCmdInstance_DrawInstanceStarRes);
		// The code name StroyInstanceDeadNtf is used as it stands, and the handler shares that
		// spelling.
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.StroyInstanceDeadNtf, StroyInstanceDeadNtf);
        // Instance_DirectlyEndNtf and Instance_QuickEndNtf above are two separate end codes with
        // two handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_DirectlyEndNtf, OnCmdInstance_DirectlyEndNtf);

        // PickItemRes is handled by PickItem.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PickItemRes, PickItem);
        // UpdateItemOwnerNtf sits next to PickItemRes and has a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.UpdateItemOwnerNtf, UpdateItemOwnerNtf);
        
        // Chat block. ChatRoleRes, the reply about a single chat role, is handled by SingleRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SysTipNtf, SysTipNtf);
        // ChatNtf is separate from FriendChatNtf in the friend block, and each reaches its own
        // handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChatNtf, ChatNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChatRoleRes, SingleRes);

        // Task block. These codes are qualified with Net.ProtoDef, even though the lines around
        // them use the unqualified ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.AcceptNewTasksNtf, AcceptNewTasksNtf);
        // Unqualified ProtoDef is resolved by C# name lookup. A ProtoDef type in the global
        // namespace, where MiracleGlobal is declared, would be found before Net.ProtoDef brought
        // in by using Net. The two spellings name the same enum only when no such global type
        // exists.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.RoleTaskInfo, RoleTaskInfo);
        // StatusChangeNtf is a general name taken from Net.ProtoDef in the task block, and its
        // handler shares the name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.StatusChangeNtf, StatusChangeNtf);
        // CommitTaskSucRes and AbandonTaskSucRes both carry "Suc" in the code and the handler.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CommitTaskSucRes, CommitTaskSucRes);
        // RefreshRewardTasksNtf, UpdateRewardDayTimesNtf and OneKeyFinishRewardRes are reward-task
        // codes, each with a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.RefreshRewardTasksNtf, RefreshRewardTasksNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.AbandonTaskSucRes, AbandonTaskSucRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.UpdateRewardDayTimesNtf, UpdateRewardDayTimesNtf);
        // TaskEnterInstanceRes is distinct from Instance_EnterRes, which goes to
        // TeamInstance_EnterRes, and from ActivityInstanceEnterRes.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.TaskEnterInstanceRes, TaskEnterInstanceRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.TaskExchangeStarRes, TaskExchangeStarRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.OneKeyFinishRewardRes, OneKeyFinishRewardRes);
        // TaskFlyRes is the last Net.ProtoDef code before the switch to Team.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.TaskFlyRes, TaskFlyRes);
        // From here on, team codes come from Team.ProtoDef while the rest mostly use the
        // unqualified ProtoDef or Net.ProtoDef. Because of the int cast, the enum qualifier is the
        // only thing that tells these code sets apart in this file.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.InviteToTeamNtf, InviteToTeamNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.ResponseInviteToTeamRes, ResponseInviteToTeam);
        // TeamStatusNtf and TeamInfoNtf are different codes. TeamInfoNtf goes to
        // TeamChangeTeamInfoNtf further down.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamStatusNtf, TeamStatusNtf);
        // CreateTeamSucRes carries "Suc" like the task results, and its handler keeps the full
        // name.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.CreateTeamSucRes, CreateTeamSucRes);
        // DismissTeamNtf, LeaveTeamRes, OneLeaveTeamNtf and KickedFromTeamNtf are four codes for
        // members leaving a team, each with its own handler.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.DismissTeamNtf, DismissTeamNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.LeaveTeamRes, LeaveTeamRes);
        // RefreshNearTeamRes and RefreshNearPlayersRes are two separate nearby-list responses with
        // two handlers.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.RefreshNearTeamRes, RefreshNearTeamRes);
        // SomebodyAskJoinTeamNtf is a different code from TeamResSomebodyAskJoinTeamNtf, which
        // goes to OnTeamResSomebodyAskJoinTeamNtf.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.SomebodyAskJoinTeamNtf, SomebodyAskJoinTeamNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.RefreshNearPlayersRes, RefreshNearPlayersRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.SomebodyJoinTeamNtf, SomebodyJoinTeamNtf);
        // InvitePlayerFailRes goes to a handler named after the code.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.InvitePlayerFailRes, InvitePlayerFailRes);
        // LeaderChangeNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.LeaderChangeNtf, LeaderChangeNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.OneLeaveTeamNtf, OneLeaveTeamNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.KickedFromTeamNtf, KickedFromTeamNtf);
        // UpdateTeamMemStatusNtf has its own handler, apart from TeamStatusNtf.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.UpdateTeamMemStatusNtf, UpdateTeamMemStatusNtf);
        // ChangedFollowFlagNtf is handled by ResponseInviteToTeamNtf. This is a different method
        // from ResponseInviteToTeam, which handles ResponseInviteToTeamRes above. Search by code,
        // not by handler name, before renaming either one.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.ChangedFollowFlagNtf, ResponseInviteToTeamNtf);
        // TeamInfoNtf is handled by TeamChangeTeamInfoNtf, which adds "TeamChange" in front of the
        // code name.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamInfoNtf, TeamChangeTeamInfoNtf);
        // AnnounceInveiteNtf and its handler TeamAnnounceInveiteNtf share the "Inveite" spelling.
        // The handler adds a "Team" prefix.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.AnnounceInveiteNtf, TeamAnnounceInveiteNtf);
        // From here, several team handlers use OnCmd... or OnTeam... names that differ from their
        // codes.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamDetailTeamsRes, OnCmdTeamDetailTeamsRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamLeaderStartSearchRes, OnTeamLeaderStartSearchRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamStartSearchRes, OnTeamStartSearchRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamCancelSearchRes, OnTeamCancelSearchRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamResSomebodyAskJoinTeamNtf, OnTeamResSomebodyAskJoinTeamNtf);
        // AnnounceInviteCDEndNtf goes to OnCmdTeam_AnnounceInveiteCDEndNtf, and the two names are
        // spelled differently.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.AnnounceInviteCDEndNtf, OnCmdTeam_AnnounceInveiteCDEndNtf);
        // SetApplyFlagRes goes to OnCmdTeamSetApplyFlagRes, which inserts "Team" into the handler
        // name.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.SetApplyFlagRes, OnCmdTeamSetApplyFlagRes);
        // TeamReqEventAgreeNtf, TeamReqEventRes and MemberAgreeInfoNtf each go to an OnCmdTeam
        // handler.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamReqEventAgreeNtf, OnCmdTeamReqEventAgreeNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.TeamReqEventRes, OnCmdTeamReqEventRes);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.MemberAgreeInfoNtf, OnCmdTeamMemberAgreeInfoNtf);
        // Shop block. It uses the unqualified ProtoDef again, right after the Team.ProtoDef block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BuyNormalItemSucRes, BuyNormalItemSucRes);
        // The shop codes pair up as BuyNormalItemSucRes with NormalRecordRes, ShopBlackBuyRes with
        // ShopBlackListRes, and GuildBuySucRes with GuildRecordRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ShopBlackBuyRes, ShopBlackBuyRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.NormalRecordRes, NormalRecordRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ShopBlackListRes, ShopBlackListRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GuildBuySucRes, GuildBuySucRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GuildRecordRes, GuildRecordRes);
        // PK block. The state notices and the PK type change result are listed together.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PKInfoNtf, PKInfoNtf);
        // ChangePKTypeRes is the response and PKTypeNtf below is the notice for the PK type. Each
        // has its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChangePKTypeRes, ChangePKTypeRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PKPointNtf, PKPointNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PKTypeNtf, PKTypeNtf);
        // PKNameColorNtf is the last PK code and goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PKNameColorNtf, PKNameColorNtf);
        // Enhance block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnhanceRes, EnhanceRes);
        // PowerOnRes and ArchangelAdvanceRes sit in the enhance block even though their names lack
        // "Enhance".
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PowerOnRes, PowerOnRes);
        // EnhanceNtf is the enhance notice, registered among the enhance results.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnhanceNtf, EnhanceNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnhanceLevelUpRes, EnhanceLevelUpRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnhanceStepUpRes, EnhanceStepUpRes);
        // EnhanceExtAttrRefineRes goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnhanceExtAttrRefineRes, EnhanceExtAttrRefineRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ArchangelAdvanceRes, ArchangelAdvanceRes);
        // Wing codes are qualified with Net.ProtoDef. The handlers insert an underscore after
        // "Wing", except GodWingListNtf.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.WingListNtf, Wing_ListNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.WingEnhanceRes, Wing_EnhanceRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.WingActiveRes, Wing_ActiveRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.WingAdvanceRes, Wing_AdvanceRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.WingUpdateNtf, Wing_UpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.GodWingEnhanceRes, GodWing_EnhanceRes);
        // GodWingListNtf keeps its name as the handler, while GodWingEnhanceRes above goes to
        // GodWing_EnhanceRes.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.GodWingListNtf, GodWingListNtf);
        
        // Mail codes go to Mail_ handlers.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MailListRes, Mail_ListRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MailAddNtf, Mail_AddNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MailRemoveNtf, Mail_RemoveNtf);
        
        // FriendDataNtf is taken from Net.ProtoDef, while FriendDataRes at the end of the block
        // uses the unqualified ProtoDef. Each has its own handler.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.FriendDataNtf, FriendDataNtf);
        // Friend add request and add notice use Allience... codes, but go to Friend... handlers.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.AllienceAddRequestNtf, FriendAddRequestNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.AllienceAddNtf, FriendAddNtf);
        // FriendUpdateNtf and FriendChatNtf keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.FriendUpdateNtf, FriendUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.FriendChatNtf, FriendChatNtf);
        // Chat group membership changes use Team.ProtoDef codes even though they sit in the friend
        // block. AddChatRoleNtf and RemoveChatRoleNtf must keep these Team codes.
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.NewGroupMemberNtf, AddChatRoleNtf);
        EventDispatcher.Instance.AddEventListener((int)Team.ProtoDef.DelGroupMemberNtf, RemoveChatRoleNtf);
        // FriendRemoveRes uses Net.ProtoDef, while the black list codes after it use the
        // unqualified ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.FriendRemoveRes, FriendRemoveRes);
        // SetBlackListSucRes is handled by UpdateBlackListData. The add and remove results go to
        // their own OnCmd handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SetBlackListSucRes, UpdateBlackListData);
        // BlackListAddRes and BlackListRemoveRes go to OnCmd handlers named after each code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BlackListAddRes, OnCmdBlackListAddRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.BlackListRemoveRes, OnCmdBlackListRemoveRes);
        // FriendDataRes is a separate code from FriendDataNtf and goes to a different handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.FriendDataRes, FriendDataRes);

        // Charge block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ChargeDataNtf, ChargeDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ChargeChargeRes, ChargeChargeRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ChargeCardDataRes, ChargeCardDataRes);
        // ChargeGrowDataNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ChargeGrowDataNtf, ChargeGrowDataNtf);
        
        // Pet block. PetDataNtf is qualified with Net.ProtoDef, while the rest of this block is
        // unqualified.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PetDataNtf, PetDataNtf);
        // PetTotalScoreNtf and PetCurrentPetNtf are unqualified ProtoDef codes with handlers of
        // the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetTotalScoreNtf, PetTotalScoreNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetCurrentPetNtf, PetCurrentPetNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetUpdateNtf, PetUpdateNtf);
        // PetSkillGridUpdateNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetSkillGridUpdateNtf, PetSkillGridUpdateNtf);
        // Several pet codes map to handlers with different names: add, rename, release, fight,
        // preview, refine and group.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetAddNtf, PetAddPetNtf);
        // PetNameRes is handled by PetChangeNameRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetNameRes, PetChangeNameRes);
        // PetReleaseRes is handled by PetRemovePetRes, so searching for "Release" does not find
        // the handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetReleaseRes, PetRemovePetRes);
        // PetUpdateLevelNtf and PetLearnNewSkillRes keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetUpdateLevelNtf, PetUpdateLevelNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetLearnNewSkillRes, PetLearnNewSkillRes);
        // PetSavePotential and PetRestorePotential have no Res or Ntf suffix. Each handler shares
        // the name of its code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetSavePotential, PetSavePotential);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetRestorePotential, PetRestorePotential);
        // PetFightingRes, a response code, is handled by PetFightNtf, whose name ends in "Ntf".
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetFightingRes, PetFightNtf);
        // PetPreRes is handled by PetShowPre.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetPreRes, PetShowPre);
        // PetRefineRes goes to PetRefinePetRes, and ApplyPetRefineRes below goes to
        // ApplyRefinePetRes. The words in that second handler name are reordered.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetRefineRes, PetRefinePetRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ApplyPetRefineRes, ApplyRefinePetRes);
        // SetPetGroupRes goes to SetPetGroup without "Res", while ChangePetGroupRes keeps its full
        // name as the handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.SetPetGroupRes, SetPetGroup);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ChangePetGroupRes, ChangePetGroupRes);
		// PetStepUpRes goes to OnPetStepUpRes, the only pet handler here with an "On" prefix.
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.PetStepUpRes, OnPetStepUpRes);

        // Activity instance block. The later codes here go to OnCmd... handlers.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceDataNtf, ActivityInstanceDataNtf);
        // ActivityInstanceEnterRes and the end, score and reward codes that follow keep their code
        // names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceEnterRes, ActivityInstanceEnterRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceEndNtf, ActivityInstanceEndNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceScoreNtf, ActivityInstanceScoreNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceRewardRes, ActivityInstanceRewardRes);
        // ActivityInstanceSceneCaveInNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceSceneCaveInNtf, ActivityInstanceSceneCaveInNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceTotalExpNtf, ActivityInstanceTotalExpNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceEvaluationNtf, ActivityInstanceEvaluationNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceWaveNtf, ActivityInstanceWaveNtf);
        // BuyTimesRes, CanReliveTimesNtf and RoleInfoNtf go to handlers that insert an underscore
        // after "ActivityInstance".
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceBuyTimesRes, OnCmdActivityInstance_BuyTimesRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceCanReliveTimesNtf, OnCmdActivityInstance_CanReliveTimesNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceRoleInfoNtf, OnCmdActivityInstance_RoleInfoNtf);
        // MaxScoreNtf and DayTimesNtf go to OnCmd handlers without the underscore, unlike the
        // three codes above.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceMaxScoreNtf, OnCmdActivityInstanceMaxScoreNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceDayTimesNtf, OnCmdActivityInstanceDayTimesNtf);
        // The train shop and train instance codes go to OnCmdActivityInstanceTrain... handlers,
        // one per code.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceTrainShopBuyItemRes, OnCmdActivityInstanceTrainShopBuyItemRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceDataNtf, OnCmdActivityInstanceTrainInstanceDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceServerLayerNtf, OnCmdActivityInstanceTrainInstanceServerLayerNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActivityInstanceTrainInstanceMaxLayerNtf, OnCmdActivityInstanceTrainInstanceMaxLayerNtf);

        // Medicine block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MedicineDataNtf, MedicineDataNtf);
        // MedicineFirstAidRes and MedicineFillNtf keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MedicineFirstAidRes, MedicineFirstAidRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MedicineFillNtf, MedicineFillNtf);

        // Coc block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocSaleCountNtf, CocSaleCountNtf);
        // The Coc codes keep "Coc" as it stands in both code and handler.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocListRes, CocListRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocPriceNtf, CocPriceNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocBuyRes, CocBuyRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocSaleRes, CocSaleRes);
        // CocSalePriceRes is separate from MarketSalePriceRes in the market block, and each has
        // its own handler.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.CocSalePriceRes, CocSalePriceRes);

        // Market block. Several handlers are spelled "Marke..." (sale record, resale, direct list,
        // sale count, update time) and must keep that spelling.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketRoleDataNtf, MarketRoleDataNtf);
        // MarketListRes, MarketOffSaleRes, MarketOnSaleRes and MarketBuyRes keep full "Market"
        // handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketListRes, MarketListRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketOffSaleRes, MarketOffSaleRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketOnSaleRes, MarketOnSaleRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketBuyRes, MarketBuyRes);
        // MarketCreditNtf is the one market notice here besides MarketRoleDataNtf.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketCreditNtf, MarketCreditNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketSalePriceRes, MarketSalePriceRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketSaleRecordRes, MarkeSaleRecordRes);
        // MarketValidRes keeps the full "Market" name, unlike its "Marke..." neighbours.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketValidRes, MarketValidRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketReSaleRes, MarkeReSaleRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketDirectlyListRes, MarkeDirectlyListRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketSaleCountRes, MarkeSaleCountRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.MarketUpdateTimeRes, MarkeUpdateTimeRes);
        
		// Active block.
		EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveInfoRes, ActiveInfoRes);
        // ActiveTakeAwardRes and the score codes keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveTakeAwardRes, ActiveTakeAwardRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveScoreUpdateNtf, ActiveScoreUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveScoreInfoNtf, ActiveScoreInfoNtf);
        // ActiveShareDataNtf is the last code in the active block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveShareDataNtf, ActiveShareDataNtf);

        // Sign-in block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SignDataNtf, SignDataNtf);
        // SignExtraNtf and SignRewardRes go to handlers of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SignExtraNtf, SignExtraNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SignRewardRes, SignRewardRes);

        // Seven-reward block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SevenRewardDataNtf, SevenRewardDataNtf);
        // SevenRewardGetRes pairs with SevenRewardDataNtf above.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SevenRewardGetRes, SevenRewardGetRes);
        
        // ServerListRes goes to GetServerList through the same dispatcher as in-game messages.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ServerListRes, GetServerList);
        // World boss block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossStatusRes, WorldBossStatusRes);
        // WorldBossLastDmgRankRes goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossLastDmgRankRes, WorldBossLastDmgRankRes);
        // The bottom prize codes come as a list notice plus update and delete notices, followed by
        // the GetBottomPrizeRes response. Each has its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossBottomPrizeListNtf, WorldBossBottomPrizeListNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossBottomPrizeUpdateNtf, WorldBossBottomPrizeUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossBottomPrizeDelNtf, WorldBossBottomPrizeDelNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.WorldBossGetBottomPrizeRes, WorldBossGetBottomPrizeRes);

        // Alliance block. The codes switch between "Allience" and "Allence" spellings, and the
        // handlers follow each code's own spelling.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceListRes, AllienceListRes);
        // AllienceFindRes and AllienceCreateSucRes keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceFindRes, AllienceFindRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceCreateSucRes, AllienceCreateSucRes);
        // AllienceBaseInfoNtf and AllienceAttrUpdateNtf further down are separate codes for
        // alliance data, each with its own handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceBaseInfoNtf, AllienceBaseInfoNtf);
        // Member data arrives as a list notice plus add, delete and update notices, under four
        // codes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceMemberListNtf, AllienceMemberListNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceMemberAddNtf, AllienceMemberAddNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceMemberDelNtf, AllienceMemberDelNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceMemberUpdateNtf, AllienceMemberUpdateNtf);
        // AllienceEventListNtf and AllienceEventAddNtf pair a full list with single additions.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceEventListNtf, AllienceEventListNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceEventAddNtf, AllienceEventAddNtf);
        // Join requests come as a list notice plus add and delete notices.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinListNtf, AllienceJoinListNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinAddNtf, AllienceJoinAddNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinDelNtf, AllienceJoinDelNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceAttrUpdateNtf, AllienceAttrUpdateNtf);
        // AllienceLeaveNtf, AllienceJoinSucNtf and AllienceJoinRefuseNtf each go to a handler
        // named after the code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceLeaveNtf, AllienceLeaveNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinSucNtf, AllienceJoinSucNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinRefuseNtf, AllienceJoinRefuseNtf);
        // AllienceAttrMemberNtf goes to AllienceMemberUpdateWholeNtf, which is different from
        // AllienceMemberUpdateNtf above.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceAttrMemberNtf, AllienceMemberUpdateWholeNtf);
        // GuildNtf is handled by AllienceGuildNtf.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.GuildNtf, AllienceGuildNtf);
        // AllienceJoinGuildAddNtf and AllienceJoinGuildDelNtf are add and delete notices, apart
        // from the AllenceJoinGuildRse response below.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinGuildAddNtf, AllienceJoinGuildAddNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceJoinGuildDelNtf, AllienceJoinGuildDelNtf);
        // The contribute codes switch to the "Allence" spelling, and their handlers follow it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContributeSucRes, AllenceContributeSucRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContributeDataNtf, AllenceContributeDataNtf);
        // AllenceJoinGuildRse is handled by AllienceJoinGuildRse. The code and the handler use
        // different spellings of the alliance word.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceJoinGuildRse, AllienceJoinGuildRse);
		// AllenceRoleActiveNtf goes to a handler of the same name.
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceRoleActiveNtf, AllenceRoleActiveNtf);
		// AllenceInviteMeToGuildNtf keeps its code name as the handler name.
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceInviteMeToGuildNtf, AllenceInviteMeToGuildNtf);
		// Contribution records come as a full notice plus add and update notices. The prize gain
		// response and prize data notice follow.
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContriRecNtf, AllenceContriRecNtf);
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContriRecAddNtf, AllenceContriRecAddNtf);
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContriRecUpdateNtf, AllenceContriRecUpdateNtf);
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContriPrizeGainRes, AllenceContriPrizeGainRes);
		EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceContriPrizeDataNtf, AllenceContriPrizeDataNtf);
        // AllenceRankNumRes is the last code before the alliance task block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceRankNumRes, AllenceRankNumRes);
        

        // Alliance task block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceTaskDataNtf, AllenceTaskDataNtf);
        // AllenceTaskBuildTaskNtf, AllenceTaskTalkRes and AllenceTaskRewardNtf each go to a
        // handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceTaskBuildTaskNtf, AllenceTaskBuildTaskNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceTaskTalkRes, AllenceTaskTalkRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceTaskRewardNtf, AllenceTaskRewardNtf);

        // Alliance building and equipment-making block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceBuildingDataNtf, AllenceBuildingDataNtf);
        // AllenceBuildingDataUpdateNtf follows the full AllenceBuildingDataNtf, and the equip make
        // codes come after it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceBuildingDataUpdateNtf, AllenceBuildingDataUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceBuildingEquipMakeRes, AllenceBuildingEquipMakeRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceBuildingEquipMakeDataNtf, AllenceBuildingEquipMakeDataNtf);

        // Alliance welfare block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceWelfareDataRes, AllenceWelfareDataRes);
        // The welfare bonus, gift and offline-experience results each go to a handler named after
        // the code. AllenceWelfareGetOffExpTimRes keeps "Tim" as it stands.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceWelfareGetBonusRes, AllenceWelfareGetBonusRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceWelfareGetGiftRes, AllenceWelfareGetGiftRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceWelfareGetOffExpTimRes, AllenceWelfareGetOffExpTimRes);
        
        // Alliance party and quiz block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyDataNtf, AllencePartyDataNtf);
        // AllencePartyEnterNtf and AllencePartyMemUpdateNtf go to handlers of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyEnterNtf, AllencePartyEnterNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyMemUpdateNtf, AllencePartyMemUpdateNtf);
        // AllencePartyQuizNtf and AllencePartyQuizeUpdateNtf are different codes. The second uses
        // "Quize" in both code and handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyQuizNtf, AllencePartyQuizNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartySyncProgressNtf, AllencePartySyncProgressNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyQuizAnswerRes, AllencePartyQuizAnswerRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyQuizeUpdateNtf, AllencePartyQuizeUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyQuizEndNtf, AllencePartyQuizEndNtf);
        // AllencePartyToastRes is the last party code and keeps its name as the handler.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllencePartyToastRes, AllencePartyToastRes);

        // Alliance guard-home block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceGuardHomeDataRes, AllenceGuardHomeDataRes);
        // AllenceGuardHomeRefreshRes and AllenceGuardHomeStartRes keep their code names as handler
        // names.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceGuardHomeRefreshRes, AllenceGuardHomeRefreshRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceGuardHomeStartRes, AllenceGuardHomeStartRes);
        // AllenceGuardHomeSetTimeNtf is a notice, while the other guard-home codes are responses.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceGuardHomeSetTimeNtf, AllenceGuardHomeSetTimeNtf);

        // Alliance caravan block. Its code names mix "Carava" and "Carav" spellings.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravanDataNtf, AllenceCaravanDataNtf);
        // Each caravan handler follows its own code's spelling exactly, so a handler name cannot
        // be inferred from its neighbours.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravaTargetNtf, AllenceCaravaTargetNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravaAcceptRes, AllenceCaravaAcceptRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravCommitRes, AllenceCaravCommitRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravSeekHelpRes, AllenceCaravSeekHelpRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravHelpRes, AllenceCaravHelpRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravFinishRes, AllenceCaravFinishRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceCaravHelpLookRes, AllenceCaravHelpLookRes);

        // Alliance boss block.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceBossDataRes, AllenceBossDataRes);
        // AllenceSetTargetBossRes goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllenceSetTargetBossRes, AllenceSetTargetBossRes);
        
        // Team instance block. Its first codes are named TeamInstance..., and the generic
        // Instance_ codes follow.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceDataNtf, TeamInstanceDataNtf);
        // TeamInstanceInviteTeamMemberNtf and ...ConfirmRes are a notice and a response for the
        // same invite.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceInviteTeamMemberNtf, TeamInstanceInviteTeamMemberNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceInviteTeamMemberConfirmRes, TeamInstanceInviteTeamMemberConfirmRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceEnterNtf, TeamInstanceEnterNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceEndNtf, TeamInstanceEndNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceDataUpdateNtf, TeamInstanceDataUpdateNtf);
        // TeamInstanceRewardGetNtf and TeamInstanceGetRewardRes are different codes with different
        // word orders, and each has a handler named after it.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceRewardGetNtf, TeamInstanceRewardGetNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstanceGetRewardRes, TeamInstanceGetRewardRes);
        // The generic Instance_ codes in this stretch (step end, day times, enter, info update,
        // boss info) are all routed to TeamInstance_ handlers. Any instance kind that sends these
        // codes reaches the team-instance handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_StepEndNtf, TeamInstance_StepEndNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_BuyDayTimesRes, TeamInstance_BuyDayTimesRes);
        // TeamInstance_StartNtf is the one code in this stretch whose name already says
        // TeamInstance_.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TeamInstance_StartNtf, TeamInstance_StartNtf);
        // Instance_DayTimesNtf and Instance_DayTimesRes are a notice and a response with separate
        // TeamInstance_ handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_DayTimesNtf, TeamInstance_DayTimesNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_DayTimesRes, TeamInstance_DayTimesRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_EnterRes, TeamInstance_EnterRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_InfoUpdateNtf, TeamInstance_InfoUpdateNtf);
        // Instance_BossInfoRes goes to TeamInstance_BossInfoRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_BossInfoRes, TeamInstance_BossInfoRes);
        // Mercenary data arrives as both a notice and a response, with a separate handler for
        // each.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_MercenaryDataNtf, OnCmdTeamInstanceMercenaryDataNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.Instance_MercenaryDataRes, OnCmdTeamInstanceMercenaryDataRes);

        // Set-out and experience pool block. EndSetOut and GetPrizeTime have no suffix, and their
        // handlers share those names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.EndSetOut, EndSetOut);
        // GetSetOutExpRes is handled by GetSetOutExp, without "Res".
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.GetSetOutExpRes, GetSetOutExp);
        // PrizeExpNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PrizeExpNtf, PrizeExpNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.GetPrizeTime, GetPrizeTime);
        // OffPrizeInfoNtf and GainOffPrizeRes go to handlers with an "ExpPool" prefix.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.OffPrizeInfoNtf, ExpPoolOffPrizeInfoNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.GainOffPrizeRes, ExpPool_GainOffPrizeRes);

        // OffTimeEffencyNtf is handled by OfflineHangEffencyNtf.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.OffTimeEffencyNtf, OfflineHangEffencyNtf);
        // SyncMaxOffTimeNtf keeps its code name as the handler name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SyncMaxOffTimeNtf, SyncMaxOffTimeNtf);

        // The guide-progress codes are taken from Charge.ProtoDef, not from a guide enum. The
        // handlers here have no "Res" suffix, so FinishGuideSuccess and FinishAimGuideSuc are
        // found only through these codes.
        EventDispatcher.Instance.AddEventListener((int)Charge.ProtoDef.GetGuideSaveListRes, GetGuideSaveList);
        EventDispatcher.Instance.AddEventListener((int)Charge.ProtoDef.FinishGuideRes, FinishGuideSuccess);
        EventDispatcher.Instance.AddEventListener((int)Charge.ProtoDef.GetLastAimGuideRes, GetLastAimGuide);
        EventDispatcher.Instance.AddEventListener((int)Charge.ProtoDef.FinishAimGuideRes, FinishAimGuideSuc);

        // Guild instance codes come from Inst.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceDataNtf, GuildInstanceDataNtf);
        // GuildInstanceDataUpdateNtf, GuildInstanceEndNtf and GuildInstanceEnterNtf keep their
        // code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceDataUpdateNtf, GuildInstanceDataUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceEndNtf, GuildInstanceEndNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceEnterNtf, GuildInstanceEnterNtf);
        // The target info and score updates for the guild instance arrive under separate codes.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceUpdateTargetInfoNtf, GuildInstanceUpdateTargetInfoNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceUpdateScoreNtf, GuildInstanceUpdateScoreNtf);
        // GuildInstanceRankRes is a response within a block that is otherwise notices.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceRankRes, GuildInstanceRankRes);
        // GuildInstanceRecordNtf and GuildInstanceRecordUpdateNtf pair a full record with updates.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceRecordNtf, GuildInstanceRecordNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceRecordUpdateNtf, GuildInstanceRecordUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceDoorNtf, GuildInstanceDoorNtf);
        // GuildEnterSceneNtf lacks "Instance" in its name but still comes from Inst.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildEnterSceneNtf, GuildEnterSceneNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceJoinNumNtf, GuildInstanceJoinNumNtf);
        // GuildInstanceStatInfoNtf is the last guild instance code.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.GuildInstanceStatInfoNtf, GuildInstanceStatInfoNtf);

        // Progress bar block: the load, complete and terminate notices.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ProgressLoadNtf, ProgressLoadNtf);
        // ProgressCompleteNtf and ProgressTerminateNtf go to handlers of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ProgressCompleteNtf, ProgressCompleteNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ProgressTerminateNtf, ProgressTerminateNtf);
        
        // Arena codes come from Inst.ProtoDef. The enter, end and list results go to the short
        // handlers EnterRes, EndNtf and ListRes.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ArenaInsatnceDataNtf, ArenaInsatnceDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.Arena_EnterRes, EnterRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.Arena_EndNtf, EndNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.Arena_ListRes, ListRes);
        // The arena buy-times, add-times and add-record codes go to OnCmdArenaInstance_ handlers
        // that keep the underscore.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ArenaInstance_BuyTimesRes, OnCmdArenaInstance_BuyTimesRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ArenaInstance_AddTimesNtf, OnCmdArenaInstance_AddTimesNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ArenaInstance_AddRecordNtf, OnCmdArenaInstance_AddRecordNtf);
        
        // The rank and worship handlers are keyed on codes named ...Req, not ...Res. A handler
        // runs only for messages dispatched under the exact code it is registered with.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.RankListReq, RankList);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.WorshipReq, RankWorship);
        // WorshipSucNtf goes to RankWorshipSuc, which adds "Rank" and drops "Ntf".
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.WorshipSucNtf, RankWorshipSuc);

        // Climb tower codes go to OnCmdClimbTowerInstance_ handlers.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_EnterRes, OnCmdClimbTowerInstance_EnterRes);
        // The end and data codes for the climb tower follow the enter code and use the same
        // handler prefix.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_EndNtf, OnCmdClimbTowerInstance_EndNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_DataNtf, OnCmdClimbTowerInstance_DataNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_ModeDataUpdateNtf, OnCmdClimbTowerInstance_ModeDataUpdateNtf);
        // ClimbTower_SweepRes and ClimbTower_GetSweepAwardRes are two separate sweep responses.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_SweepRes, OnCmdClimbTowerInstance_SweepRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_GetSweepAwardRes, OnCmdClimbTowerInstance_GetSweepAwardRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_GetDailyPrizeRes, OnCmdClimbTowerInstance_GetDailyPrizeRes);
        // The sweep data, target and record update notices each go to their own handler.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_SweepDataUpdateNtf, OnCmdClimbTowerInstance_SweepDataUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_TargetUpdateNtf, OnCmdClimbTowerInstance_TargetUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ClimbTower_RecordUpdateNtf, OnCmdClimbTowerInstance_RecordUpdateNtf);

        // Level gift and time-limited gift codes come from Activity.ProtoDef. The time-limited
        // gift data handler starts with a lowercase "on".
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.LevelGift_DataNtf, OnCmdLevelGift_DataNtf);
        // LevelGift_GetRes goes to OnCmdLevelGift_GetRes, which keeps the underscore.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.LevelGift_GetRes, OnCmdLevelGift_GetRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.TimeLimitGift_DataNtf, onCmdTimeLimitGiftDataNtf);
        // TimeLimitGift_BuyRes goes to OnCmdTimeLimitGiftBuyRes, which drops the underscore and
        // uses an uppercase "On".
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.TimeLimitGift_BuyRes, OnCmdTimeLimitGiftBuyRes);

        // Match queue block.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MatchInstance_AwaitInfoNtf, OnCmdMatchInstance_AwaitInfoNtf);
        // The join and leave match responses go to OnCmdMatchInstance_ handlers named after each
        // code.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MatchInstance_JoinMatchRes, OnCmdMatchInstance_JoinMatchRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MatchInstance_LeaveMatchRes, OnCmdMatchInstance_LeaveMatchRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MatchInstance_MatchInfoRes, OnCmdMatchInstance_MatchInfoRes);
        // MatchInstance_MatchResultNtf is the one notice among the match codes besides
        // AwaitInfoNtf.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MatchInstance_MatchResultNtf, OnCmdMatchInstance_MatchResultNtf);

        // PVP instance block.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_EnterNtf, OnCmdPVPInstance_EnterNtf);
        // PVPInstance_EndNtf and the update codes keep their code names, with an OnCmd prefix.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_EndNtf, OnCmdPVPInstance_EndNtf);
		EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_UpdateRoleInfoNtf, OnCmdPVPInstance_UpdateRoleInfoNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_UpdateTargetNtf, OnCmdPVPInstance_UpdateTargetNtf);
        // PVPInstance_GainPrizeRes is the one response among the PVP codes.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_GainPrizeRes, OnCmdPVPInstance_GainPrizeRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_DataNtf, OnCmdPVPInstance_DataNtf);
        // PVPInstance_ResAreaInfoNtf is the last PVP code and goes to
        // OnCmdPVPInstance_ResAreaInfoNtf.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.PVPInstance_ResAreaInfoNtf, OnCmdPVPInstance_ResAreaInfoNtf);

        // Spirit block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SpiritInfoNtf, SpiritInfoNtf);
        // SpiritEquipOnOffRes and SpiritActiveTimeNtf go to handlers of the same name.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SpiritEquipOnOffRes, SpiritEquipOnOffRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.SpiritActiveTimeNtf, SpiritActiveTimeNtf);

        // Pandora block. The code PandoraesponseInviteRes is used as it stands, and its handler
        // shares that name.
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraNormalUseRes, PandoraNormalUseRes);
        // The normal and special codes each come as a use response and a start response, four
        // codes in all.
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraNormalStartRes, PandoraNormalStartRes);
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraSpecialUseRes, PandoraSpecialUseRes);
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraSpecialStartRes, PandoraSpecialStartRes);
        // PandoraInstanceInviteNtf, PandoraInstanceEnterNtf and PandoraGuestEnterNtf each go to a
        // handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraInstanceInviteNtf, PandoraInstanceInviteNtf);
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraInstanceEnterNtf, PandoraInstanceEnterNtf);
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraGuestEnterNtf, PandoraGuestEnterNtf);
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraesponseInviteRes, PandoraesponseInviteRes);
        // PandoraRoleExitNtf is the last Pandora code.
        EventDispatcher.Instance.AddEventListener((int)Pandora.ProtoDef.PandoraRoleExitNtf, PandoraRoleExitNtf);

        // Horse block, using Horse.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseListNtf, HorseListNtf);
        // HorseUpdateNtf and AddHorseNtf keep their code names. AddHorseNtf puts the verb first.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseUpdateNtf, HorseUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.AddHorseNtf, AddHorseNtf);
        // SetCurrHorseRes and HorseMountRes are two separate responses with two handlers.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.SetCurrHorseRes, SetCurrHorseRes);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseLevelExpNtf, HorseLevelExpNtf);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseMountRes, HorseMountRes);
        // HorseRefineRes, HorseAdvanceRes and HorseShowRes each go to a handler named after the
        // code.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseRefineRes, HorseRefineRes);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseAdvanceRes, HorseAdvanceRes);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.HorseShowRes, HorseShowRes);
        // ActivationRes, StoneLvlRes and CollectDayTimesNtf are short general names taken from
        // Horse.ProtoDef. An unqualified ProtoDef with the same member names would be a different
        // enum.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.ActivationRes, ActivationRes);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.StoneLvlRes, StoneLvlRes);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.CollectDayTimesNtf, CollectDayTimesNtf);
        // EquipPosActiveResNtf and EquipStepUpResNtf come from Horse.ProtoDef even though their
        // names do not mention the horse.
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.EquipPosActiveResNtf,EquipPosActiveResNtf);
        EventDispatcher.Instance.AddEventListener((int)Horse.ProtoDef.EquipStepUpResNtf, EquipStepUpResNtf);
        
        //坐骑皮肤
        EventDispatcher.Instance.AddEventListener((int) Horse.ProtoDef.HorseSkinAddNtf, HorseSkinAddNtf);
        // HorseSkinAddNtf and HorseSkinRemoveNtf pair additions with removals.
        // HorseSkinActivateRes and HorseSkinEquipRes are the responses.
        EventDispatcher.Instance.AddEventListener((int) Horse.ProtoDef.HorseSkinRemoveNtf, HorseSkinRemoveNtf);
        EventDispatcher.Instance.AddEventListener((int) Horse.ProtoDef.HorseSkinActivateRes, HorseSkinActivateRes);
        EventDispatcher.Instance.AddEventListener((int) Horse.ProtoDef.HorseSkinEquipRes, HorseSkinEquipRes);
        
        // KD boss block. KDBossEnd and KDBossLastTimeReward go to handlers named KDRoss..., so
        // search by code.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KdBossInfoRes, KdBossInfoRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossWorldAttackInfoRes, KDBossWorldAttackInfoRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossRankInfoRes, KDBossRankInfoRes);
        // KDBossSelfAttackInfoNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossSelfAttackInfoNtf, KDBossSelfAttackInfoNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossGetRoleListRes, KDBossGetRoleListRes);
        // KDBossAttackRes and KDBossAttackEndNtf are a response and a notice with separate
        // handlers.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossAttackRes, KDBossAttackRes);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossAttackEndNtf, KDBossAttackEndNtf);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossEnd, KDRossEnd);
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDBossLastTimeReward, KDRossLastTimeReward);
        // KDAttendTimes has no suffix, and its handler shares the name.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.KDAttendTimes, KDAttendTimes);

        // Setting codes come from Setting.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int) Setting.ProtoDef.SettingDataNtf, SettingDataNtf);
        // The skill, activity, message push and offline-experience saves each come back as a
        // separate response code.
        EventDispatcher.Instance.AddEventListener((int) Setting.ProtoDef.SettingSkillSaveRes, SettingSkillSaveRes);
        EventDispatcher.Instance.AddEventListener((int) Setting.ProtoDef.SettingActivitySaveRes, SettingActivitySaveRes);
        EventDispatcher.Instance.AddEventListener((int) Setting.ProtoDef.SettingMsgPushSaveRes, SettingMsgPushSaveRes);
        EventDispatcher.Instance.AddEventListener((int)Setting.ProtoDef.SettingOffExpSaveRes, SettingOffExpSaveRes);
        
        // Battle instance block.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.Battle_EnterRes, OnCmdBattleInstance_EnterRes);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.Battle_DataNtf, OnCmdBattleInstance_DataNtf);

        // Melee instance block.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MeleeInstanceDataNtf, OnCmdMeleeInstance_DataNtf);
        // The enter, kill, end and reward codes for the melee instance keep the code's underscore
        // in their handlers.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MeleeInstance_EnterNtf, OnCmdMeleeInstance_EnterNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MeleeInstance_KillNtf, OnCmdMeleeInstance_KillNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MeleeInstance_EndNtf, OnCmdMeleeInstance_EndNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.MeleeInstance_RewardGetRes, OnCmdMeleeInstance_RewardGetRes);

        // Next-day reward.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.NextDayReward_DataNtf, OnCmdNextDayReward_DataNtf);

        // RetrieveRes is handled by RetrieveRetrieveRes.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.RetrieveDataNtf, RetrieveDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.RetrieveRes, RetrieveRetrieveRes);

        // ActiveDaily7_ codes go to OnlineReward handlers.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveDaily7_DataNtf, OnlineRewardDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ActiveDaily7_GetRes, OnlineRewardGetRes);

        // Activity7Days_ codes go to SevenAchieve handlers, which are a different set from the
        // SevenReward handlers above.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.Activity7Days_DataNtf, SevenAchieveDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.Activity7Days_GetRes, SevenAchieveGetRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.Activity7Days_UpdateNtf, SevenAchieveUpdateNtf);

        // VIP block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.VipDataNtf, OnCmdVipDataNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.Vip_BuyGiftRes, OnCmdVipBuyGiftRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.VipLevelChangeNtf, OnCmdVipLevelChangeNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.VipExpChangeNtf, OnCmdVipExpChangeNtf);
        // DailyGiftDataNtf sits in the VIP block and goes to OnCmdDailyGiftDataNtf.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.DailyGiftDataNtf, OnCmdDailyGiftDataNtf);

        // Activity block, using Activity.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityIdsNtf, ActivityIdsNtf);
        // RoleActivityIdsNtf is separate from ActivityIdsNtf above, and each has its own handler.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.RoleActivityIdsNtf, RoleActivityIdsNtf);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityCommentRes, ActivityCommentRes);
        // RoleActivityItemDataNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.RoleActivityItemDataNtf, RoleActivityItemDataNtf);

        // The turntable record arrives as both a notice and a response, with a separate handler
        // for each.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.Activity_TurntableRecordNtf, OnActivityTurntableRecordNtf);
	    EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.Activity_TurntableRecordRes, OnActivityTurntableRecordRes);
        // The charge rank response and charge rank reward notice keep their code names.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityGetChargeRankRes, ActivityGetChargeRankRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityGetChargeRankRewardNtf, ActivityGetChargeRankRewardNtf);
        // The monster year codes include three responses and one begin notice, each with its own
        // handler.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearAwardRes, ActivityGetMonsterYearAwardRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearInfoRes, ActivityGetMonsterYearInfoRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityGetMonsterYearAwardInfoRes, ActivityGetMonsterYearAwardInfoRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityMonsterYearBeginNtf, ActivityMonsterYearBeginNtf);
        // ActivityRefluxDataRes goes to OnCmdActivityRefluxDataRes, the one OnCmd handler in this
        // stretch.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityRefluxDataRes, OnCmdActivityRefluxDataRes);
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivityWorldRankMyRankNumRes, ActivityWorldRankMyRankNumRes);
        // ActivityWorldRankMyRankNumRes and ActivitySmpRankListInfosRes keep their code names as
        // handler names.
        EventDispatcher.Instance.AddEventListener((int)Activity.ProtoDef.ActivitySmpRankListInfosRes, ActivitySmpRankListInfosRes);

        // Auction block, using Auction.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionRoleDataNtf, AuctionRoleDataNtf);
	    // MyAuctionRoleDataNtf is separate from AuctionRoleDataNtf above, and each has its own
	    // handler.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.MyAuctionRoleDataNtf, MyAuctionRoleDataNtf);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionUpdateActiveNtf, AuctionUpdateActiveNtf);
	    // AuctionUpdateActiveNtf and AuctionUpdateCompeteNtf are two update notices with two
	    // handlers.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionUpdateCompeteNtf, AuctionUpdateCompeteNtf);
	    // AuctionMyAuctionUpdateNtf and AuctionMyAuctionDelNtf pair updates and deletes for the
	    // role's own auctions.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionMyAuctionUpdateNtf, AuctionMyAuctionUpdateNtf);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionMyAuctionDelNtf, AuctionMyAuctionDelNtf);
	    // WatchAuctionListRes and AuctionTradeLogRes go to handlers of the same name.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.WatchAuctionListRes, WatchAuctionListRes);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionTradeLogRes, AuctionTradeLogRes);
	    // AuctionCompeteRes and AuctionFixedRes are two separate responses, each with its own
	    // handler.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionCompeteRes, AuctionCompeteRes);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionFixedRes, AuctionFixedRes);
	    // AuctionDelNtf, AuctionNewNtf and AuctionEmptyNtf each go to a handler named after the
	    // code.
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionDelNtf, AuctionDelNtf);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionNewNtf, AuctionNewNtf);
	    EventDispatcher.Instance.AddEventListener((int)Auction.ProtoDef.AuctionEmptyNtf, AuctionEmptyNtf);
        // Alliance skill codes use the unqualified ProtoDef, even though they sit between the
        // auction and LuoLan blocks.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceSkillDataNtf, AllienceSkillDataNtf);
	    // AllienceSkillUpdateNtf and AllienceSkillLevelUpRes follow the AllienceSkillDataNtf
	    // registration.
	    EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceSkillUpdateNtf, AllienceSkillUpdateNtf);
	    EventDispatcher.Instance.AddEventListener((int)ProtoDef.AllienceSkillLevelUpRes, AllienceSkillLevelUpRes);
        // LuoLan instance codes come from Inst.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceEnterNtf, LuoLanInstanceEnterNtf);
	    // The LuoLan end, score, experience and kill count notices each have a handler named after
	    // the code.
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceEndNtf, LuoLanInstanceEndNtf);
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceScoreNtf, LuoLanInstanceScoreNtf);
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceExpNtf, LuoLanInstanceExpNtf);
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceKillCountNtf, LuoLanInstanceKillCountNtf);
	    // LuoLanInstanceStatueBelongNtf and LuoLanInstanceCrownTimeNtf go to handlers of the same
	    // name.
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceStatueBelongNtf, LuoLanInstanceStatueBelongNtf);
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceCrownTimeNtf, LuoLanInstanceCrownTimeNtf);
	    // LuoLanInstanceRankRes, LuoLanInstanceMarkRes and LuoLanInstanceMiniInfoRes are the
	    // responses in this block.
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceRankRes, LuoLanInstanceRankRes);
	    EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceMarkRes, LuoLanInstanceMarkRes);
		EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.LuoLanInstanceMiniInfoRes, LuoLanInstanceMiniInfoRes);
        // EnemyDataRes goes to OnEnemyDataRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.EnemyDataRes, OnEnemyDataRes);

	    // Manor messages mix four code sources: Family.ProtoDef for the core flow, Net.ProtoDef
	    // for the war note, the unqualified ProtoDef for open times and Inst.ProtoDef for details.
	    // Each one must keep its own enum qualifier.
	    EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorDataNtf, AllenceManorDataNtf);
	    
        // The Family.ProtoDef codes are spelled "AllienceManor...", while their handlers are
        // spelled "AllenceManor...".
        EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorDeclearWarRes, AllenceManorDeclearWarRes);
	    EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorEnterNtf, AllenceManorEnterNtf);
	    EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorEndNtf, AllenceManorEndNtf);
	    EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorBattleInfoRes, AllenceManorBattleInfoRes);
	    // AllienceManorKillCount has no suffix, and its handler keeps the same ending.
	    EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorKillCount, AllenceManorKillCount);
        // AllienceManorBattleRealTimeRes and AllienceManorBattleInfoRes above are two battle
        // responses with two handlers.
        EventDispatcher.Instance.AddEventListener((int)Family.ProtoDef.AllienceManorBattleRealTimeRes, AllenceManorBattleRealTimeRes);
        // ManorDeclareWarNoteNtf is qualified with Net.ProtoDef, unlike the Family codes above it.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.ManorDeclareWarNoteNtf, AllenceManorDeclareWarNoteNtf);
        // ManorOpenTimeInfoRes uses the unqualified ProtoDef and goes to
        // AllenceManorOpenTimeInfoRes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.ManorOpenTimeInfoRes, AllenceManorOpenTimeInfoRes);
        // ManorDetailInfoRes comes from Inst.ProtoDef and goes to AllenceManorDetailInfoRes.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ManorDetailInfoRes, AllenceManorDetailInfoRes);

        // Chaos server messages come from Inst.ProtoDef: the address notice and the return notice.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ChaosClientAddrNtf, ChaosClientAddrNtf);
        // ChaosClientReturnGSNtf goes to a handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Inst.ProtoDef.ChaosClientReturnGSNtf, ChaosClientReturnGSNtf);

        // Holy vessel codes add an underscore that the handlers drop.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.HolyVessel_DataNtf, HolyVesselDataNtf);
        // HolyVessel_DataNtf and HolyVessel_DataRes are a notice and a response with separate
        // handlers.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.HolyVessel_DataRes, HolyVesselDataRes);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.HolyVessel_SwallowRes, HolyVesselSwallowRes);

        // Achievement block. The code name AchieventProcessNtf is used as it stands, and the
        // handler shares it.
        EventDispatcher.Instance.AddEventListener((int)Achievement.ProtoDef.AchievementDataInfoNtf, AchievementDataInfoNtf);
        // AchievementDataInfoNtf and AchieventProcessNtf come from Achievement.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)Achievement.ProtoDef.AchieventProcessNtf, AchieventProcessNtf);

        // Monster pokedex block. CollectionCardLevelUpRes is also taken from
        // MonsterPokedex.ProtoDef.
        EventDispatcher.Instance.AddEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexDataInfoNtf, MonsterPokedexDataInfoNtf);
        // MonsterPokedexLevelUpRes, MonsterPokedexSoulExchangeRes and MonsterPokedexKillNumNtf
        // each go to a handler named after the code.
        EventDispatcher.Instance.AddEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexLevelUpRes, MonsterPokedexLevelUpRes);
        EventDispatcher.Instance.AddEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexSoulExchangeRes, MonsterPokedexSoulExchangeRes);
        EventDispatcher.Instance.AddEventListener((int)MonsterPokedex.ProtoDef.MonsterPokedexKillNumNtf, MonsterPokedexKillNumNtf);
        EventDispatcher.Instance.AddEventListener((int)MonsterPokedex.ProtoDef.CollectionCardLevelUpRes, CollectionCardLevelUpRes);
        
        // Red packet block.
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketDataRes, RedPacketDataRes);
        // RedPacketListAddNtf and RedPacketListDelNtf pair list additions with removals.
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketListAddNtf, RedPacketListAddNtf);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketListDelNtf, RedPacketListDelNtf);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketRecordAddNtf, RedPacketRecordAddNtf);
        // RedPacketStateUpdateNtf and RedPacketUpdateNtf further down are two separate update
        // codes, each with its own handler.
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketStateUpdateNtf, RedPacketStateUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketCountNtf, RedPacketCountNtf);
        // RedPacketGiveOutRes and RedPacketGiveOutNtf are a response and a notice with separate
        // handlers.
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketGiveOutRes, RedPacketGiveOutRes);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketGiveOutNtf, RedPacketGiveOutNtf);
        // RedPacketLookUpRes and RedPacketOpenRes keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketLookUpRes, RedPacketLookUpRes);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketOpenRes, RedPacketOpenRes);
        EventDispatcher.Instance.AddEventListener((int)RedPacket.ProtoDef.RedPacketUpdateNtf, RedPacketUpdateNtf);
        // Passive skill block. Its level-up result goes to a handler with a "Msg" suffix.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PassiveSkillListNtf, PassiveSkillListNtf);
        // PassiveSkillUpdateNtf and PassiveSkillAddNtf keep their code names as handler names.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PassiveSkillUpdateNtf, PassiveSkillUpdateNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PassiveSkillAddNtf, PassiveSkillAddNtf);
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.PassiveSkillLevelUpRes, PassiveSkillLevelUpResMsg);

        // TurnTableInfoRes, TempBagListRes and GodEquipStatusCallBack each come from a different
        // code source.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.TurnTableInfoRes, TurnTableInfoRes);
        // TempBagListRes uses Net.ProtoDef and is a different code from the ItemTempBag... codes
        // in the item block.
        EventDispatcher.Instance.AddEventListener((int)Net.ProtoDef.TempBagListRes, TempBagListRes);
        // GodEquipStatusCallBack comes from GodEquip.ProtoDef, and its handler shares the name.
        EventDispatcher.Instance.AddEventListener((int)GodEquip.ProtoDef.GodEquipStatusCallBack, GodEquipStatusCallBack);
        // Magic book block. The handler names MagicBooChapterBagUpdateNtf and
        // MagicBookChapterSaevAttrBagRes are spelled as they stand, and differ from their codes.
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookInfoNtf, MagicBookInfoNtf);
        // The level-up, inlay and unload codes for the magic book each have a handler of the same
        // name.
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookLevelUpRes, MagicBookLevelUpRes);
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookInlayChapterRes, MagicBookInlayChapterRes);
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookUnloadChapterRes, MagicBookUnloadChapterRes);
        // MagicBookChapterLevelUpRes and MagicBookChapterDecomposeRes go to handlers of the same
        // name.
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterLevelUpRes, MagicBookChapterLevelUpRes);
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterDecomposeRes, MagicBookChapterDecomposeRes);
            // MagicBookChapterBagNtf sends the chapter bag, and MagicBookChapterBagUpdataNtf sends
            // updates under a separate code.
            EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterBagNtf, MagicBookChapterBagNtf);
            EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterBagUpdataNtf, MagicBooChapterBagUpdateNtf);
            // MagicBookSortChapterBagRes and MagicBookChapterEnhanceBagRes keep their code names
            // as handler names.
            EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookSortChapterBagRes, MagicBookSortChapterBagRes);
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterEnhanceBagRes, MagicBookChapterEnhanceBagRes);
        EventDispatcher.Instance.AddEventListener((int)MagicBook.ProtoDef.MagicBookChapterSaveAttrBagRes, MagicBookChapterSaevAttrBagRes);
        // ELO match block.
        EventDispatcher.Instance.AddEventListener((int)ELOMatch.ProtoDef.EloMatchInfoRes, EloMatchInfoRes);
        // EloMatchGetTodayRewardRes and EloMatchGetSeasonRewardRes are two reward responses with
        // two handlers.
        EventDispatcher.Instance.AddEventListener((int)ELOMatch.ProtoDef.EloMatchGetTodayRewardRes, EloMatchGetTodayRewardRes);
        EventDispatcher.Instance.AddEventListener((int)ELOMatch.ProtoDef.EloMatchGetSeasonRewardRes, EloMatchGetSeasonRewardRes);
        
        // LuoLanCityWarInfoRes uses the unqualified ProtoDef, not Inst.ProtoDef like the LuoLan
        // instance codes.
        EventDispatcher.Instance.AddEventListener((int)ProtoDef.LuoLanCityWarInfoRes, LuoLanCityWarInfoRes);

        // Rune block. The handlers switch between On... and OnCmd... prefixes.
        EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneDataNtf, OnRuneDataNtf);
        // RuneActivateRes, RuneEquipRes and RuneUnEquipRes use OnCmd handlers. RuneEnhanceRes uses
        // On.
        EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneActivateRes, OnCmdRuneActivateRes);
	    EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneEnhanceRes, OnRuneEnhanceRes);
	    EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneEquipRes, OnCmdRuneEquipRes);
	    EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneUnEquipRes, OnCmdRuneUnEquipRes);
        // RuneStepUpRes goes to a handler with no prefix at all.
        EventDispatcher.Instance.AddEventListener((int)Rune.ProtoDef.RuneStepUpRes, RuneStepUpRes);
        // Talent block.
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentInfoNtf, TalentInfoNtf);
        // TalentOpenPageRes and TalentChangePageRes are separate page responses with separate
        // handlers.
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentOpenPageRes, TalentOpenPageRes);
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentChangePageRes, TalentChangePageRes);
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentOperateRes, TalentOperateRes);
        // TalentResetTalentPointRes and TalentTalentPointNtf are a response and a notice about
        // talent points.
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentResetTalentPointRes, TalentResetTalentPointRes);
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentTalentPointNtf, TalentTalentPointNtf);
        // TalentRoleExpUpdateNtf keeps its code name as the handler name.
        EventDispatcher.Instance.AddEventListener((int)Talent.ProtoDef.TalentRoleExpUpdateNtf, TalentRoleExpUpdateNtf);

        // Dragon fight codes mix "_Res" and "_Ntf" suffixes. The handlers drop the underscores.
        EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightInsGetRank_Res, DragonFightInsGetRankRes);
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightIns_EnterIns_Res, DragonFightInsEnterInsRes);
	    // FightIns_Result_Ntf is handled by DragonFightInsInsResultNtf, which repeats "Ins".
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightIns_Result_Ntf, DragonFightInsInsResultNtf);
	    // FightInsGetMyRank_Res and FightInsGetRank_Res are two rank responses with two handlers.
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightInsGetMyRank_Res, DragonFightInsGetMyRankRes);
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightInsConKill_Ntf, DragonFightInsConKillNtf);
	    // FightInsSetRendezvous_Res and FightIns_Rendezvous_Ntf are a response and a notice, each
	    // with its own handler.
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightInsSetRendezvous_Res, DragonFightInsSetRendezvousRes);
	    EventDispatcher.Instance.AddEventListener((int)DragonFight.ProtoDef.FightIns_Rendezvous_Ntf, DragonFightInsRendezvousNtf);

        // Transformers block.
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersDataInfoNtf, TransformersDataInfoNtf);
        // The enchance, ring star and ring change codes for transformers keep their code names as
        // handler names.
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersEnchanceRes, TransformersEnchanceRes);
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersRingStarRes, TransformersRingStarRes);
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersRingChangeRes, TransformersRingChangeRes);
        // The skin change, ring activation, skill level-up and skin activation codes each go to a
        // handler of the same name.
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersSkinChangeRes, TransformersSkinChangeRes);
        EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersRingActivationRes, TransformersRingActivationRes);
	    EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersSkillLevelUpRes, TransformersSkillLevelUpRes);
	    EventDispatcher.Instance.AddEventListener((int)Transformers.ProtoDef.TransformersSkinActivationRes, TransformersSkinActivationRes);
        
        // Fashion block. Most codes carry a "Cmd" prefix, and FashionListNtf and FashionUpdateNtf
        // go to handlers with a doubled "Fashion".
        EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.FashionListNtf,FashionFashionListNtf);
	    // CmdFashionAppearanceChangeRes and CmdFashionRoleAppearanceNtf are separate appearance
	    // codes, each with its own handler.
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionAppearanceChangeRes,CmdFashionAppearanceChangeRes);
        // CmdFashionCharmLvlUpRes and CmdFashionCharmValueNtf are a response and a notice about
        // charm.
        EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionCharmLvlUpRes, CmdFashionCharmLvlUpRes);
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionEquipRes, CmdFashionEquipRes);
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionCharmValueNtf, CmdFashionCharmValueNtf);
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.FashionUpdateNtf, CmdFashionFashionUpdateNtf);
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionRoleAppearanceNtf,CmdFashionRoleAppearanceNtf);
	    // CmdFashionActiveRes keeps its code name as the handler name.
	    EventDispatcher.Instance.AddEventListener((int)Fashion.ProtoDef.CmdFashionActiveRes,CmdFashionActiveRes);
        // The treasure box begin notice comes from ActivityTreasureBox.ProtoDef and is the last
        // registration in this method.
        EventDispatcher.Instance.AddEventListener((int)ActivityTreasureBox.ProtoDef.Activity_TreasureBoxBeginNtf, CmdActivityTreasureBoxBeginNtf);

    }
}
