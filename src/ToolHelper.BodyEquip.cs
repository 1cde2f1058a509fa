/*
 * Reads the online hero's equipped items and backpack, and answers equipment and progression
 * questions from them: which item sits in a slot, whether a bag item would replace one, which
 * stats an item grants, and whether an upgrade is currently affordable. Most lookups go through
 * BackPack.GetBodyEquipByOcc, which returns a dictionary of equipped items for one occupation,
 * keyed by BodyPosition cast to uint. Callers pass a wider EquipPos value, and each method maps it
 * to one or two BodyPosition keys. The upgrade checks compare configuration rows from InfoMgr with
 * the backpack's item counts. IsWingCanUPlevel also writes the shared WingAdvanceStr flags, and
 * HasEquipOnSamePosion may set MiracleHero.showOccupation as a side effect.
 */
using UnityEngine;
using System.Collections.Generic;
using Proto;

/// <summary>
/// 计算类
/// </summary>
public partial class ToolHelper : Singleton<ToolHelper>
{    
    /// <summary>
    ///   获取身体某部位的装备
    /// </summary>    
    /// <param name="occp"</param>
    /// <param name="pos"</param>    
    /// <returns></returns>    
    public  MiracleItemInfo GetBodyEquip(int occp , int pos)
    {
        // Stays null when pos matches no case or when the mapped slot is empty, so callers get
        // null rather than an exception for an unknown position. Each case looks in the
        // occupation's body dictionary twice, once with ContainsKey and once to index it.
        MiracleItemInfo item = null;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft://左手
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                }
                break;
            //盾
            case EquipPos.EquipPos_HandRight: //右手
            //武器
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                }
                break;
            // A two-handed weapon is stored in the right weapon slot, so this case reads the same
            // key as EquipPos_HandRight.
            case EquipPos.EquipPos_HandDouble: //双手
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                }
                break;
            case EquipPos.EquipPos_Head: //头
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Head))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Head];
                }
                break;
            case EquipPos.EquipPos_Armor:
                //衣服
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Armor))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Armor];
                }
                break;
            case EquipPos.EquipPos_Leg: //腿
                //裤子
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Leg))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Leg];
                }
                break;
            case EquipPos.EquipPos_Gauntlets:
                //手
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Hand))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Hand];
                }
                break;
            case EquipPos.EquipPos_Shoot:
                //靴子
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Boot))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Boot];
                }
                break;
            case EquipPos.EquipPos_Neck:
                //项链
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Neck))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_Neck];
                }
                break;
            case EquipPos.EquipPos_Ring:
                // The left ring wins when both ring slots are filled; the right ring is returned
                // only when the left slot is empty.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingLeft))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingLeft];
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_RingRight];
                }
                //戒指
                break;
            case EquipPos.EquipPos_HandAll:
                // Either hand satisfies this position, and the left weapon is preferred when both
                // hands hold something.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                }
                else if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                }
                break;
            case EquipPos.EquipPos_HandLeftToRight://手左移动到右手
                // The move cases read the hand the item moves from: LeftToRight returns the left
                // weapon and RightToLeft returns the right one.
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                }
                break;
            case EquipPos.EquipPos_HandRightToLeft://手右移动到左手
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    item = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp)[(uint)BodyPosition.BodyPosition_WeaponRight];
                }
                break;
        			
        }
        return item;
    }

    /// <summary>    
    ///   获取身体某部位是否已经装备了装备
    /// </summary>    
    /// <param name="occp"</param>
    /// <param name="pos"</param>    
    /// <returns></returns>    
    public bool HasEquipOnPos(int occp, int pos)
    {
        // Uses the same EquipPos to BodyPosition mapping as GetBodyEquip, but only reports whether
        // the key is present; an unknown pos gives false.
        bool result = false;
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft://左手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_HandRight: //右手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight);
                break;
            case EquipPos.EquipPos_HandDouble: //双手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight);
                break;
            case EquipPos.EquipPos_Head: //头
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Head);
                break;
            case EquipPos.EquipPos_Armor://衣服
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Armor);
                break;
            case EquipPos.EquipPos_Leg: //腿
                //裤子
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Leg);
                break;
            case EquipPos.EquipPos_Gauntlets:
                //手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Hand);
                break;
            case EquipPos.EquipPos_Shoot:
                //靴子
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Boot);
                break;
            case EquipPos.EquipPos_Neck:
                //项链
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_Neck);
                break;
            case EquipPos.EquipPos_Ring:
                // True if either ring slot is filled, which matches GetBodyEquip returning the
                // left or the right ring.
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingLeft) 
                    || Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_RingRight);
                //戒指
                break;
            case EquipPos.EquipPos_HandAll:
                // True if either hand holds a weapon, which mirrors the HandAll case of
                // GetBodyEquip.
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft)
                    || Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight);
                break;
            case EquipPos.EquipPos_HandLeftToRight://手左移动到右手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_HandRightToLeft://手右移动到左手
                result = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occp).ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight);
                break;

        }
        return result;
    }

    /// <summary>    
    ///   判断背包中的装备是不是适用于自己装备
    /// </summary>    
    /// <param name="_info" 装备信息</param>
    /// <returns></returns>    
    public bool IsMyOccupation(EquipBaseInfo equip)
    {
        // A null or empty occpu string leaves this true, so such an item counts as usable by every
        // occupation. equip must not be null.
        bool result = true;
        //检查有可能使用该装备的职业
        if (!string.IsNullOrEmpty(equip.occpu))
        {
            // occpu is a '#'-separated list compared as strings with showOccupation; for example,
            // "1#3#5" with showOccupation 3 finds "3" at index 1 and gives true, while
            // showOccupation 2 gives -1 and false.
            string[] occps = equip.occpu.Split('#');
            result = -1 != System.Array.IndexOf(occps, Singleton<MiracleHero>.Instance.showOccupation.ToString());
        }
        return result;
    }
    //判断有没有装备能替换的装备
    public bool HasEquipOnSamePosion(MiracleItemInfo itemInfo, out MiracleItemInfo bodyItem)
    {
        // Resolves the bag item's config, rejects items for another occupation, maps its EquipPos
        // to the body slot it would occupy, and then reports the item already in that slot through
        // bodyItem.
        EquipBaseInfo equip = InfoMgr<EquipBaseInfo>.Instance.GetInfo(itemInfo.infoId);        
        if (Singleton<MiracleHero>.Instance.showOccupation == 0)
        {
            // A zero showOccupation is replaced by the hero's real occupation before the
            // occupation check, and the new value stays on the shared hero instance after this
            // call returns.
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }
        bool isMyPro = IsMyOccupation(equip);
        //如果是别的职业的装备，就不用判断了，双持武器必须是同一职业才能双持         
        if (!isMyPro)
        {
            bodyItem = null;
            return false;
        }
        // Armor is the fallback slot: if equip.position matches none of the cases below, the final
        // lookup checks the armor slot.
        BodyPosition pos = BodyPosition.BodyPosition_Armor;
        // showOccupation is already set before IsMyOccupation above, so this check finds it
        // nonzero. The assignment changes shared hero state and outlives this call.
        if (Singleton<MiracleHero>.Instance.showOccupation == 0)
        {
            Singleton<MiracleHero>.Instance.showOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        }
        // The equipped items are read once for showOccupation; the ring and hand branches below
        // index the same occupation's dictionary again.
        Dictionary<uint, MiracleItemInfo> currentBodyItem = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation);
        switch ((EquipPos)equip.position)
        {
            case EquipPos.EquipPos_HandLeft: //左手
                pos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight: //右手
                pos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_HandDouble: //双手
                pos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head: //头
                pos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor: //衣服
                pos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg: //腿
                //裤子
                pos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:
                //手
                pos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:
                //靴子
                pos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:
                //项链
                pos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring:
                {
                    // When both ring slots are filled, the ring judged weaker becomes the one to
                    // replace.
                    if (currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_RingRight) 
                        && currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_RingLeft))
                    {
                        MiracleItemInfo rightItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)BodyPosition.BodyPosition_RingRight];
                        ItemInfo rightinfo = InfoMgr<ItemInfo>.Instance.GetInfo(rightItemInfo.infoId);

                        MiracleItemInfo leftItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)BodyPosition.BodyPosition_RingLeft];
                        ItemInfo leftinfo = InfoMgr<ItemInfo>.Instance.GetInfo(leftItemInfo.infoId);
                        // The right ring is chosen only if its color is no higher and its score is
                        // strictly lower than the left ring's; for example, right color 3 with
                        // score 100 against left color 3 with score 120 picks the right ring, and
                        // equal scores pick the left ring.
                        if (rightinfo.color <= leftinfo.color && rightItemInfo.score < leftItemInfo.score)
                        {
                            pos = BodyPosition.BodyPosition_RingRight;
                        }
                        else
                        {
                            pos = BodyPosition.BodyPosition_RingLeft;
                        }
                    }
                    else if (currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                    {
                        // With only the right ring on, that ring is the one compared; with only
                        // the left ring on or no ring at all, the left slot is used.
                        pos = BodyPosition.BodyPosition_RingRight;
                    }
                    else
                    {
                        pos = BodyPosition.BodyPosition_RingLeft;
                    }
                    //戒指
                }
                break;
            case EquipPos.EquipPos_HandAll:
                {
                    if (currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight)
                        && currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_WeaponLeft))
                    {
                        // With both hands filled, the same color and score rule as for rings picks
                        // which weapon to replace.
                        MiracleItemInfo rightItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)BodyPosition.BodyPosition_WeaponRight];
                        ItemInfo rightinfo = InfoMgr<ItemInfo>.Instance.GetInfo(rightItemInfo.infoId);

                        MiracleItemInfo leftItemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation)[(uint)BodyPosition.BodyPosition_WeaponLeft];
                        ItemInfo leftinfo = InfoMgr<ItemInfo>.Instance.GetInfo(leftItemInfo.infoId);
                        if (rightinfo.color <= leftinfo.color && rightItemInfo.score < leftItemInfo.score)
                        {
                            pos = BodyPosition.BodyPosition_WeaponRight;
                        }
                        else
                        {
                            pos = BodyPosition.BodyPosition_WeaponLeft;
                        }
                    }
                    else if (currentBodyItem.ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                    {
                        // With only the right hand filled, the empty left slot is chosen, so the
                        // final lookup misses and the method reports no item to replace.
                        pos = BodyPosition.BodyPosition_WeaponLeft;
                    }
                    else
                    {
                        // Reached when the right hand is empty, whether or not the left holds a
                        // weapon, so the final lookup misses here as well.
                        pos = BodyPosition.BodyPosition_WeaponRight;
                    }
                }
                break;
            // The move cases check the hand the item would leave, matching GetBodyEquip.
            case EquipPos.EquipPos_HandLeftToRight:
                //手左移动到右手                
                pos = BodyPosition.BodyPosition_WeaponLeft;                
                break;
            case EquipPos.EquipPos_HandRightToLeft:
                //手右移动到左手                
                pos = BodyPosition.BodyPosition_WeaponRight;                
                break;
        }
        // A hit returns the equipped item as the one the bag item would replace; otherwise
        // bodyItem is null and the result is false.
        if (currentBodyItem.ContainsKey((uint)pos))
        {
            bodyItem = currentBodyItem[(uint)pos];
            return true;
        }
        bodyItem = null;
        return false;
    }

    /// <summary>    
    ///   获取职业名字
    /// </summary>    
    /// <param name="type"</param>    
    /// <returns></returns>    
    public string GetOccName(OccupationType type)
    {
        // Each of the nine listed occupations maps to a fixed text id passed to
        // MiracleLanguageManager.GetText.
        switch (type)
        {
            case OccupationType.Occupation_Swardman_Base: //剑士                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10002);
            case OccupationType.Occupation_Swardman_Rider: //剑圣                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10003);
            case OccupationType.Occupation_Swardman_Demon: //魔剑
                return Singleton<MiracleLanguageManager>.Instance.GetText(10004);
            case OccupationType.Occupation_Archer_Base: //射手                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10005);
            case OccupationType.Occupation_Archer_Expert: //暗影射手                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10006);
            case OccupationType.Occupation_Archer_Holy: //神弓                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10007);
            case OccupationType.Occupation_Wizerd_Base: //魔法师                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10008);
            case OccupationType.Occupation_Wizerd_Element: //元素术士                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10009);
            case OccupationType.Occupation_Wizerd_Magus: //大法师                
                return Singleton<MiracleLanguageManager>.Instance.GetText(10010);
            // Any other occupation value falls through and gets string.Empty.
            default:
                break;
        }
        return string.Empty;
    }

    /// <summary>    
    ///   判断某类货币能否飞
    /// </summary>    
    /// <param name="type" 货币类型</param>    
    /// <returns></returns>    
    public bool CanFly(uint type)
    {
        // The currency type is matched as its decimal string, so for example type 5 matches only
        // the entry "5" in WhiteItemType.
        if (MiracleGameManager.Instance.WhiteItemType.Contains(type.ToString()))
        {
            return true;
        }
        return false;
    }
    /// <summary>    
    ///   获得装备幸运属性
    /// </summary>    
    /// <param name="equipAttrInfo"</param>    
    /// <returns></returns>    
    public Dictionary<uint, uint> GetEquipLucklyAttr(EquipAttrInfo equipAttrInfo)
    {
        // Holds at most one entry, from luck type to luck value; a luckType of 0 leaves the
        // dictionary empty.
        Dictionary<uint, uint> equipAttrDict = new Dictionary<uint, uint>();
        if (equipAttrInfo.luckType != 0)
        {
            equipAttrDict[(uint)equipAttrInfo.luckType] = (uint)equipAttrInfo.luckValue;
        }
        return equipAttrDict;
    }
    /// <summary>    
    ///   获取装备的额外附加属性
    /// </summary>    
    /// <param name="equipAttrInfo"</param>    
    /// <param name="lev"</param>    
    /// <returns></returns>    
    public Dictionary<uint, uint> GetEquipExtAttr(EquipAttrInfo equipAttrInfo, uint lev)
    {
        // A null equipAttrInfo gives an empty dictionary. Otherwise each non-zero extTypes[i] is
        // paired with extValues[i], so extValues must be at least as long as extTypes.
        Dictionary<uint, uint> equipAttrDict = new Dictionary<uint, uint>();
        if (equipAttrInfo == null)
        {
            return equipAttrDict;
        }
        for (int i = 0; i < equipAttrInfo.extTypes.Length; ++i)
        {
            if (equipAttrInfo.extTypes[i] != 0)
            {
                // The two speed attributes scale with lev, with the stored value read as a
                // fraction of 10000. Every other attribute copies its value unchanged.
                if (equipAttrInfo.extTypes[i] == (int)r_attr.ENUM_ATTR_POINT_SPEED || equipAttrInfo.extTypes[i] == (int)r_attr.ENUM_ATTR_RUN_SPEED)
                {
                    // For example, lev 20 with extValues[i] 5000 gives 20 * 0.5 = 10. The uint
                    // cast truncates, so lev 3 with 5000 gives 1.5, which becomes 1.
                    equipAttrDict[(uint)equipAttrInfo.extTypes[i]] = (uint)(lev * 1f * (equipAttrInfo.extValues[i] / 10000.0f));
                }
                else
                {
                    // If extTypes repeats a type, the later index overwrites the earlier value for
                    // that key.
                    equipAttrDict[(uint)equipAttrInfo.extTypes[i]] = (uint)equipAttrInfo.extValues[i];
                }

            }
        }
        return equipAttrDict;
    }

    public Dictionary<uint, uint> GetEquipBaseAttr(EquipBaseInfo newEquipInfo)
    {
        // Only non-zero stats are added. Each stat uses its own r_attr key, so Add never sees a
        // duplicate key. newEquipInfo must not be null.
        Dictionary<uint, uint> equipAttrDict = new Dictionary<uint, uint>();
        if (newEquipInfo.maxHp != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_MAX_HP, (uint)newEquipInfo.maxHp);
        }
        if (newEquipInfo.minAtk != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_MIN_ATTACK, (uint)newEquipInfo.minAtk);
        }
        if (newEquipInfo.maxAtk != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_MAX_ATTACK, (uint)newEquipInfo.maxAtk);
        }
        if (newEquipInfo.phyDef != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_PHY_DEF, (uint)newEquipInfo.phyDef);
        }
        if (newEquipInfo.magDef != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_MAGIC_DEF, (uint)newEquipInfo.magDef);
        }
        if (newEquipInfo.shootPer != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_CRI_RATE, (uint)newEquipInfo.shootPer);
        }
        if (newEquipInfo.avoidPer != 0)
        {
            equipAttrDict.Add((uint)r_attr.ENUM_ATTR_AVOID_RATE, (uint)newEquipInfo.avoidPer);
        }
        return equipAttrDict;
    }

    /// <summary>    
    ///   检查某个部位的装备能否镶嵌宝石
    /// </summary>    
    /// <returns></returns>    
    public bool HasGemCanEquip(int occp, int bodypos)
    {
        // Returns false when there is no online hero role. Otherwise it checks the item in the
        // given occupation's body slot, which may be null, with IsSingleEquipCanMosaic.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(occp, (uint)bodypos);
            return IsSingleEquipCanMosaic(itemInfo);
        }
        return false;
    }


    public bool IsGemCanEquipOn(int bodyPos, GemEquipPosInfo posInfo)
    {
        // A body position with no case below, or a posInfo count of zero or less, gives false.
        bool result = false;
        switch (bodyPos)
        {
            case (int)BodyPosition.BodyPosition_Head:
                result = posInfo.head > 0;
                break;
            case (int)BodyPosition.BodyPosition_Neck:
                result = posInfo.neck > 0;
                break;
            case (int)BodyPosition.BodyPosition_Armor:
                result = posInfo.armor > 0;
                break;
            case (int)BodyPosition.BodyPosition_WeaponLeft:
                result = posInfo.leftHand > 0;
                break;
            case (int)BodyPosition.BodyPosition_WeaponRight:
                result = posInfo.rightHand > 0;
                break;
            case (int)BodyPosition.BodyPosition_Hand:
                result = posInfo.hand > 0;
                break;
            case (int)BodyPosition.BodyPosition_RingLeft:
                result = posInfo.leftRing > 0;
                break;
            case (int)BodyPosition.BodyPosition_RingRight:
                result = posInfo.rightRing > 0;
                break;
            case (int)BodyPosition.BodyPosition_Leg:
                result = posInfo.leg > 0;
                break;
            // The boot slot is read from posInfo.shoot, in the same way as EquipPos_Shoot stands
            // for boots elsewhere in this file.
            case (int)BodyPosition.BodyPosition_Boot:
                result = posInfo.shoot > 0;
                break;
        }
        return result;
    }



    /// <summary>    
    ///   判断神杯是否可以升级
    /// </summary>    
    /// <returns></returns>    
    public bool IsHallowCanUPlevel()
    {
        // Looks up the config row for HallowLevel + 1. A missing row means there is no next level,
        // so no upgrade is offered.
        HolyVesselAttrInfo holyVesselNext = InfoMgr<HolyVesselAttrInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.HallowLevel+1);
        if (holyVesselNext == null)
        {
            return false;
        }
        // Const entry 447 is read as a '#'-separated list of item ids, and each piece must parse
        // as an int.
        string[] itemId = InfoMgr<ConstData>.Instance.GetInfo(447).constdata.Split('#');
        for (int i = 0; i < itemId.Length; i++)
        {
            // Having any one of the listed items is enough, whatever its count.
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.HasItemByInfoId(int.Parse(itemId[i])))
            {
                return true;                
            }
        }
        return false;           
    }

    /// <summary>    
    ///   判断翅膀升级
    /// </summary>    
    /// <returns></returns>    
    public bool IsWingCanUPlevel()
    {
        // First tests the time-limited upgrade path for the hero's own occupation; if that fails
        // and the wing is at level 10, it tests part materials and records per part in
        // WingAdvanceStr. A null wing returns false and leaves WingAdvanceStr as it was.
        bool display = false;
        //1.先检查时效性翅膀是否能升级
        MiracleWingInfo wingInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.GetMiracleWingByOccupation(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        WingEnhanceInfo info = null;
        if (wingInfo != null)
        {
            // Linear scan for the enhance row with the wing's rank and the next level; the first
            // match is used.
            foreach (KeyValuePair<int, WingEnhanceInfo> kvp in InfoMgr<WingEnhanceInfo>.Instance.InfoDic)
            {
                if (kvp.Value.rank == wingInfo.rank && kvp.Value.level == (wingInfo.level + 1))
                {
                    info = kvp.Value;
                    break;
                }
            }
            if (info != null)
            {
                // Each non-empty material entry has the form "id#count". display ends true only if
                // every such entry is covered, and an empty array or all-empty entries leave it
                // false.
                string[] materal = info.material;
                for (int i = 0; i < materal.Length; i++)
                {
                    if (!string.IsNullOrEmpty(materal[i]))
                    {
                        string[] meralinfo = materal[i].Split('#');
                        int id = int.Parse(meralinfo[0]);
                        int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(id);
                        // For example, "2001#5" with 7 items in the bag keeps display true, while
                        // 4 items set it false and stop the loop.
                        if (count >= int.Parse(meralinfo[1]))
                        {
                            display = true;
                        }
                        else
                        {
                            display = false;
                            break;
                        }
                    }
                }
            }
            //2.检查永久限量翅膀部件（碎片）是否能升级
            WingAdvanceStr[0] = false;
            WingAdvanceStr[1] = false;
            WingAdvanceStr[2] = false;
            // The three WingAdvanceStr flags are cleared before this branch, so flags from an
            // earlier call never carry over. The part path runs only when the level-up path
            // failed.
            if (!display)
            {
                WingInfo wingInfoInfo = InfoMgr<WingInfo>.Instance.GetInfo(wingInfo.id);
                //检查是否已经达到满级
                if (wingInfoInfo != null && wingInfo.level == 10)
                {
                    // The index i of partMaterial doubles as the part id compared with
                    // wingInfo.part, and as the WingAdvanceStr index.
                    for (int i = 0; i < wingInfoInfo.partMaterial.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(wingInfoInfo.partMaterial[i]))
                        {
                            bool have = false;
                            // Parts the wing already has are skipped, so only missing parts can
                            // set display.
                            for (int j = 0; j < wingInfo.part.Count; j++)
                            {
                                if (wingInfo.part[j] == i)
                                {
                                    have = true;
                                    break;
                                }
                            }
                            //拥有的部件不检查
                            if (!have)
                            {
                                // A missing part counts when the bag holds at least the "id#count"
                                // amount; each such part sets its own flag, and several can be set
                                // in one call.
                                string[] meralinfo = wingInfoInfo.partMaterial[i].Split('#');
                                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(int.Parse(meralinfo[0])) >= int.Parse(meralinfo[1]))
                                {
                                    display = true;
                                    WingAdvanceStr[i] = true;
                                }
                            }
                        }
                    }
                }
            }    
        }
        
        return display;
    }

    //神翼是否可以升级
    public bool IsGodOfWingCanUplevelUP()
    {
        // Needs the hero's wing for the current occupation, a god-wing row for the next level, the
        // GodWing function being pushed, enough wing rank and all three materials; any missing
        // condition gives false.
        bool result = false;
        //检查条件
        //检查等级（翅膀升级条件）
        WingInfo winginfo = null;
        MiracleWingInfo wing = null;
        // The first wing whose config occupation equals the hero's occupation is used; if none
        // matches, winginfo stays null and the result is false.
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo.Count; i++)
        {
            if (InfoMgr<WingInfo>.Instance.GetInfo(Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i].id).occucation
                == Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation)
            {
                wing = Singleton<MiracleHero>.Instance.OnLineHeroRole.WingInfo[i];
                winginfo = InfoMgr<WingInfo>.Instance.GetInfo(wing.id);
                break;
            }
        }


        // A missing row for godWingLevel + 1 means the god wing has no further level.
        GodWingInfo godWingInfo = InfoMgr<GodWingInfo>.Instance.GetInfo((int)Singleton<MiracleHero>.Instance.OnLineHeroRole.godWingLevel + 1);

        if (godWingInfo != null && winginfo != null)
        {
            if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.GodWing))
            {
                //检查等阶是否满足
                if (godWingInfo.winggrad > winginfo.rank)
                {
                    result = false;
                }
                else
                {
                    //检查材料是否满足
                    bool firstItemEnough = false;
                    bool secondItemEnough = false;
                    bool thirdItemEnough = false;
                    // An item count of 0 means that material is not required and counts as enough.
                    // For example, itemnum 5 with 4 in the bag is not enough, while 5 or more is.
                    if (godWingInfo.itemnum != 0)
                    {
                        if (godWingInfo.itemnum > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(godWingInfo.itemid))
                        {
                            result = false;
                        }
                        else
                        {
                            firstItemEnough = true;
                        }
                    }
                    else
                    {
                        firstItemEnough = true;
                    }
                    if (godWingInfo.itemnum2 != 0)
                    {
                        if (godWingInfo.itemnum2 > Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(godWingInfo.itemid2))
                        {
                            result = false;
                        }
                        else
                        {
                            secondItemEnough = true;
                        }
                    }
                    else
                    {
                        secondItemEnough = true;
                    }
                    if (godWingInfo.itemnum3 != 0)
                    {
                        // The third material uses the opposite comparison from the first two but
                        // applies the same rule: the bag count must be at least itemnum3.
                        if (godWingInfo.itemnum3 <= Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(godWingInfo.itemid3))
                        {
                            thirdItemEnough = true;
                        }
                    }
                    else
                    {
                        thirdItemEnough = true;
                    }
                    // All three flags must hold. Any earlier result = false is overwritten here,
                    // so this line alone sets the outcome.
                    if (firstItemEnough && secondItemEnough && thirdItemEnough)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }
            }
            else
            {
                result = false;
            }
        }
        else
        {
            result = false;
        }





        return result;
    }

    /// <summary>    
    ///   判断成就是否达标
    /// </summary>    
    /// <returns></returns>    
    public bool IsCanGetAchievement()
    {
        // An achievement can be claimed when the hero has progress for its id, the progress
        // reaches conditionNum, and its id is not yet in the completed list. The first such
        // achievement returns true.
        foreach (AchievementInfo achievenmentInfo in InfoMgr<AchievementInfo>.Instance.InfoDic.Values)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(achievenmentInfo.id)
               && Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[achievenmentInfo.id] >= achievenmentInfo.conditionNum
               && !Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)achievenmentInfo.id))
            {
                return true;
            }
        }
        return false;
    }

    public List<uint> GetAchieveList()
    {
        // Claimable ids come first, in InfoDic order, followed by every completed id. A claimable
        // id is by definition not in the completed list, so the two parts do not overlap.
        List<uint> AchieveList = new List<uint>();
        foreach (AchievementInfo achievenmentInfo in InfoMgr<AchievementInfo>.Instance.InfoDic.Values)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic.ContainsKey(achievenmentInfo.id)
                && Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentUnitDic[achievenmentInfo.id] >= achievenmentInfo.conditionNum
                && !Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID.Contains((uint)achievenmentInfo.id))
            {
                AchieveList.Add((uint)achievenmentInfo.id);
            }
        }
        AchieveList.AddRange(Singleton<MiracleHero>.Instance.OnLineHeroRole.AchieventmentCompleteID);
        return AchieveList;
    }

    /// <summary>    
    ///   判断身体装备是否可以强化，分光，融合,洗练
    /// </summary>    
    /// <returns></returns>    
    public bool IsBodyEquipCanStreng()
    {
        // Nothing is offered unless the StrengthAll function is pushed, even if a single
        // sub-feature would qualify.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.StrengthAll))
        {
            return false;
        }
        // The checks run in this order and stop at the first true: strengthen, append, mosaic,
        // then re-attribute.
        if (IsCanStrengthEquipment())
        {
            return true;
        }
        if (IsCanAppendEquipment())
        {
            return true;
        }
        if (IsCanMosaicEquipment())
        {
            return true;
        }
        if (IsCanReAttrEquipment())
        {
            return true;
        }
        return false;
    }

    /// <summary>    
    ///   判断可不可以进行洗练
    /// </summary>    
    /// <returns></returns>    
    public bool IsCanReAttrEquipment()
    {
        // Returns false unless the ReAttr function is pushed; then checks every item equipped by
        // the hero's current occupation.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.ReAttr))
        {
            return false;
        }
        int curOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> occBody = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic;
        foreach (var body in occBody)
        {
            // Only the entry whose key equals the current occupation is examined; items of other
            // occupations are ignored.
            if (curOccupation == body.Key)
            {
                foreach(var bodyItem in body.Value)
                {
                    if (IsSingleEquipCanReAttr(bodyItem.Value))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }




    public bool IsSingleEquipCanReAttr(MiracleItemInfo equip)
    {
        // A null item, a null bodyData entry for its slot, a missing config or a reValueId of zero
        // or less all give false.
        if (equip == null)
        {
            return false;
        }
        // bodyData is indexed by the item's pos, so pos must be a valid index into bodyData.
        BodyPositionData bodyData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[equip.pos];
        if (bodyData == null)
        {
            return false;
        }
        EquipBaseInfo equipinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equip.infoId);
        if (equipinfo == null || equipinfo.reValueId <= 0)
        {
            return false;
        }
        // Every '#'-separated piece of every reNeeds entry is parsed as an int and collected into
        // one list, whatever its place within the entry; a non-numeric piece makes int.Parse
        // throw.
        string[] reNeedArray = equipinfo.reNeeds;
        List<int> reNeedsList = new List<int>();
        for (int i = 0; i < reNeedArray.Length; i++)
        {
            var  needitems = reNeedArray[i].Split('#');
            for (int j = 0; j < needitems.Length; j++)
            {
                reNeedsList.Add(int.Parse(needitems[j]));
            }
        }
        int count = 0;
        for (int i = 0,iMax=reNeedsList.Count; i < iMax; i++)
        {
            // Each positive number is looked up as an item id. The first one with a bag count
            // above zero gives true; zero and negative numbers are skipped.
            if (reNeedsList[i] > 0)
            {
                count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(reNeedsList[i]);
                if (count > 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool HasGemCanEquipReAttr(int occp, int bodypos)
    {
        // Same pattern as HasGemCanEquip, but the slot's item is passed to IsSingleEquipCanReAttr;
        // a null role gives false.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            MiracleItemInfo itemInfo = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(occp, (uint)bodypos);
            return IsSingleEquipCanReAttr(itemInfo);
        }
        return false;
    }


    /// <summary>    
    ///   判断可不可以强化
    /// </summary>    
    /// <returns></returns>    
    public bool IsCanStrengthEquipment()
    {
        // Returns false unless the Strength function is pushed; then reports whether any item
        // equipped by the current occupation can be strengthened.
        if (!MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Strength))
        {
            return false;
        }
        int curOccupation = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> occBody = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic;
        foreach (var body in occBody)
        {
            if (curOccupation == body.Key)
            {
                foreach (var bodyItem in body.Value)
                {
                    if (IsSingleEquipCanStrength(bodyItem.Value))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>    
    ///   判断单个装备能不能强化
    /// </summary>    
    /// <param name="equip"</param>    
    /// <returns></returns>    
    public bool IsSingleEquipCanStrength(MiracleItemInfo equip)
    {
        // Strengthening needs a body slot record, a next enhance row, an item config, a high
        // enough hero level and every material in full; the first missing one gives false.
        if (equip == null)
        {
            return false;
        }
        // bodyData is indexed by the item's pos, so pos must be a valid index into bodyData.
        BodyPositionData bodyData = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[equip.pos];
        if (bodyData == null)
        {
            return false;
        }
        // The next enhance row id is enhancelvl * 10 + enhanceStep + 1; for example, level 3 step
        // 4 gives 35. A missing row means the slot cannot go further.
        EnhanceInfo topEnhanceInfo = InfoMgr<EnhanceInfo>.Instance.GetInfo((int)bodyData.enhancelvl * 10 + (int)bodyData.enhanceStep + 1);
        if (topEnhanceInfo == null)
        {
            return false;
        }
        EquipBaseInfo equipinfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(equip.infoId);
        if (equipinfo == null)
        {
            return false;
        }
        //等级的判断
        LevelInfo vesselLevel = NextEnhanceLev(bodyData, equipinfo);
        // NextEnhanceLev gives the level row needed for the next enhance step; without one the
        // item cannot be strengthened.
        if (vesselLevel == null)
        {
            return false;
        }
        // That row's id is compared directly with the hero's level; for example, a required id of
        // 40 blocks a level-39 hero.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < vesselLevel.id)
        {
            //表示等级不能强化到下一等次
            return false;
        }
        // materialNum and materialId are read as parallel arrays; entries with a count of zero or
        // less are skipped, and every other entry must be fully covered by the bag.
        for (int i = 0; i < topEnhanceInfo.materialNum.Length; i++)
        {
            if (topEnhanceInfo.materialNum[i] > 0)
            {
                ItemInfo item = InfoMgr<ItemInfo>.Instance.GetInfo(topEnhanceInfo.materialId[i]);
                int count = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(topEnhanceInfo.materialId[i]);
                if (count < topEnhanceInfo.materialNum[i])
                {
                    return false;
                }
            }
        }
        return true;
    }
}
