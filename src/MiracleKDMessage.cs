/*
 * Builds outgoing byte packets for KD boss requests. Each of the six classes overrides GetData in
 * the same way. It serializes the request with protobuf-net into a MemoryStream, copies the
 * written bytes out, and passes them with a fixed CmdKDBoss opcode to
 * MessageHelper.Instance.MakePacket. The packet that call returns is the result. The classes
 * differ only in the opcode they stamp.
 */
using UnityEngine;

using System.IO;
using ProtoBuf;
using Proto;
using Net;

public class MiracleKDMessage : Message<MiracleKDMessage>
{
    /// <summary>
    /// The opcode is fixed to InfoReq for this class, whatever request object is passed in.
    /// </summary>
    public override byte[] GetData<CmdKDBossInfoReq>(CmdKDBossInfoReq req)
    {
        byte[] result;

        // The using block disposes the stream after the bytes are copied. The result is captured
        // inside it so the packet outlives the stream.
        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossInfoReq>(ms, req);
            // ToArray returns only the bytes written, not the stream's larger internal buffer, so
            // the body length equals the serialized size. A request with no set fields may yield
            // zero bytes.
            byte[] info = ms.ToArray();
            // The enum value is cast to ushort, so the opcode travels as a 16-bit value.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_InfoReq, info);
            result = packet;
        }

        return result;
    }
}

public class MiracleKDBossWorldAttackMessage : Message<MiracleKDBossWorldAttackMessage>
{
    /// <summary>
    /// Same steps as MiracleKDMessage.GetData, stamped with the WorldAttackInfoReq opcode.
    /// </summary>
    public override byte[] GetData<CmdKDBossWorldAttackInfoReq>(CmdKDBossWorldAttackInfoReq req) {
        byte[] result;

        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossWorldAttackInfoReq>(ms, req);
            byte[] info = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_WorldAttackInfoReq, info);
            result = packet;
        }

        return result;
    }
}

public class MiracleKDBossRankMessage:Message<MiracleKDBossRankMessage>
{
    /// <summary>
    /// Same steps as the other builders, stamped with the RankInfoReq opcode.
    /// </summary>
    public override byte[] GetData<CmdKDBossRankInfoReq>(CmdKDBossRankInfoReq req) {

        byte[] result;

        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossRankInfoReq>(ms, req);
            byte[] info = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_RankInfoReq, info);
            result = packet;
        }

        return result;
    }

}

public class MiracleKDBossGetRoleListMessage : Message<MiracleKDBossGetRoleListMessage>
{
    /// <summary>
    /// Same steps as the other builders, stamped with the GetRoleListReq opcode.
    /// </summary>
    public override byte[] GetData<CmdKDBossGetRoleListReq>(CmdKDBossGetRoleListReq req) {
        byte[] result;

        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossGetRoleListReq>(ms, req);
            byte[] info = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_GetRoleListReq, info);
            result = packet;
        }

        return result;
    }
}

public class MiracleKDBossAttackMessage : Message<MiracleKDBossAttackMessage>
{
    /// <summary>
    /// Same steps as the other builders, stamped with the AttackReq opcode.
    /// </summary>
    public override byte[] GetData<CmdKDBossAttackReq>(CmdKDBossAttackReq req) {
        byte[] result;

        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossAttackReq>(ms, req);
            byte[] info = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_AttackReq, info);
            result = packet;
        }

        return result;
    }
}

public class MiracleKDBossTakeAwardMessage : Message<MiracleKDBossTakeAwardMessage>
{
    /// <summary>
    /// Same steps as the other builders, stamped with the TakeAwardReq opcode. The returned array
    /// is the complete packet from MakePacket.
    /// </summary>
    public override byte[] GetData<CmdKDBossTakeAwardReq>(CmdKDBossTakeAwardReq req) {
        byte[] result;

        using (MemoryStream ms = new MemoryStream())
        {
            ProtoBuf.Serializer.Serialize<CmdKDBossTakeAwardReq>(ms, req);
            byte[] info = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdKDBoss.CmdKDBoss_TakeAwardReq, info);
            result = packet;
        }

        return result;
    }

}
