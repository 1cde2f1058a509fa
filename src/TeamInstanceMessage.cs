/*
 * Produces packets for team-instance requests: enter, invite-member confirmation, RandReward,
 * GetReward, BuyDayTimes, member info, boss info and boss count. Each method serializes its
 * argument with protobuf-net and wraps the bytes with a Proto.CmdTeamInstance member through
 * MakePacket. Two classes, TeamInstanceMessage and TeamInstanceEnterReq, stamp the same EnterReq
 * id, so their packets cannot be told apart by id.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class TeamInstanceMessage : Message<TeamInstanceMessage>
{
	public override byte[] GetData<CmdTeamInstanceEnterReq>(CmdTeamInstanceEnterReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// This shares its id with TeamInstanceEnterReq below, so changing one without the
			// other makes the two enter paths send different ids.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_EnterReq, data);
			return packet;
		}
	}
}

public class TeamInstanceInviteReq : Message<TeamInstanceInviteReq>
{
	public override byte[] GetData<CmdTeamInstanceInviteTeamMemberConfirmReq>(CmdTeamInstanceInviteTeamMemberConfirmReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_InviteTeamMemberConfirmReq, data);
			return packet;
		}
	}
}

public class TeamInstanceRandRewardReq : Message<TeamInstanceRandRewardReq>
{
	public override byte[] GetData<CmdTeamInstanceRandRewardReq>(CmdTeamInstanceRandRewardReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_RandRewardReq, data);
			return packet;
		}
	}
}

public class TeamInstanceGetRewardReq : Message<TeamInstanceGetRewardReq>
{
	/// <summary>
	/// Here the type parameter is named after the enclosing class, so inside this method
	/// TeamInstanceGetRewardReq refers to the parameter type and not to this class.
	/// </summary>
	public override byte[] GetData<TeamInstanceGetRewardReq>(TeamInstanceGetRewardReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_GetRewardReq, data);
			return packet;
		}
	}
}

public class TeamInstanceBuyDayTimesReq : Message<TeamInstanceBuyDayTimesReq>
{
	/// <summary>
	/// This type parameter name starts with Req rather than Cmd, but as a method type parameter its
	/// name has no effect on what gets serialized.
	/// </summary>
	public override byte[] GetData<ReqTeamInstanceBuyDayTimesReq>(ReqTeamInstanceBuyDayTimesReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_BuyDayTimesReq, data);
			return packet;
		}
	}
}

public class TeamInstanceEnterReq : Message<TeamInstanceEnterReq>
{
    /// <summary>
    /// As in TeamInstanceGetRewardReq, the type parameter shadows the class name, so the passed
    /// argument's own type is what gets serialized.
    /// </summary>
    public override byte[] GetData<TeamInstanceEnterReq>(TeamInstanceEnterReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_EnterReq, data);
            return packet;
        }
    }
}


public class TeamInstanceMemberInfoReq : Message<TeamInstanceMemberInfoReq>
{
	public override byte[] GetData<TeamInstanceMemberInfoReq>(TeamInstanceMemberInfoReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_MemberInfoReq, data);
			return packet;
		}
	}
}

public class TeamInstanceBossInfoReq : Message<TeamInstanceBossInfoReq>
{
	public override byte[] GetData<CmdTeamInstance_BossInfoReq>(CmdTeamInstance_BossInfoReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// The boss info and boss count requests differ only in the type passed and the enum
			// member; both follow the serialize, copy, wrap order.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_BossInfoReq, data);
			return packet;
		}
	}
}

public class TeamInstanceBossCountReq : Message<TeamInstanceBossCountReq>
{
	public override byte[] GetData<CmdTeamInstance_BossCountReq>(CmdTeamInstance_BossCountReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTeamInstance.CmdTeamInstance_BossCountReq, data);
			return packet;
		}
	}
}
