/*
 * Reads one skill row, the widest record here, from a binary stream in strict declaration order.
 * Most columns are Int32; seven are cast to enums (SkillTriggerType, StateTransType,
 * SkillMoveDirectionType, SkillComboType, SkillDelayType and two SkillAttackRangeType fields), and
 * fourteen are strings stored as an Int32 byte count plus UTF-8 bytes. Every field depends on the
 * stream matching this order exactly; GetKey returns skillId.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SkillInfo : IInfo
{
    public int skillId; //技能Id 
    public int ShowNum; //操作栏位置 
    public int maxLev; //技能最高等级 
    public int profession; //技能职业限制 
    /// <summary>
    /// weaponPos is a plain Int32, not an enum, so a value outside its listed cases is stored
    /// unchanged.
    /// </summary>
    public int weaponPos; //法宝皮肤切换需求 1：无论是否拿武器 2：没有拿武器 3：拿着该武器 4:拿着法宝 
    public int weaponPoslastTime; //法宝挂点延迟 
    public int animatorId; //动作组 
    public int openLev; //开启等级 
    public int openTaskID; //开启任务 
    public int openOccCon; //开启空职业限制 
    public SkillTriggerType triggerType; //技能触发类型 
    public int attType; //普攻连击类型 
    public int maxTarget; //最大目标数 
    public int isPlus; //1是必加，2视情况 
    public int costMana; //消耗魔法值 
    public int monsterAtkArea; //怪物攻击范围 
    /// <summary>
    /// coldtime is an Int32 with no unit applied here; Load copies the stored number as is.
    /// </summary>
    public int coldtime; //技能冷却时间 
    public StateTransType animStateType; //动作播放类型 
    public int isAutoTurn; //自动朝向目标 
    public int autoTurnRadius; //自动朝向半径 
    public int autoTurnAngle; //自动朝向角度 
    public string preName; //前摇动画名称 
    public int pretime; //前摇时间 
    /// <summary>
    /// Load never stores null here: a byte count of 0 gives an empty string, so a check written
    /// against null will not see a blank column.
    /// </summary>
    public string preLoopName; //前摇循环动画名称 如果该值为NULL,则会持续播放最后一帧的内容，不会调整时间
    public int proLoopTime; //前摇动画最大播放时间 
    public string attackName; //攻击动画 
    public int attcktime; //攻击动作表现时间 
    public int isCanMove; //是否允许移动 
    public int isCanTurn; //是否允许转向 
    public int isJoyStickEffectTurn; //是否受摇杆影响转向 
    public int autoMoveStartTime; //自动移动开始时间 如果小于前摇时间或者大于攻击动画时间，则该设置无效 
    public int autoMoveNeedTime; //任意移动时间 按照proLoopTime进行比例折算 
    public SkillMoveDirectionType moveDirection; //自动移动：方向
    public int autoMoveDistance; //自动移动距离 
    public SkillAttackRangeType hurtType; //攻击范围 
    public int hurtParam1; //攻击范围1参数 
    public int hurtParam2; //攻击范围2参数 
    public int hurtOffset; //攻击伤害范围偏移 相对于住角色为圆心，攻击的基础方向 
    public string endName; //施法后摇动作名称 
    public int endtime; //后摇持续时间 
    public int nextSkillID; //连击技能ID 
    public SkillComboType isAutoCombo; //是否是连击技 攻击前摇开始若干秒后，判定后摇时间进行自动攻击
    public int ignoreTime; //从开始攻击到技能继续输入打断时间 
    public int ComboLastTime; //连击间隔时间 
    public string preEffectId; //攻击前摇特效编号 
    public string atkEffectId; //攻击后摇特效编号 
    public string hitEffectLow; //击中地面特效编号 
    public string hitEffect; //击中角色身上特效编号 
    public int isHitEffectPlayWhenMiss; //攻击目标闪避是否播放被击动作 
    public string preAudioId; //前摇动作音效编号 
    public string hitAudioId; //击中音效编号 
    public string quakeId; //震动效果 
    public string quakeDelayTime; //震动效果延时 
    public int skialithId; //残影id 
    public int radialId; //径向模糊id 
    public int isEffectCanBeBreaked; //受击是否打断连击动作 
    public SkillDelayType delayType; //伤害延迟类型 
    public int delayParam; //延迟参数 
    public string icon; //图标 
    public int isTriggerSummon; //攻击触发召唤个数 
    public int triggerOffset; //攻击触发偏移量 
    public string audioId; //攻击音频 
    public int priority; //技能列表中排序 
    public int distance; //技能释放距离 
    public int autoSkillDistance; //半自动技能怪物攻击范围 
    public int skillType; //技能类型 
    public int bossShowWarn; //Boss攻击预警 
    public int bossWarnStart; //boss预警开始时间 
    public int bossWarnTime; //持续时间 
    /// <summary>
    /// bossWarnType reuses SkillAttackRangeType, so the boss warning area and hurtType draw on the
    /// same set of range kinds, each with its own two params and offset.
    /// </summary>
    public SkillAttackRangeType bossWarnType; //攻击范围 
    public int bossWarnParam1; //攻击范围1参数 
    public int bossWarnParam2; //攻击范围2参数 
    public int bossWarnOffset; //攻击范围偏移 
    
    /// <summary>
    /// Reads 59 Int32 columns (enums included) and 14 strings; with every string empty a record is
    /// (59 + 14) × 4 = 292 bytes, a quick check when the table's record size looks off.
    /// </summary>
    public void Load(BinaryReader reader)
    {
        skillId = reader.ReadInt32();
        ShowNum = reader.ReadInt32();
        maxLev = reader.ReadInt32();
        profession = reader.ReadInt32();
        weaponPos = reader.ReadInt32();
        weaponPoslastTime = reader.ReadInt32();
        animatorId = reader.ReadInt32();
        openLev = reader.ReadInt32();
        openTaskID = reader.ReadInt32();
        openOccCon = reader.ReadInt32();
        // The cast does not validate: an Int32 with no matching SkillTriggerType member is kept as
        // that raw number, and the same holds for every enum cast below.
        triggerType = (SkillTriggerType)reader.ReadInt32();
        attType = reader.ReadInt32();
        maxTarget = reader.ReadInt32();
        isPlus = reader.ReadInt32();
        costMana = reader.ReadInt32();
        monsterAtkArea = reader.ReadInt32();
        coldtime = reader.ReadInt32();
        animStateType = (StateTransType)reader.ReadInt32();
        isAutoTurn = reader.ReadInt32();
        autoTurnRadius = reader.ReadInt32();
        autoTurnAngle = reader.ReadInt32();
        { int len = reader.ReadInt32(); preName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        pretime = reader.ReadInt32();
        { int len = reader.ReadInt32(); preLoopName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        proLoopTime = reader.ReadInt32();
        { int len = reader.ReadInt32(); attackName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        attcktime = reader.ReadInt32();
        isCanMove = reader.ReadInt32();
        isCanTurn = reader.ReadInt32();
        isJoyStickEffectTurn = reader.ReadInt32();
        autoMoveStartTime = reader.ReadInt32();
        autoMoveNeedTime = reader.ReadInt32();
        moveDirection = (SkillMoveDirectionType)reader.ReadInt32();
        autoMoveDistance = reader.ReadInt32();
        hurtType = (SkillAttackRangeType)reader.ReadInt32();
        hurtParam1 = reader.ReadInt32();
        hurtParam2 = reader.ReadInt32();
        hurtOffset = reader.ReadInt32();
        { int len = reader.ReadInt32(); endName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        endtime = reader.ReadInt32();
        nextSkillID = reader.ReadInt32();
        // isAutoCombo is a SkillComboType enum despite its is- prefix, so compare it with enum
        // members, not with 0 or 1.
        isAutoCombo = (SkillComboType)reader.ReadInt32();
        ignoreTime = reader.ReadInt32();
        ComboLastTime = reader.ReadInt32();
        { int len = reader.ReadInt32(); preEffectId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); atkEffectId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); hitEffectLow = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); hitEffect = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        isHitEffectPlayWhenMiss = reader.ReadInt32();
        { int len = reader.ReadInt32(); preAudioId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); hitAudioId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); quakeId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); quakeDelayTime = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        skialithId = reader.ReadInt32();
        radialId = reader.ReadInt32();
        isEffectCanBeBreaked = reader.ReadInt32();
        // delayType is read as an enum and delayParam right after it as a plain Int32; Load does
        // not tie one to the other.
        delayType = (SkillDelayType)reader.ReadInt32();
        delayParam = reader.ReadInt32();
        { int len = reader.ReadInt32(); icon = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        isTriggerSummon = reader.ReadInt32();
        triggerOffset = reader.ReadInt32();
        { int len = reader.ReadInt32(); audioId = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        priority = reader.ReadInt32();
        distance = reader.ReadInt32();
        autoSkillDistance = reader.ReadInt32();
        skillType = reader.ReadInt32();
        bossShowWarn = reader.ReadInt32();
        bossWarnStart = reader.ReadInt32();
        bossWarnTime = reader.ReadInt32();
        bossWarnType = (SkillAttackRangeType)reader.ReadInt32();
        bossWarnParam1 = reader.ReadInt32();
        bossWarnParam2 = reader.ReadInt32();
        bossWarnOffset = reader.ReadInt32();
    }
    /// <summary>
    /// The key is skillId alone; nextSkillID is just an Int32 field, and Load does not look it up.
    /// </summary>
    public int GetKey()
    {
        return skillId;
    }
}
