/*
 * Turns chat and mail text into typed segments and id markers, checks and masks blocked words, and
 * applies small NGUI sprite and label settings. ParseSymbol runs a fixed cascade: each stage
 * splits its input with its own regex, emits the matches with their type, and passes the text
 * between them to the next stage through shared instance fields, so the resulting list keeps the
 * original order. PareseDetailData unpacks a delimiter-separated string into equipment, pet, horse
 * and achievement lists, and ReplaceName turns display names back into id markers. Several word
 * checks pass text through ReplaceString before asking BadWordHelper.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using Proto;


public partial class ToolHelper : Singleton<ToolHelper>
{
    /// <summary>
    /// Takes the atlas index from item.atlasType, or from idx only when item is null. It maps 0 to
    /// ICONAtlas, 1 to PetsUIAtlas, 2 to EquipICONAtlas and 3 to MagicChapterAtlas, and any other
    /// value falls back to ICONAtlas. Only sprite.atlas is assigned; the sprite name is not touched
    /// here.
    /// </summary>
    public void SetAtlasAndIconByIconType(ItemInfo item, UISprite sprite, int idx = 0)
    {
        int atlasType = -1;
        if (null != item)
        {
            atlasType = item.atlasType;
        }
        else
        {
            atlasType = idx;
        }
        switch (atlasType)
        {
            case 0:
                // The atlas arrives through a callback, and the lambda captures sprite and uses it
                // whenever the callback runs. A null atlas is ignored, and an atlas the sprite
                // already uses is not assigned again.
                MiracleAtlas.Instance.GetUIAtlas("ICONAtlas", (atlas) =>
                {
                    UIAtlas tempAtlas = atlas;
                    if (tempAtlas != null && sprite.atlas != tempAtlas)
                    {
                        sprite.atlas = tempAtlas;
                    }
                });
                break;
            case 1:
                MiracleAtlas.Instance.GetUIAtlas("PetsUIAtlas", (atlas) =>
                {
                    UIAtlas tempAtlas = atlas;
                    if (tempAtlas != null && sprite.atlas != tempAtlas)
                    {
                        sprite.atlas = tempAtlas;
                    }
                });
                break;
            case 2:
                MiracleAtlas.Instance.GetUIAtlas("EquipICONAtlas", (atlas) =>
                {
                    UIAtlas tempAtlas = atlas;
                    if (tempAtlas != null && sprite.atlas != tempAtlas)
                    {
                        sprite.atlas = tempAtlas;
                    }
                });
                break;
            case 3:
                MiracleAtlas.Instance.GetUIAtlas("MagicChapterAtlas", (atlas) =>
                {
                    UIAtlas tempAtlas = atlas;
                    if (tempAtlas != null && sprite.atlas != tempAtlas)
                    {
                        sprite.atlas = tempAtlas;
                    }
                });
                break;
            default:
                MiracleAtlas.Instance.GetUIAtlas("ICONAtlas", (atlas) =>
                {
                    UIAtlas tempAtlas = atlas;
                    if (tempAtlas != null && sprite.atlas != tempAtlas)
                    {
                        sprite.atlas = tempAtlas;
                    }
                });
                break;
        }
    }

    /// <summary>
    /// Splits value into an ordered list of LabelType entries. Face tokens matched by pattern are
    /// added directly. The text before each face, and the text after the last one, goes through the
    /// equip, pet, horse and achieve stages in that order. Example: "A F B", where F matches
    /// pattern, yields the entries for A, then F as Face, then the entries for B. A null or empty
    /// value adds nothing, and the list is appended to, never cleared.
    /// </summary>
    public void ParseSymbol(string value, List<LabelType> listtypes)
    {
        if (string.IsNullOrEmpty(value))
            return;
        int startIndex = 0;
        int endIndex = 0;
        string startString = string.Empty;
        string endString = value;
        string str = string.Empty;
        Regex reg = new Regex(pattern);
        System.Text.RegularExpressions.MatchCollection matches = reg.Matches(value);
        if (matches.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                str = m.Value;
                // IndexOf searches the shrinking remainder, which has already been cut past every
                // earlier match, so positions are relative to endString and not to value.
                startIndex = endString.IndexOf(str);
                endIndex = startIndex + str.Length;
                if (startIndex > -1)
                {
                    startString = endString.Substring(0, startIndex);

                    if (!string.IsNullOrEmpty(startString))
                    {
                        // The next stage reads its input from this shared field rather than from a
                        // parameter, so the field must be set immediately before each call.
                        endString_underLineEquip = startString;
                        ParseSymbolEquipData(listtypes);

                    }
                    if (!string.IsNullOrEmpty(str))
                    {
                        listtypes.Add(new LabelType(str, InfoType.Face));
                    }
                    endString = endString.Substring(endIndex);
                }
            }
            // The leftover tail is parsed again from the top. It normally has no face match, so
            // the recursion ends in the else branch, which sends it to the equip stage.
            if (!string.IsNullOrEmpty(endString))
            {
                ParseSymbol(endString, listtypes);
            }
        }
        else
        {
            endString_underLineEquip = endString;
            ParseSymbolEquipData(listtypes);
        }
    }

    /// <summary>
    /// Second stage: splits endString_underLineEquip on pattern_euqip, adds each match as EQUIP,
    /// and passes the text before each match and the trailing text to the pet stage through
    /// endString_underLinePet. These stage fields are instance state shared by every call, so one
    /// parse must complete before another starts on the same ToolHelper.
    /// </summary>
    void ParseSymbolEquipData(List<LabelType> listtypes)
    {
        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(endString_underLineEquip, pattern_euqip);
        if (matches.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                str_underLineEquip = m.Value;
                startIndex_underLineEquip = endString_underLineEquip.IndexOf(str_underLineEquip);
                endIndex_underLineEquip = startIndex_underLineEquip + str_underLineEquip.Length;
                if (startIndex_underLineEquip > -1)
                {
                    startString_underLineEquip = endString_underLineEquip.Substring(0, startIndex_underLineEquip);

                    if (!string.IsNullOrEmpty(startString_underLineEquip))
                    {
                        endString_underLinePet = startString_underLineEquip;
                        ParseSymbolPetData(listtypes);
                    }
                    if (!string.IsNullOrEmpty(str_underLineEquip))
                    {
                        listtypes.Add(new LabelType(str_underLineEquip, InfoType.EQUIP));
                    }
                    endString_underLineEquip = endString_underLineEquip.Substring(endIndex_underLineEquip);
                }
            }
            if (!string.IsNullOrEmpty(endString_underLineEquip))
            {
                endString_underLinePet = endString_underLineEquip;
                ParseSymbolPetData(listtypes);
            }
        }
        else
        {
            endString_underLinePet = endString_underLineEquip;
            ParseSymbolPetData(listtypes);
        }
    }

    /// <summary>
    /// Third stage: matches of pattern_pet become PET entries. The text before each match goes to
    /// the horse stage, as does the trailing text, or the whole input when nothing matches.
    /// </summary>
    void ParseSymbolPetData(List<LabelType> listtypes)
    {
        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(endString_underLinePet, pattern_pet);
        if (matches.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                str_underLinePet = m.Value;
                startIndex_underLinePet = endString_underLinePet.IndexOf(str_underLinePet);
                endIndex_underLinePet = startIndex_underLinePet + str_underLinePet.Length;
                if (startIndex_underLinePet > -1)
                {
                    startString_underLinePet = endString_underLinePet.Substring(0, startIndex_underLinePet);

                    if (!string.IsNullOrEmpty(startString_underLinePet))
                    {
                        endString_underLineHorse = startString_underLinePet;
                        ParseSymbolHorseData(listtypes);
                    }
                }
                if (!string.IsNullOrEmpty(str_underLinePet))
                {
                    listtypes.Add(new LabelType(str_underLinePet, InfoType.PET));
                }
                endString_underLinePet = endString_underLinePet.Substring(endIndex_underLinePet);
            }
            if (!string.IsNullOrEmpty(endString_underLinePet))
            {
                endString_underLineHorse = endString_underLinePet;
                ParseSymbolHorseData(listtypes);
            }
        }
        else
        {
            endString_underLineHorse = endString_underLinePet;
            ParseSymbolHorseData(listtypes);
        }
    }

    /// <summary>
    /// Fourth stage: matches of pattern_horse become Horse entries. Text before a horse match is
    /// added straight away as Text and is not searched for achievements. Only the text after the
    /// last horse match, or the whole input when there is none, reaches the achieve stage.
    /// </summary>
    void ParseSymbolHorseData(List<LabelType> listtypes)
    {
        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(endString_underLineHorse, pattern_horse);
        if (matches.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                str_underLineHorse = m.Value;
                startIndex_underLineHorse = endString_underLineHorse.IndexOf(str_underLineHorse);
                endIndex_underLineHorse = startIndex_underLineHorse + str_underLineHorse.Length;
                if (startIndex_underLineHorse > -1)
                {
                    startString_underLineHorse = endString_underLineHorse.Substring(0, startIndex_underLineHorse);

                    if (!string.IsNullOrEmpty(startString_underLineHorse))
                    {
                        listtypes.Add(new LabelType(startString_underLineHorse, InfoType.Text));
                    }
                }
                if (!string.IsNullOrEmpty(str_underLineHorse))
                {
                    listtypes.Add(new LabelType(str_underLineHorse, InfoType.Horse));
                }
                endString_underLineHorse = endString_underLineHorse.Substring(endIndex_underLineHorse);
            }
            if (!string.IsNullOrEmpty(endString_underLineHorse))
            {
                endString_underLineAchieve = endString_underLineHorse;
                ParseSymbolAchieveData(listtypes);
            }
        }
        else
        {
            endString_underLineAchieve = endString_underLineHorse;
            ParseSymbolAchieveData(listtypes);
        }
    }


    /// <summary>
    /// Last stage: matches of pattern_achieve become Achieve entries, and every other piece becomes
    /// Text, including the whole input when there are no matches.
    /// </summary>
    void ParseSymbolAchieveData(List<LabelType> listtypes)
    {
        System.Text.RegularExpressions.MatchCollection matches = System.Text.RegularExpressions.Regex.Matches(endString_underLineAchieve, pattern_achieve);
        if (matches.Count > 0)
        {
            foreach (System.Text.RegularExpressions.Match m in matches)
            {
                str_underLineAchieve = m.Value;
                startIndex_underLineAchieve = endString_underLineAchieve.IndexOf(str_underLineAchieve);
                endIndex_underLineAchieve = startIndex_underLineAchieve + str_underLineAchieve.Length;
                if (startIndex_underLineAchieve > -1)
                {
                    startString_underLineAchieve = endString_underLineAchieve.Substring(0, startIndex_underLineAchieve);

                    if (!string.IsNullOrEmpty(startString_underLineAchieve))
                    {
                        listtypes.Add(new LabelType(startString_underLineAchieve, InfoType.Text));
                    }
                }
                if (!string.IsNullOrEmpty(str_underLineAchieve))
                {
                    listtypes.Add(new LabelType(str_underLineAchieve, InfoType.Achieve));
                }
                endString_underLineAchieve = endString_underLineAchieve.Substring(endIndex_underLineAchieve);
            }
            if (!string.IsNullOrEmpty(endString_underLineAchieve))
            {
                listtypes.Add(new LabelType(endString_underLineAchieve, InfoType.Text));
            }
        }
        else
        {
            listtypes.Add(new LabelType(endString_underLineAchieve, InfoType.Text));
        }
    }


    /// <summary>
    /// Decodes temp into four sections split on Split3: equipment, pets, horses and achievements,
    /// in that order. Results are appended to the four output lists without clearing them. temp
    /// must split into at least four sections, or indexing productStr throws. Non-numeric fields
    /// make the Parse calls throw, and entries already appended stay in the lists.
    /// </summary>
    public void PareseDetailData(string temp, List<Dictionary<int, List<int>>> equipDatas, List<Dictionary<int, List<string>>> petDatas, List<MiracleHeroHorse.HeroHorse> horseDatas, List<uint> achieveDatas)
    {
        if (!string.IsNullOrEmpty(temp))
        {
            // StringSplitOptions.None keeps empty sections, so each kind stays at its fixed
            // position even when an earlier section is blank.
            string[] productStr = temp.Split(new string[] { Singleton<ToolHelper>.Instance.Split3 }, StringSplitOptions.None);
            //equip 3种类型
            if (!string.IsNullOrEmpty(productStr[0]))
            {
                // Each equipment entry needs three '&' parts, one for each of keys 0, 1 and 2.
                // Each part is a '|' list of ints, and an empty part is stored as null. Example:
                // "4|7&&9" gives {0:[4,7], 1:null, 2:[9]}.
                string[] tempArry = productStr[0].Split(new string[] { Singleton<ToolHelper>.Instance.Split2 }, StringSplitOptions.None);
                for (int j = 0; j < tempArry.Length; j++)
                {
                    Dictionary<int, List<int>> tempdic = new Dictionary<int, List<int>>();
                    string[] equiptypeArry = tempArry[j].Split('&');
                    if (string.IsNullOrEmpty(equiptypeArry[0]))
                    {
                        tempdic.Add(0, null);
                    }
                    else
                    {
                        string[] test0 = equiptypeArry[0].Split('|');
                        if (test0 != null)
                        {
                            List<int> equiplist0 = new List<int>();
                            for (int v = 0, vMax = test0.Length; v < vMax; v++)
                            {
                                // Empty pieces, such as the one after a trailing '|', are skipped,
                                // so "4|" yields [4].
                                if (!string.IsNullOrEmpty(test0[v]))
                                {
                                    equiplist0.Add(int.Parse(test0[v]));
                                }
                            }
                            tempdic.Add(0, equiplist0);
                        }
                    }
                    if (string.IsNullOrEmpty(equiptypeArry[1]))
                    {
                        tempdic.Add(1, null);
                    }
                    else
                    {
                        string[] test1 = equiptypeArry[1].Split('|');
                        if (test1 != null)
                        {
                            List<int> equiplist1 = new List<int>();
                            for (int v = 0, vMax = test1.Length; v < vMax; v++)
                            {
                                if (!string.IsNullOrEmpty(test1[v]))
                                {
                                    equiplist1.Add(int.Parse(test1[v]));
                                }
                            }
                            tempdic.Add(1, equiplist1);
                        }
                    }
                    if (string.IsNullOrEmpty(equiptypeArry[2]))
                    {
                        tempdic.Add(2, null);
                    }
                    else
                    {
                        string[] test2 = equiptypeArry[2].Split('|');
                        if (test2 != null)
                        {
                            List<int> equiplist2 = new List<int>();
                            for (int v = 0, vMax = test2.Length; v < vMax; v++)
                            {
                                if (!string.IsNullOrEmpty(test2[v]))
                                {
                                    equiplist2.Add(int.Parse(test2[v]));
                                }
                            }
                            tempdic.Add(2, equiplist2);
                        }
                    }
                    equipDatas.Add(tempdic);
                }
            }
            //Pets
            if (!string.IsNullOrEmpty(productStr[1]))
            {
                // Each pet entry is a '|' list. Its non-empty pieces are split on ';' and stored
                // under their position in that list, so the keys can have gaps. Example: "a;b||c"
                // gives {0:[a,b], 2:[c]}.
                string[] tempArry = productStr[1].Split(new string[] { Singleton<ToolHelper>.Instance.Split4 }, StringSplitOptions.None);
                for (int j = 0; j < tempArry.Length; j++)
                {
                    Dictionary<int, List<string>> tempdic = new Dictionary<int, List<string>>();
                    string[] petsArry = tempArry[j].Split('|');
                    for (int k = 0; k < petsArry.Length; k++)
                    {
                        if (!string.IsNullOrEmpty(petsArry[k]))
                        {
                            List<string> petPartList = new List<string>();
                            string[] petParts = petsArry[k].Split(';');
                            for (int x = 0; x < petParts.Length; x++)
                            {
                                petPartList.Add(petParts[x]);
                            }
                            tempdic.Add(k, petPartList);
                        }
                    }
                    petDatas.Add(tempdic);
                }
            }
            //horse
            if (!string.IsNullOrEmpty(productStr[2]))
            {
                // Each horse entry has three '&' parts: "level-infoId-equipStep", a '|' list of
                // "type-level" stones, and a '|' list of values that bool.Parse must accept for
                // equipPosActive. An empty part leaves that field at the default of the new
                // HorseData.
                string[] tempArry = productStr[2].Split(new string[] { Singleton<ToolHelper>.Instance.Split5 }, StringSplitOptions.None);
                for (int i = 0; i < tempArry.Length; i++)
                {
                    MiracleHeroHorse.HeroHorse hh = new MiracleHeroHorse.HeroHorse();
                    Proto.HorseData horse = new Proto.HorseData();
                    string[] arry = tempArry[i].Split('&');
                    if (!string.IsNullOrEmpty(arry[0]))
                    {
                        string[] arry1 = arry[0].Split('-');
                        horse.level = uint.Parse(arry1[0]);
                        horse.infoId = int.Parse(arry1[1]);
                        horse.equipStep = uint.Parse(arry1[2]); 
                    }
                    if (!string.IsNullOrEmpty(arry[1]))
                    {
                        string[] stones = arry[1].Split('|');
                        foreach (var item in stones)
                        {
                            var stone = item.Split('-');
                            var tempStone = new Proto.HorseStone();
                            tempStone.StoneType = uint.Parse(stone[0]);
                            tempStone.StoneLvl = uint.Parse(stone[1]);
                            horse.stone.Add(tempStone);
                        }
                    }
                    if (!string.IsNullOrEmpty(arry[2]))
                    {
                        string[] arry3 = arry[2].Split('|');
                        for (int k = 0; k < arry3.Length; k++)
                        {
                            horse.equipPosActive.Add(bool.Parse(arry3[k]));
                        }
                    }
                    // The filled HorseData is converted into a HeroHorse before it is stored; the
                    // hh created above serves only to make this call.
                    hh = hh.Data2HeroHorse(horse);
                    horseDatas.Add(hh);
                }
            }
            //achieves
            if (!string.IsNullOrEmpty(productStr[3]))
            {
                string[] achieveArry = productStr[3].Split(new string[] { Singleton<ToolHelper>.Instance.Split6 }, StringSplitOptions.None);
                foreach (var item in achieveArry)
                {
                    string achieveStr = item;
                    // The first and last characters of each piece are dropped before conversion,
                    // so a five-character piece with 123 between two marker characters yields 123.
                    // A piece shorter than two characters makes Substring throw.
                    achieveStr = achieveStr.Substring(1, achieveStr.Length - 2);
                    achieveDatas.Add(Convert.ToUInt32(achieveStr));
                }
            }
        }
    }

    /// <summary>
    /// Rewrites display-name tokens in value into id markers. Equipment names become "#id#", names
    /// of horses in the trade horse list become "&lt;id&gt;", pets become "&amp;100id&amp;" and
    /// achievements become "~id~". The outer characters of each token are stripped before the name
    /// comparison. equipid and petid are consumed: each matched id is removed from the caller's
    /// list, so two tokens with the same name take successive ids in list order.
    /// </summary>
    public string ReplaceName(string value, List<ulong> equipid, List<uint> petid)
    {
        MatchCollection equipMatch = Regex.Matches(value, pattern_name_equip);
        MatchCollection petMatch = Regex.Matches(value, pattern_name_pet);
        MatchCollection achieveMatch = Regex.Matches(value, pattern_name_achieve);
        int horseIndex = 0;
        int achieveIndex = 0;
        List<int> usedHorse = new List<int>();
        List<int> usedAchieve = new List<int>();
        foreach (Match m in equipMatch)
        {
            string a = m.Value.Substring(1, m.Value.Length - 2);
            // IndexOf runs on the already rewritten value, so it finds the first copy of the token
            // that has not yet been replaced. This keeps duplicate names lined up with successive
            // matches.
            int index = value.IndexOf(m.Value);
            if (index != -1)
            {
                for (int i = 0; i < equipid.Count; i++)
                {
                    if (GetEquipName(equipid[i]).Equals(a))
                    {
                        value = value.Remove(index, m.Value.Length).Insert(index, "#" + equipid[i].ToString() + "#");
                        equipid.Remove(equipid[i]);
                        break;
                    }
                }
                // The same token is also compared with horse names from the trade data, and
                // usedHorse keeps any horse from being matched twice.
                for (int i = 0; i < Singleton<MiracleTradeData>.Instance.horseList.Count; i++)
                {
                    if (!usedHorse.Contains(i) && GetHorseName(Singleton<MiracleTradeData>.Instance.horseList[i].infoId).Equals(a))
                    {
                        value = value.Remove(index, m.Value.Length).Insert(index, "<" + Singleton<MiracleTradeData>.Instance.horseList[i].id.ToString() + ">");
                        usedHorse.Add(i);
                        horseIndex++;
                        break;
                    }
                }
            }
        }
        foreach (Match m in petMatch)
        {
            string a = m.Value.Substring(1, m.Value.Length - 2);
            int index = value.IndexOf(m.Value);
            for (int i = 0; i < petid.Count; i++)
            {
                if (GetPetName(petid[i]) == a)
                {
                    // The marker writes "100" in front of the pet id.
                    value = value.Remove(index, m.Value.Length).Insert(index, "&100" + petid[i].ToString() + "&");
                    petid.Remove(petid[i]);
                    break;
                }
            }
        }
        foreach (Match m in achieveMatch)
        {
            string a = m.Value.Substring(1, m.Value.Length - 2);
            int index = value.IndexOf(m.Value);
            for (int i = 0; i < Singleton<MiracleTradeData>.Instance.achieveList.Count; i++)
            {
                // Achievements are not removed from a list. Instead, usedAchieve holds the indexes
                // already matched, so a repeated name takes the next achievement with that name.
                if (!usedAchieve.Contains(i) && GetAchieveName(Singleton<MiracleTradeData>.Instance.achieveList[i].id).Equals(a))
                {
                    value = value.Remove(index, m.Value.Length).Insert(index, "~" + Singleton<MiracleTradeData>.Instance.achieveList[i].id.ToString() + "~");
                    usedAchieve.Add(i);
                    achieveIndex++;
                    break;
                }
            }
        }
        return value;
    }

    /// <summary>
    /// Gathers items from the hero's per-occupation equipped dictionaries, the trade data's
    /// per-occupation dictionaries and the bag. It takes the first item whose itemId equals id and
    /// returns the localized name of its ItemInfo. The id must be present in one of these sources,
    /// because a missing item leaves mInfo null and the name lookup throws.
    /// </summary>
    public string GetEquipName(ulong id)
    {
        List<MiracleItemInfo> mList = new List<MiracleItemInfo>();
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> occDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.OccBodyItemDic;
        Dictionary<uint, MiracleItemInfo> bagDic = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.BagItemsDic;
        List<Dictionary<uint, MiracleItemInfo>> temp = new List<Dictionary<uint, MiracleItemInfo>>(occDic.Values);
        Dictionary<int, Dictionary<uint, MiracleItemInfo>> otherOccDic = Singleton<MiracleTradeData>.Instance.OccBodyItemDic;
        List<Dictionary<uint, MiracleItemInfo>> temp1 = new List<Dictionary<uint, MiracleItemInfo>>(otherOccDic.Values);
        for (int i = 0; i < temp.Count; i++)
        {
            mList.AddRange(temp[i].Values);
        }
        for (int i = 0; i < temp1.Count; i++)
        {
            mList.AddRange(temp1[i].Values);
        }
        mList.AddRange(bagDic.Values);
        // The hero's equipped items come first in mList, then the trade data items, then the bag,
        // so if an itemId appears in more than one source the equipped entry is found.
        MiracleItemInfo mInfo = mList.Find(info => info.itemId == id);
        return MiracleLanguageManager.Instance.GetText(InfoMgr<ItemInfo>.Instance.GetInfo(mInfo.infoId).nameID);
    }

    public string GetPetName(uint id)
    {
        // Looks up PetInfo by the id cast to int and localizes its nameId.
        int nameId = InfoMgr<PetInfo>.Instance.GetInfo((int)id).nameId;
        return MiracleLanguageManager.Instance.GetText(nameId);
    }

    /// <summary>
    /// Takes a config info id, as does GetAchieveName below, and returns the localized name text
    /// from that config entry.
    /// </summary>
    public string GetHorseName(int infoId)
    {
        return MiracleLanguageManager.Instance.GetText(InfoMgr<HorseInfo>.Instance.GetInfo(infoId).nameID);
    }

    public string GetAchieveName(int infoId)
    {
        return MiracleLanguageManager.Instance.GetText(InfoMgr<AchievementInfo>.Instance.GetInfo(infoId).achName);
    }

    /// <summary>
    /// 判断是否有非法字符
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public bool HasUnlawfulWordName(string name)
    {
        return false;
    }
    /// <summary>
    /// 敏感词汇过滤
    /// </summary>
    /// <param name="name">名字</param>
    /// <returns></returns>
    public bool HasShieldWordName(string name, bool state = true)
    {
        // state is passed on to ReplaceString. Any exception from preprocessing or from the word
        // check is logged and reported as true, so the name is treated as containing a blocked
        // word.
        try
        {
            name = ReplaceString(name, state);
            return BadWordHelper.instance.HasText(name);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("异常：" + e.Message);
            return true;
        }
    }

    /// <summary>
    /// 判断表情和数字总字数是否大于12
    /// </summary>
    /// <param name="text">名称</param>
    /// <returns> bool 是否大于</returns>

    public bool IsStringOutLimit(string text)
    {
        // Counts CJK characters in U+4E00..U+9FCB as two and every other char as one, allowing at
        // most 12. Example: six CJK characters give 12 and pass; adding one digit gives 13, which
        // logs the count, opens the error tip for text 5089 and returns true. A character outside
        // the BMP is two chars and so counts as two. text must not be null.
        int charCount = 0;
        foreach (int ch in text.ToCharArray())
        {
            if (ch >= 0x4E00 && ch <= 0x9FCB) charCount += 2;
            else charCount += 1;
        }
        if (charCount > 12)
        {
            DebugUtil.Log("charCount " + charCount);
            MiracleUIManager.Instance.OpenErrorTips(MiracleLanguageManager.Instance.GetText(5089), true, false);
            return true;
        }
        return false;

    }

    /// <summary>
    /// 聊天词汇屏蔽
    /// </summary>
    /// <param name="text">聊天内容</param>
    /// <returns></returns>
    public bool HasShieldWordChat(string text, bool state = true)
    {
        // Same flow as HasShieldWordName: ReplaceString, then BadWordHelper.HasText, with any
        // exception logged and reported as a hit.
        try
        {
            text = ReplaceString(text, state);
            return BadWordHelper.instance.HasText(text);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("异常：" + e.Message);
            return true;
        }
    }


    /// <summary>
    /// 名称屏蔽词汇屏蔽
    /// </summary>
    /// <param name="text">名称 信件 公会简介 公会通知</param>
    /// <returns></returns>
    public bool HasShieldWordText(string text, bool state = true)
    {

        // Behaves the same as HasShieldWordChat, including treating an exception as a hit.
        try
        {
            text = ReplaceString(text, state);
            return BadWordHelper.instance.HasText(text);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("异常：" + e.Message);
            return true;
        }
    }

    /// <summary>
    /// 词汇替换
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    public string ShieldWordText(string text, bool state = true)
    {
        // Returns the text with blocked words replaced by BadWordHelper. If that call throws, the
        // already preprocessed text is returned unreplaced; if ReplaceString itself throws, the
        // original text is returned.
        try
        {
            text = ReplaceString(text, state);
            return BadWordHelper.instance.ReplaceText(text);
        }
        catch (Exception e)
        {
            DebugUtil.LogError("异常：" + e.Message);
            return text;
        }
    }
    /// <summary>
    /// 词汇替换
    /// </summary>
    /// <param name="text"></param>
    /// <param name="state">true 包含所有符号的 false 只保留字母和数字的字符</param>
    /// <returns></returns>
    private string ReplaceString(string text, bool state)
    {
        //判断词库中是否还有空格 如果有的话则删除空格 因为 上述方法为 ”校园暴“ 无法检测出 ”校园 暴“
        for (int i = 0; i < ShieldWordsData.Count; i++)
        {
            // Every empty entry is dropped from ShieldWordsData, and i steps back after each
            // removal so the entry that slid into position i is checked too. Without this, an
            // empty word would match any text, because IndexOf("") returns 0, and string.Replace
            // throws on an empty old value.
            if (ShieldWordsData[i] == "")
            {
                ShieldWordsData.RemoveAt(i);
                i--;
            }
        }

        // With state true the text is returned unchanged. With false, whitespace is removed and
        // then every char outside a-z, A-Z and 0-9, so "a b_C1中" becomes "abC1".
        string temp = System.Text.RegularExpressions.Regex.Replace(text, @"\s*", "");

        if (!state)
        {
            text = temp;
            text = System.Text.RegularExpressions.Regex.Replace(text, @"[^a-zA-Z0-9]", "");
        }
        return text;
    }
    /// <summary>
    /// 敏感词汇过滤
    /// </summary>
    /// <param name="text">文本内容</param>
    /// <returns></returns>
    public bool HasShieldWords(string text, bool state = true)
    {
        //判断词库中是否还有空格 如果有的话则删除空格 因为 上述方法为 ”校园暴“ 无法检测出 ”校园 暴“
        for (int i = 0; i < ShieldWordsData.Count; i++)
        {
            // The empty-entry purge is repeated here because this method reads ShieldWordsData
            // directly instead of going through ReplaceString.
            if (ShieldWordsData[i] == "")
            {
                ShieldWordsData.RemoveAt(i);
                i--;
            }
        }

        string temp = System.Text.RegularExpressions.Regex.Replace(text, @"\s*", "");

        if (!state)
        {
            text = temp;
            text = System.Text.RegularExpressions.Regex.Replace(text, @"[^a-zA-Z0-9]", "");
        }

        try
        {
            // The search always uses the whitespace-free copy temp, whatever state is, so "x y" is
            // caught by the word "xy". An exception during the search returns false.
            for (int i = 0; i < ShieldWordsData.Count; i++)
            {
                if (temp.IndexOf(ShieldWordsData[i]) != -1)
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// 文本替换敏感词
    /// </summary>
    /// <param name="text">修改对象</param>
    /// <param name="state">  true  替换所有</param>
    /// <returns></returns>
    public string ShieldWords(string text, bool state = true)
    {
        //判断词库中是否还有空格 如果有的话则删除空格 因为 上述方法为 ”校园暴“ 无法检测出 ”校园 暴“
        for (int i = 0; i < ShieldWordsData.Count; i++)
        {
            if (ShieldWordsData[i] == "")
            {
                ShieldWordsData.RemoveAt(i);
                i--;
            }
        }

        // Words are detected in the whitespace-free copy, but replacement runs on text, which
        // keeps its whitespace when state is true.
        string temp = System.Text.RegularExpressions.Regex.Replace(text, @"\s*", "");

        if (!state)
        {
            text = temp;
            text = System.Text.RegularExpressions.Regex.Replace(text, @"[^a-zA-Z0-9]", "");
        }

        string replaceString = "";
        try
        {
            for (int i = 0; i < ShieldWordsData.Count; i++)
            {
                // Each found word is swapped for as many asterisks as it has chars, e.g. "bad"
                // becomes "***". string.Replace changes every occurrence at once, and an exception
                // returns the text as replaced so far.
                if (temp.IndexOf(ShieldWordsData[i]) != -1)
                {
                    replaceString = "";
                    for (int j = 0; j < ShieldWordsData[i].Length; j++)
                    {
                        replaceString += "*";
                    }
                    text = text.Replace(ShieldWordsData[i], replaceString);

                }
            }
        }
        catch (Exception)
        {
            return text;
        }
        return text;
    }

    /// <summary>
    /// Drops every line that ends with "&lt;/link&gt;" and rejoins the rest with '\n' without a
    /// trailing newline. It then swaps "{item:N}" and "{pet:N}" placeholders for the localized
    /// names of ItemInfo N and PetInfo N. A placeholder whose number overflows int, or whose id has
    /// no config entry, is left in the text.
    /// </summary>
    public string PareseMailContent(string mailContent)
    {
        StringBuilder builder = new StringBuilder();
        string[] mailArray = mailContent.Split('\n');
        if (mailArray.Length > 0)
        {
            for (int i = 0; i < mailArray.Length; i++)
            {
                if (!mailArray[i].EndsWith("</link>"))
                {
                    builder.Append(mailArray[i]);
                    builder.Append("\n");
                }
            }
        }

        mailContent = builder.ToString();
        mailContent = mailContent.TrimEnd('\n');
        string itemPattern = @"\{item:[0-9]+\}";
        string petPattern = @"\{pet:[0-9]+\}";

        StringBuilder sb = new StringBuilder(mailContent);

        // Matches are taken from a snapshot of the builder, and StringBuilder.Replace swaps every
        // copy of a token at once. A repeated placeholder is therefore resolved by its first
        // match, and later matches find nothing left to replace. Items are resolved before pets
        // are searched.
        MatchCollection itemMatchs = Regex.Matches(sb.ToString(), itemPattern);
        foreach (Match m in itemMatchs)
        {
            string a = m.Value.Substring(1, m.Value.Length - 2);
            if (a.IndexOf(":") != -1)
            {
                string[] temp3 = a.Split(':');
                int infoId = 0;
                if (int.TryParse(temp3[1], out infoId))
                {
                    ItemInfo info = InfoMgr<ItemInfo>.Instance.GetInfo(infoId);
                    if (info != null)
                    {
                        string itemName = MiracleLanguageManager.Instance.GetText(info.nameID);
                        sb.Replace(m.Value, itemName);
                    }
                }
            }
        }
        MatchCollection petMatchs = Regex.Matches(sb.ToString(), petPattern);
        foreach (Match m in petMatchs)
        {
            string a = m.Value.Substring(1, m.Value.Length - 2);
            if (a.IndexOf(":") != -1)
            {
                string[] temp3 = a.Split(':');
                int infoId = 0;
                if (int.TryParse(temp3[1], out infoId))
                {
                    PetInfo info = InfoMgr<PetInfo>.Instance.GetInfo(infoId);
                    if (info != null)
                    {
                        string itemName = MiracleLanguageManager.Instance.GetText(info.nameId);
                        sb.Replace(m.Value, itemName);
                    }
                }
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Returns the last line of mailContent when it has at least two lines, and "" for a single
    /// line. This is the trailing line that PareseMailContent drops when it ends with
    /// "&lt;/link&gt;". Example: "Hi\nx&lt;/link&gt;" returns "x&lt;/link&gt;".
    /// </summary>
    public string MailLink(string mailContent)
    {
        StringBuilder builder = new StringBuilder();
        string[] mailArray = mailContent.Split('\n');
        if (mailArray.Length > 1)
        {
            builder.Append(mailArray[mailArray.Length - 1]);
        }
        else
        {
            return "";
        }
        return builder.ToString();
    }

    //尺寸为单数是会导致UI的锯齿,anchor外UI自适应问题解决
    public void RefershSprite(UISprite sprite)
    {
        // Runs MakePixelPerfect and then restores the width and height read before the call. The
        // sprite keeps its laid-out size, while the other changes MakePixelPerfect makes remain. A
        // null sprite is ignored.
        if (sprite != null)
        {
            int width = sprite.width;
            int height = sprite.height;
            sprite.MakePixelPerfect();
            sprite.width = width;
            sprite.height = height;
        }
    }

    #region 字符串与字节数组的转换

    /// <summary>
    /// 将字节数组转换成字符串
    /// </summary>
    public string ConvertByteToString(byte[] data)
    {
        // Decodes as UTF-8; a null array gives an empty string.
        if (data != null)
        {
            return Encoding.UTF8.GetString(data);
        }
        return string.Empty;
    }

    /// <summary>
    /// 将字符串转换成字节数组
    /// </summary>
    public byte[] ConvertStringToByte(string data)
    {
        // Encodes as UTF-8, but null and empty input both give null rather than an empty array. A
        // round trip of "" through both methods therefore comes back as "".
        if (!string.IsNullOrEmpty(data))
        {
            return Encoding.UTF8.GetBytes(data);
        }
        return null;
    }
    #endregion

    /// <summary>
    /// 对预制体中所有animator添加材质球脚本
    /// </summary>
    public void AddFXMiracleRemoveMatScript(GameObject go)
    {
        // Collects the Animators on go and all its children, including inactive ones, and adds
        // MiracleRemoveMat to each Animator's GameObject through the AddComponent helper. go must
        // not be null.
        Animator[] gos = go.GetComponentsInChildren<Animator>(true);

        for (int i = 0; i < gos.Length; i++)
        {
            Singleton<ToolHelper>.Instance.AddComponent<MiracleRemoveMat>(gos[i].gameObject);
        }
    }

    /// <summary>
    /// 将文字设为button正常文字颜色
    /// 备注：
    /// 1、注意文字设为点击button正常文字颜色
    /// 2、注意修改文字颜色
    /// </summary>
    /// <param name="label"></param>
    public void SetButtonLabelColor_Normal(UILabel label)
    {
        // The normal look is label_NormalColor with a shadow. The gray variant clears the effect,
        // so switching between the two always sets both the colour and the effect.
        label.color = this.label_NormalColor;
        label.effectStyle = UILabel.Effect.Shadow;
    }

    /// <summary>
    /// 将文字设为button不可按下文字颜色
    /// 备注：
    /// 1、注意文字设为点击button不可按下文字颜色
    /// 2、注意修改文字颜色
    /// </summary>
    /// <param name="label"></param>
    public void SetButtonLabelColor_Gray(UILabel label)
    {
        label.effectStyle = UILabel.Effect.None;
        label.color = this.label_GrayColor;
    }

    /// <summary>
    /// 将文字设为button正常文字颜色
    /// </summary>
    /// <param name="btn"></param>
    /// <param name="isOpenCollider"></param>
    public void SetButtonLabelColor_Normal(GameObject btn, bool isOpenCollider = true)
    {
        // Looks for a direct child named "Label" under btn; if it is missing, GetComponent is
        // called on null and throws. When btn has a BoxCollider, isOpenCollider enables or
        // disables it, so passing false keeps the normal colours but stops the button from taking
        // clicks.
        UILabel label = btn.transform.FindChild("Label").GetComponent<UILabel>();
        SetButtonLabelColor_Normal(label);

        BoxCollider boxCollider = btn.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            boxCollider.enabled = isOpenCollider;
        }
    }
}
