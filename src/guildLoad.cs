/*
 * Holds several row types, each of which fills its public fields from a BinaryReader in Load and
 * reports one integer field as its key through GetKey. Load reads fields strictly in declaration
 * order: integers as 4-byte little-endian values, strings as a 4-byte byte count followed by that
 * many UTF-8 bytes, and arrays as a fixed number of integers with no count in the stream. No row
 * stores its own total size, so when rows are read back to back from one stream, each Load must
 * consume exactly its own bytes; a single misread field shifts every value after it.
 */
using System;
using System.IO;

/// <summary>
/// Keyed by id. The record is four integers (16 bytes), then a length prefix and the prizeItem
/// bytes, so a 5-byte prizeItem makes a 25-byte record.
/// </summary>
[Serializable]
public class GuildManorPrizeInfo : IInfo
{
    public int id;
    public int score;
    public int minSrvLv;
    public int maxSrvLv;
    public string prizeItem;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    /// <summary>
    /// Leaves every field at its default, 0 for integers and null for prizeItem, until Load runs;
    /// nothing here reads the stream.
    /// </summary>
    public GuildManorPrizeInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        score = reader.ReadInt32();
        minSrvLv = reader.ReadInt32();
        maxSrvLv = reader.ReadInt32();
        // The prefix counts bytes, not characters: three CJK characters take 9 UTF-8 bytes and are
        // stored with prefix 9. A prefix of 0 yields an empty string, and a negative prefix makes
        // ReadBytes throw.
        int prizeItemLen = reader.ReadInt32();
        // ReadBytes returns fewer bytes than requested when the stream ends early, so a truncated
        // string comes back shorter instead of failing here; the next integer read in the stream
        // would then reach the end and throw.
        prizeItem = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(prizeItemLen));
    }
    #endregion
}

/// <summary>
/// The smallest string row: id and then a single length-prefixed prizeItem, so a row with an empty
/// prizeItem takes 8 bytes.
/// </summary>
[Serializable]
public class GuildManorTypeInfo : IInfo
{
    public int id;
    public string prizeItem;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public GuildManorTypeInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        int prizeItemLen = reader.ReadInt32();
        prizeItem = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(prizeItemLen));
    }
    #endregion
}

/// <summary>
/// Keyed by level rather than by an id, so GetKey returns the same number that the first four bytes
/// hold.
/// </summary>
[Serializable]
public class GuildMoneyStoreInfo : IInfo
{
    public int level;
    public int maxMoneyLimit;
    public int maxBonusLimit;
    public int dailyGift;
    public string dailyDonate;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.level;
    }

    public GuildMoneyStoreInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        level = reader.ReadInt32();
        maxMoneyLimit = reader.ReadInt32();
        maxBonusLimit = reader.ReadInt32();
        dailyGift = reader.ReadInt32();
        // dailyDonate comes after four fixed integers, so its length prefix always starts at byte
        // offset 16 of the record.
        int dailyDonateLen = reader.ReadInt32();
        dailyDonate = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(dailyDonateLen));
    }
    #endregion
}

/// <summary>
/// Two integers, 8 bytes per record, with rankNum as the key.
/// </summary>
[Serializable]
public class GuildPartyPrizeInfo : IInfo
{
    public int rankNum;
    public int giftCount;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.rankNum;
    }

    public GuildPartyPrizeInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        rankNum = reader.ReadInt32();
        giftCount = reader.ReadInt32();
    }
    #endregion
}

[Serializable]
public class GuildPartyQuizInfo : IInfo
{
    public int quizId;
    public int result;
    public int questionID;
    public int[] answers;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.quizId;
    }

    public GuildPartyQuizInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        quizId = reader.ReadInt32();
        result = reader.ReadInt32();
        questionID = reader.ReadInt32();
        // Exactly four slots are allocated and filled from the next four integers. The stream
        // carries no count, so the record is always 28 bytes (3 + 4 integers), and changing 4 here
        // changes how many bytes every record consumes.
        answers = new int[4];
        for (int i = 0; i < 4; i++)
        { answers[i] = reader.ReadInt32(); }
    }
    #endregion
}

/// <summary>
/// Seven integers, 28 bytes per record, keyed by toastType.
/// </summary>
[Serializable]
public class GuildPartyToastInfo : IInfo
{
    public int toastType;
    public int moneyType;
    public int moneyValue;
    public int dropId;
    public int expBase;
    public int expMul;
    public int prizeMoneyValue;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.toastType;
    }

    public GuildPartyToastInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        toastType = reader.ReadInt32();
        moneyType = reader.ReadInt32();
        moneyValue = reader.ReadInt32();
        dropId = reader.ReadInt32();
        expBase = reader.ReadInt32();
        expMul = reader.ReadInt32();
        prizeMoneyValue = reader.ReadInt32();
    }
    #endregion
}

[Serializable]
public class GuildPassiveSkillInfo : IInfo
{
    public int id;
    public string iconName;
    public int nameId;
    public int maxLevel;
    public int openLevel;
    public int openGuildLevel;
    public int curLvDes;
    public int nexLvDes;
    public int curSkillDes;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public GuildPassiveSkillInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        // iconName is the only string and sits second, so every later field's offset depends on
        // its length: with a 6-byte name, nameId starts at byte 4 + 4 + 6 = 14.
        int iconNameLen = reader.ReadInt32();
        iconName = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(iconNameLen));
        nameId = reader.ReadInt32();
        maxLevel = reader.ReadInt32();
        openLevel = reader.ReadInt32();
        openGuildLevel = reader.ReadInt32();
        curLvDes = reader.ReadInt32();
        nexLvDes = reader.ReadInt32();
        curSkillDes = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Twenty-one integers, 84 bytes per record, keyed by position. positionID is a separate field,
/// read as the 15th integer, and is not the key.
/// </summary>
[Serializable]
public class GuildPowerInfo : IInfo
{
    public int position;
    public int changeName;
    public int positioncount;
    public int changeContext;
    public int sendNotice;
    public int changeLimitType;
    public int changeLimitLevel;
    public int changeBadge;
    public int kickMember;
    public int inviteMember;
    public int askJoinAccept;
    public int changeLeader;
    public int openInstance;
    public int growUpLevel;
    public int positionID;
    public int canChangeTo;
    public int transFull;
    public int changePosition;
    public int giveUpLeader;
    public int openGuardHome;
    public int openManor;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.position;
    }

    public GuildPowerInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        position = reader.ReadInt32();
        changeName = reader.ReadInt32();
        positioncount = reader.ReadInt32();
        changeContext = reader.ReadInt32();
        sendNotice = reader.ReadInt32();
        changeLimitType = reader.ReadInt32();
        changeLimitLevel = reader.ReadInt32();
        changeBadge = reader.ReadInt32();
        kickMember = reader.ReadInt32();
        inviteMember = reader.ReadInt32();
        askJoinAccept = reader.ReadInt32();
        changeLeader = reader.ReadInt32();
        openInstance = reader.ReadInt32();
        growUpLevel = reader.ReadInt32();
        positionID = reader.ReadInt32();
        canChangeTo = reader.ReadInt32();
        transFull = reader.ReadInt32();
        changePosition = reader.ReadInt32();
        giveUpLeader = reader.ReadInt32();
        openGuardHome = reader.ReadInt32();
        openManor = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// Eleven integers, 44 bytes per record. lv and level are distinct fields, read third and fifth.
/// </summary>
[Serializable]
public class GuildSkillLevelInfo : IInfo
{
    public int id;
    public int subSkillID;
    public int lv;
    public int contri;
    public int level;
    public int guildLimitLevel;
    public int effectParam3;
    public int effectParam4;
    public int coinNum;
    public int attrType;
    public int attrValue;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public GuildSkillLevelInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        subSkillID = reader.ReadInt32();
        lv = reader.ReadInt32();
        contri = reader.ReadInt32();
        level = reader.ReadInt32();
        guildLimitLevel = reader.ReadInt32();
        effectParam3 = reader.ReadInt32();
        effectParam4 = reader.ReadInt32();
        coinNum = reader.ReadInt32();
        attrType = reader.ReadInt32();
        attrValue = reader.ReadInt32();
    }
    #endregion
}

/// <summary>
/// name, targetDes and content are stored as integers, not text; the only strings are the two read
/// last.
/// </summary>
[Serializable]
public class GuildTaskInfo : IInfo
{
    public int id;
    public int name;
    public int targetDes;
    public int taskClass;
    public int content;
    public int target;
    public int totalProcess;
    public int[] param;
    public int exp;
    public int coin;
    public int contribution;
    public int money;
    public int bonus;
    public int map;
    public int endNpc;
    public int autoHang;
    public string compelteTalk;
    public string des;

    #region IInfo接口实现

    public int GetKey()
    {
        return this.id;
    }

    public GuildTaskInfo()
    {
    }

    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        name = reader.ReadInt32();
        targetDes = reader.ReadInt32();
        taskClass = reader.ReadInt32();
        content = reader.ReadInt32();
        target = reader.ReadInt32();
        totalProcess = reader.ReadInt32();
        // param has three slots and no count in the stream, so the fixed part ahead of the strings
        // is 7 + 3 + 8 = 18 integers, 72 bytes.
        param = new int[3];
        for (int i = 0; i < 3; i++)
        { param[i] = reader.ReadInt32(); }
        exp = reader.ReadInt32();
        coin = reader.ReadInt32();
        contribution = reader.ReadInt32();
        money = reader.ReadInt32();
        bonus = reader.ReadInt32();
        map = reader.ReadInt32();
        endNpc = reader.ReadInt32();
        autoHang = reader.ReadInt32();
        // compelteTalk and des each have their own prefix and are read in this order. With lengths
        // 10 and 0, the record ends 72 + 4 + 10 + 4 = 90 bytes in.
        int compelteTalkLen = reader.ReadInt32();
        compelteTalk = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(compelteTalkLen));
        int desLen = reader.ReadInt32();
        des = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(desLen));
    }
    #endregion
}
