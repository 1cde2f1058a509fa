/*
 * Holds two binary row types: OccupationInfo for one class and OccupationStageInfo for one
 * advancement stage. Each Load reads its fields in declaration order, with integers as 4-byte
 * Int32 values and strings as an Int32 byte count followed by UTF-8 bytes. Array fields are filled
 * with a fixed number of elements that the data does not state. Both types end with the same
 * skills-to-needpower block, after which OccupationInfo also reads teamBodyIcon and descID.
 */
using System;
using System.Text;
using System.IO;
[System.Serializable]
public class OccupationInfo : IInfo
{
    // 职业解锁信息
    public int occId; // 职业id 
    public int nameId; // 职业名称id
    public string name; // 职业名称
    public int baseOcc; // 基础职业Id
    public int group; // 所属职业组
    public int[] transfer;    // 转职职业Id
    public int unLockStage;    // 开放阶段（开服小时数）
    public string dirName;  // 目录名
    public string action;   // 是否能够被创建
    public int stre;
    public int dext;
    public int cons;
    public int inte;

    public string headIcon; // 头像
    public string occpIcon; // 职业图标

    // 2.0版，个人场景资源路径（主要用在邀请好友界面）
    public string sceneName;
    
    public string describe; // 描述
    public int[] baseSkill;
    public string[] baseSkillIcom; // 技能图标
    public int rewardAttr;  // 附赠属性
    public int needGold;
    public int needLevel; // 需要等级
    public int openSkill; // 开启技能.
    public int needTask; // 需求完成任务

    // 默认角色的装备
    public string[] baseEquips; // 装备模型名称

    // 引导版本，引导界面展示模型，和捏脸界面的模型
    public string baseModel;
    // 捏脸界面的模型
    public string createModel;
    // 创建角色聊天头像名称
    public string chatIcon;

    public int scale;
    public int rotateY;
    // 排序顺序
    public int[] createEquipId;
    public int ShowWeaponPos;

    public int monsterId; // 怪物id
    public string allocation; // 点数分配
	
	// Sucess时候角色的大图片
	public string transferSucessIcon;

    public int nameYOffset;
    public int wingNameYOffset;
    public int flyNameYOffset;
    public string transferShow;

    // 显示
    public string skills;
    public int[] attr;// 属性(1~4)
    public int[] attrValue;// 属性值(1~4)
    public int giveSuit1;//赠送套装（1/2）
    public int giveSuit2;
    public int giveWing;// 赠送翅膀（Id）
    public string powerView;//战力计算算式
    public string uiLine2;
    public string uiLine3;
    public int needpower;//进阶战力（UI专用）
    public string teamBodyIcon;
    public int descID;  // 描述ID

    /// <summary>
    /// Array element counts are hard-coded here, not read from the stream: transfer 2, baseSkill 4,
    /// baseSkillIcom 5, baseEquips 10, createEquipId 5, attr 4 and attrValue 4. Changing a count
    /// changes the row layout and must match the stored data.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        occId = reader.ReadInt32();
        nameId = reader.ReadInt32();
        name = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        baseOcc = reader.ReadInt32();
        group = reader.ReadInt32();
        // Each Load allocates a new array, so reloading replaces the earlier contents. The two
        // entries are read back to back as 8 bytes.
        transfer = new int[2];
        for (int i = 0; i < 2; i++)
        {
            transfer[i] = reader.ReadInt32();
        }
        unLockStage = reader.ReadInt32();
        dirName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        action = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        stre = reader.ReadInt32();
        dext = reader.ReadInt32();
        cons = reader.ReadInt32();
        inte = reader.ReadInt32();
        headIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        occpIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        sceneName = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        describe = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        baseSkill = new int[4];
        for (int i = 0; i < 4; i++)
        {
            baseSkill[i] = reader.ReadInt32();
        }
        // Five string entries are read here, one more than baseSkill's four integers. Each entry
        // carries its own Int32 length prefix, so this block takes at least 20 bytes even when
        // every string is empty.
        baseSkillIcom = new string[5];
        for (int i = 0; i < 5; i++)
        {
            var skillIconLength = reader.ReadInt32();
            baseSkillIcom[i] = Encoding.UTF8.GetString(reader.ReadBytes(skillIconLength));
        }
        rewardAttr = reader.ReadInt32();
        needGold = reader.ReadInt32();
        needLevel = reader.ReadInt32();
        openSkill = reader.ReadInt32();
        needTask = reader.ReadInt32();
        // The ten equipment strings each have their own prefix. A row with all ten empty uses
        // exactly 40 bytes here, and a single 12-byte name makes it 52.
        baseEquips = new string[10];
        for (int i = 0; i < 10; i++)
        {
            var baseEquipLength = reader.ReadInt32();
            baseEquips[i] = Encoding.UTF8.GetString(reader.ReadBytes(baseEquipLength));
        }
        baseModel = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        createModel = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        chatIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        scale = reader.ReadInt32();
        rotateY = reader.ReadInt32();
        // createEquipId is a fixed five-element Int32 block, 20 bytes in total.
        createEquipId = new int[5];
        for (int i = 0; i < 5; i++)
        {
            createEquipId[i] = reader.ReadInt32();
        }
        ShowWeaponPos = reader.ReadInt32();
        monsterId = reader.ReadInt32();
        allocation = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        transferSucessIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        nameYOffset = reader.ReadInt32();
        wingNameYOffset = reader.ReadInt32();
        flyNameYOffset = reader.ReadInt32();
        transferShow = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        skills = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        // attr and attrValue are read as two separate four-element blocks, all of attr first and
        // then all of attrValue, not interleaved as pairs.
        attr = new int[4];
        for (int i = 0; i < 4; i++)
        {
            attr[i] = reader.ReadInt32();
        }
        attrValue = new int[4];
        for (int i = 0; i < 4; i++)
        {
            attrValue[i] = reader.ReadInt32();
        }
        giveSuit1 = reader.ReadInt32();
        giveSuit2 = reader.ReadInt32();
        giveWing = reader.ReadInt32();
        powerView = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        uiLine2 = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        uiLine3 = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        needpower = reader.ReadInt32();
        teamBodyIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        descID = reader.ReadInt32();
    }

    /// <summary>
    /// Returns occId, the first field of the row.
    /// </summary>
    public int GetKey()
    {
        return occId;
    }
}


/// <summary>
/// 某个职业含有的进阶阶段表.
/// </summary>
[System.Serializable]
public class OccupationStageInfo : IInfo
{
    public int id;
    public int occupation;
    public int stage;
    public string desc;
    public int stageTask;

    // 奖励属性
    public int rewardAttr;
    //需要金币解锁
    public int needGold;
    // 需要等级
    public int needLevel;
    public int openSkill;
    // 需要完成任务
    public int needTask;
    // 转职预览头像
    public string transferPreviewIcon;
    // 转职完成的时候的头像
    public string transferSucessIcon;
    public string transferIcon;
    public string transferShow;

    // 显示
    public string skills;
    public int[] attr;// 属性(1~4)
    public int[] attrValue;// 属性值(1~4)
    public int giveSuit1;//赠送套装（1/2）
    public int giveSuit2;
    public int giveWing;// 赠送翅膀（Id）
    public string powerView;//战力计算算式
    public string uiLine2;
    public string uiLine3;
    public int needpower;//进阶战力（UI专用）


    /// <summary>
    /// Reads a stage row. From skills onward the order matches the tail of OccupationInfo.Load, but
    /// this row stops at needpower and has no teamBodyIcon or descID.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        id = reader.ReadInt32();
        occupation = reader.ReadInt32();
        stage = reader.ReadInt32();
        desc = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        stageTask = reader.ReadInt32();
        rewardAttr = reader.ReadInt32();
        needGold = reader.ReadInt32();
        needLevel = reader.ReadInt32();
        openSkill = reader.ReadInt32();
        needTask = reader.ReadInt32();
        transferPreviewIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        transferSucessIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        transferIcon = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        transferShow = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        skills = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        // Allocated fresh on each Load, so a reused instance keeps no values from a previous row.
        attr = new int[4];
        for (int i = 0; i < 4; i++)
        {
            attr[i] = reader.ReadInt32();
        }
        attrValue = new int[4];
        for (int i = 0; i < 4; i++)
        {
            attrValue[i] = reader.ReadInt32();
        }
        giveSuit1 = reader.ReadInt32();
        giveSuit2 = reader.ReadInt32();
        giveWing = reader.ReadInt32();
        powerView = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        uiLine2 = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        uiLine3 = Encoding.UTF8.GetString(reader.ReadBytes(reader.ReadInt32()));
        needpower = reader.ReadInt32();
    }

    /// <summary>
    /// Returns id; occupation and stage are not part of the key.
    /// </summary>
    public int GetKey()
    {
        return id;
    }
}
