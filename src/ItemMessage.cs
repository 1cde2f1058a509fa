/*
 * Builds item and pickup packets by serializing a request with protobuf-net and passing the bytes,
 * with a 16-bit command id, to Net.MessageHelper.Instance.MakePacket. The ids come from three
 * enums, Proto.CmdLoot, Proto.CmdItem and Proto.CmdPet, so the builders here do not all belong to
 * one command group.
 */
using UnityEngine;
using ProtoBuf;
using System.IO;

/// <summary>
/// Sends a loot pick-up command from Proto.CmdLoot, not an item command, despite the ItemMessage
/// name.
/// </summary>
public class ItemMessage : Message<ItemMessage>
{
    public override byte[] GetData<CmdLootPickItemReq>(CmdLootPickItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdLootPickItemReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdLoot.CmdLoot_PickItemReq, body);
            return data;
        }
    }
}

public class ItemListMessage : Message<ItemListMessage>
{
    public override byte[] GetData<CmdItemListReq>(CmdItemListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdItemListReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdItem.CmdItem_ListReq, body);
            return data;
        }
    }
}

public class ItemSortMessage : Message<ItemSortMessage>
{
    public override byte[] GetData<CmdItemSortReq>(CmdItemSortReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdItemSortReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdItem.CmdItem_SortReq, body);
            return data;
        }
    }
}

public class ItemUseMessage : Message<ItemUseMessage>
{
    public override byte[] GetData<CmdItemUseReq>(CmdItemUseReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdItemUseReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdItem.CmdItem_UseReq, body);
            return data;
        }
    }
}


/// <summary>
/// Sits among the item builders but tags its body with Proto.CmdPet.CmdPet_UseExpItemReq.
/// </summary>
public class PetUseExpItem : Message<PetUseExpItem>
{
    public override byte[] GetData<CmdPetUseExpItemReq>(CmdPetUseExpItemReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdPetUseExpItemReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdPet.CmdPet_UseExpItemReq, body);
            return data;
        }
    }
}

public class ItemRemoveMessage : Message<ItemRemoveMessage>
{
    public override byte[] GetData<CmdItemRemoveReq>(CmdItemRemoveReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize<CmdItemRemoveReq>(ms, req);
            byte[] body = ms.ToArray();
            byte[] data = Net.MessageHelper.Instance.MakePacket((ushort)Proto.CmdItem.CmdItem_RemoveReq, body);
            return data;
        }
    }
}
