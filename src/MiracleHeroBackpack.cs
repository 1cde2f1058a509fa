/*
 * Keeps a hero's inventory state on the client: bag items, equipped items per occupation and body
 * position, and a per-position cache of allowed gem types. It answers queries about them for the
 * rest of the game. Most lookups scan the bag's values linearly rather than using the dictionary
 * keys. Item data is read from the InfoMgr tables. Usability checks read the online hero's
 * occupation, level and stats from the MiracleHero singleton.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logic;
using System.Linq;



public class MiracleHeroBackpack
{
    /// <summary>
    /// Bag capacity; GetFreeBagCount subtracts the current item count from it.
    /// </summary>
    public uint size;
    public uint maxSize;
    public uint unlocktimes;
    public ulong unEquipItemGridID; // 脱下的装备的位置

    /// <summary>
    /// Bag contents. The uint keys are never used for lookup in this class; every query scans the
    /// values and matches infoId or itemId.
    /// </summary>
    private Dictionary<uint, MiracleItemInfo> bagItemsDic;

    public Dictionary<uint, MiracleItemInfo> BagItemsDic
    {
        // Lazily creates an empty dictionary, so assigning null through the setter makes the next
        // read return a fresh, empty bag.
        get
        {
            if (bagItemsDic == null)
            {
                bagItemsDic = new Dictionary<uint, MiracleItemInfo>();
            }
            return bagItemsDic;
        }
        set { bagItemsDic = value; }
    }


    public uint GetFreeBagCount
    {
        // Unsigned arithmetic, e.g. size 40 with 12 entries gives 28 free slots.
        get { return size - (uint)BagItemsDic.Count; }
    }

    private List<ulong> allItemsList;

    public List<ulong> AllItemsList
    {
        get
        {
            if (allItemsList == null)
            {
                allItemsList = new List<ulong>();
            }
            return allItemsList;
        }
        set
        {
            allItemsList = value;
        }
    }

    public bool isRebackEquip = false; //是否刷新装备

    /// <summary>
    /// Shared result list that the single-argument GetItemByItemType clears and refills on every
    /// call.
    /// </summary>
    private List<MiracleItemInfo> gemBag;

    public List<MiracleItemInfo> GemBag
    {
        get
        {
            if (gemBag == null)
            {
                gemBag = new List<MiracleItemInfo>();
            }
            return gemBag;
        }
        set { gemBag = value; }
    }

    /// <summary>
    /// Cache from body position to the set of gem type strings allowed there, built from
    /// GemPosBodyInfo.genType the first time that position is queried.
    /// </summary>
    private Dictionary<int, HashSet<string>> gemBodyType;
    public Dictionary<int, HashSet<string>> GemBodyType
    {
        get
        {
            if (gemBodyType == null)
            {
                gemBodyType = new Dictionary<int, HashSet<string>>();
            }
            return gemBodyType;
        }
        set { gemBodyType = value; }
    }


    /// <summary>
    /// Equipped items, keyed first by occupation and then by body position.
    /// </summary>
    private Dictionary<int, Dictionary<uint, MiracleItemInfo>> occBodyItemDic;
    public Dictionary<int, Dictionary<uint, MiracleItemInfo>> OccBodyItemDic
    {
        get
        {
            if (occBodyItemDic == null)
            {
                occBodyItemDic = new Dictionary<int, Dictionary<uint, MiracleItemInfo>>();
            }
            return occBodyItemDic;
        }
        set { occBodyItemDic = value; }
    }

    public Dictionary<uint, MiracleItemInfo> GetBodyEquipByOcc(int occp)
    {
        if (OccBodyItemDic.ContainsKey(occp))
        {
            return OccBodyItemDic[occp];
        }

        return null;
    }

    /// <summary>
    /// 判断是不是自己当前的身体装备
    /// </summary>
    /// <returns></returns>
    public bool IsCurEquip(MiracleItemInfo itemInfo)
    {
        // Requires an entry for the online hero's occupation; the dictionary indexer throws
        // KeyNotFoundException otherwise. The match is by server itemId, not infoId.
        Dictionary<uint, MiracleItemInfo> eqs = OccBodyItemDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
        foreach (var kv in eqs)
        {
            if (kv.Value.itemId == itemInfo.itemId)
            {
                return true;
            }
        }
        return false;
    }


    public MiracleItemInfo GetBodyItemByOccAndPosition(int occp, uint pos)
    {
        if (OccBodyItemDic.ContainsKey(occp) &&
            OccBodyItemDic[occp].ContainsKey(pos))
        {
            return OccBodyItemDic[occp][pos];
        }
        return null;
    }

    /// <summary>
    /// 判断装备身体的某个位置装备
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public bool ContainEquipByBodyPosition(int occp, uint pos)
    {
        return OccBodyItemDic.ContainsKey(occp) && OccBodyItemDic[occp].ContainsKey(pos);
    }

    public int GetNextMinPosition(int occp)
    {
        // Checks positions 0 through 9 inclusive and returns the first one that holds equipment.
        // It returns -1 when none of the ten is occupied.
        for (int i = 0, imax = 9; i <= imax; i++)
        {
            if (ContainEquipByBodyPosition(occp, (uint)i))
            {
                return i;
            }
        }
        return -1;
    }

    public MiracleItemInfo GetMiracleItemByInfoId(int itemId)
    {
        foreach (KeyValuePair<uint, MiracleItemInfo> kv in BagItemsDic)
        {
            if (kv.Value.infoId == itemId)
            {
                return kv.Value;
            }
        }
        return null;
    }

    public bool HasItemByInfoId(int infoId)
    {
        foreach (var kv in BagItemsDic)
        {
            if (kv.Value.infoId == infoId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Sums the stack counts of every bag entry with this infoId, so several stacks of one item add
    /// up. It returns 0 when none match.
    /// </summary>
    public int GetItemCountByID(int infoId)
    {
        int count = 0;

        foreach (var kv in BagItemsDic)
        {
            if (kv.Value.infoId == infoId)
            {
                count += (int)kv.Value.count;
            }
        }
        return count;
    }

    /// <summary>
    /// 通过Item的ID获取数量，这个ID是服务器返回的，，MItemInfo中的ItemId
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public int GetItemCountByItemID(ulong itemID)
    {
        int count = 0;

        foreach (var kv in BagItemsDic)
        {
            if (kv.Value.itemId == itemID)
            {
                count += (int)kv.Value.count;
            }
        }
        return count;
    }

    /// <summary>
    /// Matches the grid ID against itemId, the same field GetItemCountByItemID uses, and returns
    /// the first match or null.
    /// </summary>
    public MiracleItemInfo GetItemByGridID(ulong itemGridID)
    {
        foreach (KeyValuePair<uint, MiracleItemInfo> kv in BagItemsDic)
        {
            if (kv.Value.itemId == itemGridID)
            {
                return kv.Value;
            }
        }
        return null;
    }

    public List<MiracleItemInfo> GetItemsListByID(int itemID)
    {
        List<MiracleItemInfo> itemList = new List<MiracleItemInfo>();
        // Copies the values first, so the scan works on a snapshot of the bag.
        List<MiracleItemInfo> temp_items = new List<MiracleItemInfo>(BagItemsDic.Values);
        for (int i = 0; i < temp_items.Count; i++)
        {
            if (temp_items[i].infoId == itemID)
            {
                itemList.Add(temp_items[i]);
            }
        }

        return itemList;
    }

    /// <summary>
    /// Returns bag items of the given type that fit a gem slot of an occupied body position. It
    /// returns an empty list if the position has no equipment, or if its GemPosBodyInfo is missing
    /// or has an empty genType.
    /// </summary>
    public List<MiracleItemInfo> GetItemByItemType(ItemType type, int occp, int pos)
    {
        List<MiracleItemInfo> items = new List<MiracleItemInfo>();
        if (ContainEquipByBodyPosition(occp, (uint)pos))
        {
            GemPosBodyInfo body_info = InfoMgr<GemPosBodyInfo>.Instance.GetInfo(pos);
            if (body_info != null && !string.IsNullOrEmpty(body_info.genType))
            {
                // The first query for a position builds and caches its type set. Later queries
                // reuse the cache even if the table data changes. The cache is keyed by position
                // only, not by occupation.
                if (!GemBodyType.ContainsKey(pos))//是之前的是没有技能宝石的情况下穿装备,现在的是装备后穿技能宝石
                {
                    HashSet<string> set = new HashSet<string>();
                    // genType is a '#'-separated list, e.g. "301#302" yields the set {"301",
                    // "302"}.
                    string[] gem_types = body_info.genType.Split('#');
                    for (int types_index = 0; types_index < gem_types.Length; types_index++)
                    {
                        set.Add(gem_types[types_index]);
                    }
                    GemBodyType.Add(pos, set);

                    List<MiracleItemInfo> gem_items = new List<MiracleItemInfo>(BagItemsDic.Values);
                    for (int gem_index = 0; gem_index < gem_items.Count; gem_index++)
                    {
                        ItemInfo gem_info = InfoMgr<ItemInfo>.Instance.GetInfo(gem_items[gem_index].infoId);
                        if (gem_info != null && gem_info.type == (int)type)
                        {
                            // Integer division drops the last two digits of the item's table id,
                            // e.g. itemId 30512 becomes "305", and the item is kept only if that
                            // string is in the allowed set.
                            if (set.Contains((gem_info.itemId / 100).ToString()))
                            {
                                items.Add(gem_items[gem_index]);
                            }
                        }
                    }
                }
                else
                {
                    List<MiracleItemInfo> gem_items = new List<MiracleItemInfo>(BagItemsDic.Values);
                    for (int gem_index = 0; gem_index < gem_items.Count; gem_index++)
                    {
                        ItemInfo gem_info = InfoMgr<ItemInfo>.Instance.GetInfo(gem_items[gem_index].infoId);
                        if (gem_info != null && gem_info.type == (int)type)
                        {
                            if (GemBodyType[pos].Contains((gem_info.itemId / 100).ToString()))
                            {
                                items.Add(gem_items[gem_index]);
                            }
                        }
                    }
                }
            }
        }
        return items;
    }

    /// <summary>
    /// Returns the shared GemBag list itself, not a copy. A later call clears and refills it, which
    /// changes any list a caller kept.
    /// </summary>
    public List<MiracleItemInfo> GetItemByItemType(ItemType type)
    {
        GemBag.Clear();
        List<MiracleItemInfo> gem_items = new List<MiracleItemInfo>(BagItemsDic.Values);
        for (int i = 0; i < gem_items.Count; i++)
        {
            ItemInfo gem_info = InfoMgr<ItemInfo>.Instance.GetInfo(gem_items[i].infoId);
            if (gem_info != null && gem_info.type == (int)type)
            {
                GemBag.Add(gem_items[i]);
            }
        }
        return GemBag;
    }

    /// <summary>
    /// 返回除装备位10 的其他东西
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public List<MiracleItemInfo> ReBuildItemList(List<MiracleItemInfo> list)
    {
        // Merges entries by infoId into new MiracleItemInfo objects, and only infoId and count are
        // copied. The input items are not modified, because the first occurrence is cloned and
        // later counts are added to the clone.
        Dictionary<int, MiracleItemInfo> removeRepetition_list = new Dictionary<int, MiracleItemInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            // Entries whose infoId leaves remainder 10 modulo 100 are dropped, e.g. 3010. Stacks
            // of 2001 with counts 3 and 5 become one entry with count 8.
            if (list[i].infoId % 100 != 10)
            {
                if (removeRepetition_list.ContainsKey(list[i].infoId))
                {
                    removeRepetition_list[list[i].infoId].count += list[i].count;
                }
                else
                {
                    MiracleItemInfo itemInfo = new MiracleItemInfo();
                    itemInfo.infoId = list[i].infoId;
                    itemInfo.count = list[i].count;
                    removeRepetition_list.Add(list[i].infoId, itemInfo);
                }

            }

        }
        return new List<MiracleItemInfo>(removeRepetition_list.Values);
    }



    // 某个装备是否是自己职业的
    public bool IsMyOccupation(int itemID)
    {
        return IsAccordOccupationItem(itemID, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
    }

    // 某个装备是否属于occ的职业限定
    public bool IsAccordOccupationItem(int itemID, int occ)
    {
        // A missing EquipBaseInfo row yields false.
        EquipBaseInfo info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemID);

        if (info == null)
        {
            return false;
        }

        bool isMyOccupation = true;

        // An empty occpu field allows every occupation. Otherwise the occupation must exactly
        // equal one of the '#'-separated entries, e.g. "1#3" matches 3 but not 13.
        if (!string.IsNullOrEmpty(info.occpu))
        {
            string[] occSplit = info.occpu.Split('#');
            isMyOccupation = (-1 != Array.IndexOf(occSplit, occ.ToString()));
        }

        return isMyOccupation;
    }


    public bool IsEmergencyItemEnough()
    {
        // True when the bag holds at least one of infoId 1006 across all stacks.
        return GetItemCountByID(1006) > 0;//应急药水判断
    }

    // 更新是否可以装备
    public bool UpdateCanEquip(ItemInfo item)
    {
        EquipBaseInfo equip_info; // 只有装备可以装备，道具采集使用
        equip_info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(item.itemId);
        // Returns true when the item's use level or any stat requirement exceeds the online hero's
        // current value, and false only when all five are met. equip_info is looked up by
        // item.itemId and is dereferenced without a null check, so the item needs an EquipBaseInfo
        // row.
        if (item.useLevel > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level ||
            equip_info.intelNed > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.inte ||
            equip_info.physNed > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.phys ||
            equip_info.aligNed > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.agile ||
            equip_info.powerNed > (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.stre)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// 判断此物品能否个当前职业的玩家使用
    /// </summary>
    /// <param name="itemID"></param>
    /// <returns></returns>
    public bool IsMyOccupationGroup(int itemID)
    {
        EquipBaseInfo equip_info; // 只有装备可以装备，道具采集使用
        equip_info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemID);
        bool useable = false;
        // Empty occpu means usable by all. Otherwise the item is usable if any listed occupation
        // shares an OccupationInfo group with the hero's occupation, so a sibling occupation in
        // the same group also qualifies.
        if (string.IsNullOrEmpty(equip_info.occpu))
        {
            useable = true;
        }
        else
        {
            string[] occps = equip_info.occpu.Split('#');
            OccupationInfo myOccInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            for (int i = 0; i < occps.Length; i++)
            {
                // int.Parse throws on a non-numeric entry. The OccupationInfo lookups are not
                // null-checked, so each listed occupation and the hero's own must exist in the
                // table.
                int occupation = int.Parse(occps[i]);
                OccupationInfo occInfo = InfoMgr<OccupationInfo>.Instance.GetInfo(occupation);
                if (occInfo.group == myOccInfo.group)
                {
                    useable = true;
                    break;
                }
            }
        }
        return useable;
    }

    /// <summary>
    /// 是否职业限制
    /// </summary>
    /// <param name="occcanuse">职业字段</param>
    /// <returns></returns>
    public bool IsOccCanUse(string occcanuse)
    {
        bool ret = true;
        // Null or empty means no restriction. A '#'-separated list requires an exact match with
        // one entry, and a single value requires exact string equality with the hero's occupation.
        if (!string.IsNullOrEmpty(occcanuse))
        {
            if (occcanuse.Contains("#"))
            {
                string[] appearOccSplit = occcanuse.Split('#');
                ret = (-1 != Array.IndexOf(appearOccSplit, Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()));
            }
            else
            {
                ret = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString() == occcanuse;
            }
        }
        return ret;
    }

    /// <summary>
    /// 判断物品是否为当前可使用物品（不包含革命圣殿特殊判断）
    /// </summary>
    /// <param name="info"></param>
    public bool IsItemCanUse(ItemInfo info)
    {
        if (info == null)
        {
            return false;
        }

        // An item must pass the occupation check first. If it also names a function limit id, that
        // id must be numeric, and the result then depends on whether MiracleFunctionPushManager
        // reports the function as pushed.
        bool useable = IsOccCanUse(info.occCanUse);
        if (useable)//可用
        {
            if (!string.IsNullOrEmpty(info.funcLimitId))
            {
                int funLimitId = int.Parse(info.funcLimitId);
                return MiracleFunctionPushManager.Instance.IsFuncPush(funLimitId);
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 判断物品是否为当前可使用物品（不包含革命圣殿特殊判断）
    /// </summary>
    public bool IsItemCanUse(int itemID)
    {
        // Returns false when the id has no ItemInfo row, because the overload above treats null as
        // unusable.
        ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(itemID);
        return IsItemCanUse(info);
    }


}
