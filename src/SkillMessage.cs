/*
 * Builds packets for skill actions: prepare, fight, fly-fight, saving one or all columns,
 * replacing a column, and the active and passive level-ups. Each class serializes its argument
 * with protobuf-net and tags it with a Proto.CmdSkill member. The one exception is the passive
 * level-up, which uses Proto.CmdPassiveSkill. The classes share no state, and nothing here
 * enforces an order between packets.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;
using Net;
using enum2int;

public class SkillPrepareMessage : Message<SkillPrepareMessage>
{

    /// <summary>
    /// As in every GetData in these files, the angle-bracket name declares the method's own type
    /// parameter, so whatever type the caller passes is what protobuf-net is asked to serialize.
    /// </summary>
    public override byte[] GetData<CmdSkillPrepareReq>(CmdSkillPrepareReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            // Serialization has to finish before ToArray runs; otherwise the copied bytes would
            // hold only part of the message.
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_PrepareReq, data);
            // Returning inside the using block still disposes the stream, but only after the
            // packet array has been built.
            return packet;
        }
    }
}


public class SkillAtkMessage : Message<SkillAtkMessage>
{
    public override byte[] GetData<CmdSkillFightReq>(CmdSkillFightReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_FightReq, data);
            return packet;
        }
    }
}



public class SkillFlyAtkMessage : Message<SkillFlyAtkMessage>
{
	public override byte[] GetData<CmdSkillFlyFightReq>(CmdSkillFlyFightReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_FlyFightReq, data);
			return packet;
		}
	}
}


public class SkillSaveColumnMessage : Message<SkillSaveColumnMessage>
{

    public override byte[] GetData<CmdSkillSaveColumnReq>(CmdSkillSaveColumnReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_SaveColumnReq, data);
            return packet;
        }
    }
}

public class SkillSaveAllColumnMessage : Message<SkillSaveAllColumnMessage>
{
	public override byte[] GetData<CmdSkill_SaveAllColumnReq>(CmdSkill_SaveAllColumnReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_SaveAllColumnReq, data);
			return packet;
		}
	}
}

public class SkillSReplaceColumnMessage : Message<SkillSReplaceColumnMessage>
{

	public override byte[] GetData<CmdSkill_ReplaceColumnReq>(CmdSkill_ReplaceColumnReq req)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			Serializer.Serialize(stream, req);
			byte[] data = stream.ToArray();
			byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_ReplaceColumnReq, data);
			return packet;
		}
	}
}


public class SkillLevelUpMesssage : Message<SkillLevelUpMesssage>
{

    public override byte[] GetData<CmdSkillLevelUpReq>(CmdSkillLevelUpReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdSkill.CmdSkill_LevelUpReq, data);
            return packet;
        }
    }
}


public class PassiveSkillLevelUpMesssage : Message<PassiveSkillLevelUpMesssage>
{
    public override byte[] GetData<CmdPassiveSkillLevelUpReq>(CmdPassiveSkillLevelUpReq req)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            Serializer.Serialize(stream, req);
            byte[] data = stream.ToArray();
            // This is the only id in this file drawn from Proto.CmdPassiveSkill; switching it to a
            // CmdSkill member would change the id placed in the packet.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)Proto.CmdPassiveSkill.CmdPassiveSkill_LevelUpReq, data);
            return packet;
        }
    
    }
}
