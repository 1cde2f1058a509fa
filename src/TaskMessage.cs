using Net;
using ProtoBuf;
using System.IO;
using UnityEngine;
using enum2int;

public class TaskMessage : Message<TaskMessage>
{
	/// <summary>
	/// Accept is 1301, abandon 1302 and commit 1303; the classes appear in a different order than
	/// their numbers.
	/// </summary>
	public override byte[] GetData<CmdTask_CommitTaskReq>(CmdTask_CommitTaskReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket(1303, data);
			return packet;
		}
	}
}

public class AbandonTaskMessage : Message<AbandonTaskMessage>
{
    /// <summary>
    /// CmdTask_AbandonTaskReq in angle brackets is a type parameter, not the message class, so any
    /// serializable object passed is tagged 1302.
    /// </summary>
    public override byte[] GetData<CmdTask_AbandonTaskReq>(CmdTask_AbandonTaskReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            // A req that protobuf-net cannot serialize throws here, before any packet is built.
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(1302, data);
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
			byte[] packet = MessageHelper.Instance.MakePacket(1301, data);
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
            byte[] packet = MessageHelper.Instance.MakePacket(1326, data);
            return packet;
        }
    }
}

/// <summary>
/// This enter-instance request is task command 1328, separate from the team dungeon enter command
/// 3402.
/// </summary>
public class TaskEnterInstanceReq : Message<TaskEnterInstanceReq>
{
    public override byte[] GetData<CmdTask_EnterInstanceReq>(CmdTask_EnterInstanceReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket(1328, data);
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
            byte[] packet = MessageHelper.Instance.MakePacket(1330, data);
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
            byte[] packet = MessageHelper.Instance.MakePacket(1332, data);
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
            byte[] packet = MessageHelper.Instance.MakePacket(1333, data);
            return packet;
        }
    }
}
