/*
 * Reads one shop item row: id, the name string, then fourteen Int32 columns in declaration order,
 * keyed by id.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class ShopItenInfo : IInfo
{
    public int id; //ID 
    public string name; //物品名 
    public int itemNameid; //物品名称ID 
    public int itemDes; //物品描述ID 
    public int shopID; //商店ID 
    public int occupationGroup; //职业组 
    public int levelMin; //等级下限 
    public int levelMax; //等级上限 
    public int highLadderMin; //天阶下限 
    public int itemID; //物品ID 
    public int numlim; //限购数量 
    public int coinType; //货币类型 60行政力 61声望 62帮派声望 70VIP经验 74 积分 
    public int priceMin; //价格下限 
    public int priceMax; //价格上限 
    public int priceRate; //价格浮动比例 (这里价格上限，价格下限都是用来控制系统随机刷新的，玩家自主购买无效)
    public int sortID; //排序 
    
    public void Load(BinaryReader reader)
    {
        // After the name string the rest is fixed width, 14 × 4 = 56 bytes, so a record whose name
        // is two UTF-8 bytes long takes 4 + 4 + 2 + 56 = 66 bytes.
        id = reader.ReadInt32();
        { int len = reader.ReadInt32(); name = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        itemNameid = reader.ReadInt32();
        itemDes = reader.ReadInt32();
        shopID = reader.ReadInt32();
        occupationGroup = reader.ReadInt32();
        // levelMin and levelMax are read as two separate values; Load does not relate them to each
        // other.
        levelMin = reader.ReadInt32();
        levelMax = reader.ReadInt32();
        highLadderMin = reader.ReadInt32();
        itemID = reader.ReadInt32();
        numlim = reader.ReadInt32();
        coinType = reader.ReadInt32();
        priceMin = reader.ReadInt32();
        priceMax = reader.ReadInt32();
        priceRate = reader.ReadInt32();
        sortID = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
