/*
 * Answers three questions about the online hero from shared singletons and InfoMgr config tables.
 * It checks whether any head icon for the hero's occupation that is not yet active now meets its
 * unlock condition. It checks whether a charm fashion dress can be activated for that occupation.
 * It also computes the enamel bonus that a gem gives from whatever is equipped at a body slot.
 * GetGemPlusValue builds each stat from the equipment's base value, its enhance level and its
 * refining level, calling GetBaseValue for the flat enhance part, then scales the total by the
 * gem's attrval in ten-thousandths. Nothing here writes shared state; every method only reads and
 * returns a result.
 */
using System.Collections.Generic;
using ProtoBuf;
using Proto;
using System;
using UnityEngine;
using WellFired;
/*
 * 工具类，在这边文件中调用各个Mgr类，完成特定逻辑
 */
public partial class ToolHelper : Singleton<ToolHelper>
{
    /// <summary>
    /// 判断当前英雄是否有头像可激活
    /// </summary>
    public bool IsHeroHeadIconCanActive()
    {
        // Once this becomes true it is never reset, so it serves as both the return value and the
        // signal that stops the outer loop.
        bool canActive = false;
        Dictionary<int, HeadIconInfo> dict = InfoMgr<HeadIconInfo>.Instance.InfoDic;
        Dictionary<int, HeadIconInfo> heroIcons = new Dictionary<int, HeadIconInfo>();//可用的
        foreach (KeyValuePair<int, HeadIconInfo> pair in dict)
        {
            // The match is a substring search on the text of occpId, not a split on separators as
            // in the fashion check below.
            if (pair.Value.occpId.IndexOf(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()) != -1)
            {
                heroIcons.Add(pair.Key, pair.Value);
            }
        }
        foreach (KeyValuePair<int, HeadIconInfo> pair in heroIcons)
        {
            //如果未激活
            if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.hasActiveHeadIcons.Contains(pair.Key))
            {
                if (pair.Value.occpId.IndexOf(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()) == -1)
                {
                    DebugUtil.Log("<color=yellow>非本职业可用头像，不检测是否可激活</color>");
                    continue;
                }
                HeadIconUnlockType t = pair.Value.unlockType;
                switch (t)
                {
                    case HeadIconUnlockType.HeadIconUnlockType_Item:
                        {
                            string timelimit = pair.Value.ActiveItemArgs;
                            // ActiveItemArgs here has the form "itemId#count|itemId#count", and
                            // meeting any one pair is enough. For example, "1001#5|1002#2" with 3
                            // of item 1001 and 2 of item 1002 fails the first pair and passes the
                            // second. An entry without '#' makes ItemObj[1] throw.
                            string[] limitArr = timelimit.Split('|');
                            foreach (string cur in limitArr)
                            {
                                string[] ItemObj = cur.Split('#');
                                if (ItemObj.Length <= 0)
                                {
                                    continue;
                                }
                                int itemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(ItemObj[0]));
                                if (itemNum >= int.Parse(ItemObj[1]))
                                {
                                    canActive = true;
                                    // This break leaves only the foreach over item pairs; the
                                    // break after the block then leaves the switch.
                                    break;
                                }
                            }
                        }
                        break;
                    case HeadIconUnlockType.HeadIconUnlockType_Level:
                        // For level unlocks, ActiveItemArgs holds a single integer, the required
                        // hero level.
                        int lv = int.Parse(pair.Value.ActiveItemArgs);
                        if ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= lv)
                        {
                            canActive = true;
                        }
                        break;
                    case HeadIconUnlockType.HeadIconUnlockType_OccpationUpgrade:
                        int grade = int.Parse(pair.Value.ActiveItemArgs);
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.occupationGrade >= grade)
                        {
                            canActive = true;
                            // This break exits only the switch; the canActive test below is what
                            // ends the scan.
                            break;
                        }
                        break;
                    // None and Init unlocks never set canActive, so such icons never count as
                    // activatable here.
                    case HeadIconUnlockType.HeadIconUnlockType_None:

                        break;
                    case HeadIconUnlockType.HeadIconUnlockType_Init:

                        break;
                    default:
                        break;
                }
                //当前头像可激活
                if (canActive == true)
                {
                    // canActive is never reset, so the scan stops at the first portrait that can be
                    // unlocked.
                    break;
                }
            }
        }
        return canActive;
    }

    /// <summary>
    /// 判断魅力时装是否可用
    /// </summary>
    public bool IsCharmDressCanActive()
    {
        foreach (KeyValuePair<int, FashionDress> pair in InfoMgr<FashionDress>.Instance.InfoDic)
            if (MiracleUIFashion.IsCanActivityTestCfgId((uint)pair.Value.id) && MiracleUIFashion.IsNotActivity((uint)pair.Value.id))
            {
                string oc = InfoMgr<FashionDress>.Instance.GetInfo(pair.Value.id).usedOccuption;
                // usedOccuption is a '#'-separated list compared token by token for exact equality
                // with the occupation number.
                string[] arr = oc.Split('#');
                bool flgOcc = false;
                foreach (string ot in arr)
                {
                    if (ot == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString())
                    {
                        flgOcc = true;
                        break;
                    }
                }
                if (flgOcc)
                {
                    return true;
                }
            }
        // The upgrade check is consulted only when no dress passed all three tests.
        return MiracleUIFashion.CheckCharmUpgrade();
    }
    
    #region 武器主属性附加值
    /// <summary>
    /// 属性珐琅计算
    /// </summary>
    /// <param name="info">珐琅属性</param>
    public int[] GetGemPlusValue(ItemInfo info, uint body) {
        // The equipment map belongs to the occupation currently shown, keyed by body slot, and may
        // differ from the online hero's own occupation.
        Dictionary<uint, MiracleItemInfo> bodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation);
        //部位对应的位置中没有装备
        if (bodyEquip == null)
        {
            // A null result means no bonus applies, so callers must handle null rather than an
            // empty array.
            return null;
        }
        if (!bodyEquip.ContainsKey(body))
        {
            return null;
        }
        MiracleItemInfo currEquip = bodyEquip[body];
        //获取装备防具类型
        GemEquipPosInfo pos = InfoMgr<GemEquipPosInfo>.Instance.GetInfo(info.itemId / 100);
        int[] res = null;
        if (pos != null && pos.attrType == 1 && Singleton<MiracleData>.Instance.GemValueType.ContainsKey(info.attrId))
        {
            // GemValueType maps the gem's attrId to the list of FIGHT_PROPERTY ids that it boosts,
            // and res gets one slot per id.
            int[] types = Singleton<MiracleData>.Instance.GemValueType[info.attrId];
            BodyPositionData bodyPosData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[body];
            // The enhance table key packs level and step, so level 5 at step 3 reads entry 53.
            EnhanceInfo curr = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)bodyPosData.enhancelvl * 10 + (int)bodyPosData.enhanceStep);
            EquipBaseInfo equipBase = InfoMgr<EquipBaseInfo>.Instance.GetInfo(currEquip.infoId);
            if (equipBase == null)
            {//空手
                return null;
            }
            res = new int[types.Length];
            for (int i = 0; i < types.Length; i++)
            {
                int num = 0;
                if (currEquip.baseAttrs.ContainsKey((uint)types[i]))
                {//基础属性计算，强化值，基础值
                    num += (int)currEquip.baseAttrs[(uint)types[i]];
                    if (curr != null)
                    {
                        // Enhancement adds ceil(0.0001 × (base × addRate + flat bonus)). For
                        // example, base 200, addRate 500 and flat 300 give ceil(10.03) = 11, so
                        // num becomes 211.
                        num += Mathf.CeilToInt(0.0001f * ((int)currEquip.baseAttrs[(uint)types[i]] * curr.addRate + GetBaseValue((uint)types[i], curr)));
                    }
                }
                //判断炼化属性
                if (equipBase.appedAttr == types[i])
                {
                    EquipAppendAttrInfo limit = InfoMgr<EquipAppendAttrInfo>.Instance.GetInfo((int)bodyPosData.powerOnlvl);
                    if (limit != null)
                    {
                        switch (equipBase.appedAttr)
                        {
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_HPMAX:
                                num += limit.life;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MIN:
                                num += limit.minatk;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MAX:
                                num += limit.maxatk;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYDEF:
                                num += limit.phydef;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_MAGDEF:
                                num += limit.magdef;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_HITRATE:
                                num += limit.shot;
                                break;
                            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_DODGERATE:
                                num += limit.dodge;
                                break;
                        }
                    }
                }
                // Minimum and maximum physical attack always land in slots 0 and 1 whatever their
                // index in types, and other stats stay at index i. With num 211 and attrval 1500,
                // the slot gets floor(31.65) = 31.
                if (types[i] == (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MIN)
                {
                    res[0] = Mathf.FloorToInt(num * info.attrval * 0.0001f);
                }
                else if (types[i] == (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MAX)
                {
                    res[1] = Mathf.FloorToInt(num * info.attrval * 0.0001f);
                }
                else
                {
                    res[i] = Mathf.FloorToInt(num * info.attrval * 0.0001f);
                }
            }
        }
        // This is still null when the position is not attrType 1 or the gem's attrId has no
        // GemValueType entry.
        return res;
    }
    /// <summary>
    /// Returns the flat per-stat bonus of an enhance entry. Any other stat gets 0, so only the base
    /// × addRate part scales it.
    /// </summary>
    private int GetBaseValue(uint key, EnhanceInfo curr)
    {
        switch (key)
        {
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_HPMAX:
                return curr.lifeup;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MIN:
                return curr.minattk;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYATT_MAX:
                return curr.maxattk;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_PHYDEF:
                return curr.phydef;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_MAGDEF:
                return curr.magdef;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_HITRATE:
                return curr.hitrate;
            case (int)FIGHT_PROPERTY.FIGHT_PROPERTY_DODGERATE:
                return curr.dodgerate;
            default:
                return 0;
        }
    } 
    #endregion
}
