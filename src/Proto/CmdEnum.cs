/*
 * Defines the numeric message codes for thirteen feature groups as enums that protobuf-net can
 * serialize. Each enum's ProtoContract name equals its C# name. Each member repeats its own name
 * and number in a ProtoEnum attribute, so the attribute and the C# initializer must be edited
 * together. Every group owns its own hundred-block of codes: integer division by 100 gives the
 * block, for example 4814 / 100 = 48 for CmdPandora. No value appears in two groups, so a raw
 * integer maps to exactly one member. There are no methods or state here, only constants.
 */
namespace Proto
{ 
  /// <summary>
  /// Uses block 45 with ten codes, 4501 through 4510, and no gaps. No member is zero, so
  /// default(CmdPVPInstance) is the unnamed value 0, and Enum.IsDefined returns false for it.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdPVPInstance")]
  public enum CmdPVPInstance
  {
    /// <summary>
    /// protobuf-net serializes the attribute's Value, while C# comparisons use the initializer.
    /// Both read 4501 here, and changing only one would make the number on the wire differ from the
    /// constant the code matches against.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_EnterNtf", Value=4501)]
    CmdPVPInstance_EnterNtf = 4501,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_EndNtf", Value=4502)]
    CmdPVPInstance_EndNtf = 4502,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_UpdateRoleInfoNtf", Value=4503)]
    CmdPVPInstance_UpdateRoleInfoNtf = 4503,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_UpdateTargetNtf", Value=4504)]
    CmdPVPInstance_UpdateTargetNtf = 4504,
    /// <summary>
    /// GainPrizeReq and GainPrizeRes sit on adjacent codes, 4505 and 4506. The same adjacency holds
    /// for BossInfoReq and BossInfoRes at 4508 and 4509.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_GainPrizeReq", Value=4505)]
    CmdPVPInstance_GainPrizeReq = 4505,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_GainPrizeRes", Value=4506)]
    CmdPVPInstance_GainPrizeRes = 4506,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_DataNtf", Value=4507)]
    CmdPVPInstance_DataNtf = 4507,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_BossInfoReq", Value=4508)]
    CmdPVPInstance_BossInfoReq = 4508,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_BossInfoRes", Value=4509)]
    CmdPVPInstance_BossInfoRes = 4509,
    /// <summary>
    /// This is the last member, so it has no trailing comma. A new member needs a comma added here,
    /// and the next free code inside block 45 is 4511.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPVPInstance_ResAreaInfoNtf", Value=4510)]
    CmdPVPInstance_ResAreaInfoNtf = 4510
  }

  /// <summary>
  /// Uses block 48 with three runs: 4801–4804, 4810–4814 and 4820–4829. The codes 4805–4809 and
  /// 4815–4819 have no member, so casting them to this enum gives unnamed values.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdPandora")]
  public enum CmdPandora
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_NormalUseReq", Value=4801)]
    CmdPandora_NormalUseReq = 4801,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_NormalUseRes", Value=4802)]
    CmdPandora_NormalUseRes = 4802,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_NormalStartReq", Value=4803)]
    CmdPandora_NormalStartReq = 4803,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_NormalStartRes", Value=4804)]
    CmdPandora_NormalStartRes = 4804,
    /// <summary>
    /// The Special run mirrors the Normal run shifted by nine. NormalUseReq is 4801 and
    /// SpecialUseReq is 4810; NormalStartRes is 4804 and SpecialStartRes is 4813.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_SpecialUseReq", Value=4810)]
    CmdPandora_SpecialUseReq = 4810,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_SpecialUseRes", Value=4811)]
    CmdPandora_SpecialUseRes = 4811,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_SpecialStartReq", Value=4812)]
    CmdPandora_SpecialStartReq = 4812,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_SpecialStartRes", Value=4813)]
    CmdPandora_SpecialStartRes = 4813,
    /// <summary>
    /// TakeAwardReq, at 4814, has no matching Res member in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_TakeAwardReq", Value=4814)]
    CmdPandora_TakeAwardReq = 4814,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_InstanceInviteReq", Value=4820)]
    CmdPandora_InstanceInviteReq = 4820,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_InstanceInviteNtf", Value=4821)]
    CmdPandora_InstanceInviteNtf = 4821,
    /// <summary>
    /// ResponseInviteReq is 4822 but ResponseInviteRes is 4827, so a Res code cannot be found by
    /// adding one to its Req code.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_ResponseInviteReq", Value=4822)]
    CmdPandora_ResponseInviteReq = 4822,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_TriggerNpcReq", Value=4823)]
    CmdPandora_TriggerNpcReq = 4823,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_InstanceEnterNtf", Value=4824)]
    CmdPandora_InstanceEnterNtf = 4824,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_GuestEnterNtf", Value=4825)]
    CmdPandora_GuestEnterNtf = 4825,
    /// <summary>
    /// InstantStartInstance is the only member of this enum without a Req, Res or Ntf suffix.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_InstantStartInstance", Value=4826)]
    CmdPandora_InstantStartInstance = 4826,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_ResponseInviteRes", Value=4827)]
    CmdPandora_ResponseInviteRes = 4827,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_LastTimeRewardNtf", Value=4828)]
    CmdPandora_LastTimeRewardNtf = 4828,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPandora_RoleExitNtf", Value=4829)]
    CmdPandora_RoleExitNtf = 4829
  }

  /// <summary>
  /// Uses block 78 with contiguous codes 7801–7805. It sits directly above CmdRedPacket's block 77
  /// (7701–7718), and the two ranges do not overlap.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdPassiveSkill")]
  public enum CmdPassiveSkill
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPassiveSkill_ListNtf", Value=7801)]
    CmdPassiveSkill_ListNtf = 7801,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPassiveSkill_UpdateNtf", Value=7802)]
    CmdPassiveSkill_UpdateNtf = 7802,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPassiveSkill_AddNtf", Value=7803)]
    CmdPassiveSkill_AddNtf = 7803,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPassiveSkill_LevelUpReq", Value=7804)]
    CmdPassiveSkill_LevelUpReq = 7804,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPassiveSkill_LevelUpRes", Value=7805)]
    CmdPassiveSkill_LevelUpRes = 7805
  }

  /// <summary>
  /// Uses block 22. Codes 2201–2237 are contiguous, 2238 and 2239 are unused, and the run resumes
  /// at 2240 and 2241.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdPet")]
  public enum CmdPet
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_DataNtf", Value=2201)]
    CmdPet_DataNtf = 2201,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SetCurrentPetReq", Value=2202)]
    CmdPet_SetCurrentPetReq = 2202,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_CurrentPetNtf", Value=2203)]
    CmdPet_CurrentPetNtf = 2203,
    /// <summary>
    /// RefinePetReq is 2204, but RefinePetRes is 2224, twenty codes later and placed after
    /// LookupRes 2223. The pairs in this enum are therefore not always adjacent.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RefinePetReq", Value=2204)]
    CmdPet_RefinePetReq = 2204,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_PetUpdateNtf", Value=2205)]
    CmdPet_PetUpdateNtf = 2205,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_UnLockSkillGridReq", Value=2206)]
    CmdPet_UnLockSkillGridReq = 2206,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SkillGridUpdateNtf", Value=2207)]
    CmdPet_SkillGridUpdateNtf = 2207,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_AddPetNtf", Value=2208)]
    CmdPet_AddPetNtf = 2208,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ChangeNameReq", Value=2209)]
    CmdPet_ChangeNameReq = 2209,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ChangeNameRes", Value=2210)]
    CmdPet_ChangeNameRes = 2210,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RemovePetReq", Value=2211)]
    CmdPet_RemovePetReq = 2211,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RemovePetRes", Value=2212)]
    CmdPet_RemovePetRes = 2212,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_UpdateLevelNtf", Value=2213)]
    CmdPet_UpdateLevelNtf = 2213,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_LearnNewSkillReq", Value=2214)]
    CmdPet_LearnNewSkillReq = 2214,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_LearnNewSkillRes", Value=2215)]
    CmdPet_LearnNewSkillRes = 2215,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SavePotentialReq", Value=2216)]
    CmdPet_SavePotentialReq = 2216,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SavePotentialRes", Value=2217)]
    CmdPet_SavePotentialRes = 2217,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RestorePotentialReq", Value=2218)]
    CmdPet_RestorePotentialReq = 2218,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RestorePotentialRes", Value=2219)]
    CmdPet_RestorePotentialRes = 2219,
    /// <summary>
    /// FightReq, at 2220, is followed by FightNtf at 2221 rather than by a Res member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_FightReq", Value=2220)]
    CmdPet_FightReq = 2220,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_FightNtf", Value=2221)]
    CmdPet_FightNtf = 2221,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_LookupReq", Value=2222)]
    CmdPet_LookupReq = 2222,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_LookupRes", Value=2223)]
    CmdPet_LookupRes = 2223,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_RefinePetRes", Value=2224)]
    CmdPet_RefinePetRes = 2224,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ApplyRefineReq", Value=2225)]
    CmdPet_ApplyRefineReq = 2225,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ApplyRefineRes", Value=2226)]
    CmdPet_ApplyRefineRes = 2226,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_UseExpItemReq", Value=2227)]
    CmdPet_UseExpItemReq = 2227,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_UseExpItemRes", Value=2228)]
    CmdPet_UseExpItemRes = 2228,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SetGroupReq", Value=2229)]
    CmdPet_SetGroupReq = 2229,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SetGroupRes", Value=2230)]
    CmdPet_SetGroupRes = 2230,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ChangeGroupReq", Value=2231)]
    CmdPet_ChangeGroupReq = 2231,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ChangeGroupRes", Value=2232)]
    CmdPet_ChangeGroupRes = 2232,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_StepUpReq", Value=2233)]
    CmdPet_StepUpReq = 2233,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_StepUpRes", Value=2234)]
    CmdPet_StepUpRes = 2234,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_ActiveReq", Value=2235)]
    CmdPet_ActiveReq = 2235,
    /// <summary>
    /// SetGroupNewReq and SetGroupNewRes (2236, 2237) have codes separate from SetGroupReq and
    /// SetGroupRes (2229, 2230). Both pairs exist side by side in the enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SetGroupNewReq", Value=2236)]
    CmdPet_SetGroupNewReq = 2236,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_SetGroupNewRes", Value=2237)]
    CmdPet_SetGroupNewRes = 2237,
    /// <summary>
    /// TotalScoreNtf begins after the gap at 2238–2239. TotalStepUpReq, at 2241, has no Res member
    /// in this enum.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_TotalScoreNtf", Value=2240)]
    CmdPet_TotalScoreNtf = 2240,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdPet_TotalStepUpReq", Value=2241)]
    CmdPet_TotalStepUpReq = 2241
  }

  /// <summary>
  /// Uses block 38, with 3801–3805. LoadReq is followed by LoadNtf and CompleteReq by CompleteNtf,
  /// and TerminateNtf, at 3805, stands alone.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdProgress")]
  public enum CmdProgress
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdProgress_LoadReq", Value=3801)]
    CmdProgress_LoadReq = 3801,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdProgress_LoadNtf", Value=3802)]
    CmdProgress_LoadNtf = 3802,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdProgress_CompleteReq", Value=3803)]
    CmdProgress_CompleteReq = 3803,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdProgress_CompleteNtf", Value=3804)]
    CmdProgress_CompleteNtf = 3804,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdProgress_TerminateNtf", Value=3805)]
    CmdProgress_TerminateNtf = 3805
  }

  /// <summary>
  /// Uses block 77 with eighteen contiguous codes, 7701–7718.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdRedPacket")]
  public enum CmdRedPacket
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_DataReq", Value=7701)]
    CmdRedPacket_DataReq = 7701,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_DataRes", Value=7702)]
    CmdRedPacket_DataRes = 7702,
    /// <summary>
    /// The member name and its attribute Name carry the same spelling. Keeping them identical
    /// preserves the rule followed by every other member, where the contract name equals the C#
    /// identifier.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_DataUnWhatchReq", Value=7703)]
    CmdRedPacket_DataUnWhatchReq = 7703,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_ListAddNtf", Value=7704)]
    CmdRedPacket_ListAddNtf = 7704,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_ListDelNtf", Value=7705)]
    CmdRedPacket_ListDelNtf = 7705,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_RecordAddNtf", Value=7706)]
    CmdRedPacket_RecordAddNtf = 7706,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_StateUpdateNtf", Value=7707)]
    CmdRedPacket_StateUpdateNtf = 7707,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_DetailInfoReq", Value=7708)]
    CmdRedPacket_DetailInfoReq = 7708,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_DetailInfoRes", Value=7709)]
    CmdRedPacket_DetailInfoRes = 7709,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_CountNtf", Value=7710)]
    CmdRedPacket_CountNtf = 7710,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_GiveOutReq", Value=7711)]
    CmdRedPacket_GiveOutReq = 7711,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_GiveOutRes", Value=7712)]
    CmdRedPacket_GiveOutRes = 7712,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_GiveOutNtf", Value=7713)]
    CmdRedPacket_GiveOutNtf = 7713,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_LookUpReq", Value=7714)]
    CmdRedPacket_LookUpReq = 7714,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_LookUpRes", Value=7715)]
    CmdRedPacket_LookUpRes = 7715,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_OpenReq", Value=7716)]
    CmdRedPacket_OpenReq = 7716,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_OpenRes", Value=7717)]
    CmdRedPacket_OpenRes = 7717,
    /// <summary>
    /// RecordUpdateNtf takes the next free code, 7718, after OpenRes. It is a separate code from
    /// RecordAddNtf at 7706.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRedPacket_RecordUpdateNtf", Value=7718)]
    CmdRedPacket_RecordUpdateNtf = 7718
  }

  /// <summary>
  /// Uses block 9 with 901–904, the second-lowest range in the file after CmdRole.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdRelive")]
  public enum CmdRelive
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRelive_ReliveReq", Value=901)]
    CmdRelive_ReliveReq = 901,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRelive_ReliveRes", Value=902)]
    CmdRelive_ReliveRes = 902,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRelive_DeadNtf", Value=903)]
    CmdRelive_DeadNtf = 903,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRelive_DataNtf", Value=904)]
    CmdRelive_DataNtf = 904
  }

  /// <summary>
  /// Starts at 7200 rather than at 7201 like the other blocks. So RoleReq is 7200 and RoleRes is
  /// 7201, and both still divide to block 72.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdReport")]
  public enum CmdReport
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdReport_RoleReq", Value=7200)]
    CmdReport_RoleReq = 7200,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdReport_RoleRes", Value=7201)]
    CmdReport_RoleRes = 7201
  }

  /// <summary>
  /// Uses block 61 with 6101–6103: one DataNtf followed by a RetrieveReq and RetrieveRes pair.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdRetrieve")]
  public enum CmdRetrieve
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRetrieve_DataNtf", Value=6101)]
    CmdRetrieve_DataNtf = 6101,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRetrieve_RetrieveReq", Value=6102)]
    CmdRetrieve_RetrieveReq = 6102,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRetrieve_RetrieveRes", Value=6103)]
    CmdRetrieve_RetrieveRes = 6103
  }

  /// <summary>
  /// Uses block 1 with 101–125, the lowest codes in the file; 125 / 100 = 1 keeps every member in
  /// that block.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdRole")]
  public enum CmdRole
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_LoginReq", Value=101)]
    CmdRole_LoginReq = 101,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_LoginRes", Value=102)]
    CmdRole_LoginRes = 102,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ListReq", Value=103)]
    CmdRole_ListReq = 103,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ListRes", Value=104)]
    CmdRole_ListRes = 104,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_CreateReq", Value=105)]
    CmdRole_CreateReq = 105,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_CreateRes", Value=106)]
    CmdRole_CreateRes = 106,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_RemoveReq", Value=107)]
    CmdRole_RemoveReq = 107,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_RemoveRes", Value=108)]
    CmdRole_RemoveRes = 108,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_EnterGameReq", Value=109)]
    CmdRole_EnterGameReq = 109,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_EnterGameRes", Value=110)]
    CmdRole_EnterGameRes = 110,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ExitGameReq", Value=111)]
    CmdRole_ExitGameReq = 111,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ExitGameRes", Value=112)]
    CmdRole_ExitGameRes = 112,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_HeartBeatReq", Value=113)]
    CmdRole_HeartBeatReq = 113,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_HeartBeatRes", Value=114)]
    CmdRole_HeartBeatRes = 114,
    /// <summary>
    /// ReconnectReq is 115, but its Res is 119, because 116 belongs to ServerTimeNtf.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ReconnectReq", Value=115)]
    CmdRole_ReconnectReq = 115,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ServerTimeNtf", Value=116)]
    CmdRole_ServerTimeNtf = 116,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ReturnLobbyReq", Value=117)]
    CmdRole_ReturnLobbyReq = 117,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ReturnLobbyRes", Value=118)]
    CmdRole_ReturnLobbyRes = 118,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_ReconnectRes", Value=119)]
    CmdRole_ReconnectRes = 119,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_KickedNtf", Value=120)]
    CmdRole_KickedNtf = 120,
    /// <summary>
    /// LoginQueueReq, at 121, is followed by LoginQueueNtf at 122 rather than by a Res member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_LoginQueueReq", Value=121)]
    CmdRole_LoginQueueReq = 121,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_LoginQueueNtf", Value=122)]
    CmdRole_LoginQueueNtf = 122,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_RenameReq", Value=123)]
    CmdRole_RenameReq = 123,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_RenameNtf", Value=124)]
    CmdRole_RenameNtf = 124,
    /// <summary>
    /// DeviceInfoReq, at 125, is the last code in the block and has no matching Res member.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRole_DeviceInfoReq", Value=125)]
    CmdRole_DeviceInfoReq = 125
  }

  /// <summary>
  /// Uses block 88 with 8801–8811, the highest codes in the file.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdRune")]
  public enum CmdRune
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_DataNtf", Value=8801)]
    CmdRune_DataNtf = 8801,
    /// <summary>
    /// ActivateReq, at 8802, is followed by ActivateNtf; the Enhance, Equip, UnEquip and StepUp
    /// requests each pair with an adjacent Res.
    /// </summary>
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_ActivateReq", Value=8802)]
    CmdRune_ActivateReq = 8802,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_ActivateNtf", Value=8803)]
    CmdRune_ActivateNtf = 8803,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_EnhanceReq", Value=8804)]
    CmdRune_EnhanceReq = 8804,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_EnhanceRes", Value=8805)]
    CmdRune_EnhanceRes = 8805,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_EquipReq", Value=8806)]
    CmdRune_EquipReq = 8806,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_EquipRes", Value=8807)]
    CmdRune_EquipRes = 8807,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_UnEquipReq", Value=8808)]
    CmdRune_UnEquipReq = 8808,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_UnEquipRes", Value=8809)]
    CmdRune_UnEquipRes = 8809,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_StepUpReq", Value=8810)]
    CmdRune_StepUpReq = 8810,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdRune_StepUpRes", Value=8811)]
    CmdRune_StepUpRes = 8811
  }

  /// <summary>
  /// Uses block 63 with 6301–6304. CmdSevenReward, despite its similar name, lives far away in
  /// block 30.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdSevenAchieve")]
  public enum CmdSevenAchieve
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenAchieve_DataNtf", Value=6301)]
    CmdSevenAchieve_DataNtf = 6301,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenAchieve_GetReq", Value=6302)]
    CmdSevenAchieve_GetReq = 6302,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenAchieve_GetRes", Value=6303)]
    CmdSevenAchieve_GetRes = 6303,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenAchieve_UpdateNtf", Value=6304)]
    CmdSevenAchieve_UpdateNtf = 6304
  }

  /// <summary>
  /// Uses block 30 with 3001–3003. It is the last enum in the file, so the next group would go
  /// after its closing brace.
  /// </summary>
  [global::ProtoBuf.ProtoContractAttribute(Name=@"CmdSevenReward")]
  public enum CmdSevenReward
  {
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenReward_DataNtf", Value=3001)]
    CmdSevenReward_DataNtf = 3001,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenReward_GetReq", Value=3002)]
    CmdSevenReward_GetReq = 3002,
    [global::ProtoBuf.ProtoEnumAttribute(Name=@"CmdSevenReward_GetRes", Value=3003)]
    CmdSevenReward_GetRes = 3003
  }

}
