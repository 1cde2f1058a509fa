/*
 * Gives each CmdAttr message kind a fixed integer code from 501 to 584, so both ends of a
 * connection can name a message by a shared number. Each member carries a protobuf-net ProtoEnum
 * attribute that repeats its name and value, and the enum carries a ProtoContract attribute with
 * an explicit name. Because the names are explicit, the contract names stay the same even if the
 * C# identifiers are renamed. Values rise in declaration order, and 533 and 566 are not assigned
 * to any member. No member has value 0, so default(CmdAttr) holds a number that matches no code.
 */
namespace Proto {

  /// <summary>
  /// Without an explicit underlying type the enum is int, so every code here fits easily. The
  /// contract name stays CmdAttr even if the C# type name is edited.
  /// </summary>
  [global::ProtoBuf.ProtoContract(Name = @"CmdAttr")]
  public enum CmdAttr {
    /// <summary>
    /// Each attribute's Value equals the constant it decorates, for example 501 here. When
    /// renumbering, change both together, or the number declared to protobuf-net and the number
    /// compiled into code will differ.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BaseAttrNtf", Value = 501)]
    CmdAttr_BaseAttrNtf = 501,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_PkAttrNtf", Value = 502)]
    CmdAttr_PkAttrNtf = 502,
    /// <summary>
    /// AllocPointReq (503) and AllocPointRes (504) are on consecutive numbers. The same holds for
    /// every ...Req here that has a matching ...Res, such as 511/512, 513/514, 524/525, 531/532,
    /// 553/554, 570/571, 573/574 and 579 to 584.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_AllocPointReq", Value = 503)]
    CmdAttr_AllocPointReq = 503,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_AllocPointRes", Value = 504)]
    CmdAttr_AllocPointRes = 504,
    /// <summary>
    /// RoleHpNtf (505) and MonsterHpNtf (506) are separate codes from RoleHpChangedNtf (529) and
    /// MonsterHpChangedNtf (528). In that later pair the Monster code comes first, so the two pairs
    /// do not line up by offset.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleHpNtf", Value = 505)]
    CmdAttr_RoleHpNtf = 505,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterHpNtf", Value = 506)]
    CmdAttr_MonsterHpNtf = 506,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleLevelNtf", Value = 507)]
    CmdAttr_RoleLevelNtf = 507,
    /// <summary>
    /// ChangeOccupationReq (508) is followed by ChangeOccupationNtf (509), not a ...Res member.
    /// PromoteHonor (536/537), TitleChange (541/542) and HeadIconChange (564/565) use the same
    /// Req-then-Ntf numbering.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ChangeOccupationReq", Value = 508)]
    CmdAttr_ChangeOccupationReq = 508,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ChangeOccupationNtf", Value = 509)]
    CmdAttr_ChangeOccupationNtf = 509,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleMpNtf", Value = 510)]
    CmdAttr_RoleMpNtf = 510,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ResetPointReq", Value = 511)]
    CmdAttr_ResetPointReq = 511,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ResetPointRes", Value = 512)]
    CmdAttr_ResetPointRes = 512,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_AutoAssignPointsReq", Value = 513)]
    CmdAttr_AutoAssignPointsReq = 513,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_AutoAssignPointsRes", Value = 514)]
    CmdAttr_AutoAssignPointsRes = 514,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MoveSpeedNtf", Value = 515)]
    CmdAttr_MoveSpeedNtf = 515,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_CoinNtf", Value = 516)]
    CmdAttr_CoinNtf = 516,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_LevelExpNtf", Value = 517)]
    CmdAttr_LevelExpNtf = 517,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_FlagNtf", Value = 518)]
    CmdAttr_FlagNtf = 518,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_PointNtf", Value = 519)]
    CmdAttr_PointNtf = 519,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_CampNtf", Value = 520)]
    CmdAttr_CampNtf = 520,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterGoldNtf", Value = 521)]
    CmdAttr_MonsterGoldNtf = 521,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MagCrystalNtf", Value = 522)]
    CmdAttr_MagCrystalNtf = 522,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_StarNtf", Value = 523)]
    CmdAttr_StarNtf = 523,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_QuickExchangeReq", Value = 524)]
    CmdAttr_QuickExchangeReq = 524,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_QuickExchangeRes", Value = 525)]
    CmdAttr_QuickExchangeRes = 525,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleGuildNtf", Value = 526)]
    CmdAttr_RoleGuildNtf = 526,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleGuildLeaveTimeNtf", Value = 527)]
    CmdAttr_RoleGuildLeaveTimeNtf = 527,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterHpChangedNtf", Value = 528)]
    CmdAttr_MonsterHpChangedNtf = 528,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleHpChangedNtf", Value = 529)]
    CmdAttr_RoleHpChangedNtf = 529,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_PowerNtf", Value = 530)]
    CmdAttr_PowerNtf = 530,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_OccupationUpgradeReq", Value = 531)]
    CmdAttr_OccupationUpgradeReq = 531,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_OccupationUpgradeRes", Value = 532)]
    CmdAttr_OccupationUpgradeRes = 532,
    /// <summary>
    /// No member uses 533: OccupationUpgradeRes is 532 and MonsterDisableSelectNtf is 534. An int
    /// of 533 can still be cast to CmdAttr at runtime, but Enum.IsDefined returns false for it and
    /// ToString yields "533".
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterDisableSelectNtf", Value = 534)]
    CmdAttr_MonsterDisableSelectNtf = 534,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleCampNtf", Value = 535)]
    CmdAttr_RoleCampNtf = 535,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_PromoteHonorReq", Value = 536)]
    CmdAttr_PromoteHonorReq = 536,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_PromoteHonorNtf", Value = 537)]
    CmdAttr_PromoteHonorNtf = 537,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleGuildJobNtf", Value = 538)]
    CmdAttr_RoleGuildJobNtf = 538,
    /// <summary>
    /// OccupationUpgradeNtf (539) is numbered away from OccupationUpgradeReq/Res (531/532). Members
    /// follow their numbers, not their feature, so related codes can be far apart in the list.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_OccupationUpgradeNtf", Value = 539)]
    CmdAttr_OccupationUpgradeNtf = 539,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TittleDataNtf", Value = 540)]
    CmdAttr_TittleDataNtf = 540,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TitleChangeReq", Value = 541)]
    CmdAttr_TitleChangeReq = 541,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TitleChangeNtf", Value = 542)]
    CmdAttr_TitleChangeNtf = 542,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TitleAddTitleNtf", Value = 543)]
    CmdAttr_TitleAddTitleNtf = 543,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ExchangeDataNtf", Value = 544)]
    CmdAttr_ExchangeDataNtf = 544,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TitleRemoveTitleNtf", Value = 545)]
    CmdAttr_TitleRemoveTitleNtf = 545,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ServerLevelNtf", Value = 546)]
    CmdAttr_ServerLevelNtf = 546,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BossBelongFlagUpdateNtf", Value = 547)]
    CmdAttr_BossBelongFlagUpdateNtf = 547,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HonorExpNtf", Value = 548)]
    CmdAttr_HonorExpNtf = 548,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ScoreNtf", Value = 549)]
    CmdAttr_ScoreNtf = 549,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HorseCoinNtf", Value = 550)]
    CmdAttr_HorseCoinNtf = 550,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterBelongGuildChangedNtf", Value = 551)]
    CmdAttr_MonsterBelongGuildChangedNtf = 551,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ShieldDataNtf", Value = 552)]
    CmdAttr_ShieldDataNtf = 552,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ShieldLevelUpReq", Value = 553)]
    CmdAttr_ShieldLevelUpReq = 553,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ShieldLevelUpRes", Value = 554)]
    CmdAttr_ShieldLevelUpRes = 554,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_SoulNtf", Value = 555)]
    CmdAttr_SoulNtf = 555,
    /// <summary>
    /// The four shield members take 556 to 559 in the order RoleShieldNtf, MonsterShieldNtf,
    /// RoleShieldChangedNtf, MonsterShieldChangedNtf. Code that maps one of these to another by
    /// arithmetic depends on that order.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleShieldNtf", Value = 556)]
    CmdAttr_RoleShieldNtf = 556,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterShieldNtf", Value = 557)]
    CmdAttr_MonsterShieldNtf = 557,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleShieldChangedNtf", Value = 558)]
    CmdAttr_RoleShieldChangedNtf = 558,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterShieldChangedNtf", Value = 559)]
    CmdAttr_MonsterShieldChangedNtf = 559,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_MonsterCampNtf", Value = 560)]
    CmdAttr_MonsterCampNtf = 560,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HeadIconDataNtf", Value = 561)]
    CmdAttr_HeadIconDataNtf = 561,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HeadIconUnlockReq", Value = 562)]
    CmdAttr_HeadIconUnlockReq = 562,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HeadIconAddNtf", Value = 563)]
    CmdAttr_HeadIconAddNtf = 563,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HeadIconChangeReq", Value = 564)]
    CmdAttr_HeadIconChangeReq = 564,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_HeadIconChangeNtf", Value = 565)]
    CmdAttr_HeadIconChangeNtf = 565,
    /// <summary>
    /// No member uses 566, which sits between HeadIconChangeNtf (565) and ElementNtf (567). It is
    /// the second unassigned number inside the 501–584 span.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ElementNtf", Value = 567)]
    CmdAttr_ElementNtf = 567,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_ExpBallNtf", Value = 568)]
    CmdAttr_ExpBallNtf = 568,
    /// <summary>
    /// LevelSealGetExpReq (569) has no matching ...Res member in this enum. LevelSealExpInfoReq
    /// (570) does pair with LevelSealExpInfoRes (571).
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_LevelSealGetExpReq", Value = 569)]
    CmdAttr_LevelSealGetExpReq = 569,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_LevelSealExpInfoReq", Value = 570)]
    CmdAttr_LevelSealExpInfoReq = 570,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_LevelSealExpInfoRes", Value = 571)]
    CmdAttr_LevelSealExpInfoRes = 571,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_LevelSealDataNtf", Value = 572)]
    CmdAttr_LevelSealDataNtf = 572,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BindPhoneAwardTakeReq", Value = 573)]
    CmdAttr_BindPhoneAwardTakeReq = 573,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BindPhoneAwardTakeRes", Value = 574)]
    CmdAttr_BindPhoneAwardTakeRes = 574,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TransformReq", Value = 575)]
    CmdAttr_TransformReq = 575,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_TransformStateNtf", Value = 576)]
    CmdAttr_TransformStateNtf = 576,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_RoleRageNtf", Value = 577)]
    CmdAttr_RoleRageNtf = 577,
    /// <summary>
    /// The BattleConfigure codes run from 578 to 584: one Ntf, followed by three Req/Res pairs on
    /// consecutive numbers.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureNtf", Value = 578)]
    CmdAttr_BattleConfigureNtf = 578,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureChangeNameReq", Value = 579)]
    CmdAttr_BattleConfigureChangeNameReq = 579,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureChangeNameRes", Value = 580)]
    CmdAttr_BattleConfigureChangeNameRes = 580,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureReplaceReq", Value = 581)]
    CmdAttr_BattleConfigureReplaceReq = 581,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureReplaceRes", Value = 582)]
    CmdAttr_BattleConfigureReplaceRes = 582,
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureBuyReq", Value = 583)]
    CmdAttr_BattleConfigureBuyReq = 583,
    /// <summary>
    /// 584 is the highest code here. A new member needs a value no other member uses, such as 585.
    /// If two members share a value, C# accepts it, but name lookup for that value can return
    /// either one.
    /// </summary>
    [global::ProtoBuf.ProtoEnum(Name = @"CmdAttr_BattleConfigureBuyRes", Value = 584)]
    CmdAttr_BattleConfigureBuyRes = 584,
  }

}
