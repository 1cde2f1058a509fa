using UnityEngine;

public partial class MiracleGlobal : MonoBehaviour {

    /// <summary>
    /// Unity calls this when the component or its GameObject is destroyed, and only for objects
    /// that were active at some point. Every handler removed below is an instance method of this
    /// class. While any of them stays registered, the dispatcher holds a delegate bound to this
    /// object, keeps it reachable, and can still invoke it after the component is gone. The calls
    /// run in sequence with no guard, so an exception from any one of them skips every call after
    /// it and leaves those handlers registered.
    /// </summary>
    private void OnDestroy()
    {
        // These first two removals go to the internal event center, which matches by event type
        // rather than by numeric id. The type argument must be the same one used when the handler
        // was registered, or the call matches nothing.
        MiracleEventCenter.Instance.Unregister<MiracleSocketEvt>(UpdateSocketState);
        MiracleEventCenter.Instance.Unregister<MiracleSwitchModelEndInTransformerAndRoleEvt>(TransformerEnd);
        // From here on, server messages are removed by numeric id plus handler. Each call builds a
        // new delegate from the method group. It still compares equal to the registered one
        // because C# delegate equality checks the target and the method. Both the id and the
        // method must therefore match the registration exactly. Every listener this component adds
        // needs its pair here, or it stays bound after destruction.
        global::Net.EventDispatcher.Instance.RemoveEventListener(11, ProcessErrorMsg);

        global::Net.EventDispatcher.Instance.RemoveEventListener(116, ServerTimeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(119, ReconnectRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(110, EnterGameRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(114, HeartBeatRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(120, KickedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(122, LoginQueueNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(124, ReNameNtf);

        //GM
        global::Net.EventDispatcher.Instance.RemoveEventListener(202, GMRes);

        //Item
        global::Net.EventDispatcher.Instance.RemoveEventListener(302, ItemBagListMsg);
        // Ids are not kept in ascending order, even within a block. To check whether an id is
        // already removed, search the whole method rather than looking where it would sort.
        global::Net.EventDispatcher.Instance.RemoveEventListener(310, ItemBodyListMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(303, ItemUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(307, ItemUseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(309, ItemSortRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(312, ItemEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(314, ItemUnEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(317, ItemEquipNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(320, OccChangeEquipNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(322, ItemBagSizeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(325, ItemBodyEquipNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(330, DepotNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(341, GetOfflineItemNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(350, ItemSuitClickNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(352, ItemSuitClickRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(370, ItemTempBagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(374, ItemTempBagSingleItemRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(376, ItemTempBagSortItemRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(385, ItemEquipAutoRebackRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(386, ItemEquipAutoRebackNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(388, OnItemIdentifyRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(390, OnReplaceSuitRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(392, ItemEquipEnchanceRes);

        //RoleAttr
        global::Net.EventDispatcher.Instance.RemoveEventListener(501, RoleBaseAttrNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(502, RolePKAttrNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(506, MonsterHpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(510, RoleMpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(505, RoleHpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(507, RoleLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(509, ChangeOccupationNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(514, AutoAssignPoints);

        global::Net.EventDispatcher.Instance.RemoveEventListener(532, OccupationUpgradeRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(521, MonsterGoldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(515, MoveSpeedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(528, MonsterHpChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(529, RoleHpChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(530, PowerNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(534, ChangeMonsterSelectNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(526, GuildChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(539, AttrOccupationUpgradeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(516, CoinNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(517, LevelExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(518, FlagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(519, PointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(520, CampNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(522, MagCrystalNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(523, StarNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(525, QuickExchange);
        global::Net.EventDispatcher.Instance.RemoveEventListener(544, QuickExchangeDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(527, RoleLeaveAllienceTime);

        global::Net.EventDispatcher.Instance.RemoveEventListener(535, RoleCampNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(537, PromoteHonorNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(538, RoleGuildJobNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(540, TittleDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(543, TitleAddTitleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(545, TitleRemoveTitleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(542, TitleChangeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(546, OnCmdAttrServerLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(547, OnCmdAttrBossBelongFlagUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(549, OnCmdAttrScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(550, OnCmdAttrHorseCoinNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(551, OnMonsterBelongGuildChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(555, OnCmdAttrSoulNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(560, OnCmdMonsterCampNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(552, OnShieldLevelUpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(554, OnShieldLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(556, OnRoleShieldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(557, OnMonsterShieldNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(558, OnRoleShieldChangedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(559, OnMonsterShieldChangedNtf);

        //HeadIcon
        global::Net.EventDispatcher.Instance.RemoveEventListener(561, OnHeadIconDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(563, OnCmdAttrHeadIconAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(565, OnCmdAttrHeadIconChangeNtf);

        //	Element
        global::Net.EventDispatcher.Instance.RemoveEventListener(567, ElementNtf);

        //	ExpBall
        global::Net.EventDispatcher.Instance.RemoveEventListener(568, ExpBallNtf);

        //	Level
        global::Net.EventDispatcher.Instance.RemoveEventListener(572, LevelSealDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(571, AttrLevelSealExpInfoRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(574, AttrindPhoneAwardTakeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(576, AttrTransformStateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(577, AttrRoleRageNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(578, BattleConfigureNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(580, BattleConfigureChangeNameRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(582, BattleConfigureReplaceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(584, BattleConfigureBuyRes);
        //Game
        global::Net.EventDispatcher.Instance.RemoveEventListener(601, RoleJoinGameMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(602, NPCAddGameMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(603, NPCRemoveGameMsg);

        global::Net.EventDispatcher.Instance.RemoveEventListener(606, RoleMoveMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(609, LoadOkRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(610, MonsterMoveMsg);

        //Monster
        global::Net.EventDispatcher.Instance.RemoveEventListener(622, SummonUpdateNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(612, PetChangeNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(611, MonsterMoveSpeedNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(624, RoleGotoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(625, MonsterStaticState);
        global::Net.EventDispatcher.Instance.RemoveEventListener(626, MonsterActNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(631, MapOtherInfoRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(633, RoleTransportRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(634, MonsterGotoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(639, HorseChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(640, RolePosFixedNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(642, MapLiteMapDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(644, MapDragonLandInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(636, MapRegionTransportRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(647, MapOtherTransformNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(702, SkillPrepareNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(705, SkillListNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(704, SkillFightNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(707, SkillAddNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(708, SkillMonsterPrepareNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(711, SkillSaveColumnResMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(713, SkillLevelUpResMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(706, SkillUpdateNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(714, SkillCDNtfMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(716, SkillReplaceColumnRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(718, SkillSaveAllColumnRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(802, BuffAddMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(801, BuffListMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(803, BuffRemoveMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(804, BuffUpdateMsg);

        global::Net.EventDispatcher.Instance.RemoveEventListener(806, EncourageMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(808, OnCmdBuff_TeamRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(902, ReliveMsg);


        global::Net.EventDispatcher.Instance.RemoveEventListener(903, DeadNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(904, OnCmdRelive_DataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1002, EnterStoryMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1003, StoryEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1005, QuitStoryMsg);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1006, StoryDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1012, StoryDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1007, StoryTargetFinishNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1015, EventNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1016, TargetNtf);

        //Instance
        global::Net.EventDispatcher.Instance.RemoveEventListener(1019, ResumeHpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1021, InstanceStartNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1017, OnCmdInstance_PropertyNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1022, PlayCutSence);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1023, OnCmdInstanceDamageShowTypeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1026, OnCmdInstance_UIGuideStateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1027, OnCmdInstance_QuickEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1031, OnCmdInstance_OneButtonSweepRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1033, OnCmdInstance_DrawInstanceStarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1034, StroyInstanceDeadNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1035, OnCmdInstance_DirectlyEndNtf);

        //Item
        global::Net.EventDispatcher.Instance.RemoveEventListener(1102, PickItem);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1103, UpdateItemOwnerNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1201, SysTipNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1203, ChatNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1205, SingleRes);

        //Task
        global::Net.EventDispatcher.Instance.RemoveEventListener(1322, AcceptNewTasksNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1320, RoleTaskInfo);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1321, StatusChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1313, CommitTaskSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1324, RefreshRewardTasksNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1304, AbandonTaskSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1327, UpdateRewardDayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1329, TaskEnterInstanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1331, TaskExchangeStarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1334, OneKeyFinishRewardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1336, TaskFlyRes);

        //Team
        global::Net.EventDispatcher.Instance.RemoveEventListener(1403, InviteToTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1404, ResponseInviteToTeam);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1406, TeamStatusNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1410, CreateTeamSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1419, DismissTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1412, LeaveTeamRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1424, RefreshNearTeamRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1414, SomebodyAskJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1425, RefreshNearPlayersRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1405, SomebodyJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1409, InvitePlayerFailRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1417, LeaderChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1416, OneLeaveTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1418, KickedFromTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1426, UpdateTeamMemStatusNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1427, ResponseInviteToTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1429, TeamChangeTeamInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1434, TeamAnnounceInveiteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1436, OnCmdTeamDetailTeamsRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1439, OnTeamLeaderStartSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1440, OnTeamStartSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1438, OnTeamCancelSearchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1441, OnTeamResSomebodyAskJoinTeamNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1443, OnCmdTeam_AnnounceInveiteCDEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1447, OnCmdTeamSetApplyFlagRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1448, OnCmdTeamReqEventAgreeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1451, OnCmdTeamReqEventRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1452, OnCmdTeamMemberAgreeInfoNtf);

        //Mall
        global::Net.EventDispatcher.Instance.RemoveEventListener(1504, BuyNormalItemSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1508, ShopBlackBuyRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1502, NormalRecordRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1506, ShopBlackListRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(1513, GuildBuySucRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1511, GuildRecordRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1600, PKInfoNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1602, ChangePKTypeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(1603, PKPointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1604, PKTypeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1605, PKNameColorNtf);

        //Enhance

        global::Net.EventDispatcher.Instance.RemoveEventListener(1702, EnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1704, PowerOnRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1707, EnhanceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1720, EnhanceLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1714, EnhanceStepUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1710, EnhanceExtAttrRefineRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1733, ArchangelAdvanceRes);
        //Wing
        global::Net.EventDispatcher.Instance.RemoveEventListener(1801, Wing_ListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1803, Wing_EnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1805, Wing_ActiveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1807, Wing_AdvanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1808, Wing_UpdateNtf);

        //GodWing
        global::Net.EventDispatcher.Instance.RemoveEventListener(1811, GodWing_EnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1809, GodWingListNtf);

        //Mail
        global::Net.EventDispatcher.Instance.RemoveEventListener(1901, Mail_ListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1902, Mail_AddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(1903, Mail_RemoveNtf);

        //Friend

        global::Net.EventDispatcher.Instance.RemoveEventListener(2001, FriendDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2004, FriendAddRequestNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2006, FriendAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2011, FriendUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2010, FriendChatNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(2019, AddChatRoleNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2022, RemoveChatRoleNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(2008, FriendRemoveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2030, UpdateBlackListData);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2029, OnCmdBlackListRemoveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2024, FriendDataRes);

        //Charge
        global::Net.EventDispatcher.Instance.RemoveEventListener(2100, ChargeDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2102, ChargeChargeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(2114, ChargeCardDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2115, ChargeGrowDataNtf);

        //Pet
        global::Net.EventDispatcher.Instance.RemoveEventListener(2201, PetDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2240, PetTotalScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2203, PetCurrentPetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2205, PetUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2207, PetSkillGridUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2208, PetAddPetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2210, PetChangeNameRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2212, PetRemovePetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2213, PetUpdateLevelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2215, PetLearnNewSkillRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2217, PetSavePotential);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2219, PetRestorePotential);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2221, PetFightNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2223, PetShowPre);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2224, PetRefinePetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2226, ApplyRefinePetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2230, SetPetGroup);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2232, ChangePetGroupRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2234, OnPetStepUpRes);

        //ActiveInstance
        global::Net.EventDispatcher.Instance.RemoveEventListener(2301, ActivityInstanceDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2303, ActivityInstanceEnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2306, ActivityInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2305, ActivityInstanceScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2308, ActivityInstanceRewardRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(2310, ActivityInstanceSceneCaveInNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2311, ActivityInstanceTotalExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2312, ActivityInstanceEvaluationNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2313, ActivityInstanceWaveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2315, OnCmdActivityInstance_BuyTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2316, OnCmdActivityInstance_CanReliveTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2317, OnCmdActivityInstance_RoleInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2318, OnCmdActivityInstanceMaxScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2319, OnCmdActivityInstanceDayTimesNtf);

        //ActiveInstance
        global::Net.EventDispatcher.Instance.RemoveEventListener(2322, OnCmdActivityInstanceTrainShopBuyItemRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2323, OnCmdActivityInstanceTrainInstanceDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2324, OnCmdActivityInstanceTrainInstanceServerLayerNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2325, OnCmdActivityInstanceTrainInstanceMaxLayerNtf);

        //Medicine
        global::Net.EventDispatcher.Instance.RemoveEventListener(2401, MedicineDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2403, MedicineFirstAidRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2406, MedicineFillNtf);

        //Coc
        global::Net.EventDispatcher.Instance.RemoveEventListener(2501, CocSaleCountNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2503, CocListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2506, CocPriceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2505, CocBuyRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2508, CocSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2510, CocSalePriceRes);

        //Market
        global::Net.EventDispatcher.Instance.RemoveEventListener(2601, MarketRoleDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2607, MarketListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2605, MarketOffSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2603, MarketOnSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2609, MarketBuyRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2624, MarketCreditNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2613, MarketSalePriceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2615, MarkeSaleRecordRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2617, MarketValidRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2619, MarkeReSaleRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2621, MarkeDirectlyListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2623, MarkeSaleCountRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2626, MarkeUpdateTimeRes);

        //ActivePoint
        global::Net.EventDispatcher.Instance.RemoveEventListener(2802, ActiveInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2804, ActiveTakeAwardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2805, ActiveScoreUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2806, ActiveScoreInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2808, ActiveShareDataNtf);

        //Sign
        global::Net.EventDispatcher.Instance.RemoveEventListener(2902, SignDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2905, SignExtraNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(2904, SignRewardRes);


        //SevenReward
        global::Net.EventDispatcher.Instance.RemoveEventListener(3001, SevenRewardDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3003, SevenRewardGetRes);

        //WorldBoss
        global::Net.EventDispatcher.Instance.RemoveEventListener(3101, GetServerList);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3202, WorldBossStatusRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3206, WorldBossLastDmgRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3207, WorldBossBottomPrizeListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3208, WorldBossBottomPrizeUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3209, WorldBossBottomPrizeDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3211, WorldBossGetBottomPrizeRes);

        //Alliance
        global::Net.EventDispatcher.Instance.RemoveEventListener(3302, AllienceListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3304, AllienceFindRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3306, AllienceCreateSucRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3320, AllienceBaseInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3321, AllienceMemberListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3322, AllienceMemberAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3323, AllienceMemberDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3324, AllienceMemberUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3325, AllienceEventListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3326, AllienceEventAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3328, AllienceJoinListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3329, AllienceJoinAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3330, AllienceJoinDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3351, AllienceAttrUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3333, AllienceLeaveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3334, AllienceJoinSucNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3332, AllienceJoinRefuseNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3335, AllienceMemberUpdateWholeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3336, AllienceGuildNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3337, AllienceJoinGuildAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3338, AllienceJoinGuildDelNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3310, AllenceContributeSucRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3311, AllenceContributeDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3340, AllienceJoinGuildRse);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3312, AllenceRoleActiveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3307, AllenceInviteMeToGuildNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3341, AllenceContriRecNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3342, AllenceContriRecAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3344, AllenceContriRecUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3314, AllenceContriPrizeGainRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3315, AllenceContriPrizeDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3346, AllenceRankNumRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4701, AllenceTaskDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4702, AllenceTaskBuildTaskNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4704, AllenceTaskTalkRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4705, AllenceTaskRewardNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4901, AllenceBuildingDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4902, AllenceBuildingDataUpdateNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4904, AllenceBuildingEquipMakeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4906, AllenceBuildingEquipMakeDataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5102, AllenceWelfareDataRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5104, AllenceWelfareGetBonusRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5106, AllenceWelfareGetGiftRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5108, AllenceWelfareGetOffExpTimRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5201, AllencePartyDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5202, AllencePartyEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5203, AllencePartyMemUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5204, AllencePartyQuizNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5211, AllencePartySyncProgressNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5206, AllencePartyQuizAnswerRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5207, AllencePartyQuizeUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5208, AllencePartyQuizEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5210, AllencePartyToastRes);

        //　联盟守卫山庄 begin
        global::Net.EventDispatcher.Instance.RemoveEventListener(5402, AllenceGuardHomeDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5406, AllenceGuardHomeRefreshRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5404, AllenceGuardHomeStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5408, AllenceGuardHomeSetTimeNtf);
        // 联盟守卫山庄　 end

        //押镖 begin
        global::Net.EventDispatcher.Instance.RemoveEventListener(5501, AllenceCaravanDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5502, AllenceCaravaTargetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5504, AllenceCaravaAcceptRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5506, AllenceCaravCommitRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5508, AllenceCaravSeekHelpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5512, AllenceCaravHelpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5514, AllenceCaravFinishRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5510, AllenceCaravHelpLookRes);

        //押镖 end

        //试炼之地BOSS begin
        global::Net.EventDispatcher.Instance.RemoveEventListener(5802, AllenceBossDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5804, AllenceSetTargetBossRes);
        // 试炼之地BOSS end



        //组队副本
        global::Net.EventDispatcher.Instance.RemoveEventListener(3401, TeamInstanceDataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3403, TeamInstanceInviteTeamMemberNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3405, TeamInstanceInviteTeamMemberConfirmRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3406, TeamInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3407, TeamInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3410, TeamInstanceDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3409, TeamInstanceRewardGetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3413, TeamInstanceGetRewardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3411, TeamInstance_StepEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3415, TeamInstance_BuyDayTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3416, TeamInstance_StartNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3419, TeamInstance_DayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3421, TeamInstance_DayTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3422, TeamInstance_EnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3424, TeamInstance_InfoUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3426, TeamInstance_BossInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3428, OnCmdTeamInstanceMercenaryDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3430, OnCmdTeamInstanceMercenaryDataRes);

        // 离线
        global::Net.EventDispatcher.Instance.RemoveEventListener(3502, EndSetOut);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3504, GetSetOutExp);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3506, PrizeExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3508, GetPrizeTime);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3509, ExpPoolOffPrizeInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3511, ExpPool_GainOffPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3515, OfflineHangEffencyNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3516, SyncMaxOffTimeNtf);

        //新手引导
        global::Net.EventDispatcher.Instance.RemoveEventListener(3602, GetGuideSaveList);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3604, FinishGuideSuccess);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3606, GetLastAimGuide);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3608, FinishAimGuideSuc);

        //GulidInstance
        //联盟守卫
        global::Net.EventDispatcher.Instance.RemoveEventListener(3701, GuildInstanceDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3702, GuildInstanceDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3705, GuildInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3704, GuildInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3706, GuildInstanceUpdateTargetInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3707, GuildInstanceUpdateScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3709, GuildInstanceRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3710, GuildInstanceRecordNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3711, GuildInstanceRecordUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3712, GuildInstanceDoorNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3714, GuildEnterSceneNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3715, GuildInstanceJoinNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3717, GuildInstanceStatInfoNtf);

        //进度条通知
        global::Net.EventDispatcher.Instance.RemoveEventListener(3802, ProgressLoadNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3804, ProgressCompleteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3805, ProgressTerminateNtf);

        //竞技场
        global::Net.EventDispatcher.Instance.RemoveEventListener(3901, ArenaInsatnceDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3907, EnterRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3908, EndNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(3903, ListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3912, OnCmdArenaInstance_BuyTimesRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3913, OnCmdArenaInstance_AddTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(3914, OnCmdArenaInstance_AddRecordNtf);

        //排行榜
        global::Net.EventDispatcher.Instance.RemoveEventListener(4102, RankList);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4103, RankWorship);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4105, RankWorshipSuc);

        //通天塔
        global::Net.EventDispatcher.Instance.RemoveEventListener(4202, OnCmdClimbTowerInstance_EnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4203, OnCmdClimbTowerInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4210, OnCmdClimbTowerInstance_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4211, OnCmdClimbTowerInstance_ModeDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4213, OnCmdClimbTowerInstance_SweepRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4215, OnCmdClimbTowerInstance_GetSweepAwardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4217, OnCmdClimbTowerInstance_GetDailyPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4218, OnCmdClimbTowerInstance_SweepDataUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4219, OnCmdClimbTowerInstance_TargetUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4220, OnCmdClimbTowerInstance_RecordUpdateNtf);

        //礼包
        global::Net.EventDispatcher.Instance.RemoveEventListener(4301, OnCmdLevelGift_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4303, OnCmdLevelGift_GetRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(4304, onCmdTimeLimitGiftDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4306, OnCmdTimeLimitGiftBuyRes);

        //匹配锁妖塔
        global::Net.EventDispatcher.Instance.RemoveEventListener(4403, OnCmdMatchInstance_AwaitInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4402, OnCmdMatchInstance_JoinMatchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4405, OnCmdMatchInstance_LeaveMatchRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4407, OnCmdMatchInstance_MatchInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4408, OnCmdMatchInstance_MatchResultNtf);

        //PVP
        global::Net.EventDispatcher.Instance.RemoveEventListener(4501, OnCmdPVPInstance_EnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4502, OnCmdPVPInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4503, OnCmdPVPInstance_UpdateRoleInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4504, OnCmdPVPInstance_UpdateTargetNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4506, OnCmdPVPInstance_GainPrizeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4507, OnCmdPVPInstance_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4510, OnCmdPVPInstance_ResAreaInfoNtf);
        //显灵石系统
        global::Net.EventDispatcher.Instance.RemoveEventListener(4600, SpiritInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4602, SpiritEquipOnOffRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4603, SpiritActiveTimeNtf);

        //潘多拉副本
        global::Net.EventDispatcher.Instance.RemoveEventListener(4802, PandoraNormalUseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4804, PandoraNormalStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4811, PandoraSpecialUseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4813, PandoraSpecialStartRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4821, PandoraInstanceInviteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4824, PandoraInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4825, PandoraGuestEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4827, PandoraesponseInviteRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(4829, PandoraRoleExitNtf);

        //坐骑系统
        global::Net.EventDispatcher.Instance.RemoveEventListener(5001, HorseListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5002, HorseUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5003, AddHorseNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5007, SetCurrHorseRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5008, HorseLevelExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5014, HorseMountRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5012, HorseRefineRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5010, HorseAdvanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5018, HorseShowRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5022, ActivationRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5020, StoneLvlRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5023, CollectDayTimesNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5025, EquipPosActiveResNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5027, EquipStepUpResNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5028, HorseSkinAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5029, HorseSkinRemoveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5031, HorseSkinActivateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5033, HorseSkinEquipRes);

        //KD魔龙首领Boss
        global::Net.EventDispatcher.Instance.RemoveEventListener(5301, KdBossInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5303, KDBossWorldAttackInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5305, KDBossRankInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5306, KDBossSelfAttackInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5309, KDBossGetRoleListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5311, KDBossAttackRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5312, KDBossAttackEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5313, KDRossEnd);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5316, KDRossLastTimeReward);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5317, KDAttendTimes);

        //设置
        global::Net.EventDispatcher.Instance.RemoveEventListener(5601, SettingDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5603, SettingSkillSaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5605, SettingActivitySaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5607, SettingMsgPushSaveRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5609, SettingOffExpSaveRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(5702, OnCmdBattleInstance_EnterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5703, OnCmdBattleInstance_DataNtf);

        //混战
        global::Net.EventDispatcher.Instance.RemoveEventListener(5901, OnCmdMeleeInstance_DataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5902, OnCmdMeleeInstance_EnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5903, OnCmdMeleeInstance_KillNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5904, OnCmdMeleeInstance_EndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(5906, OnCmdMeleeInstance_RewardGetRes);

        //次日奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener(6001, OnCmdNextDayReward_DataNtf);

        //找回
        global::Net.EventDispatcher.Instance.RemoveEventListener(6101, RetrieveDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6103, RetrieveRetrieveRes);

        //在线奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener(6201, OnlineRewardDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6203, OnlineRewardGetRes);

        //七日奖励
        global::Net.EventDispatcher.Instance.RemoveEventListener(6301, SevenAchieveDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6303, SevenAchieveGetRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6304, SevenAchieveUpdateNtf);

        //Vip
        global::Net.EventDispatcher.Instance.RemoveEventListener(6402, OnCmdVipDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6404, OnCmdVipBuyGiftRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6405, OnCmdVipLevelChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6410, OnCmdVipExpChangeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6407, OnCmdDailyGiftDataNtf);

        //Activity
        global::Net.EventDispatcher.Instance.RemoveEventListener(6500, ActivityIdsNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6503, RoleActivityIdsNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6502, ActivityCommentRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6504, RoleActivityItemDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6510, OnActivityTurntableRecordNtf);

        //抽奖
        global::Net.EventDispatcher.Instance.RemoveEventListener(6507, OnActivityTurntableRecordRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6512, ActivityGetChargeRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6514, ActivityGetChargeRankRewardNtf);

        //年兽
        global::Net.EventDispatcher.Instance.RemoveEventListener(6516, ActivityGetMonsterYearAwardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6518, ActivityGetMonsterYearInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6520, ActivityGetMonsterYearAwardInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6521, ActivityMonsterYearBeginNtf);
        //回流
        global::Net.EventDispatcher.Instance.RemoveEventListener(6523, OnCmdActivityRefluxDataRes);

        //传奇冲榜
        global::Net.EventDispatcher.Instance.RemoveEventListener(6530, ActivityWorldRankMyRankNumRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6528, ActivitySmpRankListInfosRes);

        //拍卖
        global::Net.EventDispatcher.Instance.RemoveEventListener(6601, AuctionRoleDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6614, MyAuctionRoleDataNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(6602, AuctionUpdateActiveNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6603, AuctionUpdateCompeteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6604, AuctionMyAuctionUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6605, AuctionMyAuctionDelNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(6607, WatchAuctionListRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6009, AuctionTradeLogRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(6011, AuctionCompeteRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6013, AuctionFixedRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6616, AuctionDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6617, AuctionNewNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6618, AuctionEmptyNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(6701, AllienceSkillDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6702, AllienceSkillUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6704, AllienceSkillLevelUpRes);

        //罗兰行刑
        global::Net.EventDispatcher.Instance.RemoveEventListener(6804, LuoLanInstanceEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6805, LuoLanInstanceEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6806, LuoLanInstanceScoreNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6807, LuoLanInstanceExpNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6808, LuoLanInstanceKillCountNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6809, LuoLanInstanceStatueBelongNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6810, LuoLanInstanceCrownTimeNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6812, LuoLanInstanceRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6814, LuoLanInstanceMarkRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(6816, LuoLanInstanceMiniInfoRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(7006, OnEnemyDataRes);

        //罗兰-联盟山庄战
        global::Net.EventDispatcher.Instance.RemoveEventListener(7102, AllenceManorDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7104, AllenceManorDeclearWarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7106, AllenceManorEnterNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7107, AllenceManorEndNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7109, AllenceManorBattleInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7110, AllenceManorKillCount);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7112, AllenceManorBattleRealTimeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7113, AllenceManorDeclareWarNoteNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7115, AllenceManorOpenTimeInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7117, AllenceManorDetailInfoRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(7320, ChaosClientAddrNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7321, ChaosClientReturnGSNtf);

        //圣器系统
        global::Net.EventDispatcher.Instance.RemoveEventListener(7405, HolyVesselDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7402, HolyVesselDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7404, HolyVesselSwallowRes);

        //成就
        global::Net.EventDispatcher.Instance.RemoveEventListener(7500, AchievementDataInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7501, AchieventProcessNtf);

        //图鉴
        global::Net.EventDispatcher.Instance.RemoveEventListener(7600, MonsterPokedexDataInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7602, MonsterPokedexLevelUpRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(7604, MonsterPokedexSoulExchangeRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(7606, MonsterPokedexKillNumNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7608, CollectionCardLevelUpRes);


        //整人红包
        global::Net.EventDispatcher.Instance.RemoveEventListener(7702, RedPacketDataRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7704, RedPacketListAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7705, RedPacketListDelNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7706, RedPacketRecordAddNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7707, RedPacketStateUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7710, RedPacketCountNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7712, RedPacketGiveOutRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7713, RedPacketGiveOutNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7715, RedPacketLookUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7717, RedPacketOpenRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7718, RedPacketUpdateNtf);

        //被动技能
        global::Net.EventDispatcher.Instance.RemoveEventListener(7801, PassiveSkillListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7802, PassiveSkillUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(7803, PassiveSkillAddNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(7805, PassiveSkillLevelUpResMsg);

        global::Net.EventDispatcher.Instance.RemoveEventListener(8002, TurnTableInfoRes);
        // This id is removed here, far from its numeric neighbours near the start of the method.
        // It is one case where a lookup by position would miss an entry.
        global::Net.EventDispatcher.Instance.RemoveEventListener(369, TempBagListRes);

        //装备觉醒

        global::Net.EventDispatcher.Instance.RemoveEventListener(8202, GodEquipStatusCallBack);

        //魔法书系统
        global::Net.EventDispatcher.Instance.RemoveEventListener(8400, MagicBookInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8402, MagicBookLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8404, MagicBookInlayChapterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8406, MagicBookUnloadChapterRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8408, MagicBookChapterLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8410, MagicBookChapterDecomposeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8411, MagicBookChapterBagNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8412, MagicBooChapterBagUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8414, MagicBookSortChapterBagRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8416, MagicBookChapterEnhanceBagRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8418, MagicBookChapterSaevAttrBagRes);

        //匹配排位赛
        global::Net.EventDispatcher.Instance.RemoveEventListener(8501, EloMatchInfoRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8503, EloMatchGetTodayRewardRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8505, EloMatchGetSeasonRewardRes);

        global::Net.EventDispatcher.Instance.RemoveEventListener(8704, LuoLanCityWarInfoRes);
        //符文
        global::Net.EventDispatcher.Instance.RemoveEventListener(8801, OnRuneDataNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8803, OnCmdRuneActivateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8805, OnRuneEnhanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8807, OnCmdRuneEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8809, OnCmdRuneUnEquipRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(8900, TalentInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8902, TalentOpenPageRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8904, TalentChangePageRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8906, TalentOperateRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8909, TalentResetTalentPointRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8910, TalentTalentPointNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(8911, TalentRoleExpUpdateNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(9001, DragonFightInsGetRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9003, DragonFightInsEnterInsRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9004, DragonFightInsInsResultNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9006, DragonFightInsGetMyRankRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9009, DragonFightInsConKillNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9011, DragonFightInsSetRendezvousRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9012, DragonFightInsRendezvousNtf);

        global::Net.EventDispatcher.Instance.RemoveEventListener(9100, TransformersDataInfoNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9102, TransformersEnchanceRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9104, TransformersRingStarRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9106, TransformersRingChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9108, TransformersSkinChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9110, TransformersRingActivationRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9113, TransformersSkillLevelUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9115, TransformersSkinActivationRes);


        //时装相关
        global::Net.EventDispatcher.Instance.RemoveEventListener(9204, FashionFashionListNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9209, CmdFashionAppearanceChangeRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9207, CmdFashionEquipRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9203, CmdFashionCharmLvlUpRes);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9212, CmdFashionCharmValueNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9205, CmdFashionFashionUpdateNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9210, CmdFashionRoleAppearanceNtf);
        global::Net.EventDispatcher.Instance.RemoveEventListener(9201, CmdFashionActiveRes);


        global::Net.EventDispatcher.Instance.RemoveEventListener(6526, CmdActivityTreasureBoxBeginNtf);
    }
}
