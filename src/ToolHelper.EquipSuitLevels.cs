/*
 * Bundles helper methods on the ToolHelper singleton for UI text, item and time parsing, effect
 * preloading and scoring of worn equipment, all reading config tables through InfoMgr lookups. The
 * public skill preloader walks a chain of linked skills, maps each effect id to a
 * quality-dependent asset name, and hands that name to the resource manager. The equipment scoring
 * methods share one pattern: when no role is passed they read the online hero's worn gear from the
 * backpack and bodyData, otherwise the role's bodyinfo, then count slots that meet each tier of a
 * config table. Attribute display goes through IsPercent and Format, so both overload pairs render
 * values the same way.
 */
using System;
using System.Collections.Generic;
using Proto;
using Logic;
using UnityEngine;


////////////////////////////////////////////////////////////////////////
// ToolHelper.cs

public partial class ToolHelper : Singleton<ToolHelper>
{
    public int GetAttrLanId( AttrType attrType)
    {
        // Attribute types without a case fall through and return 0, so callers get 0 rather than
        // an exception for any other attribute.
        int id = 0;
        switch (attrType)
        {
            case AttrType.AttrType_maxHpBase:
                id = (int)810;
                break;
            case AttrType.AttrType_phyDefBase:
                id = (int)808;
                break;
            case AttrType.AttrType_magDefBase:
                id = (int)809;
                break;
            case AttrType.AttrType_atkBase:
                id = (int)811;
                break;
        }
        return id;
    }
    public void SetButtonLabelColor_Gray(GameObject btn, bool isOpenCollider = true)
    {
        // The button must have a direct child named "Label" carrying a UILabel; the label is then
        // recoloured by the UILabel overload of this method.
        UILabel label = btn.transform.FindChild("Label").GetComponent<UILabel>();
        SetButtonLabelColor_Gray(label);

        // The collider is optional; when present its enabled state follows isOpenCollider, so a
        // greyed button can still be clickable if the caller passes true.
        BoxCollider collider = btn.GetComponent<BoxCollider>();
        if (collider != null)
        {
            collider.enabled = isOpenCollider;
        }
    }
    public bool CheckIsLinkMes(string text)
    {
        if (string.IsNullOrEmpty(text))
            return false;
        // The marker string is read from ConstData entry 143, the same value GetLinkMesTag
        // returns, so text counts as a link message when it contains that marker anywhere.
        return text.IndexOf(InfoMgr<ConstData>.Instance.GetInfo(143).constdata) == -1 ? false : true;
    }
    public string GetLinkMesTag()
    {
        return InfoMgr<ConstData>.Instance.GetInfo(143).constdata;
    }
    public string TimeSpanToString(TimeSpan ts)
    {
        string str = string.Empty;
        string strDefalut = "0";
        // When Days is 0 or negative, the second format string is used and only hours and minutes
        // are shown. For example, 1 day 3 h 20 min gives Format(911 text, "1", "3", "20"), and 0
        // days 5 h 7 min gives Format(833 text, "5", "7").
        if (ts.Days > 0)
        {
            // Negative hour or minute parts, as in a negative TimeSpan, are shown as "0" instead
            // of with a minus sign.
            str = String.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(911).cn,
                ts.Days.ToString(),
                ts.Hours < 0 ? strDefalut : ts.Hours.ToString(),
                ts.Minutes < 0 ? strDefalut : ts.Minutes.ToString());
        }
        else
        {
            str = String.Format(InfoMgr<LanguageInfo>.Instance.GetInfo(833).cn,
                    ts.Hours < 0 ? strDefalut : ts.Hours.ToString(),
                    ts.Minutes < 0 ? strDefalut : ts.Minutes.ToString());
        }
        return str;
    }
    /// <summary>
    /// Parses "id#count|id#count" into a dictionary and sums the counts of repeated ids, so
    /// "101#2|102#5|101#3" gives {101: 5, 102: 5}. Null or empty input returns null, not an empty
    /// dictionary.
    /// </summary>
    public Dictionary<int, int> AnalyzeItem(string itemStr)
    {
        if (!string.IsNullOrEmpty(itemStr))
        {
            string[] items = itemStr.Split('|');
            if (items.Length > 0)
            {
                Dictionary<int, int> itemDic = new Dictionary<int, int>();
                for (int i = 0; i < items.Length; i++)
                {
                    string[] tmp = items[i].Split('#');
                    // Each piece must hold two integers split by '#'; a piece without '#' or with
                    // non-numeric text makes the array index or int.Parse throw, which aborts the
                    // whole parse.
                    int id = int.Parse(tmp[0]);
                    int value = int.Parse(tmp[1]);
                    if (itemDic.ContainsKey(id))
                    {
                        itemDic[id] += value;
                    }
                    else
                    {
                        itemDic.Add(id, value);
                    }
                }
                return itemDic;
            }
        }
        return null;
    }
    /// <summary>
    /// Adds num to the existing count for id or creates the entry, matching the merge rule
    /// AnalyzeItem uses; itemDic must not be null.
    /// </summary>
    public void AddItemDic(Dictionary<int, int> itemDic, int id, int num)
    {
        if (itemDic.ContainsKey(id))
        {
            itemDic[id] += num;
        }
        else
        {
            itemDic.Add(id, num);
        }
    }
    public void SetParticleRenderQ(GameObject root, int value)
    {
        // Passing true includes inactive children, so renderers and particle systems under
        // disabled objects get the new queue too.
        MeshRenderer[] mes = root.GetComponentsInChildren<MeshRenderer>(true);
        ParticleSystem[] pars = root.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < mes.Length; i++)
        {
            // sharedMaterial changes the material asset itself, so every other object using the
            // same material also gets this render queue.
            mes[i].sharedMaterial.renderQueue = value;
        }
        for (int i = 0; i < pars.Length; i++)
        {
            pars[i].renderer.sharedMaterial.renderQueue = value;
        }
    }
    /// <summary>
    /// mins holds hour text at index 0 and minute text at index 1; readyTime is in seconds and is
    /// added in whole minutes, dropping leftover seconds.
    /// </summary>
    public DateTime AnalyzeDate(string[] mins, int readyTime)
    {
        int min = int.Parse(mins[1]) + readyTime / 60;
        int hour = int.Parse(mins[0]);
        // Minutes past 59 carry into the hour. Example: mins {"20","45"} with readyTime 1800 gives
        // min 45 + 30 = 75, so hour becomes 21 and min 15, and "21:15" is parsed.
        if (min >= 60)
        {
            hour += min / 60;
            min = min % 60;
        }
        DateTime sTime = DateTime.Now;
        string tmpStr = "";
        try
        {
            tmpStr = hour.ToString() + ":" + min.ToString();
            // A string holding only a time parses as that time on the current date.
            sTime = Convert.ToDateTime(tmpStr);
        }
        catch (Exception e)
        {
            // When the carried hour reaches 24 or more the string does not parse; the error is
            // logged and sTime keeps the DateTime.Now value set before the try.
            Debug.LogError("Convert DateTime Errror ,Time Str = " + tmpStr + " error msg = " + e.ToString() + "min[1] = " + mins[1].ToString() + "min[0] = " + mins[0].ToString());
        } 
        return sTime;
    }
    //阵营
    public string GetCampIcon(int camp)
    {
        // The int is cast straight to the camp enum; any value other than the two camps logs an
        // error and returns an empty sprite name.
        switch ((CampTYpe)camp)
        {
            case CampTYpe.Camp_CampFuMo:
                return "UI_Camp02";
            case CampTYpe.Camp_CampTianShi:
                return "UI_Camp01";
            default:
                DebugUtil.LogError("未知的阵营：" + camp);
                return string.Empty;
        }
    }
    //排名
    public string GetNumString(int num)
    {
        // Ranks 1 to 10 map in order to text ids 6966 to 6975; any other value returns a plain
        // "unknow num:" string instead of localized text.
        switch (num)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6966);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6967);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6968);
            case 4:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6969);
            case 5:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6970);
            case 6:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6971);
            case 7:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6972);
            case 8:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6973);
            case 9:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6974);
            case 10:
                return Singleton<MiracleLanguageManager>.Instance.GetText(6975);
            default:
                return "unknow num:" + num;
        }
    }
    public string GetNumString(uint num)
    {
        // The uint is cast to int, so values above int.MaxValue wrap to negative numbers and land
        // in the default branch.
        return GetNumString((int)num);
    }
    //活动序号
    public string GetNumString2(int num)
    {
        // Numbers 1 to 10 map in order to text ids 7867 to 7876, with the same unlocalized
        // fallback as GetNumString.
        switch (num)
        {
            case 1:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7867);
            case 2:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7868);
            case 3:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7869);
            case 4:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7870);
            case 5:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7871);
            case 6:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7872);
            case 7:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7873);
            case 8:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7874);
            case 9:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7875);
            case 10:
                return Singleton<MiracleLanguageManager>.Instance.GetText(7876);
            default:
                return "unknow num:" + num;
        }
    }
    public string GetNumString2(uint num)
    {
        return GetNumString2((int)num);
    }

    //vip
    public void SetVIPLevel(uint lv,  UISprite m_UI_VipLevel01, UISprite m_UI_VipLevel02)
    {
        if (lv >= 10u)
        {
            // Only the tens and units are split, so a level of 100 or more puts a multi-digit
            // value in the first sprite name, e.g. 123 gives Font_Vip_12 and Font_Vip_3.
            m_UI_VipLevel01.spriteName = "Font_Vip_" + (lv / 10u);
            m_UI_VipLevel02.spriteName = "Font_Vip_" + (lv % 10u);
        }
        else
        {
            m_UI_VipLevel02.spriteName = string.Empty;
            m_UI_VipLevel01.spriteName = "Font_Vip_" + lv;
        }
    }

    public void RemoveSurfaceLanguage(GameObject go)
    {
        MiracleSurfaceLanguage sLan = go.GetComponent<MiracleSurfaceLanguage>();
        if (sLan != null)
        {
            // Unity's Destroy takes effect at the end of the frame, so the component is still
            // attached for the rest of this frame.
            GameObject.Destroy(sLan);
        }
    }
    public void RemoveSurfaceLanguage(MonoBehaviour go)
    {
        // Same removal as the GameObject overload, looking up the component through the given
        // behaviour's GetComponent.
        MiracleSurfaceLanguage sLan = go.GetComponent<MiracleSurfaceLanguage>();
        if (sLan != null)
        {
            GameObject.Destroy(sLan);
        }
    }
    /// <summary>
    /// Preloads the effects of a skill and of every skill reached through nextSkillID, using the
    /// pre-effect and attack-effect id lists held by MiracleSkillLogic. A null skillInfo does
    /// nothing, and zero ids in the lists are skipped.
    /// </summary>
    public void PreloadSkillEffect(SkillInfo skillInfo, bool isMainChar = false)
    {
        if (skillInfo != null)
        {
            if (Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic.ContainsKey(skillInfo.skillId))
            {
                foreach (var id in Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic[skillInfo.skillId])
                {
                    if (id != 0)
                    {
                        PreloadSkillEffect(id, isMainChar);
                    }
                }
            }

            if (Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic.ContainsKey(skillInfo.skillId))
            {
                foreach (var id in Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic[skillInfo.skillId])
                {
                    if (id != 0)
                    {
                        PreloadSkillEffect(id, isMainChar);
                    }
                }
            }
            // The chain ends when a skill has nextSkillID 0; each following skill is looked up in
            // the SkillInfo table and its effects are preloaded the same way as the first skill's.
            while (skillInfo.nextSkillID != 0)
            {
                skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillInfo.nextSkillID);

                if (Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic.ContainsKey(skillInfo.skillId))
                {
                    foreach (var id in Singleton<MiracleSkillLogic>.Instance.skillPreEffectsIdsDic[skillInfo.skillId])
                    {
                        if (id != 0)
                        {
                            PreloadSkillEffect(id, isMainChar);
                        }
                    }
                }

                if (Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic.ContainsKey(skillInfo.skillId))
                {
                    foreach (var id in Singleton<MiracleSkillLogic>.Instance.skillAtkEffectsIdsDic[skillInfo.skillId])
                    {
                        if (id != 0)
                        {
                            PreloadSkillEffect(id, isMainChar);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns an effect id into an asset name and preloads it. Nothing happens while there is no
    /// online hero role, because the quality setting is read from that role, or when the id has no
    /// SkillEffectInfo entry.
    /// </summary>
    void PreloadSkillEffect(int particleId, bool isMainChar)
    {
        if (particleId != 0 && Singleton<MiracleHero>.Instance.OnLineHeroRole != null)
        {
            SkillEffectInfo effectInfo = InfoMgr<SkillEffectInfo>.Instance.GetInfo(particleId);
            if (effectInfo != null)
            {
                string highName = effectInfo.effectName;
                string Lowname = effectInfo.effectLowName;
                // For the main character, Low quality uses effectLowName and Middle or High use
                // effectName; an empty name for the chosen tier skips preloading. A quality value
                // outside the three cases preloads nothing.
                if (isMainChar)
                {
                    switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality)
                    {
                        case (int)BattleQualityType.Low:
                            if (!string.IsNullOrEmpty(Lowname))
                                PreloadEffect(Lowname, isMainChar);

                            break;
                        case (int)BattleQualityType.Middle:
                            if (!string.IsNullOrEmpty(highName))
                                PreloadEffect(highName, isMainChar);

                            break;
                        case (int)BattleQualityType.High:
                            if (!string.IsNullOrEmpty(highName))
                                PreloadEffect(highName, isMainChar);

                            break;
                    }
                }
                else
                {
                    // For other characters this switch pairs the tiers the other way: Low uses
                    // effectName, Middle and High use effectLowName.
                    switch (Singleton<MiracleHero>.Instance.OnLineHeroRole.Setting.Quality)
                    {
                        case (int)BattleQualityType.Low:
                            if (!string.IsNullOrEmpty(highName))
                                PreloadEffect(highName, isMainChar);

                            break;
                        case (int)BattleQualityType.Middle:
                            if (!string.IsNullOrEmpty(Lowname))
                                PreloadEffect(Lowname, isMainChar);

                            break;
                        case (int)BattleQualityType.High:
                            if (!string.IsNullOrEmpty(Lowname))
                                PreloadEffect(Lowname, isMainChar);

                            break;
                    }
                }
            }
        }
    }
    void PreloadEffect(string effectName, bool isMainChar)
    {
        // For the main character the bundle's full path is resolved and its dependency paths are
        // gathered first; every call then loads the effect bundle as an FX GameObject with no
        // callback.
        if (isMainChar)
        {
            string dependRoot = MiracleResourceManager.Instance.GetAssetBundleFullPath(effectName, MiracleEnumType.TargetType.FX);
            MiracleResourceManager.Instance.GetAllNeedAssetBundlePath(dependRoot);
        }
        MiracleResourceManager.Instance.LoadAssetBundle(effectName, MiracleEnumType.TargetType.FX, typeof(GameObject), null);
    }

    /// <summary>
    /// Both overloads read the AttrInfo row for the type. Percent types show the stored value
    /// divided by 100, so 1234 gives "12.34%" and 50 gives "0.5%", while other types show the raw
    /// integer.
    /// </summary>
    public string GetAttrTypeValue(int t, int val)
    {
        string valueText = "";
        if (IsPercent(t))
        {
            valueText = Singleton<ToolHelper>.Instance.Format((float)val * 0.01f) + "%";
        }
        else
        {
            valueText = val.ToString();
        }
        return valueText;
    }
    public string GetAttrTypeValue(AttrType t, int val)
    {
        string valueText = "";
        if (IsPercent(t))
        {
            valueText = Singleton<ToolHelper>.Instance.Format((float)val * 0.01f) + "%";
        }
        else
        {
            valueText = val.ToString();
        }
        return valueText;
    }
    //是否是百分比属性

    public bool IsPercent(int t)
    {
        // A type counts as percent only when its AttrInfo row exists and its attrType field is 2;
        // an unknown type id is shown as a plain number.
        AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo(t);
        if (attrInfo != null && attrInfo.attrType == 2)
        {
            return true;
        }
        return false;
    }
    public bool IsPercent(AttrType t)
    {
        AttrInfo attrInfo = InfoMgr<AttrInfo>.Instance.GetInfo((int)t);
        if (attrInfo != null && attrInfo.attrType == 2)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Maps an item's equip slot type to the body slot it would occupy on the hero, using the worn
    /// gear of the currently shown occupation to choose between paired slots.
    /// </summary>
    public BodyPosition EquipPosTransferBodyPos(int equipPos)
    {
        Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.showOccupation);
        // Slot types without a case, including any unknown value, keep this Pet default.
        BodyPosition bodyPos = BodyPosition.BodyPosition_Pet;
        switch ((EquipPos)equipPos)
        {
            case EquipPos.EquipPos_HandLeft:
                bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            case EquipPos.EquipPos_HandRight:
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            //双手
            case EquipPos.EquipPos_HandDouble:
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            case EquipPos.EquipPos_Head:
                bodyPos = BodyPosition.BodyPosition_Head;
                break;
            case EquipPos.EquipPos_Armor:
                bodyPos = BodyPosition.BodyPosition_Armor;
                break;
            case EquipPos.EquipPos_Leg:
                bodyPos = BodyPosition.BodyPosition_Leg;
                break;
            case EquipPos.EquipPos_Gauntlets:
                bodyPos = BodyPosition.BodyPosition_Hand;
                break;
            case EquipPos.EquipPos_Shoot:
                bodyPos = BodyPosition.BodyPosition_Boot;
                break;
            case EquipPos.EquipPos_Neck:
                bodyPos = BodyPosition.BodyPosition_Neck;
                break;
            case EquipPos.EquipPos_Ring:
                // Rings go to the right ring slot when that slot key is already in the worn-gear
                // dictionary, otherwise to the left; the check is on key presence, not on whether
                // the value is null.
                if (bodyDic.ContainsKey((uint)BodyPosition.BodyPosition_RingRight))
                {
                    bodyPos = BodyPosition.BodyPosition_RingRight;
                }
                else
                {
                    bodyPos = BodyPosition.BodyPosition_RingLeft;
                }
                break;
            //随机
            case EquipPos.EquipPos_HandAll:
                // Uses the same key-presence rule as rings: the right weapon slot when it is
                // present, otherwise the left.
                if (bodyDic.ContainsKey((uint)BodyPosition.BodyPosition_WeaponRight))
                {
                    bodyPos = BodyPosition.BodyPosition_WeaponRight;
                }
                else
                {
                    bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                }
                break;

            //左优先右
            case EquipPos.EquipPos_HandLeftToRight:
                bodyPos = BodyPosition.BodyPosition_WeaponLeft;
                break;
            //右优先左
            case EquipPos.EquipPos_HandRightToLeft:
                bodyPos = BodyPosition.BodyPosition_WeaponRight;
                break;
            default:
                break;
        }


        return bodyPos;
    }

    /// <summary>
    /// Returns the highest enhance-suit level the gear meets. Each EnhanceSuitInfo row is met when
    /// at least maxCount equipped slots have enhancelvl at or above its level, and the scan stops
    /// at the first row that fails.
    /// </summary>
    public int GetCurStrength(MiracleNetRoleInfo role = null)
    {

        Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        int maxLev = 0;
        foreach (var suit in InfoMgr<EnhanceSuitInfo>.Instance.InfoDic.Values)
        {
            int count = 0;

            if (role == null)
            {
                foreach (var pos in bodyDic.Keys)
                {
                    if (bodyDic[pos] != null)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].enhancelvl >= suit.level)
                        {
                            count++;
                        }
                    }
                }
            }
            else
            {
                foreach (var pos in role.bodyinfo)
                {
                    if (pos.equip != null)
                    {
                        if (pos.enhancelvl >= suit.level)
                        {
                            count++;
                        }
                    }
                }
            }

            // Example: worn enhance levels 5, 5, 3 with rows (level 3, maxCount 3) then (level 5,
            // maxCount 3) count 3 for the first row, so maxLev becomes 3, then 2 for the second,
            // which returns 3. The result depends on rows being enumerated in rising level order.
            if (count >= suit.maxCount)
            {
                maxLev = suit.level;
            }
            else
            {
                return maxLev;
            }
        }

        return maxLev;
    }

    /// <summary>
    /// Same tier scan as GetCurStrength but for powerOnlvl: the PowerOnSuitInfo keys are the
    /// levels, and every tier needs the same slot count read from ConstData entry 240 into icount.
    /// </summary>
    public int GetCurEnhance(MiracleNetRoleInfo role = null)
    {
        icount =int.Parse( InfoMgr<ConstData>.Instance.GetInfo(240).constdata); 
        Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        int maxLev = 0;
        foreach (var suit in InfoMgr<PowerOnSuitInfo>.Instance.InfoDic.Keys)
        {
            int count = 0;
            if (role == null)
            {
                foreach (var pos in  bodyDic.Keys)
                {
                    if (bodyDic[pos] != null)
                    {
                        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].powerOnlvl >=suit)
                        {
                            count++;
                        }
                    }
                }
            }
            else
            {
                foreach (var pos in role.bodyinfo)
                {
                    if (pos.equip != null)
                    {
                        if (pos.powerOnlvl >= suit)
                        {
                            count++;
                        }
                    }
                }
            }
            // The first level whose slot count falls short ends the scan, returning the last level
            // met, or 0 when even the first key fails.
            if (count >= icount)
            {
                maxLev = suit;
            }
            else
            {
                return maxLev;
            }
        }

        return maxLev;
    }

    /// <summary>
    /// Collects the gem ids of every equipped slot, keeping only the first gemNum ids allowed by
    /// that equipment's EquipBaseInfo, then finds the highest gem tier the collection satisfies.
    /// </summary>
    public int GetCurGem(MiracleNetRoleInfo role = null)
    {
        int maxLev = 0;
        List<uint> gemIds = new List<uint>();
        if (role == null)
        {
            Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                    List<uint> gemIdList = new List<uint>(Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].gemInfoId);
                    // Example: equipment with gemNum 2 and gem ids {1203, 1305, 1402} keeps {1203,
                    // 1305}; RemoveRange drops the rest from the copied list only.
                    int min = Mathf.Min(equipInfo.gemNum, gemIdList.Count);
                    gemIdList.RemoveRange(min, gemIdList.Count - min);
                    gemIds.AddRange(gemIdList);
                }
            }
        }
        else
        {
            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(pos.equip.infoId);
                    int min = Mathf.Min(equipInfo.gemNum, pos.gemInfoId.Count);
                    List<uint> gemIdList = new List<uint>(pos.gemInfoId);
                    gemIdList.RemoveRange(min, gemIdList.Count - min);
                    gemIds.AddRange(gemIdList);
                }
            }
        }

        // Tiers are scanned from the end of the table's value list backwards, and the first one
        // satisfied wins.
        List<EquipGemInfo> gemInfoList = new List<EquipGemInfo>(InfoMgr<EquipGemInfo>.Instance.InfoDic.Values);

        EquipGemInfo gem = new EquipGemInfo();
        for (int i = gemInfoList.Count - 1; i >= 0; i--)
        {

            int count = 0;
            foreach (var id in gemIds)
            {

                // A gem's level is taken as the last two decimal digits of its id, so id 1305
                // counts as level 5; a tier is satisfied when at least GemCount gems reach its
                // GemLevel.
                if ((int)(id % 100) >= gemInfoList[i].GemLevel)
                {
                    count++;
                }
            }
            if (count >= gemInfoList[i].GemCount)
            {
                gem = gemInfoList[i];
                break;
            }

        }
        // When no tier is satisfied, gem is still the freshly constructed EquipGemInfo and its ID
        // is what gets returned.
        if (gem != null)
        {
            maxLev = gem.ID;
        }
        return maxLev;
    }
    /// <summary>
    /// Scores worn equipment in three parts: the lowest equip level over all slots, the sum of star
    /// counts, and the number of items at orange color or better.
    /// </summary>
    public int GetCurEquip(MiracleNetRoleInfo role = null)
    {

        Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
        int maxLev = 0;
        List<int> lvList = new List<int>();
        int sumStar = 0;
        int orangeCount = 0;

        if (role == null)
        {
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    ItemInfo equipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                    EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                    lvList.Add(equipBaseInfo.equplev);//min
                    sumStar += equipInfo.starNum;//sum
                    if (equipInfo.color >= (int)ItemColor.ItemColor_Orange)
                    {
                        orangeCount++;
                    }
                }
            }
        }
        else
        {
            
            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    ItemInfo equipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(pos.equip.infoId);
                    EquipBaseInfo equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(pos.equip.infoId);
                    lvList.Add(equipBaseInfo.equplev);//min
                    sumStar += equipInfo.starNum;//sum
                    if (equipInfo.color >= (int)ItemColor.ItemColor_Orange)
                    {
                        orangeCount++;
                    }
                }
            }
        }
        // Fewer orange-or-better items than the count in ConstData entry 240 returns 0 without
        // looking at any suit rows.
        if (orangeCount < int.Parse(InfoMgr<ConstData>.Instance.GetInfo(240).constdata))
        {
            return maxLev;
        }

        // With no equipped items the minimum level is 0.
        int minlev = lvList.Count > 0 ? lvList[0] : 0;
        foreach (var lv in lvList)
        {
            minlev = Mathf.Min(minlev, lv);
        }

        List<EquipSuitInfo> equipSuitList = new List<EquipSuitInfo>(InfoMgr<EquipSuitInfo>.Instance.InfoDic.Values);

        EquipSuitInfo equipSuit = new EquipSuitInfo();
        // Every row is checked and the last row in enumeration order that fits wins. Example: min
        // level 40 and 12 stars against rows (30, 10) and (40, 15) match only the first, so its ID
        // is returned.
        foreach (var suit in equipSuitList)
        {

            if (minlev >= suit.equipLevel && sumStar >= suit.equipStart)
            {
                equipSuit = suit;
            }
        }
        if (equipSuit != null)
        {
            maxLev = equipSuit.ID;
        }
        return maxLev;
    }
    /// <summary>
    /// Counts equipped slots whose enhancelvl is at least level, from the online hero when role is
    /// null or from the role's bodyinfo otherwise; empty slots are not counted.
    /// </summary>
    public int GetStrngthCount(int level, MiracleNetRoleInfo role = null)
    {
        int count = 0;
        if (role == null)
        {
            Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].enhancelvl >= level)
                    {
                        count++;
                    }
                }
            }

        }
        else
        {
            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    if ( pos.enhancelvl >= level)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }
    /// <summary>
    /// Same counting as GetStrngthCount, but compares powerOnlvl with level.
    /// </summary>
    public int GetEnhanceCount(int level, MiracleNetRoleInfo role = null)
    {
        int count = 0;
        if (role == null)
        {
            Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].powerOnlvl >= level)
                    {
                        count++;
                    }
                }
            }

        }
        else
        {
            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    if (pos.powerOnlvl >= level)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }
    /// <summary>
    /// Sums the gems in usable sockets: for each equipped slot, the smaller of the equipment's
    /// gemNum and the number of gem ids stored, so a slot with 3 ids but gemNum 2 adds 2.
    /// </summary>
    public int GetGemCount(MiracleNetRoleInfo role = null)
    {
        int sumLev = 0;
        if (role == null)
        {
            Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                    List<uint> gemIdList = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData[pos].gemInfoId;
                    int min = Mathf.Min(equipInfo.gemNum, gemIdList.Count);

                    sumLev += min;
                }
            }
        }
        else
        {

            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    EquipBaseInfo equipInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(pos.equip.infoId);
                    int min = Mathf.Min(equipInfo.gemNum, pos.gemInfoId.Count);
                    sumLev += min;
                }
            }

        }

        return sumLev;


    }
    /// <summary>
    /// Returns how many equipped items have orange color or better according to their ItemInfo row.
    /// </summary>
    public int GetEquipCount(MiracleNetRoleInfo role = null)
    {
        int count = 0;
        List<EquipSuitInfo> equipSuitList = new List<EquipSuitInfo>(InfoMgr<EquipSuitInfo>.Instance.InfoDic.Values);

        EquipBaseInfo equipBaseInfo = new EquipBaseInfo();
        if (role == null)
        {
            Dictionary<uint, MiracleItemInfo> bodyDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation);
            foreach (var pos in bodyDic.Keys)
            {
                if (bodyDic[pos] != null)
                {
                    ItemInfo equipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                     equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(bodyDic[pos].infoId);
                    if (equipInfo.color >= (int)ItemColor.ItemColor_Orange)
                    {
                        count++;
                    }
                }
            }

            
        }
        else
        {

            foreach (var pos in role.bodyinfo)
            {
                if (pos.equip != null)
                {
                    ItemInfo equipInfo = InfoMgr<ItemInfo>.Instance.GetInfo(pos.equip.infoId);
                    equipBaseInfo = InfoMgr<EquipBaseInfo>.Instance.GetInfo(pos.equip.infoId);
                    if (equipInfo.color >= (int)ItemColor.ItemColor_Orange)
                    {
                        count++;
                    }
                }
            }
        }
        return count;
    }
    /// <summary>
    /// Percent output divides by 100 and uses default float text, so 1250 gives "12.5%"; unlike
    /// GetAttrTypeValue it does not pass through Format.
    /// </summary>
    public string GetShowAttr(int num, bool isshow)
    {
        if (isshow)
        {
            return (((float)num) / 100).ToString() + "%";
        }
        else
        {
            return num.ToString();
        }
    }

    /// <summary>
    /// Picks a color by comparing attrLev with the rising thresholds of the EquipExtAttrColorInfo
    /// row for equipLev. With white 10, green 20, blue 30 and purple 40, a level of 15 gives green
    /// and 45 gives gold; a missing row gives ItemColor_None.
    /// </summary>
    public ItemColor CalItemAttrColor(uint attrLev, int equipLev)
    {
        ItemColor attrColor = ItemColor.ItemColor_None;
        EquipExtAttrColorInfo attrColorInfo = InfoMgr<EquipExtAttrColorInfo>.Instance.GetInfo(equipLev);
        if (attrColorInfo != null)
        {
            if (attrLev <= attrColorInfo.white)
            {
                attrColor = ItemColor.ItemColor_White;
            }
            else if (attrLev <= attrColorInfo.green)
            {
                attrColor = ItemColor.ItemColor_Green;
            }
            else if (attrLev <= attrColorInfo.blue)
            {
                attrColor = ItemColor.ItemColor_Blue;
            }
            else if (attrLev <= attrColorInfo.purple)
            {
                attrColor = ItemColor.ItemColor_Purple;
            }
            else
            {
                attrColor = ItemColor.ItemColor_Gold;
            }
        }

        return attrColor;
    }

    public string Format(float s)
    {
        // Keeps at most two decimals and drops trailing zeros, so 12.345f gives "12.35" (rounded),
        // 12.5f gives "12.5" and 3f gives "3".
        return string.Format("{0:0.##}", s);
    }
}
