/*
 * Keeps god-equipment state as lists of statuses, equipped items and activated attributes, plus a
 * suit attribute, and answers queries over them. Every list property creates an empty list on
 * first read, so callers can iterate or add without null checks. The query methods read
 * GodEquipList or GodEquipStatusList and look up config through InfoMgr<ItemInfo> and
 * InfoMgr<GodEquipInfo>, so those tables must be loaded before the queries run. The two Test
 * methods build fixed items and attributes in code instead of reading any table.
 */
using Proto;
using System.Collections.Generic;
public class MiracleGodEquipData
{
    /// <summary>
    /// Backing field; the getter below replaces a null here with an empty list, so assigning null
    /// through the setter just resets it on the next read.
    /// </summary>
    private List<GodEquipStatus> m_godEuiqpStatusList;
    public List<GodEquipStatus> GodEquipStatusList
    {
        get
        {
            if(m_godEuiqpStatusList == null)
            {
                m_godEuiqpStatusList = new List<GodEquipStatus>();
            }
            return m_godEuiqpStatusList;
        }
        set { m_godEuiqpStatusList = value; }
    }

    private List<GodEquipItem> m_godEquipList;
    public List<GodEquipItem> GodEquipList
    {
        get
        {
            if(m_godEquipList == null)
            {
                m_godEquipList = new List<GodEquipItem>();
            }
            return m_godEquipList;
        }
        set { m_godEquipList = value; }
    }

    private List<GodEquipActivateAttr> m_activeAttrList;
    public List<GodEquipActivateAttr> ActiveAttrList
    {
        get
        {
            if(m_activeAttrList == null)
            {
                m_activeAttrList = new List<GodEquipActivateAttr>();
            }
            return m_activeAttrList;
        }
        set { m_activeAttrList = value; }
    }

    /// <summary>
    /// Unlike the list fields, this one lazily becomes a fresh GodEquipActivateAttr, so SuitAttr is
    /// never null when read.
    /// </summary>
    private GodEquipActivateAttr m_suitAttr;
    public GodEquipActivateAttr SuitAttr
    {
        get
        {
            if(m_suitAttr == null)
            {
                m_suitAttr = new GodEquipActivateAttr();
            }
            return m_suitAttr;
        }
        set { m_suitAttr = value; }
    }

    private List<GodEquipActivateAttr> m_newAttrList;
    public List<GodEquipActivateAttr> NewActiveAttrList
    {
        get
        {
            if(m_newAttrList == null)
            {
                m_newAttrList = new List<GodEquipActivateAttr>();
            }
            return m_newAttrList;
        }
        set { m_newAttrList = value; }
    }

    public bool IsReOpen = false;


    /// <summary>
    /// Adds up the star field of every entry in the list passed in, which need not be GodEquipList;
    /// null or empty gives 0, and stars 3, 0 and 2 give 5.
    /// </summary>
    public int GetCurAllStarCount(List<GodEquipItem> list)
    {
        int curAllStarCount = 0;
        if(list!=null && list.Count>0)
        {
            for(int i=0; i< list.Count;i++)
            {
                curAllStarCount += list[i].star;
            }	
        }
        return curAllStarCount;
    }

    /// <summary>
    /// Looks only at the first item whose pos equals the argument and returns true only if it has
    /// at least 3 stars and its ItemInfo, found by confId, exists with color equal to COLOR.金色. A
    /// pos with no item, fewer stars, a missing config or another color returns false, and later
    /// items at the same pos are never checked.
    /// </summary>
    public bool IsGoldEquipByPos(int pos)
    {
        if(GodEquipList == null)
        {
            return false;
        }
        if(GodEquipList.Count == 0)
        {
            return false;
        }
        for(int i = 0; i< GodEquipList.Count; i++)
        {
            if(GodEquipList[i].pos == pos)
            {
                if(GodEquipList[i].star < 3)
                {
                    return false;
                }
                ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(GodEquipList[i].confId);
                if(info == null)
                {
                    return false;
                }
                if(info.color != (uint)notEnumLang.COLOR.金色)
                {
                    return false;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Every equipped item must pass the same three checks as IsGoldEquipByPos, stopping at the
    /// first failure; an empty list returns false, so having nothing equipped never counts.
    /// </summary>
    public bool IsAllGoldEquip()
    {
        if(GodEquipList == null)
        {
            return false;
        }

        if(GodEquipList.Count == 0)
        {
            return false;
        }
        for(int i=0; i<GodEquipList.Count;i++)
        {
            if(GodEquipList[i].star < 3)
            {
                return false;
            }
            ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(GodEquipList[i].confId);
            if(info ==null)
            {
                return false;
            }
            if (info.color != (uint)notEnumLang.COLOR.金色)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Maps nine OCC values onto three GOD_EQUIP_OCCUPATION_TYPE groups and collects every
    /// GodEquipInfo whose occucation matches, in the dictionary's enumeration order. Any other
    /// occup leaves nocc at -1, so only entries with occucation -1 are returned.
    /// </summary>
    public List<GodEquipInfo> GetOccupItemlList(int occup)
    {
        List<GodEquipInfo> OccupInfoList = new List<GodEquipInfo>();
        int nocc = -1;
        switch (occup)
        {
            case (int)OCC.OT_WAR_Chimmy:
            case (int)OCC.OT_WAR_Chimmy1:
            case (int)OCC.OT_WAR_Chimmy2:
                nocc = (int)Proto.GOD_EQUIP_OCCUPATION_TYPE.GEOT_WAR;
                break;
            case (int)OCC.OT_MASTER_Chimmy:
            case (int)OCC.OT_MASTER_Chimmy1:
            case (int)OCC.OT_MASTER_Chimmy2:
                nocc = (int)Proto.GOD_EQUIP_OCCUPATION_TYPE.GEOT_Master;
                break;
            case (int)OCC.OT_Assassin_Chimmy:
            case (int)OCC.OT_Assassin_Chimmy1:
            case (int)OCC.OT_Assassin_Chimmy2:
                nocc = (int)Proto.GOD_EQUIP_OCCUPATION_TYPE.GEOT_Assassin;
                break;
        }
        foreach (KeyValuePair<int,GodEquipInfo> item in InfoMgr<GodEquipInfo>.Instance.InfoDic)
        {
            if(nocc == item.Value.occucation)
            {
                OccupInfoList.Add(item.Value);
            }
        }
        return OccupInfoList;
    }
    /// <summary>
    /// Groups GodEquipStatusList by the classes field of each status's GodEquipInfo, looked up by
    /// the status id; each group keeps statuses in their original order, and a key exists only for
    /// classes that occur.
    /// </summary>
    public Dictionary<int, List<GodEquipStatus>> GetDownStatus()
    {
        Dictionary<int, List<GodEquipStatus>> statusDic = new Dictionary<int, List<GodEquipStatus>>();

        for (int i = 0; i < GodEquipStatusList.Count; i++)
        {
            GodEquipInfo geInfo = InfoMgr<GodEquipInfo>.Instance.GetInfo(GodEquipStatusList[i].id);
            if (!statusDic.ContainsKey(geInfo.classes))
            {
                List<GodEquipStatus> slotStatusList = new List<GodEquipStatus>();
                statusDic.Add(geInfo.classes, slotStatusList);
            }
            statusDic[geInfo.classes].Add(GodEquipStatusList[i]);
        }
        return statusDic;
    }

    /// <summary>
    /// Returns the first equipped item at bodypos, or null when none is there.
    /// </summary>
    public GodEquipItem GetBodyGodEquip(int bodypos)
    {

        for (int i = 0; i < GodEquipList.Count; i++)
        {
            if (GodEquipList[i].pos == bodypos)
            {
                return GodEquipList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Counts ActiveAttrList entries whose type is GEATTRT_LOCKD; an empty list gives 0.
    /// </summary>
    public int GetLockAttrNum()
    {
        int lockAttrNum = 0;

        if (ActiveAttrList.Count != 0)
        {
            for (int i = 0; i < ActiveAttrList.Count; i++)
            {
                GodEquipActivateAttr attrData = ActiveAttrList[i];
                if (attrData.type == (int)GodEquipActivateAttrType.GEATTRT_LOCKD)
                {
                    lockAttrNum++;
                }
            }
        }
        return lockAttrNum;
    }

    /// <summary>
    /// Builds eight items, one per listed GOD_EQUIP_POS_TYPE, with fixed confIds; only four set
    /// star, three to 3 and one to 2, and the rest keep the type's default.
    /// </summary>
    public List<GodEquipItem> GetTestEquipData()
    {
        List<GodEquipItem> list = new List<GodEquipItem>();
        GodEquipItem item1 = new GodEquipItem();
        item1.confId = 220005;
        item1.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_HELMET;
        item1.star = 3;

        GodEquipItem item2 = new GodEquipItem();
        item2.confId = 270005;
        item2.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_JIEZHI;

        GodEquipItem item3 = new GodEquipItem();
        item3.confId = 230005;
        item3.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_ARMGUARD;
        item3.star = 3;

        GodEquipItem item4 = new GodEquipItem();
        item4.confId = 294005;
        item4.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_FASHIONCOAT;

        GodEquipItem item5 = new GodEquipItem();
        item5.confId = 250005;
        item5.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_GLOVES;
        item5.star = 3;

        GodEquipItem item6 = new GodEquipItem();
        item6.confId = 280005;
        item6.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_NECKLACE;

        GodEquipItem item7 = new GodEquipItem();
        item7.confId = 240005;
        item7.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_SHOES;
        item7.star = 2;

        GodEquipItem item8 = new GodEquipItem();
        item8.confId = 260005;
        item8.pos = (int)GOD_EQUIP_POS_TYPE.GEPT_WINGS;


        list.Add(item1);
        list.Add(item2);
        list.Add(item3);
        list.Add(item4);
        list.Add(item5);
        list.Add(item6);
        list.Add(item7);
        list.Add(item8);
        return list;
    }

    /// <summary>
    /// Returns three new attributes with only attrId and attrVal assigned; each call builds new
    /// objects.
    /// </summary>
    public List<GodEquipActivateAttr> GetTestActiveAttrList()
    {
        List<GodEquipActivateAttr> list = new List<GodEquipActivateAttr>();
        GodEquipActivateAttr item1 = new GodEquipActivateAttr();
        item1.attrId = 1908;
        item1.attrVal = 200;

        GodEquipActivateAttr item2 = new GodEquipActivateAttr();
        item2.attrId = 2209;
        item2.attrVal = 300;

        GodEquipActivateAttr item3 = new GodEquipActivateAttr();
        item3.attrId = 108;
        item3.attrVal = 2000;

        list.Add(item1);
        list.Add(item2);
        list.Add(item3);
        return list;
    }
}
