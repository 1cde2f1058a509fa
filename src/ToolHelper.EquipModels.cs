/*
 * Works out, from the online hero's state and the static config tables, whether upgrade actions
 * are available right now: equipment append and gem inlay, horse, pet, sprite and skill upgrades,
 * fruit and attribute points. It also picks model, suffix and icon names for equipment and UI
 * elements. Nearly every check reads the shared Singleton<MiracleHero>.Instance.OnLineHeroRole and
 * fetches rows through InfoMgr<T>.Instance, so each result reflects whatever the hero data holds
 * at the moment of the call. Many checks first ask MiracleFunctionPushManager whether a feature is
 * pushed and return false before looking at the backpack when it is not. Aggregate checks scan a
 * collection and stop at the first entry that passes a per-entry helper. The model helpers map an
 * enhance level onto bands of config array slots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Proto;

public partial class ToolHelper : Singleton<ToolHelper>
{
    /// <summary>
    /// 判断到下一级强化的必要升级等级 升序
    /// </summary>
    private LevelInfo NextEnhanceLev(BodyPositionData data, EquipBaseInfo equip)
    {
        // The enhance level is cast to int so it can be compared with each row's maxEnhanceLev.
        int curEnhanceLv = (int)data.enhancelvl;
        // Copies the row references into a new list, so the filtering and sorting below leave the
        // shared InfoDic untouched.
        List<LevelInfo> infos = new List<LevelInfo>(InfoMgr<LevelInfo>.Instance.InfoDic.Values);
        // Keeps only rows whose cap is above the current level. With a current level of 5 and rows
        // capped at 3, 6 and 9, rows 6 and 9 remain.
        List<LevelInfo> ret = infos.FindAll(fat => fat.maxEnhanceLev > curEnhanceLv);
        if(ret.Count > 0)
        { 
            // Ascending order puts the smallest qualifying cap first, so ret[0] is the nearest
            // next tier (6 in the example above).
            ret.Sort(delegate(LevelInfo a, LevelInfo b) 
            { 
                return a.maxEnhanceLev.CompareTo(b.maxEnhanceLev); 
            });

            return ret[0];
        }
        // Null means no row allows a higher enhance level, so the slot is already at or above
        // every cap.
        return null;
    }
 
    /// <summary>
    /// Returns true as soon as any worn item of the current occupation passes
    /// IsSingleEquipCanAppend. Returns false when the Append feature is not pushed or when no item
    /// qualifies.
    /// </summary>
    public bool IsCanAppendEquipment()
    {
        //功能开放
        if(!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddTO)) return false;

        //能否追加的条件判断

        int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        // Each inner dictionary maps a uint key to a worn item. Only the inner dictionary of the
        // hero's own occupation is examined below.
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> equipDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic; // key是职业 不是职业数
        foreach (KeyValuePair<int, Dictionary<uint, MiracleItemInfo>> item in equipDic)
        {
            // Entries for other occupations are skipped, so equipment kept for another occupation
            // never lights this hint.
            if(occ == item.Key)
            {
                foreach (KeyValuePair<uint, MiracleItemInfo> minfo in item.Value)
                {
                    // Short-circuits on the first item that can be appended; the remaining items
                    // are not checked.
                    if(IsSingleEquipCanAppend(minfo.Value))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Tests one item against the next append step of its body slot. The slot needs an AppendInfo
    /// row for powerOnlvl + 1, the hero's level row must allow that append level, and the backpack
    /// must hold enough of the cost item. A null item, slot or row gives false.
    /// </summary>
    public bool IsSingleEquipCanAppend(MiracleItemInfo equip)
    {
        if (equip == null) return false;
        // Slot data is looked up by the item's position, cast to the uint key type that bodyData
        // uses.
        BodyPositionData bodyData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[(uint)equip.pos];
        if (bodyData == null) return false;
        // Append rows are keyed by the target level, so a slot at powerOnlvl 2 reads row 3.
        AppendInfo appendInfo = InfoMgr<AppendInfo>.Instance.GetInfo((int)bodyData.powerOnlvl + 1);
        if (appendInfo == null) return false;
        LevelInfo levelInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (levelInfo == null) return false;
        // Append levels are capped by the hero's level row. For example, appendInfo.level 3
        // against MaxAppendLev 2 fails here.
        if (appendInfo.level > levelInfo.MaxAppendLev) return false;
        // appendInfo.id is passed as the item id to count, and the count must reach
        // appendInfo.num.
        int hasItemCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(appendInfo.id);
        if (hasItemCount < appendInfo.num) return false;

        return true;
    }

    /// <summary>
    /// Same scan as IsCanAppendEquipment, but gated by the Inlay feature and delegating to
    /// IsSingleEquipCanMosaic.
    /// </summary>
    public bool IsCanMosaicEquipment()
    {
        //功能开放
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Inlay)) return false;

        //能否镶嵌的条件判断 
        int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> equipDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic; // key是职业 不是职业数
        foreach (KeyValuePair<int, Dictionary<uint, MiracleItemInfo>> item in equipDic)
        {
            if (occ == item.Key)
            {
                foreach (KeyValuePair<uint, MiracleItemInfo> minfo in item.Value)
                {
                    if(IsSingleEquipCanMosaic(minfo.Value))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }
    /// <summary>
    /// An item can take a gem when its slot holds fewer gems than the equipment row's gemNum, and
    /// the backpack has at least one gem whose use level the hero has reached and whose
    /// GemEquipPosInfo allows this slot position.
    /// </summary>
    public bool IsSingleEquipCanMosaic(MiracleItemInfo equip)
    {
        if (equip == null) return false;
        EquipBaseInfo info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equip.infoId);
        if (info == null) return false;

        // Checks whether the slot is full before the gem scan. With gemNum 3 and three gem ids
        // already stored, the method returns false without reading the backpack.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[equip.pos].gemInfoId.Count >= info.gemNum) return false;
        List<MiracleItemInfo> gems = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Gem);
        for (int i = 0; i < gems.Count; i++)
        {
            if(gems[i] != null)
            {
                // Gem use level is compared with the hero level; equal values pass.
                ItemInfo gemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(gems[i].infoId);
                if(gemInfo.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    // Position rules are keyed by the gem infoId with integer division by 100, so
                    // infoIds 30105 and 30199 both read row 301.
                    GemEquipPosInfo equipPosInfo = InfoMgr<GemEquipPosInfo>.Instance.GetInfo(gems[i].infoId / 100);
                    // The first usable gem that fits this position ends the scan with true.
                    if (equipPosInfo != null && ToolHelper.Instance.IsGemCanEquipOn((int)equip.pos, equipPosInfo))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    //使用等级是否满足
    public void SetLevWarn(int useLev, UIWidget diget, int idx = 0)
    {
        // A required level above the hero's level turns the widget red; an equal or lower level
        // resets it to white, so the widget can be reused for items that change.
        if (useLev > Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            diget.color = Color.red;
        }
        else
        {
            diget.color = Color.white;
        }
    }

    //获取武器模型
    //武器穿戴表现 safe==true为安装状态 ，其它为解除状态
    //武器位置 WeaponLeft为武器左 WeaponRight为武器右
    //模型逻辑
    //1.武器位置为WeaponLeft 解除状态下 curOccData.baseEquips为 baseEquips[8] 安装状态下 curOccData.baseEquips为baseEquips[2] 
    //2.武器位置为WeaponRight 解除状态下 curOccData.baseEquips为 baseEquips[9] 安装状态下 curOccData.baseEquips为baseEquips[5] 
    //5.披风是右手 解除状态下 curOccData.baseEquips为 baseEquips[9] 安装状态下 curOccData.baseEquips为baseEquips[5] 
    //6.腰带是左手 解除状态下 curOccData.baseEquips为 baseEquips[8] 安装状态下 curOccData.baseEquips为baseEquips[2] 
    public string GetWeaponPath(OccupationInfo occInfo, EquipBaseInfo info, bool safe, BodyPosition position)
    {
        // Stays empty when no branch assigns it, for example a head item whose modelpos is not 1,
        // or a non-mantle, non-belt, non-head item whose position is neither weapon slot.
        string path = "";
        // Mantle and belt are decided by the item's own info.position, and the position argument
        // is ignored. A mantle swaps the right-hand model between slots 5 (safe) and 9.
        if (info.position == (int)BodyPosition.BodyPosition_Mantle)//是披风 影响右手
        {
            if (safe)
            {
                path = occInfo.baseEquips[5];
            }
            else
            {
                path = occInfo.baseEquips[9];
            }
        }
        else if (info.position == (int)BodyPosition.BodyPosition_Belt)//是腰带 影响左手武器
        {
            // A belt swaps the left-hand model between slots 2 (safe) and 8.
            if (safe)
            {
                path = occInfo.baseEquips[2];
            }
            else
            {
                path = occInfo.baseEquips[8];
            }
        }
        else if (info.position == (int)BodyPosition.BodyPosition_Head)//是头部
        {
            if (safe)
            {
                // A head item changes a hand model only when modelpos is 1, and then it uses the
                // left-hand slots 2 and 8.
                if (info.modelpos == 1)
                {
                    path = occInfo.baseEquips[2];
                }
            }
            else
            {
                if (info.modelpos == 1)
                {
                    path = occInfo.baseEquips[8];
                }
            }
        }
        else
        {
            // All other items use the position argument, not info.position, to choose between
            // left-hand slots 2/8 and right-hand slots 5/9.
            if (safe)
            {
                if (position == BodyPosition.BodyPosition_WeaponLeft)
                {
                    path = occInfo.baseEquips[2];
                }
                else if (position == BodyPosition.BodyPosition_WeaponRight)
                {
                    path = occInfo.baseEquips[5];
                }
            }
            else
            {
                if (position == BodyPosition.BodyPosition_WeaponLeft)
                {
                    path = occInfo.baseEquips[8];
                }
                else if (position == BodyPosition.BodyPosition_WeaponRight)
                {
                    path = occInfo.baseEquips[9];
                }
            }
        }

        return path;
    }

    //获取武器模型强化
    public string GetEquipModel(EnhanceWeaponModelInfo weapon, EquipBaseInfo info, uint enhancelvl)
    {
        // For ordinary equipment path stays empty, so that branch returns info.equipModel
        // unchanged.
        string path = string.Empty;
        string modelPath = string.Empty;
        if (weapon != null)//强化武器
        {
            // Levels map to suffix slots as follows: 0-3 to 0, 4-6 to 1, 7-8 to 2, 9-10 to 3,
            // 11-12 to 4, 13-14 to 5, and 15 and above to 6. A level 12 weapon reads sufix[4].
            // Levels above 16 share slot 6 here, while GetWeaponModel_Sufix gives them slots 7-9.
            if(enhancelvl >= 15)
            {
                path = weapon.sufix[6];
            }
            else if(enhancelvl >= 13)
            {
                path = weapon.sufix[5];
            }
            else if(enhancelvl >= 11)
            {
                path = weapon.sufix[4];
            }
            else if(enhancelvl >= 9)
            {
                path = weapon.sufix[3];
            }
            else if(enhancelvl >= 7)
            {
                path = weapon.sufix[2];
            }
            else if(enhancelvl >= 4)
            {
                path = weapon.sufix[1];
            }
            else
            {
                path = weapon.sufix[0];
            }
            // The weapon's prefix is joined with the chosen suffix to form the model name.
            modelPath = weapon.prefix + path;
        }
        else if (info != null)//普通装备
        {
            // The weapon row wins whenever it is non-null. If both weapon and info are null, the
            // result is an empty string.
            modelPath = info.equipModel + path;
        }

        return modelPath;
    }
    /// <summary>
    /// 获取武器模型悬挂点
    /// </summary>
    public string GetWeaponModel_Sufix(EnhanceWeaponModelInfo info, uint enhancelvl)
    {
        // A null info returns the empty string immediately, so callers can test for empty rather
        // than null.
        string path = string.Empty;
        if(info == null)
        {
            return path;
        }
        // Bands extend GetEquipModel's: 15-16 to 6, 17-18 to 7, 19-20 to 8, and 21 and above to 9.
        // Level 20 reads sufix[8] and level 3 reads sufix[0].
        if (enhancelvl >= 21)
        {
            path = info.sufix[9];
        }
        else if (enhancelvl >= 19)
        {
            path = info.sufix[8];
        }
        else if (enhancelvl >= 17)
        {
            path = info.sufix[7];
        }
        else if (enhancelvl >= 15)
        {
            path = info.sufix[6];
        }
        else if (enhancelvl >= 13)
        {
            path = info.sufix[5];
        }
        else if (enhancelvl >= 11)
        {
            path = info.sufix[4];
        }
        else if (enhancelvl >= 9)
        {
            path = info.sufix[3];
        }
        else if (enhancelvl >= 7)
        {
            path = info.sufix[2];
        }
        else if (enhancelvl >= 4)
        {
            path = info.sufix[1];
        }
        else
        {
            path = info.sufix[0];
        }

        return path;
    }
    /// <summary>
    /// Same level bands and null handling as GetWeaponModel_Sufix, but reading the flows array, so
    /// level 4 reads flows[1] and level 21 reads flows[9].
    /// </summary>
    public string GetWeaponModel_Flows(EnhanceWeaponModelInfo info, uint enhancelvl)
    {
        string path = string.Empty;
        if(info == null)
        {
            return path;
        }
        if (enhancelvl >= 21)
        {
            path = info.flows[9];
        }
        else if (enhancelvl >= 19)
        {
            path = info.flows[8];
        }
        else if (enhancelvl >= 17)
        {
            path = info.flows[7];
        }
        else if (enhancelvl >= 15)
        {
            path = info.flows[6];
        }
        else if (enhancelvl >= 13)
        {
            path = info.flows[5];
        }
        else if (enhancelvl >= 11)
        {
            path = info.flows[4];
        }
        else if (enhancelvl >= 9)
        {
            path = info.flows[3];
        }
        else if (enhancelvl >= 7)
        {
            path = info.flows[2];
        }
        else if (enhancelvl >= 4)
        {
            path = info.flows[1];
        }
        else
        {
            path = info.flows[0];
        }

        return path;
    }
    //获取普通装备模型强化后缀
    public string GetEquipModel_Sufix(EnhanceEquipModelInfo info, uint enhancelvl)
    {
        // Same banding as the weapon helpers, applied to the sufName array of an ordinary
        // equipment row. A null row gives the empty string.
        string path = string.Empty;
        if(info == null)
        {
            return path;
        }
        if (enhancelvl >= 21)
        {
            path = info.sufName[9];
        }
        else if (enhancelvl >= 19)
        {
            path = info.sufName[8];
        }
        else if (enhancelvl >= 17)
        {
            path = info.sufName[7];
        }
        else if (enhancelvl >= 15)
        {
            path = info.sufName[6];
        }
        else if (enhancelvl >= 13)
        {
            path = info.sufName[5];
        }
        else if (enhancelvl >= 11)
        {
            path = info.sufName[4];
        }
        else if (enhancelvl >= 9)
        {
            path = info.sufName[3];
        }
        else if (enhancelvl >= 7)
        {
            path = info.sufName[2];
        }
        else if (enhancelvl >= 4)
        {
            path = info.sufName[1];
        }
        else
        {
            path = info.sufName[0];
        }

        return path;
    }

    /// <summary>
    /// Calls action once for every key/value pair, in the dictionary's enumeration order. A null
    /// dictionary or a null action throws ArgumentNullException before anything runs.
    /// </summary>
    public void ForEach<Tkey, TValue>(Dictionary<Tkey, TValue> dic, Action<Tkey, TValue> action)
    {
        if (dic == null || action == null)
        {
            throw new ArgumentNullException();
        }

        // Adding entries to dic inside the action invalidates this enumerator and makes the next
        // MoveNext throw InvalidOperationException.
        var item = dic.GetEnumerator();
        while (item.MoveNext())
        {
            action(item.Current.Key, item.Current.Value);
        }
    }

    //排列马匹顺序
    public List<MiracleHeroHorse.HeroHorse> SortHeroHorseList(List<MiracleHeroHorse.HeroHorse> horses)
    {
        // A null list, or one with fewer than two entries, comes back as given and unchanged.
        if (horses == null || horses.Count < 2)
            return horses;

        // Three buckets set the final order: unlocked horses first, then locked horses whose
        // activation item count reaches comNum, then the remaining locked horses.
        List<MiracleHeroHorse.HeroHorse> bigerlist = new List<MiracleHeroHorse.HeroHorse>();
        List<MiracleHeroHorse.HeroHorse> conlist = new List<MiracleHeroHorse.HeroHorse>();

        List<MiracleHeroHorse.HeroHorse> ret = new List<MiracleHeroHorse.HeroHorse>();
        for (int i = 0; i < horses.Count; i++)
        {
            MiracleHeroHorse.HeroHorse temp = horses[i];
            // Null entries are not put in any bucket, and the list is cleared and refilled below,
            // so nulls disappear from the result.
            if (temp == null)
                continue;

            if (!temp.islock)
            {
                bigerlist.Add(temp);
            }
            else
            {
                HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(temp.infoId);
                int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.comId);
                if (count >= info.comNum)
                {
                    conlist.Add(temp);
                }
                else
                {
                    ret.Add(temp);
                }
            }

        }


        // Each bucket is sorted by ascending sortId. List.Sort is not stable, so horses with equal
        // sortId may swap relative order.
        bigerlist.Sort(SortHeroHorseCompare);
        conlist.Sort(SortHeroHorseCompare);
        ret.Sort(SortHeroHorseCompare);

        // The list is reordered in place and the same instance is returned. For example, A
        // (unlocked, sortId 5), B (locked with enough items, sortId 1) and C (unlocked, sortId 2)
        // become C, A, B.
        horses.Clear();
        horses.AddRange(bigerlist);
        horses.AddRange(conlist);
        horses.AddRange(ret);

        return horses;
    }

    /// <summary>
    /// (排序方法)英雄马
    /// 按照id从小到大排序
    /// </summary>
    private int SortHeroHorseCompare(MiracleHeroHorse.HeroHorse a, MiracleHeroHorse.HeroHorse b)
    {
        // Returns 1, 0 or -1 so that a lower sortId sorts earlier.
        if (a.sortId > b.sortId)
        {
            return 1;
        }
        else if (a.sortId == b.sortId)
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    /// <summary>
    /// 马匹是否可以出战
    /// </summary>
    public bool IsHorseCanUp(MiracleHeroHorse.HeroHorse heroHorse)
    {
        // Returns false when there is no online role or no horse; otherwise the result is worked
        // out in two ways depending on whether the horse is locked.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole == null)
            return false;

        if (heroHorse == null)
            return false;

        HorseInfo info = InfoMgr<HorseInfo>.Instance.GetInfo(heroHorse.infoId);

        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(info.comId);
        if (heroHorse.islock) // 未激活的马 看是否能激活
        {
            // A locked horse only needs enough activation items. With comNum 10, holding exactly
            // 10 items is enough.
            return count >= info.comNum;
        }
        else// 激活的马
        {
            // 阶级不足
            bool advanceEnough = false;
            // The advance flag can become true only when HorseStar is pushed, star is below
            // maxrank, and a HorseAdvance row exists. NeedAdvanceItemEnough then decides the flag.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseStar))
            {
                if (heroHorse.star >= info.maxrank)
                {
                    advanceEnough = false;
                }
                else
                {
                    // Advance rows are keyed by the horse's infoId.
                    HorseAdvance advance = InfoMgr<HorseAdvance>.Instance.GetInfo(heroHorse.infoId);
                    if (advance == null)
                    {
                        advanceEnough = false;
                    }
                    else
                    {
                        int curCount = 0;
                        int conCount = 0;
                        advanceEnough = NeedAdvanceItemEnough(advance, out curCount, out conCount);
                    }

                }
            }
            else
            {
                advanceEnough = false;
            }

            //鉴定图谱不足
            bool backPackEquipEnough = true;
            // backPackEquipEnough stays true only if every stone has a row, an affordable cost and
            // a level below MaxLvl; the first failing stone sets it false. When HorseChain is
            // pushed, a horse with no stones keeps it true.
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseChain))
            {

                for (int j = 0; j < heroHorse.stones.Count; j++)
                {
                    // Stone rows are keyed by StoneType * 1000 + horse rank, so stone type 3 on a
                    // rank 2 horse reads row 3002.
                    HorseStoneInfo stoneInfo = InfoMgr<HorseStoneInfo>.Instance.GetInfo((int)heroHorse.stones[j].StoneType * 1000 + info.rank);

                    if (stoneInfo != null)
                    {
                        ItemInfo iteminfo = InfoMgr<ItemInfo>.Instance.GetInfo(stoneInfo.costId);

                        int curCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(stoneInfo.costId);
                        if (curCount >= stoneInfo.costNum)
                        {
                            // A stone already at or above MaxLvl counts as a failure even when the
                            // cost is affordable.
                            if (heroHorse.stones[j].StoneLvl < stoneInfo.MaxLvl)
                            {
                                continue;
                            }
                            else
                            {
                                backPackEquipEnough = false;
                                break;
                            }

                        }
                        else
                        {
                            backPackEquipEnough = false;
                            break;
                        }
                    }
                    else
                    {
                        backPackEquipEnough = false;
                        break;
                    }
                }

            }
            else
            {
                backPackEquipEnough = false;
            }

            //马装备能否穿戴
            bool horseEquip = HorseEquipPoint(heroHorse);

            //马能否进化
            bool isEvolve = false;

            //马可升级
            bool isCanLvUp = false;

            // Level-up is offered only while the horse is below the hero's level and the backpack
            // holds at least one of the items listed in const row 203.
            if (heroHorse.level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(203);
                // The const value is a '#'-separated list of item ids. Each token goes through
                // int.Parse, so a non-numeric token throws FormatException.
                string[] itemList = constData.constdata.Split('#');
                int need = 0;
                
                foreach (string item in itemList)
                {
                    need = int.Parse(item);
                    int ownedCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(need);
                    if (ownedCount > 0)
                    {
                        isCanLvUp = true;
                        break;
                    }
                }
            }

            //马的皮肤红点表现
            bool isCanActiveSkin = Singleton<MiracleHorseSkinMessage>.Instance.IsHaveCanActiveHorseSkin(0);

            // Any single true flag is enough to mark an unlocked horse as actionable.
            if (advanceEnough || backPackEquipEnough || isEvolve || horseEquip || isCanLvUp || isCanActiveSkin)
                return true;
            else
                return false;

        }
    }

    /// <summary>
    /// 马匹装备是否显示装备提示红点
    /// </summary>
    /// <param name="heroHorse"></param>
    /// <returns></returns>
    public bool HorseEquipPoint(MiracleHeroHorse.HeroHorse heroHorse)
    {
        // Always false when HorseEquip is not pushed; otherwise the answer comes entirely from
        // HeroHorses.IsShowHorseEquipPoint for this horse.
        bool horseEquip = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.HorseEquip))
        {
            horseEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.HeroHorses.IsShowHorseEquipPoint(heroHorse);
        }
        else
        {
            horseEquip = false;
        }
        return horseEquip;
    }

    /// <summary>
    /// 阶级强化条件是否满足
    /// </summary>
    public bool NeedAdvanceItemEnough(HorseAdvance advance, out int curTotal, out int conCount)
    {
        // Both out values are zeroed first, so callers get 0 even when advance is null.
        curTotal = 0;
        conCount = 0;
        if (advance == null)
            return false;

        // Only the first entry of the cost arrays takes part in this check.
        curTotal = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(advance.costItemID[0]);
        // The conversion item is counted only when comItemID is positive; otherwise conCount stays
        // 0 and the shortfall cannot be covered.
        if (advance.comItemID > 0)
        {
            conCount = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.GetRoleCurrencyOrItem(advance.comItemID);
        }

        // Having enough of the primary item is enough on its own, whatever the conversion count.
        if (curTotal >= advance.costItemNum[0])
            return true;

        if (conCount == 0)
            return false;

        // The shortfall is covered by conversion items at comItemNum / 10000 per missing unit. For
        // costItemNum[0] 50, curTotal 30 and comItemNum 5000: need 20, rate 0.5, so 10 conversion
        // items suffice. The comparison uses float arithmetic.
        float need = advance.costItemNum[0] - curTotal;
        float xilie = advance.comItemNum * 0.0001f;

        return need * xilie <= conCount;
    }

    /// <summary>
    /// 英雄是否能吃水果 体力 物力 智力 力量
    /// </summary>
    public bool IsHeroCanEatFruit()
    {
        // Without a level row for the hero's level there is no fruitMax to compare against, so the
        // method returns false.
        LevelInfo lvInfo = InfoMgr<LevelInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.level);
        if (lvInfo == null) return false;

        // && binds tighter than ||, so each item-count test pairs with the stat on the next line.
        // The four pairs are ORed inside the parentheses, and the result is ANDed with the Fruit
        // feature gate. A stat already at fruitMax does not count even if its fruit is held.
        return (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1013) > 0 && 
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitstre < lvInfo.fruitMax ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1015) > 0 && 
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitphys < lvInfo.fruitMax ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1014) > 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitagile < lvInfo.fruitMax  ||
            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(1016) > 0 && 
            Singleton<MiracleHero>.Instance.OnLineHeroRole.fruitinte < lvInfo.fruitMax) && 
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Fruit);
    }

    /// <summary>
    /// 人物是否可以加点
    /// </summary>
    public bool IsHeroCanAddPoint()
    {
        // At least 10 unspent points are required, so 9 points returns false even when AddPoint is
        // pushed.
        return Singleton<MiracleHero>.Instance.OnLineHeroRole.point >= 10 && 
            MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.AddPoint);
    }

    /// <summary>
    /// 刷新战技是否可刷级
    /// </summary>
    public bool RefreshSkillTipState_skill()
    {
        // Scans the active skills of the hero's occupation and returns true at the first learned
        // skill whose next strengthen level is affordable and unlocked by hero level. An
        // occupation with no skill list gives false.
        bool enableRefesh = false;
        if (Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            List<SkillInfo> skilllist = Singleton<MiracleSkillLogic>.Instance.AllSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
            SkillInfo skillItem = null;
            SkillData skillData = null;
            for (int i = 0; i < skilllist.Count; i++)
            {
                skillItem = skilllist[i];
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.skills.ContainsKey(skillItem.skillId))
                {
                    skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.skills[skillItem.skillId];

                    // Strengthen rows are keyed by skillId * 1000 + level. Skill 12 at level 3
                    // reads row 12003 for now and 12004 for next.
                    int nextStrongID = (int)(skillItem.skillId * 1000 + skillData.lev + 1);
                    int nowStrongID = (int)(skillItem.skillId * 1000 + skillData.lev);
                    SkillStrongInfo nowStrogInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nowStrongID);
                    SkillStrongInfo nextStrogInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nextStrongID);
                    // A missing next row means no further level exists, so that skill is skipped.
                    if (nextStrogInfo != null)
                    {
                        ItemInfo materialInfo = InfoMgr<ItemInfo>.Instance.GetInfo(nextStrogInfo.itemid);
                        // The step cost is the difference between the next and current rows'
                        // totals. Totals of 40 and 25 mean 15 items are needed.
                        int needMaterialCount = nextStrogInfo.itemcountall - nowStrogInfo.itemcountall;
                        // The gold difference is cast to uint before the comparison with coin.
                        // condition is the required hero level, and rows with condition 0 never
                        // qualify.
                        if ((uint)(nextStrogInfo.goldall - nowStrogInfo.goldall) <= Singleton<MiracleHero>.Instance.OnLineHeroRole.coin &&
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(materialInfo.itemId) >= needMaterialCount
                            &&nextStrogInfo.condition <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && nextStrogInfo.condition != 0)
                        {
                            enableRefesh = true;
                            break;
                        }
                    }
                }
            }
        }
        return enableRefesh;
    }

    /// <summary>
    /// 刷新战技是否可刷级
    /// </summary>
    public bool RefreshSkillTipState_PassiveSkill()
    {
        // Same cost test as RefreshSkillTipState_skill, applied to the occupation's passive skills
        // and the hero's passiveSkillDict keyed by id.
        bool enableRefesh = false;
        if (Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic.ContainsKey(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation))
        {
            List<PassiveSkillInfo> skilllist = Singleton<MiracleSkillLogic>.Instance.AllPassiveSkillInfoListsDic[Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation];
            PassiveSkillInfo skillItem = null;
            SkillData skillData = null;
            for (int i = 0; i < skilllist.Count; i++)
            {
                // Passive skills the hero has not learned are skipped before any table lookup.
                if (!Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(skilllist[i].id))
                    continue;

                skillItem = skilllist[i];
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict.ContainsKey(skillItem.id))
                {
                    skillData = Singleton<MiracleHero>.Instance.OnLineHeroRole.passiveSkillDict[skillItem.id];

                    int nextStrongID = (int)(skillItem.id * 1000 + skillData.lev + 1);
                    int nowStrongID = (int)(skillItem.id * 1000 + skillData.lev);
                    SkillStrongInfo nowStrogInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nowStrongID);
                    SkillStrongInfo nextStrogInfo = InfoMgr<SkillStrongInfo>.Instance.GetInfo(nextStrongID);
                    if (nextStrogInfo != null)
                    {
                        ItemInfo materialInfo = InfoMgr<ItemInfo>.Instance.GetInfo(nextStrogInfo.itemid);
                        int needMaterialCount = nextStrogInfo.itemcountall - nowStrogInfo.itemcountall;
                        if ((uint)(nextStrogInfo.goldall - nowStrogInfo.goldall) <= Singleton<MiracleHero>.Instance.OnLineHeroRole.coin &&
                            Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(materialInfo.itemId) >= needMaterialCount
                            && nextStrogInfo.condition <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level && nextStrogInfo.condition != 0)
                        {
                            enableRefesh = true;
                            break;
                        }
                    }
                }

            }
        }
        return enableRefesh;
    }
    /// <summary>
    /// Moves both objects in local space over 0.2 seconds with iTween. Selecting sends them to the
    /// class members EndPos1 and EndPos2, and deselecting returns them to StartPos1 and StartPos2.
    /// </summary>
    public void UIBtnTweenAnim(GameObject originalobj,GameObject toobj,bool isselect)
    {
        if(isselect)
        {
            iTween.MoveTo(originalobj,iTween.Hash("position",EndPos1 , "time", 0.2f, "islocal", true));
            iTween.MoveTo(toobj, iTween.Hash("position", EndPos2, "time", 0.2f, "islocal", true));
        }
        else
        {
            iTween.MoveTo(originalobj, iTween.Hash("position", StartPos1, "time", 0.2f, "islocal", true));
            iTween.MoveTo(toobj, iTween.Hash("position", StartPos2, "time", 0.2f, "islocal", true));
       }
        
    }
    /// <summary>
    /// 检查佣兵是否可以激活
    /// </summary>
    /// <returns></returns>
    public bool CheckPetCanActive()
    {
        // Only runs when the Pet feature is pushed. The result is true if any unowned pet can be
        // activated, or otherwise if any owned pet can step up.
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Pet))
        {
            Dictionary<int, PetInfo> petInfos = InfoMgr<PetInfo>.Instance.InfoDic;
            // Collects the infoIds of owned pets so that rows for pets already owned are skipped
            // during the activation scan.
            List<int> infos = new List<int>();
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                infos.Add((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].infoId);
            }
            bool canAct = false;
            foreach (KeyValuePair<int, PetInfo> item in petInfos)
            {
                if (!infos.Contains(item.Key))
                {
                    // An unowned pet row is activatable when the backpack holds at least
                    // activeItemnNum of its activeItemId.
                    canAct = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(item.Value.activeItemId) >= item.Value.activeItemnNum;
                    if (canAct)
                    {
                        return true;
                    }
                }
            }
            // The step-up check runs only after no activation was found, and only inside the Pet
            // feature gate.
            if (CheckPetCanStepUp())
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 检查佣兵是否可以升级
    /// </summary>
    /// <returns></returns>
    public bool CheckPetCanStepUp()
    {
        // For each owned pet below its last step, the pet's own activation items plus the common
        // material are counted against StepItemNum[step]. For step 2 with StepItemNum {5, 10, 20},
        // 12 own items and 8 common items give 20, so the result is true.
        int count = 0;
        int commonMaterialCount = 0;
        PetInfo petInfo = null;
        PetData data = null;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
        {
            data = Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i];
            petInfo = InfoMgr<PetInfo>.Instance.GetInfo((int)data.infoId);
            // A step equal to the array length means no further step exists, and this bound also
            // keeps the array index in range.
            if (data.step < petInfo.StepItemNum.Length)
            {
                count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(petInfo.activeItemId);
                commonMaterialCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(petInfo.CommonMaterialItem);
                if (count + commonMaterialCount >= petInfo.StepItemNum[data.step])
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 检查佣兵是否可以突破
    /// </summary>
    /// <returns></returns>
    public bool IsPetCanBreakthrough(int Level)
    {
        bool active = false;
        PetTotalInfo info = null;
        // Level 10 reads the first row of the next total step, (totalStep + 1) * 100 + 1. Any
        // other level reads totalStep * 100 + Level + 1. With totalStep 2, Level 4 reads 205 and
        // Level 10 reads 301.
        if (Level == 10)
        {
            int a = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalStep + 1;
            int b = 1;
            int id = a * 100 + b;
            info = InfoMgr<PetTotalInfo>.Instance.GetInfo(id);
            // Breakthrough requires totalScore to be strictly greater than the row's score, so an
            // equal score is not enough.
            if (info != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.totalScore > info.score)
            {
                active = true;
            }
        }
        else
        {
            int id = (int)Singleton<MiracleHero>.Instance.OnLineHeroRole.totalStep * 100 + Level;
            info = InfoMgr<PetTotalInfo>.Instance.GetInfo(id+1);
            if (info != null && Singleton<MiracleHero>.Instance.OnLineHeroRole.totalScore > info.score)
            {
                active = true;
            }
        }
        return active;
    }
    /// <summary>
    /// 检查佣兵是否可以升级
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool CheckPetCanLevelUp(uint level)
    {
        // Returns false early when the given level has reached the hero's level.
        if (level >= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
        {
            return false;
        }
        bool canLevelUp = false;
        int count = 0;
        // Sums the backpack counts of every item id in the '#'-separated const row 214. A single
        // held item is enough to continue.
        ConstData constData = InfoMgr<ConstData>.Instance.GetInfo(214);
        string[] itemList = constData.constdata.Split('#');
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            for (int j = 0; j < itemList.Length; j++)
            {
                count += Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(itemList[j]));
            }
        }
        // With any material held, the method returns true if any owned pet is below the hero's
        // level, not only the pet whose level was passed in.
        if (count > 0)
        {
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.petList.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.petList[i].level < Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
                {
                    canLevelUp = true;
                    break;
                }
            }
        }
        return canLevelUp;
    }
    /// <summary>
    /// 检查精灵是否可以激活
    /// </summary>
    /// <returns></returns>
    public bool CheckSpriteCanActive()
    {
        // SpiritList maps a sprite id to a time value compared with CurServerTime. With no
        // equipped sprite (id 0), any entry later than now gives true.
        bool canActive = false;
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Sprite))
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId == 0)
            {
                foreach (KeyValuePair<uint, uint> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList)//SpiritID， 激活时间
                {
                    if (item.Value > Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        canActive = true;
                        break;
                    }
                }
            }
            // An equipped sprite whose time is still ahead of the server time forces false.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] > Singleton<MiracleTime>.Instance.CurServerTime)
            {
                canActive = false;
            }
            // An equipped sprite whose time has passed gives true when any entry is later than
            // now. An entry exactly equal to the server time matches none of these branches and
            // leaves false.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList[Singleton<MiracleHero>.Instance.OnLineHeroRole.equipedSpriteId] < Singleton<MiracleTime>.Instance.CurServerTime)
            {
                foreach (KeyValuePair<uint, uint> item in Singleton<MiracleHero>.Instance.OnLineHeroRole.SpiritList)//SpiritID， 激活时间
                {
                    if (item.Value > Singleton<MiracleTime>.Instance.CurServerTime)
                    {
                        canActive = true;
                        break;
                    }
                }
            }
        }
        return canActive;
    }
    /// <summary>
    /// Open buttons get the normal atlas and a blue label, or dark blue when darkBlue is set.
    /// Closed buttons get the gray atlas and a gray label, and darkBlue has no effect. The collider
    /// is toggled only when one is passed in.
    /// </summary>
    public void UpdateBtnState(bool open, UISprite sprite, UILabel label, BoxCollider box = null, bool darkBlue = false)
    {
        if (null != box)
        {
            box.enabled = open;
        }
        if (open)
        {
            sprite.atlas = ToolHelper.Instance.ReplaceAtlasNormal(sprite.atlas);
            if (darkBlue)
            {
                label.color = GetDarkBlueLabelColor();
            }
            else
            {
                label.color = Singleton<ToolHelper>.Instance.GetBlueLabelColor();
            }
        }
        else
        {
            sprite.atlas = ToolHelper.Instance.ReplaceAtlasGray(sprite.atlas);
            label.color = Singleton<ToolHelper>.Instance.GetGrayLabelColor();
        }
    }

    /// <summary>
    /// 根据CurrencyType获取图标名
    /// </summary>
    public string GetCostIconNameByCurrencyType(CurrencyType type)
    {
        // Currency types without a case fall through to the empty string.
        string result = "";
        switch (type)
        {
            case CurrencyType.CurrencyType_Coin:
                result = "Currency_CoinIcon";
                break;
            case CurrencyType.CurrencyType_Cyanite:
                result = "Currency_CrystalIcon";
                break;
            case CurrencyType.CurrencyType_Exp:
                result = "Currency_ExpIcon";
                break;
            case CurrencyType.CurrencyType_GuildContri:
                result = "Currency_ContributionIcon";
                break;
            case CurrencyType.CurrencyType_Star:
                result = "Currency_Integration";
                break;
            case CurrencyType.CurrencyType_Ticket:
                result = "Currency_Diamond";
                break;
            default:
                break;
        }
        return result;
    }

    /// <summary>
    /// 根據職業獲得職業頭像圓圖
    /// </summary>
    public string GetHeadCicleIconNameByOcc(int occp)
    {
        // Occupations come in blocks of three that share one portrait. Values outside 1-9 return
        // the empty string.
        string iconName = "";
        switch (occp)
        {
            case 1:
            case 2:
            case 3:
                iconName = "UI_HeadShow_Swordman_01";//劍v 
                break;
            case 4:
            case 5:
            case 6:
                iconName = "UI_HeadShow_Archer_01";//弓v
                break;
            case 7:
            case 8:
            case 9:
                iconName = "UI_HeadShow_Magician_01";//魔法v 
                break;
        }
        return iconName;
    }

    /// <summary>
    /// 自動根據headIconID 獲取圖片名字
    /// </summary>
    public string GetHeadCicleIconNameByHeadIconID(int headIconId)
    {
        // Falls back to the swordman portrait and logs a red rich-text message when the id has no
        // row, so the UI always gets a sprite name.
        string ret = "UI_HeadShow_Swordman_01";
        HeadIconInfo headIconInfo = InfoMgr<HeadIconInfo>.Instance.GetInfo(headIconId);
        if (headIconInfo == null)
        {
            DebugUtil.Log(string.Format("<color=red>HeadIconID：{0} not exists in headIcontable</color>", headIconId));
        }
        else
        {
            ret = headIconInfo.HeadIconSprName;
        }
        return ret;
    }

    /// <summary>
    /// 是否屬於同一職業大類
    /// </summary>
    public bool BelongToOccpGrade(int occp)
    {
        // Scans every HeadIconInfo row without stopping early. ret is only ever set to true, so
        // the result is whether at least one row matches the hero's occupation.
        bool ret = false;
        Dictionary<int, HeadIconInfo> headIconInfoDics = InfoMgr<HeadIconInfo>.Instance.InfoDic;
        foreach (KeyValuePair<int, HeadIconInfo> kvp in headIconInfoDics)
        {
            // IndexOf does a plain substring test of the occupation number against the row's
            // occpId string.
            if (kvp.Value.occpId.IndexOf(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation.ToString()) != -1)
            {//all职业
                ret = true;
            }
            else
            {
                // Each '#'-separated token goes through int.Parse before the class comparison, so
                // a non-numeric token throws FormatException.
                var temps = kvp.Value.occpId.Split('#');
                for (var i = 0; i < temps.Length; i++)
                {
                    // Occupations in the same block of three count as one class, for example 4 and 6.
                    if ((Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation - 1) / 3 == (int.Parse(temps[i]) - 1) / 3)//同一大类
                    {
                        ret = true;
                        break;
                    }
                }
            }
            
        }
        return ret;
    }
}
