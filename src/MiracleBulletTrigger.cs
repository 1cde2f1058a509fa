/*
 * Moves a projectile along its forward axis each frame, using speed1 until splitTime seconds after
 * it was enabled and speed2 after that. Once startColliderTime has passed, it runs a hit check
 * every internalTime seconds. Each check builds a fly-fight request holding the projectile's
 * flattened direction and its server-space position. FilterAttackTarget then fills the request's
 * targets, testing the skill's sector, circle or rectangle area against the host player, live
 * network roles and live monsters. A per-id cooldown kept in idToTimeDic limits how often each
 * target can be hit, and the request is sent only when at least one target was added.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
/// <summary>
/// 子弹触发
/// </summary>
public class MiracleBulletTrigger : MonoBehaviour
{
    public uint id;
    private float curTime;
    private Transform myTrans;
    /// <summary>
    /// Seconds between hit checks once collision is active.
    /// </summary>
    float internalTime = 0.1f;
    /// <summary>
    /// 场景缩放系数
    /// </summary>
    public float scale = 10000;
    /// <summary>
    /// Maps a target id to the Time.time of its last hit by this projectile, so it can be skipped
    /// for hitInternal seconds. Monsters and roles share this table. It is not cleared in OnEnable
    /// or OnDisable, so timestamps survive a re-enable.
    /// </summary>
    private Dictionary<ulong, float> idToTimeDic = new Dictionary<ulong, float>();
    /// <summary>
    /// 出膛速度
    /// </summary>
    public float speed1;
    /// <summary>
    /// 后面飞行速度
    /// </summary>
    public float speed2;
    /// <summary>
    /// 开启碰撞依赖时间
    /// </summary>
    public float startColliderTime;
    /// <summary>
    /// 分裂依赖时间
    /// </summary>
    public float splitTime;
    /// <summary>
    /// Set in OnEnable; both the speed phase and the collision start are measured from it.
    /// </summary>
    private float startTime;
    /// <summary>
    /// 技能详细信息
    /// </summary>
    public SkillInfo skill;
    /// <summary>
    /// 技能ID
    /// </summary>
    public int skillId;
    /// <summary>
    /// 子弹攻击间隔时间
    /// </summary>
    public float hitInternal;

    /// <summary>
    /// When set, Update adds a second movement of newPos * speed per second and snaps the result
    /// onto the NavMesh through ToolHelper.
    /// </summary>
    public bool isMonsterMove;
    public float speed;
    public  Vector3 newPos = new Vector3();
    private void Awake()
    {
        // Cached so the per-frame movement and the hit checks avoid repeated transform lookups.
        myTrans = transform;
    }
    private void OnEnable()
    {
        // Resetting both timers here makes a re-enabled projectile restart its speed phases, its
        // collision delay and its check cadence from zero.
        curTime = 0;
        startTime = Time.time;
    }

    private void OnDisable()
    {
        curTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Example: with splitTime 0.2, a frame 0.1 s after enabling moves at speed1, and a frame
        // at 0.3 s moves at speed2.
        if ((Time.time - startTime)<splitTime)
        {
            myTrans.position += myTrans.forward * speed1 * Time.deltaTime;
        }
        else
        {
            myTrans.position += myTrans.forward * speed2 * Time.deltaTime;
        }

        // Before startColliderTime no hit checks run and curTime does not accumulate.
        if (Time.time - startTime >= startColliderTime)
        {
            curTime += Time.deltaTime;
            if (curTime >= internalTime)
            {
                // Subtracting rather than zeroing keeps the leftover time. Example: curTime 0.13
                // becomes 0.03, so the next check comes 0.07 s later. Only one check runs per
                // frame, even after a long frame.
                curTime -= internalTime;
                CheckTrigger();
            }
        }

        if (isMonsterMove)
        {
            myTrans.position += newPos * speed *Time.deltaTime;
            myTrans.position = Singleton<ToolHelper>.Instance.NavMeshHitPosition(myTrans.position);
        }
        if (myTrans.position == newPos)
        {
            isMonsterMove = false;
        }
    }

    /// <summary>
    /// 发送碰撞情况
    /// </summary>
    void CheckTrigger()
    {
        // The polygon update happens on every check, whether or not any target is later found.
        SkillInfo info = InfoMgr<SkillInfo>.Instance.GetInfo(skillId);
        if(info != null)
        {
            Singleton<MiracleSkillLogic>.Instance.UpdatePolygon(transform, info);
        }
        
        Proto.CmdSkillFlyFightReq req = new Proto.CmdSkillFlyFightReq();
        req.skillId = (uint)skillId;
        // Direction is taken on the XZ plane and normalized. A forward pointing straight up or
        // down yields a zero vector, and normalizing it gives zero.
        Vector2 dir = new Vector2(myTrans.forward.x,myTrans.forward.z);
        req.dirX = dir.normalized.x;
        req.dirY = dir.normalized.y;
        // The position sent is the projectile itself, not the offset hurt point used for the area
        // tests.
        Vector2 serverPosition = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(myTrans.position.x,myTrans.position.z));
      
        req.curX = serverPosition.x;
        req.curY = serverPosition.y;
        // Fills req.target and also stamps flyMonsterId and skillId on the request.
        FilterAttackTarget(skillId, ref req);
        // With no targets, no packet is built or sent for this tick.
        if (req.target.Count>0)
        {
            byte[] data = Message<SkillFlyAtkMessage>.Instance.GetData(req);
            Net.NetClient.Instance.SendData(data, true);
        }
    }

    
    /// <summary>
    /// 判断哪些目标可以攻击到
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public void FilterAttackTarget(int skillID,ref Proto.CmdSkillFlyFightReq req)
    {
        // A missing skill logs and returns before any target is added or flyMonsterId is set.
        SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        if (skillInfo == null)
        {
            DebugUtil.LogError("Can't find skill, skill ID = " + skillID);
            return ;
        }
        //技能作用位置
        Vector3 position =myTrans.position + myTrans.forward* skillInfo.hurtOffset/ scale;
        Vector2 temp = new Vector2(position.x, position.z);
        // The hurt point sits hurtOffset/scale units ahead of the projectile. Its server-space
        // location becomes the host player's reported position.
        var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
        //1：拥有范围作用 
        // 给主机玩家发送技能攻击
        if (skillInfo.hurtType != SkillAttackRangeType.SkillAttackRangeType_Lock)
        {

            // attType is read as bit flags: 1 adds the host player, 4 network players and 8
            // monsters. Lock-type skills skip this whole block, so they add no targets and
            // CheckTrigger never sends them. The host player is added without any area test or
            // cooldown.
            if ((skillInfo.attType & 1) != 0)
            {
                Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                target.targetId = Singleton<MiracleHero>.Instance.onLineRoleID;
                target.targetType = 1;
                target.curPosX = result.x;
                target.curPosY = result.y;
                req.target.Add(target);
            }

            //对玩家造成伤害
            if ((skillInfo.attType & 4) != 0)
            {
                //对玩家造成伤害
                //如果网络玩家在和平状态下，则不能攻击
                if (MiracleGameManager.Instance.AttackTypeMode != AttackType.AttackType_Peace)
                {
                    // Network players are only checked while the game's attack mode is not peace.
                    CalcuCanAttackNetPlayer(skillID, ref req);
                        
                }
            }

            //对NPC造成伤害
            if ((skillInfo.attType & 8) != 0)
            {
                //对npc造成伤害
                CalcuCanAttackMonster(skillID, ref req);
            }

            //如果超过最大作用目标,则排序删除
            if (skillInfo.maxTarget < req.target.Count)
            {
                // Example: with maxTarget 3 and 5 targets, sorting by SkillTargetComparer and then
                // RemoveRange(3, 2) keeps the first three. Targets dropped here already had their
                // cooldown stamped in idToTimeDic.
                req.target.Sort(SkillTargetComparer.Instance.Compare);
                req.target.RemoveRange(skillInfo.maxTarget, (req.target.Count - skillInfo.maxTarget));
            }

        }
        // Set even when the area block was skipped.
        req.flyMonsterId = id;
        req.skillId = (uint)skillID;        
    }

    /// <summary>
    /// 计算哪些怪物可以受击
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="req"></param>
    /// <returns></returns>
    private void CalcuCanAttackMonster(int skillID,ref Proto.CmdSkillFlyFightReq req)
    {
        
        SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        Vector3 casterPosition =myTrans.position;
        // An exception during the scan is logged, and targets added before it stay in the request.
        try
        {
            // Positions come from monstersModel, but liveness comes from the monsters table.
            // Entries missing from that table, or with CurHp at or below 0, are skipped.
            foreach (var monster in Singleton<MiracleData>.Instance.monstersModel)
            {
                if (!Singleton<MiracleData>.Instance.monsters.ContainsKey(monster.Key))
                {
                    continue;
                }
                
                if (Singleton<MiracleData>.Instance.monsters[monster.Key].CurHp <= 0)
                {
                    continue;
                }
                //如果怪物在上次攻击时间间隔未到则不攻击
                if (idToTimeDic.ContainsKey(monster.Key))
                {
                    // Example: with hitInternal 0.5 and a last hit at 10.0, the monster is skipped
                    // at 10.4 and at exactly 10.5, but becomes eligible at 10.6.
                    if ((Time.time - idToTimeDic[monster.Key]) <= hitInternal)
                    {
                        continue;
                    }
                }
                // Shapes other than sector, circle and rectangle add no monsters.
                if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Sector)
                {
                    if (PtInSecorArea(skillInfo, casterPosition, monster.Value.position))
                    {
                        Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                        target.targetId = monster.Key;
                        // Monster targets use targetType 2; the host player and network roles use
                        // 1.
                        target.targetType = 2;

                        Vector2 temp = new Vector2(monster.Value.position.x, monster.Value.position.z);
                        var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                        
                        target.curPosX = result.x;
                        target.curPosY = result.y;
                        
                        req.target.Add(target);
                        // The cooldown is stamped as soon as the target is added.
                        idToTimeDic[monster.Key] = Time.time;
                    }
                }
                else
                if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Circle)
                {
                    if (PtInCircleArea(skillInfo, casterPosition, monster.Value.position))
                    {
                        Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                        target.targetId = monster.Key;
                        target.targetType = 2;
                        
                        Vector2 temp = new Vector2(monster.Value.position.x, monster.Value.position.z);
                        var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                        
                        target.curPosX =result.x;
                        target.curPosY = result.y;
                        
                        req.target.Add(target);
                        idToTimeDic[monster.Key] = Time.time;
                    }
                }
                else
                if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Rectangle)
                {
                    if (PtInRectArea(skillInfo, casterPosition, monster.Value.position))
                    {

                        Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                        target.targetId = monster.Key;
                        target.targetType = 2;
                        
                        Vector2 temp = new Vector2(monster.Value.position.x, monster.Value.position.z);
                        var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                        target.curPosX = result.x;
                        target.curPosY = result.y;
                        
                        req.target.Add(target);
                        idToTimeDic[monster.Key] = Time.time;
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

  
    /// <summary>
    /// 计算网络玩家哪些可以受击
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="req"></param>
    /// <returns></returns>
    private void CalcuCanAttackNetPlayer(int skillID, ref Proto.CmdSkillFlyFightReq req)
    {
        SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(skillID);
        Vector3 casterPosition = myTrans.position;
        // Unlike the monster scan, this loop has no try/catch, so an exception here propagates out
        // of FilterAttackTarget.
        foreach (var npc in Singleton<MiracleData>.Instance.rolesModel)
        {
            //不包含
            if (!Singleton<MiracleData>.Instance.roles.ContainsKey(npc.Key))
            {
                continue;
            }
            //死亡
            if (Singleton<MiracleData>.Instance.roles[npc.Key].CurHp <= 0)
            {
                continue;
            }
            //如果玩家在上次攻击时间间隔未到则不攻击
            if (idToTimeDic.ContainsKey(npc.Key))
            {
                if ((Time.time - idToTimeDic[npc.Key]) <= hitInternal)
                {
                    continue;
                }
            }
            MiracleNetRole role = Singleton<MiracleData>.Instance.roles[npc.Key];
            // An extra per-role filter from MiracleSkillLogic is applied after the liveness and
            // cooldown checks.
            if (!Singleton<MiracleSkillLogic>.Instance.IsCanAttack(role))
            {
                continue;
            }
            
            if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Sector)
            {
                if (PtInSecorArea(skillInfo, casterPosition, npc.Value.position))
                {
                    Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                    target.targetId = npc.Key;
                    target.targetType = 1;
                    
                    Vector2 temp = new Vector2(npc.Value.position.x, npc.Value.position.z);
                    var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                    target.curPosX = result.x;
                    target.curPosY = result.y;
                    
                    req.target.Add(target);

                    idToTimeDic[npc.Key] = Time.time;
                }
            }
            else
            if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Circle)
            {
                if(PtInCircleArea(skillInfo, casterPosition, npc.Value.position))
                {
                    Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                    target.targetId = npc.Key;
                    target.targetType = 1;
                    
                    Vector2 temp = new Vector2(npc.Value.position.x, npc.Value.position.z);
                    var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                    target.curPosX = result.x;
                    target.curPosY = result.y;
                    
                    req.target.Add(target);
                    idToTimeDic[npc.Key] = Time.time;
                }
            }
            else
            if (skillInfo.hurtType == SkillAttackRangeType.SkillAttackRangeType_Rectangle)
            {
                if(PtInRectArea(skillInfo, casterPosition, npc.Value.position))
                {
                    Proto.DtoSkillTarget target = new Proto.DtoSkillTarget();
                    target.targetId = npc.Key;
                    target.targetType = 1;

                    Vector2 temp = new Vector2(npc.Value.position.x, npc.Value.position.z);
                    var result = Singleton<ToolHelper>.Instance.Client2ServerLocation(temp);
                    target.curPosX = result.x;
                    target.curPosY = result.y;

                    req.target.Add(target);
                    idToTimeDic[npc.Key] = Time.time;
                }
            }
        }
    }
    /// <summary>
    /// 点是否在圆内
    /// </summary>
    /// <returns></returns>
    private bool PtInCircleArea(SkillInfo skill, Vector3 position, Vector3 target)
    {
        //技能作用位置
        Vector3 pt = position + myTrans.forward * skill.hurtOffset / scale;
        // Measures distance on the XZ plane only, so height differences are ignored. Example:
        // hurtOffset 20000 and hurtParam1 30000 place the center 2 units ahead with a radius of 3.
        return Vector2.Distance(new Vector2(pt.x, pt.z), new Vector2(target.x, target.z)) <= skill.hurtParam1 / scale;
    }
    /// <summary>
    /// 点是否在矩形范围内
    /// </summary>
    /// <returns></returns>
    private bool PtInRectArea(SkillInfo skill, Vector3 position, Vector3 target, float moveOffset = 0)
    {
        //得到矩形长度
        float b = skill.hurtParam1 / scale - moveOffset;
        // moveOffset shortens the length. The callers shown pass none, so it stays 0; a negative
        // length is logged and clamped to 0.
        if(b < 0)
        {
            DebugUtil.LogError("b is less than zero ,skill id = " + skill.skillId);
            b = 0;
        }
        //得到矩形宽度
        float a = skill.hurtParam2 / scale;

        //技能作用位置
        Vector3 pt = position + myTrans.forward * skill.hurtOffset / scale;

        //得到施法者的右方
        Vector3 vDir0 = myTrans.right;
        // Both axes are flattened to XZ but not renormalized, so the dot products are exact only
        // while the projectile stays level.
        vDir0 = new Vector3(vDir0.x, 0, vDir0.z);

        Vector3 vDir = myTrans.forward;
        vDir = new Vector3(vDir.x, 0, vDir.z);
        //得到目标与施法者的方向
        Vector3 vTarDir = new Vector3(target.x - pt.x, 0, target.z - pt.z);

        //检查目标方向是否在施法者的宽度之间（法线方向）
        if (Mathf.Abs(Vector3.Dot(vTarDir, vDir0)) < a * 0.5f)
        {
            //检查目标方向是否指向施法者的前方（切线方向）
            float fTanLen = Vector3.Dot(vTarDir, vDir);

            // The box starts at the hurt point, extends b forward and spans a/2 to each side.
            // Example: with a = 2 and b = 5, a target 0.8 right and 3 ahead is inside; one 1.2
            // right is outside, and so is one behind the hurt point.
            if (fTanLen >= 0 && fTanLen < b)
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 扇形区域碰撞
    /// </summary>
    private bool PtInSecorArea(SkillInfo skill,Vector3 position, Vector3 target)
    {
        //得到施法者的距离
        Vector3 hurtPosition = position + myTrans.forward * skill.hurtOffset / scale;
        Transform attackerTransform = myTrans;
        // Sector test: the target must be within hurtParam1/scale of the hurt point. Its XZ angle
        // from forward must also be at most half of hurtParam2, in degrees as Vector2.Angle
        // returns them. Example: hurtParam2 90 allows ±45°.
        if (Vector2.Distance(new Vector2(hurtPosition.x, hurtPosition.z), new Vector2(target.x, target.z)) <= skill.hurtParam1 / scale)
        {
            Vector3 dir = target - hurtPosition;
            Vector3 playerDir = attackerTransform.TransformDirection(Vector3.forward);
            return Vector2.Angle(new Vector2(dir.x, dir.z), new Vector2(playerDir.x, playerDir.z)) <= skill.hurtParam2 * 0.5f;
        }

        return false;
    }
}
