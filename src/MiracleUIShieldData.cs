/*
 * A singleton holding shield state. It lazily builds caches from InfoMgr tables: shield-type
 * passive skills, skill strengthen rows grouped by skill and level, and the shield level table. It
 * also holds the level and luck values set from outside. PassiveSkillStrongInfo relies on
 * ShieldSkillLocalInfo to keep only shield skills, while PassiveSkillInfoDict groups every
 * strengthen row. IsCanUpgrade checks the next level's item costs against the backpack.
 * ClearNetData resets the level, the luck and the skill data dictionary but keeps the table
 * caches.
 */
using System.Collections.Generic;

using System.Linq;


public class MiracleUIShieldData : Singleton<MiracleUIShieldData>
{
    //天赋技能字典
    Dictionary<int, SkillData> m_shieldSkillDataDict;
    /// <summary>
    /// Created empty on first read. The shown code only creates and clears it and never adds
    /// entries.
    /// </summary>
    public Dictionary<int, SkillData> ShieldSkillDataDict
    {
        get
        {
            if (null == m_shieldSkillDataDict)
            {
                m_shieldSkillDataDict = new Dictionary<int, SkillData>();
            }
            return m_shieldSkillDataDict;
        }
    }

    //天赋技能强化信息
    Dictionary<int, Dictionary<int, SkillStrongInfo>> m_skillStrongInfoDict;
    /// <summary>
    /// Built once by keeping each strengthen row whose skillId matches a shield passive skill,
    /// keyed by skillId and then level. For example, rows (5, lv1) and (5, lv2) become {5: {1, 2}},
    /// and a later row with the same skill and level overwrites an earlier one.
    /// </summary>
    public Dictionary<int, Dictionary<int, SkillStrongInfo>> PassiveSkillStrongInfo
    {
        get
        {
            if (m_skillStrongInfoDict == null)
            {
                m_skillStrongInfoDict = new Dictionary<int, Dictionary<int, SkillStrongInfo>>();
                Dictionary<int, SkillStrongInfo>.ValueCollection values = InfoMgr<SkillStrongInfo>.Instance.InfoDic.Values;
                foreach (SkillStrongInfo info in values)
                {
                    // A linear search of the shield skill list for every strengthen row.
                    int index = ShieldSkillLocalInfo.FindIndex(x =>
                    {
                        return x.id == info.skillId;
                    });
                    if (index >= 0)
                    {
                        if (!m_skillStrongInfoDict.ContainsKey(info.skillId))
                        {
                            m_skillStrongInfoDict[info.skillId] = new Dictionary<int, SkillStrongInfo>();
                        }
                        m_skillStrongInfoDict[info.skillId][info.level] = info;
                    }
                }
            }
            return m_skillStrongInfoDict;
        }
    }

    //得到某技能某等级的强化信息
    public SkillStrongInfo GetSkillStrongInfo(int skillId, int lv)
    {
        Dictionary<int, SkillStrongInfo> dic = null;
        // Returns null when either the skill or that level is absent.
        if (PassiveSkillStrongInfo.TryGetValue(skillId, out dic))
        {
            SkillStrongInfo info = null;
            if (dic.TryGetValue(lv, out info))
            {
                return info;
            }
        }

        return null;
    }

    //天赋技能本地表信息
    List<PassiveSkillInfo> m_shieldSkillLocalInfo;
    public List<PassiveSkillInfo> ShieldSkillLocalInfo
    {
        get
        {
            // Filled once, in the table's enumeration order, with passive skills of the shield
            // type only.
            if (null == m_shieldSkillLocalInfo)
            {
                m_shieldSkillLocalInfo = new List<PassiveSkillInfo>();
                Dictionary<int, PassiveSkillInfo> d = InfoMgr<PassiveSkillInfo>.Instance.InfoDic;
                foreach (PassiveSkillInfo pasInfo in d.Values)
                {
                    if (pasInfo.type == PassiveSkillType.PassiveSkillType_Shield)
                    {
                        m_shieldSkillLocalInfo.Add(pasInfo);
                    }
                }
            }
            return m_shieldSkillLocalInfo;
        }
    }




    //当前等级
    public uint ShiledLevel { get; set; }
    //当前幸运值
    public uint LuckValue { get; set; }

    //是否已满级
    public bool IsMaxLv { get { return ShiledLevel >= LastShiledDataInfo.shieldLv; } }

    ShieldInfo m_lastShiledDataInfo;
    /// <summary>
    /// The final entry in the table's enumeration order is treated as the top level, and IsMaxLv is
    /// true once ShiledLevel reaches its shieldLv. Last() throws if the table is empty.
    /// </summary>
    public ShieldInfo LastShiledDataInfo
    {
        get
        {
            if (m_lastShiledDataInfo == null)
            {
                Dictionary<int, ShieldInfo> d = GetShiledDataInfoDict();
                m_lastShiledDataInfo = d.Values.Last();
            }
            return m_lastShiledDataInfo;
        }
    }
    Dictionary<int, ShieldInfo> m_shiledDataInfo;
    public Dictionary<int, ShieldInfo> GetShiledDataInfoDict()
    {
        if (null == m_shiledDataInfo)
        {
            // Keeps whatever reference InfoDic returns, so later reads go through that same
            // dictionary.
            m_shiledDataInfo = InfoMgr<ShieldInfo>.Instance.InfoDic;
        }
        return m_shiledDataInfo;
    }


    public ShieldInfo GetShiledDataInfo(int key)
    {
        ShieldInfo info = null;
        // Returns null for an unknown level key.
        GetShiledDataInfoDict().TryGetValue(key, out info);
        return info;
    }

    /// <summary>
    /// 下一个技能改变的等级
    /// </summary>
    /// <param name="curLv"></param>
    /// <returns></returns>
    List<ShieldInfo> m_canSkillChangeList;
    public ShieldInfo GetNextSkillChange(int curLv)
    {
        // The list is snapshotted once. The loop returns the first entry, in enumeration order,
        // whose level is above curLv and that has a positive passiveSkillID. For example, curLv 3
        // with level 5 (no skill) and level 6 (skill 12) returns level 6, and it returns null when
        // no entry matches.
        if (null == m_canSkillChangeList)
            m_canSkillChangeList = GetShiledDataInfoDict().Values.ToList();
        for (int i = 0; i < m_canSkillChangeList.Count; i++)
        {
            if (m_canSkillChangeList[i].shieldLv > curLv && m_canSkillChangeList[i].passiveSkillID > 0)
            {
                return m_canSkillChangeList[i];
            }
        }
        return null;
    }


    public bool IsCanUpgrade()
    {
        // Looks up level ShiledLevel + 1, so at the top level there is no row and the result is
        // false.
        ShieldInfo info = GetShiledDataInfo((int)Singleton<MiracleUIShieldData>.Instance.ShiledLevel + 1);
        if (info != null)
        {
            int[] ids = info.itemID;
            int[] values = info.itemValue;
            // Each positive id is paired by index with itemValue as the needed count, and ids of 0
            // or less are skipped. An unknown item or any short count returns false: ids [101, 0]
            // and values [3, 0] with 2 in the backpack give false.
            for (int i = 0; i < ids.Length; i++)
            {
                int id = ids[i];
                if (id > 0)
                {
                    ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(id);
                    if (null != itemInfo)
                    {
                        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                        if (count < values[i])
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }

        }
        else
        {
            return false;
        }
        return true;
    }

    //清除网络数据
    public void ClearNetData()
    {
        // Only cleared if it was already created, and the level, luck and table caches are handled
        // separately.
        if ((null != m_shieldSkillDataDict))
        {
            m_shieldSkillDataDict.Clear();
        }
        ShiledLevel = 0;
        LuckValue = 0;
    }

    //天赋技能强化信息
    Dictionary<int, Dictionary<int, SkillStrongInfo>> _passiveSkillInfoDict;
    /// <summary>
    /// Unlike PassiveSkillStrongInfo, this groups every strengthen row by skill and level with no
    /// shield filter.
    /// </summary>
    public Dictionary<int, Dictionary<int, SkillStrongInfo>> PassiveSkillInfoDict
    {
        get
        {
            if (_passiveSkillInfoDict == null)
            {
                _passiveSkillInfoDict = new Dictionary<int, Dictionary<int, SkillStrongInfo>>();
                Dictionary<int, SkillStrongInfo>.ValueCollection values = InfoMgr<SkillStrongInfo>.Instance.InfoDic.Values;
                foreach (SkillStrongInfo info in values)
                {
                    if (!_passiveSkillInfoDict.ContainsKey(info.skillId))
                    {
                        _passiveSkillInfoDict[info.skillId] = new Dictionary<int, SkillStrongInfo>();
                    }
                    _passiveSkillInfoDict[info.skillId][info.level] = info;
                }
            }
            return _passiveSkillInfoDict;
        }
    }

    public SkillStrongInfo GetPassiveSkillInfo(int skillId, int lv)
    {
        Dictionary<int, SkillStrongInfo> dic = null;
        // Returns null when the skill or the level is missing.
        if (PassiveSkillInfoDict.TryGetValue(skillId, out dic))
        {
            SkillStrongInfo info = null;
            if (dic.TryGetValue(lv, out info))
            {
                return info;
            }
        }

        return null;
    }
}
