/*
 * Covers team requests: create, leave, refresh nearby teams and players, ask to join singly or in
 * batch, invite and respond to invites, answer a join request, kick, change team info, and start
 * or cancel a search. Every class repeats one pipeline: protobuf-net writes the argument to a
 * MemoryStream, ToArray copies it, and MakePacket wraps it with a Proto.CmdTeam member cast to
 * ushort. The classes hold no fields, and each call's stream is local to that call.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class TeamCreateMessage : Message<TeamCreateMessage>
{
	public override byte[] GetData<CmdTeamCreateTeamReq>(CmdTeamCreateTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// The fresh stream starts empty at position zero, so ToArray yields exactly the bytes
			// of this one message.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_CreateTeamReq, data);
			return packet;
		}
	}
}


public class TeamLevelMessage : Message<TeamLevelMessage>
{
	public override byte[] GetData<CmdTeamLeaveTeamReq>(CmdTeamLeaveTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// This class builds the LeaveTeamReq packet, whatever its class name suggests.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_LeaveTeamReq, data);
			return packet;
		}
	}
}


public class TeamNearTeamMessage : Message<TeamNearTeamMessage>
{
	public override byte[] GetData<CmdTeamRefreshNearTeamsReq>(CmdTeamRefreshNearTeamsReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_RefreshNearTeamsReq, data);
			return packet;
		}
	}
}


public class TeamAskJoinMessage : Message<TeamAskJoinMessage>
{
	public override byte[] GetData<CmdTeamAskJoinTeamReq>(CmdTeamAskJoinTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// This is the single-join request; TeamBatchAskJoinMessage below sends the batch form
			// under its own id.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_AskJoinTeamReq, data);
			return packet;
		}
	}
}


public class TeamBatchAskJoinMessage : Message<TeamBatchAskJoinMessage>
{
	public override byte[] GetData<CmdTeamBatchAskJoinReq>(CmdTeamBatchAskJoinReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_BatchAskJoinReq, data);
			return packet;
		}
	}
}

public class TeamNearPlayerMessage : Message<TeamNearPlayerMessage>
{
	public override byte[] GetData<CmdTeamRefreshNearPlayersReq>(CmdTeamRefreshNearPlayersReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_RefreshNearPlayersReq, data);
			return packet;
		}
	}
}

public class TeamResponseMessage : Message<TeamResponseMessage>
{
	public override byte[] GetData<CmdTeamResponseInviteToTeamReq>(CmdTeamResponseInviteToTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// This enum member has no Req suffix, unlike the other CmdTeam ids here; it must be
			// matched exactly as written.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_ResponseInviteToTeam, data);
			return packet;
		}
	}
}

public class TeamInviteToTeamMessage : Message<TeamInviteToTeamMessage>
{
	public override byte[] GetData<CmdTeamInviteToTeamReq>(CmdTeamInviteToTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Sending an invite and answering one are separate packets: this class sends the
			// invite, and TeamResponseMessage sends the answer.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_InviteToTeamReq, data);
			return packet;
		}
	}
}

public class TeamResSomebodyAskJoinTeamMessage : Message<TeamResSomebodyAskJoinTeamMessage>
{
	public override byte[] GetData<CmdTeamResSomebodyAskJoinTeamReq>(CmdTeamResSomebodyAskJoinTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_ResSomebodyAskJoinTeamReq, data);
			return packet;
		}
	}
}

public class TeamKickUserReqMessage : Message<TeamKickUserReqMessage>
{
	public override byte[] GetData<CmdTeamKickUserFromTeamReq>(CmdTeamKickUserFromTeamReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Like the others, the kick request carries only what the caller put in the serialized
			// object; nothing is added here.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_KickUserFromTeamReq, data);
			return packet;
		}
	}
}

public class TeamChangeTeamInfoReqMessage : Message<TeamChangeTeamInfoReqMessage>
{
	public override byte[] GetData<CmdTeamChangeTeamInfoReq>(CmdTeamChangeTeamInfoReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Every field set on the request object is encoded, so the server sees whatever team
			// info the caller filled in.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_ChangeTeamInfoReq, data);
			return packet;
		}
	}
}

public class TeamLeaderStartSearchReqMessage : Message<TeamLeaderStartSearchReqMessage>
{
	public override byte[] GetData<CmdTeamLeaderStartSearchReq>(CmdTeamLeaderStartSearchReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Leader and member searches use different request types and ids, while cancelling has
			// a single class with no leader variant.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_LeaderStartSearchReq, data);
			return packet;
		}
	}
}

public class TeamStartSearchReqMessage : Message<TeamStartSearchReqMessage>
{
	public override byte[] GetData<CmdTeamStartSearchReq>(CmdTeamStartSearchReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_StartSearchReq, data);
			return packet;
		}
	}
}

public class TeamCancelSearchReqMessage : Message<TeamCancelSearchReqMessage>
{
	public override byte[] GetData<CmdTeamCancelSearchReq>(CmdTeamCancelSearchReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// Returning from inside the using block disposes the stream only after MakePacket has
			// produced the packet.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeam.CmdTeam_CancelSearchReq, data);
			return packet;
		}
	}
}
