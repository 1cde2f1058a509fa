/*
 * Encodes task requests as packets: commit, abandon, accept, refresh reward tasks, enter instance,
 * exchange star, role task info, and one-key finish reward. Each GetData writes its argument to a
 * new MemoryStream with protobuf-net and copies the bytes out. It then passes them to
 * MessageHelper.Instance.MakePacket with a Proto.CmdTask member cast to ushort. Nothing is cached
 * in these classes.
 */
using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class TaskMessage : Message<TaskMessage>
{
	/// <summary>
	/// TaskMessage covers only the commit request; each other task action has its own class below.
	/// </summary>
	public override byte[] GetData<CmdTask_CommitTaskReq>(CmdTask_CommitTaskReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			// The enum member is cast to ushort, and in an unchecked context that cast keeps only
			// the low 16 bits of the enum value.
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_CommitTaskReq, data);
			return packet;
		}
	}
}

public class AbandonTaskMessage : Message<AbandonTaskMessage>
{
    public override byte[] GetData<CmdTask_AbandonTaskReq>(CmdTask_AbandonTaskReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            // If Serialize throws, for example on a type protobuf-net cannot map, control leaves
            // the using block early and the stream is still disposed.
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_AbandonTaskReq, data);
            return packet;
        }
    }
}

public class AcceptTaskMessage : Message<AcceptTaskMessage>
{
	public override byte[] GetData<CmdTask_AcceptTaskReq>(CmdTask_AcceptTaskReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_AcceptTaskReq, data);
			return packet;
		}
	}
}

public class RefreshRewardTaskReq : Message<RefreshRewardTaskReq>
{
    public override byte[] GetData<CmdTask_RefreshRewardTaskReq>(CmdTask_RefreshRewardTaskReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_RefreshRewardTaskReq, data);
            return packet;
        }
    }
}

public class TaskEnterInstanceReq : Message<TaskEnterInstanceReq>
{
    public override byte[] GetData<CmdTask_EnterInstanceReq>(CmdTask_EnterInstanceReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            // This enter-instance id comes from CmdTask, not from the CmdTeamInstance enum used by
            // the team-instance classes.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_EnterInstanceReq, data);
            return packet;
        }
    }
}

public class TaskExchangeStarReq : Message<TaskExchangeStarReq>
{
    public override byte[] GetData<CmdTask_ExchangeStarReq>(CmdTask_ExchangeStarReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_ExchangeStarReq, data);
            return packet;
        }
    }
}

public class TaskRoleTaskInfoReq : Message<TaskRoleTaskInfoReq>
{
    public override byte[] GetData<CmdTask_RoleTaskInfoReq>(CmdTask_RoleTaskInfoReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_RoleTaskInfoReq, data);
            return packet;
        }
    }
}

public class OneKeyFinishRewardReq : Message<OneKeyFinishRewardReq>
{
    public override byte[] GetData<CmdTask_OneKeyFinishRewardReq>(CmdTask_OneKeyFinishRewardReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            // A request whose fields are all defaults can serialize to an empty array, which is
            // still wrapped with its command id.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdTask.CmdTask_OneKeyFinishRewardReq, data);
            return packet;
        }
    }
}
