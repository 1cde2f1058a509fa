/*
 * Builds outgoing packets for requests whose ids come from nine Cmd enums: CmdActive, CmdRole,
 * CmdCharge, CmdGm, CmdMedicine, CmdNewGuide, CmdNextDayReward, CmdRedPacket and CmdMap. Each
 * GetData serializes its request with protobuf-net into a short-lived MemoryStream, copies the
 * bytes, and wraps them under one fixed id through MessageHelper.Instance.MakePacket. No class
 * keeps state, so wrappers can be called in any order and repeatedly. Only the request type name
 * and the enum member change from class to class.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Role, guide, medicine, charge, red packet and other requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class ActiveCompleteShareReq : Message<ActiveCompleteShareReq>
{
    /// <summary>
    /// The bracketed name is this method's own type parameter and hides the Proto class inside the
    /// body; whatever req holds is sent under CmdActive_CompleteShareReq.
    /// </summary>
    public override byte[] GetData<CmdActiveCompleteShareReq>(CmdActiveCompleteShareReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdActive.CmdActive_CompleteShareReq, data);
            return packet;
        }
    }
}
public class BackLobbyMessage : Message<BackLobbyMessage>
{
    /// <summary>
    /// Three classes in this file use CmdRole: this one, LogOutMessage and LoginMessage. Each
    /// passes a different member, so their packets remain distinguishable by id.
    /// </summary>
    public override byte[] GetData<CmdRoleReturnLobbyReq>(CmdRoleReturnLobbyReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRole.CmdRole_ReturnLobbyReq, data);
            return packet;
        }
    }
}
public class ChargeTRMessage : Message<ChargeTRMessage>
{
    /// <summary>
    /// ChargeTRMessage and ChargeVNMessage both use CmdCharge but with different members,
    /// CmdCharge_TRChargeReq and CmdCharge_VNTransIdReq, and different request types.
    /// </summary>
    public override byte[] GetData<CmdChargeTRChargeReq>(CmdChargeTRChargeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdCharge.CmdCharge_TRChargeReq, data);
            return packet;
        }
    }
}
public class ChargeVNMessage : Message<ChargeVNMessage>
{
    public override byte[] GetData<CmdChargeVNTransIdReq>(CmdChargeVNTransIdReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdCharge.CmdCharge_VNTransIdReq, data);
            return packet;
        }
    }
}
public class GMMessage : Message<GMMessage>
{
    /// <summary>
    /// The payload is whatever req carries; this wrapper adds only the CmdGm_GmReq id and performs
    /// no checks on the content.
    /// </summary>
    public override byte[] GetData<CmdGmReq>(CmdGmReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdGm.CmdGm_GmReq, data);
            return packet;
        }
    }
}
public class LogOutMessage : Message<LogOutMessage>
{
    public override byte[] GetData<CmdRoleExitGameReq>(CmdRoleExitGameReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRole.CmdRole_ExitGameReq, data);
            return packet;
        }
    }
}
public class LoginMessage : Message<LoginMessage>
{
    /// <summary>
    /// If Serialize throws, the using block still disposes the stream and no packet is built, so a
    /// caller that sends the return value never sends a partial login payload.
    /// </summary>
    public override byte[] GetData<CmdRoleLoginReq>(CmdRoleLoginReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRole.CmdRole_LoginReq, data);
            return packet;
        }
    }
}
public class MedicineAutoBackLimitMsg : Message<MedicineAutoBackLimitMsg>
{
    /// <summary>
    /// The three medicine wrappers map to CmdMedicine_SetPerReq, CmdMedicine_PoolBuyReq and
    /// CmdMedicine_FirstAidReq. Their class names do not follow the member names, so look up the id
    /// here instead of guessing from the class name.
    /// </summary>
    public override byte[] GetData<CmdMedicineSetPerReq>(CmdMedicineSetPerReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMedicine.CmdMedicine_SetPerReq, data);
            return packet;
        }
    }
}
public class MedicineAutoBuyMsg : Message<MedicineAutoBuyMsg>
{
    public override byte[] GetData<CmdMedicinePoolBuyReq>(CmdMedicinePoolBuyReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMedicine.CmdMedicine_PoolBuyReq, data);
            return packet;
        }
    }
}
public class MedicineData : Message<MedicineData>
{
    public override byte[] GetData<CmdMedicineFirstAidReq>(CmdMedicineFirstAidReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMedicine.CmdMedicine_FirstAidReq, data);
            return packet;
        }
    }
}
public class NewGuideMessage : Message<NewGuideMessage>
{
    /// <summary>
    /// CmdNewGuide_FinishGuideReq here and CmdNewGuide_FinishedGuideReq in NewGuideSaveMessage
    /// differ only by the letters ed, as do their request types.
    /// </summary>
    public override byte[] GetData<CmdNewGuideFinishGuideReq>(CmdNewGuideFinishGuideReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdNewGuide.CmdNewGuide_FinishGuideReq, data);
            return packet;
        }
    }
}
public class NewGuideSaveMessage : Message<NewGuideSaveMessage>
{
    public override byte[] GetData<CmdNewGuideFinishedGuideReq>(CmdNewGuideFinishedGuideReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdNewGuide.CmdNewGuide_FinishedGuideReq, data);
            return packet;
        }
    }
}
public class NextDayRewardMessage : Message<NextDayRewardMessage>
{
    /// <summary>
    /// Uses CmdNextDayReward_GetReq, the only member taken from that enum in this file.
    /// </summary>
    public override byte[] GetData<CmdNextDayRewardGetReq>(CmdNextDayRewardGetReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdNextDayReward.CmdNextDayReward_GetReq, data);
            return packet;
        }
    }
}
public class RedPacketDataReq : Message<RedPacketDataReq>
{
    /// <summary>
    /// The five red packet wrappers all take ids from CmdRedPacket, not from the RedPacket.ProtoDef
    /// enum declared elsewhere.
    /// </summary>
    public override byte[] GetData<CmdRedPacketDataReq>(CmdRedPacketDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRedPacket.CmdRedPacket_DataReq, data);
            return packet;
        }
    }
}
public class RedPacketDataUnWatchReq : Message<RedPacketDataUnWatchReq>
{
    /// <summary>
    /// Type and member are spelled UnWhatch, while the class is named UnWatch; the Proto names must
    /// be written as declared for this to compile.
    /// </summary>
    public override byte[] GetData<CmdRedPacketDataUnWhatchReq>(CmdRedPacketDataUnWhatchReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRedPacket.CmdRedPacket_DataUnWhatchReq, data);
            return packet;
        }
    }
}
public class RedPacketGiveOutReq : Message<RedPacketGiveOutReq>
{
    public override byte[] GetData<CmdRedPacketGiveOutReq>(CmdRedPacketGiveOutReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRedPacket.CmdRedPacket_GiveOutReq, data);
            return packet;
        }
    }
}
public class RedPacketLookUpReq : Message<RedPacketLookUpReq>
{
    public override byte[] GetData<CmdRedPacketLookUpReq>(CmdRedPacketLookUpReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRedPacket.CmdRedPacket_LookUpReq, data);
            return packet;
        }
    }
}
public class RedPacketOpenReq : Message<RedPacketOpenReq>
{
    public override byte[] GetData<CmdRedPacketOpenReq>(CmdRedPacketOpenReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdRedPacket.CmdRedPacket_OpenReq, data);
            return packet;
        }
    }
}
public class SwitchSceneMessage : Message<SwitchSceneMessage>
{
    /// <summary>
    /// The only wrapper here using CmdMap; it sends CmdMap_RoleChgMapReq.
    /// </summary>
    public override byte[] GetData<CmdMapRoleChgMapReq>(CmdMapRoleChgMapReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdMap.CmdMap_RoleChgMapReq, data);
            return packet;
        }
    }
}
