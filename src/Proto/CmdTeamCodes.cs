/*
 * Declares CmdTeam as a protobuf-net enum contract with forty-nine members numbered from 1401 to
 * 1452. Each number is given explicitly, so the order of declaration has no effect on any value.
 * Several members are declared out of numeric order, and 1420, 1421 and 1444 are not used. Every
 * ProtoEnum attribute repeats its member's name and number. Protobuf writes only the number for a
 * field of this type, so an existing number must not be given to another member once data using it
 * exists.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTeam")]
	public enum CmdTeam
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_CreateTeamReq", Value = 1401)]
		CmdTeam_CreateTeamReq = 1401,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InviteToTeamReq", Value = 1402)]
		CmdTeam_InviteToTeamReq = 1402,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InviteToTeamNtf", Value = 1403)]
		CmdTeam_InviteToTeamNtf = 1403,

		/// <summary>
		/// This member at 1404 is separate from ResponseInviteToTeamNtf at 1427, and the two
		/// numbers are not adjacent.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ResponseInviteToTeam", Value = 1404)]
		CmdTeam_ResponseInviteToTeam = 1404,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_SomebodyJoinTeamNtf", Value = 1405)]
		CmdTeam_SomebodyJoinTeamNtf = 1405,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_TeamStatusNtf", Value = 1406)]
		CmdTeam_TeamStatusNtf = 1406,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_KickUserFromTeamReq", Value = 1407)]
		CmdTeam_KickUserFromTeamReq = 1407,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_KickUserNtf", Value = 1408)]
		CmdTeam_KickUserNtf = 1408,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_InvitePlayerFailRes", Value = 1409)]
		CmdTeam_InvitePlayerFailRes = 1409,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_CreateTeamSucRes", Value = 1410)]
		CmdTeam_CreateTeamSucRes = 1410,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_LeaveTeamReq", Value = 1411)]
		CmdTeam_LeaveTeamReq = 1411,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_LeaveTeamRes", Value = 1412)]
		CmdTeam_LeaveTeamRes = 1412,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_AskJoinTeamReq", Value = 1413)]
		CmdTeam_AskJoinTeamReq = 1413,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_SomebodyAskJoinTeamNtf", Value = 1414)]
		CmdTeam_SomebodyAskJoinTeamNtf = 1414,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ResSomebodyAskJoinTeamReq", Value = 1415)]
		CmdTeam_ResSomebodyAskJoinTeamReq = 1415,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_OneLeaveTeamNtf", Value = 1416)]
		CmdTeam_OneLeaveTeamNtf = 1416,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_LeaderChangeNtf", Value = 1417)]
		CmdTeam_LeaderChangeNtf = 1417,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_KickedFromTeamNtf", Value = 1418)]
		CmdTeam_KickedFromTeamNtf = 1418,

		/// <summary>
		/// This member's name, prefix CmdTem_ included, is also its contract name, so any code or
		/// schema that refers to it by name must use exactly this spelling.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTem_DismissTeamNtf", Value = 1419)]
		CmdTem_DismissTeamNtf = 1419,

		/// <summary>
		/// Numbering resumes at 1422 after DismissTeamNtf at 1419, so 1420 and 1421 are free within
		/// this enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_RefreshNearTeamsReq", Value = 1422)]
		CmdTeam_RefreshNearTeamsReq = 1422,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_RefreshNearPlayersReq", Value = 1423)]
		CmdTeam_RefreshNearPlayersReq = 1423,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_RefreshNearTeamRes", Value = 1424)]
		CmdTeam_RefreshNearTeamRes = 1424,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_RefreshNearPlayersRes", Value = 1425)]
		CmdTeam_RefreshNearPlayersRes = 1425,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_UpdateTeamMemStatusNtf", Value = 1426)]
		CmdTeam_UpdateTeamMemStatusNtf = 1426,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ResponseInviteToTeamNtf", Value = 1427)]
		CmdTeam_ResponseInviteToTeamNtf = 1427,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ChangeTeamInfoReq", Value = 1428)]
		CmdTeam_ChangeTeamInfoReq = 1428,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ChangeTeamInfoNtf", Value = 1429)]
		CmdTeam_ChangeTeamInfoNtf = 1429,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_LeaderStartSearchReq", Value = 1430)]
		CmdTeam_LeaderStartSearchReq = 1430,

		/// <summary>
		/// 1439 is declared between 1430 and 1431, and 1440 sits between 1431 and 1432 below.
		/// Listing the members through Enum.GetValues returns them in numeric order, not in this
		/// declared order.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_LeaderStartSearchRes", Value = 1439)]
		CmdTeam_LeaderStartSearchRes = 1439,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_StartSearchReq", Value = 1431)]
		CmdTeam_StartSearchReq = 1431,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_StartSearchRes", Value = 1440)]
		CmdTeam_StartSearchRes = 1440,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_TmpLeaveReq", Value = 1432)]
		CmdTeam_TmpLeaveReq = 1432,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_AnnounceInveiteReq", Value = 1433)]
		CmdTeam_AnnounceInveiteReq = 1433,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_AnnounceInveiteNtf", Value = 1434)]
		CmdTeam_AnnounceInveiteNtf = 1434,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_DetailTeamsReq", Value = 1435)]
		CmdTeam_DetailTeamsReq = 1435,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_DetailTeamsRes", Value = 1436)]
		CmdTeam_DetailTeamsRes = 1436,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_CancelSearchReq", Value = 1437)]
		CmdTeam_CancelSearchReq = 1437,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_CancelSearchRes", Value = 1438)]
		CmdTeam_CancelSearchRes = 1438,

		/// <summary>
		/// 1441 comes right after CancelSearchRes at 1438, because 1439 and 1440 are already taken
		/// by the search Res members declared above.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ResSomebodyAskJoinTeamNtf", Value = 1441)]
		CmdTeam_ResSomebodyAskJoinTeamNtf = 1441,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_TransLeaderReq", Value = 1442)]
		CmdTeam_TransLeaderReq = 1442,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_AnnounceInveiteCDEndNtf", Value = 1443)]
		CmdTeam_AnnounceInveiteCDEndNtf = 1443,

		/// <summary>
		/// 1444 is skipped before this member, so 1443 and 1445 are not neighbours in the
		/// numbering.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_BatchAskJoinReq", Value = 1445)]
		CmdTeam_BatchAskJoinReq = 1445,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_SetApplyFlagReq", Value = 1446)]
		CmdTeam_SetApplyFlagReq = 1446,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_SetApplyFlagRes", Value = 1447)]
		CmdTeam_SetApplyFlagRes = 1447,
		
		/// <summary>
		/// 1448 to 1452 form a consecutive block at the top of the range. Only
		/// ReqEventReq/ReqEventRes at 1450/1451 are a Req/Res pair; the other three members carry
		/// other suffixes.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ReqEventAgreeNtf", Value = 1448)]
		CmdTeam_ReqEventAgreeNtf = 1448,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ReqEventAgreeRpt", Value = 1449)]
		CmdTeam_ReqEventAgreeRpt = 1449,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ReqEventReq", Value = 1450)]
		CmdTeam_ReqEventReq = 1450,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_ReqEventRes", Value = 1451)]
		CmdTeam_ReqEventRes = 1451,
		
		[global::ProtoBuf.ProtoEnum(Name = "CmdTeam_MemberAgreeInfoNtf", Value = 1452)]
		CmdTeam_MemberAgreeInfoNtf = 1452
	}
}
