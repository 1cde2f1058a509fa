/*
 * Defines row types that each fill their public fields from a BinaryReader in Load and report one
 * integer field, usually id, through GetKey. The layout rules match the other loaders: 4-byte
 * integers, one 8-byte integer in HorseLevel, strings as a 4-byte byte count plus UTF-8 bytes, and
 * arrays of a size fixed in code with no count in the stream. Several classes share field names
 * yet read them in a different order, so each Load only fits its own record layout. Fields are
 * never cross-checked, and an id that names another row is stored as a plain number.
 */
using UnityEngine;
using System;
using System.IO;

/// <summary>
/// The widest row, with 47 integers (188 bytes) and 15 length-prefixed strings (60 bytes of
/// prefixes). A record whose strings are all empty is therefore 248 bytes, and each string byte
/// adds one.
/// </summary>
[Serializable]
public class HorseInfo : IInfo
{
    public int id;
    public string icon;
    public int maxHP;
    public int maxHPRate;
    public int minAtk;
    public int minAtkRate;
    public int maxAtk;
    public int maxAtkRate;
    public int phyDef;
    public int phyDefRate;
    public int magDef;
    public int magDefRate;
    public string model;
    public string idelAnim;
    public string runAnim;
    public string showAnim;
    public int nameID;
    public int scale;
    public string node;
    public int color;
    public int rank;
    public int speed;
    public int prevID;
    public int nextID;
    public int score;
    public string exileItem;
    public string[] exileRadomItem;
    public int types;
    public int rotation;
    public int posY;
    public int nameOffsetY;
    public string bagModel;
    public int bagOffsetY;
    public int bagScale;
    public int bagRotate;
    public int[] rareAttr;
    public int[] rareValue;
    public string[] skillIcon;
    public int[] skillName;
    public int[] skillDesc;
    public int sortId;
    public int comId;
    public int comNum;
    public int maxrank;
    public int attrType;
    public int[] skillQuality;
    public int[] skillType;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        int iconLen = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(iconLen));
        // The ten stat integers alternate a base value and its Rate field (maxHP, maxHPRate,
        // minAtk, minAtkRate and so on), so the stream must hold them in these pairs.
        maxHP = reader.ReadInt32();
        maxHPRate = reader.ReadInt32();
        minAtk = reader.ReadInt32();
        minAtkRate = reader.ReadInt32();
        maxAtk = reader.ReadInt32();
        maxAtkRate = reader.ReadInt32();
        phyDef = reader.ReadInt32();
        phyDefRate = reader.ReadInt32();
        magDef = reader.ReadInt32();
        magDefRate = reader.ReadInt32();

        // The model and the three animation names are read back to back, each with its own prefix,
        // before nameID and scale.
        int modelLen = reader.ReadInt32();
        model = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(modelLen));
        int idelAnimLen = reader.ReadInt32();
        idelAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(idelAnimLen));
        int runAnimLen = reader.ReadInt32();
        runAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(runAnimLen));
        int showAnimLen = reader.ReadInt32();
        showAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(showAnimLen));
        nameID = reader.ReadInt32();
        scale = reader.ReadInt32();
        int nodeLen = reader.ReadInt32();
        node = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(nodeLen));
        color = reader.ReadInt32();
        rank = reader.ReadInt32();
        speed = reader.ReadInt32();
        // prevID and nextID are read as raw integers; Load does not check that rows with those ids
        // exist.
        prevID = reader.ReadInt32();
        nextID = reader.ReadInt32();
        score = reader.ReadInt32();

        int exileItemLen = reader.ReadInt32();
        exileItem = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(exileItemLen));
        // Four strings, each read as a prefix and then its bytes inside the loop. With lengths 3,
        // 0, 5 and 2 the loop consumes 4+3+4+0+4+5+4+2 = 26 bytes.
        exileRadomItem = new string[4];
        for (int i = 0; i < 4; i++)
        {
            int exileItemLen2 = reader.ReadInt32();
            exileRadomItem[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(exileItemLen2));
        }
        types = reader.ReadInt32();
        rotation = reader.ReadInt32();
        posY = reader.ReadInt32();
        nameOffsetY = reader.ReadInt32();

        int bagModelLen = reader.ReadInt32();
        bagModel = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(bagModelLen));
        bagOffsetY = reader.ReadInt32();
        bagScale = reader.ReadInt32();
        bagRotate = reader.ReadInt32();
        // Both rare arrays hold two integers each, and all of rareAttr is read before rareValue.
        rareAttr = new int[2];
        for (int i = 0; i < 2; i++)
        { rareAttr[i] = reader.ReadInt32(); }
        rareValue = new int[2];
        for (int i = 0; i < 2; i++)
        { rareValue[i] = reader.ReadInt32(); }
        // skillIcon reads three prefixed strings. skillName, skillDesc and, further on,
        // skillQuality and skillType each read three integers, so every skill array has three
        // slots.
        skillIcon = new string[3];
        for (int i = 0; i < 3; i++)
        {
            int icons = reader.ReadInt32();
            skillIcon[i] = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(icons));
        }
        skillName = new int[3];
        for (int i = 0; i < 3; i++)
        { skillName[i] = reader.ReadInt32(); }
        skillDesc = new int[3];
        for (int i = 0; i < 3; i++)
        { skillDesc[i] = reader.ReadInt32(); }

        // The reads from here to the end are all integers. The record's last 13 integers (sortId
        // through skillType) follow the last skillIcon string.
        sortId = reader.ReadInt32();
        comId = reader.ReadInt32();
        comNum = reader.ReadInt32();

        maxrank = reader.ReadInt32();
        attrType = reader.ReadInt32();

        skillQuality = new int[3];
        for (int i = 0; i < 3; i++)
        { skillQuality[i] = reader.ReadInt32(); }

        skillType = new int[3];
        for (int i = 0; i < 3; i++)
        { skillType[i] = reader.ReadInt32(); }
    }

    #endregion
}

/// <summary>
/// Keyed by id. It shares many field names with HorseInfo, but its Load reads them in a different
/// order, so records of the two types are not interchangeable.
/// </summary>
[Serializable]
public class HorseSkinInfo : IInfo
{
    public int id;
    public int skinType;
    public int activeType;
    public string activeParms;
    public int validTime;
    public int skinDes;
    public int channelId;
    public int[] attrIds;
    public int[] attrValues;
    public int[] equipAttrIds;
    public int[] equipAttrValues;
    public int horseNameId;
    public int quality;
    public int score;
    public string icon;
    public string model;
    public string bagModel;
    public int bagOffsetY;
    public int bagScale;
    public int bagRotate;
    public string node;
    public int scale;
    public int rotation;
    public int posY;
    public string idelAnim;
    public string runAnim;
    public string showAnim;
    public int nameOffsetY;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseSkinInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        skinType = reader.ReadInt32();
        activeType = reader.ReadInt32();
        int activeParmsLen = reader.ReadInt32();
        activeParms = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(activeParmsLen));
        validTime = reader.ReadInt32();
        skinDes = reader.ReadInt32();
        channelId = reader.ReadInt32();
        // Four arrays of four integers, each read whole before the next, make a 64-byte block
        // right after channelId.
        attrIds = new int[4];
        for (int i = 0; i < 4; i++)
        { attrIds[i] = reader.ReadInt32(); }
        attrValues = new int[4];
        for (int i = 0; i < 4; i++)
        { attrValues[i] = reader.ReadInt32(); }
        equipAttrIds = new int[4];
        for (int i = 0; i < 4; i++)
        { equipAttrIds[i] = reader.ReadInt32(); }
        equipAttrValues = new int[4];
        for (int i = 0; i < 4; i++)
        { equipAttrValues[i] = reader.ReadInt32(); }
        horseNameId = reader.ReadInt32();
        quality = reader.ReadInt32();
        score = reader.ReadInt32();
        // icon, model and bagModel are three consecutive prefixed strings, then three bag integers
        // and the node string.
        int iconLen = reader.ReadInt32();
        icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(iconLen));
        int modelLen = reader.ReadInt32();
        model = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(modelLen));
        int bagModelLen = reader.ReadInt32();
        bagModel = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(bagModelLen));
        bagOffsetY = reader.ReadInt32();
        bagScale = reader.ReadInt32();
        bagRotate = reader.ReadInt32();
        int nodeLen = reader.ReadInt32();
        node = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(nodeLen));
        scale = reader.ReadInt32();
        rotation = reader.ReadInt32();
        posY = reader.ReadInt32();
        // Unlike HorseInfo, the three animation names come near the end, after the node, scale,
        // rotation and posY reads, and nameOffsetY is read last.
        int idelAnimLen = reader.ReadInt32();
        idelAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(idelAnimLen));
        int runAnimLen = reader.ReadInt32();
        runAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(runAnimLen));
        int showAnimLen = reader.ReadInt32();
        showAnim = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(showAnimLen));
        nameOffsetY = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Keyed by horseID. Nine integers (2 + 2 + 2 + 3) make 36 bytes per record. costItemID is read
/// whole before costItemNum.
/// </summary>
[Serializable]
public class HorseAdvance : IInfo
{
    public int horseID;
    public int successRate;
    public int[] costItemID;
    public int[] costItemNum;
    public int comItemID;
    public int comItemNum;
    public int costMoney;
    #region IInfo接口实现

    public int GetKey()
    {
        return this.horseID;
    }

    public HorseAdvance()
    {
    }

    public void Load(BinaryReader reader)
    {
        horseID = reader.ReadInt32();
        successRate = reader.ReadInt32();
        costItemID = new int[2];
        for (int i = 0; i < 2; i++)
        { costItemID[i] = reader.ReadInt32(); }
        costItemNum = new int[2];
        for (int i = 0; i < 2; i++)
        { costItemNum[i] = reader.ReadInt32(); }
        comItemID = reader.ReadInt32();
        comItemNum = reader.ReadInt32();
        costMoney = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Keyed by id. 16 bytes of integers, then 8 bytes of experience, then 32 bytes of integers make a
/// 56-byte record.
/// </summary>
[Serializable]
public class HorseLevel : IInfo
{
    public int id;
    public int horseType;
    public int level;
    public int score;
    public long experience;
    public int exileID;
    public int minCount;
    public int maxCount;
    public int factor_life;
    public int factor_minatk;
    public int factor_maxatk;
    public int factor_phydef;
    public int factor_magdef;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseLevel()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        horseType = reader.ReadInt32();
        level = reader.ReadInt32();
        score = reader.ReadInt32();
        // experience is the only 8-byte field, read with ReadInt64. Reading it as 4 bytes would
        // shift the eight integers after it by 4 bytes.
        experience = reader.ReadInt64();
        exileID = reader.ReadInt32();
        minCount = reader.ReadInt32();
        maxCount = reader.ReadInt32();
        factor_life = reader.ReadInt32();
        factor_minatk = reader.ReadInt32();
        factor_maxatk = reader.ReadInt32();
        factor_phydef = reader.ReadInt32();
        factor_magdef = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Eleven integers, 44 bytes per record, keyed by id.
/// </summary>
[Serializable]
public class HorseStoneInfo : IInfo
{
    public int id;
    public int type;
    public int rank;
    public int MaxLvl;
    public int HpAdd;
    public int AtkAdd;
    public int DefAdd;
    public int MagAdd;
    public int score;
    public int costId;
    public int costNum;
    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseStoneInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        type = reader.ReadInt32();
        rank = reader.ReadInt32();
        MaxLvl = reader.ReadInt32();
        HpAdd = reader.ReadInt32();
        AtkAdd = reader.ReadInt32();
        DefAdd = reader.ReadInt32();
        MagAdd = reader.ReadInt32();
        score = reader.ReadInt32();
        costId = reader.ReadInt32();
        costNum = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Keyed by id. The single string horseEquipIcon follows six integers, so its length prefix sits at
/// byte offset 24.
/// </summary>
[Serializable]
public class HorseEquipInfo : IInfo
{
    public int id;
    public int horseType;
    public int equipOrder;
    public int horseEquipType;
    public int horseStar;
    public int horseLevel;
    public string horseEquipIcon;
    public int horseEquipQuality;
    public int hpMax;
    public int minAtk;
    public int maxAtk;
    public int PhyDef;
    public int MagDef;
    public int score;
    public int[] costItemID;
    public int[] costItemNum;
    public int horseEquipName;
    public int horseEquipExplain;
    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseEquipInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        horseType = reader.ReadInt32();
        equipOrder = reader.ReadInt32();
        horseEquipType = reader.ReadInt32();
        horseStar = reader.ReadInt32();
        horseLevel = reader.ReadInt32();

        int horseEquipIconLen = reader.ReadInt32();
        horseEquipIcon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(horseEquipIconLen));

        horseEquipQuality = reader.ReadInt32();
        hpMax = reader.ReadInt32();
        minAtk = reader.ReadInt32();
        maxAtk = reader.ReadInt32();
        PhyDef = reader.ReadInt32();
        MagDef = reader.ReadInt32();
        score = reader.ReadInt32();

        // Both cost arrays have three slots. All three IDs are read before the three counts.
        costItemID = new int[3];
        for(int i = 0;i < 3;i++)
        {
            costItemID[i] = reader.ReadInt32();
        }

        costItemNum = new int[3];
        for(int i =0; i < 3;i++)
        {
            costItemNum[i] = reader.ReadInt32();
        }

        horseEquipName = reader.ReadInt32();
        horseEquipExplain = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Seventeen integers (11 scalars plus two arrays of three) make 68 bytes per record, keyed by id.
/// </summary>
[Serializable]
public class HorseEquipStepUp : IInfo
{
    public int id;
    public int horseType;
    public int equipOrder;
    public int horseStar;
    public int horseLevel;
    public int hpMaxRate;
    public int minAtkRate;
    public int maxAtkRate;
    public int PhyDefRate;
    public int MagDefRate;
    public int score;
    public int[] costItemID;
    public int[] costItemNum;
    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseEquipStepUp()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        horseType = reader.ReadInt32();
        equipOrder = reader.ReadInt32();
        horseStar = reader.ReadInt32();
        horseLevel = reader.ReadInt32();
        hpMaxRate = reader.ReadInt32();
        minAtkRate = reader.ReadInt32();
        maxAtkRate = reader.ReadInt32();
        PhyDefRate = reader.ReadInt32();
        MagDefRate = reader.ReadInt32();
        score = reader.ReadInt32();

        costItemID = new int[3];
        for (int i = 0; i < 3; i++)
        {
            costItemID[i] = reader.ReadInt32();
        }

        costItemNum = new int[3];
        for(int i = 0;i < 3; i++)
        {
            costItemNum[i] = reader.ReadInt32();
        }
    }
    #endregion
}

/// <summary>
/// Eleven integers, 44 bytes per record, keyed by id. horseID is stored but is not the key.
/// </summary>
[Serializable]
public class HorseWash : IInfo
{
    public int id;
    public int horseID;
    public int lockCount;
    public int washNormNum;
    public int washNormItemID;
    public int washNormCost;
    public int washNormCrystalCost;
    public int washAdvanceNum;
    public int washAdvanceItemID;
    public int washAdvanceCost;
    public int washAdvancCrystaleCost;
    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HorseWash()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        horseID = reader.ReadInt32();
        lockCount = reader.ReadInt32();
        washNormNum = reader.ReadInt32();
        washNormItemID = reader.ReadInt32();
        washNormCost = reader.ReadInt32();
        washNormCrystalCost = reader.ReadInt32();
        washAdvanceNum = reader.ReadInt32();
        washAdvanceItemID = reader.ReadInt32();
        washAdvanceCost = reader.ReadInt32();
        washAdvancCrystaleCost = reader.ReadInt32();
    }
    #endregion
}
