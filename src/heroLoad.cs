/*
 * Defines row types that each rebuild their public fields from a BinaryReader in Load and expose
 * one integer field as the key through GetKey. Integers are read as 4 bytes and strings as a
 * 4-byte byte count plus UTF-8 bytes. Arrays have fixed lengths written into Load. Fields are read
 * in declaration order, so a record's layout is fixed by the order of the reads.
 */
using System;
using System.IO;

/// <summary>
/// Keyed by id. datavals is second in the record, so the offsets of the four integers after it move
/// with its byte length.
/// </summary>
[Serializable]
public class HangerHelpInfo : IInfo
{
    public int id;
    public string datavals;
    public int sortid;
    public int nameid;
    public int pushid;
    public int limittime;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HangerHelpInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        int datavalsLen = reader.ReadInt32();
        datavals = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(datavalsLen));
        sortid = reader.ReadInt32();
        nameid = reader.ReadInt32();
        pushid = reader.ReadInt32();
        limittime = reader.ReadInt32();
    }
    #endregion
}

[Serializable]
public class HeadIconInfo : IInfo
{
    public int id;
    public string occpId;
    public string showOccpGrade;
    public int quality;
    public HeadIconUnlockType unlockType;
    public string ActiveItemArgs;
    public int ConditionDescLanID;
    public string HeadIconSprName;
    public string HalfBodyImgName;
    public int HeadIconNameLanID;
    public int HalfIconDescLanID;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HeadIconInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        // occpId and showOccpGrade are kept as raw strings; Load does not parse them into numbers
        // or lists.
        int occpIdLen = reader.ReadInt32();
        occpId = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(occpIdLen));
        int showOccpGradeLen = reader.ReadInt32();
        showOccpGrade = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(showOccpGradeLen));
        quality = reader.ReadInt32();
        // The integer is cast to HeadIconUnlockType without any range check, because C# enum casts
        // accept any int; a value with no named member is kept as that plain number.
        unlockType = (HeadIconUnlockType)reader.ReadInt32();
        int activeItemArgsLen = reader.ReadInt32();
        ActiveItemArgs = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(activeItemArgsLen));
        ConditionDescLanID = reader.ReadInt32();
        int headIconSprNameLen = reader.ReadInt32();
        HeadIconSprName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(headIconSprNameLen));
        int halfBodyImgNameLen = reader.ReadInt32();
        HalfBodyImgName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(halfBodyImgNameLen));
        HeadIconNameLanID = reader.ReadInt32();
        HalfIconDescLanID = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Five integers, 20 bytes per record, keyed by ID.
/// </summary>
[Serializable]
public class HeroAttrInfo : IInfo
{
    public int ID;
    public int isTitle;
    public int group;
    public int lanId;
    public int attrId;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.ID;
    }

    public HeroAttrInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        ID = reader.ReadInt32();
        isTitle = reader.ReadInt32();
        group = reader.ReadInt32();
        lanId = reader.ReadInt32();
        attrId = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Keyed by Id. ScoreLowerLimit and ScoreUPLimit are read as two independent integers, and Load
/// does not compare them.
/// </summary>
[Serializable]
public class HighLadderInfo : IInfo
{
    public int Id;
    public int RankDesc;
    public string Icon;
    public int ScoreLowerLimit;
    public int ScoreUPLimit;
    public int EverydayBrand;
    public string SeasonReward;
    public string BoxReward;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.Id;
    }

    public HighLadderInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        Id = reader.ReadInt32();
        RankDesc = reader.ReadInt32();
        // Icon sits between RankDesc and ScoreLowerLimit, so the three integers after it begin at
        // byte 12 plus Icon's byte length.
        int iconLen = reader.ReadInt32();
        Icon = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(iconLen));
        ScoreLowerLimit = reader.ReadInt32();
        ScoreUPLimit = reader.ReadInt32();
        EverydayBrand = reader.ReadInt32();
        int seasonRewardLen = reader.ReadInt32();
        SeasonReward = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(seasonRewardLen));
        int boxRewardLen = reader.ReadInt32();
        BoxReward = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(boxRewardLen));
    }
    #endregion
}

/// <summary>
/// rank and reward are both length-prefixed strings. An id followed by two empty strings takes 12
/// bytes.
/// </summary>
[Serializable]
public class HistoryArenaRewardInfo : IInfo
{
    public int id;
    public string rank;
    public string reward;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HistoryArenaRewardInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        int rankLen = reader.ReadInt32();
        rank = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(rankLen));
        int rewardLen = reader.ReadInt32();
        reward = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(rewardLen));
    }
    #endregion
}

[Serializable]
public class HolyVesselAttrInfo : IInfo
{
    public int level;
    public int needExp;
    public int EveryLvlExp;
    public int Score;
    public int[] attrVal;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.level;
    }

    public HolyVesselAttrInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        level = reader.ReadInt32();
        needExp = reader.ReadInt32();
        EveryLvlExp = reader.ReadInt32();
        Score = reader.ReadInt32();
        // attrVal has five slots and no count in the stream, so each record is always 4 + 5 = 9
        // integers, 36 bytes, keyed by level.
        attrVal = new int[5];
        for (int i = 0; i < 5; i++)
        { attrVal[i] = reader.ReadInt32(); }
    }
    #endregion
}

/// <summary>
/// Keyed by id. nextID is read as a plain integer; Load does not look up or check the row it names.
/// </summary>
[Serializable]
public class HonorInfo : IInfo
{
    public int id;
    public int nextID;
    public int levelLimit;
    public int power;
    public int honorExp;
    public int[] attrID;
    public int[] attrValue;
    public string desStrID;
    public string desRankStrID;
    public int nameDesID;
    public string fxColor;
    public string fxScale;
    public string nameColor;
    public string nameOutLineColor;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public HonorInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        nextID = reader.ReadInt32();
        levelLimit = reader.ReadInt32();
        power = reader.ReadInt32();
        honorExp = reader.ReadInt32();
        attrID = new int[5];
        for (int i = 0; i < 5; i++)
        { attrID[i] = reader.ReadInt32(); }
        // All five attrID values are read before any attrValue, so the stream holds five IDs and
        // then five values rather than interleaved pairs.
        attrValue = new int[5];
        for (int i = 0; i < 5; i++)
        { attrValue[i] = reader.ReadInt32(); }
        // Six length-prefixed strings follow. Only nameDesID, an integer, sits between the second
        // and third of them, and each prefix must be read before its bytes.
        int desStrIDLen = reader.ReadInt32();
        desStrID = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(desStrIDLen));
        int desRankStrIDLen = reader.ReadInt32();
        desRankStrID = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(desRankStrIDLen));
        nameDesID = reader.ReadInt32();
        int fxColorLen = reader.ReadInt32();
        fxColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(fxColorLen));
        int fxScaleLen = reader.ReadInt32();
        fxScale = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(fxScaleLen));
        int nameColorLen = reader.ReadInt32();
        nameColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(nameColorLen));
        int nameOutLineColorLen = reader.ReadInt32();
        nameOutLineColor = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(nameOutLineColorLen));
    }
    #endregion
}
