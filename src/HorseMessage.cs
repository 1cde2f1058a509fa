/*
 * Builds horse-related packets. Each class takes a request object, serializes it with protobuf-net
 * into a MemoryStream, and passes the copied bytes with a Proto.CmdHorse command id to the shared
 * Net.MessageHelper singleton, which returns the packet bytes. No class stores anything between
 * calls, so each call simply produces a new array.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

/// <summary>
/// Despite its general name, this builder sends only the set-current-horse command.
/// </summary>
public class HorseMessage : Message<HorseMessage>
{
    public override byte[] GetData<CmdHorseSetCurrHorseReq>(CmdHorseSetCurrHorseReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseSetCurrHorseReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_SetCurrHorseReq, body);
            return data;
        }
    }
}
public class HorseExilMessage : Message<HorseExilMessage>
{
    public override byte[] GetData<CmdHorseExileReq>(CmdHorseExileReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseExileReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_ExileReq, body);
            return data;
        }
    }
}
public class HorseAdvanceMessage : Message<HorseAdvanceMessage>
{
    public override byte[] GetData<CmdHorseAdvanceReq>(CmdHorseAdvanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseAdvanceReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_AdvanceReq, body);
            return data;
        }
    }
}
public class HorseRefineMessage : Message<HorseRefineMessage>
{
    public override byte[] GetData<CmdHorseRefineReq>(CmdHorseRefineReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseRefineReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_RefineReq, body);
            return data;
        }
    }
}
public class HorseMountMessage : Message<HorseMountMessage>
{
    public override byte[] GetData<CmdHorseMountReq>(CmdHorseMountReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseMountReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_MountReq, body);
            return data;
        }
    }
}
/// <summary>
/// Despite the AddExp name, the id is CmdHorse_UseExpItemReq, so the body should be the item-use
/// request type.
/// </summary>
public class HorseMountAddExpMessage : Message<HorseMountAddExpMessage>
{
    public override byte[] GetData<CmdHorseUseExpItemReq>(CmdHorseUseExpItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseUseExpItemReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_UseExpItemReq, body);
            return data;
        }
    }
}


/// <summary>
/// Sends CmdHorse_LookupReq; the class name gives no hint of the lookup id.
/// </summary>
public class HorseInfoShow : Message<HorseInfoShow>
{
    public override byte[] GetData<CmdHorseLookupReq>(CmdHorseLookupReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdHorseLookupReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdHorse.CmdHorse_LookupReq, body);
            return data;
        }
    }
    
}
