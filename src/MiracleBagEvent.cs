/*
 * Declares event types for bag, equipment and item changes. Most keep only the values their
 * constructors receive in public fields, and several are empty.
 */
using Net;
using Proto;
using ProtoBuf;
using System.Collections.Generic;

//背包道具更新(CmdItemUpdate)
public class MiracleBagItemEvt
{
    /// <summary>
    /// Holds the same List object passed to the constructor, so later changes to that list show
    /// through this field.
    /// </summary>
    public List<Item> items;
    public MiracleBagItemEvt(List<Item> temps)
    {
        items = temps;
    }
}

//新增道具(CmdItemAddNewItems)
public class MiracleBagAddNewItemEvt
{
    public ulong itemGridID = 0;
    public MiracleBagAddNewItemEvt(ulong itemGridID)
    {
        this.itemGridID = itemGridID;
    }
}

//同步背包(CmdItemBagSyncAll)
public class MiracleWareHouseEvt
{

}

//身上装备
public class MiracleBodyItemEvt
{
    public int occupation = 0;
    public bool update = false;
    /// <summary>
    /// Leaves update false; only the two-argument constructor sets it.
    /// </summary>
    public MiracleBodyItemEvt(int occp)
    {
        occupation = occp;
    }
    public MiracleBodyItemEvt(int occp,bool up)
    {
        occupation = occp;
        update = up;
    }
}

//宝石镶嵌
public class MiracleAutoEnhanceEvt
{

}

//更新背包大小
public class MiracleBagSizeNtf
{
    public CmdItemAddItemBagSizeNtf ntf;
    public MiracleBagSizeNtf(CmdItemAddItemBagSizeNtf _ntf)
    {
        ntf = _ntf;
    }
}

public class MiracleBagMoneyNtf
{

}

//物品合成事件
public class MiracleItemComposeEvt
{

}
//sell
public class MiracleEquipSellReback
{
    /// <summary>
    /// The constructor always overwrites the -1 default.
    /// </summary>
    public int pos = -1;
    public MiracleEquipSellReback(int p)
    {
        pos = p;
    }
}

public class MiracleGemItemUpdate
{
    public ulong itemId = 0;
    public int infoId = 0;
    public MiracleGemItemUpdate(ulong id, int ifId)
    {
        itemId = id;
        infoId = ifId;
    }
}

public class MiracleItemUpdateEvt
{
}
