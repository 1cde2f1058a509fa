/*
 * Reads one skill upgrade row from a binary stream: 28 Int32 columns, the useParam string, desc5,
 * the skillIcon string and combatValueUp, all in declaration order. GetKey returns skillKeyId, so
 * nothing in this class requires skillId to be unique across rows.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SkillStrongInfo : IInfo
{
    public int skillKeyId; //技能等级id 
    public int skillId;
    public int level; //技能等级 
    public int itemid; //消耗熔炉符id 
    public int gold; //消耗金币 
    /// <summary>
    /// goldall and the three itemcountall columns are read from the data, not summed from the
    /// per-level amounts.
    /// </summary>
    public int goldall; //金币合计 
    public int itemcount; //单次消耗数量 
    public int itemcountall; //单次合计 
    public int itemid2; //消耗id2 
    public int itemcount2; //单次消耗数量2 
    public int itemcountall2; //合计数量2 
    public int itemid3; //消耗材料3 
    public int itemcount3; //消耗数量3 
    public int itemcountall3; //消耗合计3 
    public int conditionType; //研修条件类型 
    public int condition; //研修条件 
    /// <summary>
    /// name and the desc columns are Int32 values, not text; Load stores whatever number the row
    /// holds.
    /// </summary>
    public int name; //技能名称 
    public int desc1; //战斗力提升 
    public int desc2; //简介 
    public int desc3; //效果描述 
    /// <summary>
    /// Desc differs from desc1 to desc3 and desc5 only by case; C# treats them as separate fields.
    /// </summary>
    public int Desc; //描述 
    public int curDesc; //当前描述 
    public int nextDesc; //下一级描述 
    public int originalDamageRate; //初始伤害比例 
    public int damageAddedValue; //每级伤害比例上限 
    public int param3; //级数参数3 
    public int param4; //级数参数4 
    public int param5; //级数参数5 
    public string useParam; //攻防参数 
    public int desc5; //属性文字显示 
    public string skillIcon; //技能图标 
    public int combatValueUp; //战斗力提升 
    
    /// <summary>
    /// Minimal record: 30 Int32 values plus two empty strings gives (30 + 2) × 4 = 128 bytes; each
    /// extra UTF-8 byte in useParam or skillIcon adds one.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        skillKeyId = reader.ReadInt32();
        skillId = reader.ReadInt32();
        level = reader.ReadInt32();
        itemid = reader.ReadInt32();
        gold = reader.ReadInt32();
        goldall = reader.ReadInt32();
        itemcount = reader.ReadInt32();
        itemcountall = reader.ReadInt32();
        itemid2 = reader.ReadInt32();
        itemcount2 = reader.ReadInt32();
        itemcountall2 = reader.ReadInt32();
        itemid3 = reader.ReadInt32();
        itemcount3 = reader.ReadInt32();
        itemcountall3 = reader.ReadInt32();
        conditionType = reader.ReadInt32();
        condition = reader.ReadInt32();
        name = reader.ReadInt32();
        desc1 = reader.ReadInt32();
        desc2 = reader.ReadInt32();
        desc3 = reader.ReadInt32();
        Desc = reader.ReadInt32();
        curDesc = reader.ReadInt32();
        nextDesc = reader.ReadInt32();
        originalDamageRate = reader.ReadInt32();
        damageAddedValue = reader.ReadInt32();
        param3 = reader.ReadInt32();
        param4 = reader.ReadInt32();
        param5 = reader.ReadInt32();
        { int len = reader.ReadInt32(); useParam = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        desc5 = reader.ReadInt32();
        { int len = reader.ReadInt32(); skillIcon = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        combatValueUp = reader.ReadInt32();
    }
    public int GetKey()
    {
        return skillKeyId;
    }
}
