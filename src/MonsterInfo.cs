/*
 * Holds one monster row of a binary data table and fills it from a BinaryReader. Load reads every
 * field in declaration order. Each int is a 4-byte little-endian Int32, and each string is an
 * Int32 byte count followed by that many UTF-8 bytes. GetKey then exposes monsterId as the row's
 * IInfo key. The reader must be positioned at the start of the row, and after Load it sits just
 * past the last field, nameLanID.
 */
using System;
using System.Text;
using System.IO;
[System.Serializable]
public class MonsterInfo : IInfo

{
   
    public int monsterId; // 怪物表ID
    public string name;   // 名称
    public int worldLv; // 怪物等级序列
    public int type;    // 怪物类型
    public string avatar; // 怪物形象
    public string avatarLow; // 怪物形象-低配机
    public int level;   // 怪物等级
    public string icon; // 怪物头像

    public int isBornAnim; // 播出生动作

    public int isBornAnimPartic; // 是否有出生特效
    public string bornEffect; // 出生时播放的特效
    public string deadEffect; // 死亡时播放的特效
    public int deadEffectDelayTime; // 死亡特效延迟播放时间（生物死亡动画播完之后多少毫秒播死亡特效）
    public int isDeadSink; // 尸体是否下沉
    public int isDeadFade; // 尸体是否渐隐

    public int scale; // 怪物缩放系数
    public int autoturn; // 是否会自主转向以面对目标
    public int disableAttacked; // 不可被选中
    public int disableAvoid; // 无视地形
    public int animatorId; // 动画组ID
    public int maxHp; // 最大HP
    public int speed; // 移动速度
    public int isObstuct; // 占用格子
    public int isShowBossHp; // 是否展示血条
    public int offYSet; // Y 轴偏移量
    public int isCannotSelect; // 无法被选中
    public int qualityid; // 怪物品质
    public int deathAudioId; // 怪物死后音效ID
    public int shadowScale;
    public int pubCdTime;

    // 技能池
    public int commonSkill1;
    public int commonSkill2;
    public int skill1;
    public int skill2;
    public int skill3;
    public int skill4;

    public int incamp; // 阵营
    public int nameOffYSet; // 名字显示的Y坐标
    public int uiOffYSetX;// NPC UI的X坐标
    public int uiOffYSetY;// NPC UI的Y坐标
    public int uiOffYSetZ;// NPC UI的Z坐标
    public int uiRotateY;

    public int showNameType;// 名字显示类型
    public int showBloodType;// 怪物血条显示类型
    public int isShowDamageRank;// 是否显示排行
    public int minAtk;
    public int nameLanID; // 名字多语言ID

    /// <summary>
    /// The order of these reads is the row format. Moving, adding or removing one line shifts every
    /// later field, so any change must match the stored data exactly. If the stream ends mid-row,
    /// ReadInt32 throws EndOfStreamException, and the fields read before that point are already
    /// overwritten.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        monsterId = reader.ReadInt32();
        // Strings are length-prefixed. A prefix of 3 consumes the next three bytes and decodes
        // them as UTF-8. A prefix of 0 reads nothing and gives an empty string, not null. A
        // negative prefix makes ReadBytes throw, and a prefix longer than the remaining data
        // returns only the bytes that are left.
        name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        worldLv = reader.ReadInt32();
        type = reader.ReadInt32();
        avatar = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        avatarLow = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        level = reader.ReadInt32();
        icon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        // Flag-like fields such as this one are stored as plain Int32 values, and Load does not
        // limit them to 0 or 1.
        isBornAnim = reader.ReadInt32();
        isBornAnimPartic = reader.ReadInt32();
        bornEffect = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        deadEffect = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        deadEffectDelayTime = reader.ReadInt32();
        isDeadSink = reader.ReadInt32();
        isDeadFade = reader.ReadInt32();
        scale = reader.ReadInt32();
        autoturn = reader.ReadInt32();
        disableAttacked = reader.ReadInt32();
        disableAvoid = reader.ReadInt32();
        animatorId = reader.ReadInt32();
        maxHp = reader.ReadInt32();
        speed = reader.ReadInt32();
        isObstuct = reader.ReadInt32();
        isShowBossHp = reader.ReadInt32();
        offYSet = reader.ReadInt32();
        isCannotSelect = reader.ReadInt32();
        qualityid = reader.ReadInt32();
        deathAudioId = reader.ReadInt32();
        shadowScale = reader.ReadInt32();
        pubCdTime = reader.ReadInt32();
        commonSkill1 = reader.ReadInt32();
        commonSkill2 = reader.ReadInt32();
        skill1 = reader.ReadInt32();
        skill2 = reader.ReadInt32();
        skill3 = reader.ReadInt32();
        skill4 = reader.ReadInt32();
        incamp = reader.ReadInt32();
        nameOffYSet = reader.ReadInt32();
        uiOffYSetX = reader.ReadInt32();
        uiOffYSetY = reader.ReadInt32();
        uiOffYSetZ = reader.ReadInt32();
        uiRotateY = reader.ReadInt32();
        showNameType = reader.ReadInt32();
        showBloodType = reader.ReadInt32();
        isShowDamageRank = reader.ReadInt32();
        minAtk = reader.ReadInt32();
        nameLanID = reader.ReadInt32();
    }

    /// <summary>
    /// Returns monsterId, the first field Load reads.
    /// </summary>
    public int GetKey()
    {
        return monsterId;
    }
}
