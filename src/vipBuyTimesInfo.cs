/*
 * Reads one row of nine Int32 price and cost fields keyed by id in declared order, so each record
 * is exactly 36 bytes.
 */
using System;
using System.IO;

[Serializable]
public class vipBuyTimesInfo : IInfo
{
    public int id;
    public int arenaPriceType;
    public int arenaPrice;
    public int braveReturnPriveType;
    public int braveReturnPrive;
    public int guildContriCyanite;
    public int guildContriDimond;
    public int blackShopCostDimond;
    public int RuneShopCostDimond;
    /// <summary>
    /// No strings are read, so a short stream fails with EndOfStreamException, never through a bad
    /// length prefix.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        arenaPriceType = reader.ReadInt32();
        arenaPrice = reader.ReadInt32();
        braveReturnPriveType = reader.ReadInt32();
        braveReturnPrive = reader.ReadInt32();
        guildContriCyanite = reader.ReadInt32();
        guildContriDimond = reader.ReadInt32();
        blackShopCostDimond = reader.ReadInt32();
        RuneShopCostDimond = reader.ReadInt32();
    }
    public int GetKey()
    {
        return id;
    }
}
