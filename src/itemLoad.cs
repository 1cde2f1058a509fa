/*
 * Defines row types that each fill their public fields from a BinaryReader in Load and return one
 * integer as the key through GetKey. Integers are 4 bytes, and strings are a 4-byte byte count
 * followed by UTF-8 bytes, read in declaration order.
 */
using System;
using System.IO;

/// <summary>
/// Keyed by num. Three integers make 12 bytes per record.
/// </summary>
[Serializable]
public class ItemBagUnlockInfo : IInfo
{
    public int num;
    public int price;
    public int warePrice;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.num;
    }

    public ItemBagUnlockInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        num = reader.ReadInt32();
        price = reader.ReadInt32();
        warePrice = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Keyed by id. The three ingredient slots are six separate fields, not arrays, and icon and
/// succItem are the only strings. With both strings empty a record is 17 integers plus 2 prefixes,
/// 76 bytes.
/// </summary>
[Serializable]
public class ItemCompoundInfo : IInfo
{
    public int id;
    public int nameId;
    public int type;
    public int typeId;
    public string icon;
    public int dic;
    public int item1Id;
    public int item1Num;
    public int item2Id;
    public int item2Num;
    public int item3Id;
    public int item3Num;
    public int coinCost;
    public int succPoint;
    public string succItem;
    public int isChild;
    public int bindType;
    public int compunndTips;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public ItemCompoundInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        nameId = reader.ReadInt32();
        type = reader.ReadInt32();
        typeId = reader.ReadInt32();
        int iconLen = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(iconLen));
        dic = reader.ReadInt32();
        item1Id = reader.ReadInt32();
        item1Num = reader.ReadInt32();
        item2Id = reader.ReadInt32();
        item2Num = reader.ReadInt32();
        item3Id = reader.ReadInt32();
        item3Num = reader.ReadInt32();
        coinCost = reader.ReadInt32();
        succPoint = reader.ReadInt32();
        int succItemLen = reader.ReadInt32();
        succItem = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(succItemLen));
        isChild = reader.ReadInt32();
        bindType = reader.ReadInt32();
        compunndTips = reader.ReadInt32();
    }
    #endregion
}
