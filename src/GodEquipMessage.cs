/*
 * Packs god-equipment requests for sending. Each builder serializes the caller's request object
 * with protobuf-net, copies the bytes out of a MemoryStream, and hands them with a
 * Proto.CmdGodEquip command id to Net.MessageHelper.Instance.MakePacket, returning the finished
 * byte array. The builders hold no fields, so they can be called repeatedly and in any order.
 * GodEquipStatusEvt at the end stands apart from them, with no base class and no members.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

/// <summary>
/// Sends CmdGodEquip_StatusReq; search by the enum member rather than the class name when tracing
/// this packet.
/// </summary>
public class GodEquipStatueReq : Message<GodEquipStatueReq>
{
    public override byte[] GetData<CmdGodEquipStatusReq>(CmdGodEquipStatusReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipStatusReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_StatusReq, body);
            return data;
        }
    }
}



public class GodEquipDataReq : Message<GodEquipDataReq>
{
    public override byte[] GetData<CmdGodEquipDataReq>(CmdGodEquipDataReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipDataReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_DataReq, body);
            return data;
        }
    }
}

/// <summary>
/// A single placement uses CmdGodEquip_PutReq, while the all-at-once variant GodEquipPutAllReq
/// sends CmdGodEquip_OneBottonPutReq.
/// </summary>
public class GodEquipPutOneReq : Message<GodEquipPutOneReq> 
{
    public override byte[] GetData<CmdGodEquipPutReq>(CmdGodEquipPutReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipPutReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_PutReq, body);
            return data;
        }
    }
}



public class GodEquipPutAllReq : Message<GodEquipPutAllReq> 
{
    public override byte[] GetData<CmdGodEquipOneBottonPutReq>(CmdGodEquipOneBottonPutReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipOneBottonPutReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_OneBottonPutReq, body);
            return data;
        }
    }
}



public class GodEquipActivateAttrReq : Message<GodEquipActivateAttrReq>
{
    public override byte[] GetData<CmdGodEquipActivateAttrReq>(CmdGodEquipActivateAttrReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipActivateAttrReq>(ms, req);
            byte[] body = ms.ToArray();
            // The enum member is spelled ActAttrReq, shorter than the class and type-parameter
            // names, so a search for ActivateAttr will not find this id.
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_ActAttrReq, body);
            return data;
        }
    }
}
/// <summary>
/// Sends CmdGodEquip_RefineReq, and GodEquipReplaceReq below sends CmdGodEquip_RefineConfirmReq.
/// The class names do not mention refine, so the enum members are the link between the two.
/// </summary>
public class GodEquipStrenghReq : Message<GodEquipStrenghReq>
{
    public override byte[] GetData<CmdGodEquipRefineReq>(CmdGodEquipRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipRefineReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_RefineReq, body);
            return data;
        }
    }
}


public class GodEquipReplaceReq : Message<GodEquipReplaceReq>
{
    public override byte[] GetData<CmdGodEquipRefineConfirmReq>(CmdGodEquipRefineConfirmReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipRefineConfirmReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_RefineConfirmReq, body);
            return data;
        }
    }
}

public class GodEquipChangeLockAttrReq : Message<GodEquipChangeLockAttrReq>
{
    public override byte[] GetData<CmdGodEquipChangeLockAttrReq>(CmdGodEquipChangeLockAttrReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdGodEquipChangeLockAttrReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdGodEquip.CmdGodEquip_ChangeLockAttrReq, body);
            return data;
        }
    }
}




/// <summary>
/// Declares no fields, methods or base type, so an instance carries no data of its own.
/// </summary>
public class GodEquipStatusEvt
{
}
