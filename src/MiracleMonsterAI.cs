/*
 * Drives one monster through a per-frame state machine once InitData has run. Each Update performs
 * the current state's action, then picks the next: dead when the monster's record is gone or its
 * HP is at most 0, attack when the player is within the current skill's range, otherwise move
 * toward the player. Attacks fire on a cooldown through
 * MiracleClientServer.RevClientMonsterAIAttack, cycling round-robin through the configured skills.
 * Idle is only the starting state, since no transition leads back to it.
 */
using UnityEngine;
using ClientServer;
using System.Collections.Generic;

/*
 *  怪物AI逻辑,完成各类型怪物接近玩家-到达攻击距离-攻击的AI服务器业务
 */
public class MiracleMonsterAI : MonoBehaviour
{
    /// <summary>
    /// Fetched in InitData; movement and attack both use it, so it must exist on the same
    /// GameObject.
    /// </summary>
    MiracleMonsterSyncPosition monsterSync;

    #region state

    private MonsterState m_CurState = MonsterState.State_Idle;

    private enum MonsterState
    {
        State_None     = 0,
        State_Idle     = 1,
        State_Die      = 2,
        State_Move     = 3,
        State_Atk      = 4,
    }

    #endregion

    private uint m_monsterId = 0;

    /// <summary>
    /// Cooldown in milliseconds; AttackRole divides by 1000 to compare with seconds from
    /// Time.realtimeSinceStartup.
    /// </summary>
    private float m_CdTime = 2000;

    private float m_lastAtkTime = 0;

    private float m_skillArea = 0;

    private List<int> m_ListSkills = new List<int>();

    #region init

    private bool m_Death = false;

    private bool m_Init = false;

    private int m_CurSkillId = 0;

    /// <summary>
    /// Grows by one per skill pick and never wraps; GetNextSkillId applies the modulo when reading.
    /// </summary>
    private int m_CurSkillIndex = 0;
    void Start()
    {
        
    }

    public void InitData()
    {
        m_CurState = MonsterState.State_Idle;
        monsterSync = GetComponent<MiracleMonsterSyncPosition>();
        InitMonster();
        m_Init = true;
    }
    #endregion

    void Update()
    {
        if (!m_Init)
        {
            return;
        }

        switch (m_CurState)
        {
            case MonsterState.State_Idle:
                IdleAction();
                break;
            case MonsterState.State_Move:
                MoveToRole();
                break;
            case MonsterState.State_Atk:
                AttackRole();
                break;
            case MonsterState.State_Die:
                DieAction();
                break;
        }

        // The next state is chosen after the action, so a transition takes effect on the following
        // frame.
        if (IsDead())
        {
            m_CurState = MonsterState.State_Die;
        }
        else if (IsInAtkArea())
        {
            m_CurState = MonsterState.State_Atk;
        }
        else
        {
            m_CurState = MonsterState.State_Move;
        }
    }

    private void InitMonster()
    {

        // A name that is not a number, or an id missing from MiracleData, leaves the skill list
        // empty and the range at 0.
        if (uint.TryParse(transform.name, out m_monsterId))
        {
            if (Singleton<MiracleData>.Instance.monsters.ContainsKey(m_monsterId))
            {
                m_ListSkills.Clear();
 
                int confId = Singleton<MiracleData>.Instance.monsters[m_monsterId].confId;
                MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(confId);
                // Monster confId 99200 uses a 5 s cooldown with its last attack backdated 3 s, so
                // it can first attack about 2 s after init; others start at 0 with a 2 s cooldown.
                if (confId == 99200)
                {
                    m_CdTime = 5000.0f;
                    m_lastAtkTime = Time.realtimeSinceStartup - 3.0f;
                }
                else
                {
                    m_CdTime = 2000.0f;
                }

                if (info != null)
                {
                    AddSkillInfos(info.commonSkill1);
                    AddSkillInfos(info.commonSkill2);
                    AddSkillInfos(info.skill1);
                    AddSkillInfos(info.skill2);
                    AddSkillInfos(info.skill3);
                    AddSkillInfos(info.skill4);
                    m_CurSkillId = GetNextSkillId();
                    SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(m_CurSkillId);
                    if (skillInfo != null)
                    {
                        m_skillArea = skillInfo.monsterAtkArea;
                    }
                }
                else
                {
                    DebugUtil.LogError("Can't Find monster ,MonsterConfId= " + confId.ToString());
                }
            }
            else
            {
                DebugUtil.LogError("Can't Find monster ,MonsterId = " + m_monsterId.ToString());
            }
        }
        else
        {
            DebugUtil.LogError("Can't get Player prefession ID!!,transfrom name = " + transform.name);
        }
    }

    /// <summary>
    /// Zero ids are skipped and duplicates kept once, so the six skill fields form an ordered list
    /// without repeats.
    /// </summary>
    private void AddSkillInfos(int skillId)
    {
        if (skillId == 0)
        {
            return;
        }
        if (!m_ListSkills.Contains(skillId))
        {
            m_ListSkills.Add(skillId);
        }
    }

    /// <summary>
    /// Clearing m_Init makes every later Update return at once, so the monster stops acting after
    /// dying.
    /// </summary>
    void DieAction()
    {
        if (!m_Death)
        {
            m_Death = true;
            m_Init = false;
        }
    }

    bool IsDead()
    {
        if (!Singleton<MiracleData>.Instance.monsters.ContainsKey(m_monsterId))
        {
            return true;
        }
        MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[m_monsterId];
        return monster.CurHp <= 0;
    }

    void IdleAction()
    {
        //idle逻辑
    }
    void MoveToRole()
    {
        Vector2 playerPos = new Vector2(MiracleGameManager.Instance.m_player.position.x,MiracleGameManager.Instance.m_player.position.z);
        SyncMonsterPos(playerPos);
    }

    private void SyncMonsterPos(Vector2 pos)
    {
        if (Singleton<MiracleData>.Instance.monsters.ContainsKey(m_monsterId))
        {
            MiracleMonster monster = Singleton<MiracleData>.Instance.monsters[m_monsterId];
            if (monster != null)
            {
                MonsterInfo info = InfoMgr<MonsterInfo>.Instance.GetInfo(monster.confId);
                if (info != null)
                {
                    // Speeds are scaled by 1/10000: info.speed 30000 with monster.speed 5000 gives
                    // 3 * 1.5 = 4.5.
                    float allSpeed = info.speed * 0.0001f * (1 + monster.speed * 0.0001f);
                    monsterSync.SynchroMonsterPosition(pos, allSpeed);
                }
            }
        }
    }

    void AttackRole()
    {
        // The reset runs on every attack frame, even while the cooldown is still running.
        monsterSync.OnReset();
        //攻击逻辑，冷却结束后通知客户端模拟服务器处理
        if (Time.realtimeSinceStartup - m_lastAtkTime > m_CdTime / 1000.0f)
        {
            ClientServer.MiracleClientServer.Instance.RevClientMonsterAIAttack(m_monsterId, m_CurSkillId);
            m_lastAtkTime = Time.realtimeSinceStartup;
            // The next skill's range governs the next range check; without a SkillInfo the
            // previous range is kept.
            m_CurSkillId = GetNextSkillId();
            SkillInfo skillInfo = InfoMgr<SkillInfo>.Instance.GetInfo(m_CurSkillId);
            if (skillInfo != null)
            {
                m_skillArea = skillInfo.monsterAtkArea;
            }
        }
    }

    int GetNextSkillId()
    {
        int skillId = 0;
        if (m_ListSkills.Count > 0)
        {
            int number = m_CurSkillIndex;
            // With three skills and index 4, 4 % 3 picks the second skill; an empty list returns
            // 0.
            number %= m_ListSkills.Count;
            skillId = m_ListSkills[number];
            ++m_CurSkillIndex;
        }
        return skillId;
    }

    bool IsInAtkArea()
    {
        bool isIatk = false;
        // Both positions use the same server-coordinate conversion, and the range is divided by
        // 10000: a monsterAtkArea of 25000 means 2.5 in those units.
        Vector2 playerPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(MiracleGameManager.Instance.m_player.position.x, MiracleGameManager.Instance.m_player.position.z));
        Vector2 monsterPos = Singleton<ToolHelper>.Instance.Client2ServerLocation(new Vector2(transform.position.x, transform.position.z));
        if (Vector2.Distance(playerPos, monsterPos) <= (m_skillArea / 10000.0f))
        {
            isIatk = true;
        }
        return isIatk;
    }
}
