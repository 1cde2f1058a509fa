/*
 * Declares the CmdTask enum as a protobuf-net contract with twenty-one members between 1301 and
 * 1336, with gaps in the numbering. Each member's number is set explicitly and repeated in its
 * ProtoEnum attribute. A field of this type carries only the number, so an existing number must
 * stay fixed if data already written is to read back as the same member.
 */
namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name = "CmdTask")]
	public enum CmdTask
	{
		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_AcceptTaskReq", Value = 1301)]
		CmdTask_AcceptTaskReq = 1301,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_AbandonTaskReq", Value = 1302)]
		CmdTask_AbandonTaskReq = 1302,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_CommitTaskReq", Value = 1303)]
		CmdTask_CommitTaskReq = 1303,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_AbandonTaskSucRes", Value = 1304)]
		CmdTask_AbandonTaskSucRes = 1304,

		/// <summary>
		/// The numbers jump from 1304 to 1313 here, and then to 1320 on the next member. As a
		/// result, 1305 to 1312 and 1314 to 1319 are free within this enum.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_CommitTaskSucRes", Value = 1313)]
		CmdTask_CommitTaskSucRes = 1313,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_RoleTaskInfo", Value = 1320)]
		CmdTask_RoleTaskInfo = 1320,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_StatusChangeNtf", Value = 1321)]
		CmdTask_StatusChangeNtf = 1321,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_AcceptNewTasksNtf", Value = 1322)]
		CmdTask_AcceptNewTasksNtf = 1322,

		/// <summary>
		/// 1323 is skipped between AcceptNewTasksNtf and this member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_RefreshRewardTasksNtf", Value = 1324)]
		CmdTask_RefreshRewardTasksNtf = 1324,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_TalkOverReq", Value = 1325)]
		CmdTask_TalkOverReq = 1325,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_RefreshRewardTaskReq", Value = 1326)]
		CmdTask_RefreshRewardTaskReq = 1326,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_UpdateRewardDayTimesNtf", Value = 1327)]
		CmdTask_UpdateRewardDayTimesNtf = 1327,

		/// <summary>
		/// From 1328 to 1336 the members form Req/Res pairs with the Res one higher: 1328/1329,
		/// 1330/1331, 1333/1334 and 1335/1336. RoleTaskInfoReq at 1332 stands alone, while
		/// RoleTaskInfo at 1320 carries neither suffix.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_EnterInstanceReq", Value = 1328)]
		CmdTask_EnterInstanceReq = 1328,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_EnterInstanceRes", Value = 1329)]
		CmdTask_EnterInstanceRes = 1329,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_ExchangeStarReq", Value = 1330)]
		CmdTask_ExchangeStarReq = 1330,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_ExchangeStarRes", Value = 1331)]
		CmdTask_ExchangeStarRes = 1331,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_RoleTaskInfoReq", Value = 1332)]
		CmdTask_RoleTaskInfoReq = 1332,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_OneKeyFinishRewardReq", Value = 1333)]
		CmdTask_OneKeyFinishRewardReq = 1333,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_OneKeyFinishRewardRes", Value = 1334)]
		CmdTask_OneKeyFinishRewardRes = 1334,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_FlyReq", Value = 1335)]
		CmdTask_FlyReq = 1335,

		[global::ProtoBuf.ProtoEnum(Name = "CmdTask_FlyRes", Value = 1336)]
		CmdTask_FlyRes = 1336
	}
}
