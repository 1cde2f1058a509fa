/*
 * Reads one skill effect row: effectId and effectStartTime, two path and name strings, then
 * thirteen Int32 settings, keyed by effectId.
 */
using System;
using System.Text;
using System.IO;
[Serializable]
public class SkillEffectInfo : IInfo
{
    public int effectId; //编号 
    public int effectStartTime; //开始时间 
    public string effectLowName; //路径名称 
    public string effectName; //特效名称 
    public int effectEmitOffset; //偏移 
    public int effectLength; //飞行长度 
    /// <summary>
    /// effectScale is an integer here; Load does no conversion of it.
    /// </summary>
    public int effectScale; //特效缩放 
    /// <summary>
    /// The effectIs flags and effectLockTarget are stored as Int32 rather than bool, so any value
    /// the data holds, not just 0 or 1, reaches callers unchanged.
    /// </summary>
    public int effectIsFollow; //是否跟随 
    public int effectIsRotate; //是否自动旋转 
    public int effectFlySpeed; //飞行速度 
    public int effectIsFollowTarget; //是否跟踪目标 
    public int effectIsAutoRotate; //是否自动转向 
    public int effectIsHitEnd; //是否碰撞结束 
    public int effectIsLink; //是否跟着目标 
    public int rotateSpeed; //转动速度 
    public int effectLastTime; //持续时间 
    public int effectLockTarget; //锁定地面特效目标 
    
    public void Load(BinaryReader reader)
    {
        effectId = reader.ReadInt32();
        effectStartTime = reader.ReadInt32();
        { int len = reader.ReadInt32(); effectLowName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        { int len = reader.ReadInt32(); effectName = Encoding.UTF8.GetString(reader.ReadBytes(len)); }
        effectEmitOffset = reader.ReadInt32();
        effectLength = reader.ReadInt32();
        effectScale = reader.ReadInt32();
        effectIsFollow = reader.ReadInt32();
        effectIsRotate = reader.ReadInt32();
        effectFlySpeed = reader.ReadInt32();
        effectIsFollowTarget = reader.ReadInt32();
        effectIsAutoRotate = reader.ReadInt32();
        effectIsHitEnd = reader.ReadInt32();
        effectIsLink = reader.ReadInt32();
        rotateSpeed = reader.ReadInt32();
        effectLastTime = reader.ReadInt32();
        effectLockTarget = reader.ReadInt32();
    }
    public int GetKey()
    {
        return effectId;
    }
}
