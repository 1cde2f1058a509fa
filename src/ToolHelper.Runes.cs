/*
 * Answers game-state questions about the hero's equipment slots, runes, suits, enchanting, pet
 * help and experience pool. It reads the online hero role from the MiracleHero singleton, its
 * backpack, and config rows fetched through InfoMgr lookups. Most checks first ask
 * MiracleFunctionPushManager whether the feature is open, and return false or an empty result if
 * it is not. They then parse cost strings of the form "id#count", with parts joined by '|', and
 * compare them with backpack counts. IsHeroRuneCanEquip delegates to CheckRuneCanMosoic, and
 * IsHeroRuneGridCanLevelUp uses GetNextRuneLevel to pick its cost row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.IO;
using System.Text;
using Proto;


public partial class ToolHelper : Singleton<ToolHelper>
{
    #region 属性

    public int pattern_count = 2;
    public Dictionary<int, string> gameIdAndServerCoinfig = new Dictionary<int, string>();

    public string Split1 = "@b#h%";   //seperator_equip1;
    public string Split2 = "&fh8%";   //seperator_equip2;
    public string Split3 = "%h#Sf";   //seperator_pet;
    public string Split4 = "n(8*%)";   //seperator_horse;
    public string Split5 = "&(#*%)";   // seperator_achieve;
    public string Split6 = "&(a*%)";

    /// <summary>
    /// Regex patterns for inline tags. Equipment is digits between '#' (e.g. "#12#"), pets are
    /// digits between '&amp;', horses are digits between '&lt;' and '&gt;', and achievements are
    /// digits between '~'. Both '\d\d*' and '\d+' mean one or more digits.
    /// </summary>
    public string pattern_euqip = "#\\d\\d*#";  //<装备>
    public string pattern_pet = "&\\d+&";        //<宠物>
    public string pattern_horse = "<\\d+>";      //<幻兽>
    public string pattern_achieve = "~\\d+~";    //<成就>

    /// <summary>
    /// Matches one or more digits inside braces, such as "{3}".
    /// </summary>
    private string pattern = @"\{\d\d*\}";
    /// <summary>
    /// Start and end markers for each tag kind; all of them begin as empty strings.
    /// </summary>
    private string startString_underLineEquip = string.Empty;
    private string endString_underLineEquip = string.Empty;
    private string startString_underLinePet = string.Empty;
    private string endString_underLinePet = string.Empty;
    private string startString_underLineHorse = string.Empty;
    private string endString_underLineHorse = string.Empty;
    private string startString_underLineAchieve = string.Empty;
    private string endString_underLineAchieve = string.Empty;



    private string str_underLineEquip = string.Empty;
    private string str_underLinePet = string.Empty;
    private string str_underLineHorse = string.Empty;
    private string str_underLineAchieve = string.Empty;


    /// <summary>
    /// The inner brackets form a character class rather than groups. The pattern therefore matches
    /// a bracketed run of word characters, whitespace, hyphens, parentheses and question marks,
    /// e.g. "[Iron Sword-2]".
    /// </summary>
    public string pattern_name_equip = "\\[[(\\w?(-?)(\\s?)\\w?)]+\\]";  //显示名字
    public string pattern_name_pet = "\\[[(\\w?(-?)(\\s?)\\w?)]+\\]";  //显示名字
    public string pattern_name_achieve = "\\[[(\\w?(-?)(\\s?)\\w?)]+\\]";  //显示名字
    public string pattern_name_CalMatchEPCount = "\\[[(\\w?(-?)(\\s?)\\w?)]+\\]";

    /// <summary>
    /// Asset folder names and file suffixes; each suffix appends ".a" after the asset's own
    /// extension, e.g. ".prefab.a".
    /// </summary>
    public string texture = "texture";
    public string shader = "shader";
    public string wing = "wing";
    public string font = "font";
    public string prebSufix = ".prefab.a";
    public string pngSufix = ".png.a";
    public string matSufix = ".mat.a";
    public string animSufix = ".controller.a";

    /// <summary>
    /// Hash codes of these strings, computed once per instance so that another string's GetHashCode
    /// in the same process can be compared with them directly.
    /// </summary>
    public int hashCodeColor = "Color".GetHashCode();
    public int hashCodeFloat = "Float".GetHashCode();
    public int hashCode2d = "2D".GetHashCode();
    public int hashCodeRange = "Range".GetHashCode();
    public int hashCodeCUBE = "CUBE".GetHashCode();
    public int hashCodeVector = "Vector".GetHashCode();

    /// <summary>
    /// Unity's integer ids for the shader properties, usable in place of repeated string-based
    /// property lookups.
    /// </summary>
    public int alphaTexPropertyId = Shader.PropertyToID("_AlphaTex");
    public int mainTexPropertyId = Shader.PropertyToID("_MainTex");

    /// <summary>
    /// The Unix epoch twice: one with unspecified kind and one marked as UTC, which matters for
    /// ToLocalTime and ToUniversalTime conversions.
    /// </summary>
    public DateTime baseData = new DateTime(1970, 1, 1, 0, 0, 0);
    public DateTime baseDataUtc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    private Color color_blue = new Color(0.317f, 0.972f, 1f);
    public int expItemId = 10;
    public int coinItemId = 3;
    public Color unEnoughColor = new Color(0.6862745f, 0.2f, 0.22352941f);
    private Dictionary<string, Color> colorStrToColorDic = new Dictionary<string, Color>();
    private Dictionary<int, List<ReAttrDesExInfo>> reAttrDict = new Dictionary<int, List<ReAttrDesExInfo>>();
    private List<string> ShieldWordsData = new List<string>();
    private float m_timeout = 5f;
    /// <summary>
    /// A single reusable WaitForEndOfFrame instance that coroutines can yield many times without
    /// allocating a new one each time.
    /// </summary>
    private WaitForEndOfFrame m_endFrame = new WaitForEndOfFrame();
    public Dictionary<string, UIAtlas> AtlasLists = new Dictionary<string, UIAtlas>();
    public bool[] WingAdvanceStr = new bool[3];
    /// <summary>
    /// The start and end positions mirror each other across x = 0, and each end lies 20 units
    /// further out than its start.
    /// </summary>
    private Vector3 StartPos1 = new Vector3(-70f, 3f, 0f);
    private Vector3 StartPos2 = new Vector3(70f, -3f, 0f);
    private Vector3 EndPos1 = new Vector3(-90f, 3f, 0f);
    private Vector3 EndPos2 = new Vector3(90f, -3f, 0f);
    public int vipCanBuyMaxLevel = 5;

    /// <summary>
    /// Pairs a piece of text with the InfoType that says how to show it: plain text, a face, or one
    /// of the linked kinds (equipment, pet, horse, achievement).
    /// </summary>
    public class LabelType
    {
        public string info;
        public InfoType type;

        public LabelType(string text, InfoType tp)
        {
            info = text;
            type = tp;
        }
    }
    public enum InfoType
    {
        Text,
        Face,
        EQUIP,
        PET,
        Horse,
        Achieve,
    }
    #endregion

    /// <summary>
    /// 通过身体位置获取对应装备位置（用于从背包中找对应物品）
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    public List<EquipPos> CalculateBodyToEquipPos(int pos)
    {
        // Maps a body slot, passed as an int and cast to BodyPosition, to every equipment kind
        // that may be worn there. Each weapon slot accepts three kinds: its own hand, HandAll and
        // its cross-hand kind. Both ring slots accept the single Ring kind. Unknown slots fall
        // through the switch and return an empty list, never null.
        List<EquipPos> posList = new List<EquipPos>();
        switch ((BodyPosition)pos)
        {
            case BodyPosition.BodyPosition_Head:
                posList.Add(EquipPos.EquipPos_Head);
                break;
            case BodyPosition.BodyPosition_Neck:
                posList.Add(EquipPos.EquipPos_Neck);
                break;
            case BodyPosition.BodyPosition_Armor:
                posList.Add(EquipPos.EquipPos_Armor);
                break;
            case BodyPosition.BodyPosition_WeaponLeft:
                posList.Add(EquipPos.EquipPos_HandLeft);
                posList.Add(EquipPos.EquipPos_HandAll);
                posList.Add(EquipPos.EquipPos_HandLeftToRight);
                break;
            case BodyPosition.BodyPosition_WeaponRight:
                posList.Add(EquipPos.EquipPos_HandRight);
                posList.Add(EquipPos.EquipPos_HandAll);
                posList.Add(EquipPos.EquipPos_HandRightToLeft);
                break;
            case BodyPosition.BodyPosition_Hand:
                posList.Add(EquipPos.EquipPos_Gauntlets);
                break;
            case BodyPosition.BodyPosition_RingLeft:
                posList.Add(EquipPos.EquipPos_Ring);
                break;
            case BodyPosition.BodyPosition_RingRight:
                posList.Add(EquipPos.EquipPos_Ring);
                break;
            case BodyPosition.BodyPosition_Leg:
                posList.Add(EquipPos.EquipPos_Leg);
                break;
            case BodyPosition.BodyPosition_Boot:
                posList.Add(EquipPos.EquipPos_Shoot);
                break;
        }
        return posList;
    }
    public List<BodyPosition> CalculateBodyPosition(int pos)
    {
        // Inverse direction: from an equipment kind to the body slots it can occupy. Ring,
        // HandDouble and HandAll list the right side before the left. The two cross-hand kinds map
        // to a single side each. Unmatched values give an empty list.
        List<BodyPosition> posList = new List<BodyPosition>();
        switch ((EquipPos)pos)
        {
            case EquipPos.EquipPos_HandLeft:
                posList.Add(BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_HandRight:
                posList.Add(BodyPosition.BodyPosition_WeaponRight);
                break;
            case EquipPos.EquipPos_HandDouble:
                posList.Add(BodyPosition.BodyPosition_WeaponRight);
                posList.Add(BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_Head:
                posList.Add(BodyPosition.BodyPosition_Head);
                break;
            case EquipPos.EquipPos_Armor:
                posList.Add(BodyPosition.BodyPosition_Armor);
                break;
            case EquipPos.EquipPos_Leg:
                posList.Add(BodyPosition.BodyPosition_Leg);
                break;
            case EquipPos.EquipPos_Gauntlets:
                posList.Add(BodyPosition.BodyPosition_Hand);
                break;
            case EquipPos.EquipPos_Shoot:
                posList.Add(BodyPosition.BodyPosition_Boot);
                break;
            case EquipPos.EquipPos_Neck:
                posList.Add(BodyPosition.BodyPosition_Neck);
                break;
            case EquipPos.EquipPos_Ring:
                posList.Add(BodyPosition.BodyPosition_RingRight);
                posList.Add(BodyPosition.BodyPosition_RingLeft);
                break;
            case EquipPos.EquipPos_HandAll:
                posList.Add(BodyPosition.BodyPosition_WeaponRight);
                posList.Add(BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_HandLeftToRight:
                posList.Add(BodyPosition.BodyPosition_WeaponLeft);
                break;
            case EquipPos.EquipPos_HandRightToLeft:
                posList.Add(BodyPosition.BodyPosition_WeaponRight);
                break;
        }
        return posList;
    }

    public bool IsExpPoolOpen()
    {
        bool isOpen = false;
        // When there is no time window (both times are zero), the pool counts as open whenever
        // experience is left in it.
        if (Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime == 0 &&
            Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime == 0)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_leftExp == 0)
            {
                isOpen = false;
            }
            else
            {
                isOpen = true;
            }
        }
        else
        {
            // Otherwise both stored times are shifted by the local zone offset. That offset is the
            // time of day of the 1970 epoch converted to local time; for a zone eight hours ahead
            // of UTC this is 08:00, or 28800 seconds. The pool is open while begin + offset <=
            // server time < end + offset, so the end second itself already counts as closed.
            DateTime pre = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            var nowSecs = (long)pre.TimeOfDay.TotalSeconds;
            if (((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_begineTime + nowSecs) <=
                (long)Singleton<MiracleTime>.Instance.CurServerTime &&
                ((long)Singleton<MiracleHero>.Instance.OnLineHeroRole.exppool_endTime + nowSecs) >
                (long)Singleton<MiracleTime>.Instance.CurServerTime)
            {
                isOpen = true;
            }
            else
            {
                isOpen = false;
            }
        }

        return isOpen;
    }

    public string GetCurLvlShowName(int lvl)
    {
        string content = "";
        // Levels up to 400 are shown as plain numbers; higher levels get a text built from config
        // row 468.
        if (lvl <= 400)
        {
            content = lvl.ToString();
        }
        else
        {
            ConstData data = InfoMgr<ConstData>.Instance.GetInfo(468);
            string temp = data.constdata;
            // The row holds "threshold#textId" entries joined by '|'. Every entry whose threshold
            // is below the level overwrites the result, so the last matching entry wins. For
            // example, with "400#7|500#8" (illustrative ids), level 520 matches both and ends with
            // text 8 given 20, the amount above its threshold. Entries that do not split into
            // exactly two parts are skipped. If nothing matches, the result is an empty string.
            string[] temps = temp.Split('|');
            foreach (string str in temps)
            {
                string[] level = str.Split('#');
                if (level.Length > 0 && level.Length == 2 && lvl > int.Parse(level[0]))
                {
                    content = Singleton<MiracleLanguageManager>.Instance.GetText(int.Parse(level[1]), lvl - int.Parse(level[0]));
                }
            }
        }

        return content;
    }

    public bool IsHeroRuneGridCanActive()
    {
        bool isCanActive = false;

        //符文是否已开放
        if (MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Rune))
        {
            string activeMaterial = "";
            int index = -1;
            // Finds the first cell that is not yet activated, in list order, so the lowest-index
            // locked cell is always the next one to open.
            for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].activated == false)
                {
                    index = i;
                    break;
                }
            }

            // Grid config ids are one-based, hence index + 1. If every cell is activated, index
            // stays -1 and the result is false.
            RuneGridInfo info = index >= 0 ? InfoMgr<RuneGridInfo>.Instance.GetInfo(index + 1) : null;
            if (info != null)
            {
                activeMaterial = info.activeMaterial;
                // Requires a non-empty cost and a hero level of at least the grid's required
                // level.
                if (!string.IsNullOrEmpty(activeMaterial) && (long)Singleton<MiracleHero>.Instance.OnLineHeroRole.level >= info.runeGridLevel)
                {
                    // The cost is "itemId#count"; activation is possible once the backpack holds
                    // at least count of that item.
                    string[] materials = activeMaterial.Split('#');
                    if (materials.Length > 0)
                    {
                        int itemId = int.Parse(materials[0]);
                        int itemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
                        if (itemNum < int.Parse(materials[1]))
                        {
                            isCanActive = false;
                        }
                        else
                        {
                            isCanActive = true;
                            DebugUtil.Log("isCanactive = true,hasNum=" + itemNum);
                        }
                    }

                }
            }
        }


        return isCanActive;
    }

    public bool IsHeroRuneCanEquip()
    {
        //符文是否已开放
        bool isCanEquip = false;
        // The detailed mosaic check runs only when the rune feature is open; otherwise the result
        // stays false.
        if (MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Rune))
        {

            isCanEquip = CheckRuneCanMosoic();
        }

        return isCanEquip;

    }

    public bool CheckRuneCanMosoic()
    {
        bool hasCanEquip = false;

        //有没有空格子
        bool hasBlankCells =
            Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Exists(s => s.runeInfoId == 0 && s.activated);

        //获取符文类型tonumber[4],runetype冲突
        List<MiracleItemInfo> runes = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemByItemType(ItemType.ItemType_Rune);
        // Cells already holding a rune, used below to reject a candidate whose type field matches
        // an equipped rune.
        List<RuneCell> nonblankCells = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.FindAll(s => s.runeInfoId != 0);

        //没有符文可镶嵌
        if (runes.Count == 0)
        {
            DebugUtil.Log("背包无符文，over");
            hasCanEquip = false;
            return hasCanEquip;
        }

        //镶嵌栏没有空格子
        if (!hasBlankCells)
        {
            DebugUtil.Log("<color=red>无空格子可镶嵌，Over</color>");
            hasCanEquip = false;
            return hasCanEquip;
        }

        //有空格子
        Dictionary<int, int> activeDic = new Dictionary<int, int>();
        // Records activated cells by list index together with their current rune id, where 0 means
        // empty; only these cells can receive a rune.
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].activated)
            {
                if (!activeDic.ContainsKey(i))
                {
                    activeDic.Add(i, Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].runeInfoId);
                }
            }
        }

        // A backpack rune qualifies when three things hold. Its item use level must be within the
        // hero's level. Some empty activated cell must have a grid type of 3 or equal to the
        // rune's runeType. No filled cell may hold a rune with the same type field.
        for (int j = 0; j < runes.Count; j++)
        {
            ItemInfo itemInfo = InfoMgr<ItemInfo>.Instance.GetInfo(runes[j].infoId);
            if (itemInfo.useLevel <= Singleton<MiracleHero>.Instance.OnLineHeroRole.level)
            {
                RuneInfo rune = InfoMgr<RuneInfo>.Instance.GetInfo(runes[j].infoId);
                foreach (KeyValuePair<int, int> pair in activeDic)
                {
                    if (pair.Value == 0)
                    {
                        RuneGridInfo info = InfoMgr<RuneGridInfo>.Instance.GetInfo(pair.Key + 1);
                        if (info.runeGridType == 3 || info.runeGridType == rune.runeType)
                        {
                            DebugUtil.Log("<color=red>有空格子可镶嵌，检测是否有同种符文存在</color>");
                            if (nonblankCells.Count != 0)
                            {
                                RuneInfo runeMeta = null;
                                int typeCount = 0;
                                // typeCount counts filled cells whose rune has a different type,
                                // and the method returns true once it equals the number of filled
                                // cells. A same-type cell hits continue, which skips the count
                                // check, and it also keeps typeCount below the total, so that
                                // candidate fails for this empty cell.
                                for (int k = 0; k < nonblankCells.Count; k++)
                                {
                                    runeMeta = InfoMgr<RuneInfo>.Instance.GetInfo(nonblankCells[k].runeInfoId);
                                    if (rune.type != runeMeta.type)
                                        typeCount++;
                                    else
                                    {
                                        DebugUtil.Log("<color=yellow>同种符文已镶嵌" + pair.Key + "号符文格ID:" + runeMeta.id +
                                                  ",冲突符文ID:" + rune.id + "</color>");

                                        continue;
                                    }

                                    if (typeCount == nonblankCells.Count)
                                    {
                                        hasCanEquip = true;
                                        DebugUtil.Log("<color=yellow>检测完毕，可以镶嵌</color>" + hasCanEquip);
                                        return hasCanEquip;
                                    }

                                }
                            }
                            else
                            {
                                // With no filled cells there is nothing to conflict with, so one
                                // fitting empty cell is enough.
                                hasCanEquip = true;
                                DebugUtil.Log("<color=yellow>检测完毕，可以镶嵌</color>");
                                return hasCanEquip;
                            }
                        }
                    }
                }
            }
        }

        return hasCanEquip;
    }

    public int GetNextRuneLevel()
    {
        int nextLevel = 0;
        int maxLvl = 0;
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].level > maxLvl)
            {
                maxLvl = Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].level;
            }
        }

        // Counts the cells already at the highest level. Only when all cells share that level does
        // the next level rise by one; otherwise the lower cells still need upgrading and the
        // maximum itself is returned. For example, levels [2,2,1] give 2 and [2,2,2] give 3.
        for (int i = 0; i < Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count; i++)
        {
            if (Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo[i].level == maxLvl)
            {
                nextLevel++;
            }
        }

        if (nextLevel == Singleton<MiracleHero>.Instance.OnLineHeroRole.runeCellInfo.Count)
        {
            maxLvl++;
        }

        // An empty cell list, or cells all at level 0, yields 1 rather than 0.
        if (maxLvl <= 0)
        {
            maxLvl = 1;
        }
        DebugUtil.Log("<color=red>下一级符文:" + maxLvl + "</color>");
        return maxLvl;
    }

    public bool IsHeroRuneGridCanLevelUp()
    {
        bool isCanLevelUp = false;

        bool isCanMaterialActive = false;
        bool isCanActive = false;

        //符文是否已开放
        if (MiracleFunctionPushManager.Instance.IsFuncPush((int)MiracleEnumType.FunctionPushType.Rune))
        {
            // The cost row is looked up by the level that GetNextRuneLevel reports; if there is no
            // row for that level, nothing can be upgraded.
            var nextLevel = GetNextRuneLevel();
            RuneLevelUpInfo info = InfoMgr<RuneLevelUpInfo>.Instance.GetInfo(nextLevel);
            if (info != null)
            {
                // needMaterial is "itemId#count|currencyId#amount". The first part is checked
                // against the backpack count of that item. The second part is checked by its
                // amount against the hero's tcystal value.
                string[] allMaterials = info.needMaterial.Split('|');
                if (allMaterials.Length > 0)
                {
                    string[] materials = allMaterials[0].Split('#');
                    if (materials.Length > 0)
                    {
                        int itemId = int.Parse(materials[0]);
                        int itemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
                        if (itemNum >= int.Parse(materials[1]))
                        {
                            isCanMaterialActive = true;
                        }
                    }
                }
                if (allMaterials.Length > 1)
                {
                    string[] coinMaterial = allMaterials[1].Split('#');
                    if (coinMaterial.Length > 0)
                    {
                        uint hasCoin = Singleton<MiracleHero>.Instance.OnLineHeroRole.tcystal;
                        if ((long)hasCoin >= int.Parse(coinMaterial[1]))
                        {
                            isCanActive = true;
                        }
                    }
                }

                // With a second part, both the item and the currency must suffice; with only one
                // part, the item alone decides.
                if (allMaterials.Length > 1)
                {
                    isCanLevelUp = isCanMaterialActive && isCanActive;
                }
                else
                {
                    isCanLevelUp = isCanMaterialActive;
                }
            }

        }

        DebugUtil.Log(isCanLevelUp ? "<color=yellow>有符文格子可升级</color>" : "没有可升级格子");
        return isCanLevelUp;
    }

    public bool IsHeroSuitCanIdentity()
    {
        // Reports true if either a suit piece can be identified or a slot can be enchanted; IsSuit
        // is checked first.
        if (IsSuit() == true)
        {
            return true;
        }

        if (IsEnchant() == true)
        {
            return true;
        }

        return false;
    }

    public bool IsSuit()
    {
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Suit))
        {
            int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            Dictionary<uint, MiracleItemInfo> allBodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occId);

            foreach (KeyValuePair<uint, MiracleItemInfo> pair in allBodyEquip)
            {
                // Only equipped pieces of the current occupation with neither suitId nor
                // savesuitid set are candidates. The first one whose identityMaterial
                // "itemId#count" the backpack covers makes the result true.
                if (pair.Value.suitId == 0 && pair.Value.savesuitid == 0)
                {
                    EquipBaseInfo info = InfoMgr<EquipBaseInfo>.Instance.GetInfo(pair.Value.infoId);
                    if (info != null && !string.IsNullOrEmpty(info.identityMaterial))
                    {
                        string[] identityMaterial = info.identityMaterial.Split('#');
                        if (identityMaterial.Length > 0)
                        {
                            int itemId = int.Parse(identityMaterial[0]);
                            int itemCount = int.Parse(identityMaterial[1]);

                            int hasCount = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(itemId);
                            if (hasCount >= itemCount)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

        }

        return false;
    }

    public bool IsEnchant()
    {
        //附魔是否已开放
        if (MiracleFunctionPushManager.Instance.IsFuncPush(MiracleEnumType.FunctionPushType.Enchant))
        {
            BodyPositionData bodyPosData = null;
            EnchantInfo info = null;
            MircaleUIEnchant.MaterialItem materialItem = null;

            int occ = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;

            // The enchant rows are copied into a list once so that the per-slot Find below can
            // search them.
            List<EnchantInfo> metaList = InfoMgr<EnchantInfo>.Instance.InfoDic.Values.ToList<EnchantInfo>();

            // Scans slots 0 to 9. A slot counts only if it has an equipped item for this
            // occupation and a bodyData entry whose enchant level is 0 or below, or whose endtime
            // is not after the server time.
            for (int bodyPos = 0; bodyPos < 10; bodyPos++)
            {
                if (Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyItemByOccAndPosition(occ, (uint)bodyPos) != null)
                {
                    bool isHave = Singleton<MiracleHero>.Instance.OnLineHeroRole.bodyData.TryGetValue((uint)bodyPos, out bodyPosData);
                    if (isHave)
                    {
                        if (bodyPosData.attrlvl <= 0 || bodyPosData.endtime <= Singleton<MiracleTime>.Instance.CurServerTime)
                        {
                            // Uses the first row that matches the occupation and slot. Any single
                            // cost entry the backpack can pay returns true; the entries are not
                            // checked as a combined requirement.
                            info = metaList.Find(x => x.occId == occ && x.equipPos == (uint)bodyPos);
                            if (info != null)
                            {
                                for (int i = 0; i < info.cost.Length; i++)
                                {
                                    materialItem = MircaleUIEnchant.AnalysisMaterialItem(info.cost[i]);
                                    int hasItemNum = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetItemCountByID(materialItem.itemId);
                                    if (hasItemNum >= materialItem.itemNum)
                                    {
                                        return true;
                                    }
                                }
                            }

                        }
                    }
                }
            }


        }

        return false;
    }

    public int GetCurrentSuitIdTotalNum(int suitId)
    {
        int totalNum = 0;
        // A suitId of 0 returns 0 without scanning; otherwise the method counts the equipped
        // pieces of the current occupation that carry that suit id.
        if (suitId != 0)
        {
            int occId = Singleton<MiracleHero>.Instance.OnLineHeroRole.occupation;
            Dictionary<uint, MiracleItemInfo> allBodyEquip = Singleton<MiracleHero>.Instance.OnLineHeroRole.BackPack.GetBodyEquipByOcc(occId);

            foreach (KeyValuePair<uint, MiracleItemInfo> pair in allBodyEquip)
            {
                if (pair.Value.suitId == suitId)
                {
                    totalNum += 1;
                }
            }
        }

        return totalNum;
    }

    public void SetRuneStep(ItemInfo info, UISprite spr_runeLvl)
    {
        if (info == null)
        {
            DebugUtil.LogError("iteminfo is null,please check itemId.");
            return;
        }
        // Only items of type 11 get a rune step badge; for other types, or when no RuneInfo exists
        // for the item id, the sprite is hidden.
        if (11 == info.type)
        {
            RuneInfo itemMeta = InfoMgr<RuneInfo>.Instance.GetInfo(info.itemId);
            if (itemMeta != null)
            {
                spr_runeLvl.gameObject.SetActive(true);
                // The step is written as two digits: step 5 gives "UI_Rune_Lv05" and step 12 gives
                // "UI_Rune_Lv12".
                if (itemMeta.step >= 10)
                {
                    spr_runeLvl.spriteName = "UI_Rune_Lv" + itemMeta.step;
                }
                else
                {
                    spr_runeLvl.spriteName = "UI_Rune_Lv0" + itemMeta.step;
                }
            }
            else
            {
                spr_runeLvl.gameObject.SetActive(false);
            }
        }
        else
        {
            spr_runeLvl.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 根据宠物绝对阶数id计算宠物头衔（一个段位5个星）
    /// </summary>
    /// <param name="curPetStep"></param>
    /// <returns></returns>
    public int PetStepToPetTitle(uint curPetStep)
    {
        int petTitle = 0;
        if (curPetStep > 0)
        {
            // Takes the ceiling of step / 5, since five steps make one title: step 5 gives 1, 6
            // gives 2, 10 gives 2 and 11 gives 3. Step 0 stays 0.
            petTitle = ((int)curPetStep) % 5 == 0 ? ((int)curPetStep) / 5 : ((int)curPetStep) / 5 + 1;
        }


        return petTitle;
    }

    /// <summary>
    /// 计算宠物DPS
    /// </summary>
    /// <param name="petData">pet基本信息数据</param>
    /// <param name="nextStepId">下阶的宠物阶段id,默认为0</param>
    /// <returns>返回计算后的宠物DPS值</returns>
    public int GetHelpPetDps(PetData petData, int nextStepId = 0)
    {
        int dps = 0;
        PetInfo metaPet = InfoMgr<PetInfo>.Instance.GetInfo((int)petData.infoId);
        // Only the first skill listed in the pet's config drives the calculation.
        PetSkillInfo metaPetSkill = InfoMgr<PetSkillInfo>.Instance.GetInfo(metaPet.skill[0]);
        PetHelpStepInfo metaPetHelpStep = null;
        // With the default nextStepId of 0, the pet's current step row is used; a non-zero id
        // previews that step instead.
        if (nextStepId == 0)
        {
            metaPetHelpStep = InfoMgr<PetHelpStepInfo>.Instance.GetInfo((int)petData.step);
        }
        else
        {
            metaPetHelpStep = InfoMgr<PetHelpStepInfo>.Instance.GetInfo(nextStepId);
        }
        if (metaPetHelpStep != null)
        {
            //属性//1_力量，2_敏捷，3_体魄，4_智力
            int mainAttrValue = 0;
            switch (metaPet.mainAttrType)
            {
                case 1:
                    mainAttrValue = (int)petData.stre;
                    break;
                case 2:
                    mainAttrValue = (int)petData.dext;
                    break;
                case 3:
                    mainAttrValue = (int)petData.cons;
                    break;
                case 4:
                    mainAttrValue = (int)petData.inte;
                    break;
                default:
                    mainAttrValue = 0;
                    break;
            }
            // Rates are stored scaled: propertyRate, stepScaler and petDmgPer per 10000, and
            // coldTime in milliseconds. The main attribute is scaled by the rate and the step
            // scaler, and level * attackGrowth is added unscaled. That sum is divided by the
            // cooldown in seconds, the flat petSecDmgAdd is added, and the total is multiplied by
            // 1 + petDmgPer/10000 and rounded up. Example: level 10, growth 5, attribute 1000,
            // rate 5000, scaler 10000, cooldown 2000, add 25, percentage 0 gives (50 + 500) / 2 +
            // 25, about 300.
            dps =
                Mathf.CeilToInt((((petData.level * metaPetSkill.attackGrowth) +
                                  mainAttrValue * (metaPetSkill.propertyRate * 0.0001f) *
                                  metaPetHelpStep.stepScaler * 0.0001f) / (metaPetSkill.coldTime * 0.001f)
                                 + Singleton<MiracleHero>.Instance.OnLineHeroRole.petSecDmgAdd)
                                * (1 + Singleton<MiracleHero>.Instance.OnLineHeroRole.petDmgPer * 0.0001f));
        }
        else
        {
            // A missing step row leaves the result at 0, after a log line.
            UnityEngine.Debug.Log("宠物头衔到顶,宠物等阶表不包含id：" + nextStepId);
        }
        return dps;
    }

    /// <summary>
    /// 宠物宠物解锁
    /// </summary>
    public List<int> IsPetHelpUnLock()
    {
        // Returns the grid indices unlocked since the count saved for this role. The list is empty
        // when the game UI is absent, pet help is not open, or nothing new is unlocked.
        List<int> gridIndexList = new List<int>();
        if (MiracleGameManager.Instance.GameUI != null)
        {

            //宠物助战是否已解锁
            bool isOpen = MiracleFunctionPushManager.Instance.IsFuncPush(
                            (int)MiracleEnumType.FunctionPushType.PetWar);
            if (isOpen)
            {
                //读档看看当前宠物解锁到第几格了
                int lastUnLockCount = 0;
                // The saved count is read from a per-role file under persistentDataPath. If the
                // file is missing the count stays 0, so every currently unlockable grid is
                // reported. This method only reads the file.
                string lastUnLockCountPath = Application.persistentDataPath + "/" + Singleton<MiracleHero>.Instance.onLineRoleID + "_petHelpGridUnlockIds.bin";
                if (File.Exists(lastUnLockCountPath))
                {
                    lastUnLockCount = FileHelper.Instance.DeSerialize<int>(lastUnLockCountPath);
                }
                else
                {
                    DebugUtil.Log("_petHelpGridUnlockIds.bin not exist!");
                }
                //读取等级vip解锁的新格子
                int newUnlockCountByLevel = 0;
                int newUnlockCountByVip = 0;
                int newMaxUnlockCount = 0;
                Dictionary<int, PetHelpGridInfo> petHelpGridInfos = InfoMgr<PetHelpGridInfo>.Instance.InfoDic;
                List<PetHelpGridInfo> petHelpGridInfoList = new List<PetHelpGridInfo>();

                //去重
                foreach (KeyValuePair<int, PetHelpGridInfo> petGridInfo in petHelpGridInfos)
                {
                    if (!petHelpGridInfoList.Contains(petGridInfo.Value))
                    {
                        petHelpGridInfoList.Add(petGridInfo.Value);
                    }
                }
                // Level unlock: at the first grid whose level requirement exceeds the hero's
                // level, take the previous grid's gridIndex (0 if it is the first grid). If no
                // grid exceeds the hero's level, take the last grid's gridIndex.
                for (int i = 0; i < petHelpGridInfoList.Count; i++)
                {
                    //比较目前英雄等级和开格需求
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.level < petHelpGridInfoList[i].level)
                    {
                        newUnlockCountByLevel = i > 0 ? petHelpGridInfoList[i - 1].gridIndex : 0;
                        break;
                    }
                    else
                    {
                        newUnlockCountByLevel = petHelpGridInfoList[petHelpGridInfoList.Count - 1].gridIndex;
                    }
                }
                //比较英雄VIP与格子解锁VIP
                for (int i = 0; i < petHelpGridInfoList.Count; i++)
                {
                    // VIP unlock: the gridIndex of the last grid in order whose vip requirement
                    // the hero meets, or 0 if there is none.
                    if (Singleton<MiracleHero>.Instance.OnLineHeroRole.vip >= petHelpGridInfoList[i].vip)
                    {
                        newUnlockCountByVip = petHelpGridInfoList[i].gridIndex;
                    }
                }
                // Both counts are capped at 4 and the larger one wins. For example, with a saved
                // count of 1, level giving 3 and VIP giving 2, the result is 3 and indices 1 and 2
                // are returned.
                newUnlockCountByLevel = Math.Min(newUnlockCountByLevel, 4);
                newUnlockCountByVip = Math.Min(newUnlockCountByVip, 4);
                newMaxUnlockCount = Math.Max(newUnlockCountByLevel, newUnlockCountByVip);

                if (newMaxUnlockCount > lastUnLockCount)
                {
                    for (int i = lastUnLockCount; i < newMaxUnlockCount; i++)
                    {
                        gridIndexList.Add(i);//需要解锁的格子
                    }
                }
            }
        }
        return gridIndexList;
    }
}
