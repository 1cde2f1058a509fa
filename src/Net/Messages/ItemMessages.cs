/*
 * Turns item, bag, compose and depot request objects into byte packets ready to send. Every class
 * follows one pattern: its GetData override serializes the request with protobuf-net into a
 * MemoryStream, copies the bytes out, and hands them with a fixed message id to
 * MessageHelper.Instance.MakePacket. It then returns that method's result unchanged. The classes
 * hold no fields of their own, so one GetData call does not depend on an earlier one. Each class
 * passes itself as the type argument of Message, and the request type name and the id are the only
 * things that differ between them.
 */
using System.IO;
using Net;
using Proto;
using ProtoBuf;

/// <summary>
/// Item, bag and warehouse requests. Each wrapper serializes its request and wraps it under that request's id from the
/// Cmd enums of src/Proto.
/// </summary>
public class BagUnlockMessage : Message<BagUnlockMessage>
{
    /// <summary>
    /// The name in angle brackets is this method's own type parameter, and inside the body it hides
    /// the Proto class of the same name. req is therefore serialized as whatever type the caller
    /// binds it to, while the id below stays CmdItem_AddItemBagSizeReq.
    /// </summary>
    public override byte[] GetData<CmdItemAddItemBagSizeReq>(CmdItemAddItemBagSizeReq req)
    {
        // The stream lives only for this call and is disposed when the block ends, even if
        // serialization throws; in that case nothing is returned and the exception reaches the
        // caller.
        using (MemoryStream ms = new MemoryStream())
        {
            // Serialize writes req in protocol buffer format, using the contract protobuf-net
            // resolves for the actual runtime type of req.
            Serializer.Serialize(ms, req);
            // ToArray copies only the bytes written, not the stream's spare capacity, so
            // data.Length equals the serialized size and the copy stays valid after disposal.
            byte[] data = ms.ToArray();
            // The enum member is narrowed to ushort, the type MakePacket takes for the id. This id
            // is the only per-class value, so a class copied from another one that keeps the old
            // member would send its payload under the other request's id.
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_AddItemBagSizeReq, data);
            return packet;
        }
    }
}
public class ItemArchangelEquipRecoverReqMessage : Message<ItemArchangelEquipRecoverReqMessage>
{
    public override byte[] GetData<CmdItemArchangelEquipRecoverReq>(CmdItemArchangelEquipRecoverReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_ArchangelEquipRecoverReq, data);
            return packet;
        }
    }
}
/// <summary>
/// The id here comes from CmdCompose; every other class in this file takes its id from CmdItem.
/// </summary>
public class ItemCompound : Message<ItemCompound>
{
    public override byte[] GetData<CmdComposeComposeReq>(CmdComposeComposeReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdCompose.CmdCompose_ComposeReq, data);
            return packet;
        }
    }
}
public class ItemEquipEnchanceReq : Message<ItemEquipEnchanceReq>
{
    public override byte[] GetData<CmdItemEquipEnchanceReq>(CmdItemEquipEnchanceReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_EquipEnchanceReq, data);
            return packet;
        }
    }
}
/// <summary>
/// CmdItemEquip and the member CmdItem_Equip lack the Req suffix that most requests in this file
/// carry, so search for them by these exact names.
/// </summary>
public class ItemEquipMessage : Message<ItemEquipMessage>
{
    public override byte[] GetData<CmdItemEquip>(CmdItemEquip req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_Equip, data);
            return packet;
        }
    }
}
public class ItemRebackMessage : Message<ItemRebackMessage>
{
    public override byte[] GetData<CmdItemEquipRecoverReq>(CmdItemEquipRecoverReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_EquipRecoverReq, data);
            return packet;
        }
    }
}
public class ItemSellMessage : Message<ItemSellMessage>
{
    public override byte[] GetData<CmdItemSellReq>(CmdItemSellReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_SellReq, data);
            return packet;
        }
    }
}
public class ItemSetAutoRecoverFlagReq : Message<ItemSetAutoRecoverFlagReq>
{
    public override byte[] GetData<CmdItemSetAutoRecoverFlagReq>(CmdItemSetAutoRecoverFlagReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_SetAutoRecoverFlagReq, data);
            return packet;
        }
    }
}
public class ItemSuitClick : Message<ItemSuitClick>
{
    public override byte[] GetData<CmdItemSuitClickReq>(CmdItemSuitClickReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_SuitClickReq, data);
            return packet;
        }
    }
}
/// <summary>
/// Pairs CmdItemUnEquip with CmdItem_UnEquip, again without a Req suffix.
/// </summary>
public class ItemUnEquipMessage : Message<ItemUnEquipMessage>
{
    public override byte[] GetData<CmdItemUnEquip>(CmdItemUnEquip req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdItem_UnEquip, data);
            return packet;
        }
    }
}
/// <summary>
/// The depot classes from here on still take their ids from CmdItem, under members prefixed
/// CmdDepot_, not from a separate depot enum.
/// </summary>
public class OpenWareHousePages : Message<OpenWareHousePages>
{
    public override byte[] GetData<CmdDepotItemListReq>(CmdDepotItemListReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdDepot_ItemListReq, data);
            return packet;
        }
    }
}
public class WareHouseDeposit : Message<WareHouseDeposit>
{
    public override byte[] GetData<CmdDepotItemInReq>(CmdDepotItemInReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdDepot_ItemInReq, data);
            return packet;
        }
    }
}
public class WareHouseOut : Message<WareHouseOut>
{
    public override byte[] GetData<CmdDepotItemOutReq>(CmdDepotItemOutReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdDepot_ItemOutReq, data);
            return packet;
        }
    }
}
public class WareHouseSort : Message<WareHouseSort>
{
    public override byte[] GetData<CmdDepotSortReq>(CmdDepotSortReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdDepot_SortReq, data);
            return packet;
        }
    }
}
public class WareHouseUnlock : Message<WareHouseUnlock>
{
    public override byte[] GetData<CmdDepotUnlockReq>(CmdDepotUnlockReq req)
    {
        using (MemoryStream ms = new MemoryStream())
        {
            Serializer.Serialize(ms, req);
            byte[] data = ms.ToArray();
            byte[] packet = MessageHelper.Instance.MakePacket((ushort)CmdItem.CmdDepot_UnlockReq, data);
            return packet;
        }
    }
}
